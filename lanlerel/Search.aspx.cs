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
	/// 搜　索
	/// </summary>
	public class Search : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Label lblSearchResult;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!IsPostBack)
			{
				// Without a key the page renders with no title and no results.
				if(Request.QueryString["key"]==null)
				{
					return;
				}

				string key=Request.QueryString["key"];
				//显示网页标题
				Response.Write(lanlerel.Title.PrintTitle("搜索-"+key));
				
				TextBox1.Text=key;
                // Note hits come first, then software hits. An empty combined string means neither
                // search matched.
                lblSearchResult.Text=logic.Note_Info.Find(key);
				lblSearchResult.Text+=logic.Soft_Info.Find(key);

				if(lblSearchResult.Text=="")
					lblSearchResult.Text="没有找到满足条件的结果!";
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Blank or whitespace-only input is ignored.
			if(TextBox1.Text.Trim()=="")
				return;

			// Searching goes through a GET request so that Page_Load handles it on the
			// non-postback path. UrlEncode keeps '&' and non-ASCII text intact in the query
			// string.
			Response.Redirect("Search.aspx?key="+Server.UrlEncode(TextBox1.Text.Trim()));

		}
	}
}
