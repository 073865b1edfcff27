// TDS framing, token writing and RPC parameter decoding for the SQL Server stand-in.
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

// Result/return-value types the stand-in sends (a small subset of TDS types).
enum TType { Int4, Int8, Bit, Float8, Decimal, DateTime, NVarChar, NVarMax }

sealed record ColType(TType T, byte Prec = 0, byte Scale = 0);

// One RPC parameter as the client sent it.
sealed class Param
{
    public string Name;      // with '@' (may be empty)
    public bool Output;      // status bit 0x01 (by reference)
    public ColType Type;     // type to use when sending the value back
    public object Value;     // CLR value or DBNull.Value
    public bool IsString;
}

// Reads whole TDS messages (one or more packets) and writes responses split into packets.
sealed class TdsStream
{
    readonly Stream s;
    public int PacketSize = 4096;
    byte packetId;

    public TdsStream(Stream s) { this.s = s; }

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

    // Returns null at end of stream.
    public (byte Type, byte Status, byte[] Data)? ReadMessage()
    {
        var ms = new MemoryStream();
        byte type = 0, status = 0;
        bool first = true;
        while (true)
        {
            var h = ReadExact(8);
            if (h == null) return null;
            int len = h[2] << 8 | h[3];
            var body = len > 8 ? ReadExact(len - 8) : Array.Empty<byte>();
            if (body == null) return null;
            if (first) { type = h[0]; status = h[1]; first = false; }
            ms.Write(body);
            if ((h[1] & 0x01) != 0) break;
        }
        return (type, status, ms.ToArray());
    }

    public void Send(byte type, byte[] data)
    {
        int max = PacketSize - 8, pos = 0;
        do
        {
            int n = Math.Min(max, data.Length - pos);
            bool last = pos + n >= data.Length;
            var h = new byte[8] { type, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 51, packetId++, 0 };
            s.Write(h);
            s.Write(data, pos, n);
            pos += n;
        } while (pos < data.Length);
        s.Flush();
    }
}

// Little-endian reader over a request payload.
sealed class R
{
    readonly byte[] b;
    public int Pos;
    public R(byte[] b, int pos = 0) { this.b = b; Pos = pos; }
    public int Length => b.Length;
    public byte U8() => b[Pos++];
    public byte Peek() => b[Pos];
    public ushort U16() { var v = BitConverter.ToUInt16(b, Pos); Pos += 2; return v; }
    public int I32() { var v = BitConverter.ToInt32(b, Pos); Pos += 4; return v; }
    public long I64() { var v = BitConverter.ToInt64(b, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var v = b.AsSpan(Pos, n).ToArray(); Pos += n; return v; }
    public string Chars(int n) { var v = Encoding.Unicode.GetString(b, Pos, n * 2); Pos += n * 2; return v; }
    public string BVarChar() => Chars(U8());
    public void SkipAllHeaders() { int total = BitConverter.ToInt32(b, Pos); Pos += total; }
}

// Token writer. Every DONE is written with MORE set; Finish() clears it on the last one.
sealed class W
{
    public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 }; // Chinese_PRC_CI_AS, LCID 0x0804, code page 936
    readonly MemoryStream ms = new();
    int lastDone = -1;

    public void U8(int v) => ms.WriteByte((byte)v);
    public void U16(int v) { U8(v); U8(v >> 8); }
    public void I32(int v) => ms.Write(BitConverter.GetBytes(v));
    public void I64(long v) => ms.Write(BitConverter.GetBytes(v));
    public void Raw(byte[] v) => ms.Write(v);
    public void BVarChar(string v) { v ??= ""; if (v.Length > 255) v = v[..255]; U8(v.Length); Raw(Encoding.Unicode.GetBytes(v)); }
    public void UsVarChar(string v) { v ??= ""; U16(v.Length); Raw(Encoding.Unicode.GetBytes(v)); }

    public const int More = 0x01, Error = 0x02, Count = 0x10, Attn = 0x20;
    public const int TDone = 0xFD, TDoneProc = 0xFE, TDoneInProc = 0xFF;

    public void Done(int token, int status, int curCmd, long count)
    {
        U8(token);
        lastDone = (int)ms.Position;
        U16(status | More); U16(curCmd); I64(count);
    }

