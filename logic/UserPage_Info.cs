/*
 * Loads, updates, inserts and deletes UserPage_Info rows, escaping text with Web_Public.SqlText
 * and converting ids with Convert.ToInt64. GetInfo leaves the title and body in thread-static
 * fields for the caller to read on the same thread.
 */
using System;
using WebProvider;

namespace logic
{
	public class UserPage_Info
	{
		[ThreadStatic] public static string UserPage_Title;[ThreadStatic] public static string UserPage_Body ;
		public UserPage_Info(){}
		public static void GetInfo(string UserPage_id)
		{
			string sql="select * From UserPage_Info Where UserPage_id="+Convert.ToInt64(UserPage_id);
			// Rows[0] throws when the id matches no row, leaving both fields with their previous
			// values.
			System.Data.DataRow dr=Database.ExecuteDataTable(sql).Rows[0];
			UserPage_Title=Convert.ToString(dr["UserPage_Title"]);
			UserPage_Body=Convert.ToString(dr["UserPage_Body"]);
		}
		public static void update(string UserPage_id,string UserPage_Title,string UserPage_Body)
		{
			string sql="update UserPage_Info set UserPage_Title='"+Web_Public.SqlText(UserPage_Title)+"',UserPage_Body='"+Web_Public.SqlText(UserPage_Body)+"' where UserPage_id="+Convert.ToInt64(UserPage_id);
			Database.Execute(sql);
		}
		public static void insert(string UserPage_Title,string UserPage_Body)
		{
			string sql="insert into UserPage_Info(UserPage_Title,UserPage_Body) values('"+Web_Public.SqlText(UserPage_Title)+"','"+Web_Public.SqlText(UserPage_Body)+"')";
			Database.Execute(sql);
		}
		public static void delete(string UserPage_id)
		{
			string sql="delete from UserPage_Info where UserPage_id="+Convert.ToInt64(UserPage_id);
			Database.Execute(sql);
		}
	}
}
