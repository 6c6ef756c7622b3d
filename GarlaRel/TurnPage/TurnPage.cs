/*
 * Pages a table for an admin list: the constructor only stores the settings, and each SetTurnPage
 * call counts the rows matching the filter, clamps the requested page, reads just that page into
 * the DataGrid and writes the counts and page links into a Label. Navigation and Link build the
 * ?PageNo=n anchors, and leave as plain text any that would point at the current page or past
 * either end.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace GarlaRel.TurnPage
{
	/// <summary>
	/// 后台列表分页类:按页读出一页记录绑定到DataGrid,并在Label中显示页码导航
	/// </summary>
	public class TurnPage
	{
		//导航样式
		public enum ListType { Normal, List, DataGrid }
		//数据库类型(三个名字都指Microsoft SQL Server,读写都经System.Data.SqlClient)
		public enum DBType { SQLServer, MSSQL, MsSqlServer }
		//排序方式
		public enum orderMethod { asc, desc }

		private int pageSize;
		private ListType listType;
		private DataGrid grid;
		private string connectionString;
		private string tableName;
		private string fields;
		private string where;
		private orderMethod order;
		private string orderField;
		private string keyField;

		public TurnPage(int pageSize,ListType listType,DataGrid grid,DBType dbType,string connectionString,
			string tableName,string fields,string where,string orderField,string keyField)
			:this(pageSize,listType,grid,dbType,connectionString,tableName,fields,where,orderMethod.asc,orderField,keyField)
		{
		}

		public TurnPage(int pageSize,ListType listType,DataGrid grid,DBType dbType,string connectionString,
			string tableName,string fields,string where,orderMethod order,string orderField,string keyField)
		{
			// Raised to 1 so the page arithmetic in SetTurnPage never divides by zero.
			this.pageSize=pageSize<1?1:pageSize;
			this.listType=listType;
			this.grid=grid;
			this.connectionString=connectionString;
			this.tableName=tableName;
			this.fields=fields;
			this.where=where;
			this.order=order;
			this.orderField=orderField;
			this.keyField=keyField;
		}

		//读出第pageNo页记录,绑定DataGrid,并在lblPage中写出记录数、页数和导航
		public void SetTurnPage(string pageNo,Label lblPage)
		{
			SqlConnection conn=new SqlConnection(connectionString);
			SqlCommand cmd=new SqlCommand("select count(*) from "+tableName+" where "+where,conn);
			conn.Open();
			long recordCount;
			try
			{
				recordCount=Convert.ToInt64(cmd.ExecuteScalar());
			}
			finally
			{
				conn.Close();
			}
			// Rounds up: 21 rows at 10 a page give (21+9)/10 = 3 pages, while no rows give 0,
			// which is made 1 so page 1 always exists.
			long pageCount=(recordCount+pageSize-1)/pageSize;
			if(pageCount<1) pageCount=1;
			long page=1;
			// A non-numeric pageNo falls back to page 1.
			try
			{
				page=Convert.ToInt64(pageNo);
			}
			catch
			{
				page=1;
			}
			// Clamped into 1..pageCount, so asking for page 9 of 3 shows page 3.
			if(page<1) page=1;
			if(page>pageCount) page=pageCount;

			string orderBy=" order by "+orderField+" "+order.ToString();
			// Skips the first (page-1)*pageSize keys in the same order and keeps the next pageSize
			// rows: page 3 at 10 a page excludes the top 20 keys and takes the top 10 of the rest.
			string sql="select top "+pageSize+" "+fields+" from "+tableName+" where ("+where+") and ("+keyField
				+" not in (select top "+(page-1)*pageSize+" "+keyField+" from "+tableName+" where "+where+orderBy+"))"+orderBy;
			SqlDataAdapter da=new SqlDataAdapter(sql,conn);
			DataTable dt=new DataTable();
			da.Fill(dt);
			grid.DataKeyField=keyField;
			grid.DataSource=dt;
			grid.DataBind();

			lblPage.Text="共"+recordCount+"条记录 第"+page+"/"+pageCount+"页 "+Navigation(page,pageCount);
		}

		//页码导航:Normal为首页/上一页/下一页/尾页,List和DataGrid为页码列表
		private string Navigation(long page,long pageCount)
		{
			string s="";
			if(listType==ListType.Normal)
			{
				s+=Link(1,"首页",page!=1)+" "+Link(page-1,"上一页",page>1)+" ";
				s+=Link(page+1,"下一页",page<pageCount)+" "+Link(pageCount,"尾页",page!=pageCount);
			}
			else
			{
				for(long i=1;i<=pageCount;i++)
					s+=Link(i,listType==ListType.List?"["+i+"]":i.ToString(),i!=page)+" ";
			}
			return s;
		}

		private string Link(long page,string text,bool enabled)
		{
			if(!enabled) return text;
			return "<a href='?PageNo="+page+"'>"+text+"</a>";
		}
	}
}
