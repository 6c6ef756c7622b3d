/*
 * Shows one software entry chosen by the SoftID query value, lets a visitor add an egg or a
 * flower, and passes download clicks on to up to three stored URLs. Page_Load loads the entry
 * through logic.Soft_Info, copies its fields into the labels and image, and keeps the three URLs
 * in view state. On postback, the handlers read the id back from lblID and the URLs from view
 * state, so nothing is reloaded from the store. Each download link first records the click through
 * AddTime and then redirects.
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
	/// 显示单一软件
	/// </summary>
	public class OneSoft : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblEgg;
		protected System.Web.UI.WebControls.Label lblFlower;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label lblSoftName;
		protected System.Web.UI.WebControls.Label lblSoftVersion;
		protected System.Web.UI.WebControls.Label lblSoftSize;
		protected System.Web.UI.WebControls.Label lblSoftAuthor;
		protected System.Web.UI.WebControls.Label lblSoftAuthorEmail;
		protected System.Web.UI.WebControls.Label lblSoftDate;
		protected System.Web.UI.WebControls.Label lblSoftTime;
		protected System.Web.UI.WebControls.Label lblSoftReadMe;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.LinkButton LinkButton2;
		protected System.Web.UI.WebControls.LinkButton LinkButton3;
		protected System.Web.UI.WebControls.Label lblID;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!IsPostBack)
			{
				long id;
				// A missing SoftID shows entry 1; a non-numeric value makes Convert.ToInt64 throw.
				if(Request.QueryString["SoftID"]==null)
					id=1;
				else
					id=Convert.ToInt64(Request.QueryString["SoftID"]);

				logic.Soft_Info.GetOneSoftInfo(id);
				// An empty Soft_ID is treated as no entry, and the page stops before setting any
				// label.
				if(logic.Soft_Info.Soft_ID=="")
				{
					return;
				}

				//显示网页标题
				Response.Write(lanlerel.Title.PrintTitle(logic.Soft_Info.Soft_Name));

				// lblID takes the id read back from the store, not the query value; the vote and
				// download handlers convert it back to a number.
				lblID.Text=logic.Soft_Info.Soft_ID;
				lblEgg.Text="("+logic.Soft_Info.Soft_Egg+")";
				lblFlower.Text="("+logic.Soft_Info.Soft_Flower+")";
				lblSoftAuthor.Text=logic.Soft_Info.Soft_Author;
				lblSoftAuthorEmail.Text=logic.Soft_Info.Soft_Email;
				lblSoftDate.Text=logic.Soft_Info.Soft_Date;
				lblSoftName.Text=Server.HtmlEncode(logic.Soft_Info.Soft_Name);
				lblSoftReadMe.Text=logic.Soft_Info.Soft_ReadMe;
				lblSoftSize.Text=logic.Soft_Info.Soft_Size;
				lblSoftTime.Text=logic.Soft_Info.Soft_Time;
				lblSoftVersion.Text=logic.Soft_Info.Soft_Version;
				lblTitle.Text=Server.HtmlEncode(logic.Soft_Info.Soft_Name);

				Image1.ImageUrl=logic.Soft_Info.Soft_Image;
				// An entry without an image path falls back to images/nophoto.jpg.
				if(Image1.ImageUrl=="")
					Image1.ImageUrl="images/nophoto.jpg";

				//映像下载URL
				this.ViewState["url1"]=logic.Soft_Info.Soft_Url1;
				this.ViewState["url2"]=logic.Soft_Info.Soft_Url2;
				this.ViewState["url3"]=logic.Soft_Info.Soft_Url3;

				// The URLs go into view state so the link handlers can redirect on postback; a
				// link whose URL is empty is hidden here.
				if(this.ViewState["url1"].ToString()=="")
					LinkButton1.Visible=false;
				if(this.ViewState["url2"].ToString()=="")
					LinkButton2.Visible=false;
				if(this.ViewState["url3"].ToString()=="")
					LinkButton3.Visible=false;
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
			this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
			this.LinkButton2.Click += new System.EventHandler(this.LinkButton2_Click);
			this.LinkButton3.Click += new System.EventHandler(this.LinkButton3_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			logic.Soft_Info.AddEgg(Convert.ToInt64(lblID.Text));
			lblEgg.Text="("+GetAccount(lblEgg.Text).ToString()+")";
			// Either vote disables both buttons, limiting one view of the page to a single egg or
			// flower.
			Button1.Enabled=false;
			Button2.Enabled=false;
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			logic.Soft_Info.AddFlower(Convert.ToInt64(lblID.Text));
			lblFlower.Text="("+GetAccount(lblFlower.Text).ToString()+")";
			Button1.Enabled=false;
			Button2.Enabled=false;
		}

		/// <summary>
		/// Turns "(5)" into 6 by dropping the parentheses and adding one, so the label reflects the
		/// vote without another lookup.
		/// </summary>
		private long GetAccount(string str)
		{
			str=str.Substring(1,str.Length-2);
			return Convert.ToInt64(str)+1;
		}

		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
			// The click is recorded before Response.Redirect, because the redirect ends the
			// request.
			logic.Soft_Info.AddTime(Convert.ToInt64(lblID.Text));

			Response.Redirect(this.ViewState["url1"].ToString());
		}

		private void LinkButton2_Click(object sender, System.EventArgs e)
		{
			logic.Soft_Info.AddTime(Convert.ToInt64(lblID.Text));

			Response.Redirect(this.ViewState["url2"].ToString());
		}

		private void LinkButton3_Click(object sender, System.EventArgs e)
		{
			logic.Soft_Info.AddTime(Convert.ToInt64(lblID.Text));

			Response.Redirect(this.ViewState["url3"].ToString());
		}

	}
}
