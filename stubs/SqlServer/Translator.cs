// Stands in for SQL Server's T-SQL compiler: turns the statements and expressions that ScriptDom parsed into
// PostgreSQL SQL. Only the constructs the project sends (LINQ to SQL's queries and SubmitChanges, the SQL strings in
// the code, db/ scripts and their stored procedures) are translated; anything else fails with a T-SQL error.
// Identifiers are folded to lower case (names are case-insensitive, as on SQL Server); schemas are dropped (dbo ->
// public); variables and parameters become Npgsql parameters (@name).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    sealed class Translator
    {
        /// <summary>Variables the SQL refers to (lower case, without the @).</summary>
        public readonly HashSet<string> Vars = new HashSet<string>();
        /// <summary>Identifiers as written, by their lower-case form (to report column names with their case).</summary>
        public readonly Dictionary<string, string> Case = new Dictionary<string, string>();
        /// <summary>Foreign keys of CREATE TABLE, added after the load (ALTER TABLE ... ADD ...).</summary>
        public readonly List<string> Deferred = new List<string>();
        /// <summary>table.column (lower case) of the columns declared TINYINT.</summary>
        public readonly List<string> Tiny = new List<string>();
        public Func<int> TranCount = () => 0;
        /// <summary>Runs a T-SQL scalar function call and names the variable holding its value (null: not a T-SQL function).</summary>
        public Func<FunctionCall, string> Udf;
        /// <summary>PostgreSQL type of a variable (lower case, without the @; null: not known).</summary>
        public Func<string, string> VarType = _ => null;
        /// <summary>PostgreSQL type of a table's column (the table as the SQL names it, the column in lower case; null: not known).</summary>
        public Func<string, string, string> ColType = (_, __) => null;

        static NotSupportedException No(TSqlFragment f) =>
            new NotSupportedException("The stand-in does not support " + f.GetType().Name + " (line " + f.StartLine + "): " + Text(f));
        public static string Text(TSqlFragment f)
        {
            if (f?.ScriptTokenStream == null || f.FirstTokenIndex < 0) return "";
            var sb = new StringBuilder();
            for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++) sb.Append(f.ScriptTokenStream[i].Text);
            var s = sb.ToString();
            return s.Length > 200 ? s.Substring(0, 200) + "..." : s;
        }

        // ---- names ----
        public string Id(Identifier id) => Id(id.Value);
        public string Id(string v)
        {
            var l = v.ToLowerInvariant();
            if (!Case.ContainsKey(l)) Case[l] = v;
            return "\"" + l.Replace("\"", "\"\"") + "\"";
        }
        public static string Lower(SchemaObjectName n) => n.BaseIdentifier.Value.ToLowerInvariant();
        public string Obj(SchemaObjectName n) => Id(n.BaseIdentifier);
        string Var(string name)
        {
            var l = name.TrimStart('@').ToLowerInvariant();
            Vars.Add(l);
            return "@" + l;
        }

        // ---- types ----
        /// <summary>CREATE TYPE name FROM type (alias types), by lower-case name.</summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<string, DataTypeReference> AliasTypes = new System.Collections.Concurrent.ConcurrentDictionary<string, DataTypeReference>();

        public static string PgType(DataTypeReference t)
        {
            if (t is SqlDataTypeReference s)
            {
                var ps = s.Parameters;
                string P(int i) => ps.Count > i ? ps[i].Value : null;
                bool max = ps.Count > 0 && ps[0] is MaxLiteral;
                switch (s.SqlDataTypeOption)
                {
                    case SqlDataTypeOption.Int: return "integer";
                    case SqlDataTypeOption.BigInt: return "bigint";
                    case SqlDataTypeOption.SmallInt: case SqlDataTypeOption.TinyInt: return "smallint";
                    case SqlDataTypeOption.Bit: return "boolean";
                    case SqlDataTypeOption.Decimal: case SqlDataTypeOption.Numeric:
                        return "numeric(" + (P(0) ?? "18") + "," + (P(1) ?? "0") + ")";
                    case SqlDataTypeOption.Money: return "numeric(19,4)";
                    case SqlDataTypeOption.SmallMoney: return "numeric(10,4)";
                    case SqlDataTypeOption.Float: return P(0) != null && int.Parse(P(0)) <= 24 ? "real" : "double precision";
                    case SqlDataTypeOption.Real: return "real";
                    case SqlDataTypeOption.DateTime: case SqlDataTypeOption.SmallDateTime: return "timestamp(3)";
                    case SqlDataTypeOption.DateTime2: return "timestamp";
                    case SqlDataTypeOption.DateTimeOffset: return "timestamptz";
                    case SqlDataTypeOption.Date: return "date";
                    case SqlDataTypeOption.Time: return "time";
                    case SqlDataTypeOption.Char: case SqlDataTypeOption.NChar: return "char(" + (P(0) ?? "1") + ")";
                    case SqlDataTypeOption.VarChar: case SqlDataTypeOption.NVarChar:
                        return max || P(0) == null ? "text" : "varchar(" + P(0) + ")";
                    case SqlDataTypeOption.Text: case SqlDataTypeOption.NText: case SqlDataTypeOption.Sql_Variant: return "text";
                    case SqlDataTypeOption.UniqueIdentifier: return "uuid";
                    case SqlDataTypeOption.Binary: case SqlDataTypeOption.VarBinary: case SqlDataTypeOption.Image:
                    case SqlDataTypeOption.Timestamp: case SqlDataTypeOption.Rowversion: return "bytea";
                }
            }
            if (t is XmlDataTypeReference) return "text";
            if (t is UserDataTypeReference u && u.Name.BaseIdentifier.Value.Equals("sysname", StringComparison.OrdinalIgnoreCase)) return "varchar(128)";
            if (t is UserDataTypeReference ua && AliasTypes.TryGetValue(Lower(ua.Name), out var alias)) return PgType(alias);
            throw No(t);
        }
        /// <summary>Type of a table column: strings compare case-insensitively, as under SQL Server's default collation
        /// (SQL_Latin1_General_CP1_CI_AS), through the ICU collation tsql_ci.</summary>
        public static string ColumnType(DataTypeReference t)
        {
            var pg = PgType(t);
            return pg == "text" || pg.StartsWith("varchar") || pg.StartsWith("char") ? pg + " COLLATE tsql_ci" : pg;
        }

        /// <summary>Types to which SQL Server converts an empty (or blank) text as 0, where PostgreSQL refuses it: bit, the
        /// integers, float, real and numeric (money is numeric here).</summary>
        public static bool ZeroForBlank(string pgType) => pgType is "boolean" or "integer" or "smallint" or "bigint" or "double precision" or "real"
            || pgType != null && pgType.StartsWith("numeric");

        /// <summary>A value given to a column (SET, INSERT ... VALUES): a blank text literal is '0' for a bit or number column.</summary>
        string Assigned(string table, Identifier column, ScalarExpression value) =>
            Strip(value) is StringLiteral s && s.Value.Trim().Length == 0 && ZeroForBlank(ColType(table, column.Value.ToLowerInvariant())) ? "'0'" : Expr(value);

        /// <summary>Type for CAST/CONVERT: strings without a length are unbounded.</summary>
        static string CastType(DataTypeReference t)
        {
            if (t is SqlDataTypeReference s && s.Parameters.Count == 0 &&
                (s.SqlDataTypeOption == SqlDataTypeOption.VarChar || s.SqlDataTypeOption == SqlDataTypeOption.NVarChar ||
                 s.SqlDataTypeOption == SqlDataTypeOption.Char || s.SqlDataTypeOption == SqlDataTypeOption.NChar)) return "text";
            if (t is SqlDataTypeReference d && d.SqlDataTypeOption == SqlDataTypeOption.Decimal && d.Parameters.Count == 0) return "numeric";
            return PgType(t);
        }

        // ---- scalar expressions ----
        public string Expr(ScalarExpression e)
        {
            switch (e)
            {
                case null: return "NULL";
                case ColumnReferenceExpression c:
                    {
                        if (c.ColumnType == Microsoft.SqlServer.TransactSql.ScriptDom.ColumnType.Wildcard) return c.MultiPartIdentifier == null ? "*" : Id(c.MultiPartIdentifier.Identifiers.Last()) + ".*";
                        var ids = c.MultiPartIdentifier.Identifiers;
                        if (ids.Count == 1 && ids[0].Value.StartsWith("@")) return Var(ids[0].Value);
                        return string.Join(".", ids.Skip(Math.Max(0, ids.Count - 2)).Select(Id));
                    }
                case IntegerLiteral i: return i.Value;
                case NumericLiteral n: return n.Value;
                case RealLiteral r: return r.Value;
                case MoneyLiteral m: return m.Value.TrimStart('$');
                case StringLiteral s: return "'" + s.Value.Replace("'", "''") + "'";
                case NullLiteral _: return "NULL";
                case DefaultLiteral _: return "DEFAULT";
                case IdentifierLiteral idl: return "'" + idl.Value.Replace("'", "''") + "'";
                case BinaryLiteral b: return "'\\x" + b.Value.Substring(2) + "'::bytea";
                case VariableReference v: return Var(v.Name);
                case GlobalVariableExpression g:
                    switch (g.Name.ToUpperInvariant())
                    {
                        case "@@IDENTITY": return "scope_identity()";
                        case "@@ROWCOUNT": return Var("__rowcount");
                        case "@@ERROR": return Var("__error");
                        case "@@FETCH_STATUS": return Var("__fetch_status");
                        // The count comes from TranCount when the statement is translated, not
                        // when it runs, so it can differ from the count SQL Server would report
                        // mid-batch. With no TranCount set it is always 0.
                        case "@@TRANCOUNT": return TranCount().ToString();
                        case "@@SPID": return "pg_backend_pid()";
                        // Both values are fixed text: @@VERSION does not report the real server
                        // build, and @@SERVERNAME is not the host's configured name as on SQL
                        // Server.
                        case "@@VERSION": return "'Microsoft SQL Server 2012 (stand-in on ' || version() || ')'";
                        case "@@SERVERNAME": return "'NORRIVO'";
                        // @@DATEFIRST is always 7, and @@LANGID and @@LANGUAGE always name
                        // us_english. SET DATEFIRST and SET LANGUAGE have no effect on these
                        // values here, unlike SQL Server.
                        case "@@DATEFIRST": return "7";
                        case "@@LANGID": return "0";
                        case "@@LANGUAGE": return "'us_english'";
                    }
                    // a variable or parameter whose own name begins with @@ (e.g. @@cdgimnasio): SQL Server takes it as one
                    if (VarType(g.Name.TrimStart('@').ToLowerInvariant()) != null) return Var(g.Name);
                    throw No(e);
                case ParenthesisExpression p: return "(" + Expr(p.Expression) + ")";
                case UnaryExpression u:
                    return (u.UnaryExpressionType == UnaryExpressionType.Negative ? "-" : u.UnaryExpressionType == UnaryExpressionType.BitwiseNot ? "~" : "+") + "(" + Expr(u.Expression) + ")";
                case BinaryExpression b:
                    {
                        string op = b.BinaryExpressionType switch
                        {
                            BinaryExpressionType.Add => "+", BinaryExpressionType.Subtract => "-", BinaryExpressionType.Multiply => "*",
                            BinaryExpressionType.Divide => "/", BinaryExpressionType.Modulo => "%", BinaryExpressionType.BitwiseAnd => "&",
                            BinaryExpressionType.BitwiseOr => "|", BinaryExpressionType.BitwiseXor => "#", _ => throw No(e)
                        };
                        return "(" + Expr(b.FirstExpression) + " " + op + " " + Expr(b.SecondExpression) + ")";
                    }
                case CastCall cc: return "CAST(" + Expr(cc.Parameter) + " AS " + CastType(cc.DataType) + ")";
                // TRY_CAST becomes a plain CAST, so a value that cannot convert raises an error.
                // SQL Server would return NULL instead.
                case TryCastCall tc: return "CAST(" + Expr(tc.Parameter) + " AS " + CastType(tc.DataType) + ")";
                case ConvertCall cv: return Convert(cv.DataType, cv.Parameter, cv.Style);
                // TRY_CONVERT goes through the same path as CONVERT, so a failed conversion raises
                // an error rather than giving NULL as on SQL Server.
                case TryConvertCall tv: return Convert(tv.DataType, tv.Parameter, tv.Style);
                case SearchedCaseExpression sc:
                    {
                        var r = Results(sc.WhenClauses.Select(w => w.ThenExpression).Append(sc.ElseExpression ?? new NullLiteral()));
                        return "CASE" + string.Concat(sc.WhenClauses.Select((w, i) => " WHEN " + Bool(w.WhenExpression) + " THEN " + r[i]))
                            + (sc.ElseExpression != null ? " ELSE " + r[r.Count - 1] : "") + " END";
                    }
                case SimpleCaseExpression ce:
                    {
                        var r = Results(ce.WhenClauses.Select(w => w.ThenExpression).Append(ce.ElseExpression ?? new NullLiteral()));
                        return "CASE " + Expr(ce.InputExpression) + string.Concat(ce.WhenClauses.Select((w, i) => " WHEN " + Expr(w.WhenExpression) + " THEN " + r[i]))
                            + (ce.ElseExpression != null ? " ELSE " + r[r.Count - 1] : "") + " END";
                    }
                case IIfCall ii: { var r = Results(new[] { ii.ThenExpression, ii.ElseExpression }); return "CASE WHEN " + Bool(ii.Predicate) + " THEN " + r[0] + " ELSE " + r[1] + " END"; }
                case CoalesceExpression co: return "COALESCE(" + string.Join(", ", Results(co.Expressions)) + ")";
                case NullIfExpression ni: return "NULLIF(" + Expr(ni.FirstExpression) + ", " + Expr(ni.SecondExpression) + ")";
                case ScalarSubquery sq: return "(" + Query(sq.QueryExpression) + ")";
                case LeftFunctionCall lf: return "left(" + string.Join(", ", lf.Parameters.Select(Expr)) + ")";
                case RightFunctionCall rf: return "right(" + string.Join(", ", rf.Parameters.Select(Expr)) + ")";
                case ParameterlessCall pc:
                    return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? "LOCALTIMESTAMP(3)" : "current_user";
                case FunctionCall f: return Function(f);
            }
            throw No(e);
        }

        /// <summary>Result expressions of ISNULL/COALESCE/CASE/IIF: where one of them is not a literal, integer literals go as
        /// untyped literals ('0'), so that PostgreSQL takes the type of the others (a BIT column with 0 or 1, as on SQL Server).
        /// Beside an integer variable the others go through tsql_int (BIT to INT), as COALESCE/CASE give INT there on SQL Server
        /// (LINQ to SQL sends `bitColumn ?? false` as COALESCE([t0].[bitColumn], @p0) with @p0 int and reads an INT).</summary>
        List<string> Results(IEnumerable<ScalarExpression> xs, bool isnull = false)
        {
            var l = xs.ToList();
            bool mixed = l.Any(x => !(Strip(x) is Literal) && !(x is UnaryExpression));
            bool toInt = !isnull && l.Any(x => Strip(x) is VariableReference v && VarType(v.Name.TrimStart('@').ToLowerInvariant()) is "integer" or "smallint" or "bigint");
            return l.Select(x => mixed && Strip(x) is IntegerLiteral il ? "'" + il.Value + "'"
                : toInt && !(Strip(x) is Literal || Strip(x) is VariableReference || x is UnaryExpression) ? "tsql_int(" + Expr(x) + ")" : Expr(x)).ToList();
        }
        static ScalarExpression Strip(ScalarExpression x) => x is ParenthesisExpression p ? Strip(p.Expression) : x;

        static readonly Dictionary<int, string> DateStyles = new Dictionary<int, string>
        {
            [101] = "MM/DD/YYYY", [103] = "DD/MM/YYYY", [104] = "DD.MM.YYYY", [105] = "DD-MM-YYYY", [110] = "MM-DD-YYYY",
            [111] = "YYYY/MM/DD", [112] = "YYYYMMDD", [108] = "HH24:MI:SS", [114] = "HH24:MI:SS:MS", [120] = "YYYY-MM-DD HH24:MI:SS",
            [121] = "YYYY-MM-DD HH24:MI:SS.MS", [126] = "YYYY-MM-DD\"T\"HH24:MI:SS.MS", [23] = "YYYY-MM-DD", [1] = "MM/DD/YY", [3] = "DD/MM/YY",
            [100] = "Mon DD YYYY HH12:MIAM", [106] = "DD Mon YYYY", [113] = "DD Mon YYYY HH24:MI:SS:MS", [0] = "Mon DD YYYY HH12:MIAM",
        };

        string Convert(DataTypeReference t, ScalarExpression x, ScalarExpression style)
        {
            string pg = CastType(t), v = Expr(x);
            if (style is IntegerLiteral il && DateStyles.TryGetValue(int.Parse(il.Value), out var fmt))
            {
                if (pg == "text" || pg.StartsWith("varchar") || pg.StartsWith("char"))
                    return "CAST(to_char(" + v + ", '" + fmt + "') AS " + pg + ")";
                if (pg.StartsWith("timestamp") || pg == "date")
                    return "CAST(to_timestamp(CAST(" + v + " AS text), '" + fmt + "') AS " + pg + ")";
            }
            return "CAST(" + v + " AS " + pg + ")";
        }

        /// <summary>A .NET format string of FORMAT() as a to_char pattern (dates: dd MM yyyy HH mm ss ...; numbers: N0, N2, #,##0.00, C).</summary>
        static string NetFormat(string f)
        {
            var n = System.Text.RegularExpressions.Regex.Match(f, @"^[NnCc](\d*)$");
            if (n.Success) { int d = n.Groups[1].Value.Length > 0 ? int.Parse(n.Groups[1].Value) : 2; return (char.ToUpper(f[0]) == 'C' ? "\"$\"" : "") + "FM999,999,999,999,990" + (d > 0 ? "." + new string('0', d) : ""); }
            if (f.IndexOfAny(new[] { '#', '0' }) >= 0 && f.Trim('#', '0', ',', '.').Length == 0) return "FM" + f.Replace('#', '9');
            var sb = new StringBuilder();
            for (int i = 0; i < f.Length;)
            {
                int j = i; while (j < f.Length && f[j] == f[i]) j++;
                int k = j - i; char c = f[i];
                sb.Append(c switch
                {
                    'y' => k >= 4 ? "YYYY" : "YY", 'M' => k >= 4 ? "FMMonth" : k == 3 ? "Mon" : k == 2 ? "MM" : "FMMM", 'd' => k >= 4 ? "FMDay" : k == 3 ? "Dy" : k == 2 ? "DD" : "FMDD",
                    'H' => k >= 2 ? "HH24" : "FMHH24", 'h' => k >= 2 ? "HH12" : "FMHH12", 'm' => k >= 2 ? "MI" : "FMMI", 's' => k >= 2 ? "SS" : "FMSS",
                    'f' => k >= 3 ? "MS" : "FF" + k, 't' => "AM", _ => char.IsLetter(c) ? "\"" + new string(c, k) + "\"" : new string(c, k)
                });
                i = j;
            }
            return sb.ToString();
        }

        static readonly HashSet<string> DateParts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "DATEADD", "DATEDIFF", "DATEPART", "DATENAME", "DATEDIFF_BIG", "DATETRUNC" };

        string Function(FunctionCall f)
        {
            string name = f.FunctionName.Value.ToUpperInvariant();
            var ps = f.Parameters;
            string A(int i) => Expr(ps[i]);
            string All() => string.Join(", ", ps.Select(Expr));
            string over = f.OverClause != null ? Over(f.OverClause) : "";
            string distinct = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
            if (f.CallTarget != null && !(f.CallTarget is MultiPartIdentifierCallTarget)) throw No(f);
            if (Udf != null && f.OverClause == null && Udf(f) is string udfVar) return Var(udfVar);
            switch (name)
            {
                case "ISNULL": return "COALESCE(" + string.Join(", ", Results(ps, true)) + ")";
                case "GETDATE": case "SYSDATETIME": case "CURRENT_TIMESTAMP": return "LOCALTIMESTAMP(3)";
                case "GETUTCDATE": case "SYSUTCDATETIME": return "CAST(now() AT TIME ZONE 'utc' AS timestamp(3))";
                case "SYSDATETIMEOFFSET": return "now()";
                case "COUNT": return "CAST(count(" + distinct + All() + ")" + over + " AS integer)";
                case "COUNT_BIG": return "count(" + distinct + All() + ")" + over;
                case "SUM": return "tsql_sum(" + distinct + All() + ")" + over;
                case "NEWID": return "gen_random_uuid()";
                case "LOG": return ps.Count == 1 ? "ln(" + A(0) + ")" : "log(" + A(1) + ", " + A(0) + ")";
                case "LOG10": return "log(" + A(0) + ")";
                case "CHAR": case "NCHAR": return "chr(" + A(0) + ")";
                case "UNICODE": return "ascii(" + A(0) + ")";
                case "SPACE": return "repeat(' ', " + A(0) + ")";
                case "REPLICATE": return "repeat(" + All() + ")";
                case "ROUND":
                    if (ps.Count == 3 && !(ps[2] is IntegerLiteral z && z.Value == "0")) return "trunc(CAST(" + A(0) + " AS numeric), " + A(1) + ")";
                    return "round(CAST(" + A(0) + " AS numeric), " + A(1) + ")";
                case "DB_NAME": return "current_database()";
                case "SUSER_SNAME": case "SUSER_NAME": case "USER_NAME": case "SYSTEM_USER": return "current_user";
                case "DATEFROMPARTS": return "make_date(" + All() + ")";
                case "ERROR_MESSAGE": return Var("__error_message");
                case "ERROR_NUMBER": return Var("__error_number");
                // ERROR_SEVERITY, ERROR_STATE, ERROR_LINE and ERROR_PROCEDURE give fixed values
                // (16, 1, 0, NULL) whatever error was caught. SQL Server reports the actual
                // error's severity, state, line and procedure.
                case "ERROR_SEVERITY": return "16";
                case "ERROR_STATE": return "1";
                case "ERROR_LINE": return "0";
                case "ERROR_PROCEDURE": return "NULL";
                // Only 1 or 0 comes out, taken when the statement is translated. SQL Server also
                // gives -1 for a transaction that cannot be committed.
                case "XACT_STATE": return TranCount() > 0 ? "1" : "0";
                case "STRING_AGG": return "string_agg(" + A(0) + ", " + A(1) + ")";
                case "SQUARE": return "power(" + A(0) + ", 2)";
                case "FORMAT" when ps.Count >= 2 && ps[1] is StringLiteral fmt: return "to_char(" + A(0) + ", '" + NetFormat(fmt.Value).Replace("'", "''") + "')";
                case "CONCAT": case "CONCAT_WS": return name.ToLowerInvariant() + "(" + string.Join(", ", ps.Select(p => "CAST(" + Expr(p) + " AS text)")) + ")";
                case "ATN2": return "atan2(" + All() + ")";
                case "REPLACE": case "CHARINDEX": case "PATINDEX": case "STUFF":
                    // substring searches: PostgreSQL does them only under a deterministic collation
                    return name.ToLowerInvariant() + "(" + string.Join(", ", ps.Select((p, i) =>
                        (name == "STUFF" ? i == 0 || i == 3 : name == "REPLACE" || i < 2) ? "(" + Expr(p) + ") COLLATE \"default\"" : Expr(p))) + ")";
            }
            string part = ps.Count > 0 ? (ps[0] as ColumnReferenceExpression)?.MultiPartIdentifier.Identifiers[0].Value ?? (ps[0] as IdentifierLiteral)?.Value : null;
            if (DateParts.Contains(name) && part != null)
                return name.ToLowerInvariant() + "('" + part.ToLowerInvariant() + "'"
                    + string.Concat(ps.Skip(1).Select(p => ", " + Expr(p))) + ")";
            return f.FunctionName.Value.ToLowerInvariant() + "(" + distinct + All() + ")" + over;
        }

        string Over(OverClause o)
        {
            var parts = new List<string>();
            if (o.Partitions.Count > 0) parts.Add("PARTITION BY " + string.Join(", ", o.Partitions.Select(Expr)));
            if (o.OrderByClause != null) parts.Add(OrderBy(o.OrderByClause).Trim());
            if (o.WindowFrameClause != null)
            {
                string B(WindowDelimiter d) => d.WindowDelimiterType switch
                {
                    WindowDelimiterType.CurrentRow => "CURRENT ROW", WindowDelimiterType.UnboundedPreceding => "UNBOUNDED PRECEDING",
                    WindowDelimiterType.UnboundedFollowing => "UNBOUNDED FOLLOWING", WindowDelimiterType.ValuePreceding => Expr(d.OffsetValue) + " PRECEDING",
                    _ => Expr(d.OffsetValue) + " FOLLOWING"
                };
                var wf = o.WindowFrameClause;
                parts.Add((wf.WindowFrameType == WindowFrameType.Rows ? "ROWS " : "RANGE ")
                    + (wf.Bottom != null ? "BETWEEN " + B(wf.Top) + " AND " + B(wf.Bottom) : B(wf.Top)));
            }
            return " OVER (" + string.Join(" ", parts) + ")";
        }

        // ---- predicates ----
        public string Bool(BooleanExpression b)
        {
            switch (b)
            {
                case BooleanComparisonExpression c:
                    {
                        string op = c.ComparisonType switch
                        {
                            BooleanComparisonType.Equals => "=", BooleanComparisonType.GreaterThan => ">", BooleanComparisonType.LessThan => "<",
                            BooleanComparisonType.GreaterThanOrEqualTo => ">=", BooleanComparisonType.LessThanOrEqualTo => "<=",
                            BooleanComparisonType.NotEqualToBrackets => "<>", BooleanComparisonType.NotEqualToExclamation => "<>",
                            BooleanComparisonType.NotLessThan => ">=", BooleanComparisonType.NotGreaterThan => "<=", _ => throw No(b)
                        };
                        return Expr(c.FirstExpression) + " " + op + " " + Expr(c.SecondExpression);
                    }
                case BooleanBinaryExpression bb:
                    return Bool(bb.FirstExpression) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(bb.SecondExpression);
                case BooleanNotExpression n: return "NOT (" + Bool(n.Expression) + ")";
                case BooleanParenthesisExpression p: return "(" + Bool(p.Expression) + ")";
                case BooleanIsNullExpression i:
                    // a string variable goes as an untyped parameter: give it a type where nothing around it does
                    return (Strip(i.Expression) is VariableReference ? "CAST(" + Expr(i.Expression) + " AS text)" : Expr(i.Expression)) + (i.IsNot ? " IS NOT NULL" : " IS NULL");
                case InPredicate ip:
                    return Expr(ip.Expression) + (ip.NotDefined ? " NOT IN (" : " IN (")
                        + (ip.Subquery != null ? Query(ip.Subquery.QueryExpression) : string.Join(", ", ip.Values.Select(Expr))) + ")";
                case LikePredicate l:
                    // The pattern is passed unchanged. T-SQL's bracket classes such as [a-c] or
                    // [^x] are matched literally by PostgreSQL's ILIKE, not as character sets.
                    return "CAST(" + Expr(l.FirstExpression) + " AS text) COLLATE \"default\"" + (l.NotDefined ? " NOT ILIKE " : " ILIKE ") + Expr(l.SecondExpression)
                        + (l.EscapeExpression != null ? " ESCAPE " + Expr(l.EscapeExpression) : "");
                case BooleanTernaryExpression t:
                    return Expr(t.FirstExpression) + (t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ")
                        + Expr(t.SecondExpression) + " AND " + Expr(t.ThirdExpression);
                case ExistsPredicate ex: return "EXISTS (" + Query(ex.Subquery.QueryExpression) + ")";
            }
            throw No(b);
        }

        // ---- queries ----
        /// <summary>Column names of the outermost query (null where a * leaves them to PostgreSQL).</summary>
        public List<string> Names;

        public string Select(SelectStatement s)
        {
            var sb = new StringBuilder();
            if (s.WithCtesAndXmlNamespaces != null) sb.Append(With(s.WithCtesAndXmlNamespaces));
            var spec = First(s.QueryExpression);
            if (spec != null)
            {
                Names = new List<string>();
                foreach (var el in spec.SelectElements)
                {
                    if (el is SelectScalarExpression se)
                        Names.Add(se.ColumnName != null ? se.ColumnName.Value : se.Expression is ColumnReferenceExpression cr && cr.MultiPartIdentifier != null ? cr.MultiPartIdentifier.Identifiers.Last().Value : "");
                    else { Names = null; break; }
                }
            }
            sb.Append(Query(s.QueryExpression));
            if (s.Into != null)
            {
                var name = s.Into.BaseIdentifier.Value;
                return (name.StartsWith("#") ? "CREATE TEMP TABLE " : "CREATE TABLE ") + Obj(s.Into) + " AS " + sb;
            }
            // OPTION (...) query hints are ignored here, where SQL Server would apply them.
            if (s.OptimizerHints.Count > 0) { }
            return sb.ToString();
        }

        static QuerySpecification First(QueryExpression q) => q switch
        {
            QuerySpecification qs => qs, BinaryQueryExpression b => First(b.FirstQueryExpression),
            QueryParenthesisExpression p => First(p.QueryExpression), _ => null
        };

        string With(WithCtesAndXmlNamespaces w) =>
            "WITH RECURSIVE " + string.Join(", ", w.CommonTableExpressions.Select(c =>
                Id(c.ExpressionName) + (c.Columns.Count > 0 ? "(" + string.Join(", ", c.Columns.Select(Id)) + ")" : "") + " AS (" + Query(c.QueryExpression) + ")")) + " ";

        public string Query(QueryExpression q)
        {
            string tail = (q.OrderByClause != null ? OrderBy(q.OrderByClause) : "") + Offset(q.OffsetClause);
            switch (q)
            {
                case QuerySpecification qx when qx.ForClause is XmlForClause xf && xf.Options.Count > 0 && xf.Options[0].OptionKind == XmlForClauseOptions.Path
                                                && (xf.Options[0].Value == null || xf.Options[0].Value.Value == "") && qx.SelectElements.Count == 1
                                                && qx.SelectElements[0] is SelectScalarExpression xe && (xe.ColumnName == null):
                    {
                        // SELECT ',' + x FROM ... FOR XML PATH(''): the values strung together
                        var sb = new StringBuilder("SELECT string_agg(CAST(" + Expr(xe.Expression) + " AS text), ''" + (q.OrderByClause != null ? OrderBy(q.OrderByClause) : "") + ")");
                        if (qx.FromClause != null) sb.Append(" FROM ").Append(From(qx.FromClause.TableReferences));
                        if (qx.WhereClause != null) sb.Append(" WHERE ").Append(Bool(qx.WhereClause.SearchCondition));
                        if (qx.GroupByClause != null || qx.HavingClause != null || qx.TopRowFilter != null) throw No(qx);
                        return sb.ToString();
                    }
                case QuerySpecification qs:
                    {
                        if (qs.ForClause != null) throw No(qs.ForClause);
                        var sb = new StringBuilder("SELECT ");
                        if (qs.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
                        sb.Append(string.Join(", ", qs.SelectElements.Select(SelectElement)));
                        if (qs.FromClause != null) sb.Append(" FROM ").Append(From(qs.FromClause.TableReferences));
                        if (qs.WhereClause != null) sb.Append(" WHERE ").Append(Bool(qs.WhereClause.SearchCondition));
                        if (qs.GroupByClause != null) sb.Append(" GROUP BY ").Append(string.Join(", ", qs.GroupByClause.GroupingSpecifications.Select(g =>
                            g is ExpressionGroupingSpecification eg ? Expr(eg.Expression) : throw No(g))));
                        if (qs.HavingClause != null) sb.Append(" HAVING ").Append(Bool(qs.HavingClause.SearchCondition));
                        sb.Append(tail);
                        if (qs.TopRowFilter != null && !(qs.TopRowFilter.Percent && Strip(qs.TopRowFilter.Expression) is IntegerLiteral hp && hp.Value == "100"))
                        {
                            // TOP ... PERCENT and TOP ... WITH TIES are refused, except TOP 100
                            // PERCENT, which is dropped as it limits nothing.
                            if (qs.TopRowFilter.Percent || qs.TopRowFilter.WithTies) throw No(qs.TopRowFilter);
                            sb.Append(" LIMIT ").Append(Expr(qs.TopRowFilter.Expression));
                        }
                        return sb.ToString();
                    }
                case BinaryQueryExpression b:
                    {
                        string op = b.BinaryQueryExpressionType switch
                        {
                            BinaryQueryExpressionType.Union => "UNION", BinaryQueryExpressionType.Except => "EXCEPT", _ => "INTERSECT"
                        } + (b.All ? " ALL " : " ");
                        return "(" + Query(b.FirstQueryExpression) + ") " + op + "(" + Query(b.SecondQueryExpression) + ")" + tail;
                    }
                case QueryParenthesisExpression p: return "(" + Query(p.QueryExpression) + ")" + tail;
            }
            throw No(q);
        }

        string OrderBy(OrderByClause o) => " ORDER BY " + string.Join(", ", o.OrderByElements.Select(e =>
            Expr(e.Expression) + (e.SortOrder == SortOrder.Descending ? " DESC NULLS LAST" : " ASC NULLS FIRST")));

        string Offset(OffsetClause o) => o == null ? "" :
            " OFFSET " + Expr(o.OffsetExpression) + " ROWS" + (o.FetchExpression != null ? " FETCH NEXT " + Expr(o.FetchExpression) + " ROWS ONLY" : "");

        string SelectElement(SelectElement e)
        {
            switch (e)
            {
                case SelectStarExpression s: return s.Qualifier == null ? "*" : Id(s.Qualifier.Identifiers.Last()) + ".*";
                case SelectScalarExpression se: return Expr(se.Expression) + (se.ColumnName != null ? " AS " + Id(se.ColumnName.Value) : "");
                case SelectSetVariable sv:
                    {
                        var v = sv.Variable.Name.TrimStart('@').ToLowerInvariant();
                        string x = Expr(sv.Expression);
                        if (sv.AssignmentKind == AssignmentKind.AddEquals) x = Var(v) + " + " + x;
                        else if (sv.AssignmentKind != AssignmentKind.Equals) throw No(e);
                        return x + " AS \"" + v + "\"";
                    }
            }
            throw No(e);
        }

        public string From(IList<TableReference> refs) => string.Join(", ", refs.Select(Table));

        string Alias(TableReferenceWithAlias t) => t.Alias != null ? " AS " + Id(t.Alias) : "";

        public string Table(TableReference t)
        {
            switch (t)
            {
                case NamedTableReference n: return Obj(n.SchemaObject) + Alias(n);
                case VariableTableReference v: return Id(v.Variable.Name) + Alias(v);
                case QueryDerivedTable d:
                    return "(" + Query(d.QueryExpression) + ")" + (d.Alias != null ? " AS " + Id(d.Alias) : " AS \"_t\"")
                        + (d.Columns.Count > 0 ? "(" + string.Join(", ", d.Columns.Select(Id)) + ")" : "");
                case QualifiedJoin j:
                    {
                        string kind = j.QualifiedJoinType switch
                        {
                            QualifiedJoinType.Inner => " JOIN ", QualifiedJoinType.LeftOuter => " LEFT JOIN ",
                            QualifiedJoinType.RightOuter => " RIGHT JOIN ", _ => " FULL JOIN "
                        };
                        return Table(j.FirstTableReference) + kind + Table(j.SecondTableReference) + " ON " + Bool(j.SearchCondition);
                    }
                case UnqualifiedJoin u:
                    switch (u.UnqualifiedJoinType)
                    {
                        case UnqualifiedJoinType.CrossJoin: return Table(u.FirstTableReference) + " CROSS JOIN " + Table(u.SecondTableReference);
                        case UnqualifiedJoinType.CrossApply: return Table(u.FirstTableReference) + " CROSS JOIN LATERAL " + Table(u.SecondTableReference);
                        case UnqualifiedJoinType.OuterApply: return Table(u.FirstTableReference) + " LEFT JOIN LATERAL " + Table(u.SecondTableReference) + " ON true";
                    }
                    break;
                case JoinParenthesisTableReference p: return "(" + Table(p.Join) + ")";
                case GlobalFunctionTableReference g when g.Name.Value.Equals("STRING_SPLIT", StringComparison.OrdinalIgnoreCase):
                    return "(SELECT unnest(string_to_array(CAST(" + Expr(g.Parameters[0]) + " AS text), CAST(" + Expr(g.Parameters[1]) + " AS text))) AS \"value\") AS "
                        + (g.Alias != null ? Id(g.Alias) : "\"string_split\"");
            }
            throw No(t);
        }

        // ---- data changes ----
        public string Output(OutputClause o) => o == null ? "" : " RETURNING " + string.Join(", ", o.SelectColumns.Select(c =>
        {
            if (c is SelectScalarExpression se && se.Expression is ColumnReferenceExpression cr)
            {
                var id = cr.MultiPartIdentifier.Identifiers.Last();
                if (Names != null) Names.Add(se.ColumnName?.Value ?? id.Value);
                return Id(id) + (se.ColumnName != null ? " AS " + Id(se.ColumnName.Value) : "");
            }
            throw No(c);
        }));

        public string Insert(InsertStatement s, Func<ExecuteInsertSource, string> execSource = null) =>
            (s.WithCtesAndXmlNamespaces != null ? With(s.WithCtesAndXmlNamespaces) : "") + InsertBody(s, execSource);

        string InsertBody(InsertStatement s, Func<ExecuteInsertSource, string> execSource)
        {
            var i = s.InsertSpecification;
            var sb = new StringBuilder("INSERT INTO ").Append(Target(i.Target));
            if (i.Columns.Count > 0) sb.Append(" (").Append(string.Join(", ", i.Columns.Select(c => Id(c.MultiPartIdentifier.Identifiers.Last())))).Append(")");
            switch (i.InsertSource)
            {
                case ValuesInsertSource v when v.IsDefaultValues: sb.Append(" DEFAULT VALUES"); break;
                case ValuesInsertSource v:
                    string target = Target(i.Target);
                    sb.Append(" VALUES ").Append(string.Join(", ", v.RowValues.Select(r => "(" + string.Join(", ", r.ColumnValues.Select((x, k) =>
                        k < i.Columns.Count ? Assigned(target, i.Columns[k].MultiPartIdentifier.Identifiers.Last(), x) : Expr(x))) + ")"))); break;
                case SelectInsertSource q: sb.Append(" ").Append(Query(q.Select)); break;
                case ExecuteInsertSource x when execSource != null: sb.Append(" ").Append(execSource(x)); break;
                default: throw No(i.InsertSource);
            }
            if (i.OutputClause != null) { Names = new List<string>(); sb.Append(Output(i.OutputClause)); }
            return sb.ToString();
        }

        string Target(TableReference t) => t switch
        {
            NamedTableReference n => Obj(n.SchemaObject),
            VariableTableReference v => Id(v.Variable.Name),
            _ => throw No(t)
        };

        /// <summary>The table an UPDATE/DELETE target names, looking through an alias of its FROM clause.</summary>
        string RealTarget(TableReference target, FromClause from, out string alias)
        {
            alias = null;
            if (from == null || !(target is NamedTableReference n) || n.SchemaObject.SchemaIdentifier != null) return Target(target);
            string name = Lower(n.SchemaObject);
            foreach (var r in Flatten(from.TableReferences))
                if (r.Alias != null && r.Alias.Value.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    alias = r.Alias.Value;
                    return r is NamedTableReference rn ? Obj(rn.SchemaObject) : Id(((VariableTableReference)r).Variable.Name);
                }
                else if (r.Alias == null && r is NamedTableReference rn2 && Lower(rn2.SchemaObject) == name) { alias = rn2.SchemaObject.BaseIdentifier.Value; return Obj(rn2.SchemaObject); }
            return Target(target);
        }

        static IEnumerable<TableReferenceWithAlias> Flatten(IEnumerable<TableReference> refs)
        {
            foreach (var r in refs)
                switch (r)
                {
                    case JoinTableReference j: foreach (var x in Flatten(new[] { j.FirstTableReference, j.SecondTableReference })) yield return x; break;
                    case JoinParenthesisTableReference p: foreach (var x in Flatten(new[] { p.Join })) yield return x; break;
                    case NamedTableReference n: yield return n; break;
                    case VariableTableReference v: yield return v; break;
                }
        }

        /// <summary>UPDATE/DELETE ... FROM where the target is one table of a FROM of inner joins: PostgreSQL's own form
        /// (UPDATE t AS a SET ... FROM the other tables WHERE the join conditions). Null where the FROM has outer joins.</summary>
        string JoinForm(FromClause from, string alias, out string rest, out string conds)
        {
            rest = conds = null;
            var tables = new List<TableReference>(); var on = new List<BooleanExpression>();
            bool Walk(TableReference r)
            {
                switch (r)
                {
                    case QualifiedJoin j when j.QualifiedJoinType == QualifiedJoinType.Inner:
                        if (!Walk(j.FirstTableReference) || !Walk(j.SecondTableReference)) return false; on.Add(j.SearchCondition); return true;
                    case UnqualifiedJoin u when u.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
                        return Walk(u.FirstTableReference) && Walk(u.SecondTableReference);
                    case JoinParenthesisTableReference p: return Walk(p.Join);
                    case NamedTableReference _: case VariableTableReference _: case QueryDerivedTable _: tables.Add(r); return true;
                }
                return false;
            }
            foreach (var r in from.TableReferences) if (!Walk(r)) return null;
            var target = tables.OfType<TableReferenceWithAlias>().FirstOrDefault(t =>
                (t.Alias?.Value ?? (t as NamedTableReference)?.SchemaObject.BaseIdentifier.Value ?? "").Equals(alias, StringComparison.OrdinalIgnoreCase));
            if (target == null || target is QueryDerivedTable) return null;
            tables.Remove(target);
            rest = tables.Count > 0 ? string.Join(", ", tables.Select(Table)) : null;
            conds = on.Count > 0 ? string.Join(" AND ", on.Select(b => "(" + Bool(b) + ")")) : null;
            return Table(target);
        }

        public string Update(UpdateStatement s) => (s.WithCtesAndXmlNamespaces != null ? With(s.WithCtesAndXmlNamespaces) : "") + UpdateBody(s);

        string UpdateBody(UpdateStatement s)
        {
            var u = s.UpdateSpecification;
            // UPDATE TOP (n) is refused here, where SQL Server accepts it. DELETE TOP (n) is
            // refused the same way.
            if (u.TopRowFilter != null) throw No(u.TopRowFilter);
            string table = RealTarget(u.Target, u.FromClause, out var alias);
            var sets = string.Join(", ", u.SetClauses.Select(c =>
            {
                if (c is AssignmentSetClause a && a.Column != null && a.Variable == null)
                {
                    string col = Id(a.Column.MultiPartIdentifier.Identifiers.Last()), v = Assigned(table, a.Column.MultiPartIdentifier.Identifiers.Last(), a.NewValue);
                    if (a.AssignmentKind == AssignmentKind.AddEquals) v = col + " + " + v;
                    else if (a.AssignmentKind == AssignmentKind.SubtractEquals) v = col + " - " + v;
                    else if (a.AssignmentKind != AssignmentKind.Equals) throw No(c);
                    return col + " = " + v;
                }
                throw No(c);
            }));
            string where = u.WhereClause != null ? Bool(u.WhereClause.SearchCondition) : null;
            if (u.FromClause == null)
                return "UPDATE " + table + " SET " + sets + (where != null ? " WHERE " + where : "") + Output(u.OutputClause);
            var jt = JoinForm(u.FromClause, alias, out var rest, out var conds);
            if (jt != null)
            {
                var w = string.Join(" AND ", new[] { conds, where != null ? "(" + where + ")" : null }.Where(x => x != null));
                return "UPDATE " + jt + " SET " + sets + (rest != null ? " FROM " + rest : "") + (w.Length > 0 ? " WHERE " + w : "");
            }
            return "UPDATE " + table + " AS \"__u\" SET " + sets + " FROM " + From(u.FromClause.TableReferences)
                + " WHERE \"__u\".ctid = " + Id(alias) + ".ctid" + (where != null ? " AND (" + where + ")" : "");
        }

        public string Delete(DeleteStatement s) => (s.WithCtesAndXmlNamespaces != null ? With(s.WithCtesAndXmlNamespaces) : "") + DeleteBody(s);

        string DeleteBody(DeleteStatement s)
        {
            var d = s.DeleteSpecification;
            if (d.TopRowFilter != null) throw No(d.TopRowFilter);
            string table = RealTarget(d.Target, d.FromClause, out var alias);
            string where = d.WhereClause != null ? Bool(d.WhereClause.SearchCondition) : null;
            if (d.FromClause == null)
                return "DELETE FROM " + table + (where != null ? " WHERE " + where : "") + Output(d.OutputClause);
            var jt = JoinForm(d.FromClause, alias, out var rest, out var conds);
            if (jt != null)
            {
                var w = string.Join(" AND ", new[] { conds, where != null ? "(" + where + ")" : null }.Where(x => x != null));
                return "DELETE FROM " + jt + (rest != null ? " USING " + rest : "") + (w.Length > 0 ? " WHERE " + w : "");
            }
            return "DELETE FROM " + table + " AS \"__u\" USING " + From(d.FromClause.TableReferences)
                + " WHERE \"__u\".ctid = " + Id(alias) + ".ctid" + (where != null ? " AND (" + where + ")" : "");
        }

        // ---- definitions ----
        public string CreateTable(SchemaObjectName name, TableDefinition def, bool temp, out List<string> identityCols)
        {
            identityCols = new List<string>();
            string table = Obj(name);
            var items = new List<string>();
            foreach (var c in def.ColumnDefinitions) items.Add(Column(c, table, identityCols));
            foreach (var tc in def.TableConstraints) { var x = Constraint(tc, table, null); if (x != null) items.Add(x); }
            return (temp ? "CREATE TEMP TABLE " : "CREATE TABLE ") + table + " (" + string.Join(", ", items) + ")";
        }

        public string Column(ColumnDefinition c, string table, List<string> identityCols)
        {
            string col = Id(c.ColumnIdentifier);
            // Computed columns (AS expression) are refused, where SQL Server accepts them in
            // CREATE TABLE.
            if (c.ComputedColumnExpression != null) throw No(c);
            var sb = new StringBuilder(col + " " + ColumnType(c.DataType));
            if (c.DataType is SqlDataTypeReference st && st.SqlDataTypeOption == SqlDataTypeOption.TinyInt)
                Tiny.Add(table.Trim('"') + "." + c.ColumnIdentifier.Value.ToLowerInvariant());
            if (c.IdentityOptions != null)
            {
                sb.Append(" GENERATED BY DEFAULT AS IDENTITY");
                if (c.IdentityOptions.IdentitySeed != null)
                    sb.Append(" (START WITH ").Append(Expr(c.IdentityOptions.IdentitySeed)).Append(" INCREMENT BY ").Append(Expr(c.IdentityOptions.IdentityIncrement ?? new IntegerLiteral { Value = "1" })).Append(")");
                identityCols.Add(c.ColumnIdentifier.Value.ToLowerInvariant());
            }
            if (c.DefaultConstraint != null) sb.Append(" DEFAULT ").Append(Expr(c.DefaultConstraint.Expression));
            foreach (var k in c.Constraints)
            {
                switch (k)
                {
                    case NullableConstraintDefinition n: sb.Append(n.Nullable ? " NULL" : " NOT NULL"); break;
                    case UniqueConstraintDefinition u: sb.Append(u.IsPrimaryKey ? " PRIMARY KEY" : " UNIQUE"); break;
                    case DefaultConstraintDefinition d: sb.Append(" DEFAULT ").Append(Expr(d.Expression)); break;
                    case CheckConstraintDefinition ck: sb.Append(" CHECK (").Append(Bool(ck.CheckCondition)).Append(")"); break;
                    case ForeignKeyConstraintDefinition fk:
                        Deferred.Add("ALTER TABLE " + table + " ADD FOREIGN KEY (" + col + ") " + References(fk)); break;
                    default: throw No(k);
                }
            }
            return sb.ToString();
        }

        string References(ForeignKeyConstraintDefinition fk)
        {
            string Act(DeleteUpdateAction a) => a switch
            {
                DeleteUpdateAction.Cascade => "CASCADE", DeleteUpdateAction.SetNull => "SET NULL", DeleteUpdateAction.SetDefault => "SET DEFAULT", _ => "NO ACTION"
            };
            return "REFERENCES " + Obj(fk.ReferenceTableName)
                + (fk.ReferencedTableColumns.Count > 0 ? " (" + string.Join(", ", fk.ReferencedTableColumns.Select(Id)) + ")" : "")
                + " ON DELETE " + Act(fk.DeleteAction) + " ON UPDATE " + Act(fk.UpdateAction);
        }

        /// <summary>A table constraint as a CREATE TABLE item; foreign keys and defaults go to Deferred (null returned).</summary>
        public string Constraint(ConstraintDefinition k, string table, string forColumn)
        {
            switch (k)
            {
                case UniqueConstraintDefinition u:
                    return (u.IsPrimaryKey ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", u.Columns.Select(c => Id(c.Column.MultiPartIdentifier.Identifiers.Last()))) + ")";
                case ForeignKeyConstraintDefinition fk:
                    Deferred.Add("ALTER TABLE " + table + " ADD FOREIGN KEY (" + string.Join(", ", fk.Columns.Select(Id)) + ") " + References(fk));
                    return null;
                case CheckConstraintDefinition ck: return "CHECK (" + Bool(ck.CheckCondition) + ")";
                case DefaultConstraintDefinition d:
                    Deferred.Add("ALTER TABLE " + table + " ALTER COLUMN " + Id(d.Column) + " SET DEFAULT " + Expr(d.Expression));
                    return null;
            }
            throw No(k);
        }

        public string CreateIndex(CreateIndexStatement c)
        {
            return "CREATE " + (c.Unique ? "UNIQUE " : "") + "INDEX ON " + Obj(c.OnName) + " ("
                + string.Join(", ", c.Columns.Select(x => Id(x.Column.MultiPartIdentifier.Identifiers.Last()) + (x.SortOrder == SortOrder.Descending ? " DESC" : ""))) + ")"
                + (c.IncludeColumns.Count > 0 ? " INCLUDE (" + string.Join(", ", c.IncludeColumns.Select(x => Id(x.MultiPartIdentifier.Identifiers.Last()))) + ")" : "")
                + (c.FilterPredicate != null ? " WHERE " + Bool(c.FilterPredicate) : "");
        }
    }
}
