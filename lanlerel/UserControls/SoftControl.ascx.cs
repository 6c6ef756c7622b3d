/*
 * Shows the newest software list. On first load it puts the HTML returned by Soft_Info.NewNineSoft
 * into a label, and postbacks do not rebuild it.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;

namespace lanlerel.UserControls
{
    /// <summary>
    /// SoftControl 的摘要说明.
    /// </summary>
    public class SoftControl : System.Web.UI.UserControl
    {
        //最新软件列
        protected System.Web.UI.WebControls.Label lblNewNimeSoft;


        #region 页面初始化
        private void Page_Load(object sender, System.EventArgs e)
        {
            if(!this.IsPostBack) 
            {
                // The count of nine is fixed here rather than read from a stored setting, unlike
                // the other list controls.
                lblNewNimeSoft.Text = logic.Soft_Info.NewNineSoft(9);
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

        
        private void InitializeComponent()
        {    
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
