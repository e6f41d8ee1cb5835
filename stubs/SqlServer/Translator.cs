// Stands in for Microsoft SQL Server: turns one parsed T-SQL statement into PostgreSQL 15 text. The statement is
// re-emitted token by token; the parts PostgreSQL reads differently (identifiers, hints, TOP, T-SQL functions, joins in
// UPDATE/DELETE, DDL) are written anew from the parse tree.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;
using NpgsqlTypes;

namespace SqlServer
{
    /// <summary>An error as SQL Server reports it.</summary>
    class SqlError : Exception
    {
        public int Number, Class;
        public bool AbortsBatch;
        public SqlError(int number, string msg, int cls = 16, bool abortsBatch = false) : base(msg) { Number = number; Class = cls; AbortsBatch = abortsBatch; }
    }

    /// <summary>One statement ready for PostgreSQL.</summary>
    class PgStatement
    {
        public string Sql;
        public List<NpgsqlParameter> Args = new();
        public string Returning;            // identity column read back for SCOPE_IDENTITY()
        public (string Table, string Col) Reseed; // explicit identity values were inserted
        public bool Top, Ddl;
        public string AlterTable;
        public List<(string Table, string Name, string Written)> Names = new(); // constraint names keep their case in messages           // ALTER COLUMN: views on this table are rebuilt around it, as SQL Server allows
        public int CurCmd;                  // TDS DONE CurCmd: 0xC1 select, 0xC3 insert, 0xC4 delete, 0xC5 update
    }

    /// <summary>What the translator needs from the session: variables and the catalog.</summary>
    interface ICatalog
    {
        object Variable(string name, out NpgsqlDbType type);
        object Global(string name, out NpgsqlDbType type);
        List<(string Name, bool Identity)> Columns(string table);
        bool HasDefault(string table, string col);
        string IdentityInsertTable { get; }
    }

    class Translator
    {
        readonly ICatalog cat;
        IList<TSqlParserToken> toks;
        readonly Dictionary<int, List<TSqlFragment>> starts = new();
        readonly Dictionary<int, Identifier> idents = new();
        readonly HashSet<TSqlFragment> active = new();
        readonly Dictionary<string, int> argIndex = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> topAliases = new(StringComparer.OrdinalIgnoreCase);
        QuerySpecification topSpec; OrderByClause topOrder; string ddlTable;
        bool topUnion; // SQL Server resolves a UNION's ORDER BY t.col against the first select's column names
        PgStatement st;

        public Translator(ICatalog catalog) { cat = catalog; }

        static bool IsSpecial(TSqlFragment f) => f is NamedTableReference or SchemaObjectName or QuerySpecification or SelectScalarExpression
            or ExpressionWithSortOrder or FunctionCall or CastCall or ConvertCall or TryConvertCall or TryCastCall or DataTypeReference
            or LikePredicate or UnqualifiedJoin or PivotedTableReference or UpdateSpecification or DeleteSpecification or InsertSpecification
            or GlobalVariableExpression or AssignmentSetClause or ColumnDefinition or ConstraintDefinition or LeftFunctionCall or RightFunctionCall;

        class Collector : TSqlFragmentVisitor
        {
            public Translator T;
            public override void Visit(TSqlFragment node)
            {
                if (node.FirstTokenIndex < 0) return;
                if (node is Identifier id) T.idents[id.FirstTokenIndex] = id;
                if (IsSpecial(node))
                {
                    if (!T.starts.TryGetValue(node.FirstTokenIndex, out var l)) T.starts[node.FirstTokenIndex] = l = new();
                    l.Add(node);
                }
            }
        }

        /// <summary>Translates a statement; the caller runs the result.</summary>
        public PgStatement Translate(TSqlStatement s) => Run(s, () => Statement(s));
        /// <summary>Translates a scalar expression or predicate into a one-row SELECT.</summary>
        public PgStatement Select(TSqlFragment expr, bool predicate) =>
            Run(expr, () => predicate ? "SELECT CASE WHEN " + Frag(expr) + " THEN 1 ELSE 0 END" : "SELECT " + Frag(expr));

        PgStatement Run(TSqlFragment root, Func<string> body)
        {
            toks = root.ScriptTokenStream; starts.Clear(); idents.Clear(); active.Clear(); argIndex.Clear(); topAliases.Clear();
            topSpec = null; topOrder = null; st = new PgStatement();
            ddlTable = (root as CreateTableStatement)?.SchemaObjectName is { } ctn ? TableName(ctn) : (root as AlterTableStatement)?.SchemaObjectName is { } atn ? TableName(atn) : null;
            root.Accept(new Collector { T = this });
            foreach (var l in starts.Values) l.Sort((a, b) => (b.LastTokenIndex - b.FirstTokenIndex).CompareTo(a.LastTokenIndex - a.FirstTokenIndex));
            st.Sql = body();
            return st;
        }

        // ---------- generic rendering ----------
        string Frag(TSqlFragment f)
        {
            if (f == null) return "";
            if (IsSpecial(f) && !active.Contains(f)) { active.Add(f); try { return " " + Special(f) + " "; } finally { active.Remove(f); } }
            return Range(f.FirstTokenIndex, f.LastTokenIndex);
        }

        string Range(int a, int b)
        {
            var sb = new StringBuilder();
            for (int i = a; i <= b; i++)
            {
                TSqlFragment sp = null;
                if (starts.TryGetValue(i, out var l)) sp = l.FirstOrDefault(f => f.LastTokenIndex <= b && !active.Contains(f));
                if (sp != null) { sb.Append(Frag(sp)); i = sp.LastTokenIndex; continue; }
                sb.Append(Tok(i));
            }
            return sb.ToString();
        }

        string Tok(int i)
        {
            var t = toks[i];
            if (idents.TryGetValue(i, out var id)) return Name(id);
            switch (t.TokenType)
            {
                case TSqlTokenType.WhiteSpace: case TSqlTokenType.SingleLineComment: case TSqlTokenType.MultilineComment: return " ";
                case TSqlTokenType.Semicolon: return " ";
                case TSqlTokenType.Variable: return Var(t.Text);
                case TSqlTokenType.UnicodeStringLiteral: return t.Text.Substring(1);
                case TSqlTokenType.Money: return t.Text.TrimStart('$');
                case TSqlTokenType.HexLiteral: return "'\\x" + t.Text.Substring(2) + "'::bytea";
                case TSqlTokenType.QuotedIdentifier: return Q(Unquote(t.Text).TrimEnd().ToLowerInvariant());
                case TSqlTokenType.CurrentTimestamp: return "statement_timestamp()::timestamp(3)";
            }
            return t.Text;
        }

