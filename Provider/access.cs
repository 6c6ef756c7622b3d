/*
 * Runs SQL against an OLE DB source through one connection object held for the life of the
 * instance. Each of the three methods builds a command, binds the values through the shared
 * AddValues helper, and opens the connection only for the call, closing it in a finally block.
 */
using System;
using Microsoft.VisualBasic;
using System.Data;


namespace Provider
{
	//MICROSOFT OLE DB PROVIDER FOR ACCESS连接
	public class AccessDB: Database
	{
		/// <summary>
		/// Built once in the constructor and reused by every call, so two calls on the same
		/// instance must not overlap: Open on a connection that is already open throws.
		/// </summary>
		private System.Data.OleDb.OleDbConnection conn;
		
		public AccessDB(string ConnectionString)
		{
			
			_ConStr = ConnectionString;
			conn = new System.Data.OleDb.OleDbConnection(ConnectionString);
		}
		
		//执行SQL语句
		public override void Execute(string SqlString, params object[] Values)
		{
			System.Data.OleDb.OleDbCommand tmpCmd = new System.Data.OleDb.OleDbCommand(SqlString);
			tmpCmd.Connection = conn;
			// OLE DB binds parameters by position, so Values must follow the order of the
			// placeholders in SqlString.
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
			System.Data.OleDb.OleDbCommand tmpCmd = new System.Data.OleDb.OleDbCommand(SqlString);
			tmpCmd.Connection = conn;
			AddValues(tmpCmd, Values);
			
			System.Data.OleDb.OleDbDataAdapter MyAdapter = new System.Data.OleDb.OleDbDataAdapter(tmpCmd);
			System.Data.DataTable MyTable = new System.Data.DataTable();
			// The adapter's command uses this same connection, so Fill runs on the connection
			// opened here rather than opening one of its own.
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
			System.Data.OleDb.OleDbCommand tmpCmd = new System.Data.OleDb.OleDbCommand(SqlString);
			tmpCmd.Connection = conn;
			AddValues(tmpCmd, Values);
			conn.Open();
			try
			{
				// Yields the first column of the first row, or null when the query returns no
				// rows.
				tmpObj = tmpCmd.ExecuteScalar();
			}
			finally
			{
				conn.Close();
			}
			return tmpObj;
		}
	}
}
