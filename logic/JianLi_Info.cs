/*
 * Manages Author_Info rows. ShowInfo renders all rows as an HTML table of label/value pairs
 * ordered by Author_order, and getInfo loads one row into the thread-static fields. insert, update
 * and delete change rows.
 */
using System;
using System.Data;
using WebProvider;

namespace logic
{
	public class JianLi_Info
	{
		[ThreadStatic] public static string Author_Text;
		[ThreadStatic] public static string Author_Body;
		[ThreadStatic] public static string Author_Order;
		public JianLi_Info()
		{
		
		}
		public static string ShowInfo()
		{
			string s="<TABLE id='Table2' cellSpacing='1' align='center' cellPadding='0' width='75%' border='1' borderColor='#99ccff' borderColorDark='#ffffff'>";
			string sql="select * From Author_Info order by Author_order asc";
			DataTable dt=Database.ExecuteDataTable(sql);
			foreach(DataRow row in dt.Rows)
			{ 
				// Each row becomes one table row: Author_Text and a colon in a right-aligned
				// 170-pixel cell, then Author_Body, both concatenated as stored.
				s+="<TR><TD align='right' width='170'>"+System.Convert.ToString(row["Author_Text"])+":</TD>";
				s+="<TD>"+System.Convert.ToString(row["Author_Body"])+"</TD></TR>";
			}
			s+="</table>";
			return s;
			
		}
		public static void insert(string name,string body,string order)
		{
			// The body loses its single quotes, while the name has each ' replaced by ‘, so
			// "O'Neil" is stored as "O‘Neil".
			body=body.Replace("'","");
			name=name.Replace("'","‘");
			string sql="insert into Author_Info(Author_Text,Author_Body,Author_order) values('"
				+name+"','"+body+"',@p0)";
			Database.Execute(sql,order);

		}
		public static void delete(string id)
		{
			string sql="delete from Author_Info where Author_ID="+id;
			Database.Execute(sql);
		}
		public static void update(string id,string name,string body,string order)
		{
			body=body.Replace("'","");
			name=name.Replace("'","‘");
			string sql="update Author_Info set Author_Text='"+name
				+"',Author_Body='"+body+"',Author_order=@p0 where Author_id=@p1";
			// @p0 is the order and @p1 the id.
			Database.Execute(sql,order,id);
		}
		public static void getInfo(string id)
		{
			Author_Text="";Author_Body="";Author_Order="";
			string sql="select * From Author_Info where Author_id=@p0";
			DataTable dt=Database.ExecuteDataTable(sql,id);
			// A missing id leaves all three fields as empty strings instead of throwing.
			DataRow row=dt.Rows.Count==0?null:dt.Rows[0];
			if(row!=null)
			{
				Author_Text=System.Convert.ToString(row["Author_Text"]);
				Author_Body=System.Convert.ToString(row["Author_Body"]);
				Author_Order=System.Convert.ToString(row["Author_Order"]);
			}
		}
	}
}
