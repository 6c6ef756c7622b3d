/*
 * On first load only, fills lblSystem with a fixed notice that includes the site name from
 * Public_Info, followed by server details. These are the machine name, the script timeout and
 * several request server variables, each on its own line ending in <br>.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using logic;

namespace lanlerel.admin
{
	/// <summary>
	/// main 的摘要说明。
	/// </summary>
	public class main : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblSystem;
	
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

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				// The notice line has no trailing <br>, so the machine name text follows it on the
				// same line.
				lblSystem.Text="本论坛由晨风信息亭（www.homepage-author.example）授权给 "+Public_Info.GetBody("本站名称")
							+" 使用，当前使用版本为 晨风个人主页SQL版V1.0";
				lblSystem.Text+="服务器计算机名:"+Server.MachineName+"<br>";
				// ScriptTimeout is the server's value in seconds, shown as a number.
				lblSystem.Text+="脚本超时时间:"+Server.ScriptTimeout+"<br>";
				lblSystem.Text+="服务器端口:"+Request.ServerVariables["SERVER_PORT"]+"<br>";
				lblSystem.Text+="支持的文件类型:"+Request.ServerVariables["HTTP_Accept"]+"<br>";
				lblSystem.Text+="访问的文件路径:"+Request.ServerVariables["URL"]+"<br>";
				lblSystem.Text+="IIS版本:"+Request.ServerVariables["SERVER_SOFTWARE"]+"<br>";
				lblSystem.Text+="服务器IP:"+Request.ServerVariables["LOCAL_ADDR"]+"<br>";
				lblSystem.Text+="用户代理的信息::"+Request.ServerVariables["HTTP_USER_AGENT"]+"<br>";
			}
		}
	}
}
