/*
 * Adds an administrator. btnOK_Click checks the page validators, then passes the trimmed user
 * name, an MD5 hash of the first password box and the trimmed note to Admin_Info.NewAdmin. It then
 * sends a script that shows an alert and goes to GuanLiYuanGuanLi.aspx page 1.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security; //密码加密要用到的命名空间
using logic;

namespace lanlerel.admin.ManagePage
{
	/// <summary>
	/// XinGuanLiYuan 的摘要说明。
	/// </summary>
	public class XinGuanLiYuan : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtUserName;
		protected System.Web.UI.WebControls.TextBox txtPwd1;
		protected System.Web.UI.WebControls.TextBox txtPwd2;
		protected System.Web.UI.WebControls.TextBox txtReadMe;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.LinkButton btnOK;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		
	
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
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// This server-side check of the page's validators means nothing is saved when they
			// fail, even if client script did not run.
			if(!Page.IsValid) return;
			// HashPasswordForStoringInConfigFile returns the digest as uppercase hex; the password
			// is hashed untrimmed, while the name and note are trimmed.
			Admin_Info.NewAdmin(txtUserName.Text.Trim(),FormsAuthentication.HashPasswordForStoringInConfigFile(txtPwd1.Text,"md5"),txtReadMe.Text.Trim());
			Response.Write("<script language=javascript>alert('添加管理员成功!');location.href='GuanLiYuanGuanLi.aspx?PageNo=1';</script>");
			// Ending the response keeps anything after the script from being sent.
			Response.End();
		}
	}
}
