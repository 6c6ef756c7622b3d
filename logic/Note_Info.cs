/*
 * Reads, writes and renders notes held in the Note_Info table. Every method builds a SQL string
 * and hands it to Database. The listing and search methods turn the returned rows into HTML table
 * markup whose links point at OneNote.aspx with the note id. GetOneNoteInfo and GetOneNoteByGroup
 * return nothing and instead fill the thread-static fields, so a caller makes one of those calls
 * and then reads the fields on the same thread. HotNote ranks notes by the counter that AddTime
 * raises.
 */
using System;
using WebProvider;

namespace logic
{
	public class Note_Info
	{
		/// <summary>
		/// Each thread has its own copy of these fields, starting null, holding whatever the last
		/// GetOneNoteInfo or GetOneNoteByGroup call on that thread left there.
		/// </summary>
		[ThreadStatic] public static string NoteName;
 		[ThreadStatic] public static string NoteDate ;
 		[ThreadStatic] public static string NoteID;
 		[ThreadStatic] public static string NoteGroupID;
 		[ThreadStatic] public static string NoteBody ;
 		[ThreadStatic] public static string NoteEgg ;
		[ThreadStatic] public static string NoteFlower ;
		[ThreadStatic] public static string NoteTime;

		public Note_Info(){}
		public static void delete(string Note_ID)
		{
			// Convert.ToInt64 throws FormatException for text that is not an integer before any
			// SQL runs, so only a number reaches the statement; a null id converts to 0.
			string sql="delete from Note_Info where Note_ID="+Convert.ToInt64(Note_ID);
			Database.Execute(sql);
		}
		public static void insert(string Note_Title,string Note_Body,string Note_Group_ID)
		{
			//数据转换
			Note_Body=Note_Body.Replace("'","");
			// Quotes in the title become the typographic ‘ so they stay visible, while quotes in
			// the body are dropped; either way no straight quote is left to end the SQL literal. A
			// null title or body throws here.
			Note_Title=Note_Title.Replace("'","‘");
			// Only title, body and group are written; the other columns take whatever the table
			// supplies.
			string sql="insert into Note_Info(Note_Title,Note_Body,Note_Group_ID) values('"+Note_Title+"','"+Note_Body+"',"+Convert.ToInt64(Note_Group_ID)+")";
			Database.Execute(sql);
	
		}
		public static void update(string Note_ID,string Note_Title,string Note_Body,string Note_Group_ID)
		{
			Note_Body=Note_Body.Replace("'","");
			Note_Title=Note_Title.Replace("'","‘");
			string sql="update Note_Info set Note_Title='"+Note_Title+"',Note_Body='"+Note_Body+"',Note_Group_ID="+Convert.ToInt64(Note_Group_ID) +" where Note_ID="+Convert.ToInt64(Note_ID);
			Database.Execute(sql);
		}
		public static string NewNineNote(int account)
		{
			string re="<TABLE class='UserLink' id='Table2' borderColor='#669933' cellSpacing='0' cellPadding='5' width='100%' borderColorLight='#ffffff' border='1'>";
			// account goes straight into TOP, so account = 9 yields up to nine rows, newest
			// Note_Date first.
			string sql="select top "+account+" * From Note_Info order by Note_Date desc";
			//执行SQL语句并且把查询结果存入dt
			System.Data.DataTable dt=Database.ExecuteDataTable(sql);
			// i numbers the rows from 1 and picks the badge image, so the third row shows
			// images/number/n3.gif.
			int i=1;
			//循环显示内容
			foreach (System.Data.DataRow dr in dt.Rows)
			{
				re=re+"<tr><TD style='WIDTH: 12px'><IMG src='images/number/n"+i+".gif'></td>";
				re=re+"<TD style='WIDTH: 268px'><a href='OneNote.aspx?NoteId="+Convert.ToString(dr["Note_Id"])+"'>"+System.Web.HttpUtility.HtmlEncode(Convert.ToString(dr["Note_Title"]))+"</a></TD>";
				// FormatDate throws if the stored date text cannot be parsed as a date.
				re=re+"<TD style='WIDTH: 90px'>"+Web_Public.FormatDate(Convert.ToString(dr["Note_Date"]))+"</td></tr>";
				i++;
			}
			re=re+"</table>";
			//最后把存入字符串的值返回
			return re;
		}
		public static string HotNote(int account)
		{
			string re="<TABLE id='Table2' cellSpacing='0' cellPadding='4' width='100%' border='1' borderColor='#ffcccc' borderColorDark='#ffffff' class='UserLink'>";
			// Note_Time is the counter AddTime raises, so the most-incremented notes come first.
			string sql="select top "+account+" Note_ID,Note_Title From Note_Info order By Note_Time desc";
			System.Data.DataTable dt=Database.ExecuteDataTable(sql);
			foreach (System.Data.DataRow dr in dt.Rows)
			{
				re=re+"<TR><TD style='WIDTH: 10px'><IMG src='images/birth/z7.gif'></TD>";
				re=re+"<TD style='WIDTH: 190px'><FONT face='宋体'><a href='OneNote.aspx?NoteID="+Convert.ToString(dr["Note_ID"])+"'>"+System.Web.HttpUtility.HtmlEncode(Convert.ToString(dr["Note_Title"]))+"</a></FONT></TD></tr>";
			}
			re=re+"</table>";
			return re;
		}
		public static void GetOneNoteByGroup(long id)
		{
			//初始化
			NoteName="";NoteDate="";NoteID="";
			// Only three fields are cleared, so for a group with no notes they read as empty
			// strings while the other fields keep older values.
			string sql="select top 1 * From Note_Info  where Note_Group_ID="+id+" order by Note_Date desc";
			System.Data.DataTable dt=Database.ExecuteDataTable(sql);
			// TOP 1 means this loop runs at most once, taking the group's newest note.
			foreach (System.Data.DataRow dr in dt.Rows)
			{
				NoteName=Convert.ToString(dr["Note_Title"]);
				NoteID=Convert.ToString(dr["Note_ID"]);
				NoteDate=Convert.ToString(dr["Note_Date"]);
			}
		}
		public static string GetGroupNoteTotal(long id)
		{
			string sql="select count(*) from Note_Info Where Note_Group_ID="+id;
			return Database.ExecuteOne(sql);
		}
		public static string showNotes(long Group_ID,long Page,long Count)
		{
			string re="<TABLE id='Table2' borderColor='#0000ff' cellSpacing='0' borderColorDark='#ffffff' cellPadding='2' width='100%' border='1'> <tr><td colspan='4' bgColor='mintcream' height='25'><TABLE id='Table3' cellSpacing='0' cellPadding='0' width='100%' border='0'><TR><TD style='WIDTH: 21px' width='21'><FONT face='宋体'></FONT></TD><TD style='WIDTH: 353px' align='center'><FONT face='宋体' style='FONT-SIZE: 15px; COLOR: #6699ff'>主题</FONT></TD><TD style='WIDTH: 46px' align='center'><FONT face='宋体' style='FONT-SIZE: 15px; COLOR: #6699ff'>人气</FONT></TD><TD align='center'><FONT face='宋体' style='FONT-SIZE: 15px; COLOR: #6699ff'>最后更新</FONT></TD></TR></TABLE></td></tr>";
			string strIn="";
			// Earlier pages are skipped by excluding their ids: for Page = 3 and Count = 10 the
			// inner query takes the group's first 20 ids and the outer query takes the next 10 not
			// among them, rows 21 to 30. Page = 1 gives TOP 0, an empty exclusion list, so the
			// first Count rows come back.
			strIn="select top "+((Page-1)*Count)+" Note_ID From Note_Info Where Note_Group_ID="+Group_ID+" order by Note_Date desc ";
			string sql="select top "+Count+" * From Note_Info Where Note_Group_ID="+Group_ID+" and (Note_ID not in ( "+strIn+" )) order by  Note_Date desc";
			//获得一个字段表
			System.Data.DataTable dt=Database.ExecuteDataTable(sql);
			//循环显示内容
			foreach (System.Data.DataRow dr in dt.Rows)
			{
				// Note_Time and Note_Date are printed as stored here, without the FormatDate call
				// used in NewNineNote.
				re=re+"<TR><TD width='20' style='HEIGHT: 24px'><FONT face='宋体'><IMG src='images/Default/folder.gif'></FONT></TD><TD style='HEIGHT: 24px' width='368'><FONT face='宋体'><a href='OneNote.aspx?NoteID="+Convert.ToString(dr["Note_ID"])+"'>"+System.Web.HttpUtility.HtmlEncode(Convert.ToString(dr["Note_Title"]))+"</a></FONT></TD><TD width='40' align='center'><FONT face='宋体'>"+Convert.ToString(dr["Note_Time"])+"</FONT></TD><TD width='150' align='center'><FONT face='宋体'>"+Convert.ToString(dr["Note_Date"])+"</FONT></TD></TR>";
			}
			re=re+"</TABLE>";
			return re;
		}
		public static void GetOneNoteInfo(long id)
		{
			// All eight fields are cleared first so an id that matches nothing leaves them empty
			// instead of holding an earlier note.
			NoteName="";NoteBody="";NoteID="";NoteDate="";NoteEgg="";NoteFlower="";NoteTime="";NoteGroupID="";
			string sql="select * From Note_Info where Note_id="+id;
			//获取一行
			System.Data.DataTable dt=Database.ExecuteDataTable(sql);
			foreach (System.Data.DataRow dr in dt.Rows)
			{
				NoteID=Convert.ToString(dr["Note_ID"]);
				NoteBody=Convert.ToString(dr["Note_Body"]);
				NoteName=Convert.ToString(dr["Note_Title"]);
				NoteDate=Convert.ToString(dr["Note_Date"]);
				NoteEgg=Convert.ToString(dr["Note_Egg"]);
				NoteFlower=Convert.ToString(dr["Note_Flower"]);
				NoteTime=Convert.ToString(dr["Note_Time"]);
				NoteGroupID=Convert.ToString(dr["Note_Group_ID"]);
			}
		}
		public static void AddTime(long id)
		{
			// The increment is done inside the UPDATE, so no read is needed and an unmatched id
			// changes nothing.
			string sql="update Note_Info set Note_Time=Note_Time+1 where Note_id="+id;
			Database.Execute(sql);
		}
		public static void AddEgg(long id)
		{
			string sql="update Note_Info set Note_Egg=Note_Egg+1 where Note_id="+id;
			Database.Execute(sql);
		}
		public static void AddFlower(long id)
		{
			string sql="update Note_Info set Note_Flower=Note_Flower+1 where Note_id="+id;
			Database.Execute(sql);
		}
		public static string Find(string key)
		{
			// The key is passed through Database.Replace and then placed between % wildcards, so
			// it matches anywhere in the title or body.
			key=Database.Replace(key);
			string sql="select * From Note_Info where (Note_Title like '%"+key+"%') or (Note_Body like '%"+key+"%') order by Note_Date desc";
			string re="<TABLE id='Table2' cellSpacing='0' cellPadding='4' width='100%' border='1' borderColor='#ffcccc' borderColorDark='#ffffff' class='UserLink' align='center'><tr><td colspan=4>满足条件的心情日记</td></tr>";
			string endre="</table>";
			string dtre="";
			System.Data.DataTable dt=Database.ExecuteDataTable(sql);
			foreach (System.Data.DataRow dr in dt.Rows)
			{
				dtre=dtre+"<TR><TD width='20' style='HEIGHT: 24px'><FONT face='宋体'><IMG src='images/Default/folder.gif'></FONT></TD><TD style='HEIGHT: 24px' width='368'><FONT face='宋体'><a href='OneNote.aspx?NoteID="+Convert.ToString(dr["Note_ID"])+"'>"+ System.Web.HttpUtility.HtmlEncode(Convert.ToString(dr["Note_Title"])) +"</a></FONT></TD><TD width='40' align='center'><FONT face='宋体'>"+Convert.ToString(dr["Note_Time"])+"</FONT></TD><TD width='150' align='center'><FONT face='宋体'>"+Convert.ToString(dr["Note_Date"])+"</FONT></TD></TR>";
			}
			// With no matches the caller gets an empty string rather than a table holding only the
			// caption row.
			if (dtre=="")
				return "";
			else return re+dtre+endre;
		}
	}
}
