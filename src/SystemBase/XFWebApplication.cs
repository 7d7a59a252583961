/*
 * Process-wide application object reached through Instance. The first access creates it and calls
 * Start, which reads the connection and app settings from configuration and loads every system
 * setting from the database. Later callers share that object. Status moves from STOPPED to RUNNING
 * once Start finishes.
 */
using System.Collections;
using System.Collections.Generic;
using XF3.SystemBase.DataAccess;
namespace XF3.SystemBase
{
	public class XFWebApplication 
	{
		
		#region static members
		private static XFWebApplication instance;
		private static readonly object instanceLock=new object();
		#endregion


		#region protected members	
		protected string currentStatus;
		protected string connectionString;
		protected string powerby;
		protected string appTitle;
		protected string appVersion;
		protected string appCode;
		protected string appSerialNo;	
		#endregion

		#region properties definition
		public static XFWebApplication Instance
		{
			get 
			{
				// Lazy creation under a lock, so the first request builds and starts the instance
				// and any other waits until Start has run.
				lock (instanceLock)
				{
					if (instance==null)
					{
						instance=new XFWebApplication();
						instance.Start();
					}
					return instance;
				}
			}
		}
		/// <summary>
		/// Loaded by Start from SYS_SystemSetting. The public setter can swap it out.
		/// </summary>
		private SortedList<string,string> systemSetting;
        public string Powerby
        {
            get { return powerby; }
            set { powerby = value; }
        }
        public string AppTitle
        {
            get { return appTitle; }
            set { appTitle = value; }
        }
        /// <summary>
        /// Start does not fill this. It stays null unless set.
        /// </summary>
        public string AppVersion
        {
            get { return appVersion; }
            set { appVersion = value; }
        }
        public string AppCode
        {
            get { return appCode; }
            set { appCode = value; }
        }
        public string AppSerialNo
        {
            get { return appSerialNo; }
            set { appSerialNo = value; }
        }
		
		public string ConnectionString
		{
			get { return connectionString; }
		}
		#endregion
		public string CurrentStatus
		{
			get { return currentStatus; }
		}
		
		public SortedList<string,string> SystemSetting
		{
			get {return systemSetting;}
			set {systemSetting=value;}
		}

		/// <summary>
		/// The constructor is public, so instances built outside Instance skip Start until it is
		/// called.
		/// </summary>
		public XFWebApplication()
		{
			currentStatus="STOPPED";

		}
        #region application function
        /// <summary>
        /// Each read needs its key in appSettings. A missing key gives null, and ToString then
        /// throws.
        /// </summary>
        public void Start()
        {

            connectionString = System.Configuration.ConfigurationManager.AppSettings["ConnectionString"].ToString();
            appCode = System.Configuration.ConfigurationManager.AppSettings["AppCode"].ToString();
            appTitle = System.Configuration.ConfigurationManager.AppSettings["AppTitle"].ToString();
            appSerialNo = System.Configuration.ConfigurationManager.AppSettings["AppSerialNo"].ToString();
            powerby = System.Configuration.ConfigurationManager.AppSettings["PowerBy"].ToString();
            // The settings load before the status changes, so if it fails the status stays
            // STOPPED.
            systemSetting = new SystemSettingDao(connectionString).GetAllSystemSetting();
            currentStatus = "RUNNING";
        }
        /// <summary>
        /// Only the stored string changes. The settings already loaded are not read again.
        /// </summary>
        public void SwitchConnectionString(string newConnectionStr)
        {
            connectionString = newConnectionStr;
        }
        /// <summary>
        /// Throws for a key that is not in appSettings.
        /// </summary>
        public static string GetConfigValue(string mKey)
        {
            return System.Configuration.ConfigurationManager.AppSettings[mKey].ToString();
        }
        /// <summary>
        /// Only the status changes. Instance keeps returning this object and does not call Start
        /// again.
        /// </summary>
        public void Stop()
        {
            currentStatus = "STOPPED";
        }
        #endregion
	}
}
