/*
 * Static helpers read a provider type and connection string from app settings, then build a fresh
 * Provider.Database on each call and run the SQL with its values on it.
 */
using System;
using System.Configuration;
using System.Data;
using Provider;

namespace WebProvider
{
    /// <summary>
    /// 数据库快速连接类
    /// </summary>
    public class Database
    {
        public Database()
        { }

        /// <summary>
        /// Set once when the class is first used. It is null if the key is absent.
        /// </summary>
        public static string TypeString = ConfigurationSettings.AppSettings["cnnType"];

        public static string ConnectionString = ConfigurationSettings.AppSettings["cnnString"];

        public static void Execute(string Sql, params object[] Values)
        {
            Provider.Database DB = Provider.CreateDB.Create(ConnectionString, TypeString);
            DB.Execute(Sql, Values);
        }

        public static string ExecuteOne(string Sql, params object[] Values)
        {
            Provider.Database DB = Provider.CreateDB.Create(ConnectionString, TypeString);
            // A null result comes back as an empty string.
            return Convert.ToString(DB.ExecuteOne(Sql, Values));
        }

        public static DataTable ExecuteDataTable(string Sql, params object[] Values)
        {
            Provider.Database DB = Provider.CreateDB.Create(ConnectionString, TypeString);
            return DB.ExecuteDataTable(Sql, Values);
        }

        public static string Replace(string str)
        {
            // Swaps each ASCII apostrophe for a typographic quote, so text can sit inside a
            // single-quoted SQL literal without ending it. A null str throws.
            return str.Replace("'", "‘");
        }
    }
}
