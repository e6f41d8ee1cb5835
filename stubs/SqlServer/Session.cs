// Stands in for Microsoft SQL Server: one client connection. It answers pre-login and login, SQL batches, RPC calls of
// sp_executesql, transaction-manager requests and attention, and runs each T-SQL statement on PostgreSQL.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;
using NpgsqlTypes;

namespace SqlServer
{
    /// <summary>
    /// Serves one TDS client connection: a reader thread takes packets off the socket, answers
    /// attention at once and queues every other message, while Run handles the queued messages one
    /// by one under pgLock. Batches and sp_executesql calls are parsed with ScriptDom; control
    /// flow, variables and a few commands run in this class, and other statements are translated by
    /// Translator and run on PostgreSQL, with rows, messages and errors written back as TDS tokens.
    /// The variables, the open transaction and the identity values belong to the session and carry
    /// over from one request to the next.
    /// </summary>
    class Var { public string Name; public object Value; public TdsType Tds; public NpgsqlDbType Pg; public bool Output; public int Ordinal; }
    class BatchAbort : Exception { }
    class ReturnSignal : Exception { }
    class AttentionSignal : Exception { }

    class Session : ICatalog
    {
        const int DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;
        readonly Server srv; readonly TcpClient client; Stream net;
        int packetSize = 4096;
        NpgsqlConnection pg; NpgsqlTransaction tran; long tranId; string db;
        /// <summary>
        /// Variables belong to the session, not to the batch. A plain SQL batch never clears them,
        /// so a variable declared in one batch can still be read in later batches, and a second
        /// DECLARE of the same name overwrites the first. Only a connection reset, an sp_executesql
        /// call or a procedure call replaces them. SQL Server scopes variables to one batch and
        /// rejects a redeclaration.
        /// </summary>
        Dictionary<string, Var> vars = new(StringComparer.OrdinalIgnoreCase);
        object lastIdentity, scopeIdentity; int rowCount, lastError, errorNumber; string errorMessage, identityInsert;
        volatile NpgsqlCommand current; bool busy, attention; bool hadError;
        readonly object wlock = new();
        readonly BlockingCollection<(byte Type, byte Status, byte[] Data)> inbox = new();
        readonly Translator tr;
        // NOLOCK reads see other sessions' uncommitted rows, as SQL Server's READ UNCOMMITTED does: a SELECT with a NOLOCK
        // hint, outside a transaction of its own, runs inside the newest read-committed transaction open on the same database
        static readonly ConcurrentDictionary<Session, byte> all = new();
        readonly object pgLock = new();

        public Session(Server s, TcpClient c) { srv = s; client = c; tr = new Translator(this); }
        /// <summary>A session of the server's own, on an open connection: it loads the --init-sql scripts.</summary>
        public Session(Server s, string database, NpgsqlConnection conn) : this(s, null) { db = database; pg = conn; }
        List<string> errors; readonly List<string> notices = new(); // RAISERROR below severity 11 and PRINT in triggers
        void Notices(TdsWriter w) { foreach (var n in notices) w.Message(false, 50000, 1, 0, n); notices.Clear(); }
        /// <summary>Runs one batch and returns its error messages.</summary>
        public List<string> Script(string sql)
        {
            errors = new();
            try { Batch(sql, new TdsWriter(), false); } catch (SqlError e) { errors.Add(e.Message); }
            return errors;
        }

        public void Run()
        {
            try
            {
                net = client.GetStream();
                new Thread(ReadLoop) { IsBackground = true }.Start();
                all[this] = 0;
                foreach (var m in inbox.GetConsumingEnumerable()) lock (pgLock) Handle(m);
            }
            catch (Exception e) { Console.Error.WriteLine("session: " + e.Message); }
            finally
            {
                all.TryRemove(this, out _);
                try { tran?.Rollback(); } catch { }
                pg?.Dispose(); client.Close();
            }
        }

        void ReadLoop()
        {
            try
            {
                while (true)
                {
                    var m = TdsPackets.Read(net);
                    if (m.Data == null) break;
                    if (m.Type == 6)
                    {
                        lock (wlock)
                        {
                            if (busy) { attention = true; try { current?.Cancel(); } catch { } }
                            else Send(AttnDone());
                        }
                        continue;
                    }
                    inbox.Add(m);
                }
            }
            catch (Exception e) { if (Trace) Console.Error.WriteLine("read: " + e.Message); }
            try { current?.Cancel(); } catch { } // the client went away: stop its query
            inbox.CompleteAdding();
        }

        static byte[] AttnDone() { var w = new TdsWriter(); w.Done(0xFD, DoneAttn, 0, 0); return w.Ms.ToArray(); }
        void Send(byte[] data) => TdsPackets.Write(net, 4, data, packetSize);

        void Handle((byte Type, byte Status, byte[] Data) m)
        {
            if (m.Type == 18) { lock (wlock) Send(PreLogin()); return; }
            if (m.Type == 16) { var reply = Login(m.Data, out var size); lock (wlock) Send(reply); if (pg != null && size >= 512 && size <= 32767) packetSize = size; return; }
            var w = new TdsWriter();
            lock (wlock) { busy = true; attention = false; }
            try
            {
                if ((m.Status & 0x18) != 0) { Reset((m.Status & 0x10) == 0); w.Token(0xE3, x => { x.Byte(18); x.Byte(0); x.Byte(0); }); }
                var r = new TdsReader(m.Data);
                if (m.Type is 1 or 3 or 14) { var total = r.I32(); r.Pos = total; }
                hadError = false;
                switch (m.Type)
                {
                    case 1: Batch(r.Ucs2((m.Data.Length - r.Pos) / 2), w, false); break;
                    case 3: Rpc(r, w); break;
                    case 14: Tm(r, w); break;
                    default: throw new SqlError(40000, "TDS message type " + m.Type + " is not supported by the SQL Server stand-in.");
                }
            }
            catch (AttentionSignal) { }
            catch (SqlError e) { w.Message(true, e.Number, 1, e.Class, e.Message); w.Done(0xFD, DoneError, 0, 0); }
            catch (Exception e) { w.Message(true, 50000, 1, 16, e.Message); w.Done(0xFD, DoneError, 0, 0); }
            lock (wlock)
            {
                busy = false;
                Send(attention ? AttnDone() : w.Ms.ToArray());
                attention = false;
            }
        }

