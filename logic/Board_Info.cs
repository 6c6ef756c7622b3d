/*
 * Handles Board_Info rows. GetBoard lists board ids for one alignment, and GetOneBoardInfo loads
 * one board into the thread-static fields, which pages then read on the same thread. Update,
 * insert and Delete write rows and bind the order value, plus the id on update, as parameters.
 */
using System;
using System.Collections;
using System.Data;
using WebProvider;

namespace logic
{
	public class Board_Info
	{
		[ThreadStatic] public static string Board_Name;
		[ThreadStatic] public static string Board_Body;
		[ThreadStatic] public static string Board_Order;
		[ThreadStatic] public static string Board_Align;
		public Board_Info()
		{
			
		}
		/// <summary>
		/// Returns ids as strings in ascending Board_Order, or an empty list when no board has that
		/// alignment.
		/// </summary>
		public static ArrayList GetBoard(string align)
		{
			ArrayList al=new ArrayList();
			string sql="select Board_ID From Board_Info"
			+" where Board_Align=@p0 order by Board_order asc";
			DataTable dt=Database.ExecuteDataTable(sql,align);
			foreach(DataRow row in dt.Rows)
				al.Add(System.Convert.ToString(row["Board_ID"]));
			return al;
		}
		/// <summary>
		/// The fields are reset first, so an unknown id leaves them all empty instead of keeping
		/// the previous board. If several rows matched, the last one would win.
		/// </summary>
		public static void GetOneBoardInfo(string id)
		{
			Board_Name="";
			Board_Body="";
			Board_Align="";
			Board_Order="";
			string sql="select * From Board_Info where Board_id=@p0";
			DataTable dt=Database.ExecuteDataTable(sql,id);
			foreach(DataRow row in dt.Rows)
			{ 
				Board_Name=System.Convert.ToString(row["Board_Name"]);
				Board_Body=System.Convert.ToString(row["Board_Body"]);
				Board_Align=System.Convert.ToString(row["Board_Align"]);
				Board_Order=System.Convert.ToString(row["Board_Order"]);
			}

		}
		/// <summary>
		/// These parameters shadow the static fields, so only the locals change.
		/// </summary>
		public static void Update(string Board_id,string Board_Name,string Board_Body,string Board_Order,string Board_Align)
		{
			Board_Name=Database.Replace(Board_Name);
			Board_Align=Database.Replace(Board_Align);
			// Board_Body has its single quotes removed rather than passed to Database.Replace, so
			// "it's" is stored as "its".
			Board_Body=Board_Body.Replace("'","");
			string sql="update Board_Info set "
				+"Board_Align='"+Board_Align
				+"' ,Board_Name='"+Board_Name+"' ,"
				+"Board_Body='"+Board_Body+"',Board_Order=@p0"
				+" where Board_id=@p1";
			Database.Execute(sql,Board_Order,Board_id);
		}
		/// <summary>
		/// Because the id is a long, the text spliced into the SQL is always a number.
		/// </summary>
		public static void Delete(long id)
		{
			string sql="delete from Board_Info where Board_id="+id;
			Database.Execute(sql);
		}
		public static void insert(string Board_Name,string Board_Body,string Board_Order,string Board_Align)
		{
			Board_Name=Database.Replace(Board_Name);
			Board_Align=Database.Replace(Board_Align);
			Board_Body=Board_Body.Replace("'","");
		    string sql="insert into Board_Info(Board_Name,Board_Body,Board_Order,Board_Align) values('"
		        +Board_Name+"','"+Board_Body+"',@p0,'"+Board_Align+"')";
			Database.Execute(sql,Board_Order);
		}
	}
}
