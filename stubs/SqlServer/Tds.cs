// Stand-in for Microsoft SQL Server: the TDS wire format (packets and tokens) as the
// client side of System.Data.SqlClient reads and writes it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>TDS packet and token constants used here.</summary>
    static class Tds
    {
        public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, Login7 = 16, PreLogin = 18;
        public const byte StatusEom = 0x01, StatusReset = 0x08;
        public const byte TokColMetadata = 0x81, TokRow = 0xD1, TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF,
            TokError = 0xAA, TokInfo = 0xAB, TokLoginAck = 0xAD, TokEnvChange = 0xE3, TokReturnStatus = 0x79;
        public const ushort DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;
        // SQL_Latin1_General_CP1_CI_AS
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    }

    /// <summary>Reads whole client messages (packets up to the end-of-message flag).</summary>
    class TdsReader
    {
        private readonly Stream stream;
        public TdsReader(Stream s) { stream = s; }

        /// <summary>Returns false at end of stream.</summary>
        public bool ReadMessage(out byte type, out byte status, out byte[] payload)
        {
            type = 0; status = 0; payload = null;
            var body = new MemoryStream();
            byte[] header = new byte[8];
            while (true)
            {
                if (!ReadExact(header, 8)) return false;
                type = header[0];
                status |= header[1];
                int len = (header[2] << 8) | header[3];
                byte[] data = new byte[len - 8];
                if (!ReadExact(data, data.Length)) return false;
                body.Write(data, 0, data.Length);
                if ((header[1] & Tds.StatusEom) != 0) break;
            }
            payload = body.ToArray();
            return true;
        }

        private bool ReadExact(byte[] buf, int count)
        {
            int off = 0;
            while (off < count)
            {
                int n = stream.Read(buf, off, count - off);
                if (n <= 0) return false;
                off += n;
            }
            return true;
        }
    }

    /// <summary>Builds a server reply and sends it in packets of the negotiated size.</summary>
    class TdsWriter
    {
        private readonly Stream stream;
        private MemoryStream buf = new MemoryStream();
        private byte packetId = 1;
        public int PacketSize = 4096;
        public byte Type = Tds.Reply;

        public TdsWriter(Stream s) { stream = s; }

        public void Byte(byte b) { buf.WriteByte(b); }
        public void Bytes(byte[] b) { buf.Write(b, 0, b.Length); }
        public void UShort(int v) { buf.WriteByte((byte)v); buf.WriteByte((byte)(v >> 8)); }
        public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
        public void Long(long v) { Bytes(BitConverter.GetBytes(v)); }
        public void BVarChar(string s) { s = s ?? ""; Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { s = s ?? ""; UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        /// <summary>Sends the full packets collected so far, keeping the rest.</summary>
        public void FlushFull()
        {
            int body = PacketSize - 8;
            if (buf.Length <= body) return;
            byte[] all = buf.ToArray();
            int off = 0;
            while (all.Length - off > body)
            {
                Send(all, off, body, false);
                off += body;
            }
            buf = new MemoryStream();
            buf.Write(all, off, all.Length - off);
        }

        /// <summary>Sends everything, the last packet with end-of-message.</summary>
        public void EndMessage()
        {
            FlushFull();
            byte[] rest = buf.ToArray();
            buf = new MemoryStream();
            Send(rest, 0, rest.Length, true);
            stream.Flush();
            packetId = 1;
        }

        private void Send(byte[] data, int off, int len, bool last)
        {
            byte[] packet = new byte[len + 8];
            packet[0] = Type;
            packet[1] = last ? Tds.StatusEom : (byte)0;
            packet[2] = (byte)((len + 8) >> 8);
            packet[3] = (byte)(len + 8);
            // The SPID field in header bytes 4 and 5 always stays zero in this stub, whereas SQL
            // Server puts the session's process id there in every packet it sends.
            packet[6] = packetId++;
            Array.Copy(data, off, packet, 8, len);
            stream.Write(packet, 0, packet.Length);
        }

        public void Done(byte token, ushort status, long rowCount, ushort curCmd = 0xC1)
        {
            Byte(token); UShort(status); UShort(curCmd); Long(rowCount);
        }

        /// <summary>ERROR or INFO token.</summary>
        public void Message(bool error, int number, byte state, byte cls, string text, string server, int line = 1)
        {
            var t = new TdsWriter(null);
            // The procedure name is always written empty here, unlike SQL Server, which fills it
            // in when the message is raised inside a stored procedure.
            t.Int(number); t.Byte(state); t.Byte(cls); t.UsVarChar(text); t.BVarChar(server); t.BVarChar(""); t.Int(line);
            byte[] b = t.buf.ToArray();
            Byte(error ? Tds.TokError : Tds.TokInfo); UShort(b.Length); Bytes(b);
        }

        /// <summary>ENVCHANGE with string values (database, language, packet size).</summary>
        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var t = new TdsWriter(null);
            t.Byte(type); t.BVarChar(newValue); t.BVarChar(oldValue);
            byte[] b = t.buf.ToArray();
            Byte(Tds.TokEnvChange); UShort(b.Length); Bytes(b);
        }

        public void EnvChangeCollation()
        {
            Byte(Tds.TokEnvChange); UShort(1 + 1 + 5 + 1);
            Byte(7); Byte(5); Bytes(Tds.Collation); Byte(0);
        }

        public void LoginAck(uint tdsVersion, string progName, byte[] version)
        {
            var t = new TdsWriter(null);
            t.Byte(1);
            t.Byte((byte)(tdsVersion >> 24)); t.Byte((byte)(tdsVersion >> 16)); t.Byte((byte)(tdsVersion >> 8)); t.Byte((byte)tdsVersion);
            t.BVarChar(progName); t.Bytes(version);
            byte[] b = t.buf.ToArray();
            Byte(Tds.TokLoginAck); UShort(b.Length); Bytes(b);
        }
    }

    /// <summary>Reads values out of a client message payload.</summary>
    class PayloadReader
    {
        public readonly byte[] Data;
        public int Pos;
        public PayloadReader(byte[] data, int pos = 0) { Data = data; Pos = pos; }
        public bool AtEnd { get { return Pos >= Data.Length; } }
        public byte Byte() { return Data[Pos++]; }
        public ushort UShort() { ushort v = BitConverter.ToUInt16(Data, Pos); Pos += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(Data, Pos); Pos += 4; return v; }
        public long Long() { long v = BitConverter.ToInt64(Data, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { byte[] b = new byte[n]; Array.Copy(Data, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode(int chars) { string s = Encoding.Unicode.GetString(Data, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() { return Unicode(Byte()); }
        public string UsVarChar() { return Unicode(UShort()); }

        /// <summary>Skips ALL_HEADERS at the start of a batch or RPC request (TDS 7.2 and later).</summary>
        public void SkipAllHeaders()
        {
            if (Data.Length >= 4)
            {
                // The headers themselves, such as the transaction descriptor, are skipped unread
                // in this stub, whereas SQL Server reads that descriptor to run the request inside
                // the client's transaction.
                int total = BitConverter.ToInt32(Data, 0);
                if (total >= 4 && total <= Data.Length) Pos = total;
            }
        }
    }
}