    public byte[] Finish()
    {
        var a = ms.ToArray();
        if (lastDone >= 0) a[lastDone] &= unchecked((byte)~More);
        return a;
    }

    // ENVCHANGE with B_VARCHAR values (database, packet size).
    public void EnvString(int type, string nv, string old)
    {
        U8(0xE3); U16(1 + 1 + nv.Length * 2 + 1 + old.Length * 2); U8(type); BVarChar(nv); BVarChar(old);
    }

    // ENVCHANGE with B_VARBYTE values (collation, transactions).
    public void EnvBytes(int type, byte[] nv, byte[] old)
    {
        U8(0xE3); U16(1 + 1 + nv.Length + 1 + old.Length); U8(type);
        U8(nv.Length); Raw(nv); U8(old.Length); Raw(old);
    }

    public void LoginAck()
    {
        const string prog = "Microsoft SQL Server";
        U8(0xAD); U16(1 + 4 + 1 + prog.Length * 2 + 4);
        U8(1); Raw(new byte[] { 0x74, 0x00, 0x00, 0x04 }); BVarChar(prog); Raw(new byte[] { 13, 0, 0x07, 0xD0 });
    }

    public void ErrorToken(int number, string msg, string proc = "")
    {
        msg ??= "";
        if (msg.Length > 4000) msg = msg[..4000];
        const string server = "sqlserver-standin";
        U8(0xAA);
        U16(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + proc.Length * 2 + 4);
        I32(number); U8(1); U8(16); UsVarChar(msg); BVarChar(server); BVarChar(proc); I32(1);
    }

    public void ReturnStatus(int v) { U8(0x79); I32(v); }

    public void ReturnValue(int ordinal, string name, ColType t, object v)
    {
        U8(0xAC); U16(ordinal); BVarChar(name); U8(0x01); I32(0); U16(0x0001);
        TypeInfo(t); Value(t, v);
    }

    public void ColMetadata(string[] names, ColType[] types)
    {
        U8(0x81); U16(names.Length);
        for (int i = 0; i < names.Length; i++)
        {
            I32(0); U16(0x0001 | 0x0008); TypeInfo(types[i]); BVarChar(names[i]);
        }
    }

    public void Row(ColType[] types, object[] values)
    {
        U8(0xD1);
        for (int i = 0; i < types.Length; i++) Value(types[i], values[i]);
    }

    public void TypeInfo(ColType t)
    {
        switch (t.T)
        {
            case TType.Int4: U8(0x26); U8(4); break;
            case TType.Int8: U8(0x26); U8(8); break;
            case TType.Bit: U8(0x68); U8(1); break;
            case TType.Float8: U8(0x6D); U8(8); break;
            case TType.Decimal: U8(0x6A); U8(17); U8(t.Prec); U8(t.Scale); break;
            case TType.DateTime: U8(0x6F); U8(8); break;
            case TType.NVarChar: U8(0xE7); U16(8000); Raw(Collation); break;
            default: U8(0xE7); U16(0xFFFF); Raw(Collation); break;
        }
    }

    static readonly DateTime Base1900 = new(1900, 1, 1), MinDateTime = new(1753, 1, 1);

    public void Value(ColType t, object v)
    {
        // MariaDB's zero date (what it stores for '') is SQL Server's 1900-01-01; other out-of-range dates are NULL.
        if (v is DateTime d0 && d0 < MinDateTime) v = d0 == DateTime.MinValue ? Base1900 : DBNull.Value;
        bool nul = v == null || v is DBNull;
        switch (t.T)
        {
            case TType.Int4: if (nul) U8(0); else { U8(4); I32(Convert.ToInt32(v)); } break;
            case TType.Int8: if (nul) U8(0); else { U8(8); I64(Convert.ToInt64(v)); } break;
            case TType.Bit: if (nul) U8(0); else { U8(1); U8(ToBool(v) ? 1 : 0); } break;
            case TType.Float8: if (nul) U8(0); else { U8(8); Raw(BitConverter.GetBytes(Convert.ToDouble(v))); } break;
            case TType.Decimal:
                if (nul) { U8(0); break; }
                U8(17);
                var m = v is ulong ul ? new BigInteger(ul) * BigInteger.Pow(10, t.Scale) : Scaled(Convert.ToDecimal(v), t.Scale);
                U8(m.Sign < 0 ? 0 : 1);
                var mb = BigInteger.Abs(m).ToByteArray();
                var buf = new byte[16];
                Array.Copy(mb, buf, Math.Min(16, mb.Length));
                Raw(buf);
                break;
            case TType.DateTime:
                if (nul) { U8(0); break; }
                var dt = v is DateTimeOffset dto ? dto.DateTime : Convert.ToDateTime(v);
                int days = (dt.Date - Base1900).Days;
                long ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                if (ticks >= 300L * 86400) { days++; ticks = 0; }
                U8(8); I32(days); I32((int)ticks);
                break;
            case TType.NVarChar:
                if (nul) { U16(0xFFFF); break; }
                var sb = Encoding.Unicode.GetBytes(Str(v));
                U16(sb.Length); Raw(sb);
                break;
            default:
                if (nul) { I64(-1); break; }
                var lb = Encoding.Unicode.GetBytes(Str(v));
                I64(lb.Length);
                if (lb.Length > 0) { I32(lb.Length); Raw(lb); }
                I32(0);
                break;
        }
    }

