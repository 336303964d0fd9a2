// Stands in for Microsoft SQL Server (not to be had on these machines): a TDS server on 127.0.0.1:1433 whose storage
// is a PostgreSQL cluster. At its start it creates each database named on its command line afresh and loads the
// project's T-SQL scripts (db/: tables, views, procedures, seed rows) into it; then it serves System.Data.SqlClient.
//   dotnet SqlServerStandIn.dll --listen 127.0.0.1:1433 --pg "Host=127.0.0.1;Port=5433;Username=postgres"
//                               --db SYLATO_92=db --db SYLATO_Admin=db
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Npgsql;

namespace SqlServerStandIn
{
    /// <summary>
    /// Starts a TDS endpoint whose data lives in PostgreSQL. Main reads --listen, --pg and --db,
    /// and calls Create for each database named. Create drops and remakes the PostgreSQL database
    /// and installs the Compat functions and operators. It then runs the batches that ScriptGroups
    /// and Batches yield through one Session, retrying within a group until a pass makes no
    /// progress. Afterwards it runs the statements held in Pending and resets the identity
    /// sequences. After loading, each accepted client gets its own background thread running
    /// TdsConnection against the shared Server, whose Find and OpenSession resolve database names.
    /// </summary>
    static class Seq
    {
        public static IEnumerable<List<T>> GroupAdjacent<T>(this IEnumerable<T> xs, Func<T, string> key)
        {
            List<T> cur = null; string k = null;
            foreach (var x in xs)
            {
                var kx = key(x);
                if (cur == null || kx != k) { if (cur != null) yield return cur; cur = new List<T>(); k = kx; }
                cur.Add(x);
            }
            if (cur != null) yield return cur;
        }
    }

    sealed class Server
    {
        readonly Dictionary<string, Database> dbs = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);
        Database first;
        string pgBase;

