using System.Data.SqlClient;

namespace XF3.Utility.DataAccessUtil
{
	/// <summary>
	/// Base of the data access classes: holds the connection that their commands use.
	/// </summary>
	public class DataAccessBase
	{
		protected SqlConnection conn;

		public DataAccessBase(string connString)
		{
			conn=new SqlConnection(connString);
		}
	}
}