        static string Unquote(string s) => s.Length > 1 && (s[0] == '[' || s[0] == '"') ? s.Substring(1, s.Length - 2).Replace("]]", "]").Replace("\"\"", "\"") : s;
        public static string Q(string s) => "\"" + s.Replace("\"", "\"\"") + "\"";
        static string Name(Identifier id) => id == null ? "" : Q(id.Value.TrimEnd().ToLowerInvariant());
        static string Lower(Identifier id) => id.Value.TrimEnd().ToLowerInvariant();
        public static string TableName(SchemaObjectName n) => n.BaseIdentifier.Value.TrimEnd().ToLowerInvariant();
        static string ObjName(SchemaObjectName n)
        {
            var schema = n.SchemaIdentifier?.Value.ToLowerInvariant();
            return (schema != null && schema != "dbo" ? Q(schema) + "." : "") + Name(n.BaseIdentifier);
        }
        /// <summary>SQL Server names an index within its table, PostgreSQL within the schema: the table name goes in front.</summary>
        static string IndexName(SchemaObjectName table, Identifier index)
        {
            var n = TableName(table) + "$" + Lower(index);
            // PostgreSQL cuts identifiers at 63 bytes. Two long index names whose table-prefixed
            // forms share their first 63 characters collide here, though SQL Server would keep
            // them apart.
            return Q(n.Length > 63 ? n.Substring(0, 63) : n);
        }
        static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

        string Param(object v, NpgsqlDbType t)
        {
            st.Args.Add(new NpgsqlParameter { Value = v ?? DBNull.Value, NpgsqlDbType = t });
            return "$" + st.Args.Count;
        }
        Dictionary<string, string> fnArgs; // inside CREATE FUNCTION a parameter is written as its name, or as a typed NULL
        string Var(string name)
        {
            if (fnArgs != null && fnArgs.TryGetValue(name, out var fa)) return fa;
            if (argIndex.TryGetValue(name, out var k)) return "$" + k;
            var v = cat.Variable(name, out var t);
            var p = Param(v, t);
            argIndex[name] = st.Args.Count;
            return p;
        }

        // ---------- statements ----------
        string Statement(TSqlStatement s)
        {
            switch (s)
            {
                case SelectStatement sel:
                    st.CurCmd = 0xC1; st.Top = true;
                    var q = sel.QueryExpression;
                    topOrder = q.OrderByClause; topUnion = q is BinaryQueryExpression;
                    while (q is BinaryQueryExpression bq) q = bq.FirstQueryExpression;
                    while (q is QueryParenthesisExpression pq) q = pq.QueryExpression;
                    topSpec = q as QuerySpecification;
                    return Frag(s);
                case InsertStatement: st.CurCmd = 0xC3; return Frag(s);
                case UpdateStatement: st.CurCmd = 0xC5; return Frag(s);
                case DeleteStatement: st.CurCmd = 0xC4; return Frag(s);
                case CreateTableStatement ct:
                    st.Ddl = true;
                    var elems = ct.Definition.ColumnDefinitions.Select(c => ColumnDef(c, true))
                        .Concat(ct.Definition.ColumnDefinitions.SelectMany(c => c.Constraints.Where(TableLevel)).Concat(ct.Definition.TableConstraints).Select(Constraint));
                    // A name starting with ## also becomes a PostgreSQL TEMP table, which only the
                    // creating session can see. SQL Server makes ## tables global, visible to
                    // every session.
                    var temp = ct.SchemaObjectName.BaseIdentifier.Value.StartsWith("#");
                    return "CREATE " + (temp ? "TEMP " : "") + "TABLE " + ObjName(ct.SchemaObjectName) + " (" + string.Join(", ", elems) + ")";
                case AlterTableAddTableElementStatement add: st.Ddl = true; return AlterAdd(add);
                case AlterTableAlterColumnStatement alt:
                    {
                        st.Ddl = true;
                        if (alt.DataType == null) throw new SqlError(102, "Incorrect syntax near 'ALTER COLUMN'.", 15);
                        var col = Name(alt.ColumnIdentifier); var type = PgType(alt.DataType, false);
                        st.AlterTable = TableName(alt.SchemaObjectName);
                        return "ALTER TABLE " + ObjName(alt.SchemaObjectName) + " ALTER COLUMN " + col + " TYPE " + type + (IsText(alt.DataType) ? " COLLATE ci" : "")
                            + " USING " + col + "::" + type + ", ALTER COLUMN " + col
                            + (alt.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NotNull ? " SET NOT NULL" : " DROP NOT NULL");
                    }
                case AlterTableDropTableElementStatement drop:
                    {
                        st.Ddl = true;
                        var table = TableName(drop.SchemaObjectName);
                        // DROP COLUMN a, b drops two columns: a name with no keyword of its own takes the one before it
                        var kind = TableElementType.Constraint;
                        var dels = drop.AlterTableDropTableElements.Select(e => (E: e, Column: (kind = e.TableElementType == TableElementType.NotSpecified ? kind : e.TableElementType) == TableElementType.Column)).ToList();
                        foreach (var e in dels.Where(e => e.Column))
                            if (cat.HasDefault(table, Lower(e.E.Name)))
                                throw new SqlError(5074, $"The object 'DF__{table}__{Lower(e.E.Name)}' is dependent on column '{e.E.Name.Value}'.");
                        return "ALTER TABLE " + ObjName(drop.SchemaObjectName) + " " + string.Join(", ", dels.Select(e =>
                            (e.Column ? "DROP COLUMN " : "DROP CONSTRAINT ") + (e.E.IsIfExists ? "IF EXISTS " : "") + Name(e.E.Name)));
                    }
                case CreateIndexStatement ci:
                    st.Ddl = true;
                    return "CREATE " + (ci.Unique ? "UNIQUE " : "") + "INDEX " + IndexName(ci.OnName, ci.Name) + " ON " + ObjName(ci.OnName) + " ("
                        + string.Join(", ", ci.Columns.Select(c => Name(c.Column.MultiPartIdentifier.Identifiers.Last()) + (c.SortOrder == SortOrder.Descending ? " DESC" : "")))
                        + ")" + (ci.IncludeColumns.Count > 0 ? " INCLUDE (" + string.Join(", ", ci.IncludeColumns.Select(c => Name(c.MultiPartIdentifier.Identifiers.Last()))) + ")" : "")
                        + (ci.FilterPredicate != null ? " WHERE " + Frag(ci.FilterPredicate) : "");
                case DropIndexStatement di:
                    st.Ddl = true;
                    return "DROP INDEX " + (di.IsIfExists ? "IF EXISTS " : "") + string.Join(", ", di.DropIndexClauses.Select(c => c switch
                    {
                        DropIndexClause d => IndexName(d.Object, d.Index),
                        BackwardsCompatibleDropIndexClause b => IndexName(b.Index, b.Index.ChildIdentifier ?? b.Index.BaseIdentifier),
                        _ => throw new SqlError(102, "Incorrect syntax near 'DROP INDEX'.", 15)
                    }));
                case CreateViewStatement cv:
                    st.Ddl = true;
                    return "CREATE VIEW " + ObjName(cv.SchemaObjectName) + (cv.Columns.Count > 0 ? " (" + string.Join(", ", cv.Columns.Select(Name)) + ")" : "")
                        + " AS " + Frag(cv.SelectStatement);
                case DropObjectsStatement: case TruncateTableStatement: st.Ddl = true; return Frag(s);
                case AlterTableConstraintModificationStatement: return "SELECT WHERE false"; // CHECK / NOCHECK CONSTRAINT: PostgreSQL always checks new rows
            }
            throw new SqlError(40000, "This statement is not supported by the SQL Server stand-in: " + s.GetType().Name.Replace("Statement", "") + ".", 16);
        }

