/*
 * Holds a product category as a value type and wraps the category stored procedures.
 * ProductTypeInfo is a struct, so ProductOperate takes it by reference to fill in TypeName and
 * TypeParentName on a read, while writes send the parent ID and the name. The two
 * GetProductTypeInfo overloads turn an object parent ID into an int before calling the same
 * procedure, passing 0 or the caller's N as the second value.
 */
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace GarlaRel.WebCommon.ProductClass
{
	/// <summary>
	/// 产品类别
	/// </summary>
	public struct ProductTypeInfo
	{
		private string typeName;
		private string typeParentName;
		private int typeParentId;
		private int typeId;
		
		public int TypeID
		{
			get 
			{
				return typeId;
			}
			set
			{
				typeId=value;
			}			
		}

		public int TypeParentID
		{
			get
			{
				return typeParentId;
			}
			set
			{
				typeParentId=value;
			}
		}

		public string TypeParentName
		{
			get 
			{
				return typeParentName;
			}
			set
			{
				typeParentName=value;
			}
		}

		public string TypeName
		{
			get 
			{
				return typeName;
			}
			set
			{
				typeName=value;
			}			
		}
	}
	
	/// <summary>
	/// 产品类别类
	/// </summary>
	public class ProductType:Base
	{
		public ProductType()
		{}

		#region  数据库操作方法
		/// <summary>
		/// 产品类别数据库操作
		/// </summary>
		/// <param name="productTypeInfo"></param>
		/// <param name="method"></param>
		/// <param name="errorInfo"></param>
		public void ProductOperate(ref ProductTypeInfo productTypeInfo,ExecuteMethod method,out string errorInfo)
		{
			errorInfo="";
			switch(method)
			{
				case ExecuteMethod.Reader:
					if (productTypeInfo.TypeID<=0)
						errorInfo="产品类别ID没有赋值";
					else
					{
						// Only TypeName and TypeParentName are filled in; TypeParentID is left as
						// it was.
						SqlDataReader r=SqlHelper.ExecuteReader(ConnectionString,"ProductType_reader_byId",productTypeInfo.TypeID);
						if (r.Read())
						{
							productTypeInfo.TypeName=r["pt_title"].ToString();
							productTypeInfo.TypeParentName=r["pt_parent_title"].ToString();
						}
						r.Close();
					}
					break;
				case ExecuteMethod.Insert:
					// Insert sends TypeParentID and TypeName in that order, and Update puts TypeID
					// in front of them.
					if (SqlHelper.ExecuteNonQuery(ConnectionString,"ProductType_insert",
						productTypeInfo.TypeParentID,productTypeInfo.TypeName)==1)
						errorInfo="添加成功!";
					break;
				case ExecuteMethod.Update:
					if (productTypeInfo.TypeID<=0)
						errorInfo="产品类别ID没有赋值";
					else
					{
						if (SqlHelper.ExecuteNonQuery(ConnectionString,"ProductType_update",productTypeInfo.TypeID,
							productTypeInfo.TypeParentID,productTypeInfo.TypeName)==1)
							errorInfo="修改成功!";
					}
					break;
				case ExecuteMethod.Delete:
					if (productTypeInfo.TypeID<=0)
						errorInfo="产品类别ID没有赋值";
					else
					{
						if (SqlHelper.ExecuteNonQuery(ConnectionString,"ProductType_delete",productTypeInfo.TypeID)==1)
							errorInfo="删除成功!";
					}
					break;
				default:
					errorInfo="请检查ExecuteMethod的值!";
					break;
			}			
		}

		/// <summary>
		/// 得到产品类别树列表
		/// </summary>
		/// <param name="parentID"></param>
		public DataTable GetProductTypeInfo(object parentID)
		{            
            // -1 stands for a null parent ID and is still passed to the procedure, whereas -2
            // marks a failed conversion and is rejected below.
            int paID = -1;
			if (parentID!=null)
			{
				try
				{
					// Unboxing needs a boxed int exactly: a string such as "5" or a boxed long
					// throws InvalidCastException, which the catch turns into -2.
					paID= (int)parentID;
				}
				catch
				{
					paID=-2;
				}
			}
			// Any value of -2 or less, whether passed in or set by the catch, returns null without
			// a database call. For example, parentID 3 queries with paID 3 and a second value of
			// 0.
			if (paID<=-2)
				return null;
			else
			{
				
				return SqlHelper.ExecuteDataset(ConnectionString,"ProductType_reader_by_parentId",paID,0).Tables[0];
			}
		}

		/// <summary>
		/// 得到产品类别树列表
		/// </summary>
		/// <param name="parentID"></param>
		/// <param name="N"></param>
		public DataTable GetProductTypeInfo(object parentID, int N)
		{
			int paID=-1;
			if (parentID!=null)
			{
				try
				{
					paID= (int)parentID;
				}
				catch
				{
					paID=-2;
				}
			}
			if (paID<=-2)
				return null;
			else
			{
								
				// Uses the same conversion as the overload above, but forwards N instead of 0 as
				// the second procedure value.
				return SqlHelper.ExecuteDataset(ConnectionString,"ProductType_reader_by_parentId",paID,N).Tables[0];
			}
		}

		#endregion
	}
}
