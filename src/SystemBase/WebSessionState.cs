/*
 * Carries one user's session data. Setting UserModuleList also rebuilds UserAppModuleSortedList,
 * keyed by module code, which WebPageBase uses for its access checks.
 */
using System.Collections;
using XF3.SystemWebComponent.Model;
using System.Collections.Generic;

namespace XF3.SystemBase
{
    /// <summary>
    /// Summary description for WebSessionState.
    /// </summary>
    public class WebSessionState     
    {
        public		string			UserName;
        public		string			FullName;
        public		string			UserTypeCode;
        public		SortedList<string, AppModuleMdl> UserAppModuleSortedList;
        private     List<AppModuleMdl> userModuleList;

        public List<AppModuleMdl> UserModuleList
        {
            // Each set replaces the whole lookup. A repeated ModuleCode makes SortedList.Add
            // throw, and a null list fails in the foreach.
            set 
            {
                userModuleList = value;
                UserAppModuleSortedList = new SortedList<string, AppModuleMdl>();
                foreach (AppModuleMdl m in userModuleList)UserAppModuleSortedList.Add(m.ModuleCode,m);
            }
            get { return userModuleList; }
        }
        /// <summary>
        /// -1 marks a guest. The constructor sets it again.
        /// </summary>
        public		int				UserID=-1;
        public		bool			IsLogin=false;
		public      SortedList      ExtSessionData;
        public      string          CultureName;     
		public WebSessionState()       
		{
			UserID=-1;
			FullName="Guest";
			UserName= "Guest";
			ExtSessionData=new System.Collections.SortedList();
		}
		
	}
}
