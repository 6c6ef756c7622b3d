using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace lanlerel.UserControls
{
    /// <summary>
    /// SearchControl 的摘要说明.
    /// </summary>
    public class SearchControl : System.Web.UI.UserControl
    {
        //文本框
        protected System.Web.UI.WebControls.TextBox TextBox1;
        //搜索按钮
        protected System.Web.UI.WebControls.ImageButton ImageButton1;

        #region 页面初始化

        /// <summary>
        /// 页面初始化事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数</param>
        private void Page_Load(object sender, System.EventArgs e)
        {

        }
        #endregion
        #region Web 窗体设计器生成的代码
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="e"></param>
        override protected void OnInit(EventArgs e)
        {

            // The click handler is attached during Init, before view state and postback events are
            // processed, so the button's click fires on postback.
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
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
        #region 触发事件
        /// <summary>
        /// 搜索按钮被按下跳转到搜索结果页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            //如果文本框中无内容，则不执行任何操作
            if (TextBox1.Text.Trim() == "") return;
            // The trimmed text is URL-encoded so it reaches Search.aspx as a single key value,
            // e.g. "a b&c" becomes "a+b%26c". The redirect ends this response.
            Response.Redirect("Search.aspx?key=" + Server.UrlEncode(TextBox1.Text.Trim()));
        }
        #endregion
    }
}
