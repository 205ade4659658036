// Stand-in for SQL Server (TFS data tier): the TDS 7.4 wire protocol.
// PRELOGIN (no encryption), LOGIN7 with SSPI (SPNEGO/NTLM) or SQL login, SQL batches, RPC
// (sp_executesql and procedures by name), transaction-manager requests; answers with
// COLMETADATA/ROW/DONE*/RETURNSTATUS/RETURNVALUE/ERROR tokens. Statements go to Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>Accepts TDS connections and serves each on its own thread.</summary>
    internal class TdsServer
    {
        private readonly Catalog _catalog;
        private readonly TcpListener _listener;

        public TdsServer(IPAddress address, int port, Catalog catalog)
        {
            _catalog = catalog;
            _listener = new TcpListener(address, port);
        }

        public void Run()
        {
            _listener.Start();
            Console.WriteLine("SqlServer stand-in listening on {0}, data in {1}", _listener.LocalEndpoint, _catalog.DataFolder);
            while (true)
            {
                TcpClient client = _listener.AcceptTcpClient();
                client.NoDelay = true;
                Thread t = new Thread(delegate () { new TdsSession(client, _catalog).Run(); });
                t.IsBackground = true;
                t.Start();
            }
        }
    }

    /// <summary>One client connection: reads TDS messages and answers them.</summary>
    internal class TdsSession
    {
        private const byte PRELOGIN = 0x12, LOGIN7 = 0x10, SSPI = 0x11, BATCH = 0x01, RPC = 0x03, ATTENTION = 0x06, TRANSACTION = 0x0E;
        internal static readonly byte[] Collation = { 0x09, 0x04, 0xd0, 0x00, 0x34 };   // Latin1_General_CI_AS, code page 1252
        internal static readonly Encoding Ansi = GetAnsi();

        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly Catalog _catalog;
        private DbSession _db;
        private int _packetSize = 4096;
        private byte _packetId;
        private long _transaction;

        public TdsSession(TcpClient client, Catalog catalog)
        {
            _client = client;
            _stream = client.GetStream();
            _catalog = catalog;
        }

        private static Encoding GetAnsi()
        {
            try { return Encoding.GetEncoding(1252); }
            catch (Exception) { return Encoding.GetEncoding(28591); }
        }

        public void Run()
        {
            try
            {
                byte type, status;
                byte[] msg;
                while ((msg = ReadMessage(out type, out status)) != null)
                {
                    if ((status & 0x18) != 0 && _db != null)
                        _db.Reset();                      // pooled connection reused
                    switch (type)
                    {
                        case PRELOGIN: Send(PreloginResponse()); break;
                        case LOGIN7: if (!Login(msg)) return; break;
                        case BATCH: Batch(msg); break;
                        case RPC: Rpc(msg); break;
                        case TRANSACTION: TransactionRequest(msg); break;
                        // The attention is acknowledged at once with a DONE carrying the attention
                        // flag. Each request is already answered in full before the next message
                        // is read, so nothing is cancelled the way SQL Server cancels a running
                        // batch.
                        case ATTENTION:
                            TokenWriter a = new TokenWriter();
                            a.Done(0xFD, 0x20, 0xC1, 0);
                            Send(a.ToArray());
                            break;
                        default:
                            Console.Error.WriteLine("SqlServer stand-in: unknown packet type 0x{0:x2}", type);
                            return;
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (Exception ex) { Console.Error.WriteLine("SqlServer stand-in: session ended: " + ex); }
            finally
            {
                if (_db != null) _db.Dispose();
                _client.Close();
            }
        }

        // ---- packets ----

        private byte[] ReadMessage(out byte type, out byte status)
        {
            MemoryStream payload = new MemoryStream();
            byte[] header = new byte[8];
            type = 0; status = 0;
            byte first = 0;
            while (true)
            {
                if (!ReadExactly(header, 8)) return null;
                type = header[0];
                if (payload.Length == 0) first = header[1];
                int len = (header[2] << 8) | header[3];
                byte[] body = new byte[len - 8];
                if (!ReadExactly(body, body.Length)) return null;
                payload.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) break;
            }
            status = first;
            return payload.ToArray();
        }

        private bool ReadExactly(byte[] buf, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buf, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        private void Send(byte[] data)
        {
            int max = _packetSize - 8, at = 0;
            do
            {
                int n = Math.Min(max, data.Length - at);
                byte[] packet = new byte[n + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(at + n >= data.Length ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[4] = 0; packet[5] = 0x33;           // spid 51
                packet[6] = ++_packetId;
                Array.Copy(data, at, packet, 8, n);
                _stream.Write(packet, 0, packet.Length);
                at += n;
            } while (at < data.Length);
            _stream.Flush();
        }

        // ---- login ----

        private static byte[] PreloginResponse()
        {
            // VERSION 10.0.1600, ENCRYPTION NOT_SUP, INSTOPT, THREADID (empty), MARS off
            return new byte[] {
                0x00, 0x00, 0x1a, 0x00, 0x06, 0x01, 0x00, 0x20, 0x00, 0x01, 0x02, 0x00, 0x21, 0x00, 0x01,
                0x03, 0x00, 0x22, 0x00, 0x00, 0x04, 0x00, 0x22, 0x00, 0x01, 0xff,
                0x0a, 0x00, 0x06, 0x40, 0x00, 0x00, 0x02, 0x00, 0x00 };
        }

        private static string LoginString(byte[] msg, int fieldAt)
        {
            int off = BitConverter.ToUInt16(msg, fieldAt), len = BitConverter.ToUInt16(msg, fieldAt + 2);
            return len == 0 ? "" : Encoding.Unicode.GetString(msg, off, len * 2);
        }

        private bool Login(byte[] msg)
        {
            int requested = BitConverter.ToInt32(msg, 8);
            bool integrated = (msg[25] & 0x80) != 0;
            string user = LoginString(msg, 40);
            string database = LoginString(msg, 68);
            // With a SQL login the password field of LOGIN7 is never read, so any user name and
            // password get in. SQL Server checks them and rejects a mismatch.
            if (integrated)
            {
                int sspiOff = BitConverter.ToUInt16(msg, 78), sspiLen = BitConverter.ToUInt16(msg, 80);
                if (sspiLen == 0xFFFF) sspiLen = BitConverter.ToInt32(msg, 90);
                byte[] token = new byte[sspiLen];
                Array.Copy(msg, sspiOff, token, 0, sspiLen);
                byte[] negotiate = Ntlm.FindNtlm(token);
                if (negotiate != null)
                {
                    // NTLM: CHALLENGE out as an SSPI token, AUTHENTICATE back in a 0x11 message.
                    byte[] challenge = Ntlm.ChallengeResponse(negotiate);
                    TokenWriter c = new TokenWriter();
                    c.Byte(0xED); c.UShort(challenge.Length); c.Bytes(challenge);
                    Send(c.ToArray());
                    byte type, status;
                    byte[] reply = ReadMessage(out type, out status);
                    if (reply == null || type != SSPI) return false;
                    user = Ntlm.UserOf(Ntlm.FindNtlm(reply)) ?? "?";
                }
                else
                    user = "(kerberos)";                  // a Kerberos AP-REQ is taken as it is
            }
            // An empty database name opens master here, whereas SQL Server opens the login's
            // default database.
            if (database.Length == 0) database = "master";

            TokenWriter w = new TokenWriter();
            try
            {
                _db = new DbSession(_catalog, database);
            }
            catch (Exception f)
            {
                w.Error(4060, 1, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed. (" + f.Message + ")");
                w.Done(0xFD, 0x02, 0, 0);
                Send(w.ToArray());
                return false;
            }
            if (requested >= 512 && requested <= 32767) _packetSize = requested;
            w.Byte(0xAD);                                  // LOGINACK
            byte[] prog = Encoding.Unicode.GetBytes("Microsoft SQL Server");
            w.UShort(1 + 4 + 1 + prog.Length + 4);
            w.Byte(1); w.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Byte((byte)(prog.Length / 2)); w.Bytes(prog);
            w.Bytes(new byte[] { 0x0a, 0x00, 0x06, 0x40 });
            w.EnvDatabase(_db.Database, "master");
            // The same SQL collation is announced for every database, whereas SQL Server sends the
            // collation of the database it opened.
            w.Byte(0xE3); w.UShort(8); w.Byte(7); w.Byte(5); w.Bytes(Collation); w.Byte(0);
            string size = _packetSize.ToString();
            w.Byte(0xE3); w.UShort(3 + size.Length * 4); w.Byte(4); w.BVarChar(size); w.BVarChar(size);
            w.Done(0xFD, 0, 0, 0);
            Send(w.ToArray());
            Console.WriteLine("login {0} to {1}", user, _db.Database);
            return true;
        }

        // ---- requests ----

        private static int SkipAllHeaders(byte[] msg)
        {
            if (msg.Length >= 4)
            {
                int total = BitConverter.ToInt32(msg, 0);
                if (total >= 4 && total <= msg.Length && total < 1024) return total;
            }
            return 0;
        }

        private void Batch(byte[] msg)
        {
            int at = SkipAllHeaders(msg);
            string sql = Encoding.Unicode.GetString(msg, at, msg.Length - at);
            if (Environment.GetEnvironmentVariable("SQLSTANDIN_TRACE") == "1") Console.WriteLine("batch: " + sql);
            string dbBefore = _db.Database;
            TokenWriter w = new TokenWriter();
            try
            {
                List<StatementResult> results = _db.ExecuteBatch(sql, new List<Param>());
                EnvIfSwitched(w, dbBefore);
                for (int i = 0; i < results.Count; i++)
                    WriteResult(w, results[i], 0xFD, i < results.Count - 1 ? (ushort)0x01 : (ushort)0);
                if (results.Count == 0) w.Done(0xFD, 0, 0, 0);
            }
            catch (Exception ex)
            {
                SqlFault f = Fault(ex);
                EnvIfSwitched(w, dbBefore);
                foreach (StatementResult r in f.Partial) WriteResult(w, r, 0xFD, 0x01);
                w.Error(f.Number, 1, f.Class, f.Message);
                w.Done(0xFD, 0x02, 0, 0);
            }
            Send(w.ToArray());
        }

        /// <summary>Any failure goes back as an ERROR token, so the client gets a SqlException and never waits.</summary>
        private static SqlFault Fault(Exception ex)
        {
            SqlFault f = ex as SqlFault;
            if (f == null) Console.Error.WriteLine("SqlServer stand-in: " + ex);
            return f ?? new SqlFault(50000, "SQL Server stand-in: " + ex.GetType().Name + ": " + ex.Message);
        }

        private void EnvIfSwitched(TokenWriter w, string before)
        {
            if (!string.Equals(before, _db.Database, StringComparison.Ordinal))
                w.EnvDatabase(_db.Database, before);
        }

        private void Rpc(byte[] msg)
        {
            TdsReader r = new TdsReader(msg, SkipAllHeaders(msg));
            TokenWriter w = new TokenWriter();
            while (!r.End)
            {
                string proc;
                List<Param> ps = new List<Param>();
                try
                {
                    int nameLen = r.UShort();
                    proc = nameLen == 0xFFFF ? ProcById(r.UShort()) : r.Unicode(nameLen);
                    r.UShort();                             // option flags
                    while (!r.End && r.Peek() != 0x80 && r.Peek() != 0xFF && r.Peek() != 0xFE)
                        ps.Add(r.Param());
                    if (!r.End) r.Byte();                   // batch separator
                }
                catch (Exception ex)
                {
                    w.Error(8009, 1, 16, "The incoming RPC request could not be read by the SQL Server stand-in: " + ex.Message);
                    w.Done(0xFE, 0x02, 0xE0, 0);
                    break;
                }
                if (Environment.GetEnvironmentVariable("SQLSTANDIN_TRACE") == "1") Console.WriteLine("rpc: " + proc + " (" + ps.Count + " parameters)");
                string dbBefore = _db.Database;
                try
                {
                    ProcResult result = _db.ExecuteProcedure(proc, ps);
                    EnvIfSwitched(w, dbBefore);
                    foreach (StatementResult s in result.Statements) WriteResult(w, s, 0xFF, 0x01);
                    w.ReturnStatus(result.ReturnStatus);
                    int ordinal = 0;
                    foreach (Param p in ps)
                    {
                        if (p.Output) w.ReturnValue(ordinal, p);
                        ordinal++;
                    }
                    w.Done(0xFE, r.End ? (ushort)0 : (ushort)1, 0xE0, 0);
                }
                catch (Exception ex)
                {
                    SqlFault f = Fault(ex);
                    foreach (StatementResult s in f.Partial) WriteResult(w, s, 0xFF, 0x01);
                    w.Error(f.Number, 1, f.Class, f.Message);
                    w.Done(0xFE, (ushort)(0x02 | (r.End ? 0 : 1)), 0xE0, 0);
                }
            }
            Send(w.ToArray());
        }

        private static string ProcById(int id)
        {
            switch (id)
            {
                case 10: return "sp_executesql";
                case 11: return "sp_prepare";
                case 12: return "sp_execute";
                case 13: return "sp_prepexec";
                case 15: return "sp_unprepare";
                default: return "sp_procid_" + id;
            }
        }

        private void TransactionRequest(byte[] msg)
        {
            int at = SkipAllHeaders(msg);
            // Only begin (5), commit (7) and rollback (8) do any work here. Any other
            // transaction-manager request, such as a save point or a DTC request, gets a bare
            // DONE. The isolation level and name in a begin request are not read, and neither is
            // the flag asking commit or rollback to start a new transaction.
            int request = BitConverter.ToUInt16(msg, at);
            TokenWriter w = new TokenWriter();
            try
            {
                byte[] descriptor = BitConverter.GetBytes(_transaction);
                switch (request)
                {
                    case 5:                                  // begin
                        _db.ExecuteBatch("BEGIN TRANSACTION", new List<Param>());
                        _transaction++;
                        descriptor = BitConverter.GetBytes(_transaction);
                        w.Byte(0xE3); w.UShort(11); w.Byte(8); w.Byte(8); w.Bytes(descriptor); w.Byte(0);
                        break;
                    case 7:                                  // commit
                    case 8:                                  // rollback
                        _db.ExecuteBatch(request == 7 ? "COMMIT TRANSACTION" : "ROLLBACK TRANSACTION", new List<Param>());
                        w.Byte(0xE3); w.UShort(11); w.Byte((byte)(request == 7 ? 9 : 10)); w.Byte(0); w.Byte(8); w.Bytes(descriptor);
                        break;
                }
                w.Done(0xFD, 0, 0, 0);
            }
            catch (Exception ex)
            {
                SqlFault f = Fault(ex);
                w.Error(f.Number, 1, f.Class, f.Message);
                w.Done(0xFD, 0x02, 0, 0);
            }
            Send(w.ToArray());
        }

        private void WriteResult(TokenWriter w, StatementResult r, byte doneToken, ushort more)
        {
            if (r.Columns != null)
            {
                w.ColMetadata(r.Columns);
                if (r.Browse) w.BrowseInfo(r.Columns);
                if (r.Rows != null)
                    foreach (object[] row in r.Rows) w.Row(r.Columns, row);
                w.Done(doneToken, (ushort)(more | 0x10), 0xC1, r.Rows == null ? 0 : r.Rows.Count);
            }
            else
                w.Done(doneToken, (ushort)(more | (r.Count >= 0 ? 0x10 : 0)), r.CurCmd, r.Count < 0 ? 0 : r.Count);
        }
    }

    /// <summary>Reads the fields of an RPC request.</summary>
    internal class TdsReader
    {
        private readonly byte[] _b;
        private int _at;

        public TdsReader(byte[] b, int at) { _b = b; _at = at; }

        public bool End { get { return _at >= _b.Length; } }
        public byte Peek() { return _b[_at]; }
        public byte Byte() { return _b[_at++]; }
        public int UShort() { int v = BitConverter.ToUInt16(_b, _at); _at += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(_b, _at); _at += 4; return v; }
        public byte[] Bytes(int n) { byte[] v = new byte[n]; Array.Copy(_b, _at, v, 0, n); _at += n; return v; }
        public string Unicode(int chars) { string s = Encoding.Unicode.GetString(_b, _at, chars * 2); _at += chars * 2; return s; }

        /// <summary>One parameter: name, status, TYPE_INFO and value.</summary>
        public Param Param()
        {
            Param p = new Param();
            p.Name = Unicode(Byte());
            p.Output = (Byte() & 0x01) != 0;
            byte tds = Byte();
            int maxLen = 0;
            byte prec = 0, scale = 0;
            bool plp = false;
            switch (tds)
            {
                case 0x1F: p.Type = SqlType.Parse("int"); p.Value = DBNull.Value; return p;
                case 0x30: case 0x32: maxLen = 1; break;
                case 0x34: maxLen = 2; break;
                case 0x38: case 0x3A: case 0x3B: case 0x7A: maxLen = 4; break;
                case 0x3C: case 0x3D: case 0x3E: case 0x7F: maxLen = 8; break;
                case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: maxLen = Byte(); break;
                case 0x6A: case 0x6C: maxLen = Byte(); prec = Byte(); scale = Byte(); break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: scale = Byte(); break;
                case 0xA5: case 0xAD: maxLen = UShort(); plp = maxLen == 0xFFFF; break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: maxLen = UShort(); plp = maxLen == 0xFFFF; Bytes(5); break;
                case 0x22: maxLen = Int(); break;
                case 0x23: case 0x63: maxLen = Int(); Bytes(5); break;
                case 0xF1: if (Byte() != 0) { Bytes(Byte()); Bytes(Byte()); Bytes(UShort() * 2); } plp = true; break;
                default: throw new InvalidDataException("RPC parameter type 0x" + tds.ToString("x2") + " is not supported");
            }
            p.Type = WireType(tds, maxLen, prec, scale);
            byte[] data;
            if (plp) data = Plp();
            else if (tds == 0x22 || tds == 0x23 || tds == 0x63)
            {
                int n = Int();
                data = n < 0 ? null : Bytes(n);
            }
            else if (tds >= 0xA0)
            {
                int n = UShort();
                data = n == 0xFFFF ? null : Bytes(n);
            }
            else if (tds == 0x30 || tds == 0x32 || tds == 0x34 || tds == 0x38 || tds == 0x3A || tds == 0x3B
                || tds == 0x7A || tds == 0x3C || tds == 0x3D || tds == 0x3E || tds == 0x7F)
                data = Bytes(maxLen);
            else
            {
                int n = Byte();
                data = n == 0 ? null : Bytes(n);
            }
            p.Value = data == null ? DBNull.Value : Decode(tds, data, scale);
            return p;
        }

        private byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(_b, _at); _at += 8;
            if (total == ulong.MaxValue) return null;
            MemoryStream m = new MemoryStream();
            int chunk;
            while ((chunk = Int()) != 0) m.Write(Bytes(chunk), 0, chunk);
            return m.ToArray();
        }

        private static SqlType WireType(byte tds, int maxLen, byte prec, byte scale)
        {
            switch (tds)
            {
                case 0x30: return SqlType.Parse("tinyint");
                case 0x32: case 0x68: return SqlType.Parse("bit");
                case 0x34: return SqlType.Parse("smallint");
                case 0x38: return SqlType.Parse("int");
                case 0x7F: return SqlType.Parse("bigint");
                case 0x26: return SqlType.Parse(maxLen == 1 ? "tinyint" : maxLen == 2 ? "smallint" : maxLen == 8 ? "bigint" : "int");
                case 0x3B: case 0x3E: case 0x6D: return SqlType.Parse("float");
                // date, datetime2 and datetimeoffset parameters all get the datetime type here,
                // while SQL Server keeps each of them as its own type.
                case 0x3A: case 0x3D: case 0x6F: case 0x28: case 0x2A: case 0x2B: return SqlType.Parse("datetime");
                // A time parameter becomes nvarchar(16) text, decoded below through
                // TimeSpan.ToString, while SQL Server keeps it as time.
                case 0x29: return SqlType.Parse("nvarchar(16)");
                case 0x24: return SqlType.Parse("uniqueidentifier");
                case 0x3C: case 0x7A: case 0x6E: return SqlType.Parse("money");
                case 0x6A: case 0x6C: return SqlType.Parse("decimal(" + prec + "," + scale + ")");
                case 0xA5: return SqlType.Parse(maxLen == 0xFFFF ? "varbinary(max)" : "varbinary(" + maxLen + ")");
                case 0xAD: return SqlType.Parse("binary(" + maxLen + ")");
                case 0xA7: return SqlType.Parse(maxLen == 0xFFFF ? "varchar(max)" : "varchar(" + maxLen + ")");
                case 0xAF: return SqlType.Parse("char(" + maxLen + ")");
                case 0xE7: return SqlType.Parse(maxLen == 0xFFFF ? "nvarchar(max)" : "nvarchar(" + maxLen / 2 + ")");
                case 0xEF: return SqlType.Parse("nchar(" + maxLen / 2 + ")");
                case 0x22: return SqlType.Parse("image");
                case 0x23: return SqlType.Parse("text");
                case 0x63: case 0xF1: return SqlType.Parse("ntext");
            }
            return SqlType.Parse("nvarchar(max)");
        }

        private static object Decode(byte tds, byte[] d, byte scale)
        {
            switch (tds)
            {
                case 0x30: return d[0];
                case 0x32: case 0x68: return d[0] != 0;
                case 0x34: return BitConverter.ToInt16(d, 0);
                case 0x38: return BitConverter.ToInt32(d, 0);
                case 0x7F: return BitConverter.ToInt64(d, 0);
                case 0x26:
                    return d.Length == 1 ? (object)d[0] : d.Length == 2 ? (object)BitConverter.ToInt16(d, 0)
                        : d.Length == 4 ? (object)BitConverter.ToInt32(d, 0) : BitConverter.ToInt64(d, 0);
                case 0x3B: return (double)BitConverter.ToSingle(d, 0);
                case 0x3E: return BitConverter.ToDouble(d, 0);
                case 0x6D: return d.Length == 4 ? (double)BitConverter.ToSingle(d, 0) : BitConverter.ToDouble(d, 0);
                case 0x3D: case 0x3A: case 0x6F:
                    if (d.Length == 4)
                        return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2));
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, 0))
                        .AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, 4) * 10 / 3.0));
                case 0x28: return new DateTime(1, 1, 1).AddDays(d[0] | d[1] << 8 | d[2] << 16);
                // For datetimeoffset the last two bytes, the offset, are left out of the decoding,
                // so the value becomes a plain DateTime of the date and time on the wire with its
                // offset lost.
                case 0x2A: case 0x2B:
                    {
                        int tl = d.Length - 3 - (tds == 0x2B ? 2 : 0);
                        long t = 0;
                        for (int i = tl - 1; i >= 0; i--) t = (t << 8) | d[i];
                        for (int i = scale; i < 7; i++) t *= 10;
                        return new DateTime(1, 1, 1).AddDays(d[tl] | d[tl + 1] << 8 | d[tl + 2] << 16).AddTicks(t);
                    }
                case 0x29:
                    {
                        long t = 0;
                        for (int i = d.Length - 1; i >= 0; i--) t = (t << 8) | d[i];
                        for (int i = scale; i < 7; i++) t *= 10;
                        return new TimeSpan(t).ToString();
                    }
                case 0x24: return new Guid(d);
                case 0x3C: case 0x6E: case 0x7A:
                    {
                        long v = d.Length == 4 ? BitConverter.ToInt32(d, 0)
                            : ((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4);
                        return v / 10000m;
                    }
                case 0x6A: case 0x6C:
                    {
                        int[] bits = new int[4];
                        for (int i = 0; i < 4 && 1 + i * 4 + 4 <= d.Length; i++) bits[i] = BitConverter.ToInt32(d, 1 + i * 4);
                        return new decimal(bits[0], bits[1], bits[2], d[0] == 0, scale);
                    }
                case 0xA5: case 0xAD: case 0x22: return d;
                case 0xA7: case 0xAF: case 0x23: return TdsSession.Ansi.GetString(d);
                default: return Encoding.Unicode.GetString(d);
            }
        }
    }

    /// <summary>Builds the token stream of a server response.</summary>
    internal class TokenWriter
    {
        private readonly MemoryStream _m = new MemoryStream();

        public byte[] ToArray() { return _m.ToArray(); }
        public void Byte(byte b) { _m.WriteByte(b); }
        public void Bytes(byte[] b) { _m.Write(b, 0, b.Length); }
        public void UShort(int v) { Bytes(BitConverter.GetBytes((ushort)v)); }
        public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
        public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void Done(byte token, ushort status, ushort curCmd, long count)
        {
            Byte(token); UShort(status); UShort(curCmd); Bytes(BitConverter.GetBytes(count));
        }

        public void EnvDatabase(string now, string before)
        {
            Byte(0xE3); UShort(3 + (now.Length + before.Length) * 2); Byte(1); BVarChar(now); BVarChar(before);
        }

        public void Error(int number, byte state, byte cls, string text)
        {
            TokenWriter body = new TokenWriter();
            body.Int(number); body.Byte(state); body.Byte(cls);
            body.UsVarChar(text.Length > 4000 ? text.Substring(0, 4000) : text);
            body.BVarChar("SQLSTANDIN"); body.BVarChar(""); body.Int(1);
            byte[] b = body.ToArray();
            Byte(0xAA); UShort(b.Length); Bytes(b);
        }

        public void ReturnStatus(int status) { Byte(0x79); Int(status); }

        public void ReturnValue(int ordinal, Param p)
        {
            Byte(0xAC); UShort(ordinal);
            BVarChar(p.Name.StartsWith("@") ? p.Name : "@" + p.Name);
            Byte(0x01);
            Int(0); UShort(0x01);
            TypeInfo(p.Type, true);
            Value(p.Type, p.Value, true);
        }

        public void ColMetadata(List<Column> cols)
        {
            Byte(0x81); UShort(cols.Count);
            foreach (Column c in cols)
            {
                Int(c.Type.Name == "timestamp" ? 0x50 : 0);
                int flags = (c.Nullable ? 0x01 : 0) | (c.Updatable ? 0x08 : 0) | (c.Identity ? 0x10 : 0) | (c.Key ? 0x4000 : 0);
                UShort(flags);
                TypeInfo(c.Type, c.Nullable);
                if (c.Type.Tds == 0x63 || c.Type.Tds == 0x23 || c.Type.Tds == 0x22)
                {
                    if (string.IsNullOrEmpty(c.BaseTable)) Byte(0);
                    else { Byte(1); UsVarChar(c.BaseTable); }
                }
                BVarChar(c.Name ?? "");
            }
        }

        /// <summary>TABNAME and COLINFO: base tables, key and expression flags (browse mode, for FillSchema and SqlCommandBuilder).</summary>
        public void BrowseInfo(List<Column> cols)
        {
            List<string> tables = new List<string>();
            foreach (Column c in cols)
                if (!string.IsNullOrEmpty(c.BaseTable) && !tables.Contains(c.BaseTable)) tables.Add(c.BaseTable);
            TokenWriter t = new TokenWriter();
            foreach (string name in tables) { t.Byte(1); t.UsVarChar(name); }
            byte[] tb = t.ToArray();
            Byte(0xA4); UShort(tb.Length); Bytes(tb);
            TokenWriter ci = new TokenWriter();
            for (int i = 0; i < cols.Count; i++)
            {
                Column c = cols[i];
                int table = string.IsNullOrEmpty(c.BaseTable) ? 0 : tables.IndexOf(c.BaseTable) + 1;
                bool renamed = table > 0 && !string.Equals(c.BaseColumn, c.Name, StringComparison.Ordinal) && !string.IsNullOrEmpty(c.BaseColumn);
                ci.Byte((byte)(i + 1)); ci.Byte((byte)table);
                ci.Byte((byte)((table == 0 ? 0x04 : 0) | (c.Key ? 0x08 : 0) | (renamed ? 0x20 : 0)));
                if (renamed) ci.BVarChar(c.BaseColumn);
            }
            byte[] cb = ci.ToArray();
            Byte(0xA5); UShort(cb.Length); Bytes(cb);
        }

        public void Row(List<Column> cols, object[] values)
        {
            Byte(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i].Type, values[i], cols[i].Nullable);
        }

        /// <summary>
        /// The fixed-length TDS type a NOT NULL column travels as (SqlClient reads such a column's
        /// values without a length byte), or 0 if there is none.
        /// </summary>
        private static byte Fixed(SqlType t, bool nullable)
        {
            if (nullable) return 0;
            switch (t.Tds)
            {
                case 0x26: return t.WireLength == 1 ? (byte)0x30 : t.WireLength == 2 ? (byte)0x34 : t.WireLength == 4 ? (byte)0x38 : (byte)0x7F;
                case 0x68: return 0x32;
                case 0x6D: return 0x3E;
                case 0x6F: return 0x3D;
                case 0x6E: return 0x3C;
            }
            return 0;
        }

        public void TypeInfo(SqlType t, bool nullable)
        {
            byte f = Fixed(t, nullable);
            if (f != 0) { Byte(f); return; }
            Byte(t.Tds);
            switch (t.Tds)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: case 0x6E: Byte((byte)t.WireLength); break;
                // Decimal always declares a 17-byte length and writes 17-byte values, whatever the
                // precision, while SQL Server sizes them from the precision.
                case 0x6A: Byte(17); Byte(t.Precision); Byte(t.Scale); break;
                case 0xA5: case 0xAD: UShort(t.WireLength); break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: UShort(t.WireLength); Bytes(TdsSession.Collation); break;
                case 0x22: Int(0x7FFFFFFF); break;
                case 0x23: Int(0x7FFFFFFF); Bytes(TdsSession.Collation); break;
                case 0x63: Int(0x7FFFFFFE); Bytes(TdsSession.Collation); break;
            }
        }

        /// <summary>A value already converted to the column's .NET type (see SqlType.Convert).</summary>
        public void Value(SqlType t, object v, bool nullable)
        {
            bool isNull = v == null || v is DBNull;
            if (!isNull) v = t.Convert(v);
            if (Fixed(t, nullable) != 0)
            {
                // a fixed-length value: the length byte goes
                TokenWriter one = new TokenWriter();
                one.Value(t, v, true);
                byte[] b = one.ToArray();
                _m.Write(b, 1, b.Length - 1);
                return;
            }
            switch (t.Tds)
            {
                case 0x26:
                    if (isNull) { Byte(0); break; }
                    Byte((byte)t.WireLength);
                    if (t.WireLength == 1) Byte((byte)v);
                    else if (t.WireLength == 2) Bytes(BitConverter.GetBytes((short)v));
                    else if (t.WireLength == 4) Int((int)v);
                    else Bytes(BitConverter.GetBytes((long)v));
                    break;
                case 0x68: if (isNull) Byte(0); else { Byte(1); Byte((byte)((bool)v ? 1 : 0)); } break;
                case 0x6D: if (isNull) Byte(0); else { Byte(8); Bytes(BitConverter.GetBytes((double)v)); } break;
                case 0x24: if (isNull) Byte(0); else { Byte(16); Bytes(((Guid)v).ToByteArray()); } break;
                case 0x6F:
                    if (isNull) { Byte(0); break; }
                    {
                        DateTime d = (DateTime)v;
                        // A datetime earlier than 1753-01-01, the start of SQL Server's datetime
                        // range, is sent as 1753-01-01 instead of raising an out-of-range error as
                        // SQL Server would.
                        if (d < new DateTime(1753, 1, 1)) d = new DateTime(1753, 1, 1);
                        int days = (int)(d.Date - new DateTime(1900, 1, 1)).TotalDays;
                        uint ticks = (uint)Math.Round((d - d.Date).TotalMilliseconds * 0.3);
                        Byte(8); Int(days); Bytes(BitConverter.GetBytes(ticks));
                    }
                    break;
                case 0x6E:
                    if (isNull) { Byte(0); break; }
                    {
                        long m = (long)Math.Round((decimal)v * 10000m);
                        Byte(8); Int((int)(m >> 32)); Int((int)m);
                    }
                    break;
                case 0x6A:
                    if (isNull) { Byte(0); break; }
                    {
                        decimal d = Math.Round((decimal)v, t.Scale);
                        decimal unscaled = Math.Abs(d);
                        for (int i = 0; i < t.Scale; i++) unscaled *= 10;
                        int[] bits = decimal.GetBits(decimal.Truncate(unscaled));
                        Byte(17); Byte((byte)(d < 0 ? 0 : 1));
                        Int(bits[0]); Int(bits[1]); Int(bits[2]); Int(0);
                    }
                    break;
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        byte[] b = isNull ? null : t.Tds == 0xA5 || t.Tds == 0xAD ? (byte[])v
                            : t.Tds == 0xA7 || t.Tds == 0xAF ? TdsSession.Ansi.GetBytes((string)v) : Encoding.Unicode.GetBytes((string)v);
                        if (t.WireLength == 0xFFFF)
                        {
                            if (b == null) { Bytes(BitConverter.GetBytes(ulong.MaxValue)); break; }
                            Bytes(BitConverter.GetBytes((ulong)b.Length));
                            if (b.Length > 0) { Int(b.Length); Bytes(b); }
                            Int(0);
                        }
                        else if (b == null) UShort(0xFFFF);
                        else { UShort(b.Length); Bytes(b); }
                    }
                    break;
                case 0x63: case 0x23: case 0x22:
                    {
                        if (isNull) { Byte(0); break; }
                        byte[] b = t.Tds == 0x22 ? (byte[])v : t.Tds == 0x23 ? TdsSession.Ansi.GetBytes((string)v) : Encoding.Unicode.GetBytes((string)v);
                        // text, ntext and image values go out with a text pointer and timestamp of
                        // zero bytes, whereas SQL Server sends a real text pointer for each value.
                        Byte(16); Bytes(new byte[16]); Bytes(new byte[8]); Int(b.Length); Bytes(b);
                    }
                    break;
            }
        }
    }
}
