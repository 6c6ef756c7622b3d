/*
 * Reads, writes and renders software entries in the Soft_Info table. Each method builds SQL for
 * Database; the listing and search methods emit HTML rows linking to OneSoft.aspx, and
 * GetOneSoftInfo fills the thread-static fields for the caller to read afterwards on the same
 * thread. Text for insert and update gets per-column quote handling before it is spliced into the
 * statement, and the three Add methods raise counters in place.
 */
using System;
using WebProvider;

namespace logic
{
	public class Soft_Info
	{
        /// <summary>
        /// Per-thread copies, starting null on each thread, holding the row loaded by the last
        /// GetOneSoftInfo call on that thread.
        /// </summary>
        [ThreadStatic] public static string Soft_Name;[ThreadStatic] public static string Soft_Time ;
 		[ThreadStatic] public static string Soft_Date ;[ThreadStatic] public static string Soft_ReadMe ;
 		[ThreadStatic] public static string Soft_Egg ;[ThreadStatic] public static string Soft_Flower ;
 		[ThreadStatic] public static string Soft_Author ;
		[ThreadStatic] public static string Soft_ID;
		[ThreadStatic] public static string Soft_Email;
 		[ThreadStatic] public static string Soft_Size ;
 		[ThreadStatic] public static string Soft_Version ;[ThreadStatic] public static string Soft_Image ;
 		[ThreadStatic] public static string Soft_Url1 ;
 		[ThreadStatic] public static string Soft_Url2 ;
 		[ThreadStatic] public static string Soft_Url3 ;
		public Soft_Info(){}
		public static string NewNineSoft(int account)
		{
			string re="<TABLE class='UserLink' id='Table2' borderColor='#669933' cellSpacing='0' cellPadding='5' width='100%' borderColorLight='#ffffff' border='1'>";
			// account becomes TOP n, so the newest account entries by Soft_Date are listed first.
			string sql="select top "+account+" * From Soft_Info order by Soft_Date desc";
			//执行SQL语句并且把查询结果存入dt
			System.Data.DataTable dt=Database.ExecuteDataTable(sql);
			// i numbers the rows from 1 to choose the badge image, so row 5 shows
			// images/number/n5.gif.
			int i=1;
			//循环显示内容
			foreach (System.Data.DataRow dr in dt.Rows)
			{
				re=re+"<tr><TD style='WIDTH: 12px'><IMG src='images/number/n"+i+".gif'></td>";
				// Only the name is HTML-encoded before it goes into the link text; the id is
				// inserted as read.
				re=re+"<TD style='WIDTH: 268px'><a href='OneSoft.aspx?SoftId="+Convert.ToString(dr["Soft_Id"])+"'>"+System.Web.HttpUtility.HtmlEncode(Convert.ToString(dr["Soft_Name"]))+"</a></TD>";
				re=re+"<TD style='WIDTH: 90px'>"+Web_Public.FormatDate(Convert.ToString(dr["Soft_Date"]))+"</td></tr>";
				i++;
			}
			re=re+"</table>";
			//最后把存入字符串的值返回
			return re;		
		}
		public static string HotSoft(int account)
		{
			string re="<TABLE id='Table2' cellSpacing='0' cellPadding='4' width='100%' border='1' borderColor='#ffcccc' borderColorDark='#ffffff' class='UserLink'>";
			// Soft_Time is the counter AddTime raises, so the most-incremented entries lead the
			// list.
			string sql="select top "+account+" Soft_ID,Soft_Name From Soft_Info order By Soft_Time desc";
			System.Data.DataTable dt=Database.ExecuteDataTable(sql);
			foreach (System.Data.DataRow dr in dt.Rows)
			{
				re=re+"<TR><TD style='WIDTH: 10px'><IMG src='images/birth/z7.gif'></TD>";
				re=re+"<TD style='WIDTH: 190px'><FONT face='宋体'><a href='OneSoft.aspx?SoftID="+Convert.ToString(dr["Soft_ID"])+"'>"+System.Web.HttpUtility.HtmlEncode(Convert.ToString(dr["Soft_Name"]))+"</a></FONT></TD></tr>";
			}
			re=re+"</table>";
			return re;
		}
		public static string SoftTotal()
		{
			// Counts every row with no filter, the same set that showSofts pages through.
			string sql="select Count(*) From Soft_Info";
			//最后把存入字符串的值返回
			return Database.ExecuteOne(sql);
		}
		public static string showSofts(long Page,long Count)
		{
			string re="<TABLE id='Table2' borderColor='#0000ff' cellSpacing='0' borderColorDark='#ffffff' cellPadding='2' width='100%' border='1'> <tr><td colspan='4' bgColor='mintcream' height='25'><TABLE id='Table3' cellSpacing='0' cellPadding='0' width='100%' border='0'><TR><TD style='WIDTH: 21px' width='21'><FONT face='宋体'></FONT></TD><TD style='WIDTH: 353px' align='center'><FONT face='宋体' style='FONT-SIZE: 15px; COLOR: #6699ff'>软件名称</FONT></TD><TD style='WIDTH: 46px' align='center'><FONT face='宋体' style='FONT-SIZE: 15px; COLOR: #6699ff'>人气</FONT></TD><TD align='center'><FONT face='宋体' style='FONT-SIZE: 15px; COLOR: #6699ff'>最后更新</FONT></TD></TR></TABLE></td></tr>";
			// Earlier pages are excluded by id: Page = 2, Count = 15 takes the first 15 ids, then
			// the next 15 outside them, rows 16 to 30; Page = 1 gives TOP 0 and an empty exclusion
			// list.
			string strIn="select top "+((Page-1)*Count)+" soft_ID From soft_Info  order by soft_Date desc ";
			string sql="select top "+Count+" * From soft_Info Where soft_ID not in ( "+strIn+" ) order by  soft_Date desc";
			//获得一个字段表
			System.Data.DataTable dt=Database.ExecuteDataTable(sql);
			//循环显示内容
			foreach (System.Data.DataRow dr in dt.Rows)
			{
				// The lowercase soft_ column names still resolve, since DataRow lookup by name
				// ignores case when the name is not ambiguous.
				re=re+"<TR><TD width='20' style='HEIGHT: 24px'><FONT face='宋体'><IMG src='images/Default/isbest.gif'></FONT></TD><TD style='HEIGHT: 24px' width='368'><FONT face='宋体'><a href='OneSoft.aspx?softID="+Convert.ToString(dr["soft_ID"])+"'>"+System.Web.HttpUtility.HtmlEncode(Convert.ToString(dr["soft_Name"]))+"</a></FONT></TD><TD width='40' align='center'><FONT face='宋体'>"+Convert.ToString(dr["soft_Time"])+"</FONT></TD><TD width='150' align='center'><FONT face='宋体'>"+Convert.ToString(dr["soft_Date"])+"</FONT></TD></TR>";
			}
			re=re+"</TABLE>";
			return re;
		}
		public static void AddTime(long id)
		{
			// The increment happens inside the UPDATE; an id with no row changes nothing.
			string sql="update Soft_Info set Soft_Time=Soft_Time+1 where Soft_id="+id;
			Database.Execute(sql);
		}
		public static void AddEgg(long id)
		{
			string sql="update Soft_Info set Soft_Egg=Soft_Egg+1 where Soft_id="+id;
			Database.Execute(sql);
		}
		public static void AddFlower(long id)
		{
			string sql="update Soft_Info set Soft_Flower=Soft_Flower+1 where Soft_id="+id;
			Database.Execute(sql);
		}


