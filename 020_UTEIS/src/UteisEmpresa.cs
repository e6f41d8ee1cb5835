/*
 * Loads one company's record, joined to its city and state, into static properties shared by the
 * whole process. An instance must be built with an open SqlConnection, which the caller keeps
 * ownership of. LocalizarDados fills the static fields from the first matching row and rebuilds
 * DadosEmpresa as a short summary list. It returns a new EmpresaDados when a row is found and null
 * when none is; the loaded values themselves live in the static properties.
 */
using POJOS;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace UTEIS
{
    /// <summary>
    /// All data properties are static, so each call to LocalizarDados on any instance overwrites
    /// the values every other part of the program reads.
    /// </summary>
    public class UteisEmpresa
    {
        /// <summary>
        /// Holds eight strings in Add order: 0 razão social, 1 formatted address, 2 phone, 3 email,
        /// 4 CNPJ, 5 IE, 6 company name, 7 website.
        /// </summary>
        public static ArrayList DadosEmpresa { get; set; }
        public static int IdEmpresa { get; set; }
        public static string NomeEmpresa { get; set; }
        public static string RazaoSocial { get; set; }
        public static string Logradouro { get; set; }
        public static string complemento { get; set; }
        public static string Numero { get; set; }
        public static string Bairro { get; set; }
        public static string Cep { get; set; }
        public static string Cidade { get; set; }
        public static string CodIbge { get; set; }
        public static string Estado { get; set; }
        public static string Cnae { get; set; }
        public static string Ie { get; set; }
        public static string Im { get; set; }
        public static string Cnpj { get; set; }
        /// <summary>
        /// Filled from estado_id of the estado row whose sigla matches the city's state, not from a
        /// column of empresa.
        /// </summary>
        public static int CodigoUf { get; set; }
        public static string Telefone { get; set; }
        public static string Email { get; set; }
        public static string WebSite { get; set; }
        public static string NFETIPOCERTIFICADO { get; set; }
        public static string NFEVERSAOMANUAL { get; set; }
        public static string NFEAMBIENTE { get; set; }
        public static string NFEMODOOPERACAO { get; set; }
        public static string NFENOMECERTIFICADO { get; set; }
        public static string DANFEIMPRIMIRDUPLICATAS { get; set; }
        public static string NFETIMEOUT { get; set; }
        public static string IdToken { get; set; }
        public static string Token { get; set; }
        /// <summary>
        /// Set to -1 when the column is NULL, so 0 is never used to mean missing.
        /// </summary>
        public static int ind_ativ_pis_cofins { get; set; }
        public static string ind_nat_pj_pis_cofins { get; set; }
        public static string Serie { get; set; }
        public static int NumeroInicial { get; set; }
        public static string serie_cte { get; set; }
        public static int numero_inicial_cte { get; set; }
        public static string serie_mdfe { get; set; }
        public static int numero_inicial_mdfe { get; set; }
        /// <summary>
        /// Defaults to 2 when the column is NULL.
        /// </summary>
        public static int tpAmb_mdfe { get; set; }

        /// <summary>
        /// LocalizarDados needs this set and already open; the parameterless constructor leaves it
        /// null. It is never opened or disposed here.
        /// </summary>
        private SqlConnection _connection;
        public UteisEmpresa(SqlConnection connection)
        {
            _connection = connection;
        }
        public UteisEmpresa() { }


        /// <summary>
        /// Looks up a company by empresa_id and copies its columns into the static properties by
        /// ordinal position.
        /// </summary>
        public EmpresaDados LocalizarDados(int CodEmpresa)
        {
            #region SCRIPT


            // Reader ordinals follow this select list, so inserting a column shifts every index
            // below. Both joins are inner joins, so a company whose codibge has no cidade row, or
            // whose city's state has no estado row, yields no row and a null result.
            string sql = @" SELECT E.empresa_id ," +
             "  E.nome_empresa," +
             "  E.razao_social," +
             "  E.logradouro," +
             "  E.numero," +
             "  E.bairro, " +
             " E.cep," +
             "  C.nome_cidade," +
             " C.estado," +
             " E.codibge,"+
             " E.cnae," +
             " E.ie," +
             " E.im," +
             " E.cnpj," +
             " Est.estado_id," +
             " E.telefone," +
             "  E.NFE_VERSAOMANUAL, " +
             " E.NFE_AMBIENTE, " +
             " E.NFE_NOMECERTIFICADO, " +
             " E.DANFE_IMPRIMIRDUPLICATAS," +
             " E.NFE_TIMEOUT," +
             " E.email," +
             " E.website," +
             " E.IdToken," +
             " E.Token," +
             " E.serie," +
             " E.NumeroInicial," +
             " E.ind_ativ_pis_cofins," +
             " E.ind_nat_pj_pis_cofins," +
             " E.numero_inicial_cte," +
             " E.serie_cte," +
             " E.complemento," +
             " E.numero_inicial_mdfe," +
             " E.serie_mdfe," +
             "  E.tpAmb_mdfe" +
             "  FROM empresa E " +
             " (NOLOCK) INNER JOIN cidade C" +
             " ON (C.cod_cidade = E.codibge) " +
             "INNER JOIN estado Est" +
             " ON (Est.sigla_estado = C.estado) " +
             " WHERE E.empresa_id = @empresa_id";

            #endregion

            EmpresaDados dados = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql;

                    // The id is passed as a typed parameter rather than concatenated into the SQL
                    // text.
                    cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = CodEmpresa;

                    using (SqlDataReader rd = cmd.ExecuteReader())
                    {

                        // Only the first row is read. If the joins match more than one row, the
                        // extra rows are ignored.
                        if (rd.HasRows)
                        {
                            dados = new EmpresaDados();

                            rd.Read();

                            // Columns 0 to 15 are read with no null check, so a NULL in any of
                            // them throws SqlNullValueException out of the method.
                            IdEmpresa = rd.GetInt32(0);
                            NomeEmpresa = rd.GetString(1);
                            RazaoSocial = rd.GetString(2);



                            Logradouro = rd.GetString(3);
                            Numero = rd.GetString(4);
                            Bairro = rd.GetString(5);
                            Cep = rd.GetString(6);
                            Cidade = rd.GetString(7);
                            // Ordinal 9 is codibge and ordinal 8 is estado, matching their
                            // positions in the select list even though the assignments appear in a
                            // different order.
                            CodIbge = rd.GetString(9);
                            Estado = rd.GetString(8);
                            Cnae = rd.GetString(10);
                            Ie = rd.GetString(11);
                            Im = rd.GetString(12);
                            Cnpj = rd.GetString(13);
                            CodigoUf = rd.GetInt32(14);
                            Telefone = rd.GetString(15);


                            // From ordinal 16 on, a NULL becomes an empty string for text columns
                            // and 0 for number columns. The exceptions are ind_ativ_pis_cofins,
                            // which becomes -1, and tpAmb_mdfe, which becomes 2.
                            NFEVERSAOMANUAL = !rd.IsDBNull(16) ? rd.GetString(16) : "";
                            NFEAMBIENTE = !rd.IsDBNull(17) ? rd.GetString(17) : "";
                            NFENOMECERTIFICADO = !rd.IsDBNull(18) ? rd.GetString(18) : "";
                            DANFEIMPRIMIRDUPLICATAS = !rd.IsDBNull(19) ? rd.GetString(19) : "";
                            NFETIMEOUT = !rd.IsDBNull(20) ? rd.GetString(20) : "";
                            Email = !rd.IsDBNull(21) ? rd.GetString(21) : "";
                            WebSite = !rd.IsDBNull(22) ? rd.GetString(22) : "";
                            IdToken = !rd.IsDBNull(23) ? rd.GetString(23) : "";
                            Token = !rd.IsDBNull(24) ? rd.GetString(24) : "";
                            Serie = !rd.IsDBNull(25) ? rd.GetString(25) : "";
                            NumeroInicial = !rd.IsDBNull(26) ? rd.GetInt32(26) : 0;
                            ind_ativ_pis_cofins = !rd.IsDBNull(27) ? rd.GetInt32(27) : -1;
                            ind_nat_pj_pis_cofins = !rd.IsDBNull(28) ? rd.GetString(28) : "";
                            numero_inicial_cte = !rd.IsDBNull(29) ? rd.GetInt32(29) : 0;
                            serie_cte = !rd.IsDBNull(30) ? rd.GetString(30) : "";
                            complemento = !rd.IsDBNull(31) ? rd.GetString(31) : "";
                            numero_inicial_mdfe = !rd.IsDBNull(32) ? rd.GetInt32(32) : 0;
                            serie_mdfe = !rd.IsDBNull(33) ? rd.GetString(33) : "";
                            tpAmb_mdfe = !rd.IsDBNull(34) ? rd.GetInt32(34) : 2;

                            // A new list replaces the previous one, so stale entries from an
                            // earlier company never remain.
                            DadosEmpresa = new ArrayList();

                            DadosEmpresa.Add(RazaoSocial);
                            // With Logradouro "Rua A", Numero "10", Bairro "Centro", Cidade
                            // "Campinas" and Estado "SP", this gives "Rua A, 10 - Centro -
                            // Campinas-SP". Complemento is not included.
                            DadosEmpresa.Add(Logradouro + ", " + Numero + " - " + Bairro + " - " + Cidade + "-" + Estado);
                            DadosEmpresa.Add(Telefone);
                            DadosEmpresa.Add(Email);
                            DadosEmpresa.Add(Cnpj);
                            DadosEmpresa.Add(Ie);
                            DadosEmpresa.Add(NomeEmpresa);
                            DadosEmpresa.Add(WebSite);
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }

            // Returns null when no row matched; in that case the static properties keep their
            // earlier values.
            return dados;
        }
    }
}
