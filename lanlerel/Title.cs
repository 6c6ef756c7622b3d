/*
 * Builds the markup written ahead of a page: a configured script fragment, then a head whose title
 * joins the configured site name with the page name in brackets, a keywords meta tag, fixed meta
 * and icon links, and a configured head script.
 */
namespace lanlerel
{
	/// <summary>
	/// Summary description for Title.
	/// </summary>
	public class Title
	{
		public Title()
		{
		}
		public static string PrintTitle(string PageName)
		{
			// Only PageName is HTML-encoded; the configured values are inserted as they are
			// stored.
			return logic.Public_Info.GetBody("外脚本")+"<head><title>"+logic.Public_Info.GetBody("本站名称")+"["+System.Web.HttpUtility.HtmlEncode(PageName)+"]"+"</title> <meta name='keywords' content='"+logic.Public_Info.GetBody("站点关键字")+","+System.Web.HttpUtility.HtmlEncode(PageName)+",示例站点http://www.sample-site.example '>"+
						"<meta content='Microsoft Visual Studio .NET 7.1' name='GENERATOR'>"+
						"<meta content='C#' name='CODE_LANGUAGE'>"+
						"<meta content='JavaScript' name='vs_defaultClientScript'>"+
						"<meta content='http://schemas.microsoft.com/intellisense/ie5' name='vs_targetSchema'>"+
						"<link rel='Bookmark' href='favicon.ico'><link rel='Shortcut Icon' href='favicon.ico'>"+
						logic.Public_Info.GetBody("head脚本")+"</head>";
		}
	}
}
