/*
 * Shows the top banner ad stored in settings and hides the label entirely when that setting is
 * empty.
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
    /// TopAdRotatorControl 的摘要说明.
    /// </summary>
    public class TopAdRotatorControl : System.Web.UI.UserControl
    {
        #region 表单元素
        protected System.Web.UI.WebControls.Label lblAdRotatorTop;


        #endregion

        #region 页面初始化
        private void Page_Load(object sender, System.EventArgs e)
        {
            if(!this.IsPostBack) 
            {
                //初始化时设置默认文本
                this.lblAdRotatorTop.Text= Public_Info.GetBody("首页广告上");
                // Visible is set both ways, so an empty setting renders no element at all. A
                // non-empty setting is written as raw label text.
                if(lblAdRotatorTop.Text=="")
                    this.lblAdRotatorTop.Visible=false;
                else
                    this.lblAdRotatorTop.Visible=true;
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
        
        //设计器支持所需的方法 - 不要使用代码编辑器修改

        //此方法的内容。
        
        private void InitializeComponent()
        {    
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
