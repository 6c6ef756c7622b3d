// Stand-in for Microsoft SQL Server (no SQL Server can be had on this machine): it speaks the TDS
// protocol that System.Data.SqlClient sends and keeps the data in SQLite.
// This file is one client connection: TDS packets in, tokens (COLMETADATA, ROW, DONE, ...) out.
using System.Globalization;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

class TdsSession
{
    // Packet types
    const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
    // DONE status bits
    const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly DateTime Epoch = new DateTime(1900, 1, 1);

    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly Engine engine;
    readonly int spid;
    int packetSize = 4096;
    string database = "lanlerel";

    public TdsSession(TcpClient client, Engine engine, int spid)
    {
        this.client = client;
        this.engine = engine;
        this.spid = spid;
        stream = client.GetStream();
    }

    public void Run()
    {
        try
        {
            while (ReadMessage(out byte type, out byte[] data))
            {
                switch (type)
                {
                    case PreLogin: Send(PreLoginResponse()); break;
                    case Login7: Send(LoginResponse(data)); break;
                    case SqlBatch: Send(BatchResponse(data)); break;
                    case Rpc: Send(RpcResponse(data)); break;
                    case Attention: Send(Done(DoneAttn, 0, 0)); break;
                    // Other packet types, such as the transaction manager requests SqlClient sends
                    // for transactions or a bulk load, close the connection here, whereas SQL
                    // Server handles them.
                    default: return;
                }
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine("session " + spid + ": " + e); }
        finally { client.Close(); }
    }

    // Reads packets until end-of-message. The 0x08 (reset connection) status bit needs nothing from us.
    bool ReadMessage(out byte type, out byte[] data)
    {
        var body = new MemoryStream();
        var header = new byte[8];
        type = 0;
        while (true)
        {
            if (!ReadExactly(header, 8)) { data = null; return false; }
            type = header[0];
            int length = header[2] << 8 | header[3];
            var payload = new byte[Math.Max(0, length - 8)];
            if (!ReadExactly(payload, payload.Length)) { data = null; return false; }
            body.Write(payload);
            if ((header[1] & 0x01) != 0) break;
        }
        data = body.ToArray();
        return true;
    }

    bool ReadExactly(byte[] buffer, int count)
    {
        int got = 0;
        while (got < count)
        {
            int n = stream.Read(buffer, got, count - got);
            if (n == 0) return false;
            got += n;
        }
        return true;
    }

    // Sends a tabular-result message cut into packets of the negotiated size.
    void Send(Tokens tokens)
    {
        byte[] data = tokens.ToArray();
        int chunk = packetSize - 8, offset = 0;
        byte packetId = 1;
        var packet = new byte[packetSize];
        do
        {
            int n = Math.Min(chunk, data.Length - offset);
            bool last = offset + n >= data.Length;
            packet[0] = Reply;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)((n + 8) >> 8);
            packet[3] = (byte)(n + 8);
            packet[4] = (byte)(spid >> 8);
            packet[5] = (byte)spid;
            packet[6] = packetId++;
            packet[7] = 0;
            Array.Copy(data, offset, packet, 8, n);
            stream.Write(packet, 0, n + 8);
            offset += n;
        } while (offset < data.Length);
        stream.Flush();
    }

