// STAND-IN FOR SQL SERVER (not the real server): a small TDS 7.4 listener on 127.0.0.1 that answers
// Mono's System.Data.SqlClient and hands every statement on to SQLite, translating the few pieces of
// T-SQL that the site's own SQL uses (dbo., TOP n, ISNULL, GETDATE, IDENTITY).
// Usage: dotnet run -- <database file> <port> <schema.sql>   (the schema runs when the file is new)
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

static class Program
{
    static SqliteConnection db;
    static readonly object dbLock = new object();

    static void Main(string[] args)
    {
        bool fresh = !File.Exists(args[0]);
        db = new SqliteConnection("Data Source=" + args[0]);
        db.Open();
        if (fresh)
        {
            using var cmd = db.CreateCommand();
            cmd.CommandText = Translate(File.ReadAllText(args[2]));
            cmd.ExecuteNonQuery();
        }
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[1] + ", database " + args[0]);
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => { try { new Session(client.GetStream()).Run(); } catch (Exception) { } client.Close(); }).Start();
        }
    }

    // ---- T-SQL to SQLite ----
    public static string Translate(string sql)
    {
        sql = Regex.Replace(sql, @"\bdbo\.", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bINT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
        // SELECT TOP n ... → SELECT ... LIMIT n, at the end of that same SELECT (innermost last so positions hold)
        var tops = Regex.Matches(sql, @"\bSELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
        for (int k = tops.Count - 1; k >= 0; k--)
        {
            var m = tops[k];
            int end = EndOfSelect(sql, m.Index + m.Length);
            sql = sql.Substring(0, end) + " LIMIT " + m.Groups[1].Value + sql.Substring(end);
            sql = sql.Substring(0, m.Index) + "SELECT " + sql.Substring(m.Index + m.Length);
        }
        return sql;
    }

    // the first ')' that closes the parenthesis the SELECT stands in, or ';' or the end, outside strings
    static int EndOfSelect(string sql, int from)
    {
        int depth = 0;
        for (int i = from; i < sql.Length; i++)
        {
            char c = sql[i];
            if (c == '\'') { i = sql.IndexOf('\'', i + 1); if (i < 0) return sql.Length; }
            else if (c == '(') depth++;
            else if (c == ')') { if (depth == 0) return i; depth--; }
            else if (c == ';' && depth == 0) return i;
        }
        return sql.Length;
    }

    public static object Run(string sql, List<KeyValuePair<string, object>> parameters, out List<Result> results)
    {
        results = new List<Result>();
        // Every session shares the one SQLite connection and runs one statement at a time under
        // this lock, whereas SQL Server runs sessions side by side.
        lock (dbLock)
        {
            using var cmd = db.CreateCommand();
            // Each statement is rewritten by Translate and run on SQLite rather than executed as
            // T-SQL as SQL Server would, so syntax beyond those few rewrites fails or follows
            // SQLite's rules.
            cmd.CommandText = Translate(sql);
            foreach (var p in parameters)
                if (Regex.IsMatch(cmd.CommandText, Regex.Escape(p.Key) + @"\b", RegexOptions.IgnoreCase))
                    cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
            using var reader = cmd.ExecuteReader();
            do
            {
                if (reader.FieldCount == 0) continue;
                var r = new Result();
                for (int i = 0; i < reader.FieldCount; i++) r.Names.Add(reader.GetName(i));
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++) row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    r.Rows.Add(row);
                }
                results.Add(r);
            } while (reader.NextResult());
            return reader.RecordsAffected;
        }
    }
}

class Result
{
    public List<string> Names = new List<string>();
    public List<object[]> Rows = new List<object[]>();
}

class Session
{
    readonly Stream s;
    int packetSize = 4096;
    public Session(Stream s) { this.s = s; }

