/*
 * Admin login page with a verification code. The first GET writes a title, shows the site name
 * setting and generates a code whose length comes from a Public_Info setting. A submit compares
 * the typed code with the label, then checks the MD5-hashed password through Admin_Info.CheckLogin
 * and stores the user name in Session on success.
 */
namespace lanlerel.admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;
	using logic;

	/// <summary>
	///		login 的摘要说明。
	/// </summary>
	public class login : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Label lblYanZhengMa;
		protected System.Web.UI.WebControls.Label lblWebName;
		protected System.Web.UI.WebControls.Panel Panel1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.Page.IsPostBack) 
			{
				Response.Write(lanlerel.Title.PrintTitle("管理登录"));
				this.lblWebName.Text=logic.Public_Info.GetBody("本站名称");
				// Convert.ToByte requires the length setting to be an integer from 0 to 255;
				// otherwise it throws.
				this.lblYanZhengMa.Text=logic.Web_Public.YanZhengMa(Convert.ToByte(logic.Public_Info.GetBody("验证码长度")));
			}
		}

		#region 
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

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The label keeps the current code across the postback through view state, so the
			// comparison uses the code that was shown.
			if(this.lblYanZhengMa.Text.Trim()!=this.TextBox3.Text.Trim())
			{
				Response.Write("<script language=javascript>alert('验证码错误!');</script>");
				this.lblYanZhengMa.Text=logic.Web_Public.YanZhengMa(Convert.ToByte(logic.Public_Info.GetBody("验证码长度")));
				return;
			}
			String username=TextBox1.Text.Trim();
			String password=FormsAuthentication.HashPasswordForStoringInConfigFile (TextBox2.Text, "md5");

			if (logic.Admin_Info.CheckLogin (username,password))
			{
				//登陆成功
				Session["UserName"] =username;
				Response.Redirect ("Default.htm");
			}
			else
			{
				// A failed login gets a new code but no message.
				this.lblYanZhengMa.Text=logic.Web_Public.YanZhengMa(Convert.ToByte(logic.Public_Info.GetBody("验证码长度")));
			}
		}
	}
}
