/*
 * Edits one payment condition (a code and a name) and the list of day terms stored under it.
 * Giving the code box a value, whether from the Tag at load or from the search dialog, fires its
 * TextChanged handler, which loads the name and fills the terms grid. The header record and its
 * terms are saved separately, each after a Yes/No prompt, through the one shared
 * CondicaoPagamentoBll instance. AcaoPrazo and IdPrazo carry the state for the term editor:
 * double-clicking a grid row switches it to alter mode for that row, and limpaPrazo switches it
 * back to insert mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DAO;
using FORMSPADRAO;
using POJOS;
using UTEIS;
using BLL;

namespace FINANCEIRO
{
    public partial class FrmCondicaoPagamentoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Builder reused by formataGridPrazo: each column spec is a new instance assigned here and
        /// then added to al_colunas.
        /// </summary>
        UTEIS.FormataColunaDataGrid formataColunaDataGrid;

        /// <summary>
        /// Column specs for the terms grid, filled and cleared within each formataGridPrazo call.
        /// </summary>
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();

        /// <summary>
        /// Term editor mode: "S" means the next save inserts a term, "N" means it alters the row
        /// picked in the grid.
        /// </summary>
        string AcaoPrazo = "S";
        /// <summary>
        /// Id of the term row last double-clicked in the grid, or 0 after limpaPrazo;
        /// excluirRegistroPrazo deletes this id.
        /// </summary>
        int IdPrazo;

        CondicaoPagamentoBll bll = new CondicaoPagamentoBll();

        public FrmCondicaoPagamentoDetalhe()
        {
            // InitializeComponent must run first so that Controls already holds the designer's
            // controls when the two helpers walk it.
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void btnPlanoContas_Click(object sender, EventArgs e)
        {

        }

        private void FrmCondicaoPagamentoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("condicao_pagamento", this);

            // A null Tag becomes "", so opening the form with no Tag goes down the new-record
            // branch.
            String Codigo = (this.Tag?.ToString()) ?? "";

            if (Codigo != "")
            {
                // Setting the text fires ctl_condicao_pagamento_id_TextChanged, which loads the
                // record and its terms.
                ctl_condicao_pagamento_id.Text = Codigo;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }

        private void FrmCondicaoPagamentoDetalhe_Activated(object sender, EventArgs e)
        {

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Clears the inputs and keeps the code box disabled, so a new record leaves its code
            // empty and SalvarRegistro takes the "incluir" path.
            FormsUteis.limparTextBoxes(this);
            ctl_condicao_pagamento_id.Enabled = false;
            ctl_nome_condicao_pagamento.Focus();
        }

        private bool SalvarRegistro()
        {
            CondicaoPagamento novoRegistro = new CondicaoPagamento();
            String acao = null;
            Boolean retornoSalvar = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    // An empty code means insert. Otherwise the code is parsed as the key to
                    // update, together with the server date and the current user as alteration
                    // stamps.
                    if (String.IsNullOrEmpty(ctl_condicao_pagamento_id.Text))
                    {
                        acao = "incluir";
                    }
                    else
                    {
                        acao = "alterar";
                        novoRegistro.data_ultima_alteracao = UteisForms.DataServidor();
                        novoRegistro.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        novoRegistro.condicao_pagamento_id = Int32.Parse(ctl_condicao_pagamento_id.Text);
                    }
                    novoRegistro.nome_condicao_pagamento = ctl_nome_condicao_pagamento.Text;

                    // The creating user is set on both insert and update.
                    novoRegistro.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    
                    // Reset before the call so that the catch block can tell whether the business
                    // layer wrote its own message. If it did, only that text is shown; if not,
                    // ex.Message is shown instead.
                    MsgErroException.MensagemException = "";
                    retornoSalvar = bll.SalvarRegistro(novoRegistro, acao,this,this.Name);

                }
                catch (Exception ex)
                {
                    string msgEx = "";
                    if (MsgErroException.MensagemException == "")
                        msgEx = ex.Message;
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msgEx, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // False when the user answers No, when the business layer returns false, or when an
            // exception was caught.
            return retornoSalvar;
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                FormsUteis.limparTextBoxes(this);
                // After a successful save the code box is cleared and enabled, ready for another
                // code to be typed.
                ctl_condicao_pagamento_id.Enabled = true;
                ctl_condicao_pagamento_id.Focus();

                // Passes -1 because the code box was just cleared; the rows shown then depend on
                // bll.carregaDadosPrazo.
                carregaDadosPrazo(-1);

            }
        }

        private void carregaPesquisa()
        {
            // Maps each search-grid header to its field name for FrmPesquisaPadrao.
            Hashtable hColunasGrid = new Hashtable();
            hColunasGrid.Add("Código", "condicao_pagamento_id");
            hColunasGrid.Add("Condição de Pagamento", "nome_condicao_pagamento");

            UTEIS.FormataColunaDataGrid formataColunaDataGrid = null;
            // This local list is separate from the al_colunas field, so building the search
            // columns does not touch the terms grid specs.
            List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Condição de Pagamento";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            String sql = "SELECT condicao_pagamento_id , nome_condicao_pagamento " 
                       + "FROM condicao_pagamento (NOLOCK) ";

                        FrmPesquisaPadrao pesquisarcond =
                         new FrmPesquisaPadrao("FrmCondicaoPagamentoDetalhe", "detalhe", hColunasGrid, ctl_nome_condicao_pagamento.Text,
                                               "Condição de Pagamento", "condicao_pagamento", al_colunas,
                                               sql, "Condição de Pagamento", 
                                               "nome_condicao_pagamento", 0, "R", "",true);

                        // Modal: execution resumes only after the dialog closes.
                        pesquisarcond.ShowDialog();

            // Copies the code chosen in the dialog into the code box, and that change then loads
            // the record through TextChanged.
            ctl_condicao_pagamento_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_nome_condicao_pagamento.Focus();
        }

        #region Prazo
        private void button13_Click(object sender, EventArgs e)
        {
            if (salvaPrazo())
            {
                // Reloads the grid for the current code and resets the editor to insert mode.
                // Int32.Parse throws if the code box is empty.
                carregaDadosPrazo(Int32.Parse(ctl_condicao_pagamento_id.Text));
                limpaPrazo();

            }
        }

        private Boolean salvaPrazo()
        {
            Boolean retornoPrazo = true;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                String acao = null;

                // AcaoPrazo only ever holds "S" (field default and limpaPrazo) or "N" (grid
                // double-click), so acao is "incluir" for a new term and "alterar" after a row was
                // picked.
                if (AcaoPrazo == "S")
                {
                    acao = "incluir";
                }
                else if (AcaoPrazo == "N")
                {
                    acao = "alterar";
                }



                CondicaoPagamentoPrazo pojo = new CondicaoPagamentoPrazo();
                // A blank box is sent as -1 rather than passed to Int32.Parse, which would throw
                // on "".
                if (ctl_condicao_pagamento_id.Text == "")
                {
                    pojo.condicao_pagamento_id = -1;
                }
                else
                {
                    pojo.condicao_pagamento_id = Int32.Parse(ctl_condicao_pagamento_id.Text);                   
                }

                // Same -1 convention for a blank term. For example, "30" is sent as 30 and "" is
                // sent as -1.
                if (txtPrazo.Text == "")
                {
                    pojo.prazo = -1;
                }
                else
                {
                    pojo.prazo = Convert.ToInt32(txtPrazo.Text);
                }
                
                
                pojo.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;


                try
                {
                    retornoPrazo = bll.SalvarRegistroPrazo(pojo, acao, this.Name);
                }
                catch (Exception a)
                {
                    MessageBox.Show(a.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return retornoPrazo;
        }

        private void limpaPrazo()
        {
            txtPrazo.Text = "";

            // Returns the editor to insert mode, so the next "+" click adds a new term.
            AcaoPrazo = "S";
            IdPrazo = 0;
        }

        private void carregaDadosPrazo(int IdCondicaoPagamento)
        {

            try
            {
                // Binds whatever the business layer returns; failures are shown to the user and
                // leave the grid as it was.
                gridCondicaoPagamentoPrazo.DataSource = bll.carregaDadosPrazo(IdCondicaoPagamento);
            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void formataGridPrazo()
        {
            // The first column is the term row id. It is hidden but still read by the double-click
            // handler from Cells[0].
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Condição";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Prazo";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            // The three specs are applied to the grid, then cleared so that a later call does not
            // add them a second time.
            UteisForms.formataGrade1(gridCondicaoPagamentoPrazo, al_colunas);
            al_colunas.Clear();

        }

        private void excluirRegistroPrazo()
        {
            // Uses IdPrazo from the last double-click. After limpaPrazo it is 0, and the prompt
            // then shows "Registro 0".
            if (MessageBox.Show("Confirma a exclusão do Registro " + IdPrazo.ToString() + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {

                    CondicaoPagamentoPrazo pojo = new CondicaoPagamentoPrazo();
                    pojo.condicao_pagamento_prazo_id = IdPrazo;
                    pojo.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;


                    if (bll.ExcluirRegistroPrazo(pojo, this.Name))
                    {

                        // On success the grid is reloaded for the current code and the editor goes
                        // back to insert mode.
                        carregaDadosPrazo(Int32.Parse(ctl_condicao_pagamento_id.Text));
                        limpaPrazo();
                    }
                }
                catch (Exception a)
                {
                    MessageBox.Show(a.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        private void button12_Click(object sender, EventArgs e)
        {
            excluirRegistroPrazo();
        }

        private void gridCondicaoPagamentoPrazo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Reads the hidden id column of the current row. A missing row or a null cell
                // throws, and the catch block shows the message.
                IdPrazo = Int32.Parse(gridCondicaoPagamentoPrazo.CurrentRow.Cells[0].Value.ToString());
                // Alter mode is set before the lookup, so it holds even if no term is found.
                AcaoPrazo = "N";

                CondicaoPagamentoPrazo pojo = bll.LocalizarPrazo(IdPrazo.ToString());

                if (pojo != null)
                {
                    txtPrazo.Text = pojo.prazo.ToString();

                }
            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {

        }


        private void button2_Click(object sender, EventArgs e)
        {

        }
        #endregion

        private void ctl_condicao_pagamento_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only digits, commas and backspace (char 8). For example, typing "a" is
            // swallowed and "5" is kept.
            if (!Char.IsDigit(e.KeyChar) && (e.KeyChar != ',') && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
        }

        private void ctl_nome_condicao_pagamento_Leave(object sender, EventArgs e)
        {
        }

        private void ctl_nome_condicao_pagamento_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Whitespace-only input counts as empty; for example, "   " trims to length 0. Only
            // the error icon is set; e.Cancel is never set, so focus can still leave the box.
            if (ctl_nome_condicao_pagamento.Text.Trim().Length == 0)
                errorProvider1.SetError(ctl_nome_condicao_pagamento, "Informe o Nome - Campo obrigatório!");
            else
                errorProvider1.SetError(ctl_nome_condicao_pagamento, "");
        }


        private void ctl_condicao_pagamento_id_TextChanged(object sender, EventArgs e)
        {
            // Every change to the code box runs a lookup, including changes made in code at load
            // and after a search.
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // The Tag holds "0" while the lookup runs and "" once it ends without an exception; if
            // an exception occurs it stays "0".
            ctl_condicao_pagamento_id.Tag = "0";

            try
            {
                // The code is read before the boxes are cleared, so the lookup does not depend on
                // what the clearing leaves behind.
                String codigo = ctl_condicao_pagamento_id.Text;
                CondicaoPagamento retornoConsulta = null;
                UteisForms.limparTextBoxes(this);

                retornoConsulta = bll.LocalizarRegistro(codigo);

                if (retornoConsulta != null)
                {
                    ctl_nome_condicao_pagamento.Text = retornoConsulta.nome_condicao_pagamento;

                    // The grid is filled and then formatted only when a record is found.
                    carregaDadosPrazo(Int32.Parse(ctl_condicao_pagamento_id.Text));
                    formataGridPrazo();

                }
                ctl_condicao_pagamento_id.Tag = "";
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Nothing happens when no record is loaded.
            if (ctl_condicao_pagamento_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_condicao_pagamento_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    CondicaoPagamento daodados = new CondicaoPagamento();
                    // Convert.ToInt32 throws on non-numeric text, and the catch block shows the
                    // message.
                    daodados.condicao_pagamento_id = Convert.ToInt32(ctl_condicao_pagamento_id.Text);
                    daodados.nome_condicao_pagamento = ctl_nome_condicao_pagamento.Text;
                    daodados.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;

                    if (bll.ExcluirRegistro(daodados, this.Name))
                    {
                        // On a successful delete the inputs are cleared; the terms grid is not
                        // reloaded here.
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

    }
}
