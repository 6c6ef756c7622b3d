// Stand-in for Microsoft SQL Server (no SQL Server can be had on this machine): it speaks the TDS
// protocol that System.Data.SqlClient sends and keeps the data in SQLite.
// This file splits T-SQL batches into statements, rewrites the bits SQLite lacks and runs them.
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn;

enum Kind { Int8, Int4, Int1, Bit, Float, DateTime, Text }

class Column
{
    public string Name;
    public Kind Kind;
}

class StatementResult
{
    public string Sql;
    public string Verb = "";          // first keyword, lower case
    public string Error;              // set when the statement failed
    public int ErrorNumber;
    public List<Column> Columns;      // null when the statement returns no rows
    public List<object[]> Rows;
    public int RecordsAffected;
}

class Engine
{
    const char Mark = '\u0001';       // brackets the index of a string literal taken out of the code
    const string Now = "(datetime('now','localtime'))";
    readonly SqliteConnection conn;
    // Declared T-SQL type of IDENTITY columns, which SQLite has to know as INTEGER PRIMARY KEY.
    readonly Dictionary<string, string> identityTypes = new(StringComparer.OrdinalIgnoreCase);

    public Engine(SqliteConnection conn)
    {
        this.conn = conn;
        LoadIdentityTypes();
    }

    public void ExecuteRaw(string sql)
    {
        lock (conn)
        {
            using var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }
    }

    // Runs the statements of a batch in order, with the parameter values by name (@p0 ...); stops after the first one that fails.
    public List<StatementResult> ExecuteBatch(string batch, Dictionary<string, string> values = null)
    {
        var results = new List<StatementResult>();
        lock (conn)
        {
            foreach (var (code, literals) in Split(batch))
            {
                var r = Execute(code, literals, values);
                results.Add(r);
                if (r.Error != null) break;
            }
        }
        return results;
    }

    StatementResult Execute(string code, List<string> literals, Dictionary<string, string> values)
    {
        var r = new StatementResult { Sql = Restore(code, literals) };
        Match verb = Regex.Match(code, @"^\s*\(*\s*(\w+)");
        r.Verb = verb.Success ? verb.Groups[1].Value.ToLowerInvariant() : "";
        // SET and USE are skipped with no effect here, while SQL Server applies the option or
        // switches database.
        if (r.Verb == "set" || r.Verb == "use") return r;   // session options: nothing to do
        try
        {
            r.Sql = Restore(Rewrite(code), literals);
            Run(r, values);
            if (r.Verb == "create" || r.Verb == "alter") LoadIdentityTypes();
        }
        catch (Exception e)
        {
            r.Error = e.Message;
            // Only 208, 207 and 102 come out of this stub; SQL Server reports each error under its
            // own number, so for instance a constraint failure arrives here as 102.
            r.ErrorNumber = r.Error.Contains("no such table") ? 208 : r.Error.Contains("no such column") ? 207 : 102;
            r.Columns = null;
        }
        return r;
    }

    // One statement through SQLite's own API, which tells declared column types apart from expressions.
    void Run(StatementResult r, Dictionary<string, string> values)
    {
        sqlite3 db = conn.Handle;
        int before = raw.sqlite3_total_changes(db);
        if (raw.sqlite3_prepare_v2(db, r.Sql, out sqlite3_stmt stmt) != raw.SQLITE_OK)
            throw new Exception(raw.sqlite3_errmsg(db).utf8_to_string());
        using (stmt)
        {
            foreach (var v in values ?? new())
            {
                int index = raw.sqlite3_bind_parameter_index(stmt, v.Key);
                if (index > 0 && v.Value == null) raw.sqlite3_bind_null(stmt, index);
                else if (index > 0) raw.sqlite3_bind_text(stmt, index, v.Value);
            }
            int n = raw.sqlite3_column_count(stmt);
            var rows = new List<object[]>();
            int rc;
            while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
            {
                var row = new object[n];
                for (int i = 0; i < n; i++)
                    row[i] = raw.sqlite3_column_type(stmt, i) switch
                    {
                        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(stmt, i),
                        raw.SQLITE_FLOAT => raw.sqlite3_column_double(stmt, i),
                        raw.SQLITE_TEXT => raw.sqlite3_column_text(stmt, i).utf8_to_string(),
                        raw.SQLITE_BLOB => Convert.ToBase64String(raw.sqlite3_column_blob(stmt, i)),
                        _ => null,
                    };
                rows.Add(row);
            }
            if (rc != raw.SQLITE_DONE) throw new Exception(raw.sqlite3_errmsg(db).utf8_to_string());
            r.RecordsAffected = raw.sqlite3_total_changes(db) - before;
            if (n == 0) return;
            r.Rows = rows;
            r.Columns = new List<Column>();
            for (int i = 0; i < n; i++)
            {
                string name = raw.sqlite3_column_name(stmt, i).utf8_to_string();
                string declared = raw.sqlite3_column_decltype(stmt, i).utf8_to_string()?.ToLowerInvariant();
                if (declared == "integer" && identityTypes.TryGetValue(name, out string id)) declared = id;
                r.Columns.Add(new Column { Name = name, Kind = KindOf(declared, rows, i) });
            }
        }
    }

