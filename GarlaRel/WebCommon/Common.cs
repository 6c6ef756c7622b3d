using System.Data.SqlClient;
using System.Security.Cryptography;
namespace GarlaRel.WebCommon
{
	#region 执行方式
	/// <summary>
	/// 执行方式
	/// </summary>
	public enum ExecuteMethod
	{
		/// <summary>
		/// 添加
		/// </summary>
		Insert = 0,
		/// <summary>
		/// 更新
		/// </summary>
		Update = 1,
		/// <summary>
		/// 删除
		/// </summary>
		Delete = 2,
		/// <summary>
		/// 单条
		/// </summary>
		Reader = 3
	}
	#endregion	
}
