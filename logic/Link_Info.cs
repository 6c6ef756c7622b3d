/*
 * Maintains Link_Info rows. GetLink builds two HTML strings, one of image links and one of text
 * links. GetLinkByName and GetInfo load a single link into two separate sets of thread-static
 * fields. Update and insert return false instead of throwing when execution fails, and IsModity
 * and GetID look links up by Link_Text.
 */
using System;
using System.Data;
using WebProvider;

namespace logic
{
	public class Link_Info
	{
		public Link_Info()
		{
		}
		/// <summary>
		/// Filled by GetLink: rows whose Link_IsLogo equals 1 go to LogoLink, and every other row
		/// goes to TextLink.
		/// </summary>
		[ThreadStatic] public static string TextLink;
		[ThreadStatic] public static string LogoLink;
		/// <summary>
		/// LinkName through Linkqq are filled only by GetLinkByName.
		/// </summary>
		[ThreadStatic] public static string LinkName;
		[ThreadStatic] public static string LinkPassword;
		[ThreadStatic] public static string LinkLogo;
		[ThreadStatic] public static string LinkReadMe;
		[ThreadStatic] public static string LinkUrl;
		[ThreadStatic] public static string LinkEmail;
		[ThreadStatic] public static string Linkqq;
		/// <summary>
		/// Link_Text through Link_IsLogo are filled only by GetInfo.
		/// </summary>
		[ThreadStatic] public static string Link_Text;
		[ThreadStatic] public static string Link_ReadMe;
		[ThreadStatic] public static string Link_logo;
		[ThreadStatic] public static string Link_Email;
		[ThreadStatic] public static string Link_qq;
		[ThreadStatic] public static string Link_Url;
		[ThreadStatic] public static string Link_Password;
		[ThreadStatic] public static int Link_IsLogo;
		
		public static void GetLink()
		{
			// Both strings are cleared first, so repeated calls on the same thread don't append to
			// earlier output.
			TextLink="";
			LogoLink="";
			string sql="select * from Link_Info";
			DataTable dt=Database.ExecuteDataTable(sql);
			foreach(DataRow row in dt.Rows)
			if(System.Convert.ToByte(row["Link_IsLogo"])==1)
			{
				// Each link is preceded by five non-breaking spaces as spacing.
				LogoLink+="&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
				LogoLink+="<a href='"+System.Convert.ToString(row["Link_Url"])
					+"' target='_blank'><img border='0' alt='"+System.Convert.ToString(row["link_ReadMe"])
					+"' src='"+System.Convert.ToString(row["Link_Logo"])+"'></a>";
			}
			else
			{
				
				TextLink+="&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
				TextLink+="<a href='"+System.Convert.ToString(row["Link_Url"])
					+"' target='_blank' title='"+System.Convert.ToString(row["link_ReadMe"])
					+"'>"+System.Convert.ToString(row["Link_Text"])+"</a>";
			}
		}
		/// <summary>
		/// Fills the Link* fields from the first row whose Link_Text equals name and returns true.
		/// When no row matches, it returns false and leaves the fields untouched.
		/// </summary>
		public static bool GetLinkByName(string name)
		{
			string sql="select * from Link_Info where Link_Text=@p0";         
			DataTable dt=Database.ExecuteDataTable(sql,name);
			foreach(DataRow row in dt.Rows)
			{
				LinkName=System.Convert.ToString(row["Link_Text"]);
				LinkPassword=System.Convert.ToString(row["Link_Password"]);
				LinkLogo=System.Convert.ToString(row["Link_Logo"]);
				LinkReadMe=System.Convert.ToString(row["Link_ReadMe"]);
				LinkUrl=System.Convert.ToString(row["Link_Url"]);
				LinkEmail=System.Convert.ToString(row["Link_Email"]);
				Linkqq=System.Convert.ToString(row["Link_QQ"]); 
				return true;
		    }
		    return false;
		}
		public static bool Update(string id,string Name,string Password,string Logo,
				string ReadMe,string Url,string Email,string qq,string IsLogo)
		{
			Name	=Database.Replace(Name);
			ReadMe	=Database.Replace(ReadMe);
			Url		=Database.Replace(Url);
			Logo	=Database.Replace(Logo);
			Password=Database.Replace(Password);
			Email	=Database.Replace(Email);
			qq		=Database.Replace(qq);
			string sql="update [Link_Info] set Link_Password='"+Password
				+"', Link_Logo='"+Logo
				+"' ,Link_ReadMe='"+ReadMe
				+"', Link_Url='"+Url
				+"', Link_Email='"+Email
				+"', Link_QQ='"+qq
				+"',Link_IsLogo=@p0"
				+" ,Link_Text='"+Name
				+"' where Link_id=@p1";              
			try
			{
				Database.Execute(sql,IsLogo,id);
				return true;
			}
			catch
			{
				return false;
			}
		}
		public static void delete(string Link_ID)
		{
			string sql="delete from Link_Info where Link_ID="+Link_ID;
			Database.Execute(sql);
		}
		public static void GetInfo(string Link_ID)
		{
			string sql="select * From Link_Info where Link_ID=@p0";
			DataTable dt=Database.ExecuteDataTable(sql,Link_ID);
			// Throws IndexOutOfRangeException for an unknown id.
			DataRow row=dt.Rows[0];
			Link_Text=System.Convert.ToString(row["Link_Text"]);
			Link_ReadMe=System.Convert.ToString(row["Link_ReadMe"]);
			Link_logo=System.Convert.ToString(row["Link_logo"]);
			Link_Email=System.Convert.ToString(row["Link_Email"]);
			Link_qq=System.Convert.ToString(row["Link_qq"]);
			Link_Url=System.Convert.ToString(row["Link_Url"]);
			Link_IsLogo=System.Convert.ToInt32(row["Link_IsLogo"]);
			Link_Password=System.Convert.ToString(row["Link_Password"]);
		}
		/// <summary>
		/// True when at least one link already has this Link_Text, found by comparing the count
		/// string with "0".
		/// </summary>
		public static bool IsModity(string Link_Text)
		{
			string sql="select count(*) From Link_Info where Link_text=@p0";
			if(Database.ExecuteOne(sql,Link_Text)=="0")
				return false;
			else
				return true;
		}
		/// <summary>
		/// Unlike Update, this puts IsLogo into the SQL text unquoted, so it must be a numeric
		/// literal such as "0" or "1". Any exception during execution yields false.
		/// </summary>
		public static bool insert(string WebName,string ReadMe,string Url,string logo,
			string Password,string Email,string qq,string IsLogo)
		{
			WebName=Database.Replace(WebName);
			ReadMe=Database.Replace(ReadMe);
			Url=Database.Replace(Url);
			logo=Database.Replace(logo);
			Password=Database.Replace(Password);
			Email=Database.Replace(Email);
			qq=Database.Replace(qq);
			string sql="insert into Link_Info(Link_Text,"
				+"Link_ReadMe,Link_Logo,Link_Url,Link_Password,Link_Email,Link_QQ,Link_IsLogo) values('"
				+WebName+"','"+ReadMe+"','"+logo+"','"+Url+"','"
				+Password+"','"+Email+"','"+qq+"',"+IsLogo+")";              
			try
			{
				Database.Execute(sql);
				return true;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Returns the id of a link with that Link_Text, as given by ExecuteOne.
		/// </summary>
		public static string GetID(string NewLink_Name)
		{
			string sql="select Link_ID From Link_Info Where Link_Text=@p0";
			return Database.ExecuteOne(sql,NewLink_Name);
		}
	}
}
