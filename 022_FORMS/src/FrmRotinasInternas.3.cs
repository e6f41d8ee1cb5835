/*
 * Batch maintenance routines on a Windows Forms screen that rewrite fiscal and product data in SQL
 * Server: PIS/COFINS fields on note items by CFOP, removal of sale notes sharing an NF-e key,
 * rebuilding return entry notes from sale notes, clearing revenue nature codes, and refreshing
 * product cost, sale price and supplier from notes. Most routines run one DAO query on their own
 * connection and, per row, call small helpers that each open a further connection and often a
 * short ReadCommitted transaction. Several form fields carry state between methods:
 * MensagemProcesando receives progress text, tErros counts logged events, conexaoSQL_TRAN,
 * conn_TRAN and tran are reassigned by each helper, and nfEntrada with IdNotaEntradaDevolucao link
 * a header insert to its item inserts. That link means SalvarRegistroEntrada must run before
 * SalvarRegistroEntradaItem for the same sale note. backgroundWorker1_RunWorkerCompleted restores
 * the screen when a run ends and reports tErros.
 */
#region using
using System;
using System.Windows.Forms;
using DB;
using DAO;
using UTEIS;
using System.Data.SqlClient;
using POJOS;
using MySql.Data.MySqlClient;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Globalization;
#endregion

namespace FORMS
{
    public partial class FrmRotinasInternas : Form
    {
        #region Rotinas de reprocessamento


        /// <summary>
        /// Rewrites numero_item of one entry note item, found by nf_entrada_itens_id, in its own
        /// short transaction; only the id and numero_item are set on the model, other model fields
        /// keep their defaults.
        /// </summary>
        private void AtualizaEntradaItens(int nf_entrada_itens_id, int NumeroItem)
        {
            try
            {
                // The wrapper and the connection go into the shared fields conexaoSQL_TRAN and
                // conn_TRAN; the using block disposes the connection on exit, so afterwards
                // conn_TRAN refers to a closed connection.
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    // The new transaction overwrites the shared tran field, so any other method of
                    // the form that reads tran later sees this one.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);


                    NfEntradaItensDAO rmEntrada = new NfEntradaItensDAO(conn_TRAN);
                    NfEntradaItens model = new NfEntradaItens();

                    model.nf_entrada_itens_id = nf_entrada_itens_id;
                    model.numero_item = NumeroItem;
                    rmEntrada.AtualizaNumeroItens(model, tran);
                    // Commit is the last step inside the using block; if AtualizaNumeroItens
                    // throws, the connection is disposed without a commit and the open transaction
                    // is rolled back.
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                // Failures are only passed up to the caller; nothing is logged and tErros is not
                // touched here.
                throw ex;
            }
        }


        /// <summary>
        /// Same pattern as AtualizaEntradaItens, applied to one sale note item identified by
        /// nf_saida_itens_id.
        /// </summary>
        private void AtualizaSaidaItens(int nf_saida_itens_id, int NumeroItem)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    // Overwrites the shared tran field, as every helper of this kind does.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    NfSaidaItensDAO rmSaida = new NfSaidaItensDAO(conn_TRAN);
                    NfSaidaItens model = new NfSaidaItens();

