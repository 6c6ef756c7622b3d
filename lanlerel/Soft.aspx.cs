/*
 * Lists downloadable software one page at a time. On a first request, Page_Load clamps the Page
 * query value to the page count and fills the listing, the totals, a "current/max" label and a
 * strip of page links. The paging buttons post back, read that label text to find their target and
 * redirect to Soft.aspx?Page=n, so every page change is rendered by a fresh GET request.
 */
namespace lanlerel
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using logic;
	/// <summary>
	///软件下载 的摘要说明。
	///</summary>
	public class Soft : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblSoft;
		protected System.Web.UI.WebControls.Label lblCurrentPage;
		protected System.Web.UI.WebControls.TextBox txtPageCount;
		protected System.Web.UI.WebControls.Label lblSoftTotle;
		protected System.Web.UI.WebControls.Label lblSoftPageCount;
		protected System.Web.UI.WebControls.Label lblSoftPageCode;
		protected System.Web.UI.WebControls.ImageButton btnFirst;
		protected System.Web.UI.WebControls.ImageButton btnPrevious;
		protected System.Web.UI.WebControls.ImageButton btnNext;
		protected System.Web.UI.WebControls.ImageButton btnLast;
		protected System.Web.UI.WebControls.Button btnGoToPage;



		private void Page_Load(object sender, System.EventArgs e)
		{
			// This runs on every request, postbacks included, so the head markup comes before the
			// page's own output.
			Response.Write(lanlerel.Title.PrintTitle("软件下载"));

	
			if(!IsPostBack) 
			{
				long MyPage=1;
				if (Request.QueryString["Page"]==null)
				{
					MyPage=1;
				}
				else
				{
					// A non-numeric Page value falls back to the first page instead of failing.
					if(!long.TryParse(Request.QueryString["Page"],out MyPage)) MyPage=1;
				}
				long MyPageCount=Convert.ToInt64( Public_Info.GetBody ("每页显示软件数"));
				long SoftTotle=Convert.ToInt64(Soft_Info.SoftTotal ());
				// Ceiling division with at least one page: 23 items at 10 per page gives 2, then
				// 2*10<23 raises it to 3; 0 items gives 0, raised to 1.
				long MaxPage=SoftTotle/MyPageCount;
				if (MaxPage*MyPageCount<SoftTotle || MaxPage==0)
				{
					MaxPage+=1;
				}
				// Any out-of-range request, including one typed into the go-to box, is clamped
				// here, so later code can rely on 1 <= MyPage <= MaxPage.
				if(MyPage>MaxPage)
				{
					MyPage=MaxPage;
				}
				if(MyPage<1)
				{
					MyPage=1;
				}
				if (MyPage==1)
				{
					btnPrevious.Visible =false;
				}
				if (MyPage ==MaxPage)
				{
					btnNext.Visible =false;
				}
				lblSoft.Text =Soft_Info.showSofts(MyPage,MyPageCount);
				lblSoftTotle.Text =Convert.ToString (SoftTotle);
				lblSoftPageCount.Text =Convert.ToString (MyPageCount);
				// The button handlers parse this "current/max" text, so its format must stay in
				// step with them.
				lblCurrentPage.Text =Convert.ToString (MyPage)+"/"+Convert.ToString (MaxPage);
				lblSoftPageCode.Text =printPageCode(MyPage,MaxPage);


			}
		}
		/// <summary>
		/// Builds a table of links for the block of five pages that holds CurrentPage, bounded by
		/// PageCount.
		/// </summary>
		private string printPageCode(long CurrentPage,long PageCount)
		{

			string PageCode1="<TABLE id='Table4' cellSpacing='0' cellPadding='2' border='1' borderColor='#6699ff' borderColorDark='#ffffff' class='Title' bgColor='#0099ff'><tr>";
			string PageCode2="";
			// A multiple of five is the last page of its block, so 10 yields links 6 to 10.
			if (CurrentPage%5==0)
			{
				bool light=CurrentPage%2!=0;
				for(long i= CurrentPage-4;i<=CurrentPage;i++)
				{
					PageCode2+="<TD align='center' bgColor='"+(light?"#66ccff":"#3399ff")+"'><FONT face='宋体'><a href='Soft.aspx?Page="+i+"'>"+i+"</a></FONT></TD>";
					light=!light;
				}
			}
			else
			{
				bool light=CurrentPage%2!=0;
				// Prepends pages downward until the previous multiple of five, so page 7 yields 6
				// and 7.
				for(long i= CurrentPage;i%5!=0;i--)
				{
					PageCode2="<TD align='center' bgColor='"+(light?"#66ccff":"#3399ff")+"'><FONT face='宋体'><a href='Soft.aspx?Page="+i+"'>"+i+"</a></FONT></TD>"+PageCode2;
					light=!light;
				}
				long j =CurrentPage+1;
				// Stops before PageCount, so the closing link below never repeats a page.
				for (;j%5!=0;j++)
				{
					if(j>=PageCount )
					{
						break;
					}
					PageCode2+="<TD align='center' bgColor='"+(light?"#66ccff":"#3399ff")+"'><FONT face='宋体'><a href='Soft.aspx?Page="+j+"'>"+j+"</a></FONT></TD>";
					light=!light;
				}
				// Adds the closing link at j, either the block's multiple of five or PageCount: 7
				// of 12 gives 6 to 10, and 7 of 8 gives 6 to 8.
				if (CurrentPage!=PageCount)
				{
					PageCode2+="<TD align='center' bgColor='"+(light?"#66ccff":"#3399ff")+"'><FONT face='宋体'><a href='Soft.aspx?Page="+j+"'>"+j+"</a></FONT></TD>";
					light=!light;
				}
			}

			PageCode2+="</tr></table>";
			return PageCode1+PageCode2;
		}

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
			this.btnFirst.Click += new System.Web.UI.ImageClickEventHandler(this.btnFirst_Click);
			this.btnPrevious.Click += new System.Web.UI.ImageClickEventHandler(this.btnPrevious_Click);
			this.btnNext.Click += new System.Web.UI.ImageClickEventHandler(this.btnNext_Click);
			this.btnLast.Click += new System.Web.UI.ImageClickEventHandler(this.btnLast_Click);
			this.btnGoToPage.Click += new System.EventHandler(this.btnGoToPage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnNext_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			long NextPage =Convert.ToInt64(lblCurrentPage.Text.Substring(0,lblCurrentPage.Text.IndexOf("/")) )+1;
			Response.Redirect ("Soft.aspx?Page="+NextPage.ToString() );
		}

		private void btnPrevious_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			long PreviousPage =Convert.ToInt64(lblCurrentPage.Text.Substring(0,lblCurrentPage.Text.IndexOf("/")) )-1;
			Response.Redirect ("Soft.aspx?Page="+PreviousPage.ToString() );
        
		}

		private void btnGoToPage_Click(object sender, System.EventArgs e)
		{
			long MyPage;
			// Non-numeric input is ignored; numbers below 1 pass through and are clamped by
			// Page_Load after the redirect.
			if (!long.TryParse(txtPageCount.Text.Trim(),out MyPage)) return;
			long MaxPage =Convert.ToInt64(lblCurrentPage.Text.Substring(lblCurrentPage.Text.IndexOf("/")+1) );
			long CurrentPage= Convert.ToInt64(lblCurrentPage.Text.Substring(0,lblCurrentPage.Text.IndexOf("/")) );
			if (MyPage==CurrentPage )
			{
				return;
			}
			else
			{
				if (MyPage>MaxPage )
				{
					return;
				}
			}
			Response.Redirect("Soft.aspx?Page="+txtPageCount.Text.Trim() );
			
		}

		private void btnFirst_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect ("Soft.aspx?Page=1");
		}

		private void btnLast_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			long LastPage =Convert.ToInt64(lblCurrentPage.Text.Substring(lblCurrentPage.Text.IndexOf("/")+1) );
			Response.Redirect("Soft.aspx?Page="+LastPage.ToString() );
		}
	}
}
