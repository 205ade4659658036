// Stand-in for SQL Server (TFS data tier): runs the statements on SQLite (Mono.Data.Sqlite),
// one file per database (<data-folder>/<Database>.db, created on first use from <Database>.sql in the
// program's folder and <data-folder>/<Database>.setup.sql; master is virtual). Also the procedures the
// tool calls: sp_executesql, master's BackupDatabase/RestoreDatabase, and TFSManagement's dbo._<Table>_<Op>.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>An error that goes back to the client as an ERROR token (SqlException there).</summary>
    internal class SqlFault : Exception
    {
        public readonly int Number;
        public readonly byte Class;
        public readonly List<StatementResult> Partial = new List<StatementResult>();

        public SqlFault(int number, string message) : this(number, 16, message) { }
        public SqlFault(int number, byte cls, string message) : base(message) { Number = number; Class = cls; }
    }

    internal class Param
    {
        public string Name;
        public SqlType Type;
        public object Value;
        public bool Output;
    }

    internal class Column
    {
        public string Name;
        public SqlType Type;
        public bool Nullable = true, Identity, Key, Updatable;
        public string BaseTable, BaseColumn;
    }

    /// <summary>What one statement gives: a row set (Columns != null) or a row count.</summary>
    internal class StatementResult
    {
        public List<Column> Columns;
        public List<object[]> Rows;
        public long Count = -1;
        public ushort CurCmd = 0xC1;
        public bool Browse;
    }

    internal class ProcResult
    {
        public readonly List<StatementResult> Statements = new List<StatementResult>();
        public int ReturnStatus;
    }

    /// <summary>A declared SQL Server column type and how it travels in TDS.</summary>
    internal class SqlType
    {
        public string Name;           // lower-case base name, e.g. "nvarchar"
        public int Size;              // declared length; -1 = max; 0 = none
        public byte Precision, Scale;
        public byte Tds;
        public int WireLength;

        public static SqlType Parse(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return null;
            SqlType t = new SqlType();
            string d = decl.Trim().ToLowerInvariant();
            int p = d.IndexOf('(');
            t.Name = (p < 0 ? d : d.Substring(0, p)).Trim();
            if (p >= 0)
            {
                string[] args = d.Substring(p + 1).TrimEnd(')', ' ').Split(',');
                if (args[0].Trim() == "max") t.Size = -1;
                else
                {
                    int.TryParse(args[0].Trim(), out t.Size);
                    t.Precision = (byte)t.Size;
                    if (args.Length > 1) byte.TryParse(args[1].Trim(), out t.Scale);
                }
            }
            switch (t.Name)
            {
                case "integer": t.Name = "int"; t.Tds = 0x26; t.WireLength = 4; break;
                case "int": t.Tds = 0x26; t.WireLength = 4; break;
                case "tinyint": t.Tds = 0x26; t.WireLength = 1; break;
                case "smallint": t.Tds = 0x26; t.WireLength = 2; break;
                case "bigint": t.Tds = 0x26; t.WireLength = 8; break;
                case "bit": t.Tds = 0x68; t.WireLength = 1; break;
                case "float": case "real": case "double": t.Tds = 0x6D; t.WireLength = 8; break;
                case "datetime": case "smalldatetime": case "date": case "datetime2": t.Tds = 0x6F; t.WireLength = 8; break;
                case "uniqueidentifier": t.Tds = 0x24; t.WireLength = 16; break;
                case "money": case "smallmoney": t.Tds = 0x6E; t.WireLength = 8; break;
                case "decimal": case "numeric":
                    t.Tds = 0x6A; t.WireLength = 17;
                    if (t.Precision == 0) t.Precision = 18;
                    break;
                case "nvarchar": case "sysname": t.Tds = 0xE7; t.WireLength = Chars(t, 2); break;
                case "nchar": t.Tds = 0xEF; t.WireLength = Chars(t, 2); break;
                case "varchar": t.Tds = 0xA7; t.WireLength = Chars(t, 1); break;
                case "char": t.Tds = 0xAF; t.WireLength = Chars(t, 1); break;
                case "varbinary": case "binary": t.Tds = 0xA5; t.WireLength = t.Size == -1 || t.Size == 0 ? 0xFFFF : t.Size; break;
                case "timestamp": case "rowversion": t.Tds = 0xA5; t.WireLength = 8; break;
                case "ntext": case "xml": t.Tds = 0x63; break;
                case "text": t.Tds = 0x23; break;
                case "image": t.Tds = 0x22; break;
                // A type name this switch does not know is turned into nvarchar(max), so the
                // column or value is still accepted as text; SQL Server instead rejects a
                // declaration whose type it cannot find.
                default: t.Name = "nvarchar"; t.Size = -1; t.Tds = 0xE7; t.WireLength = 0xFFFF; break;
            }
            return t;
        }

        private static int Chars(SqlType t, int width)
        {
            if (t.Name == "sysname") return 128 * width;
            if (t.Size == -1) return 0xFFFF;
            return Math.Max(1, t.Size == 0 ? 1 : t.Size) * width;
        }

        public bool IsText
        {
            get { return Tds == 0xE7 || Tds == 0xEF || Tds == 0xA7 || Tds == 0xAF || Tds == 0x63 || Tds == 0x23; }
        }

        /// <summary>Converts a stored (SQLite) value to the .NET type this SQL type travels as.</summary>
        public object Convert(object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (Tds)
            {
                case 0x26:
                    {
                        long l = v is string ? long.Parse((string)v, inv) : v is bool ? ((bool)v ? 1 : 0) : System.Convert.ToInt64(v, inv);
                        if (WireLength == 1) return (byte)l;
                        if (WireLength == 2) return (short)l;
                        if (WireLength == 4) return (int)l;
                        return l;
                    }
                case 0x68:
                    if (v is string) return (string)v == "1" || string.Equals((string)v, "true", StringComparison.OrdinalIgnoreCase);
                    return System.Convert.ToBoolean(v, inv);
                case 0x6D: return System.Convert.ToDouble(v, inv);
                case 0x6E: case 0x6A: return System.Convert.ToDecimal(v, inv);
                case 0x6F:
                    if (v is DateTime) return v;
                    return DateTime.Parse(System.Convert.ToString(v, inv), inv);
                case 0x24:
                    if (v is Guid) return v;
                    if (v is byte[] && ((byte[])v).Length == 16) return new Guid((byte[])v);
                    return new Guid(System.Convert.ToString(v, inv));
                case 0xA5: case 0x22:
                    if (v is byte[]) return v;
                    if (v is Guid) return ((Guid)v).ToByteArray();
                    return Encoding.UTF8.GetBytes(System.Convert.ToString(v, inv));
                default:
                    string s = ToText(v);
                    if ((Tds == 0xEF || Tds == 0xAF) && Size > 0 && s.Length < Size) s = s.PadRight(Size);
                    return s;
            }
        }

        public static string ToText(object v)
        {
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (v is Guid) return ((Guid)v).ToString("D");
            if (v is bool) return (bool)v ? "1" : "0";
            if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
            return System.Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>A .NET value as it is stored in SQLite (one text form for GUIDs and dates).</summary>
        public static object ToStored(object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is Guid) return ((Guid)v).ToString("D");
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is byte || v is short || v is int) return System.Convert.ToInt64(v);
            if (v is decimal || v is float) return System.Convert.ToDouble(v);
            return v;
        }

        /// <summary>The SQL type of a computed column, from its values.</summary>
        public static SqlType Infer(List<object[]> rows, int i)
        {
            foreach (object[] r in rows)
            {
                object v = r[i];
                if (v == null || v is DBNull) continue;
                if (v is long) return Parse((long)v >= int.MinValue && (long)v <= int.MaxValue ? "int" : "bigint");
                if (v is int || v is short || v is byte) return Parse("int");
                if (v is double || v is float) return Parse("float");
                if (v is decimal) return Parse("decimal(38,10)");
                if (v is bool) return Parse("bit");
                if (v is DateTime) return Parse("datetime");
                if (v is Guid) return Parse("uniqueidentifier");
                if (v is byte[]) return Parse("varbinary(max)");
                return Parse(((string)v).Length > 4000 ? "nvarchar(max)" : "nvarchar(4000)");
            }
            return Parse("int");
        }
    }

    /// <summary>The databases of one data folder.</summary>
    internal class Catalog
    {
        public readonly string DataFolder;
        public readonly string SchemaFolder;
        private readonly Dictionary<string, int> _generation = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private readonly object _lock = new object();

        public Catalog(string dataFolder, string schemaFolder)
        {
            DataFolder = Path.GetFullPath(dataFolder);
            SchemaFolder = schemaFolder;
            Directory.CreateDirectory(DataFolder);
        }

        /// <summary>All databases of the instance: master, the files, and the ones a schema file describes.</summary>
        public List<string> Names()
        {
            List<string> names = new List<string>();
            names.Add("master");
            foreach (string f in Directory.GetFiles(DataFolder, "*.db")) Add(names, Path.GetFileNameWithoutExtension(f));
            foreach (string f in Directory.GetFiles(SchemaFolder, "*.sql")) Add(names, Path.GetFileNameWithoutExtension(f));
            return names;
        }

        private static void Add(List<string> names, string name)
        {
            foreach (string n in names) if (string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) return;
            names.Add(name);
        }

        /// <summary>The database's name as the instance spells it, or null if there is no such database.</summary>
        public string Resolve(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            foreach (string n in Names()) if (string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) return n;
            return null;
        }

        public string PathOf(string db) { return Path.Combine(DataFolder, db + ".db"); }

        public int Generation(string db)
        {
            lock (_lock) { int g; _generation.TryGetValue(db, out g); return g; }
        }

        public void Bump(string db)
        {
            lock (_lock) { int g; _generation.TryGetValue(db, out g); _generation[db] = g + 1; }
        }

        /// <summary>Creates the database file from its schema file if it does not exist yet.</summary>
        public void EnsureCreated(string db)
        {
            if (string.Equals(db, "master", StringComparison.OrdinalIgnoreCase)) return;
            string path = PathOf(db);
            lock (_lock)
            {
                // A missing database file is built from the schema files as soon as a session
                // opens the database or a statement names it; SQL Server never creates a database
                // on first use and only opens databases made by CREATE DATABASE or a restore.
                if (File.Exists(path)) return;
                string schema = Path.Combine(SchemaFolder, db + ".sql");
                // What the host's setup left on this machine, written where the machine is made.
                string setup = Path.Combine(DataFolder, db + ".setup.sql");
                string tmp = path + ".creating";
                File.Delete(tmp);
                using (SqliteConnection c = new SqliteConnection("Data Source=" + tmp))
                {
                    c.Open();
                    using (SqliteTransaction tx = c.BeginTransaction())
                    {
                        foreach (string file in new string[] { schema, setup })
                            if (File.Exists(file))
                                foreach (string sql in SchemaStatements(File.ReadAllText(file)))
                                    using (SqliteCommand cmd = c.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
                        tx.Commit();
                    }
                }
                SqliteConnection.ClearAllPools();
                File.Move(tmp, path);
                Console.WriteLine("created database {0} from {1}", db, File.Exists(schema) ? schema : "(no schema)");
            }
        }

        /// <summary>The SQLite statements for a schema file written in SQL Server DDL.</summary>
        public static List<string> SchemaStatements(string ddl)
        {
            List<string> result = new List<string>();
            foreach (string batch in System.Text.RegularExpressions.Regex.Split(ddl, @"^\s*GO\s*$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                foreach (List<Token> stmt in Rewriter.Split(Rewriter.Tokenize(batch)))
                {
                    List<Token> code = Rewriter.Code(stmt);
                    if (code.Count > 1 && code[0].Is("CREATE") && code[1].Is("TABLE")) result.Add(CreateTable(code));
                    else result.Add(Rewriter.Rewrite(stmt, new string[0], delegate (string n) { return null; }));
                }
            return result;
        }

        /// <summary>
        /// CREATE TABLE in SQLite form. Declared types stay as written (read back as the column's
        /// declared type); an IDENTITY column becomes INTEGER PRIMARY KEY AUTOINCREMENT (a primary key
        /// of other columns then becomes UNIQUE); text and GUID columns compare case-insensitively.
        /// </summary>
        private static string CreateTable(List<Token> code)
        {
            int open = 0;
            while (!code[open].IsOp("(")) open++;
            string table = code[open - 1].Name;
            List<List<Token>> items = new List<List<Token>>();
            List<Token> item = new List<Token>();
            int depth = 0;
            for (int i = open + 1; i < code.Count; i++)
            {
                if (code[i].IsOp("(")) depth++;
                if (code[i].IsOp(")")) { if (depth == 0) break; depth--; }
                if (depth == 0 && code[i].IsOp(",")) { items.Add(item); item = new List<Token>(); continue; }
                item.Add(code[i]);
            }
            if (item.Count > 0) items.Add(item);

            List<string> columns = new List<string>(), pk = new List<string>(), uniques = new List<string>();
            string identity = null;
            foreach (List<Token> it in items)
            {
                if (it[0].Is("CONSTRAINT") || it[0].Is("PRIMARY") || it[0].Is("UNIQUE"))
                {
                    int k = 0;
                    while (k < it.Count && !it[k].Is("PRIMARY") && !it[k].Is("UNIQUE")) k++;
                    bool primary = k < it.Count && it[k].Is("PRIMARY");
                    List<string> cols = new List<string>();
                    for (int j = k; j < it.Count; j++)
                        if (it[j].Kind == TokenKind.Ident && !it[j].Is("PRIMARY") && !it[j].Is("KEY") && !it[j].Is("UNIQUE")
                            && !it[j].Is("CLUSTERED") && !it[j].Is("NONCLUSTERED") && !it[j].Is("ASC") && !it[j].Is("DESC"))
                            cols.Add(it[j].Name);
                    if (primary) pk.AddRange(cols);
                    else uniques.Add(ColumnList(cols));
                    continue;
                }
                string name = it[0].Name;
                int at = 1;
                StringBuilder type = new StringBuilder(it[at++].Name);
                if (at < it.Count && it[at].IsOp("("))
                {
                    while (!it[at].IsOp(")")) type.Append(it[at++].Text);
                    type.Append(it[at++].Text);
                }
                bool notNull = false, isIdentity = false;
                string dflt = null;
                for (; at < it.Count; at++)
                {
                    // The seed and increment inside IDENTITY(seed, increment) are skipped over, so
                    // SQLite numbers new rows from 1 upward in steps of 1; SQL Server starts at
                    // the declared seed and steps by the declared increment.
                    if (it[at].Is("IDENTITY")) { isIdentity = true; if (at + 1 < it.Count && it[at + 1].IsOp("(")) while (!it[at].IsOp(")")) at++; }
                    else if (it[at].Is("NOT") && at + 1 < it.Count && it[at + 1].Is("NULL")) { notNull = true; at++; }
                    else if (it[at].Is("PRIMARY")) { pk.Add(name); at++; }
                    else if (it[at].Is("DEFAULT"))
                    {
                        List<Token> expr = new List<Token>();
                        int d = 0;
                        for (at++; at < it.Count; at++)
                        {
                            if (it[at].IsOp("(")) d++;
                            if (it[at].IsOp(")")) d--;
                            expr.Add(it[at]);
                            if (d == 0) break;
                        }
                        dflt = "(" + Rewriter.Rewrite(expr, new string[0], delegate (string n) { return null; }) + ")";
                    }
                }
                // The identity column becomes the SQLite rowid key, so it is unique and indexed
                // even when the DDL declares no key on it; in SQL Server an identity column is
                // neither unique nor a key unless a constraint says so.
                if (isIdentity) { identity = name; columns.Add("[" + name + "] INTEGER PRIMARY KEY AUTOINCREMENT"); continue; }
                SqlType t = SqlType.Parse(type.ToString());
                // SQLite takes only numbers in a type's parentheses: (max) is kept as (-1)
                string col = "[" + name + "] " + System.Text.RegularExpressions.Regex.Replace(type.ToString(), @"\(\s*max\s*\)", "(-1)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (t.IsText || t.Name == "uniqueidentifier") col += " COLLATE NOCASE";
                if (notNull) col += " NOT NULL";
                if (dflt != null) col += " DEFAULT " + dflt;
                columns.Add(col);
            }
            if (pk.Count > 0)
            {
                if (identity == null) columns.Add("PRIMARY KEY " + ColumnList(pk));
                else if (!(pk.Count == 1 && string.Equals(pk[0], identity, StringComparison.OrdinalIgnoreCase)))
                    columns.Add("UNIQUE " + ColumnList(pk));
            }
            foreach (string u in uniques) columns.Add("UNIQUE " + u);
            return "CREATE TABLE [" + table + "] (\n  " + string.Join(",\n  ", columns.ToArray()) + "\n)";
        }

        private static string ColumnList(List<string> cols)
        {
            List<string> q = new List<string>();
            foreach (string c in cols) q.Add("[" + c + "]");
            return "(" + string.Join(", ", q.ToArray()) + ")";
        }
    }

    /// <summary>A table's columns as declared, its key columns and its identity column.</summary>
    internal class TableInfo
    {
        public string Name;
        public readonly List<string> Columns = new List<string>();
        public readonly List<string> Types = new List<string>();
        public readonly List<bool> NotNull = new List<bool>();
        public readonly List<string> Keys = new List<string>();
        public string Identity;

        public int IndexOf(string column)
        {
            for (int i = 0; i < Columns.Count; i++)
                if (string.Equals(Columns[i], column, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        /// <summary>The column a procedure parameter stands for (@NotAField is [Not A Field]).</summary>
        public string Match(string param)
        {
            string p = Normal(param);
            foreach (string c in Columns) if (Normal(c) == p) return c;
            return null;
        }

        private static string Normal(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s) if (char.IsLetterOrDigit(c) || c == '_') sb.Append(char.ToLowerInvariant(c));
            return sb.ToString();
        }
    }

    /// <summary>The server side of one client connection: its database and SET options.</summary>
    internal class DbSession : IDisposable
    {
        private readonly Catalog _catalog;
        private readonly string _loginDatabase;
        private readonly Dictionary<string, TableInfo> _tables = new Dictionary<string, TableInfo>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> _attached = new List<string>();
        private SqliteConnection _conn;
        private int _generation;
        private bool _fmtOnly, _browse;
        private static readonly bool _trace = Environment.GetEnvironmentVariable("SQLSTANDIN_TRACE") == "1";

        public string Database;

        public DbSession(Catalog catalog, string database)
        {
            _catalog = catalog;
            string db = catalog.Resolve(database);
            if (db == null) throw new SqlFault(4060, 11, "Database '" + database + "' does not exist.");
            Open(db);
            _loginDatabase = db;
        }

        private void Open(string db)
        {
            if (_conn != null) _conn.Dispose();
            _catalog.EnsureCreated(db);
            bool master = string.Equals(db, "master", StringComparison.OrdinalIgnoreCase);
            // master opens as a fresh in-memory database for each session, so anything written
            // there is gone when the connection closes and is never seen by other connections; SQL
            // Server's master is one persistent database shared by every session.
            _conn = new SqliteConnection("Data Source=" + (master ? ":memory:" : _catalog.PathOf(db)));
            _conn.Open();
            Database = db;
            _generation = _catalog.Generation(db);
            _tables.Clear();
            _attached.Clear();
            NonQuery("PRAGMA busy_timeout = 30000");
            NonQuery("ATTACH DATABASE ':memory:' AS sys");
            NonQuery("CREATE TABLE sys.databases ([name] nvarchar(128) COLLATE NOCASE NOT NULL, [database_id] int NOT NULL, [create_date] datetime, [state_desc] nvarchar(60))");
        }

        private void NonQuery(string sql)
        {
            using (SqliteCommand c = _conn.CreateCommand()) { c.CommandText = sql; c.ExecuteNonQuery(); }
        }

        /// <summary>Pooled connection reset: options off, back to the login database.</summary>
        public void Reset()
        {
            // Only FMTONLY, NO_BROWSETABLE and the current database are put back; SQL Server's
            // pooled-connection reset also clears other session state, such as temporary tables
            // and the other SET options.
            _fmtOnly = _browse = false;
            if (Database != _loginDatabase) Open(_loginDatabase);
        }

        public void Dispose()
        {
            if (_conn != null) _conn.Dispose();
            _conn = null;
        }

        private void CheckGeneration()
        {
            if (_catalog.Generation(Database) != _generation) Open(Database);   // restored meanwhile
        }

        // ---- batches ----

        public List<StatementResult> ExecuteBatch(string sql, List<Param> ps)
        {
            CheckGeneration();
            List<StatementResult> results = new List<StatementResult>();
            try
            {
                List<List<Token>> statements = Rewriter.Split(Rewriter.Tokenize(sql));
                foreach (List<Token> stmt in statements) Compile(stmt, ps);
                foreach (List<Token> stmt in statements) Statement(stmt, ps, results);
            }
            catch (SqlFault f)
            {
                f.Partial.InsertRange(0, results);
                throw;
            }
            return results;
        }

        private void Statement(List<Token> stmt, List<Param> ps, List<StatementResult> results)
        {
            List<Token> code = Rewriter.Code(stmt);
            Token first = code[0];
            if (first.Is("SET")) { SetOption(code); return; }
            if (first.Is("IF")) { Conditional(stmt, ps, results); return; }
            if (first.Is("EXEC") || first.Is("EXECUTE")) { results.AddRange(ExecText(code, ps).Statements); return; }
            // PRINT is dropped without a trace; SQL Server sends the printed text to the client as
            // an informational message.
            if (first.Is("PRINT")) return;
            if (first.Is("USE"))
            {
                string db = _catalog.Resolve(code[1].Name);
                if (db == null) throw new SqlFault(911, "Database '" + code[1].Name + "' does not exist. Make sure that the name is entered correctly.");
                Open(db);
                return;
            }
            if (first.Is("BEGIN") || first.Is("COMMIT") || first.Is("ROLLBACK"))
            {
                if (first.Is("BEGIN") && !(code.Count > 1 && (code[1].Is("TRAN") || code[1].Is("TRANSACTION"))))
                    throw new SqlFault(102, "Incorrect syntax near 'BEGIN': BEGIN ... END blocks are not supported by the SQL Server stand-in.");
                // Only the bare verb reaches SQLite, so a transaction name is ignored and a BEGIN
                // TRAN inside an open transaction fails in SQLite, whereas SQL Server nests it by
                // raising @@TRANCOUNT.
                NonQuery(first.Is("BEGIN") ? "BEGIN" : first.Is("COMMIT") ? "COMMIT" : "ROLLBACK");
                return;
            }
            Run(stmt, ps, results);
        }

        /// <summary>
        /// Like SQL Server, a batch with a syntax error runs none of its statements: each plain
        /// statement is compiled (EXPLAIN) before the first one runs.
        /// </summary>
        private void Compile(List<Token> stmt, List<Param> ps)
        {
            List<Token> code = Rewriter.Code(stmt);
            string verb = code[0].Text.ToUpperInvariant();
            if (verb != "SELECT" && verb != "WITH" && verb != "INSERT" && verb != "UPDATE" && verb != "DELETE") return;
            string sql = Rewriter.Rewrite(stmt, StringParams(ps), DatabasePrefix);
            try
            {
                using (SqliteCommand cmd = _conn.CreateCommand())
                {
                    cmd.CommandText = "EXPLAIN " + sql;
                    Bind(cmd, sql, ps, false);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqliteException e)
            {
                string m = e.Message.ToLowerInvariant();
                if (m.Contains("syntax error") || m.Contains("incomplete input") || m.Contains("unrecognized token"))
                    throw new SqlFault(102, "SQL Server stand-in: " + e.Message.Replace("\r\n", " ").Replace("\n", " ").Trim() + " [in: " + sql + "]");
            }
        }

        private static List<string> StringParams(List<Param> ps)
        {
            List<string> names = new List<string>();
            foreach (Param p in ps) if (p.Value is string && p.Name != null) names.Add(p.Name.StartsWith("@") ? p.Name : "@" + p.Name);
            return names;
        }

        /// <summary>Binds the parameters the SQLite text uses (by their spelling there); a missing one is an error.</summary>
        private static void Bind(SqliteCommand cmd, string sql, List<Param> ps, bool strict)
        {
            List<string> bound = new List<string>();
            foreach (Token t in Rewriter.Tokenize(sql))
            {
                if (t.Kind != TokenKind.Param || bound.Contains(t.Text.ToLowerInvariant())) continue;
                Param p = Find(ps, t.Text);
                if (p == null && strict) throw new SqlFault(137, "Must declare the scalar variable \"" + t.Text + "\".");
                bound.Add(t.Text.ToLowerInvariant());
                cmd.Parameters.Add(new SqliteParameter(t.Text, p == null ? DBNull.Value : SqlType.ToStored(p.Value)));
            }
        }

        private void SetOption(List<Token> code)
        {
            // Only FMTONLY and NO_BROWSETABLE change anything here; every other option, NOCOUNT
            // included, is accepted and ignored, so row counts are still reported where SQL Server
            // with NOCOUNT ON would leave them out.
            if (code.Count < 3) return;
            bool on = code[code.Count - 1].Is("ON");
            if (code[1].Is("FMTONLY")) _fmtOnly = on;
            else if (code[1].Is("NO_BROWSETABLE")) _browse = on;
            else if (code[1].Is("IDENTITY_INSERT"))
            {
                // IDENTITY_INSERT only checks that the table exists. SQLite takes an explicit
                // identity value whether the option is ON or OFF, while SQL Server refuses one
                // unless it is ON for that table.
                string table = code[code.Count - 2].Name;
                if (Table(table) == null) throw new SqlFault(208, "Invalid object name '" + table + "'.");
            }
        }

        /// <summary>IF [NOT] EXISTS (...) statement.</summary>
        private void Conditional(List<Token> stmt, List<Param> ps, List<StatementResult> results)
        {
            // The condition must fit inside SELECT CASE WHEN ... END, and everything after the
            // first statement keyword runs as a single statement; there is no ELSE branch or
            // BEGIN...END block, both of which SQL Server's IF accepts.
            List<Token> code = Rewriter.Code(stmt);
            int depth = 0, i = 1;
            for (; i < code.Count; i++)
            {
                if (code[i].IsOp("(")) depth++;
                else if (code[i].IsOp(")")) depth--;
                else if (depth == 0 && i > 1 && (code[i].Is("DELETE") || code[i].Is("INSERT") || code[i].Is("UPDATE")
                    || code[i].Is("SELECT") || code[i].Is("EXEC") || code[i].Is("EXECUTE") || code[i].Is("SET") || code[i].Is("PRINT")))
                    break;
            }
            if (i >= code.Count) throw new SqlFault(102, "Incorrect syntax near the end of the IF statement.");
            List<Token> test = Rewriter.Tokenize("SELECT CASE WHEN " + Spaced(code.GetRange(1, i - 1)) + " THEN 1 ELSE 0 END");
            List<StatementResult> r = new List<StatementResult>();
            bool fmt = _fmtOnly;
            _fmtOnly = false;
            try { Run(test, ps, r); }
            finally { _fmtOnly = fmt; }
            if (System.Convert.ToInt32(r[0].Rows[0][0]) == 1)
                Statement(Rewriter.Tokenize(Spaced(code.GetRange(i, code.Count - i))), ps, results);
        }

        private static string Spaced(List<Token> code)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Token t in code) sb.Append(t.Text).Append(' ');
            return sb.ToString();
        }

        /// <summary>EXEC name args, with literal or @variable arguments.</summary>
        private ProcResult ExecText(List<Token> code, List<Param> ps)
        {
            int i = 1;
            StringBuilder name = new StringBuilder();
            while (i < code.Count && (code[i].Kind == TokenKind.Ident || code[i].IsOp(".")) && !(name.Length > 0 && code[i].Kind == TokenKind.Ident && !code[i - 1].IsOp(".")))
                name.Append(code[i++].Text);
            List<Param> args = new List<Param>();
            while (i < code.Count)
            {
                Param p = new Param();
                if (code[i].Kind == TokenKind.Param && i + 1 < code.Count && code[i + 1].IsOp("="))
                {
                    p.Name = code[i].Text;
                    i += 2;
                }
                else p.Name = "";
                bool negative = false;
                if (code[i].IsOp("-")) { negative = true; i++; }
                Token v = code[i++];
                if (v.Kind == TokenKind.Param)
                {
                    Param bound = Find(ps, v.Text);
                    if (bound == null) throw new SqlFault(137, "Must declare the scalar variable \"" + v.Text + "\".");
                    p.Value = bound.Value; p.Type = bound.Type;
                }
                else p.Value = Literal(v, negative);
                if (i < code.Count && (code[i].Is("OUTPUT") || code[i].Is("OUT"))) { p.Output = true; i++; }
                args.Add(p);
                if (i < code.Count && code[i].IsOp(",")) i++;
            }
            return ExecuteProcedure(name.ToString(), args);
        }

        private static object Literal(Token t, bool negative)
        {
            if (t.Kind == TokenKind.Str)
            {
                string s = t.Text[0] == '\'' ? t.Text : t.Text.Substring(1);
                return s.Substring(1, s.Length - 2).Replace("''", "'");
            }
            if (t.Is("NULL")) return DBNull.Value;
            if (t.Kind == TokenKind.Num)
            {
                if (t.Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                {
                    string h = t.Text.Substring(2);
                    byte[] b = new byte[h.Length / 2];
                    for (int i = 0; i < b.Length; i++) b[i] = byte.Parse(h.Substring(i * 2, 2), NumberStyles.HexNumber);
                    return b;
                }
                long l;
                if (long.TryParse(t.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return negative ? -l : l;
                double d = double.Parse(t.Text, CultureInfo.InvariantCulture);
                return negative ? -d : d;
            }
            throw new SqlFault(102, "Incorrect syntax near '" + t.Text + "'.");
        }

        private static Param Find(List<Param> ps, string name)
        {
            string n = name.TrimStart('@');
            foreach (Param p in ps)
                if (p.Name != null && string.Equals(p.Name.TrimStart('@'), n, StringComparison.OrdinalIgnoreCase)) return p;
            return null;
        }

        /// <summary>Runs one statement on SQLite and collects its rows or row count.</summary>
        private void Run(List<Token> stmt, List<Param> ps, List<StatementResult> results)
        {
            List<Token> code = Rewriter.Code(stmt);
            string verb = code[0].Text.ToUpperInvariant();
            bool query = verb == "SELECT" || verb == "WITH" || verb == "(";
            if (_fmtOnly && !query) return;                 // SET FMTONLY ON: metadata only, nothing is changed
            bool sysDatabases = false;
            for (int i = 0; i + 2 < code.Count; i++)
                if (code[i].Is("sys") && code[i + 1].IsOp(".") && code[i + 2].Is("databases")) sysDatabases = true;
            if (sysDatabases) FillSysDatabases();

            string sql = Rewriter.Rewrite(stmt, StringParams(ps), DatabasePrefix);
            if (_trace) Console.WriteLine("[{0}] {1}", Database, sql);
            try
            {
                using (SqliteCommand cmd = _conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    Bind(cmd, sql, ps, true);
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.FieldCount > 0)
                            results.Add(Rows(reader));
                        else
                        {
                            StatementResult r = new StatementResult();
                            r.CurCmd = (ushort)(verb == "INSERT" ? 0xC3 : verb == "DELETE" ? 0xC4 : verb == "UPDATE" ? 0xC5 : 0xC6);
                            if (r.CurCmd != 0xC6) r.Count = reader.RecordsAffected;
                            results.Add(r);
                        }
                    }
                }
            }
            catch (SqliteException e)
            {
                throw new SqlFault(Number(e.Message), "SQL Server stand-in: " + e.Message.Replace("\r\n", " ").Trim() + " [in: " + sql + "]");
            }
        }

        private static int Number(string message)
        {
            // SQLite messages are mapped to a few SQL Server error numbers by their wording; any
            // other failure is reported as 50000, the user-defined error number, rather than the
            // specific number SQL Server would raise.
            string m = message.ToLowerInvariant();
            if (m.Contains("no such table")) return 208;
            if (m.Contains("no such column")) return 207;
            if (m.Contains("unique constraint") || m.Contains("primary key")) return 2627;
            if (m.Contains("not null constraint")) return 515;
            if (m.Contains("syntax error")) return 102;
            return 50000;
        }

        private StatementResult Rows(SqliteDataReader reader)
        {
            StatementResult r = new StatementResult();
            r.Columns = new List<Column>();
            r.Browse = _browse;
            DataTable schema = null;
            try { schema = reader.GetSchemaTable(); }
            catch (Exception) { }
            for (int i = 0; i < reader.FieldCount; i++)
            {
                Column c = new Column();
                c.Name = reader.GetName(i);
                string baseTable = schema == null ? null : schema.Rows[i]["BaseTableName"] as string;
                string baseColumn = schema == null ? null : schema.Rows[i]["BaseColumnName"] as string;
                TableInfo ti = string.IsNullOrEmpty(baseTable) ? null : Table(baseTable);
                int ci = ti == null || baseColumn == null ? -1 : ti.IndexOf(baseColumn);
                if (ci >= 0)
                {
                    c.BaseTable = ti.Name;
                    c.BaseColumn = ti.Columns[ci];
                    c.Type = SqlType.Parse(ti.Types[ci]);
                    c.Identity = string.Equals(ti.Identity, c.BaseColumn, StringComparison.OrdinalIgnoreCase);
                    c.Nullable = !ti.NotNull[ci] && !c.Identity;
                    c.Key = ti.Keys.Contains(c.BaseColumn);
                    c.Updatable = !c.Identity;
                }
                else
                    c.Type = SqlType.Parse(reader.GetDataTypeName(i));
                r.Columns.Add(c);
            }
            r.Rows = new List<object[]>();
            if (!_fmtOnly)
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                    {
                        try { row[i] = reader.GetValue(i); }
                        catch (Exception e)
                        {
                            throw new SqlFault(245, "Conversion failed for column '" + r.Columns[i].Name + "': " + e.Message);
                        }
                    }
                    r.Rows.Add(row);
                }
            for (int i = 0; i < r.Columns.Count; i++)
            {
                if (r.Columns[i].Type == null) r.Columns[i].Type = SqlType.Infer(r.Rows, i);
                foreach (object[] row in r.Rows)
                {
                    try { row[i] = r.Columns[i].Type.Convert(row[i]); }
                    catch (Exception e)
                    {
                        throw new SqlFault(245, "Conversion failed when converting '" + row[i] + "' to " + r.Columns[i].Type.Name + " (column '" + r.Columns[i].Name + "'): " + e.Message);
                    }
                }
            }
            foreach (Column c in r.Columns)
                if (!c.Nullable && r.Rows.Exists(delegate (object[] row) { return row[r.Columns.IndexOf(c)] is DBNull; }))
                    c.Nullable = true;                      // NOT NULL column read through an outer join
            if (_fmtOnly) r.Rows = null;
            return r;
        }

        /// <summary>The schema name for a database prefix: "" for this database, null if the name is no database.</summary>
        private string DatabasePrefix(string name)
        {
            if (string.Equals(name, Database, StringComparison.OrdinalIgnoreCase) || string.Equals(name, "master", StringComparison.OrdinalIgnoreCase))
                return "";
            if (string.Equals(name, "sys", StringComparison.OrdinalIgnoreCase)) return null;
            string db = _catalog.Resolve(name);
            if (db == null) return null;
            if (!_attached.Contains(db))
            {
                _catalog.EnsureCreated(db);
                using (SqliteCommand c = _conn.CreateCommand())
                {
                    c.CommandText = "ATTACH DATABASE @path AS [" + db + "]";
                    c.Parameters.Add(new SqliteParameter("@path", _catalog.PathOf(db)));
                    c.ExecuteNonQuery();
                }
                _attached.Add(db);
            }
            return db;
        }

        private void FillSysDatabases()
        {
            NonQuery("DELETE FROM sys.databases");
            int id = 1;
            foreach (string n in _catalog.Names())
                using (SqliteCommand c = _conn.CreateCommand())
                {
                    c.CommandText = "INSERT INTO sys.databases VALUES (@n, @id, @d, 'ONLINE')";
                    c.Parameters.Add(new SqliteParameter("@n", n));
                    c.Parameters.Add(new SqliteParameter("@id", (long)id++));
                    string path = _catalog.PathOf(n);
                    c.Parameters.Add(new SqliteParameter("@d", File.Exists(path) ? SqlType.ToStored(File.GetCreationTime(path)) : DBNull.Value));
                    c.ExecuteNonQuery();
                }
        }

        /// <summary>Declared columns, keys and identity of a table of this database (null if there is none).</summary>
        public TableInfo Table(string name)
        {
            TableInfo ti;
            if (_tables.TryGetValue(name, out ti)) return ti;
            ti = new TableInfo();
            List<string> pk = new List<string>(new string[64]);
            using (SqliteCommand c = _conn.CreateCommand())
            {
                c.CommandText = "SELECT name, type, [notnull], pk FROM pragma_table_info(@t)";
                c.Parameters.Add(new SqliteParameter("@t", name));
                using (SqliteDataReader r = c.ExecuteReader())
                    while (r.Read())
                    {
                        ti.Columns.Add(r.GetString(0));
                        ti.Types.Add(r.GetString(1));
                        ti.NotNull.Add(System.Convert.ToInt64(r.GetValue(2)) != 0);
                        int k = (int)System.Convert.ToInt64(r.GetValue(3));
                        if (k > 0) pk[k] = r.GetString(0);
                        if (k > 0 && r.GetString(1) == "INTEGER") ti.Identity = r.GetString(0);
                    }
            }
            if (ti.Columns.Count == 0) return null;
            using (SqliteCommand c = _conn.CreateCommand())
            {
                c.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name = @t COLLATE NOCASE";
                c.Parameters.Add(new SqliteParameter("@t", name));
                ti.Name = (string)c.ExecuteScalar();
            }
            foreach (string k in pk) if (k != null) ti.Keys.Add(k);
            if (ti.Identity != null)
                using (SqliteCommand c = _conn.CreateCommand())
                {
                    // an identity beside another primary key: that key was kept as the table's UNIQUE constraint
                    c.CommandText = "SELECT ii.name FROM pragma_index_list(@t) il, pragma_index_info(il.name) ii WHERE il.origin = 'u' ORDER BY il.seq, ii.seqno";
                    c.Parameters.Add(new SqliteParameter("@t", ti.Name));
                    List<string> unique = new List<string>();
                    using (SqliteDataReader r = c.ExecuteReader()) while (r.Read()) unique.Add(r.GetString(0));
                    if (unique.Count > 0) { ti.Keys.Clear(); ti.Keys.AddRange(unique); }
                }
            _tables[name] = ti;
            return ti;
        }

        // ---- procedures ----

        public ProcResult ExecuteProcedure(string name, List<Param> ps)
        {
            CheckGeneration();
            string[] parts = name.Replace("[", "").Replace("]", "").Split('.');
            string proc = parts[parts.Length - 1];
            string prefixDb = parts.Length >= 3 ? parts[0] : null;
            bool inMaster = string.Equals(Database, "master", StringComparison.OrdinalIgnoreCase)
                || string.Equals(prefixDb, "master", StringComparison.OrdinalIgnoreCase);
            ProcResult result = new ProcResult();
            switch (proc.ToLowerInvariant())
            {
                case "sp_executesql":
                    if (ps.Count == 0 || !(ps[0].Value is string)) throw new SqlFault(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                    // SET options inside dynamic SQL last until it ends (SqlClient puts FMTONLY there for FillSchema)
                    bool fmtOnly = _fmtOnly, browse = _browse;
                    // The second argument, the @params definition, is skipped without being
                    // parsed, and the arguments after it are bound by name with the values the
                    // client sent. SQL Server checks each argument against that definition and
                    // rejects one it does not declare.
                    try { result.Statements.AddRange(ExecuteBatch((string)ps[0].Value, ps.GetRange(Math.Min(2, ps.Count), ps.Count - Math.Min(2, ps.Count)))); }
                    finally { _fmtOnly = fmtOnly; _browse = browse; }
                    return result;
                case "backupdatabase":
                    if (inMaster) { Backup(Text(ps, "@database"), Text(ps, "@backupDir")); return result; }
                    break;
                case "restoredatabase":
                    if (inMaster) { Restore(Text(ps, "@backupFile"), Text(ps, "@newDatabaseName")); return result; }
                    break;
                default:
                    if (proc.StartsWith("_") && proc.LastIndexOf('_') > 1) return TableProcedure(name, proc, ps);
                    break;
            }
            throw new SqlFault(2812, "Could not find stored procedure '" + name + "'.");
        }

        private static string Text(List<Param> ps, string name)
        {
            Param p = Find(ps, name);
            if (p == null || p.Value is DBNull) throw new SqlFault(201, "Procedure expects parameter '" + name + "', which was not supplied.");
            return SqlType.ToText(p.Value);
        }

        /// <summary>A Windows or UNC path as a local one: \ becomes /, a drive letter goes.</summary>
        private static string LocalPath(string path)
        {
            string p = path.Replace('\\', '/');
            if (p.Length >= 2 && p[1] == ':' && char.IsLetter(p[0])) p = p.Substring(2);
            while (p.StartsWith("//")) p = p.Substring(1);
            return p;
        }

        /// <summary>master.dbo.BackupDatabase: a consistent copy of the database file as &lt;backupDir&gt;\&lt;database&gt;.bak.</summary>
        private void Backup(string database, string backupDir)
        {
            string db = _catalog.Resolve(database);
            if (db == null) throw new SqlFault(911, "Database '" + database + "' does not exist. Make sure that the name is entered correctly.");
            string dir = LocalPath(backupDir);
            Directory.CreateDirectory(dir);
            string target = Path.Combine(dir, database + ".bak");
            if (File.Exists(target)) File.Delete(target);
            _catalog.EnsureCreated(db);
            string source = string.Equals(db, "master", StringComparison.OrdinalIgnoreCase) ? ":memory:" : _catalog.PathOf(db);
            using (SqliteConnection c = new SqliteConnection("Data Source=" + source))
            {
                c.Open();
                using (SqliteCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA busy_timeout = 30000; VACUUM INTO '" + target.Replace("'", "''") + "'";
                    cmd.ExecuteNonQuery();
                }
            }
            Console.WriteLine("backup {0} -> {1}", db, target);
        }

        /// <summary>master.dbo.RestoreDatabase: the backup file becomes database @newDatabaseName.</summary>
        private void Restore(string backupFile, string newName)
        {
            string source = LocalPath(backupFile);
            if (!File.Exists(source))
                throw new SqlFault(3201, "Cannot open backup device '" + backupFile + "'. Operating system error 2(The system cannot find the file specified.).");
            byte[] head = new byte[16];
            using (FileStream f = File.OpenRead(source)) f.Read(head, 0, 16);
            if (Encoding.ASCII.GetString(head) != "SQLite format 3\0")
                throw new SqlFault(3241, "The media family on device '" + backupFile + "' is incorrectly formed. SQL Server cannot process this media family.");
            if (string.Equals(newName, "master", StringComparison.OrdinalIgnoreCase))
                throw new SqlFault(3108, "To restore the master database, the server must be running in single-user mode.");
            string db = _catalog.Resolve(newName) ?? newName;
            string target = _catalog.PathOf(db);
            string tmp = target + ".restoring";
            File.Copy(source, tmp, true);
            File.Delete(target + "-journal");
            if (File.Exists(target)) File.Delete(target);
            File.Move(tmp, target);
            _catalog.Bump(db);
            Console.WriteLine("restore {0} -> {1}", source, db);
        }

        /// <summary>TFSManagement's generated procedures dbo._&lt;Table&gt;_&lt;Op&gt;, served by their naming rule.</summary>
        private ProcResult TableProcedure(string fullName, string proc, List<Param> ps)
        {
            int us = proc.LastIndexOf('_');
            string op = proc.Substring(us + 1);
            TableInfo ti = Table(proc.Substring(1, us - 1));
            if (ti == null) throw new SqlFault(2812, "Could not find stored procedure '" + fullName + "'.");
            string where = Optional(ps, "@where"), orderBy = Optional(ps, "@orderby");
            List<string> cols = new List<string>();
            List<Param> values = new List<Param>();
            foreach (Param p in ps)
            {
                string n = p.Name.TrimStart('@').ToLowerInvariant();
                if (n == "where" || n == "orderby" || n == "startindex" || n == "length" || n == "rows") continue;
                string col = ti.Match(p.Name);
                if (col == null) throw new SqlFault(8145, p.Name + " is not a parameter for procedure " + proc + ".");
                cols.Add(col);
                Param v = new Param();
                v.Name = "@p" + values.Count; v.Value = p.Value; v.Type = p.Type;
                values.Add(v);
            }
            string table = "[" + ti.Name + "]";
            string select = "SELECT * FROM " + table;
            ProcResult result = new ProcResult();
            switch (op.ToLowerInvariant())
            {
                case "getall":
                    result.Statements.AddRange(ExecuteBatch(select, values));
                    break;
                case "getadhoc":
                case "getpageadhoc":
                    {
                        string sql = select + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where)
                            + (string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + orderBy);
                        result.Statements.AddRange(ExecuteBatch(sql, values));
                        if (op.ToLowerInvariant() == "getpageadhoc")
                        {
                            StatementResult rs = result.Statements[result.Statements.Count - 1];
                            int start = Math.Max(1, System.Convert.ToInt32(Find(ps, "@startIndex").Value)) - 1;
                            int length = System.Convert.ToInt32(Find(ps, "@length").Value);
                            Param rows = Find(ps, "@rows");
                            if (rows != null) rows.Value = rs.Rows.Count;
                            int take = Math.Max(0, Math.Min(length, rs.Rows.Count - start));
                            rs.Rows = start < rs.Rows.Count ? rs.Rows.GetRange(start, take) : new List<object[]>();
                        }
                    }
                    break;
                case "getbyprimarykey":
                    result.Statements.AddRange(ExecuteBatch(select + " WHERE " + Pairs(cols, null, " AND "), values));
                    break;
                case "insert":
                    result.Statements.AddRange(Insert(ti, cols, values));
                    break;
                case "update":
                    result.Statements.AddRange(Update(ti, cols, values));
                    break;
                case "save":
                    {
                        List<string> keyCols = KeyColumns(ti, cols);
                        bool exists = false;
                        if (keyCols != null)
                        {
                            List<StatementResult> found = ExecuteBatch("SELECT COUNT(*) FROM " + table + " WHERE " + Pairs(cols, keyCols, " AND "), values);
                            exists = System.Convert.ToInt64(found[0].Rows[0][0]) > 0;
                        }
                        if (exists)
                        {
                            result.Statements.AddRange(Update(ti, cols, values));
                            if (ti.Identity != null)
                                result.Statements.AddRange(ExecuteBatch("SELECT @p" + cols.FindIndex(delegate (string c) { return string.Equals(c, ti.Identity, StringComparison.OrdinalIgnoreCase); }), values));
                        }
                        else
                            result.Statements.AddRange(Insert(ti, cols, values));
                    }
                    break;
                case "deletebyprimarykey":
                    result.Statements.AddRange(ExecuteBatch("DELETE FROM " + table + " WHERE " + Pairs(cols, null, " AND "), values));
                    break;
                case "deleteadhoc":
                    result.Statements.AddRange(ExecuteBatch("DELETE FROM " + table + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where), values));
                    break;
                case "deleteall":
                    result.Statements.AddRange(ExecuteBatch("DELETE FROM " + table, values));
                    break;
                default:
                    throw new SqlFault(2812, "Could not find stored procedure '" + fullName + "'.");
            }
            return result;
        }

        private static string Optional(List<Param> ps, string name)
        {
            Param p = Find(ps, name);
            return p == null || p.Value is DBNull ? null : SqlType.ToText(p.Value).Trim();
        }

        /// <summary>"[c1] = @p0 AND [c2] = @p1" for the given columns (all when only is null).</summary>
        private static string Pairs(List<string> cols, List<string> only, string separator)
        {
            List<string> parts = new List<string>();
            for (int i = 0; i < cols.Count; i++)
                if (only == null || only.Exists(delegate (string k) { return string.Equals(k, cols[i], StringComparison.OrdinalIgnoreCase); }))
                    parts.Add("[" + cols[i] + "] = @p" + i);
            return string.Join(separator, parts.ToArray());
        }

        /// <summary>The key columns if the parameters hold all of them, else null.</summary>
        private static List<string> KeyColumns(TableInfo ti, List<string> cols)
        {
            if (ti.Keys.Count == 0) return null;
            foreach (string k in ti.Keys)
                if (!cols.Exists(delegate (string c) { return string.Equals(c, k, StringComparison.OrdinalIgnoreCase); })) return null;
            return ti.Keys;
        }

        private List<StatementResult> Insert(TableInfo ti, List<string> cols, List<Param> values)
        {
            List<string> names = new List<string>(), refs = new List<string>();
            for (int i = 0; i < cols.Count; i++)
            {
                if (string.Equals(cols[i], ti.Identity, StringComparison.OrdinalIgnoreCase)) continue;   // the identity is generated
                names.Add("[" + cols[i] + "]");
                refs.Add("@p" + i);
            }
            string sql = "INSERT INTO [" + ti.Name + "] (" + string.Join(", ", names.ToArray()) + ") VALUES (" + string.Join(", ", refs.ToArray()) + ")";
            if (ti.Identity != null) sql += "; SELECT SCOPE_IDENTITY()";
            return ExecuteBatch(sql, values);
        }

        private List<StatementResult> Update(TableInfo ti, List<string> cols, List<Param> values)
        {
            List<string> keys = KeyColumns(ti, cols);
            if (keys == null) throw new SqlFault(201, "Procedure _" + ti.Name + "_Update expects the key parameters of " + ti.Name + ".");
            List<string> set = new List<string>();
            for (int i = 0; i < cols.Count; i++)
                if (!keys.Exists(delegate (string k) { return string.Equals(k, cols[i], StringComparison.OrdinalIgnoreCase); })
                    && !string.Equals(cols[i], ti.Identity, StringComparison.OrdinalIgnoreCase))
                    set.Add("[" + cols[i] + "] = @p" + i);
            return ExecuteBatch("UPDATE [" + ti.Name + "] SET " + string.Join(", ", set.ToArray()) + " WHERE " + Pairs(cols, keys, " AND "), values);
        }
    }
}
