<%@ Page Language="C#" Inherits="XF3.SystemBase.WebPageBase" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="XF3.SystemBase" %>
<%@ Import Namespace="XF3.SystemBase.DataAccess" %>
<%@ Import Namespace="XF3.SystemWebComponent.Model" %>
<script runat="server">
    // Before WebPageBase's load checks: the page's module and tree, and, when the query names a
    // user, a sign-in as an application's login makes it (a stand-in for one: no password).
    protected override void OnInit(EventArgs e)
    {
        moduleCode = Request.QueryString["module"] ?? "XFDEMO";
        doSwitchTree = showTree = doTreeFilter = true;
        codeFilter = Request.QueryString["filter"] ?? "";
        if (Request.QueryString["user"] != null)
        {
            WebSessionState state = new WebSessionState();
            state.UserName = state.FullName = Request.QueryString["user"];
            state.UserTypeCode = Request.QueryString["type"];
            state.IsLogin = true;
            AppModuleMdl module = new AppModuleMdl();
            module.ModuleCode = "XFDEMO";
            module.UserPrivilegeList = Request.QueryString["privileges"] ?? "";
            state.UserModuleList = new List<AppModuleMdl> { module };
            Session["SessionState"] = state;
        }
        base.OnInit(e);
    }

    // Runs after WebPageBase's checks have let the user in.
    void Page_Load(object sender, EventArgs e)
    {
        new WebClickLogDao(XFWebApplication.Instance.ConnectionString).TrackLog(Request.Path, Server.MachineName,
            Request.Url.Query, Request.Form.ToString(), Request.UrlReferrer == null ? "" : Request.UrlReferrer.ToString(),
            sessionState.UserID, Request.UserHostAddress ?? "", moduleCode, Request.HttpMethod, "VIEW",
            sessionState.UserName, 0, Session.SessionID, sessionState.FullName, "");
    }
</script>
<html>
<head><title><%= Server.HtmlEncode(XFWebApplication.Instance.AppTitle) %></title></head>
<body>
<form runat="server">
<h1><%= Server.HtmlEncode(XFWebApplication.Instance.AppTitle) %></h1>
<p>Powered by <%= Server.HtmlEncode(XFWebApplication.Instance.Powerby) %>;
status <%= XFWebApplication.Instance.CurrentStatus %>;
<%= XFWebApplication.Instance.SystemSetting.Count %> system settings.</p>
<p>User: <%= Server.HtmlEncode(sessionState.FullName) %>.
EDIT in XFDEMO: <%= CheckPrivilege("XFDEMO", "EDIT") ? "granted" : "refused" %>.</p>
</form>
</body>
</html>
