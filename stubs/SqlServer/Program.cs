// Stand-in for Microsoft SQL Server (no SQL Server can be had on this machine): it speaks the TDS
// protocol that System.Data.SqlClient sends and keeps the data in SQLite.
// Usage: SqlServer <port> <sqlite-file> [<init.sql>]
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: SqlServer <port> <sqlite-file> [<init.sql>]");
            return 2;
        }
        int port = int.Parse(args[0]);
        bool fresh = !File.Exists(args[1]);
        var conn = new SqliteConnection("Data Source=" + args[1]);
        conn.Open();
        var engine = new Engine(conn);
        engine.ExecuteRaw("PRAGMA journal_mode=WAL");
        if (fresh && args.Length > 2)
        {
            // Batches are separated by lines holding just GO.
            string script = File.ReadAllText(args[2]);
            foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                foreach (var result in engine.ExecuteBatch(batch))
                    if (result.Error != null)
                        Console.Error.WriteLine("init.sql: " + result.Error + " in: " + result.Sql.Trim());
            }
        }

        // Listens on the loopback address only. SQL Server can accept connections from other
        // machines.
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SqlServer stand-in listening on 127.0.0.1:" + port);
        int spid = 51;
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            client.NoDelay = true;
            var session = new TdsSession(client, engine, spid++);
            new Thread(session.Run) { IsBackground = true }.Start();
        }
    }
}
