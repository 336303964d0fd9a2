// Stands in for SQL Server's query engine: runs T-SQL batches, sp_executesql and stored procedures (kept parsed, run
// statement by statement: parameters, variables, IF/ELSE, WHILE, TRY/CATCH, cursors, temp tables and table variables,
// transactions) on one PostgreSQL connection per client session. Each statement goes to PostgreSQL as Translator
// makes it; every row and count in an answer comes from PostgreSQL.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    sealed class TsqlException : Exception
    {
        public readonly int Number, Class;
        public TsqlException(string msg, int number, int cls = 16) : base(msg) { Number = number; Class = cls; }
        public static TsqlException Of(Exception e)
        {
            switch (e)
            {
                case TsqlException t: return t;
                case PostgresException p:
                    // Only these ten SQLSTATE codes get a SQL Server number. Any other PostgreSQL
                    // error reaches the client as 50000 with PostgreSQL's own text, where SQL
                    // Server would send its own number and message.
                    int n = p.SqlState switch
                    {
                        "23505" => 2627, "23503" => 547, "23502" => 515, "22001" => 8152, "22012" => 8134, "42P01" => 208,
                        "42703" => 207, "42601" => 102, "22P02" => 245, "22003" => 8115, _ => 50000
                    };
                    // A 23505 is always worded as a UNIQUE KEY violation, even for a primary key,
                    // where SQL Server names PRIMARY KEY for those.
                    string msg = n switch
                    {
                        2627 => "Violation of UNIQUE KEY constraint '" + p.ConstraintName + "'. Cannot insert duplicate key in object 'dbo." + p.TableName + "'. " + p.Detail,
                        547 => "The statement conflicted with the FOREIGN KEY constraint \"" + p.ConstraintName + "\". " + p.MessageText + ". " + p.Detail,
                        515 => "Cannot insert the value NULL into column '" + p.ColumnName + "', table 'dbo." + p.TableName + "'; column does not allow nulls.",
                        208 => Regex.Replace(p.MessageText, "^relation \"(.*)\" does not exist$", "Invalid object name '$1'."),
                        207 => Regex.Replace(p.MessageText, "^column (.*) does not exist$", "Invalid column name $1."),
                        _ => p.MessageText + (p.Detail != null ? " (" + p.Detail + ")" : "")
                    };
                    return new TsqlException(msg, n);
                case NotSupportedException ns: return new TsqlException(ns.Message, 50000);
                default: return new TsqlException(e.GetType().Name + ": " + e.Message, 50000);
            }
        }
    }

    sealed class Database
    {
        public string Name, ConnStr;
        public readonly ConcurrentDictionary<string, ProcedureStatementBody> Procs = new ConcurrentDictionary<string, ProcedureStatementBody>();
        public readonly ConcurrentDictionary<string, FunctionStatementBody> Funcs = new ConcurrentDictionary<string, FunctionStatementBody>();
        public readonly ConcurrentDictionary<string, TableDefinition> TableTypes = new ConcurrentDictionary<string, TableDefinition>();
        public readonly ConcurrentDictionary<string, string> Case = new ConcurrentDictionary<string, string>();
        public List<string> Pending; // foreign keys and late defaults while loading
        public readonly ConcurrentDictionary<string, bool> Tiny = new ConcurrentDictionary<string, bool>(); // table.column declared TINYINT
        public readonly ConcurrentDictionary<string, bool> TinyOids = new ConcurrentDictionary<string, bool>();
    }

    sealed class Var { public string PgType; public object Value = DBNull.Value; }

    sealed class Scope
    {
        public readonly Dictionary<string, Var> Vars = new Dictionary<string, Var>();
        public readonly List<string> Drops = new List<string>();
        public int? Ret;
        public object RetValue = DBNull.Value;
    }

    sealed class Arg { public string Name; public object Value; public bool Output, Default; public Action<object> SetBack; }

    enum Flow { Next, Break, Continue, Return }

    sealed partial class Session : IDisposable
    {
        readonly Server srv; Database db; NpgsqlConnection pg; NpgsqlTransaction tx;
        int tranCount, depth; bool nocount; long rowCount; int error;
        string errMsg; int errNum; Exception caught;
        TokenWriter w;
        readonly Dictionary<string, (List<object[]> rows, int pos)> cursors = new Dictionary<string, (List<object[]>, int)>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> identityInsert = new Dictionary<string, string>();

        public string DbName => db.Name;

        public Session(Server s, Database d) { srv = s; Use(d); }

        void Use(Database d)
        {
            pg?.Dispose();
            db = d; pg = new NpgsqlConnection(d.ConnStr); pg.Open(); tx = null; tranCount = 0;
        }

        public void Dispose() { try { pg?.Dispose(); } catch { } }

        public void Reset()
        {
            try { tx?.Rollback(); } catch { }
            tx = null; tranCount = 0; nocount = false; cursors.Clear();
            try { new NpgsqlCommand("DISCARD TEMP", pg).ExecuteNonQuery(); } catch { }
        }

        // ---------------- requests ----------------
        public void Batch(string sql, TokenWriter output)
        {
            w = output; depth = 0; tryDepth = 0;
            try { RunText(sql, new Scope()); w?.Done(0xFD, 0, 0, 0); }
            catch (Exception e) { Error(e, null); w?.Done(0xFD, 2, 0, 0); }
        }

        public void Exec(string sql) => RunText(sql, new Scope());

        public void Rpc(string proc, List<RpcParam> ps, TokenWriter output)
        {
            w = output; depth = 1; tryDepth = 0;
            var outs = new List<(RpcParam p, object v)>();
            try
            {
                var args = new List<Arg>();
                foreach (var p in ps)
                {
                    var a = new Arg { Name = p.Name.Length > 0 ? p.Name.TrimStart('@').ToLowerInvariant() : null, Value = p.Value, Output = p.Output, Default = p.Default };
                    var rp = p;
                    if (p.Output) { outs.Add((p, p.Value)); int i = outs.Count - 1; a.SetBack = v => outs[i] = (rp, v); }
                    args.Add(a);
                }
                int ret = CallProc(proc, args, ps.Count > 1 && proc == "sp_executesql");
                w.U8(0x79); w.U32(ret);
                for (int i = 0; i < outs.Count; i++)
                {
                    w.U8(0xAC); w.U16(ps.IndexOf(outs[i].p)); w.BVarChar(outs[i].p.Name); w.U8(1); w.U32(0); w.U16(0);
                    w.TypeInfo(outs[i].p.Type); w.Value(outs[i].p.Type, outs[i].v);
                }
                w.Done(0xFE, 0, 0, 0);
            }
            catch (Exception e) { Error(e, proc); w.Done(0xFE, 2, 0, 0); }
        }

        void Error(Exception e, string proc)
        {
            var t = TsqlException.Of(e);
            if (!(e is TsqlException) || t.Number == 50000) Console.Error.WriteLine("sqlserver: " + db.Name + ": " + e.Message);
            w?.Message(true, t.Number, t.Class, t.Message, proc, 1);
        }

        public void BeginTran() { if (tranCount++ == 0) tx = pg.BeginTransaction(); }
        public void CommitTran()
        {
            if (tranCount == 0) throw new TsqlException("The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3902);
            if (--tranCount == 0) { tx.Commit(); tx = null; }
        }
        public void RollbackTran()
        {
            if (tranCount == 0) throw new TsqlException("The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3903);
            tx.Rollback(); tx = null; tranCount = 0;
        }

        // ---------------- parsing ----------------
        static readonly ConcurrentDictionary<string, IList<TSqlStatement>> parsed = new ConcurrentDictionary<string, IList<TSqlStatement>>();

        /// <summary>Parsed batches, kept for the texts that come again (LINQ to SQL sends the same few many times).</summary>
        public static IList<TSqlStatement> Parse(string sql)
        {
            if (parsed.TryGetValue(sql, out var hit)) return hit;
            var r = ParseNew(sql);
            if (parsed.Count > 5000) parsed.Clear();
            parsed[sql] = r;
            return r;
        }

        static IList<TSqlStatement> ParseNew(string sql)
        {
            var parser = new TSql160Parser(true);
            var frag = parser.Parse(new StringReader(sql), out var errors);
            // Every parse error becomes number 102, carrying the parser's first message and its
            // line. SQL Server instead sends the number for the error found, such as 156 near a
            // keyword, and quotes the token.
            if (errors.Count > 0)
                throw new TsqlException("Incorrect syntax near line " + errors[0].Line + ": " + errors[0].Message, 102, 15);
            return ((TSqlScript)frag).Batches.SelectMany(b => b.Statements).ToList();
        }

        void RunText(string sql, Scope sc)
        {
            try { Run(Parse(sql), sc); }
            finally { DropAll(sc); }
        }

        void DropAll(Scope sc)
        {
            foreach (var d in sc.Drops) try { Raw("DROP TABLE IF EXISTS " + d); } catch { }
            sc.Drops.Clear();
        }

        // ---------------- PostgreSQL access ----------------
        Translator Tr(Scope sc = null) => new Translator { TranCount = () => tranCount, Udf = sc == null ? null : (f => Udf(f, sc)),
            VarType = n => sc != null && sc.Vars.TryGetValue(n, out var v) ? v.PgType : null, ColType = ColType };

        string ColType(string table, string column)
        {
            using var q = new NpgsqlCommand("SELECT format_type(atttypid, atttypmod) FROM pg_attribute WHERE attrelid = to_regclass(@t) AND attname = @c AND attnum > 0 AND NOT attisdropped", pg, tx);
            q.Parameters.AddWithValue("t", table); q.Parameters.AddWithValue("c", column);
            return q.ExecuteScalar() as string;
        }

        int udfSeq;
        /// <summary>A call of a T-SQL scalar function (CREATE FUNCTION, or a procedure mapped as composable): run by the
        /// interpreter before the statement, its value going to PostgreSQL as a parameter. Its arguments cannot name columns.</summary>
        string Udf(FunctionCall f, Scope sc)
        {
            string key = f.FunctionName.Value.ToLowerInvariant();
            if (!db.Funcs.TryGetValue(key, out var body) && !db.Procs.ContainsKey(key)) return null;
            var args = f.Parameters.Select(p => new Arg { Value = p is DefaultLiteral ? DBNull.Value : Eval(p, sc), Default = p is DefaultLiteral }).ToList();
            object result;
            if (body != null)
            {
                var fs = new Scope();
                for (int i = 0; i < body.Parameters.Count; i++)
                {
                    var p = body.Parameters[i];
                    var v = new Var { PgType = Translator.PgType(p.DataType) };
                    v.Value = i < args.Count && !(f.Parameters[i] is DefaultLiteral) ? Coerce(args[i].Value, v.PgType) : p.Value != null ? Coerce(Eval(p.Value, fs), v.PgType) : DBNull.Value;
                    fs.Vars[p.VariableName.Value.TrimStart('@').ToLowerInvariant()] = v;
                }
                if (!(body.ReturnType is ScalarFunctionReturnType rt)) throw new NotSupportedException("table-valued function " + key);
                int saved = depth; depth++;
                try { Run(body.StatementList.Statements, fs); } finally { depth = saved; DropAll(fs); }
                result = Coerce(fs.RetValue, Translator.PgType(rt.DataType));
            }
            else
            {
                var savedCap = capture; capture = new List<List<object[]>>(); int saved = depth; depth++;
                try { result = CallProc(key, args, false); } finally { capture = savedCap; depth = saved; }
            }
            string name = "__udf" + (++udfSeq);
            sc.Vars[name] = new Var { PgType = result is string || result == DBNull.Value ? "text" : TypeOf(result), Value = result };
            return name;
        }

        void Raw(string sql) { using var c = new NpgsqlCommand(sql, pg, tx); c.ExecuteNonQuery(); }

        /// <summary>Runs f, inside a transaction behind a savepoint (a failed statement leaves the transaction usable).</summary>
        T Guard<T>(Func<T> f)
        {
            if (tx == null) return f();
            Raw("SAVEPOINT tsql_stmt");
            try { var r = f(); Raw("RELEASE SAVEPOINT tsql_stmt"); return r; }
            catch { try { Raw("ROLLBACK TO SAVEPOINT tsql_stmt"); } catch { } throw; }
        }

        NpgsqlCommand Cmd(string sql, Translator tr, Scope sc)
        {
            var c = new NpgsqlCommand(sql, pg, tx);
            foreach (var v in tr.Vars)
            {
                Var var;
                switch (v)
                {
                    case "__rowcount": var = new Var { PgType = "integer", Value = (int)rowCount }; break;
                    case "__error": var = new Var { PgType = "integer", Value = error }; break;
                    case "__fetch_status": var = new Var { PgType = "integer", Value = fetchStatus }; break;
                    case "__error_message": var = new Var { PgType = "text", Value = (object)errMsg ?? DBNull.Value }; break;
                    case "__error_number": var = new Var { PgType = "integer", Value = errNum }; break;
                    default:
                        if (!sc.Vars.TryGetValue(v, out var))
                            throw new TsqlException("Must declare the scalar variable \"@" + v + "\".", 137, 15);
                        break;
                }
                c.Parameters.Add(new NpgsqlParameter(v, DbType(var.PgType)) { Value = var.Value ?? DBNull.Value });
            }
            return c;
        }
        int fetchStatus = -1;

        static NpgsqlDbType DbType(string pgType)
        {
            string t = pgType ?? "text";
            if (t.StartsWith("numeric")) return NpgsqlDbType.Numeric;
            if (t.StartsWith("timestamptz")) return NpgsqlDbType.TimestampTz;
            if (t.StartsWith("timestamp")) return NpgsqlDbType.Timestamp;
            return t switch
            {
                "integer" => NpgsqlDbType.Integer, "bigint" => NpgsqlDbType.Bigint, "smallint" => NpgsqlDbType.Smallint,
                "boolean" => NpgsqlDbType.Boolean, "double precision" => NpgsqlDbType.Double, "real" => NpgsqlDbType.Real,
                "date" => NpgsqlDbType.Date, "time" => NpgsqlDbType.Time, "uuid" => NpgsqlDbType.Uuid, "bytea" => NpgsqlDbType.Bytea,
                _ => NpgsqlDbType.Unknown
            };
        }

        /// <summary>A value converted to what a variable of a PostgreSQL type holds (as T-SQL converts on assignment).</summary>
        static object Coerce(object v, string pgType)
        {
            if (v == null || v == DBNull.Value) return DBNull.Value;
            var ci = CultureInfo.InvariantCulture;
            string t = pgType ?? "text";
            if (v is bool b && t != "boolean" && !t.StartsWith("varchar") && t != "text" && !t.StartsWith("char")) v = b ? 1 : 0;
            if (v is DateOnly d0) v = d0.ToDateTime(TimeOnly.MinValue);
            if (v is string s0 && s0.Trim().Length == 0 && Translator.ZeroForBlank(t)) v = 0; // SQL Server reads an empty text as 0 there
            if (v is string s8 && (t == "date" || t.StartsWith("timestamp")) && Regex.IsMatch(s8.Trim(), @"^\d{8}$")) v = DateTime.ParseExact(s8.Trim(), "yyyyMMdd", ci); // unseparated ISO date text, as SQL Server reads it
            switch (t)
            {
                case "integer": return v is string s1 ? int.Parse(s1.Trim(), ci) : (int)Math.Truncate(Convert.ToDecimal(v, ci));
                case "bigint": return v is string s2 ? long.Parse(s2.Trim(), ci) : (long)Math.Truncate(Convert.ToDecimal(v, ci));
                case "smallint": return v is string s3 ? short.Parse(s3.Trim(), ci) : (short)Math.Truncate(Convert.ToDecimal(v, ci));
                case "boolean": return v is string s4 ? (s4.Trim() == "1" || s4.Trim().Equals("true", StringComparison.OrdinalIgnoreCase)) : v is bool ? v : Convert.ToDecimal(v, ci) != 0;
                case "double precision": return Convert.ToDouble(v, ci);
                case "real": return Convert.ToSingle(v, ci);
                case "date": return Convert.ToDateTime(v, ci).Date;
                case "time": return v is TimeSpan ? v : v is DateTime dt ? dt.TimeOfDay : TimeSpan.Parse(v.ToString(), ci);
                case "uuid": return v is Guid ? v : Guid.Parse(v.ToString());
                case "bytea": return v is byte[] ? v : System.Text.Encoding.Unicode.GetBytes(v.ToString());
            }
            if (t.StartsWith("numeric"))
            {
                var m = Regex.Match(t, @",(\d+)\)");
                var dec = v is string s5 ? decimal.Parse(s5.Trim(), NumberStyles.Float, ci) : Convert.ToDecimal(v, ci);
                return m.Success ? Math.Round(dec, int.Parse(m.Groups[1].Value), MidpointRounding.AwayFromZero) : dec;
            }
            if (t.StartsWith("timestamp")) return v is DateTimeOffset o ? o.DateTime : v is string s6 ? DateTime.Parse(s6, ci) : Convert.ToDateTime(v, ci);
            string str = v is DateTime dt2 ? dt2.ToString("yyyy-MM-dd HH:mm:ss.fff", ci) : v is bool bb ? (bb ? "1" : "0") : Convert.ToString(v, ci);
            var len = Regex.Match(t, @"^(var)?char\((\d+)\)$");
            if (len.Success && str.Length > int.Parse(len.Groups[2].Value)) str = str.Substring(0, int.Parse(len.Groups[2].Value));
            return str;
        }

        static string TypeOf(object v) => v switch
        {
            int _ => "integer", long _ => "bigint", short _ => "smallint", byte _ => "smallint", bool _ => "boolean", decimal _ => "numeric",
            double _ => "double precision", float _ => "real", DateTime _ => "timestamp", Guid _ => "uuid", byte[] _ => "bytea", TimeSpan _ => "time",
            _ => "text"
        };

        /// <summary>Runs a query; rows are read whole (for the TDS column types).</summary>
        (List<string> names, List<Type> types, List<string> pgTypes, List<object[]> rows) Read(string sql, Translator tr, Scope sc) => Guard(() =>
        {
            using var c = Cmd(sql, tr, sc);
            using var r = c.ExecuteReader();
            var names = new List<string>(); var types = new List<Type>(); var pgt = new List<string>();
            for (int i = 0; i < r.FieldCount; i++) { names.Add(r.GetName(i)); types.Add(r.GetFieldType(i)); pgt.Add(r.GetDataTypeName(i)); }
            List<(int i, uint oid, short att)> shorts = null;
            if (!db.Tiny.IsEmpty && types.Contains(typeof(short)))
            {
                var schema = r.GetColumnSchema();
                shorts = Enumerable.Range(0, types.Count).Where(i => types[i] == typeof(short) && schema[i].TableOID != 0)
                    .Select(i => (i, schema[i].TableOID, (short)(schema[i].ColumnAttributeNumber ?? 0))).ToList();
            }
            var rows = new List<object[]>();
            while (r.Read()) { var row = new object[r.FieldCount]; r.GetValues(row); rows.Add(row); }
            r.Close();
            // TINYINT columns are smallint on PostgreSQL: the client is told byte for the columns the tables declare TINYINT.
            foreach (var (i, oid, att) in shorts ?? new List<(int, uint, short)>())
            {
                var key = oid + "." + att;
                if (!db.TinyOids.TryGetValue(key, out bool tiny))
                {
                    using var q = new NpgsqlCommand("SELECT c.relname || '.' || a.attname FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid WHERE a.attrelid = " + oid + " AND a.attnum = " + att, pg, tx);
                    db.TinyOids[key] = tiny = q.ExecuteScalar() is string n && db.Tiny.ContainsKey(n);
                }
                if (tiny) types[i] = typeof(byte);
            }
            return (names, types, pgt, rows);
        });

        int NonQuery(string sql, Translator tr, Scope sc) => Guard(() => { using var c = Cmd(sql, tr, sc); return c.ExecuteNonQuery(); });

        void Done(int curCmd, long count, bool withCount)
        {
            if (w == null) return;
            int st = 0x01 | (withCount && !nocount ? 0x10 : 0);
            w.Done(depth > 0 ? 0xFF : 0xFD, st, curCmd, withCount && !nocount ? count : 0);
        }

        List<List<object[]>> capture; // INSERT ... EXEC: the rows the procedure returns

        Flow InsertExec(InsertStatement ie, ExecuteInsertSource xs, Translator tr, Scope sc)
        {
            var cap = new List<List<object[]>>(); var saved = capture; capture = cap;
            try { Execute(new ExecuteStatement { ExecuteSpecification = xs.Execute }, sc); }
            finally { capture = saved; }
            var spec = ie.InsertSpecification;
            string target = spec.Target is NamedTableReference nt ? tr.Obj(nt.SchemaObject) : tr.Id(((VariableTableReference)spec.Target).Variable.Name);
            string cols = spec.Columns.Count > 0 ? " (" + string.Join(", ", spec.Columns.Select(c => tr.Id(c.MultiPartIdentifier.Identifiers.Last()))) + ")" : "";
            long n = 0;
            foreach (var row in cap.SelectMany(r => r))
            {
                var t2 = Tr(); var s2 = new Scope();
                for (int k = 0; k < row.Length; k++) { t2.Vars.Add("__c" + k); s2.Vars["__c" + k] = new Var { PgType = row[k] is string || row[k] == DBNull.Value ? "text" : TypeOf(row[k]), Value = row[k] }; }
                n += NonQuery("INSERT INTO " + target + cols + " VALUES (" + string.Join(", ", Enumerable.Range(0, row.Length).Select(k => "@__c" + k)) + ")", t2, s2);
            }
            rowCount = n; error = 0;
            Done(0xC3, n, true);
            return Flow.Next;
        }

        void SendRows(Translator tr, (List<string> names, List<Type> types, List<string> pgTypes, List<object[]> rows) res, int curCmd)
        {
            rowCount = res.rows.Count;
            if (capture != null) { capture.Add(res.rows); return; }
            if (w == null) return;
            var names = new List<string>(); var types = new List<TypeDesc>();
            for (int i = 0; i < res.names.Count; i++)
            {
                string n = tr.Names != null && tr.Names.Count == res.names.Count ? tr.Names[i] : res.names[i];
                if (n == res.names[i])
                    n = n == "?column?" ? "" : db.Case.TryGetValue(n, out var y) ? y : tr.Case.TryGetValue(n, out var x) ? x : n;
                names.Add(n);
                int col = i;
                types.Add(TypeDesc.For(res.types[i], res.pgTypes[i], res.rows.Select(r => r[col])));
            }
            w.ColMetadata(names, types);
            foreach (var row in res.rows)
            {
                w.U8(0xD1);
                for (int i = 0; i < row.Length; i++) w.Value(types[i], row[i]);
            }
            Done(curCmd, res.rows.Count, true);
        }

        object Eval(ScalarExpression e, Scope sc)
        {
            switch (e)
            {
                case null: return DBNull.Value;
                case NullLiteral _: return DBNull.Value;
                case IntegerLiteral i: return long.TryParse(i.Value, out var l) && l <= int.MaxValue && l >= int.MinValue ? (object)(int)l : decimal.Parse(i.Value, CultureInfo.InvariantCulture);
                case StringLiteral s: return s.Value;
                case VariableReference v when sc.Vars.TryGetValue(v.Name.TrimStart('@').ToLowerInvariant(), out var var): return var.Value;
                case UnaryExpression u when u.UnaryExpressionType == UnaryExpressionType.Negative && u.Expression is IntegerLiteral il: return -int.Parse(il.Value, CultureInfo.InvariantCulture);
            }
            var tr = Tr(sc);
            var res = Read("SELECT " + tr.Expr(e), tr, sc);
            return res.rows.Count > 0 ? res.rows[0][0] : DBNull.Value;
        }

        bool Test(BooleanExpression b, Scope sc)
        {
            var tr = Tr(sc);
            var res = Read("SELECT CASE WHEN " + tr.Bool(b) + " THEN 1 ELSE 0 END", tr, sc);
            return Convert.ToInt32(res.rows[0][0]) == 1;
        }

        void Assign(Scope sc, string name, object v)
        {
            name = name.TrimStart('@').ToLowerInvariant();
            if (!sc.Vars.TryGetValue(name, out var var)) throw new TsqlException("Must declare the scalar variable \"@" + name + "\".", 137, 15);
            var.Value = Coerce(v, var.PgType);
        }

        // ---------------- statements ----------------
        Flow Run(IList<TSqlStatement> list, Scope sc)
        {
            foreach (var s in list) { var f = Run(s, sc); if (f != Flow.Next) return f; }
            return Flow.Next;
        }

        Flow Run(TSqlStatement st, Scope sc)
        {
            var tr = Tr(sc);
            switch (st)
            {
                case SelectStatement s:
                    {
                        var spec = s.QueryExpression as QuerySpecification;
                        if (spec != null && spec.SelectElements.Count > 0 && spec.SelectElements.All(x => x is SelectSetVariable))
                        {
                            var res = Read(tr.Select(s), tr, sc);
                            if (res.rows.Count > 0)
                            {
                                var last = res.rows[res.rows.Count - 1];
                                for (int i = 0; i < spec.SelectElements.Count; i++) Assign(sc, ((SelectSetVariable)spec.SelectElements[i]).Variable.Name, last[i]);
                            }
                            rowCount = res.rows.Count; error = 0;
                            return Flow.Next;
                        }
                        string sql = tr.Select(s);
                        if (s.Into != null)
                        {
                            rowCount = NonQuery(sql, tr, sc); error = 0;
                            if (depth > 0 && s.Into.BaseIdentifier.Value.StartsWith("#")) sc.Drops.Add(tr.Obj(s.Into));
                            Done(0xC1, rowCount, true);
                            return Flow.Next;
                        }
                        SendRows(tr, Read(sql, tr, sc), 0xC1); error = 0;
                        return Flow.Next;
                    }
                case InsertStatement ie when ie.InsertSpecification.InsertSource is ExecuteInsertSource xs: return InsertExec(ie, xs, tr, sc);
                case InsertStatement i: return Dml(tr, tr.Insert(i), 0xC3, sc, i.InsertSpecification.OutputClause != null, Target(i.InsertSpecification.Target));
                case UpdateStatement u: return Dml(tr, tr.Update(u), 0xC5, sc, u.UpdateSpecification.OutputClause != null, null);
                case DeleteStatement d: return Dml(tr, tr.Delete(d), 0xC4, sc, d.DeleteSpecification.OutputClause != null, null);

                case DeclareVariableStatement dv:
                    foreach (var el in dv.Declarations)
                    {
                        if (el is DeclareVariableElement dt0 && TableTypeVar(dt0.VariableName.Value, dt0.DataType, sc, null)) continue;
                        if (el is DeclareVariableElement de && de.DataType != null)
                        {
                            var v = new Var { PgType = Translator.PgType(de.DataType) };
                            sc.Vars[de.VariableName.Value.TrimStart('@').ToLowerInvariant()] = v;
                            if (de.Value != null) v.Value = Coerce(Eval(de.Value, sc), v.PgType);
                        }
                        else throw new NotSupportedException("DECLARE " + Translator.Text(el));
                    }
                    return Flow.Next;
                case SetVariableStatement sv:
                    {
                        if (sv.Expression == null) throw new NotSupportedException("SET " + Translator.Text(sv));
                        object v;
                        if (sv.AssignmentKind == AssignmentKind.Equals) v = Eval(sv.Expression, sc);
                        else
                        {
                            // Only +=, -=, *= and /= are run; other compound forms that SQL Server
                            // accepts, such as %=, stop with NotSupportedException.
                            var op = sv.AssignmentKind switch
                            {
                                AssignmentKind.AddEquals => BinaryExpressionType.Add, AssignmentKind.SubtractEquals => BinaryExpressionType.Subtract,
                                AssignmentKind.MultiplyEquals => BinaryExpressionType.Multiply, AssignmentKind.DivideEquals => BinaryExpressionType.Divide,
                                _ => throw new NotSupportedException("SET " + Translator.Text(sv))
                            };
                            v = Eval(new BinaryExpression { BinaryExpressionType = op, FirstExpression = sv.Variable, SecondExpression = sv.Expression }, sc);
                        }
                        Assign(sc, sv.Variable.Name, v);
                        return Flow.Next;
                    }
                case IfStatement ifs:
                    if (Test(ifs.Predicate, sc)) return Run(ifs.ThenStatement, sc);
                    return ifs.ElseStatement != null ? Run(ifs.ElseStatement, sc) : Flow.Next;
                case WhileStatement ws:
                    while (Test(ws.Predicate, sc))
                    {
                        var f = Run(ws.Statement, sc);
                        if (f == Flow.Break) break;
                        if (f == Flow.Return) return f;
                    }
                    return Flow.Next;
                case BreakStatement _: return Flow.Break;
                case ContinueStatement _: return Flow.Continue;
                case BeginEndBlockStatement be: return Run(be.StatementList.Statements, sc);
                case ReturnStatement rs:
                    if (rs.Expression != null)
                    {
                        sc.RetValue = Eval(rs.Expression, sc);
                        try { sc.Ret = sc.RetValue == DBNull.Value ? 0 : Convert.ToInt32(sc.RetValue, CultureInfo.InvariantCulture); } catch (FormatException) { }
                    }
                    return Flow.Return;
                case TryCatchStatement tc:
                    {
                        int savedDepth = depth, savedTry = tryDepth;
                        // Any exception from the block except out-of-memory lands in CATCH. That
                        // includes an unknown table or an undeclared variable, which SQL Server
                        // does not catch at the same level.
                        try { tryDepth++; return Run(tc.TryStatements.Statements, sc); }
                        catch (Exception e) when (!(e is OutOfMemoryException))
                        {
                            depth = savedDepth; tryDepth = savedTry;
                            var t = TsqlException.Of(e); errMsg = t.Message; errNum = t.Number; error = t.Number; caught = t;
                            return Run(tc.CatchStatements.Statements, sc);
                        }
                        finally { tryDepth = savedTry; }
                    }
                case RaiseErrorStatement re:
                    {
                        var first = Eval(re.FirstParameter, sc);
                        // A numeric first argument is not looked up among stored messages: the
                        // text is just "Error " and the number, where SQL Server would use the
                        // message defined for that number.
                        string msg = first is string s0 ? s0 : "Error " + first;
                        var args = re.OptionalParameters.Select(p => Eval(p, sc)).ToList();
                        int ai = 0;
                        // Each placeholder takes the next argument as plain text, so width,
                        // precision, flags and the x and o forms are not applied as SQL Server
                        // applies them. For example, RAISERROR('%5d of %x', 16, 1, 7, 255) gives
                        // "7 of 255".
                        msg = Regex.Replace(msg, @"%[-+ 0#]*\d*(?:\.\d+)?[hl]?[sdiuxXo]", m => ai < args.Count ? Convert.ToString(args[ai++], CultureInfo.InvariantCulture) : m.Value);
                        int sev = Convert.ToInt32(Eval(re.SecondParameter, sc));
                        int num = first is string ? 50000 : Convert.ToInt32(first);
                        // As on SQL Server, RAISERROR does not end the batch: outside TRY the error goes to the client and the next statement runs.
                        if (sev > 10 && tryDepth > 0) throw new TsqlException(msg, num, Math.Min(sev, 16));
                        // With no client writer the error is thrown instead, ending the run. In
                        // either case the class sent is capped at 16, whatever severity the
                        // statement gives.
                        if (sev > 10) { error = num; if (w == null) throw new TsqlException(msg, num, Math.Min(sev, 16)); }
                        w?.Message(sev > 10, num, Math.Min(sev, 16), msg, "", 1);
                        return Flow.Next;
                    }
                case ThrowStatement th:
                    if (th.ErrorNumber == null) throw caught ?? new TsqlException("THROW without parameters must be inside a CATCH block.", 10704);
                    throw new TsqlException(Convert.ToString(Eval(th.Message, sc), CultureInfo.InvariantCulture), Convert.ToInt32(Eval(th.ErrorNumber, sc)));
                case PrintStatement ps:
                    w?.Message(false, 0, 0, Convert.ToString(Eval(ps.Expression, sc), CultureInfo.InvariantCulture), "", 1);
                    return Flow.Next;
                case ExecuteStatement ex: Execute(ex, sc); return Flow.Next;

                case BeginTransactionStatement _: BeginTran(); return Flow.Next;
                case CommitTransactionStatement _: CommitTran(); return Flow.Next;
                case RollbackTransactionStatement rb:
                    if (rb.Name != null && tx != null && tranCount > 0 && savepoints.Contains(rb.Name.Value?.ToLowerInvariant() ?? ""))
                    { Raw("ROLLBACK TO SAVEPOINT \"" + rb.Name.Value.ToLowerInvariant() + "\""); return Flow.Next; }
                    RollbackTran(); return Flow.Next;
                case SaveTransactionStatement sv2:
                    if (tx == null) throw new TsqlException("The SAVE TRANSACTION request has no corresponding BEGIN TRANSACTION.", 628);
                    savepoints.Add(sv2.Name.Value.ToLowerInvariant()); Raw("SAVEPOINT \"" + sv2.Name.Value.ToLowerInvariant() + "\""); return Flow.Next;

                case PredicateSetStatement p:
                    // Of the options in this statement only NOCOUNT takes effect; others such as
                    // XACT_ABORT or ANSI_NULLS are accepted and change nothing.
                    if ((p.Options & SetOptions.NoCount) != 0) nocount = p.IsOn;
                    return Flow.Next;
                case SetIdentityInsertStatement ii:
                    {
                        var t = tr.Obj(ii.Table);
                        // Several tables may have IDENTITY_INSERT on at once here, where SQL
                        // Server allows one per session.
                        if (ii.IsOn) identityInsert[t] = t; else { identityInsert.Remove(t); ResyncIdentity(t); }
                        return Flow.Next;
                    }
                case SetCommandStatement scs when scs.Commands.OfType<GeneralSetCommand>().Any(c => c.CommandType == GeneralSetCommandType.DateFormat):
                    {
                        var f = scs.Commands.OfType<GeneralSetCommand>().First(c => c.CommandType == GeneralSetCommandType.DateFormat).Parameter;
                        var order = (f is StringLiteral fs ? fs.Value : f is IdentifierLiteral fi ? fi.Value : "mdy").ToUpperInvariant();
                        // SQL Server's six orders map to three DateStyles by their first letter,
                        // so ydm runs as YMD, dym as DMY and myd as MDY.
                        Raw("SET DateStyle = 'ISO, " + (order.StartsWith("D") ? "DMY" : order.StartsWith("Y") ? "YMD" : "MDY") + "'");
                        return Flow.Next;
                    }
                // These are taken without effect: SET ROWCOUNT 10, for example, does not limit
                // later rows, and the isolation level is not changed.
                case SetOnOffStatement _: case SetCommandStatement _: case SetTransactionIsolationLevelStatement _: case SetRowCountStatement _:
                case SetTextSizeStatement _: case SetErrorLevelStatement _:
                    return Flow.Next;
                case UseStatement us:
                    if (tranCount > 0) throw new TsqlException("USE is not allowed in a transaction.", 574);
                    // USE opens a new PostgreSQL connection, so #tables and connection settings
                    // such as DateStyle do not carry over. In SQL Server, temp tables stay with
                    // the session across USE.
                    Use(srv.Find(us.DatabaseName.Value));
                    w?.EnvChange(1, db.Name, "");
                    return Flow.Next;

                case DeclareTableVariableStatement dt:
                    {
                        var name = dt.Body.VariableName.Value;
                        var sql = tr.CreateTable(new SchemaObjectName { Identifiers = { new Identifier { Value = name } } }, dt.Body.Definition, true, out _);
                        var id = tr.Id(name);
                        Raw("DROP TABLE IF EXISTS " + id);
                        NonQuery(sql, tr, sc); sc.Drops.Add(id);
                        return Flow.Next;
                    }
                case DeclareCursorStatement dc:
                    // The query runs only at OPEN and its rows are then held, so the cursor sees
                    // the data as it was at OPEN, like a STATIC cursor, whatever the DECLARE
                    // options say.
                    cursors[dc.Name.Value] = (null, 0); cursorQueries[dc.Name.Value] = (dc.CursorDefinition.Select, sc);
                    return Flow.Next;
                case OpenCursorStatement oc:
                    {
                        var (q, qsc) = cursorQueries[oc.Cursor.Name.Value];
                        var t2 = Tr();
                        cursors[oc.Cursor.Name.Value] = (Read(t2.Select(q), t2, sc).rows, 0);
                        return Flow.Next;
                    }
                case FetchCursorStatement fc:
                    {
                        // Only FETCH NEXT is run; PRIOR, FIRST, LAST, ABSOLUTE and RELATIVE stop
                        // with NotSupportedException.
                        if (fc.FetchType != null && fc.FetchType.Orientation != FetchOrientation.Next && fc.FetchType.Orientation != FetchOrientation.None)
                            throw new NotSupportedException("FETCH " + fc.FetchType.Orientation);
                        var (rows, pos) = cursors[fc.Cursor.Name.Value];
                        if (rows == null) throw new TsqlException("The cursor is not open.", 16917);
                        if (pos >= rows.Count) { fetchStatus = -1; return Flow.Next; }
                        for (int i = 0; i < fc.IntoVariables.Count; i++) Assign(sc, fc.IntoVariables[i].Name, rows[pos][i]);
                        cursors[fc.Cursor.Name.Value] = (rows, pos + 1); fetchStatus = 0;
                        return Flow.Next;
                    }
                case CloseCursorStatement cc: cursors[cc.Cursor.Name.Value] = (null, 0); return Flow.Next;
                case DeallocateCursorStatement dac: cursors.Remove(dac.Cursor.Name.Value); return Flow.Next;

                default: Ddl(st, tr, sc); return Flow.Next;
            }
        }

        /// <summary>A table variable of a table type (DECLARE @t dbo.Type, or a READONLY parameter), filled with rows.</summary>
        bool TableTypeVar(string varName, DataTypeReference type, Scope sc, object rows)
        {
            if (!(type is UserDataTypeReference u) || !db.TableTypes.TryGetValue(Translator.Lower(u.Name), out var def)) return false;
            var tr = Tr();
            var id = tr.Id(varName);
            Raw("DROP TABLE IF EXISTS " + id);
            NonQuery(tr.CreateTable(new SchemaObjectName { Identifiers = { new Identifier { Value = varName } } }, def, true, out _), tr, sc);
            sc.Drops.Add(id);
            if (rows is TableValue tv)
            {
                var cols = def.ColumnDefinitions.Where(c => c.IdentityOptions == null && c.ComputedColumnExpression == null).Select(c => tr.Id(c.ColumnIdentifier)).ToList();
                foreach (var row in tv.Rows)
                {
                    var t2 = Tr(); var s2 = new Scope();
                    for (int k = 0; k < row.Length; k++) { t2.Vars.Add("__c" + k); s2.Vars["__c" + k] = new Var { PgType = row[k] is string || row[k] == DBNull.Value ? "text" : TypeOf(row[k]), Value = row[k] }; }
                    NonQuery("INSERT INTO " + id + " (" + string.Join(", ", cols.Take(row.Length)) + ") VALUES (" + string.Join(", ", Enumerable.Range(0, row.Length).Select(k => "@__c" + k)) + ")", t2, s2);
                }
            }
            return true;
        }

        readonly HashSet<string> savepoints = new HashSet<string>();
        int tryDepth;
        readonly Dictionary<string, (SelectStatement, Scope)> cursorQueries = new Dictionary<string, (SelectStatement, Scope)>(StringComparer.OrdinalIgnoreCase);

        static string Target(TableReference t) => t is NamedTableReference n ? "\"" + Translator.Lower(n.SchemaObject) + "\"" : null;

        Flow Dml(Translator tr, string sql, int curCmd, Scope sc, bool output, string insertTarget)
        {
            if (output) SendRows(tr, Read(sql, tr, sc), curCmd);
            else { rowCount = NonQuery(sql, tr, sc); Done(curCmd, rowCount, true); }
            error = 0;
            if (insertTarget != null && identityInsert.ContainsKey(insertTarget)) ResyncIdentity(insertTarget);
            return Flow.Next;
        }

        void ResyncIdentity(string table)
        {
            var t = Tr();
            var res = Read("SELECT a.attname FROM pg_attribute a WHERE a.attrelid = to_regclass(" + Lit(table) + ") AND a.attidentity <> ''", t, new Scope());
            foreach (var r in res.rows)
            {
                string col = "\"" + r[0] + "\"";
                // The sequence is set to the column's highest value, even when that lowers it,
                // which SQL Server does not do here. With max 7 the call is setval(seq, 7, true),
                // so the next row gets 8. An empty table gives setval(seq, 1, false), so the next
                // row gets 1.
                Raw("SELECT setval(pg_get_serial_sequence(" + Lit(table) + ", " + Lit(r[0].ToString()) + "), GREATEST(coalesce(max(" + col + "), 0), 1), max(" + col + ") IS NOT NULL) FROM " + table);
            }
        }

        static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

        void Ddl(TSqlStatement st, Translator tr, Scope sc)
        {
            switch (st)
            {
                case CreateTableStatement ct:
                    {
                        bool temp = ct.SchemaObjectName.BaseIdentifier.Value.StartsWith("#");
                        var sql = tr.CreateTable(ct.SchemaObjectName, ct.Definition, temp, out _);
                        NonQuery(sql, tr, sc);
                        if (temp && depth > 0) sc.Drops.Add(tr.Obj(ct.SchemaObjectName));
                        break;
                    }
                case AlterTableAddTableElementStatement at:
                    {
                        string table = tr.Obj(at.SchemaObjectName);
                        foreach (var c in at.Definition.ColumnDefinitions) NonQuery("ALTER TABLE " + table + " ADD COLUMN " + tr.Column(c, table, new List<string>()), tr, sc);
                        // A constraint for which the translator gives null is skipped without
                        // error, so that constraint is not enforced.
                        foreach (var k in at.Definition.TableConstraints) { var x = tr.Constraint(k, table, null); if (x != null) NonQuery("ALTER TABLE " + table + " ADD " + x, tr, sc); }
                        break;
                    }
                case AlterTableAlterColumnStatement ac:
                    {
                        string table = tr.Obj(ac.SchemaObjectName), col = tr.Id(ac.ColumnIdentifier);
                        if (ac.DataType != null) NonQuery("ALTER TABLE " + table + " ALTER COLUMN " + col + " TYPE " + Translator.ColumnType(ac.DataType), tr, sc);
                        if (ac.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NoOptionDefined && ac.DataType != null)
                        {
                            bool notNull = Translator.Text(ac).IndexOf("NOT NULL", StringComparison.OrdinalIgnoreCase) >= 0;
                            NonQuery("ALTER TABLE " + table + " ALTER COLUMN " + col + (notNull ? " SET NOT NULL" : " DROP NOT NULL"), tr, sc);
                        }
                        break;
                    }
                case AlterTableDropTableElementStatement ad:
                    // Only columns are dropped; a DROP CONSTRAINT or any other element in the
                    // statement is passed over without error.
                    foreach (var e in ad.AlterTableDropTableElements)
                        if (e.TableElementType == TableElementType.Column)
                            NonQuery("ALTER TABLE " + tr.Obj(ad.SchemaObjectName) + " DROP COLUMN " + (e.IsIfExists ? "IF EXISTS " : "") + tr.Id(e.Name), tr, sc);
                    break;
                // CHECK and NOCHECK CONSTRAINT change nothing here, so a constraint set to NOCHECK
                // stays enforced.
                case AlterTableConstraintModificationStatement _: break;
                case CreateIndexStatement ci: NonQuery(tr.CreateIndex(ci), tr, sc); break;
                case TruncateTableStatement tt: NonQuery("TRUNCATE TABLE " + tr.Obj(tt.TableName) + " RESTART IDENTITY", tr, sc); break;
                case ViewStatementBody v:
                    {
                        string name = tr.Obj(v.SchemaObjectName);
                        // ALTER VIEW first drops the view with CASCADE, which also removes views
                        // built on it, where SQL Server's ALTER VIEW leaves them in place.
                        if (!(v is CreateViewStatement)) Raw("DROP VIEW IF EXISTS " + name + " CASCADE");
                        NonQuery("CREATE VIEW " + name + (v.Columns.Count > 0 ? " (" + string.Join(", ", v.Columns.Select(tr.Id)) + ")" : "") + " AS " + tr.Select(v.SelectStatement), tr, sc);
                        break;
                    }
                case ProcedureStatementBody p:
                    {
                        var name = Translator.Lower(p.ProcedureReference.Name);
                        // Procedures are kept in memory on the Database object. An ALTER PROCEDURE
                        // for a name not yet defined creates it, where SQL Server refuses.
                        if (p is CreateProcedureStatement && db.Procs.ContainsKey(name))
                            throw new TsqlException("There is already an object named '" + p.ProcedureReference.Name.BaseIdentifier.Value + "' in the database.", 2714);
                        db.Procs[name] = p;
                        break;
                    }
                case CreateDatabaseStatement cdb: srv.CreateEmpty(cdb.DatabaseName.Value); break;
                case CreateUserStatement _: break; // logins and permissions are not kept (as sp_addrolemember)
                case CreateTypeTableStatement ctt: db.TableTypes[Translator.Lower(ctt.Name)] = ctt.Definition; break;
                // Alias types go into a static map on Translator, so a type created in one
                // database is seen in every database, where SQL Server keeps types per database.
                case CreateTypeUddtStatement cut: Translator.AliasTypes[Translator.Lower(cut.Name)] = cut.DataType; break;
                case FunctionStatementBody fb:
                    {
                        var name = Translator.Lower(fb.Name);
                        if (fb is CreateFunctionStatement && db.Funcs.ContainsKey(name))
                            throw new TsqlException("There is already an object named '" + fb.Name.BaseIdentifier.Value + "' in the database.", 2714);
                        if (!(fb.ReturnType is ScalarFunctionReturnType)) throw new NotSupportedException("The stand-in runs scalar functions only: " + fb.Name.BaseIdentifier.Value);
                        db.Funcs[name] = fb;
                        break;
                    }
                case DropFunctionStatement df:
                    // A missing function is passed over even without IF EXISTS, where SQL Server
                    // raises 3701, as the procedure branch below does.
                    foreach (var o in df.Objects) db.Funcs.TryRemove(Translator.Lower(o), out _);
                    break;
                case DropProcedureStatement dp:
                    foreach (var o in dp.Objects)
                        if (!db.Procs.TryRemove(Translator.Lower(o), out _) && !dp.IsIfExists)
                            throw new TsqlException("Cannot drop the procedure '" + o.BaseIdentifier.Value + "', because it does not exist.", 3701);
                    break;
                case DropTableStatement dt:
                    NonQuery("DROP TABLE " + (dt.IsIfExists ? "IF EXISTS " : "") + string.Join(", ", dt.Objects.Select(tr.Obj)), tr, sc); break;
                case DropViewStatement dv:
                    NonQuery("DROP VIEW " + (dv.IsIfExists ? "IF EXISTS " : "") + string.Join(", ", dv.Objects.Select(tr.Obj)), tr, sc); break;
                case CreateSchemaStatement _: break;
                default: throw new NotSupportedException("The stand-in does not support " + st.GetType().Name + ": " + Translator.Text(st));
            }
            foreach (var kv in tr.Case) db.Case.TryAdd(kv.Key, kv.Value);
            foreach (var t in tr.Tiny) db.Tiny[t] = true;
            foreach (var d in tr.Deferred)
                if (db.Pending != null) db.Pending.Add(d); else NonQuery(d, tr, sc);
        }

        // ---------------- procedures ----------------
        static readonly HashSet<string> SecurityProcs = new HashSet<string>
        { "sp_addrolemember", "sp_droprolemember", "sp_addlogin", "sp_adduser", "sp_grantdbaccess", "sp_droplogin", "sp_dropuser", "sp_change_users_login", "sp_password" };

        void Execute(ExecuteStatement ex, Scope sc)
        {
            var spec = ex.ExecuteSpecification;
            switch (spec.ExecutableEntity)
            {
                case ExecutableProcedureReference pr:
                    {
                        if (pr.ProcedureReference.ProcedureReference == null) throw new NotSupportedException("EXEC @procedure_variable");
                        var args = new List<Arg>();
                        foreach (var p in pr.Parameters)
                        {
                            var a = new Arg { Name = p.Variable?.Name.TrimStart('@').ToLowerInvariant(), Value = Eval(p.ParameterValue, sc), Output = p.IsOutput };
                            if (p.IsOutput && p.ParameterValue is VariableReference vr) a.SetBack = v => Assign(sc, vr.Name, v);
                            args.Add(a);
                        }
                        int saved = depth; depth++;
                        int ret;
                        try { ret = CallProc(pr.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value, args, false); }
                        finally { depth = saved; }
                        if (spec.Variable != null) Assign(sc, spec.Variable.Name, ret);
                        break;
                    }
                case ExecutableStringList sl:
                    {
                        string sql = string.Concat(sl.Strings.Select(s => Convert.ToString(Eval(s, sc), CultureInfo.InvariantCulture)));
                        // A string EXEC runs at the caller's depth, so at batch level a #table it
                        // creates outlives the EXEC, where SQL Server drops it when the EXEC ends.
                        RunText(sql, new Scope());
                        break;
                    }
                default: throw new NotSupportedException(Translator.Text(ex));
            }
        }

        int CallProc(string name, List<Arg> args, bool fromRpc)
        {
            // The database and schema parts of the name are dropped and procedures are keyed by
            // bare name. So dbo.p and sales.p are one procedure, and otherdb.dbo.p runs the
            // current database's p.
            name = name.Trim('[', ']');
            int dot = name.LastIndexOf('.'); if (dot >= 0) name = name.Substring(dot + 1).Trim('[', ']');
            string key = name.ToLowerInvariant();
            if (key == "sp_executesql")
            {
                if (args.Count == 0) throw new TsqlException("Procedure expects parameter '@statement'.", 201);
                string stmt = Convert.ToString(args[0].Value, CultureInfo.InvariantCulture);
                var sc = new Scope();
                if (args.Count > 1 && (args[1].Name == null || args[1].Name == "params") && args[1].Value is string decl && decl.Trim().Length > 0)
                {
                    var dstmt = Parse("DECLARE " + Regex.Replace(decl, @"\b(OUTPUT|OUT|READONLY)\b", "", RegexOptions.IgnoreCase)).OfType<DeclareVariableStatement>().Single();
                    var given = args.Skip(2).ToList();
                    int pos = 0;
                    foreach (DeclareVariableElement de in dstmt.Declarations)
                    {
                        string vn = de.VariableName.Value.TrimStart('@').ToLowerInvariant();
                        var a = given.FirstOrDefault(g => g.Name == vn) ?? (pos < given.Count && given[pos].Name == null ? given[pos] : null);
                        pos++;
                        if (TableTypeVar(de.VariableName.Value, de.DataType, sc, a?.Value)) continue;
                        var v = new Var { PgType = Translator.PgType(de.DataType) };
                        if (a != null) v.Value = Coerce(a.Value, v.PgType);
                        sc.Vars[vn] = v;
                    }
                    try { Run(Parse(stmt), sc); }
                    finally { DropAll(sc); }
                    foreach (var a in given.Where(g => g.Output && g.Name != null && sc.Vars.ContainsKey(g.Name))) a.SetBack?.Invoke(sc.Vars[a.Name].Value);
                }
                else RunText(stmt, sc);
                return 0;
            }
            if (!db.Procs.TryGetValue(key, out var proc))
            {
                // These security procedures return 0 and change nothing; logins, users and roles
                // are not kept.
                if (SecurityProcs.Contains(key)) return 0;
                throw new TsqlException("Could not find stored procedure '" + name + "'.", 2812);
            }
            var scope = new Scope();
            var used = new HashSet<Arg>();
            for (int i = 0; i < proc.Parameters.Count; i++)
            {
                var p = proc.Parameters[i];
                string pn = p.VariableName.Value.TrimStart('@').ToLowerInvariant();
                var a = args.FirstOrDefault(x => x.Name == pn) ?? (i < args.Count && args[i].Name == null ? args[i] : null);
                if (TableTypeVar(p.VariableName.Value, p.DataType, scope, a?.Value)) { if (a != null) used.Add(a); continue; }
                var v = new Var { PgType = Translator.PgType(p.DataType) };
                if (a != null) used.Add(a);
                // An OUTPUT parameter with no default may be left out and starts as NULL, where
                // SQL Server raises 201 for it as well.
                if (a != null && !a.Default) v.Value = Coerce(a.Value, v.PgType);
                else if (p.Value != null) v.Value = Coerce(Eval(p.Value, scope), v.PgType);
                else if (p.Modifier != ParameterModifier.Output)
                    throw new TsqlException("Procedure or function '" + name + "' expects parameter '@" + p.VariableName.Value.TrimStart('@') + "', which was not supplied.", 201);
                scope.Vars[pn] = v;
            }
            var extra = args.FirstOrDefault(a => !used.Contains(a) && a.Name != null);
            if (extra != null) throw new TsqlException("@" + extra.Name + " is not a parameter for procedure " + name + ".", 8145);
            bool savedNocount = nocount;
            try { Run(proc.StatementList?.Statements ?? new List<TSqlStatement>(), scope); }
            finally { nocount = savedNocount; DropAll(scope); }
            foreach (var a in args.Where(x => x.Output))
            {
                var pname = a.Name ?? proc.Parameters[args.IndexOf(a)].VariableName.Value.TrimStart('@').ToLowerInvariant();
                if (scope.Vars.TryGetValue(pname, out var v)) a.SetBack?.Invoke(v.Value);
            }
            return scope.Ret ?? 0;
        }
    }
}
