/*
 * Edits the site-wide settings kept through Public_Info, with one text box per setting key.
 * BindData copies twenty values into the boxes on the first request only; on a postback the boxes
 * keep the typed values, which btnOK_Click then writes back key by key. The per-page value saved
 * here is the one the paged admin list pages parse for their page size. The validators declared
 * below are checked on the posted form before the Click handler runs.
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
	/// JiBenSheZhi 的摘要说明。
	/// </summary>
	public class JiBenSheZhi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtLinkToop;
		protected System.Web.UI.WebControls.TextBox txtLogo;
		protected System.Web.UI.WebControls.TextBox txtUrl;
		protected System.Web.UI.WebControls.TextBox txtHuiBiao;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.TextBox txtPhoto;
		protected System.Web.UI.WebControls.TextBox txtTotal;
		protected System.Web.UI.WebControls.TextBox txtOnline;
		protected System.Web.UI.WebControls.TextBox txtIndexPageNoteCount;
		protected System.Web.UI.WebControls.TextBox txtIndexPageSoftCount;
		protected System.Web.UI.WebControls.TextBox txtPageNoteCount;
		protected System.Web.UI.WebControls.TextBox txtSoftHotCount;
		protected System.Web.UI.WebControls.TextBox txtNoteHotCount;
		protected System.Web.UI.WebControls.TextBox txtPageSoftCount;
		protected System.Web.UI.WebControls.TextBox txtPageMessageCount;
		protected System.Web.UI.WebControls.TextBox txtYanZhengLength;
		protected System.Web.UI.WebControls.TextBox txtTopAd;
		protected System.Web.UI.WebControls.TextBox txtBottomAd;
		protected System.Web.UI.WebControls.TextBox txtCopyRight;
		protected System.Web.UI.WebControls.TextBox txtWebKey;
		protected System.Web.UI.WebControls.TextBox txtRecord;
		/// <summary>
		/// The validators are placed in the markup and are checked when btnOK posts back, since a
		/// LinkButton causes validation unless it is told otherwise.
		/// </summary>
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator5;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator6;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator7;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator8;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator9;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator10;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator11;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator12;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.LinkButton btnOK;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Binding only on the first request matters: Load runs before the Click event, so
			// rebinding on a postback would replace the typed values with the stored ones before
			// they are saved.
			if(!this.Page.IsPostBack)
			{
				this.BindData();	
			}
		}
		/// <summary>
		/// Each line reads one setting by its key string. A new setting needs a matching line in
		/// btnOK_Click with the same key, because the key is the only link between loading and
		/// saving.
		/// </summary>
		private void BindData()
		{
			this.txtName.Text=logic.Public_Info.GetBody("本站名称");
			this.txtLinkToop.Text=logic.Public_Info.GetBody("链接提示");
			this.txtLogo.Text=logic.Public_Info.GetBody("本站LOGO");
			this.txtUrl.Text=logic.Public_Info.GetBody("本站网址");
			this.txtHuiBiao.Text=logic.Public_Info.GetBody("徽标");
			this.txtEmail.Text=logic.Public_Info.GetBody("站长信箱");
			this.txtPhoto.Text=logic.Public_Info.GetBody("站长照片");
			// Saving writes these values back too, so the stored values become whatever the boxes
			// hold at submit time.
			this.txtTotal.Text=logic.Public_Info.GetBody("总访问量");
			// This count is the page size for the paged list pages. They pass it through
			// Convert.ToInt32, so "15" gives 15, while an empty value or "15a" throws
			// FormatException there.
			this.txtRecord.Text=logic.Public_Info.GetBody("后台每页记录数");
			this.txtOnline.Text=logic.Public_Info.GetBody("最高在线");
			this.txtIndexPageNoteCount.Text=logic.Public_Info.GetBody("首页日记热点数");
			this.txtIndexPageSoftCount.Text=logic.Public_Info.GetBody("首页软件热点数");
			this.txtPageNoteCount.Text=logic.Public_Info.GetBody("每页显示日记数");
			this.txtSoftHotCount.Text=logic.Public_Info.GetBody("软件下载热点数");
			this.txtNoteHotCount.Text=logic.Public_Info.GetBody("心情日记热点数");
			this.txtPageSoftCount.Text=logic.Public_Info.GetBody("每页显示软件数");
			this.txtPageMessageCount.Text=logic.Public_Info.GetBody("每页显示留言数");
			// Stored as text like the rest, so any reader of this key gets the trimmed string
			// exactly as typed.
			this.txtYanZhengLength.Text=logic.Public_Info.GetBody("验证码长度");
			this.txtCopyRight.Text=logic.Public_Info.GetBody("版权");
			this.txtWebKey.Text=logic.Public_Info.GetBody("站点关键字");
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

		/// <summary>
		/// Writes every setting back in sequence with no rollback here, so if one SetBody call
		/// throws, the keys before it are already saved and those after it are not.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// This is the only value saved without Trim. Convert.ToInt32 on the list pages accepts
			// surrounding spaces, so " 15 " still parses as 15.
			logic.Public_Info.SetBody(this.txtRecord.Text,"后台每页记录数");
			// Every other value is trimmed before saving, so " My Site " typed into a box is
			// stored as "My Site".
			logic.Public_Info.SetBody(this.txtName.Text.Trim(),"本站名称");
			logic.Public_Info.SetBody(this.txtLinkToop.Text.Trim(),"链接提示");
			logic.Public_Info.SetBody(this.txtLogo.Text.Trim(),"本站LOGO");
			logic.Public_Info.SetBody(this.txtUrl.Text.Trim(),"本站网址");
			logic.Public_Info.SetBody(this.txtHuiBiao.Text.Trim(),"徽标");
			logic.Public_Info.SetBody(this.txtEmail.Text.Trim(),"站长信箱");
			logic.Public_Info.SetBody(this.txtPhoto.Text.Trim(),"站长照片");
			logic.Public_Info.SetBody(this.txtTotal.Text.Trim(),"总访问量");
			logic.Public_Info.SetBody(this.txtOnline.Text.Trim(),"最高在线");
			logic.Public_Info.SetBody(this.txtIndexPageNoteCount.Text.Trim(),"首页日记热点数");
			logic.Public_Info.SetBody(this.txtIndexPageSoftCount.Text.Trim(),"首页软件热点数");
			logic.Public_Info.SetBody(this.txtPageNoteCount.Text.Trim(),"每页显示日记数");
			logic.Public_Info.SetBody(this.txtSoftHotCount.Text.Trim(),"软件下载热点数");
			logic.Public_Info.SetBody(this.txtNoteHotCount.Text.Trim(),"心情日记热点数");
			logic.Public_Info.SetBody(this.txtPageSoftCount.Text.Trim(),"每页显示软件数");
			logic.Public_Info.SetBody(this.txtPageMessageCount.Text.Trim(),"每页显示留言数");
			logic.Public_Info.SetBody(this.txtYanZhengLength.Text.Trim(),"验证码长度");
			logic.Public_Info.SetBody(this.txtCopyRight.Text.Trim(),"版权");
			logic.Public_Info.SetBody(this.txtWebKey.Text.Trim(),"站点关键字");	
		}
	}
}
