/*
 * Edits one payment-location record made of a numeric code and an upper-case name. Putting a code
 * into the code box fires TextChanged, which looks the record up through LocalPagamentoBll and
 * fills in the name. The code can arrive three ways: through the form's Tag on load, by typing it,
 * or from the F2/Pesquisar search. Saving treats an empty code as an insert and a filled one as an
 * update. Delete needs a code and a confirmation, and passes the code, name and user to the same
 * business object.
 */
namespace FORMS
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using BLL;
    using UTEIS;
    using FORMSPADRAO;
    using POJOS;

    public partial class FrmLocalPagamentoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// One business-object instance per form, shared by save, lookup and delete.
        /// </summary>
        LocalPagamentoBll bll = new LocalPagamentoBll();

        public FrmLocalPagamentoDetalhe()
        {

            // The focus and text-selection hooks run after InitializeComponent so that the
            // controls they walk already exist.
            InitializeComponent();
            base.RegisterFocusEvents(base.Controls);
            base.selecionaTexto(base.Controls);
        }

        private void FrmLocalPagamentoDetalhe_Load(object sender, EventArgs e)
        {

            UteisForms.configurarCampos("local_pagamento", this);
            // A missing Tag becomes an empty string, so a form opened without a code starts blank.
            String tag = this.Tag?.ToString() ?? string.Empty;

            if (tag != "")
            {
                // Setting the text raises TextChanged, so the passed code is looked up and its
                // name shown as soon as the form loads.
                ctl_local_pagamento_id.Text = tag;
            }
        }

        private void FrmLocalPagamentoDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            FormsUteis.limparTextBoxes(this);
            // The code box stays disabled while a new record is entered, so the empty code makes
            // SalvarRegistro choose an insert.
            this.ctl_local_pagamento_id.Enabled = false;
            this.ctl_nome_local_pagamento.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro() == true)
            {
                FormsUteis.limparTextBoxes(this);
                // After a successful save, the code box is re-enabled and focused so the next
                // record can be fetched by typing its code.
                this.ctl_local_pagamento_id.Enabled = true;
                this.ctl_local_pagamento_id.Focus();
            }
        }

        /// <summary>
        /// Returns true only when the user confirms and the business object reports success. A "No"
        /// answer or any exception returns false, and after an exception the form is left as it
        /// was.
        /// </summary>
        private bool SalvarRegistro()
        {
            LocalPagamento localPagamento = new LocalPagamento();
            string sacao = null;
            bool retorno = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // An empty code means a new record ("incluir"). Any other text means an update
                    // ("alterar"), which also stamps the server time, the current user and the
                    // parsed id.
                    if (string.IsNullOrEmpty(this.ctl_local_pagamento_id.Text))
                    {
                        sacao = "incluir";
                    }
                    else
                    {
                        sacao = "alterar";
                        localPagamento.data_ultima_alteracao = UteisForms.DataServidor();
                        localPagamento.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        // int.Parse throws on text such as "1,2", which the key filter lets
                        // through. The catch below shows the message and the save returns false.
                        localPagamento.local_pagamento_id = int.Parse(this.ctl_local_pagamento_id.Text);
                    }

                    localPagamento.nome_local_pagamento = ctl_nome_local_pagamento.Text;
                    // The registering user is filled in on inserts and updates alike.
                    localPagamento.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // The form and its name go along with the action string, so the business layer
                    // gets its context from the caller.
                    retorno = bll.SalvarRegistro(localPagamento, sacao, this, this.Name);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            return retorno;
        }

        private void carregaPesquisa()
        {
            Hashtable sqlParamSelect = new Hashtable();
            // Keys are the labels shown in the search, and values are the database columns they
            // search.
            sqlParamSelect.Add("Código", "local_pagamento_id");
            sqlParamSelect.Add("Local Pagamento", "nome_local_pagamento");

            List<FormataColunaDataGrid> mudaColuna = new List<FormataColunaDataGrid>();
            FormataColunaDataGrid formataColunaDataGrid = null;
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            // Only the Id column sets the align flag ("X"). The name column is 200 wide and keeps
            // the default alignment.
            formataColunaDataGrid.AlinharColuna = "X";
            mudaColuna.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Local Pagamento";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            mudaColuna.Add(formataColunaDataGrid);

            String sSqlPadrao = "SELECT local_pagamento_id , nome_local_pagamento FROM local_pagamento (NOLOCK) ";
            FrmPesquisaPadrao pesquisaPadrao = new FrmPesquisaPadrao("FrmLocalPagamentoDetalhe"      // nome do formulario
                                                                     , "detalhe"                      // descricao
                                                                     , sqlParamSelect                 // parametros para pesquisa
                                                                     , this.ctl_nome_local_pagamento.Text //  mudaTextoLabelForm
                                                                     , "Local Pagamento"              // mudaTextoLabelPesquisa --> texto do label da pesquisa 
                                                                     , "local_pagamento"              // mudaTabelaPesquisa --> tabela da pesquisa
                                                                     , mudaColuna                     // mudaColuna 
                                                                     , sSqlPadrao                     // sSqlPadrao 
                                                                     , "Local Pagamento"              // sColunaTab --> texto da coluna que sera pesquisada caso haja um label ---> mudaTextoLabelPesquisa
                                                                     , "nome_local_pagamento"         // nomeDaColuna --> campo da tabela no banco
                                                                     , 0                              // localParaPesquisar
                                                                     , "R"                            // mudaTamanhoParaPesquisa --> 'R' 'L'
                                                                     , ""                             // condicaoWhere
                                                                     , true                           // apareceLabelPesquisa
                                                );
            pesquisaPadrao.ShowDialog();
            // Writing the chosen code fires TextChanged and loads the record. If the search
            // returns the code already shown, the text does not change and no reload happens.
            this.ctl_local_pagamento_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            this.ctl_nome_local_pagamento.Focus();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            carregaPesquisa();
        }

        private void ctl_local_pagamento_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // The code box's Tag reads "0" while the lookup runs and goes back to "" only if it
            // finishes without an exception. After a failure it stays "0".
            ctl_local_pagamento_id.Tag = "0";
            try
            {
                // The code is read before the boxes are cleared, so the lookup still uses the
                // value that triggered it.
                var codigo = this.ctl_local_pagamento_id.Text;
                LocalPagamento local_pagamento = null;
                UteisForms.limparTextBoxes(this);

                local_pagamento = bll.LocalizarRegistro(codigo);

                // When no record matches, the name stays empty rather than keeping the previous
                // record's name.
                if (local_pagamento != null)
                {
                    this.ctl_nome_local_pagamento.Text = local_pagamento.nome_local_pagamento;
                }
                ctl_local_pagamento_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Delete only proceeds when a record code is present.
            if (ctl_local_pagamento_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_local_pagamento_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {

                    LocalPagamento localPagamento = new LocalPagamento();

                    // The confirmed code is converted here, and any conversion error falls to the
                    // catch and is shown.
                    localPagamento.local_pagamento_id = Convert.ToInt32(ctl_local_pagamento_id.Text);
                    localPagamento.nome_local_pagamento = ctl_nome_local_pagamento.Text;
                    localPagamento.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;

                    // The boxes are cleared only when the business layer reports that the delete
                    // succeeded.
                    if (bll.ExcluirRegistro(localPagamento, this.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ctl_nome_local_pagamento_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 in the name box opens the same search as the Pesquisar button, matching the "F2"
            // label placed beside the field.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }

        }

        private void ctl_nome_local_pagamento_Validating(object sender, CancelEventArgs e)
        {
            // A blank or whitespace-only name shows the required-field error. e.Cancel is not set,
            // so focus can still leave the box.
            if (this.ctl_nome_local_pagamento.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(ctl_nome_local_pagamento, "Informe o Nome - Campo obrigatório!");
                return;
            }
            else
            {
                this.errorProvider1.SetError(ctl_nome_local_pagamento, "");
            }
        }

        private void ctl_local_pagamento_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma and backspace (char 8) reach the code box. Every other key press
            // is swallowed.
            if (!Char.IsDigit(e.KeyChar) && !(e.KeyChar == ',') && !(e.KeyChar == 08))
            {
                e.Handled = true;
            }


        }

        private void FrmLocalPagamentoDetalhe_AutoSizeChanged(object sender, EventArgs e)
        {

        }
    }
}
