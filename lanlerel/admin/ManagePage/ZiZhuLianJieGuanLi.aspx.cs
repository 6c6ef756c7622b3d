/*
 * Lists NewLink_Info rows in a paged grid. The update command copies a row's cell values into
 * Link_Info, updating the entry whose name matches or inserting a new one. Once that save succeeds
 * it removes the NewLink_Info row. The delete command only removes the row.
 */
namespace lanlerel.admin.ManagePage
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using GarlaRel.TurnPage;
	using logic;

	/// <summary>
	///		ZiZhuLianJieGuanLi 的摘要说明。
	/// </summary>
	public class ZiZhuLianJieGuanLi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label lblPage;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.IsPostBack)
				this.DataListBind();
		}

		#region 
		private void DataListBind()
		{			
			// The first TurnPage argument comes from a Public_Info setting through
			// Convert.ToInt32, so that setting must hold an integer.
			TurnPage tp = new TurnPage (Convert.ToInt32(Public_Info.GetBody ("后台每页记录数")),TurnPage.ListType.Normal, DataGrid1, TurnPage.DBType.SQLServer, System.Configuration.ConfigurationSettings.AppSettings["CnnString"],"NewLink_Info","*","1=1","NewLink_ID","NewLink_ID");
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

		private void DataGrid1_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if ((e.Item.ItemType == ListItemType.Item) | 
				(e.Item.ItemType == ListItemType.AlternatingItem))
			{
				LinkButton  b;

				b=(LinkButton )(e.Item.FindControl("btnDel"));
				b.Attributes .Add ("onClick","return confirm('真的要删除该记录吗？');");				
			}
		}

		private void DataGrid1_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			String name=e.Item.Cells[0].Text;
			String href=e.Item.Cells[1].Text;
			// Empty bound cells render as &nbsp;, which is stripped from the logo URL and QQ
			// cells; cells 6 and 7 are not read.
			String logoUrl=e.Item.Cells[2].Text.Replace("&nbsp;","");
			String readme=e.Item.Cells[3].Text;
			String email=e.Item.Cells[4].Text;
			String qq=e.Item.Cells[5].Text.Replace("&nbsp;","");
			String password=e.Item.Cells[8].Text;

			// Update and insert take the same values in different orders, so match each call's
			// parameter order when editing them.
			String id=logic.Link_Info.GetID(name);
			bool saved;
			try
			{
				// The conversion is only a test: if GetID's result parses as a number the link is
				// updated, and any exception, including one thrown by Update, sends control to
				// insert.
				Convert.ToInt64(id);
				//修改
				saved=logic.Link_Info.Update(id,name,password,logoUrl,readme,href,email,qq,"0");
			}
			catch
			{
				//添加
				saved=logic.Link_Info.insert(name,readme,href,logoUrl,password,email,qq,"0");		
			}
			//删除
			if(saved)
				logic.NewLink_Info.delete(name);
			this.DataListBind ();
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			String name=e.Item.Cells[0].Text;
			logic.NewLink_Info.delete(name);
			DataListBind();
		}
	}
}
