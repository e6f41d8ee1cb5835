// Stands in for Microsoft SQL Server: the TDS 7.4 wire format (packets, tokens, typed values), written from the
// protocol's public documentation (MS-TDS).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;

namespace SqlServer
{
    /// <summary>A column or parameter type as TDS describes it (TYPE_INFO).</summary>
    class TdsType
    {
        public byte Code;        // TDS type byte
        public int Size;         // fixed size, or max length in bytes (0xFFFF = max / PLP)
        public byte Prec, Scale;
        public byte[] Collation;
        public bool Plp => (Code == 0xE7 || Code == 0xA7 || Code == 0xA5 || Code == 0xEF || Code == 0xAF || Code == 0xAD) && Size == 0xFFFF;
        public bool IsString => Code is 0xE7 or 0xA7 or 0xEF or 0xAF or 0x23 or 0x63;
        public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
        public static TdsType Int(int n) => new TdsType { Code = 0x26, Size = n };
        public static TdsType Bit => new TdsType { Code = 0x68, Size = 1 };
        public static TdsType Float(int n) => new TdsType { Code = 0x6D, Size = n };
        public static TdsType Dec(int p, int s) => new TdsType { Code = 0x6C, Size = 17, Prec = (byte)p, Scale = (byte)s };
        public static TdsType DateTime => new TdsType { Code = 0x6F, Size = 8 };
        public static TdsType Date => new TdsType { Code = 0x28 };
        public static TdsType Time => new TdsType { Code = 0x29, Scale = 7 };
        public static TdsType NVarChar(int chars) => new TdsType { Code = 0xE7, Size = chars <= 0 || chars > 4000 ? 0xFFFF : chars * 2, Collation = DefaultCollation };
        public static TdsType VarBinary => new TdsType { Code = 0xA5, Size = 0xFFFF };
        public static TdsType Guid => new TdsType { Code = 0x24, Size = 16 };
    }

