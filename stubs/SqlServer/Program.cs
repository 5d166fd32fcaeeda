// Stand-in for Microsoft SQL Server, not SQL Server itself: a small TDS 7.4 server on 127.0.0.1 that
// System.Data.SqlClient talks to as to SQL Server, and that hands every request on to MariaDB.
// A login opens a MariaDB connection with the same user name, password and database (a refused one
// gets SQL Server's error 18456). SQL batches and sp_executesql run as T-SQL translated by Tsql.cs;
// any other RPC runs CALL of the MariaDB procedure of that name, @X given to its parameter p_X and
// missing ones NULL. Transaction manager requests begin, commit and roll back. Results come back
// typed as SQL Server would type them; MariaDB errors come back as SQL errors.
// Settings (environment): OBROTIX_TDS_PORT (1433), OBROTIX_DB_HOST (127.0.0.1), OBROTIX_DB_PORT (3307).
using System.Collections.Concurrent;
using System.Data.Common;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using MySqlConnector;

// Accepts loopback connections forever and gives each one its own Session on a long-running task.
// A Session reads each request whole by joining packets until the end-of-message bit is set. It
// builds every reply as tokens in an in-memory buffer through a single BinaryWriter, and Flush
// then cuts that buffer into packets no larger than the negotiated size. Done records in mark how
// far the reply is complete, so a failing request drops only the tokens written after the last
// DONE before its error and final DONE are added. Login must succeed before any other request is
// read, because every later step uses the MariaDB connection it opens.
string Setting(string name, string def) => Environment.GetEnvironmentVariable(name) ?? def;
Session.Db = (Setting("OBROTIX_DB_HOST", "127.0.0.1"), uint.Parse(Setting("OBROTIX_DB_PORT", "3307")));
var listener = new TcpListener(IPAddress.Loopback, int.Parse(Setting("OBROTIX_TDS_PORT", "1433")));
listener.Start();
while (true)
{
    var client = listener.AcceptTcpClient();
    _ = Task.Factory.StartNew(() => new Session(client).Run(), TaskCreationOptions.LongRunning);
}

class TdsException(int number, string message) : Exception(message) { public int Number = number; }

class Session(TcpClient client)
{
    public static (string Host, uint Port) Db;
    static readonly ConcurrentDictionary<string, List<(string Name, string Type)>> procs = new(StringComparer.OrdinalIgnoreCase);
    static readonly byte[] collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    static readonly CultureInfo inv = CultureInfo.InvariantCulture;
    readonly NetworkStream net = client.GetStream();
    readonly MemoryStream buf = new();
    BinaryWriter w;
    MySqlConnection my;
    int packetSize = 4096;
    long mark, tran, tranSeq;

