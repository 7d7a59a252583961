using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using XF3.Utility.DataAccessUtil;
using XF3.SystemBase.Common;
namespace XF3.SystemBase.DataAccess
{
	/// <summary>
	/// Summary description for SystemSettingDao.
	/// </summary>
	public class SystemSettingDao:DataAccessBase
	{
		public SystemSettingDao(string connString):base(connString)
		{
		}
		
		
		/// <summary>
		/// Returns every setting, keyed by SettingKey; empty when there are none.
		/// </summary>
		public SortedList<string,string> GetAllSystemSetting()
		{
			SortedList<string,string> settings = new SortedList<string,string>();
			SqlCommand sqlCom = new SqlCommand("select SettingKey,SettingValue from SYS_SystemSetting",conn);
			conn.Open();
			try
			{
				SqlDataReader reader = sqlCom.ExecuteReader();
				while (reader.Read()) settings.Add(reader.GetString(0),reader.IsDBNull(1)?null:reader.GetString(1));
				reader.Close();
			}
			finally
			{
				conn.Close();
			}
			return settings;
		}
		

		/// <summary>
		/// Stores value under key, as nvarchar (at most 4000 characters).
		/// </summary>
		public void SetSytstemSetting(string key,string value)
		{
			SetSetting(key,value,SqlDbType.NVarChar);
		}
		
	
		/// <summary>
		/// Stores value under key, as ntext, for values longer than 4000 characters.
		/// </summary>
		public void SetLargeSytstemSetting(string key,string value)
		{
			SetSetting(key,value,SqlDbType.NText);
		}

		/// <summary>
		/// Updates the row of mKey, and inserts one when no row was updated.
		/// </summary>
		private void SetSetting(string mKey,string mValue,SqlDbType mValueType)
		{
			SqlCommand sqlCom = new SqlCommand("update SYS_SystemSetting set SettingValue=@SettingValue where SettingKey=@SettingKey",conn);
			sqlCom.Parameters.AddWithValue("@SettingKey",mKey);
			sqlCom.Parameters.Add("@SettingValue",mValueType).Value=mValue;
			conn.Open();
			try
			{
				if (sqlCom.ExecuteNonQuery()==0)
				{
					sqlCom.CommandText="insert into SYS_SystemSetting(SettingKey,SettingValue) values (@SettingKey,@SettingValue)";
					sqlCom.ExecuteNonQuery();
				}
			}
			finally
			{
				conn.Close();
			}
		}
	}
}
