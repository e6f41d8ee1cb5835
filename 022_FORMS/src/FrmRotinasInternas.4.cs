/*
 * Runs the internal maintenance routines behind this form: reads product cost and price data
 * through the DAO classes, rebuilds the EAN table, exports sales quantities to a text file, and
 * fixes emission dates against the returned XML. It also runs batches of SQL updates that reset
 * and recompute PIS/COFINS, ICMS and Scanntech flags on sales and entry notes. Most batch routines
 * filter by UteisEmpresa.IdEmpresa and by the text in ctl_data_inicial and ctl_data_final, escaped
 * by TextoSql. Each ExecutaComandoSQl call runs as its own statement, so the order of calls inside
 * a routine decides the result.
 */
using System;
using System.Xml;
using System.Text;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DB;
using POJOS;
using BLL;
using DAO;
using FORMS;
using UTEIS;

namespace FORMS
{
    public partial class FrmRotinasInternas : Form
    {
        /// <summary>
        /// Saves a new sale price for one product inside a ReadCommitted transaction on a
        /// connection opened just for this call. The connection and transaction are kept in the
        /// form-level fields conexaoSQL_TRAN, conn_TRAN and tran, so these fields point at this
        /// call's objects afterwards. Any exception is rethrown to the caller.
        /// </summary>
        private void AtualizaPrecoVenda(ProdutoCusto model)
        {
            try
            {
                // These assignments overwrite the shared fields each time the method runs. The
                // connection is disposed in the finally block below, so after the method returns
                // conn_TRAN refers to a disposed connection.
                conexaoSQL_TRAN = new ConexaoSql();
                conn_TRAN = conexaoSQL_TRAN.Open();

                try
                {
                    // The DAO receives this transaction and a null second argument. Commit runs
                    // only if AtualizarPrecoVenda returns normally. If it throws, the price change
                    // is never committed before the connection is disposed.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    new ProdutoDAO(conn_TRAN).AtualizarPrecoVenda(model, null, tran);
                    tran.Commit();
                }
                finally
                {
                    // Runs whether the commit succeeded or not, so the connection is released even
                    // when the DAO throws.
                    if (conn_TRAN != null)
                        conn_TRAN.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Asks the entry-note DAO for cost and suggested sale price data of one product, limited
        /// to the period typed in the form. The result is whatever
        /// LocalizarDadosCustoPrecoVendaSugerido returns, and the preset empty ProdutoCusto is
        /// replaced by it. Exceptions pass straight to the caller.
        /// </summary>
        private ProdutoCusto BuscaDadosNfEntradaPeriodo(int IdProduto)
        {
            ProdutoCusto _model = new ProdutoCusto();
            try
            {

                using (SqlConnection Connection = new ConexaoSql().Open())
                {
                    // The date fields are passed as raw text, without the IsDate check that
                    // GeraVendasTxt performs, so parsing or validating them is left to the DAO.
                    _model = new NfEntradaDAO(Connection).LocalizarDadosCustoPrecoVendaSugerido(IdProduto,ctl_data_inicial.Text, ctl_data_final.Text);
                }

            }
            catch (Exception)
            {
                throw;
            }

            return _model;
        }


        /// <summary>
        /// Same pattern as the period lookup, but it calls LocalizarDadosCusto with the product id
        /// and a fixed 0 as the second argument, so no date range from the form is involved.
        /// </summary>
        private ProdutoCusto BuscaDadosNfEntrada(int IdProduto)
        {
            ProdutoCusto _model = new ProdutoCusto();
            try
            {

                using (SqlConnection Connection = new ConexaoSql().Open())
                {
                    _model = new NfEntradaDAO(Connection).LocalizarDadosCusto(IdProduto,0);
                }

            }
            catch (Exception)
            {
                throw;
            }

            return _model;
        }


        /// <summary>
        /// Gets the last sale price data for a product from the sales-note DAO on a short-lived
        /// connection and returns the DAO result unchanged. Errors are rethrown.
        /// </summary>
        private ProdutoCusto BuscaDadosNfSaida(int IdProduto)
        {
            ProdutoCusto _model = new ProdutoCusto();
            try
            {

                using (SqlConnection Connection = new ConexaoSql().Open())
                {
                    _model = new NfSaidaDAO(Connection).LocalizarDadosUltimoPrecoVendido(IdProduto);
                }

            }
            catch (Exception)
            {
                throw;
            }

            return _model;
        }

        private void GerarTabelaEan()
        {
            try
            {
                Produto _model = null;

                using (SqlConnection Connection = new ConexaoSql().Open())
                {
                    ProdutoDAO _DAO = new ProdutoDAO(Connection);

                    // The delete runs before any insert and outside any transaction. If the
                    // product load fails afterwards, the EAN table is left empty.
                    _DAO.ApagaTodosRegistrosEAN();

                    // The DAO result is copied into a new List so that it can be enumerated while
                    // the inserts run on other connections.
                    List<Produto> _Lista = new List<Produto>(_DAO.TodosRegistros_LocalDB(string.Empty, "0"));

                    foreach (var item in _Lista)
                    {
                        _model = new Produto();
                        _model = item;

                        // Each product is inserted on its own new connection, so a table with N
                        // products opens N additional connections in sequence while the outer
                        // connection stays open.
                        GravaProdutoEAN(_model);
                    }

                    
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Copies produto_id, ean_principal and nome_produto into a ProdutoEan and inserts it with
        /// a null second argument. There is no duplicate check here, so running it twice for the
        /// same product inserts whatever InserirRegistro accepts twice.
        /// </summary>
        private void GravaProdutoEAN(Produto prod)
        {
            ProdutoEan _model = new ProdutoEan();
            _model.produto_id       = prod.produto_id;
            _model.ean              = prod.ean_principal;
            _model.descricao        = prod.nome_produto;

            try
            {
                using (SqlConnection Connection = new ConexaoSql().Open())
                {
                    new ProdutoEanDao(Connection).InserirRegistro(_model, null);
                }
            }
            catch (Exception ex)
            {
                // An insert failure only shows a message box and returns normally, so
                // GerarTabelaEan goes on to the next product. The failed product is simply missing
                // from the rebuilt table.
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the Scanntech send flags to 'S' in three separate statements, marking notes and
        /// cash-register shifts as already sent for the chosen period.
        /// </summary>
        private void MarcarNotasScannTech()
        {
            // Marks the cancellation flag only on notes whose status_sefaz is 3 or 101 for the
            // current company, filtered by data_saida.
            UTEIS.UteisDB.ExecutaComandoSQl("Update nf_saida set status_envio_canc_scantech = 'S'  where status_sefaz in(3, 101)  AND empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                + " data_saida BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");

            // Marks the regular send flag on every sales note of the company in the range,
            // whatever its status_sefaz.
            UTEIS.UteisDB.ExecutaComandoSQl("Update nf_saida set status_envio_scantech = 'S'  where empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
              + " data_saida BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");

            // Shifts are selected by the data_movimento of their opening/closing record. This
            // statement has no empresa_id condition, so shifts of every company in that date range
            // are marked.
            UTEIS.UteisDB.ExecutaComandoSQl("update a set a.status_envio_scantech = 'S'  from caixa_turnos a"
            + " inner  join caixa_abertura_fechamento b on a.caixa_abertura_fechamento_id = b.caixa_abertura_fechamento_id  where b.data_movimento BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");
        }


        /// <summary>
        /// Doubles single quotes so the text can sit inside a quoted SQL literal. For example,
        /// "a'b" becomes "a''b" and the literal stays closed. A null input is returned as null,
        /// which string concatenation then turns into an empty literal.
        /// </summary>
        private static string TextoSql(string valor)
        {
            return valor == null ? valor : valor.Replace("'", "''");
        }

        /// <summary>
        /// Recalculates PIS and COFINS for the sales notes of the current company whose
        /// data_emissao falls in the form's range. Order matters: header and item values are zeroed
        /// first, the items then receive their type, revenue nature code and CST from
        /// produto_custo, rates and bases are filled, values are computed, and finally the header
        /// totals are summed from the items.
        /// </summary>
        private void CalculaPisCofins()
        {
            // Clears the header totals first. Any note that keeps no item values after the later
            // steps still ends with a recomputed total.
            UTEIS.UteisDB.ExecutaComandoSQl("UPDATE nf_saida set base_cofins = 0 , valor_cofins = 0 , base_pis = 0, valor_pis = 0  WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and"
                + " data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");


            // Resets every PIS/COFINS field on the items. From here on, only items that match the
            // later filters end up with non-zero values.
            UTEIS.UteisDB.ExecutaComandoSQl("UPDATE A SET A.cod_natureza_receita = '' , A.tipo_pis_cofins_id = 0 , A.cst_pis_cofins = '' ,  " +
                   "A.base_pis = 0 , A.aliquota_pis = 0 , A.valor_pis = 0 ,    " +
                   "A.base_cofins = 0 ,  A.aliquota_cofins = 0, A.valor_cofins = 0  " +
                   "FROM nf_saida_itens A  " +
                   "INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  " +
                   "WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and " + 
                   " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");


            // The subquery expects at most one produto_custo row per product and company. More
            // than one row makes SQL Server reject the statement, and no row leaves
            // tipo_pis_cofins_id NULL, which later keeps the item out of the tipo = 1 steps.
            UTEIS.UteisDB.ExecutaComandoSQl(" UPDATE A  SET A.tipo_pis_cofins_id = " +
            "(select tipo_piscofins_id from produto_custo       WHERE produto_id = A.produto_id and empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + ") " +
                   "FROM nf_saida_itens A  " +
                   "INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  " +
                   "WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                   + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");


            UTEIS.UteisDB.ExecutaComandoSQl("  UPDATE A  SET A.cod_natureza_receita = (select cod_natureza_receita from produto_custo        " +
                "WHERE produto_id = A.produto_id and empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + ") " +
                   "FROM nf_saida_itens A  " +
                   "INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  " +
                   "WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                   + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");

            // The item CST comes from cst_saida of the product's PIS/COFINS type, and only when
            // that code exists in cst_piscofins. Otherwise the subquery yields NULL.
            UTEIS.UteisDB.ExecutaComandoSQl("  UPDATE A  SET A.cst_pis_cofins = (SELECT C.cod_cst from tipo_piscofins T " +
                "  inner join produto_custo PC on(pc.produto_id = A.produto_id) " +  
                 " INNER JOIN cst_piscofins C ON(C.cod_cst = T.cst_saida) " + 
                    " WHERE  PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and Pc.tipo_piscofins_id = T.tipo_piscofins_id)   " +
                   "FROM nf_saida_itens A  " +
                   "INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  " +
                   "WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");


            // Only type 1 items outside CFOP 5929/6929 get a rate and a base. The rate is
            // formatted with the current culture and its comma is turned into a decimal point for
            // SQL, so a configured 7,6 becomes 7.6. The base is valor_total minus valor_desconto.
            UTEIS.UteisDB.ExecutaComandoSQl("  UPDATE A  SET A.aliquota_cofins = " + ConfiguracaoSistema.AliquotaCofins.ToString().Replace(",", ".") +" ,  " +
                "base_cofins = A.valor_total - A.valor_desconto " +
                   "FROM nf_saida_itens A  " +
                   "INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  " +
                   "WHERE A.tipo_pis_cofins_id = 1 and B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND A.CFOP NOT IN ('5929', '6929') and "
                   + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");


            UTEIS.UteisDB.ExecutaComandoSQl("  UPDATE A  SET A.aliquota_pis = " + ConfiguracaoSistema.AliquotaPis.ToString().Replace(",", ".") + "  , " +
                " base_pis = A.valor_total - A.valor_desconto " +
                   "FROM nf_saida_itens A  " +
                   "INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  " +
                   "WHERE A.tipo_pis_cofins_id = 1 and B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND A.CFOP NOT IN ('5929', '6929') and "
                   + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");


            // Computes valor_pis = ROUND(base_pis * aliquota_pis / 100, 2) for every item in
            // range. For example, a base of 100.00 at 1.65 gives 1.65. Items left at base 0 come
            // out as 0.
            UTEIS.UteisDB.ExecutaComandoSQl("  UPDATE A SET valor_pis = ROUND(((A.base_pis * A.aliquota_pis) / 100),2) " +
                   "FROM nf_saida_itens A  " +
                   "INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  " +
                   "WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                   + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");



            UTEIS.UteisDB.ExecutaComandoSQl("  UPDATE A SET valor_cofins = ROUND(((A.base_cofins * A.aliquota_cofins) / 100),2) " +
                   "FROM nf_saida_itens A  " +
                   "INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  " +
                   "WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                   + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");



            // Zeroes any positive PIS base on items whose type is neither 1 nor 10. The next
            // statement does the same for COFINS. Neither touches the values already computed.
            UTEIS.UteisDB.ExecutaComandoSQl(" UPDATE A SET base_pis = 0 " +
                   "FROM nf_saida_itens A  " +
                   "INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  " +
                   "WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                   + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text)
                   + "' AND A.tipo_pis_cofins_id NOT IN(1, 10) AND A.base_pis > 0 ");


            UTEIS.UteisDB.ExecutaComandoSQl(" UPDATE A SET base_cofins = 0 " +
                   "FROM nf_saida_itens A  " +
                   "INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  " +
                   "WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                   + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text)
                   + "' AND A.tipo_pis_cofins_id NOT IN(1, 10) AND A.base_cofins > 0 ");


            // Header totals are sums of the item columns and must run after every item update. A
            // note with no items gets NULL from SUM rather than 0.
            UTEIS.UteisDB.ExecutaComandoSQl("  Update nf_saida " +
                " set base_cofins  =  " +
                      " (SELECT SUM(base_cofins)  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id), " +
                "  valor_cofins = (SELECT SUM(valor_cofins)  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id) " +
                "WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                   + " data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");


            UTEIS.UteisDB.ExecutaComandoSQl("  Update nf_saida " +
                " set base_pis  =  " +
                      " (SELECT SUM(base_pis)  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id), " +
                "  valor_pis = (SELECT SUM(valor_pis)  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id) " +
                "WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                + " data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");

        }

        /// <summary>
        /// Writes a semicolon-separated file of total quantity sold per main EAN, for authorized
        /// notes (status_sefaz 100) of the company whose data_saida is in the range. Invalid dates
        /// stop the routine with a message before any SQL runs. Errors are shown in a message box
        /// rather than thrown.
        /// </summary>
        private void GeraVendasTxt()
        {

            if (!UteisForms.IsDate(ctl_data_inicial.Text))
            {
                MessageBox.Show("Data inicial Inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (!UteisForms.IsDate(ctl_data_final.Text))
            {
                MessageBox.Show("Data inicial Final!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Quantities are grouped by ean_principal, so different products sharing one EAN are
            // merged into a single line. The NOLOCK hints read without taking shared locks.
            string ComandoSql = "SELECT P.ean_principal , SUM(I.quantidade) AS quantidade  FROM nf_saida S(NOLOCK) " +
                                "INNER JOIN nf_saida_itens I (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id) " +
                                "INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                                "WHERE S.status_sefaz = 100 AND  S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " " +
                                "AND S.data_saida BETWEEN '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "' GROUP BY P.ean_principal ";

            SqlDataReader Reader = null;
            try
            {
                // The file sits in the application folder, and its name is built from both date
                // texts with the slashes removed, so the same range always maps to the same file
                // name.
                string caminhoArquivo = Application.StartupPath + @"\vendas_" + ctl_data_inicial.Text.Replace("/", "") + "_" + ctl_data_final.Text.Replace("/", "") + ".txt";
                // If the file already exists, the routine does nothing and shows no message. A
                // file left half-written by a failed run is therefore not rewritten later.
                if (!System.IO.File.Exists(caminhoArquivo))
                {
                    using (SqlConnection Connection = new ConexaoSql().Open())
                    using (SqlCommand Comando = new SqlCommand(ComandoSql, Connection))
                    using (Reader = Comando.ExecuteReader())
                    using (System.IO.FileStream fs = System.IO.File.Create(caminhoArquivo))
                    {
                        using (System.IO.StreamWriter file = new System.IO.StreamWriter(fs))
                        {
                            while (Reader.Read())
                            {
                                // GetString throws on a NULL ean_principal, which ends the export
                                // through the catch block. Quantity is written with the current
                                // culture's decimal separator.
                                string ean = Reader.GetString(0);
                                decimal quantidade = Reader.GetDecimal(1);
                                file.WriteLine(ean + ";" + quantidade.ToString() + ";");

                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // The early return has no other effect, since the method returns void.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        /// <summary>
        /// Unless TipoEmpresa is "2", copies the ICMS rate of each product's aliquota_ecf entry
        /// into aliquota_icms_debito on CST 000 items of natureza 13 notes in range. CFOPs 5929,
        /// 6929, 5922 and 6922 are excluded. A product without a matching aliquota_ecf row gets
        /// NULL.
        /// </summary>
        private void CorrigirAliquotaIcms()
        {
            if (ConfiguracaoSistema.TipoEmpresa != "2")
            {
                UTEIS.UteisDB.ExecutaComandoSQl(
                    " UPDATE NI " +
                    " SET NI.aliquota_icms_debito = " +
                    " (SELECT A.icms FROM aliquota_ecf A (NOLOCK) " +
                        " INNER JOIN produto P(NOLOCK) ON(P.produto_id = NI.produto_id) " +
                        " WHERE A.aliquota_ecf_id = P.aliquota_ecf_id ) " +
                    " FROM NF_SAIDA_ITENS NI " +
                    "INNER JOIN nf_saida B ON (B.nf_saida_id = NI.nf_saida_id)" +
                    " WHERE NI.CST = '000' AND B.natureza_operacao_id = 13 and CFOP NOT IN('5929','6929', '5922', '6922') AND  B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                   + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'" );
            }

        }

        /// <summary>
        /// Applies the configured ICMS base reduction to items of notes whose customer document is
        /// longer than 11 characters and has a numeric state registration. The first statement also
        /// switches CST 000 to 020, and the second fills the reduction on items already at 020.
        /// </summary>
        private void CorrigirReducaoBasesCalculo()
        {
            // The configured reduction is written into the SQL with its comma replaced by a point,
            // for example 33,33 becomes 33.33. The filter also requires a zero current reduction,
            // so rows already reduced keep their value.
            UTEIS.UteisDB.ExecutaComandoSQl(
               " UPDATE A SET A.cst = '020' ,  A.reducao_base_caulculo = " + ConfiguracaoSistema.reducao_base_calculo_icms.ToString().Replace(",", ".") +
               " FROM nf_saida_itens A (NOLOCK) " +
               " INNER JOIN nf_saida B (NOLOCK) ON (B.nf_saida_id = A.nf_saida_id) " +
               " INNER JOIN pessoa_documento PD (NOLOCK) " +
               "  ON(PD.pessoa_id = B.pessoa_id) " +
               " WHERE  LEN(pd.cpfcnpj) > 11 and isnumeric(pd.ie)  = 1 AND A.CST = '000' AND  A.reducao_base_caulculo = 0 AND B.natureza_operacao_id = 13 "+
               " AND B.natureza_operacao_id = 17 and B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
              + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");


            // Same filter as the statement above but on CST '020' rows. Together the two cover
            // items that were at 000 and items already at 020 without a reduction.
            UTEIS.UteisDB.ExecutaComandoSQl(
                 " UPDATE  A SET A.reducao_base_caulculo = " + ConfiguracaoSistema.reducao_base_calculo_icms.ToString().Replace(",",".") +
                 " FROM nf_saida_itens A (NOLOCK) " +
                 " INNER JOIN nf_saida B (NOLOCK) ON (B.nf_saida_id = A.nf_saida_id) "+
                 " INNER JOIN pessoa_documento PD (NOLOCK) " +
                 "  ON(PD.pessoa_id = B.pessoa_id) "+
                 " WHERE  LEN(pd.cpfcnpj) > 11 and isnumeric(pd.ie)  = 1 AND A.CST = '020' AND  A.reducao_base_caulculo = 0 AND B.natureza_operacao_id = 13 " +
                 " AND B.natureza_operacao_id = 17 and B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");
        }
        /// <summary>
        /// Recomputes ICMS on sales items and headers for the company and range. Bases and values
        /// are zeroed, special CSTs and CFOPs are cleared, the base is rebuilt with the reduction,
        /// the value is computed from the base, and the headers are summed last. Most item steps
        /// are limited to natureza_operacao_id 13.
        /// </summary>
        private void CorrigirBasesIcms()
        {
            // After this reset, only items that reach the later aliquota_icms_debito > 0 steps get
            // a base and value back. The rest stay at 0.
            UTEIS.UteisDB.ExecutaComandoSQl(
                " UPDATE A SET A.base_calc_icms  = 0,  A.valor_icms  = 0  " +
                " FROM nf_saida_itens A  " +
                " INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id) " +
                " WHERE B.natureza_operacao_id = 13 AND B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");



            if (ConfiguracaoSistema.TipoEmpresa == "2")
            {
                UTEIS.UteisDB.ExecutaComandoSQl(
                    " UPDATE A SET A.base_calc_icms  = 0,  A.valor_icms  = 0, A.aliquota_icms_debito = 0 " +
                    " FROM nf_saida_itens A  " +
                    " INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id) " +
                    " WHERE B.natureza_operacao_id = 13 AND B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                    + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");
            }


            // When no reduction is configured, products at CST_SAIDA 020 whose aliquota_ecf has no
            // reduction are moved back to 000. This statement changes the produto table with no
            // company or date filter.
            if(Convert.ToDecimal(ConfiguracaoSistema.reducao_base_calculo_icms) == 0)  
            {
                UTEIS.UteisDB.ExecutaComandoSQl(
               " UPDATE A SET  A.CST_SAIDA = '000'" +
               " FROM PRODUTO A" +
              " INNER JOIN aliquota_ecf  B ON A.aliquota_ecf_id = B.aliquota_ecf_id " + 
               " WHERE A.CST_SAIDA = '020' AND B.reducao_base_calculo = 0 ");
            }



            UTEIS.UteisDB.ExecutaComandoSQl(
                " UPDATE nf_saida SET base_icms = 0 , valor_icms = 0 " +
                " WHERE natureza_operacao_id = 13 and empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
               + " data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");



            // Items still at CST 020 with a zero reduction go back to 000, so the base formula
            // below sees no reduction for them.
            UTEIS.UteisDB.ExecutaComandoSQl(
                " UPDATE A SET A.cst = '000' " +
                " FROM nf_saida_itens A  " +
                " INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id) " +
                " WHERE A.cst in ('020') AND A.reducao_base_caulculo = 0 AND B.natureza_operacao_id = 13 and B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");


            // CST 060 and 040 items lose their rate here, which keeps them out of the base and
            // value steps that require aliquota_icms_debito > 0.
            UTEIS.UteisDB.ExecutaComandoSQl(
                " UPDATE A SET A.aliquota_icms_debito = 0  , A.base_calc_icms = 0 , A.valor_icms = 0   " +
                " FROM nf_saida_itens A  " +
                " INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id) " +
                " WHERE A.cst in ('060','040') AND B.natureza_operacao_id = 13 and B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");




            // CFOPs 5929, 6929, 5922 and 6922 have every PIS, COFINS and ICMS field zeroed. This
            // statement does not check natureza_operacao_id, so it applies to all the company's
            // notes in range.
            UTEIS.UteisDB.ExecutaComandoSQl(
                " UPDATE A SET  A.aliquota_cofins = 0 , A.aliquota_pis = 0, A.base_cofins = 0, "+
                " A.base_pis = 0, A.valor_pis = 0, A.valor_cofins = 0, " +
                "  A.aliquota_icms_debito = 0  , A.base_calc_icms = 0 , A.valor_icms = 0 " +
                " FROM nf_saida_itens A  " +
                " INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id) " +
                " WHERE A.CFOP in ('5929','6929', '5922', '6922') and B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");



            UTEIS.UteisDB.ExecutaComandoSQl(
              " UPDATE A SET A.aliquota_icms_debito = 0  , A.base_calc_icms = 0 , A.valor_icms = 0 " +
              " FROM nf_saida_itens A  " +
              " INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id) " +
              " WHERE A.cfop = '5405' AND B.natureza_operacao_id = 13 " +
              " and B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
              + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");



            // Base = round(total - discount + expenses, 2) minus that amount times the reduction
            // percent, rounded to 2 places. For example, 100 - 10 + 5 = 95 with a 20 percent
            // reduction gives 95 - 19 = 76.00.
            UTEIS.UteisDB.ExecutaComandoSQl(" UPDATE A SET A.base_calc_icms = " 
                + " round(round((A.valor_total - A.valor_desconto) + A.valor_despesas, 2) - "
                +"(round((A.valor_total - A.valor_desconto) + A.valor_despesas, 2) * A.reducao_base_caulculo) / 100,2)" +
                " FROM nf_saida_itens A  " +
                " INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id) " +
                " WHERE A.aliquota_icms_debito > 0  AND B.natureza_operacao_id = 13 and B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");





            // Computes the value from the base just set. For example, a base of 76.00 at 18 gives
            // 13.68. It must run after the base step.
            UTEIS.UteisDB.ExecutaComandoSQl(" UPDATE A SET A.valor_icms = round(((A.base_calc_icms * A.aliquota_icms_debito) / 100) , 2) " +
                " FROM nf_saida_itens A  " +
                " INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id) " +
                " WHERE A.aliquota_icms_debito > 0  AND B.natureza_operacao_id = 13 and B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                + " B.data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");




            // Header totals are resummed for every note of the company in range, not only natureza
            // 13. A note without items gets NULL.
            UTEIS.UteisDB.ExecutaComandoSQl("  Update nf_saida " +
                " set base_icms  =  " +
                      " (SELECT SUM(base_calc_icms)  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id), " +
                "  valor_icms = (SELECT SUM(valor_icms)  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id) " +
                "WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                + " data_emissao BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");
        }

        /// <summary>
        /// Recomputes ICMS credit on entry notes of the company, filtered by data_entrada and using
        /// the column empresaid. Items at CST 060 or 040 lose their credit, the value of the other
        /// items is recomputed from their existing base, and the header totals are summed from the
        /// items.
        /// </summary>
        private void CorrigirBasesIcmsNfEntrada()
        {
            



            UTEIS.UteisDB.ExecutaComandoSQl(
                " UPDATE A SET A.aliquota_icms_credito = 0  , A.base_calc_icms = 0 , A.valor_icms = 0   " +
                " FROM nf_entrada_itens A  " +
                " INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id) " +
                " WHERE A.cst in ('060','040') AND  B.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                + " B.data_entrada BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");





            // The base is not recomputed here. The value comes from the stored base_calc_icms, for
            // example 200.00 at 12 gives 24.00.
            UTEIS.UteisDB.ExecutaComandoSQl(" UPDATE A SET A.valor_icms = round(((A.base_calc_icms * A.aliquota_icms_credito) / 100) , 2) " +
                " FROM nf_entrada_itens A  " +
                " INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id) " +
                " WHERE A.aliquota_icms_credito > 0  and B.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                + " B.data_entrada BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");




            // Runs last so the sums include the values just recomputed. A note with no items gets
            // NULL totals.
            UTEIS.UteisDB.ExecutaComandoSQl("  Update nf_entrada " +
                " set base_icms  =  " +
                      " (SELECT SUM(base_calc_icms)  FROM nf_entrada_itens (nolock) WHERE nf_entrada_itens.nf_entrada_id = nf_entrada.nf_entrada_id), " +
                "  valor_icms = (SELECT SUM(valor_icms)  FROM nf_entrada_itens (nolock)  WHERE nf_entrada_itens.nf_entrada_id = nf_entrada.nf_entrada_id) " +
                "WHERE empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and "
                + " data_entrada BETWEEN  '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'");
        }
        /// <summary>
        /// For notes with status_sefaz 2 whose observacao starts with 865 or 869, sets change
        /// (troco) to 0 and each payment row's valor to the note's valor_nf. A note with several
        /// payment rows gets the full note value on each of them. Neither statement filters by
        /// company or date.
        /// </summary>
        private void CorrigirRejeicao865_869()
        {
            // The subquery reads valor_nf from the same note the payment belongs to.
            UTEIS.UteisDB.ExecutaComandoSQl(
              "  UPDATE A SET A.TROCO = 0, A.valor = (SELECT valor_nf from nf_saida(nolock) " +
                " T WHERE a.nf_saida_id = t.nf_saida_id) " +
              " FROM nf_saida_pagamentos A  " +
              " INNER JOIN nf_saida B ON (b.nf_saida_id = a.nf_saida_id) " +
              " WHERE b.status_sefaz = 2 and observacao like '865%' ");

            UTEIS.UteisDB.ExecutaComandoSQl(
              "  UPDATE A SET A.TROCO = 0, A.valor  = (SELECT valor_nf from nf_saida(nolock) " +
                " T WHERE a.nf_saida_id = t.nf_saida_id) " +
              " FROM nf_saida_pagamentos A  " +
              " INNER JOIN nf_saida B ON (b.nf_saida_id = a.nf_saida_id) " +
              " WHERE b.status_sefaz = 2 and observacao like '869%' ");
        }

        /// <summary>
        /// Compares the stored emission date of each authorized note in range with the date read
        /// from its returned XML. Mismatches are logged, counted in tErros and corrected when the
        /// XML gives a date. It returns true after the loop, or false after logging any exception,
        /// in which case tErros holds the count reached so far.
        /// </summary>
        private Boolean RepreocessaDataEmissao_XmlRetorno()
        {
            try
            {
                 int Cont = 0;
                 // tErros is a form-level counter and is reset here, so it reflects only this run.
                 tErros = 0;

                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                     NfSaidaDAO ODada = new NfSaidaDAO(Conn);
                     // The DAO receives a ready-made WHERE clause that uses the alias NS, so the
                     // clause must match the query alias inside DataEmissaoXmlRetorno.
                     String strSQL = " WHERE NS.status_sefaz = 100 AND  NS.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                         " AND NS.data_emissao BETWEEN '" + TextoSql(ctl_data_inicial.Text) + "' AND '" + TextoSql(ctl_data_final.Text) + "'";
                     foreach (NfSaida Nota in ODada.DataEmissaoXmlRetorno(strSQL))
                     {
                        Cont = Cont + 1;
                        int ID = Nota.nf_saida_id;
                        String DataEmissao = Nota.data_emissao.ToString();
                        String XmlRetorno = Nota.xml_retorno;
                        String DataEmissaoXML = "";
                        // MensagemProcesando is overwritten for each note with a running count and
                        // the note id.
                        MensagemProcesando = "Reprocessando... " + Cont + " idNota:" + ID;
                        if (XmlRetorno != "")
                        {
                            DataEmissaoXML = DataEmissao_XmlRetorno(XmlRetorno);
                            // Compares the first ten characters of the culture-dependent DateTime
                            // text with the XML result. They match only if DataEmissao_XmlRetorno
                            // returns the date in that same text form. A date text shorter than
                            // ten characters throws and ends the run with false.
                            if (DataEmissao.Substring(0,10) != DataEmissaoXML)
                            {
                                UteisForms.ArquivoLog(LogErros, "IdNFSaida: " + ID + " EmissaoNF :" + DataEmissao + " EmissaoXML :" + DataEmissaoXML);
                                tErros = tErros + 1;
                                // An empty XML date is logged and counted but not written. A
                                // non-empty one is parsed with Convert.ToDateTime and saved
                                // through its own connection while the reading connection stays
                                // open.
                                if (DataEmissaoXML != "")
                                 {
                                    Nota.data_emissao = Convert.ToDateTime(DataEmissaoXML);
                                    AtualizaDataEmissaoNF(Nota);
                                 }
                            }
                        }
                    }
                }

                // true means the loop finished, not that no mismatch was found. Callers read
                // tErros for that.
                return true;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
                return false;
            }
        }
       
        /// <summary>
        /// Saves a note key on a new connection with a null third argument. Failures are only
        /// written to the error log, so the caller cannot tell the update failed.
        /// </summary>
        private void AtualizaChave(int IdNfSaida, string Chave)
        {
            try
            {
                using (SqlConnection Connection = new ConexaoSql().Open())
                {
                    new NfSaidaDAO(Connection).AtualizarChaveNfe(IdNfSaida, Chave, null);
                }
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "AtualizaDataEmissao", Ex.Message);
            }
        }
        
        /// <summary>
        /// Writes the changed data_emission of the note through the DAO on its own connection.
        /// Errors are logged and swallowed, so RepreocessaDataEmissao_XmlRetorno goes on to the
        /// next note.
        /// </summary>
        private void AtualizaDataEmissaoNF(NfSaida rm)
        {
            try
            {
                using (SqlConnection Connection = new ConexaoSql().Open())
                {
                    new NfSaidaDAO(Connection).AtualizaDataEmissao(rm, null);
                }
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "AtualizaDataEmissao", Ex.Message);
            }
        }

        
        /// <summary>
        /// Parses the XML text and returns the value extracted by RecuperaValorNf. Malformed XML,
        /// or any exception from the extraction, yields an empty string instead of an error.
        /// </summary>
        private string ValorNota_XmlRetorno(string XML)
        {
            String ReturnValorNota = "";
            try
            {
                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.LoadXml(XML);
                ReturnValorNota = RecuperaValorNf(XmlDoc);
            }
            catch (Exception)
            {
                return "";
            }
            return ReturnValorNota;
        }

        /// <summary>
        /// Parses the XML text and returns the key found by RecuperaChaveNce. Any parse or lookup
        /// exception, such as a missing element, yields an empty string.
        /// </summary>
        private string ChaveNfce_XmlRetorno(string XML)
        {
            String ReturnChave = "";
            try
            {
                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.LoadXml(XML);
                ReturnChave = RecuperaChaveNce(XmlDoc);
            }
            catch (Exception)
            {
                return "";
            }
            return ReturnChave;
        }
        /// <summary>
        /// Reads the chNFe text under infProt inside the first protNFe of the first nfeProc. If
        /// several infProt elements exist, the last one wins, and none gives an empty string.
        /// </summary>
        private string RecuperaChaveNce(XmlDocument xmlDocument)
        {
            String ReturnChave = "";
            // If no nfeProc exists, the indexer returns null and the next call throws
            // NullReferenceException. Callers such as ChaveNfce_XmlRetorno turn that into an empty
            // string.
            XmlNodeList xmlProcRetornoNfe = ((XmlElement)xmlDocument.GetElementsByTagName("nfeProc")[0]).GetElementsByTagName("protNFe");
            
            XmlNodeList xmlNfe = ((XmlElement)xmlProcRetornoNfe[0]).GetElementsByTagName("infNFe");

            // An infProt without a chNFe child makes the indexer return null, so reading InnerText
            // throws.
            foreach (XmlElement it in ((XmlElement)xmlProcRetornoNfe[0]).GetElementsByTagName("infProt"))
            {
                ReturnChave = it.GetElementsByTagName("chNFe")[0].InnerText;

            }

            return ReturnChave;
        }
    }
}