    public void Run()
    {
        while (true)
        {
            var (type, status, msg) = ReadMessage();
            if (msg == null) return;
            var o = new MemoryStream();
            if ((status & 0x18) != 0) EnvChange(o, 18, new byte[] { 0 }, new byte[] { 0 }); // reset connection: nothing kept per session
            switch (type)
            {
                case 0x12: PreLogin(o); break;
                case 0x10: Login(o, msg); break;
                case 0x01: Batch(o, msg); break;
                case 0x03: Rpc(o, msg); break;
                case 0x06: Done(o, 0xFD, 0x20, 0); break; // attention: every request was already answered whole
                // SqlTransaction begin, commit and rollback requests arrive here and are only
                // acknowledged; SQLite commits each statement on its own, so a rollback undoes
                // nothing, unlike SQL Server.
                case 0x0E: Done(o, 0xFD, 0, 0); break; // transaction manager request: nothing to do
                default: return;
            }
            Send(o.ToArray());
        }
    }

    (int, int, byte[]) ReadMessage()
    {
        var body = new MemoryStream();
        int type = 0, firstStatus = -1;
        while (true)
        {
            var h = ReadExact(8);
            if (h == null) return (0, 0, null);
            type = h[0];
            if (firstStatus < 0) firstStatus = h[1];
            int len = (h[2] << 8) | h[3];
            var b = ReadExact(len - 8);
            if (b == null) return (0, 0, null);
            body.Write(b);
            if ((h[1] & 1) != 0) return (type, firstStatus, body.ToArray());
        }
    }

    byte[] ReadExact(int n)
    {
        var b = new byte[n];
        int got = 0;
        while (got < n)
        {
            int r = s.Read(b, got, n - got);
            if (r <= 0) return null;
            got += r;
        }
        return b;
    }

    void Send(byte[] data)
    {
        int max = packetSize - 8, off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            var h = new byte[] { 0x04, (byte)(off + n >= data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 };
            s.Write(h);
            s.Write(data, off, n);
            off += n;
        } while (off < data.Length);
        s.Flush();
    }

