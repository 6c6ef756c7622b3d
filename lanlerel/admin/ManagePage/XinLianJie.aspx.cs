/*
 * Adds or edits a link entry. Page_Load puts the id query value in ViewState, "0" when absent. For
 * other ids it loads the record through Link_Info.GetInfo, fills the text boxes and the logo
 * checkbox, and keeps the stored password in ViewState instead of showing it. btnOK_Click turns
 * the checkbox into "1" or "0" and then either updates the record, reusing the stored password
 * when the box is left empty, or inserts a new one, which requires a password. Both paths end at
 * LianJieGuanLi.aspx page 1.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using logic;

namespace lanlerel.admin.ManagePage
{
	/// <summary>
	/// XinLianJie 的摘要说明。
	/// </summary>
	public class XinLianJie : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtUrl;
		protected System.Web.UI.WebControls.TextBox txtLogo;
		protected System.Web.UI.WebControls.TextBox txtPwd;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.TextBox txtQQ;
		protected System.Web.UI.WebControls.TextBox txtReadMe;
		protected System.Web.UI.WebControls.LinkButton btnOK;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.CheckBox ckbIsLogo;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.Label lblTitle;
		
	
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnOK.Click +=new EventHandler(btnOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				if(Request.QueryString["id"]==null)
					ViewState["id"]="0";
				else
					ViewState["id"]=Request.QueryString["id"];
				if(ViewState["id"].ToString()!="0")
				{
					lblTitle.Text="修改链接信息";
					Link_Info.GetInfo(ViewState["id"].ToString());
					txtName.Text=Link_Info.Link_Text;
					txtEmail.Text=Link_Info.Link_Email;
					txtLogo.Text=Link_Info.Link_logo;
					txtQQ.Text=Link_Info.Link_qq;
					txtReadMe.Text=Link_Info.Link_ReadMe;
					txtUrl.Text=Link_Info.Link_Url;
					// The password box stays empty when editing; this saved value lets btnOK_Click
					// keep the old password when nothing new is typed.
					ViewState["pwd"]=Link_Info.Link_Password;
					// Only a Link_IsLogo of exactly 1 checks the box; any other value leaves it
					// unchecked.
					if(Link_Info.Link_IsLogo==1)
						ckbIsLogo.Checked=true;
					else
						ckbIsLogo.Checked=false;
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The flag is passed as the string "1" or "0", the same values LianJieGuanLi writes to
			// Link_IsLogo.
			string Islogo="0";
			if(ckbIsLogo.Checked)
				Islogo="1";
			if(ViewState["id"].ToString()!="0")
			{
				string password;
				// Example: editing with txtPwd empty sends the ViewState password back to Update,
				// while typing "abc" replaces it with "abc"; the password is never trimmed.
				if(txtPwd.Text=="")
					password=Convert.ToString(ViewState["pwd"]);
				else
					password=txtPwd.Text;
				Link_Info.Update(ViewState["id"].ToString(),txtName.Text.Trim(),password,txtLogo.Text.Trim(),
					txtReadMe.Text.Trim(),txtUrl.Text.Trim(),txtEmail.Text.Trim(),txtQQ.Text.Trim(),Islogo);
			}
			else
			{
				// A new link with an empty password stops here with an alert, and nothing is
				// inserted.
				if(txtPwd.Text=="")
				{
					Response.Write("<script language=javascript>alert('密码不能为空!');</script>");
					return;
				}
				// insert receives its arguments in a different order from Update (read-me and URL
				// before logo and password), so each call's positions must be kept as they are.
				Link_Info.insert(txtName.Text.Trim(),txtReadMe.Text.Trim(),txtUrl.Text.Trim(),
					txtLogo.Text.Trim(),txtPwd.Text,txtEmail.Text.Trim(),txtQQ.Text.Trim(),Islogo);
				Response.Write("<script language=javascript>alert('添加链接成功!');location.href='LianJieGuanLi.aspx?PageNo=1';</script>");
				// Response.End means the redirect below runs only after an update.
				Response.End();
			}
			Response.Redirect("LianJieGuanLi.aspx?PageNo=1");
		}
	}
}