        void Reset(bool rollback)
        {
            if (rollback && tran != null) { try { tran.Rollback(); } catch { } tran = null; }
            vars.Clear(); identityInsert = null; lastIdentity = null; rowCount = 0;
            if (tran == null) Simple("DISCARD TEMP");
        }

        // ---------- pre-login and login ----------
        static byte[] PreLogin()
        {
            var opts = new (byte Token, byte[] Data)[] { (0, new byte[] { 15, 0, 0x10, 0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 }) };
            var w = new TdsWriter(); int off = opts.Length * 5 + 1;
            foreach (var o in opts) { w.Byte(o.Token); w.Byte(off >> 8); w.Byte(off); w.Byte(o.Data.Length >> 8); w.Byte(o.Data.Length); off += o.Data.Length; }
            w.Byte(0xFF);
            foreach (var o in opts) w.Bytes(o.Data);
            return w.Ms.ToArray();
        }

        /// <summary>
        /// Only the packet size and the database name are read from the login record; the user name
        /// and password are never examined. SQL Server authenticates the login, and when no
        /// database is named it uses the login's default database rather than always choosing
        /// master.
        /// </summary>
        byte[] Login(byte[] d, out int size)
        {
            string str(int at) { int o = BitConverter.ToUInt16(d, at), n = BitConverter.ToUInt16(d, at + 2); return System.Text.Encoding.Unicode.GetString(d, o, n * 2); }
            size = BitConverter.ToInt32(d, 8);
            db = str(68); if (db == "") db = "master";
            var w = new TdsWriter();
            try { pg = srv.Open(db); pg.Notice += (_, n) => { if (n.Notice.SqlState == "TS001") notices.Add(n.Notice.MessageText); }; }
            catch (Exception e)
            {
                Console.Error.WriteLine("login: " + e.Message);
                w.Message(true, 4060, 1, 11, $"Cannot open database \"{db}\" requested by the login. The login failed.");
                w.Done(0xFD, DoneError, 0, 0); return w.Ms.ToArray();
            }
            w.EnvChange(1, db, "master");
            w.Message(false, 5701, 2, 0, $"Changed database context to '{db}'.");
            w.EnvChangeBytes(7, TdsType.DefaultCollation, new byte[0]);
            w.EnvChange(2, "us_english", "");
            w.Message(false, 5703, 1, 0, "Changed language setting to us_english.");
            w.Token(0xAD, x => { x.Byte(1); x.Bytes(new byte[] { 0x74, 0, 0, 4 }); x.BVarChar("Microsoft SQL Server"); x.Bytes(new byte[] { 15, 0, 0x10, 0 }); });
            w.EnvChange(4, size.ToString(), "4096");
            w.Done(0xFD, 0, 0, 0);
            return w.Ms.ToArray();
        }

