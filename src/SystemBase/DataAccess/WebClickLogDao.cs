/*
 * Writes one page-visit record into SYS_WebTrackLog. All fifteen values are bound as SQL
 * parameters, so none of them is pasted into the command text. The connection inherited from
 * DataAccessBase is opened only for that one insert and is closed again afterwards.
 */
using System.Data.SqlClient;
using XF3.Utility.DataAccessUtil;

namespace XF3.SystemBase.DataAccess
{
	public class WebClickLogDao:DataAccessBase
	{
		public WebClickLogDao(string mConnString):base(mConnString)
		{
		}
       

		/// <summary>
		/// Each argument maps to the column of the same name. The two ints (user and visit ids) are
		/// sent as integers and the rest as strings.
		/// </summary>
		public void TrackLog(string mTrackPath,string mServerName,string mParameter,string mPostData,
			string mRefUrl,int mUserID,string mFromIP,string mModuleName,string mVisitType,
			string mActionCode,string mUserName,int mVisitId,string mSessionCode,string mAcountName,
			string mExtensionData)
		{
			// The column list and the parameter list in the next line must stay in the same order
			// and count, or values land in the wrong columns.
			string  sqlInsertTrackLog= "insert into SYS_WebTrackLog(TrackPath,ServerName,Parameter,PostData,RefUrl,UserID,FromIP,ModuleName,VisitType,ActionCode,UserName,VisitId,SessionCode,AcountName,ExtensionData) values ";
			sqlInsertTrackLog +="(@TrackPath,@ServerName,@Parameter,@PostData,@RefUrl,@UserID,@FromIP,@ModuleName,@VisitType,@ActionCode,@UserName,@VisitId,@SessionCode,@AcountName,@ExtensionData)";
			SqlCommand sqlComLog =  new SqlCommand();
			sqlComLog.CommandText=sqlInsertTrackLog;
			sqlComLog.Parameters.AddWithValue("@TrackPath",mTrackPath);
			sqlComLog.Parameters.AddWithValue("@ServerName",mServerName);
			sqlComLog.Parameters.AddWithValue("@Parameter",mParameter);
			sqlComLog.Parameters.AddWithValue("@PostData",mPostData);
			sqlComLog.Parameters.AddWithValue("@RefUrl",mRefUrl);
			sqlComLog.Parameters.AddWithValue("@UserID",mUserID);
			sqlComLog.Parameters.AddWithValue("@FromIP",mFromIP);
			sqlComLog.Parameters.AddWithValue("@ModuleName",mModuleName);
			sqlComLog.Parameters.AddWithValue("@VisitType",mVisitType);
			sqlComLog.Parameters.AddWithValue("@ActionCode",mActionCode);
			sqlComLog.Parameters.AddWithValue("@UserName",mUserName);
			sqlComLog.Parameters.AddWithValue("@VisitId",mVisitId);
			sqlComLog.Parameters.AddWithValue("@SessionCode",mSessionCode);
			sqlComLog.Parameters.AddWithValue("@AcountName", mAcountName);
			sqlComLog.Parameters.AddWithValue("@ExtensionData", mExtensionData);
	
			
			// The command is tied to the inherited connection only here, after all parameters are
			// set.
			sqlComLog.Connection=conn;
	
			conn.Open();
			try
			{
				sqlComLog.ExecuteNonQuery();
			}
			finally
			{
				// The close sits in finally, so a failed insert still releases the connection for
				// the next call on this object.
				conn.Close();
                
			}
		}
	}
}
