/*
 * Builds an outgoing return note from a finalized incoming note. carregaNfEntrada lists the
 * candidate entries for the screen, and gerarNf then writes the return note. gerarNf opens one
 * connection and transaction, stores them in the conn and tran fields, and calls geraCabecalho,
 * geraItens and geraNfSaidaDocumentosReferenciados in that order, because the items and the
 * referenced document both need the header id left in IdNfsaida. Reads of the source entry, its
 * items and the mapped CFOP each open their own short-lived connection. The saída inserts go
 * through DAOs bound to conn and tran.
 */
using System;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class DevolucaoNotaBll : IBLL<DevolucaoNotaBll>, IDisposable
    {
        /// <summary>
        /// Opened by gerarNf and passed to every saída insert, so the header, items and referenced
        /// document commit together.
        /// </summary>
        private System.Data.SqlClient.SqlTransaction tran;
        /// <summary>
        /// Opened by gerarNf in a using block and valid only while that call runs; the saída DAOs
        /// are bound to it.
        /// </summary>
        private System.Data.SqlClient.SqlConnection conn;
        private DAO.NfSaidaDAO rmNfSaidaDAO;
        private DAO.NfSaidaItensDAO rmNfSaidaItensDAO;
        private POJOS.NfSaidaItens nfSaidaItens;
        private DAO.NfSaidaDocumentosReferenciadosDAO rmNfSaidaDocumentosReferenciadosDAO;
        private DAO.NfSaidaDocumentosReferenciados rmNfSaidaDocumentosReferenciados;
        /// <summary>
        /// Id of the saída header, where 0 means there is none yet. geraCabecalho sets it, the
        /// items and the referenced document are tied to it, and gerarNf clears it after commit.
        /// </summary>
        int IdNfsaida;
        DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();

        public void Dispose()
        {
        }

        public bool ExcluirRegistro(DevolucaoNotaBll model, String NomeForm)
        {
            return false;
        }

        public DevolucaoNotaBll LocalizarRegistro(string Id)
        {
            return null;
        }

        public bool SalvarRegistro(DevolucaoNotaBll model, String _acao, Form Form, string NomeForm)
        {
            return false;
        }

        public bool ValidaSalvar(DevolucaoNotaBll model, Form Form)
        {
            return false;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL string literal, where ''
        /// reads as one quote. For example, AB'C becomes AB''C. A null value is returned as null.
        /// </summary>
        private static string EscapaAspas(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Returns entries with status F and a natureza_operacao_id other than 16 whose
        /// data_entrada lies between the two strings, joined to the supplier's name. The dates go
        /// into the SQL as quoted literals exactly as given, so SQL Server must be able to compare
        /// their format with data_entrada.
        /// </summary>
        public System.Data.DataTable carregaNfEntrada(String DataInicial, String DataFinal, String Consulta, String NomeColuna) {

            System.Data.DataTable dt = null; 


            String SQL = " SELECT NE.nf_entrada_id,                   "+		 
    		             "          NE.modelo ,                "+
    		             "          NE.data_emissao,                   "+
    		             "          NE.data_entrada ,                        "+
    		             "          NE.numero_nota,                             "+
    		             "          NE.serie,                            "+
    		             "          NE.subserie,                                 "+
    		             "          NE.fornecedor_id,                           "+
    		             "          P.nome_pessoa,                             "+
    		             "          NE.valor_nf,                               "+
    		             "          NE.chavenfe                            "+
    		             "FROM nf_entrada  NE (NOLOCk)                 "+
    		             " INNER JOIN pessoa P (NOLOCk)  ON (P.pessoa_id = NE.fornecedor_id)  "+
    		             "	 WHERE  NE.status_nf_entrada = 'F'  AND NE.natureza_operacao_id NOT IN (16) AND NE.data_entrada BETWEEN '" + EscapaAspas(DataInicial) +
                         "' AND '" + EscapaAspas(DataFinal) + "'" ;


            // The extra filter applies only when both strings are non-empty. Any NomeColuna other
            // than "0" or "1" adds nothing.
            if (Consulta != "" && NomeColuna != "")
            {
                // "0" filters by a supplier name prefix and sorts by name. For example, Consulta
                // ANA appends AND P.nome_pessoa LIKE 'ANA%' order by P.nome_pessoa.
                if (NomeColuna == "0")
                {
                    SQL = SQL + " AND P.nome_pessoa LIKE '" + EscapaAspas(Consulta) + "%' order by  P.nome_pessoa";

                }

                if (NomeColuna == "1")
                {
                    // int.Parse runs before the try block, so a non-numeric Consulta throws
                    // FormatException to the caller before any connection opens.
                    SQL = SQL + " AND NE.nf_entrada_id  = " + int.Parse(Consulta);

                }
            }

            
            try { 
            DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();

            using (System.Data.SqlClient.SqlConnection connSQL = conexaoSQL.Open())
            {
                DAO.NfEntradaDAO rmNfEntradaDAO = new DAO.NfEntradaDAO(connSQL);

                POJOS.NfEntrada rmPedido = new POJOS.NfEntrada();
                dt = rmNfEntradaDAO.getDataTable(SQL);
                SQL = "";

                conexaoSQL.Close();
            }
        }
        catch (Exception e)
        {
            throw e;
        }
            return dt;
        }


        /// <summary>
        /// Checks modelo and serie, asks the user to confirm, then writes the return note in one
        /// transaction. Answering No returns without touching the database. Exceptions that reach
        /// this method are rethrown after the using block disposes the connection, and disposing it
        /// with an uncommitted transaction rolls that work back.
        /// </summary>
        public Boolean gerarNf(POJOS.NfEntrada model, string NomeForm)
        {
            bool _retorno = false;

            if (!ValidacoesNf(model))
            {
                return false;
            }

            //confirma se deseja salvar as informações
            if (MessageBox.Show("Deseja confirmar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {


                try
                {
                    this.conexaoSQL = new DB.ConexaoSql();
                    using (this.conn = this.conexaoSQL.Open())
                    {


                        this.rmNfSaidaDAO = new DAO.NfSaidaDAO(conn);
                        this.rmNfSaidaItensDAO = new DAO.NfSaidaItensDAO(conn);
                        this.rmNfSaidaDocumentosReferenciadosDAO = new DAO.NfSaidaDocumentosReferenciadosDAO(conn);

                        tran = conn.BeginTransaction();

                        // A header is created only when no saída id is held yet. geraCabecalho
                        // stores the new id for the steps that follow.
                        if (this.IdNfsaida == 0)
                        {
                            //seta os dados básicos da nota
                            this.geraCabecalho(model);
                         }



                        this.geraItens(model.nf_entrada_id);

                        //Gera NFe referenciadas
                        this.geraNfSaidaDocumentosReferenciados(model);

                        // The audit text quotes the new saída id, so this call must stay after the
                        // header step. It is not given tran.
                        DAO.AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Devolução de Nota", "Devolveu Nota de Entrada : " + model.nf_entrada_id.ToString() + "Gerou a  Nota de Saída : " + this.IdNfsaida.ToString(), NomeForm, "0", UTEIS.UteisEmpresa.IdEmpresa);

                        // Commit follows every insert. Clearing IdNfsaida afterwards makes the
                        // next call on this instance build a new header.
                        tran.Commit();
                        MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.IdNfsaida = 0;


                    }
                }
                catch (Exception _erro)
                {
                    throw _erro;
                }
            }


            return _retorno;
        }

        /// <summary>
        /// Copies each item of entry Codigo into a saída item under IdNfsaida. The entry items are
        /// read on a separate connection, and the CFOP is swapped for its return CFOP. A null
        /// PIS/COFINS CST or nature code becomes an empty string. Any exception is shown in a
        /// message box and reported as false instead of being thrown.
        /// </summary>
        private bool geraItens(int Codigo)
        {
            try
            {
                using (System.Data.SqlClient.SqlConnection connSQL = new DB.ConexaoSql().Open())
                {

                    DAO.NfEntradaItensDAO rm = new DAO.NfEntradaItensDAO(connSQL);


                    foreach (POJOS.NfEntradaItens rm2 in rm.TodosRegistros(Codigo))
                    {
                        decimal valor_pis = rm2.valor_pis;
                        decimal valor_cofins = rm2.valor_cofins;
                        decimal valor_icms = rm2.valor_icms;
                        decimal aliq_pis = rm2.aliquota_pis;
                        decimal aliq_cofins = rm2.aliquota_cofins;
                        decimal aliq_icms = rm2.aliquota_icms_debito;
                        String cfop = rm2.cfop;
                        String cst = rm2.cst;
                        String cstPisCofins = "";
                        String codNatureza = "";

                        if (cst == "060" && this.nfSaidaItens.valor_icms_st > 0)
                        {

                            cst = "010";
                        }

                        // Replaced by the mapped return CFOP; this is an empty string if the
                        // lookup failed.
                        cfop = retornaCfop(rm2.cfop);

                        if (rm2.cst_pis_cofins != null)
                        {
                            cstPisCofins = rm2.cst_pis_cofins;
                        }

                        if (rm2.cod_natureza_receita != null)
                        {

                            codNatureza = rm2.cod_natureza_receita;

                        }




                        // Many of these arguments share a type, so a swapped position still
                        // compiles. Keep the order in step with geraItensSaida's parameter list.
                        UteisForms.geraItensSaida(this.tran, this.rmNfSaidaItensDAO, this.IdNfsaida, valor_pis, valor_cofins, valor_icms, aliq_pis,
                                                           aliq_cofins, aliq_icms, rm2.produto_id, rm2.unidademedida_id, rm2.quantidade, rm2.preco_custo_fornecedor, rm2.valor_frete, rm2.valor_ipi,
                                                           rm2.valor_despesas, rm2.valor_seguro, rm2.valor_desconto, rm2.valor_iss, rm2.valor_icms_st, rm2.valor_simples_nacional,
                                                           rm2.percentual_frete, rm2.percentual_ipi, rm2.percentual_despesas, rm2.percentual_seguro, rm2.percentual_seguro, rm2.percentual_mva,
                                                           rm2.aliquota_icms_st_credito, rm2.aliquota_icms_st_debito, rm2.aliquota_iss, rm2.aliquota_simples_nacional,
                                                           rm2.base_calc_icms, rm2.base_calc_icms_st, rm2.base_pis, rm2.base_cofins, cfop, cst, rm2.tipo_pis_cofins_id,
                                                           cstPisCofins, codNatureza, rm2.reducao_base_caulculo, rm2.local_estoque_id, rm2.data_validade, rm2.consolida_estoque, rm2.quantidade_anterior, rm2.valor_total);

                        rmNfSaidaItensDAO.InserirRegistro(nfSaidaItens, this.tran);

                    }
                }


            }
            catch (Exception _error)
            {
                MessageBox.Show(_error.Message);
                return false;

            }

            return true;
        }


        /// <summary>
        /// Reloads entry model.nf_entrada_id and creates the header through geraCabecalhoSaida,
        /// keeping the returned id. Amounts, dates, supplier and observation come from the stored
        /// entry. serie, subserie and modelo come from the screen model and also feed
        /// retornaNumeroNota, which gets the next number inside tran. If the entry is not found,
        /// IdNfsaida keeps its value. Exceptions are swallowed and give false.
        /// </summary>
        private bool geraCabecalho(POJOS.NfEntrada model)
        {
            try
            {

                using (System.Data.SqlClient.SqlConnection connSQL = new DB.ConexaoSql().Open())
                {
                    DAO.NfEntradaDAO rmDAO = new DAO.NfEntradaDAO(connSQL);
                    POJOS.NfEntrada rm = new POJOS.NfEntrada();

                    rm = rmDAO.LocalizarRegistro(model.nf_entrada_id);

                    if (rm != null)
                    {

                        this.IdNfsaida = UteisForms.geraCabecalhoSaida(this.tran, this.rmNfSaidaDAO, UTEIS.UteisEmpresa.IdEmpresa, 16, UteisForms.DataServidor(),
                                                                                rm.data_entrada, rm.fornecedor_id, "", rmNfSaidaDAO.retornaNumeroNota(UTEIS.UteisEmpresa.IdEmpresa, model.serie,
                                                                                model.subserie, model.modelo, this.tran), model.serie, model.subserie, rm.valor_produtos, rm.valor_nf, 0, rm.valor_frete, rm.valor_ipi,
                                                                                rm.valor_despesas, rm.valor_seguro, rm.valor_desconto, rm.valor_icms, rm.valor_icms_st, rm.valor_iss, rm.valor_pis, rm.valor_cofins, rm.base_icms, rm.base_icms_st,
                                                                                rm.base_pis, rm.base_cofins, "S", rm.observacao, model.modelo, "N", "N", "N", "N", 0, "", "", "", "", "", "", "", "A", "9", 0, 0, 0, 0, 0, 0, 0, 0, "");

                    }

                }
            }
            catch (Exception ex)
            {

                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts one row that links the saída note to its source. When chavenfe holds a key, only
        /// refNFe carries it and the other fields stay empty. When chavenfe is empty, modelo, CNPJ,
        /// serie, number, UF and AAMM are loaded from the stored entry instead. Errors are rethrown
        /// to gerarNf.
        /// </summary>
        private void geraNfSaidaDocumentosReferenciados(POJOS.NfEntrada model)
        {
            try
            {
                //Caso a Nota de entrada seja manual
                string mod = "";

                string aamm = "";
                string cnpj = "";
                string serie = "";
                int nf = 0;
                string uf = "";

                if (model.chavenfe == "")
                {


                    using (System.Data.SqlClient.SqlConnection connSQL = new DB.ConexaoSql().Open())
                    {
                        DAO.NfEntradaDAO rmDAO = new DAO.NfEntradaDAO(connSQL);

                        POJOS.NfEntrada rm = new POJOS.NfEntrada();

                        rm = rmDAO.LocalizarRegistro(model.nf_entrada_id);

                        if (rm != null)
                        {
                            mod = rm.modelo;
                            cnpj = rm.cpfCnpj;
                            serie = rm.serie;
                            nf = rm.numero_nota;
                            // Takes characters 6–9 and 3–4 of the date's string form. Under a
                            // culture that writes dd/MM/yyyy, these are the year and the month,
                            // giving yyyyMM. Another date order yields other characters.
                            aamm = rm.data_emissao.ToString().Substring(6, 4) + rm.data_emissao.ToString().Substring(3, 2);
                            uf = rm.Estado;
                        }
                    }
                }
                rmNfSaidaDocumentosReferenciados = new DAO.NfSaidaDocumentosReferenciados();
                    this.rmNfSaidaDocumentosReferenciados.nf_saida_id = this.IdNfsaida;
                    this.rmNfSaidaDocumentosReferenciados.nREF = "";
                    this.rmNfSaidaDocumentosReferenciados.mod = mod;
                    this.rmNfSaidaDocumentosReferenciados.nECF = "";
                    this.rmNfSaidaDocumentosReferenciados.nCOO = "";

                    if (model.chavenfe != "")
                    {
                        this.rmNfSaidaDocumentosReferenciados.refNFe = model.chavenfe;
                    }
                    else
                    {
                        this.rmNfSaidaDocumentosReferenciados.refNFe = "";
                    }

                    this.rmNfSaidaDocumentosReferenciados.AAMM = aamm;
                    this.rmNfSaidaDocumentosReferenciados.CNPJ = cnpj;
                    this.rmNfSaidaDocumentosReferenciados.serie = serie;
                    this.rmNfSaidaDocumentosReferenciados.nNF = nf;
                    this.rmNfSaidaDocumentosReferenciados.UF = uf;

                    this.rmNfSaidaDocumentosReferenciadosDAO.InserirRegistro(this.rmNfSaidaDocumentosReferenciados, this.tran);
                

            }
            catch (Exception ex)
            {

                throw ex;
            }


        }

        /// <summary>
        /// Maps an entry CFOP to its return CFOP through CfopDevolucaoDAO with "E", on its own
        /// connection. A failure shows its message and returns an empty string.
        /// </summary>
        private string retornaCfop(string Cfop)
        {

            string CfopRetorno = "";
            try
            {
                using (System.Data.SqlClient.SqlConnection connSQL = new DB.ConexaoSql().Open())
                {

                    DAO.CfopDevolucaoDAO rm = new DAO.CfopDevolucaoDAO(connSQL);


                    CfopRetorno = rm.retornaCfop(Cfop, "E");

                }


            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }

            return CfopRetorno;
        }

        /// <summary>
        /// Only empty strings are rejected, each with a message box; a null modelo or serie passes.
        /// </summary>
        private bool ValidacoesNf(POJOS.NfEntrada model)
        {
            if (model.modelo == "")
            {
                MessageBox.Show("Modelo é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (model.serie == "")
            {
                MessageBox.Show("Série é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }



    }
}
