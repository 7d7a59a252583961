using XF3.SystemBase.DataAccess;
using Xunit;

[Collection("SQL Server")]
public class DataAccessTests
{
    [Fact]
    public void TrackLogWritesOneRowPerVisit()
    {
        object[] visit = { "/Default.aspx", "web1", "a=1", "name=O'Brien", "http://localhost/", 7, "127.0.0.1",
            "XFDEMO", "GET", "VIEW", "bob", 42, "s1", "acct", "{}" };
        var dao = new WebClickLogDao(SqlServerStandIn.ConnectionString);
        for (int i = 0; i < 2; i++)
            dao.TrackLog("/Default.aspx", "web1", "a=1", "name=O'Brien", "http://localhost/", 7, "127.0.0.1",
                "XFDEMO", "GET", "VIEW", "bob", 42, "s1", "acct", "{}");

        var rows = SqlServerStandIn.Rows("select TrackPath,ServerName,Parameter,PostData,RefUrl,UserID,FromIP,ModuleName,"
            + "VisitType,ActionCode,UserName,VisitId,SessionCode,AcountName,ExtensionData from SYS_WebTrackLog where VisitId=@P0", 42);
        Assert.Equal(2, rows.Count);
        Assert.Equal(visit, rows[0]);
        Assert.Equal(visit, rows[1]);
    }
}
