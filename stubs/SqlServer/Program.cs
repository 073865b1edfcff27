// SqlServerStandIn: a small stand-in for Microsoft SQL Server, for development and tests only.
// It is NOT SQL Server. It speaks the part of the TDS protocol that Mono's System.Data.SqlClient uses
// (PRELOGIN without encryption, LOGIN7, SQL batches, RPC: sp_executesql and stored procedures by name,
// transaction-manager requests, attention) and runs every statement on MariaDB through MySqlConnector,
// one MariaDB connection per client connection, after rewriting the few T-SQL forms that MariaDB does
// not accept (Rewrite.cs). Listens on 127.0.0.1 only.
// Usage: dotnet stubs/SqlServer/bin/SqlServer.dll [--port 14330] [--mysql "<MySqlConnector connection string>"]
using System.Net;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn;

static class Program
{
    static int Main(string[] args)
    {
        int port = 14330;
        string my = "Server=/run/mysqld/mysqld.sock;Protocol=Unix;User ID=root;Database=job";
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--port" when i + 1 < args.Length: port = int.Parse(args[++i]); break;
                case "--mysql" when i + 1 < args.Length: my = args[++i]; break;
                default:
                    Console.Error.WriteLine("usage: dotnet SqlServer.dll [--port 14330] [--mysql \"<MySqlConnector connection string>\"]");
                    return 2;
            }
        }
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        var b = new MySqlConnectionStringBuilder(my)
        {
            AllowUserVariables = true, GuidFormat = MySqlGuidFormat.None, ConvertZeroDateTime = true, CharacterSet = "utf8mb4",
            NoBackslashEscapes = true // matches sql_mode NO_BACKSLASH_ESCAPES set per session (T-SQL has no backslash escapes)
        };
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, MariaDB database '{b.Database}'");
        while (true)
        {
            var c = listener.AcceptTcpClient();
            new Thread(() => new Session(c, b.ConnectionString).Run()) { IsBackground = true }.Start();
        }
    }
}

sealed class Session
{
    readonly TcpClient tcp;
    readonly TdsStream io;
    readonly string cs;
    MySqlConnection db;
    bool inTran;
    long tranId;
    static long tranSeq;

    public Session(TcpClient tcp, string cs)
    {
        this.tcp = tcp;
        tcp.NoDelay = true;
        this.cs = cs;
        io = new TdsStream(tcp.GetStream());
    }

