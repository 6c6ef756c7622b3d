/*
 * Manages role permissions, page access checks, modules and login. SetRoles stores a role's
 * selected module ids as one semicolon-terminated string. BindModule fills checkbox lists from the
 * module tables and, for roles other than Admin, ticks the ids parsed back from that string.
 * UserLogin writes the "login" cookie, whose encrypted "roles" ticket AuditingModule later
 * decrypts to look up access. AuditingLevel picks which URL path segment that lookup uses.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using Microsoft.ApplicationBlocks.Data;

namespace GarlaRel.WebCommon.UserClass
{
		#region 审核级别
		/// <summary>
		/// 审核级别
		/// </summary>
		public enum AuditingLevel
		{
			/// <summary>
			/// 页面级别
			/// </summary>
			Page = 0,
			/// <summary>
			/// 文件夹级别
			/// </summary>
			Folder = 1,
			/// <summary>
			/// 上级文件夹级别
			/// </summary>
			BackFolder = 2
		};
		#endregion
	/// <summary>
	/// Each method calls stored procedures through SqlHelper on ConnectionString. The roles and
	/// login methods also read or write the current request's cookies or web controls.
	/// </summary>
	public class UserSecurity:Base
	{
		#region 构造函数
		public UserSecurity()
		{
			   
		}
		#endregion
		#region 修改用户权限
		/// <summary>
		/// 修改用户权限
		/// </summary>
		/// <param name="userId">用户ID</param>
		/// <param name="roles">权限</param>
		/// <param name="errorInfo">错误信息</param>
		public bool UpdateUserRoles(int userId,UserRoles roles,out string errorInfo)
		{
			errorInfo = "";
			if(userId == 0)
			{
				errorInfo = "用户ID不能为0";
				return false ;   
			}
			else
			{
				// The call succeeds only when exactly one row is updated. A userId of 0 is caught
				// above.
				if(SqlHelper.ExecuteNonQuery(ConnectionString,"users_update_roles",
					userId,
					roles) == 1)
					return true;
				else
				{
					errorInfo = "更新失败!";
					return false ;
				}
			}
		}
		#endregion
		#region 设置模块
		/// <summary>
		/// 设置角色对应的设置模块
		/// </summary>
		/// <param name="roles">角色</param>
		/// <param name="cbModule">模块列表</param>
		public bool SetRoles(UserRoles roles,CheckBoxList cbModule)
		{
			// Selected values are joined with a trailing ";" each. For example, items 2 and 5
			// selected give "2;5;". With nothing selected, an empty string is still saved.
			System.Text.StringBuilder moduleValue = new System.Text.StringBuilder();
			foreach(ListItem li in cbModule.Items)
			{
				if(li.Selected)
				{
					moduleValue.Append(li.Value.ToString());
					moduleValue.Append(";");
				}
			}
			if(SqlHelper.ExecuteNonQuery(ConnectionString,"Users_setRoles",(int)roles,moduleValue.ToString()) == 1)
				return true;
			else
				return false;
		}
		/// <summary>
		/// 设置角色对应的设置模块
		/// </summary>
		/// <param name="roles">角色</param>
		/// <param name="dlParent">模块列表</param>
		public bool SetRoles(UserRoles roles,DataList dlParent)
		{
			// This overload collects from every data row's "cbChild" list. Header, footer and
			// separator items are skipped by the ItemType check.
			System.Text.StringBuilder moduleValue = new System.Text.StringBuilder();
			if(dlParent.Items.Count > 0)
			{
				for(int i=0;i<dlParent.Items.Count;i++)
				{
					if(dlParent.Items[i].ItemType == ListItemType.Item || dlParent.Items[i].ItemType == ListItemType.AlternatingItem)
					{
						// The "cbChild" id must match the template that BindModule(DataList)
						// fills.
						CheckBoxList cbChild = (CheckBoxList)dlParent.Items[i].FindControl("cbChild");
						foreach (ListItem li in cbChild.Items)
						{
							if(li.Selected)
							{
								moduleValue.Append(li.Value.ToString());
								moduleValue.Append(";");
							}
						}
					}
				}
			}
			if(SqlHelper.ExecuteNonQuery(ConnectionString,"Users_setRoles",(int)roles,moduleValue.ToString()) == 1)
				return true;
			else
				return false;
		}
		#endregion
		#region 权限验证
		/// <summary>
		/// 检测是否有权限打开该页
		/// </summary>
		/// <param name="url">请求页URL</param>
		/// <param name="level">审核级别</param>
		public bool AuditingModule(string url,AuditingLevel level)
		{
			int IsExists = 0;
			if(url.Length >= 7)
				url = url.Substring(7,url.Length-7);
			if(url.IndexOf("?") != -1)
				url = url.Substring(0,url.IndexOf("?"));
			string[] thisUrl = url.Split('/');
			string thisSql = "";
			// Continuing the example: Page picks "list.aspx", Folder picks "news" and BackFolder
			// picks "admin". Paths too short for the level leave thisSql empty.
			switch(level)
			{
				case AuditingLevel.Page:
					if(thisUrl.Length > 0)
						thisSql = thisUrl[thisUrl.Length-1];
					break;
				case AuditingLevel.Folder:
					if(thisUrl.Length >= 2)
						thisSql = thisUrl[thisUrl.Length-2];
					break;
				case AuditingLevel.BackFolder:
					if(thisUrl.Length >= 3)
						thisSql = thisUrl[thisUrl.Length-3];
					break;
			}
			// If no segment was chosen or there is no login cookie, IsExists stays 0 and the
			// result is false.
			if(thisSql != "" && HttpContext.Current.Request.Cookies["login"] != null)
			{
				// The role number is the UserData of the forms ticket that UserLogin encrypted
				// into the cookie.
				int roles = Convert.ToInt32( System.Web.Security.FormsAuthentication.Decrypt(HttpContext.Current.Request.Cookies["login"]["roles"]).UserData);
				// The segment is lowercased before lookup. Any positive count from the procedure
				// grants access.
				IsExists = (int)SqlHelper.ExecuteScalar(ConnectionString,"user_auditing",thisSql.ToLower(),roles);
			}
			return (IsExists > 0?true:false);
		}
		#endregion
		#region 绑定权限列表
		/// <summary>
		/// 绑定权限列表
		/// </summary>
		/// <param name="cbModule">模块列表</param>
		/// <param name="ur">角色</param>
		public void BindModule(CheckBoxList cbModule,UserRoles ur)
		{
			// The list is cleared and refilled with every module, using m_title as the text and
			// m_id as the value.
			SqlDataReader module = SqlHelper.ExecuteReader(ConnectionString,"user_module_reder");
			cbModule.Items.Clear();
			while(module.Read())
			{
				cbModule.Items.Add(new ListItem(module["m_title"].ToString(),module["m_id"].ToString()));
			}
			module.Close();
			// For Admin, no stored selection is applied, so every box is left unticked.
			if(ur != UserRoles.Admin)
			{
				try
				{
					module = SqlHelper.ExecuteReader(ConnectionString,"User_reader_moduleValue",(int)ur);
					string roleValue = "";
					if(module.Read())
						roleValue = module["r_moduleValue"].ToString();
					module.Close();
					if(roleValue.Length > 0 && roleValue.LastIndexOf(";")!=-1)
						roleValue.Substring(roleValue.LastIndexOf(";"),1);
					// A stored "2;5;" splits into "2", "5" and "", and the empty part is skipped
					// by the check below.
					string[] valueArr = roleValue.Split(';');
					int i = 1;
					if(valueArr.Length > 0)
					{
						foreach(ListItem li in cbModule.Items)
						{
							for(int j=0;j<valueArr.Length;j++)
							{
								// Values are compared as ints, so "05" matches "5". A non-numeric
								// part throws and lands in the catch.
								if(valueArr[j].ToString() != "" && Convert.ToInt32(valueArr[j]) == Convert.ToInt32(li.Value))
									li.Selected = true;
							}
							i++;
						}
					}
				}
				catch(Exception e)
				{
					// The exception text is written into the response and the method returns
					// normally.
					HttpContext.Current.Response.Write(e.ToString());
				}
			}
		}
		/// <summary>
		/// 绑定权限列表
		/// </summary>
		/// <param name="dlParent">模块列表</param>
		/// <param name="ur">角色</param>
		public void BindModule(DataList dlParent,UserRoles ur)
		{
			// The parents must be bound first so each item has its lblParent and cbChild controls
			// before the loop fills the children.
			dlParent.DataSource = SqlHelper.ExecuteDataset(ConnectionString,"user_module_reder_parent").Tables[0];
			dlParent.DataBind();
			SqlDataReader module;
			if(dlParent.Items.Count > 0)
			{
				for(int i=0;i<dlParent.Items.Count;i++)
				{
					if(dlParent.Items[i].ItemType == ListItemType.Item || dlParent.Items[i].ItemType == ListItemType.AlternatingItem)
					{
						CheckBoxList cbChild = (CheckBoxList)dlParent.Items[i].FindControl("cbChild");
						Label lblParent = (Label)dlParent.Items[i].FindControl("lblParent");
						// lblParent's ToolTip carries the parent module id and must be numeric.
						module = SqlHelper.ExecuteReader(ConnectionString,"user_module_reder_child",Convert.ToInt32(lblParent.ToolTip));
						cbChild.Items.Clear();
						while(module.Read())
						{
							cbChild.Items.Add(new ListItem(module["m_title"].ToString(),module["m_id"].ToString()));
						}
						module.Close();
					}
				}
			}
			if(ur != UserRoles.Admin)
			{
				try
				{
					// This applies the same preselection as the CheckBoxList overload, across each
					// item's cbChild.
					module = SqlHelper.ExecuteReader(ConnectionString,"User_reader_moduleValue",(int)ur);
					string roleValue = "";
					if(module.Read())
						roleValue = module["r_moduleValue"].ToString();
					module.Close();
					if(roleValue.Length > 0 && roleValue.LastIndexOf(";")!=-1)
						roleValue.Substring(roleValue.LastIndexOf(";"),1);
					string[] valueArr = roleValue.Split(';');
					if(valueArr.Length > 0 && dlParent.Items.Count > 0)
					{
						for(int i=0;i<dlParent.Items.Count;i++)
						{
							if(dlParent.Items[i].ItemType == ListItemType.Item || dlParent.Items[i].ItemType == ListItemType.AlternatingItem)
							{
								CheckBoxList cbChild = (CheckBoxList)dlParent.Items[i].FindControl("cbChild");
								foreach(ListItem li in cbChild.Items)
								{
									for(int j=0;j<valueArr.Length;j++)
									{
										if(valueArr[j].ToString() != "" && Convert.ToInt32(valueArr[j]) == Convert.ToInt32(li.Value))
											li.Selected = true;
									}
								}
							}
						}
					}
				}
				catch(Exception e)
				{
					HttpContext.Current.Response.Write(e.ToString());
				}
			}
		}
		#endregion
		#region 模块
		/// <summary>
		/// errorInfo carries both success and failure messages. It stays empty when a write
		/// affected a row count other than 1. Reader fills Title and Name into the module passed by
		/// ref.
		/// </summary>
		public void SetModule(ref Module module,ExecuteMethod method,out string errorInfo)
		{
			errorInfo = "";
			switch(method)
			{
				case ExecuteMethod.Reader:
					// Reader, Update and Delete require ID above 0. Insert needs only Title and
					// Name.
					if(module.ID <= 0)
						errorInfo = "模块ID没有赋值";
					else
					{
						SqlDataReader dr = SqlHelper.ExecuteReader(ConnectionString,"module_reader_byId",module.ID);
						if(dr.Read())
						{
							module.Title = dr["m_title"].ToString();
							module.Name = dr["m_name"].ToString();
						}
						dr.Close();
					}
					break;
				case ExecuteMethod.Insert:
					// The new ID is not read back into module.
					if(SqlHelper.ExecuteNonQuery(ConnectionString,"module_insert",module.Title,module.Name) == 1)
						errorInfo = "添加成功!";
					break;
				case ExecuteMethod.Update:
					if(module.ID <= 0)
						errorInfo = "模块ID没有赋值";
					else
					{
						if(SqlHelper.ExecuteNonQuery(ConnectionString,"module_update",module.ID,module.Title,module.Name) == 1)
							errorInfo = "修改成功!";
					}
					break;
				case ExecuteMethod.Delete:
					if(module.ID <= 0)
						errorInfo = "模块ID没有赋值";
					else
					{
						if(SqlHelper.ExecuteNonQuery(ConnectionString,"module_delete",module.ID) == 1)
							errorInfo = "删除成功!";
					}
					break;
				default:
					// This is reached only for int values cast to ExecuteMethod outside its four
					// members.
					errorInfo = "请检查ExecuteMethod的值!";
					break;

			}

		}
		#endregion
		#region 用户登录
		/// <summary>
		/// 用户登录
		/// </summary>
		/// <param name="loginName">登录名</param>
		/// <param name="password">密码</param>
		/// <returns>bool</returns>
		public bool UserLogin(string loginName,string password)
		{
			bool Islogin = false;
			// The password is encoded the same way as on insert. A returned row means the name and
			// password matched.
			SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectionString,"users_login",
				loginName,
				EnPassword(password));
			if(dataReader.Read())
			{
				// The cookie lasts seven days, the same span as the ticket's expiry below.
				HttpContext.Current.Response.Cookies["login"].Expires = DateTime.Now.Add(new System.TimeSpan(7,0,0,0,0));
				HttpContext.Current.Response.Cookies["login"]["uid"] = dataReader["u_id"].ToString();
				HttpContext.Current.Response.Cookies["login"]["loginname"] = loginName;
				HttpContext.Current.Response.Cookies["login"]["level"] = dataReader["u_level"].ToString();
				HttpContext.Current.Response.Cookies["login"]["type"] = dataReader["u_type"].ToString();
				// Only the role is put inside the encrypted ticket. uid, loginname, level and type
				// are written as plain cookie values.
				HttpContext.Current.Response.Cookies["login"]["roles"] = System.Web.Security.FormsAuthentication.Encrypt(new System.Web.Security.FormsAuthenticationTicket(1,loginName,DateTime.Now,DateTime.Now.AddDays(7),true,dataReader["u_roles"].ToString()));
				Islogin = true;
			}
			dataReader.Close();
			return Islogin;
		}
		#endregion
	}
}
