/*
 * Manages Note_Group_Info groups. GetAllGroupID and GetAllGroupInfo list groups, GetInfo loads one
 * group into the thread-static fields, and update, insert and delete change rows. Group names have
 * ' swapped for ‘ while read-me text loses its quotes, and the order value is bound as a
 * parameter.
 */
using System;
using System.Collections;
using System.Data;
using WebProvider;

namespace logic
{
	public class Note_Group_Info
	{
		/// <summary>
		/// ThreadStatic initializers run only on the first thread that touches the class, so on
		/// other threads these start as 0 and null until GetInfo runs.
		/// </summary>
		[ThreadStatic] public static int Orders=0;
		[ThreadStatic] public static string GroupName="";
		[ThreadStatic] public static string ReadMe="";
		public Note_Group_Info()
		{

		}
		public static void GetInfo(long id)
		{
			// The fields are reset before the query, so an unknown id leaves 0 and empty strings.
			Orders=0;
			GroupName="";
			ReadMe="";
			// The id is a long, so the text spliced into the SQL is always a number.
			string sql="select * from Note_Group_Info where Note_Group_ID="+id;
		    DataTable dt=Database.ExecuteDataTable(sql);
			foreach(DataRow row in dt.Rows)
			{
				Orders=System.Convert.ToInt32(row["Note_Group_Orders"]);
				GroupName=System.Convert.ToString(row["Note_Group_Name"]);
				ReadMe=System.Convert.ToString(row["Note_Group_ReadMe"]);
			}
		}
		public static ArrayList GetAllGroupID()
		{
			ArrayList al=new ArrayList();
			// Returns ids as strings, sorted by Note_Group_Orders ascending.
			string sql="select Note_Group_ID From Note_Group_Info order by Note_Group_Orders asc";
			DataTable dt=Database.ExecuteDataTable(sql);
			foreach(DataRow row in dt.Rows)
				al.Add(System.Convert.ToString(row["Note_Group_ID"]));
			return al;
		}
		public static void update(string Note_Group_ID,string Note_Group_Name,string Note_Group_ReadMe,
				string Note_Group_Orders)
		{
			Note_Group_ReadMe=Note_Group_ReadMe.Replace("'","");
			Note_Group_Name=Note_Group_Name.Replace("'","‘");
			string sql="update [Note_Group_Info] set Note_Group_Name='"+Note_Group_Name
				+"',Note_Group_ReadMe='"+Note_Group_ReadMe
				+"',Note_Group_Orders=@p0 where Note_Group_ID=@p1";
			// @p0 is the order and @p1 the id.
			Database.Execute(sql,Note_Group_Orders,Note_Group_ID);
		}
		public static void insert(string Note_Group_Name,string Note_Group_ReadMe,
			string Note_Group_Orders)
		{
			Note_Group_ReadMe=Note_Group_ReadMe.Replace("'","");
			Note_Group_Name=Note_Group_Name.Replace("'","‘");
			string sql="insert into Note_Group_Info(Note_Group_Name,"
				+"Note_Group_ReadMe,Note_Group_Orders) values('"
				+Note_Group_Name+"','"+Note_Group_ReadMe+"',@p0)";
			Database.Execute(sql,Note_Group_Orders);
		}
		public static void delete(string Note_Group_ID)
		{
			string sql="delete from Note_Group_Info where Note_Group_ID="+Note_Group_ID;
			Database.Execute(sql);
		}
		public static DataTable GetAllGroupInfo()
		{
			// Unlike GetAllGroupID, this query has no ordering and returns both the id and name
			// columns.
			string sql="select Note_Group_ID,Note_Group_Name From Note_Group_Info";
			return Database.ExecuteDataTable(sql);
		}
	}
}
