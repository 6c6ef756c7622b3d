/*
 * Shows one diary entry chosen by the NoteID query value and lets a visitor add one egg or one
 * flower to it. Page_Load loads the entry through logic.Note_Info, whose members then hold its
 * fields, copies them into the labels and records the visit. On postback, the egg and flower
 * handlers use the id kept in lblID.
 */
namespace lanlerel
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// 显示心情日记的内容
	/// </summary>
	public class OneNote : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblNoteDate;
		protected System.Web.UI.WebControls.Label lblNoteTime;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label lblEgg;
		protected System.Web.UI.WebControls.Label lblFlower;
		protected System.Web.UI.WebControls.Label lblID;
		protected System.Web.UI.WebControls.Label lblBody;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!IsPostBack)
			{
				//取得日记编号
				long noteid=0;
				// A missing NoteID shows entry 1; a non-numeric value makes Convert.ToInt64 throw
				// a FormatException.
				if(Request.QueryString["NoteID"]==null)
					noteid=1;
				else
					noteid=Convert.ToInt64(Request.QueryString["NoteID"]);

				logic.Note_Info.GetOneNoteInfo(noteid);
				// The page treats an empty NoteID as no entry and stops before writing a title or
				// any label.
				if(logic.Note_Info.NoteID=="")
				{
					return;
				}

				//显示网页标题
				Response.Write(lanlerel.Title.PrintTitle(logic.Note_Info.NoteName));

				lblTitle.Text=Server.HtmlEncode(logic.Note_Info.NoteName);
				lblBody.Text=logic.Note_Info.NoteBody;

				lblNoteDate.Text="最后更新时间:"+logic.Note_Info.NoteDate;
				lblNoteTime.Text="人&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;气:"+logic.Note_Info.NoteTime;
				lblID.Text=noteid.ToString();
				lblEgg.Text="("+logic.Note_Info.NoteEgg+")";
				lblFlower.Text="("+logic.Note_Info.NoteFlower+")";

				//将日记点击次数加1
				logic.Note_Info.AddTime(noteid);
				
				
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			logic.Note_Info.AddEgg(Convert.ToInt64(lblID.Text));
			lblEgg.Text="("+GetAccount(lblEgg.Text).ToString()+")";
			// Both buttons are disabled after either vote, so one view of the page allows a single
			// egg or flower.
			Button1.Enabled=false;
			Button2.Enabled=false;
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			logic.Note_Info.AddFlower(Convert.ToInt64(lblID.Text));
			lblFlower.Text="("+GetAccount(lblFlower.Text).ToString()+")";
			Button1.Enabled=false;
			Button2.Enabled=false;
		}

		/// <summary>
		/// Strips the surrounding parentheses and adds one, so "(12)" gives 13; the label is
		/// updated this way instead of reloading the entry. An empty "()" would make the conversion
		/// throw.
		/// </summary>
		private long GetAccount(string str)
		{
			str=str.Substring(1,str.Length-2);
			return Convert.ToInt64(str)+1;
		}

	}
}
