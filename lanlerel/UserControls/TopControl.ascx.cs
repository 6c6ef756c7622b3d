/*
 * Builds the page header on first load. It shows the menu HTML from Menu_Info, a logo image linked
 * to the site URL, the site name and a stored script. Every value is written as raw label text.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using logic;


namespace lanlerel.UserControls
{
    /// <summary>
    /// TopControl 的摘要说明.
    /// </summary>
    public class TopControl : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label lblLogo;

        protected System.Web.UI.WebControls.Label lblTheLogo;
        protected System.Web.UI.WebControls.Label lblWebName;
        protected System.Web.UI.WebControls.Label lblScript;
        protected System.Web.UI.WebControls.Label lblMenuList;
		
        #region 页面初始化
        private void Page_Load(object sender, System.EventArgs e)
        {
            if(!this.IsPostBack) 
            {
                lblMenuList.Text= Menu_Info.GetMenu();
                // The link is built by concatenation inside single-quoted attributes. A single
                // quote in the stored URL or image path would therefore end the attribute early.
                lblTheLogo.Text= "<a href='" + Public_Info.GetBody("本站网址") +
                    "' target='_blank'><img border=0 src='" + 
                    Public_Info.GetBody("徽标") + "'></a>";
                lblWebName.Text= Public_Info.GetBody("本站名称");
                // This stored script text is emitted unchanged into the page.
                lblScript.Text = Public_Info.GetBody("body脚本");

            }
        }
        #endregion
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
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