        // ---------- requests ----------
        void Rpc(TdsReader r, TdsWriter w)
        {
            var nameLen = r.U16(); string proc = null; int procId = 0;
            if (nameLen == 0xFFFF) procId = r.U16(); else proc = r.Ucs2(nameLen);
            r.U16();
            var ps = new List<(string Name, byte Status, TdsType Type, object Value)>();
            while (!r.Eof)
            {
                var name = r.BVarChar(); var status = r.Byte(); var t = r.TypeInfo();
                ps.Add((name, status, t, r.Value(t)));
            }
            if (procId != 10 && !string.Equals(proc?.Replace("[", "").Replace("]", ""), "sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                if (!Procedure(proc ?? "", ps, w))
                {
                    Error(w, new SqlError(2812, $"Could not find stored procedure '{proc ?? procId.ToString()}'."), true);
                    w.Done(0xFE, DoneError, 0xE0, 0); return;
                }
            }
            else
            {
                vars = new(StringComparer.OrdinalIgnoreCase);
                for (int i = 2; i < ps.Count; i++)
                    vars[ps[i].Name.TrimEnd()] = new Var { Name = ps[i].Name, Value = ps[i].Value, Tds = ps[i].Type, Pg = PgTypeOf(ps[i].Type), Output = (ps[i].Status & 1) != 0, Ordinal = i };
                Batch(ps[0].Value as string ?? "", w, true);
            }
            w.Byte(0x79); w.I32(0);
            foreach (var v in vars.Values.Where(v => v.Output).OrderBy(v => v.Ordinal))
            {
                w.Byte(0xAC); w.U16(v.Ordinal); w.BVarChar(v.Name); w.Byte(1); w.I32(0); w.U16(1);
                w.TypeInfo(v.Tds); w.Value(v.Tds, v.Value);
            }
            w.Done(0xFE, hadError ? DoneError : 0, 0xE0, 0);
        }

        /// <summary>Runs a procedure made by CREATE PROCEDURE: its parameters from the call (by name) or their defaults.</summary>
        bool Procedure(string name, List<(string Name, byte Status, TdsType Type, object Value)> ps, TdsWriter w)
        {
            string text;
            using (var c = new NpgsqlCommand("SELECT definition FROM sys.tsql_modules WHERE name = $1 AND type = 'P '", pg))
            {
                c.Parameters.Add(new NpgsqlParameter { Value = Regex.Replace(name, @"^.*\.|[\[\]]", "").ToLowerInvariant() });
                text = c.ExecuteScalar() as string;
            }
            if (text == null) return false;
            var cp = (CreateProcedureStatement)((TSqlScript)new TSql160Parser(true).Parse(new StringReader(text), out _)).Batches[0].Statements[0];
            vars = new(StringComparer.OrdinalIgnoreCase); scopeIdentity = null;
            try
            {
                foreach (var p in cp.Parameters)
                {
                    var (pgt, tds) = TypeOf(p.DataType);
                    int i = ps.FindIndex(x => x.Name.Trim().Equals(p.VariableName.Value, StringComparison.OrdinalIgnoreCase));
                    if (i >= 0) vars[p.VariableName.Value] = new Var { Name = ps[i].Name, Value = ps[i].Value, Tds = ps[i].Type, Pg = pgt, Output = (ps[i].Status & 1) != 0, Ordinal = i };
                    else if (p.Value != null) vars[p.VariableName.Value] = new Var { Name = p.VariableName.Value, Value = Scalar(tr.Select(p.Value, false)), Tds = tds, Pg = pgt };
                    else throw new SqlError(201, $"Procedure or function '{cp.ProcedureReference.Name.BaseIdentifier.Value}' expects parameter '{p.VariableName.Value}', which was not supplied.");
                }
                ExecList(cp.StatementList.Statements, w, true, false);
            }
            catch (SqlError e) { Error(w, e, true); }
            catch (BatchAbort) { }
            catch (ReturnSignal) { }
            return true;
        }

        void Tm(TdsReader r, TdsWriter w)
        {
            var type = r.U16();
            var old = BitConverter.GetBytes(tranId);
            switch (type)
            {
                case 5:
                    var iso = r.Byte();
                    // A second BEGIN while a transaction is open is an error here, and @@TRANCOUNT
                    // can only be 0 or 1. SQL Server nests BEGIN TRANSACTION, raising @@TRANCOUNT
                    // by one each time.
                    if (tran != null) throw new SqlError(40000, "The SQL Server stand-in does not nest transactions.");
                    tran = pg.BeginTransaction(iso switch { 1 => System.Data.IsolationLevel.ReadUncommitted, 3 or 5 => System.Data.IsolationLevel.RepeatableRead, 4 => System.Data.IsolationLevel.Serializable, _ => System.Data.IsolationLevel.ReadCommitted });
                    tranId = srv.NextTransactionId();
                    w.EnvChangeBytes(8, BitConverter.GetBytes(tranId), new byte[0]);
                    break;
                case 7: case 8:
                    if (tran == null) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    try { if (type == 7) tran.Commit(); else tran.Rollback(); }
                    catch (PostgresException e) { tran = null; w.EnvChangeBytes(10, new byte[0], old); throw Map(e, null); }
                    finally { tran = null; }
                    w.EnvChangeBytes(type == 7 ? 9 : 10, new byte[0], old);
                    break;
                case 9: r.BVarChar(); break;
                // Every other transaction-manager request, including the distributed-transaction
                // ones, is refused here. SQL Server can enlist a session in a distributed
                // transaction.
                default: throw new SqlError(40000, "Distributed transactions are not supported by the SQL Server stand-in.");
            }
            w.Done(0xFD, 0, 0, 0);
        }

        // ---------- T-SQL batches ----------
        void Batch(string sql, TdsWriter w, bool inProc)
        {
            scopeIdentity = null; // each batch and each sp_executesql call is its own scope
            var script = new TSql160Parser(true).Parse(new StringReader(sql), out var errs) as TSqlScript;
            if (errs.Count > 0 || script.Batches.Count > 1)
            {
                var m = errs.Count > 0 ? Regex.Match(errs[0].Message, @"^Incorrect syntax near (.*)\.$") : null;
                var text = errs.Count == 0 ? "Incorrect syntax near 'GO'." : m.Success ? $"Incorrect syntax near '{m.Groups[1].Value.Trim('\'')}'." : errs[0].Message;
                Error(w, new SqlError(102, text, 15), inProc);
            }
            else
            {
                try { ExecList(script.Batches.SelectMany(b => b.Statements), w, inProc, false); }
                catch (BatchAbort) { }
                catch (ReturnSignal) { }
            }
            if (!inProc) w.Done(0xFD, hadError ? DoneError : 0, 0, 0);
        }

        void Error(TdsWriter w, SqlError e, bool inProc)
        {
            Notices(w); hadError = true; lastError = e.Number; errors?.Add(e.Number + ": " + e.Message);
            w.Message(true, e.Number, 1, e.Class, e.Message);
            w.Done(inProc ? (byte)0xFF : (byte)0xFD, DoneError | DoneMore, 0, 0);
        }

        void ExecList(IEnumerable<TSqlStatement> list, TdsWriter w, bool inProc, bool inTry)
        {
            foreach (var s in list)
            {
                try
                {
                    try { Exec(s, w, inProc, inTry); lastError = 0; }
                    catch (Exception e) when (e is not (SqlError or BatchAbort or ReturnSignal or AttentionSignal))
                    { Console.Error.WriteLine("statement: " + e.GetType().Name + ": " + e.Message); throw new SqlError(50000, e.Message, 16, true); }
                }
                catch (SqlError e) when (!inTry)
                {
                    if (Trace) Console.Error.WriteLine($"error {e.Number}: {e.Message}");
                    Error(w, e, inProc);
                    if (e.AbortsBatch) throw new BatchAbort();
                }
            }
        }

        void Done(TdsWriter w, bool inProc) => w.Done(inProc ? (byte)0xFF : (byte)0xFD, DoneMore, 0, 0);

        void Exec(TSqlStatement s, TdsWriter w, bool inProc, bool inTry)
        {
            if (attention) throw new AttentionSignal();
            switch (s)
            {
                case BeginEndBlockStatement b: ExecList(b.StatementList.Statements, w, inProc, inTry); return;
                case IfStatement i:
                    if (Convert.ToInt32(Scalar(tr.Select(i.Predicate, true))) == 1) ExecList(new[] { i.ThenStatement }, w, inProc, inTry);
                    else if (i.ElseStatement != null) ExecList(new[] { i.ElseStatement }, w, inProc, inTry);
                    return;
                case TryCatchStatement t:
                    try { ExecList(t.TryStatements.Statements, w, inProc, true); }
                    catch (SqlError e) { errorMessage = e.Message; errorNumber = e.Number; ExecList(t.CatchStatements.Statements, w, inProc, inTry); }
                    return;
                case DeclareVariableStatement d:
                    foreach (var e in d.Declarations)
                    {
                        var (pgt, tds) = TypeOf(e.DataType);
                        var v = new Var { Name = e.VariableName.Value, Pg = pgt, Tds = tds };
                        if (e.Value != null) v.Value = Scalar(tr.Select(e.Value, false));
                        vars[v.Name] = v;
                    }
                    Done(w, inProc); return;
                case SetVariableStatement sv:
                    {
                        if (!vars.TryGetValue(sv.Variable.Name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{sv.Variable.Name}\".", 15, true);
                        if (sv.Expression is FunctionCall f && f.FunctionName.Value.Equals("SCOPE_IDENTITY", StringComparison.OrdinalIgnoreCase)) v.Value = scopeIdentity;
                        else v.Value = Scalar(tr.Select(sv.Expression, false));
                        Done(w, inProc); return;
                    }
                case SetIdentityInsertStatement si:
                    {
                        var table = Translator.TableName(si.Table);
                        var cols = Columns(table);
                        if (cols.Count == 0) throw new SqlError(208, $"Invalid object name '{si.Table.BaseIdentifier.Value}'.", 16, true);
                        if (!cols.Any(c => c.Identity)) throw new SqlError(8106, $"Table '{si.Table.BaseIdentifier.Value}' does not have the identity property. Cannot perform SET operation.");
                        if (si.IsOn && identityInsert != null && identityInsert != table)
                            throw new SqlError(8107, $"IDENTITY_INSERT is already ON for table '{db}.dbo.{identityInsert}'. Cannot perform SET operation for table '{si.Table.BaseIdentifier.Value}'.");
                        identityInsert = si.IsOn ? table : identityInsert == table ? null : identityInsert;
                        Done(w, inProc); return;
                    }
                // Only DBCC CHECKIDENT does anything here; every other DBCC command is accepted
                // and returns only a DONE token, while SQL Server carries out the command and
                // reports its results.
                case DbccStatement dbcc:
                    if (dbcc.Command == DbccCommand.CheckIdent) CheckIdent(s);
                    Done(w, inProc); return;
                // These statements are accepted and produce only a DONE token. SQL Server applies
                // SET options and the isolation level, switches the database on USE, alters the
                // database, and sends a PRINT's text to the client as an informational message.
                case PredicateSetStatement: case SetOnOffStatement: case SetCommandStatement: case SetTransactionIsolationLevelStatement:
                case UseStatement: case PrintStatement: case AlterDatabaseStatement:
                    Done(w, inProc); return;
                case BackupDatabaseStatement bk: Backup(bk, w); Done(w, inProc); return;
                // BACKUP LOG is always refused with this message, whatever the database's recovery
                // model. SQL Server refuses it only under the simple recovery model and backs up
                // the log under the full or bulk-logged models.
                case BackupTransactionLogStatement:
                    throw new SqlError(4208, "The statement BACKUP LOG is not allowed while the recovery model is SIMPLE. Use BACKUP DATABASE or change the recovery model using ALTER DATABASE.");
                case RestoreStatement { Kind: RestoreStatementKind.VerifyOnly } rv: Verify(rv, w); Done(w, inProc); return;
                case CreateFunctionStatement { ReturnType: SelectFunctionReturnType } cf: CreateFunction(cf); Done(w, inProc); return;
                case CreateTriggerStatement ct:
                    {
                        var sqls = tr.Trigger(ct);
                        Guard(() => { foreach (var q in sqls) Simple(q); return 0; });
                        Done(w, inProc); return;
                    }
                case CreateProcedureStatement cp:
                    {   // the body stays T-SQL, kept as the comment of an empty PostgreSQL procedure; a call runs it here
                        var n = Translator.Q(Translator.TableName(cp.ProcedureReference.Name));
                        Guard(() => { Simple($"CREATE PROCEDURE {n}() LANGUAGE sql AS ''"); Simple($"COMMENT ON PROCEDURE {n} IS {Definition(cp)}"); return 0; });
                        Done(w, inProc); return;
                    }
                case ReturnStatement: throw new ReturnSignal();
                // An EXECUTE inside a batch always fails with error 2812, even for a procedure
                // made by CREATE PROCEDURE; such procedures run only through an RPC request. SQL
                // Server runs the procedure named in the statement.
                case ExecuteStatement ex:
                    throw new SqlError(2812, $"Could not find stored procedure '{(ex.ExecuteSpecification.ExecutableEntity as ExecutableProcedureReference)?.ProcedureReference?.ProcedureReference?.Name?.BaseIdentifier?.Value}'.");
            }
            var q = tr.Translate(s);
            var other = tran == null && s is SelectStatement { Into: null } && NoLock.In(s)
                ? all.Keys.Where(o => o != this && o.db == db && o.tran != null && o.tran.IsolationLevel <= System.Data.IsolationLevel.ReadCommitted).OrderByDescending(o => o.tranId).FirstOrDefault() : null;
            if (other == null) { RunPg(q, w, inProc); return; }
            lock (other.pgLock)
            {
                if (other.tran == null) { RunPg(q, w, inProc); return; }
                var (myPg, myTran) = (pg, tran);
                (pg, tran) = (other.pg, other.tran);   // Guard's savepoint keeps the other transaction whole if the read fails
                try { RunPg(q, w, inProc); } finally { (pg, tran) = (myPg, myTran); }
            }
        }

        class NoLock : TSqlFragmentVisitor
        {
            bool found;
            public override void Visit(TableHint h) { found |= h.HintKind is TableHintKind.NoLock or TableHintKind.ReadUncommitted; }
            public static bool In(TSqlFragment f) { var v = new NoLock(); f.Accept(v); return v.found; }
        }

        /// <summary>An inline table-valued function becomes a SQL function returning the columns its query gives.</summary>
        void CreateFunction(CreateFunctionStatement cf)
        {
            var f = tr.InlineFunction(cf);
            Guard(() =>
            {
                var cols = new List<string>();
                Simple("CREATE TEMP VIEW tsql_function_probe AS " + f.Probe);
                try
                {
                    using var c = new NpgsqlCommand("SELECT attname, format_type(atttypid, atttypmod) FROM pg_attribute WHERE attrelid = 'tsql_function_probe'::regclass AND attnum > 0 ORDER BY attnum", pg);
                    using (var r = c.ExecuteReader()) while (r.Read()) cols.Add(Translator.Q(r.GetString(0).ToLowerInvariant()) + " " + r.GetString(1));
                }
                finally { Simple("DROP VIEW tsql_function_probe"); }
                Simple($"CREATE FUNCTION {f.Name}({f.Args}) RETURNS TABLE ({string.Join(", ", cols)}) LANGUAGE sql STABLE AS $tsql$ {f.Body} $tsql$");
                Simple($"COMMENT ON FUNCTION {f.Name} IS {Definition(cf)}");
                return 0;
            });
        }

        static string Definition(TSqlFragment f) => "'" + string.Concat(Enumerable.Range(f.FirstTokenIndex, f.LastTokenIndex - f.FirstTokenIndex + 1)
            .Select(i => f.ScriptTokenStream[i].Text)).Replace("'", "''") + "'";

        string Text(ScalarExpression e) => e switch
        {
            Literal l => l.Value,
            VariableReference v => Convert.ToString(Variable(v.Name, out _)),
            _ => Convert.ToString(Scalar(tr.Select(e, false)))
        };
        /// <summary>A Windows path the program may send, as a path here.</summary>
        static string LocalPath(string p) => Regex.Replace(p.Replace('\\', '/'), "^[A-Za-z]:", "");

        /// <summary>BACKUP DATABASE writes the database with pg_dump to each disk device.</summary>
        void Backup(BackupDatabaseStatement b, TdsWriter w)
        {
            var name = b.DatabaseName.ValueExpression != null ? Text(b.DatabaseName.ValueExpression) : b.DatabaseName.Value;
            var files = b.Devices.Select(d => d.DeviceType == DeviceType.Disk && d.PhysicalDevice != null ? LocalPath(Text(d.PhysicalDevice))
                : throw new SqlError(3206, $"Backup device '{d.LogicalDevice?.Value}' does not exist.")).ToList();
            if (!srv.Exists(name)) throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
            var watch = System.Diagnostics.Stopwatch.StartNew();
            foreach (var f in files)
            {
                try { Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(f))); } catch (Exception) { }
                var (code, err) = srv.PgTool("pg_dump", "-Fc", "-f", f, name.ToLowerInvariant());
                if (code != 0)
                {
                    w.Message(true, 3201, 1, 16, $"Cannot open backup device '{f}'. Operating system error: {err.Trim()}.");
                    throw new SqlError(3013, "BACKUP DATABASE is terminating abnormally.");
                }
            }
            // The ten progress messages are sent only after all the dumps have finished, and the
            // page count comes from the size of the dump files, not from database pages. For
            // example, one 100000-byte file gives 100000 / 8192 = 12, plus 1, so the message
            // reports 13 pages.
            for (int p = 10; p <= 100; p += 10) w.Message(false, 3211, 1, 0, $"{p} percent processed.");
            var pages = files.Sum(f => new FileInfo(f).Length) / 8192 + 1;
            var secs = Math.Max(watch.Elapsed.TotalSeconds, 0.001);
            w.Message(false, 3014, 1, 0, $"BACKUP DATABASE successfully processed {pages} pages in {secs:0.000} seconds ({pages * 8192 / 1048576.0 / secs:0.000} MB/sec).".Replace(',', '.'));
        }