                    model.nf_saida_itens_id = nf_saida_itens_id;
                    model.numero_item = NumeroItem;
                    rmSaida.AtualizaNumeroItens(model, tran);
                    // Without this commit the number change is rolled back when the using block
                    // disposes the connection.
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reprocessa os campos tipo_credito_pis_cofins e natureza_base_calculo_pis_cofins das tabelas nf_entrada_itens e nf_saida_itens e ajusta a tabela valida_registro_M105
        /// </summary>
        private void ReprocessaM105() 
        {
            // The ten CFOP codes handled, in two groups: the first four end with natureza '02',
            // the last six with '12', and both groups with tipo_credito '101'; codes not in this
            // list are touched only by the statements before and after the loop.
            ArrayList CFOPDevolucaoVenda = new ArrayList();
                          
            CFOPDevolucaoVenda.Add("1556");
            CFOPDevolucaoVenda.Add("2556");
            CFOPDevolucaoVenda.Add("1407");
            CFOPDevolucaoVenda.Add("2407");

            CFOPDevolucaoVenda.Add("1411");
            CFOPDevolucaoVenda.Add("2411");
            CFOPDevolucaoVenda.Add("1201");
            CFOPDevolucaoVenda.Add("1202");
            CFOPDevolucaoVenda.Add("2201");
            CFOPDevolucaoVenda.Add("2202");
            
            try
            {
                // Cont only feeds the progress text; with ten codes it counts up to 10.
                int Cont = 0;
                // Resetting tErros makes the completion handler report this run alone; nothing in
                // this method increments it, so a normal end shows the plain success message.
                tErros = 0;
                
                // Runs before the loop: copies natureza_bc from cfop_credito_pis_cofins into every
                // valida_registro_M105 row with the same CFOP whose value differs. The loop below
                // never edits existing M105 rows; it only inserts missing ones.
                UteisDB.ExecutaComandoSQl(" update a set a.natureza_base_calculo_pis_cofins = b.natureza_bc  FROM valida_registro_M105 A  INNER JOIN   cfop_credito_pis_cofins B ON A.CFOP = B.CFOP and a.natureza_base_calculo_pis_cofins<> b.natureza_bc ");

                // This connection serves only the M105 DAO lookup and insert; the
                // UteisDB.ExecutaComandoSQl statements receive no connection from here. After the
                // loop, still inside this block, a last statement blanks tipo_credito and natureza
                // on every entry item whose tipo_pis_cofins_id is not 1, overriding the values
                // just set for such items; sale items are not part of that statement.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    DAO.ValidaRegistroM105DAO rmvalidaRegistroM105DAO = new ValidaRegistroM105DAO(conn);
                    // This instance is replaced by the first lookup result.
                    POJOS.ValidaRegistroM105 rmvalidaRegistroM105 = new POJOS.ValidaRegistroM105();

                    foreach (var cfop in CFOPDevolucaoVenda)
                    {
                        Cont++;
                        MensagemProcesando = "Processando... " + Cont.ToString();

                        //Verificar se já existe cadastro na tabela valida_registro_m105
                        rmvalidaRegistroM105 = rmvalidaRegistroM105DAO.LocalizarRegistroCfop(cfop.ToString(), null);       

                        // A null lookup result means the CFOP has no M105 row yet and takes the
                        // insert branch; any row found takes the update-only branch.
                        if (rmvalidaRegistroM105 == null)
                        {
                            //Se nao existir cadastro insere
                            if (cfop.ToString() == "1556" || cfop.ToString() == "2556" || cfop.ToString() == "1407" || cfop.ToString() == "2407")
                            {
                                // The new row gets tipo '101', natureza '02', the current user and
                                // the code, and then all entry and sale items with that CFOP get
                                // the same pair so items and M105 agree; for example "2407"
                                // matches here.
                                POJOS.ValidaRegistroM105 model = new ValidaRegistroM105();

                                model.tipo_credito_pis_cofins = "101";
                                model.natureza_base_calculo_pis_cofins = "02";
                                model.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                                model.cfop = cfop.ToString();
                                rmvalidaRegistroM105DAO.InserirRegistro(model);
                                
                                //Atualiza os cfops de acordo
                                UteisDB.ExecutaComandoSQl(" UPDATE nf_entrada_itens SET natureza_base_calculo_pis_cofins  = '02' ,   tipo_credito_pis_cofins = '101'   WHERE cfop = " + cfop.ToString());
                                UteisDB.ExecutaComandoSQl(" UPDATE nf_saida_itens SET natureza_base_calculo_pis_cofins  = '02' ,  tipo_credito_pis_cofins = '101'   WHERE cfop = " + cfop.ToString());
                            }
                            //CFOPS 1411, 2411, 1201, 1202, 2202, 2201  
                            if (cfop.ToString() == "1411" || cfop.ToString() == "2411" || cfop.ToString() == "1201" || cfop.ToString() == "1202" || cfop.ToString() == "2201" || cfop.ToString() == "2202")
                            {
                                // Second group, same steps with natureza '12'; for example "1202"
                                // lands here. The two lists share no code, so at most one of the
                                // two blocks runs for a given CFOP.
                                POJOS.ValidaRegistroM105 model = new ValidaRegistroM105();

                                model.tipo_credito_pis_cofins = "101";
                                model.natureza_base_calculo_pis_cofins = "12";
                                model.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                                model.cfop = cfop.ToString();
                                rmvalidaRegistroM105DAO.InserirRegistro(model);

                                //Atualiza os cfops de acordo
                                UteisDB.ExecutaComandoSQl(" UPDATE nf_entrada_itens SET natureza_base_calculo_pis_cofins  = '12' ,         tipo_credito_pis_cofins = '101'   WHERE cfop = " + cfop.ToString());
                                UteisDB.ExecutaComandoSQl(" UPDATE nf_saida_itens SET natureza_base_calculo_pis_cofins  = '12' ,  tipo_credito_pis_cofins = '101'   WHERE cfop = " + cfop.ToString());
                            }
                        }
                        else
                        {
                          

                            //Atualiza a tabela nf_entrada_itens e nf_saida_itens de acordo com o cfop
                            if (cfop.ToString() == "1556" || cfop.ToString() == "2556" || cfop.ToString() == "1407" || cfop.ToString() == "2407")
                            {
                                // When the M105 row already exists nothing is inserted, yet the
                                // items are still forced to the fixed pair of this group,
                                // regardless of the natureza the M105 row holds after the sync at
                                // the top.
                                UteisDB.ExecutaComandoSQl(" UPDATE nf_entrada_itens SET natureza_base_calculo_pis_cofins  = '02' ,  tipo_credito_pis_cofins = '101'   WHERE cfop = " + cfop.ToString());
                                UteisDB.ExecutaComandoSQl(" UPDATE nf_saida_itens SET natureza_base_calculo_pis_cofins  = '02' ,  tipo_credito_pis_cofins = '101'   WHERE cfop = " + cfop.ToString());
                            }

                            if (cfop.ToString() == "1411" || cfop.ToString() == "2411" || cfop.ToString() == "1201" || cfop.ToString() == "1202" || cfop.ToString() == "2201" || cfop.ToString() == "2202")
                            {
                                // Fixed pair '12'/'101' for the second group, the same values the
                                // insert branch uses.
                                UteisDB.ExecutaComandoSQl(" UPDATE nf_entrada_itens SET natureza_base_calculo_pis_cofins  = '12' ,  tipo_credito_pis_cofins = '101'   WHERE cfop = " + cfop.ToString());
                                UteisDB.ExecutaComandoSQl(" UPDATE nf_saida_itens SET natureza_base_calculo_pis_cofins  = '12' ,  tipo_credito_pis_cofins = '101'   WHERE cfop = " + cfop.ToString());
                            }
                        }
                    }

                    //Realiza as atualizações abaixo para todos nao incidentes
                    UteisDB.ExecutaComandoSQl(" UPDATE nf_entrada_itens SET tipo_credito_pis_cofins = '', natureza_base_calculo_pis_cofins = ''   WHERE tipo_pis_cofins_id <> 1 ");
                        }
            }
            catch (Exception ex)
            {
                throw ex;
            }           
        }

