/*
 * Tests the click-log and system-setting data access classes against the shared SQL Server
 * database of the "SQL Server" collection. Each test writes through a DAO, then reads the stored
 * rows back with SqlServerStandIn.Rows, which binds its values as @P0, @P1 and so on.
 */
using XF3.SystemBase.DataAccess;
using Xunit;

[Collection("SQL Server")]
public class DataAccessTests
{
    [Fact]
    public void TrackLogWritesOneRowPerVisit()
    {
        // The expected values follow the column order of the select below, and the apostrophe in
        // "O'Brien" shows that quoted text is stored unchanged.
        object[] visit = { "/Default.aspx", "web1", "a=1", "name=O'Brien", "http://localhost/", 7, "127.0.0.1",
            "XFDEMO", "GET", "VIEW", "bob", 42, "s1", "acct", "{}" };
        var dao = new WebClickLogDao(SqlServerStandIn.ConnectionString);
        // Two identical calls must give two rows, so TrackLog appends on every call and never
        // merges duplicates.
        for (int i = 0; i < 2; i++)
            dao.TrackLog("/Default.aspx", "web1", "a=1", "name=O'Brien", "http://localhost/", 7, "127.0.0.1",
                "XFDEMO", "GET", "VIEW", "bob", 42, "s1", "acct", "{}");

        // Filtering on VisitId 42 keeps rows written by other tests on the shared database out of
        // the count.
        var rows = SqlServerStandIn.Rows("select TrackPath,ServerName,Parameter,PostData,RefUrl,UserID,FromIP,ModuleName,"
            + "VisitType,ActionCode,UserName,VisitId,SessionCode,AcountName,ExtensionData from SYS_WebTrackLog where VisitId=@P0", 42);
        Assert.Equal(2, rows.Count);
        Assert.Equal(visit, rows[0]);
        Assert.Equal(visit, rows[1]);
    }


    [Fact]
    public void SettingsAreStoredOncePerKeyAndLoaded()
    {
        var dao = new SystemSettingDao(SqlServerStandIn.ConnectionString);
        dao.SetSytstemSetting("Theme", "blue");
        // The second write for "Theme" must replace the first: the assertion below expects one row
        // holding "green".
        dao.SetSytstemSetting("Theme", "green");
        // 5000 characters go through SetLargeSytstemSetting and must come back whole from
        // GetAllSystemSetting.
        string large = new string('x', 5000);
        dao.SetLargeSytstemSetting("Notice", large);

        Assert.Single(SqlServerStandIn.Rows("select SettingValue from SYS_SystemSetting where SettingKey=@P0", "Theme"));
        var settings = dao.GetAllSystemSetting();
        Assert.Equal("green", settings["Theme"]);
        Assert.Equal(large, settings["Notice"]);
    }
}
