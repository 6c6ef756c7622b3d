/*
 * Serves Message_Info rows. ShowMessage renders one page of visible messages (Message_IsShow=1),
 * newest first, as HTML, and MessageTotal counts those messages for paging. AddMessage and delete
 * change rows.
 */
using System;
using WebProvider;

namespace logic
{
	public class Message_Info
	{
		public Message_Info()
		{

		}
		public static string ShowMessage(long  Page,long Count)
		{
			string s="";
			// Paging excludes the ids of the newest (Page-1)*Count visible messages, so Page 3
			// with Count 10 skips 20 and takes the next 10. For Page 1 this inner query is "top
			// 0", so nothing is excluded.
			string sql="select top "+(Page-1)*Count+" Message_ID From Message_Info where Message_IsShow=1 order by Message_Date desc ";
			sql="select top "+Count+" * From Message_Info  where (Message_IsShow=1)and(Message_ID not in ( "+sql+" )) order by  Message_Date desc";
			System.Data.DataTable dt=Database.ExecuteDataTable(sql);
			foreach(System.Data.DataRow row in dt.Rows)
			{
				s+="<TABLE id='Table1' cellSpacing='0' cellPadding='1' width='100%' border='1'"
					+" borderColor='#00ccff' borderColorDark='#ffffff'>"
					+"<TR>"
					+" <TD style='HEIGHT: 28px' bgColor='#99ccff'>"
					+System.Convert.ToString(row["Message_Date"])
					+"<font size='3' color='#ff0000'>"
					+System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(row["Message_Author"]))
					+"</font><FONT face='宋体'>留言说:</FONT></TD></TR>"
					+"<TR><TD><FONT face='宋体'>"
					+System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(row["Message_Body"]))
					+"</FONT></TD></TR></TABLE>";
			}
			return s;
		}
		public static string MessageTotal()
		{
			string sql="select Count(*) From Message_Info where Message_IsShow=1";
			return Database.ExecuteOne(sql);
		}
		public static void AddMessage(string author,string body,string IsShow)
		{
			author=Database.Replace(author);
			body=body.Replace("'","");
			string sql="insert into Message_Info(Message_Author,Message_Body,"
				+"Message_IsShow) values('"+author+"','"+body+"',"+IsShow+")";
			Database.Execute(sql);
		}
		public static void delete(string Message_ID)
		{
			string sql="delete from Message_Info where Message_ID="+Message_ID;
			Database.Execute(sql);
		}
	}
}