    // ---- handshake ----
    void PreLogin(MemoryStream o)
    {
        // VERSION, ENCRYPTION = not supported (the login then goes in clear), INSTOPT, THREADID, MARS off
        var opts = new (byte, byte[])[] {
            (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }),
            (3, new byte[0]), (4, new byte[] { 0 }) };
        int off = opts.Length * 5 + 1;
        var data = new MemoryStream();
        foreach (var (tok, v) in opts)
        {
            o.WriteByte(tok); o.WriteByte((byte)(off >> 8)); o.WriteByte((byte)off);
            o.WriteByte(0); o.WriteByte((byte)v.Length);
            data.Write(v); off += v.Length;
        }
        o.WriteByte(0xFF);
        o.Write(data.ToArray());
    }

    void Login(MemoryStream o, byte[] m)
    {
        // The login is accepted without checking the user name or password, and whatever database
        // name the client sends is acknowledged, where SQL Server authenticates and rejects a
        // database it does not have.
        int requested = BitConverter.ToInt32(m, 8);
        int dbOff = BitConverter.ToUInt16(m, 68), dbLen = BitConverter.ToUInt16(m, 70);
        string database = dbLen > 0 ? Encoding.Unicode.GetString(m, dbOff, dbLen * 2) : "master";
        var ack = new MemoryStream();
        ack.WriteByte(1);
        ack.Write(new byte[] { 0x74, 0, 0, 4 });
        BVarChar(ack, "Microsoft SQL Server");
        ack.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        o.WriteByte(0xAD); U16(o, (int)ack.Length); o.Write(ack.ToArray());
        EnvChange(o, 1, Bv(database), Bv("master"));
        EnvChange(o, 7, new byte[] { 5, 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[] { 0 });
        EnvChange(o, 2, Bv("us_english"), Bv(""));
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        EnvChange(o, 4, Bv(packetSize.ToString()), Bv("4096"));
        Done(o, 0xFD, 0, 0);
    }

    // ---- requests ----
    static int SkipHeaders(byte[] m) => m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0;

    void Batch(MemoryStream o, byte[] m)
    {
        int start = SkipHeaders(m);
        string sql = Encoding.Unicode.GetString(m, start, m.Length - start);
        Execute(o, sql, new List<KeyValuePair<string, object>>(), false);
    }

    void Rpc(MemoryStream o, byte[] m)
    {
        int p = SkipHeaders(m);
        int nameLen = BitConverter.ToUInt16(m, p); p += 2;
        string proc;
        if (nameLen == 0xFFFF) { proc = BitConverter.ToUInt16(m, p) == 10 ? "sp_executesql" : "proc"; p += 2; }
        else { proc = Encoding.Unicode.GetString(m, p, nameLen * 2); p += nameLen * 2; }
        p += 2; // option flags
        var values = new List<KeyValuePair<string, object>>();
        string missing = null;
        while (p < m.Length && m[p] != 0xFF && m[p] != 0x80)
        {
            int n = m[p++];
            string name = Encoding.Unicode.GetString(m, p, n * 2); p += n * 2;
            byte flags = m[p++];
            object v = ReadValue(m, ref p);
            if ((flags & 2) != 0 && missing == null) missing = name;
            values.Add(new KeyValuePair<string, object>(name, v));
        }
        // Only sp_executesql calls run; any other procedure name gets error 2812 here even where
        // SQL Server would run it.
        if (!proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
        {
            Error(o, 2812, "Could not find stored procedure '" + proc + "'.");
            Done(o, 0xFE, 0x02, 0);
            return;
        }
        if (missing != null)
        {
            Error(o, 8178, "The parameterized query expects the parameter '" + missing + "', which was not supplied.");
            Done(o, 0xFE, 0x02, 0);
            return;
        }
        var pars = values.Skip(2).ToList();
        Execute(o, (string)values[0].Value, pars, true);
    }

    void Execute(MemoryStream o, string sql, List<KeyValuePair<string, object>> pars, bool rpc)
    {
        byte doneToken = rpc ? (byte)0xFF : (byte)0xFD;
        int affected;
        List<Result> results;
        try
        {
            affected = (int)Program.Run(sql, pars, out results);
        }
        catch (Exception e)
        {
            // SQLite errors come back as message number 50000 carrying SQLite's own text, instead
            // of the specific SQL Server error numbers a client might test for.
            Error(o, 50000, e.Message);
            Done(o, rpc ? (byte)0xFE : (byte)0xFD, 0x02, 0);
            return;
        }
        foreach (var r in results) WriteResult(o, r, doneToken);
        if (affected >= 0) Done(o, doneToken, 0x10 | (rpc ? 1 : 0), affected, 0xC5);
        else if (!rpc) Done(o, 0xFD, 0, 0);
        if (rpc)
        {
            o.WriteByte(0x79); o.Write(BitConverter.GetBytes(0));
            Done(o, 0xFE, 0, 0);
        }
    }

    // ---- parameter values (TYPE_INFO followed by the value) ----
    static object ReadValue(byte[] m, ref int p)
    {
        byte t = m[p++];
        switch (t)
        {
            case 0x30: return (long)m[p++];
            case 0x32: return (long)m[p++];
            case 0x34: { long v = BitConverter.ToInt16(m, p); p += 2; return v; }
            case 0x38: { long v = BitConverter.ToInt32(m, p); p += 4; return v; }
            case 0x7F: { long v = BitConverter.ToInt64(m, p); p += 8; return v; }
            case 0x3E: { double v = BitConverter.ToDouble(m, p); p += 8; return v; }
            case 0x26: case 0x68: // INTN, BITN
            {
                p++; int len = m[p++]; long v = 0;
                if (len == 0) return null;
                if (len == 1) v = m[p]; else if (len == 2) v = BitConverter.ToInt16(m, p);
                else if (len == 4) v = BitConverter.ToInt32(m, p); else v = BitConverter.ToInt64(m, p);
                p += len; return v;
            }
            case 0x6D: // FLTN
            {
                p++; int len = m[p++];
                if (len == 0) return null;
                double v = len == 4 ? BitConverter.ToSingle(m, p) : BitConverter.ToDouble(m, p);
                p += len; return v;
            }
            case 0x6A: case 0x6C: // DECIMALN, NUMERICN
            {
                p++; p++; int scale = m[p++]; int len = m[p++];
                if (len == 0) return null;
                int sign = m[p];
                var mag = new System.Numerics.BigInteger(m.AsSpan(p + 1, len - 1), isUnsigned: true);
                p += len;
                decimal d = (decimal)mag / (decimal)Math.Pow(10, scale);
                // Decimal and numeric parameters are handed on as double, losing exactness that
                // SQL Server's decimal type keeps.
                return (double)(sign == 1 ? d : -d);
            }
            case 0x6F: // DATETIMN
            {
                p++; int len = m[p++];
                if (len == 0) return null;
                DateTime d;
                if (len == 8) d = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, p)).AddMilliseconds(BitConverter.ToUInt32(m, p + 4) * 10 / 3.0);
                else d = new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(m, p)).AddMinutes(BitConverter.ToUInt16(m, p + 2));
                // Datetime parameters are passed on as text in this layout, not as a date value as
                // in SQL Server.
                p += len; return d.ToString("yyyy-MM-dd HH:mm:ss");
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: // NVARCHAR, NCHAR, VARCHAR, CHAR
            {
                int max = BitConverter.ToUInt16(m, p); p += 2 + 5;
                bool unicode = t == 0xE7 || t == 0xEF;
                byte[] bytes;
                if (max == 0xFFFF) bytes = ReadPlp(m, ref p);
                else
                {
                    int len = BitConverter.ToUInt16(m, p); p += 2;
                    if (len == 0xFFFF) bytes = null;
                    else { bytes = m.AsSpan(p, len).ToArray(); p += len; }
                }
                if (bytes == null) return null;
                return unicode ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
            }
            case 0x63: // NTEXT
            {
                p += 4 + 5; int len = BitConverter.ToInt32(m, p); p += 4;
                if (len < 0) return null;
                string v = Encoding.Unicode.GetString(m, p, len); p += len; return v;
            }
            default: throw new NotSupportedException("TDS type 0x" + t.ToString("X2"));
        }
    }

    static byte[] ReadPlp(byte[] m, ref int p)
    {
        ulong total = BitConverter.ToUInt64(m, p); p += 8;
        if (total == ulong.MaxValue) return null;
        var b = new MemoryStream();
        while (true)
        {
            int chunk = BitConverter.ToInt32(m, p); p += 4;
            if (chunk == 0) break;
            b.Write(m, p, chunk); p += chunk;
        }
        return b.ToArray();
    }

    // ---- results ----
    // Each column is typed from its values: all integers → INT (or BIGINT), reals → FLOAT, else NVARCHAR.
    static void WriteResult(MemoryStream o, Result r, byte doneToken)
    {
        // Columns never come back as datetime, bit or decimal, as SQL Server would send them from
        // their declared types; an empty or all-null column goes out as NVARCHAR, and dates, which
        // SQLite keeps as text, go out as strings.
        int n = r.Names.Count;
        var kind = new char[n];
        for (int i = 0; i < n; i++)
        {
            char k = '?';
            foreach (var row in r.Rows)
            {
                var v = row[i];
                if (v == null) continue;
                char vk = v is long l ? (l >= int.MinValue && l <= int.MaxValue ? 'i' : 'l') : v is double ? 'f' : 's';
                k = k == '?' ? vk : k == vk ? k : (k == 'i' && vk == 'l') || (k == 'l' && vk == 'i') ? 'l' : (k != 's' && vk != 's') ? 'f' : 's';
            }
            if (k == 's' || k == '?')
                k = r.Rows.Any(row => row[i] != null && Convert.ToString(row[i]).Length > 4000) ? 'm' : 's';
            kind[i] = k;
        }
        o.WriteByte(0x81); U16(o, n);
        for (int i = 0; i < n; i++)
        {
            o.Write(new byte[] { 0, 0, 0, 0, 0x09, 0 }); // user type, flags: nullable, updateable unknown
            switch (kind[i])
            {
                case 'i': o.WriteByte(0x26); o.WriteByte(4); break;
                case 'l': o.WriteByte(0x26); o.WriteByte(8); break;
                case 'f': o.WriteByte(0x6D); o.WriteByte(8); break;
                default:
                    o.WriteByte(0xE7); U16(o, kind[i] == 'm' ? 0xFFFF : 8000);
                    o.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
                    break;
            }
            BVarChar(o, r.Names[i]);
        }
        foreach (var row in r.Rows)
        {
            o.WriteByte(0xD1);
            for (int i = 0; i < n; i++)
            {
                var v = row[i];
                switch (kind[i])
                {
                    case 'i': if (v == null) o.WriteByte(0); else { o.WriteByte(4); o.Write(BitConverter.GetBytes((int)(long)v)); } break;
                    case 'l': if (v == null) o.WriteByte(0); else { o.WriteByte(8); o.Write(BitConverter.GetBytes((long)v)); } break;
                    case 'f': if (v == null) o.WriteByte(0); else { o.WriteByte(8); o.Write(BitConverter.GetBytes(Convert.ToDouble(v))); } break;
                    case 'm':
                        if (v == null) { o.Write(BitConverter.GetBytes(ulong.MaxValue)); break; }
                        var mb = Encoding.Unicode.GetBytes(Convert.ToString(v));
                        o.Write(BitConverter.GetBytes((ulong)mb.Length));
                        if (mb.Length > 0) { o.Write(BitConverter.GetBytes(mb.Length)); o.Write(mb); }
                        o.Write(BitConverter.GetBytes(0));
                        break;
                    default:
                        if (v == null) { U16(o, 0xFFFF); break; }
                        var b = Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                        U16(o, b.Length); o.Write(b);
                        break;
                }
            }
        }
        Done(o, doneToken, 0x10 | 0x01, r.Rows.Count, 0xC1);
    }

    // ---- tokens ----
    // curCmd 0xC1 (SELECT) marks a row count that the client must not take as rows affected
    static void Done(MemoryStream o, byte token, int status, long count, int curCmd = 0)
    {
        o.WriteByte(token); U16(o, status); U16(o, curCmd); o.Write(BitConverter.GetBytes(count));
    }

    static void Error(MemoryStream o, int number, string message)
    {
        var e = new MemoryStream();
        e.Write(BitConverter.GetBytes(number)); e.WriteByte(1); e.WriteByte(16);
        U16(e, message.Length); e.Write(Encoding.Unicode.GetBytes(message));
        BVarChar(e, "sqlserver-stub"); BVarChar(e, ""); e.Write(BitConverter.GetBytes(1));
        o.WriteByte(0xAA); U16(o, (int)e.Length); o.Write(e.ToArray());
    }

    static void EnvChange(MemoryStream o, byte type, byte[] newValue, byte[] oldValue)
    {
        o.WriteByte(0xE3); U16(o, 1 + newValue.Length + oldValue.Length);
        o.WriteByte(type); o.Write(newValue); o.Write(oldValue);
    }

    static byte[] Bv(string v) { var m = new MemoryStream(); BVarChar(m, v); return m.ToArray(); }
    static void BVarChar(MemoryStream o, string v) { o.WriteByte((byte)v.Length); o.Write(Encoding.Unicode.GetBytes(v)); }
    static void U16(MemoryStream o, int v) { o.WriteByte((byte)v); o.WriteByte((byte)(v >> 8)); }
}
