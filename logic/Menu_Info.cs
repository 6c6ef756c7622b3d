/*
 * Builds the site menu and edits Menu_Info rows. GetMenu joins all entries, in Menu_Order order,
 * into one HTML string, and OneMenu loads one entry into the thread-static fields. insert, update
 * and delete change rows.
 */
using System;
using System.Data;
using WebProvider;
namespace logic
{
	public class Menu_Info
	{
		public Menu_Info()
		{
		}
		[ThreadStatic] public static string Menu_Text;
		[ThreadStatic] public static string  Menu_Url;
		[ThreadStatic] public static string Menu_Order;
		public static string GetMenu()
		{
			string s="";
			// begin marks the first link, so the " | " separator goes only between links. For rows
			// A, B and C the result reads A | B | C, and no rows give "".
			bool begin=true;
			string sql="select * from Menu_Info order by Menu_Order";
			DataTable dt=Database.ExecuteDataTable(sql);
			foreach(DataRow row in dt.Rows)
			if(begin)
			{
				s+="<a href='"+System.Convert.ToString(row["Menu_Url"])+"' >"+System.Convert.ToString(row["Menu_Text"])+"</a>";
				begin=false;
			}
			else
				s+="&nbsp;|&nbsp;<a href='"+System.Convert.ToString(row["Menu_Url"])+"' >"+System.Convert.ToString(row["Menu_Text"])+"</a>";
			return s;
		}
		public static void delete(string Menu_ID)
		{
			string sql="delete from Menu_Info where Menu_ID="+Menu_ID;
			Database.Execute(sql);
		}
		public static void insert(string Menu_Text,string Menu_Url,string Menu_Order)
		{
		    // Single quotes are removed from the text and URL; the order is bound as @p0.
		    Menu_Url=Menu_Url.Replace("'","");
			Menu_Text=Menu_Text.Replace("'","");
			string sql="insert into Menu_Info(Menu_Text,Menu_Url,Menu_Order) values('"
				+Menu_Text+"','"+Menu_Url+"',@p0)";
			Database.Execute(sql,Menu_Order);
		}
		public static void update(string Menu_ID,string Menu_Text,string Menu_Url,string Menu_Order)
		{
			Menu_Url=Menu_Url.Replace("'","");
		    Menu_Text=Menu_Text.Replace("'","");
			string sql="update Menu_Info set Menu_Text='"+Menu_Text
				+"',Menu_Url='"+Menu_Url+"',Menu_Order=@p0 where Menu_ID=@p1";
			// Menu_Order goes in as @p0 and Menu_ID as @p1.
			Database.Execute(sql,Menu_Order,Menu_ID);					
		}
		public static void OneMenu(string Menu_ID)
		{
			string sql="select * From Menu_Info where Menu_ID=@p0";
			DataTable dt=Database.ExecuteDataTable(sql,Menu_ID);
			// Throws IndexOutOfRangeException when the id doesn't exist.
			DataRow row=dt.Rows[0];
			Menu_Text=System.Convert.ToString(row["Menu_Text"]);
			Menu_Url=System.Convert.ToString(row["Menu_Url"]);
			Menu_Order=System.Convert.ToString(row["Menu_Order"]);
		}
	}
}
