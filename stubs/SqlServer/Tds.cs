// Stands in for Microsoft SQL Server's network side: the TDS 7.4 protocol (MS-TDS) as the managed
// System.Data.SqlClient of Mono 6.8 (and .NET) speaks it. PRELOGIN (no encryption), LOGIN7, SQL batches, RPC
// (sp_executesql, stored procedures with output parameters and return values), transaction manager requests and
// attention. Every answer is made by Engine from what PostgreSQL returns.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>TYPE_INFO of a column, a parameter or a return value.</summary>
    sealed class TypeDesc
    {
        public byte T; public int Len; public byte Prec, Scale;
        public string TvpName; public List<(TypeDesc type, bool isDefault)> TvpCols; // table-valued parameters (0xF3)
        public bool Plp => Len == 0xFFFF && (T == 0xE7 || T == 0xA5 || T == 0xA7 || T == 0xEF || T == 0xAF || T == 0xAD);
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
        public static TypeDesc NVarChar(bool max) => new TypeDesc { T = 0xE7, Len = max ? 0xFFFF : 8000 };

        /// <summary>The TDS type for a value of a CLR type (as Npgsql returns them).</summary>
        public static TypeDesc For(Type t, string pgType, IEnumerable<object> values)
        {
            if (t == typeof(int)) return new TypeDesc { T = 0x26, Len = 4 };
            if (t == typeof(short)) return new TypeDesc { T = 0x26, Len = 2 };
            if (t == typeof(long)) return new TypeDesc { T = 0x26, Len = 8 };
            if (t == typeof(byte)) return new TypeDesc { T = 0x26, Len = 1 };
            if (t == typeof(bool)) return new TypeDesc { T = 0x68, Len = 1 };
            if (t == typeof(double)) return new TypeDesc { T = 0x6D, Len = 8 };
            if (t == typeof(float)) return new TypeDesc { T = 0x6D, Len = 4 };
            if (t == typeof(Guid)) return new TypeDesc { T = 0x24, Len = 16 };
            if (t == typeof(TimeSpan) || t == typeof(TimeOnly)) return new TypeDesc { T = 0x29, Scale = 7 }; // Npgsql reads time as TimeOnly
            if (t == typeof(DateTime) || t == typeof(DateTimeOffset) || t == typeof(DateOnly))
                return pgType == "date" ? new TypeDesc { T = 0x28 } : new TypeDesc { T = 0x6F, Len = 8 };
            if (t == typeof(decimal))
            {
                int scale = 0;
                foreach (var v in values) if (v is decimal d) scale = Math.Max(scale, (decimal.GetBits(d)[3] >> 16) & 0xFF);
                // Precision is always 38, and the scale is the largest one found among the values.
                // SQL Server instead reports the precision and scale the column or expression was
                // declared with.
                return new TypeDesc { T = 0x6A, Len = 17, Prec = 38, Scale = (byte)scale };
            }
            if (t == typeof(byte[]))
            {
                int max = 0;
                foreach (var v in values) if (v is byte[] b) max = Math.Max(max, b.Length);
                return new TypeDesc { T = 0xA5, Len = max > 8000 ? 0xFFFF : 8000 };
            }
            int maxc = 0;
            foreach (var v in values) if (v != null && v != DBNull.Value) maxc = Math.Max(maxc, Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture).Length);
            return NVarChar(maxc > 4000);
        }
    }

    /// <summary>Builds a TDS token stream, then sends it in packets.</summary>
    sealed class TokenWriter
    {
        public readonly MemoryStream Buf = new MemoryStream();
        public void U8(int v) => Buf.WriteByte((byte)v);
        public void U16(int v) { U8(v); U8(v >> 8); }
        public void U32(long v) { U16((int)(v & 0xFFFF)); U16((int)((v >> 16) & 0xFFFF)); }
        public void U64(long v) { U32(v & 0xFFFFFFFFL); U32((v >> 32) & 0xFFFFFFFFL); }
        public void Bytes(byte[] b) => Buf.Write(b, 0, b.Length);
        public void BVarChar(string s) { s ??= ""; U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void USVarChar(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(int type, string nv, string ov)
        {
            var n = Encoding.Unicode.GetBytes(nv); var o = Encoding.Unicode.GetBytes(ov);
            U8(0xE3); U16(3 + n.Length + o.Length); U8(type); U8(nv.Length); Bytes(n); U8(ov.Length); Bytes(o);
        }
        public void EnvChangeBytes(int type, byte[] nv, byte[] ov)
        {
            U8(0xE3); U16(3 + nv.Length + ov.Length); U8(type); U8(nv.Length); Bytes(nv); U8(ov.Length); Bytes(ov);
        }
        public void Done(int token, int status, int curCmd, long count) { U8(token); U16(status); U16(curCmd); U64(count); }

        public void Message(bool error, int number, int cls, string msg, string proc, int line)
        {
            var w = new TokenWriter();
            // The server name and the state byte are the same in every message, unlike SQL Server,
            // which sends its own instance name and a state that depends on the error.
            w.U32(number); w.U8(1); w.U8(cls); w.USVarChar(msg); w.BVarChar("NORRIVO"); w.BVarChar(proc ?? ""); w.U32(line);
            U8(error ? 0xAA : 0xAB); U16((int)w.Buf.Length); Bytes(w.Buf.ToArray());
        }

        public void TypeInfo(TypeDesc t)
        {
            U8(t.T);
            switch (t.T)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: U8(t.Len); break;
                case 0x6A: case 0x6C: U8(t.Len); U8(t.Prec); U8(t.Scale); break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: U8(t.Scale); break;
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: U16(t.Len); Bytes(TypeDesc.Collation); break;
                case 0xA5: case 0xAD: U16(t.Len); break;
                default: throw new NotSupportedException("TDS type 0x" + t.T.ToString("X2"));
            }
        }

        public void ColMetadata(IList<string> names, IList<TypeDesc> types)
        {
            U8(0x81); U16(names.Count);
            // Every column is sent with the same fixed flags, so clients see each one as nullable.
            // SQL Server marks NOT NULL, identity and computed columns as they are declared.
            for (int i = 0; i < names.Count; i++) { U32(0); U16(0x0009); TypeInfo(types[i]); BVarChar(names[i]); }
        }

        static readonly DateTime Base1900 = new DateTime(1900, 1, 1), Base1 = new DateTime(1, 1, 1);

        /// <summary>A value in the form its TYPE_INFO says (ROW columns and RETURNVALUE).</summary>
        public void Value(TypeDesc t, object v)
        {
            var ci = System.Globalization.CultureInfo.InvariantCulture;
            bool isNull = v == null || v == DBNull.Value;
            if (v is DateTimeOffset dto) v = dto.DateTime;
            if (v is DateOnly don) v = don.ToDateTime(TimeOnly.MinValue);
            switch (t.T)
            {
                case 0x26:
                    if (isNull) { U8(0); return; }
                    U8(t.Len);
                    long l = Convert.ToInt64(v is bool bb ? (bb ? 1 : 0) : v, ci);
                    for (int i = 0; i < t.Len; i++) U8((int)(l >> (8 * i)));
                    return;
                case 0x68:
                    if (isNull) { U8(0); return; }
                    U8(1); U8(v is bool b ? (b ? 1 : 0) : (Convert.ToInt64(v, ci) != 0 ? 1 : 0)); return;
                case 0x6D:
                    if (isNull) { U8(0); return; }
                    U8(t.Len);
                    Bytes(t.Len == 4 ? BitConverter.GetBytes(Convert.ToSingle(v, ci)) : BitConverter.GetBytes(Convert.ToDouble(v, ci)));
                    return;
                case 0x6E:
                    if (isNull) { U8(0); return; }
                    long money = (long)Math.Round(Convert.ToDecimal(v, ci) * 10000m);
                    if (t.Len == 4) { U8(4); U32(money & 0xFFFFFFFFL); }
                    else { U8(8); U32((money >> 32) & 0xFFFFFFFFL); U32(money & 0xFFFFFFFFL); }
                    return;
                case 0x6A: case 0x6C:
                    {
                        if (isNull) { U8(0); return; }
                        decimal d = Math.Round(Convert.ToDecimal(v, ci), t.Scale, MidpointRounding.AwayFromZero);
                        int[] bits = decimal.GetBits(d);
                        int sc = (bits[3] >> 16) & 0xFF;
                        var mag = (new BigInteger((uint)bits[2]) << 64) | (new BigInteger((uint)bits[1]) << 32) | new BigInteger((uint)bits[0]);
                        mag *= BigInteger.Pow(10, t.Scale - sc);
                        var mb = mag.ToByteArray();
                        U8(17); U8(d < 0 ? 0 : 1);
                        for (int i = 0; i < 16; i++) U8(i < mb.Length ? mb[i] : 0);
                        return;
                    }
                case 0x6F:
                    {
                        if (isNull) { U8(0); return; }
                        var dt = Convert.ToDateTime(v, ci);
                        int days = (int)Math.Floor((dt.Date - Base1900).TotalDays);
                        long ticks = (long)Math.Round((dt - dt.Date).Ticks / (TimeSpan.TicksPerSecond / 300.0));
                        if (ticks >= 300L * 86400) { ticks -= 300L * 86400; days++; }
                        U8(8); U32(days & 0xFFFFFFFFL); U32(ticks);
                        return;
                    }
                case 0x28:
                    {
                        if (isNull) { U8(0); return; }
                        int days = (int)(Convert.ToDateTime(v, ci).Date - Base1).TotalDays;
                        U8(3); U8(days); U8(days >> 8); U8(days >> 16);
                        return;
                    }
                case 0x29: case 0x2A:
                    {
                        if (isNull) { U8(0); return; }
                        long tk; int days = 0;
                        if (v is TimeSpan ts) tk = ts.Ticks;
                        else if (v is TimeOnly to) tk = to.Ticks;
                        else { var dt = Convert.ToDateTime(v, ci); tk = (dt - dt.Date).Ticks; days = (int)(dt.Date - Base1).TotalDays; }
                        for (int s = 7; s > t.Scale; s--) tk /= 10;
                        int tl = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                        U8(t.T == 0x29 ? tl : tl + 3);
                        for (int i = 0; i < tl; i++) U8((int)(tk >> (8 * i)));
                        if (t.T == 0x2A) { U8(days); U8(days >> 8); U8(days >> 16); }
                        return;
                    }
                case 0x24:
                    if (isNull) { U8(0); return; }
                    U8(16); Bytes(v is Guid g ? g.ToByteArray() : Guid.Parse(v.ToString()).ToByteArray()); return;
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        byte[] data = null;
                        if (!isNull)
                        {
                            if (t.T == 0xA5 || t.T == 0xAD) data = v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, ci));
                            else
                            {
                                string s = v is bool sb ? (sb ? "1" : "0") : v is DateTime sdt ? sdt.ToString("yyyy-MM-dd HH:mm:ss.fff", ci) : Convert.ToString(v, ci);
                                data = (t.T == 0xA7 || t.T == 0xAF) ? Encoding.Latin1.GetBytes(s) : Encoding.Unicode.GetBytes(s);
                            }
                        }
                        if (t.Plp)
                        {
                            if (data == null) { U64(-1); return; }
                            U64(data.Length);
                            if (data.Length > 0) { U32(data.Length); Bytes(data); }
                            U32(0);
                        }
                        else
                        {
                            if (data == null) { U16(0xFFFF); return; }
                            if (data.Length > t.Len) Array.Resize(ref data, t.Len);
                            U16(data.Length); Bytes(data);
                        }
                        return;
                    }
                default: throw new NotSupportedException("TDS type 0x" + t.T.ToString("X2"));
            }
        }
    }

    /// <summary>Reads the payload of a client message.</summary>
    sealed class TokenReader
    {
        readonly byte[] b; public int Pos;
        public TokenReader(byte[] data, int pos = 0) { b = data; Pos = pos; }
        public bool More => Pos < b.Length;
        public int U8() => b[Pos++];
        public int U16() { int v = b[Pos] | (b[Pos + 1] << 8); Pos += 2; return v; }
        public uint U32() { uint v = BitConverter.ToUInt32(b, Pos); Pos += 4; return v; }
        public ulong U64() { ulong v = BitConverter.ToUInt64(b, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Array.Copy(b, Pos, r, 0, n); Pos += n; return r; }
        public string Str(int chars) { var s = Encoding.Unicode.GetString(b, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() => Str(U8());

        public void SkipAllHeaders() { if (b.Length >= 4) { uint total = BitConverter.ToUInt32(b, Pos); if (total >= 4 && total <= b.Length) Pos += (int)total; } }

        public TypeDesc TypeInfo()
        {
            var t = new TypeDesc { T = (byte)U8() };
            switch (t.T)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: t.Len = U8(); break;
                case 0x6A: case 0x6C: t.Len = U8(); t.Prec = (byte)U8(); t.Scale = (byte)U8(); break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: t.Scale = (byte)U8(); break;
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: t.Len = U16(); Pos += 5; break;
                case 0xA5: case 0xAD: t.Len = U16(); break;
                case 0x63: case 0x23: t.Len = (int)U32(); Pos += 5; break;
                case 0x22: t.Len = (int)U32(); break;
                case 0x30: t.Len = 1; break; case 0x32: t.Len = 1; break; case 0x34: t.Len = 2; break;
                case 0x38: t.Len = 4; break; case 0x7F: t.Len = 8; break; case 0x3B: t.Len = 4; break;
                case 0x3E: t.Len = 8; break; case 0x3D: t.Len = 8; break;
                case 0xF1: if (U8() != 0) { BVarChar(); BVarChar(); Str(U16()); } t.Len = 0xFFFF; break;
                case 0xF3:
                    {
                        BVarChar(); string schema = BVarChar(), name = BVarChar();
                        t.TvpName = name;
                        int n = U16();
                        t.TvpCols = new List<(TypeDesc, bool)>();
                        if (n != 0xFFFF)
                            for (int i = 0; i < n; i++) { U32(); int flags = U16(); var ct = TypeInfo(); BVarChar(); t.TvpCols.Add((ct, (flags & 0x200) != 0)); }
                        for (int tok; (tok = U8()) != 0;)
                        {
                            int c = U16();
                            if (tok == 0x10) Pos += c * 3; else if (tok == 0x11) Pos += c * 2; else throw new NotSupportedException("TVP token 0x" + tok.ToString("X2"));
                        }
                        break;
                    }
                default: throw new NotSupportedException("parameter of TDS type 0x" + t.T.ToString("X2"));
            }
            return t;
        }

        static readonly DateTime Base1900 = new DateTime(1900, 1, 1), Base1 = new DateTime(1, 1, 1);

        public object Value(TypeDesc t)
        {
            switch (t.T)
            {
                case 0x30: return (byte)U8();
                case 0x32: return U8() != 0;
                case 0x34: return (short)U16();
                case 0x38: return (int)U32();
                case 0x7F: return (long)U64();
                case 0x3B: return BitConverter.ToSingle(Bytes(4), 0);
                case 0x3E: return BitConverter.ToDouble(Bytes(8), 0);
                case 0x3D: return DateTimeOf((int)U32(), U32());
                case 0x26:
                    {
                        int n = U8();
                        switch (n) { case 0: return DBNull.Value; case 1: return (byte)U8(); case 2: return (short)U16(); case 4: return (int)U32(); default: return (long)U64(); }
                    }
                case 0x68: { int n = U8(); if (n == 0) return DBNull.Value; return U8() != 0; }
                case 0x6D: { int n = U8(); if (n == 0) return DBNull.Value; return n == 4 ? (object)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0); }
                case 0x6E:
                    {
                        int n = U8(); if (n == 0) return DBNull.Value;
                        long m = n == 4 ? (int)U32() : (long)(((ulong)U32() << 32) | U32());
                        return m / 10000m;
                    }
                case 0x6A: case 0x6C:
                    {
                        int n = U8(); if (n == 0) return DBNull.Value;
                        int sign = U8(); var mag = new BigInteger(Bytes(n - 1), isUnsigned: true);
                        decimal d = (decimal)mag;
                        for (int i = 0; i < t.Scale; i++) d /= 10m;
                        return sign == 0 ? -d : d;
                    }
                case 0x6F:
                    {
                        int n = U8(); if (n == 0) return DBNull.Value;
                        if (n == 4) { int dd = U16(); int mins = U16(); return Base1900.AddDays(dd).AddMinutes(mins); }
                        return DateTimeOf((int)U32(), U32());
                    }
                case 0x28: { int n = U8(); if (n == 0) return DBNull.Value; int d = U8() | (U8() << 8) | (U8() << 16); return Base1.AddDays(d); }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int n = U8(); if (n == 0) return DBNull.Value;
                        int tl = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                        long tk = 0; for (int i = 0; i < tl; i++) tk |= (long)U8() << (8 * i);
                        for (int s = t.Scale; s < 7; s++) tk *= 10;
                        if (t.T == 0x29) return new TimeSpan(tk);
                        int d = U8() | (U8() << 8) | (U8() << 16);
                        var dt = Base1.AddDays(d).AddTicks(tk);
                        if (t.T == 0x2B) { int off = (short)U16(); return dt.AddMinutes(off); }
                        return dt;
                    }
                case 0x24: { int n = U8(); if (n == 0) return DBNull.Value; return new Guid(Bytes(16)); }
                case 0xF3:
                    {
                        var rows = new List<object[]>();
                        while (U8() == 0x01)
                            rows.Add(t.TvpCols.Where(c => !c.isDefault).Select(c => Value(c.type)).ToArray());
                        return new TableValue { Rows = rows };
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        uint len = U32(); if (len == 0xFFFFFFFF) return DBNull.Value; // parameters: LONGLEN and data
                        var data = Bytes((int)len);
                        return t.T == 0x22 ? data : t.T == 0x63 ? Encoding.Unicode.GetString(data) : (object)Encoding.Latin1.GetString(data);
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: case 0xF1:
                    {
                        byte[] data;
                        if (t.Plp || t.T == 0xF1)
                        {
                            ulong total = U64();
                            if (total == ulong.MaxValue) return DBNull.Value;
                            var ms = new MemoryStream();
                            for (uint c; (c = U32()) != 0;) ms.Write(Bytes((int)c), 0, (int)c);
                            data = ms.ToArray();
                        }
                        else
                        {
                            int n = U16(); if (n == 0xFFFF) return DBNull.Value; data = Bytes(n);
                        }
                        if (t.T == 0xA5 || t.T == 0xAD) return data;
                        return (t.T == 0xA7 || t.T == 0xAF) ? Encoding.Latin1.GetString(data) : Encoding.Unicode.GetString(data);
                    }
                default: throw new NotSupportedException("parameter of TDS type 0x" + t.T.ToString("X2"));
            }
        }

        static DateTime DateTimeOf(int days, uint ticks) =>
            Base1900.AddDays(days).AddTicks((long)Math.Round(ticks * (TimeSpan.TicksPerSecond / 300.0) / TimeSpan.TicksPerMillisecond) * TimeSpan.TicksPerMillisecond);
    }

    /// <summary>One client connection: reads requests, hands them to a Session, sends the answers.</summary>
    sealed class TdsConnection
    {
        readonly NetworkStream net; readonly Server server; Session session; int packetSize = 4096; long txId;

        public TdsConnection(TcpClient c, Server s) { net = c.GetStream(); server = s; }

        byte[] ReadMessage(out int type, out int status)
        {
            type = status = 0; var ms = new MemoryStream(); var h = new byte[8];
            while (true)
            {
                if (!ReadFull(h, 8)) return null;
                type = h[0]; status |= h[1];
                int len = (h[2] << 8) | h[3];
                var body = new byte[len - 8];
                if (!ReadFull(body, body.Length)) return null;
                ms.Write(body, 0, body.Length);
                if ((h[1] & 1) != 0) return ms.ToArray();
            }
        }

        bool ReadFull(byte[] b, int n)
        {
            int o = 0;
            while (o < n) { int r = net.Read(b, o, n - o); if (r <= 0) return false; o += r; }
            return true;
        }

        void Send(TokenWriter w, int type = 0x04)
        {
            var data = w.Buf.ToArray(); int max = packetSize - 8, off = 0; byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                var p = new byte[n + 8];
                p[0] = (byte)type; p[1] = (byte)(off + n >= data.Length ? 1 : 0);
                // The SPID field is the same constant on every connection and every packet, unlike
                // SQL Server, which puts each session's own id in its response headers.
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[4] = 0; p[5] = 0x33; p[6] = id++;
                Array.Copy(data, off, p, 8, n);
                net.Write(p, 0, p.Length);
                off += n;
            } while (off < data.Length);
            net.Flush();
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var msg = ReadMessage(out int type, out int status);
                    if (msg == null) break;
                    if ((status & 0x18) != 0 && session != null) session.Reset();
                    var w = new TokenWriter();
                    switch (type)
                    {
                        case 0x12: Prelogin(w); Send(w); break;
                        case 0x10: if (!Login(msg, w)) { Send(w); return; } Send(w); break;
                        case 0x01: { var r = new TokenReader(msg); r.SkipAllHeaders(); session.Batch(r.Str((msg.Length - r.Pos) / 2), w); Send(w); break; }
                        case 0x03:
                            try { Rpc(msg, w); }
                            catch (NotSupportedException e) { w.Message(true, 50000, 16, e.Message, "", 1); w.Done(0xFE, 2, 0, 0); }
                            Send(w); break;
                        case 0x0E: Tm(msg, w); Send(w); break;
                        // An attention is only acknowledged with DONE_ATTN; nothing is cancelled.
                        // SQL Server stops the running request and discards its remaining results
                        // before acknowledging.
                        case 0x06: w.Done(0xFD, 0x20, 0, 0); Send(w); break;
                        default: throw new InvalidDataException("TDS packet type " + type);
                    }
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine("sqlserver: connection: " + e); }
            finally { session?.Dispose(); net.Dispose(); }
        }

        void Prelogin(TokenWriter w)
        {
            // VERSION (6), ENCRYPTION (1: ENCRYPT_NOT_SUP), INSTOPT (1), THREADID (0), MARS (1), TERMINATOR
            var opts = new (int tok, byte[] data)[] {
                (0, new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 }) };
            int off = opts.Length * 5 + 1;
            foreach (var o in opts) { w.U8(o.tok); w.U8(off >> 8); w.U8(off); w.U8(o.data.Length >> 8); w.U8(o.data.Length); off += o.data.Length; }
            w.U8(0xFF);
            foreach (var o in opts) w.Bytes(o.data);
        }

        bool Login(byte[] m, TokenWriter w)
        {
            var r = new TokenReader(m);
            r.Pos = 8; int ps = (int)r.U32(); if (ps >= 512 && ps <= 32767) packetSize = ps;
            string Field(int at) { r.Pos = at; int off = r.U16(), len = r.U16(); r.Pos = off; return r.Str(len); }
            // The user name is read but never checked, and no password is read at all, so every
            // login that names an openable database succeeds. SQL Server authenticates the login
            // and fails it with error 18456 on bad credentials.
            string user = Field(40), app = Field(48), db = Field(68);
            try { session = server.OpenSession(db); }
            catch (Exception e)
            {
                w.Message(true, 4060, 11, "Cannot open database \"" + db + "\" requested by the login. The login failed. (" + e.Message + ")", "", 1);
                w.Done(0xFD, 0x02, 0, 0);
                return false;
            }
            w.EnvChange(1, session.DbName, "master");
            w.EnvChangeBytes(7, TypeDesc.Collation, new byte[0]);
            w.EnvChange(2, "us_english", "");
            w.Message(false, 5701, 0, "Changed database context to '" + session.DbName + "'.", "", 1);
            var pw = new TokenWriter();
            // The acknowledgment always reports the same TDS version and program version as the
            // PRELOGIN reply. A real server reports its own build and the TDS version agreed with
            // the client.
            pw.U8(1); pw.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); pw.BVarChar("Microsoft SQL Server"); pw.Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
            w.U8(0xAD); w.U16((int)pw.Buf.Length); w.Bytes(pw.Buf.ToArray());
            w.EnvChange(4, packetSize.ToString(), "4096");
            w.Done(0xFD, 0, 0, 0);
            return true;
        }

        void Tm(byte[] m, TokenWriter w)
        {
            var r = new TokenReader(m); r.SkipAllHeaders();
            int req = r.U16();
            try
            {
                switch (req)
                {
                    case 5:
                        // The isolation level and transaction name that follow a begin request are
                        // not read, so the new transaction keeps the session's current level. SQL
                        // Server applies the requested isolation level.
                        session.BeginTran();
                        w.EnvChangeBytes(8, BitConverter.GetBytes(++txId), new byte[0]); break;
                    case 7:
                        session.CommitTran();
                        w.EnvChangeBytes(9, new byte[0], BitConverter.GetBytes(txId)); break;
                    case 8:
                        session.RollbackTran();
                        w.EnvChangeBytes(10, new byte[0], BitConverter.GetBytes(txId)); break;
                    case 9: session.Exec("SAVE TRANSACTION " + r.BVarChar()); break;
                    default: throw new TsqlException("Transaction manager request " + req + " is not supported.", 50000);
                }
                w.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e) { var te = TsqlException.Of(e); w.Message(true, te.Number, 16, te.Message, "", 1); w.Done(0xFD, 2, 0, 0); }
        }

        void Rpc(byte[] m, TokenWriter w)
        {
            var r = new TokenReader(m); r.SkipAllHeaders();
            while (r.More)
            {
                int nl = r.U16(); string proc;
                if (nl == 0xFFFF)
                {
                    int id = r.U16();
                    proc = id switch { 10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare", _ => "sp_#" + id };
                }
                else proc = r.Str(nl);
                r.U16(); // option flags
                var ps = new List<RpcParam>();
                while (r.More)
                {
                    int c = r.U8();
                    if (c == 0x80 || c == 0xFF || c == 0xFE) break; // batch separator
                    r.Pos--;
                    var p = new RpcParam { Name = r.BVarChar() };
                    int st = r.U8(); p.Output = (st & 1) != 0; p.Default = (st & 2) != 0;
                    p.Type = r.TypeInfo(); p.Value = r.Value(p.Type);
                    ps.Add(p);
                }
                session.Rpc(proc, ps, w);
            }
        }
    }

    /// <summary>The rows of a table-valued parameter.</summary>
    sealed class TableValue { public List<object[]> Rows; }

    sealed class RpcParam { public string Name; public bool Output, Default; public TypeDesc Type; public object Value; }
}
