/*
 * Edits the text stored under the 公告 setting key: the first request loads it into a hidden field,
 * and the OK button writes the field back. Loading only when not posting back keeps the posted
 * edit from being overwritten before the Click handler reads it.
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
	/// GongGaoGuanLi 的摘要说明。
	/// </summary>
	public class GongGaoGuanLi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.LinkButton btnOK;
		protected System.Web.UI.HtmlControls.HtmlInputHidden content1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(this.Page.IsPostBack==false)
			{
				this.content1.Value=logic.Public_Info.GetBody("公告");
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
			// Saved untrimmed, exactly as the hidden field posted it.
			logic.Public_Info.SetBody(this.content1.Value,"公告");
		}
	}
}