        /// <summary>RESTORE VERIFYONLY reads the backup file's table of contents.</summary>
        void Verify(RestoreStatement r, TdsWriter w)
        {
            foreach (var d in r.Devices)
            {
                var f = LocalPath(Text(d.PhysicalDevice));
                if (!File.Exists(f)) throw new SqlError(3201, $"Cannot open backup device '{f}'. Operating system error 2(The system cannot find the file specified.).");
                if (srv.PgTool("pg_restore", "-l", f).Code != 0) throw new SqlError(3013, "VERIFY DATABASE is terminating abnormally.");
            }
            // The message always names backup set 1, and every device in the statement must pass
            // pg_restore's listing. SQL Server checks the backup set chosen by the FILE option.
            w.Message(false, 3262, 1, 0, "The backup set on file 1 is valid.");
        }

        void CheckIdent(TSqlStatement s)
        {
            var text = string.Concat(Enumerable.Range(s.FirstTokenIndex, s.LastTokenIndex - s.FirstTokenIndex + 1).Select(i => s.ScriptTokenStream[i].Text));
            var m = Regex.Match(text, @"CHECKIDENT\s*\(\s*N?'?\[?(?:dbo\]?\.\[?)?([^'\],\s]+)\]?'?\s*(?:,\s*RESEED\s*(?:,\s*(-?\d+))?)?", RegexOptions.IgnoreCase);
            var table = m.Groups[1].Value.ToLowerInvariant();
            var id = Columns(table).FirstOrDefault(c => c.Identity).Name;
            if (id == null) throw new SqlError(7997, $"'{table}' does not contain an identity column.");
            if (!m.Groups[2].Success) return;
            Simple($"SELECT setval(pg_get_serial_sequence('{Translator.Q(table).Replace("'", "''")}', '{id.Replace("'", "''")}'), {long.Parse(m.Groups[2].Value) + 1}, false)");
        }

