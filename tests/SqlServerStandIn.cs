using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using Xunit;

/// <summary>
/// Runs stubs/sqlserver.py, the SQL Server stand-in, on a new in-memory database made from
/// Schema.sql, at the port that App.config's ConnectionString names.
/// </summary>
public class SqlServerStandIn : IDisposable
{
    public const string ConnectionString = "Server=127.0.0.1,14331;User ID=test;Password=test";
    readonly Process server;

    public SqlServerStandIn()
    {
        server = Process.Start(new ProcessStartInfo("python3", "sqlserver.py 14331 :memory: Schema.sql")
        {
            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            UseShellExecute = false,
            RedirectStandardOutput = true
        });
        server.StandardOutput.ReadLine();
    }

    /// <summary>The rows that a query with the given parameters returns.</summary>
    public static List<object[]> Rows(string sql, params object[] values)
    {
        var rows = new List<object[]>();
        using (var conn = new SqlConnection(ConnectionString))
        using (var command = new SqlCommand(sql, conn))
        {
            for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@P" + i, values[i]);
            conn.Open();
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
        }
        return rows;
    }

    public void Dispose()
    {
        server.Kill();
    }
}

[CollectionDefinition("SQL Server")]
public class SqlServerCollection : ICollectionFixture<SqlServerStandIn> { }
