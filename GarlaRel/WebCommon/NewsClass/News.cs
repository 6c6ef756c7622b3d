/*
 * Wraps the news stored procedures. NewsOperate dispatches on ExecuteMethod over a NewsInfo passed
 * by reference. The other methods set the recommend and audit flags, set a recommendation period,
 * increase the visit count or list the newest items of a type. Each call runs one stored procedure
 * through SqlHelper and reports success as a message or as a bool that is true only for exactly
 * one affected row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace GarlaRel.WebCommon.NewsClass
{
	/// <summary>
	/// 新闻信息
	/// </summary>
	public class News:Base
	{
		public News()
		{}

		#region  数据库操作方法
		/// <summary>
		/// 新闻数据库操作
		/// </summary>
		/// <param name="newsInfo"></param>
		/// <param name="method"></param>
		/// <param name="errorInfo"></param>
		public void NewsOperate(ref NewsInfo newsInfo,ExecuteMethod method,out string errorInfo)
		{
			errorInfo="";
			switch(method)
			{
				case ExecuteMethod.Reader:
					if (newsInfo.ID<=0)
						errorInfo="新闻ID没有赋值";
					else
					{
						SqlDataReader r=SqlHelper.ExecuteReader(ConnectionString,"News_reader_byId",newsInfo.ID);
						try
						{
						// u_name fills UserName, while inserts and updates send UserID instead.
						// Text columns use ToString, so a DBNull photo becomes an empty string
						// rather than throwing; DBNull in a date or number column makes Convert
						// throw, and finally still closes the reader.
						if (r.Read())
						{
							newsInfo.Title=r["n_title"].ToString();
							newsInfo.Content=r["n_content"].ToString();
							newsInfo.Photo=r["n_photo"].ToString();
							newsInfo.AddDate=Convert.ToDateTime(r["n_adddate"]);
							newsInfo.Type=Convert.ToInt32(r["n_type"]);
							newsInfo.UserName=r["u_name"].ToString();
							newsInfo.Visit=Convert.ToInt32(r["n_visit"]);
							newsInfo.Recommand=Convert.ToByte(r["n_recomm"]);
							newsInfo.Auditing=Convert.ToByte(r["n_auditing"]);
						}
						}
						finally
						{
						r.Close();
						}
					}
					break;
				case ExecuteMethod.Insert:
					// Unlike the job insert, this sends the recommend and audit flags taken from
					// newsInfo, so the caller decides them. No ID is sent.
					if (SqlHelper.ExecuteNonQuery(ConnectionString,"News_insert",
						newsInfo.Title,newsInfo.Content,newsInfo.Photo,newsInfo.Type,newsInfo.UserID,newsInfo.Recommand,newsInfo.Auditing)==1)
						errorInfo="添加成功!";
					break;
				case ExecuteMethod.Update:
					if (newsInfo.ID<=0)
						errorInfo="新闻ID没有赋值";
					else
					{
						if (SqlHelper.ExecuteNonQuery(ConnectionString,"News_update",newsInfo.ID,
							newsInfo.Title,newsInfo.Content,newsInfo.Photo,newsInfo.Type,newsInfo.UserID,newsInfo.Recommand,newsInfo.Auditing)==1)
							errorInfo="修改成功!";
					}
					break;
				case ExecuteMethod.Delete:
					if (newsInfo.ID<=0)
						errorInfo="新闻ID没有赋值";
					else
					{
						if (SqlHelper.ExecuteNonQuery(ConnectionString,"News_delete",newsInfo.ID)==1)
							errorInfo="删除成功!";
					}
					break;
				default:
					errorInfo="请检查ExecuteMethod的值!";
					break;
			}			
		}

		/// <summary>
		/// 修改推荐属性
		/// </summary>
		/// <param name="newsId"></param>
		/// <param name="IsRecommand"></param>
		/// <returns></returns>
		public bool UpdateRecommand(int newsId,bool IsRecommand)
		{
			if (newsId<=0)
				return false;
			else
			{
				if (SqlHelper.ExecuteNonQuery(ConnectionString,"News_IsRecommand",newsId,IsRecommand?1:0)==1)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// 修改审核状态
		/// </summary>
		/// <param name="newsId"></param>
		/// <param name="IsAuditing"></param>
		/// <returns></returns>
		public bool UpdateAuditing(int newsId,bool IsAuditing)
		{
			if (newsId<=0)
				return false;
			else
			{
				if (SqlHelper.ExecuteNonQuery(ConnectionString,"News_IsAuditing",newsId,IsAuditing?1:0)==1)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// 得到指定类型的最新添加数据数据集
		/// </summary>
		/// <param name="type"></param>
		/// <param name="listType"></param>
		/// <returns></returns>
		public DataTable GetNews_TopN(NewsType type,NewsListType listType,int N)
		{
			// Casting each enum to int rejects the zero member of either enum as well as a
			// non-positive N. For example, a type whose value is 0 returns null before any
			// database call.
			if (Convert.ToInt32(type)==0 || Convert.ToInt32(listType)==0 || N<=0)
				return null;
			else
			{
				return SqlHelper.ExecuteDataset(ConnectionString,"News_Reader_topN",Convert.ToInt32(type),Convert.ToInt32(listType),N).Tables[0];
			}
		}

		/// <summary>
		/// 修改推荐有效期
		/// </summary>
		/// <param name="newsId"></param>
		/// <param name="days"></param>
		/// <returns></returns>
		public bool SetEndDate(int newsId,int days)
		{			
			// The ID is passed to the procedure without a check and days is passed as given. The
			// result is true only when one row changed.
			if (SqlHelper.ExecuteNonQuery(ConnectionString,"News_setEndDate",newsId,days)==1)				
				return true;
			else
				return false;
		}

		/// <summary>
		/// 增加浏览次数
		/// </summary>
		/// <param name="newstId"></param>
		/// <returns></returns>
		public bool UpdateVisit(int newstId)
		{
			if (newstId<=0)
				return false;
			else
			{
				// Non-positive IDs return false without a database call; otherwise the result is
				// true only when exactly one row is updated.
				if (SqlHelper.ExecuteNonQuery(ConnectionString,"news_UpdateVisit",newstId)==1)
					return true;
				else
					return false;
			}
		}

		
		#endregion
	}
}
