/*
 * Shows visitor and site statistics on first load. The visitor's browser, OS and IP come from the
 * request. The live online count and total visits come from the application state that Global
 * maintains, and the peak comes from stored settings.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;

namespace lanlerel.UserControls
{
    /// <summary>
    /// WebInfoControl 的摘要说明.
    /// </summary>
    public class WebInfoControl : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label lblTotal;
        protected System.Web.UI.WebControls.Label lblHightOnline;
        protected System.Web.UI.WebControls.Label lblOneLine;
        protected System.Web.UI.WebControls.Label lblYourIE;
        protected System.Web.UI.WebControls.Label lblYourOS;
        protected System.Web.UI.WebControls.Label lblYourIP;
		
        #region 页面初始化
        /// <summary>
        /// 初始化
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if(!this.IsPostBack) 
            {
                // The browser and OS names are both derived from the same User-Agent header by
                // Web_Public.
                lblYourIE.Text= logic.Web_Public.GetIE(Request.UserAgent);
                lblYourOS.Text= logic.Web_Public.GetOS(Request.UserAgent);
                lblYourIP.Text=this.Request.UserHostAddress;
                // Application values are read without taking the lock. Convert.ToString gives an
                // empty string for a key that is not set.
                lblOneLine.Text=Convert.ToString(Application["online"]);
                // Global writes the peak to storage, not to Application, so it is read from there.
                lblHightOnline.Text= logic.Public_Info.GetBody("最高在线");
                lblTotal.Text=Convert.ToString(Application["Total"]);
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
