/*
 * Wraps the product stored procedures. ProductOperate reads, inserts, updates or deletes one
 * product through a ProductInfo passed by reference. The remaining methods set flags, a sort
 * value, a recommendation period or the visit count, or return product lists by type. Write
 * methods report success only when exactly one row is affected. ReaderRecordByType hands an open
 * SqlDataReader to the caller, who must close it, while the other reads close their reader or
 * return DataSets.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace GarlaRel.WebCommon.ProductClass
{
	/// <summary>
	/// 产品
	/// </summary>
	public class Product:Base
	{
		public Product()
		{}

		#region  数据库操作方法
		/// <summary>
		/// 产品数据库操作
		/// </summary>
		/// <param name="productInfo"></param>
		/// <param name="method"></param>
		/// <param name="errorInfo"></param>
		public void ProductOperate(ref ProductInfo productInfo,ExecuteMethod method,out string errorInfo)
		{
			errorInfo="";
			switch(method)
			{
				case ExecuteMethod.Reader:
					if (productInfo.ID<=0)
						errorInfo="产品ID没有赋值";
					else
					{
						SqlDataReader r=SqlHelper.ExecuteReader(ConnectionString,"Product_reader_byId",productInfo.ID);
						try
						{
						// TypeName comes from pt_title, so the read procedure returns the type's
						// title with the product. Text columns turn DBNull into an empty string,
						// while DBNull in a date or number column makes Convert throw, after which
						// finally still closes the reader.
						if (r.Read())
						{
							productInfo.Name=r["p_name"].ToString();
							productInfo.Description=r["p_description"].ToString();
							productInfo.OtherInfo=r["p_otherinfo"].ToString();
							productInfo.Type=Convert.ToInt32(r["p_type"]);
							productInfo.TypeName=r["pt_title"].ToString();
							productInfo.UserName=r["u_name"].ToString();
							productInfo.Photo=r["p_photo"].ToString();	
							productInfo.ScanlePhoto=r["p_scanlephoto"].ToString();
							productInfo.AddDate=Convert.ToDateTime(r["p_adddate"]);
							productInfo.Visit=Convert.ToInt32(r["p_visit"]);
							productInfo.Recommand=Convert.ToByte(r["p_recomm"]);
							productInfo.Auditing=Convert.ToByte(r["p_auditing"]);
						}
						}
						finally
						{
						r.Close();
						}
					}
					break;
				case ExecuteMethod.Insert:
					// Insert sends nine values, and Update sends the ID followed by the same nine
					// in the same order. SqlHelper assigns them to procedure parameters by
					// position.
					if (SqlHelper.ExecuteNonQuery(ConnectionString,"Product_insert",
						productInfo.Name,productInfo.Description,productInfo.OtherInfo,productInfo.Type,productInfo.UserID,productInfo.Photo,productInfo.ScanlePhoto,productInfo.Recommand,productInfo.Auditing)==1)
						errorInfo="添加成功!";
					break;
				case ExecuteMethod.Update:
					if (productInfo.ID<=0)
						errorInfo="产品ID没有赋值";
					else
					{
						if (SqlHelper.ExecuteNonQuery(ConnectionString,"Product_update",productInfo.ID,
											productInfo.Name,productInfo.Description,productInfo.OtherInfo,productInfo.Type,productInfo.UserID,productInfo.Photo,productInfo.ScanlePhoto,productInfo.Recommand,productInfo.Auditing)==1)
							errorInfo="修改成功!";
					}
					break;
				case ExecuteMethod.Delete:
					if (productInfo.ID<=0)
						errorInfo="产品ID没有赋值";
					else
					{
						if (SqlHelper.ExecuteNonQuery(ConnectionString,"Product_delete",productInfo.ID)==1)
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
		/// <param name="productId"></param>
		/// <param name="IsRecommand"></param>
		/// <returns></returns>
		public bool UpdateRecommand(int productId,bool IsRecommand)
		{
			if (productId<=0)
				return false;
			else
			{
				if (SqlHelper.ExecuteNonQuery(ConnectionString,"product_IsRecommand",productId,IsRecommand?1:0)==1)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// 修改审核状态
		/// </summary>
		/// <param name="productId"></param>
		/// <param name="IsAuditing"></param>
		/// <returns></returns>
		public bool UpdateAuditing(int productId,bool IsAuditing)
		{
			if (productId<=0)
				return false;
			else
			{
				if (SqlHelper.ExecuteNonQuery(ConnectionString,"product_IsAuditing",productId,IsAuditing?1:0)==1)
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
		public DataTable GetProduct_TopN(int type,ProductListType listType,int N)
		{
			// listType is compared with literal 0, which C# allows for any enum, and the enum
			// itself is passed to SqlHelper. type is passed as a plain int without any check.
			if (listType==0 || N<=0)
				return null;
			else
			{
				return SqlHelper.ExecuteDataset(ConnectionString,"Product_Reader_topN",type,listType,N).Tables[0];
			}
		}

        /// <summary>
        /// 根据类别从右到左。从上往下查找指定数量的记录
        /// </summary>
        /// <param name="type"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public DataSet GetProduct_TopN(int type,int n)
        {
            // This overload returns the whole DataSet, so callers pick the tables themselves. It
            // returns null for an n of 0 or less.
            if (n <= 0)
                return null;
            else
            {
                return SqlHelper.ExecuteDataset(ConnectionString, "Product_Reader_topN_order", type,n);
            }
        }

		/// <summary>
		/// 修改推荐有效期
		/// </summary>
		/// <param name="productId"></param>
		/// <param name="days"></param>
		/// <returns></returns>
		public bool SetEndDate(int productId,int days)
		{
			if (productId<=0)
				return false;
			else
			{
				// Non-positive IDs return false without a database call; otherwise the result is
				// true only when one row changes.
				if (SqlHelper.ExecuteNonQuery(ConnectionString,"Product_setEndDate",productId,days)==1)				
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// 修改产品排序参数
		/// </summary>
		/// <param name="productId"></param>
		/// <param name="sort"></param>
		/// <returns></returns>
		public bool UpdateSort(int productId,int sort)
		{
			// There is no ID check here, so the procedure runs on every call. The result is true
			// only when exactly one row changed.
			if (SqlHelper.ExecuteNonQuery(ConnectionString,"Product_UpdateSort",productId,sort)==1)
				return true;
			else
				return false;
		}

		/// <summary>
		/// 修改浏览次数
		/// </summary>
		/// <param name="productId"></param>
		/// <returns></returns>
		public bool UpdateVisit(int productId)
		{
			if (productId<=0)
				return false;
			else
			{
				if (SqlHelper.ExecuteNonQuery(ConnectionString,"Product_UpdateVisit",productId)==1)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// 根据产品类别读取最新20条记录
		/// </summary>
		/// <param name="type">产品类型ID</param>
		/// <returns>返回一个包含产品信息的SqlDataReader对象</returns>
		public SqlDataReader ReaderRecordByType(int type)
		{
			// With a connection string, SqlHelper opens its own connection and ties it to the
			// reader, so closing the returned reader also closes that connection; the caller must
			// close it.
			return SqlHelper.ExecuteReader(ConnectionString,"Product_ReaderLastRecord_ByType",type);
		}

		#endregion
	}
}
