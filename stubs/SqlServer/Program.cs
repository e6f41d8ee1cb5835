// Stands in for Microsoft SQL Server: listens for TDS clients on 127.0.0.1 and keeps one PostgreSQL database per
// SQL Server database (created with its helpers on first login). With --init-sql, each user database it creates first
// runs the *.sql files of that folder in name order, split at GO lines as sqlcmd does, through its own T-SQL path.
// Usage: SqlServer [--port 1433] [--pg "Host=...;Port=...;Username=postgres"] [--init-sql DIR] [--create DB[,DB...]]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Npgsql;

namespace SqlServer
{
    class Server
    {
        readonly string pgcs;
        string initDir;
        readonly HashSet<string> ready = new();
        long tranIds;

        public Server(string cs) { pgcs = cs; }
        public long NextTransactionId() => Interlocked.Increment(ref tranIds);

        static void Main(string[] args)
        {
            int port = 1433; string cs = "Host=127.0.0.1;Port=5432;Username=postgres", init = null, create = "";
            for (int i = 0; i + 1 < args.Length; i += 2)
                switch (args[i]) { case "--port": port = int.Parse(args[i + 1]); break; case "--pg": cs = args[i + 1]; break; case "--init-sql": init = args[i + 1]; break; case "--create": create = args[i + 1]; break; }
            var srv = new Server(cs) { initDir = init };
            foreach (var d in create.Split(',', StringSplitOptions.RemoveEmptyEntries)) srv.Open(d).Dispose();
            // Listens on loopback only, so clients on other machines cannot connect as they could
            // to a SQL Server with TCP enabled.
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
            while (true)
            {
                var c = l.AcceptTcpClient(); c.NoDelay = true;
                new Thread(() => new Session(srv, c).Run()) { IsBackground = true }.Start();
            }
        }

        string Cs(string db) => new NpgsqlConnectionStringBuilder(pgcs) { Database = db, Pooling = true, MaxPoolSize = 200, Timeout = 30, CommandTimeout = 0, IncludeErrorDetail = true }.ConnectionString;

        /// <summary>Opens the database, creating it and its T-SQL helpers the first time.</summary>
        public NpgsqlConnection Open(string database)
        {
            var name = database.ToLowerInvariant();
            lock (ready)
                if (!ready.Contains(name))
                {
                    using (var admin = new NpgsqlConnection(Cs("postgres")))
                    {
                        admin.Open();
                        using var q = new NpgsqlCommand("SELECT count(*) FROM pg_database WHERE datname = $1", admin);
                        q.Parameters.Add(new NpgsqlParameter { Value = name });
                        // A database that does not exist is created the first time it is opened,
                        // so a login naming an unknown database succeeds here, while SQL Server
                        // refuses it. Names are lowercased, so names that differ only in case
                        // reach one database.
                        if (Convert.ToInt64(q.ExecuteScalar()) == 0)
                        {   // a database to be loaded is built under a working name and renamed once loaded
                            bool load = initDir != null && name is not ("master" or "tempdb" or "model" or "msdb");
                            var work = load ? name + "$loading" : name;
                            void run(string sql) { using var c = new NpgsqlCommand(sql, admin); c.ExecuteNonQuery(); }
                            if (load) run($"DROP DATABASE IF EXISTS {Translator.Q(work)} WITH (FORCE)");
                            // With the C.UTF-8 collation, plain comparisons and ORDER BY are
                            // case-sensitive and follow code-point order unless a column uses the
                            // ci collation. This differs from the case-insensitive default
                            // collations SQL Server is usually installed with.
                            run($"CREATE DATABASE {Translator.Q(work)} TEMPLATE template0 ENCODING 'UTF8' LC_COLLATE 'C.UTF-8' LC_CTYPE 'C.UTF-8'");
                            // Ambiguous date strings are read day first in every session, while
                            // SQL Server takes the order from the login's language or SET
                            // DATEFORMAT (mdy under us_english).
                            run($"ALTER DATABASE {Translator.Q(work)} SET DateStyle = 'ISO, DMY'");
                            Helpers(work);
                            if (load)
                            {
                                Load(work, name);
                                for (int i = 0; ; i++) // the loader's connections may take a moment to end
                                    try { run($"ALTER DATABASE {Translator.Q(work)} RENAME TO {Translator.Q(name)}"); break; }
                                    catch (PostgresException e) when (e.SqlState == "55006" && i < 50) { Thread.Sleep(100); }
                            }
                        }
                        else Helpers(name);
                    }
                    ready.Add(name);
                }
            var pg = new NpgsqlConnection(Cs(name));
            pg.Open();
            return pg;
        }