		public static void GetOneSoftInfo(long id)
		{
			// All fifteen fields are cleared first, so an unknown id leaves them empty rather than
			// holding an earlier entry.
			Soft_Name="";Soft_Time="";Soft_Date="";Soft_ReadMe="";Soft_Egg="";Soft_Flower="";Soft_Author="";Soft_ID="";Soft_Email="";Soft_Size="";Soft_Version="";Soft_Image="";Soft_Url1="";Soft_Url2="";Soft_Url3="";
			string sql="select * From Soft_Info where Soft_Id="+id;
			//获取一行
			System.Data.DataTable dt=Database.ExecuteDataTable(sql);
			// If several rows matched, the last one's values would remain in the fields.
			foreach (System.Data.DataRow dr in dt.Rows)
			{
				Soft_Name=Convert.ToString(dr["Soft_Name"]);
				Soft_Time=Convert.ToString(dr["Soft_Time"]);
				Soft_Date=Convert.ToString(dr["Soft_Date"]);
				Soft_ReadMe=Convert.ToString(dr["Soft_ReadMe"]);
				Soft_Egg=Convert.ToString(dr["Soft_Egg"]);
				Soft_Flower=Convert.ToString(dr["Soft_Flower"]);
				Soft_Author=Convert.ToString(dr["Soft_Author"]);
				Soft_ID=Convert.ToString(dr["Soft_ID"]);
				Soft_Email=Convert.ToString(dr["Soft_Email"]);
				Soft_Size=Convert.ToString(dr["Soft_Size"]);
				Soft_Image=Convert.ToString(dr["Soft_Image"]); 
				Soft_Version=Convert.ToString(dr["Soft_Version"]);
				Soft_Url1=Convert.ToString(dr["Soft_Url1"]);
				Soft_Url2=Convert.ToString(dr["Soft_Url2"]);
				Soft_Url3=Convert.ToString(dr["Soft_Url3"]);
			}
		}
		public static string Find(string key)
		{
			key=Database.Replace(key);
			// The key, after Database.Replace, is wrapped in % wildcards and matched anywhere in
			// the name or the author.
			string sql="select * From Soft_Info where (Soft_Name like '%"+key+"%') or (Soft_Author like '%"+key+"%') order by Soft_Date desc";
			string re="<TABLE id='Table2' cellSpacing='0' cellPadding='4' width='100%' border='1' borderColor='#ffcccc' borderColorDark='#ffffff' class='UserLink' align='center'><tr><td colspan=4>满足条件的软件</td></tr>";
			string endre="</table>";
			string dtre="";
			System.Data.DataTable dt=Database.ExecuteDataTable(sql);
			foreach (System.Data.DataRow dr in dt.Rows)
			{
				dtre=dtre+"<TR><TD width='20' style='HEIGHT: 24px'><FONT face='宋体'><IMG src='images/Default/isbest.gif'></FONT></TD><TD style='HEIGHT: 24px' width='368'><FONT face='宋体'><a href='OneSoft.aspx?softID="+Convert.ToString(dr["soft_ID"])+"'>"+ System.Web.HttpUtility.HtmlEncode(Convert.ToString(dr["soft_Name"])) +"</a></FONT></TD><TD width='40' align='center'><FONT face='宋体'>"+Convert.ToString(dr["soft_Time"])+"</FONT></TD><TD width='150' align='center'><FONT face='宋体'>"+Convert.ToString(dr["soft_Date"])+"</FONT></TD></TR>";
			}
			// No matches gives an empty string, not a table with only its caption row.
			if (dtre=="")
				return "";
			else return re+dtre+endre;
		}
		public static void delete(string Soft_ID)
		{
			// Convert.ToInt64 throws on non-numeric text before the delete runs; a null id becomes
			// 0.
			string sql="delete from Soft_Info where Soft_ID="+Convert.ToInt64(Soft_ID);
			Database.Execute(sql);
		}
		public static void update(string Soft_id,string Soft_Name,string Soft_Version,string Soft_Url1,string Soft_Url2,string Soft_Url3,string Soft_Size,string Soft_Author,string Soft_Email,string Soft_Image,string Soft_ReadMe)
		{
			// Quote handling differs per column: name and version swap ' for ‘, author and readme
			// lose it, and the remaining columns go through Web_Public.SqlText, which doubles it.
			// A null in any of the first four throws here, while SqlText turns null into an empty
			// string.
			Soft_Name=Soft_Name.Replace("'","‘");
			Soft_Version=Soft_Version.Replace("'","‘");
			Soft_Author=Soft_Author.Replace("'","");
			Soft_ReadMe=Soft_ReadMe.Replace("'","");
			// Only the ten descriptive columns change; the counters and Soft_Date keep their
			// stored values.
			string sql="update Soft_Info set Soft_Name='"+Soft_Name+"',Soft_Version='"+Soft_Version+"',Soft_Url1='"+Web_Public.SqlText(Soft_Url1)+"',Soft_Url2='"+Web_Public.SqlText(Soft_Url2)+"',Soft_Url3='"+Web_Public.SqlText(Soft_Url3)+"',Soft_Size='"+Web_Public.SqlText(Soft_Size)+"',Soft_Author='"+Soft_Author+"',Soft_Email='"+Web_Public.SqlText(Soft_Email)+"',Soft_Image='"+Web_Public.SqlText(Soft_Image)+"',Soft_ReadMe='"+Soft_ReadMe+"' where Soft_id="+Convert.ToInt64(Soft_id);
			Database.Execute(sql);
		}
		public static void insert(string Soft_Name,string Soft_Version,string Soft_Url1,string Soft_Url2,string Soft_Url3,string Soft_Size,string Soft_Author,string Soft_Email,string Soft_Image,string Soft_ReadMe)
		{
			Soft_Name=Soft_Name.Replace("'","‘");
			Soft_Version=Soft_Version.Replace("'","‘");
			Soft_Author=Soft_Author.Replace("'","");
			Soft_ReadMe=Soft_ReadMe.Replace("'","");
			// Columns not listed, such as the counters and Soft_Date, take whatever the table
			// supplies.
			string sql="insert into Soft_Info(Soft_Name,Soft_Version,Soft_Url1,Soft_Url2,Soft_Url3,Soft_Size,Soft_Author,Soft_Email,Soft_Image,Soft_ReadMe) values('"+Soft_Name+"','"+Soft_Version+"','"+Web_Public.SqlText(Soft_Url1)+"','"+Web_Public.SqlText(Soft_Url2)+"','"+Web_Public.SqlText(Soft_Url3)+"','"+Web_Public.SqlText(Soft_Size)+"','"+Soft_Author+"','"+Web_Public.SqlText(Soft_Email)+"','"+Web_Public.SqlText(Soft_Image)+"','"+Soft_ReadMe+"')";
			Database.Execute(sql);
		}
	}
}