        object Scalar(PgStatement q)
        {
            using var cmd = Command(q);
            try { return Guard(() => { var v = cmd.ExecuteScalar(); return v is DBNull ? null : v; }); }
            finally { current = null; }
        }

        static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSERVER_TRACE") == "1";
        NpgsqlCommand Command(PgStatement q)
        {
            if (Trace) Console.Error.WriteLine("pg: " + q.Sql);
            var cmd = new NpgsqlCommand(q.Sql, pg) { CommandTimeout = 0 };
            foreach (var a in q.Args) cmd.Parameters.Add(a);
            current = cmd;
            return cmd;
        }

        /// <summary>Runs PostgreSQL work; inside a transaction a savepoint undoes only the failed statement, as SQL Server does.</summary>
        T Guard<T>(Func<T> f)
        {
            bool sp = tran != null;
            for (int attempt = 0; ; attempt++)
            {
                if (sp) Simple("SAVEPOINT tsql_stmt");
                try { var r = f(); if (sp) Simple("RELEASE SAVEPOINT tsql_stmt"); return r; }
                catch (PostgresException e)
                {
                    if (sp) Simple("ROLLBACK TO SAVEPOINT tsql_stmt");
                    if (e.SqlState == "TS609" && tran != null) { try { tran.Rollback(); } catch { } tran = null; } // ROLLBACK TRAN in a trigger ends the transaction
                    if (attention) throw new AttentionSignal();
                    if (e.SqlState is "42P18" or "42P08" && attempt == 0 && current != null)
                    {   // a string parameter with nothing around it to give it a type: it is text
                        foreach (NpgsqlParameter p in current.Parameters) if (p.NpgsqlDbType == NpgsqlDbType.Unknown) p.NpgsqlDbType = NpgsqlDbType.Text;
                        continue;
                    }
                    throw Map(e, current?.CommandText);
                }
            }
        }

        void Simple(string sql) { using var c = new NpgsqlCommand(sql, pg); c.ExecuteNonQuery(); }