    static BigInteger Scaled(decimal v, int scale)
    {
        decimal d = Math.Round(v, Math.Min(scale, 28));
        var bits = decimal.GetBits(d);
        var mant = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
        int e = (bits[3] >> 16) & 0xFF;
        if (e < scale) mant *= BigInteger.Pow(10, scale - e);
        else if (e > scale) mant /= BigInteger.Pow(10, e - scale);
        return bits[3] < 0 ? -mant : mant;
    }

    static bool ToBool(object v) => v switch
    {
        bool b => b,
        string s => s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase),
        _ => Convert.ToDecimal(v) != 0
    };

    public static string Str(object v) => v switch
    {
        string s => s,
        DateTime d => d.ToString(d.TimeOfDay.Ticks == 0 ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
        byte[] b => Encoding.UTF8.GetString(b),
        bool b => b ? "1" : "0",
        IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
        _ => v.ToString()
    };
}

// Decodes the parameters of an RPC request.
static class RpcParams
{
    static Encoding CodePage(byte[] coll)
    {
        int lcid = (coll[0] | coll[1] << 8 | coll[2] << 16) & 0xFFFFF;
        int cp = coll[4] != 0 ? 1252 : lcid switch
        {
            0x0804 or 0x1004 => 936,
            0x0404 or 0x0C04 or 0x1404 => 950,
            0x0411 => 932,
            0x0412 => 949,
            _ => 1252
        };
        return Encoding.GetEncoding(cp);
    }

    static byte[] Plp(R r)
    {
        long total = r.I64();
        if (total == -1) return null;
        var ms = new MemoryStream();
        while (true)
        {
            int n = r.I32();
            if (n == 0) break;
            ms.Write(r.Bytes(n));
        }
        return ms.ToArray();
    }

    static readonly DateTime Base1900 = new(1900, 1, 1);

