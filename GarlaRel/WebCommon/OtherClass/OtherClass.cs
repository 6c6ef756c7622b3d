using System.Data.SqlClient;
using System.Web;
using Microsoft.ApplicationBlocks.Data;
namespace GarlaRel.WebCommon.OtherClass
{
	#region 其他配置类型
	/// <summary>
	/// 其他配置类型
	/// </summary>
	public enum OtherType
	{
		/// <summary>
		/// 版权
		/// </summary>
		CopyRight = 1,
		/// <summary>
		/// 友情链接
		/// </summary>
		FriendLink = 2,
		/// <summary>
		/// 广告设置
		/// </summary>
		Advertisement = 3,
		/// <summary>
		/// 名片设置
		/// </summary>
		CarCard = 4,
		/// <summary>
		/// 关于本站
		/// </summary>
		About = 5,
		/// <summary>
		/// 商行文化
		/// </summary>
		Culture = 6,
		/// <summary>
		/// 管理方法
		/// </summary>
		ManageMethod = 7,
		/// <summary>
		/// 首页友情链接
		/// </summary>
		ExtendA = 8,
		/// <summary>
		/// 左列引用地址
		/// </summary>
		ExtendB = 9,
		/// <summary>
		/// 企业宣传片
		/// </summary>
		ExtendC = 10
	}
	#endregion
}