        /// <summary>An inline table-valued function: its name, its PostgreSQL parameters, its body, and the body with typed
        /// NULLs for the parameters, whose columns give the function's result columns.</summary>
        public (string Name, string Args, string Body, string Probe) InlineFunction(CreateFunctionStatement cf)
        {
            var sel = ((SelectFunctionReturnType)cf.ReturnType).SelectStatement;
            var ps = cf.Parameters.Select(p => (Name: p.VariableName.Value, // bit as integer: a call passes 0 or 1
                Type: p.DataType is SqlDataTypeReference { SqlDataTypeOption: SqlDataTypeOption.Bit } ? "integer" : PgType(p.DataType, false))).ToList();
            string body(Func<(string Name, string Type), string> arg)
            {
                fnArgs = ps.ToDictionary(p => p.Name, arg, StringComparer.OrdinalIgnoreCase);
                try { return Translate(sel).Sql; } finally { fnArgs = null; }
            }
            return (ObjName(cf.Name), string.Join(", ", ps.Select(p => Q(p.Name.ToLowerInvariant()) + " " + p.Type)),
                body(p => Q(p.Name.ToLowerInvariant())), body(p => "CAST(NULL AS " + p.Type + ")"));
        }

        Dictionary<string, string> trigRows; // inside CREATE TRIGGER: deleted and inserted are the row the trigger fires for
        /// <summary>CREATE TRIGGER: a PL/pgSQL row trigger from the simple bodies the program writes (DECLARE, SELECT @v = ...,
        /// IF/ELSE, RAISERROR, ROLLBACK TRAN and DML). INSTEAD OF runs before the row and skips it; DML on the same table
        /// from inside the trigger does not fire it again, as in SQL Server.</summary>
        public List<string> Trigger(CreateTriggerStatement t)
        {
            var events = t.TriggerActions.Select(a => a.TriggerActionType.ToString().ToUpperInvariant()).ToList();
            bool instead = t.TriggerType == TriggerType.InsteadOf;
            var decls = new List<string>();
            fnArgs = new(StringComparer.OrdinalIgnoreCase);
            trigRows = new(StringComparer.OrdinalIgnoreCase);
            if (!events.SequenceEqual(new[] { "INSERT" })) trigRows["deleted"] = "OLD";
            if (!events.SequenceEqual(new[] { "DELETE" })) trigRows["inserted"] = "NEW";
            string expr(TSqlFragment e) => Run(e, () => Frag(e)).Sql;
            string body(TSqlStatement s)
            {
                switch (s)
                {
                    case BeginEndBlockStatement b: return string.Concat(b.StatementList.Statements.Select(body));
                    case DeclareVariableStatement d:
                        foreach (var e in d.Declarations)
                        {
                            fnArgs[e.VariableName.Value] = Q(e.VariableName.Value.ToLowerInvariant());
                            decls.Add(fnArgs[e.VariableName.Value] + " " + PgType(e.DataType, false) + (e.Value != null ? " := " + expr(e.Value) : "") + ";");
                        }
                        return "";
                    case SetVariableStatement sv: return Var(sv.Variable.Name) + " := " + expr(sv.Expression) + "; ";
                    case IfStatement i: return "IF " + expr(i.Predicate) + " THEN " + body(i.ThenStatement) + (i.ElseStatement != null ? " ELSE " + body(i.ElseStatement) : "") + " END IF; ";
                    case RaiseErrorStatement r:
                        // Only the message argument is kept. Any substitution arguments after
                        // severity and state are dropped, so %d or %s in the message stay literal
                        // text. SQL Server fills them in.
                        return "RAISE " + (r.SecondParameter is IntegerLiteral { Value: var sev } && int.Parse(sev) < 11 ? "NOTICE '%', " + expr(r.FirstParameter) + " USING ERRCODE = 'TS001'"
                            : "EXCEPTION '%', " + expr(r.FirstParameter) + " USING ERRCODE = 'TS000'") + "; ";
                    case PrintStatement p: return "RAISE NOTICE '%', " + expr(p.Expression) + " USING ERRCODE = 'TS001'; ";
                    case RollbackTransactionStatement: return "RAISE EXCEPTION 'The transaction ended in the trigger. The batch has been aborted.' USING ERRCODE = 'TS609'; ";
                    case PredicateSetStatement: case SetOnOffStatement: return "";
                    case SelectStatement { QueryExpression: QuerySpecification q } when q.SelectElements.All(e => e is SelectSetVariable):
                        var set = q.SelectElements.Cast<SelectSetVariable>().ToList();
                        return "SELECT " + string.Join(", ", set.Select(e => expr(e.Expression))) + " INTO " + string.Join(", ", set.Select(e => Var(e.Variable.Name)))
                            + (q.FromClause != null ? " " + Run(q, () => Range(q.FromClause.FirstTokenIndex, q.LastTokenIndex)).Sql : "") + "; ";
                }
                var st = Translate(s);
                if (st.Args.Count > 0) throw new SqlError(40000, "This statement is not supported inside a trigger by the SQL Server stand-in.");
                return st.Sql + "; ";
            }
            try
            {
                var name = ObjName(t.Name);
                var code = string.Concat(t.StatementList.Statements.Select(body));
                // FOR EACH ROW runs the body once per affected row, with inserted/deleted holding
                // just that row. SQL Server fires once per statement, with inserted/deleted
                // holding every affected row. The INSTEAD OF guard passes the row through whenever
                // any trigger is already running, including one on another table, not only on
                // recursion into the same table.
                return new List<string>
                {
                    $"CREATE FUNCTION {name}() RETURNS trigger LANGUAGE plpgsql AS $tsql$ DECLARE {string.Join(" ", decls)} BEGIN "
                        + (instead ? "IF pg_trigger_depth() > 1 THEN RETURN COALESCE(NEW, OLD); END IF; " : "") + code + " RETURN NULL; END $tsql$",
                    $"CREATE TRIGGER {name} {(instead ? "BEFORE" : "AFTER")} {string.Join(" OR ", events)} ON {ObjName(t.TriggerObject.Name)} FOR EACH ROW EXECUTE FUNCTION {name}()"
                };
            }
            finally { fnArgs = null; trigRows = null; }
        }

