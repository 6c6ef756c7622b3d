/*
 * Handles miscellaneous content records through stored procedures. GetOtherInfo returns the first
 * table of records for an OtherType value. NewsOperate inserts, updates or deletes a record
 * described by an OtherInfo passed by reference. UpdateAuditing sets the audit flag. Each method
 * runs one stored procedure through SqlHelper with the inherited connection string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace GarlaRel.WebCommon.OtherClass
{
	/// <summary>
	/// 其它信息类
	/// </summary>
	public class Other:Base
	{
		public Other()
		{}


		/// <summary>
		/// 得到公司简介，或案例简介,或联系方式
		/// </summary>		
		public DataTable GetOtherInfo(OtherType type)
		{
			// The OtherType value is handed to SqlHelper as it is, and only the first result table
			// is returned.
			return SqlHelper.ExecuteDataset(ConnectionString,"other_reader",type).Tables[0];
		}

        public void NewsOperate(ref OtherInfo otherInfo, ExecuteMethod method, out string errorInfo)
        {
            errorInfo = "";
            switch (method)
            {
                case ExecuteMethod.Reader:
                    break;
                case ExecuteMethod.Insert:
                    // Insert sends only Title and Type, while Update also sends Auditing; no ID is
                    // passed on insert.
                    if (SqlHelper.ExecuteNonQuery(ConnectionString, "other_insert",
                        otherInfo.Title, otherInfo.Type) == 1)
                        errorInfo = "添加成功!";
                    break;
                case ExecuteMethod.Update:
                    if (otherInfo.ID <= 0)
                        errorInfo = "其它信息ID没有赋值";
                    else
                    {
                        // The parameter order ID, Title, Type, Auditing must match the procedure's
                        // declaration, because SqlHelper assigns the values by position.
                        if (SqlHelper.ExecuteNonQuery(ConnectionString, "other_update", otherInfo.ID,
                            otherInfo.Title, otherInfo.Type, otherInfo.Auditing) == 1)
                            errorInfo = "修改成功!";
                    }
                    break;
                case ExecuteMethod.Delete:
                    if (otherInfo.ID <= 0)
                        errorInfo = "其它信息ID没有赋值";
                    else
                    {
                        if (SqlHelper.ExecuteNonQuery(ConnectionString, "other_delete", otherInfo.ID) == 1)
                            errorInfo = "删除成功!";
                    }
                    break;
                default:
                    errorInfo = "请检查ExecuteMethod的值!";
                    break;
            }
        }


        /// <summary>
        /// 修改审核状态
        /// </summary>
        /// <param name="otherId"></param>
        /// <param name="IsAuditing"></param>
        /// <returns></returns>
        public bool UpdateAuditing(int otherId, bool IsAuditing)
        {
            if (otherId <= 0)
                return false;
            else
            {
                // The result is true only when exactly one row changed; the bool is sent to the
                // procedure as 1 or 0.
                if (SqlHelper.ExecuteNonQuery(ConnectionString, "Other_IsAuditing", otherId, IsAuditing ? 1 : 0) == 1)
                    return true;
                else
                    return false;
            }
        }
	}
}
