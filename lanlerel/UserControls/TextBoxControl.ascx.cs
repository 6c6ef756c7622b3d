/*
 * Wraps a text box with two image buttons that grow or shrink its height by 30 per click. It
 * exposes the box's Height and Text as properties for the hosting page.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace lanlerel.UserControls
{
    /// <summary>
    /// TextBoxControl 的摘要说明.
    /// </summary>
    public class TextBoxControl : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.ImageButton ImageButton2;
        protected System.Web.UI.WebControls.TextBox TextBox1;
		
		#region 页面初始化
        /// <summary>
        /// 页面初始化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, System.EventArgs e)
        {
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
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
		#endregion

        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Only Height.Value is used, and assigning an int creates a pixel Unit, so any other
            // unit becomes pixels. A box with no height set starts from 0.
            TextBox1.Height = (int)(TextBox1.Height.Value + 30);
        }

        private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Shrinking stops once the height is 50 or less. Example: 80 becomes 50, and further
            // clicks change nothing. From 51 it drops to 21.
            if(TextBox1.Height.Value > 50) TextBox1.Height = (int)(TextBox1.Height.Value - 30); 
        }

        /// <summary>
        /// Both properties pass straight through to the inner text box.
        /// </summary>
        public Unit Height
        {
            get{return(TextBox1.Height);}
            set{TextBox1.Height=value;}
        }

        public string Text
        {
            get{return(TextBox1.Text);}
            set{TextBox1.Text=value;}
        }

    }
}