    static Kind KindOf(string declared, List<object[]> rows, int i)
    {
        if (declared != null)
        {
            string t = Regex.Replace(declared, @"\s*\(.*$", "");
            switch (t)
            {
                case "bigint": return Kind.Int8;
                case "int": case "integer": return Kind.Int4;
                case "tinyint": return Kind.Int1;
                case "bit": return Kind.Bit;
                case "float": case "real": return Kind.Float;
                case "datetime": return Kind.DateTime;
                // Any other declared type, such as decimal or money, is reported as text here,
                // while SQL Server sends it with its own type.
                default: return Kind.Text;
            }
        }
        // An expression: go by the values it produced.
        Kind kind = Kind.Text;
        bool any = false;
        foreach (var row in rows)
        {
            object v = row[i];
            if (v == null) continue;
            Kind k = v is long l ? (l is >= int.MinValue and <= int.MaxValue ? Kind.Int4 : Kind.Int8)
                   : v is double ? Kind.Float : Kind.Text;
            if (!any) kind = k;
            else if (kind != k) kind = (kind, k) is (Kind.Int4, Kind.Int8) or (Kind.Int8, Kind.Int4) ? Kind.Int8 : Kind.Text;
            any = true;
        }
        return kind;
    }

    void LoadIdentityTypes()
    {
        // CREATE TABLE rewrites leave "col INTEGER /*bigint*/ PRIMARY KEY" in sqlite_master.
        var sqls = new List<string>();
        using (var cmd = conn.CreateCommand())
        {
            cmd.CommandText = "select sql from sqlite_master where type='table' and sql is not null";
            using var reader = cmd.ExecuteReader();
            while (reader.Read()) sqls.Add(reader.GetString(0));
        }
        foreach (string sql in sqls)
            foreach (Match m in Regex.Matches(sql, @"([\w\[\]""]+)\s+INTEGER\s*/\*(\w+)\*/"))
                identityTypes[m.Groups[1].Value.Trim('[', ']', '"')] = m.Groups[2].Value.ToLowerInvariant();
    }

    // Splits a batch on ';' outside literals, dropping comments; string literals are replaced by
    // Mark+index+Mark so that rewriting never touches their insides.

    static List<(string, List<string>)> Split(string batch)
    {
        var result = new List<(string, List<string>)>();
        var code = new StringBuilder();
        var literals = new List<string>();
        int i = 0, n = batch.Length;
        void Finish()
        {
            if (code.ToString().Trim().Length > 0) result.Add((code.ToString(), literals));
            code.Clear();
            literals = new List<string>();
        }
        while (i < n)
        {
            char c = batch[i];
            if (c == '\'')
            {
                int start = i++;
                while (i < n && !(batch[i] == '\'' && (i + 1 >= n || batch[i + 1] != '\''))) i += batch[i] == '\'' ? 2 : 1;
                i = Math.Min(i + 1, n);
                code.Append(Mark).Append(literals.Count).Append(Mark);
                literals.Add(batch.Substring(start, i - start));
            }
            else if (c == '[' || c == '"')
            {
                int end = batch.IndexOf(c == '[' ? ']' : '"', i + 1);
                end = end < 0 ? n : end + 1;
                code.Append(batch, i, end - i);
                i = end;
            }
            else if (c == '-' && i + 1 < n && batch[i + 1] == '-')
            {
                while (i < n && batch[i] != '\n') i++;
            }
            else if (c == '/' && i + 1 < n && batch[i + 1] == '*')
            {
                int end = batch.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = end < 0 ? n : end + 2;
                code.Append(' ');
            }
            else if (c == ';') { Finish(); i++; }
            else
            {
                code.Append(c);
                i++;
            }
        }
        Finish();
        return result;
    }

    static string Restore(string code, List<string> literals) =>
        Regex.Replace(code, Mark + @"(\d+)" + Mark, m => literals[int.Parse(m.Groups[1].Value)]);

    // T-SQL to SQLite, on code with the literals taken out.
    static string Rewrite(string sql)
    {
        sql = Regex.Replace(sql, @"\b[Nn](?=" + Mark + ")", "");                       // N'...' -> '...'
        sql = Regex.Replace(sql, @"\bgetdate\s*\(\s*\)", Now, RegexOptions.IgnoreCase);
        if (Regex.IsMatch(sql, @"^\s*create\s+table\b", RegexOptions.IgnoreCase)) sql = RewriteCreate(sql);
        return RewriteTop(sql);
    }

    // "X bigint IDENTITY(1,1) NOT NULL PRIMARY KEY" -> "X INTEGER /*bigint*/ PRIMARY KEY AUTOINCREMENT"
    static string RewriteCreate(string sql) =>
        Regex.Replace(sql, @"(\w+)\s+(\w+)\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY",
            m => m.Groups[1].Value + " INTEGER /*" + m.Groups[2].Value.ToLowerInvariant() + "*/ PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);

    // select top N ... -> select ... limit N, at the end of that select
    // (the end of the statement or the ')' closing the subquery it sits in). Innermost first.
    static string RewriteTop(string sql)
    {
        var matches = Regex.Matches(sql, @"\bselect\s+(top\s+(\d+)\s*)", RegexOptions.IgnoreCase);
        for (int k = matches.Count - 1; k >= 0; k--)
        {
            Match m = matches[k];
            string n = m.Groups[2].Value;
            int end = m.Index + m.Length, depth = 0;
            for (; end < sql.Length; end++)
            {
                if (sql[end] == '(') depth++;
                else if (sql[end] == ')' && depth-- == 0) break;
            }
            Group top = m.Groups[1];
            sql = sql.Substring(0, top.Index) + sql.Substring(top.Index + top.Length, end - top.Index - top.Length).TrimEnd()
                + " limit " + n + " " + sql.Substring(end);
        }
        return sql;
    }
}
