/*
 * Shows one page of guestbook messages with page navigation, and takes new messages behind a
 * verification code. On first load, Page_Load reads the requested page from the query string and
 * derives the page total from the stored message count and the configured page size. It clamps the
 * page into range, then fills the list, the counters and the page-number strip built by
 * printPageCode. lblCurrentPage ends up holding "current/total"; every navigation handler parses
 * that text back on postback and redirects with a new Page value, so each page change is a fresh
 * GET. Button1_Click checks the input, stores the message and returns to page 1.
 */
namespace lanlerel
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// 给我留言
	/// </summary>
	public class Message : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnGoToPage;
		protected System.Web.UI.WebControls.TextBox txtPageCount;
		/// <summary>
		/// Holds the text "current/total", e.g. "3/7"; the navigation handlers split it at the
		/// slash, so this exact format must be kept.
		/// </summary>
		protected System.Web.UI.WebControls.Label lblCurrentPage;
		protected System.Web.UI.WebControls.Label lblMessageTotle;
		protected System.Web.UI.WebControls.Label lblMessagePageCount;
		protected System.Web.UI.WebControls.Label lblMessagePageCode;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		/// <summary>
		/// Holds the generated verification code; its text comes back on postback through view
		/// state, and Button1_Click compares the typed code against it.
		/// </summary>
		protected System.Web.UI.WebControls.Label lblYanZhengMa;
		protected System.Web.UI.WebControls.TextBox txtAuthor;
		protected System.Web.UI.WebControls.TextBox txtYanZhengMa;
		protected System.Web.UI.WebControls.RadioButton RadioButton1;
		protected System.Web.UI.WebControls.RadioButton RadioButton2;
		protected System.Web.UI.WebControls.Label lblYanZhengMa1;
		protected System.Web.UI.WebControls.ImageButton btnFirst;
		protected System.Web.UI.WebControls.ImageButton btnPrevious;
		protected System.Web.UI.WebControls.ImageButton btnNext;
		protected System.Web.UI.WebControls.ImageButton btnLast;
		/// <summary>
		/// Hidden input that carries the message body on submit; Button2_Click clears it and
		/// Button1_Click requires at least 10 characters in it.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden content1;
		protected System.Web.UI.WebControls.Label lblMessages;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!IsPostBack)
			{
				//显示网页标题
				Response.Write(lanlerel.Title.PrintTitle("给我留言"));

				// A missing or non-numeric Page value falls back to 1; numbers out of range are
				// clamped further down.
				long currPage=1;		//当前所在页
				if(Request.QueryString["Page"]==null)
					currPage=1;
				else if(!long.TryParse(Request.QueryString["Page"],out currPage))
					currPage=1;

				//每页显示留言数
				long pageCount;
				pageCount=Convert.ToInt32(logic.Public_Info.GetBody("每页显示留言数"));

				//留言总数
				long messageCount;
				messageCount=Convert.ToInt64(logic.Message_Info.MessageTotal());
				//消息总页数
				long totalPage=messageCount/pageCount;
				// Rounds up and never goes below 1. With 23 messages and 10 per page, 23/10 = 2
				// and 2*10 < 23, giving 3 pages. With no messages, 0/10 = 0 becomes 1, so an empty
				// book still shows page 1 of 1.
				if(totalPage*pageCount<messageCount || totalPage==0) 
					totalPage++;

				//当前页自适应
				if(currPage>totalPage)
				{
					// A page past the end shows the last page, and 0 or negative values show page
					// 1, so the redirects from the navigation buttons need no bounds check of
					// their own.
					currPage=totalPage;
				}
				if(currPage<1) currPage=1;
				
				// Hiding these keeps the previous/next handlers from asking for page 0 or total+1;
				// with a single page both are hidden.
				if(currPage==1) btnPrevious.Visible=false;
				if(currPage==totalPage) btnNext.Visible=false;

				lblMessages.Text=logic.Message_Info.ShowMessage(currPage,pageCount);

				lblMessageTotle.Text=Convert.ToString(messageCount);
				lblMessagePageCount.Text=Convert.ToString(pageCount);
				lblCurrentPage.Text=Convert.ToString(currPage)+"/"+Convert.ToString(totalPage);
	
				//打印页码
				lblMessagePageCode.Text=printPageCode(currPage,totalPage);

				//验证文字动态生成
				showYanZhengMa();


			}
		}

		//验证文字动态生成
		void showYanZhengMa()
		{
			byte count;
			count=Convert.ToByte(logic.Public_Info.GetBody("验证码长度"));
			// A configured length of 0 disables and tints the input box instead of generating a
			// code.
			if(count==0)
			{
				txtYanZhengMa.Enabled=false;
				txtYanZhengMa.BackColor=System.Drawing.Color.BlanchedAlmond;
			}
			else
				lblYanZhengMa.Text=logic.Web_Public.YanZhengMa(count);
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
			this.btnFirst.Click += new System.Web.UI.ImageClickEventHandler(this.btnFirst_Click);
			this.btnPrevious.Click += new System.Web.UI.ImageClickEventHandler(this.btnPrevious_Click);
			this.btnNext.Click += new System.Web.UI.ImageClickEventHandler(this.btnNext_Click);
			this.btnLast.Click += new System.Web.UI.ImageClickEventHandler(this.btnLast_Click);
			this.btnGoToPage.Click += new System.EventHandler(this.btnGoToPage_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnGoToPage_Click(object sender, System.EventArgs e)
		{
			
			long page,totalPage,currPage;
			// Non-numeric input is ignored, and so is a number equal to the current page or above
			// the total. For "3/7" the split at the slash gives current 3 and total 7. Numbers
			// below 1 still redirect and are clamped to page 1 by Page_Load.
			if(!long.TryParse(txtPageCount.Text.Trim(),out page))
				return;
			totalPage=Convert.ToInt64(lblCurrentPage.Text.Substring(lblCurrentPage.Text.IndexOf("/")+1));
			currPage=Convert.ToInt64(lblCurrentPage.Text.Substring(0,lblCurrentPage.Text.IndexOf("/")));
			if(page==currPage)
				return;
			if(page>totalPage)
				return;
			Response.Redirect("Message.aspx?Page="+txtPageCount.Text.Trim());

		}

		/// <summary>
		/// Builds an HTML table of page links for the block of five pages containing CurrentPage,
		/// where a block ends on a multiple of 5, e.g. pages 6 to 10. PageCount is the page total
		/// here, not the page size. Cell colors alternate between two blues as the flag toggles
		/// after each cell.
		/// </summary>
		private string printPageCode(long CurrentPage,long PageCount)
		{
			string str1="<TABLE id='Table4' cellSpacing='0' cellPadding='2' border='1' borderColor='#6699ff' borderColorDark='#ffffff' class='Title' bgColor='#0099ff'><tr>";	
			string str2="";
	
			// On a multiple of 5 the current page closes its block, so the five pages
			// CurrentPage-4 to CurrentPage are written in order; 10 gives 6, 7, 8, 9, 10.
			if(CurrentPage%5==0)
			{
				long n=CurrentPage-4;
				bool isWhite=true;
				if(CurrentPage%2!=0) 
					isWhite=true;
				else
					isWhite=false;

				for(;n<=CurrentPage;n++)
				{
					if(isWhite)
					{
						isWhite=false;

						if(n==CurrentPage)
							str2=str2+"<TD align='center' bgColor='#66ccff'><FONT face='宋体'><a href='Message.aspx?Page="+n+
								"'>"+n+"</a></FONT></TD>";
						else
							str2=str2+"<TD align='center' bgColor='#66ccff'><FONT face='宋体'><a href='Message.aspx?Page="+n+
								"'>"+n+"</a></FONT></TD>";
					}
					else
					{
						str2=str2+"<TD align='center' bgColor='#3399ff'><FONT face='宋体'><a href='Message.aspx?Page="+n+
							"'>"+n+"</a></FONT></TD>";
						isWhite=true;
					}
					
				}

			}
			else				
			{
				//打印前面的
				long n=CurrentPage;
				bool isWhite=true;
				if(CurrentPage%2!=0) isWhite=true;
				else isWhite=false;
				// Walks down from the current page to the previous multiple of 5, prepending each
				// cell: for 7 it writes 7, then 6, giving 6, 7. The flag left over from this loop
				// carries into the upward loop.
				for(;n%5!=0;n--)
				{
					
					if(isWhite)
					{
						str2="<TD align='center' bgColor='#66ccff'><FONT face='宋体'><a href='Message.aspx?Page="+n+
							"'>"+n+"</a></FONT></TD>"+str2;
						isWhite=false;
					}
					else
					{
						str2="<TD align='center' bgColor='#3399ff'><FONT face='宋体'><a href='Message.aspx?Page="+n+
							"'>"+n+"</a></FONT></TD>"+str2;
						isWhite=true;
					}
				}


				//打印后面的
				n=CurrentPage+1;
				// Walks up from CurrentPage+1 to the next multiple of 5 but stops once n reaches
				// PageCount; the step below then appends n, which is either that multiple of 5 or
				// the last page. For page 7 of 12 this adds 8 and 9, then 10; for page 7 of 8 it
				// breaks at 8 and then appends 8.
				for(;n%5!=0;n++)
				{
					if(n>=PageCount)
					{
						break;
					}
					if(isWhite)
					{
						str2=str2+"<TD align='center' bgColor='#66ccff'><FONT face='宋体'><a href='Message.aspx?Page="+n+
							"'>"+n+"</a></FONT></TD>";
						isWhite=false;
					}
					else
					{
						str2=str2+"<TD align='center' bgColor='#3399ff'><FONT face='宋体'><a href='Message.aspx?Page="+n+
							"'>"+n+"</a></FONT></TD>";
						isWhite=true;
					}
				}
				// On the last page nothing is appended, since the upward loop has already stopped;
				// page 8 of 8 yields just 6, 7, 8.
				if(CurrentPage!=PageCount)
					if(isWhite)
					{
						str2=str2+"<TD align='center' bgColor='#66ccff'><FONT face='宋体'><a href='Message.aspx?Page="+n+
							"'>"+n+"</a></FONT></TD>";
						isWhite=false;
					}
					else
					{
						str2=str2+"<TD align='center' bgColor='#3399ff'><FONT face='宋体'><a href='Message.aspx?Page="+n+
							"'>"+n+"</a></FONT></TD>";
						isWhite=true;
					}

			}
			str2=str2+"</tr></table>";

			return str1+str2;
		}

		//清空留言
		private void Button2_Click(object sender, System.EventArgs e)
		{
			 
			txtAuthor.Text="";
			content1.Value="";
			txtYanZhengMa.Text="";
		}

		//提交留言
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The typed code must match the label text exactly after trimming. Each failed check
			// writes an alert script and generates a new code, so the next attempt is compared
			// against fresh text.
			if(txtYanZhengMa.Text.Trim() !=  lblYanZhengMa.Text)
			{
				Response.Write("<script language=javascript>alert('验证码出错!');</script>");
				showYanZhengMa();
				return;
			}

			if(txtAuthor.Text.Trim()=="")
			{
				Response.Write("<script language=javascript>alert('请留下您的姓名!');</script>");
				showYanZhengMa();
				return;
			}

			// The length is counted on the raw hidden-field value, without trimming.
			if(content1.Value.Length<10)
			{
				Response.Write("<script language=javascript>alert('留言不能小于10个字符!');</script>");
				showYanZhengMa();
				return;
			}
            string IsHome="";
			// A checked RadioButton1 passes "1" as IsHome; otherwise "0" is passed.
			if(RadioButton1.Checked) IsHome="1";
			else IsHome="0";
			logic.Message_Info.AddMessage(txtAuthor.Text.Trim(),content1.Value,IsHome);

			// Returns the visitor to page 1 with a fresh GET, which runs the first-load branch of
			// Page_Load again.
			Response.Redirect("Message.aspx?Page=1");
			showYanZhengMa();
		}

		//最前
		private void btnFirst_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("Message.aspx?Page=1");
		}

		//最后
		private void btnLast_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Reads the total from the part after the slash in lblCurrentPage.
			long TotalPage=Convert.ToInt64(lblCurrentPage.Text.Substring(lblCurrentPage.Text.IndexOf("/")+1));
			Response.Redirect("Message.aspx?Page="+TotalPage.ToString());
		}

		//下一页
		private void btnNext_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Takes the current page from the part before the slash; Page_Load clamps the result
			// when the redirected request arrives.
			long CurrentPage=Convert.ToInt64(lblCurrentPage.Text.Substring(0,lblCurrentPage.Text.IndexOf("/")));	
		    Response.Redirect("Message.aspx?Page="+(CurrentPage+1).ToString());
		}

		//上一页
		private void btnPrevious_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			long CurrentPage=Convert.ToInt64(lblCurrentPage.Text.Substring(0,lblCurrentPage.Text.IndexOf("/")));	
		    // Previous is hidden on page 1, so this button is only shown when the result is at
		    // least 1.
		    Response.Redirect("Message.aspx?Page="+(CurrentPage-1).ToString());
		}


	}
}
