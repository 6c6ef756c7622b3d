/*
 * Adds or edits one board record: an id in the query string selects edit mode, and its absence
 * means a new record. The id is kept in ViewState so that the save handler, which runs on a later
 * postback, still knows which branch to take.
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
	/// BanMianXiuGai 的摘要说明。
	/// </summary>
	public class BanMianXiuGai : System.Web.UI.Page
	{
		/// <summary>
		/// Hidden field carrying the board body text between server and browser.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden content1;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtOrder;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.HtmlControls.HtmlSelect lstAlign;
		protected System.Web.UI.WebControls.LinkButton btnOK;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				// A missing id is stored as "0", the value that both this method and btnOK_Click
				// treat as a new record.
				if(Request.QueryString["id"]==null)
					ViewState["id"]="0";
				else
					ViewState["id"]=Request.QueryString["id"];
				if(ViewState["id"].ToString()!="0")
				{
					this.lblTitle.Text="修改版面信息";
					// GetOneBoardInfo loads the record into Board_Info's members, so it must run
					// before the four reads below.
					logic.Board_Info.GetOneBoardInfo(ViewState["id"].ToString());
					this.txtName.Text=logic.Board_Info.Board_Name;
					this.content1.Value=logic.Board_Info.Board_Body;
					this.lstAlign.Value=logic.Board_Info.Board_Align;
					this.txtOrder.Text=logic.Board_Info.Board_Order;
				}
			}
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		//保存
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(ViewState["id"].ToString()!="0")
			{
				logic.Board_Info.Update(ViewState["id"].ToString(),this.txtName.Text.Trim(),this.content1.Value,this.txtOrder.Text.Trim(),lstAlign.Value.Trim());
			}
			else
			{
				logic.Board_Info.insert(this.txtName.Text.Trim(),this.content1.Value,this.txtOrder.Text.Trim(),lstAlign.Value.Trim());
				// Response.End stops the request here, so the redirect below is reached only after
				// an update.
				this.Response.Write("<script language=javascript>alert('添加新版面成功!');location.href='BanMianGuanLi.aspx?PageNo=1';</script>");
				Response.End();
			}	
			Response.Redirect("BanMianGuanLi.aspx?PageNo=1");
		}




	}
}
