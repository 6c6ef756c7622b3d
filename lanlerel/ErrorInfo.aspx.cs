/*
 * Shows an error page. On first load it writes a page title and copies the ErrorUrl and ErrorMsg
 * query values, HTML-encoded, into two labels. It also remembers the referring URL in view state,
 * so the back button can redirect there on the later postback.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using logic;
using System.Data.SqlClient;

namespace lanlerel
{
    /// <summary>
    /// ErrorInfo 的摘要说明.
    /// </summary>
    public class ErrorInfo : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lblErrorUrl;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label lblErrorMsg;
		
        #region 表单初始化
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置初始化页的用户代码
            if(!IsPostBack)
            {
                Response.Write(lanlerel.Title.PrintTitle("错误提示!"));
                // Each query value is optional, and a missing key leaves its label at its markup
                // default. HtmlEncode makes the label show the text literally instead of as
                // markup.
                if(Request.QueryString["ErrorUrl"] !=null) 
                    lblErrorUrl.Text=Server.HtmlEncode(Request.QueryString["ErrorUrl"]);
                if(Request.QueryString["ErrorMsg"] !=null) 
                    lblErrorMsg.Text=Server.HtmlEncode(Request.QueryString["ErrorMsg"]);
                // The referrer is captured only on the first request, because on Button1's
                // postback the referrer would be this page itself. A null referrer becomes an
                // empty string through Convert.ToString(object).
                ViewState.Add("BackUrl",Convert.ToString(Request.UrlReferrer));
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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

        #region 触发事件
        /// <summary>
        /// 返回按钮被点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            // The URL saved on first load reaches this postback only through view state.
            Response.Redirect(Convert.ToString(ViewState["BackUrl"]));
        }
		#endregion

    }
}
