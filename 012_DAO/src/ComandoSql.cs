/*
 * Comando builds a text command with the optional transaction and the name/value parameters;
 * Executar, Escalar, Lista and ListaPorPosicao each build one through it and dispose of it after
 * use. Lista computes the column-to-property map once from the reader's metadata with Mapa, in
 * three passes, then Preencher applies it to every row. ListaPorPosicao builds its map from the
 * given names instead. No method opens or closes the connection, so it must already be open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace DAO
{
    /// <summary>
    /// Runs parameterised SQL for the DAOs. Parameters come as name/value pairs; null is sent as
    /// DBNull. Lista fills a POJO per row: a column fills the property of the same name (ignoring
    /// case), else the property of a matching type sharing the longest piece of name with it
    /// (underscores and case ignored; at least 4 letters, or 3 that make up a whole name), else the
    /// next unfilled property of a matching type, in column order. A value that does not convert
    /// to the property type is left at its default.
    /// </summary>
    internal static class ComandoSql
    {
        public static SqlCommand Comando(SqlConnection connection, string sql, SqlTransaction tran, object[] parametros)
        {
            SqlCommand command = connection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = sql;
            if (tran != null) command.Transaction = tran;
            // Names sit at even positions with their values after them; a trailing name with no
            // value is dropped, e.g. {"@a", 1, "@b"} adds only @a, and a non-string name throws
            // InvalidCastException.
            for (int i = 0; i + 1 < parametros.Length; i += 2)
                command.Parameters.AddWithValue((string)parametros[i], parametros[i + 1] ?? DBNull.Value);
            return command;
        }

        public static int Executar(SqlConnection connection, string sql, SqlTransaction tran, params object[] parametros)
        {
            using (SqlCommand command = Comando(connection, sql, tran, parametros))
                return command.ExecuteNonQuery();
        }

        public static object Escalar(SqlConnection connection, string sql, SqlTransaction tran, params object[] parametros)
        {
            using (SqlCommand command = Comando(connection, sql, tran, parametros))
            {
                object o = command.ExecuteScalar();
                // ExecuteScalar gives null for no row and DBNull for a NULL first column; both
                // come back as null, which LocalizarBandeiraPorNome reads as no brand.
                return o == DBNull.Value ? null : o;
            }
        }

        public static List<T> Lista<T>(SqlConnection connection, string sql, SqlTransaction tran, params object[] parametros) where T : new()
        {
            var lista = new List<T>();
            using (SqlCommand command = Comando(connection, sql, tran, parametros))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                // The map is built once, from column names and types, before any row is read.
                PropertyInfo[] mapa = Mapa(typeof(T), reader);
                while (reader.Read()) lista.Add(Preencher<T>(reader, mapa));
            }
            return lista;
        }

        /// <summary>
        /// Like Lista, but column i fills the property named propriedades[i].
        /// </summary>
        public static List<T> ListaPorPosicao<T>(SqlConnection connection, string sql, object[] parametros, params string[] propriedades) where T : new()
        {
            var lista = new List<T>();
            using (SqlCommand command = Comando(connection, sql, null, parametros ?? new object[0]))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                // Column i takes the property named propriedades[i]; a column past the names, or a
                // name with no public property, maps to null and is skipped.
                var mapa = Enumerable.Range(0, reader.FieldCount).Select(i => i < propriedades.Length ? typeof(T).GetProperty(propriedades[i]) : null).ToArray();
                while (reader.Read()) lista.Add(Preencher<T>(reader, mapa));
            }
            return lista;
        }

        static T Preencher<T>(SqlDataReader reader, PropertyInfo[] mapa) where T : new()
        {
            T obj = new T();
            for (int i = 0; i < mapa.Length; i++)
            {
                // Unmapped, read-only and NULL columns are skipped, so the property keeps the
                // value new T() gave it.
                if (mapa[i] == null || !mapa[i].CanWrite || reader.IsDBNull(i)) continue;
                Type tipo = Nullable.GetUnderlyingType(mapa[i].PropertyType) ?? mapa[i].PropertyType;
                // Strings go through Convert.ToString, values already of the target type go in as
                // they are, and the rest go through Convert.ChangeType, e.g. a decimal 2.5 into an
                // int property becomes 2 (round half to even); a failed conversion is swallowed.
                try { mapa[i].SetValue(obj, tipo == typeof(string) ? Convert.ToString(reader.GetValue(i)) : tipo.IsInstanceOfType(reader.GetValue(i)) ? reader.GetValue(i) : Convert.ChangeType(reader.GetValue(i), tipo)); }
                catch (Exception) { }
            }
            return obj;
        }

        static PropertyInfo[] Mapa(Type t, SqlDataReader reader)
        {
            // Only writable, non-indexed properties take part.
            var props = t.GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0).ToList();
            var usadas = new HashSet<PropertyInfo>();
            var mapa = new PropertyInfo[reader.FieldCount];
            Func<string, string> limpa = s => s.Replace("_", "").ToLowerInvariant();
            for (int i = 0; i < mapa.Length; i++)
            {
                // Pass 1 matches the exact name, case ignored, whatever the type; each property is
                // claimed at most once, so a repeated column name leaves the later column to the
                // next passes.
                mapa[i] = props.FirstOrDefault(p => !usadas.Contains(p) && string.Equals(p.Name, reader.GetName(i), StringComparison.OrdinalIgnoreCase));
                if (mapa[i] != null) usadas.Add(mapa[i]);
            }
            Func<PropertyInfo, Type> tipo = p => Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            // Pass 2 pairs every unmapped column with every unclaimed property of a compatible
            // type and scores the longest shared piece of the cleaned names. E.g. nome_bandeira
            // and NomeBandeira both clean to nomebandeira, scoring 12. qtd against QtdPedida
            // scores 3, equal to the shorter length, so it qualifies; id against IdProduto scores
            // 2 and is dropped.
            var pares = (from i in Enumerable.Range(0, mapa.Length)
                         where mapa[i] == null
                         from p in props
                         where !usadas.Contains(p) && Compativel(reader.GetFieldType(i), tipo(p))
                         let a = limpa(reader.GetName(i))
                         let b = limpa(p.Name)
                         let comum = Comum(a, b)
                         where comum >= 4 || (comum >= 3 && comum == Math.Min(a.Length, b.Length))
                         orderby comum descending
                         select new { i, p }).ToList();
            // Greedy by score: the highest pairs claim first, and LINQ's stable sort keeps ties in
            // column order, then property order; a pair is skipped when either side is already
            // taken.
            foreach (var par in pares)
            {
                if (mapa[par.i] != null || usadas.Contains(par.p)) continue;
                mapa[par.i] = par.p;
                usadas.Add(par.p);
            }
            // Pass 3 gives a column still unmapped the first unclaimed compatible property in
            // GetProperties order; with none it stays null and is never filled.
            for (int i = 0; i < mapa.Length; i++)
            {
                if (mapa[i] != null) continue;
                Type tc = reader.GetFieldType(i);
                mapa[i] = props.FirstOrDefault(p => !usadas.Contains(p) && Compativel(tc, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType));
                if (mapa[i] != null) usadas.Add(mapa[i]);
            }
            return mapa;
        }

        // Length of the longest text that both names contain.
        static int Comum(string a, string b)
        {
            // Tries every pair of start positions and extends while the characters agree, e.g.
            // nomebandeira and bandeiracartao share bandeira, giving 8.
            int maior = 0;
            for (int i = 0; i < a.Length; i++)
                for (int j = 0; j < b.Length; j++)
                {
                    int k = 0;
                    while (i + k < a.Length && j + k < b.Length && a[i + k] == b[j + k]) k++;
                    if (k > maior) maior = k;
                }
            return maior;
        }

        /// <summary>
        /// Types match when equal, or when both are among the seven numeric types listed, so an int
        /// column may fill a decimal property but never a string or bool one.
        /// </summary>
        static bool Compativel(Type coluna, Type propriedade)
        {
            Func<Type, bool> numero = x => x == typeof(int) || x == typeof(long) || x == typeof(short) || x == typeof(byte) || x == typeof(decimal) || x == typeof(double) || x == typeof(float);
            return coluna == propriedade || (numero(coluna) && numero(propriedade));
        }
    }
}