        string AlterAdd(AlterTableAddTableElementStatement a)
        {
            var table = TableName(a.SchemaObjectName);
            var parts = new List<string>();
            foreach (var c in a.Definition.ColumnDefinitions)
            {
                bool notNull = c.Constraints.OfType<NullableConstraintDefinition>().Any(n => !n.Nullable) || c.IdentityOptions != null;
                if (c.DefaultConstraint != null && !notNull && !c.DefaultConstraint.WithValues)
                {   // SQL Server leaves the existing rows NULL when a nullable column comes with a default
                    parts.Add("ADD COLUMN " + ColumnDef(c, false));
                    parts.Add("ALTER COLUMN " + Name(c.ColumnIdentifier) + " SET DEFAULT " + Frag(c.DefaultConstraint.Expression));
                }
                else parts.Add("ADD COLUMN " + ColumnDef(c, true));
                parts.AddRange(c.Constraints.Where(TableLevel).Select(k => "ADD " + Constraint(k)));
            }
            foreach (var k in a.Definition.TableConstraints)
            {
                if (k is DefaultConstraintDefinition d)
                {
                    if (cat.HasDefault(table, Lower(d.Column)))
                        throw new SqlError(1781, "Column already has a DEFAULT bound to it.");
                    parts.Add("ALTER COLUMN " + Name(d.Column) + " SET DEFAULT " + Frag(d.Expression));
                }
                else parts.Add("ADD " + Constraint(k) + (k is ForeignKeyConstraintDefinition && a.ExistingRowsCheckEnforcement == ConstraintEnforcement.NoCheck ? " NOT VALID" : ""));
            }
            return "ALTER TABLE " + ObjName(a.SchemaObjectName) + " " + string.Join(", ", parts);
        }

        string ColumnDef(ColumnDefinition c, bool withDefault)
        {
            if (c.DataType == null) throw new SqlError(40000, "Computed columns are not supported by the SQL Server stand-in.");
            var sb = new StringBuilder(Name(c.ColumnIdentifier) + " " + PgType(c.DataType, false));
            if (IsText(c.DataType)) sb.Append(" COLLATE ci");
            if (c.IdentityOptions != null)
                sb.Append(" GENERATED BY DEFAULT AS IDENTITY (START WITH " + (c.IdentityOptions.IdentitySeed != null ? Frag(c.IdentityOptions.IdentitySeed) : "1")
                    + " INCREMENT BY " + (c.IdentityOptions.IdentityIncrement != null ? Frag(c.IdentityOptions.IdentityIncrement) : "1") + ")");
            if (withDefault && c.DefaultConstraint != null) sb.Append(" DEFAULT " + Frag(c.DefaultConstraint.Expression));
            foreach (var k in c.Constraints.Where(k => !TableLevel(k))) sb.Append(" " + Constraint(k));
            return sb.ToString();
        }
        /// <summary>A constraint written after a column but naming its own columns belongs to the table.</summary>
        static bool TableLevel(ConstraintDefinition k) => k is UniqueConstraintDefinition { Columns.Count: > 0 } or ForeignKeyConstraintDefinition { Columns.Count: > 0 };

        string Constraint(ConstraintDefinition k)
        {
            var name = k.ConstraintIdentifier != null ? "CONSTRAINT " + Name(k.ConstraintIdentifier) + " " : "";
            if (k.ConstraintIdentifier != null && ddlTable != null && k is UniqueConstraintDefinition or ForeignKeyConstraintDefinition)
                st.Names.Add((ddlTable, Lower(k.ConstraintIdentifier), k.ConstraintIdentifier.Value.TrimEnd()));
            switch (k)
            {
                case NullableConstraintDefinition n: return n.Nullable ? "NULL" : "NOT NULL";
                case UniqueConstraintDefinition u:
                    return name + (u.IsPrimaryKey ? "PRIMARY KEY" : "UNIQUE")
                        + (u.Columns.Count > 0 ? " (" + string.Join(", ", u.Columns.Select(c => Name(c.Column.MultiPartIdentifier.Identifiers.Last()))) + ")" : "");
                case ForeignKeyConstraintDefinition f:
                    return name + (f.Columns.Count > 0 ? "FOREIGN KEY (" + string.Join(", ", f.Columns.Select(Name)) + ") " : "")
                        + "REFERENCES " + ObjName(f.ReferenceTableName)
                        + (f.ReferencedTableColumns.Count > 0 ? " (" + string.Join(", ", f.ReferencedTableColumns.Select(Name)) + ")" : "")
                        + Action(" ON DELETE ", f.DeleteAction) + Action(" ON UPDATE ", f.UpdateAction);
                case CheckConstraintDefinition ch: return name + "CHECK (" + Frag(ch.CheckCondition) + ")";
                case DefaultConstraintDefinition d: return "DEFAULT " + Frag(d.Expression);
            }
            throw new SqlError(102, "Incorrect syntax near 'CONSTRAINT'.", 15);
        }
        static string Action(string on, DeleteUpdateAction a) => a switch
        {
            DeleteUpdateAction.Cascade => on + "CASCADE", DeleteUpdateAction.SetNull => on + "SET NULL",
            DeleteUpdateAction.SetDefault => on + "SET DEFAULT", _ => ""
        };