    /// <summary>Reads a TDS message body.</summary>
    class TdsReader
    {
        readonly byte[] b; public int Pos;
        static readonly Encoding Ansi = CodePagesEncodingProvider.Instance.GetEncoding(1252);
        public TdsReader(byte[] data, int pos = 0) { b = data; Pos = pos; }
        public bool Eof => Pos >= b.Length;
        public byte Byte() => b[Pos++];
        public ushort U16() { var v = BitConverter.ToUInt16(b, Pos); Pos += 2; return v; }
        public int I32() { var v = BitConverter.ToInt32(b, Pos); Pos += 4; return v; }
        public uint U32() => (uint)I32();
        public long I64() { var v = BitConverter.ToInt64(b, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Array.Copy(b, Pos, r, 0, n); Pos += n; return r; }
        public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(b, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() => Ucs2(Byte());
        public string UsVarChar() => Ucs2(U16());

        public TdsType TypeInfo()
        {
            var t = new TdsType { Code = Byte() };
            switch (t.Code)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: t.Size = Byte(); break;
                case 0x30: t.Size = 1; break; case 0x32: t.Size = 1; break; case 0x34: t.Size = 2; break;
                case 0x38: t.Size = 4; break; case 0x7F: t.Size = 8; break; case 0x3E: t.Size = 8; break;
                case 0x3B: t.Size = 4; break; case 0x3D: t.Size = 8; break; case 0x3A: t.Size = 4; break;
                case 0x3C: t.Size = 8; break; case 0x7A: t.Size = 4; break;
                case 0x6A: case 0x6C: case 0x37: case 0x3F: t.Size = Byte(); t.Prec = Byte(); t.Scale = Byte(); break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: t.Scale = Byte(); break;
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: t.Size = U16(); t.Collation = Bytes(5); break;
                case 0xA5: case 0xAD: t.Size = U16(); break;
                case 0x22: t.Size = I32(); break;
                case 0x23: case 0x63: t.Size = I32(); t.Collation = Bytes(5); break;
                default: throw new NotSupportedException("TDS type 0x" + t.Code.ToString("X2"));
            }
            return t;
        }

        byte[] Plp()
        {
            var total = I64();
            if (total == -1) return null;
            var ms = new MemoryStream();
            for (int n; (n = I32()) != 0;) ms.Write(Bytes(n));
            return ms.ToArray();
        }

        /// <summary>Reads one value of the given type, as a .NET object (null for NULL).</summary>
        public object Value(TdsType t)
        {
            byte[] raw;
            switch (t.Code)
            {
                case 0x30: return Byte();
                case 0x32: return Byte() != 0;
                case 0x34: return (short)U16();
                case 0x38: return I32();
                case 0x7F: return I64();
                case 0x3B: return (double)BitConverter.ToSingle(Bytes(4));
                case 0x3E: return BitConverter.ToDouble(Bytes(8));
                case 0x3D: return ReadDateTime(8);
                case 0x3A: return ReadDateTime(4);
                case 0x3C: return ReadMoney(8);
                case 0x7A: return ReadMoney(4);
            }
            if (t.Plp) raw = Plp();
            else if (t.Code is 0xE7 or 0xA7 or 0xEF or 0xAF or 0xA5 or 0xAD) { var n = U16(); raw = n == 0xFFFF ? null : Bytes(n); }
            else if (t.Code is 0x22 or 0x23 or 0x63) { var n = I32(); raw = n == -1 ? null : Bytes(n); }
            else { var n = Byte(); if (n == 0) return null; raw = Bytes(n); }
            if (raw == null) return null;
            var r = new TdsReader(raw);
            switch (t.Code)
            {
                case 0x26: return raw.Length switch { 1 => (object)raw[0], 2 => BitConverter.ToInt16(raw), 4 => BitConverter.ToInt32(raw), _ => BitConverter.ToInt64(raw) };
                case 0x68: return raw[0] != 0;
                case 0x6D: return raw.Length == 4 ? BitConverter.ToSingle(raw) : BitConverter.ToDouble(raw);
                case 0x6E: return r.ReadMoney(raw.Length);
                case 0x6F: return r.ReadDateTime(raw.Length);
                case 0x6A: case 0x6C:
                    {
                        var mag = new BigInteger(raw.AsSpan(1), isUnsigned: true);
                        var d = (decimal)mag / (decimal)BigInteger.Pow(10, t.Scale);
                        return raw[0] == 0 ? -d : d;
                    }
                case 0x28: return new DateTime(1, 1, 1).AddDays(raw[0] | raw[1] << 8 | raw[2] << 16);
                case 0x29: return TimeSpan.FromTicks(Scaled(raw, 0, raw.Length, t.Scale));
                case 0x2A: case 0x2B:
                    {
                        int tl = raw.Length - 3 - (t.Code == 0x2B ? 2 : 0);
                        var days = raw[tl] | raw[tl + 1] << 8 | raw[tl + 2] << 16;
                        // For datetimeoffset (0x2B) the two trailing offset bytes are skipped, so
                        // the result is a plain DateTime with no offset, while SQL Server keeps
                        // the offset together with the UTC date and time.
                        return new DateTime(1, 1, 1).AddDays(days).AddTicks(Scaled(raw, 0, tl, t.Scale));
                    }
                case 0x24: return new Guid(raw);
                case 0xE7: case 0xEF: case 0x63: return Encoding.Unicode.GetString(raw);
                // Every varchar or text value is decoded with code page 1252 whatever the five
                // collation bytes say, while SQL Server decodes such values with the code page of
                // their collation.
                case 0xA7: case 0xAF: case 0x23: return Ansi.GetString(raw);
                default: return raw;
            }
        }

        static long Scaled(byte[] raw, int off, int len, int scale)
        {
            long v = 0;
            for (int i = len - 1; i >= 0; i--) v = v << 8 | raw[off + i];
            for (int i = scale; i < 7; i++) v *= 10;
            return v;
        }
        DateTime ReadDateTime(int n)
        {
            if (n == 4) { var d = U16(); var m = U16(); return new DateTime(1900, 1, 1).AddDays(d).AddMinutes(m); }
            var days = I32(); var ticks = U32();
            return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (10000000m / 300m)));
        }
        decimal ReadMoney(int n) => n == 4 ? I32() / 10000m : ((long)I32() << 32 | U32()) / 10000m;
    }

    /// <summary>Builds a TDS response (token stream).</summary>
    class TdsWriter
    {
        public readonly MemoryStream Ms = new MemoryStream();
        public void Byte(int v) => Ms.WriteByte((byte)v);
        public void U16(int v) { Byte(v); Byte(v >> 8); }
        public void I32(int v) => Ms.Write(BitConverter.GetBytes(v));
        public void I64(long v) => Ms.Write(BitConverter.GetBytes(v));
        public void Bytes(byte[] b) => Ms.Write(b);
        public void Ucs2(string s) => Ms.Write(Encoding.Unicode.GetBytes(s));
        public void BVarChar(string s) { s ??= ""; Byte(s.Length); Ucs2(s); }
        public void UsVarChar(string s) { s ??= ""; U16(s.Length); Ucs2(s); }

        /// <summary>A token with a 2-byte length before its body.</summary>
        public void Token(byte token, Action<TdsWriter> body)
        {
            var w = new TdsWriter(); body(w);
            Byte(token); U16((int)w.Ms.Length); Ms.Write(w.Ms.ToArray());
        }
        public void EnvChange(int type, string nv, string ov) => Token(0xE3, w => { w.Byte(type); w.BVarChar(nv); w.BVarChar(ov); });
        public void EnvChangeBytes(int type, byte[] nv, byte[] ov) => Token(0xE3, w => { w.Byte(type); w.Byte(nv.Length); w.Bytes(nv); w.Byte(ov.Length); w.Bytes(ov); });
        public void Message(bool error, int number, int state, int cls, string text, int line = 1) => Token((byte)(error ? 0xAA : 0xAB), w =>
        {
            // The server name is always "SQLSERVER" and the procedure name always empty, whereas
            // SQL Server sends its own instance name and, for a message raised inside a stored
            // procedure, that procedure's name.
            w.I32(number); w.Byte(state); w.Byte(cls); w.UsVarChar(text); w.BVarChar("SQLSERVER"); w.BVarChar(""); w.I32(line);
        });
        public void Done(byte token, int status, int curCmd, long count) { Byte(token); U16(status); U16(curCmd); I64(count); }

        public void TypeInfo(TdsType t)
        {
            Byte(t.Code);
            switch (t.Code)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: Byte(t.Size); break;
                case 0x6A: case 0x6C: Byte(t.Size); Byte(t.Prec); Byte(t.Scale); break;
                // datetimeoffset (0x2B) is not listed here, so its TYPE_INFO gets no scale byte,
                // although in TDS datetimeoffset carries a scale byte just as time and datetime2
                // do.
                case 0x29: case 0x2A: Byte(t.Scale); break;
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: U16(t.Size); Bytes(t.Collation ?? TdsType.DefaultCollation); break;
                case 0xA5: case 0xAD: U16(t.Size); break;
                case 0x22: I32(t.Size); break;
                case 0x23: case 0x63: I32(t.Size); Bytes(t.Collation ?? TdsType.DefaultCollation); break;
            }
        }

        public void ColMetadata(IList<(string Name, TdsType Type)> cols)
        {
            Byte(0x81); U16(cols.Count);
            foreach (var c in cols)
            {
                I32(0); U16(0x0001 | 0x0008); TypeInfo(c.Type);
                if (c.Type.Code is 0x22 or 0x23 or 0x63) { Byte(0); }
                BVarChar(c.Name);
            }
        }

        /// <summary>Writes one value in the encoding of its column type.</summary>
        public void Value(TdsType t, object v)
        {
            if (v is DBNull) v = null;
            if (v is DateOnly dO) v = dO.ToDateTime(TimeOnly.MinValue);
            if (v is TimeOnly tO) v = tO.ToTimeSpan();
            if (t.Plp)
            {
                if (v == null) { I64(-1); return; }
                var b = t.Code == 0xA5 ? (byte[])v : Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                I64(b.Length); if (b.Length > 0) { I32(b.Length); Bytes(b); } I32(0); return;
            }
            switch (t.Code)
            {
                case 0xE7: case 0xA5:
                    {
                        if (v == null) { U16(0xFFFF); return; }
                        var b = v as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                        U16(b.Length); Bytes(b); return;
                    }
            }
            if (v == null) { Byte(0); return; }
            switch (t.Code)
            {
                case 0x26:
                    Byte(t.Size);
                    var l = Convert.ToInt64(v);
                    if (t.Size == 1) Byte((int)l); else if (t.Size == 2) U16((int)l); else if (t.Size == 4) I32((int)l); else I64(l);
                    break;
                case 0x68: Byte(1); Byte(v is bool bo ? (bo ? 1 : 0) : Convert.ToInt32(v) != 0 ? 1 : 0); break;
                case 0x6D:
                    Byte(t.Size);
                    if (t.Size == 4) Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); else Bytes(BitConverter.GetBytes(Convert.ToDouble(v)));
                    break;
                case 0x6A: case 0x6C:
                    {
                        var d = Math.Round(Convert.ToDecimal(v), t.Scale, MidpointRounding.AwayFromZero);
                        var digits = Math.Abs(d).ToString("F" + t.Scale, System.Globalization.CultureInfo.InvariantCulture).Replace(".", "");
                        var mag = BigInteger.Parse(digits).ToByteArray(isUnsigned: true);
                        var buf = new byte[16]; Array.Copy(mag, buf, Math.Min(16, mag.Length));
                        Byte(17); Byte(d < 0 ? 0 : 1); Bytes(buf);
                        break;
                    }
                case 0x6F:
                    {
                        var dt = (DateTime)v;
                        var days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                        var ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 300m / 10000000m);
                        if (ticks >= 25920000) { days++; ticks = 0; }
                        Byte(8); I32(days); I32((int)ticks);
                        break;
                    }
                case 0x28:
                    {
                        var days = ((DateTime)v - new DateTime(1, 1, 1)).Days;
                        Byte(3); Byte(days); Byte(days >> 8); Byte(days >> 16);
                        break;
                    }
                case 0x29:
                    {
                        var ticks = v is TimeSpan ts ? ts.Ticks : ((DateTime)v).TimeOfDay.Ticks;
                        // The value is always five bytes of 100-nanosecond ticks whatever t.Scale
                        // holds. TDS instead uses 3, 4 or 5 bytes depending on the scale and
                        // counts in units of 10^-scale seconds, so the output matches only at
                        // scale 7, the scale TdsType.Time uses.
                        Byte(5); for (int i = 0; i < 5; i++) Byte((int)(ticks >> (8 * i)));
                        break;
                    }
                case 0x24: Byte(16); Bytes(((Guid)v).ToByteArray()); break;
                // Types without a case above, such as money (0x6E), datetime2 (0x2A) or varchar
                // (0xA7), throw here when the value is not null, where SQL Server encodes them.
                default: throw new NotSupportedException("TDS type 0x" + t.Code.ToString("X2"));
            }
        }
    }

    /// <summary>Packet framing: a message is one or more packets, the last with the EOM bit.</summary>
    static class TdsPackets
    {
        public static (byte Type, byte Status, byte[] Data) Read(Stream s)
        {
            var ms = new MemoryStream(); var hdr = new byte[8];
            byte type = 0, status = 0; bool first = true;
            while (true)
            {
                if (!Fill(s, hdr, 8)) return (0, 0, null);
                var len = hdr[2] << 8 | hdr[3];
                var body = new byte[len - 8];
                if (!Fill(s, body, body.Length)) return (0, 0, null);
                if (first) { type = hdr[0]; status = hdr[1]; first = false; }
                ms.Write(body);
                if ((hdr[1] & 1) != 0) return (type, status, ms.ToArray());
            }
        }
        static bool Fill(Stream s, byte[] b, int n)
        {
            for (int o = 0; o < n;) { var r = s.Read(b, o, n - o); if (r <= 0) return false; o += r; }
            return true;
        }
        public static void Write(Stream s, byte type, byte[] data, int packetSize)
        {
            int max = packetSize - 8, off = 0; byte id = 1;
            do
            {
                var n = Math.Min(max, data.Length - off);
                var last = off + n >= data.Length;
                var p = new byte[n + 8];
                // Header bytes 4 and 5 (the SPID) and byte 7 (the window) stay zero, whereas SQL
                // Server puts the session's SPID into the header of every packet it sends.
                p[0] = type; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = id++;
                Array.Copy(data, off, p, 8, n); s.Write(p, 0, p.Length); off += n;
            } while (off < data.Length);
            s.Flush();
        }
    }
}
