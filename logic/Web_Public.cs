/*
 * Helpers used by the logic classes: HTML and SQL text escaping, date formatting, user-agent
 * slicing and random digit codes.
 */
using System;
using System.Text;
using WebProvider;

namespace logic
{
	public class Web_Public
	{
		public Web_Public(){}
		public static string HtmlEncode(string str)  
		{  
			string s  = str;
			// & is replaced first so the entities added below are not escaped a second time.
			s=s.Replace("&", "&amp;");  
			s=s.Replace("<", "&lt;");  
			s=s.Replace(">", "&gt;");  
			s=s.Replace(" ", "&nbsp;");  
			s=s.Replace("\"", "&quot;");  
			s=s.Replace("\'", "&#39;");  
			s=s.Replace("\r","");
			s=s.Replace("\n","<br>");
			return s;  
		}
		public static string FormatDate(string DateString)
		{//格式化时间样式
			DateTime dt=Convert.ToDateTime(DateString);
			// Parts are not zero-padded, so month 3 prints as 3, not 03.
			return dt.Year+"-"+dt.Month+"-"+dt.Day;	
		}
		public static string GetIE(string UserAgent)
		{//获取用户浏览器
			// Returns the text between the first ; and the next ; or ), leading space kept.
			string s=UserAgent.Substring(UserAgent.IndexOf(";")+1);
			return s.Split(';',')')[0];
		}
		public static string GetOS(string UserAgent)
		{//获取用户操作系统
			string s=UserAgent.Substring(UserAgent.IndexOf(";")+1);
			s=s.Substring(s.IndexOf(";")+1);
			return s.Split(';',')')[0];
		}
		public static string YanZhengMa(byte Length)
		{//获取验证码
			System.Security.Cryptography.RNGCryptoServiceProvider num=new System.Security.Cryptography.RNGCryptoServiceProvider();
			byte[] b=new byte[1];
			string yanma="";
			for(int i=0;i<Length;i++)
			{
				// Bytes 250 to 255 are drawn again, so each digit 0 to 9 comes from exactly 25
				// byte values.
				do{num.GetBytes(b);}while(b[0]>=250);
				yanma+=b[0]%10;
			}
			return yanma;
		}	
		internal static string SqlText(string s)
		{//转义SQL字符串中的单引号
			return s==null?"":s.Replace("'","''");
		}
	}
}
