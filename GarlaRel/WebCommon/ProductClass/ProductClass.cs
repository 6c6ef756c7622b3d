using System.Data.SqlClient;
using System.Web;
using Microsoft.ApplicationBlocks.Data;
namespace GarlaRel.WebCommon.ProductClass
{
	#region 产品列表类型
	/// <summary>
	/// 产品列表类型
	/// </summary>
	public enum ProductListType
	{
		/// <summary>
		/// 新产品
		/// </summary>
		New = 1,
		/// <summary>
		/// 热门产品
		/// </summary>
		Hot = 2,
		/// <summary>
		/// 推荐产品
		/// </summary>
		Recommand = 3,
		/// <summary>
		/// 今日新产品
		/// </summary>
		TodayNew = 4,
		/// <summary>
		/// 今日热点
		/// </summary>
		TodayHot = 5,
		/// <summary>
		/// 今日推荐
		/// </summary>
		TodayRecommand = 6
	};
	#endregion
}
