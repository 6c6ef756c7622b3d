/*
 * Renders a summary of one note group: a linked group name, its description, a note count and the
 * latest note or a placeholder. Show reads everything through static Note_Info and Note_Group_Info
 * members, so each loader call must come before the properties it fills are read.
 */
namespace lanlerel.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using logic;

	/// <summary>
	///		NoteGroupControl 的摘要说明。
	/// </summary>
	public class NoteGroupControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblReadMe;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label lable1;
		protected System.Web.UI.WebControls.Label lblNoteName;
		protected System.Web.UI.WebControls.Label lblNoteDate;
		protected System.Web.UI.WebControls.Label lblTotal;
		protected System.Web.UI.WebControls.Label lblID;
		protected System.Web.UI.WebControls.Label lblGroupName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		}
		/// <summary>
		/// Page_Load is empty, so the host page must call Show with a group id.
		/// </summary>
		public void Show(long id)
		{
			Note_Group_Info.GetInfo (id);
			this.lblGroupName .Text ="<a href='GroupNote.aspx?NoteGroupID="+id+"'>"+Note_Group_Info.GroupName+"</a>";
			this.lblReadMe .Text =Note_Group_Info.ReadMe ;
			this.lblTotal .Text =Note_Info.GetGroupNoteTotal (id);
			// Loads one note of the group into Note_Info's static fields; an empty NoteID means
			// the group has none, and both labels then show a placeholder.
			Note_Info.GetOneNoteByGroup (id);
			if (Note_Info.NoteID!="")
			{
				this.lblNoteName .Text ="<a href='OneNote.aspx?NoteID="+Note_Info.NoteID+"'>"+Server.HtmlEncode(Note_Info.NoteName)+"</a>";
				this.lblNoteDate .Text =Web_Public.FormatDate (Note_Info.NoteDate );
			}
			else
			{
				this.lblNoteName .Text ="无";
				this.lblNoteDate.Text ="无";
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
