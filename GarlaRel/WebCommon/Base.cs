/*
 * Supplies the shared pieces that the data classes in this namespace inherit: the database
 * connection string read from the application settings, an MD5 password hash, and a set of private
 * string transforms. The transforms shift characters by position, or swap their bits, and one maps
 * full-width punctuation back to ASCII. Subclasses reach the connection string through the
 * protected property. Code without an instance uses the static ConnString, which builds a Base
 * just to read it. The transforms hold no state between calls, so they can be called in any order.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using Microsoft.ApplicationBlocks.Data;

namespace GarlaRel.WebCommon
{
	/// <summary>
	/// Summary description for Base.
	/// </summary>
	public class Base
	{
		public Base()
		{}

		#region 全局属性

		/// <summary>
		/// 获取数据库链接字符串
		/// </summary>
		protected string ConnectionString
		{						
			get 
			{				
				// Reads the appSettings entry keyed "ConnectionString" on every access, so a
				// changed setting is seen on the next call. If the key is absent the indexer
				// returns null and the ToString call throws NullReferenceException.
				string conn=ConfigurationSettings.AppSettings["ConnectionString"].ToString();				
				return conn;
			}
		}

		/// <summary>
		/// 静态属性，获取数据库链接字符
		/// </summary>
		public static string ConnString
		{
			get 
			{
				// A static member cannot reach the protected instance property directly, so a
				// temporary Base is created only to read it. Base has no fields, so nothing else
				// is set up.
				Base b=new Base();
				return b.ConnectionString;
			}
		}

		#endregion

		#region 全局方法

		/// <summary>
		/// MD5加密
		/// </summary>
		/// <param name="password"></param>
		/// <returns></returns>
		protected string EnPassword(string password) 
		{

            // FormsAuthentication returns the MD5 digest as a 32-character upper-case hex string,
            // so stored hashes and later comparisons must use that same format.
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(password, "MD5");

		}

		#region 加解密方法

		/// <summary>
		/// DeTransform1 DElpha1
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string DeTransform1(string str)
		{
			int i=0 ;
			System.Text.StringBuilder Sb=new System.Text.StringBuilder();
			foreach (char abc in str)
			{
				// The offset cycles with period six over the character position: positions 0 to 5
				// subtract 1, 5, 7, 2, 4 and 9, then position 6 starts again at 1. These are
				// exactly the offsets Transform1 adds, and char arithmetic wraps the same way in
				// both directions, so DeTransform1(Transform1(s)) returns s.
				switch (i%6)
				{
					case 0: 
						Sb.Append((char)(abc-1 )) ; 
						break ;
					case 1: 
						Sb.Append((char)(abc-5 )) ; 
						break ;
					case 2: 
						Sb.Append((char)(abc-7 )) ; 
						break ;
					case 3: 
						Sb.Append((char)(abc-2 )) ; 
						break ;
					case 4: 
						Sb.Append((char)(abc-4 )) ; 
						break ;
					case 5: 
						Sb.Append((char)(abc-9 )) ; 
						break ;
				}
				i ++;
			}
			return Sb.ToString() ;
		}
		/// <summary>
		/// Transform1
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string Transform1(string str)            
		{
			int i=0 ;
			System.Text.StringBuilder Sb=new System.Text.StringBuilder();

			foreach (char abc in str)
			{
				// Example: "AB" becomes 'B' (65+1) and then 'G' (66+5).
				switch (i%6)
				{
					case 0: 
						Sb.Append((char)(abc+1 )) ; 
						break ;
					case 1: 
						Sb.Append((char)(abc+5 )) ; 
						break ;
					case 2: 
						Sb.Append((char)(abc+7 )) ; 
						break ;
					case 3: 
						Sb.Append((char)(abc+2 )) ; 
						break ;
					case 4: 
						Sb.Append((char)(abc+4 )) ; 
						break ;
					case 5: 
						Sb.Append((char)(abc+9 )) ; 
						break ;
				}
				i ++;
			}
			return Sb.ToString() ;
		}

		/// <summary>
		/// Transform2
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string Transform2(string str)
		{
			uint tem=0;
			System.Text.StringBuilder Sb=new System.Text.StringBuilder();
			// The string is reversed first, so the last input character is converted and written
			// first.
			str=this.Reverse(str);
			foreach (char abc in str)
			{
				tem=(uint)abc;
				// Chars above 255 have their two bytes swapped, e.g. 0x1234 becomes 0x3412. Chars
				// up to 255 have the two nibbles of their low byte swapped, e.g. 'A' (0x41)
				// becomes 0x14.
				if (tem>255)
					tem=((tem&255)<<8)+(tem>>8);
				else
					tem=((tem&15)<<4)+(tem>>4);
				Sb.Append((char)tem);
			}
			return Sb.ToString();
		}
		/// <summary>
		/// DeTransform3 DELphi3
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string DeTransform3(string str)
		{
			int i=0 ;
			System.Text.StringBuilder Sb=new System.Text.StringBuilder();
			foreach (char abc in str)
			{
				// Same six-step cycle as DeTransform1 but with offsets 3, 6, 8, 7, 5 and 2, the
				// ones Transform3 adds, so this undoes Transform3 position by position.
				switch (i%6)
				{
					case 0: 
						Sb.Append((char)(abc-3 )) ; 
						break ;
					case 1: 
						Sb.Append((char)(abc-6 )) ; 
						break ;
					case 2: 
						Sb.Append((char)(abc-8 )) ; 
						break ;
					case 3: 
						Sb.Append((char)(abc-7 )) ; 
						break ;
					case 4: 
						Sb.Append((char)(abc-5 )) ; 
						break ;
					case 5: 
						Sb.Append((char)(abc-2 )) ; 
						break ;
				}
				i ++;
			}
			return Sb.ToString() ;
		}
		/// <summary>
		/// Transform3 Delphi3
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string Transform3(string str)
		{
			int i=0 ;
			System.Text.StringBuilder Sb=new System.Text.StringBuilder();
			foreach (char abc in str)
			{
				// Example: "ab" gives 'd' (97+3) and then 'h' (98+6).
				switch (i%6)
				{
					case 0: 
						Sb.Append((char)(abc+3 )) ; 
						break ;
					case 1: 
						Sb.Append((char)(abc+6 )) ; 
						break ;
					case 2: 
						Sb.Append((char)(abc+8 )) ; 
						break ;
					case 3: 
						Sb.Append((char)(abc+7 )) ; 
						break ;
					case 4: 
						Sb.Append((char)(abc+5 )) ; 
						break ;
					case 5: 
						Sb.Append((char)(abc+2 )) ; 
						break ;
				}
				i ++;
			}
			return Sb.ToString() ;
		}
		/// <summary>
		/// Reverse
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string Reverse(string str)
		{
			int i;
			System.Text.StringBuilder Sb=new System.Text.StringBuilder();
			// Walks the indices from Length-1 down to 0; a null argument throws when Length is
			// read.
			for (i=str.Length-1;i>=0;i--)
				Sb.Append(str[i]);
			return Sb.ToString() ;
		}


		private string RevertChar(string strString)
		{
			
			// Each Replace is a separate pass over the whole buffer. Every target is an ASCII
			// character that no later rule searches for, so the order of the replacements does not
			// change the result.
			System.Text.StringBuilder sb=new System.Text.StringBuilder(strString);

			// 换回显示特殊字符
			sb=sb.Replace("＜","<");
			sb=sb.Replace("＞",">");
			// The curly single quote here and the curly double quote on the next line are the only
			// sources that are not full-width forms; other curly quote forms are left as they are.
			sb=sb.Replace("‘","'");
			sb=sb.Replace('”','"');
			sb=sb.Replace("？","?");
			sb=sb.Replace("＝","=");
			sb=sb.Replace("＠","@");
			sb=sb.Replace("～","~");
			sb=sb.Replace("！","!");
			sb=sb.Replace("＃","#");
			sb=sb.Replace("＄","$");
			sb=sb.Replace("％","%");
			sb=sb.Replace("＾","^");
			sb=sb.Replace("＆","&");
			sb=sb.Replace("＊","*");
			sb=sb.Replace("（","(");
			sb=sb.Replace("）",")");
			sb=sb.Replace("－","-");
			sb=sb.Replace("＿","_");
			sb=sb.Replace("＋","+");
			sb=sb.Replace("＼","\\");
			sb=sb.Replace("｜","|");
			sb=sb.Replace("［","[");
			sb=sb.Replace("］","]");
			sb=sb.Replace("｛","{");
			sb=sb.Replace("｝","}");
			sb=sb.Replace("，",",");
			sb=sb.Replace("／","/");
			sb=sb.Replace("．",".");
			sb=sb.Replace("；",";");
			sb=sb.Replace("：",":");

			return sb.ToString();
		}

		#endregion

		#endregion

	}
}