    public void Run()
    {
        try
        {
            while (io.ReadMessage() is var (type, status, data))
            {
                switch (type)
                {
                    case 18: io.Send(4, Prelogin()); break;
                    case 16: if (!Login(data)) return; break;
                    case 6: { var w = new W(); w.Done(W.TDone, W.Attn, 0, 0); io.Send(4, w.Finish()); break; }
                    default:
                        // Reset-connection flag from a pooled connection (without "keep transaction"): drop an open transaction.
                        if ((status & 0x08) != 0 && (status & 0x10) == 0 && inTran) { Exec("ROLLBACK"); inTran = false; }
                        io.Send(4, type switch { 1 => Batch(data), 3 => Rpc(data), 14 => Tm(data), _ => Fail($"packet type {type} is not supported") });
                        break;
                }
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { db?.Dispose(); tcp.Dispose(); }
    }

    static byte[] Prelogin() => new byte[]
    {
        0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF,
        13, 0, 0x07, 0xD0, 0, 0, // version
        2,                       // ENCRYPT_NOT_SUP
        0,                       // instance ok
        0                        // no MARS
    };

    bool Login(byte[] data)
    {
        int size = BitConverter.ToInt32(data, 8);
        int off = BitConverter.ToUInt16(data, 68), len = BitConverter.ToUInt16(data, 70);
        string dbName = Encoding.Unicode.GetString(data, off, len * 2);
        var w = new W();
        try
        {
            var b = new MySqlConnectionStringBuilder(cs);
            if (dbName.Length > 0) b.Database = dbName;
            db = new MySqlConnection(b.ConnectionString);
            EnsureOpen();
        }
        catch (Exception e)
        {
            w.ErrorToken(4060, "Cannot open database \"" + dbName + "\" on MariaDB: " + e.Message);
            w.Done(W.TDone, W.Error, 0, 0);
            io.Send(4, w.Finish());
            return false;
        }
        io.PacketSize = Math.Clamp(size, 512, 32767);
        w.EnvString(1, db.Database, "master");
        w.EnvBytes(7, W.Collation, Array.Empty<byte>());
        w.LoginAck();
        w.EnvString(4, io.PacketSize.ToString(), "4096");
        w.Done(W.TDone, 0, 0, 0);
        io.Send(4, w.Finish());
        return true;
    }

    void EnsureOpen()
    {
        if (db.State == System.Data.ConnectionState.Open) return;
        db.Open();
        inTran = false;
        // Accept what SQL Server would: no strict mode (dates like 'yyyy-MM-dd  HH:mm:ss'), backslash is no escape.
        Exec("SET SESSION sql_mode='NO_BACKSLASH_ESCAPES,NO_ENGINE_SUBSTITUTION', SESSION autocommit=1");
    }

    void Exec(string sql, params (string, object)[] ps)
    {
        using var c = new MySqlCommand(sql, db);
        foreach (var (n, v) in ps) c.Parameters.AddWithValue(n, v);
        c.ExecuteNonQuery();
    }

    static byte[] Fail(string msg)
    {
        var w = new W();
        w.ErrorToken(50000, msg);
        w.Done(W.TDone, W.Error, 0, 0);
        return w.Finish();
    }

    byte[] Batch(byte[] data)
    {
        var r = new R(data);
        r.SkipAllHeaders();
        string sql = Encoding.Unicode.GetString(data, r.Pos, data.Length - r.Pos);
        var w = new W();
        RunText(w, sql, new List<Param>(), W.TDone);
        return w.Finish();
    }

    // Runs the statements of a batch (or of sp_executesql); false after an error (already written).
    bool RunText(W w, string sql, List<Param> ps, int doneToken)
    {
        List<string> stmts;
        try
        {
            stmts = Rewriter.Statements(sql, ps.Where(p => p.IsString).Select(p => p.Name.ToLowerInvariant()).ToHashSet());
        }
        catch (Exception e)
        {
            w.ErrorToken(50000, "stand-in rewrite: " + e.Message);
            w.Done(doneToken, W.Error, 0, 0);
            return false;
        }
        if (stmts.Count == 0) w.Done(doneToken, 0, 0, 0);
        foreach (var s in stmts)
            if (!RunOne(w, s, ps, doneToken)) return false;
        return true;
    }

    static int CurCmd(string sql) =>
        Rewriter.Lex(sql).FirstOrDefault(t => t.Sig)?.Low switch { "select" => 0xC1, "insert" => 0xC3, "delete" => 0xC4, "update" => 0xC5, _ => 0 };

    bool RunOne(W w, string sql, List<Param> ps, int doneToken)
    {
        try
        {
            EnsureOpen();
            using var cmd = new MySqlCommand(sql, db);
            foreach (var p in ps) cmd.Parameters.AddWithValue(p.Name, p.Value);
            using var rd = cmd.ExecuteReader();
            bool any = false;
            do
            {
                if (rd.FieldCount == 0) continue;
                any = true;
                w.Done(doneToken, W.Count, 0xC1, WriteResult(w, rd));
            } while (rd.NextResult());
            if (!any)
            {
                int ra = rd.RecordsAffected, cc = CurCmd(sql);
                w.Done(doneToken, cc != 0 && ra >= 0 ? W.Count : 0, cc, Math.Max(ra, 0));
            }
            return true;
        }
        catch (Exception e) when (e is not IOException)
        {
            w.ErrorToken(e is MySqlException me ? me.Number : 50000, e.Message);
            w.Done(doneToken, W.Error, 0, 0);
            return false;
        }
    }

    static long WriteResult(W w, MySqlDataReader rd)
    {
        int n = rd.FieldCount;
        var schema = rd.GetColumnSchema();
        var rows = new List<object[]>();
        while (rd.Read()) { var v = new object[n]; rd.GetValues(v); rows.Add(v); }
        var types = new ColType[n];
        var names = new string[n];
        for (int i = 0; i < n; i++)
        {
            names[i] = rd.GetName(i);
            var c = schema[i];
            var ft = rd.GetFieldType(i);
            types[i] = ft switch
            {
                _ when ft == typeof(bool) => new ColType(TType.Bit),
                _ when ft == typeof(sbyte) || ft == typeof(byte) || ft == typeof(short) || ft == typeof(ushort) || ft == typeof(int) => new ColType(TType.Int4),
                _ when ft == typeof(uint) => new ColType(TType.Int8),
                // Computed BIGINT (COUNT(*), int arithmetic) comes back as int, as SQL Server sends it, when it fits.
                _ when ft == typeof(long) => string.IsNullOrEmpty(c.BaseColumnName) && rows.All(r => r[i] is DBNull || (long)r[i] is >= int.MinValue and <= int.MaxValue)
                    ? new ColType(TType.Int4) : new ColType(TType.Int8),
                // BIGINT UNSIGNED (LAST_INSERT_ID(), @@IDENTITY): numeric(38,0) as SQL Server sends @@IDENTITY.
                _ when ft == typeof(ulong) => new ColType(TType.Decimal, 38, 0),
                _ when ft == typeof(decimal) => Dec(c.NumericPrecision, c.NumericScale),
                _ when ft == typeof(float) || ft == typeof(double) => new ColType(TType.Float8),
                _ when ft == typeof(DateTime) || ft == typeof(DateTimeOffset) => new ColType(TType.DateTime),
                _ => c.ColumnSize > 4000 || rows.Any(r => r[i] is not DBNull && W.Str(r[i]).Length > 4000) ? new ColType(TType.NVarMax) : new ColType(TType.NVarChar)
            };
        }
        w.ColMetadata(names, types);
        foreach (var r in rows) w.Row(types, r);
        return rows.Count;
    }

    static ColType Dec(int? prec, int? scale)
    {
        int p = Math.Clamp(prec ?? 38, 1, 38), s = Math.Clamp(scale ?? 0, 0, p);
        return new ColType(TType.Decimal, (byte)p, (byte)s);
    }

    byte[] Rpc(byte[] data)
    {
        var r = new R(data);
        r.SkipAllHeaders();
        var w = new W();
        while (r.Pos < r.Length)
        {
            int nl = r.U16();
            string name = nl == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Chars(nl);
            r.U16(); // option flags
            var ps = new List<Param>();
            try
            {
                while (r.Pos < r.Length && r.Peek() != 0xFF && r.Peek() != 0x80) ps.Add(RpcParams.Read(r));
            }
            catch (Exception e)
            {
                w.ErrorToken(50000, "stand-in: " + e.Message);
                w.Done(W.TDoneProc, W.Error, 0, 0);
                break;
            }
            if (r.Pos < r.Length) r.U8(); // batch separator between RPCs
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) ExecuteSql(w, ps);
            else Proc(w, name, ps);
        }
        return w.Finish();
    }

    void ExecuteSql(W w, List<Param> ps)
    {
        var args = ps.Skip(2).ToList();
        bool ok = RunText(w, ps.Count > 0 ? ps[0].Value as string ?? "" : "", args, W.TDoneInProc);
        if (ok) w.ReturnStatus(0);
        w.Done(W.TDoneProc, ok ? 0 : W.Error, 0, 0);
    }

    static string Norm(string n) => n.TrimStart('@').ToLowerInvariant();

    // A stored procedure by name: CALL on MariaDB with user variables for its OUT/INOUT parameters.
    void Proc(W w, string name, List<Param> ps)
    {
        string pn = name.Split('.').Last().Trim('[', ']', '`', '"');
        try
        {
            EnsureOpen();
            var decl = new List<(string Mode, string Name)>();
            using (var c = new MySqlCommand("SELECT PARAMETER_MODE, PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA=DATABASE() " +
                                            "AND SPECIFIC_NAME=@n AND ROUTINE_TYPE='PROCEDURE' AND ORDINAL_POSITION>0 ORDER BY ORDINAL_POSITION", db))
            {
                c.Parameters.AddWithValue("@n", pn);
                using var rd = c.ExecuteReader();
                while (rd.Read()) decl.Add((rd.GetString(0), rd.GetString(1)));
            }
            var args = new List<Param>();
            var outs = new List<(string Var, string Name)>();
            var call = new StringBuilder("CALL `" + pn.Replace("`", "``") + "`(");
            for (int k = 0; k < decl.Count; k++)
            {
                var cp = ps.FirstOrDefault(p => Norm(p.Name) == decl[k].Name.ToLowerInvariant());
                object v = cp?.Value ?? DBNull.Value;
                if (cp != null && cp.IsString && v is string s) v = Rewriter.Fragment(s); // SQL fragments for dynamic SQL
                if (k > 0) call.Append(", ");
                if (decl[k].Mode == "IN") { args.Add(new Param { Name = "@__p" + k, Value = v }); call.Append("@__p" + k); }
                else
                {
                    Exec($"SET @__o{k} = @v", ("@v", v));
                    outs.Add(("@__o" + k, decl[k].Name.ToLowerInvariant()));
                    call.Append("@__o" + k);
                }
            }
            call.Append(')');
            if (!RunOne(w, call.ToString(), args, W.TDoneInProc)) { w.Done(W.TDoneProc, W.Error, 0, 0); return; }
            var outVals = new Dictionary<string, object>();
            if (outs.Count > 0)
            {
                using var c = new MySqlCommand("SELECT " + string.Join(", ", outs.Select(o => o.Var)), db);
                using var rd = c.ExecuteReader();
                rd.Read();
                for (int i = 0; i < outs.Count; i++) outVals[outs[i].Name] = rd.GetValue(i);
            }
            w.ReturnStatus(0);
            for (int i = 0; i < ps.Count; i++)
            {
                if (!ps[i].Output) continue;
                var v = outVals.TryGetValue(Norm(ps[i].Name), out var x) ? x : ps[i].Value;
                w.ReturnValue(i, ps[i].Name, ps[i].Type, v);
            }
            w.Done(W.TDoneProc, 0, 0, 0);
        }
        catch (Exception e) when (e is not IOException)
        {
            w.ErrorToken(e is MySqlException me ? me.Number : 50000, e.Message, pn);
            w.Done(W.TDoneProc, W.Error, 0, 0);
        }
    }

    // Transaction-manager requests: begin, commit, rollback.
    byte[] Tm(byte[] data)
    {
        var r = new R(data);
        r.SkipAllHeaders();
        int req = r.U16();
        var w = new W();
        try
        {
            EnsureOpen();
            switch (req)
            {
                case 5: Begin(w, r.U8()); break;
                case 7:
                case 8:
                {
                    r.BVarChar();
                    int flags = r.Pos < r.Length ? r.U8() : 0;
                    if (!inTran)
                        throw new InvalidOperationException($"The {(req == 7 ? "COMMIT" : "ROLLBACK")} TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    Exec(req == 7 ? "COMMIT" : "ROLLBACK");
                    inTran = false;
                    w.EnvBytes(req == 7 ? 9 : 10, Array.Empty<byte>(), BitConverter.GetBytes(tranId));
                    if ((flags & 1) != 0) Begin(w, r.U8());
                    break;
                }
                default: throw new NotSupportedException($"transaction manager request {req} is not supported by the stand-in");
            }
            w.Done(W.TDone, 0, 0, 0);
        }
        catch (Exception e) when (e is not IOException)
        {
            w.ErrorToken(e is MySqlException me ? me.Number : 50000, e.Message);
            w.Done(W.TDone, W.Error, 0, 0);
        }
        return w.Finish();
    }

    void Begin(W w, int isolation)
    {
        string level = isolation switch
        {
            1 => "READ UNCOMMITTED", 2 => "READ COMMITTED", 3 or 5 => "REPEATABLE READ", 4 => "SERIALIZABLE", _ => null
        };
        if (level != null) Exec("SET TRANSACTION ISOLATION LEVEL " + level);
        Exec("START TRANSACTION");
        inTran = true;
        tranId = Interlocked.Increment(ref tranSeq);
        w.EnvBytes(8, BitConverter.GetBytes(tranId), Array.Empty<byte>());
    }
}
