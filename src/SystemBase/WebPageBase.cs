/*
 * Base class for pages that need a logged-in session. On Load it registers helper scripts that
 * drive a tree frame in the parent window. It then reads the session state, rejects pages whose
 * module the user may not open, and optionally shows or hides or filters the tree. Derived pages
 * set the protected fields before Load to choose the module and tree behaviour.
 */
using System;
using XF3.SystemBase.Common;
using XF3.SystemWebComponent.Model;

namespace XF3.SystemBase
{
    /// <summary>
    /// Summary description for WebPageBase.
    /// </summary>
    public class WebPageBase : System.Web.UI.Page
    {
        /// <summary>
        /// Filled in Page_Load. Calls to CheckPrivilege before Load would find it null.
        /// </summary>
        protected WebSessionState sessionState;
        /// <summary>
        /// Derived pages must replace this value. Left as is, CheckPagePrivilege throws on every
        /// request.
        /// </summary>
        protected string moduleCode = "XFUNKNOWN";
        /// <summary>
        /// Read only when doSwitchTree is true: true shows the tree, false hides it.
        /// </summary>
        protected bool showTree = false;
        protected bool doSwitchTree = false;
        protected string chnlCode = XFConstant.NULL_STR;
        /// <summary>
        /// When true, Load sends codeFilter to the parent's FilterTree.
        /// </summary>
        protected bool doTreeFilter = false;
        protected string codeFilter = "";

        public WebPageBase()
        {
            // Hooking Load here lets derived pages get the checks without overriding anything.
            this.Load += new System.EventHandler(Page_Load);
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Each function returns early when the parent window has no showLeftTree. A page
            // opened outside the frame set then does nothing.
            string strClientScript = @"<script language='javascript'> 
function FilterTree(mCodeFilter)
{
    if(window.parent.showLeftTree==undefined)return;
    window.parent.codeFilter=mCodeFilter;
    window.parent.RefreshTreePage();

} 
function ShowTree()
    {
        if(window.parent.showLeftTree==undefined)return;
        window.parent.showLeftTree=true;
        window.parent.RefreshFrames();
    }
    
    function HideTree()
    {
        if(window.parent.showLeftTree==undefined)return;
        window.parent.showLeftTree=false;
        window.parent.RefreshFrames();
    }</script>";
            // The page registers each type-and-key pair once. Keys 1, 2 and 3 keep the three
            // blocks apart.
            this.ClientScript.RegisterClientScriptBlock (this.GetType(),"1",strClientScript);     
            // A missing session object throws code 10022 before any privilege check runs.
            if (Session["SessionState"] == null)	throw new XFException("10022", "Session time out");
            sessionState = (WebSessionState)Session["SessionState"];
            CheckPagePrivilege();
            if (doSwitchTree)  SwitchTreeView(); 
            if (doTreeFilter)
            {
                // The filter is JavaScript-encoded, so a quote inside it cannot end the string
                // literal early.
                this.ClientScript.RegisterClientScriptBlock (this.GetType(),"3","<script language='javascript'>FilterTree('" + System.Web.HttpUtility.JavaScriptStringEncode(codeFilter) + "')</script>");
            }
        }

        private void SwitchTreeView()
        {
            if (showTree)
            {
                this.ClientScript.RegisterClientScriptBlock (this.GetType(),"2","<script language='javascript'>ShowTree()</script>") ;
            }
            else
            {
                this.ClientScript.RegisterClientScriptBlock (this.GetType(),"2","<script language='javascript'>HideTree()</script>") ;
            }
        }

        #region user privilege related function
        protected void CheckPagePrivilege()
        {
            // The checks run in order: unknown module fails, admin passes, the home module passes,
            // and any other module must be a key of the user's module list.
            if (moduleCode == "XFUNKNOWN") throw new XFException("", "Please provide the app module code!!");
            if (sessionState.UserTypeCode == XFConstant.USER_TYPE_ADMIN) return;
            if (moduleCode == XFConstant.MODULE_HOME) return;
            if (!sessionState.UserAppModuleSortedList.Keys.Contains(moduleCode)) throw new XFException("", "User has no privilege to access current module!");
        }

        /// <summary>
        /// The parameter moduleCode hides the field of the same name, so this can check any module.
        /// </summary>
        protected bool CheckPrivilege(string moduleCode, string privilegeCode)
        {
            AppModuleMdl mdl;
            string[] privilegeArray;

            if (sessionState.UserTypeCode == XFConstant.USER_TYPE_ADMIN) return true;
            // The SortedList indexer throws when the user lacks the module, so callers pass
            // modules the user holds.
            mdl = sessionState.UserAppModuleSortedList[moduleCode];
            privilegeArray = mdl.UserPrivilegeList.Split(';');

            // The match is exact: for "ADD;EDIT", EDIT returns true but ED returns false.
            return Array.IndexOf(privilegeArray, privilegeCode) >= 0;
        }
        #endregion
    }
}
