/*
 * Manages freight-document (CT-e) records: saving a header with its linked NF-e, cargo and
 * complement rows, loading and deleting them, and replacing the receivable invoices built from an
 * on-screen grid. Loading and single-record deletes each open their own connection, check a
 * permission first where one applies, write an audit row and show a message box. SalvaNota and
 * AlterarCabecalho open one connection, build the DAOs and a transaction in instance fields, and
 * then call the private helpers (SalvarCabecalho, gravaFatura, geraFatura and the SalvarRegistro*
 * methods), which read those fields. Those helpers must therefore run only after one of those two
 * methods has set conn, tran and the DAOs.
 */
using System;
using DB;
using POJOS;
using DAO;
using UTEIS;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections;


namespace BLL
{
    /// <summary>
    /// Holds per-save state in fields, so one instance should not run two saves at the same time: a
    /// second SalvaNota or AlterarCabecalho call replaces conn, tran and the DAOs that the first
    /// one's helpers read.
    /// </summary>
    public class NfSaidaConhecimentoFreteBll
    {

        /// <summary>
        /// SalvaNota and AlterarCabecalho set this and pass it to every write in the helpers, so
        /// the header, child rows and invoices commit together or not at all.
        /// </summary>
        SqlTransaction tran;
        SqlConnection conn;
        ConexaoSql conexaoSQL = new ConexaoSql();


        /// <summary>
        /// These DAOs are rebuilt on the shared connection at the start of each transactional save;
        /// before that the helpers would find them null.
        /// </summary>
        NfSaidaConhecimentoFreteDAO rmNfSaidaConhecimentoFreteDAO;
        NfSaidaConhecimentoFreteNfeDAO rmNfSaidaConhecimentoFreteNfeDAO;
        ContaPagarReceberDAO rmContaPagarReceberDAO;
        NfSaidaConhecimentoFreteCargaDAO rmNfSaidaConhecimentoFreteCargaDAO;
        NfSaidaConhecimentoFreteComplementoDAO rmNfSaidaConhecimentoFreteComplementoDAO;

        /// <summary>
        /// SalvarCabecalho stores the id of the header it just inserted here.
        /// </summary>
        private int IdNfSaidaConhecimentoFrete;

