/*
 * Reads and writes rows of the Admin_Info table through the Database helper, mixing @p-numbered
 * bound parameters with values spliced into the SQL text. GetInfo loads one admin row into the
 * thread-static fields, so a caller must call it before reading those fields on the same thread;
 * the other methods work only on their arguments.
 */
using System;
using System.Data;
using WebProvider;

namespace logic
{
	public class Admin_Info
	{
		/// <summary>
		/// Thread-static: each request thread sees its own copy, and only GetInfo fills these
		/// fields.
		/// </summary>
		[ThreadStatic] public static string Admin_UserName;
		[ThreadStatic] public static string Admin_Password;
		[ThreadStatic] public static string Admin_ReadMe;
		public Admin_Info()
		{
			
		}
		public static bool CheckLogin(string UserName,string Password)
		{
			UserName=Database.Replace(UserName);
			string sql="select Count(*) From Admin_Info Where "
				+"Admin_UserName='"+UserName+"' and Admin_Password=@p0";
			// The scalar from ExecuteOne is converted to a 64-bit count, so "1" gives true and "0"
			// gives false.
			if(System.Convert.ToInt64(Database.ExecuteOne(sql,Password))>0)
				return true;
			else
				return false;
		}
		public static void GetInfo(string id)
		{
			string sql="select * From Admin_Info where Admin_Id=@p0";
			DataTable dt=Database.ExecuteDataTable(sql,id);
			// Throws IndexOutOfRangeException when no row has this id, and the fields keep their
			// previous values.
			DataRow row=dt.Rows[0];		
			Admin_UserName		=System.Convert.ToString(row["Admin_UserName"]);
			Admin_Password		=System.Convert.ToString(row["Admin_Password"]);
			Admin_ReadMe		=System.Convert.ToString(row["Admin_ReadMe"]);
		}
		/// <summary>
		/// These parameters shadow the static fields of the same names, so the assignments below
		/// change only the locals.
		/// </summary>
		public static void NewAdmin(string Admin_UserName,string Admin_Password,string Admin_ReadMe)
		{
			Admin_UserName=Database.Replace(Admin_UserName);
			Admin_ReadMe=Database.Replace(Admin_ReadMe);
			string sql="insert into Admin_Info"
				+"(admin_UserName,admin_Password,admin_ReadMe) "
				+"values('"+Admin_UserName+"',@p0,'"+Admin_ReadMe+"')";
			Database.Execute(sql,Admin_Password);
		}
		public static void Update(string Admin_ID,string Admin_UserName,string Admin_Password,string Admin_ReadMe)
		{
			Admin_UserName=Database.Replace(Admin_UserName);
			Admin_ReadMe=Database.Replace(Admin_ReadMe);
		   string sql="update Admin_Info set Admin_UserName='"+Admin_UserName
			   +"',Admin_Password=@p0,Admin_ReadMe='"+Admin_ReadMe
			   +"' where Admin_ID=@p1";
			// @p0 binds the password and @p1 the id, in argument order.
			Database.Execute(sql,Admin_Password,Admin_ID);
		}
		public static void delete(string Admin_ID)
		{
			string sql="delete from Admin_Info where Admin_ID="+Admin_ID;
			Database.Execute(sql);
		}
	}
}