        void Helpers(string db)
        {
            using var conn = new NpgsqlConnection(Cs(db));
            conn.Open();
            using var init = new NpgsqlCommand(InitSql, conn);
            init.ExecuteNonQuery();
        }

        /// <summary>Runs the --init-sql scripts on a new database, batch by batch, as a client session would; a failed
        /// statement is logged and the rest goes on, as with sqlcmd.</summary>
        void Load(string work, string name)
        {
            var pg = new NpgsqlConnection(Cs(work));
            pg.Open();
            try
            {
                var s = new Session(this, name, pg);
                foreach (var f in System.IO.Directory.GetFiles(initDir, "*.sql").OrderBy(f => f, StringComparer.Ordinal))
                {
                    int line = 1;
                    // Only a line holding GO alone ends a batch. sqlcmd also accepts GO followed
                    // by a count and runs the batch that many times, but such a line stays inside
                    // the batch text here.
                    foreach (var b in System.Text.RegularExpressions.Regex.Split(System.IO.File.ReadAllText(f), @"^[ \t]*GO[ \t]*\r?$",
                        System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    {
                        if (b.Trim().Length > 0)
                            foreach (var e in s.Script(b)) Console.Error.WriteLine($"init {name}: {System.IO.Path.GetFileName(f)}:{line + b.TakeWhile(char.IsWhiteSpace).Count(c => c == '\n')}: {e}");
                        line += b.Count(c => c == '\n');
                    }
                }
                Console.Error.WriteLine($"init {name}: loaded from {initDir}");
            }
            finally { pg.Dispose(); NpgsqlConnection.ClearPool(pg); }
        }

        public bool Exists(string db)
        {
            using var admin = new NpgsqlConnection(Cs("postgres"));
            admin.Open();
            using var q = new NpgsqlCommand("SELECT count(*) FROM pg_database WHERE datname = $1", admin);
            q.Parameters.Add(new NpgsqlParameter { Value = db.ToLowerInvariant() });
            return Convert.ToInt64(q.ExecuteScalar()) > 0;
        }

        /// <summary>Runs a PostgreSQL client tool (pg_dump, pg_restore) against this cluster.</summary>
        public (int Code, string Error) PgTool(string tool, params string[] args)
        {
            var b = new NpgsqlConnectionStringBuilder(pgcs);
            var exe = System.IO.File.Exists("/usr/lib/postgresql/15/bin/" + tool) ? "/usr/lib/postgresql/15/bin/" + tool : tool;
            var psi = new System.Diagnostics.ProcessStartInfo(exe) { RedirectStandardError = true, RedirectStandardOutput = true };
            if (tool == "pg_dump") foreach (var a in new[] { "-h", b.Host, "-p", b.Port.ToString(), "-U", b.Username ?? "postgres" }) psi.ArgumentList.Add(a);
            foreach (var a in args) psi.ArgumentList.Add(a);
            using var p = System.Diagnostics.Process.Start(psi);
            var err = p.StandardError.ReadToEndAsync(); p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return (p.ExitCode, err.Result);
        }

        // Neither look-up is cached: tables change under ALTER TABLE, in rolled-back transactions and through other
        // stand-in instances on the same cluster, and a stale column list turns into wrong INSERTs.
        /// <summary>The declared type of a table column (a domain such as tinyint shows here, not in result metadata).</summary>
        public string TypeName(uint table, short att, NpgsqlConnection pg)
        {
            using var c = new NpgsqlCommand("SELECT t.typname::text FROM pg_attribute a JOIN pg_type t ON t.oid = a.atttypid WHERE a.attrelid = $1 AND a.attnum = $2", pg);
            c.Parameters.Add(new NpgsqlParameter { Value = table, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Oid });
            c.Parameters.Add(new NpgsqlParameter { Value = att });
            return c.ExecuteScalar() as string ?? "";
        }

        /// <summary>The table's columns in order, with the IDENTITY one marked.</summary>
        public List<(string Name, bool Identity)> Columns(string table, NpgsqlConnection pg)
        {
            var l = new List<(string, bool)>();
            using var c = new NpgsqlCommand("SELECT attname, attidentity <> '' FROM pg_attribute WHERE attrelid = to_regclass($1) AND attnum > 0 AND NOT attisdropped ORDER BY attnum", pg);
            c.Parameters.Add(new NpgsqlParameter { Value = Translator.Q(table) });
            using var r = c.ExecuteReader();
            while (r.Read()) l.Add((r.GetString(0), r.GetBoolean(1)));
            return l;
        }

        /// <summary>What each database needs to read T-SQL: a case-insensitive collation, + on strings, datetime +/- days,
        /// implicit varchar/int and bit/int comparisons, and the catalog functions and views the program asks for.</summary>
        const string InitSql = @"
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_collation WHERE collname = 'ci') THEN
    CREATE COLLATION ci (provider = icu, locale = 'und-u-ks-level2', deterministic = false); END IF;
  IF NOT EXISTS (SELECT 1 FROM pg_collation WHERE collname = 'latin1_general_ci_ai') THEN
    CREATE COLLATION latin1_general_ci_ai (provider = icu, locale = 'und-u-ks-level1', deterministic = false); END IF;
END $$;
DO $$ BEGIN CREATE DOMAIN tinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255); EXCEPTION WHEN duplicate_object THEN NULL; END $$;
CREATE OR REPLACE FUNCTION tsql_isnull(anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2)';
CREATE OR REPLACE FUNCTION tsql_isnull(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2 <> 0)';
CREATE OR REPLACE FUNCTION tsql_add_days(timestamp, integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT $1 + $2 * interval ''1 day''';
CREATE OR REPLACE FUNCTION tsql_sub_days(timestamp, integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT $1 - $2 * interval ''1 day''';
CREATE OR REPLACE FUNCTION tsql_eq_ti(text, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1::integer = $2';
CREATE OR REPLACE FUNCTION tsql_ne_ti(text, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1::integer <> $2';
CREATE OR REPLACE FUNCTION tsql_eq_it(integer, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = $2::integer';
CREATE OR REPLACE FUNCTION tsql_ne_it(integer, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> $2::integer';
CREATE OR REPLACE FUNCTION tsql_eq_bi(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE OR REPLACE FUNCTION tsql_ne_bi(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)';
CREATE OR REPLACE FUNCTION tsql_eq_ib(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) = $2';
CREATE OR REPLACE FUNCTION tsql_ne_ib(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) <> $2';
DO $$ BEGIN
  IF to_regoperator('+(text,text)') IS NULL THEN CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat); END IF;
  IF to_regoperator('+(timestamp,integer)') IS NULL THEN CREATE OPERATOR + (LEFTARG = timestamp, RIGHTARG = integer, FUNCTION = tsql_add_days); END IF;
  IF to_regoperator('-(timestamp,integer)') IS NULL THEN CREATE OPERATOR - (LEFTARG = timestamp, RIGHTARG = integer, FUNCTION = tsql_sub_days); END IF;
  IF to_regoperator('=(text,integer)') IS NULL THEN CREATE OPERATOR = (LEFTARG = text, RIGHTARG = integer, FUNCTION = tsql_eq_ti); END IF;
  IF to_regoperator('<>(text,integer)') IS NULL THEN CREATE OPERATOR <> (LEFTARG = text, RIGHTARG = integer, FUNCTION = tsql_ne_ti); END IF;
  IF to_regoperator('=(integer,text)') IS NULL THEN CREATE OPERATOR = (LEFTARG = integer, RIGHTARG = text, FUNCTION = tsql_eq_it); END IF;
  IF to_regoperator('<>(integer,text)') IS NULL THEN CREATE OPERATOR <> (LEFTARG = integer, RIGHTARG = text, FUNCTION = tsql_ne_it); END IF;
  IF to_regoperator('=(boolean,integer)') IS NULL THEN CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql_eq_bi); END IF;
  IF to_regoperator('<>(boolean,integer)') IS NULL THEN CREATE OPERATOR <> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql_ne_bi); END IF;
  IF to_regoperator('=(integer,boolean)') IS NULL THEN CREATE OPERATOR = (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = tsql_eq_ib); END IF;
  IF to_regoperator('<>(integer,boolean)') IS NULL THEN CREATE OPERATOR <> (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = tsql_ne_ib); END IF;
END $$;
CREATE OR REPLACE FUNCTION tsql_add_i2(integer, smallint) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $2 IS NULL THEN $1 ELSE COALESCE($1, 0) + $2 END';
DO $$ BEGIN
  IF to_regprocedure('tsql_sum(integer)') IS NULL THEN
    CREATE AGGREGATE tsql_sum(integer) (SFUNC = int4pl, STYPE = integer);
    CREATE AGGREGATE tsql_sum(smallint) (SFUNC = tsql_add_i2, STYPE = integer);
    CREATE AGGREGATE tsql_sum(bigint) (SFUNC = int8pl, STYPE = bigint);
    CREATE AGGREGATE tsql_sum(numeric) (SFUNC = numeric_add, STYPE = numeric);
    CREATE AGGREGATE tsql_sum(double precision) (SFUNC = float8pl, STYPE = double precision);
    CREATE AGGREGATE tsql_sum(real) (SFUNC = float4pl, STYPE = real);
  END IF;
END $$;
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype AND castcontext = 'e';
CREATE OR REPLACE FUNCTION isnumeric(text) RETURNS integer LANGUAGE sql IMMUTABLE AS
  $f$ SELECT CASE WHEN $1 COLLATE ""C"" ~ '^\s*[-+]?\$?(\d+\.?\d*|\.\d+)([eEdD][-+]?\d+)?\s*$' THEN 1 ELSE 0 END $f$;
CREATE SCHEMA IF NOT EXISTS sys;
CREATE OR REPLACE VIEW sys.tsql_modules AS SELECT p.proname::text AS name, p.oid, (CASE p.prokind WHEN 'p' THEN 'P ' ELSE 'IF' END)::char(2) AS type, d.description AS definition
  FROM pg_proc p JOIN pg_description d ON d.objoid = p.oid AND d.classoid = 'pg_proc'::regclass WHERE p.pronamespace = 'public'::regnamespace AND d.description LIKE 'CREATE %';
CREATE OR REPLACE FUNCTION object_id(text, text DEFAULT NULL) RETURNS integer LANGUAGE sql STABLE AS
  $f$ SELECT c.oid::integer FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
      WHERE n.nspname = 'public' AND c.relname = lower(regexp_replace(regexp_replace($1 COLLATE ""C"", '^.*\.', ''), '[\[\]]', '', 'g'))
        AND ($2 IS NULL OR upper($2) = 'U' AND c.relkind IN ('r','p') OR upper($2) = 'V' AND c.relkind = 'v')
      UNION ALL SELECT oid::integer FROM sys.tsql_modules WHERE name = lower(regexp_replace(regexp_replace($1 COLLATE ""C"", '^.*\.', ''), '[\[\]]', '', 'g'))
        AND ($2 IS NULL OR upper($2) IN ('P', 'PC') AND type = 'P ' OR upper($2) IN ('IF', 'TF', 'FN') AND type = 'IF') $f$;
CREATE OR REPLACE FUNCTION col_length(text, text) RETURNS smallint LANGUAGE sql STABLE AS
  $f$ SELECT (CASE WHEN a.atttypmod > 0 AND t.typname IN ('varchar','bpchar') THEN a.atttypmod - 4 WHEN t.typlen > 0 THEN t.typlen ELSE -1 END)::smallint
      FROM pg_attribute a JOIN pg_type t ON t.oid = a.atttypid WHERE a.attrelid = object_id($1) AND a.attname = lower($2) AND a.attnum > 0 AND NOT a.attisdropped $f$;
CREATE SCHEMA IF NOT EXISTS sys;
CREATE OR REPLACE VIEW sys.objects AS SELECT c.relname::varchar(128) COLLATE ci AS name, c.oid::integer AS object_id,
  (CASE c.relkind WHEN 'v' THEN 'V ' ELSE 'U ' END)::char(2) AS type
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'public' AND c.relkind IN ('r','p','v')
  UNION ALL SELECT name::varchar(128) COLLATE ci, oid::integer, type FROM sys.tsql_modules;
CREATE OR REPLACE VIEW sys.tables AS SELECT name, object_id FROM sys.objects WHERE type = 'U';
";
    }
}
