/*
 * Reads or writes one cell of any table, chosen by table, key column, key value and column name.
 * The names and the key value go straight into the SQL text, and only the value being written is
 * bound, as @p0.
 */
using WebProvider;

namespace logic
{
	public class AllTable
	{
		public AllTable()
		{

		}
		public static string GetColoumnValue(string TableName,string PrimaryKeyName,
			string PrimaryKeyValue,string ColoumnName)
		{
			string sql="select "+ColoumnName+" From "+TableName+" Where "
				+PrimaryKeyName+"="+PrimaryKeyValue;
			return Database.ExecuteOne(sql);

		}
		public static void SetColoumnValue(string TableName,string PrimaryKeyName,
			string PrimaryKeyValue,string ColoumnName,string ColoumnValue)
		{
			string sql="update "+TableName+" set "+ColoumnName+"=@p0"
				+" where "+PrimaryKeyName+"="+PrimaryKeyValue;
			Database.Execute(sql,ColoumnValue);
		}
	}
}
