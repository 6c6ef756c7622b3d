/*
 * Shows a page chosen by the id query value: it writes the head from the page's title and puts the
 * page's body into lblBody. A missing or empty id only writes an alert script, and the head is not
 * written.
 */
namespace lanlerel
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///UserPage 的摘要说明。
	///</summary>
	public class UserPage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblBody;



		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.Page.IsPostBack )
			{
				if (Request.QueryString["id"]==null ||Request.QueryString["id"]=="" )
				{
					Response.Write ("<script language=javascript>alert('非法访问!');</script>");
				}
				else
				{
					// GetInfo has to run first, because the title and body are then read from
					// static members of UserPage_Info.
					logic.UserPage_Info.GetInfo(Request.QueryString["id"] );
					Response.Write(lanlerel.Title.PrintTitle(logic.UserPage_Info.UserPage_Title ));
					lblBody.Text =logic.UserPage_Info.UserPage_Body;
				}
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