        /// <summary>
        /// Walks the company's sale notes returned as sharing an NF-e key and hands each key to
        /// ConsultaNotaDuplicata. tErros is reset here and raised only by ExcluirNotaDuplicata, so
        /// the completion message's error count equals the number of deleted notes and the log
        /// lists their ids.
        /// </summary>
        private void ReprocessaChaveNFEDuplicada()
        {
            try
            {
                int Cont = 0;
                tErros = 0;

                // This connection stays open for the whole loop while ConsultaNotaDuplicata and
                // ExcluirNotaDuplicata open their own, so up to three connections are open at the
                // same time.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    //Revisa todos registros com chave NFe duplicada
                    foreach (var _rmNF in new NfSaidaDAO(conn).TodosRegistros_ChaveNFeDuplicada(UteisEmpresa.IdEmpresa))
                    {
                        Cont++;
                        MensagemProcesando = "Processando... " + Cont.ToString();   

                        //Consulta as notas duplicadas
                        if(_rmNF != null )
                        {
                            // Null entries in the list are skipped without counting as errors.
                            ConsultaNotaDuplicata(_rmNF.chavenfe);
                        }

                    }                
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        /// <summary>
        /// Counts the notes returned for one key and deletes only the one in second position; with
        /// three rows A, B and C, Cont is 1 for A (kept), 2 for B (deleted) and 3 for C (kept).
        /// Which note survives therefore depends on the order ConsultaNf_chavenfe returns.
        /// </summary>
        private void ConsultaNotaDuplicata(string chaveNfe)
        {
            try
            {
                // Local counter, restarted for each key.
                int Cont = 0;

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    // Opens its own connection even though the caller already holds one.
                    foreach (var _rmNF in new NfSaidaDAO(conn).ConsultaNf_chavenfe(chaveNfe))
                    {
                        Cont++;
                        //Somente as notas duplicadas
                        if (_rmNF != null && Cont == 2)
                        {
                            //Exclui duplicatas
                            ExcluirNotaDuplicata(_rmNF);

                        }
                    }
                }
                
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Deletes one sale note with a null transaction, so each deletion stands on its own and
        /// cannot be undone by a later failure. The log line is written only after the delete
        /// returns, and tErros then counts it for the completion report.
        /// </summary>
        private void ExcluirNotaDuplicata(NfSaida rmNF)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    new NfSaidaDAO(conn).ExcluirRegistro(rmNF, null);
                    UteisForms.ArquivoLog(LogErros, "Excluir NFSaida: IdNFSaida: " + rmNF.nf_saida_id.ToString());
                    tErros ++;
                }

            }
            catch (Exception)
            {
                // The bare throw passes the exception on with its original stack trace.
                throw;
            }
           
        }

