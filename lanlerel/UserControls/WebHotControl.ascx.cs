/*
 * Shows a combined hot list in one label on first load: popular-diary HTML followed by
 * popular-software HTML. Each part is sized by its own stored setting.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;

namespace lanlerel.UserControls
{
    /// <summary>
    /// WebHotControl 的摘要说明.
    /// </summary>
    public class WebHotControl : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label lblHot;

		#region 页面初始化
        private void Page_Load(object sender, System.EventArgs e)
        {
            if(!this.IsPostBack) 
            {
                // Both settings must hold numbers for Convert.ToInt32. The concatenation order
                // puts diaries before software.
                lblHot.Text=logic.Note_Info.HotNote(Convert.ToInt32(logic.Public_Info.GetBody("首页日记热点数")))+
                    logic.Soft_Info.HotSoft(Convert.ToInt32(logic.Public_Info.GetBody("首页软件热点数")));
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
