/*
 * Keeps site-wide visitor counters in application state. Application_Start zeroes the online
 * count, and each new session raises both the online count and the persisted total-visit counter.
 * Session_End lowers the online count again. Session_Start also persists a new peak whenever the
 * live online count exceeds the stored peak. Every update sits between Application.Lock and
 * UnLock, so concurrent sessions do not overwrite each other's increments.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using logic;


namespace lanlerel
{
    /// <summary>
    /// Summary description for Global.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Global()
        {
            InitializeComponent();
        }	
		
        protected void Application_Start(Object sender, EventArgs e)
        {
            //网站启动时初始化全局变量这样可以保证网站启动后及时是未登录的用户也能访问
            Application.Lock();
            Application["online"] = 0;
            Application.UnLock();
        }
 
        protected void Session_Start(Object sender, EventArgs e)//这个事件是会话开始触发的事件
        {
            // The stored peak is read before the lock and then compared with the online count
            // after this session's increment. Example: stored peak 10 and online going from 10 to
            // 11 writes 11 back.
            long myHigh=Convert.ToInt64(Public_Info.GetBody("最高在线"));
            //设置每次进入就会增加最高在线人数
            Application.Lock();
            // The total is reloaded from storage and incremented rather than taken from
            // Application. Application_Start never sets Total, so the count carries over across
            // application restarts.
            Application["Total"] = Convert.ToInt64(Public_Info.GetBody("总访问量"))+1;
            Public_Info.SetBody(Convert.ToString(Application["Total"]),"总访问量");
            Application["online"] = Convert.ToInt64(Application["online"]) + 1;
            if(myHigh < Convert.ToInt64(Application["online"]))
                Public_Info.SetBody(Convert.ToString(Application["online"]),"最高在线");
            Application.UnLock();
        }

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {

        }

        protected void Application_EndRequest(Object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(Object sender, EventArgs e)
        {

        }

        protected void Application_Error(Object sender, EventArgs e)
        {

        }

        protected void Session_End(Object sender, EventArgs e)
        {
            //当会话结束时候认为不在线了,设置人数为-1
            Application.Lock();
            // Convert.ToInt64 accepts both the int 0 stored at startup and the long stored after
            // the first increment.
            Application["online"] = Convert.ToInt64(Application["online"]) - 1;
            Application.UnLock();

        }

        protected void Application_End(Object sender, EventArgs e)
        {

        }
			
        #region Web Form Designer generated code

            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {    
                this.components = new System.ComponentModel.Container();
            }		
        #endregion
    }
}
