/*
 * Runs the lookup fields and menu actions of a sales-invoice detail form. Natureza, document
 * model, customer and seller codes are either typed or picked in a modal search, then looked up in
 * the database and shown in labels. Each search dialog returns its choice through
 * ConfiguracaoSistema.CodigoSelecionado. Writing that value into a text box raises TextChanged,
 * which runs the matching lookup, and the Leave handlers then reject any code whose label stayed
 * empty. The TXT import uses one connection and transaction to save the header and the item lines
 * read from a file, and logs each unknown EAN. Form fields such as al_colunasPesquisa, tErro,
 * Tipo, MensagemErroProdutos and the PIS/COFINS fields carry state between these methods.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FORMSPADRAO;
using DAO;
using DB;
using UTEIS;
using POJOS;
using System.Data.SqlClient;
using System.Collections;
using BLL;
using MaskedNumber;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using MercaFacilv2._2;
using ACBrLib.Core.CTe;
using ACBrLib.Core.MDFe;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ESTOQUE
{
    public partial class FrmNfSaidaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Opens the natureza search dialog and copies the chosen code back into
        /// ctl_natureza_operacao_id, so the usual TextChanged lookup fills lblNatureza.
        /// </summary>
        private void CarregaNatureza()
        {
            // Maps each search caption to the SQL column it filters on, so the dialog can build
            // its WHERE clause from the field the user picks.
            Hashtable campos = new Hashtable();
            campos.Add("Código", "natureza_operacao_id");
            campos.Add("Nome", "nome_natureza");

            // Column layouts are appended to the shared al_colunasPesquisa list: the code column
            // is 100 wide and marked "X" for alignment, and the name column is 450 wide.
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Natureza de Operação";
            formataColunaDataGridPesquisa.TamanhoColuna = "450";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
           
            string SQL_BASE = "SELECT natureza_operacao_id , nome_natureza   FROM natureza_operacao (NOLOCK) ";

            FORMSPADRAO.FrmPesquisaPadrao ctl_frmPesquisaPadrao =
               new FORMSPADRAO.FrmPesquisaPadrao("FrmNfSaidaDetalhe", "detalhe", campos,
               ctl_natureza_operacao_id.Text, "Natureza Operacao", "natureza", this.al_colunasPesquisa, SQL_BASE,
               "Natureza de Operação", "nome_natureza", 0, "R", "", true);

            // ShowDialog blocks until the search closes, so CodigoSelecionado below already holds
            // the pick, or whatever that dialog leaves there on cancel.
            ctl_frmPesquisaPadrao.ShowDialog();

            // Assigning a different text raises TextChanged, which calls BuscaNatureza; the same
            // value raises no event and keeps the current label.
            ctl_natureza_operacao_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_natureza_operacao_id.Focus();
        }

        /// <summary>
        /// The KeyPress filter keeps the code numeric so that the Convert.ToInt32 in TextChanged
        /// gets digits; character 8 is backspace.
        /// </summary>
        private void ctl_natureza_operacao_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8) // numero e backspace
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// A non-empty code whose lookup left lblNatureza blank is treated as not found: the field
        /// is cleared and refocused, and the payment combo is not reloaded.
        /// </summary>
        private void ctl_natureza_operacao_id_Leave(object sender, EventArgs e)
        {
            if (lblNatureza.Text == "" && ctl_natureza_operacao_id.Text != "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_natureza_operacao_id.Clear();
                ctl_natureza_operacao_id.Focus();
                return;
            }
            // The payment-method combo is reloaded only after a valid or empty natureza, because
            // the not-found branch returns first.
            carregacomboFormaPagamento();
        }

        /// <summary>
        /// Every keystroke runs a database lookup; an empty box only clears the label and skips the
        /// lookup.
        /// </summary>
        private void ctl_natureza_operacao_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_natureza_operacao_id.Text != "")
            {
                BuscaNatureza(Convert.ToInt32(ctl_natureza_operacao_id.Text));
            }
            else
                lblNatureza.Text = "";
        }

        /// <summary>
        /// Loads one natureza by id and copies its name, Tipo and document-substitution flag into
        /// the form. A missing record blanks both labels but leaves Tipo unchanged.
        /// </summary>
        private void BuscaNatureza(int IdNatureza)
        {
            try
            {
                ConexaoSql conSQL = new ConexaoSql();
                using (SqlConnection conn = conSQL.Open())
                {
                    NaturezaOperacaoDAO cadastroDAO = new NaturezaOperacaoDAO(conn);
                    NaturezaOperacao NaturezaOperacao = null;
                    NaturezaOperacao = cadastroDAO.LocalizarRegistro(IdNatureza, null);
                    if (NaturezaOperacao != null)
                    {
                        lblNatureza.Text = NaturezaOperacao.nome_natureza;
                        Tipo = NaturezaOperacao.tipo;
                        lblsubstituicaocupom.Text = NaturezaOperacao.substituicao_documento_fiscal;
                        // The finality combo is preset only while ctl_nf_saida_id is empty, so
                        // opening an existing note never overwrites its saved finality.
                        if (ctl_nf_saida_id.Text == "")
                        {
                            if (IdNatureza == 16)//natureza simples remessa
                            {
                                ctl_finNFe.SelectedIndex = 4;//Ajuste
                            }

                            if (IdNatureza == 13)//natureza de devolução 
                            {
                                ctl_finNFe.SelectedIndex = 1;//Complementar
                            }
                        }
                    }
                    else
                    {
                        lblNatureza.Text = "";
                        lblsubstituicaocupom.Text = "";
                    }                        
                    conSQL.Close();
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "BuscaNatureza", ex.Message);
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Model "1B" is never looked up, whatever its case, so its label stays empty and
        /// ctl_modelo_Leave then rejects it as not found. The search SQL below also leaves it out.
        /// </summary>
        private void ctl_modelo_TextChanged(object sender, EventArgs e)
        {
            if (ctl_modelo.Text != "" && ctl_modelo.Text.ToUpper() != "1B")
            {
                BuscaModelo(ctl_modelo.Text);
            }
            else
                lblModelo.Text = "";
        }

        /// <summary>
        /// Finds the fiscal document type by model code and shows its name in lblModelo, or blanks
        /// the label when no row matches or the lookup fails.
        /// </summary>
        private void BuscaModelo(string Modelo)
        {
            try
            {
                ConexaoSql conSQL = new ConexaoSql();
                using (SqlConnection conn = conSQL.Open())
                {
                    TipoDocumentoFiscalDAO cadastroDAO = new TipoDocumentoFiscalDAO(conn);
                    TipoDocumentoFiscal tipoDocumentoFiscal = null;
                    tipoDocumentoFiscal = cadastroDAO.LocalizarRegistroModelo(Modelo);
                    if (tipoDocumentoFiscal != null)
                    {
                        lblModelo.Text = tipoDocumentoFiscal.nome_tipo_documento_fiscal;
                    }
                    else
                        lblModelo.Text = "";
                    conSQL.Close();
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "BuscaModelo", ex.Message);
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// F2 in the model field opens the model search.
        /// </summary>
        private void ctl_modelo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaModelo();
            }
        }

        /// <summary>
        /// Builds the model search with a code column and a description column, and writes the
        /// picked code back into ctl_modelo, which triggers BuscaModelo through TextChanged.
        /// </summary>
        private void CarregaModelo()
        {
            Hashtable campos = new Hashtable();
            campos.Add("Código", "cod_tipo_documento_fiscal");
            campos.Add("Descrição", "nome_tipo_documento_fiscal");

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "450";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            string SQL_BASE = "SELECT cod_tipo_documento_fiscal, nome_tipo_documento_fiscal FROM tipo_documento_fiscal (NOLOCK) WHERE cod_tipo_documento_fiscal not in ('1B')";

            FORMSPADRAO.FrmPesquisaPadrao ctl_frmPesquisaPadrao =
               new FORMSPADRAO.FrmPesquisaPadrao("FrmNfSaidaDetalhe", "detalhe", campos,
               ctl_modelo.Text, "Modelo", "modelo", this.al_colunasPesquisa, SQL_BASE,
               "Modelo", "cod_tipo_documento_fiscal", 0, "R", "", true);

            ctl_frmPesquisaPadrao.ShowDialog();

            ctl_modelo.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_modelo.Focus();
        }

        /// <summary>
        /// Three outcomes: an unknown code is cleared; model "55" locks the number and series and
        /// fills the series from UteisEmpresa.Serie; any other model unlocks both fields.
        /// verificaNfSaida runs after every branch, including the cleared one.
        /// </summary>
        private void ctl_modelo_Leave(object sender, EventArgs e)
        {
            if (lblModelo.Text == "" && ctl_modelo.Text != "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_modelo.Clear();
                ctl_modelo.Focus();
            }
            else if (ctl_modelo.Text == "55")
            {
                ctl_numero_nota.Enabled = false;
                ctl_serie.Enabled = false;
                ctl_serie.Text = UteisEmpresa.Serie;
            }
            else
            {
                ctl_numero_nota.Enabled = true;
                ctl_serie.Enabled = true;
            }

            verificaNfSaida();
        }

        /// <summary>
        /// Accepts digits, comma and backspace in the seller code.
        /// </summary>
        private void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8 ) // numero , e backspace
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// A customer code that left txtPessoa empty counts as not found and is cleared.
        /// verificaNfSaida still runs afterwards.
        /// </summary>
        private void ctl_pessoa_id_Leave(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "" && txtPessoa.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_pessoa_id.Clear();
                ctl_pessoa_id.Focus();
            }

            verificaNfSaida();
        }

        /// <summary>
        /// Same not-found rule as the customer field, checked against txtVendedor, but with no
        /// follow-up call.
        /// </summary>
        private void ctl_vendedor_id_Leave(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "" && txtVendedor.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_vendedor_id.Clear();
                ctl_vendedor_id.Focus();
            }
        }

        /// <summary>
        /// The lookup passes "tipo_vendedor" as the person-type filter. An emptied field makes no
        /// call, so txtVendedor keeps its last text.
        /// </summary>
        private void ctl_vendedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "")
            {
                BuscaPessoa(ctl_vendedor_id.Text, "tipo_vendedor");
            }

        }

        /// <summary>
        /// F2 always opens the seller search. Enter opens it only while txtPessoa is empty, which
        /// is the customer name box, not the seller one. The two keys cannot both match, so at most
        /// one search opens.
        /// </summary>
        private void txtVendedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVendedor();
            }
            if (e.KeyCode == Keys.Return && txtPessoa.Text == "")
            {
                carregaPesquisaVendedor();
            }
        }

        /// <summary>
        /// Seller search over pessoa joined to pessoa_documento, limited to rows with tipo_vendedor
        /// = 'S'. The picked id goes back into ctl_vendedor_id and runs its TextChanged lookup.
        /// </summary>
        private void carregaPesquisaVendedor()
        {
            Hashtable campos = new Hashtable();
            campos.Add("Código", "P.pessoa_id");
            campos.Add("Nome", "P.nome_pessoa");
            campos.Add("Razão Social", "P.razao_social");
            // The CPF|CNPJ caption maps to the joined document table through the PD alias, while
            // the other captions use P.
            campos.Add("CPF|CNPJ", "PD.cpfcnpj");

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
           
            string SQL_BASE = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj FROM pessoa P (NOLOCK)   INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) WHERE tipo_vendedor = 'S'  ";

            FORMSPADRAO.FrmPesquisaPadrao ctl_frmPesquisaPadrao =
               new FORMSPADRAO.FrmPesquisaPadrao("FrmNfSaidaDetalhe", "detalhe", campos,
               ctl_vendedor_id.Text, "Código", "pessoa", this.al_colunasPesquisa, SQL_BASE,
               "Nome", "P.nome_pessoa", 0, "R", "", true);

            ctl_frmPesquisaPadrao.ShowDialog();

            ctl_vendedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_vendedor_id.Focus();
        }

        /// <summary>
        /// Leaving the typed-discount field moves focus straight to the insert-item button.
        /// </summary>
        private void ctl_valor_desconto_digitado_Leave(object sender, EventArgs e)
        {
            btnInserirItem.Focus();
        }

        private void txtModDocRef_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets the header be edited in a separate dialog, seeded with the current header values,
        /// and only when validaEdicaoNotaEletronica allows it.
        /// </summary>
        private void atualizarCabeçalhoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!validaEdicaoNotaEletronica()) return;
             
            FORMSPADRAO.FrmAlteraCabecalhoNotaFiscal frmAlteraCabecalho =
                   new FORMSPADRAO.FrmAlteraCabecalhoNotaFiscal("S"
                       , ctl_nf_saida_id.Text           // ctl_nf_saida_id
                       , ctl_natureza_operacao_id.Text
                       , ctl_modelo.Text
                       , ctl_data_emissao.Text
                       , ctl_data_saida.Text
                       , ctl_pessoa_id.Text
                       , ctl_serie.Text                   // ctl_serie
                       , ctl_subserie.Text
                       , ctl_numero_nota.Text                  // ctl_numero_nota
                       , ctl_finNFe.SelectedIndex
                       , ctl_indFinal.SelectedIndex
                       , ctl_tipo_frete.SelectedIndex
                       , ctl_vendedor_id.Text
                   );
            frmAlteraCabecalho.ShowDialog();

            // Clearing the id and writing it back forces a TextChanged on ctl_nf_saida_id, because
            // assigning the same text alone raises no event.
            string idManutenido;
            idManutenido = ctl_nf_saida_id.Text;
            ctl_nf_saida_id.Clear();
            ctl_nf_saida_id.Text = idManutenido;
        }

        

        /// <summary>
        /// The first two characters of the referenced-document model decide which reference group
        /// box shows. "55"/"59", "01"/"04" and "2D" each show one box and hide and send back the
        /// other two; any other prefix leaves the boxes as they were.
        /// </summary>
        private void txtModDocRef_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtModDocRef.Text != "")
            {
                string docModelo = txtModDocRef.Text.Substring(0, 2);

                if (docModelo == "55" || docModelo == "59")
                {
                    gbModelo55.Visible = true;
                    gbModelo01.Visible = false;
                    gbCFDocRef.Visible = false;
                    gbModelo01.SendToBack();
                    gbCFDocRef.SendToBack();
                }

                if (docModelo == "01" || docModelo == "04")
                {
                    gbModelo01.Visible = true;
                    gbModelo55.Visible = false;
                    gbCFDocRef.Visible = false;
                    gbModelo55.SendToBack();
                    gbCFDocRef.SendToBack();
                }

                if (docModelo == "2D")
                {
                    gbCFDocRef.Visible = true;
                    gbModelo01.Visible = false;
                    gbModelo55.Visible = false;
                    gbModelo55.SendToBack();
                    gbModelo01.SendToBack();
                }

            }
        }

        /// <summary>
        /// Reopens a closed note. The note must first pass validaEdicaoNotaEletronica, and a
        /// "Fechada" note also needs the excluir_nota_saida_fechada permission for the logged-in
        /// user. Notes in any other state are left alone.
        /// </summary>
        private void editarNotaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!validaEdicaoNotaEletronica()) return;

            if (lblSituacaoNota.Text == "Fechada")
            {
                if (!UteisForms.Permissoes("D", "excluir_nota_saida_fechada", ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
               
                    AtualizaStatus("A");//A = Abrir nota 
                
            }
        }

        /// <summary>
        /// Imports items from a TXT file into a new note after the user confirms.
        /// </summary>
        private void importarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma a Importação da NFe (TXT)? ", "Lorbemex Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                // The error counter and the log file are reset, so the count and the log opened at
                // the end cover only this run.
                tErro = 0;
                if(File.Exists(LogErroImportacaoNotaBalanco))
                {
                    File.Delete(LogErroImportacaoNotaBalanco);
                }                 
               
                try
                {
                    // One connection carries the header DAO, the item DAO and the audit DAO, and
                    // the transaction begun on it is committed or rolled back here. The using
                    // block disposes the connection on every exit path, including the early
                    // returns and exceptions.
                    conexaoSQL_TRAN = new ConexaoSql();
                    conn_TRAN = conexaoSQL_TRAN.Open();
                    using (conn_TRAN)
                    {
                        rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                        rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                        rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                        // Order matters: the header is validated and saved first, then the items,
                        // then the header totals are updated, and only then is the transaction
                        // committed.
                        if (ValidacoesNota())
                        {
                            if (SalvarRegistro())
                            {
                                if (SalvarRegistroItem(null))
                                {
                                    // Product problems collected in MensagemErroProdutos are shown
                                    // and the whole import is rolled back, header included.
                                    if (MensagemErroProdutos != "") {                                    
                                        MessageBox.Show(MensagemErroProdutos, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        tran.Rollback();
                                        return;
                                    }
                                }

                            }
                            else
                            {
                                tran.Rollback();
                                return;
                            }

                            // Blanking and then setting the id raises TextChanged even when the id
                            // is unchanged. This step runs once before AtualizaCabecalho inside
                            // the transaction and once again after the commit.
                            ctl_nf_saida_id.Text = "";
                            ctl_nf_saida_id.Text = IdNota.ToString();
                            //atualiza cabecalho
                            AtualizaCabecalho();

                            tran.Commit();

                            MessageBox.Show("Nota importada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            ctl_nf_saida_id.Text = "";
                            ctl_nf_saida_id.Text = IdNota.ToString();

                            // Unknown EANs do not block the commit. They are only counted in tErro
                            // and then shown by opening the log file.
                            if (tErro > 0)
                            {
                                MessageBox.Show("Total de erros na importação "+tErro.ToString(), "A T E N Ç Ã O ");
                                UteisForms.AbreArquivoLog(LogErroImportacaoNotaBalanco);
                            }

                        }

                    }
                }
                catch (SqlException ex)
                {
                    MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
        }
        
        /// <summary>
        /// Creates note items either from a user-chosen file (listaCOLETA null) or from a list of
        /// BalancoProduto entries. Each resolved product goes to GeraItens with a running item
        /// number.
        /// </summary>
        private bool SalvarRegistroItem(ArrayList listaCOLETA)
        {
            bool retorno = false;
            if (listaCOLETA == null)
            {

                string narq;
                // Cancelling the file dialog returns false without reading anything.
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    narq = openFileDialog1.FileName;
                }
                else
                    return false;

                if (File.Exists(narq))
                {
                    try
                    {
                        using (StreamReader arquivo = new StreamReader(narq, System.Text.Encoding.Default))
                        {
                            string line;
                            string EAN = "";
                            decimal qtdeAJUSTE = 0;

                            decimal valor = 0;
                            decimal icms = 0;
                            decimal ipi = 0;

                            int idProduto = 0;
                            int NItem = 0;

                            while ((line = arquivo.ReadLine()) != null)
                            {
                                // Each line is EAN;quantity;value;ICMS;IPI. For example,
                                // "123;2;10;18;0" gives EAN "123", quantity 2, value 10, ICMS 18
                                // and IPI 0. A line with fewer than five fields, or a non-numeric
                                // amount, throws and stops the loop.
                                string[] valores = line.Split(';');
                                EAN = valores[0].ToString();
                                qtdeAJUSTE = Convert.ToDecimal(valores[1].ToString());
                                valor = Convert.ToDecimal(valores[2].ToString());
                                icms = Convert.ToDecimal(valores[3].ToString());
                                ipi = Convert.ToDecimal(valores[4].ToString());
                                
                                idProduto = RetornaIdProduto(EAN);
                                NItem = NItem + 1;

                                if (idProduto > 0)
                                {
                                    GeraItens(idProduto, qtdeAJUSTE, valor,icms, ipi,NItem);
                                }
                                else
                                {
                                    tErro = tErro + 1;
                                    UteisForms.ArquivoLog(LogErroImportacaoNotaBalanco, "EAN : " + EAN + " - Produto não encontrado !");
                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        retorno = false;
                        // The exception is rethrown, so importarToolStripMenuItem_Click shows its
                        // message.
                        throw ex;
                    }
                }
            }
            else
            { 
                try
                {
                    string EAN = "";
                    decimal qtdeAJUSTE = 0;
                    int idProduto = 0;
                    int NItem = 0;

                    // In list mode, value, ICMS and IPI are always passed as zero, and the product
                    // id is taken directly from each entry with no EAN lookup.
                    foreach (BalancoProduto bp in listaCOLETA)
                    {                       
                        qtdeAJUSTE = bp.quantidade;
                        decimal valor =0;
                        decimal icms =0;
                        decimal ipi = 0;
                        
                        idProduto = bp.produto_id;
                        
                        NItem = NItem + 1;

                        if (idProduto > 0)
                        {
                            GeraItens(idProduto, qtdeAJUSTE, valor, icms, ipi, NItem);
                        }
                        else
                        {
                            // Here EAN is never assigned, so the log line for a product id of zero
                            // or less shows an empty EAN.
                            tErro = tErro + 1;
                            UteisForms.ArquivoLog(LogErroImportacaoNotaBalanco, "EAN : " + EAN + " - Produto não encontrado !");
                        }
                        
                    }
                }
                catch (Exception) { throw; }
            }
            return retorno;
        }

        /// <summary>
        /// Turns a numeric EAN into a 14-digit zero-padded code, for example "123" into
        /// "00000000000123", and looks it up as ean_principal for the current company.
        /// </summary>
        private int RetornaIdProduto(string EAN)
        {
            int retorno = 0;
            try
            {
                string CodEAN = Convert.ToDouble(EAN).ToString("00000000000000");
                Produto produto = null;
                produto = produtoBll.LocalizarRegistro(CodEAN, "ean_principal", UteisEmpresa.IdEmpresa, false);
                if (produto != null)
                {
                    retorno = produto.produto_id;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
          
            }
            return retorno;
        }

        /// <summary>
        /// Copies the output CST and the PIS and COFINS rates of a PIS/COFINS type into form
        /// fields. If the type is not found, the previous values stay in place.
        /// </summary>
        private void CarredaDadosTipoPisCofins(int IdTipoPisCofins)
        {
            try
            {
                 POJOS.TipoPisCofins tipopiscofins = new POJOS.TipoPisCofins();
                tipopiscofins = produtoBll.LocalizarRegistroTipoPisCofins(IdTipoPisCofins.ToString());
                if (tipopiscofins != null)
                {
                    cst_saida_pis_cofins = tipopiscofins.cod_cst_saida; 
                    AliquotaPis = tipopiscofins.aliq_pis;
                    AliquotaCofins = tipopiscofins.aliq_cofins;
                }
               
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }

        }

        /// <summary>
        /// Adds a line to MensagemErroProdutos for a product whose NCM is an empty string; a null
        /// NCM is not flagged. Messages pile up across calls, for example ids 5 and 9 give two " O
        /// produto: n sem NCM!" lines.
        /// </summary>
        private void ValidaProdutos(int IdProduto)
        {
            try
            {
                ConexaoSql conSQL = new ConexaoSql();
                using (SqlConnection conn = conSQL.Open())
                {
                    ProdutoDAO cadastroDAO = new ProdutoDAO(conn);
                    POJOS.Produto produto = new POJOS.Produto();
                    produto = cadastroDAO.LocalizarRegistro(IdProduto.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa,false);
                    if (produto != null)
                    {
                        if (produto.ncm == "")
                        {
                            if (MensagemErroProdutos == "")
                            {
                                MensagemErroProdutos = " O produto: "+ produto.produto_id.ToString()+" sem NCM!  \n";
                            }
                            else
                            {
                                MensagemErroProdutos = MensagemErroProdutos + " O produto: " + produto.produto_id.ToString() + " sem NCM!  \n";
                            }
                        }
                       
                    }
                    
                    conSQL.Close();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erro :  " + exc.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
