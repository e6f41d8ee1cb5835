// Stands in for Microsoft SQL Server: listens for TDS clients on 127.0.0.1 and keeps one PostgreSQL database per
// SQL Server database (created with its helpers on first login).
// Usage: SqlServer [--port 1433] [--pg "Host=...;Port=...;Username=postgres"]
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Npgsql;

namespace SqlServer
{
    class Server
    {
        readonly string pgcs;
        readonly HashSet<string> ready = new();
        readonly ConcurrentDictionary<(string, string), List<(string, bool)>> columns = new();
        long tranIds;

        public Server(string cs) { pgcs = cs; }
        public long NextTransactionId() => Interlocked.Increment(ref tranIds);

        static void Main(string[] args)
        {
            int port = 1433; string cs = "Host=127.0.0.1;Port=5432;Username=postgres";
            for (int i = 0; i + 1 < args.Length; i += 2)
                if (args[i] == "--port") port = int.Parse(args[i + 1]); else if (args[i] == "--pg") cs = args[i + 1];
            var srv = new Server(cs);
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
                        if (Convert.ToInt64(q.ExecuteScalar()) == 0)
                        {
                            var n = Translator.Q(name);
                            using var c = new NpgsqlCommand($"CREATE DATABASE {n} TEMPLATE template0 ENCODING 'UTF8' LC_COLLATE 'C.UTF-8' LC_CTYPE 'C.UTF-8'", admin);
                            c.ExecuteNonQuery();
                            using var d = new NpgsqlCommand($"ALTER DATABASE {n} SET DateStyle = 'ISO, DMY'", admin);
                            d.ExecuteNonQuery();
                        }
                    }
                    using (var conn = new NpgsqlConnection(Cs(name)))
                    {
                        conn.Open();
                        using var init = new NpgsqlCommand(InitSql, conn);
                        init.ExecuteNonQuery();
                    }
                    ready.Add(name);
                }
            var pg = new NpgsqlConnection(Cs(name));
            pg.Open();
            return pg;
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

        public void ClearCache(string db) { columns.Clear(); types.Clear(); }
        readonly ConcurrentDictionary<(uint, short), string> types = new();

        /// <summary>The declared type of a table column (a domain such as tinyint shows here, not in result metadata).</summary>
        public string TypeName(uint table, short att, NpgsqlConnection pg) => types.GetOrAdd((table, att), _ =>
        {
            using var c = new NpgsqlCommand("SELECT t.typname::text FROM pg_attribute a JOIN pg_type t ON t.oid = a.atttypid WHERE a.attrelid = $1 AND a.attnum = $2", pg);
            c.Parameters.Add(new NpgsqlParameter { Value = table, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Oid });
            c.Parameters.Add(new NpgsqlParameter { Value = att });
            return c.ExecuteScalar() as string ?? "";
        });

        /// <summary>The table's columns in order, with the IDENTITY one marked.</summary>
        public List<(string Name, bool Identity)> Columns(string db, string table, NpgsqlConnection pg) =>
            columns.GetOrAdd((db.ToLowerInvariant(), table), _ =>
            {
                var l = new List<(string, bool)>();
                using var c = new NpgsqlCommand("SELECT attname, attidentity <> '' FROM pg_attribute WHERE attrelid = to_regclass($1) AND attnum > 0 AND NOT attisdropped ORDER BY attnum", pg);
                c.Parameters.Add(new NpgsqlParameter { Value = Translator.Q(table) });
                using var r = c.ExecuteReader();
                while (r.Read()) l.Add((r.GetString(0), r.GetBoolean(1)));
                return l;
            });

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
CREATE OR REPLACE FUNCTION object_id(text, text DEFAULT NULL) RETURNS integer LANGUAGE sql STABLE AS
  $f$ SELECT c.oid::integer FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
      WHERE n.nspname = 'public' AND c.relname = lower(regexp_replace(regexp_replace($1 COLLATE ""C"", '^.*\.', ''), '[\[\]]', '', 'g'))
        AND ($2 IS NULL OR upper($2) = 'U' AND c.relkind IN ('r','p') OR upper($2) = 'V' AND c.relkind = 'v') $f$;
CREATE OR REPLACE FUNCTION col_length(text, text) RETURNS smallint LANGUAGE sql STABLE AS
  $f$ SELECT (CASE WHEN a.atttypmod > 0 AND t.typname IN ('varchar','bpchar') THEN a.atttypmod - 4 WHEN t.typlen > 0 THEN t.typlen ELSE -1 END)::smallint
      FROM pg_attribute a JOIN pg_type t ON t.oid = a.atttypid WHERE a.attrelid = object_id($1) AND a.attname = lower($2) AND a.attnum > 0 AND NOT a.attisdropped $f$;
CREATE SCHEMA IF NOT EXISTS sys;
CREATE OR REPLACE VIEW sys.objects AS SELECT c.relname::varchar(128) COLLATE ci AS name, c.oid::integer AS object_id,
  (CASE c.relkind WHEN 'v' THEN 'V ' ELSE 'U ' END)::char(2) AS type
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'public' AND c.relkind IN ('r','p','v');
CREATE OR REPLACE VIEW sys.tables AS SELECT name, object_id FROM sys.objects WHERE type = 'U';
";
    }
}
