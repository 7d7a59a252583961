using System.Collections;
using System.Collections.Generic;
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
		/// Returns null at present, so callers get no settings from here.
		/// </summary>
		private SortedList<string,string> GetAllSystemSetting()
		{
			return null;
		}
		

		/// <summary>
		/// Settings are not stored at present; both setters leave everything unchanged.
		/// </summary>
		public void SetSytstemSetting(string key,string value)
		{
		}
		
	
		public void SetLargeSytstemSetting(string key,string value)
		{
		}
	}
}
