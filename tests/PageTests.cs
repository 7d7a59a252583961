/*
 * Tests WebPageBase's request guard, privilege check and tree scripts without a web server.
 * TestPage sets the page's protected module and tree fields. Its Run method builds an HttpContext
 * with an in-process session and, when given one, stores a WebSessionState under "SessionState"
 * before calling ProcessRequest. User builds that state, granting "ADD;EDIT" on each module it
 * names. Refusals surface as an XFException wrapped in HttpUnhandledException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Reflection;
using System.Web.UI;
using XF3.SystemBase;
using XF3.SystemWebComponent.Model;
using Xunit;

public class PageTests
{
    /// <summary>An application page: sets its module and tree fields, as pages built on WebPageBase do.</summary>
    class TestPage : WebPageBase
    {
        public TestPage(string module, bool tree = false, string filter = null)
        {
            moduleCode = module;
            // A true tree argument turns on both tree switching and tree display, and any non-null
            // filter turns on filtering with that code.
            doSwitchTree = showTree = tree;
            doTreeFilter = filter != null;
            codeFilter = filter;
        }

        public bool Privilege(string module, string privilege) { return CheckPrivilege(module, privilege); }

        public void Run(WebSessionState state)
        {
            // The session container has id "s1", a 20-minute timeout, is marked new and is
            // writable.
            var context = new HttpContext(new HttpRequest("Default.aspx", "http://localhost/Default.aspx", ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s1",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // With a null state no session entry exists, which the guard reports as error 10022,
            // "Session time out".
            if (state != null) context.Session["SessionState"] = state;
            ProcessRequest(context);
        }
    }

    static WebSessionState User(string type, params string[] modules)
    {
        var state = new WebSessionState { UserName = "bob", UserTypeCode = type, IsLogin = true };
        var list = new List<AppModuleMdl>();
        foreach (string m in modules) list.Add(new AppModuleMdl { ModuleCode = m, UserPrivilegeList = "ADD;EDIT" });
        state.UserModuleList = list;
        return state;
    }

    [Fact]
    public void UserWithTheModuleLoadsThePageWithTreeScripts()
    {
        var page = new TestPage("XFDEMO", true, "a'b");
        page.Run(User("XFNORMALUSER", "XFDEMO"));
        Assert.True(page.ClientScript.IsClientScriptBlockRegistered(typeof(TestPage), "1"));
        // The blocks as a form writes them out (Mono's ClientScriptManager).
        var html = new StringWriter();
        // WriteClientScriptBlocks is non-public, so reflection is used to render the registered
        // blocks as a form would.
        typeof(ClientScriptManager).GetMethod("WriteClientScriptBlocks", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(page.ClientScript, new object[] { new HtmlTextWriter(html) });
        Assert.Contains("ShowTree()</script>", html.ToString());
        Assert.Contains("<script language='javascript'>FilterTree('a\\u0027b')", html.ToString());
    }

    [Theory]
    [InlineData(null, "XFDEMO", "10022", "Session time out")]
    [InlineData("XFNORMALUSER", "XFOTHER", "", "User has no privilege to access current module!")]
    [InlineData("XFADMIN", "XFUNKNOWN", "", "Please provide the app module code!!")]
    public void PageGuardRefuses(string type, string module, string code, string message)
    {
        var page = new TestPage(module);
        // Type null sends no session, while the other cases hold only XFDEMO yet ask for another
        // module.
        var error = Assert.Throws<HttpUnhandledException>(() => page.Run(type == null ? null : User(type, "XFDEMO")));
        var inner = Assert.IsType<XFException>(error.InnerException);
        Assert.Equal(code, inner.ErrorCode);
        Assert.Equal(message, inner.Message);
    }

    [Theory]
    [InlineData("XFADMIN", "XFOTHER")]
    [InlineData("XFLIMITEDUSER", "XFHOME")]
    public void AdminsAndTheHomeModulePass(string type, string module)
    {
        // No modules are granted here, so passing without an exception shows these cases skip the
        // module check.
        new TestPage(module).Run(User(type));
    }

    [Fact]
    public void CheckPrivilegeMatchesWholeEntriesOfTheModule()
    {
        var page = new TestPage("XFDEMO");
        page.Run(User("XFNORMALUSER", "XFDEMO"));
        Assert.True(page.Privilege("XFDEMO", "EDIT"));
        // "ED" is a prefix of "EDIT" yet fails, so privileges match only whole semicolon-separated
        // entries.
        Assert.False(page.Privilege("XFDEMO", "ED"));
        // Asking about a module the user lacks throws KeyNotFoundException instead of returning
        // false.
        Assert.Throws<KeyNotFoundException>(() => page.Privilege("XFOTHER", "EDIT"));

        var admin = new TestPage("XFDEMO");
        admin.Run(User("XFADMIN"));
        // An XFADMIN user gets any privilege on any module, even one absent from its list.
        Assert.True(admin.Privilege("XFOTHER", "DELETE"));
    }

    [Fact]
    public void ModuleListIsKeyedByModuleCode()
    {
        // Modules given as B, A come back with keys A, B, and the entry for A is the same object
        // as UserModuleList[1].
        var state = User("XFNORMALUSER", "B", "A");
        Assert.Equal(new[] { "A", "B" }, state.UserAppModuleSortedList.Keys);
        Assert.Same(state.UserModuleList[1], state.UserAppModuleSortedList["A"]);
        // A repeated module code makes building the keyed list throw ArgumentException.
        Assert.Throws<ArgumentException>(() => User("XFNORMALUSER", "A", "A"));
    }
}