    public void Run()
    {
        w = new BinaryWriter(buf);
        try
        {
            var (type, _, msg) = Read();
            if (type == 0x12)
            {
                // PRELOGIN answer: version 11.0, encryption not supported, no instance, no MARS.
                w.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 11, 0, 0, 0, 0, 0, 2, 0, 0 });
                Flush();
                (type, _, msg) = Read();
            }
            if (type != 0x10 || !Login(msg)) return;
            while (true)
            {
                var (t, status, d) = Read();
                try
                {
                    if ((status & 0x08) != 0) { my.ResetConnectionAsync().GetAwaiter().GetResult(); tran = 0; } // pooled connection reused
                    int p = t is 1 or 3 or 0x0E ? BitConverter.ToInt32(d, 0) : 0; // skips ALL_HEADERS
                    switch (t)
                    {
                        case 1: Exec(Tsql.Translate(Encoding.Unicode.GetString(d, p, d.Length - p)), [], false); break;
                        case 3: Rpc(new Reader(d, p)); break;
                        case 0x0E: Transaction(new Reader(d, p)); break;
                        // Requests run one at a time on this thread, so an attention is read only
                        // after the request it targets has already finished; SQL Server stops the
                        // running request instead.
                        case 6: Done(0xFD, 0x20, 0, 0); break; // attention acknowledged
                        // Other request types, bulk load among them, are refused here, while SQL
                        // Server accepts them.
                        default: throw new TdsException(50000, $"Unsupported request type {t}.");
                    }
                }
                catch (Exception e)
                {
                    buf.SetLength(mark);
                    Error(e is MySqlException m ? m.Number : (e as TdsException)?.Number ?? 50000, 16, e.Message);
                    Done(0xFD, 2, 0, 0);
                }
                Flush();
            }
        }
        catch (Exception) { } // the client went away
        finally { my?.Dispose(); client.Dispose(); }
    }

    (byte Type, byte Status, byte[] Data) Read()
    {
        var ms = new MemoryStream();
        var h = new byte[8];
        byte type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            net.ReadExactly(h);
            if (first) (type, status) = (h[0], h[1]);
            var body = new byte[(h[2] << 8 | h[3]) - 8];
            net.ReadExactly(body);
            ms.Write(body);
            if ((h[1] & 1) != 0) return (type, status, ms.ToArray());
        }
    }

    void Flush()
    {
        var data = buf.ToArray();
        buf.SetLength(0);
        mark = 0;
        int off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(packetSize - 8, data.Length - off);
            // Every session reports the same SPID in the packet header, where SQL Server sends
            // each session's own.
            net.Write(new byte[] { 4, (byte)(off + n == data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 51, id++, 0 });
            net.Write(data, off, n);
            off += n;
        } while (off < data.Length);
    }

    bool Login(byte[] d)
    {
        string Field(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
        var pw = d.AsSpan(BitConverter.ToUInt16(d, 44), BitConverter.ToUInt16(d, 46) * 2).ToArray();
        for (int i = 0; i < pw.Length; i++) { int b = pw[i] ^ 0xA5; pw[i] = (byte)(b << 4 | b >> 4); }
        string user = Field(40), db = Field(68);
        packetSize = Math.Clamp(BitConverter.ToInt32(d, 8), 512, 32767);
        try
        {
            my = new MySqlConnection(new MySqlConnectionStringBuilder
            {
                Server = Db.Host, Port = Db.Port, UserID = user, Password = Encoding.Unicode.GetString(pw),
                Database = db, SslMode = MySqlSslMode.None, ConvertZeroDateTime = true, Pooling = false, // each login checks the password as it is now
            }.ConnectionString);
            my.Open();
        }
        catch (MySqlException)
        {
            my = null;
            Error(18456, 14, $"Login failed for user '{user}'.");
            Done(0xFD, 2, 0, 0);
            Flush();
            return false;
        }
        Env(1, U(db), U("master"), true);
        Env(7, collation, [], false);
        var prog = U("Microsoft SQL Server");
        w.Write((byte)0xAD); w.Write((ushort)(10 + prog.Length));
        w.Write(new byte[] { 1, 0x74, 0, 0, 4, (byte)(prog.Length / 2) }); w.Write(prog); w.Write(new byte[] { 11, 0, 0, 0 });
        Env(4, U(packetSize.ToString(inv)), U("4096"), true);
        if ((d[27] & 0x10) != 0) w.Write(new byte[] { 0xAE, 0xFF }); // FEATUREEXTACK: none
        Done(0xFD, 0, 0, 0);
        Flush();
        return true;
    }

    void Rpc(Reader r)
    {
        int len = r.U16();
        // Of the procedure ids that SQL Server accepts in place of a name, only 10, sp_executesql,
        // is handled; any other id is refused.
        string name = len != 0xFFFF ? r.Str(len) : r.U16() == 10 ? "sp_executesql" : throw new TdsException(2812, "Unsupported procedure id.");
        name = name.Replace("[", "").Replace("]", "");
        r.U16(); // option flags
        var ps = new List<(string Name, object Value)>();
        while (r.P < r.D.Length && r.D[r.P] != 0xFF)
        {
            string pn = r.Str(r.U8());
            // The status flags are skipped, so output parameters never get RETURNVALUE tokens
            // back, unlike with SQL Server.
            r.U8(); // status flags
            ps.Add((pn, r.Value()));
        }
        if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            // statement, parameter declarations, then the parameters; date texts become ISO dates
            Exec(Tsql.Translate((string)ps[0].Value), ps.Skip(2).Select(p => (p.Name, p.Value is string s ? Tsql.Date(s) ?? s : p.Value)), true);
            return;
        }
        var args = Parameters(name) ?? throw new TdsException(2812, $"Could not find stored procedure '{name}'.");
        var extra = ps.FirstOrDefault(p => !args.Any(a => Same(p.Name, a.Name)));
        if (extra.Name != null) throw new TdsException(8145, $"{extra.Name} is not a parameter for procedure {name}.");
        Exec($"CALL `{name.Replace("`", "``")}`({string.Join(",", args.Select((_, i) => "@p" + i))})",
            args.Select((a, i) =>
            {
                object v = ps.FirstOrDefault(p => Same(p.Name, a.Name)).Value ?? DBNull.Value;
                return ("@p" + i, v is string s && a.Type is "date" or "datetime" or "timestamp" ? Tsql.Date(s) ?? s : v);
            }), true);
    }

    // @X of the client is the procedure's p_X (or X), in any case.
    static bool Same(string client, string param) =>
        ("p_" + client.TrimStart('@')).Equals(param, StringComparison.OrdinalIgnoreCase) || client.TrimStart('@').Equals(param, StringComparison.OrdinalIgnoreCase);

    // The procedure's parameters in order, or null when there is no such procedure.
    List<(string Name, string Type)> Parameters(string name)
    {
        string key = my.Database + "." + name;
        if (procs.TryGetValue(key, out var list)) return list;
        using var cmd = new MySqlCommand("SELECT p.PARAMETER_NAME, p.DATA_TYPE FROM information_schema.ROUTINES r " +
            "LEFT JOIN information_schema.PARAMETERS p ON p.SPECIFIC_SCHEMA = r.ROUTINE_SCHEMA AND p.SPECIFIC_NAME = r.ROUTINE_NAME AND p.ROUTINE_TYPE = 'PROCEDURE' " +
            "WHERE r.ROUTINE_SCHEMA = DATABASE() AND r.ROUTINE_TYPE = 'PROCEDURE' AND r.ROUTINE_NAME = @n ORDER BY p.ORDINAL_POSITION", my);
        cmd.Parameters.AddWithValue("@n", name);
        list = new();
        bool found = false;
        using (var rd = cmd.ExecuteReader())
            while (rd.Read())
            {
                found = true;
                if (!rd.IsDBNull(0)) list.Add((rd.GetString(0), rd.GetString(1).ToLowerInvariant()));
            }
        return found ? procs[key] = list : null;
    }

    void Transaction(Reader r)
    {
        // Only the request type is read; the isolation level and transaction name that a begin
        // request carries are ignored, and savepoint or distributed transaction requests are
        // refused, unlike with SQL Server.
        int type = r.U16();
        if (type == 5) // TM_BEGIN_XACT
        {
            new MySqlCommand("START TRANSACTION", my).ExecuteNonQuery();
            tran = ++tranSeq;
            Env(8, BitConverter.GetBytes(tran), [], false);
        }
        else if (type is 7 or 8) // TM_COMMIT_XACT, TM_ROLLBACK_XACT
        {
            new MySqlCommand(type == 7 ? "COMMIT" : "ROLLBACK", my).ExecuteNonQuery();
            Env((byte)(type == 7 ? 9 : 10), [], BitConverter.GetBytes(tran), false);
            tran = 0;
        }
        else throw new TdsException(50000, $"Unsupported transaction request {type}.");
        Done(0xFD, 0, 0, 0);
    }

    void Exec(string sql, IEnumerable<(string Name, object Value)> ps, bool rpc)
    {
        byte inner = rpc ? (byte)0xFF : (byte)0xFD; // DONEINPROC in an RPC, DONE in a batch
        using (var cmd = new MySqlCommand(sql, my))
        {
            foreach (var (n, v) in ps) cmd.Parameters.AddWithValue(n.StartsWith('@') ? n : "@" + n, v);
            using var rd = cmd.ExecuteReader();
            int sets = 0;
            do
            {
                if (rd.FieldCount == 0) continue;
                var cols = rd.GetColumnSchema();
                var rows = new List<object[]>();
                while (rd.Read()) { var row = new object[rd.FieldCount]; rd.GetValues(row); rows.Add(row); }
                Result(cols, rows);
                Done(inner, 0x11, 0xC1, rows.Count); // MORE | COUNT, a SELECT's count
                sets++;
            } while (rd.NextResult());
            int affected = rd.RecordsAffected;
            if (affected >= 0 && (sets == 0 || affected > 0)) Done(inner, 0x11, 0, affected);
        }
        // The return status is always 0, whereas SQL Server sends the procedure's own RETURN
        // value.
        if (rpc) { w.Write((byte)0x79); w.Write(0); Done(0xFE, 0, 0, 0); } // RETURNSTATUS 0, DONEPROC
        else Done(0xFD, 0, 0, 0);
    }

    void Result(IReadOnlyList<DbColumn> cols, List<object[]> rows)
    {
        int count = cols.Count;
        var kind = new char[count];
        var plp = new bool[count];
        var scale = new int[count];
        w.Write((byte)0x81); w.Write((ushort)count);
        for (int i = 0; i < count; i++)
        {
            var c = cols[i];
            // SQL Server gives int for expressions such as ISNULL(MAX(int),0), COUNT or SUM of ints.
            bool IntExpr() => string.IsNullOrEmpty(c.BaseColumnName) && rows.All(r => r[i] is DBNull || Convert.ToDecimal(r[i]) is >= int.MinValue and <= int.MaxValue);
            kind[i] = Type.GetTypeCode(c.DataType) switch
            {
                TypeCode.SByte or TypeCode.Byte or TypeCode.Int16 or TypeCode.UInt16 or TypeCode.Int32 => 'i',
                TypeCode.Int64 or TypeCode.UInt32 or TypeCode.UInt64 => IntExpr() ? 'i' : 'l',
                TypeCode.Decimal => c.NumericScale == 0 && IntExpr() ? 'i' : 'd',
                TypeCode.Boolean => 'b',
                TypeCode.Double => 'f',
                TypeCode.Single => 'r',
                TypeCode.DateTime => 't',
                _ => c.DataType == typeof(byte[]) ? 'x' : 's',
            };
            w.Write(0); w.Write((ushort)1); // user type, nullable
            switch (kind[i])
            {
                case 'i': case 'l': w.Write((byte)0x26); w.Write((byte)(kind[i] == 'i' ? 4 : 8)); break;
                case 'b': w.Write((byte)0x68); w.Write((byte)1); break;
                case 'f': case 'r': w.Write((byte)0x6D); w.Write((byte)(kind[i] == 'f' ? 8 : 4)); break;
                case 't': w.Write((byte)0x6F); w.Write((byte)8); break;
                case 'd':
                    int prec = Math.Clamp(c.NumericPrecision ?? 38, 1, 38);
                    scale[i] = Math.Min(c.NumericScale ?? 0, Math.Min(prec, 28));
                    w.Write(new byte[] { 0x6A, 17, (byte)prec, (byte)scale[i] });
                    break;
                default:
                    int size = c.ColumnSize ?? 0, bytes = kind[i] == 's' ? size * 2 : size;
                    plp[i] = size <= 0 || bytes > 8000; // (n)varchar(max) / varbinary(max)
                    w.Write((byte)(kind[i] == 's' ? 0xE7 : 0xA5)); w.Write((ushort)(plp[i] ? 0xFFFF : bytes));
                    if (kind[i] == 's') w.Write(collation);
                    break;
            }
            var name = U(c.ColumnName);
            w.Write((byte)(name.Length / 2)); w.Write(name);
        }
        foreach (var row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < count; i++)
            {
                object v = row[i];
                bool nul = v is DBNull or DateTime { Year: < 1753 }; // MariaDB's zero dates, out of datetime's range
                if (kind[i] is 's' or 'x') { Var(nul ? null : kind[i] == 'x' ? (byte[])v : U(v as string ?? Convert.ToString(v, inv)), plp[i]); continue; }
                w.Write((byte)(nul ? 0 : kind[i] switch { 'i' or 'r' => 4, 'b' => 1, 'd' => 17, _ => 8 }));
                if (nul) continue;
                switch (kind[i])
                {
                    case 'i': w.Write(Convert.ToInt32(v)); break;
                    case 'l': w.Write(Convert.ToInt64(v)); break;
                    case 'b': w.Write(Convert.ToBoolean(v)); break;
                    case 'f': w.Write(Convert.ToDouble(v)); break;
                    case 'r': w.Write(Convert.ToSingle(v)); break;
                    case 't':
                        var dt = (DateTime)v;
                        long days = (dt.Date - new DateTime(1900, 1, 1)).Days, ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 3 / 100000.0);
                        if (ticks >= 25920000) { days++; ticks -= 25920000; } // 1/300 s, rounded to the next day
                        w.Write((int)days); w.Write((uint)ticks);
                        break;
                    case 'd':
                        var text = decimal.Round(Convert.ToDecimal(v), scale[i]).ToString("F" + scale[i], inv);
                        var mag = BigInteger.Parse(text.Replace("-", "").Replace(".", ""), inv).ToByteArray();
                        w.Write((byte)(text[0] == '-' ? 0 : 1)); w.Write(mag); w.Write(new byte[16 - mag.Length]);
                        break;
                }
            }
        }
    }

    void Var(byte[] b, bool plp)
    {
        if (!plp) { w.Write((ushort)(b == null ? 0xFFFF : b.Length)); if (b != null) w.Write(b); return; }
        if (b == null) { w.Write(ulong.MaxValue); return; }
        w.Write((ulong)b.Length);
        if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
        w.Write(0); // PLP terminator
    }

    static byte[] U(string s) => Encoding.Unicode.GetBytes(s);

    // ENVCHANGE with B_VARCHAR (str) or B_VARBYTE values.
    void Env(byte type, byte[] now, byte[] old, bool str)
    {
        int div = str ? 2 : 1;
        w.Write((byte)0xE3); w.Write((ushort)(3 + now.Length + old.Length)); w.Write(type);
        w.Write((byte)(now.Length / div)); w.Write(now); w.Write((byte)(old.Length / div)); w.Write(old);
    }

    void Error(int number, byte severity, string message)
    {
        byte[] msg = U(message), server = U("OBROTIX");
        w.Write((byte)0xAA); w.Write((ushort)(14 + msg.Length + server.Length)); w.Write(number); w.Write((byte)1); w.Write(severity);
        // The server name is fixed, and the procedure name and line number are left empty and
        // zero, where SQL Server fills them from the failing statement.
        w.Write((ushort)(msg.Length / 2)); w.Write(msg); w.Write((byte)(server.Length / 2)); w.Write(server); w.Write((byte)0); w.Write(0);
    }

    void Done(byte token, ushort status, ushort command, long count)
    {
        w.Write(token); w.Write(status); w.Write(command); w.Write(count);
        mark = buf.Length;
    }
}