        static int Main(string[] args)
        {
            string listen = "127.0.0.1:1433", pgBase = "Host=127.0.0.1;Port=5433;Username=postgres";
            var dbArgs = new List<(string name, string dir)>();
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--listen": listen = args[++i]; break;
                    case "--pg": pgBase = args[++i]; break;
                    case "--db": { var kv = args[++i].Split('=', 2); dbArgs.Add((kv[0], kv.Length > 1 ? kv[1] : null)); break; }
                    default: Console.Error.WriteLine("usage: --listen HOST:PORT --pg NPGSQL-CONNECTION --db NAME=SCRIPTDIR ..."); return 2;
                }
            }
            if (dbArgs.Count == 0) { Console.Error.WriteLine("sqlserver: no --db given"); return 2; }
            var srv = new Server { pgBase = pgBase };
            foreach (var (name, dir) in dbArgs) srv.Create(name, dir, pgBase);
            var ep = listen.Split(':');
            var l = new TcpListener(IPAddress.Parse(ep[0]), int.Parse(ep[1]));
            l.Start();
            Console.Error.WriteLine("sqlserver: ready on " + listen + " (" + string.Join(", ", srv.dbs.Keys) + ")");
            while (true)
            {
                var c = l.AcceptTcpClient();
                c.NoDelay = true;
                new Thread(() => new TdsConnection(c, srv).Run()) { IsBackground = true }.Start();
            }
        }

        public Database Find(string name)
        {
            // An empty or null database name gives the first database that Create registered. SQL
            // Server instead uses the login's default database, often master.
            if (string.IsNullOrEmpty(name)) return first;
            if (dbs.TryGetValue(name, out var d)) return d;
            throw new TsqlException("Database '" + name + "' does not exist. Make sure that the name is entered correctly.", 911);
        }

        public Session OpenSession(string dbName) => new Session(this, Find(dbName));

        /// <summary>CREATE DATABASE: a new database, empty (no db/ scripts are loaded into it).</summary>
        public void CreateEmpty(string name)
        {
            lock (dbs)
            {
                if (dbs.ContainsKey(name)) throw new TsqlException("Database '" + name + "' already exists. Choose a different database name.", 1801);
                // The new database holds only the Compat functions and operators. SQL Server's
                // CREATE DATABASE starts from a copy of the model database.
                Create(name, null, pgBase);
            }
        }

        void Create(string name, string dir, string pgBase)
        {
            string pgName = name.ToLowerInvariant();
            using (var admin = new NpgsqlConnection(pgBase + ";Database=postgres;Pooling=false"))
            {
                admin.Open();
                // Each call drops any PostgreSQL database of the lowercased name and makes it
                // anew. Data written by clients is therefore lost at every restart, unlike SQL
                // Server, where databases persist.
                new NpgsqlCommand("DROP DATABASE IF EXISTS \"" + pgName + "\" WITH (FORCE)", admin).ExecuteNonQuery();
                try { new NpgsqlCommand("CREATE DATABASE \"" + pgName + "\" TEMPLATE template0 ENCODING 'UTF8' LOCALE_PROVIDER icu ICU_LOCALE 'und' LOCALE 'C.UTF-8'", admin).ExecuteNonQuery(); }
                catch (PostgresException) { new NpgsqlCommand("CREATE DATABASE \"" + pgName + "\" TEMPLATE template0 ENCODING 'UTF8'", admin).ExecuteNonQuery(); }
            }
            var db = new Database { Name = name, ConnStr = pgBase + ";Database=" + pgName + ";Include Error Detail=true;Maximum Pool Size=500", Pending = new List<string>() };
            dbs[name] = db; first ??= db;
            using (var c = new NpgsqlConnection(db.ConnStr)) { c.Open(); new NpgsqlCommand(Compat, c).ExecuteNonQuery(); }
            if (dir == null || !Directory.Exists(dir)) { Console.Error.WriteLine("sqlserver: " + name + ": no scripts folder " + dir); db.Pending = null; return; }

            using var s = new Session(this, db);
            int ok = 0, failed = 0;
            foreach (var group in ScriptGroups(dir, name))
            {
                // Batches of one group that fail (an object they need comes later in the group) are tried again.
                var todo = group.SelectMany(f => Batches(f)).ToList();
                while (todo.Count > 0)
                {
                    var again = new List<(string file, int n, string sql, string err)>();
                    foreach (var b in todo)
                    {
                        try { s.Exec(b.sql); ok++; }
                        catch (Exception e) { again.Add((b.file, b.n, b.sql, TsqlException.Of(e).Message)); }
                    }
                    if (again.Count == todo.Count)
                    {
                        foreach (var b in again) { failed++; Console.Error.WriteLine("sqlserver: " + name + ": " + b.file + " batch " + b.n + ": " + b.err); }
                        break;
                    }
                    todo = again.Select(b => (b.file, b.n, b.sql)).ToList();
                }
            }
            foreach (var fk in db.Pending)
                try { using var c = new NpgsqlConnection(db.ConnStr); c.Open(); new NpgsqlCommand(fk, c).ExecuteNonQuery(); }
                catch (Exception e) { Console.Error.WriteLine("sqlserver: " + name + ": " + fk + ": " + e.Message); }
            db.Pending = null;
            using (var c = new NpgsqlConnection(db.ConnStr)) { c.Open(); new NpgsqlCommand(ResyncAll, c).ExecuteNonQuery(); }
            Console.Error.WriteLine("sqlserver: " + name + ": loaded " + ok + " batches from " + dir + (failed > 0 ? ", " + failed + " failed" : "") + ", " + db.Procs.Count + " procedures, " + db.Funcs.Count + " functions");
        }

        /// <summary>db/ scripts in load order. With db/load-order.txt: the list of the database's "[database NAME]" section, in
        /// groups by folder, db/procedures/*.sql before the first seed/ script unless the section names procedures itself.
        /// Without it: files in the folder itself, tables, views, the other folders, seed last.</summary>
        static IEnumerable<List<string>> ScriptGroups(string dir, string dbName)
        {
            var order = Path.Combine(dir, "load-order.txt");
            if (File.Exists(order))
            {
                List<string> list = null;
                foreach (var raw in File.ReadAllLines(order))
                {
                    var line = raw.Trim();
                    if (line.Length == 0 || line.StartsWith("#")) continue;
                    var m = Regex.Match(line, @"^\[database\s+(.+)\]$", RegexOptions.IgnoreCase);
                    if (m.Success) { if (list != null) break; if (m.Groups[1].Value.Trim().Equals(dbName, StringComparison.OrdinalIgnoreCase)) list = new List<string>(); continue; }
                    list?.Add(line);
                }
                if (list != null)
                {
                    foreach (var sub in new[] { "functions", "procedures" })
                    {
                        var procDir = Path.Combine(dir, sub);
                        if (list.Any(l => l.StartsWith(sub + "/")) || !Directory.Exists(procDir)) continue;
                        var procs = Directory.GetFiles(procDir, "*.sql", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                            .Select(f => Path.GetRelativePath(dir, f).Replace('\\', '/'));
                        int at = list.FindIndex(l => l.StartsWith("seed/"));
                        list.InsertRange(at < 0 ? list.Count : at, procs);
                    }
                    foreach (var g in list.GroupAdjacent(l => l.Split('/')[0]))
                        yield return g.Select(l => Path.Combine(dir, l)).Where(f => { if (File.Exists(f)) return true; Console.Error.WriteLine("sqlserver: " + dbName + ": missing " + f); return false; }).ToList();
                    yield break;
                }
                Console.Error.WriteLine("sqlserver: " + dbName + ": no [database " + dbName + "] section in " + order + "; loading by folders");
            }
            IEnumerable<string> Files(string d) => Directory.GetFiles(d, "*.sql", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal);
            int Rank(string d) => Path.GetFileName(d).ToLowerInvariant() switch
            {
                "tables" => 0, "types" => 0, "views" => 1, "seed" => 3, "data" => 3, _ => 2
            };
            yield return Directory.GetFiles(dir, "*.sql").OrderBy(f => f, StringComparer.Ordinal).ToList();
            foreach (var d in Directory.GetDirectories(dir).OrderBy(Rank).ThenBy(d => d, StringComparer.Ordinal))
                yield return Files(d).ToList();
        }

        static IEnumerable<(string file, int n, string sql)> Batches(string file)
        {
            var text = File.ReadAllText(file);
            var parts = Regex.Split(text, @"^\s*GO\s*(?:--.*)?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            int n = 0;
            foreach (var p in parts) { n++; if (p.Trim().Length > 0) yield return (file, n, p); }
        }

        const string ResyncAll = @"DO $$ DECLARE r record; BEGIN
  FOR r IN SELECT c.relname, a.attname FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace
           WHERE a.attidentity <> '' AND n.nspname = 'public' LOOP
    EXECUTE format('SELECT setval(pg_get_serial_sequence(%L, %L), GREATEST(coalesce(max(%I), 0), 1), max(%I) IS NOT NULL) FROM %I',
                   quote_ident(r.relname), r.attname, r.attname, r.attname, r.relname);
  END LOOP; END $$;";

        /// <summary>T-SQL's built-in functions and conversions that PostgreSQL lacks, made in each database.</summary>
        const string Compat = @"
CREATE COLLATION tsql_ci (provider = icu, locale = 'und-u-ks-level2', deterministic = false);
UPDATE pg_cast SET castcontext = 'i' WHERE castsource = 'int4'::regtype AND casttarget = 'bool'::regtype;
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
CREATE FUNCTION tsql_ts_add(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$SELECT $1 + $2 * interval '1 day'$$;
CREATE FUNCTION tsql_ts_sub(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$SELECT $1 - $2 * interval '1 day'$$;
CREATE OPERATOR + (LEFTARG = timestamp, RIGHTARG = numeric, FUNCTION = tsql_ts_add);
CREATE OPERATOR - (LEFTARG = timestamp, RIGHTARG = numeric, FUNCTION = tsql_ts_sub);
CREATE FUNCTION tsql_bool_eq_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$SELECT $1 = ($2 <> 0)$$;
CREATE FUNCTION tsql_bool_ne_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$SELECT $1 <> ($2 <> 0)$$;
CREATE FUNCTION tsql_int_eq_bool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$SELECT ($1 <> 0) = $2$$;
CREATE FUNCTION tsql_int_ne_bool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$SELECT ($1 <> 0) <> $2$$;
CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql_bool_eq_int);
CREATE OPERATOR <> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql_bool_ne_int);
CREATE OPERATOR = (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = tsql_int_eq_bool);
CREATE OPERATOR <> (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = tsql_int_ne_bool);
CREATE FUNCTION tsql_int(boolean) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT CAST($1 AS integer)$$; -- BIT beside INT (Translator.Results)
CREATE FUNCTION tsql_int(integer) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT $1$$; -- the others as they are (integer and
CREATE FUNCTION tsql_int(smallint) RETURNS smallint LANGUAGE sql IMMUTABLE AS $$SELECT $1$$; -- smallint by name: their implicit casts
CREATE FUNCTION tsql_int(anyelement) RETURNS anyelement LANGUAGE sql IMMUTABLE AS $$SELECT $1$$; -- would make the choice ambiguous)
-- SUM as T-SQL types it (Translator.Function): int of int, smallint and tinyint, bigint of bigint (PostgreSQL's sum widens them)
CREATE AGGREGATE tsql_sum(integer) (SFUNC = int4pl, STYPE = integer);
CREATE FUNCTION tsql_sum_int2(integer, smallint) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT COALESCE($1 + $2, $1, $2)$$;
CREATE AGGREGATE tsql_sum(smallint) (SFUNC = tsql_sum_int2, STYPE = integer);
CREATE AGGREGATE tsql_sum(bigint) (SFUNC = int8pl, STYPE = bigint);
CREATE AGGREGATE tsql_sum(numeric) (SFUNC = numeric_add, STYPE = numeric);
CREATE AGGREGATE tsql_sum(double precision) (SFUNC = float8pl, STYPE = double precision);
DO $$ DECLARE t text; o text; n text; BEGIN
  -- a string compared with a number or a date is converted to it, as T-SQL converts (varchar = int: the varchar to int)
  FOREACH t IN ARRAY ARRAY['int2', 'int4', 'int8', 'numeric', 'float8', 'timestamp', 'date'] LOOP
    FOREACH o IN ARRAY ARRAY['=', '<>', '<', '>', '<=', '>='] LOOP
      n := CASE o WHEN '=' THEN 'eq' WHEN '<>' THEN 'ne' WHEN '<' THEN 'lt' WHEN '>' THEN 'gt' WHEN '<=' THEN 'le' ELSE 'ge' END;
      EXECUTE format('CREATE FUNCTION tsql_%s_%s_text(%s, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS ''SELECT $1 %s CAST($2 AS %s)''', t, n, t, o, t);
      EXECUTE format('CREATE FUNCTION tsql_text_%s_%s(text, %s) RETURNS boolean LANGUAGE sql IMMUTABLE AS ''SELECT CAST($1 AS %s) %s $2''', n, t, t, t, o);
      EXECUTE format('CREATE OPERATOR %s (LEFTARG = %s, RIGHTARG = text, FUNCTION = tsql_%s_%s_text)', o, t, t, n);
      EXECUTE format('CREATE OPERATOR %s (LEFTARG = text, RIGHTARG = %s, FUNCTION = tsql_text_%s_%s)', o, t, n, t);
    END LOOP;
  END LOOP; END $$;
CREATE VIEW database_principals AS SELECT CAST(NULL AS varchar(128)) AS name, CAST(NULL AS varchar(1)) AS type WHERE false; -- sys.database_principals: no users are kept
CREATE FUNCTION len(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT length(rtrim($1))$$;
CREATE FUNCTION datalength(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT 2 * char_length($1)$$; -- as NVARCHAR (LINQ to SQL: DATALENGTH(@p) / 2)
CREATE FUNCTION datalength(bytea) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT octet_length($1)$$;
CREATE FUNCTION charindex(text, text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT strpos($2, $1)$$;
CREATE FUNCTION charindex(text, text, integer) RETURNS integer LANGUAGE sql IMMUTABLE AS
  $$SELECT CASE WHEN strpos(substr($2, greatest($3, 1)), $1) = 0 THEN 0 ELSE strpos(substr($2, greatest($3, 1)), $1) + greatest($3, 1) - 1 END$$;
CREATE FUNCTION stuff(text, integer, integer, text) RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT overlay($1 placing $4 from $2 for $3)$$;
CREATE FUNCTION quotename(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT '[' || replace($1, ']', ']]') || ']'$$;
CREATE FUNCTION rand() RETURNS double precision LANGUAGE sql AS $$SELECT random()$$;
CREATE FUNCTION isnumeric(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT CASE WHEN $1 COLLATE ""C"" ~ '^\s*[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?\s*$' THEN 1 ELSE 0 END$$;
CREATE FUNCTION isdate(text) RETURNS integer LANGUAGE plpgsql IMMUTABLE AS $$BEGIN PERFORM $1::timestamp; RETURN 1; EXCEPTION WHEN others THEN RETURN 0; END$$;
CREATE FUNCTION year(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT extract(year FROM $1)::int$$;
CREATE FUNCTION month(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT extract(month FROM $1)::int$$;
CREATE FUNCTION day(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT extract(day FROM $1)::int$$;
CREATE FUNCTION eomonth(timestamp) RETURNS date LANGUAGE sql IMMUTABLE AS $$SELECT (date_trunc('month', $1) + interval '1 month - 1 day')::date$$;
CREATE FUNCTION eomonth(timestamp, integer) RETURNS date LANGUAGE sql IMMUTABLE AS $$SELECT (date_trunc('month', $1) + ($2 + 1) * interval '1 month' - interval '1 day')::date$$;
CREATE FUNCTION tsql_part(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT CASE lower($1)
  WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter' WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month'
  WHEN 'dy' THEN 'dayofyear' WHEN 'y' THEN 'dayofyear' WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week'
  WHEN 'dw' THEN 'weekday' WHEN 'w' THEN 'weekday' WHEN 'hh' THEN 'hour' WHEN 'mi' THEN 'minute' WHEN 'n' THEN 'minute'
  WHEN 'ss' THEN 'second' WHEN 's' THEN 'second' WHEN 'ms' THEN 'millisecond' ELSE lower($1) END$$;
CREATE FUNCTION dateadd(text, numeric, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$SELECT CASE tsql_part($1)
  WHEN 'year' THEN $3 + trunc($2) * interval '1 year' WHEN 'quarter' THEN $3 + trunc($2) * interval '3 months'
  WHEN 'month' THEN $3 + trunc($2) * interval '1 month' WHEN 'week' THEN $3 + trunc($2) * interval '7 days'
  WHEN 'hour' THEN $3 + trunc($2) * interval '1 hour' WHEN 'minute' THEN $3 + trunc($2) * interval '1 minute'
  WHEN 'second' THEN $3 + trunc($2) * interval '1 second' WHEN 'millisecond' THEN $3 + trunc($2) * interval '1 millisecond'
  ELSE $3 + trunc($2) * interval '1 day' END$$;
CREATE FUNCTION datediff(text, timestamp, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT (CASE tsql_part($1)
  WHEN 'year' THEN extract(year FROM $3) - extract(year FROM $2)
  WHEN 'quarter' THEN (extract(year FROM $3) - extract(year FROM $2)) * 4 + extract(quarter FROM $3) - extract(quarter FROM $2)
  WHEN 'month' THEN (extract(year FROM $3) - extract(year FROM $2)) * 12 + extract(month FROM $3) - extract(month FROM $2)
  WHEN 'week' THEN ((date_trunc('week', $3 + interval '1 day')::date - date_trunc('week', $2 + interval '1 day')::date) / 7)
  WHEN 'hour' THEN extract(epoch FROM date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600
  WHEN 'minute' THEN extract(epoch FROM date_trunc('minute', $3) - date_trunc('minute', $2)) / 60
  WHEN 'second' THEN extract(epoch FROM date_trunc('second', $3) - date_trunc('second', $2))
  WHEN 'millisecond' THEN extract(epoch FROM date_trunc('milliseconds', $3) - date_trunc('milliseconds', $2)) * 1000
  ELSE $3::date - $2::date END)::int$$;
CREATE FUNCTION datepart(text, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT (CASE tsql_part($1)
  WHEN 'year' THEN extract(year FROM $2) WHEN 'quarter' THEN extract(quarter FROM $2) WHEN 'month' THEN extract(month FROM $2)
  WHEN 'dayofyear' THEN extract(doy FROM $2) WHEN 'week' THEN floor((extract(doy FROM $2) + extract(dow FROM date_trunc('year', $2)) - 1) / 7) + 1
  WHEN 'weekday' THEN extract(dow FROM $2) + 1 WHEN 'hour' THEN extract(hour FROM $2) WHEN 'minute' THEN extract(minute FROM $2)
  WHEN 'second' THEN floor(extract(second FROM $2)) WHEN 'millisecond' THEN floor(extract(milliseconds FROM $2)) % 1000
  ELSE extract(day FROM $2) END)::int$$;
CREATE FUNCTION datepart(text, time) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT datepart($1, '1900-01-01'::date + $2)$$;
CREATE FUNCTION datename(text, timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT CASE tsql_part($1)
  WHEN 'month' THEN trim(to_char($2, 'FMMonth')) WHEN 'weekday' THEN trim(to_char($2, 'FMDay')) ELSE datepart($1, $2)::text END$$;
CREATE FUNCTION scope_identity() RETURNS numeric LANGUAGE plpgsql AS $$BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END$$;
CREATE FUNCTION tsql_name(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT lower(regexp_replace(replace(replace($1, '[', ''), ']', ''), '^.*\.', ''))$$;
CREATE FUNCTION object_id(text) RETURNS integer LANGUAGE sql AS $$SELECT to_regclass(quote_ident(tsql_name($1)))::oid::int$$;
CREATE FUNCTION object_id(text, text) RETURNS integer LANGUAGE sql AS $$SELECT to_regclass(quote_ident(tsql_name($1)))::oid::int$$;
CREATE FUNCTION ident_current(text) RETURNS numeric LANGUAGE plpgsql AS $$DECLARE s text; v numeric; BEGIN
  SELECT pg_get_serial_sequence(quote_ident(tsql_name($1)), a.attname) INTO s FROM pg_attribute a
   WHERE a.attrelid = to_regclass(quote_ident(tsql_name($1))) AND a.attidentity <> '';
  IF s IS NULL THEN RETURN NULL; END IF;
  EXECUTE 'SELECT last_value FROM ' || s INTO v; RETURN v; END$$;
";
    }
}
