/*
 * Lists Soft_Info rows for the admin. DataListBind pages every row into DataGrid1 through
 * TurnPage, using the configured page size and the PageNo query value. Each row's delete button
 * gets a confirm prompt. Deleting removes the row by its grid key and rebinds, and the edit
 * command redirects to XinRuanJian.aspx with that key as id.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GarlaRel.TurnPage;
using System.Configuration;
using logic;

namespace lanlerel.admin.ManagePage
{
	/// <summary>
	/// RuanJianGuanLi 的摘要说明。
	/// </summary>
	public class RuanJianGuanLi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblPage;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		
	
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
			this.DataGrid1.ItemCreated +=new DataGridItemEventHandler(DataGrid1_ItemCreated);
			this.DataGrid1.UpdateCommand +=new DataGridCommandEventHandler(DataGrid1_UpdateCommand);
			this.DataGrid1.DeleteCommand +=new DataGridCommandEventHandler(DataGrid1_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
				DataListBind();
		}

		private void DataListBind()
		{
			// Convert.ToInt32 throws if the page-size setting is not numeric, and 1=1 as the
			// filter keeps every row.
			TurnPage mypage=new TurnPage(Convert.ToInt32(Public_Info.GetBody("后台每页记录数")),
				TurnPage.ListType.List,
				DataGrid1,TurnPage.DBType.MSSQL,ConfigurationSettings.AppSettings["CnnString"],
				"Soft_Info","*","1=1",
				"Soft_ID","Soft_ID");
			mypage.SetTurnPage(Request.QueryString["PageNo"],lblPage);
		}
		
		private void DataGrid1_UpdateCommand(object source, DataGridCommandEventArgs e)
		{
			// The grid key goes into the URL as it is, for the edit form to read as its id.
			Response.Redirect("XinRuanJian.aspx?id="+DataGrid1.DataKeys[e.Item.ItemIndex].ToString());
		}

		private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			// Deletion uses the key restored from view state, then DataListBind reloads the page
			// named by PageNo.
			Soft_Info.delete(DataGrid1.DataKeys[e.Item.ItemIndex].ToString());
			DataListBind();
		}

		private void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.Item)
				((LinkButton)e.Item.FindControl("btnDel")).Attributes.Add("onClick","return confirm('真的要删除该记录吗？');");
		}
	}
}