        static bool IsText(DataTypeReference d) => d is SqlDataTypeReference s && s.SqlDataTypeOption is SqlDataTypeOption.Char or SqlDataTypeOption.VarChar
            or SqlDataTypeOption.NChar or SqlDataTypeOption.NVarChar or SqlDataTypeOption.Text or SqlDataTypeOption.NText
            || d is UserDataTypeReference u && u.Name.BaseIdentifier.Value.Equals("sysname", StringComparison.OrdinalIgnoreCase);

        /// <summary>The PostgreSQL type for a T-SQL type. In CAST/CONVERT, VARCHAR without a length means 30 characters.</summary>
        static string PgType(DataTypeReference d, bool inCast)
        {
            if (d is not SqlDataTypeReference s)
            {
                var n = d.Name.BaseIdentifier.Value.ToLowerInvariant();
                return n switch { "sysname" => "varchar(128)", "integer" => "integer", _ => Q(n) };
            }
            var p = s.Parameters.Select(x => x is MaxLiteral ? "max" : x.Value).ToList();
            string len(string dflt) => p.Count == 0 ? dflt : p[0] == "max" ? null : p[0];
            switch (s.SqlDataTypeOption)
            {
                case SqlDataTypeOption.Int: return "integer";
                case SqlDataTypeOption.BigInt: return "bigint";
                case SqlDataTypeOption.SmallInt: return "smallint";
                case SqlDataTypeOption.TinyInt: return "tinyint";
                case SqlDataTypeOption.Bit: return "boolean";
                case SqlDataTypeOption.Decimal: case SqlDataTypeOption.Numeric:
                    return "numeric(" + (p.Count > 0 ? p[0] : "18") + "," + (p.Count > 1 ? p[1] : "0") + ")";
                case SqlDataTypeOption.Money: return "numeric(19,4)";
                case SqlDataTypeOption.SmallMoney: return "numeric(10,4)";
                case SqlDataTypeOption.Float: return p.Count > 0 && int.Parse(p[0]) <= 24 ? "real" : "double precision";
                case SqlDataTypeOption.Real: return "real";
                // SQL Server datetime rounds to 1/300-second steps (.000, .003, .007), and
                // datetime2 keeps seven fractional digits by default. Both types become
                // timestamp(3) here, so values hold any whole millisecond and nothing finer.
                case SqlDataTypeOption.DateTime: case SqlDataTypeOption.DateTime2: return "timestamp(3)";
                // SQL Server smalldatetime rounds to the minute. timestamp(0) rounds only to the
                // second, so seconds survive here.
                case SqlDataTypeOption.SmallDateTime: return "timestamp(0)";
                case SqlDataTypeOption.DateTimeOffset: return "timestamptz";
                case SqlDataTypeOption.Date: return "date";
                case SqlDataTypeOption.Time: return "time";
                case SqlDataTypeOption.Char: case SqlDataTypeOption.NChar: return len("1") is { } c ? "char(" + c + ")" : "text";
                case SqlDataTypeOption.VarChar: case SqlDataTypeOption.NVarChar: return len(inCast ? "30" : "1") is { } v ? "varchar(" + v + ")" : "text";
                case SqlDataTypeOption.Text: case SqlDataTypeOption.NText: return "text";
                case SqlDataTypeOption.Binary: case SqlDataTypeOption.VarBinary: case SqlDataTypeOption.Image:
                // SQL Server fills a timestamp/rowversion column itself on every insert and
                // update. Here it is a plain bytea column that gets no automatic value.
                case SqlDataTypeOption.Timestamp: case SqlDataTypeOption.Rowversion: return "bytea";
                case SqlDataTypeOption.UniqueIdentifier: return "uuid";
            }
            throw new SqlError(2715, "Column, parameter, or variable: Cannot find data type " + s.SqlDataTypeOption + ".");
        }

