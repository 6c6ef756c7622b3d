namespace lanlerel
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// 显示个人简历
	/// </summary>
	public class JianLi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblAdminInfo;

		/// <summary>
		/// Runs only on the first request; a postback neither writes the title nor reloads the
		/// résumé text.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!IsPostBack)
			{
				//显示网页标题
				Response.Write(lanlerel.Title.PrintTitle("个人简历"));
				//显示个人简历
				lblAdminInfo.Text=logic.JianLi_Info.ShowInfo();
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first so that Page_Load is attached before the Load event
			// fires.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
