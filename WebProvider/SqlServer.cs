using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
namespace WebProvider
{
	public class SqlServer
	{
		//Database connection string
		public static string ConnectionString =System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];
		public SqlServer()
		{
		}
		//Create an connection
		public static SqlConnection GetConn()
		{
			return new SqlConnection(ConnectionString);
		}
		//Execute SQL statements and return no data
		public static void Execute(string SqlString)
		{
			SqlConnection conn = GetConn();		
			SqlCommand cmd = conn.CreateCommand();		
			cmd.CommandText = SqlString;
			conn.Open();
			try
			{
				cmd.ExecuteNonQuery();
			}
			finally
			{
				conn.Close();		
			}
		}

		//Execute SQL statements and return a data
		public static string ExecuteOne(string SqlString)
		{
			SqlConnection conn = GetConn();		
			SqlCommand cmd = conn.CreateCommand();		
			cmd.CommandText = SqlString;
			conn.Open();
			try
			{
				// Convert.ToString turns a null or DBNull result into an empty string. The return
				// inside try still runs the finally close.
				return Convert.ToString(cmd.ExecuteScalar());		
			}
			finally
			{
				conn.Close();	
			}
		}

		//Execute SQL and return a data set
		public static DataSet ExecuteDataSet(string SqlString)
		{
			SqlConnection conn = GetConn();		
			SqlDataAdapter da = new SqlDataAdapter(SqlString, conn);		
			DataSet ds = new DataSet();
			// The adapter gets a closed connection, so Fill opens it and closes it again itself.
			da.Fill(ds);
			return ds;
			
		}
	}
}
