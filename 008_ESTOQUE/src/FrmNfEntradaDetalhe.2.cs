/*
 * Handles the header of an incoming invoice on a detail form: it fills the payment combos, finds
 * the supplier by typed code or through a search dialog, checks the header before any item is
 * added, and keeps a difference figure that shows whether the totals add up. buscaFornecedor
 * stores the supplier's UF code, CPF/CNPJ, IE and Contribuinte in form fields. ValidacoesNota,
 * insereItem and the manifestation record read those fields later, so the supplier lookup must run
 * before items are inserted. For model 55 notes, btnInserirItem checks the manifestation table
 * first. With the user's consent and permission, it writes an audit entry and a manifestation row
 * before it opens the item dialog. Each database step opens its own ConexaoSql connection and
 * closes it inside its using block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FORMSPADRAO;
using DB;
using DAO;
using POJOS;
using UTEIS;
using System.Data.SqlClient;

namespace ESTOQUE
{
    public partial class FrmNfEntradaDetalhe : FrmCadPadraoDetalhes
    {
        #region Carregar Formas e Condições de pagamento

        /// <summary>
        /// Fills the payment-form combo with only the forms whose tipo is 'S', using
        /// forma_pagamento_id as the value and the name as the display text.
        /// </summary>
        private void carregaFormaPagamento()
        {

            var rm_conec = new ConexaoSql();
            using (SqlConnection conn = rm_conec.Open())
            {
                var rn_forma = new NfEntradaItensDAO(conn);

                // DropDownList keeps the user from typing a value that is not in the bound list.
                txtFormaPagamento.DropDownStyle = ComboBoxStyle.DropDownList;
                txtFormaPagamento.DataSource = rn_forma.getDataTable(" SELECT forma_pagamento_id , nome_forma_pagamento  FROM forma_pagamento (NOLOCK) WHERE tipo = 'S' ");
                txtFormaPagamento.ValueMember = "forma_pagamento_id";
                txtFormaPagamento.DisplayMember = "nome_forma_pagamento";
                // Setting SelectedIndex to -1 after binding leaves the combo empty, so the first
                // row is not picked by default.
                txtFormaPagamento.SelectedIndex = -1;
                txtFormaPagamento.Update();

                rm_conec.Close();
            }


        }

        /// <summary>
        /// Fills the payment-condition combo with all conditions, ordered by name, in the same way
        /// as carregaFormaPagamento, and with nothing selected at the start.
        /// </summary>
        private void carregaCondicaoPagamento()
        {
            var rm_conec = new ConexaoSql();
            using (SqlConnection conn = rm_conec.Open())
            {
                var rn_condicao = new NfEntradaItensDAO(conn);
                txtCondicaoPagamento.DropDownStyle = ComboBoxStyle.DropDownList;
                txtCondicaoPagamento.DataSource = rn_condicao.getDataTable(" SELECT condicao_pagamento_id , nome_condicao_pagamento   FROM condicao_pagamento (NOLOCK) ORDER BY nome_condicao_pagamento");
                txtCondicaoPagamento.ValueMember = "condicao_pagamento_id";
                txtCondicaoPagamento.DisplayMember = "nome_condicao_pagamento";
                txtCondicaoPagamento.SelectedIndex = -1;
                txtCondicaoPagamento.Update();
                rm_conec.Close();
            }

        }

        #endregion

        private void txtUf_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtUf_Leave(object sender, EventArgs e)
        {

        }

        private void txtUf_Leave_1(object sender, EventArgs e)
        {
        }




        #region Buscar Fornecedor , digitando o Codigo

        /// <summary>
        /// Reacts to the supplier code. Any non-empty text starts a lookup, and clearing the code
        /// also clears the supplier name. It does not clear the UF, CPF/CNPJ or IE fields.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (txtCodFornecedor.Text != "")
            {
                buscaFornecedor(txtCodFornecedor.Text);
            }
            else {
                
                txtFornecedor.Text = "";

            }

        }
        /// <summary>
        /// Looks up a supplier flagged tipo_fornecedor = 'S' by numeric id and copies its name,
        /// state, UF code, CPF/CNPJ and IE into the form. Non-numeric text returns at once and
        /// leaves every field unchanged.
        /// </summary>
        private void buscaFornecedor(string IdFornecedor)
        {
            if (!string.IsNullOrEmpty(IdFornecedor))
            {
                if (!UteisForms.IsNumeric(IdFornecedor))
                    return;

                try
                {
                    var rm_Conec = new ConexaoSql();
                    using (SqlConnection conn = rm_Conec.Open())
                    {
                        var rm_pessoaDAO = new NfEntradaDAO(conn);
                        NfEntrada rmNfEntrada = null;

                        // The second argument is an extra filter, so a person who exists but is
                        // not marked as a supplier comes back as null and is handled like an
                        // unknown code.
                        rmNfEntrada = rm_pessoaDAO.LocalizarPessoa(Convert.ToInt32(IdFornecedor), " tipo_fornecedor = 'S' ");
                        if (rmNfEntrada != null)
                        {
                            txtFornecedor.Text = rmNfEntrada.Pessoa;
                            txtEstado.Text = rmNfEntrada.Estado;
                            CodigoUf = rmNfEntrada.CodigoUf;
                            CpfCnpj = rmNfEntrada.cpfCnpj;
                            IE = rmNfEntrada.IE;
                            // An 11-character document with no IE or with "ISENTO" marks the
                            // supplier as a non-contributor. Contribuinte is only ever set to "N"
                            // here and is not reset in either branch, so it keeps its earlier
                            // value for other suppliers. It is later passed to FrmNfEntradaItens.
                            if (CpfCnpj.Length == 11 &&  (IE == "" || IE == "ISENTO"))
                            {
                                Contribuinte = "N";
                            }
                            
                        }
                        else
                        {
                            // Unknown ids blank the supplier fields, so ValidacoesNota then sees
                            // an empty IE and CPF/CNPJ.
                            txtFornecedor.Text = "";
                            txtEstado.Text = "";
                            CodigoUf = "";
                            CpfCnpj = "";
                            IE = "";
                        }
                        
                        rm_Conec.Close();
                    }
                }
                catch (Exception erro)
                {
                    // Lookup errors are shown to the user and not rethrown, so the fields keep
                    // whatever values they had before the failure.
                    MessageBox.Show(" Erro :: " + erro.Message);
                }
            }
        }
        #endregion

        /// <summary>
        /// F2 always opens the supplier search. Enter opens it only when no supplier code has been
        /// typed yet.
        /// </summary>
        private void txtFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaFornecedor();
            }
            if (e.KeyCode == Keys.Return)
            {
                if (txtCodFornecedor.Text == "")
                {
                    carregaPesquisaFornecedor();
                }

            }
            
        }

        #region Abre PesquisaPadrão do Fornecedor

        /// <summary>
        /// Builds and shows the generic search dialog for suppliers, then copies the chosen code
        /// back into txtCodFornecedor.
        /// </summary>
        private void carregaPesquisaFornecedor()
        {
            // The keys are the labels shown in the search dialog, and the values are the SQL
            // columns (with the P, PD and c aliases from the query below) that each label filters
            // on.
            var ht_Pesquisa = new Hashtable();

            ht_Pesquisa.Add("Código", "P.pessoa_id");
            ht_Pesquisa.Add("Nome", "P.nome_pessoa");
            ht_Pesquisa.Add("Razão Social", "P.razao_social");
            ht_Pesquisa.Add("CPF|CNPJ", "PD.cpfcnpj");
            ht_Pesquisa.Add("IE", "PD.IE");
            ht_Pesquisa.Add("Cidade", "c.nome_cidade");
            ht_Pesquisa.Add("UF", "c.estado");
            // Each FormataColunaDataGrid sets one result column: its header name, its width as a
            // string, and format, hidden, lock and alignment flags. Empty strings leave the
            // default. These entries are appended to the form's al_colunasPesquisa list, which is
            // not cleared here.
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "350";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "350";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);    

            
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "I.E.";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "UF";
            formataColunaDataGridPesquisa.TamanhoColuna = "20";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // The inner joins list only suppliers that have a document row, an address row and a
            // city matched through the IBGE code. A supplier without any of these does not appear
            // in the search.
            string campos = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj , PD.IE, C.nome_cidade, c.estado " +
                            " FROM pessoa P (NOLOCK) " +
                            "  INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) " +
                            "  INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id) " +
                            "  INNER JOIN cidade C ON (C.cod_cidade = PE.codibge) " +
                            " WHERE tipo_fornecedor = 'S'  ";


            // The current supplier name text is passed in as the starting search term, and the
            // search is set up on "Razão Social", backed by P.nome_pessoa.
            var rm_PesquisaPadrao = new FrmPesquisaPadrao("FrmNfEntradaDetalhe", "detalhe", ht_Pesquisa, txtFornecedor.Text, "Código Fornecedor", "pessoa", al_colunasPesquisa, campos, "Razão Social", "P.nome_pessoa", 0, "R", "", true);
            rm_PesquisaPadrao.ShowDialog();
            // The dialog returns its choice through the shared static
            // ConfiguracaoSistema.CodigoSelecionado, which is read only after ShowDialog has
            // returned.
            txtCodFornecedor.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtFornecedor.Focus();
        }

        #endregion

        /// <summary>
        /// Lets through digits, the comma and backspace only. Any other key is marked handled, so
        /// it never reaches the text box.
        /// </summary>
        private void txtNumNota_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '\b')
            {
                e.Handled = true;
                return;
            }
        }

        private void txtCodFornecedor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '\b')
            {
                e.Handled = true;
                return;
            }

        }

        #region Métodos CRUD

        /// <summary>
        /// Entry point for adding an item. It blocks utility models (06, 21, 22, 29), return notes
        /// and closed notes. For model 55 it runs the manifestation check, and then it opens the
        /// item dialog for a new item.
        /// </summary>
        private void btnInserirItem_Click(object sender, EventArgs e)
        {
            if (txtModelo.Text == "06" || txtModelo.Text == "21" || txtModelo.Text == "22" || txtModelo.Text == "29")
            {
                MessageBox.Show("Para notas de Energia e Telecomunicação : Somente é necessario finalizar a nota.", "Aviso",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // ctl_nf_saida_id holds "0" for an ordinary entry. btnNovo_Click sets it that way, so
            // any other value is taken as a return note, and items cannot be added to it.
            if (ctl_nf_saida_id.Text != "0" )
            {
                MessageBox.Show("Nota de Devolução!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (lblSituacaoNota.Text == "Fechada") 
            {
                MessageBox.Show("Nota Finalizada", "Aviso",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }


            #region Manifestacao
            if (txtModelo.Text == "55" )
            {
                // The permission lookup runs before the manifestation check. Its result is only
                // used if the user chooses to go ahead without manifestation.
                var acessovalor = UteisForms.Permissoes("I", "lancar_nota_manifestada",ConfigRetaguarda.IdLogin, "R");

                if (!ManifestacaoNota(txtChaveNfe.Text))
                {
                    if (MessageBox.Show("Deseja Lançar Nota sem fazer a manisfestação ? ", "Diamante Retaguarda!",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {

                        if (!acessovalor)
                        {
                            MessageBox.Show("Usuário sem acesso a lançar nota sem manifestação!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }



                        #region Inserir Nota Sem Manifesto

                        // The audit entry is written before the manifestation row, in its own
                        // committed transaction. If the insert below fails, the audit entry still
                        // stays.
                        AuditoriaLancamentoSemManifestacao();

                        var rmManifestacao = new ManifestacaoNota();


                        #region atribuição do manifesto para inserir

                        // Builds a manifestation row from the form header and the supplier fields
                        // filled in by buscaFornecedor. The nsu is empty because this row is not
                        // the result of a manifestation download.
                        rmManifestacao.chave_nfe = txtChaveNfe.Text;
                        rmManifestacao.cpfcnpj_emitente = CpfCnpj;
                        rmManifestacao.razao_social = txtFornecedor.Text;
                        rmManifestacao.ie = IE;
                        rmManifestacao.tipo_operacao = "Entrada";
                        rmManifestacao.valor_nf = txtTotalNota.Value;
                        // The emission date and note number are converted straight from the text
                        // boxes. ValidacoesNota only runs later, inside insereItem.
                        rmManifestacao.data_emissao = Convert.ToDateTime(txtEmissao.Text);
                        rmManifestacao.numero_nota = Convert.ToInt32(txtNumNota.Text);
                        rmManifestacao.serie = txtSerie.Text;
                        rmManifestacao.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                        rmManifestacao.nsu = "";
                        rmManifestacao.empresa_id = UteisEmpresa.IdEmpresa;
                        // A null transaction is passed, so the lookup and the insert in
                        // InsereRegistro run on their own connection with no shared transaction.
                        InsereRegistro(rmManifestacao, null);

                        #endregion

                        #endregion

                    }
                }
            }
            #endregion

            // Zero as the item id means a new item, and zero as the row index means no grid row is
            // focused afterwards.
            insereItem(0, 0);
        }

        #region Localiza Nota no Manifesto para inserção

        /// <summary>
        /// Returns true only when the key exists in the manifestation table and its aceito flag is
        /// neither "R" (refused) nor "N" (not yet manifested), and the user is told which case
        /// failed. If an exception occurs, the message is shown and the current value of aceitaNota
        /// is returned, which is still true if the failure came before any check.
        /// </summary>
        private bool ManifestacaoNota(string Chave)
        {
            bool aceitaNota = true;
            try
            {
                var rm_conec = new ConexaoSql();
                using (SqlConnection conn = rm_conec.Open())
                {
                    var rn_manifestacao = new ManifestacaoNotaDAO(conn);
                    ManifestacaoNota rmManifestacao = null;

                    rmManifestacao = rn_manifestacao.LocalizarChaveNfe(Chave, null);

                    if (rmManifestacao != null)
                    {
                        if (rmManifestacao.aceito == "R")
                        {
                           MessageBox.Show("Nota não aceita na tabela de Manifestação!","Atenção",MessageBoxButtons.OK, MessageBoxIcon.Error);
                            aceitaNota = false;
                        }
                        if (rmManifestacao.aceito == "N")
                        {
                            MessageBox.Show("Nota ainda não manifestada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            aceitaNota = false;
                        }
                    }    
                    else
                    {

                        MessageBox.Show("Nota inexistente na tabela de Manifestação!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        aceitaNota = false;
                    }
                    rm_conec.Close();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return aceitaNota;
        }
        #endregion

        #region Inserir na tabela de Manifestação
        /// <summary>
        /// Inserts the manifestation row only when no row with the same chave_nfe exists, so
        /// calling it twice for one key writes a single row. Errors are passed on to the caller.
        /// </summary>
        private void InsereRegistro(ManifestacaoNota rmManifestacao, SqlTransaction Tran)
        {

            try
            {
                var rm_conec = new ConexaoSql();
                using (SqlConnection conn = rm_conec.Open())
                {
                    var rn_manifestacao = new ManifestacaoNotaDAO(conn);
                    ManifestacaoNota rmManifestacaoVerificar = new ManifestacaoNota(); ;

                    rmManifestacaoVerificar = rn_manifestacao.LocalizarChaveNfe(rmManifestacao.chave_nfe, Tran);

                    if (rmManifestacaoVerificar == null)
                    {

                      rn_manifestacao.InserirRegistro(rmManifestacao, Tran);

                    }              

                }

            }
            catch (Exception erro)
            {
                throw erro;
            }
        }
        #endregion

        /// <summary>
        /// Opens the item editor after the header passes validation. For a new item (id 0), it
        /// passes the typed insurance, expenses, freight, discount and product total so the dialog
        /// can work with them. When an existing item is edited, it passes zeros instead.
        /// </summary>
        private void insereItem(int IdNfEntradaItens, int Index)
        {
            if (lblSituacaoNota.Text == "Fechada")
           {
               MessageBox.Show("Nota já Finalizada!","Atenção",MessageBoxButtons.OK,MessageBoxIcon.Hand);
                return;
           }

            if (ValidacoesNota())
           {

                decimal txtSeguro1 = Convert.ToDecimal(0);
                decimal txtDespesas1 = Convert.ToDecimal(0);
                decimal txtFrete1 = Convert.ToDecimal(0);
                decimal txtDescontos1 = Convert.ToDecimal(0);
                decimal txtTotalProdutos1 = Convert.ToDecimal(0);
                if(IdNfEntradaItens == 0)
                {
                    txtSeguro1 = txtSeguroDigitado.Value;
                    txtDespesas1 = txtDespesasDigitado.Value;
                    txtFrete1 = txtFreteDigitado.Value;
                    txtDescontos1 = txtDescontoDigitado.Value;
                    txtTotalProdutos1 = txtTotalProduto.Value;
                }

                

               var form = new FrmNfEntradaItens(IdNfEntradaItens, Contribuinte, txtSeguro1, txtDespesas1, txtFrete1,txtDescontos1,txtTotalProdutos1);
               form.ShowDialog();
               // EdicaoItem is a static on the item form. The note totals are recalculated only
               // when it reports "S", so closing the dialog without a change leaves the header as
               // it is.
               if (FrmNfEntradaItens.EdicaoItem != null)
                {
                    if (FrmNfEntradaItens.EdicaoItem == "S")
                    {
                        AtualizaValoresNfEntrada();
                    }
                }
               
               // When called for a grid row, the method moves the current cell to column 6 of that
               // row after the dialog closes. Row 0 is never refocused because the test is Index >
               // 0.
               if(Index> 0)
               {
                   gridItensNota.CurrentCell = gridItensNota.Rows[Index].Cells[6];    
                   gridItensNota.Focus();
               }
                
           }
        }

        /// <summary>
        /// Checks the note header in a fixed order and stops at the first failure, after showing
        /// its message. Success also updates the difference box as a side effect.
        /// </summary>
        private bool ValidacoesNota()
        {

            // Model 01 notes skip the IE and document checks completely.
            if (txtModelo.Text != "01")
            {
                if (IE != "" && IE != "ISENTO")
                {
                    // The digits-only IE goes through a double and back to a string, which drops
                    // leading zeros ("0123" becomes "123") before the first validator. The second
                    // validator, tried only if the first one rejects it, receives the digits with
                    // their zeros.
                    string IeNumeros = UteisForms.SoNumeros(IE);
                    var IeNumerico = Convert.ToDouble(IeNumeros);

                    if (!ACBrFrameworkHelper.ACBrFrameworValidador.ValidaInscricaoEstadual(IeNumerico.ToString(), txtEstado.Text))
                    {
                        if (!UTEIS.ValidarIE.Campo.IE(IeNumeros, txtEstado.Text))
                        {
                            MessageBox.Show("Inscrição Estadual : " + IE + " Inválida!", "Atenção",
                                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }

                }

                if (!UteisForms.validaDadosNf(CpfCnpj, IE, txtEstado.Text))
                {
                    return false;
                }
            }

            if (txtCodFornecedor.Text == "")
            {
                MessageBox.Show("Fornecedor é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (txtModelo.Text == "")
            {
                MessageBox.Show("Modelo é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (txtSerie.Text == "")
            {
                MessageBox.Show("Série é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (txtNumNota.Text == "")
            {
                MessageBox.Show("Nº da Nota é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (txtNaturezaOperacao.Text == "")
            {
                MessageBox.Show("Natureza de Operação é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (!UteisForms.IsDate(txtEntrada.Text))
            {
                MessageBox.Show("Data de entrada é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (!UteisForms.IsDate(txtEmissao.Text))
            {
                MessageBox.Show("Data de emissão é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // The upper limit for the entry date comes from the system date and time record read
            // from the database, not from the local clock.
            DateTime? rmDataUltimaAlteracao;

            using (SqlConnection conn = new ConexaoSql().Open())
            {


                DateTime dtLocal = System.DateTime.Now;
                DataHoraSistema rmDataHora = new DataHoraSistema();
                UteisForms rmUteis = new UteisForms(conn);

                rmDataHora = rmUteis.DataHoraSistema();
                rmDataUltimaAlteracao = rmDataHora.DataUltimaAlteracao;
            }

            DateTime? rmDataEntrada  = null;
            rmDataEntrada = Convert.ToDateTime(txtEntrada.Text);

            DateTime? rmDataEmissao=null;
            rmDataEmissao = Convert.ToDateTime(txtEmissao.Text);

            // Both sides are nullable. If DataUltimaAlteracao is null, the comparison is false and
            // the entry date passes.
            if (rmDataEntrada > rmDataUltimaAlteracao)
            {
                MessageBox.Show("Data de entrada não pode ser maior que a data do dia!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (rmDataEmissao > rmDataEntrada)
            {
                MessageBox.Show("Data de emissão não pode ser maior que a data de entrada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (txtModelo.Text == "55")
            {
                if (txtChaveNfe.Text == "")
                {
                    MessageBox.Show("Nota fiscal modelo 55 o campo CHAVE NFE é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // The check of the access key against UF, year-month, CPF/CNPJ, model, series and
                // number is skipped when the company type is "2".
                if (ConfiguracaoSistema.TipoEmpresa != "2")
                {

                    // Takes characters 8–9 (last two digits of the year) and 3–4 (month) from the
                    // emission date's string form. This assumes a dd/MM/yyyy rendering, and the
                    // resulting year-month is compared with the access key.
                    string AnoMes = rmDataEmissao.ToString().Substring(8, 2) + rmDataEmissao.ToString().Substring(3, 2);
                    if (!UteisForms.validaChaveNfe(txtChaveNfe.Text, CodigoUf, AnoMes, CpfCnpj, txtModelo.Text, Convert.ToInt32(txtSerie.Text), Convert.ToInt32(txtNumNota.Text)))
                    {
                        return false;
                    }
                }
            }
            // An access key on any model other than 55 is rejected, so the key field must be empty
            // for those models.
            if (txtModelo.Text != "55" && txtChaveNfe.Text != "")
            {
                MessageBox.Show("CHAVE NFE é obrigatório somente quando o Modelo for 55!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // The totals are compared as formatted text, so a zero shown any other way than "0,00"
            // would pass this check.
            if (txtTotalNota.Text == "0,00")
            {
                MessageBox.Show("Total da Nota é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (txtTotalProduto.Text == "0,00")
            {
                MessageBox.Show("Total dos produtos é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            txtDiferenca.Text = calculaDiferenca().ToString();
            return true;
        }


        /// <summary>
        /// Returns how far the note total is from its parts, and paints the difference label red
        /// whenever the result is non-zero. Charges whose "not on the note" box is checked
        /// (freight, ICMS-ST, expenses, insurance) count as zero.
        /// </summary>
        private decimal calculaDiferenca()
        {
            decimal diferenca;

            diferenca = 0;

            decimal txtFrete1 = txtFrete.Value;
            decimal txtIcmsSt = this.txtIcmsSt.Value;
            decimal txtDespesas = this.txtDespesas.Value;
            decimal txtSeguro = this.txtSeguro.Value;
            decimal txtDescontos = this.txtDescontos.Value;
            decimal txtTotalNota = this.txtTotalNota.Value;
            decimal txtIpi1 = txtIpi.Value;
            decimal rmSubTotal = this.txtSubTotal.Value;
            decimal txtTotalProduto1 = this.txtTotalProduto.Value;
            decimal txtValorFCP_ST1 = this.txtValorFCP_ST.Value;
            decimal totalDesonerado = 0.00M;
            

            // The desonerated ICMS is treated as an extra discount only when the option is
            // checked. Otherwise it adds nothing.
            if (this.ctl_descontar_icms_desonerado.Checked)
            {
                totalDesonerado = this.txtValorICMSDesonerado.Value;
            }
            

                if (txtFreteNaoNf.Checked == true)
                {
                    txtFrete1 = 0;
                }

                if (txtSubNaoNf.Checked == true)
                {
                    txtIcmsSt = 0;
                }

                if (txtDespesasNaoNf.Checked == true)
                {
                    txtDespesas = 0;
                }

                if (txtSeguroNaoNf.Checked == true)
                {
                    txtSeguro = 0;
                }
         

            

            // Utility models take the typed product total as the base, and other models take the
            // subtotal. For example, a total of 1100, a subtotal of 1000, a discount of 50,
            // freight of 100 and IPI of 50 give 1100 - (1000 - 50) - 150 = 0.
            if (txtModelo.Text == "06" || txtModelo.Text == "21" || txtModelo.Text == "22" || txtModelo.Text == "29")
            {
                diferenca = txtTotalNota - (txtTotalProduto1 - (txtDescontos + totalDesonerado))
                    - (txtFrete1 + txtIpi1 + txtDespesas + txtSeguro + txtIcmsSt + txtValorFCP_ST1);
            }
           else
            {
                diferenca = txtTotalNota - (rmSubTotal - (txtDescontos + totalDesonerado))
                                                   - (txtFrete1 + txtIpi1 + txtDespesas + txtSeguro + txtIcmsSt + txtValorFCP_ST1);
            }
            // Even when the totals balance, a gap between the typed product total and the item
            // subtotal is reported as the difference instead. For example, a product total of 1000
            // with a subtotal of 980 shows 20 in red.
            if (diferenca == 0.00M)
            {
                if (txtSubTotal.Value != txtTotalProduto.Value)
                {
                    diferenca = txtTotalProduto.Value - txtSubTotal.Value;
                    txtDiferenca.ForeColor = Color.Red;
                    labelDiferenca.BackColor = Color.Red;
                }
                else
                {
                    txtDiferenca.ForeColor = Color.Black; 
                    labelDiferenca.BackColor = SystemColors.ControlLight;
                }
            }
            else
            {
                txtDiferenca.ForeColor = Color.Red;
                labelDiferenca.BackColor = Color.Red;
            }
                

            return diferenca;
        }

        /// <summary>
        /// Clears the form for a new note, passes -1 to the item loader, sets both dates to the
        /// server date, marks the note "Aberto" and sets the return-note id to "0" so
        /// btnInserirItem allows items.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            txtCodigo.Enabled = false;
            txtNaturezaOperacao.Focus();
            carregaNfEntradaItens(-1);
            formataNfEntradaItens();
            txtEmissao.Text = UteisForms.DataServidor().ToString();
            txtEntrada.Text = UteisForms.DataServidor().ToString();
            lblSituacaoNota.Text = "Aberto";
            txtDiferenca.Text = "0";
            ctl_nf_saida_id.Text = "0";     
            RefazerPagamentos();
        }

        #endregion

        private void txtSerie_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtSubSerie_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '\b')
            {
                e.Handled = true;
                return;
            }

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any change to freight recalculates the difference at once.
        /// </summary>
        private void txtFrete_TextChanged(object sender, EventArgs e)
        {
            txtDiferenca.Text = calculaDiferenca().ToString();
        }

        private void txtDiferenca_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the note total into the amount to pay, recalculates the difference, and then runs
        /// the paid-total handler directly with null arguments so the payment figures follow the
        /// new total.
        /// </summary>
        private void txtTotalNota_TextChanged(object sender, EventArgs e)
        {
            txtTotalPagar.Text = txtTotalNota.Value.ToString();
            txtDiferenca.Text = calculaDiferenca().ToString();                 
            txtTotalPago_TextChanged(null,null);
        }

        private void txtTotalProduto_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the name and EAN of each item not yet checked, one per line. An empty string
        /// means no unchecked item was found. This is also the result when the query fails, because
        /// the error is only shown.
        /// </summary>
        private string PodeFinalizarNota()
        {
            string msg = "";
            string ret = "";


            try
            {
                var rm_conec = new ConexaoSql();
                using (SqlConnection conn = rm_conec.Open())
                {
                    NfEntradaItensDAO rn_NotaFinalizar = new NfEntradaItensDAO(conn);
                    List<NfEntradaItens> list_notas = new List<NfEntradaItens>(rn_NotaFinalizar.NotasConferidas(Convert.ToInt32(txtCodigo.Text)));

                   

                    foreach (var nf in list_notas)
                    {

                        
                        if (nf.conferido == "N")
                        {
                            ret = nf.nome_produto + " " + nf.ean_principal + "\n"; 
                            msg += ret;
                          
                        }
                    }


                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return msg;
        }


        #region Auditoria
        /// <summary>
        /// Writes one audit entry for a note entered without manifestation, in a ReadUncommitted
        /// transaction that is committed at once. It uses the form-level connection, DAO and
        /// transaction fields, so it overwrites whatever they held before.
        /// </summary>
        private void AuditoriaLancamentoSemManifestacao()
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);

                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);


                    rmAuditoriaDAO.InsereRegistroTransacao(POJOS.ConfigRetaguarda.IdUsuario,UteisForms.DataServidor(),"Nota de Entrada", "Inseriu a Nota de Entrada :" + txtNumNota.Text +
                                                            " série : " + txtSerie.Text + " Chave : " + txtChaveNfe.Text + " sem manifestação.","FrmNfEntradaDetalhe","0",UteisEmpresa.IdEmpresa,tran);

                    tran.Commit();
                }

            }
            catch (SqlException err)
            {
                MessageBox.Show(err.Message, "Atenção!",
                                                     MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }
        #endregion

    }
}
