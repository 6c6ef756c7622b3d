/*
 * Edits three script settings stored under 外脚本, head脚本 and body脚本. Each is loaded into its own
 * text box on the first request and saved back, trimmed, when OK is clicked. Loading is skipped on
 * postback so the typed values reach btnOK_Click intact.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace lanlerel.admin.ManagePage
{
	/// <summary>
	/// JiaoBenGuanLi 的摘要说明。
	/// </summary>
	public class JiaoBenGuanLi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtHead;
		protected System.Web.UI.WebControls.TextBox txtBody;
		protected System.Web.UI.WebControls.TextBox txtHtml;
		protected System.Web.UI.WebControls.LinkButton btnOK;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(this.Page.IsPostBack==false)
			{
				this.txtHtml.Text=logic.Public_Info.GetBody("外脚本");
				this.txtHead.Text=logic.Public_Info.GetBody("head脚本");
				this.txtBody.Text=logic.Public_Info.GetBody("body脚本");		
			}
		}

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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Each key is written by a separate call in this order, so if a later call fails, the
			// earlier keys stay saved.
			logic.Public_Info.SetBody(this.txtHtml.Text.Trim(),"外脚本");
			logic.Public_Info.SetBody(this.txtHead.Text.Trim(),"head脚本");
			logic.Public_Info.SetBody(this.txtBody.Text.Trim(),"body脚本");
		}
	}
}
