/*
 * Lists Link_Info rows for the admin. DataListBind pages them into DataGrid1 through TurnPage,
 * using the page size read from Public_Info and the PageNo query value. Each row's delete button
 * gets a browser confirm prompt. A confirmed delete removes the row by its grid key and rebinds,
 * and the edit command redirects to XinLianJie.aspx with that key as id. btnMod writes every row's
 * logo checkbox back to Link_IsLogo and then rebinds.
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
	/// LianJieGuanLi 的摘要说明。
	/// </summary>
	public class LianJieGuanLi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.LinkButton btnMod;
		protected System.Web.UI.WebControls.Label lblPage;
		
	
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
			this.btnMod.Click +=new EventHandler(btnMod_Click);
			this.DataGrid1.ItemCreated +=new DataGridItemEventHandler(DataGrid1_ItemCreated);
			this.DataGrid1.UpdateCommand +=new DataGridCommandEventHandler(DataGrid1_UpdateCommand);
			this.DataGrid1.DeleteCommand +=new DataGridCommandEventHandler(DataGrid1_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The grid is bound only on first load; on postbacks it is rebuilt from view state,
			// which is where the command handlers read DataKeys from.
			if(!IsPostBack)
				DataListBind();
		}
		private void DataListBind()
		{
			// Convert.ToInt32 throws if the page-size setting is not numeric, and the filter 1=1
			// lets every Link_Info row through.
			TurnPage mypage=new TurnPage(Convert.ToInt32(Public_Info.GetBody("后台每页记录数")),
				TurnPage.ListType.List,
				DataGrid1,TurnPage.DBType.MSSQL,ConfigurationSettings.AppSettings["CnnString"],
				"Link_Info","*","1=1",
				"Link_ID","Link_ID");
			mypage.SetTurnPage(Request.QueryString["PageNo"],lblPage);
		}

		private void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.Item)
				((LinkButton)e.Item.FindControl("btnDel")).Attributes.Add("onClick","return confirm('真的要删除该记录吗？');");
		}

		private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			Link_Info.delete(DataGrid1.DataKeys[e.Item.ItemIndex].ToString());
			DataListBind();
		}

		private void DataGrid1_UpdateCommand(object source, DataGridCommandEventArgs e)
		{
			Response.Redirect("XinLianJie.aspx?id="+Convert.ToString(DataGrid1.DataKeys[e.Item.ItemIndex]));
		}

		private void btnMod_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				if(DataGrid1.Items[i].ItemType==ListItemType.AlternatingItem||DataGrid1.Items[i].ItemType==ListItemType.Item)
				{
					// Cell index 6 must match the grid's column layout; if ckbShowLogo is not
					// found there, the Checked read below fails.
					CheckBox show=(CheckBox)DataGrid1.Items[i].Cells[6].FindControl("ckbShowLogo");
					string IsLogo="0";
					if(show.Checked)
						IsLogo="1";
					// Each row is written separately, a checked box storing "1" and an unchecked
					// one "0", including rows whose value did not change.
					AllTable.SetColoumnValue("Link_Info","Link_ID",DataGrid1.DataKeys[DataGrid1.Items[i].ItemIndex].ToString(),"Link_IsLogo",IsLogo);
				}
			}
			// Rebinding shows the saved flags, still on the page number from the query string.
			DataListBind();
		}
	}
}