        /// <summary>
        /// Shows a single waiting message, with no per-item counter, and leaves all work to
        /// bll.gerarLocalEstoqueProdutos, passing the entry stock location from ConfiguracaoSistema
        /// converted with Convert.ToInt32.
        /// </summary>
        private void ReprocessLocalEstoque()
        {
            MensagemProcesando = "Aguarde !   Processando ...";

            //  gerarLocalEstoqueProdutos() Insere ou atualiza o estoque do produto que estão no local de estoque de entrada
            bll.gerarLocalEstoqueProdutos(Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada));
        }
        #endregion

        /// <summary>
        /// Receives a sale note id (ReprocessaDevolucaoSaida passes nf_saida_id) and deletes
        /// through the form's rmNfEntradaDAO inside whatever transaction the shared tran field
        /// holds at that moment.
        /// </summary>
        private void ApagaNotaDevolucao(int IdNotaFiscal)
        {
        
            try
            {                
                rmNfEntradaDAO.ApagaNotaDevolucao(IdNotaFiscal, tran);
            }
            catch (Exception ex)
            {
                // The failure is written to the error log with fixed form and method labels before
                // being passed up, so it is recorded even if the caller shows only a generic
                // message.
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "AtualizaStatusNf", ex.Message);
                throw ex; 
            }
        }
        /// <summary>
        /// Rebuilds the return entry notes for the sale notes of a date range: for each sale note
        /// it deletes the previous return entry, inserts a new header and then copies the items.
        /// </summary>
        private void ReprocessaDevolucaoSaida(){

            // Both date checks return before any database work, so invalid text only shows a
            // message and the method writes nothing.
            if (UteisForms.IsDate(ctl_data_inicial.Text) == false)
            {
                MessageBox.Show("Data inicial Inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);    
                return ;
            }
            if (UteisForms.IsDate(ctl_data_final.Text) == false)
            {
                MessageBox.Show("Data inicial Final!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return ;
            }

            // Selects rows with N.tipo 'E' and NS.data_saida between the two formatted bounds;
            // BETWEEN includes both ends, and when the text holds no time both bounds are
            // midnight.
            string vFiltro = " WHERE N.tipo = 'E'  AND  NS.data_saida BETWEEN '" + FormataDataSql(ctl_data_inicial.Text) + "' AND '" + FormataDataSql(ctl_data_final.Text) +"'";
            try
            {
                ConexaoSql ConexaoSql = new ConexaoSql();

                using (SqlConnection conn = ConexaoSql.Open())
                {
                    NfSaidaDAO rmNfSaida = new NfSaidaDAO(conn);

                    // linha numbers the notes for the progress text, starting at 1.
                    int linha = 1;
                    foreach (NfSaida _rmSaida in rmNfSaida.TodosRegistros(vFiltro))
                    {      

                        MensagemProcesando = "Gerando Nota de Devolução : " + _rmSaida.numero_nota.ToString() + " Série: " + _rmSaida.serie + "   " + linha.ToString();

                        // The delete runs before the insert for the same sale id, which the new
                        // entry also stores in nf_saida_id.
                        ApagaNotaDevolucao(_rmSaida.nf_saida_id);    

                        // SalvarRegistroEntrada either returns true or throws, so items are copied
                        // after every header that was inserted.
                        if (SalvarRegistroEntrada(_rmSaida))
                        {
                            // The return value is ignored; when item copying fails it shows a
                            // message box itself and the loop goes on with the next note.
                            SalvarRegistroEntradaItem(_rmSaida);     
                        }

                        linha++;
                    }

                    // Closes the connection explicitly before the using block disposes it.
                    ConexaoSql.Close();
                }

            }
            catch (Exception ex)
            {
              throw ex;
            }
        }

        /// <summary>
        /// Parses the text with the current culture and writes it as eight-digit year, month and
        /// day, a space and 24-hour time; SQL Server reads that unseparated date form the same way
        /// under any language setting. Text DateTime.Parse cannot read throws FormatException.
        /// </summary>
        private static string FormataDataSql(string texto)
        {
            return DateTime.Parse(texto).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fills the shared nfEntrada field from a sale header and inserts it as a finalized entry
        /// note; because the object is reused across calls, the fields set here are overwritten on
        /// every call.
        /// </summary>
        private bool SalvarRegistroEntrada(NfSaida rmSaida)
        {
            bool _salvar = false;     

            try
            {
                
                    // The customer of the sale (pessoa_id) becomes fornecedor_id of the entry, and
                    // data_saida becomes data_entrada; numbering, key and totals are copied
                    // across.
                    nfEntrada.fornecedor_id = rmSaida.pessoa_id;
                    nfEntrada.natureza_operacao_id = rmSaida.natureza_operacao_id;
                    nfEntrada.modelo = rmSaida.modelo;
                    nfEntrada.serie = rmSaida.serie;
                    nfEntrada.subserie = rmSaida.subserie; 
                    nfEntrada.numero_nota = rmSaida.numero_nota;
                    nfEntrada.data_entrada = rmSaida.data_saida;
                    nfEntrada.data_emissao = rmSaida.data_emissao;
                    nfEntrada.observacao =  rmSaida.observacao;
                    nfEntrada.chavenfe = rmSaida.chavenfe;
                    nfEntrada.base_icms = rmSaida.base_icms;
                    nfEntrada.base_icms_st = rmSaida.base_icms_st;
                    nfEntrada.base_cofins = rmSaida.base_cofins;
                    nfEntrada.base_pis = rmSaida.base_pis;
                    // Values with no counterpart on a sale note, such as financial expense and
                    // INSS, are set to zero.
                    nfEntrada.valor_despesa_financeira = 0;
                    nfEntrada.valor_inss = 0;
                    nfEntrada.valor_icms = rmSaida.valor_icms;
                    nfEntrada.valor_icms_st = rmSaida.valor_icms_st;
                    nfEntrada.valor_cofins = rmSaida.valor_cofins;
                    nfEntrada.valor_pis = rmSaida.valor_pis;
                    nfEntrada.valor_bonificacao = 0;
                    nfEntrada.valor_iss = rmSaida.valor_iss;
                    nfEntrada.valor_frete = rmSaida.valor_frete;
                    nfEntrada.valor_despesas = rmSaida.valor_despesas;
                    nfEntrada.valor_ipi = rmSaida.valor_ipi;
                    nfEntrada.valor_seguro = rmSaida.valor_seguro;
                    nfEntrada.valor_desconto = rmSaida.valor_desconto;
                    nfEntrada.valor_desconto_digitado = rmSaida.valor_desconto_digitado;
                    nfEntrada.valor_seguro_digitado = rmSaida.valor_seguro_digitado;
                    nfEntrada.valor_frete_digitado = rmSaida.valor_frete_digitado;
                    nfEntrada.valor_despesas_digitado = rmSaida.valor_despesas_digitado;
                    nfEntrada.valor_produtos = rmSaida.valor_produtos;
                    nfEntrada.valor_nf = rmSaida.valor_nf;
                    nfEntrada.valor_diferenca = 0;
                    // All "not included" flags are set to "N", so every copied amount counts as
                    // part of the note.
                    nfEntrada.substituicao_tributacao_nao_incluso_nf = "N";
                    nfEntrada.frete_naoincluso_nf = "N";
                    nfEntrada.despesa_naoincluso_nf = "N";
                    nfEntrada.seguro_naoincluso_nf = "N";
                    nfEntrada.ipi_naoincluso_baseicms = "N";
                    nfEntrada.frete_naoincluso_baseicms = "N";
                    nfEntrada.despesa_naoincluso_baseicms = "N";
                    nfEntrada.PautaFiscal = "N";
                    nfEntrada.desconto_naoincluso_nf =  "N";
                    nfEntrada.nf_importada = "N";
                    // Status "F" marks the entry as finalized, the status
                    // ReprocessaPrecoVendaNfEntrada filters on.
                    nfEntrada.status_nf_entrada = "F";
                    nfEntrada.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    nfEntrada.empresaid = UteisEmpresa.IdEmpresa;
                    // This link to the sale note is the id ApagaNotaDevolucao receives on a later
                    // run over the same period.
                    nfEntrada.nf_saida_id = rmSaida.nf_saida_id;

                    nfEntrada.base_FCP = 0;
                    nfEntrada.base_FCP_ST = 0;
                    nfEntrada.valor_FCP = 0;
                    nfEntrada.valor_FCP_ST = 0;                    
                    nfEntrada.nao_atualiza_preco_custo = "N";
                    nfEntrada.tipo_emitente = "0";
                    nfEntrada.substituicao_tributacao_nao_incluso_nf = "N";
                    nfEntrada.descontar_icms_desonerado = "N";                     
                    nfEntrada.valor_icms_desonerado = 0 ;                    

                    // The audit record is written before the note, both through the shared tran,
                    // and names the note number and series.
                    rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Entrada", "Inseriu a Nota de Entrada - Devolução :" + nfEntrada.numero_nota.ToString() + " série : " + nfEntrada.serie, "FrmNfEntradaDetalhe", "0", UteisEmpresa.IdEmpresa, tran);
                    rmNfEntradaDAO.InserirRegistro(nfEntrada, tran);

                    // Read after InserirRegistro; SalvarRegistroEntradaItem uses it as
                    // nf_entrada_id for every item, which is why the header must be saved first.
                    IdNotaEntradaDevolucao = nfEntrada.nf_entrada_id;

                    _salvar = true;
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
          
            // Only true can reach this line; failures leave through the rethrow.
            return _salvar; 
        }

        /// <summary>
        /// Reads the sale items over its own connection and writes the entry items through the
        /// form's DAOs and the shared tran. Unlike the other routines it catches every exception,
        /// shows a message box and returns false, so the variable named _erro actually holds
        /// success.
        /// </summary>
        private bool SalvarRegistroEntradaItem(NfSaida rmSaida)
        {
            bool _erro = false;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaItensDAO rmNfSaidaItens = new NfSaidaItensDAO(conn);

                    int item = 1;
                    foreach (var _rmSaidaItens in rmNfSaidaItens.TodosRegistros(rmSaida.nf_saida_id, null))
                    {
                        // nfEntradaItens is one shared object refilled for each sale item; every
                        // field set below is overwritten on each pass, and all items point at the
                        // header saved by SalvarRegistroEntrada.
                        nfEntradaItens.nf_entrada_id = IdNotaEntradaDevolucao;
                        nfEntradaItens.produto_id = _rmSaidaItens.produto_id;
                        nfEntradaItens.ref_fornecedor = "";
                        nfEntradaItens.unidademedida_id = _rmSaidaItens.unidademedida_id;
                        nfEntradaItens.quantidade = _rmSaidaItens.quantidade;
                        nfEntradaItens.consolida_estoque = "S";                         
                        nfEntradaItens.quantidade_anterior = 0;
                        nfEntradaItens.quantidade_embalagem = 1;
                        // With quantidade_embalagem fixed at 1 the unit quantity equals the
                        // quantity; selling 5 units gives 5 and 5.
                        nfEntradaItens.quantidade_unitaria = _rmSaidaItens.quantidade;  
                        // The sale price becomes the supplier cost; the derived cost, price,
                        // margin and markup fields below are all zero.
                        nfEntradaItens.preco_custo_fornecedor = _rmSaidaItens.preco_venda;
                        nfEntradaItens.preco_custo_descontado = 0;
                        nfEntradaItens.preco_custo_liquido = 0;
                        nfEntradaItens.preco_custo_final = 0;

                        nfEntradaItens.preco_venda_atual = 0;
                        nfEntradaItens.preco_venda_sugerido = 0;
                        nfEntradaItens.margem_padrao = 0;
                        nfEntradaItens.margem_lucro = 0;
                        nfEntradaItens.margem_lucro2 = 0;
                        nfEntradaItens.markup = 0;
                        nfEntradaItens.valor_frete = _rmSaidaItens.valor_frete;
                        nfEntradaItens.valor_ipi = _rmSaidaItens.valor_ipi;
                        nfEntradaItens.valor_despesas = _rmSaidaItens.valor_despesas;
                        nfEntradaItens.valor_seguro = _rmSaidaItens.valor_seguro;
                        nfEntradaItens.valor_desconto = _rmSaidaItens.valor_desconto;                        
                        nfEntradaItens.valor_icms = _rmSaidaItens.valor_icms;
                        nfEntradaItens.valor_iss = _rmSaidaItens.valor_iss;
                        nfEntradaItens.valor_inss = 0;
                        nfEntradaItens.valor_bonificacao = 0;
                        nfEntradaItens.valor_despesa_financeira = 0;
                        nfEntradaItens.valor_icms_st = _rmSaidaItens.valor_icms_st;
                        nfEntradaItens.valor_pauta_fiscal = 0;
                        nfEntradaItens.valor_antecipacao_parcial = 0;
                        nfEntradaItens.valor_simples_nacional = _rmSaidaItens.valor_simples_nacional;                        
                        nfEntradaItens.percentual_frete = _rmSaidaItens.valor_frete;
                        nfEntradaItens.percentual_ipi  = _rmSaidaItens.valor_ipi;
                        nfEntradaItens.percentual_despesas = _rmSaidaItens.valor_despesas;
                        nfEntradaItens.percentual_seguro = _rmSaidaItens.valor_seguro;
                        nfEntradaItens.percentual_desconto = _rmSaidaItens.percentual_desconto;
                        nfEntradaItens.percentual_mva = _rmSaidaItens.percentual_mva;                        
                        nfEntradaItens.percentual_inss = 0;
                        nfEntradaItens.percentual_antecipacao_parcial = 0;
                        nfEntradaItens.percentual_despesa_financeira = 0;                        
                        // Both ICMS credit and debit rates take the sale item's debit rate; the ST
                        // rates copy across one for one.
                        nfEntradaItens.aliquota_icms_credito = _rmSaidaItens.aliquota_icms_debito;
                        nfEntradaItens.aliquota_icms_debito = _rmSaidaItens.aliquota_icms_debito;
                        nfEntradaItens.aliquota_icms_st_credito = _rmSaidaItens.aliquota_icms_st_credito;
                        nfEntradaItens.aliquota_icms_st_debito = _rmSaidaItens.aliquota_icms_st_debito;
                        nfEntradaItens.aliquota_iss = _rmSaidaItens.aliquota_iss;
                        nfEntradaItens.aliquota_simples_nacional = _rmSaidaItens.aliquota_simples_nacional;
                        nfEntradaItens.base_calc_simples_nacional = 0;                        
                        nfEntradaItens.base_calc_icms = _rmSaidaItens.base_calc_icms;
                        nfEntradaItens.base_calc_icms_st = _rmSaidaItens.base_calc_icms_st;
                        nfEntradaItens.base_pis = _rmSaidaItens.base_pis;
                        nfEntradaItens.base_cofins = _rmSaidaItens.base_cofins;
                        nfEntradaItens.cfop = _rmSaidaItens.cfop;
                        nfEntradaItens.cst = _rmSaidaItens.cst;
                        nfEntradaItens.valor_pis = _rmSaidaItens.valor_pis;
                        nfEntradaItens.aliquota_pis = _rmSaidaItens.aliquota_pis;
                        nfEntradaItens.valor_cofins = _rmSaidaItens.valor_cofins;
                        nfEntradaItens.aliquota_cofins = _rmSaidaItens.aliquota_cofins;
                        nfEntradaItens.tipo_pis_cofins_id = _rmSaidaItens.tipo_pis_cofins_id;
                        nfEntradaItens.cst_pis_cofins = _rmSaidaItens.cst_pis_cofins;
                        nfEntradaItens.cod_natureza_receita =  _rmSaidaItens.cod_natureza_receita;  
                        nfEntradaItens.reducao_base_caulculo = _rmSaidaItens.reducao_base_caulculo;
                        nfEntradaItens.local_estoque_id =  _rmSaidaItens.local_estoque_id;  
                        nfEntradaItens.marcacao_preco = "N";
                        nfEntradaItens.data_validade = _rmSaidaItens.data_validade;
                        nfEntradaItens.lote = "";
                        nfEntradaItens.tipo_credito_pis_cofins = _rmSaidaItens.tipo_credito_pis_cofins;
                        // The PIS/COFINS credit type and base nature are taken from the sale item,
                        // so they carry whatever ReprocessaM105 last wrote for that CFOP.
                        nfEntradaItens.natureza_base_calculo_pis_cofins = _rmSaidaItens.natureza_base_calculo_pis_cofins;
                        // Sequential number within the note: 1, 2, 3 and so on.
                        nfEntradaItens.numero_item = item;
                        nfEntradaItens.conferido = "S";

                        nfEntradaItens.base_FCP = 0;
                        nfEntradaItens.base_FCP_ST = 0;
                        nfEntradaItens.valor_FCP =0;
                        nfEntradaItens.valor_FCP_ST =0;
                        nfEntradaItens.aliquota_FCP =0;
                        nfEntradaItens.aliquota_FCP_ST =0;
                        nfEntradaItens.substituicao_tributacao_nao_incluso_nf ="N";
                        nfEntradaItens.frete_naoincluso_nf ="N";
                        nfEntradaItens.despesa_naoincluso_nf ="N";
                        nfEntradaItens.seguro_naoincluso_nf ="N";
                        nfEntradaItens.valor_despesas_nao_incluso = 0;
                        nfEntradaItens.valor_frete_nao_incluso =0;
                        nfEntradaItens.valor_seguro_nao_incluso =0;
                        nfEntradaItens.valor_icms_st_nao_incluso =0;

                        // One audit line per product, built with the header number and series
                        // still held in nfEntrada from SalvarRegistroEntrada.
                        rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Entrada", "Inseriu o produto  :" + nfEntradaItens.produto_id.ToString() + " na nota  : " + nfEntrada.numero_nota.ToString() + " série : " + nfEntrada.serie, "FrmNfEntradaDetalhe", "0", UteisEmpresa.IdEmpresa, tran);

                        rmNfEntradaItensDAO.InserirRegistro(nfEntradaItens, tran);

                        item = item + 1;
                    }

                }
                // Success is set only after every item has been inserted.
                _erro = true;
            }
            catch (Exception Exc)
            {
                // Any failure ends the copy at the current item; the message box replaces
                // propagation, so the background worker sees no error.
                MessageBox.Show(" Erro :: " + Exc.Message);   
                return false;
            }
            return _erro; 
        }

        #region Rotinas de Reprocessamento TratamentoPis

        /// <summary>
        /// Two unconditional updates on produto: codes equal to '0' become empty, and every product
        /// with tipo_piscofins_id 1 or 10 gets an empty code. No progress text is set and tErros is
        /// untouched.
        /// </summary>
        private  void ReprocessaNaturezaReceita()
        {

            UteisDB.ExecutaComandoSQl(" UPDATE produto SET cod_natureza_receita = '' WHERE cod_natureza_receita = '0' ");
            UteisDB.ExecutaComandoSQl(" UPDATE produto SET cod_natureza_receita = '' WHERE tipo_piscofins_id IN(1, 10) ");

        }

        #endregion

        #region RunWorkerAsyncCompleted
        /// <summary>
        /// Runs when the background worker finishes and handles three outcomes; each restores the
        /// cursor, re-enables btnIniciar and stops timer1 so the screen can start another run.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancellation is checked first, so a cancelled run is reported as cancelled even if
            // an error was also recorded.
            if (e.Cancelled)
            {
                this.Cursor = Cursors.Default;
                btnIniciar.Enabled = true ;

                timer1.Enabled = false;
                MensagemProcesando = "Processo cancelado pelo Usuário!";
                MessageBox.Show(MensagemProcesando, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (e.Error != null)
            {
                // Only a generic message is shown; the exception text in e.Error is not displayed.
                MensagemProcesando = "Aconteceu um erro durante a execução do processo!";
                this.Cursor = Cursors.Default;
                btnIniciar.Enabled = true;

                timer1.Enabled = false;
                MessageBox.Show(MensagemProcesando, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                this.Cursor = Cursors.Default;

                // A positive tErros, for example the deletions counted by ExcluirNotaDuplicata,
                // shows the count and opens the LogErros file for review.
                if (tErros > 0)
                {
                    MessageBox.Show("Operação concluida com Sucesso !\nTotal de Registros com erro: " + tErros.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    UteisForms.AbreArquivoLog(LogErros);
                }
                else
                {
                    MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
              
                timer1.Enabled = false;
                btnIniciar.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Realigns the sale price of products whose finalized entry items in the chosen period
        /// carry a suggested price different from the company's current price.
        /// </summary>
        private void ReprocessaPrecoVendaNfEntrada()  
        {
            
            // The date fields are converted without the IsDate check used in
            // ReprocessaDevolucaoSaida, so unreadable text throws FormatException out of this
            // method. GROUP BY returns each product once even when it appears on many entries.
            try
            {
                //Buscar todos os produtos que circularam nas entradas no período e que estão com preços diferentes do preço de custo do produto
                string SQLEntradaTrans = " SELECT I.produto_id " + 
                " FROM  nf_entrada_itens I(NOLOCK) " +
                " INNER JOIN  produto_custo PC(NOLOCK) ON(I.produto_id = PC.produto_id) " +    
                " INNER JOIN  nf_entrada E(NOLOCK) ON(I.nf_entrada_id = E.nf_entrada_id) " +    
                " WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa + "  AND E.status_nf_entrada = 'F' AND "+  " E.data_entrada between '" + FormataDataSql(this.ctl_data_inicial.Text) + "' and '" + FormataDataSql(this.ctl_data_final.Text) + "'" +
                " AND i.preco_venda_sugerido<> PC.preco_venda " +
                " GROUP BY I.produto_id ";
                
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    // Each listed product is looked up again by BuscaDadosNfEntradaPeriodo.
                    foreach (var _rmProduto in new NfEntradaDAO(conn).ListaProdutoPrecoVendaDiferentePvSugurido(SQLEntradaTrans))
                    {
                             ProdutoCusto _rmNFEntradatrans = new ProdutoCusto();
                             _rmNFEntradatrans =  BuscaDadosNfEntradaPeriodo(_rmProduto.produto_id);

                             // Products with no data for the period are skipped.
                             if (_rmNFEntradatrans != null)
                             {
                                 // CalcularPrecoPrazo derives a ProdutoCusto from the price;
                                 // preco_venda and produto_id are then set explicitly so the
                                 // update carries the entry price and the right product whatever
                                 // the calculation filled in.
                                 ProdutoCusto AtualizaPreco = UteisForms.CalcularPrecoPrazo(_rmNFEntradatrans.preco_venda);

                                 AtualizaPreco.preco_venda =  _rmNFEntradatrans.preco_venda;
                                 AtualizaPreco.produto_id = _rmProduto.produto_id;
                                 AtualizaPrecoVenda(AtualizaPreco);                                 
                             }
                    }
                }

            }
            catch (Exception Ex)
            {

                throw Ex;
            }
        }

        /// <summary>
        /// For every active product, in id order, copies the cost data found through
        /// BuscaDadosNfEntrada into the product, one transaction per product.
        /// </summary>
        private void ReprocessaPrecoCusto()
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    //Todos os produtos
                    foreach (POJOS.Produto _rmProduto in new ProdutoDAO(conn).TodosRegistros(" WHERE P.inativo = 'N' ORDER BY P.produto_id "))
                    {
                        //Buscar primeiro na nota de entrada
                        ProdutoCusto _rmNfEntrada = new ProdutoCusto();
                        // The empty object created above is replaced by this lookup result.
                        _rmNfEntrada = BuscaDadosNfEntrada(_rmProduto.produto_id);

                        if (_rmNfEntrada != null)
                        {
                            // Each update commits on its own, so a failure on one product leaves
                            // all earlier products updated.
                            AtualizaCustoProduto(_rmNfEntrada);
                        }
                    }

                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// For every active product, in id order, sets the sale price from the data
        /// BuscaDadosNfSaida finds on sale notes.
        /// </summary>
        private void ReprocessaPrecoVenda()
        { 
             try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    //Todos os produtos
                    foreach (POJOS.Produto _rmProduto in new ProdutoDAO(conn).TodosRegistros(" WHERE P.inativo = 'N' ORDER BY P.produto_id "))
                    {
                        //Buscar na nota de Saída
                        ProdutoCusto _rmNfVenda = new ProdutoCusto();
                        _rmNfVenda = BuscaDadosNfSaida(_rmProduto.produto_id);

                        if (_rmNfVenda != null)
                        {
                            // Same steps as in ReprocessaPrecoVendaNfEntrada, with the price taken
                            // from the sale note.
                            ProdutoCusto AtualizaPreco = UteisForms.CalcularPrecoPrazo(_rmNfVenda.preco_venda);  
                            AtualizaPreco.preco_venda = _rmNfVenda.preco_venda;
                            AtualizaPreco.produto_id = _rmProduto.produto_id;
                            AtualizaPrecoVenda(AtualizaPreco);                           
                                    
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets each active product's supplier to the one BuscaFornecedorProduto returns, showing
        /// the product id and running count as progress.
        /// </summary>
        private void ReprocessaFornecedoreProduto()
        {
            try
            {
                int cont = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    
                    //Todos os produtos
                    foreach (POJOS.Produto _rmProduto in new ProdutoDAO(conn).TodosRegistros(" WHERE P.inativo = 'N' ORDER BY P.produto_id "))
                    {
                       
                        cont++;
                        //Buscar na nota de Entrada
                        int IdFornecedor;
                        // The returned id, including the initial 0, is passed to the update
                        // without any check.
                        IdFornecedor = BuscaFornecedorProduto(_rmProduto.produto_id);
                        AtualizaFornecedorProduto(_rmProduto.produto_id, IdFornecedor);
                        // The progress text is updated after the product's update has committed.
                        MensagemProcesando = "Reprocesando Produto " + _rmProduto.produto_id.ToString() + " - " + cont.ToString();                       
                    }
                }
            }
            catch (Exception Ex )
            {
                throw Ex;
            }
        }
        
        /// <summary>
        /// The local rmNfEntradaDAO hides the form field of the same name inside this method only.
        /// No transaction is opened, but the connection still goes into the shared conexaoSQL_TRAN
        /// and conn_TRAN fields.
        /// </summary>
        private int BuscaFornecedorProduto(int produto_id)
        {
            int IdFornecedor = 0;
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    NfEntradaDAO rmNfEntradaDAO = new NfEntradaDAO(conn_TRAN);
                    IdFornecedor = rmNfEntradaDAO.RetonraUltimoFornecedor(produto_id);  
                }
                
            }
            catch (Exception Ex)
            {

                throw Ex;
            }
            // Returns 0 only if RetonraUltimoFornecedor itself returned 0; exceptions are
            // rethrown.
            return IdFornecedor;
        }

        /// <summary>
        /// Writes one product's supplier in its own ReadCommitted transaction on a fresh
        /// connection.
        /// </summary>
        private void AtualizaFornecedorProduto(int idProduto, int idFornecedor)  
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    // Overwrites the shared tran field like the other helpers.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                
                    ProdutoDAO rmProdutoDAO = new ProdutoDAO(conn_TRAN);

                    rmProdutoDAO.AtualizarFornecedor(idProduto,idFornecedor, tran);
                    // Without this commit the update is rolled back when the connection is
                    // disposed.
                    tran.Commit();
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Writes one product's cost in its own ReadCommitted transaction; called once per product
        /// by ReprocessaPrecoCusto.
        /// </summary>
        private void AtualizaCustoProduto(POJOS.ProdutoCusto  model)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    // Overwrites the shared tran field like the other helpers.
                    tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                    ProdutoDAO rmProdutoDAO = new ProdutoDAO(conn_TRAN);

                    rmProdutoDAO.AtualizarCusto(model, tran);
                    // Commits before the using block disposes the connection; an exception from
                    // AtualizarCusto skips it and the change is rolled back.
                    tran.Commit();
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