// Reads RPC parameter values (TYPE_INFO then the value) from a request.
class Reader(byte[] d, int p)
{
    public readonly byte[] D = d;
    public int P = p;
    public byte U8() => D[P++];
    public int U16() { P += 2; return BitConverter.ToUInt16(D, P - 2); }
    public int I32() { P += 4; return BitConverter.ToInt32(D, P - 4); }
    public byte[] Bytes(int n) { P += n; return D[(P - n)..P]; }
    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    static long Le(byte[] b, int at, int n) { long v = 0; for (int i = n - 1; i >= 0; i--) v = v << 8 | b[at + i]; return v; }

    public object Value()
    {
        byte t = U8();
        int scale = 0;
        if (t is 0x26 or 0x68 or 0x6D or 0x6F or 0x6A or 0x6C) U8(); // max length
        if (t is 0x6A or 0x6C) { U8(); scale = U8(); } else if (t == 0x2A) scale = U8();
        if (t is 0x26 or 0x68 or 0x6D or 0x6F or 0x6A or 0x6C or 0x28 or 0x2A)
        {
            int n = U8();
            if (n == 0) return DBNull.Value;
            var b = Bytes(n);
            return t switch
            {
                0x26 => n switch { 1 => (int)b[0], 2 => (int)BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) }, // INTN
                0x68 => b[0] != 0, // BITN
                0x6D => n == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b), // FLTN
                0x6F => n == 4 // DATETIMEN: days since 1900, then minutes or 1/300 s
                    ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))
                    : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (100000 / 3.0))),
                0x28 => DateTime.MinValue.AddDays(Le(b, 0, 3)), // DATEN
                0x2A => DateTime.MinValue.AddDays(Le(b, n - 3, 3)).AddTicks(Le(b, 0, n - 3) * (long)Math.Pow(10, 7 - scale)), // DATETIME2N
                _ => (b[0] == 0 ? -1 : 1) * (decimal)new BigInteger(b.AsSpan(1), true) * new decimal(1, 0, 0, false, (byte)scale), // DECIMALN/NUMERICN
            };
        }
        if (t is 0xE7 or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD or 0x22 or 0x23 or 0x63)
        {
            bool lng = t is 0x22 or 0x23 or 0x63; // IMAGE, TEXT, NTEXT
            int max = lng ? I32() : U16();
            if (t is not (0xA5 or 0xAD or 0x22)) P += 5; // collation
            byte[] b;
            if (!lng && max == 0xFFFF) b = Plp();
            else { int n = lng ? I32() : U16(); b = n == -1 || (!lng && n == 0xFFFF) ? null : Bytes(n); }
            if (b == null) return DBNull.Value;
            return t is 0xE7 or 0xEF or 0x63 ? Encoding.Unicode.GetString(b) : t is 0xA5 or 0xAD or 0x22 ? b : Encoding.Latin1.GetString(b);
        }
        throw new TdsException(50000, $"Unsupported parameter type 0x{t:X2}.");
    }

    byte[] Plp()
    {
        P += 8;
        if (BitConverter.ToUInt64(D, P - 8) == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = I32()) != 0;) ms.Write(Bytes(n));
        return ms.ToArray();
    }
}
