/*
 * Lists Menu_Info rows in a paged grid where each row can be edited on XinCaiDan.aspx, deleted, or
 * given a new order value. The order button reads the text boxes that the grid rebuilt from view
 * state on postback and writes each row's Menu_Order. It then rebinds so the list shows the stored
 * values.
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
	/// CaiDanGuanLi 的摘要说明。
	/// </summary>
	public class CaiDanGuanLi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblPage;
		protected System.Web.UI.WebControls.LinkButton lblUpdate;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (this.Page.IsPostBack==false)
			{
				DataListBind();
			}
		}
		private void DataListBind()
		{
			GarlaRel.TurnPage.TurnPage turnPage=new GarlaRel.TurnPage.TurnPage(Convert.ToInt32(logic.Public_Info.GetBody("后台每页记录数")),GarlaRel.TurnPage.TurnPage.ListType.DataGrid,DataGrid1,GarlaRel.TurnPage.TurnPage.DBType.MsSqlServer,System.Configuration.ConfigurationSettings.AppSettings["CnnString"],"Menu_Info","*","1=1","Menu_ID","Menu_id");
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
			this.lblUpdate.Click += new System.EventHandler(this.lblUpdate_Click);
			this.DataGrid1.ItemCreated += new DataGridItemEventHandler(this.DataGrid1_ItemCreated);
			this.DataGrid1.UpdateCommand += new DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
			this.DataGrid1.DeleteCommand += new DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
		{
			// Header, footer and pager rows have no btnDel, and a null result here would throw on
			// Attributes, so only data rows get the confirm prompt that cancels the postback when
			// declined.
			if(e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.Item)
			{
				((LinkButton)(e.Item.FindControl("btnDel"))).Attributes.Add("onClick","return confirm('真的要删除该记录吗？');");
			}
		}

		private void DataGrid1_UpdateCommand(object source, DataGridCommandEventArgs e)
		{
			Response.Redirect("XinCaiDan.aspx?id="+DataGrid1.DataKeys[e.Item.ItemIndex].ToString());
		}

		private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			logic.Menu_Info.delete(DataGrid1.DataKeys[e.Item.ItemIndex].ToString());
			this.DataListBind();
		}

		private void lblUpdate_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				// Items can also hold selected or edit rows; only plain and alternating rows are
				// saved.
				if(DataGrid1.Items[i].ItemType==ListItemType.Item||DataGrid1.Items[i].ItemType==ListItemType.AlternatingItem)
				{
					// Cells[2] must be the column holding txtOrder; the text is stored as typed,
					// without trimming.
					TextBox txtOrder=(TextBox)DataGrid1.Items[i].Cells[2].FindControl("txtOrder");
					logic.AllTable.SetColoumnValue("Menu_Info","Menu_ID",DataGrid1.DataKeys[DataGrid1.Items[i].ItemIndex].ToString(),"Menu_Order",txtOrder.Text);
				}
			}
			this.DataListBind();
		}
	}
}
