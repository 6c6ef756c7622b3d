/*
 * Admin form for editing an existing administrator's user name, password and description. Without
 * an id it sends the user back to the main page. With an id it loads the record and keeps the
 * stored password hash in ViewState, so the password can be left unchanged.
 */
namespace lanlerel.admin.ManagePage
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using logic;

	/// <summary>
	///		XiuGaiGuanLiYuanXinXi 的摘要说明。
	/// </summary>
	public class XiuGaiGuanLiYuanXinXi : System.Web.UI.Page
	{
		#region 
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.TextBox txtUserName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txtPwd1;
		protected System.Web.UI.WebControls.TextBox txtPwd2;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.TextBox txtReadMe;
		protected System.Web.UI.WebControls.LinkButton btnOK;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!this.Page.IsPostBack) 
			{
				if (Request.QueryString["id"]==null)
					Response.Redirect("../main.aspx");
				else
				{
					this.ViewState["id"]=Request.QueryString["id"];
					Admin_Info.GetInfo (this.ViewState["id"].ToString());
					// Kept so that an empty password box on submit reuses this stored value
					// instead of hashing an empty string.
					this.ViewState["pwd"]=Admin_Info.Admin_Password;
					this.txtReadMe.Text =Admin_Info.Admin_ReadMe;
					this.txtUserName.Text =Admin_Info.Admin_UserName ;
				}
			}
		}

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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Stops when any validator on the page has failed, so nothing is saved.
			if(!Page.IsValid) return;
			String password;
			if (this.txtPwd1.Text=="")
			{
				password=this.ViewState["pwd"].ToString ();
			}
			else
			{
				// HashPasswordForStoringInConfigFile with "md5" returns the hash as uppercase hex,
				// the same form login.aspx produces before calling CheckLogin.
				password=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile (this.txtPwd1.Text, "md5");
			}
			logic.Admin_Info.Update(this.ViewState["id"].ToString(),txtUserName.Text.Trim(),password,txtReadMe.Text.Trim());
			Response.Write("<script language=javascript>alert('修改管理员信息成功!');location.href='GuanLiYuanGuanLi.aspx?PageNo=1';</script>");
			Response.End();
		}
	}
}
