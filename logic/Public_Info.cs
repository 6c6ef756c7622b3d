/*
 * Reads and writes the body of a named Public_Info row, with the name escaped by
 * Web_Public.SqlText and the body passed through Database.Replace before either is spliced into
 * SQL.
 */
using System;
using WebProvider;

namespace logic
{
	public class Public_Info
	{
		public Public_Info(){}
		//获取常用网页内容方法//
		public static string GetBody(string name)
		{
			string sql="select public_Body from Public_Info where public_Name='"+Web_Public.SqlText(name)+"'";
			return Database.ExecuteOne(sql);
		}
		//修改常用网页内容方法//
		public static void SetBody(string body,string name)
		{
			//替换单引号
			string s=Database.Replace(body);
			//修改语句
			string sql="update Public_Info set Public_Body='"+s+"' where Public_Name='"+Web_Public.SqlText(name)+"'";
			//写入数据
			Database.ExecuteOne(sql);
		}
	}
}
