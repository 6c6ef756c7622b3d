/*
 * Admin form for adding or editing a software entry with a name, version, three URLs, size,
 * author, email, image and a description in the hidden content1 field. On the first load the id
 * query value is stored in ViewState, "0" when absent; for any other id the fields are filled from
 * Soft_Info. btnOK_Click sends the trimmed values to Soft_Info.update or Soft_Info.insert and
 * returns to the software list.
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
	///		XinRuanJian 的摘要说明。
	/// </summary>
	public class XinRuanJian : System.Web.UI.Page
	{
		#region 
		protected System.Web.UI.WebControls.LinkButton btnOK;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtVersion;
		protected System.Web.UI.WebControls.TextBox txtUrl1;
		protected System.Web.UI.WebControls.TextBox txtUrl2;
		protected System.Web.UI.WebControls.TextBox txtUrl3;
		protected System.Web.UI.WebControls.TextBox txtSize;
		protected System.Web.UI.WebControls.TextBox txtAuthor;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.TextBox txtImage;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
		protected System.Web.UI.HtmlControls.HtmlInputHidden content1;
		protected System.Web.UI.WebControls.Label lblTitle;

		/// <summary>
		/// Runs only on the initial GET, so stored values do not overwrite the user's edits on
		/// postback.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!this.Page.IsPostBack)
			{
				if (Request.QueryString["id"]==null)
					this.ViewState ["id"]="0";
				else
					this.ViewState["id"]=Request.QueryString["id"];
				// Any id other than the literal "0" is treated as an edit, including values that
				// are not numbers.
				if (this.ViewState["id"].ToString()!="0")
				{
					this.lblTitle.Text="修改软件信息";
					// Convert.ToInt64 converts the stored object and throws FormatException for
					// non-numeric text; GetOneSoftInfo must run before the static Soft_Info
					// properties below are read, since they hold its result.
					Soft_Info.GetOneSoftInfo (Convert.ToInt64(this.ViewState["id"]));
					this.txtName.Text=Soft_Info.Soft_Name ;
					this.content1 .Value =Soft_Info.Soft_ReadMe  ;
					this.txtSize.Text =Soft_Info.Soft_Size;
					this.txtUrl1.Text =Soft_Info.Soft_Url1 ;
					this.txtUrl2.Text =Soft_Info.Soft_Url2 ;
					this.txtUrl3.Text =Soft_Info.Soft_Url3 ;
					this.txtVersion.Text =Soft_Info.Soft_Version ;
					this.txtImage.Text =Soft_Info.Soft_Image ;
					this.txtEmail.Text =Soft_Info.Soft_Email ;
					this.txtAuthor.Text =Soft_Info.Soft_Author ;
				}
			}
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
			
			// Both calls take the same ten values in the same order, and update adds the id first;
			// keep the two calls aligned if a field is added.
			if (this.ViewState["id"].ToString ()!="0")
				//修改
				Soft_Info.update (this.ViewState["id"].ToString (),this.txtName.Text.Trim ()
					,this.txtVersion.Text.Trim (),this.txtUrl1.Text.Trim (),this.txtUrl2.Text.Trim ()
					,this.txtUrl3.Text.Trim (),this.txtSize.Text.Trim (),this.txtAuthor.Text.Trim ()
					,this.txtEmail.Text.Trim (),this.txtImage.Text.Trim (),this.content1 .Value);
			else
			{
				Soft_Info.insert (this.txtName.Text.Trim ()
					,this.txtVersion.Text.Trim (),this.txtUrl1.Text.Trim (),this.txtUrl2.Text.Trim ()
					,this.txtUrl3.Text.Trim (),this.txtSize.Text.Trim (),this.txtAuthor.Text.Trim ()
					,this.txtEmail.Text.Trim (),this.txtImage.Text.Trim (),this.content1 .Value);
				// Response.End ends the request after the alert script, so only the update path
				// reaches the Redirect below.
				Response.Write("<script language=javascript>alert('添加软件成功!');location.href='RuanJianGuanLi.aspx?PageNo=1';</script>");
				Response.End();

			}
			Response.Redirect ("RuanJianGuanLi.aspx?PageNo=1");

		}
	}
}