        // ---------- special fragments ----------
        string Special(TSqlFragment f)
        {
            switch (f)
            {
                case SchemaObjectName so: return ObjName(so);
                case NamedTableReference t when trigRows != null && trigRows.TryGetValue(TableName(t.SchemaObject), out var row):
                    return "(SELECT " + row + ".*) AS " + Name(t.Alias ?? t.SchemaObject.BaseIdentifier);
                case NamedTableReference t: return ObjName(t.SchemaObject) + (t.Alias != null ? " AS " + Name(t.Alias) : "");
                case DataTypeReference d: return PgType(d, true);
                case ConstraintDefinition k: return Constraint(k);
                case ColumnDefinition c: return ColumnDef(c, true);
                case QuerySpecification qs:
                    {
                        var top = qs.TopRowFilter;
                        if (top == null) return Range(qs.FirstTokenIndex, qs.LastTokenIndex);
                        if (top.Percent || top.WithTies) throw new SqlError(40000, "TOP PERCENT / WITH TIES are not supported by the SQL Server stand-in.");
                        return Range(qs.FirstTokenIndex, top.FirstTokenIndex - 1) + Range(top.LastTokenIndex + 1, qs.LastTokenIndex) + " LIMIT " + Frag(top.Expression);
                    }
                case SelectScalarExpression se:
                    {
                        bool isTop = topSpec != null && topSpec.SelectElements.Contains(se);
                        var e = Frag(se.Expression);
                        string alias = se.ColumnName?.Value;
                        if (alias == null && se.Expression is ColumnReferenceExpression cr && cr.ColumnType == ColumnType.Regular)
                            alias = cr.MultiPartIdentifier.Identifiers.Last().Value;
                        if (alias == null) return isTop ? e + " AS \"?column?\"" : e;
                        if (!isTop) return e + " AS " + Q(alias.ToLowerInvariant());
                        topAliases[alias] = alias;
                        return e + " AS " + Q(alias);
                    }
                case ExpressionWithSortOrder so:
                    {
                        string e;
                        if (topOrder != null && so.FirstTokenIndex >= topOrder.FirstTokenIndex && so.LastTokenIndex <= topOrder.LastTokenIndex
                            && so.Expression is ColumnReferenceExpression cr && (cr.MultiPartIdentifier?.Count == 1 || topUnion && cr.MultiPartIdentifier?.Count == 2) && topAliases.TryGetValue(cr.MultiPartIdentifier.Identifiers.Last().Value, out var a))
                            e = Q(a);
                        else e = Frag(so.Expression);
                        return e + (so.SortOrder == SortOrder.Descending ? " DESC NULLS LAST" : " ASC NULLS FIRST");
                    }
                case GlobalVariableExpression g: { var v = cat.Global(g.Name, out var t); return Param(v, t); }
                case AssignmentSetClause asg:
                    {
                        if (asg.Variable != null) throw new SqlError(40000, "SET @variable inside UPDATE is not supported by the SQL Server stand-in.");
                        var col = Name(asg.Column.MultiPartIdentifier.Identifiers.Last());
                        var op = asg.AssignmentKind switch { AssignmentKind.AddEquals => "+", AssignmentKind.SubtractEquals => "-", AssignmentKind.MultiplyEquals => "*", AssignmentKind.DivideEquals => "/", _ => null };
                        return col + " = " + (op != null ? col + " " + op + " (" + Frag(asg.NewValue) + ")" : Frag(asg.NewValue));
                    }
                case LikePredicate lk:
                    // ILIKE with the ICU collation is case-insensitive whatever the column's
                    // collation, and it knows only % and _. SQL Server's [abc] and [^abc]
                    // character classes are read here as literal brackets, so such patterns match
                    // differently.
                    return "((" + Frag(lk.FirstExpression) + ")::text COLLATE \"und-x-icu\" " + (lk.NotDefined ? "NOT ILIKE " : "ILIKE ")
                        + Frag(lk.SecondExpression) + " ESCAPE " + (lk.EscapeExpression != null ? Frag(lk.EscapeExpression) : "''") + ")";
                case UnqualifiedJoin uj:
                    return uj.UnqualifiedJoinType switch
                    {
                        UnqualifiedJoinType.OuterApply => Frag(uj.FirstTableReference) + " LEFT JOIN LATERAL " + Frag(uj.SecondTableReference) + " ON true",
                        UnqualifiedJoinType.CrossApply => Frag(uj.FirstTableReference) + " CROSS JOIN LATERAL " + Frag(uj.SecondTableReference),
                        _ => Range(uj.FirstTokenIndex, uj.LastTokenIndex)
                    };
                case PivotedTableReference pv: return Pivot(pv);
                case InsertSpecification ins: return Insert(ins);
                case UpdateSpecification up: return UpdateDelete(up, up.Target, up.FromClause, up.WhereClause, up.SetClauses);
                case DeleteSpecification de: return UpdateDelete(de, de.Target, de.FromClause, de.WhereClause, null);
                case CastCall c: return "CAST(" + Frag(c.Parameter) + " AS " + PgType(c.DataType, true) + ")";
                // TRY_CAST and TRY_CONVERT become plain CAST, so a value that cannot convert
                // raises a PostgreSQL error. SQL Server returns NULL for it instead.
                case TryCastCall c: return "CAST(" + Frag(c.Parameter) + " AS " + PgType(c.DataType, true) + ")";
                case TryConvertCall c: return "CAST(" + Frag(c.Parameter) + " AS " + PgType(c.DataType, true) + ")";
                case ConvertCall c:
                    {
                        var x = Frag(c.Parameter); var style = c.Style is IntegerLiteral il ? int.Parse(il.Value) : -1;
                        // Only the date/time styles listed below are applied. Any other style, for
                        // example 101 or a float or money style, falls through to a plain CAST and
                        // is ignored, whereas SQL Server formats by it.
                        return style switch
                        {
                            108 or 8 or 24 => "left(CAST(CAST(" + x + " AS time) AS text), 8)",
                            103 => "to_char(CAST(" + x + " AS timestamp), 'DD/MM/YYYY')",
                            112 => "to_char(CAST(" + x + " AS timestamp), 'YYYYMMDD')",
                            120 or 20 => "to_char(CAST(" + x + " AS timestamp), 'YYYY-MM-DD HH24:MI:SS')",
                            23 => "to_char(CAST(" + x + " AS timestamp), 'YYYY-MM-DD')",
                            _ => "CAST(" + x + " AS " + PgType(c.DataType, true) + ")"
                        };
                    }
                // With a negative length, PostgreSQL left/right return all but that many
                // characters, so left('abcd', -1) gives 'abc'. SQL Server raises an invalid-length
                // error instead.
                case LeftFunctionCall l: return "left(CAST(" + Frag(l.Parameters[0]) + " AS text), " + Frag(l.Parameters[1]) + ")";
                case RightFunctionCall r: return "right(CAST(" + Frag(r.Parameters[0]) + " AS text), " + Frag(r.Parameters[1]) + ")";
                case FunctionCall fc: return Function(fc);
            }
            return Range(f.FirstTokenIndex, f.LastTokenIndex);
        }

        static readonly Dictionary<string, string> Units = new(StringComparer.OrdinalIgnoreCase)
        {
            ["year"] = "year", ["yy"] = "year", ["yyyy"] = "year", ["quarter"] = "quarter", ["qq"] = "quarter", ["month"] = "month", ["mm"] = "month", ["m"] = "month",
            ["day"] = "day", ["dd"] = "day", ["d"] = "day", ["dayofyear"] = "doy", ["dy"] = "doy", ["week"] = "week", ["wk"] = "week", ["ww"] = "week",
            ["hour"] = "hour", ["hh"] = "hour", ["minute"] = "minute", ["mi"] = "minute", ["n"] = "minute", ["second"] = "second", ["ss"] = "second", ["s"] = "second",
            ["millisecond"] = "milliseconds", ["ms"] = "milliseconds", ["weekday"] = "dow", ["dw"] = "dow"
        };
        string Unit(ScalarExpression e)
        {
            var n = e is ColumnReferenceExpression c ? c.MultiPartIdentifier.Identifiers.Last().Value : toks[e.FirstTokenIndex].Text;
            return Units.TryGetValue(n, out var u) ? u : throw new SqlError(155, $"'{n}' is not a recognized datepart option.", 15);
        }

