// Starts the SQL Server stand-in on a fresh SQLite file and a free port, then fastcgi-mono-server4 over a copy of
// the built web root whose web.config points at that port, and nginx in front of it (nginx.conf),
// all on free ports; stops them at the end. The fixture builds nothing.
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Lanlerel.Tests;

/// <summary>
/// One instance is shared by every test class marked with the "site" collection, so all of them hit
/// the same processes and the same SQLite file, and Dispose runs once after the last of them.
/// </summary>
public sealed class SiteFixture : IDisposable
{
    /// <summary>
    /// Found once per test process by walking up from the test binary folder to the first folder
    /// holding lanlerel.csproj; if no parent has it, dir becomes null and the loop throws.
    /// </summary>
    public static readonly string Root = FindRoot();
    public string BaseUrl { get; }
    readonly string dataFile, tempDir;
    readonly Process db, fcgi, web;

    public SiteFixture()
    {
        tempDir = Directory.CreateTempSubdirectory("lanlerel-test-").FullName;
        string webRoot = Path.Combine(tempDir, "lanlerel");
        Copy(Path.Combine(Root, "lanlerel"), webRoot);
        int dbPort = FreePort();
        string config = Path.Combine(webRoot, "web.config");
        File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), @"127\.0\.0\.1,\d+", "127.0.0.1," + dbPort));
        dataFile = Path.Combine(tempDir, "lanlerel.db");
        db = Start("dotnet", $"\"{Path.Combine(Root, "stubs/SqlServer/bin/out/SqlServer.dll")}\" {dbPort} \"{dataFile}\" \"{Path.Combine(Root, "db/lanlerel.sql")}\"");
        // Blocking here means the database is accepting connections before the web processes
        // start.
        WaitForPort(dbPort);
        int port = FreePort(), fcgiPort = FreePort();
        fcgi = Start("fastcgi-mono-server4", $"/applications=/:\"{webRoot}\" /socket=tcp:127.0.0.1:{fcgiPort}");
        string nginxConf = Path.Combine(tempDir, "nginx.conf");
        File.WriteAllText(nginxConf, File.ReadAllText(Path.Combine(Root, "nginx.conf")).Replace("@ROOT@", webRoot)
            .Replace("@PORT@", port.ToString()).Replace("@FCGI_PORT@", fcgiPort.ToString()).Replace("@DIR@", tempDir));
        web = Start("nginx", $"-c \"{nginxConf}\" -p \"{tempDir}\"");
        WaitForPort(fcgiPort);
        WaitForPort(port);
        BaseUrl = $"http://127.0.0.1:{port}/";
    }

    static Process Start(string file, string args)
    {
        var psi = new ProcessStartInfo(file, args) { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        var p = Process.Start(psi);
        // Both redirected streams are read asynchronously and the lines are discarded, so the
        // child never stalls on a full output pipe.
        p.OutputDataReceived += (_, _) => { };
        p.ErrorDataReceived += (_, _) => { };
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        return p;
    }

    static void WaitForPort(int port)
    {
        // Tries up to 300 connects 100 ms apart, roughly 30 seconds, and returns on the first
        // success.
        for (int i = 0; i < 300; i++)
        {
            try { using var c = new TcpClient(); c.Connect(IPAddress.Loopback, port); return; }
            catch (SocketException) { Thread.Sleep(100); }
        }
        throw new TimeoutException("nothing listens on port " + port);
    }

    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        foreach (var d in Directory.GetDirectories(from))
            if (Path.GetFileName(d) != "obj") Copy(d, Path.Combine(to, Path.GetFileName(d)));
    }

    static int FreePort()
    {
        // Port 0 lets the system pick a free loopback port; the listener is stopped so the child
        // process can bind that port.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static string FindRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "lanlerel.csproj"))) dir = dir.Parent;
        return dir.FullName;
    }

    public Browser NewBrowser() => new Browser(BaseUrl);

    /// Arranges rows straight in the stand-in's SQLite file (SQLite syntax).
    public long Sql(string sql)
    {
        using var c = new SqliteConnection("Data Source=" + dataFile);
        c.Open();
        using var cmd = c.CreateCommand();
        // Returns the rowid of the last insert made by this statement; a fresh connection with no
        // insert yields 0.
        cmd.CommandText = sql + "; select last_insert_rowid();";
        return (long)cmd.ExecuteScalar();
    }

    public string Scalar(string sql)
    {
        using var c = new SqliteConnection("Data Source=" + dataFile);
        c.Open();
        using var cmd = c.CreateCommand();
        cmd.CommandText = sql;
        // A null or DBNull result, for example no matching row, comes back as an empty string.
        return Convert.ToString(cmd.ExecuteScalar());
    }

    public void Dispose()
    {
        // Stops the processes front to back, each with its process tree; any failure is ignored so
        // the rest still stop.
        foreach (var p in new[] { web, fcgi, db })
            try { p.Kill(true); p.WaitForExit(5000); } catch { }
        // Also removes the SQLite file and the generated configs.
        try { Directory.Delete(tempDir, true); } catch { }
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }
