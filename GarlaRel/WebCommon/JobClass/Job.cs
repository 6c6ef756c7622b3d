/*
 * Wraps the job-posting stored procedures. JobOperate dispatches on ExecuteMethod to read, insert,
 * update or delete one job through a JobInfo passed by reference, and smaller methods change the
 * audit flag or fetch the newest postings. Each call runs a stored procedure through SqlHelper
 * with the inherited connection string, and the class keeps no state between calls. Status comes
 * back as a message in errorInfo or as a bool, while database errors are not caught here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace GarlaRel.WebCommon.JobClass
{
	/// <summary>
	/// 职位
	/// </summary>
	public class Job:Base
	{
		public Job()
		{}

		#region  数据库操作方法
		/// <summary>
		/// 职位数据库操作
		/// </summary>
		/// <param name="jobInfo"></param>
		/// <param name="method"></param>
		/// <param name="errorInfo"></param>
		public void JobOperate(ref JobInfo jobInfo,ExecuteMethod method,out string errorInfo)
		{
			// errorInfo stays empty when a read succeeds, when no row matches, or when a write
			// affects a number of rows other than one. Only the ID checks, the default branch and
			// one-row writes set it.
			errorInfo="";
			switch(method)
			{
				case ExecuteMethod.Reader:
					if (jobInfo.ID<=0)
						errorInfo="职位ID没有赋值";
					else
					{
						// SqlHelper matches the trailing values to the procedure's parameters by
						// position, so their order must follow the procedure's declaration.
						SqlDataReader r=SqlHelper.ExecuteReader(ConnectionString,"Job_reader_byId",jobInfo.ID);
						try
						{
						// Only the first row is read; if none comes back, jobInfo keeps its
						// earlier values and errorInfo stays empty. The finally block closes the
						// reader even when a Convert call throws on a DBNull column.
						if (r.Read())
						{
							jobInfo.Title=r["j_title"].ToString();
							jobInfo.Sex=Convert.ToByte(r["j_sex"]);
							jobInfo.Age=Convert.ToInt32(r["j_age"]);							
							jobInfo.Number=Convert.ToInt32(r["j_num"]);
							jobInfo.Pay=Convert.ToSingle(r["j_pay"]);
							jobInfo.Demand=r["j_demand"].ToString();
							jobInfo.PubDate=Convert.ToDateTime(r["j_pubdate"]);						
							jobInfo.EndDate=Convert.ToDateTime(r["j_enddate"]);
							jobInfo.Description=r["j_description"].ToString();
							jobInfo.Remark=r["j_remark"].ToString();
							jobInfo.Auditing=Convert.ToByte(r["j_auditing"]);
						}
						}
						finally
						{
						r.Close();
						}
					}
					break;
				case ExecuteMethod.Insert:
					// Insert sends no ID, publication date or audit flag. The success message
					// appears only when exactly one row is reported affected.
					if (SqlHelper.ExecuteNonQuery(ConnectionString,"Job_insert",
						jobInfo.Title,jobInfo.Sex,jobInfo.Age,jobInfo.Number,
						jobInfo.Pay,jobInfo.Demand,jobInfo.EndDate,jobInfo.Description,jobInfo.Remark)==1)
						errorInfo="添加成功!";
					break;
				case ExecuteMethod.Update:
					if (jobInfo.ID<=0)
						errorInfo="职位ID没有赋值";
					else
					{
						if (SqlHelper.ExecuteNonQuery(ConnectionString,"Job_update",jobInfo.ID,
							jobInfo.Title,jobInfo.Sex,jobInfo.Age,jobInfo.Number,
							jobInfo.Pay,jobInfo.Demand,jobInfo.EndDate,jobInfo.Description,jobInfo.Remark)==1)
							errorInfo="修改成功!";
					}
					break;
				case ExecuteMethod.Delete:
					if (jobInfo.ID<=0)
						errorInfo="职位ID没有赋值";
					else
					{
						if (SqlHelper.ExecuteNonQuery(ConnectionString,"Job_delete",jobInfo.ID)==1)
							errorInfo="删除成功!";
					}
					break;
				default:
					errorInfo="请检查ExecuteMethod的值!";
					break;
			}			
		}

		/// <summary>
		/// 修改审核状态
		/// </summary>
		/// <param name="jobId"></param>
		/// <param name="IsAuditing"></param>
		/// <returns></returns>
		public bool UpdateAuditing(int jobId,bool IsAuditing)
		{
			if (jobId<=0)
				return false;
			else
			{
				// The bool is sent as 1 or 0. The result is true only when exactly one row
				// changed, so a call that touches no row returns false.
				if (SqlHelper.ExecuteNonQuery(ConnectionString,"Job_IsAuditing",jobId,IsAuditing?1:0)==1)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// 得到最新发布的N条职位信息
		/// </summary>
		/// <param name="N"></param>
		/// <returns></returns>
		public DataTable GetJobTopN(int N)
		{
			// Returns null rather than an empty table for a non-positive N, so callers must check
			// for null. Otherwise only the first result table is returned.
			if (N<=0)
				return null;
			else
			{
				return SqlHelper.ExecuteDataset(ConnectionString,"job_Reader_topN",N).Tables[0];
			}
		}

		#endregion
	}
}