        string Function(FunctionCall f)
        {
            var name = f.FunctionName.Value.ToUpperInvariant();
            var a = f.Parameters.Select(Frag).ToList();
            string ts(int i) => "CAST(" + a[i] + " AS timestamp)";
            string rest() => Range(f.FunctionName.LastTokenIndex + 1, f.LastTokenIndex);
            switch (name)
            {
                case "ISNULL": // ISNULL(bit_column, 0) stays bit
                    return (f.Parameters[0] is ColumnReferenceExpression && f.Parameters[1] is IntegerLiteral ? "tsql_isnull(" : "COALESCE(") + a[0] + ", " + a[1] + ")";
                // SYSDATETIME here has millisecond precision. SQL Server returns datetime2(7) for
                // it, and GETDATE returns datetime with 1/300-second steps.
                case "GETDATE": case "SYSDATETIME": return "statement_timestamp()::timestamp(3)";
                case "GETUTCDATE": return "(statement_timestamp() AT TIME ZONE 'UTC')";
                case "YEAR": case "MONTH": case "DAY": return "CAST(extract(" + name + " from " + ts(0) + ") AS int)";
                // weekday is fixed at Sunday = 1, since extract(dow) gives Sunday 0 and 1 is
                // added, ignoring SET DATEFIRST, which SQL Server honours. extract(week) is the
                // ISO week, while SQL Server's week 1 is the week holding January 1.
                // extract(milliseconds) includes the seconds, so 12:00:05.250 gives 5250 here and
                // 250 in SQL Server.
                case "DATEPART": { var u = Unit(f.Parameters[0]); return "CAST(extract(" + u + " from " + ts(1) + ")" + (u == "dow" ? " + 1" : "") + " AS int)"; }
                case "DATEADD":
                    {
                        var u = Unit(f.Parameters[0]);
                        if (u == "quarter") return "(" + ts(2) + " + (" + a[1] + ") * interval '3 month')";
                        return "(" + ts(2) + " + (" + a[1] + ") * interval '1 " + (u == "doy" || u == "dow" ? "day" : u) + "')";
                    }
                case "DATEDIFF":
                    {
                        var u = Unit(f.Parameters[0]);
                        string ex(string part, int i) => "extract(" + part + " from " + ts(i) + ")";
                        string trunc(string part, int i, int div) => "(extract(epoch from date_trunc('" + part + "', " + ts(i) + "))" + (div > 1 ? "/" + div : "") + ")";
                        return u switch
                        {
                            "year" => "CAST(" + ex("year", 2) + " - " + ex("year", 1) + " AS int)",
                            "quarter" => "CAST((" + ex("year", 2) + "*4 + " + ex("quarter", 2) + ") - (" + ex("year", 1) + "*4 + " + ex("quarter", 1) + ") AS int)",
                            "month" => "CAST((" + ex("year", 2) + "*12 + " + ex("month", 2) + ") - (" + ex("year", 1) + "*12 + " + ex("month", 1) + ") AS int)",
                            "day" or "doy" or "dow" => "(CAST(" + a[2] + " AS date) - CAST(" + a[1] + " AS date))",
                            "week" => "CAST(((CAST(" + a[2] + " AS date) - extract(dow from " + ts(2) + ")::int) - (CAST(" + a[1] + " AS date) - extract(dow from " + ts(1) + ")::int)) / 7 AS int)",
                            "hour" => "CAST(" + trunc("hour", 2, 3600) + " - " + trunc("hour", 1, 3600) + " AS int)",
                            "minute" => "CAST(" + trunc("minute", 2, 60) + " - " + trunc("minute", 1, 60) + " AS int)",
                            "second" => "CAST(" + trunc("second", 2, 1) + " - " + trunc("second", 1, 1) + " AS int)",
                            _ => "CAST(" + trunc("milliseconds", 2, 1) + "*1000 - " + trunc("milliseconds", 1, 1) + "*1000 AS int)"
                        };
                    }
                case "LEN": return "length(rtrim(CAST(" + a[0] + " AS text)))";
                // octet_length counts the bytes of the PostgreSQL value, which for text is its
                // UTF-8 length. SQL Server counts two bytes per character for nvarchar, so
                // DATALENGTH(N'abc') is 6 there but 3 here.
                case "DATALENGTH": return "octet_length(" + a[0] + ")";
                case "COUNT": return "CAST(count" + rest() + " AS int)";
                case "COUNT_BIG": return "count" + rest();
                case "SUM": return "tsql_sum" + rest(); // SUM of int stays int, as in SQL Server
                case "SCOPE_IDENTITY": { var v = cat.Global("SCOPE_IDENTITY", out var t); return "CAST(" + Param(v, t) + " AS numeric(38,0))"; }
                case "ERROR_MESSAGE": case "ERROR_NUMBER": { var v = cat.Global(name, out var t); return Param(v, t); }
                // A third argument, which in SQL Server makes ROUND truncate instead of round, is
                // ignored. The result is always numeric rather than the argument's own type.
                case "ROUND": return "round(CAST(" + a[0] + " AS numeric), " + a[1] + ")";
                // COLLATE "C" makes the search case-sensitive. SQL Server REPLACE follows the
                // input's collation, so under a case-insensitive collation REPLACE('ABC', 'b',
                // 'x') gives 'AxC' there but 'ABC' here.
                case "REPLACE": return "replace(CAST(" + a[0] + " AS text) COLLATE \"C\", " + a[1] + ", " + a[2] + ")";
                // An optional third argument, the start position, is dropped, so the search always
                // begins at the first character. SQL Server starts the search at that position.
                case "CHARINDEX": return "strpos(CAST(" + a[1] + " AS text) COLLATE \"und-x-icu\", " + a[0] + ")";
                // A negative count gives an empty string from PostgreSQL repeat. SQL Server
                // returns NULL for it.
                case "REPLICATE": return "repeat(" + a[0] + ", " + a[1] + ")";
                case "SUBSTRING": return "substr(CAST(" + a[0] + " AS text), " + a[1] + ", " + a[2] + ")";
                case "ISNUMERIC": return "isnumeric(CAST(" + a[0] + " AS text))";
                case "NEWID": return "gen_random_uuid()";
                case "DB_NAME": return "current_database()";
                case "ABS": case "CEILING": case "FLOOR": case "POWER": case "SQRT": case "UPPER": case "LOWER": case "LTRIM": case "RTRIM":
                case "COALESCE": case "NULLIF": case "MAX": case "MIN": case "AVG": case "ROW_NUMBER": case "RANK": case "DENSE_RANK":
                    return name.ToLowerInvariant() + rest();
            }
            // Any other function name is passed through lower-cased with its arguments untouched.
            // It only works when PostgreSQL has a function of that name with compatible arguments,
            // where SQL Server would run its own built-in.
            return name.ToLowerInvariant() + rest();
        }

