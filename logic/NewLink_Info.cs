/*
 * Records link requests in NewLink_Info. AddNewLink inserts a row built from seven values passed
 * through Database.Replace and reports success as a bool, and delete removes rows by link name.
 */
using System;
using WebProvider;

namespace logic
{
	public class NewLink_Info
	{
		public NewLink_Info()
		{

		}
		public static bool AddNewLink(string WebName,string ReadMe,string Url,string logo,
				string Password,string Email,string qq)
		{
			WebName =Database.Replace(WebName);
			ReadMe  =Database.Replace(ReadMe);
			Url		=Database.Replace(Url);
			logo	=Database.Replace(logo);
			Password=Database.Replace(Password);
			Email	=Database.Replace(Email);
			qq		=Database.Replace(qq);
			string sql="insert into NewLink_Info(NewLink_Text,"
				+"NewLink_ReadMe,NewLink_Logo,NewLink_Url,NewLink_Password,NewLink_Email,NewLink_QQ) values('"
				+WebName+"','"+ReadMe+"','"+logo+"','"+Url+"','"
				+Password+"','"+Email+"','"+qq+"')";              
			// Any exception during execution is caught and turned into false, so callers get no
			// error detail.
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
		public static void delete(string NewLink_Name)
		{
			// Removes every row with that NewLink_Text, not just one.
			string sql="delete from NewLink_Info where NewLink_Text=@p0";
			Database.Execute(sql,NewLink_Name);
		}
	}
}
