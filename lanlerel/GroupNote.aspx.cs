/*
 * Renders one diary group's page. It reads NoteGroupID and Page from the query string and loads
 * the group so its name can title the page. It then hands both numbers to the OneGroupNotesControl
 * with ID Notes, which does the paging and listing.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using logic;
using lanlerel.UserControls;
namespace lanlerel
{
	/// <summary>
	///		GroupNote 的摘要说明。
	/// </summary>
	public class GroupNote : System.Web.UI.Page
	{
		#region 页面初始化
		private void Page_Load(object sender, System.EventArgs e)
		{
            // 在此处放置初始化页的用户代码
            if(!this.IsPostBack)
            {
                
                // A missing or non-numeric NoteGroupID falls back to group 1.
                long Group_id;
                if(Request.QueryString["NoteGroupID"]==null) Group_id = 1;
                else if(!long.TryParse(Request.QueryString["NoteGroupID"], out Group_id)) Group_id = 1;

                // GetInfo must run before GroupName is read on the next line.
                logic.Note_Group_Info.GetInfo(Group_id);
                Response.Write(lanlerel.Title.PrintTitle("心情日记-"+logic.Note_Group_Info.GroupName));

                long CurrentPage;
                // Page falls back to 1 the same way. Out-of-range numbers are clamped later inside
                // showInfo.
                if(Request.QueryString["Page"] == null)  CurrentPage=1;
                else if(!long.TryParse(Request.QueryString["Page"], out CurrentPage)) CurrentPage = 1;


                // The page markup must contain a control with ID Notes of this type, or there is
                // no control to call showInfo on.
                OneGroupNotesControl myOneGroupNotesControl = (OneGroupNotesControl) this.FindControl("Notes");
                myOneGroupNotesControl.showInfo(Group_id,CurrentPage);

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
