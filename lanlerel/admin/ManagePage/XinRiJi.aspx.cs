/*
 * Admin form that creates or edits a note. The id query value is kept in ViewState, with "0"
 * meaning a new note, and btnOK_Click uses it to choose between Note_Info.update and
 * Note_Info.insert before returning to the note list.
 */
namespace lanlerel.admin.ManagePage
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using logic;

	/// <summary>
	///		XinRiJi 的摘要说明。
	/// </summary>
	public class XinRiJi : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden content1;
		protected System.Web.UI.WebControls.LinkButton btnOK;
		protected System.Web.UI.WebControls.DropDownList ddlGroup;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.Label lblTitle;

		#region 
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!this.Page.IsPostBack)
			{
				// The group list must be bound before SelectedValue is set below, because a value
				// that is not among the bound items throws ArgumentOutOfRangeException.
				LoadNoteGroup();
				if (Request.QueryString["id"]==null)
					this.ViewState ["id"]="0";
				else
					this.ViewState["id"]=Request.QueryString["id"];
				if (this.ViewState["id"].ToString()!="0")
				{
					this.lblTitle.Text="修改菜单信息";
					// Convert.ToInt64 throws FormatException for a non-numeric id; GetOneNoteInfo
					// fills the static Note_Info properties that are read next.
					Note_Info.GetOneNoteInfo (Convert.ToInt64(this.ViewState["id"].ToString()));
					this.txtName.Text=Note_Info.NoteName ;
					this.content1.Value =Note_Info.NoteBody  ;
					this.ddlGroup.SelectedValue =Note_Info.NoteGroupID;					
				}
			}
		}

		private void LoadNoteGroup()
		{
			ddlGroup.DataSource=Note_Group_Info.GetAllGroupInfo ();
			ddlGroup.DataValueField="Note_Group_ID";
			ddlGroup.DataTextField="Note_Group_Name";
			ddlGroup.DataBind ();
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// ViewState survives the postback, so the id stored on the first load is still
			// available here.
			if (this.ViewState["id"].ToString()!="0")
				Note_Info.update(this.ViewState["id"].ToString(),this.txtName.Text.Trim ()
					,this.content1.Value,ddlGroup.SelectedValue);
			else
			{
				Note_Info.insert(this.txtName.Text.Trim ()
					,this.content1.Value,ddlGroup.SelectedValue);
				// Response.End stops the request here, so the Redirect below is reached only after
				// an update.
				Response.Write("<script language=javascript>alert('添加日记成功!');location.href='RiJiGuanLi.aspx?PageNo=1';</script>");
				Response.End();

			}
			Response.Redirect ("RiJiGuanLi.aspx?PageNo=1");
			
		}
	}
}
