/*
 * Defines the user enums and the Users class, which reads and writes user records through named
 * stored procedures called with SqlHelper on ConnectionString. GetUserInfoById copies one result
 * row into a UserInfo passed by ref. The insert and update methods pass values in the order the
 * procedure expects and report success only when exactly one row is affected; otherwise they
 * return false with a message in errorInfo. Passwords go through EnPassword before they are stored
 * or compared. UpdateUserPwd takes the user id from the "login" cookie that UserSecurity.UserLogin
 * writes, so that login has to happen first.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using Microsoft.ApplicationBlocks.Data;
namespace GarlaRel.WebCommon.UserClass
{
	#region 枚举用户类型
	/// <summary>
	/// 用户类型
	/// </summary>
	public enum UserType
	{
		/// <summary>
		/// 个人
		/// </summary>
		Personal = 1,
		/// <summary>
		/// 公司
		/// </summary>
		Corporation = 2,
		/// <summary>
		/// VIP
		/// </summary>
		VIP = 3
	};
	#endregion
	#region 枚举用户级别
	/// <summary>
	/// 用户级别
	/// </summary>
	public enum UserLevel
	{
		/// <summary>
		/// 试用会员
		/// </summary>
		Firstly = 1,
		/// <summary>
		/// 专业会员
		/// </summary>
		Secondly = 2,
		/// <summary>
		/// 贵宾会员
		/// </summary>
		Thirdly = 3,
		/// <summary>
		/// 超级会员
		/// </summary>
		Fourthly = 4,
		/// <summary>
		/// 首席会员
		/// </summary>
		Fifthly = 5
	};
	#endregion
	#region 枚举用户角色
	/// <summary>
	/// 用户角色
	/// </summary>
	public enum UserRoles
	{
		/// <summary>
		/// 管理员
		/// </summary>
		Admin = 1,
		/// <summary>
		/// 维护者
		/// </summary>
		Manage = 2,
		/// <summary>
		/// 一般用户
		/// </summary>
		General = 3,
		/// <summary>
		/// 游客
		/// </summary>
		Geust = 4
	};
	#endregion
	#region 枚举用户性别
	/// <summary>
	/// 性别
	/// </summary>
	public enum UserSex
	{
		/// <summary>
		/// 男
		/// </summary>
		Male = 0,
		/// <summary>
		/// 女
		/// </summary>
		Female = 1
	};
	#endregion
	/// <summary>
	/// Every method makes one stored-procedure call. The bool-returning writes treat any
	/// affected-row count other than 1 as failure.
	/// </summary>
	public class Users : Base
	{
		#region 构造函数
		public Users()
		{
	   
		}
		#endregion
		#region 获得用户信息
		/// <summary>
		/// 获得用户信息
		/// </summary>
		/// <param name="userId">用户ID</param>
		/// <param name="userInfo">用户信息实体</param> 
		public void GetUserInfoById(int userId,ref UserInfo userInfo)
		{
			// The userId is the procedure's only parameter. The finally block closes the reader
			// even if one of the conversions below throws.
			SqlDataReader module = SqlHelper.ExecuteReader(ConnectionString,"Users_Reader_ById",userId);
			try
			{
			// Only the first row is read. If no row comes back, userInfo is left exactly as the
			// caller passed it, ID included.
			if(module.Read())
			{
				// ID comes from the argument, not from a column of the row.
				userInfo.ID = userId;
				if(module["u_loginname"] != null)
					userInfo.LoginName = module["u_loginname"].ToString();
				// This holds whatever the insert and update paths stored, and both of those pass
				// the password through EnPassword first.
				userInfo.Password = module["u_password"].ToString();
				if(module["u_question"] != null)
					userInfo.Question = module["u_question"].ToString();
				if(module["u_auswer"] != null)
					userInfo.Auswer = module["u_auswer"].ToString();
				if(module["u_name"] != null)
					userInfo.Name = module["u_name"].ToString();
				// Each column that is converted is checked for DBNull first, because
				// Convert.ToDateTime, ToByte and ToInt32 throw on DBNull.Value.
				if(module["u_birthday"] != DBNull.Value)
					userInfo.Birthday = Convert.ToDateTime(module["u_birthday"]);
				if(module["u_sex"] != DBNull.Value)
					userInfo.Sex = Convert.ToByte(module["u_sex"]);
				if(module["u_mail"] != null)
					userInfo.Mail = module["u_mail"].ToString();
				if(module["u_oicq"] != null)
					userInfo.Oicq = module["u_oicq"].ToString();
				if(module["u_telephone"] != null)
					userInfo.Telephone = module["u_telephone"].ToString();
				if(module["u_mobile"] != null)
					userInfo.Mobile = module["u_mobile"].ToString();
				if(module["u_address"] != null)
					userInfo.Address = module["u_address"].ToString();
				if(module["u_company"] != null)
					userInfo.Company = module["u_company"].ToString();
				if(module["u_url"] != null)
					userInfo.Url = module["u_url"].ToString();
				if(module["u_remark"] != null)
					userInfo.Remark = module["u_remark"].ToString();
				// Level, Type and Roles are kept as plain ints. Cast them to UserLevel, UserType
				// and UserRoles to read them, for example 1 for Admin in UserRoles.
				if(module["u_level"] != DBNull.Value)
					userInfo.Level = Convert.ToInt32(module["u_level"]);
				if(module["u_type"] != DBNull.Value)
					userInfo.Type = Convert.ToInt32(module["u_type"]);
				if(module["u_roles"] != DBNull.Value)
					userInfo.Roles = Convert.ToInt32(module["u_roles"]);
				if(module["u_regdate"] != DBNull.Value)
					userInfo.RegDate = Convert.ToDateTime(module["u_regdate"]);
				if(module["u_auditing"] != DBNull.Value)
					userInfo.Auditing = Convert.ToByte(module["u_auditing"]);
                if (module["u_picture"] != null)
                    userInfo.Picture = module["u_picture"].ToString();
			}
			}
			finally
			{
			module.Close();
			}
		}
		#endregion
		#region 添加用户基本信息
		/// <summary>
		/// 添加用户基本信息
		/// </summary>
		/// <param name="baseInfo">用户基本信息实体</param>
		/// <param name="errorInfo">错误信息</param>
		public bool InsertUserBaseInfo(ref UserBaseInfo baseInfo,out string errorInfo)
		{
			errorInfo = "";
			// The duplicate check is a separate query made before the insert. An existing name
			// returns false without touching the table.
			if(!LoginNameIsExist(baseInfo.LoginName))
			{
				// SqlHelper matches these values to the procedure's parameters by position, so
				// their order must match the procedure.
				if(SqlHelper.ExecuteNonQuery(ConnectionString,"users_insert_baseinfo",
					baseInfo.LoginName,
					EnPassword(baseInfo.Password),
					baseInfo.Question,
					baseInfo.Auswer,
					baseInfo.Mail,
					baseInfo.Name,
					baseInfo.Roles,
					baseInfo.Auditing) == 1)
					return true;
				else
				{
					errorInfo = "注册失败!";
					return false ;
				}
			}
			else
			{
				errorInfo = "用户名已存在!";
				return false ;  
			}

		}
		#endregion
		#region 登录名是否存在
		/// <summary>
		/// 登录名是否存在
		/// </summary>
		/// <param name="loginName">要验证的登录名</param>
		/// <returns>bool</returns>
		public bool LoginNameIsExist(string loginName)
		{
			// The scalar is unboxed straight to int, so the procedure must return an int. Any
			// value above 0 counts as existing.
			if((int)SqlHelper.ExecuteScalar(ConnectionString,"Users_LoginName_Exist",
				loginName)>0)
				return true;
			else
				return false;
		}
		#endregion
		#region 修改用户基本信息
		/// <summary>
		/// 修改用户基本信息
		/// </summary>
		/// <param name="baseInfo">用户基本信息实体</param> 
		/// <param name="errorInfo">错误信息</param> 
		public bool UpdateUserBaseInfo(ref UserBaseInfo baseInfo,out string errorInfo)
		{
			errorInfo = "";
			// The update is refused only when both identifiers are unset: ID 0 and an empty
			// LoginName. Either one alone is enough to go ahead.
			if(baseInfo.ID == 0 && baseInfo.LoginName == "")
			{
				errorInfo = "用户ID或用户登录名至少有一个要赋值!";
				return false ;   
			}
			else
			{
				// EnPassword is applied to the password again here, so the caller must pass the
				// plain password, not the stored value read by GetUserInfoById.
				if(SqlHelper.ExecuteNonQuery(ConnectionString,"Users_update_baseinfo",
					baseInfo.ID,
					baseInfo.LoginName,
					EnPassword(baseInfo.Password),
					baseInfo.Question,
					baseInfo.Auswer,
					baseInfo.Mail,
					baseInfo.Name,
					baseInfo.Roles,
					baseInfo.Auditing) == 1)
					return true;
				else
				{
					errorInfo = "更新失败!";
					return false ;
				}
			}
		}
		#endregion
		#region 修改用户其他信息
		/// <summary>
		/// 修改用户其他信息
		/// </summary>
		/// <param name="otherInfo">用户其他信息实体</param> 
		/// <param name="errorInfo">错误信息</param> 
		public bool UpdateUserOtherInfo(ref UserOtherInfo otherInfo,out string errorInfo)
		{
			errorInfo = "";
			if(otherInfo.ID == 0 && otherInfo.LoginName == "")
			{
				errorInfo = "用户ID或用户登录名至少有一个要赋值!";
				return false ;   
			}
			else
			{
				// Picture is the last positional value, so any reordering must match the
				// procedure's parameter order.
				if(SqlHelper.ExecuteNonQuery(ConnectionString,"Users_update_otherinfo",
					otherInfo.ID,
					otherInfo.LoginName,
					otherInfo.Name,
					otherInfo.Birthday,
					otherInfo.Sex,
					otherInfo.Oicq,
					otherInfo.Telephone,
					otherInfo.Mobile,
					otherInfo.Address,
					otherInfo.Company,
					otherInfo.Url,
					otherInfo.Remark,
					otherInfo.Type,
                    otherInfo.Picture) == 1)
					return true;
				else
				{
					errorInfo = "更新失败!";
					return false ;
				}
			}
		}
		#endregion
		#region 修改用户密码
		/// <summary>
		/// 修改用户密码
		/// </summary>
		/// <param name="userName">用户名</param> 
		/// <param name="userOldPwd">旧密码</param>  
		/// <param name="userNewPwd">新密码</param>  
		/// <param name="errorInfo">错误信息</param> 
		public bool UpdateUserPwd(string userName,string userOldPwd,string userNewPwd,out string errorInfo)
		{
			errorInfo = "";
			int userId = 0;
			// Without the "login" cookie or its "uid" value, the method fails before reaching the
			// database.
			if(HttpContext.Current.Request.Cookies["login"] != null && HttpContext.Current.Request.Cookies["login"]["uid"] != null)
			{
				// If the cookie value is not numeric, Convert.ToInt32 throws here.
				userId = Convert.ToInt32( HttpContext.Current.Request.Cookies["login"]["uid"]);
				// Both passwords are encoded so they compare against the stored form. A scalar
				// other than 1 is reported as a wrong old password.
				if((int)SqlHelper.ExecuteScalar(ConnectionString,"users_update_pwd",
					userId,
					userName,
					EnPassword(userOldPwd),
					EnPassword(userNewPwd)) == 1)
					return true;
				else
				{
					errorInfo = "旧密码错误！";
					return false ;
				}
			}
			else
			{
				errorInfo = "用户ID不存在！";
				return false ;            
			}
		}
		#endregion
		#region 修改用户权限
		/// <summary>
		/// 修改用户权限
		/// </summary>
		/// <param name="userId">用户ID</param>
		/// <param name="level">权限</param>
		/// <param name="errorInfo">错误信息</param>
		public bool UpdateUserLevel(int userId,UserLevel level,out string errorInfo)
		{
			errorInfo = "";
			// A userId of 0 is rejected before any database call. Other values, negative ones
			// included, are passed on.
			if(userId == 0)
			{
				errorInfo = "用户ID不能为0";
				return false ;   
			}
			else
			{
				if(SqlHelper.ExecuteNonQuery(ConnectionString,"users_update_level",
					userId,
					level) == 1)
					return true;
				else
				{
					errorInfo = "更新失败!";
					return false ;
				}
			}
		}
		#endregion
		#region 删除会员
		/// <summary>
		/// 删除会员
		/// </summary>
		/// <param name="userId">用户ID</param>
		/// <param name="errorInfo">错误信息</param>
		/// <returns>bool</returns>
		public bool DeleteUser(int userId,out string errorInfo)
		{
			errorInfo = "";
			if(userId == 0)
			{
				errorInfo = "用户ID不能为0";
				return false ;   
			}
			else
			{
				// The delete succeeds only if exactly one row was removed. An unknown id gives 0
				// rows and the failure message.
				if(SqlHelper.ExecuteNonQuery(ConnectionString,"users_delete",userId) == 1)
					return true;
				else
				{
					errorInfo = "删除失败!";
					return false ;
				}
			}
		}
		#endregion
		#region 是否要审核
		/// <summary>
		/// 更改用户设置
		/// </summary>
		/// <param name="userId">用户ID</param>
		/// <param name="IsAuditing">是否审核</param>
		public bool UpdateAuditing(int userId,bool IsAuditing)
		{
			// The bool is sent to the procedure as 1 or 0.
			if(SqlHelper.ExecuteNonQuery(ConnectionString,"Users_IsAuditing",userId,IsAuditing?1:0) == 1)
				return true;
			else
				return false;
		}
		#endregion
		#region 设置用户允许使用时间
		/// <summary>
		/// 设置用户允许使用时间
		/// </summary>
		/// <param name="userId">用户ID</param>
		/// <param name="days">天数</param>
		public bool SetEndDate(int userId,int days)
		{
			// days is passed to the procedure unchanged. The call succeeds only when one row is
			// affected.
			if(SqlHelper.ExecuteNonQuery(ConnectionString,"Users_setEndDate",userId,days) == 1)
				return true;
			else
				return false;
		}
		#endregion
	}
}
