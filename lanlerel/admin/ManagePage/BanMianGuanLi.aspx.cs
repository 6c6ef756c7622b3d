/*
 * Shows Board_Info rows in a paged grid and lets each row be edited on BanMianXiuGai.aspx or
 * deleted in place. DataListBind rebuilds the grid from the database on the first request and
 * again after a delete, because on postbacks the grid is otherwise only restored from view state.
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
	/// BanMianGuanLi 的摘要说明。
	/// </summary>
	public class BanMianGuanLi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblPage;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				DataListBind();
			}
		}
		private void DataListBind()
		{
			// The page size is the per-page setting saved on JiBenSheZhi, so it must hold integer
			// text for Convert.ToInt32; the filter 1=1 matches every row.
			GarlaRel.TurnPage.TurnPage turnPage=new GarlaRel.TurnPage.TurnPage(Convert.ToInt32(logic.Public_Info.GetBody("后台每页记录数")),GarlaRel.TurnPage.TurnPage.ListType.DataGrid,DataGrid1,GarlaRel.TurnPage.TurnPage.DBType.MsSqlServer,System.Configuration.ConfigurationSettings.AppSettings["CnnString"],"Board_Info","*","1=1","Board_ID","Board_ID");
			turnPage.SetTurnPage(Request.QueryString["PageNo"],this.lblPage);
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
			this.DataGrid1.ItemCreated += new DataGridItemEventHandler(this.DataGrid1_ItemCreated);
			this.DataGrid1.UpdateCommand += new DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
			this.DataGrid1.DeleteCommand += new DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.Item)
			{
				((LinkButton)(e.Item.FindControl("btnDel"))).Attributes.Add("onClick","return confirm('真的要删除该记录吗？');");
			}
		}

		private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			// The key is unboxed straight to Int64, so the key column must come back as a long or
			// this cast throws.
			logic.Board_Info.Delete((Int64)DataGrid1.DataKeys[e.Item.ItemIndex]);
			this.DataListBind();
		}

		private void DataGrid1_UpdateCommand(object source, DataGridCommandEventArgs e)
		{
			Response.Redirect("BanMianXiuGai.aspx?id="+DataGrid1.DataKeys[e.Item.ItemIndex].ToString());
		}


	}
}