        /// <summary>
        /// Needs the "D" permission on the form; without it the user is told and false is returned
        /// before any connection opens. The delete, the audit row and the receivable cleanup run on
        /// one connection but without a transaction, so each step commits by itself.
        /// </summary>
        public bool ExcluirRegistro(NfSaidaConhecimentoFrete model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                //VERIFICA PERMISSÕES
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                var conexaoSQL = new ConexaoSql();
                using (SqlConnection conexao = conexaoSQL.Open())
                {

                    NfSaidaConhecimentoFreteDAO rmNfSaidaConhecimentoFreteDAO = new NfSaidaConhecimentoFreteDAO(conexao);
                    ContaPagarReceberDAO rmContaPagarReceberDAO = new ContaPagarReceberDAO(conexao);
                    // The returned flag comes from the DAO. The audit row (action code "2") and
                    // the removal of the linked receivables still run whatever that flag is, and
                    // the null transaction argument makes the receivable delete run on its own.
                    retorno = rmNfSaidaConhecimentoFreteDAO.ExcluirRegistro(model);
                    //Insere auditoria
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Conhecimento de Frete", "Excluir o registro : "
                          + model.nf_saida_conhecimento_frete_id.ToString() + "  Nº nota : " + model.nCT.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                    //exlui conta a receber
                    rmContaPagarReceberDAO.ExcluiContaReceberConhecimentoFrete(null, model.nf_saida_conhecimento_frete_id);

                    // This message is shown whenever the steps above raise no exception, including
                    // when the DAO returned false.
                    MessageBox.Show("Registro : " + model.nf_saida_conhecimento_frete_id.ToString() + " Nº nota : " + model.nCT.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Returns null for an empty string or a value that UteisForms does not accept as an
        /// integer. Otherwise it converts the text and asks the DAO's LocalizarChave; "42" becomes
        /// 42.
        /// </summary>
        public NfSaidaConhecimentoFrete LocalizarChave(string Id)
        {
            NfSaidaConhecimentoFrete retorno = null;

            // An empty id short-circuits before any connection is opened.
            if (Id == "")
            {
                return retorno;
            }

            try
            {
                //verifica se o conteudo do campo é conteudo numerico

                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conexao = conexaoSQL.Open())
                    {
                        // Convert.ToInt32 runs only after the integer check, so a value such as
                        // "abc" returns null and does not throw here.
                        retorno = new NfSaidaConhecimentoFreteDAO(conexao).LocalizarChave(Convert.ToInt32(Id));
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Follows the same empty and numeric checks as LocalizarChave but calls the DAO's
        /// LocalizarRegistro; both return null when the input is rejected.
        /// </summary>
        public NfSaidaConhecimentoFrete LocalizarRegistro(string Id)
        {
            NfSaidaConhecimentoFrete retorno = null;

            if (Id == "")
            {
                return retorno;
            }

            try
            {
                //verifica se o conteudo do campo é conteudo numerico

                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conexao = conexaoSQL.Open())
                    {
                        retorno = new NfSaidaConhecimentoFreteDAO(conexao).LocalizarRegistro(Convert.ToInt32(Id));
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Looks up one NF-e row linked to a freight document by its numeric id, returning null for
        /// empty or non-numeric input.
        /// </summary>
        public NfSaidaConhecimentoFreteNfe LocalizarRegistroNfe(string Id)
        {
            NfSaidaConhecimentoFreteNfe retorno = null;

            if (Id == "")
            {
                return retorno;
            }

            try
            {
                //verifica se o conteudo do campo é conteudo numerico

                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conexao = conexaoSQL.Open())
                    {
                        retorno = new NfSaidaConhecimentoFreteNfeDAO(conexao).LocalizarRegistro(Convert.ToInt32(Id));
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Looks up one cargo row by numeric id, with the same null result for empty or non-numeric
        /// input.
        /// </summary>
        public NfSaidaConhecimentoFreteCarga LocalizarRegistroCarga(string Id)
        {
            NfSaidaConhecimentoFreteCarga retorno = null;

            if (Id == "")
            {
                return retorno;
            }

            try
            {
                //verifica se o conteudo do campo é conteudo numerico

                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conexao = conexaoSQL.Open())
                    {
                        retorno = new NfSaidaConhecimentoFreteCargaDAO(conexao).LocalizarRegistro(Convert.ToInt32(Id));
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Looks up one complement row by numeric id, with the same null result for empty or
        /// non-numeric input.
        /// </summary>
        public NfSaidaConhecimentoFreteComplemento LocalizarRegistroComplemento(string Id)
        {
            NfSaidaConhecimentoFreteComplemento retorno = null;

            if (Id == "")
            {
                return retorno;
            }

            try
            {
                //verifica se o conteudo do campo é conteudo numerico

                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conexao = conexaoSQL.Open())
                    {
                        retorno = new NfSaidaConhecimentoFreteComplementoDAO(conexao).LocalizarRegistro(Convert.ToInt32(Id));
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// _acao "incluir" inserts the header and then all child parts. Any other value counts as
        /// an update, which rewrites invoices and then saves only the part picked by Situacao. Each
        /// _acao* flag tells the matching helper to insert or update. The whole save shares one
        /// transaction, committed only at the end of the using block.
        /// </summary>
        public bool SalvaNota(NfSaidaConhecimentoFrete model, NfSaidaConhecimentoFreteNfe modelNfe,
            NfSaidaConhecimentoFreteCarga modelCarga, string _acao, string _acaoNfe, string _acaoCarga, string NomeForm, string Situacao, 
            NfSaidaConhecimentoFreteComplemento modelComplemento, string _acaoComplemento, string Complemento, DataGridView gridFaturas)
            
        {

                bool salvo = true;

                try
                {
                    // Overwrites the instance fields that the helpers read, which is why the DAOs
                    // are rebuilt here on the new connection.
                    conexaoSQL = new ConexaoSql();

                using (conn = conexaoSQL.Open())
                    {

                        // All DAOs get the same connection so that the transaction begun just
                        // below covers every write the helpers make with tran.
                        rmNfSaidaConhecimentoFreteDAO = new NfSaidaConhecimentoFreteDAO(conn);
                        rmNfSaidaConhecimentoFreteNfeDAO = new NfSaidaConhecimentoFreteNfeDAO(conn);
                        rmNfSaidaConhecimentoFreteCargaDAO = new NfSaidaConhecimentoFreteCargaDAO(conn);
                        rmNfSaidaConhecimentoFreteComplementoDAO = new NfSaidaConhecimentoFreteComplementoDAO(conn);
                        rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);

                        //Realiza a transação
                        tran = conn.BeginTransaction();

                        //******************************************************
                        //VERIFICANDO SITUAÇÃO
                        //******************************************************

                        if (_acao == "incluir")
                        {

                        //SALVANDO TABELA PRINCIPAL
                        salvo = this.SalvarCabecalho(model, NomeForm);

                            // SalvarCabecalho returns false only when the counter says this is the
                            // first CT-e and no valid starting number is configured; in that case
                            // no child rows are written.
                            if (salvo)
                            {
                                //id do pai

                                modelNfe.nf_saida_conhecimento_frete_id = model.nf_saida_conhecimento_frete_id;

                                // With an empty grid gravaFatura is skipped, so the existing
                                // receivables are kept rather than cleared.
                                if (gridFaturas.RowCount > 0)
                                {
                                    gravaFatura(gridFaturas, model.nf_saida_conhecimento_frete_id);
                                }

                                // The SalvarRegistro* helpers only ever return true or throw, so
                                // these false branches are reached only through an exception path;
                                // exceptions go to the catch below.
                                if (!SalvarRegistroNfe(modelNfe, _acaoNfe))
                                {
                                    // An early return leaves the transaction uncommitted;
                                    // disposing the connection at the end of the using block then
                                    // rolls back the header and invoices already written.
                                    return false;
                                }

                                modelCarga.nf_saida_conhecimento_frete_id = model.nf_saida_conhecimento_frete_id;


                                if (!SalvarRegistroCarga(modelCarga, _acaoCarga))
                                {
                                    return false;
                                }

                                // The complement is written on insert only when the caller passes
                                // "S"; with any other value modelComplemento is not touched.
                                if (Complemento == "S")
                                {
                                    if (!SalvarRegistroComplemento(modelComplemento, _acaoComplemento))
                                    {
                                        return false;
                                    }
                        }
                            }
                            else
                            {
                                // A rejected header returns false with nothing committed.
                                return false;
                            }

                        }
                        else //alterar
                        {

                        // On update the invoice grid is handled first, for every Situacao value,
                        // so receivables are replaced even when no child part is saved.
                        if (gridFaturas.RowCount > 0)
                        {
                            gravaFatura(gridFaturas, model.nf_saida_conhecimento_frete_id);
                        }

                        // Situacao picks the one part to save: "N" for NF-e, "C" for cargo, "CP"
                        // for complement. Any other value saves no child part, but the invoices
                        // above are still committed.
                        if (Situacao == "N")
                            {

                                modelNfe.nf_saida_conhecimento_frete_id = model.nf_saida_conhecimento_frete_id;

                                if (!SalvarRegistroNfe(modelNfe, _acaoNfe))
                                {
                                    return false;
                                }
                            }

                            if (Situacao == "C")
                            {
                                modelCarga.nf_saida_conhecimento_frete_id = model.nf_saida_conhecimento_frete_id;

                                if (!SalvarRegistroCarga(modelCarga, _acaoCarga))
                                {
                                    return false;
                                }
                            }

                            if (Situacao == "CP")
                            {
                                modelComplemento.nf_saida_conhecimento_frete_id = model.nf_saida_conhecimento_frete_id;

                                if (!SalvarRegistroComplemento(modelComplemento, _acaoComplemento))
                                {
                                    return false;
                                }
                            }
                        }
                        //Comita a transacao
                        tran.Commit();

                    }

                }
                catch (Exception ex)
                {

                    // The error is passed to MsgErroException with a method label and then
                    // rethrown, so the caller still sees the failure and the transaction is not
                    // committed.
                    MsgErroException.GeraMsgException("Metodo : PrevendaBll.SalvaNota\n Erro :" + ex.Message);
                    throw ex;
                }

                // Stays true unless the insert path hit one of the early returns above.
                return salvo;

            }

        /// <summary>
        /// Replaces every receivable for this freight document with one new entry per grid row,
        /// inside the current transaction. Needs rmContaPagarReceberDAO and tran set by SalvaNota
        /// or AlterarCabecalho.
        /// </summary>
        private void gravaFatura(DataGridView gridFatura, int  idConhecimento)
        {
            try
            {

                // Deleting first means a resave never duplicates receivables; if a later row fails
                // to convert, the exception leaves the transaction uncommitted.
                rmContaPagarReceberDAO.ExcluiContaReceberConhecimentoFrete(tran, idConhecimento);

                // Counts rows from 1, so a grid with three rows gives parcel numbers 1, 2 and 3.
                int sequencia = 0;
                for (int i = 0; i <= gridFatura.Rows.Count - 1; i++)
                {

                    sequencia++;

                    // Cells are read by position, so the grid's column order must match these
                    // indexes; column 7 is skipped. A null cell makes ToString throw.
                    string tipoCP = gridFatura.Rows[i].Cells[0].Value.ToString();
                    int idPessoa = Convert.ToInt32(gridFatura.Rows[i].Cells[1].Value.ToString());
                    int plano_contas = Convert.ToInt32(gridFatura.Rows[i].Cells[2].Value.ToString());
                    int idCentroReceita = Convert.ToInt32(gridFatura.Rows[i].Cells[3].Value.ToString());
                    int idDepartamento = Convert.ToInt32(gridFatura.Rows[i].Cells[4].Value.ToString());
                    int idTipoDocumento = Convert.ToInt32(gridFatura.Rows[i].Cells[5].Value.ToString());
                    int idNfEntrada = Convert.ToInt32(gridFatura.Rows[i].Cells[6].Value.ToString());
                    // Convert.ToDateTime and Convert.ToDecimal on strings use the current culture,
                    // so grid text must match it (for example "1.234,56" under pt-BR).
                    DateTime dataLancamento = Convert.ToDateTime(gridFatura.Rows[i].Cells[8].Value.ToString());
                    DateTime dataEmissao = Convert.ToDateTime(gridFatura.Rows[i].Cells[9].Value.ToString());
                    DateTime dataVencimento = Convert.ToDateTime(gridFatura.Rows[i].Cells[10].Value.ToString());
                    string numeroDocumento = gridFatura.Rows[i].Cells[11].Value.ToString();
                    decimal valorNota = Convert.ToDecimal(gridFatura.Rows[i].Cells[12].Value.ToString());
                    Convert.ToDecimal(gridFatura.Rows[i].Cells[13].Value.ToString());
                    // Column 14 is passed twice, as both the document value and the value of the
                    // entry.
                    decimal valor = Convert.ToDecimal(gridFatura.Rows[i].Cells[14].Value.ToString());
                    int idContaBancaria = Convert.ToInt32(gridFatura.Rows[i].Cells[15].Value.ToString()); 
                    // Receivables created here never carry a cost centre.
                    int idCentroCusto = 0;

                    //insere registro
                    geraFatura(tipoCP, plano_contas, idCentroReceita, idDepartamento, idTipoDocumento, idNfEntrada, idConhecimento, dataLancamento, dataEmissao, dataVencimento,
                        numeroDocumento, valorNota, valor, valor, idContaBancaria, idCentroCusto, sequencia, idPessoa);

                }

            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Loads the invoices stored under this id with type code "CF" and copies them into an
        /// ArrayList for the screen; an id with no invoices returns an empty list.
        /// </summary>
        public ArrayList CarregaFatura(int IdConhecimentoFrete)
        {
            ArrayList listaFaturas = new ArrayList();

            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conexao = conexaoSQL.Open())
                {
                    // The ContaPagarReceberDAO results are taken as ContaPagarReceberFaturas in
                    // the foreach, so each item is cast to that type.
                    foreach (ContaPagarReceberFaturas item in new ContaPagarReceberDAO(conexao).Faturas(IdConhecimentoFrete, "CF"))
                    {
                        listaFaturas.Add(item);
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return listaFaturas;
        }

        /// <summary>
        /// Builds one receivable from a grid row and inserts it through the shared DAO and
        /// transaction. IdNfSaida carries the freight document id, not an outbound invoice id.
        /// </summary>
        private void geraFatura(string Tipo, int IdPlanoConta, int IdCentroReceita, int IdDepartamento, int IdTipoDocumento,
            int IdNfEntrada, int IdNfSaida, DateTime DataLancamento, DateTime DataEmissao, DateTime DataVencimento, string NumeroDocumento,
            decimal ValorNota, decimal ValorDocumento, decimal Valor, int IdContaBancaria, int IdCentroCusto, int NumeroParcela, int idPessoa)
        {
            //insere
            ContaPagarReceber model = new ContaPagarReceber();

            model.tipo = Tipo;
            model.pessoa_id = idPessoa;
            model.plano_conta_id = IdPlanoConta;
            model.centro_receita_id = IdCentroReceita;
            model.departamento_id = IdDepartamento;
            model.tipo_documento_id = IdTipoDocumento;
            model.nf_entrada_id = IdNfEntrada;
            // The link goes to conhecimento_frete_id; nf_saida_id is set to zero.
            model.nf_saida_id = 0;
            model.conhecimento_frete_id = IdNfSaida;
            model.data_lancamento = DataLancamento;
            model.data_emissao = DataEmissao;
            model.data_vencimento = DataVencimento;
            model.data_pagamento = null;
            model.data_devolucao = null;
            // The stored document number is the freight document id, not the NumeroDocumento
            // argument.
            model.numero_documento = IdNfSaida.ToString();
            model.valor_nota = ValorNota;
            model.valor_documento = ValorDocumento;
            model.valor = Valor;
            model.valor_desconto = 0;
            model.valor_juros = 0;
            model.valor_pago = 0;
            // Both updated-value fields start at the note value, with no discount, interest or
            // payment applied yet.
            model.valor_atualizado = ValorNota;
            model.valor_atual = ValorNota;
            model.conta_bancaria_id = IdContaBancaria;
            //*********************
            //desnormalizado dos Emitentes
            model.agencia = "";
            model.banco_id = 0;
            model.emitente_id = 0;
            //*********************
            ////desnormalizado dos Conta Bancaria
            ////*********************
            model.local_pagamento_id = 0;

            string Observacao = "Fatura gerada para a CTE ID: " + IdNfSaida.ToString();

            model.observacao = Observacao;
            model.conciliado = "N";
            model.cheque_devolvido = "N";
            model.alinea = "";
            model.receber_pagar = "R";
            model.forma_pagamento_id = 0;
            model.empresa_id = UteisEmpresa.IdEmpresa;


            model.conta_pagar_receber_filha_id = 0;
            model.conta_emitente = "";

            // Connection type 1 marks the entry as already synchronised ("S"); any other type
            // leaves it "N".
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                model.sincronizado = "S";
            }
            else
            {
                model.sincronizado = "N";
            }
            try
            {


                // The null second argument and the shared tran make this insert part of the
                // caller's transaction.
                rmContaPagarReceberDAO.InserirRegistro(model, null, tran);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw ex;

            }

        }

        /// <summary>
        /// Inserts for "incluir", updates for "alterar", and does nothing for any other value. It
        /// returns true in every case unless the DAO throws.
        /// </summary>
        private bool SalvarRegistroNfe(NfSaidaConhecimentoFreteNfe modelNfe, string _acaoNfe)
        {

            bool salvo = true;

            try
            {

                if (_acaoNfe == "incluir")
                {
                    rmNfSaidaConhecimentoFreteNfeDAO.InserirRegistro(modelNfe, tran);
                }
                else if (_acaoNfe == "alterar")
                {
                    rmNfSaidaConhecimentoFreteNfeDAO.AtualizarRegistro(modelNfe, tran);
                }

            }
            catch (Exception ex)
            {

                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarRegistroItem\n Erro :" + ex.Message);
                throw;
            }

            return salvo;
        }

        /// <summary>
        /// Same insert/update/no-op rule as SalvarRegistroNfe, applied to the cargo row with the
        /// shared transaction.
        /// </summary>
        private bool SalvarRegistroCarga(NfSaidaConhecimentoFreteCarga modelCarga, string _acaoCarga)
        {

            bool salvo = true;

            try
            {

                if (_acaoCarga == "incluir")
                {
                    rmNfSaidaConhecimentoFreteCargaDAO.InserirRegistro(modelCarga, tran);
                }
                else if (_acaoCarga == "alterar")
                {
                    rmNfSaidaConhecimentoFreteCargaDAO.AtualizarRegistro(modelCarga, tran);
                }

            }
            catch (Exception ex)
            {

                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarRegistroItem\n Erro :" + ex.Message);
                throw;
            }

            return salvo;

        }

        /// <summary>
        /// Same insert/update/no-op rule as SalvarRegistroNfe, applied to the complement row with
        /// the shared transaction.
        /// </summary>
        private bool SalvarRegistroComplemento(NfSaidaConhecimentoFreteComplemento modelComplemento, string _acaoComplemento)
        {
            bool salvo = true;

            try
            {

                if (_acaoComplemento == "incluir")
                {
                    rmNfSaidaConhecimentoFreteComplementoDAO.InserirRegistro(modelComplemento, tran);
                }
                else if (_acaoComplemento == "alterar")
                {
                    rmNfSaidaConhecimentoFreteComplementoDAO.AtualizarRegistro(modelComplemento, tran);
                }

            }
            catch (Exception ex)
            {

                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarRegistroItem\n Erro :" + ex.Message);
                throw;
            }

            return salvo;
        }

        /// <summary>
        /// Assigns the CT-e number and inserts the header inside the shared transaction, then
        /// writes an audit row (action code "1") and stores the new id.
        /// </summary>
        private bool SalvarCabecalho(NfSaidaConhecimentoFrete model, string NomeForm)
        {
            bool salvo = true;

            try
            {

                // retornaNct is asked for the number for this company, series and model inside the
                // transaction. A result of 1 is treated as the first document for that pair.
                int numeroCt = 0;

                

                //verifica a serie e modelo
                numeroCt = rmNfSaidaConhecimentoFreteDAO.retornaNct(UteisEmpresa.IdEmpresa, model.serie, model.modelo, tran);

                //get nuemro cte
                if (numeroCt == 1)
                {
                    // A missing or non-positive starting number stops the insert with a message;
                    // returning false makes SalvaNota leave the transaction uncommitted.
                    if (UteisEmpresa.numero_inicial_cte<=0)
                    {
                        MessageBox.Show("Favor configurar o número inicial da CTe", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // If the counter returns 1 and the configured start is 500, nCT becomes 500;
                    // if the counter returns 37, nCT stays 37.
                    numeroCt = UteisEmpresa.numero_inicial_cte;
                }

                model.nCT = numeroCt;
                // The audit text and the stored id read model.nf_saida_conhecimento_frete_id after
                // this insert.
                rmNfSaidaConhecimentoFreteDAO.InserirRegistro(model, tran);

                //Insere auditoria
                AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conhecimento de  Frete" , "Inseriu o registro : "
                   + model.nf_saida_conhecimento_frete_id.ToString() + " Nº Nota : " + model.nCT.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);

                // SalvaNota reads the id from the model directly to link the child rows.
                IdNfSaidaConhecimentoFrete = model.nf_saida_conhecimento_frete_id;

            }
            catch (Exception ex)
            {


                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarCabecalho\n Erro :" + ex.Message);
                salvo = false;
                throw ex;
            }

            return salvo;
        }

        /// <summary>
        /// Updates only the header and, when the grid has rows, replaces its receivables, both in
        /// one transaction. The audit row is written after Commit, so a failure there does not undo
        /// the saved data.
        /// </summary>
        public bool AlterarCabecalho(NfSaidaConhecimentoFrete model, string NomeForm, DataGridView gridFaturas)
        {
            bool salvo = true;

            try
            {
                conexaoSQL = new ConexaoSql();

                //salva somente o cabeçalho
                using (conn = conexaoSQL.Open())
                {

                    

                    rmNfSaidaConhecimentoFreteDAO = new NfSaidaConhecimentoFreteDAO(conn);
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);

                    //Realiza a transação
                    tran = conn.BeginTransaction();


                    // As in SalvaNota, an empty grid keeps the existing receivables.
                    if (gridFaturas.RowCount > 0)
                    {
                        gravaFatura(gridFaturas, model.nf_saida_conhecimento_frete_id);
                    }



                    // The invoices are rewritten before this update; both wait on the same Commit.
                    rmNfSaidaConhecimentoFreteDAO.AtualizarRegistro(model, tran);

                    //Comita a transacao
                    tran.Commit();

                    //Insere auditoria
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conhecimento de  Frete", "Inseriu o registro : "
                   + model.nf_saida_conhecimento_frete_id.ToString() + " Nº Nota : " + model.nCT.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);



                }

            }
            catch (Exception ex)
            {


                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarCabecalho\n Erro :" + ex.Message);
                salvo = false;
                throw ex;
            }

            return salvo;
        }

        //Metodo para Inserir
        public bool SalvarRegistro(NfSaidaConhecimentoFrete model, string _acao, Form Form, string NomeForm)
        {
            // Validation runs before any connection or permission check; a null form or an empty
            // required field returns false with no message from this method.
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            bool Salvo = false;
            try
            {

                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conexao = conexaoSQL.Open())
                {
                    // This connection has no transaction: the update and insert below commit on
                    // their own, and the update gets whatever value the tran field holds at the
                    // time.
                    NfSaidaConhecimentoFreteDAO rmNfSaidaConhecimentoFreteDAO = new NfSaidaConhecimentoFreteDAO(conexao);
                    //Verifica se é inserção ou alteração
                    if (_acao == "alterar")
                    {
                        //VERIFICAR PERMISSÃO
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        // Requires the "A" permission, then updates, audits with action code "1"
                        // and confirms to the user.
                        rmNfSaidaConhecimentoFreteDAO.AtualizarRegistro(model, tran);
                        //Insere auditoria
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Conhecimento de Frete", "Alterou o registro : "
                         + model.nf_saida_conhecimento_frete_id.ToString() + " Nº Nota : " + model.nCT.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.nf_saida_conhecimento_frete_id.ToString() + "  Nº Nota : " +
                            model.nCT.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Salvo = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        // Insert requires the "I" permission and numbers the CT-e with the same
                        // rule as SalvarCabecalho, but reads the counter without a transaction.
                        int numeroCt = 0;
                        //verifica a serie e modelo
                        numeroCt = rmNfSaidaConhecimentoFreteDAO.retornaNct(UteisEmpresa.IdEmpresa, model.serie, model.modelo);

                        //get nuemro cte
                        if (numeroCt == 1)
                        {
                            if (UteisEmpresa.numero_inicial_cte <= 0)
                            {
                                MessageBox.Show("Favor configurar o número inicial da CTe", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            numeroCt = UteisEmpresa.numero_inicial_cte;
                        }

                        model.nCT = numeroCt;
                        // The null transaction makes this a standalone insert; the audit row uses
                        // action code "0".
                        rmNfSaidaConhecimentoFreteDAO.InserirRegistro(model, null);
                        //Insere auditoria
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Conhecimento de Frete", "Inseriu o registro : "
                           + model.nf_saida_conhecimento_frete_id.ToString() + " Nº de Nota : " + model.nCT.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.nf_saida_conhecimento_frete_id.ToString() + " Nº de Nota : " + model.nCT.ToString() 
                            + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Salvo = true;
                    }
                    conexaoSQL.Close();
                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : UnidadeMedidaBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return Salvo;
        }

        //Metodo para validar os campos da tela
        public bool ValidaSalvar(NfSaidaConhecimentoFrete model, Form NomeForm)
        {
            // A null form counts as invalid; otherwise UteisForms.campoObrigatorio decides from
            // the form's required fields.
            if (NomeForm == null)
            {
                return false;
            }
            //Verifica se os campos obrigatorios estão preenchidos
            if (!UteisForms.campoObrigatorio(NomeForm))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes one linked NF-e row after checking the "D" permission. It audits with the NF-e
        /// key and confirms to the user; no transaction is used.
        /// </summary>
        public bool ExcluirRegistroNotas(NfSaidaConhecimentoFreteNfe model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                //VERIFICA PERMISSÕES
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                var conexaoSQL = new ConexaoSql();
                using (SqlConnection conexao = conexaoSQL.Open())
                {

                    NfSaidaConhecimentoFreteNfeDAO rmNfSaidaConhecimentoFreteNfeDAO = new NfSaidaConhecimentoFreteNfeDAO(conexao);

                    // The audit and the message run even if the DAO returns false, as long as it
                    // does not throw.
                    retorno = rmNfSaidaConhecimentoFreteNfeDAO.ExcluirRegistro(model);
                    //Insere auditoria
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conhecimento Frete - Notas", "Excluir o registro : "
                          + model.nf_saida_conhecimento_frete_nfe_id.ToString() + " com chave : " + model.chavenfe, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.nf_saida_conhecimento_frete_nfe_id.ToString() + "  com chave : "
                        + model.chavenfe + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes one cargo row with the same permission, audit and message steps as
        /// ExcluirRegistroNotas; the unit code goes into the audit text.
        /// </summary>
        public bool ExcluirRegistroCarga(NfSaidaConhecimentoFreteCarga model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                //VERIFICA PERMISSÕES
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                var conexaoSQL = new ConexaoSql();
                using (SqlConnection conexao = conexaoSQL.Open())
                {

                    // The DAO is built on this method's own connection, not the shared field, so
                    // this delete never joins a save transaction.
                    NfSaidaConhecimentoFreteCargaDAO rmNfSaidaConhecimentoFreteCargaDAO = new NfSaidaConhecimentoFreteCargaDAO(conexao);

                    retorno = rmNfSaidaConhecimentoFreteCargaDAO.ExcluirRegistro(model);
                    //Insere auditoria
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conhecimento Frete - Carga", "Excluir o registro : "
                          + model.nf_saida_conhecimento_frete_carga_id.ToString() + " Unidade : " + model.cUnid, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.nf_saida_conhecimento_frete_carga_id.ToString() + "  Unidade : "
                        + model.cUnid + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes one complement row with the same permission, audit and message steps; the audit
        /// text records the row's xNome.
        /// </summary>
        public bool ExcluirRegistroComplemento(NfSaidaConhecimentoFreteComplemento model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                //VERIFICA PERMISSÕES
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                var conexaoSQL = new ConexaoSql();
                using (SqlConnection conexao = conexaoSQL.Open())
                {

                    NfSaidaConhecimentoFreteComplementoDAO rmNfSaidaConhecimentoFreteComplementoDAO = new NfSaidaConhecimentoFreteComplementoDAO(conexao);

                    // Runs on its own connection with no transaction; the flag returned here is
                    // what the caller gets back.
                    retorno = rmNfSaidaConhecimentoFreteComplementoDAO.ExcluirRegistro(model);
                    //Insere auditoria
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conhecimento Frete - Complemento", "Excluir o registro : "
                          + model.nf_saida_conhecimento_frete_complemento_id.ToString() + " Descrição : " + model.xNome, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.nf_saida_conhecimento_frete_complemento_id.ToString() + "  Descrição : "
                        + model.xNome + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return retorno;
        }

    }
}