        void RunPg(PgStatement q, TdsWriter w, bool inProc)
        {
            int status = DoneMore; long count = 0; Action finish = null;
            using (var cmd = Command(q))
                try
                {
                    Guard(() =>
                    {
                        using (var r = q.AlterTable == null ? cmd.ExecuteReader() : AroundViews(q.AlterTable, cmd))
                        {
                            if (q.Returning != null) { while (r.Read()) { lastIdentity = scopeIdentity = Convert.ToDecimal(r.GetValue(0)); count++; } }
                            else if (r.FieldCount > 0) finish = WriteRows(r, w, out count);
                            else count = Math.Max(0, r.RecordsAffected);
                        }
                        finish?.Invoke();
                        if (q.Reseed.Table != null) Reseed(q.Reseed.Table, q.Reseed.Col);
                        foreach (var n in q.Names)
                            Simple($"COMMENT ON CONSTRAINT {Translator.Q(n.Name)} ON {Translator.Q(n.Table)} IS '{n.Written.Replace("'", "''")}'");
                        return 0;
                    });
                }
                finally { current = null; }
            rowCount = (int)count; Notices(w);
            if (q.CurCmd != 0) status |= DoneCount;
            w.Done(inProc ? (byte)0xFF : (byte)0xFD, status, q.CurCmd, count);
        }

        /// <summary>PostgreSQL will not change a column type under a view; SQL Server will. The views on the table are
        /// dropped and made again from their own definitions around the change.</summary>
        NpgsqlDataReader AroundViews(string table, NpgsqlCommand cmd)
        {
            var views = new List<(string Name, string Def)>();
            using (var c = new NpgsqlCommand("SELECT DISTINCT v.oid::regclass::text, pg_get_viewdef(v.oid) FROM pg_depend d JOIN pg_rewrite r ON r.oid = d.objid " +
                "JOIN pg_class v ON v.oid = r.ev_class WHERE d.refobjid = to_regclass($1) AND v.oid <> d.refobjid", pg))
            {
                c.Parameters.Add(new NpgsqlParameter { Value = Translator.Q(table) });
                using var r = c.ExecuteReader();
                while (r.Read()) views.Add((r.GetString(0), r.GetString(1)));
            }
            if (views.Count == 0) return cmd.ExecuteReader();
            bool own = tran == null;
            if (own) Simple("BEGIN");
            try
            {
                foreach (var v in views) Simple("DROP VIEW " + v.Name);
                cmd.ExecuteNonQuery();
                foreach (var v in views) Simple("CREATE VIEW " + v.Name + " AS " + v.Def);
                if (own) Simple("COMMIT");
            }
            catch { if (own) Simple("ROLLBACK"); throw; }
            using var none = new NpgsqlCommand("SELECT WHERE false", pg);
            return none.ExecuteReader();
        }

        /// <summary>After explicit identity values SQL Server moves the identity up to the largest value.</summary>
        void Reseed(string table, string col)
        {
            using var c = new NpgsqlCommand($"SELECT pg_get_serial_sequence($1, $2), (SELECT max({Translator.Q(col)}) FROM {Translator.Q(table)})", pg);
            c.Parameters.Add(new NpgsqlParameter { Value = Translator.Q(table) }); c.Parameters.Add(new NpgsqlParameter { Value = col });
            string seq; long max;
            using (var r = c.ExecuteReader()) { r.Read(); if (r.IsDBNull(0) || r.IsDBNull(1)) return; seq = r.GetString(0); max = Convert.ToInt64(r.GetValue(1)); }
            using var q = new NpgsqlCommand($"SELECT last_value, is_called FROM {seq}", pg);
            long next;
            using (var r = q.ExecuteReader()) { r.Read(); next = r.GetInt64(0) + (r.GetBoolean(1) ? 1 : 0); }
            if (max + 1 > next) Simple($"SELECT setval('{seq.Replace("'", "''")}', {max + 1}, false)");
        }

        /// <summary>Reads a result set; the returned action writes it once the reader is closed (tinyint columns need a catalog look-up).</summary>
        Action WriteRows(NpgsqlDataReader r, TdsWriter w, out long count)
        {
            int n = r.FieldCount;
            var rows = new List<object[]>();
            while (r.Read())
            {
                var row = new object[n];
                for (int i = 0; i < n; i++) row[i] = r.IsDBNull(i) ? null : Read(r, i);
                rows.Add(row);
                if (attention) throw new AttentionSignal();
            }
            count = rows.Count;
            var cols = new (string Name, TdsType Type)[n];
            var small = new List<(int I, uint Table, short Att)>();
            System.Collections.ObjectModel.ReadOnlyCollection<Npgsql.Schema.NpgsqlDbColumn> schema = null;
            for (int i = 0; i < n; i++)
            {
                var name = r.GetName(i);
                cols[i] = (name == "?column?" ? "" : name, MapType(r.GetDataTypeName(i), rows, i));
                if (cols[i].Type.Code == 0x26 && cols[i].Type.Size == 2 && (schema ??= r.GetColumnSchema())[i].TableOID != 0)
                    small.Add((i, schema[i].TableOID, schema[i].ColumnAttributeNumber ?? 0));
            }
            return () =>
            {
                foreach (var c in small) if (srv.TypeName(c.Table, c.Att, pg) == "tinyint") cols[c.I].Type = TdsType.Int(1);
                var o = new TdsWriter();
                o.ColMetadata(cols);
                foreach (var row in rows)
                {
                    o.Byte(0xD1);
                    for (int i = 0; i < n; i++) o.Value(cols[i].Type, row[i]);
                }
                w.Bytes(o.Ms.ToArray());
            };
        }

        static object Read(NpgsqlDataReader r, int i)
        {
            try { var v = r.GetValue(i); return v is DateTime dt && dt.Kind == DateTimeKind.Utc ? dt.ToLocalTime() : v; }
            catch (OverflowException) { return (decimal)r.GetDouble(i); }
            catch (InvalidCastException) { return r.GetFieldValue<string>(i); }
        }

        static TdsType MapType(string pgType, List<object[]> rows, int col)
        {
            var m = Regex.Match(pgType, @"^([a-z ]+?)(?:\((\d+)(?:,\s*(\d+))?\))?( with(out)? time zone)?$");
            var baseName = m.Success ? m.Groups[1].Value : pgType;
            int a = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : -1, b = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
            switch (baseName)
            {
                case "integer": return TdsType.Int(4);
                case "bigint": return TdsType.Int(8);
                case "smallint": return TdsType.Int(2);
                case "boolean": return TdsType.Bit;
                case "double precision": return TdsType.Float(8);
                case "real": return TdsType.Float(4);
                case "numeric":
                    if (a > 0) return TdsType.Dec(Math.Min(a, 38), b);
                    var scale = rows.Select(x => x[col] is decimal d ? (int)((decimal.GetBits(d)[3] >> 16) & 0xFF) : 0).DefaultIfEmpty(0).Max();
                    return TdsType.Dec(38, Math.Min(scale, 12));
                case "timestamp": case "timestamptz": return TdsType.DateTime;
                case "date": return TdsType.Date;
                case "time": return TdsType.Time;
                case "bytea": return TdsType.VarBinary;
                case "uuid": return TdsType.Guid;
                case "character varying": case "character": return TdsType.NVarChar(a);
            }
            return TdsType.NVarChar(-1);
        }

        static NpgsqlDbType PgTypeOf(TdsType t) => t.Code switch
        {
            0x26 => t.Size switch { 1 or 2 => NpgsqlDbType.Smallint, 4 => NpgsqlDbType.Integer, _ => NpgsqlDbType.Bigint },
            0x30 or 0x34 => NpgsqlDbType.Smallint, 0x38 => NpgsqlDbType.Integer, 0x7F => NpgsqlDbType.Bigint,
            0x68 or 0x32 => NpgsqlDbType.Boolean,
            0x6D => t.Size == 4 ? NpgsqlDbType.Real : NpgsqlDbType.Double, 0x3E => NpgsqlDbType.Double, 0x3B => NpgsqlDbType.Real,
            0x6A or 0x6C or 0x37 or 0x3F or 0x6E or 0x3C or 0x7A => NpgsqlDbType.Numeric,
            0x6F or 0x3D or 0x3A or 0x2A => NpgsqlDbType.Timestamp, 0x2B => NpgsqlDbType.TimestampTz,
            0x28 => NpgsqlDbType.Date, 0x29 => NpgsqlDbType.Time,
            0xA5 or 0xAD or 0x22 => NpgsqlDbType.Bytea, 0x24 => NpgsqlDbType.Uuid,
            _ => NpgsqlDbType.Unknown
        };

        static (NpgsqlDbType, TdsType) TypeOf(DataTypeReference d)
        {
            var o = (d as SqlDataTypeReference)?.SqlDataTypeOption ?? SqlDataTypeOption.NVarChar;
            var p = (d as SqlDataTypeReference)?.Parameters.Select(x => x.Value).ToList() ?? new();
            TdsType t = o switch
            {
                SqlDataTypeOption.Int => TdsType.Int(4), SqlDataTypeOption.BigInt => TdsType.Int(8),
                SqlDataTypeOption.SmallInt => TdsType.Int(2), SqlDataTypeOption.TinyInt => TdsType.Int(1), SqlDataTypeOption.Bit => TdsType.Bit,
                SqlDataTypeOption.Decimal or SqlDataTypeOption.Numeric => TdsType.Dec(p.Count > 0 ? int.Parse(p[0]) : 18, p.Count > 1 ? int.Parse(p[1]) : 0),
                SqlDataTypeOption.Money or SqlDataTypeOption.SmallMoney => TdsType.Dec(19, 4),
                SqlDataTypeOption.Float => TdsType.Float(8), SqlDataTypeOption.Real => TdsType.Float(4),
                SqlDataTypeOption.DateTime or SqlDataTypeOption.SmallDateTime or SqlDataTypeOption.DateTime2 => TdsType.DateTime,
                SqlDataTypeOption.Date => TdsType.Date, SqlDataTypeOption.Time => TdsType.Time,
                SqlDataTypeOption.VarBinary or SqlDataTypeOption.Binary or SqlDataTypeOption.Image => TdsType.VarBinary,
                _ => TdsType.NVarChar(-1)
            };
            return (PgTypeOf(t), t);
        }

        /// <summary>A PostgreSQL error as the SQL Server error the client expects.</summary>
        SqlError Map(PostgresException e, string sql)
        {
            string obj = e.TableName, col = e.ColumnName, k = e.ConstraintName;
            if (k != null)
                try
                {
                    using var c = new NpgsqlCommand("SELECT d.description FROM pg_constraint c JOIN pg_description d ON d.objoid = c.oid WHERE c.conname = $1 LIMIT 1", pg);
                    c.Parameters.Add(new NpgsqlParameter { Value = k });
                    k = c.ExecuteScalar() as string ?? k;
                }
                catch (NpgsqlException) { }
            switch (e.SqlState)
            {
                case "23505":
                    var key = Regex.Match(e.Detail ?? "", @"=\((.*)\)").Groups[1].Value;
                    return new SqlError(2627, $"Violation of {(k != null && k.StartsWith("pk", StringComparison.OrdinalIgnoreCase) || (k ?? "").EndsWith("_pkey") ? "PRIMARY KEY" : "UNIQUE KEY")} constraint '{k}'. Cannot insert duplicate key in object 'dbo.{obj}'. The duplicate key value is ({key}).", 14);
                case "23503":
                    bool referenced = (e.Detail ?? "").Contains("is still referenced");
                    var verb = Regex.Match(sql ?? "", @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
                    if (verb != "UPDATE" && verb != "DELETE") verb = "INSERT";
                    return new SqlError(547, $"The {verb} statement conflicted with the {(referenced ? "REFERENCE" : "FOREIGN KEY")} constraint \"{k}\". The conflict occurred in database \"{db}\", table \"dbo.{obj}\".");
                case "23514" when e.DataTypeName == "tinyint": return new SqlError(220, "Arithmetic overflow error for data type tinyint.");
                case "23514": return new SqlError(547, $"The {Regex.Match(sql ?? "", @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant()} statement conflicted with the CHECK constraint \"{k}\". The conflict occurred in database \"{db}\", table \"dbo.{obj}\".");
                case "2BP01": return new SqlError(3725, e.MessageText + (e.Detail != null ? " " + e.Detail : "") + " Could not drop constraint.");
                case "23502": return new SqlError(515, $"Cannot insert the value NULL into column '{col}', table 'dbo.{obj}'; column does not allow nulls. INSERT fails.");
                case "22001": return new SqlError(8152, "String or binary data would be truncated.");
                case "22012": return new SqlError(8134, "Divide by zero error encountered.");
                case "22003": return new SqlError(8115, "Arithmetic overflow error converting expression to data type numeric.");
                case "22P02": case "22007": case "22008": return new SqlError(245, "Conversion failed: " + e.MessageText, 16, true);
                case "42P01" or "42704" when Regex.IsMatch(sql ?? "", @"^\s*DROP\s+(TABLE|VIEW|INDEX)", RegexOptions.IgnoreCase):
                    var what = Regex.Match(sql, @"^\s*DROP\s+(\w+)").Groups[1].Value.ToLowerInvariant();
                    return new SqlError(3701, $"Cannot drop the {what} '{Regex.Match(e.MessageText, "\"([^\"]+)\"").Groups[1].Value.Replace('$', '.')}', because it does not exist or you do not have permission.");
                case "42703" when Regex.Match(e.MessageText, "^column \"([^\"]+)\" of relation \"([^\"]+)\"") is { Success: true } dc && Regex.IsMatch(sql ?? "", @"\bDROP\s+COLUMN\b"):
                    return new SqlError(4924, $"ALTER TABLE DROP COLUMN failed because column '{dc.Groups[1].Value}' does not exist in table '{dc.Groups[2].Value}'.");
                case "TS609": return new SqlError(3609, e.MessageText, 16, true);
                case "TS000": return new SqlError(50000, e.MessageText);
                case "42702": return new SqlError(209, $"Ambiguous column name '{Regex.Match(e.MessageText, "\"([^\"]+)\"").Groups[1].Value}'.", 16, true);
                case "42P01": return new SqlError(208, $"Invalid object name '{Regex.Match(e.MessageText, "\"([^\"]+)\"").Groups[1].Value}'.", 16, true);
                case "42703": return new SqlError(207, $"Invalid column name '{Regex.Match(e.MessageText, "column \"?([^\" ]+)").Groups[1].Value.Split('.').Last()}'.", 16, true);
                case "42P07" when e.MessageText.Contains('$'):
                    var ix = Regex.Match(e.MessageText, "\"([^\"$]+)\\$([^\"]+)\"");
                    return new SqlError(1913, $"The operation failed because an index or statistics with name '{ix.Groups[2].Value}' already exists on table 'dbo.{ix.Groups[1].Value}'.");
                case "42P07": case "42710": case "42723": return new SqlError(2714, $"There is already an object named '{Regex.Match(e.MessageText, "\"([^\"]+)\"").Groups[1].Value}' in the database.");
                case "42701": return new SqlError(2705, $"Column names in each table must be unique. Column name '{Regex.Match(e.MessageText, "\"([^\"]+)\"").Groups[1].Value}' is specified more than once.");
                case "42704": return new SqlError(3728, $"'{Regex.Match(e.MessageText, "\"([^\"]+)\"").Groups[1].Value}' is not a constraint.");
                case "57014": return new SqlError(0, "Operation cancelled by user.", 11, true);
                case "42P16" when e.MessageText.Contains("multiple primary keys"): return new SqlError(1779, $"Table '{obj ?? Regex.Match(e.MessageText, "\"([^\"]+)\"").Groups[1].Value}' already has a primary key defined on it.");
                case "42601" when e.MessageText.StartsWith("INSERT has more target columns"):
                    return new SqlError(109, "There are more columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.", 15);
                case "42601" when e.MessageText.StartsWith("INSERT has more expressions"):
                    return new SqlError(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.", 15);
                case "42601": return new SqlError(102, "Incorrect syntax: " + e.MessageText, 15, true);
            }
            return new SqlError(50000, e.MessageText, 16, e.SqlState.StartsWith("42"));
        }

        // ---------- ICatalog ----------
        public object Variable(string name, out NpgsqlDbType type)
        {
            if (!vars.TryGetValue(name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{name}\".", 15, true);
            type = v.Pg;
            return Conv(v.Value, type);
        }

        /// <summary>A string read as a date the way the database reads it (DateStyle DMY).</summary>
        DateTime DateOf(string s)
        {
            using var c = new NpgsqlCommand("SELECT $1::timestamp", pg);
            c.Parameters.Add(new NpgsqlParameter { Value = s, NpgsqlDbType = NpgsqlDbType.Text });
            return Guard(() => (DateTime)c.ExecuteScalar());
        }

        object Conv(object v, NpgsqlDbType t)
        {
            if (v == null || v is DBNull) return null;
            try
            {
                return t switch
                {
                    NpgsqlDbType.Smallint => Convert.ToInt16(v), NpgsqlDbType.Integer => Convert.ToInt32(v), NpgsqlDbType.Bigint => Convert.ToInt64(v),
                    NpgsqlDbType.Numeric => Convert.ToDecimal(v), NpgsqlDbType.Double => Convert.ToDouble(v), NpgsqlDbType.Real => Convert.ToSingle(v),
                    NpgsqlDbType.Boolean => v is bool ? v : Convert.ToInt32(v) != 0,
                    NpgsqlDbType.Date or NpgsqlDbType.Timestamp when v is string s => DateOf(s),
                    NpgsqlDbType.Unknown => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture),
                    _ => v
                };
            }
            catch (FormatException) { throw new SqlError(245, $"Conversion failed when converting the value '{v}' to data type {t}.", 16, true); }
        }

        public object Global(string name, out NpgsqlDbType type)
        {
            type = NpgsqlDbType.Integer;
            switch (name.ToUpperInvariant())
            {
                case "@@ROWCOUNT": return rowCount;
                case "@@IDENTITY": type = NpgsqlDbType.Numeric; return lastIdentity;
                case "SCOPE_IDENTITY": type = NpgsqlDbType.Numeric; return scopeIdentity;
                // The value comes only from whether a transaction is open, so it is 0 or 1. SQL
                // Server reports the nesting depth.
                case "@@TRANCOUNT": return tran != null ? 1 : 0;
                case "@@ERROR": return lastError;
                // Every session reports the same fixed value, whereas SQL Server gives each
                // session its own id.
                case "@@SPID": return 51;
                case "ERROR_NUMBER": return errorNumber;
                case "ERROR_MESSAGE": type = NpgsqlDbType.Text; return errorMessage;
                // This is a fixed text, not the version string of a real SQL Server instance.
                case "@@VERSION": type = NpgsqlDbType.Text; return "Microsoft SQL Server 2019 (stand-in on PostgreSQL 15)";
            }
            throw new SqlError(137, $"Must declare the scalar variable \"{name}\".", 15, true);
        }

        public List<(string Name, bool Identity)> Columns(string table) => srv.Columns(table, pg);
        public bool HasDefault(string table, string col)
        {
            using var c = new NpgsqlCommand("SELECT count(*) FROM pg_attrdef d JOIN pg_attribute a ON a.attrelid = d.adrelid AND a.attnum = d.adnum WHERE d.adrelid = to_regclass($1) AND a.attname = $2", pg);
            c.Parameters.Add(new NpgsqlParameter { Value = Translator.Q(table) }); c.Parameters.Add(new NpgsqlParameter { Value = col });
            return Convert.ToInt64(c.ExecuteScalar()) > 0;
        }
        public string IdentityInsertTable => identityInsert;
    }
}
