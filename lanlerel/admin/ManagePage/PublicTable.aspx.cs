/*
 * Edits one column of one row in any table. On first load it needs TableName, PrimaryKeyName,
 * PrimaryKeyValue and ColoumnName in the query string, copies them into ViewState, and loads the
 * current value through AllTable.GetColoumnValue into the hidden content1 field. btnOK writes
 * content1's posted value back with AllTable.SetColoumnValue, using the same four ViewState
 * entries. The page must therefore first be opened with all four query values.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using logic;

namespace lanlerel.admin.ManagePage
{
	/// <summary>
	/// PublicTable 的摘要说明。
	/// </summary>
	public class PublicTable : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden content1;
		protected System.Web.UI.WebControls.Label lblTitle;


		protected System.Web.UI.WebControls.LinkButton btnOK;
	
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
                
				// If any of the four values is missing, two scripts are written (history back,
				// then an alert) and nothing is stored in ViewState.
				if(Request.QueryString["TableName"]==null||
					Request.QueryString["PrimaryKeyName"]==null||
					Request.QueryString["PrimaryKeyValue"]==null||
					Request.QueryString["ColoumnName"]==null)
				{
					Response.Write("<script language=javascript>window.history.go(-1);</script>");
                    Response.Write("<script language=javascript>alert('dd');</script>");
				}
				
				else
				{ 
				// ViewState carries the target across the postback, because btnOK_Click does not
				// read the query string again.
				ViewState["TableName"]=Request.QueryString["TableName"];
				ViewState["PrimaryKeyName"]=Request.QueryString["PrimaryKeyName"];
				ViewState["PrimaryKeyValue"]=Request.QueryString["PrimaryKeyValue"];
				ViewState["ColoumnName"]=Request.QueryString["ColoumnName"];
				content1.Value=AllTable.GetColoumnValue(ViewState["TableName"].ToString(),ViewState["PrimaryKeyName"].ToString(),ViewState["PrimaryKeyValue"].ToString(),ViewState["ColoumnName"].ToString());
		
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The value saved is whatever content1 holds when posted, untrimmed, into the column
			// named in ViewState.
			AllTable.SetColoumnValue(ViewState["TableName"].ToString(),ViewState["PrimaryKeyName"].ToString(),ViewState["PrimaryKeyValue"].ToString(),ViewState["ColoumnName"].ToString(),content1.Value);
		}
	}
}
