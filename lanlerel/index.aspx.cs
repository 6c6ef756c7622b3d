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
	/// 显示首页
	/// </summary>
	public class WebForm1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Table tblNewLanMu;
		protected System.Web.UI.WebControls.Table tblRight;
		protected System.Web.UI.WebControls.Table tblLeft;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!IsPostBack)
			{
				//显示网页标题
				Response.Write(lanlerel.Title.PrintTitle("首页"));

				//显示左侧版面
				ArrayList alBoard=	logic.Board_Info.GetBoard("Left");
				// These locals and the row and cell variables are shared by all three loops and
				// reassigned for each board.
				string Board_Name="";
				string Board_Body="";
				TableRow tr;
				TableCell tc;
				lanlerel.UserControls.NewBanMianControl oneBoard;
				// GetBoard returns ids sorted by Board_Order ascending, so the rows are added in
				// that order.
				foreach(string boardID in alBoard)
				{
					//读入版面信息
					logic.Board_Info.GetOneBoardInfo(boardID);

					// GetOneBoardInfo writes thread-static fields, so they are read right after
					// the call. An unknown id leaves both as empty strings.
					Board_Name=logic.Board_Info.Board_Name;
					Board_Body=logic.Board_Info.Board_Body;

					//为最新版面表格添加子行
					tr=new TableRow();
					tc=new TableCell();
					// Each board needs its own control instance, because adding one instance to a
					// second cell would move it.
					oneBoard=(lanlerel.UserControls.NewBanMianControl)LoadControl("UserControls/NewBanMianControl.ascx");
					oneBoard.ShowInfo(Board_Name,Board_Body);
					tc.Controls.Add(oneBoard);
					tr.Cells.Add(tc);

					tblLeft.Rows.Add(tr);
				}

				//显示右侧版面
				alBoard = logic.Board_Info.GetBoard("Right");
				foreach(string boardID in alBoard)
				{
					//读入版面信息
					logic.Board_Info.GetOneBoardInfo(boardID);

					Board_Name=logic.Board_Info.Board_Name;
					Board_Body=logic.Board_Info.Board_Body;

					//为最新版面表格添加子行
					tr=new TableRow();
					tc=new TableCell();
					oneBoard=(lanlerel.UserControls.NewBanMianControl)LoadControl("UserControls/NewBanMianControl.ascx");
					oneBoard.ShowInfo(Board_Name,Board_Body);
					tc.Controls.Add(oneBoard);
					tr.Cells.Add(tc);

					tblRight.Rows.Add(tr);
				}


				//显示中间版面
				alBoard = logic.Board_Info.GetBoard("Center");
				foreach(string boardID in alBoard)
				{
					//读入版面信息
					logic.Board_Info.GetOneBoardInfo(boardID);

					Board_Name=logic.Board_Info.Board_Name;
					Board_Body=logic.Board_Info.Board_Body;

					//为最新版面表格添加子行
					tr=new TableRow();
					tc=new TableCell();
					lanlerel.UserControls.NewLanMuControl oneBoard_2;
					// The centre column uses NewLanMuControl instead of NewBanMianControl, and it
					// fills tblNewLanMu.
					oneBoard_2=(lanlerel.UserControls.NewLanMuControl)LoadControl("UserControls/NewLanMuControl.ascx");
					oneBoard_2.ShowInfo(Board_Name,Board_Body);
					tc.Controls.Add(oneBoard_2);
					tr.Cells.Add(tc);

					tblNewLanMu.Rows.Add(tr);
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
