/*
 * Handles link-exchange requests through four panels shown one at a time. Panel1 is the intro with
 * this site's details, Panel2 the registration form, Panel4 the modification form and Panel3 the
 * result message. Most buttons only toggle panel visibility. Button2 and Button4 instead validate
 * input, hash passwords with MD5 via HashPasswordForStoringInConfigFile and submit through
 * NewLink_Info.AddNewLink. Modification first looks up the existing link by name and compares the
 * old password's hash. It then fills every blank field from that record before submitting.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using logic;

namespace lanlerel
{
	/// <summary>
	///		HaveLink 的摘要说明。
	/// </summary>
	public class HaveLink : System.Web.UI.Page
	{
        /// <summary>
        /// Panel1 to Panel4 are the page states. Page_Load sets the starting state, and each click
        /// handler hides one panel and shows another.
        /// </summary>
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label lblWebName;
        protected System.Web.UI.WebControls.Label lblReadMe;
        protected System.Web.UI.WebControls.Label lblWebUrl;
        protected System.Web.UI.WebControls.Label lblLogo;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Label lblResult;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtReadMe;
        protected System.Web.UI.WebControls.TextBox txtUrl;
        protected System.Web.UI.WebControls.TextBox txtLogo;
        protected System.Web.UI.WebControls.TextBox txtPwd;
        protected System.Web.UI.WebControls.TextBox txtEmail;
        protected System.Web.UI.WebControls.TextBox txtQQ;
        protected System.Web.UI.WebControls.TextBox txtPwd2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.Button Button4;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected System.Web.UI.WebControls.Panel Panel4;
        protected System.Web.UI.WebControls.Button Button5;
        protected System.Web.UI.WebControls.TextBox txtModityName;
        protected System.Web.UI.WebControls.TextBox txtModityReadMe;
        protected System.Web.UI.WebControls.TextBox txtModityUrl;
        protected System.Web.UI.WebControls.TextBox txtModityLogo;
        protected System.Web.UI.WebControls.TextBox txtModityPwd1;
        protected System.Web.UI.WebControls.TextBox txtModityPwd2;
        protected System.Web.UI.WebControls.TextBox txtModityEmail;
        protected System.Web.UI.WebControls.TextBox txtModityQQ;
        protected System.Web.UI.WebControls.TextBox txtModityPwd;
        protected System.Web.UI.WebControls.Button Button6;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.Panel Panel3;

        #region 页面初始化
        private void Page_Load(object sender, System.EventArgs e)
		{
            // 在此处放置初始化页的用户代码
            if(!IsPostBack) 
            {
                // Only the intro panel is visible on first load. Visibility set here is kept in
                // view state across postbacks, so handlers only touch the two panels they move
                // between.
                Panel1.Visible=true;
                Panel2.Visible=false;
                Panel3.Visible=false;
                Panel4.Visible=false;
                // The site name, URL, link notes and logo are read from stored settings by key.
                lblWebName.Text= Public_Info.GetBody("本站名称");
                lblWebUrl.Text= Public_Info.GetBody("本站网址");
                lblReadMe.Text= Public_Info.GetBody("链接提示");
                lblLogo.Text= Public_Info.GetBody("本站LOGO");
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
            this.Button5.Click += new System.EventHandler(this.Button5_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Button6.Click += new System.EventHandler(this.Button6_Click_1);
            this.Button4.Click += new System.EventHandler(this.Button4_Click);
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


        //提交按钮
        private void Button1_Click(object sender, System.EventArgs e)
        {
           // Moves from the intro to the registration form.
           Panel1.Visible=false;
           Panel2.Visible=true;
        }

        //确认注册
        private void Button2_Click(object sender, System.EventArgs e)
        {
            // Page.IsValid covers the validator controls. CheckDataNewLink adds the
            // required-field, length and match checks. Returning early on failure keeps the form
            // panel visible.
            if(!Page.IsValid || !CheckDataNewLink()) return;
            
            // Only the MD5 hash of the password is passed to AddNewLink. Its boolean result picks
            // the success or failure message, and in both cases the form is swapped for the result
            // panel.
            if(logic.NewLink_Info.AddNewLink(txtName.Text,txtReadMe.Text,txtUrl.Text,
                txtLogo.Text,System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(txtPwd.Text,"md5"),
                txtEmail.Text,txtQQ.Text))
                lblResult.Text="<br><br>提交数据成功!等待管理员批准!<br>可能要一周的时间!<br><h3>请不要重复提交！</h3>";
            else
                lblResult.Text="对不起,写入数据库出错!你的注册失败了!";
            Panel2.Visible=false;
            Panel3.Visible=true;
        }

        //检查数据的正确性 注册
        private bool CheckDataNewLink()
        {
            // Checks run in a fixed order and stop at the first failure, so one submit shows at
            // most one alert. The password must be at least 6 characters and match the
            // confirmation box. The logo and QQ boxes are not checked here.
            if(txtName.Text=="")
            {
                Response.Write("<script language=javascript>alert('站名不能为空!');</script>");
                return false;
            }
            else if(txtReadMe.Text=="")
            {
                Response.Write("<script language=javascript>alert('提示不能为空!');</script>");
                return false;
            }
            else if(txtUrl.Text=="")
            {
                Response.Write("<script language=javascript>alert('网址不能为空!');</script>");
                return false;
            }
            else if(txtPwd.Text=="")
            {
                Response.Write("<script language=javascript>alert('密码不能为空!');</script>");
                return false;
            }
            else if(txtPwd.Text.Length<6)
            {
                Response.Write("<script language=javascript>alert('密码不能小于6位!');</script>");
                return false;
            }
            else if(txtPwd.Text!=txtPwd2.Text)
            {
                Response.Write("<script language=javascript>alert('两次密码不同!');</script>");
                return false;
            }
            else if(txtEmail.Text=="")
            {
                Response.Write("<script language=javascript>alert('信箱不能为空!');</script>");
                return false;
            }
            return true;
        }

        //检查数据的正确性 修改
        private bool CheckDataModityLink()
        {
            // The name check must precede the password check. Only after GetLinkByName returns
            // true is Link_Info expected to hold that link's values, which both the password
            // comparison and Button4_Click read.
            if(txtModityName.Text=="")
            {
                Response.Write("<script language=javascript>alert('站名不能为空!');</script>");
                return false;
            }
            else if(txtModityPwd.Text=="")
            {
                Response.Write("<script language=javascript>alert('原密码不能为空!');</script>");
                return false;
            }
            else if(!logic.Link_Info.GetLinkByName(txtModityName.Text))
            {
                Response.Write("<script language=javascript>alert('站名不存在!');</script>");
                return false;
            }
            else if(pwd!=logic.Link_Info.LinkPassword)
            {
                Response.Write("<script language=javascript>alert('您输入的原始密码有误!');</script>");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Holds the old password's MD5 hash for the current request only, because each request
        /// gets a new page object and this starts empty.
        /// </summary>
        private string pwd="";

        /// <summary>
        /// Returns from the modification form to the intro.
        /// </summary>
        private void Button3_Click(object sender, System.EventArgs e)
        {
            Panel1.Visible=true;
            Panel4.Visible=false;
        }

        //提交修改按钮
        private void Button5_Click(object sender, System.EventArgs e)
        {
            // Moves from the intro to the modification form.
            Panel1.Visible=false;
            Panel4.Visible=true;   
        }

        //修改 确认修改按钮
        private void Button4_Click(object sender, System.EventArgs e)
        {
            // Hashing happens before validation because CheckDataModityLink compares pwd.
            pwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(txtModityPwd.Text,"md5");
            if(!Page.IsValid || !CheckDataModityLink())  return;

            string mypaswd="";
            // A blank new password keeps the old one by reusing its hash. Example: old password
            // abc123 with the new box left blank submits the hash of abc123.
            if(txtModityPwd1.Text==""){mypaswd=pwd;} else mypaswd=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(txtModityPwd1.Text,"md5");


            string myurl="";
            // Each blank field falls back to the value loaded for this link name, so only the
            // fields the user filled in change.
            if(txtModityUrl.Text=="") {myurl=Link_Info.LinkUrl;}else myurl=txtModityUrl.Text;
            string myreadme="";
            if(txtModityReadMe.Text=="") {myreadme=Link_Info.LinkReadMe;}else myreadme=txtModityReadMe.Text;
            string myqq="";
            if(txtModityQQ.Text=="") {myqq=Link_Info.Linkqq;}else myqq=txtModityQQ.Text;
            string myemail="";
            if(txtModityEmail.Text=="") {myemail=Link_Info.LinkEmail;}else myemail=txtModityEmail.Text;
            string mylogo="";
            if(txtModityLogo.Text=="") {mylogo=Link_Info.LinkLogo;}else mylogo=txtModityLogo.Text;

            // The modified record is submitted through AddNewLink, the same call a new
            // registration uses, under the name as typed.
            if(NewLink_Info.AddNewLink(txtModityName.Text,myreadme,myurl,mylogo,mypaswd,myemail,myqq))
                lblResult.Text="<br><br>数据修改成功!等待管理员批准!<br>可能要一周的时间!<br><h3>请不要重复提交！</h3>";
            else
                lblResult.Text="对不起,写入数据库出错!你的修改失败了!";
            Panel4.Visible=false;
            Panel3.Visible=true;
        }

        /// <summary>
        /// Returns from the registration form to the intro.
        /// </summary>
        private void Button6_Click_1(object sender, System.EventArgs e)
        {
            Panel2.Visible=false;
            Panel1.Visible=true;
        }


	}
}