    static Tokens PreLoginResponse()
    {
        // Option table (token, offset, length) then the option data; offsets count from the start.
        byte[][] options = {
            new byte[] { 16, 0, 0, 0, 0, 0 },  // VERSION 16.0.0.0
            new byte[] { 0x02 },               // ENCRYPTION: not supported
            new byte[] { 0 },                  // INSTOPT: instance ok
            new byte[] { 0, 0, 0, 0 },         // THREADID
            new byte[] { 0 },                  // MARS off
        };
        var w = new Tokens();
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            w.Byte((byte)i).Byte((byte)(offset >> 8)).Byte((byte)offset).Byte(0).Byte((byte)options[i].Length);
            offset += options[i].Length;
        }
        w.Byte(0xFF);
        foreach (var o in options) w.Bytes(o);
        return w;
    }

    Tokens LoginResponse(byte[] login)
    {
        // Any login succeeds here because the user name and password in LOGIN7 are never read,
        // whereas SQL Server refuses a wrong password. The database name is likewise taken as
        // given, where SQL Server fails the login for a database that does not exist.
        int requested = BitConverter.ToInt32(login, 8);
        int oldSize = packetSize;
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        int dbOffset = BitConverter.ToUInt16(login, 68), dbLength = BitConverter.ToUInt16(login, 70);
        if (dbLength > 0 && dbOffset + dbLength * 2 <= login.Length)
            database = Encoding.Unicode.GetString(login, dbOffset, dbLength * 2);

        var w = new Tokens();
        EnvChange(w, 1, database, "master");
        EnvChange(w, 2, "us_english", "");
        var env = new Tokens();
        env.Byte(7).Byte((byte)Collation.Length).Bytes(Collation).Byte(0);
        w.Byte(0xE3).UShort(env.Length).Bytes(env.ToArray());
        EnvChange(w, 4, packetSize.ToString(), oldSize.ToString());

        var ack = new Tokens();
        ack.Byte(1).Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }).BVarChar("Microsoft SQL Server").Bytes(new byte[] { 16, 0, 0, 0 });
        w.Byte(0xAD).UShort(ack.Length).Bytes(ack.ToArray());
        w.Byte(0xFD).UShort(0).UShort(0).Long(0);
        return w;
    }

    static void EnvChange(Tokens w, byte type, string newValue, string oldValue)
    {
        var env = new Tokens();
        env.Byte(type).BVarChar(newValue).BVarChar(oldValue);
        w.Byte(0xE3).UShort(env.Length).Bytes(env.ToArray());
    }

    static Tokens Done(ushort status, ushort command, long count)
    {
        var w = new Tokens();
        w.Byte(0xFD).UShort(status).UShort(command).Long(count);
        return w;
    }

    Tokens BatchResponse(byte[] data)
    {
        int skip = HeadersEnd(data);
        string sql = Encoding.Unicode.GetString(data, skip, data.Length - skip);
        return Results(engine.ExecuteBatch(sql));
    }

    // TDS 7.2+ batches and RPCs start with ALL_HEADERS: a 4-byte total length covering the headers.
    static int HeadersEnd(byte[] data)
    {
        int end = data.Length >= 4 ? BitConverter.ToInt32(data, 0) : 0;
        return end < 4 || end > data.Length ? 0 : end;
    }

    // A command with parameters comes as the RPC sp_executesql: ALL_HEADERS, the procedure (name or id) and its
    // option flags, then the parameters: @stmt, @params (the declarations), and the values, each name, status, type, value.
    Tokens RpcResponse(byte[] data)
    {
        int pos = HeadersEnd(data);
        int nameLength = BitConverter.ToUInt16(data, pos);
        // The procedure name or id is skipped unread, so every RPC is run as sp_executesql would
        // be, with its first parameter as the SQL and those from the third on as values. SQL
        // Server runs the procedure actually named.
        pos += 2 + (nameLength == 0xFFFF ? 2 : nameLength * 2) + 2;
        var parameters = new List<(string Name, string Value)>();
        while (pos < data.Length && data[pos] != 0xFF && data[pos] != 0x80)
        {
            int length = data[pos++];
            string name = Encoding.Unicode.GetString(data, pos, length * 2);
            pos += length * 2 + 1;
            parameters.Add((name, ReadNVarChar(data, ref pos)));
        }
        var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var p in parameters.Skip(2)) values[p.Name] = p.Value;
        return Results(engine.ExecuteBatch(parameters[0].Value, values));
    }

    // An NVARCHAR parameter (the type SqlClient gives a string): max length and collation, then the value,
    // length-prefixed, or for nvarchar(max) in PLP chunks.
    static string ReadNVarChar(byte[] data, ref int pos)
    {
        // Only NVARCHAR parameters are read here. An int, date or other typed parameter throws,
        // and Run logs that and closes the connection, while SQL Server accepts every TDS
        // parameter type.
        if (data[pos] != 0xE7) throw new NotSupportedException("parameter type 0x" + data[pos].ToString("X2"));
        int max = BitConverter.ToUInt16(data, pos + 1);
        pos += 1 + 2 + Collation.Length;
        if (max != 0xFFFF)
        {
            int length = BitConverter.ToUInt16(data, pos);
            pos += 2;
            if (length == 0xFFFF) return null;
            pos += length;
            return Encoding.Unicode.GetString(data, pos - length, length);
        }
        long total = BitConverter.ToInt64(data, pos);
        pos += 8;
        if (total == -1) return null;
        var bytes = new MemoryStream();
        for (int n; (n = BitConverter.ToInt32(data, pos)) != 0; pos += n)
        {
            pos += 4;
            bytes.Write(data, pos, n);
        }
        pos += 4;
        return Encoding.Unicode.GetString(bytes.ToArray());
    }

    Tokens Results(List<StatementResult> results)
    {
        var w = new Tokens();
        if (results.Count == 0) w.Append(Done(0, 0, 0));
        for (int k = 0; k < results.Count; k++)
        {
            var r = results[k];
            ushort more = k < results.Count - 1 ? DoneMore : (ushort)0;
            if (r.Error != null)
            {
                Console.Error.WriteLine("error: " + r.Error + " in: " + (r.Sql.Length > 300 ? r.Sql[..300] + "..." : r.Sql));
                WriteError(w, r.ErrorNumber, r.Error);
                w.Append(Done(DoneError, 0, 0));
                break;
            }
            ushort command = r.Verb switch { "select" => 0xC1, "insert" => 0xC3, "delete" => 0xC4, "update" => 0xC5, _ => 0 };
            if (r.Columns != null)
            {
                WriteColumns(w, r.Columns);
                foreach (var row in r.Rows) WriteRow(w, r.Columns, row);
                w.Append(Done((ushort)(DoneCount | more), 0xC1, r.Rows.Count));
            }
            else if (r.Verb == "set" || r.Verb == "use")
                w.Append(Done(more, 0, 0));
            else
                w.Append(Done((ushort)(DoneCount | more), command, r.RecordsAffected));
        }
        return w;
    }

    void WriteError(Tokens w, int number, string message)
    {
        var e = new Tokens();
        e.Int(number).Byte(1).Byte(16).UShort(message.Length).Bytes(Encoding.Unicode.GetBytes(message))
         .BVarChar("lanlerel-sqlserver-standin").BVarChar("").Int(1);
        w.Byte(0xAA).UShort(e.Length).Bytes(e.ToArray());
    }

    static void WriteColumns(Tokens w, List<Column> columns)
    {
        // Every column is sent as nullable and every text column as nvarchar(max) with one fixed
        // collation, unlike SQL Server, which describes each column's declared nullability, type
        // and length.
        w.Byte(0x81).UShort(columns.Count);
        foreach (var c in columns)
        {
            w.Int(0).UShort(0x0009); // user type; flags: nullable, updatability unknown
            switch (c.Kind)
            {
                case Kind.Int8: w.Byte(0x26).Byte(8); break;
                case Kind.Int4: w.Byte(0x26).Byte(4); break;
                case Kind.Int1: w.Byte(0x26).Byte(1); break;
                case Kind.Bit: w.Byte(0x68).Byte(1); break;
                case Kind.Float: w.Byte(0x6D).Byte(8); break;
                case Kind.DateTime: w.Byte(0x6F).Byte(8); break;
                default: w.Byte(0xE7).UShort(0xFFFF).Bytes(Collation); break; // nvarchar(max)
            }
            w.BVarChar(c.Name);
        }
    }

    static void WriteRow(Tokens w, List<Column> columns, object[] row)
    {
        w.Byte(0xD1);
        for (int i = 0; i < columns.Count; i++)
        {
            object v = row[i];
            switch (columns[i].Kind)
            {
                case Kind.Int8: case Kind.Int4: case Kind.Int1:
                    long? l = ToLong(v);
                    int size = columns[i].Kind switch { Kind.Int8 => 8, Kind.Int4 => 4, _ => 1 };
                    if (l == null) w.Byte(0);
                    else w.Byte((byte)size).Bytes(BitConverter.GetBytes(l.Value).AsSpan(0, size).ToArray());
                    break;
                case Kind.Bit:
                    long? b = ToLong(v);
                    if (b == null) w.Byte(0); else w.Byte(1).Byte(b.Value != 0 ? (byte)1 : (byte)0);
                    break;
                case Kind.Float:
                    double? d = v is double x ? x : v is long y ? y : double.TryParse(v as string, NumberStyles.Float, CultureInfo.InvariantCulture, out double z) ? z : null;
                    if (d == null) w.Byte(0); else w.Byte(8).Bytes(BitConverter.GetBytes(d.Value));
                    break;
                case Kind.DateTime:
                    DateTime? t = ToDateTime(v);
                    if (t == null) { w.Byte(0); break; }
                    int days = (t.Value.Date - Epoch).Days;
                    uint ticks = (uint)Math.Min(25919999, Math.Round(t.Value.TimeOfDay.TotalMilliseconds * 0.3));
                    w.Byte(8).Int(days).Bytes(BitConverter.GetBytes(ticks));
                    break;
                default:
                    if (v == null) { w.Long(-1); break; } // PLP NULL
                    string s = v is double f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
                    byte[] bytes = Encoding.Unicode.GetBytes(s);
                    w.Long(bytes.Length);
                    if (bytes.Length > 0) w.Int(bytes.Length).Bytes(bytes);
                    w.Int(0); // PLP terminator
                    break;
            }
        }
    }

    static long? ToLong(object v)
    {
        if (v is long l) return l;
        if (v is double d) return (long)d;
        return long.TryParse(v as string, NumberStyles.Integer, CultureInfo.InvariantCulture, out l) ? l : null;
    }

    static DateTime? ToDateTime(object v)
    {
        // Stored as SQLite text 'yyyy-MM-dd HH:mm:ss' (getdate() and the defaults write that).
        return DateTime.TryParse(v as string, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out DateTime t) && t.Year >= 1753 ? t : null;
    }
}

// Little-endian token writer.
class Tokens
{
    readonly MemoryStream ms = new MemoryStream();
    public int Length => (int)ms.Length;
    public byte[] ToArray() => ms.ToArray();
    public Tokens Byte(byte b) { ms.WriteByte(b); return this; }
    public Tokens Bytes(byte[] b) { ms.Write(b, 0, b.Length); return this; }
    public Tokens UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
    public Tokens Int(int v) => Bytes(BitConverter.GetBytes(v));
    public Tokens Long(long v) => Bytes(BitConverter.GetBytes(v));
    public Tokens BVarChar(string s) => Byte((byte)s.Length).Bytes(Encoding.Unicode.GetBytes(s));
    public Tokens Append(Tokens t) => Bytes(t.ToArray());
}
