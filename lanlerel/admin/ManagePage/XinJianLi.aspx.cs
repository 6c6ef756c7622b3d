/*
 * Adds or edits a resume item. The id query value goes into ViewState, with "0" for a new item.
 * Other ids load through JianLi_Info.getInfo, which fills the name, the order and the hidden
 * content1 body from JianLi_Info's Author_ members. btnOK_Click updates or inserts with the
 * trimmed name and order and the untrimmed content1 value, then returns to JianLiGuanLi.aspx page
 * 1.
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
	/// XinJianLi 的摘要说明。
	/// </summary>
	public class XinJianLi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblTitle;


		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtOrder;
		protected System.Web.UI.HtmlControls.HtmlInputHidden content1;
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
			if(!this.Page.IsPostBack)
			{
				// A missing id becomes "0", so both no id and id=0 open the add form.
				if(Request.QueryString["id"]==null)
					ViewState["id"]="0";
				else
					ViewState["id"]=Request.QueryString["id"];

				if(ViewState["id"].ToString()!="0")
				{
					lblTitle.Text="修改简历项信息";
					// getInfo must run first; the three reads below take the values it leaves in
					// JianLi_Info.
					JianLi_Info.getInfo(ViewState["id"].ToString());
					txtName.Text=JianLi_Info.Author_Text;
					txtOrder.Text=JianLi_Info.Author_Order;
					content1.Value=JianLi_Info.Author_Body;
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(ViewState["id"].ToString()!="0")
			{
				// The body from content1 is saved exactly as posted, with no trimming, unlike the
				// two text boxes.
				JianLi_Info.update(ViewState["id"].ToString(),txtName.Text.Trim(),content1.Value,txtOrder.Text.Trim());
			}
			else
			{
				JianLi_Info.insert(txtName.Text.Trim(),content1.Value,txtOrder.Text.Trim());
				Response.Write("<script language=javascript>alert('添加新简历项成功!');location.href='JianLiGuanLi.aspx?PageNo=1';</script>");
				// Ending the response here keeps the redirect below for updates only.
				Response.End();
			}
			Response.Redirect("JianLiGuanLi.aspx?PageNo=1");
		}
	}
}
