/*
 * Admin list of user-defined pages shown in a paged DataGrid. Editing redirects to XinZiDiYiYe
 * with the row key; deleting removes the record and rebinds the grid at the page named by the
 * PageNo query value.
 */
namespace lanlerel.admin.ManagePage
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;
	using System.Data.SqlClient;
	using logic;
	using GarlaRel.TurnPage;


	/// <summary>
	///		ZiDiYiYeGuanLi 的摘要说明。
	/// </summary>
	public class ZiDiYiYeGuanLi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label lblPage;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!this.IsPostBack) 
				DataListBind();
		}

		#region 
		private void DataListBind()
		{
			// The first TurnPage argument is fixed at 1 here, while ZiZhuLianJieGuanLi reads it
			// from a setting; the connection string comes from the CnnString appSettings entry.
			TurnPage tp = new TurnPage (1,TurnPage.ListType.Normal, DataGrid1, TurnPage.DBType.SQLServer, System.Configuration.ConfigurationSettings.AppSettings["CnnString"],"UserPage_Info","*","1=1","UserPage_ID","UserPage_ID");
			tp.SetTurnPage (Request.QueryString["PageNo"],lblPage);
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
			this.DataGrid1.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemCreated);
			this.DataGrid1.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void DataGrid1_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//修改
			Response.Redirect ("XinZiDiYiYe.aspx?id="+DataGrid1.DataKeys[e.Item.ItemIndex].ToString ());
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//删除
			logic.UserPage_Info.delete(DataGrid1.DataKeys[e.Item.ItemIndex].ToString ());
			// The rebind is needed because the grid was restored from view state and still holds
			// the deleted row.
			this.DataListBind ();
		}

		private void DataGrid1_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// ItemCreated also fires for header, footer and pager rows, which have no btnDel. The
			// confirm returns false on cancel, so no DeleteCommand postback happens.
			if ((e.Item.ItemType == ListItemType.Item) | 
				(e.Item.ItemType == ListItemType.AlternatingItem))
			{
				LinkButton  b;

				b=(LinkButton )(e.Item.FindControl("btnDel"));
				b.Attributes .Add ("onClick","return confirm('真的要删除该记录吗？');");				
			}
		}
	}
}
