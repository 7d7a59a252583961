/*
 * Checks that starting the web application reads its configuration values and loads stored system
 * settings, and that stopping it changes its status. The test stores a "Welcome" setting and
 * builds Host in a second AppDomain through CreateInstanceAndUnwrap, so Run and Config are called
 * across the domain boundary. Only string results come back. The domain is unloaded whatever the
 * outcome.
 */
using System;
using System.Collections.Generic;
using XF3.SystemBase;
using XF3.SystemBase.DataAccess;
using Xunit;

[Collection("SQL Server")]
public class ApplicationTests
{
    /// <summary>
    /// Runs the application in an AppDomain of its own, whose configuration is App.config: once
    /// System.Web has started in an AppDomain, Mono reads no App.config there.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public string[] Run()
        {
            var app = new XFWebApplication();
            app.Start();
            // The order here fixes the order of the expected array in the test: status, connection
            // string, code, title, serial number, Powerby, then the "Welcome" setting, with the
            // status after Stop appended last.
            var seen = new List<string> { app.CurrentStatus, app.ConnectionString, app.AppCode, app.AppTitle,
                app.AppSerialNo, app.Powerby, app.SystemSetting["Welcome"] };
            app.Stop();
            seen.Add(app.CurrentStatus);
            return seen.ToArray();
        }

        public string Config(string key) { return XFWebApplication.GetConfigValue(key); }
    }

    [Fact]
    public void StartReadsConfigurationAndLoadsSettings()
    {
        new SystemSettingDao(SqlServerStandIn.ConnectionString).SetSytstemSetting("Welcome", "Hello");
        // Passing the current setup information gives the new domain the same base directory and
        // configuration file.
        AppDomain domain = AppDomain.CreateDomain("application", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            var host = (Host)domain.CreateInstanceAndUnwrap(typeof(Host).Assembly.FullName, typeof(Host).FullName);
            Assert.Equal(new[] { "RUNNING", SqlServerStandIn.ConnectionString, "DEMO", "Demo application", "SN-1", "XF3", "Hello", "STOPPED" },
                host.Run());
            // A key absent from the configuration makes GetConfigValue throw
            // NullReferenceException rather than return null.
            Assert.Throws<NullReferenceException>(() => host.Config("NoSuchKey"));
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }
}
