/*
 * Adds or edits a menu entry. Page_Load stores the id query value in ViewState, with "0" meaning a
 * new entry. For any other id it loads the record through Menu_Info.OneMenu and fills the name,
 * order and URL boxes from Menu_Info's members. btnOK_Click then updates or inserts using the
 * trimmed box values and returns to CaiDanGuanLi.aspx page 1.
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
	/// XinCaiDan 的摘要说明。
	/// </summary>
	public class XinCaiDan : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.LinkButton btnOK;


		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtOrder;
		protected System.Web.UI.WebControls.TextBox txtUrl;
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
				// A missing id becomes "0", so both no id and id=0 open an empty add form.
				if(Request.QueryString["id"]==null)
					ViewState["id"]="0";
				else
					ViewState["id"]=Request.QueryString["id"];
				if(ViewState["id"].ToString()!="0")
				{
					lblTitle.Text="修改菜单信息";
					// OneMenu must run before the reads below, which take the values it leaves in
					// Menu_Info.
					Menu_Info.OneMenu(ViewState["id"].ToString());
					txtName.Text=Menu_Info.Menu_Text;
					txtOrder.Text=Menu_Info.Menu_Order;
					txtUrl.Text=Menu_Info.Menu_Url;
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// ViewState set on first load decides the branch, so the same id is kept across the
			// postback.
			if(ViewState["id"].ToString()!="0")
			{
				Menu_Info.update(ViewState["id"].ToString(),txtName.Text.Trim(),txtUrl.Text.Trim(),txtOrder.Text.Trim());
			}
			else
			{
				Menu_Info.insert(txtName.Text.Trim(),txtUrl.Text.Trim(),txtOrder.Text.Trim());
				Response.Write("<script language=javascript>alert('添加新菜单成功!');location.href='CaiDanGuanLi.aspx?PageNo=1';</script>");
				// Response.End stops the request after the alert script, so the redirect below
				// runs only after an update.
				Response.End();
			}
			Response.Redirect("CaiDanGuanLi.aspx?PageNo=1");
		}
	}
}