    public static Param Read(R r)
    {
        var p = new Param { Name = r.BVarChar() };
        p.Output = (r.U8() & 0x01) != 0;
        byte t = r.U8();
        object v = DBNull.Value;
        switch (t)
        {
            case 0x26: // INTN
            {
                int max = r.U8(), n = r.U8();
                p.Type = new ColType(max == 8 ? TType.Int8 : TType.Int4);
                v = n switch { 0 => DBNull.Value, 1 => (object)(int)r.U8(), 2 => (int)(short)r.U16(), 4 => r.I32(), _ => r.I64() };
                break;
            }
            case 0x68: // BITN
                r.U8(); p.Type = new ColType(TType.Bit);
                if (r.U8() != 0) v = r.U8() != 0;
                break;
            case 0x6D: // FLTN
            {
                r.U8(); p.Type = new ColType(TType.Float8);
                int n = r.U8();
                if (n == 4) v = (double)BitConverter.ToSingle(r.Bytes(4)); else if (n == 8) v = BitConverter.ToDouble(r.Bytes(8));
                break;
            }
            case 0x6E: // MONEYN
            {
                r.U8(); p.Type = new ColType(TType.Decimal, 19, 4);
                int n = r.U8();
                if (n == 4) v = r.I32() / 10000m;
                else if (n == 8) { long hi = (uint)r.I32(), lo = (uint)r.I32(); v = (hi << 32 | lo) / 10000m; }
                break;
            }
            case 0x6F: // DATETIMN
            {
                r.U8(); p.Type = new ColType(TType.DateTime);
                int n = r.U8();
                if (n == 4) { int days = r.U16(), mins = r.U16(); v = Base1900.AddDays(days).AddMinutes(mins); }
                else if (n == 8) { int days = r.I32(), ticks = r.I32(); v = Base1900.AddDays(days).AddTicks((long)Math.Round(ticks * (TimeSpan.TicksPerSecond / 300.0))); }
                break;
            }
            case 0x6A: case 0x6C: // DECIMALN / NUMERICN
            {
                r.U8(); byte prec = r.U8(), scale = r.U8();
                p.Type = new ColType(TType.Decimal, prec, scale);
                int n = r.U8();
                if (n > 0)
                {
                    bool pos = r.U8() == 1;
                    var m = new BigInteger(r.Bytes(n - 1), isUnsigned: true);
                    decimal d = (decimal)m / (decimal)BigInteger.Pow(10, scale);
                    v = pos ? d : -d;
                }
                break;
            }
            case 0x24: // GUID
            {
                r.U8(); p.Type = new ColType(TType.NVarChar); p.IsString = true;
                int n = r.U8();
                if (n == 16) v = new Guid(r.Bytes(16)).ToString("D");
                break;
            }
            case 0x28: // DATE
            {
                p.Type = new ColType(TType.DateTime);
                if (r.U8() == 3) v = DateTime.MinValue.AddDays(Days3(r));
                break;
            }
            case 0x29: case 0x2A: case 0x2B: // TIME, DATETIME2, DATETIMEOFFSET
            {
                int scale = r.U8(), n = r.U8();
                p.Type = new ColType(t == 0x29 ? TType.NVarChar : TType.DateTime);
                if (n == 0) break;
                int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                var tb = new byte[8];
                Array.Copy(r.Bytes(tl), tb, tl);
                var time = new TimeSpan(BitConverter.ToInt64(tb) * (long)Math.Pow(10, 7 - scale));
                if (t == 0x29) { v = time.ToString(); p.IsString = true; break; }
                var dt = DateTime.MinValue.AddDays(Days3(r)) + time;
                if (t == 0x2B) dt = dt.AddMinutes((short)r.U16());
                v = dt;
                break;
            }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: // (N)VARCHAR, (N)CHAR
            {
                int max = r.U16();
                var coll = r.Bytes(5);
                bool uni = t == 0xE7 || t == 0xEF;
                p.Type = new ColType(max == 0xFFFF ? TType.NVarMax : TType.NVarChar); p.IsString = true;
                byte[] data;
                if (max == 0xFFFF) data = Plp(r);
                else { int n = r.U16(); data = n == 0xFFFF ? null : r.Bytes(n); }
                if (data != null) v = uni ? Encoding.Unicode.GetString(data) : CodePage(coll).GetString(data);
                break;
            }
            case 0x23: case 0x63: // TEXT, NTEXT
            {
                r.I32(); var coll = r.Bytes(5);
                p.Type = new ColType(TType.NVarMax); p.IsString = true;
                int n = r.I32();
                if (n != -1) { var data = r.Bytes(n); v = t == 0x63 ? Encoding.Unicode.GetString(data) : CodePage(coll).GetString(data); }
                break;
            }
            case 0xA5: case 0xAD: // VARBINARY, BINARY
            {
                int max = r.U16();
                p.Type = new ColType(TType.NVarMax);
                byte[] data;
                if (max == 0xFFFF) data = Plp(r);
                else { int n = r.U16(); data = n == 0xFFFF ? null : r.Bytes(n); }
                if (data != null) v = data;
                break;
            }
            case 0x22: // IMAGE
            {
                r.I32(); p.Type = new ColType(TType.NVarMax);
                int n = r.I32();
                if (n != -1) v = r.Bytes(n);
                break;
            }
            default:
                throw new NotSupportedException($"parameter {p.Name}: TDS type 0x{t:X2} is not supported by the stand-in");
        }
        p.Value = v;
        return p;
    }

    static int Days3(R r) => r.U8() | r.U8() << 8 | r.U8() << 16;
}
