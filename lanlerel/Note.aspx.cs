namespace lanlerel
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// 显示心情日记组
	/// </summary>
	public class Note : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Table Table3;

		/// <summary>
		/// Rows are built only on the first request. Dynamically added controls are not recreated
		/// on postback, so the table is empty after one.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!IsPostBack)
			{
				//显示网页标题
				Response.Write(lanlerel.Title.PrintTitle("心情日记"));
				

				// Each ID is converted with Convert.ToInt64 below, so a non-numeric group ID
				// throws on first load.
				ArrayList alGroupID=	logic.Note_Group_Info.GetAllGroupID();
				TableRow tr;
				TableCell tc;
				lanlerel.UserControls.NoteGroupControl oneGroup;
				foreach(string groupID in alGroupID)
				{
					tr=new TableRow();
					tc=new TableCell();
					// A fresh control is loaded for each group so that each row's cell gets its
					// own instance.
					oneGroup=(lanlerel.UserControls.NoteGroupControl)LoadControl("UserControls/NoteGroupControl.ascx");
					oneGroup.Show(Convert.ToInt64(groupID));
					tc.Controls.Add(oneGroup);
					tr.Cells.Add(tc);

					Table3.Rows.Add(tr);
				}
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
