/*
 * Lists one diary group a page at a time and builds its navigation. The hosting page calls
 * showInfo, which reads the per-page setting and the group's note count, works out and clamps the
 * page count, fills the labels and builds numbered links with printPageCode. The navigation
 * buttons later read the group id back from lblid and the current/total pair from lblCurrentPage.
 * They then redirect to GroupNote.aspx with new query values.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace lanlerel.UserControls
{
    /// <summary>
    /// OneGroupNotesControl 的摘要说明.
    /// </summary>
    public class OneGroupNotesControl : System.Web.UI.UserControl
    {
        #region 表单元素
        protected System.Web.UI.WebControls.Label lblNotes;
        protected System.Web.UI.WebControls.Label lblNoteTotle;
        protected System.Web.UI.WebControls.Label lblNotePageCount;
        protected System.Web.UI.WebControls.Label lblCurrentPage;
        protected System.Web.UI.WebControls.Label lblNotePageCode;
        protected System.Web.UI.WebControls.TextBox txtPageCount;
        protected System.Web.UI.WebControls.Button btnGoToPage;
        protected System.Web.UI.WebControls.Label lblid;
        protected System.Web.UI.WebControls.ImageButton btnFirst;
        protected System.Web.UI.WebControls.ImageButton btnPrevious;
        protected System.Web.UI.WebControls.ImageButton btnNext;
        protected System.Web.UI.WebControls.ImageButton btnLast;
 	    protected System.Web.UI.WebControls.Label lblGroupName;	
		#endregion
        #region 页面初始化
        private void Page_Load(object sender, System.EventArgs e)
        {

        }

        public void showInfo(long id,long page)
        {
            // The per-page setting must be a positive number, because it divides the note count
            // below.
            long PageCount = System.Convert.ToInt32(logic.Public_Info.GetBody("每页显示日记数"));
            long NoteTotle = System.Convert.ToInt32(logic.Note_Info.GetGroupNoteTotal(id));
            // Rounds up and gives at least one page. Example: 23 notes at 10 per page gives 2, and
            // since 2*10 < 23 it becomes 3. With 0 notes it gives 0, which is bumped to 1.
            long GroupPageCount = NoteTotle/PageCount;
            if(GroupPageCount*PageCount<NoteTotle || GroupPageCount==0) GroupPageCount++;
            // High values are clamped first, then low ones. Page 99 of 3 shows page 3, and page 0
            // or a negative page shows page 1.
            if(page>GroupPageCount) page = GroupPageCount;
            if(page<1) page = 1;
            //隐藏或显示链接                                                                    
			if(page==1)btnPrevious.Visible = false; 
			// Only previous and next are hidden at the ends, while first and last stay visible.
			// With a single page both are hidden.
			if(page==GroupPageCount)btnNext.Visible = false; 
			lblid.Text = System.Convert.ToString(id);
            lblNotes.Text = logic.Note_Info.showNotes(id,page,PageCount);
            logic.Note_Group_Info.GetInfo(id);
            lblGroupName.Text = logic.Note_Group_Info.GroupName;

            lblNoteTotle.Text = System.Convert.ToString(NoteTotle);
            lblNotePageCount.Text = System.Convert.ToString(PageCount);
            // The button handlers parse this current/total text by splitting at the slash, so this
            // format must stay as it is.
            lblCurrentPage.Text = System.Convert.ToString(page) +"/" +
                                System.Convert.ToString(GroupPageCount); 
            lblNotePageCode.Text = printPageCode(page,GroupPageCount,id);
        }
        /// <summary>
        /// Builds an HTML table of page links in blocks of five, each block ending on a multiple of
        /// five. Cells alternate two background colours, starting from the colour set by the
        /// current page's parity. Every link points to GroupNote.aspx with the group id and that
        /// page number.
        /// </summary>
        private string printPageCode(long CurrentPage, long PageCount, long Group_id)
		{			
			// 翻页连接
			string strPage = "<TABLE id='Table4' cellSpacing='0' cellPadding='2' border='1' borderColor='#6699ff' borderColorDark='#ffffff' class='Title' bgColor='#0099ff'><tr>";
            string strPageContent = "";
			// 从当前页往回翻， 每次最多5页
			if(CurrentPage%5 == 0)
			{
				// The current page is a multiple of five, so the block is the four pages before it
				// plus itself. Example: page 10 gives links 6 to 10.
				long n;
				bool isWhite = true;//用来判断表格是单行否
				if(CurrentPage % 2 != 0) isWhite = true; else isWhite = false;
				// 能被5整除
				for(n = CurrentPage- 4; n <= CurrentPage; n++)
				{
                    if (isWhite)
                    {  
						strPageContent = strPageContent + 
							"<TD align='center' bgColor='#66ccff'><FONT face='宋体'><a href='GroupNote.aspx?NoteGroupID=" +
							Group_id + "&Page=" + n +"'>"+n+"</a></FONT></TD>";
						
						isWhite = false;
                        
					}
					else
					{
						strPageContent = strPageContent + 
							"<TD align='center' bgColor='#3399ff'><FONT face='宋体'><a href='GroupNote.aspx?NoteGroupID=" +
							Group_id +
                            "&Page=" + n +"'>"+n+"</a></FONT></TD>";
						isWhite = true;
					}
				}
			}
			else
			{
				
				long n;
				bool isWhite = true;
				// Walks back from the current page to just above the previous multiple of five.
				// Each cell is prepended, so the links stay in ascending order. Example: page 7
				// gives 6 then 7. The forward loop continues from whatever colour this loop
				// leaves.
				if(CurrentPage % 2 != 0) isWhite = true; else isWhite = false;
				// 不可以整除
				for(n = CurrentPage; n % 5 != 0 ; n--)
				{
					
					if(isWhite)
					{
						strPageContent = "<TD align='center' bgColor='#66ccff'><FONT face='宋体'><a href='GroupNote.aspx?NoteGroupID=" + 
							Group_id +
                            "&Page=" + n +"'>"+n+"</a></FONT></TD>" + strPageContent;
						isWhite = false;
					}
					else
					{
						strPageContent = "<TD align='center' bgColor='#3399ff'><FONT face='宋体'><a href='GroupNote.aspx?NoteGroupID=" + 
							Group_id +
                            "&Page=" + n +"'>"+n+"</a></FONT></TD>" + strPageContent;
						isWhite = true;
					} 
				}
				//先执行上一个循环才可以执行这个下一个循环
				for(n = CurrentPage+1; n % 5 != 0; n++)
				{
                    // Breaking at the last page leaves n on it, so the block after the loop adds
                    // it once. Otherwise the loop ends with n on the next multiple of five, which
                    // that block adds. Example: page 7 of 9 adds 8, breaks at 9, then adds 9, and
                    // page 7 of 20 adds 8 and 9, then 10.
                    if (n >= PageCount)
                    {
                        break;
                    }
					if(isWhite)
					{
						strPageContent = strPageContent + 
							"<TD align='center' bgColor='#66ccff'><FONT face='宋体'><a href='GroupNote.aspx?NoteGroupID=" +
							Group_id +
                            "&Page=" + n +"'>"+n+"</a></FONT></TD>";
						isWhite = false;
					}
					else
					{
						strPageContent = strPageContent + 
							"<TD align='center' bgColor='#3399ff'><FONT face='宋体'><a href='GroupNote.aspx?NoteGroupID=" +
							Group_id +
                            "&Page=" + n +"'>"+n+"</a></FONT></TD>";
						isWhite = true;
					} 

				}
                //如果这个是最后一页，结束
                if (CurrentPage != PageCount)
                {
                    // Skipped when the current page is the last one, since n has already passed
                    // the total there. Example: page 7 of 7 shows only 6 and 7.
                    if (isWhite)
                    {
                        strPageContent = strPageContent +
                            "<TD align='center' bgColor='#66ccff'><FONT face='宋体'><a href='GroupNote.aspx?NoteGroupID=" +
                            Group_id +
                            "&Page=" + n + "'>" + n + "</a></FONT></TD>";
                        isWhite = false;
                    }
                    else
                    {
                        strPageContent = strPageContent +
                            "<TD align='center' bgColor='#3399ff'><FONT face='宋体'><a href='GroupNote.aspx?NoteGroupID=" +
                            Group_id +
                            "&Page=" + n + "'>" + n + "</a></FONT></TD>";
                        isWhite = true;
                    } 
                }
            }
			// The result is raw HTML that showInfo places into a label's Text.
			strPageContent = strPageContent + "</tr></table>";			
			return (strPage + strPageContent);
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
            this.btnFirst.Click += new System.Web.UI.ImageClickEventHandler(btnFirst_Click);
            this.btnPrevious.Click += new System.Web.UI.ImageClickEventHandler(btnPrevious_Click);
            this.btnGoToPage.Click += new EventHandler(btnGoToPage_Click);
            this.btnNext.Click += new System.Web.UI.ImageClickEventHandler(btnNext_Click);
            this.btnLast.Click += new System.Web.UI.ImageClickEventHandler(btnLast_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		#endregion

        private void btnGoToPage_Click(object sender, System.EventArgs e)
        {
            long page;
            // Non-numeric input, the current page or a page beyond the total does nothing. Zero or
            // negative numbers still redirect, and showInfo then clamps them to page 1.
            if(!long.TryParse(txtPageCount.Text.Trim(), out page)) return;
            // The total comes after the slash and the current page before it, both from the text
            // showInfo wrote.
            long count = System.Convert.ToInt64(lblCurrentPage.Text.Substring(lblCurrentPage.Text.IndexOf("/")+1));
            long current = System.Convert.ToInt64(lblCurrentPage.Text.Substring(0,lblCurrentPage.Text.IndexOf("/")));
            if(page==current) return;
            if(page>count) return;
            Response.Redirect("GroupNote.aspx?NoteGroupID="+lblid.Text+ "&Page=" + txtPageCount.Text.Trim());
        }

        private void btnFirst_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Page 1 always exists, so this redirect needs no read of the label.
            Response.Redirect("GroupNote.aspx?NoteGroupID="+lblid.Text+ "&Page=1");
        }

        private void btnLast_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The last page is the total after the slash.
            long myPage = System.Convert.ToInt64(lblCurrentPage.Text.Substring(lblCurrentPage.Text.IndexOf("/")+1));
            Response.Redirect("GroupNote.aspx?NoteGroupID="+lblid.Text+ "&Page=" + myPage.ToString());
        }

        private void btnNext_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Adds one to the current page. The button is hidden on the last page, and showInfo
            // clamps any overshoot.
            long myPage = System.Convert.ToInt64(
                lblCurrentPage.Text.Substring(0,lblCurrentPage.Text.IndexOf("/"))) + 1;
            Response.Redirect("GroupNote.aspx?NoteGroupID="+lblid.Text+ "&Page=" + myPage.ToString());
        }

        private void btnPrevious_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Subtracts one from the current page. The button is hidden on page 1, and showInfo
            // clamps a result below 1.
            long myPage = System.Convert.ToInt64(
                lblCurrentPage.Text.Substring(0,lblCurrentPage.Text.IndexOf("/"))) - 1;
            Response.Redirect("GroupNote.aspx?NoteGroupID="+lblid.Text+ "&Page=" + myPage.ToString());
        }

    }
}