        string Insert(InsertSpecification ins)
        {
            if (ins.Target is not NamedTableReference target) throw new SqlError(40000, "INSERT into this target is not supported by the SQL Server stand-in.");
            var table = TableName(target.SchemaObject);
            var cols = ins.Columns.Select(c => Lower(c.MultiPartIdentifier.Identifiers.Last())).ToList();
            var known = table.StartsWith("#") ? new() : cat.Columns(table);
            var idc = known.FirstOrDefault(c => c.Identity).Name;
            if (cols.Count == 0 && ins.InsertSource is not ValuesInsertSource { IsDefaultValues: true })
                cols = known.Where(c => !c.Identity).Select(c => c.Name).ToList(); // SQL Server skips the IDENTITY column
            if (idc != null && cols.Contains(idc))
            {
                if (!string.Equals(cat.IdentityInsertTable, table, StringComparison.OrdinalIgnoreCase))
                    throw new SqlError(544, $"Cannot insert explicit value for identity column in table '{target.SchemaObject.BaseIdentifier.Value}' when IDENTITY_INSERT is set to OFF.");
                st.Reseed = (table, idc);
            }
            else if (idc != null) st.Returning = idc;
            var src = ins.InsertSource switch
            {
                ValuesInsertSource { IsDefaultValues: true } => "DEFAULT VALUES",
                ValuesInsertSource v => Frag(v),
                SelectInsertSource s => Frag(s.Select),
                _ => throw new SqlError(40000, "INSERT ... EXEC is not supported by the SQL Server stand-in.")
            };
            return "INSERT INTO " + ObjName(target.SchemaObject) + (cols.Count > 0 ? " (" + string.Join(", ", cols.Select(Q)) + ")" : "") + " " + src
                + (st.Returning != null ? " RETURNING " + Q(idc) : "");
        }

        /// <summary>UPDATE/DELETE with a FROM clause: the target leaves the join list and its join conditions move to WHERE.</summary>
        string UpdateDelete(TSqlFragment stmt, TableReference targetRef, FromClause from, WhereClause where, IList<SetClause> sets)
        {
            if (targetRef is not NamedTableReference target) throw new SqlError(40000, "This UPDATE/DELETE target is not supported by the SQL Server stand-in.");
            var upd = sets != null;
            string head(string obj) => upd ? "UPDATE " + obj + " SET " + string.Join(", ", sets.Select(Frag)) : "DELETE FROM " + obj;
            var whereSql = where?.SearchCondition != null ? Frag(where.SearchCondition) : null;
            if (where?.Cursor != null) throw new SqlError(40000, "WHERE CURRENT OF is not supported by the SQL Server stand-in.");
            if (from == null) return head(Frag(target)) + (whereSql != null ? " WHERE " + whereSql : "");
            var tname = Lower(target.SchemaObject.BaseIdentifier);
            var tables = new List<TableReference>(); var conds = new List<string>();
            foreach (var r in from.TableReferences) Flatten(r, tables, conds);
            bool named(NamedTableReference r) => r.Alias != null ? Lower(r.Alias) == tname : target.SchemaObject.SchemaIdentifier == null && TableName(r.SchemaObject) == tname;
            var match = tables.OfType<NamedTableReference>().FirstOrDefault(named);
            if (match == null)
            {
                var nested = Find(from.TableReferences, named);
                if (nested != null) // the target sits inside an outer join: join it to itself by row id
                    return head(ObjName(nested.SchemaObject) + " AS __u") + (upd ? " FROM " : " USING ") + string.Join(", ", from.TableReferences.Select(Frag))
                        + " WHERE __u.ctid = " + Q(tname) + ".ctid" + (whereSql != null ? " AND (" + whereSql + ")" : "");
                // the target is not in FROM by that name: SQL Server joins it as well
                return head(Frag(target)) + (upd ? " FROM " : " USING ") + string.Join(", ", from.TableReferences.Select(Frag)) + (whereSql != null ? " WHERE " + whereSql : "");
            }
            tables.Remove(match);
            if (whereSql != null) conds.Add(whereSql);
            return head(Frag(match)) + (tables.Count > 0 ? (upd ? " FROM " : " USING ") + string.Join(", ", tables.Select(Frag)) : "")
                + (conds.Count > 0 ? " WHERE " + string.Join(" AND ", conds.Select(c => "(" + c + ")")) : "");
        }
        static NamedTableReference Find(IEnumerable<TableReference> refs, Func<NamedTableReference, bool> named)
        {
            foreach (var r in refs)
            {
                var hit = r switch
                {
                    NamedTableReference n => named(n) ? n : null,
                    JoinTableReference j => Find(new[] { j.FirstTableReference, j.SecondTableReference }, named),
                    JoinParenthesisTableReference p => Find(new[] { p.Join }, named),
                    _ => null
                };
                if (hit != null) return hit;
            }
            return null;
        }
        void Flatten(TableReference r, List<TableReference> tables, List<string> conds)
        {
            if (r is QualifiedJoin j && j.QualifiedJoinType == QualifiedJoinType.Inner)
            { Flatten(j.FirstTableReference, tables, conds); Flatten(j.SecondTableReference, tables, conds); conds.Add(Frag(j.SearchCondition)); }
            else if (r is JoinParenthesisTableReference p) Flatten(p.Join, tables, conds);
            else tables.Add(r);
        }

        /// <summary>PIVOT with a fixed IN list becomes a grouped query with one CASE per value.</summary>
        string Pivot(PivotedTableReference p)
        {
            var pivotCol = Lower(p.PivotColumn.MultiPartIdentifier.Identifiers.Last());
            var valueCols = p.ValueColumns.Select(v => Lower(v.MultiPartIdentifier.Identifiers.Last())).ToList();
            List<string> srcCols = p.TableReference switch
            {
                QueryDerivedTable { QueryExpression: QuerySpecification qs } => qs.SelectElements.OfType<SelectScalarExpression>().Select(e =>
                    (e.ColumnName?.Value ?? (e.Expression as ColumnReferenceExpression)?.MultiPartIdentifier.Identifiers.Last().Value ?? "").ToLowerInvariant()).ToList(),
                NamedTableReference t => cat.Columns(TableName(t.SchemaObject)).Select(c => c.Name).ToList(),
                _ => throw new SqlError(40000, "This PIVOT source is not supported by the SQL Server stand-in.")
            };
            var group = srcCols.Where(c => c != pivotCol && !valueCols.Contains(c)).Select(Q).ToList();
            var agg = p.AggregateFunctionIdentifier.Identifiers.Last().Value.ToLowerInvariant();
            var cells = p.InColumns.Select(i => agg + "(CASE WHEN " + Q(pivotCol) + " = " + Lit(i.Value) + " THEN " + Q(valueCols[0]) + " END) AS " + Q(i.Value.ToLowerInvariant()));
            return "(SELECT " + string.Join(", ", group.Concat(cells)) + " FROM " + Frag(p.TableReference)
                + (group.Count > 0 ? " GROUP BY " + string.Join(", ", group) : "") + ") AS " + Name(p.Alias);
        }
    }
}
