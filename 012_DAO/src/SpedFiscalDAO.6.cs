/*
 * Reads SQL Server invoice tables and returns grouped PIS/COFINS totals for purchase and sales
 * items, one method per register name (M105, M400, M410, M500, M505, M800, M810, C870). Each
 * method except C870 picks one of two query texts: one filtered by company when IdEmpresa is
 * non-empty, and one without that filter. All methods share the class's `_connection`, bind dates
 * and codes as parameters, and stream rows back through `yield return`. No query runs until the
 * caller starts enumerating. The command and reader stay open until enumeration ends or the
 * enumerator is disposed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using POJOS;
using System.Data;

namespace DAO
{
    public partial class SpedFiscalDAO
    {
        /// <summary>
        /// Returns purchase-item PIS totals, one row per pair of base-calculation nature and
        /// PIS/COFINS CST, for finalised entry invoices dated in the range. Because this is an
        /// iterator, a caller that stops early still disposes the reader and command, as long as it
        /// disposes the enumerator (foreach does this).
        /// </summary>
        public IEnumerable<NfEntradaItens> RegistroM105(string IdEmpresa, string DataInicial, string DataFinal, string TipoCreditoPisCofins)
        {
            string filtro = "";

            // An empty string selects the query without a company filter. Any other value, null
            // included, selects the query filtered by company.
            if (IdEmpresa != "")
            {
                // This branch also requires the invoice header's base_cofins to be above zero and
                // the item's credit type to equal @TipoCreditoPisCofins. Models '65' and '28' are
                // excluded. The rate is an unweighted average per group: items at 1.65 and 0.65
                // report 1.15 whatever their bases are.
                filtro =
                "SELECT i.natureza_base_calculo_pis_cofins ,  I.cst_pis_cofins ,         SUM(i.base_pis) AS base_pis,          AVG(aliquota_pis)AS aliquota_pis,           SUM(I.valor_pis)  AS valor_pis        FROM nf_entrada E (NOLOCK)          INNER JOIN nf_entrada_itens I (NOLOCK) on (i.nf_entrada_id = e.nf_entrada_id)         WHERE   E.status_nf_entrada = 'F'           AND E.base_cofins > 0           AND E.empresaid = @IdEmpresa           AND E.data_entrada BETWEEN   @DataInicial  AND @DataFinal           AND E.modelo NOT IN('65',  '28' )           AND i.tipo_credito_pis_cofins =   @TipoCreditoPisCofins        GROUP BY i.natureza_base_calculo_pis_cofins , I.cst_pis_cofins ";

            }
            else
            {
                // This branch has no company or credit-type condition. It keeps invoices whose
                // header base_pis is above zero, so it can return more groups than the filtered
                // query for the same dates.
                filtro =
                "SELECT  i.natureza_base_calculo_pis_cofins , I.cst_pis_cofins ,   SUM(i.base_pis) AS base_pis , AVG(aliquota_pis)  AS aliquota_pis , SUM(I.valor_pis) AS valor_pis     FROM nf_entrada E (NOLOCK)       INNER JOIN nf_entrada_itens I (NOLOCK) on (i.nf_entrada_id = e.nf_entrada_id)  WHERE   E.status_nf_entrada = 'F'   AND E.base_pis > 0   AND E.data_entrada BETWEEN   @DataInicial  AND @DataFinal  AND E.modelo NOT IN  ('65'  , '28')     GROUP BY i.natureza_base_calculo_pis_cofins , I.cst_pis_cofins ";
            }

            // CreateCommand ties the command to the shared connection. ExecuteReader below needs
            // that connection to be open at the moment enumeration begins, not when this method is
            // called.
            using (SqlCommand command = this._connection.CreateCommand())
            {


                command.CommandType = CommandType.Text;
                // SqlCommand.CommandTimeout is in seconds, and 0 means wait with no limit. The
                // value comes from the shared configuration, so every query here follows the same
                // setting.
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = filtro;



                // @IdEmpresa is bound only when the query text references it. The unfiltered text
                // has no such placeholder, so nothing needs to be bound for it.
                if (IdEmpresa != "")
                {
                    // The string is assigned to an Int parameter, and the client converts it when
                    // the command executes. A non-numeric value such as "A1" makes ExecuteReader
                    // throw when enumeration starts, not here.
                    command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                }

                command.Parameters.Add("@TipoCreditoPisCofins ", SqlDbType.NVarChar).Value = TipoCreditoPisCofins;

                // Convert.ToDateTime parses with the current culture, so the same text can mean
                // different days on machines with different regional settings. A string that
                // cannot be parsed throws FormatException at this point, which happens during
                // enumeration. SQL BETWEEN includes both ends. A date given with no time part
                // means midnight.
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial); ;
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                // Only one reader can be open on a SqlConnection unless MARS is enabled.
                // Enumerating a second method on the same DAO while this loop is running can
                // therefore fail.
                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        // Column positions follow the SELECT order. A NULL becomes an empty string
                        // or 0, so callers cannot tell "no value" apart from a real zero.
                        yield return new NfEntradaItens()
                        {

                            natureza_base_calculo_pis_cofins = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            cst_pis_cofins = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            base_pis = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            aliquota_pis = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            valor_pis = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,

                        };
                    }
                }
            }

        }




        /// <summary>
        /// Returns sales totals per PIS/COFINS CST and account code for authorised invoices. Only
        /// CSTs 04, 06, 07, 08 and 09 are included, from invoices of models 01, 1B, 04, 55, 59 and
        /// 65 in the date range. The status_sefaz value must be 100, and the operation nature must
        /// not be a document replacement.
        /// </summary>
        public IEnumerable<NfSaidaItens> RegistroM400(string IdEmpresa, string DataInicial, string DataFinal)
        {
            string filtro = "";

            // Same rule as elsewhere: empty means all companies, and any other value binds
            // S.empresa_id.
            if (IdEmpresa != "")
            {
                // Each item adds its value net of discount, so an item of 100.00 with a 10.00
                // discount adds 90.00. The joins through cst_piscofins and plano_conta_contabil
                // are INNER. Items whose CST has no row in cst_piscofins, or whose account row is
                // missing, drop out of the totals. The company branch also requires the operation
                // nature type to be 'S'.
                filtro =
                " SELECT I.cst_pis_cofins , SUM(i.valor_total - i.valor_desconto) AS valor_total , PCC.cod_cta      FROM nf_saida S(NOLOCK)       INNER JOIN nf_saida_itens I (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id)      INNER JOIN cst_piscofins CF(NOLOCK) ON(CF.cod_cst = I.cst_pis_cofins)      INNER JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id)      INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)    WHERE S.data_emissao BETWEEN  @DataInicial  AND @DataFinal    AND s.modelo in ('01', '1B', '04', '55', '59', '65')   AND N.substituicao_documento_fiscal = 'N'    AND S.status_sefaz in (100)      AND I.cst_pis_cofins IN('04','06','07','08','09')  AND S.empresa_id = @IdEmpresa  AND N.tipo = 'S'     GROUP BY I.cst_pis_cofins , PCC.cod_cta";
            }
            else
            {
                // This text has no company condition and no N.tipo = 'S' condition. It can
                // therefore include operation natures of any type that pass the other filters.
                filtro =
                " SELECT I.cst_pis_cofins , SUM(i.valor_total - i.valor_desconto) AS valor_total , PCC.cod_cta    FROM nf_saida S(NOLOCK)       INNER JOIN nf_saida_itens I (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id)      INNER JOIN cst_piscofins CF(NOLOCK) ON(CF.cod_cst = I.cst_pis_cofins)      INNER JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id)      INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)   WHERE S.data_emissao BETWEEN  @DataInicial  AND @DataFinal   AND s.modelo in ('01', '1B', '04', '55','59', '65')   AND N.substituicao_documento_fiscal = 'N'   AND S.status_sefaz in (100)       AND I.cst_pis_cofins IN('04','06','07','08','09')     GROUP BY I.cst_pis_cofins , PCC.cod_cta";
            }

            using (SqlCommand command = this._connection.CreateCommand())
            {


                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = filtro;



                // The parameter is added only together with the query text that contains
                // @IdEmpresa.
                if (IdEmpresa != "")
                {
                    command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                }


                // Both dates are compared against S.data_emissao with an inclusive BETWEEN.
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial); ;
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        // The CST goes into cod_cst_pis. RegistroM800 runs an equivalent query but
                        // fills cod_cst_cofins, so callers read different properties for the PIS
                        // and COFINS registers.
                        yield return new NfSaidaItens()
                        {

                            cod_cst_pis = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            valor_total = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            cod_cta = !reader.IsDBNull(2) ? reader.GetString(2) : "",

                        };
                    }
                }
            }
        }







        /// <summary>
        /// Splits the sales of one CST by revenue nature code and account, using the same invoice
        /// filters as RegistroM400. Callers typically pass each CST returned by M400 as Cst to get
        /// its breakdown.
        /// </summary>
        public IEnumerable<NfSaidaItens> RegistroM410(string IdEmpresa, string DataInicial, string DataFinal, string Cst)
        {
            string filtro = "";

            if (IdEmpresa != "")
            {
                // The company branch also restricts N.tipo to 'S'. Grouping is by
                // cod_natureza_receita and cod_cta, so one revenue nature split across two
                // accounts yields two rows.
                filtro =
                    " SELECT I.cod_natureza_receita , SUM(i.valor_total - i.valor_desconto) AS valor_total , PCC.cod_cta      FROM nf_saida S (NOLOCK)       INNER JOIN nf_saida_itens I (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id)      INNER JOIN cst_piscofins CF(NOLOCK) ON(CF.cod_cst = I.cst_pis_cofins)      INNER JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id)      INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)    WHERE S.empresa_id = @IdEmpresa    AND S.data_emissao BETWEEN  @DataInicial AND @DataFinal    AND s.modelo in ('01', '1B', '04', '55', '59', '65')   AND N.substituicao_documento_fiscal = 'N'    AND S.status_sefaz in (100)        AND I.cst_pis_cofins = @Cst    AND N.tipo = 'S'    GROUP BY I.cod_natureza_receita , PCC.cod_cta ";
            }
            else
            {
                // This text has neither the company condition nor the N.tipo condition.
                filtro =
                    " SELECT I.cod_natureza_receita , SUM(i.valor_total - i.valor_desconto) AS valor_total , PCC.cod_cta       FROM nf_saida S (NOLOCK)       INNER JOIN nf_saida_itens I (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id)      INNER JOIN cst_piscofins CF(NOLOCK) ON(CF.cod_cst = I.cst_pis_cofins)      INNER JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id)      INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)    WHERE S.data_emissao BETWEEN  @DataInicial AND @DataFinal    AND s.modelo in ('01', '1B', '04', '55','59', '65')   AND N.substituicao_documento_fiscal = 'N'    AND S.status_sefaz in (100)        AND I.cst_pis_cofins = @Cst   GROUP BY I.cod_natureza_receita , PCC.cod_cta ";
            }

            using (SqlCommand command = this._connection.CreateCommand())
            {


                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = filtro;



                if (IdEmpresa != "")
                {
                    command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                }

                // The CST is bound as NVarChar and compared for equality, so it must match the
                // stored code exactly, for example "06" rather than "6".
                command.Parameters.Add("@Cst", SqlDbType.NVarChar).Value = Cst;

                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial); ;
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        // A NULL revenue nature code groups into its own row and is returned as an
                        // empty string.
                        yield return new NfSaidaItens()
                        {

                            cod_natureza_receita = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            valor_total = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            cod_cta = !reader.IsDBNull(2) ? reader.GetString(2) : "",

                        };
                    }
                }
            }

        }





        /// <summary>
        /// Returns purchase-item COFINS totals per credit type for finalised entry invoices in the
        /// range. The COFINS value is computed from base and rate rather than read from a stored
        /// column. HAVING drops any group whose summed base is not positive.
        /// </summary>
        public IEnumerable<NfEntradaItens> RegistroM500(string IdEmpresa, string DataInicial, string DataFinal)
        {

            string filtro = "";

            if (IdEmpresa != "")
            {
                // The value is the sum of base × rate / 100, rounded to 2 places. For example, a
                // base of 1000.00 at 7.6 gives 76.00. Only items with a positive base are counted,
                // and models '65', '6' and '28' are excluded.
                filtro =
                "SELECT  i.tipo_credito_pis_cofins ,         SUM(i.base_cofins)  AS base_cofins ,         AVG(I.aliquota_cofins) AS aliquota_cofins ,   round(SUM((i.base_cofins * I.aliquota_cofins) / 100),2) AS valor_cofins " +
                " FROM nf_entrada  E (NOLOCK)      INNER JOIN nf_entrada_itens I (NOLOCK) on (i.nf_entrada_id = E.nf_entrada_id)  WHERE   E.status_nf_entrada = 'F'   AND i.base_cofins > 0   AND E.empresaid = @IdEmpresa  AND E.data_entrada BETWEEN  @DataInicial AND @DataFinal  AND E.modelo NOT IN  ('65' , '6' , '28' )     GROUP BY i.tipo_credito_pis_cofins  HAVING SUM(i.base_cofins) > 0 ";
            }
            else
            {
                // This text does not round the sum. It joins produto, so items without a matching
                // product row are left out, and it excludes models '65', '06', '28' and '29'. The
                // second column is aliased base_pis, but the reader takes it by position into
                // base_cofins.
                filtro =
                "SELECT i.tipo_credito_pis_cofins , sum(i.base_cofins)  AS base_pis , AVG(I.aliquota_cofins) AS aliquota_cofins ,  SUM((i.base_cofins * I.aliquota_cofins) / 100) AS valor_cofins   FROM nf_entrada  E  (NOLOCK)     INNER JOIN nf_entrada_itens I (NOLOCK) on (i.nf_entrada_id = E.nf_entrada_id)     INNER JOIN produto P on(p.produto_id = i.produto_id)   WHERE   E.status_nf_entrada = 'F'   AND i.base_cofins > 0   AND E.empresaid = @IdEmpresa  AND E.data_entrada BETWEEN  @DataInicial AND @DataFinal  AND E.modelo NOT IN  ('65' , '06' , '28', '29')     GROUP BY i.tipo_credito_pis_cofins HAVING SUM(i.base_cofins) > 0 ";

            }


            using (SqlCommand command = this._connection.CreateCommand())
            {


                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = filtro;



                // The parameter is added whatever IdEmpresa holds, because both query texts filter
                // on E.empresaid = @IdEmpresa.
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;



                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial); ;
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        // Position 1 is read as base_cofins whichever alias the query text gives
                        // it. Changing the SELECT order would shift these mappings.
                        yield return new NfEntradaItens()
                        {



                            tipo_credito_pis_cofins = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            base_cofins = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            aliquota_cofins = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_cofins = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,

                        };
                    }
                }
            }

        }





        /// <summary>
        /// Breaks purchase-item COFINS down by base-calculation nature and CST for one credit type.
        /// The result is the COFINS counterpart of RegistroM105. The value column is base × rate /
        /// 100 summed without rounding.
        /// </summary>
        public IEnumerable<NfEntradaItens> RegistroM505(string IdEmpresa, string DataInicial, string DataFinal, string TipoCreditoPisCofins)
        {
            string filtro = "";

            if (IdEmpresa != "")
            {
                // The company branch takes the CST from the item itself and counts only items with
                // a positive COFINS base. Models '65' and '28' are excluded.
                filtro =
                "SELECT i.natureza_base_calculo_pis_cofins , I.cst_pis_cofins ,         SUM(i.base_cofins)  AS base_cofins,          AVG(aliquota_cofins)AS aliquota_cofins,  SUM((i.base_cofins * I.aliquota_cofins) / 100) AS valor_cofins        FROM nf_entrada E (NOLOCK)          INNER JOIN nf_entrada_itens I (NOLOCK) on (i.nf_entrada_id = e.nf_entrada_id)         WHERE   E.status_nf_entrada = 'F'        AND i.base_cofins > 0        AND E.empresaid = @IdEmpresa        AND E.data_entrada BETWEEN  @DataInicial AND @DataFinal        AND E.modelo NOT IN('65',  '28')           AND i.tipo_credito_pis_cofins =   @TipoCreditoPisCofins           GROUP BY i.natureza_base_calculo_pis_cofins , I.cst_pis_cofins ";

            }
            else
            {
                // This branch takes the CST from cst_piscofins, reached through the item's
                // tipo_piscofins entry (cst_entrada). Items without that chain of rows are left
                // out. It has no positive-base condition and no company condition, and it also
                // requires a matching produto row.
                filtro =
                "SELECT  i.natureza_base_calculo_pis_cofins , c.cod_cst ,   sum(i.base_cofins) AS base_cofins , AVG(aliquota_cofins)  AS aliquota_cofins ,  SUM((i.base_cofins * I.aliquota_cofins) / 100) AS valor_cofins   FROM nf_entrada E (NOLOCK)   INNER JOIN nf_entrada_itens I (NOLOCK) on (i.nf_entrada_id = e.nf_entrada_id)   INNER JOIN produto P on(p.produto_id = i.produto_id)    INNER JOIN tipo_piscofins t ON(T.tipo_piscofins_id = I.tipo_pis_cofins_id)  INNER JOIN cst_piscofins C ON(C.cst_piscofins_id = T.cst_entrada)   WHERE  E.status_nf_entrada = 'F'   AND i.tipo_credito_pis_cofins =  @TipoCreditoPisCofins        AND E.modelo NOT IN('65',  '28')   AND E.data_entrada  BETWEEN  @DataInicial AND @DataFinal     GROUP BY i.natureza_base_calculo_pis_cofins , C.cod_cst ";
            }

            using (SqlCommand command = this._connection.CreateCommand())
            {


                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = filtro;
                // Binding @IdEmpresa only for the filtered text keeps the parameter set in line
                // with the placeholders in the chosen query.
                if (IdEmpresa != "")
                {
                    command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                }
             
                // Both query texts compare tipo_credito_pis_cofins with this value, so it is
                // always bound.
                command.Parameters.Add("@TipoCreditoPisCofins", SqlDbType.NVarChar).Value = TipoCreditoPisCofins;

                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial); ;
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        // Column 1 is the item CST in one branch and cst_piscofins.cod_cst in the
                        // other. Both go into cst_pis_cofins.
                        yield return new NfEntradaItens()
                        {

                            natureza_base_calculo_pis_cofins = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            cst_pis_cofins = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            base_cofins = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            aliquota_cofins = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            valor_cofins = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,

                        };
                    }
                }
            }

        }







        /// <summary>
        /// Returns the same grouped sales totals as RegistroM400, per CST and account code, for the
        /// COFINS register. The only difference is that the CST is stored in cod_cst_cofins.
        /// </summary>
        public IEnumerable<NfSaidaItens> RegistroM800(string IdEmpresa, string DataInicial, string DataFinal)
        {
            string filtro = "";
            if (IdEmpresa != "")
            {
                // The filters match the company branch of RegistroM400, with the company and
                // N.tipo = 'S' conditions placed at different points in the WHERE clause.
                filtro =
                    " SELECT I.cst_pis_cofins , SUM(i.valor_total - i.valor_desconto) AS valor_total , PCC.cod_cta      FROM nf_saida S(NOLOCK)       INNER JOIN nf_saida_itens I (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id)      INNER JOIN cst_piscofins CF(NOLOCK) ON(CF.cod_cst = I.cst_pis_cofins)      INNER JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id)      INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)    WHERE S.empresa_id = @IdEmpresa    AND S.data_emissao BETWEEN  @DataInicial AND @DataFinal    AND s.modelo in ('01', '1B', '04', '55', '59', '65')   AND N.substituicao_documento_fiscal = 'N'    AND S.status_sefaz in (100)      AND I.cst_pis_cofins IN('04','06','07','08','09')  AND N.tipo = 'S'     GROUP BY I.cst_pis_cofins , PCC.cod_cta";
            }
            else
            {
                // This text has no company filter and no N.tipo filter, so the totals cover every
                // company in the database for the period.
                filtro =
                    " SELECT I.cst_pis_cofins , SUM(i.valor_total - i.valor_desconto) AS valor_total , PCC.cod_cta       FROM nf_saida S(NOLOCK)       INNER JOIN nf_saida_itens I (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id)      INNER JOIN cst_piscofins CF(NOLOCK) ON(CF.cod_cst = I.cst_pis_cofins)      INNER JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id)      INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)    WHERE S.data_emissao BETWEEN  @DataInicial AND @DataFinal    AND s.modelo in ('01', '1B', '04', '55', '59', '65')   AND N.substituicao_documento_fiscal = 'N'    AND S.status_sefaz in (100)      AND I.cst_pis_cofins IN('04','06','07','08','09')     GROUP BY I.cst_pis_cofins , PCC.cod_cta ";
            }

            using (SqlCommand command = this._connection.CreateCommand())
            {


                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = filtro;



                if (IdEmpresa != "")
                {
                    command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                }


                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial); ;
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);
                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        // Rows map by position: CST, net value, account. A missing account cannot
                        // occur here because the account join is INNER.
                        yield return new NfSaidaItens()
                        {

                            cod_cst_cofins = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            valor_total = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            cod_cta = !reader.IsDBNull(2) ? reader.GetString(2) : "",

                        };
                    }
                }
            }
        }







        /// <summary>
        /// Returns the COFINS counterpart of RegistroM410: sales of one CST grouped by revenue
        /// nature code and account, using the same filters.
        /// </summary>
        public IEnumerable<NfSaidaItens> RegistroM810(string IdEmpresa, string DataInicial, string DataFinal, string Cst)
        {
            string filtro = "";

            if (IdEmpresa != "")
            {
                // The net value is valor_total minus valor_desconto summed per group. For example,
                // items of 50.00 and 30.00 with a 5.00 discount on the first give 75.00.
                filtro =
                    " SELECT I.cod_natureza_receita, SUM(i.valor_total - i.valor_desconto)  AS valor_total , PCC.cod_cta      FROM nf_saida S(NOLOCK)       INNER JOIN nf_saida_itens I (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id)      INNER JOIN cst_piscofins CF(NOLOCK) ON(CF.cod_cst = I.cst_pis_cofins)      INNER JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id)      INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)    WHERE S.empresa_id = @IdEmpresa    AND S.data_emissao BETWEEN  @DataInicial  AND @DataFinal    AND s.modelo in ('01', '1B', '04', '55', '59', '65')   AND N.substituicao_documento_fiscal = 'N'    AND S.status_sefaz in (100)        AND I.cst_pis_cofins = @Cst    AND N.tipo = 'S'   GROUP BY I.cod_natureza_receita, PCC.cod_cta ";
            }
            else
            {
                // This text has no company condition and no N.tipo condition.
                filtro =
                    " SELECT I.cod_natureza_receita , SUM(i.valor_total - i.valor_desconto)  AS valor_total  , PCC.cod_cta      FROM nf_saida S(NOLOCK)       INNER JOIN nf_saida_itens I (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id)      INNER JOIN cst_piscofins CF(NOLOCK) ON(CF.cod_cst = I.cst_pis_cofins)      INNER JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id)      INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)    WHERE S.data_emissao BETWEEN  @DataInicial AND @DataFinal    AND s.modelo in ('01', '1B', '04', '55', '59', '65')   AND N.substituicao_documento_fiscal = 'N'    AND S.status_sefaz in (100 )      AND I.cst_pis_cofins = @Cst   GROUP BY I.cod_natureza_receita , PCC.cod_cta ";
            }

            using (SqlCommand command = this._connection.CreateCommand())
            {


                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = filtro;



                if (IdEmpresa != "")
                {
                    command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                }

                // Like RegistroM410, this matches the CST as an exact string.
                command.Parameters.Add("@Cst", SqlDbType.NVarChar).Value = Cst;

                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial); ;
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        // Empty strings stand in for a NULL revenue nature code or account.
                        yield return new NfSaidaItens()
                        {

                            cod_natureza_receita = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            valor_total = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            cod_cta = !reader.IsDBNull(2) ? reader.GetString(2) : "",


                        };
                    }
                }
            }
        }





        /// <summary>
        /// Totals sales items from model '59' documents with status 100, issued by the terminal
        /// whose sat_numero_serie matches. Items are grouped per product, unit, CFOP, CST and
        /// account. Unlike the other methods, it takes a single date and has no company branch.
        /// </summary>
        public IEnumerable<NfSaidaItens> RegistroC870(string SatNumeroSerie, string DataInicial)
        {
            string filtro = "";
            // The account join is LEFT, so a CFOP without an account still yields a row, with
            // cod_cta returned as "". The product, terminal and CFOP joins are INNER and drop
            // items without matches. valor_total is net of discount, while valor_desconto carries
            // the summed discount separately.
            filtro =
            " SELECT  i.produto_id , sum(i.quantidade) as quantidade , P.unidade_medida_id ,     i.cfop ,  i.cst ,          SUM(i.base_pis)  AS base_pis ,         AVG(I.aliquota_pis) AS aliquota_pis ,     SUM(I.valor_pis)  AS valor_pis,         SUM(i.base_cofins)  AS base_cofins ,         AVG(I.aliquota_cofins) AS aliquota_cofins ,     SUM(I.valor_cofins)  AS valor_cofins,  SUM(i.valor_total - i.valor_desconto) as valor_total ,  SUM(i.valor_desconto) AS valor_desconto , PCC.cod_cta       FROM nf_saida S(NOLOCK)     INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id)     INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id)     INNER JOIN terminal T(NOLOCK) ON(T.terminal_id = S.terminal_id)     INNER JOIN cfop CF(NOLOCK) ON(CF.cfop = I.cfop)     LEFT JOIN plano_conta_contabil PCC (NOLOCk)ON(PCC.plano_conta_contabil_id = CF.plano_conta_contabil_id)     WHERE T.sat_numero_serie = @SatNumeroSerie    AND s.modelo in ('59')    AND S.status_sefaz in (100 )        AND S.data_emissao = @DataInicial     GROUP BY i.produto_id , P.unidade_medida_id, i.cfop, i.cst,  PCC.cod_cta   ";
           

            using (SqlCommand command = this._connection.CreateCommand())
            {


                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = filtro;



               
                    // The serial number is compared exactly against terminal.sat_numero_serie.
                    command.Parameters.Add("@SatNumeroSerie", SqlDbType.NVarChar).Value = SatNumeroSerie;
                


                // S.data_emissao is compared with "=", not BETWEEN. Only rows whose stored value
                // equals this exact date-time match. A date given without a time means midnight.
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial); ;
                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        // GetInt32 requires produto_id and unidade_medida_id to be int columns,
                        // and a different type throws InvalidCastException while reading. NULLs in
                        // these columns become 0.
                        yield return new NfSaidaItens()
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            quantidade = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            unidademedida_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0,
                            cfop = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            cst = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            base_pis = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            aliquota_pis = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            valor_pis = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            base_cofins = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            aliquota_cofins = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            valor_cofins = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            valor_total = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            valor_desconto = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
                            cod_cta = !reader.IsDBNull(13) ? reader.GetString(13) : "",
                        };
                    }
                }
            }
        }
    }
}
