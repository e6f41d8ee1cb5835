/*
 * Reads fiscal bookkeeping data from SQL Server and maps each result row onto POJOS entities: SAT
 * sales notes of model 59 and their items, entry-note items, inventory positions from stock
 * movements or manual counts, unit conversion factors, presumed stock credits and PIS bases of
 * entry notes. Every method builds its SQL text, creates a command on the shared _connection,
 * binds any parameters and reads the rows with a data reader, replacing NULL columns with empty
 * strings or zero. The methods that return IEnumerable are iterators, so their query runs only
 * once enumeration starts, and the reader stays open until it ends. Scalar methods such as
 * FatorConversao and Inventario run at once and return a single value.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public partial class SpedFiscalDAO
    {
        //TRAZ INFORMAÇÕES DAS NOTAS DE SAT
        public IEnumerable<NfSaida> RegistroC860(string IdEmpresa, string DataInicial, string DataFinal)
        {
            // Builds one row per SAT serial number, terminal and emission day, from authorised
            // (status_sefaz 100) model 59 notes in the date range. Item totals are (valor_total -
            // valor_desconto) + valor_despesas, rounded to 2 places per item before summing: 10.00
            // - 1.50 + 0.25 gives 8.75. The two correlated subqueries take the lowest and highest
            // numero_nota of the same company, day and terminal, which gives the first and last
            // note numbers of that day. NOLOCK reads without taking shared locks.
            var sql = " SELECT T.sat_numero_serie, S.terminal_id, S.data_emissao,  "
            + "          sum(cast(Round((I.valor_total - I.valor_desconto) +  I.valor_despesas,2) AS NUMERIC(15,2))) AS valor_total ,"
            + "        sum(cast(i.base_calc_icms AS NUMERIC(15,2))) as base_calc_icms,"
            + "        sum(cast(i.valor_icms AS NUMERIC(15,2))) as valor_icms, sum(cast(i.valor_despesas AS NUMERIC(15,2)))  as valor_despesas, "
            +" (SELECT TOP 1  numero_nota FROM nf_saida " 
            +" WHERE empresa_id = @IdEmpresa AND data_emissao  = S.data_emissao  "
            +" AND terminal_id = S.terminal_id "
            +" AND modelo IN('59') "
            +" AND status_sefaz in (100)  "
            +" ORDER BY numero_nota) AS numero_inicial, "

            +" (SELECT TOP 1  numero_nota FROM nf_saida " 
                + " WHERE empresa_id = @IdEmpresa AND data_emissao  = S.data_emissao  "
                + " AND terminal_id = S.terminal_id "
                + " AND modelo IN('59') "
                + " AND status_sefaz in (100)  "
                + " ORDER BY numero_nota DESC) AS numero_final " 

            + " FROM nf_saida S(NOLOCK) "
            + "      INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id) "
            + "      INNER JOIN terminal T(NOLOCK) ON(S.terminal_id = T.terminal_id) "
            + "   WHERE S.empresa_id = @IdEmpresa AND S.data_emissao BETWEEN "
                + " @DataInicial AND @DataFinal " 
            + " AND s.modelo IN('59') " 
            + " and S.status_sefaz in (100)"
            + "   GROUP BY "
            + "     T.sat_numero_serie, S.terminal_id, S.data_emissao"
            + "   ORDER BY "
            + "     T.sat_numero_serie, S.data_emissao ";

            // The command and reader are disposed only when the caller finishes or disposes the
            // enumeration, so _connection must stay open and free for this reader for the whole
            // loop.
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = sql;
                // IdEmpresa arrives as a string but is bound as Int, so the parameter converts it
                // when the command runs; a non-numeric value fails at that point, during the first
                // enumeration step.
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                // The dates are bound as text, and SQL Server converts them when it compares them
                // with data_emissao. Their format must be one the server accepts. A null becomes
                // an empty string.
                command.Parameters.Add("@DataInicial", SqlDbType.VarChar).Value = DataInicial ?? "";
                command.Parameters.Add("@DataFinal", SqlDbType.VarChar).Value = DataFinal ?? "";
                using (var Dr = command.ExecuteReader())
                {
                    while (Dr.Read())
                    {
                        // Column 0 is the SAT serial number, and it is stored in the modelo
                        // property. Callers reading modelo from these rows get the serial, not a
                        // document model.
                        var Entity = new NfSaida
                        {
                            modelo = !Dr.IsDBNull(0) ? Dr.GetString(0) : "",
                            terminal_id = !Dr.IsDBNull(1) ? Dr.GetInt32(1) : 0,
                            data_emissao = !Dr.IsDBNull(2) ? Dr.GetDateTime(2) : (DateTime?)null,
                            valor_nf = !Dr.IsDBNull(3) ? Dr.GetDecimal(3) : 0,
                            base_icms = !Dr.IsDBNull(4) ? Dr.GetDecimal(4): 0,
                            valor_icms = !Dr.IsDBNull(5) ? Dr.GetDecimal(5) : 0,
                            valor_despesas = !Dr.IsDBNull(6) ? Dr.GetDecimal(6) : 0,
                            numero_inicial = !Dr.IsDBNull(7) ? Dr.GetInt32(7) : 0,
                            numero_final = !Dr.IsDBNull(8) ? Dr.GetInt32(8) : 0,
                        };

                        // Each row is handed to the caller as soon as it is read. Nothing is
                        // buffered, so a caller that stops early leaves the remaining rows unread.
                        yield return Entity;
                    }
                }
            }
        }

        //TRAZ INFORMAÇÕES DAS NOTAS DE SAT

        //TRAZ ITENS DAS NOTAs DE SAT
        public IEnumerable<NfSaidaItens> RegistroC890(string SatNumeroSerie, string DataInicial)
        {
            var sql = "";
            // Groups the items of every note issued on one SAT serial number on exactly one day by
            // CST, CFOP and ICMS rate. valor_total is quantity times sale price minus discount: 3
            // × 2.50 − 0.50 = 7.00. The columns after valor_total have no alias and are read by
            // position, so their order must match the mapping below. Unlike RegistroC860, this
            // query filters neither by model nor by status_sefaz.
            sql = " SELECT i.cst , i.cfop , i.aliquota_icms_debito , Sum((i.quantidade * i.preco_venda) - i.valor_desconto) as valor_total , " +
                "Sum(i.base_calc_icms) , Sum(i.valor_icms) ,  Sum(i.base_calc_icms_st) , Sum(i.valor_icms_st) " +
                "     FROM nf_saida_itens I(NOLOCK) " +
                "     INNER JOIN nf_saida S(NOLOCK) ON(S.nf_saida_id = I.nf_saida_id)  "+
                "         INNER JOIN terminal T(NOLOCK) ON(T.terminal_id = S.terminal_id ) "+
                "        INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) "+
                "     WHERE T.sat_numero_serie = @SatNumeroSerie AND S.data_emissao = @DataInicial "+
                "    GROUP BY i.cst, i.cfop, i.aliquota_icms_debito  ";

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = sql;
                command.Parameters.Add("@SatNumeroSerie", SqlDbType.VarChar).Value = SatNumeroSerie ?? "";
                // DataInicial is compared with data_emissao by equality, so the method covers one
                // day, normally the data_emissao of a row returned by RegistroC860.
                command.Parameters.Add("@DataInicial", SqlDbType.VarChar).Value = DataInicial ?? "";
                   using (var Dr = command.ExecuteReader())
                {
                    while (Dr.Read())
                    {
                        // One NfSaidaItens per (cst, cfop, rate) group. A NULL aggregate becomes
                        // 0.
                        var Entity = new NfSaidaItens
                        {
                            cod_cst_icms = !Dr.IsDBNull(0) ? Dr.GetString(0) : "",
                            cfop = !Dr.IsDBNull(1) ? Dr.GetString(1) : "",
                            aliquota_icms_debito = !Dr.IsDBNull(2) ? Dr.GetDecimal(2) : 0,
                            valor_total = !Dr.IsDBNull(3) ? Dr.GetDecimal(3) : 0,
                            base_calc_icms = !Dr.IsDBNull(4) ? Dr.GetDecimal(4) : 0,
                            valor_icms = !Dr.IsDBNull(5) ? Dr.GetDecimal(5) : 0,
                            base_calc_icms_st = !Dr.IsDBNull(6) ? Dr.GetDecimal(6) : 0,
                            valor_icms_st = !Dr.IsDBNull(7) ? Dr.GetDecimal(7) : 0,
                        };

                        yield return Entity;
                    }
                }
            }
        }
    
        //TRAZ ITENS DAS NOTAs DE SAT

        //TRAZ ITENS DAS NOTAs DE ENTRADA
        public IEnumerable <NfSaidaItens> RegistroD590(int IdNota, int IdEmpresa)
        {
            var sql = "";
            // Summarises the items of one entry note by CST and CFOP. The CST comes from the ICMS
            // rate linked to the product's cost record for the company, not from the item itself.
            // valor_total uses the supplier cost: 4 × 5.00 − 2.00 = 18.00. A product with no
            // produto_custo row for IdEmpresa drops out through the inner join.
            sql = " SELECT C.cod_cst , i.cfop , Sum(i.aliquota_icms_credito) , Sum((i.quantidade * i.preco_custo_fornecedor) - i.valor_desconto) as valor_total , " +
                "Sum(i.base_calc_icms) , Sum(i.valor_icms) ,  Sum(i.base_calc_icms_st) , Sum(i.valor_icms_st) " +
                "     FROM nf_entrada_itens I(NOLOCK) "+
                "     INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) "+
                  "   INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = I.produto_id) " +
                "     INNER JOIN aliquota_ecf         A(NOLOCK)ON(A.aliquota_ecf_id = PC.aliquota_ecf_id) "+
	            "     INNER JOIN cst C(NOLOCK) ON(c.cod_cst = A.cod_cst) "+
                "     WHERE PC.empresa_id = " + IdEmpresa.ToString() + " and I.nf_entrada_ID =  " + IdNota.ToString() + 
                "    GROUP BY C.cod_cst, i.cfop ";

            // The two ids are formatted into the SQL text above, so this command binds no
            // parameters.
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = sql;
                using (var Dr = command.ExecuteReader())
                {
                    while (Dr.Read())
                    {
                        // Column 2 holds the summed aliquota_icms_credito of the group, and it is
                        // stored in aliquota_icms_debito.
                        var Entity = new NfSaidaItens
                        {
                            cod_cst_icms = !Dr.IsDBNull(0) ? Dr.GetString(0) : "",
                            cfop = !Dr.IsDBNull(1) ? Dr.GetString(1) : "",
                            aliquota_icms_debito = !Dr.IsDBNull(2) ? Dr.GetDecimal(2) : 0,
                            valor_total = !Dr.IsDBNull(3) ? Dr.GetDecimal(3) : 0,
                            base_calc_icms = !Dr.IsDBNull(4) ? Dr.GetDecimal(4) : 0,
                            valor_icms = !Dr.IsDBNull(5) ? Dr.GetDecimal(5) : 0,
                            base_calc_icms_st = !Dr.IsDBNull(6) ? Dr.GetDecimal(6) : 0,
                            valor_icms_st = !Dr.IsDBNull(7) ? Dr.GetDecimal(7) : 0,
                        };

                        yield return Entity;
                    }
                }
            }
        }
        
        //TRAZ ITENS DAS NOTAs DE ENTRADA

        //TRAZ O BLOCO TH010 E TH020
        public IEnumerable<Inventario> RegistroH010(string IdEmpresa, string DataInventario, string Tipo)
        {
            var sql = "";

            //INVENTARIO AUTOMATICO
            if (Tipo == "A")
            {
                // Automatic mode rebuilds the stock position from every movement of the company
                // dated on or before DataInventario, per product, unit, CST, ICMS rate and base
                // reduction. Quantity is rounded to 3 places and average cost to 2 before they are
                // multiplied, and the product is not rounded: 12.3456 → 12.346 times 4.567 → 4.57
                // gives 56.42122. HAVING drops groups whose quantity rounds to 0.00, so 0.004 is
                // left out.
                sql =
                    "SELECT  P.produto_id ," +
                    " P.unidade_medida_id , AL.cod_cst, AL.icms, AL.reducao_base_calculo, " +
                    "        ROUND(SUM(M.quantidade), 3) AS quantidade, " +
                    "        ROUND(avg(M.preco_custo) , 2) AS preco_custo,  " +
                    "           ROUND(SUM(M.quantidade), 3) *ROUND(avg(M.preco_custo), 2)   AS valor_total, U.sigla_saida  " +
                    "  FROM movimenta_estoque m(NOLOCK) " +
                    "  INNER JOIN produto p(NOLOCK)ON(p.produto_id = m.produto_id) " +
                    "  INNER JOIN produto_custo PC(NOLOCK)ON(pc.produto_id = p.produto_id) " +
                    "  INNER JOIN aliquota_ecf AL(NOLOCK)ON(pc.aliquota_ecf_id = AL.aliquota_ecf_id)" +
                    "  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) " +
                    "  WHERE  P.produto_uso = 'N' AND cast(m.data_movimento as date) <= @DataInventario " +
                     " AND PC.empresa_id = @IdEmpresa" +
                     " AND m.empresa_id = @IdEmpresa " +
                    " GROUP BY  " +
                    "  P.produto_id , P.unidade_medida_id, AL.cod_cst, AL.icms, AL.reducao_base_calculo, U.sigla_saida " +
                    "  HAVING ROUND(SUM(M.quantidade), 2) > 0 ";
            }

            //INVENTARIO AUTOMATICO

            //INVENTARIO MANUAL
            if (Tipo == "T")
            {
                // Manual mode reads the counted inventory taken exactly on DataInventario instead
                // of the movements. It has no HAVING clause, so groups with zero or negative
                // quantity are kept.
                sql = "SELECT  P.produto_id, p.unidade_medida_id  , AL.cod_cst,  AL.icms, AL.reducao_base_calculo, " +
                    "        ROUND(SUM(IP.quantidade),3) AS quantidade, " +
                    "        ROUND(avg(IP.preco_custo) , 2) AS preco_custo, " +
                    "       ROUND(SUM(IP.quantidade),3) *  ROUND(avg(IP.preco_custo) , 2)   AS valor_total, U.sigla_saida " +
                    " FROM inventario I(NOLOCK)   " +
                    "    INNER JOIN inventario_produto IP (NOLOCK) ON(IP.inventario_id = I.inventario_id)   " +
                    "    INNER JOIN produto p (NOLOCK) ON(p.produto_id = IP.produto_id) " +
                    "  INNER JOIN produto_custo PC(NOLOCK)ON(pc.produto_id = p.produto_id) " +
                    "  INNER JOIN aliquota_ecf AL(NOLOCK)ON(pc.aliquota_ecf_id = AL.aliquota_ecf_id)" +
                    "    INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) "+
                    " WHERE P.produto_uso = 'N' AND i.data_inventario = @DataInventario " +
                    " AND i.empresa_id = @IdEmpresa" +
                    " AND PC.empresa_id = @IdEmpresa GROUP BY  " +
                    "  P.produto_id , P.unidade_medida_id  , AL.cod_cst, AL.icms, AL.reducao_base_calculo, U.sigla_saida";
            }

            // Only Tipo "A" or "T" sets a query; for any other value sql stays empty when the
            // command is built.
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = sql;
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                command.Parameters.Add("@DataInventario", SqlDbType.VarChar).Value = DataInventario ?? "";
                using (var Dr = command.ExecuteReader())
                {
                    while (Dr.Read())
                    {
                        // Unidade receives the unit id, and the unit's code comes separately in
                        // sigla_saida. Valor holds the rounded average cost, and ValorTotal holds
                        // quantity times cost as computed in SQL.
                        var Entity = new Inventario
                        {
                            produto_id = !Dr.IsDBNull(0) ? Dr.GetInt32(0) : 0,
                            Unidade = !Dr.IsDBNull(1) ? Dr.GetInt32(1) : 0,
                            cst = !Dr.IsDBNull(2) ? Dr.GetString(2) : "",
                            Aliquota_ICMS = !Dr.IsDBNull(3) ? Dr.GetDecimal(3) : 0,
                            ReducaoBaseCalc = !Dr.IsDBNull(4) ? Dr.GetDecimal(4) : 0,
                            Quantidade = !Dr.IsDBNull(5) ? Dr.GetDecimal(5) : 0,
                            Valor = !Dr.IsDBNull(6) ? Dr.GetDecimal(6) : 0,
                            ValorTotal = !Dr.IsDBNull(7) ? Dr.GetDecimal(7) : 0,
                            sigla_saida = !Dr.IsDBNull(8) ? Dr.GetString(8) : ""
                        };

                        yield return Entity;
                    }
                }
            }
        }

        /// <summary>
        /// Totals the same stock valuation as RegistroH010 per output CST of the product
        /// (produto.cst_saida, not the CST of the ICMS rate), with the same Tipo "A"/"T" choice and
        /// the same empty query for other values. The result is one Inventario per CST, with only
        /// cst and ValorTotal filled in.
        /// </summary>
        public IEnumerable<Inventario> RegistroH020(string IdEmpresa, string DataInventario, string Tipo)
        {
            var sql = "";

            //INVENTARIO AUTOMATICO
            if (Tipo == "A")
            {
                // The rounding and multiplication apply to the whole CST group. The total is the
                // group's summed quantity times its average movement cost, not a sum of
                // RegistroH010's per-product totals. This query does not join produto_custo, so it
                // is not limited to products that have a cost record for the company.
                sql =
                    "SELECT  P.cst_saida , " +
                    "           ROUND(SUM(M.quantidade), 3) *ROUND(avg(M.preco_custo), 2)   AS valor_total  " +
                    "  FROM movimenta_estoque m(NOLOCK) " +
                    "  INNER JOIN produto p(NOLOCK)ON(p.produto_id = m.produto_id) " +
                    "  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) " +
                    "  WHERE  P.produto_uso = 'N' AND cast(m.data_movimento as date)  <= @DataInventario " +
                    " AND m.empresa_id = @IdEmpresa" +
                    "  GROUP BY  " +
                    "  P.cst_saida " +
                    "  HAVING ROUND(SUM(M.quantidade), 2) > 0 ";
            }

            //INVENTARIO AUTOMATICO

            //INVENTARIO MANUAL
            if (Tipo == "T")
            {
                // Manual counterpart: counted quantities on exactly DataInventario, grouped by
                // cst_saida. It has no HAVING filter.
                sql = "SELECT  P.cst_saida , " +
                    "       ROUND(SUM(IP.quantidade),3) *  ROUND(avg(IP.preco_custo) , 2)   AS valor_total " +
                    " FROM inventario I(NOLOCK)   " +
                    "    INNER JOIN inventario_produto IP (NOLOCK) ON(IP.inventario_id = I.inventario_id)   " +
                    "    INNER JOIN produto p (NOLOCK) ON(p.produto_id = IP.produto_id) " +
                    "    INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) "+
                    " WHERE P.produto_uso = 'N' AND i.data_inventario = @DataInventario " +
                    " AND i.empresa_id = @IdEmpresa GROUP BY  " +
                    "  P.cst_saida";
                    }

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = sql;
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                command.Parameters.Add("@DataInventario", SqlDbType.VarChar).Value = DataInventario ?? "";
                using (var Dr = command.ExecuteReader())
                {
                    while (Dr.Read())
                    {
                        // Fields other than cst and ValorTotal keep their defaults in these
                        // entities.
                        var Entity = new Inventario
                        {
                            cst = !Dr.IsDBNull(0) ? Dr.GetString(0) : "",
                            ValorTotal = !Dr.IsDBNull(1) ? Dr.GetDecimal(1) : 0,
                        };

                        yield return Entity;
                    }
                }
            }
        }

        
        //TRAZ O BLOCO TH010 E TH020

        //TRAZ ITENS DA NOTA DE SAIDA E ENTRADA
        NfSaidaItens LocalizarRegistro()
        {
            // Combines entry-note items and exit-note items in one UNION with 28 columns in
            // matching order. The entry side takes credit rates, sigla_entrada and the IPI entry
            // codes; the exit side takes debit rates, sigla_saida and the IPI exit codes. The PIS
            // and COFINS quantity bases are computed as quantity minus the monetary base. UNION
            // removes rows that are identical on both sides. The company and period filters are
            // written into the text, so the method takes no arguments.
            var sql = " SELECT  p.produto_id , p.nome_produto , i.quantidade , u.sigla_entrada , i.valor_total , i.valor_desconto  ,"+
                "  C.cod_cst ,"+
                "          I.cfop ,  O.codigo_natureza_receita , I.base_calc_icms , i.aliquota_icms_credito , i.valor_icms , i.base_calc_icms_st , "+
                "           i.aliquota_icms_st_credito , i.valor_icms_st , T.cod_cst_ipi_entrada , T.cod_enquadramento_ipi_inicial "+
                " , I.valor_ipi , "+
                "          e.cod_cst , I.base_pis ,"+
                "   i.aliquota_pis ,"+
                 " i.quantidade - i.base_pis as quant_bc_pis , i.valor_pis , "+
                " e.cod_cst as cst_cofins , i.base_cofins , i.aliquota_cofins ,"+
                " i.quantidade - i.base_cofins as quant_bc_cofins , i.valor_cofins "+
                " FROM nf_entrada S(NOLOCK) "+
                " INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = S.nf_entrada_id) "+
                "INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = I.unidademedida_id) " +
                " INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id) " +
                "INNER JOIN natureza_receita_sped O(NOLOCK) ON(o.codigo_natureza_receita = p.cod_natureza_receita)  "+
                "  INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = PC.aliquota_ecf_id) "+
	            "INNER JOIN cst C(NOLOCK) ON(c.cod_cst = A.cod_cst) "+
                " LEFT JOIN tipo_ipi T(NOLOCK) ON(T.tipo_ipi_id = P.tipo_ipi_id)  "+
                " LEFT JOIN tipo_piscofins TI(NOLOCK) "+
                " ON(TI.tipo_piscofins_id = P.tipo_piscofins_id) "+
               " INNER JOIN cst_piscofins E(NOLOCK)ON(E.cst_piscofins_id = Ti.cst_entrada) "+ 
               "  WHERE S.empresaid = 1 AND S.data_entrada BETWEEN "+
                " '01/10/2017' AND '31/10/2017' " +
                 "   UNION "+
                "  SELECT  p.produto_id , p.nome_produto , i.quantidade , u.sigla_saida , i.valor_total , i.valor_desconto , C.cod_cst   ,"+
                "          I.cfop ,  O.codigo_natureza_receita  , I.base_calc_icms , i.aliquota_icms_debito , i.valor_icms , i.base_calc_icms_st ,  "+
	            "       i.aliquota_icms_st_debito , i.valor_icms_st , T.cod_cst_ipi_saida , T.cod_enquadramento_ipi_final , I.valor_ipi ,   "+
		        "   sp.cod_cst, I.base_pis ,"+
               " i.aliquota_pis ,"+
               " i.quantidade - i.base_pis as quant_bc_pis , i.valor_pis , "+
               " sp.cod_cst as cst_cofins , i.base_cofins , i.aliquota_cofins ,"+
                 " i.quantidade - i.base_cofins as quant_bc_cofins , i.valor_cofins "+
               " FROM nf_saida S (NOLOCK) " +
                  "     INNER JOIN nf_saida_itens I(NOLOCK)ON(I.nf_saida_id = S.nf_saida_id)  " +
                  "  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = I.unidademedida_id) " +
               " INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id)  " +
               "  INNER JOIN natureza_receita_sped O(NOLOCK) ON(o.codigo_natureza_receita = p.cod_natureza_receita)  "+
               "   INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = P.aliquota_ecf_id) "+
               " INNER JOIN cst C(NOLOCK) ON(c.cod_cst = A.cod_cst) "+
              "  LEFT JOIN tipo_ipi T(NOLOCK) ON(T.tipo_ipi_id = P.tipo_ipi_id)   "+
               " LEFT JOIN tipo_piscofins TI(NOLOCK) "+
              " ON(TI.tipo_piscofins_id = P.tipo_piscofins_id)   "+
               "    INNER JOIN cst_piscofins Sp(NOLOCK)ON(Sp.cst_piscofins_id = Ti.cst_saida) " +
             "  WHERE S.empresa_id = 1 AND S.data_emissao BETWEEN "+
              " '01/10/2017' AND '31/10/2017'";

            // Stays null when the query returns no rows, which is what callers receive in that
            // case.
            NfSaidaItens Entity = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                    command.CommandText = sql;
                    using (var Dr = command.ExecuteReader())
                    {
                        // Only the first row of the UNION is mapped; any further rows are ignored.
                        if (Dr.HasRows)
                        {
                            Entity = new NfSaidaItens();

                            // Columns are read strictly by position, so any change to the SELECT
                            // order on either side of the UNION must be matched here.
                            Dr.Read();
                            Entity.produto_id = !Dr.IsDBNull(0) ? Dr.GetInt32(0) : 0;
                            Entity.NomeProduto = !Dr.IsDBNull(1) ? Dr.GetString(1) : "";
                            Entity.quantidade = !Dr.IsDBNull(2) ? Dr.GetDecimal(2) : 0;
                            Entity.sigla = !Dr.IsDBNull(3) ? Dr.GetString(3) : "";
                            Entity.valor_total = !Dr.IsDBNull(4) ? Dr.GetDecimal(4) : 0;
                            Entity.valor_desconto = !Dr.IsDBNull(5) ? Dr.GetDecimal(5) : 0;
                            Entity.cod_cst_icms = !Dr.IsDBNull(6) ? Dr.GetString(6) : "";
                            Entity.cfop = !Dr.IsDBNull(7) ? Dr.GetString(7) : "";
                            Entity.cod_natureza_receita = !Dr.IsDBNull(8) ? Dr.GetString(8) : "";
                            Entity.base_calc_icms = !Dr.IsDBNull(9) ? Dr.GetDecimal(9) : 0;
                            Entity.aliquota_icms_debito = !Dr.IsDBNull(10) ? Dr.GetDecimal(10) : 0;
                            // Column 11 holds the note's ICMS value, and it is stored in
                            // valor_icms_dest.
                            Entity.valor_icms_dest = !Dr.IsDBNull(11) ? Dr.GetDecimal(11) : 0;
                            Entity.base_calc_icms_st = !Dr.IsDBNull(12) ? Dr.GetDecimal(12) : 0;
                            // On the exit side column 13 carries the ST debit rate, and it still
                            // lands in aliquota_icms_st_credito.
                            Entity.aliquota_icms_st_credito = !Dr.IsDBNull(13) ? Dr.GetDecimal(13) : 0;
                            Entity.valor_icms_st = !Dr.IsDBNull(14) ? Dr.GetDecimal(14) : 0;
                            Entity.cst_ipi = !Dr.IsDBNull(15) ? Dr.GetString(15) : "";
                            // cod_enquadramento_ipi is read with GetInt32, so the column must come
                            // back as int.
                            Entity.cod_enquadramento_ipi = !Dr.IsDBNull(16) ? Dr.GetInt32(16) : 0;
                            Entity.valor_ipi = !Dr.IsDBNull(17) ? Dr.GetDecimal(17) : 0;
                            Entity.cod_cst_pis = !Dr.IsDBNull(18) ? Dr.GetString(18) : "";
                            Entity.base_pis = !Dr.IsDBNull(19) ? Dr.GetDecimal(19) : 0;
                            Entity.aliquota_pis = !Dr.IsDBNull(20) ? Dr.GetDecimal(20) : 0;
                            Entity.quant_bc_pis = !Dr.IsDBNull(21) ? Dr.GetDecimal(21) : 0;
                            Entity.valor_pis = !Dr.IsDBNull(22) ? Dr.GetDecimal(22) : 0;
                            Entity.cod_cst_cofins = !Dr.IsDBNull(23) ? Dr.GetString(23) : "";
                            Entity.base_cofins = !Dr.IsDBNull(24) ? Dr.GetDecimal(24) : 0;
                            Entity.aliquota_cofins = !Dr.IsDBNull(25) ? Dr.GetDecimal(25) : 0;
                            Entity.quant_bc_confins = !Dr.IsDBNull(26) ? Dr.GetDecimal(26) : 0;
                            Entity.valor_cofins = !Dr.IsDBNull(27) ? Dr.GetDecimal(27) : 0;
                        }
                    }
                }

                              
            }

            catch (Exception Ex)
            {
                throw Ex;
            }

            return Entity;
  }
        //TRAZ ITENS DA NOTA DE SAIDA E ENTRADA

        public decimal FatorConversao(string Tipo, string Unidade)
        {
            // The result stays 0 when no unit matches or the factor is NULL, so callers cannot
            // tell "not found" apart from a zero factor.
            decimal fatorconversao = 0;
            var sql = "";

            //ENTRADA
            if(Tipo == "0")
            {
                sql = " SELECT fator_conversao_entrada (NOLOCK) FROM unidade_medida WHERE sigla_entrada = @Unidade";
            }

            else
            {
                sql = " SELECT fator_conversao_saida (NOLOCK) FROM unidade_medida WHERE sigla_saida = @Unidade";
            }
            

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    // Unlike the other queries here, no CommandTimeout is set, so the provider's
                    // default applies.
                    command.CommandType = CommandType.Text;                    
                    command.CommandText = sql;
                    command.Parameters.Add("@Unidade", SqlDbType.VarChar).Value = Unidade ?? "";
                    using (var Dr = command.ExecuteReader())
                    {
                        if (Dr.HasRows)
                        {                          
                            // Only the first matching row is read; if several units share the
                            // code, the one the server returns first wins.
                            Dr.Read();                          
                            fatorconversao = !Dr.IsDBNull(0) ? Dr.GetDecimal(0) : 0;
                        }
                    }
                }


            }

            catch (Exception Ex)
            {
                throw Ex;
            }

            return fatorconversao;
        }

        /// <summary>
        /// Returns a single stock figure for the company at DataInventario, or 0 when there are no
        /// rows or the sum is NULL. Only Tipo "A" or "T" sets a query.
        /// </summary>
        public decimal Inventario(string DataInventario, string IdEmpresa, string Tipo)
        {
            decimal inventario = 0;
            var sql = "";

            //INVENTARIO AUTOMATICO
            if(Tipo == "A")
            {
               // Automatic mode sums the quantity of all movements registered up to the date,
               // using data_cadastro rather than the data_movimento used by RegistroH010. It has
               // no product filter, and the result is a quantity rounded to 2 places.
               sql = "SELECT  ROUND(SUM(M.quantidade), 2) AS quantidade " +
                   "  FROM movimenta_estoque m(NOLOCK) " +
                   "  INNER JOIN produto p(NOLOCK)ON(p.produto_id = m.produto_id) " +
                   "  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) " +
                   "  WHERE   m.data_cadastro <= @DataInventario "+
                    " AND m.empresa_id = @IdEmpresa";
            }

            // INVENTARIO MANUAL
            if(Tipo == "T")
            {
                // Manual mode returns a value despite the quantidade alias: the total counted
                // quantity times the average counted cost, each rounded to 2 places. For example,
                // 100.004 → 100.00 times 2.345 → 2.35 gives 235.00.
                sql = " SELECT  ROUND(SUM(IP.quantidade),2) * ROUND(AVG(IP.preco_custo) , 2)  AS quantidade " +
                "         FROM inventario I(NOLOCK) "+
                "      INNER JOIN inventario_produto IP (NOLOCK)ON(IP.inventario_id = I.inventario_id) " +
                " WHERE data_inventario = @DataInventario " +
                " AND empresa_id = @IdEmpresa";
            }

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                    command.CommandText = sql;
                    command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                    command.Parameters.Add("@DataInventario", SqlDbType.VarChar).Value = DataInventario ?? "";
                    using (var Dr = command.ExecuteReader())
                    {
                        if (Dr.HasRows)
                        {
                            Dr.Read();
                            // The aggregate always yields one row, so HasRows is true even when
                            // nothing matches, and the NULL sum becomes 0.
                            inventario = !Dr.IsDBNull(0) ? Dr.GetDecimal(0) : 0;
                        }
                    }
                }


            }

            catch (Exception Ex)
            {
                throw Ex;
            }

            return inventario;
        }

        //TRAZ AS INFORMAÇÕES PARA REGISTRO F150  PROCESSO F DO BLOCO DA EFD
        public IEnumerable<CreditoPressumidoEstoque> ProcessaoF150(string IdEmpresa, string DataInicial, string DataFinal)
        {
            var sql = "";
           
                if (IdEmpresa != "")
                {
                    // With a company id, the presumed stock credits of that company in the date
                    // range are totalled. One row comes back per distinct pair of PIS and COFINS
                    // rates. The rate columns are also summed within each group, so a group of
                    // three rows at 1.65 reports 4.95.
                    sql = "SELECT " +
                    "  SUM(valor_total_estoque) AS valor_total_estoque, " +
                    "  SUM(base_calculo_credito)AS base_calculo_credito, " +
                    "     SUM(base_calculo_credito_mensal)  AS base_calculo_credito_mensal, " +
                    "     SUM(aliquota_pis) AS aliquota_pis, " +
                    "     SUM(valor_credito_pis) AS valor_credito_pis, " +
                    "     SUM(aliquota_cofins) AS aliquota_cofins, " +
                    "     SUM(valor_credito_cofins) AS valor_credito_cofins " +
                    "  FROM credito_pressumido_estoque(NOLOCK) " +
                    "  where empresa_id = @IdEmpresa " +
                    " AND data_credito BETWEEN "+
                    " @DataInicial " +
                    " AND @DataFinal " +
                    "    GROUP BY aliquota_pis, aliquota_cofins " +
                    " ";


                }
                else
                {
                // An empty IdEmpresa selects this branch, which totals the credits of every
                // company in the period with the same grouping.
                sql = "SELECT " +
                    "  SUM(valor_total_estoque) AS valor_total_estoque, " +
                    "  SUM(base_calculo_credito)AS base_calculo_credito, " +
                    "     SUM(base_calculo_credito_mensal)  AS base_calculo_credito_mensal, " +
                    "     SUM(aliquota_pis) AS aliquota_pis, " +
                    "     SUM(valor_credito_pis) AS valor_credito_pis, " +
                    "     SUM(aliquota_cofins) AS aliquota_cofins, " +
                    "     SUM(valor_credito_cofins) AS valor_credito_cofins " +
                    "  FROM credito_pressumido_estoque(NOLOCK) " +
                     " WHERE data_credito BETWEEN " +
                    " @DataInicial " +
                    " AND @DataFinal " +
                    "    GROUP BY aliquota_pis, aliquota_cofins " +
                    " ";
            }
            

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = sql;

                // @IdEmpresa is bound only when the SQL text contains it; the same test on
                // IdEmpresa picks both the text and the binding.
                if (IdEmpresa != "")
                {
                    command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa; ;
                }

                // Convert.ToDateTime parses the strings with the current culture. A string it
                // cannot parse throws FormatException, and because this is an iterator, that
                // happens at the first enumeration step, not when the method is called.
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);
                        using (var Dr = command.ExecuteReader())
                {
                    while (Dr.Read())
                    {
                        // The columns are mapped in SELECT order: stock value, credit base,
                        // monthly base, then rate and credit value for PIS and then for COFINS.
                        var Entity = new CreditoPressumidoEstoque
                        {
                            valor_total_estoque = !Dr.IsDBNull(0) ?Dr.GetDecimal(0) : 0,
                            base_calculo_credito = !Dr.IsDBNull(1) ? Dr.GetDecimal(1) : 0,
                            base_calculo_credito_mensal = !Dr.IsDBNull(2) ? Dr.GetDecimal(2) : 0,
                            aliquota_pis = !Dr.IsDBNull(3) ? Dr.GetDecimal(3) : 0,
                            valor_credito_pis = !Dr.IsDBNull(4) ? Dr.GetDecimal(4) : 0,
                            aliquota_cofins = !Dr.IsDBNull(5) ? Dr.GetDecimal(5) : 0,
                            valor_credito_cofins = !Dr.IsDBNull(6) ? Dr.GetDecimal(6) : 0,
                        };

                        yield return Entity;
                    }
                }
            }

        }

        //TRAZ AS INFORMAÇÕES PARA REGISTRO F150  PROCESSO F DO BLOCO DA EFD

        //TRAZ AS INFORMAÇÕES PARA O BLOCO M - PIS/COFINS

        public IEnumerable <NfEntradaItens> RegistroM100(string IdEmpresa, string DataInicial, string DataFinal)
        {

            var sql = "";
            // An empty IdEmpresa covers all companies; any other value filters by empresaid, and
            // both the SQL text and the binding follow this test.
            if (IdEmpresa != "")
            {
                // Groups the items of finalised ('F') entry notes whose header PIS base is
                // positive by credit type, excluding models 65 and 28. In this branch valor_pis is
                // recomputed from each item as base × rate / 100, so base 1000.00 at 1.65 gives
                // 16.50. The rate reported is the plain average over the group's items, not a
                // weighted one.
                sql = "SELECT  i.tipo_credito_pis_cofins , " +
                    "        SUM(i.base_pis)  AS base_pis ," +
                    "        AVG(I.aliquota_pis) AS aliquota_pis ," +
                    "  SUM((i.base_pis * I.aliquota_pis) / 100) AS  valor_pis " +
                    " FROM nf_entrada  E (NOLOCK)" +
                    "     INNER JOIN nf_entrada_itens I (NOLOCK) on (i.nf_entrada_id = E.nf_entrada_id) " +
                    " WHERE " +
                    "  E.status_nf_entrada = 'F'  " +
                    "  AND E.base_pis > 0  " +
                    "  AND E.empresaid = @IdEmpresa " +
                    " AND E.data_entrada BETWEEN  " +
                    "  @DataInicial " +
                    "  AND @DataFinal  " +
                    "  AND E.modelo NOT IN  ('65' , '28')  " +
                    "    GROUP BY i.tipo_credito_pis_cofins " +
                    "  \t  HAVING SUM(i.base_pis) > 0 ";
            }
            else
            {
                // This all-companies branch sums the stored valor_pis instead of recomputing it,
                // and it also excludes model 29. Totals can therefore differ from the company
                // branch for the same notes.
                sql = "SELECT  i.tipo_credito_pis_cofins , " +
                    "        SUM(i.base_pis)  AS base_pis ," +
                    "        AVG(I.aliquota_pis) AS aliquota_pis ," +
                    "  SUM(I.valor_pis)  AS valor_pis " +
                    " FROM nf_entrada (NOLOCK) E " +
                    "     INNER JOIN nf_entrada_itens I (NOLOCK) on (i.nf_entrada_id = E.nf_entrada_id) " +
                    " WHERE " +
                    "  E.status_nf_entrada = 'F'  " +
                    "  AND E.base_pis > 0  " +
                    " AND E.data_entrada BETWEEN  " +
                    "  @DataInicial " +
                    "  AND @DataFinal  " +
                    "  AND E.modelo NOT IN  ('65' ,  '28', '29')  " +
                    "    GROUP BY i.tipo_credito_pis_cofins " +
                    "  \t  HAVING SUM(i.base_pis) > 0 ";
            }


            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = sql;

                if (IdEmpresa != "")
                {
                    command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa; ;
                }

                // The dates are parsed here with the current culture, as in ProcessaoF150, and a
                // parse failure appears on the first enumeration step.
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial);
                command.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal);
                using (var Dr = command.ExecuteReader())
                {
                    while (Dr.Read())
                    {
                        // Only the four grouped columns are filled in; the other NfEntradaItens
                        // fields keep their defaults.
                        var Entity = new NfEntradaItens
                        {
                            tipo_credito_pis_cofins = !Dr.IsDBNull(0) ? Dr.GetString(0) : "",
                            base_pis = !Dr.IsDBNull(1) ? Dr.GetDecimal(1) : 0,
                            aliquota_pis = !Dr.IsDBNull(2) ? Dr.GetDecimal(2) : 0,
                            valor_pis = !Dr.IsDBNull(3) ? Dr.GetDecimal(3) : 0,
                        };

                        yield return Entity;
                    }
                }
            }
        }

        //TRAZ AS INFORMAÇÕES PARA O BLOCO M - PIS/COFINS

    }


    }
