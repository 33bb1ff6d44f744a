// Stand-in for Microsoft SQL Server: TDS column types for PostgreSQL results, and the
// values of RPC parameters as System.Data.SqlClient sends them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>One result column: its TDS type chosen from the PostgreSQL type and the values.</summary>
    class TdsColumn
    {
        public string Name;
        public byte Type;
        public int MaxLen;
        public byte Precision, Scale;
        public bool Nullable = true;
        public bool Plp { get { return MaxLen == 0xFFFF; } }

        private static readonly DateTime Epoch1900 = new DateTime(1900, 1, 1);

        /// <summary>Picks the TDS type for a PostgreSQL type oid and modifier, looking at the rows for sizes.</summary>
        public static TdsColumn For(string name, uint oid, int? size, int? precision, int? scale, List<object[]> rows, int ordinal)
        {
            var c = new TdsColumn { Name = name };
            switch (oid)
            {
                case 16: c.Type = 0x68; c.MaxLen = 1; break;                        // bit
                case 21: c.Type = 0x26; c.MaxLen = 2; break;                        // smallint
                case 23: c.Type = 0x26; c.MaxLen = 4; break;                        // int
                case 20: c.Type = 0x26; c.MaxLen = 8; break;                        // bigint
                case 700: c.Type = 0x6D; c.MaxLen = 4; break;                       // real
                case 701: c.Type = 0x6D; c.MaxLen = 8; break;                       // float
                case 790: c.Type = 0x6E; c.MaxLen = 8; break;                       // money
                case 1114: case 1184: c.Type = 0x6F; c.MaxLen = 8; break;           // datetime
                case 1082: c.Type = 0x28; break;                                    // date
                case 1083: c.Type = 0x29; c.Scale = 7; break;                       // time(7)
                case 2950: c.Type = 0x24; c.MaxLen = 16; break;                     // uniqueidentifier
                case 1700:                                                          // decimal
                    c.Type = 0x6C;
                    if (precision > 0)
                    {
                        c.Precision = (byte)Math.Min(38, precision.Value);
                        c.Scale = (byte)(scale ?? 0);
                    }
                    else
                    {
                        c.Precision = 38;
                        foreach (object[] r in rows)
                            if (r[ordinal] is decimal d) c.Scale = (byte)Math.Max(c.Scale, (decimal.GetBits(d)[3] >> 16) & 0xFF);
                    }
                    c.MaxLen = c.Precision <= 9 ? 5 : c.Precision <= 19 ? 9 : c.Precision <= 28 ? 13 : 17;
                    break;
                case 17:                                                            // varbinary
                    c.Type = 0xA5;
                    int blen = 1;
                    foreach (object[] r in rows)
                        if (r[ordinal] is byte[] b) blen = Math.Max(blen, b.Length);
                    c.MaxLen = blen > 8000 ? 0xFFFF : 8000;
                    break;
                default:                                                            // nvarchar / nchar
                    c.Type = oid == 1042 ? (byte)0xEF : (byte)0xE7;
                    int chars = (oid == 1042 || oid == 1043) && size > 0 ? size.Value : 0;
                    if (chars == 0)
                    {
                        chars = 1;
                        foreach (object[] r in rows)
                            if (r[ordinal] is string s) chars = Math.Max(chars, s.Length);
                        if (oid == 25 && chars <= 4000) chars = 4000;
                    }
                    c.MaxLen = chars > 4000 ? 0xFFFF : chars * 2;
                    if (c.Plp) c.Type = 0xE7;
                    break;
            }
            return c;
        }

        /// <summary>Turns a value read by Npgsql into what this column sends.</summary>
        public object Convert(object v)
        {
            if (v == null || v is DBNull) return null;
            switch (Type)
            {
                case 0xE7: case 0xEF:
                    if (v is string) return v;
                    if (v is DateTime dt) return dt.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
                    if (v is Array a && !(v is byte[]))
                    {
                        var parts = new List<string>();
                        foreach (object o in a) parts.Add(System.Convert.ToString(o, CultureInfo.InvariantCulture));
                        return "{" + string.Join(",", parts) + "}";
                    }
                    return System.Convert.ToString(v, CultureInfo.InvariantCulture);
                case 0x6F: return v is DateTimeOffset dto ? dto.LocalDateTime : v is DateTime d2 && d2.Kind == DateTimeKind.Utc ? d2.ToLocalTime() : v;
                default: return v;
            }
        }

        public void WriteMetadata(TdsWriter w)
        {
            w.Int(0);
            w.UShort((Nullable ? 1 : 0) | 0x08);
            w.Byte(Type);
            switch (Type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: w.Byte((byte)MaxLen); break;
                case 0x6C: w.Byte((byte)MaxLen); w.Byte(Precision); w.Byte(Scale); break;
                case 0x28: break;
                case 0x29: w.Byte(Scale); break;
                case 0xA5: w.UShort(MaxLen); break;
                default: w.UShort(MaxLen); w.Bytes(Tds.Collation); break;
            }
            w.BVarChar(Name);
        }

        public void WriteValue(TdsWriter w, object v)
        {
            if (v == null)
            {
                if (Plp) w.Long(-1);
                else if (Type == 0xE7 || Type == 0xEF || Type == 0xA5) w.UShort(0xFFFF);
                else w.Byte(0);
                return;
            }
            switch (Type)
            {
                case 0x26:
                    w.Byte((byte)MaxLen);
                    long l = System.Convert.ToInt64(v);
                    if (MaxLen == 2) w.UShort((ushort)(short)l); else if (MaxLen == 4) w.Int((int)l); else w.Long(l);
                    break;
                case 0x68: w.Byte(1); w.Byte((bool)v ? (byte)1 : (byte)0); break;
                case 0x6D:
                    w.Byte((byte)MaxLen);
                    if (MaxLen == 4) w.Bytes(BitConverter.GetBytes(System.Convert.ToSingle(v)));
                    else w.Bytes(BitConverter.GetBytes(System.Convert.ToDouble(v)));
                    break;
                case 0x6E:
                    long money = (long)Math.Round(System.Convert.ToDecimal(v) * 10000m);
                    w.Byte(8); w.Int((int)(money >> 32)); w.Int((int)money);
                    break;
                case 0x6F:
                    DateTime t = (DateTime)v;
                    int days = (int)(t.Date - Epoch1900).TotalDays;
                    long ticks = (long)Math.Round(t.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    if (ticks >= 300L * 86400) { days++; ticks = 0; }
                    w.Byte(8); w.Int(days); w.Int((int)ticks);
                    break;
                case 0x28:
                    w.Byte(3); WriteDays(w, (DateTime)(v is DateOnly dd ? dd.ToDateTime(TimeOnly.MinValue) : v));
                    break;
                case 0x29:
                    long tt = v is TimeSpan ts ? ts.Ticks : ((TimeOnly)v).Ticks;
                    w.Byte(5); for (int i = 0; i < 5; i++) w.Byte((byte)(tt >> (8 * i)));
                    break;
                case 0x24: w.Byte(16); w.Bytes(((Guid)v).ToByteArray()); break;
                case 0x6C: WriteDecimal(w, System.Convert.ToDecimal(v)); break;
                case 0xA5:
                    byte[] bin = (byte[])v;
                    if (Plp) WritePlp(w, bin); else { w.UShort(bin.Length); w.Bytes(bin); }
                    break;
                default:
                    byte[] str = Encoding.Unicode.GetBytes((string)v);
                    if (Plp) WritePlp(w, str); else { w.UShort(str.Length); w.Bytes(str); }
                    break;
            }
        }

        private static void WriteDays(TdsWriter w, DateTime d)
        {
            int days = (int)(d.Date - DateTime.MinValue).TotalDays;
            w.Byte((byte)days); w.Byte((byte)(days >> 8)); w.Byte((byte)(days >> 16));
        }

        private void WriteDecimal(TdsWriter w, decimal d)
        {
            d = Math.Round(d, Scale);
            int[] bits = decimal.GetBits(d);
            int scale = (bits[3] >> 16) & 0xFF;
            BigInteger mant = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
            mant *= BigInteger.Pow(10, Scale - scale);
            byte[] mb = mant.ToByteArray();
            w.Byte((byte)MaxLen);
            w.Byte(d < 0 ? (byte)0 : (byte)1);
            for (int i = 0; i < MaxLen - 1; i++) w.Byte(i < mb.Length ? mb[i] : (byte)0);
        }

        private static void WritePlp(TdsWriter w, byte[] data)
        {
            w.Long(data.Length);
            if (data.Length > 0) { w.Int(data.Length); w.Bytes(data); }
            w.Int(0);
        }
    }

    /// <summary>An RPC parameter: its name, its SQL Server type name and its value as text.</summary>
    class RpcParameter
    {
        public string Name;
        public bool Output;
        public object Value;

        private static readonly DateTime Epoch1900 = new DateTime(1900, 1, 1);

        /// <summary>Reads one parameter (name, status, TYPE_INFO, value) from an RPC request.</summary>
        public static RpcParameter Read(PayloadReader r)
        {
            var p = new RpcParameter();
            p.Name = r.BVarChar();
            // Only the by-reference bit of the status byte is kept in this stub; SQL Server also
            // acts on the default-value bit, which is ignored here.
            p.Output = (r.Byte() & 1) != 0;
            byte type = r.Byte();
            switch (type)
            {
                case 0x1F: p.Value = null; break;
                case 0x30: p.Value = (int)r.Byte(); break;
                case 0x32: p.Value = r.Byte() != 0; break;
                case 0x34: p.Value = (int)(short)r.UShort(); break;
                case 0x38: p.Value = r.Int(); break;
                case 0x7F: p.Value = r.Long(); break;
                case 0x3B: p.Value = BitConverter.ToSingle(r.Bytes(4), 0); break;
                case 0x3E: p.Value = BitConverter.ToDouble(r.Bytes(8), 0); break;
                case 0x3D: p.Value = Fixed(type, 8, r); break;
                case 0x3A: p.Value = Fixed(type, 4, r); break;
                case 0x3C: p.Value = Fixed(type, 8, r); break;
                case 0x7A: p.Value = Fixed(type, 4, r); break;
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    { r.Byte(); int len = r.Byte(); p.Value = len == 0 ? null : Fixed(type, len, r); break; }
                case 0x6A: case 0x6C: case 0x37: case 0x3F:
                    {
                        // The maximum length and precision bytes of TYPE_INFO are read and thrown
                        // away here, so only the scale shapes the value, while SQL Server types
                        // the parameter with the declared precision.
                        r.Byte(); r.Byte(); byte scale = r.Byte();
                        int len = r.Byte();
                        if (len == 0) { p.Value = null; break; }
                        bool positive = r.Byte() == 1;
                        byte[] mag = r.Bytes(len - 1);
                        var big = new BigInteger(mag, isUnsigned: true);
                        decimal d = (decimal)big / (decimal)Math.Pow(10, scale);
                        p.Value = positive ? d : -d;
                        break;
                    }
                case 0x28:
                    {
                        int len = r.Byte();
                        p.Value = len == 0 ? null : (object)ReadDate(r);
                        break;
                    }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        byte scale = r.Byte();
                        int len = r.Byte();
                        if (len == 0) { p.Value = null; break; }
                        int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        byte[] tb = r.Bytes(tlen);
                        long units = 0;
                        for (int i = tlen - 1; i >= 0; i--) units = (units << 8) | tb[i];
                        var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
                        if (type == 0x29) { p.Value = time; break; }
                        DateTime dt = ReadDate(r) + time;
                        if (type == 0x2B) { short off = (short)r.UShort(); p.Value = new DateTimeOffset(dt, TimeSpan.Zero).ToOffset(TimeSpan.FromMinutes(off)); }
                        else p.Value = dt;
                        break;
                    }
                case 0x25: case 0x2D: case 0x27: case 0x2F:
                    {
                        r.Byte(); int len = r.Byte();
                        p.Value = len == 0 ? null : Bin(type, r.Bytes(len));
                        break;
                    }
                case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    {
                        int max = r.UShort();
                        // The five collation bytes sent with char, varchar, nchar and nvarchar
                        // parameters are skipped and never looked at in this stub.
                        if (type == 0xA7 || type == 0xAF || type == 0xE7 || type == 0xEF) r.Bytes(5);
                        byte[] b;
                        if (max == 0xFFFF) b = ReadPlp(r);
                        else { int len = r.UShort(); b = len == 0xFFFF ? null : r.Bytes(len); }
                        p.Value = b == null ? null : Bin(type, b);
                        break;
                    }
                case 0x22: case 0x23: case 0x63:
                    {
                        r.Int();
                        if (type != 0x22) r.Bytes(5);
                        int len = r.Int();
                        p.Value = len == -1 ? null : Bin(type, r.Bytes(len));
                        break;
                    }
                default:
                    throw new NotSupportedException("The parameter type 0x" + type.ToString("X2") + " is not supported.");
            }
            return p;
        }

        private static object Bin(byte type, byte[] b)
        {
            switch (type)
            {
                case 0xE7: case 0xEF: case 0x63: return Encoding.Unicode.GetString(b);
                // Non-Unicode text is decoded as Latin-1 whatever collation the client sent,
                // unlike SQL Server, which reads it in the code page of that collation.
                case 0xA7: case 0xAF: case 0x23: case 0x27: case 0x2F: return Encoding.Latin1.GetString(b);
                default: return b;
            }
        }

        private static object Fixed(byte type, int len, PayloadReader r)
        {
            switch (type)
            {
                case 0x26: case 0x30: case 0x34: case 0x38: case 0x7F:
                    return len == 1 ? r.Byte() : len == 2 ? (short)r.UShort() : len == 4 ? r.Int() : (object)r.Long();
                case 0x68: return r.Byte() != 0;
                case 0x6D: return len == 4 ? BitConverter.ToSingle(r.Bytes(4), 0) : (object)BitConverter.ToDouble(r.Bytes(8), 0);
                case 0x6E: case 0x3C: case 0x7A:
                    if (len == 4) return r.Int() / 10000m;
                    long hi = r.Int(); uint lo = (uint)r.Int();
                    return ((hi << 32) | lo) / 10000m;
                case 0x24: return new Guid(r.Bytes(16));
                default:
                    if (len == 4) { int days = r.UShort(); int mins = r.UShort(); return Epoch1900.AddDays(days).AddMinutes(mins); }
                    int d = r.Int(); uint ticks = (uint)r.Int();
                    return Epoch1900.AddDays(d).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
            }
        }

        private static DateTime ReadDate(PayloadReader r)
        {
            byte[] b = r.Bytes(3);
            return DateTime.MinValue.AddDays(b[0] | (b[1] << 8) | (b[2] << 16));
        }

        private static byte[] ReadPlp(PayloadReader r)
        {
            long total = r.Long();
            if (total == -1) return null;
            var data = new List<byte>();
            while (true)
            {
                int chunk = r.Int();
                if (chunk == 0) break;
                data.AddRange(r.Bytes(chunk));
            }
            return data.ToArray();
        }

        /// <summary>The value as PostgreSQL reads it from text, or null.</summary>
        public string Text
        {
            get
            {
                object v = Value;
                if (v == null) return null;
                if (v is bool b) return b ? "1" : "0";
                if (v is byte[] bin) return "\\x" + Convert.ToHexString(bin);
                if (v is DateTime dt) return dt.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
                if (v is DateTimeOffset dto) return dto.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFFzzz", CultureInfo.InvariantCulture);
                return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }
    }
}
