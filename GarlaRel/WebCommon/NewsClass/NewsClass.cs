using System.Data.SqlClient;
using System.Web;
using Microsoft.ApplicationBlocks.Data;
namespace GarlaRel.WebCommon.NewsClass
{
	#region 新闻类型
	/// <summary>
	/// 新闻类型
	/// </summary>
	public enum NewsType
	{
		/// <summary>
		/// 普通
		/// </summary>
		General = 1,
		/// <summary>
		/// 内部消息
		/// </summary>
		Inside,
		/// <summary>
		/// 企业内部消息
		/// </summary>
		Company,
		/// <summary>
		/// 会员快讯
		/// </summary>
		Affiche,
		/// <summary>
		/// 商行动态
		/// </summary>
		Active,
		/// <summary>
		/// 商情快讯
		/// </summary>
		Report,
		/// <summary>
		/// 政策法规
		/// </summary>
		Policy,
		/// <summary>
		/// 专家论坛
		/// </summary>
		Discourse,
		/// <summary>
		/// 会员知识库
		/// </summary>
		Knowledge,
		/// <summary>
		/// 商行活动
		/// </summary>
		CompanyActive,
		/// <summary>
		/// 活动资讯
		/// </summary>
		ActiveInfom,
		/// <summary>
		/// 期刊
		/// </summary>
		Magazine,
		/// <summary>
		/// 供求信息
		/// </summary>
		Learning,
		/// <summary>
		/// 行业分析
		/// </summary>
		Industry = 20,
		/// <summary>
		/// 市场行情
		/// </summary>
		Finance,
		/// <summary>
		/// 信息资讯
		/// </summary>
		Sports,
		/// <summary>
		/// 外经论坛
		/// </summary>
		OverSeas,
		/// <summary>
		/// 商行动态
		/// </summary>
		Important,
		/// <summary>
		/// 娱乐
		/// </summary>
		Amusement
	}
	#endregion
	#region 新闻列表类型
	/// <summary>
	/// 新闻列表类型
	/// </summary>
	public enum NewsListType
	{
		/// <summary>
		/// 新项目
		/// </summary>
		New = 1,
		/// <summary>
		/// 热门项目
		/// </summary>
		Hot = 2,
		/// <summary>
		/// 推荐项目
		/// </summary>
		Recommand = 3,
		/// <summary>
		/// 今日新项目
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
