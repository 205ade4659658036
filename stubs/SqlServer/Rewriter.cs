// Stand-in for SQL Server (TFS data tier): turns the T-SQL the tool sends into SQLite SQL.
// A token pass, not a parser: [dbo]. prefixes, three-part names, N'..' literals, string '+',
// @@IDENTITY/SCOPE_IDENTITY(), GETDATE(), ISNULL/LEN, TOP n, table hints, and statement splitting.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn
{
    internal enum TokenKind { Space, Comment, Str, Ident, Num, Param, Var, Op }

    internal class Token
    {
        public TokenKind Kind;
        public string Text;

        public Token(TokenKind kind, string text) { Kind = kind; Text = text; }

        /// <summary>Identifier text without [ ] or " " quoting.</summary>
        public string Name
        {
            get
            {
                if (Kind == TokenKind.Ident && Text.Length >= 2 && (Text[0] == '[' || Text[0] == '"'))
                    return Text.Substring(1, Text.Length - 2);
                return Text;
            }
        }

        public bool Is(string word) { return Kind == TokenKind.Ident && string.Equals(Name, word, StringComparison.OrdinalIgnoreCase) && Text[0] != '['; }
        public bool IsOp(string op) { return Kind == TokenKind.Op && Text == op; }
        public override string ToString() { return Text; }
    }

    internal static class Rewriter
    {
        private static readonly string[] _setOptions = {
            "FMTONLY", "NO_BROWSETABLE", "IDENTITY_INSERT", "NOCOUNT", "XACT_ABORT", "ANSI_NULLS", "ANSI_PADDING",
            "ANSI_WARNINGS", "ANSI_NULL_DFLT_ON", "QUOTED_IDENTIFIER", "ROWCOUNT", "TEXTSIZE", "ARITHABORT",
            "CONCAT_NULL_YIELDS_NULL", "LANGUAGE", "DATEFORMAT", "DATEFIRST", "TRANSACTION", "LOCK_TIMEOUT",
            "DEADLOCK_PRIORITY", "IMPLICIT_TRANSACTIONS", "NUMERIC_ROUNDABORT", "CURSOR_CLOSE_ON_COMMIT", "STATISTICS" };

        public static List<Token> Tokenize(string sql)
        {
            List<Token> list = new List<Token>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(sql[i])) i++;
                    list.Add(new Token(TokenKind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < n && sql[i + 1] == '-')
                {
                    while (i < n && sql[i] != '\n') i++;
                    list.Add(new Token(TokenKind.Comment, sql.Substring(start, i - start)));
                }
                else if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? n : end + 2;
                    list.Add(new Token(TokenKind.Comment, sql.Substring(start, i - start)));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
                {
                    i = c == '\'' ? i + 1 : i + 2;
                    while (i < n)
                    {
                        if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') i += 2; else { i++; break; } }
                        else i++;
                    }
                    list.Add(new Token(TokenKind.Str, sql.Substring(start, i - start)));
                }
                else if (c == '[')
                {
                    i++;
                    while (i < n) { if (sql[i] == ']') { if (i + 1 < n && sql[i + 1] == ']') i += 2; else { i++; break; } } else i++; }
                    list.Add(new Token(TokenKind.Ident, sql.Substring(start, i - start)));
                }
                else if (c == '"')
                {
                    i++;
                    while (i < n && sql[i] != '"') i++;
                    i = Math.Min(n, i + 1);
                    list.Add(new Token(TokenKind.Ident, sql.Substring(start, i - start)));
                }
                else if (c == '@')
                {
                    bool isVar = i + 1 < n && sql[i + 1] == '@';
                    i += isVar ? 2 : 1;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$' || sql[i] == '@')) i++;
                    list.Add(new Token(isVar ? TokenKind.Var : TokenKind.Param, sql.Substring(start, i - start)));
                }
                else if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                {
                    i += 2;
                    while (i < n && Uri.IsHexDigit(sql[i])) i++;
                    // a binary constant: SQLite's blob literal
                    list.Add(new Token(TokenKind.Num, "X'" + sql.Substring(start + 2, i - start - 2) + "'"));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    list.Add(new Token(TokenKind.Num, sql.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$')) i++;
                    list.Add(new Token(TokenKind.Ident, sql.Substring(start, i - start)));
                }
                else
                {
                    string two = i + 1 < n ? sql.Substring(i, 2) : null;
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "||" || two == "!<" || two == "!>")
                        i += 2;
                    else i++;
                    list.Add(new Token(TokenKind.Op, sql.Substring(start, i - start)));
                }
            }
            return list;
        }

        public static string Join(List<Token> tokens)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Token t in tokens) sb.Append(t.Text);
            return sb.ToString();
        }

        /// <summary>Tokens without spaces and comments.</summary>
        public static List<Token> Code(List<Token> tokens)
        {
            List<Token> code = new List<Token>();
            foreach (Token t in tokens)
                if (t.Kind != TokenKind.Space && t.Kind != TokenKind.Comment) code.Add(t);
            return code;
        }

        /// <summary>
        /// Splits a batch at ';' and before SET &lt;option&gt; (SqlClient appends " SET FMTONLY OFF;" to a
        /// statement without a semicolon). Empty statements are dropped.
        /// </summary>
        public static List<List<Token>> Split(List<Token> tokens)
        {
            List<List<Token>> statements = new List<List<Token>>();
            List<Token> current = new List<Token>();
            int depth = 0;
            for (int i = 0; i < tokens.Count; i++)
            {
                Token t = tokens[i];
                if (t.IsOp("(")) depth++;
                else if (t.IsOp(")")) depth--;
                if (depth == 0 && t.IsOp(";")) { Flush(statements, ref current); continue; }
                if (depth == 0 && t.Is("SET") && HasCode(current) && IsSetOption(tokens, i + 1) && !IsUpdate(current))
                    Flush(statements, ref current);
                current.Add(t);
            }
            Flush(statements, ref current);
            return statements;
        }

        private static bool IsUpdate(List<Token> current)
        {
            List<Token> code = Code(current);
            return code.Count > 0 && code[0].Is("UPDATE");
        }

        private static bool IsSetOption(List<Token> tokens, int from)
        {
            for (int i = from; i < tokens.Count; i++)
            {
                if (tokens[i].Kind == TokenKind.Space || tokens[i].Kind == TokenKind.Comment) continue;
                foreach (string o in _setOptions) if (tokens[i].Is(o)) return true;
                return false;
            }
            return false;
        }

        private static bool HasCode(List<Token> tokens)
        {
            foreach (Token t in tokens) if (t.Kind != TokenKind.Space && t.Kind != TokenKind.Comment) return true;
            return false;
        }

        private static void Flush(List<List<Token>> statements, ref List<Token> current)
        {
            if (HasCode(current)) statements.Add(current);
            current = new List<Token>();
        }

        /// <summary>
        /// Rewrites one statement for SQLite. <paramref name="database"/> maps a name used as a
        /// database prefix to the SQLite schema name to use ("" = the current database, null = not a database).
        /// </summary>
        public static string Rewrite(List<Token> statement, ICollection<string> stringParams, Func<string, string> database)
        {
            List<Token> t = Code(statement);
            List<Token> o = new List<Token>();
            for (int i = 0; i < t.Count; i++)
            {
                Token tok = t[i];
                // db.dbo.table, db..table, db.table
                if (tok.Kind == TokenKind.Ident && i + 2 < t.Count && t[i + 1].IsOp(".") && (i == 0 || !t[i - 1].IsOp(".")))
                {
                    string schema = database(tok.Name);
                    if (schema != null)
                    {
                        int j = i + 2;
                        if (t[j].IsOp(".")) j++;                                        // db..table
                        else if (IsDbo(t[j]) && j + 1 < t.Count && t[j + 1].IsOp(".")) j += 2; // db.dbo.table
                        if (schema.Length > 0) { o.Add(new Token(TokenKind.Ident, "[" + schema + "]")); o.Add(new Token(TokenKind.Op, ".")); }
                        i = j - 1;
                        continue;
                    }
                }
                if (IsDbo(tok) && i + 1 < t.Count && t[i + 1].IsOp(".") && (i == 0 || !t[i - 1].IsOp(".")))
                {
                    i++;                                                                // dbo. / [dbo].
                    continue;
                }
                if (tok.Kind == TokenKind.Str && (tok.Text[0] == 'N' || tok.Text[0] == 'n'))
                {
                    o.Add(new Token(TokenKind.Str, tok.Text.Substring(1)));
                    continue;
                }
                if (tok.Kind == TokenKind.Var)
                {
                    string v = tok.Text.ToUpperInvariant();
                    if (v == "@@IDENTITY") { o.Add(new Token(TokenKind.Ident, "last_insert_rowid()")); continue; }
                    // @@ROWCOUNT becomes SQLite's changes(), which counts only the rows changed by
                    // the last INSERT, UPDATE or DELETE. After a SELECT it therefore does not give
                    // the rows returned, as SQL Server's @@ROWCOUNT does.
                    if (v == "@@ROWCOUNT") { o.Add(new Token(TokenKind.Ident, "changes()")); continue; }
                    // @@VERSION is a fixed string, and @@SPID is 51 on every connection, the same
                    // number the TDS layer puts in every packet header. SQL Server reports its
                    // real version and each session's own id.
                    if (v == "@@VERSION") { o.Add(new Token(TokenKind.Str, "'Microsoft SQL Server 2008 (stand-in on SQLite)'")); continue; }
                    if (v == "@@SPID") { o.Add(new Token(TokenKind.Num, "51")); continue; }
                }
                if (tok.Kind == TokenKind.Ident && i + 1 < t.Count && t[i + 1].IsOp("(") && tok.Text[0] != '[')
                {
                    string f = tok.Text.ToUpperInvariant();
                    bool empty = i + 2 < t.Count && t[i + 2].IsOp(")");
                    // The date functions turn into SQLite strftime calls, so they yield text with
                    // milliseconds, in local time or UTC, rather than SQL Server's datetime value.
                    if ((f == "GETDATE" || f == "CURRENT_TIMESTAMP" || f == "SYSDATETIME") && empty)
                    { o.Add(new Token(TokenKind.Ident, "strftime('%Y-%m-%d %H:%M:%f','now','localtime')")); i += 2; continue; }
                    if (f == "GETUTCDATE" && empty)
                    { o.Add(new Token(TokenKind.Ident, "strftime('%Y-%m-%d %H:%M:%f','now')")); i += 2; continue; }
                    if (f == "SCOPE_IDENTITY" && empty)
                    { o.Add(new Token(TokenKind.Ident, "last_insert_rowid()")); i += 2; continue; }
                    // NEWID yields lower-case hex text in 8-4-4-4-12 groups built from random
                    // bytes, a string rather than SQL Server's uniqueidentifier value.
                    if (f == "NEWID" && empty)
                    { o.Add(new Token(TokenKind.Ident, "lower(hex(randomblob(4))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(6)))")); i += 2; continue; }
                    if (f == "ISNULL") { o.Add(new Token(TokenKind.Ident, "IFNULL")); continue; }
                    // LEN maps to SQLite LENGTH, which counts trailing spaces that SQL Server's
                    // LEN leaves out.
                    if (f == "LEN") { o.Add(new Token(TokenKind.Ident, "LENGTH")); continue; }
                }
                // table hints: WITH (NOLOCK)
                if (tok.Is("WITH") && i > 0 && t[i - 1].Kind == TokenKind.Ident && i + 2 < t.Count && t[i + 1].IsOp("(")
                    && (t[i + 2].Is("NOLOCK") || t[i + 2].Is("READUNCOMMITTED") || t[i + 2].Is("ROWLOCK") || t[i + 2].Is("UPDLOCK") || t[i + 2].Is("HOLDLOCK")))
                {
                    while (i < t.Count && !t[i].IsOp(")")) i++;
                    continue;
                }
                // '+' turns into '||' only when a neighbouring token is a string literal or a
                // parameter listed in stringParams. Between two string columns or expressions it
                // stays '+', which SQLite treats as numeric addition where SQL Server would
                // concatenate.
                if (tok.IsOp("+") && (IsString(t, i - 1, stringParams) || IsString(t, i + 1, stringParams)))
                {
                    o.Add(new Token(TokenKind.Op, "||"));
                    continue;
                }
                o.Add(tok);
            }
            MoveTop(o);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < o.Count; i++)
            {
                if (i > 0 && NeedsSpace(o[i - 1], o[i])) sb.Append(' ');
                sb.Append(o[i].Text);
            }
            return sb.ToString();
        }

        private static bool IsDbo(Token t) { return t.Kind == TokenKind.Ident && string.Equals(t.Name, "dbo", StringComparison.OrdinalIgnoreCase); }

        private static bool IsString(List<Token> t, int i, ICollection<string> stringParams)
        {
            if (i < 0 || i >= t.Count) return false;
            if (t[i].Kind == TokenKind.Str) return true;
            if (t[i].Kind == TokenKind.Param)
                foreach (string p in stringParams) if (string.Equals(p, t[i].Text, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }

        private static bool NeedsSpace(Token a, Token b)
        {
            if (a.IsOp(".") || b.IsOp(".") || b.IsOp(",") || b.IsOp(")") || a.IsOp("(")) return false;
            if (b.IsOp("(") && a.Kind == TokenKind.Ident && a.Text[0] != '[') return false;
            return true;
        }

        /// <summary>SELECT [DISTINCT] TOP (n) ... becomes SELECT [DISTINCT] ... LIMIT n at the end of that SELECT.</summary>
        private static void MoveTop(List<Token> o)
        {
            for (int i = 0; i < o.Count; i++)
            {
                if (!o[i].Is("TOP") || i == 0) continue;
                int sel = o[i - 1].Is("DISTINCT") || o[i - 1].Is("ALL") ? i - 2 : i - 1;
                if (sel < 0 || !o[sel].Is("SELECT")) continue;
                int cnt = i + 1;
                bool paren = cnt < o.Count && o[cnt].IsOp("(");
                string n = paren ? o[cnt + 1].Text : o[cnt].Text;
                int removeTo = paren ? cnt + 2 : cnt;
                // TOP n PERCENT is not rewritten and reaches SQLite as written, unlike SQL Server,
                // which returns that share of the rows.
                if (removeTo < o.Count && o[removeTo].Is("PERCENT")) continue;
                o.RemoveRange(i, removeTo - i + 1);
                // end of this SELECT: the ')' closing the enclosing parenthesis, or the statement end
                int depth = 0, end = o.Count;
                for (int j = i; j < o.Count; j++)
                {
                    if (o[j].IsOp("(")) depth++;
                    else if (o[j].IsOp(")")) { if (depth == 0) { end = j; break; } depth--; }
                }
                o.Insert(end, new Token(TokenKind.Ident, "LIMIT " + n));
            }
        }
    }
}
