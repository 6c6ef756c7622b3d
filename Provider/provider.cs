/*
 * Gives callers one Database type with three ways to run parameterised SQL: run a statement, fill
 * a DataTable, or fetch a single value. SQL Server and Oracle versions follow the same steps. Each
 * keeps one connection built from the constructor string, binds values through the shared
 * AddValues helper, and opens the connection only for the call, closing it in a finally block even
 * when the call throws. CreateDB picks which subclass to build from a type string.
 */
using System;
using Microsoft.VisualBasic;
using System.Data;

//SqlServer连接


namespace Provider
{
	public class SqlServerDB: Database
	{
		/// <summary>
		/// Shared by every call on the instance, so calls must not overlap.
		/// </summary>
		private System.Data.SqlClient.SqlConnection conn;
		
		public SqlServerDB(string ConnectionString)
		{
			
			_ConStr = ConnectionString;
			conn = new System.Data.SqlClient.SqlConnection(ConnectionString);
		}
		
		//执行SQL语句
		public override void Execute(string SqlString, params object[] Values)
		{
			System.Data.SqlClient.SqlCommand tmpCmd = new System.Data.SqlClient.SqlCommand(SqlString);
			tmpCmd.Connection = conn;
			AddValues(tmpCmd, Values);
			conn.Open();
			try
			{
				tmpCmd.ExecuteNonQuery();
			}
			finally
			{
				conn.Close();
			}
		}
		//执行SQL语句得到数据表
		public override DataTable ExecuteDataTable(string SqlString, params object[] Values)
		{
			System.Data.SqlClient.SqlCommand tmpCmd = new System.Data.SqlClient.SqlCommand(SqlString);
			tmpCmd.Connection = conn;
			AddValues(tmpCmd, Values);
			
			System.Data.SqlClient.SqlDataAdapter MyAdapter = new System.Data.SqlClient.SqlDataAdapter(tmpCmd);
			System.Data.DataTable MyTable = new System.Data.DataTable();
			conn.Open();
			try
			{
				MyAdapter.Fill(MyTable);
			}
			finally
			{
				conn.Close();
			}
			return MyTable;
		}
		//执行SQL语句返回一个值
		public override object ExecuteOne(string SqlString, params object[] Values)
		{
			object tmpObj = null;
			System.Data.SqlClient.SqlCommand tmpCmd = new System.Data.SqlClient.SqlCommand(SqlString);
			tmpCmd.Connection = conn;
			AddValues(tmpCmd, Values);
			conn.Open();
			try
			{
				// Returns null when the query returns no rows.
				tmpObj = tmpCmd.ExecuteScalar();
			}
			finally
			{
				conn.Close();
			}
			return tmpObj;
		}
		
		
		
		
	}
	
	
	
//oracle 连接
	
	public class OracleDB: Database
	{
		private System.Data.OracleClient.OracleConnection conn;
		
		public OracleDB(string ConnectionString)
		{
			
			_ConStr = ConnectionString;
			conn = new System.Data.OracleClient.OracleConnection(ConnectionString);
		}
		
		//执行SQL语句
		public override void Execute(string SqlString, params object[] Values)
		{
			System.Data.OracleClient.OracleCommand tmpCmd = new System.Data.OracleClient.OracleCommand(SqlString);
			tmpCmd.Connection = conn;
			AddValues(tmpCmd, Values);
			conn.Open();
			try
			{
				tmpCmd.ExecuteNonQuery();
			}
			finally
			{
				conn.Close();
			}
		}
		//执行SQL语句得到数据表
		public override DataTable ExecuteDataTable(string SqlString, params object[] Values)
		{
			System.Data.OracleClient.OracleCommand tmpCmd = new System.Data.OracleClient.OracleCommand(SqlString);
			tmpCmd.Connection = conn;
			AddValues(tmpCmd, Values);
			
			System.Data.OracleClient.OracleDataAdapter MyAdapter = new System.Data.OracleClient.OracleDataAdapter(tmpCmd);
			System.Data.DataTable MyTable = new System.Data.DataTable();
			conn.Open();
			try
			{
				MyAdapter.Fill(MyTable);
			}
			finally
			{
				conn.Close();
			}
			return MyTable;
		}
		//执行SQL语句返回一个值
		public override object ExecuteOne(string SqlString, params object[] Values)
		{
			object tmpObj = null;
			System.Data.OracleClient.OracleCommand tmpCmd = new System.Data.OracleClient.OracleCommand(SqlString);
			tmpCmd.Connection = conn;
			AddValues(tmpCmd, Values);
			conn.Open();
			try
			{
				// Yields an Oracle-specific value type rather than a plain .NET value, so callers
				// receive what that provider returns.
				tmpObj = tmpCmd.ExecuteOracleScalar();
			}
			finally
			{
				conn.Close();
			}
			return tmpObj;
		}
		
		
		
		
	}
	public abstract class Database
	{
		/// <summary>
		/// Holds the connection string given to the subclass constructor or set through
		/// ConnectionString.
		/// </summary>
		protected string _ConStr;
		
		public abstract void Execute(string SqlString, params object[] Values);
		public abstract object ExecuteOne(string SqlString, params object[] Values);
		public abstract DataTable ExecuteDataTable(string SqlString, params object[] Values);
		
		//把参数值按@p0,@p1...加入命令
		protected static void AddValues(IDbCommand Cmd, object[] Values)
		{
			// Values cannot be null, since Length is read here. With no values the loop adds no
			// parameters. Passing (5, "x") adds @p0 = 5 and @p1 = "x".
			for (int i = 0; i < Values.Length; i++)
			{
				IDbDataParameter tmpParam = Cmd.CreateParameter();
				// The name comes from the value's index, so a placeholder in SqlString matches by
				// its number: @p1 gets Values[1].
				tmpParam.ParameterName = "@p" + i;
				tmpParam.Value = Values[i];
				Cmd.Parameters.Add(tmpParam);
			}
		}
		
		public Database()
		{
		}
		public object ConnectionString
		{
			get
			{
				return _ConStr;
			}
			set
			{
				// Converts the assigned object to a string through the Visual Basic runtime's
				// conversion before storing it.
				_ConStr = Microsoft.VisualBasic.CompilerServices.StringType.FromObject(value);
			}
		}
	}
	
	//创建用哪种数据库连接
	
	public class CreateDB
	{
		
		public CreateDB()
		{
		}
		
		public static Database Create(string ConnectionString, string TypeString)
		{
			
			Database returnDatabase = null;
			// The type string is lowercased first, so "SqlServer" matches "sqlserver". A null
			// TypeString throws here.
			switch (TypeString.ToLower())
			{
				
				case "access" : 
					returnDatabase = new AccessDB(ConnectionString);
					break;
				
				case "sqlserver" : 
					returnDatabase = new SqlServerDB(ConnectionString);
					break;
				
				case "oracle" : 
					returnDatabase = new OracleDB(ConnectionString);
					break;
			}
			
			// Any name other than the three cases gives null, so callers must check the result
			// before use.
			return returnDatabase;
		}
	}

}
