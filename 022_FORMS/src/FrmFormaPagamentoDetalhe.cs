/*
 * Edits one payment-method record and its card-brand links in a Windows Forms detail screen built
 * on FrmCadPadraoDetalhes. Putting an id into ctl_forma_pagamento_id fires its TextChanged
 * handler, which calls LocalizarRegistro to fill every field from FormaPagamentoBll and reload the
 * brand grid. Load does this with the id passed in Tag, but only after carregaCombo has bound all
 * the lookup combos. Saving reads the fields back into a FormaPagamento and hands it to the same
 * business object with "incluir" or "alterar", chosen by whether the id box is empty. The
 * clonarRegistro flag lets the id be cleared without a reload, so the next save inserts a copy.
 * AcaoBandeira and IdBandeira record whether the brand editor inserts or updates a link row.
 */
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public class FrmFormaPagamentoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Spec object reused for each supplier-search column; each block replaces it with a fresh
        /// instance before adding it to al_colunasPesquisa.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGridPesquisa;
        /// <summary>
        /// Spec object reused by formataGridBandeira, one fresh instance per brand-grid column.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Column specs passed to the supplier search window; each call to
        /// carregaPesquisaFornecedor appends four entries to it.
        /// </summary>
        private List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Column specs for gridBandeira; formataGridBandeira fills it, hands it over and clears
        /// it, so it is empty between calls.
        /// </summary>
        private List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// True after btnClonar, so clearing the id does not trigger LocalizarRegistro; btnNovo,
        /// LocalizarRegistro and excluirRegistro set it back to false.
        /// </summary>
        private bool clonarRegistro;
        /// <summary>
        /// "S" makes the next brand save an insert and "N" an update of IdBandeira; it starts as
        /// "S", a grid double-click sets "N", and a successful save sets "S" again.
        /// </summary>
        private String AcaoBandeira = "S";
        /// <summary>
        /// Key of the brand link row picked in gridBandeira, read from the row's first cell; 0
        /// means no row is picked, and then button1 does nothing.
        /// </summary>
        private int IdBandeira;
        private IContainer components;
        private TextBox ctl_nome_forma_pagamento;
        private Label lbl_nome_forma_pagamento;
        private TextBox ctl_forma_pagamento_id;
        private Label lbl_forma_pagamento_id;
        private ErrorProvider errorProvider1;
        public ComboBox ctl_destino;
        private Label lbl_destino;
        private TabControl Dados;
        private TabPage tabDados;
        private GroupBox gbRecebimento;
        public ComboBox ctl_conta_bancaria_recebimento_Id;
        private Label lbl_conta_bancaria_recebimento_Id;
        public ComboBox ctl_centro_receita_recebimento_id;
        private System.Windows.Forms.Button button7;
        private Label lbl_centro_receita_recebimento_id;
        public ComboBox ctl_plano_conta_recebimento_id;
        private System.Windows.Forms.Button button8;
        private Label lbl_plano_conta_recebimento_id;
        private GroupBox gbPagamento;
        public ComboBox ctl_conta_bancaria_pagamento_Id;
        private Label lbl_conta_bancaria_pagamento_Id;
        public ComboBox ctl_centro_custo_pagamento_id;
        private System.Windows.Forms.Button button5;
        private Label lbl_centro_custo_pagamento_id;
        public ComboBox ctl_plano_conta_pagamento_id;
        private System.Windows.Forms.Button button6;
        private Label lbl_plano_conta_pagamento_id;
        private GroupBox gbCompra;
        public ComboBox ctl_conta_bancaria_compra_Id;
        private Label lbl_conta_bancaria_compra_Id;
        public ComboBox ctl_centro_custo_compra_id;
        private System.Windows.Forms.Button button3;
        private Label lbl_centro_custo_compra_id;
        public ComboBox ctl_plano_conta_compra_id;
        private System.Windows.Forms.Button button4;
        private Label lbl_plano_conta_compra_id;
        private GroupBox gbVenda;
        public ComboBox ctl_conta_bancaria_venda_Id;
        private Label lbl_conta_bancaria_venda_Id;
        public ComboBox ctl_centro_receita_venda_id;
        private System.Windows.Forms.Button button2;
        private Label lbl_centro_receita_venda_id;
        public ComboBox ctl_plano_conta_venda_id;
        private System.Windows.Forms.Button btnPlanoContas;
        private Label lbl_plano_conta_venda_id;
        private TabPage tabBandeiraCartao;
        private DataGridView gridBandeira;
        private GroupBox groupBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnSalvarBandeira;
        private ComboBox txtBandeira;
        private Label label61;
        public ComboBox ctl_hitorico_recebimento_Id;
        private Label lbl_hitorico_recebimento_Id;
        public ComboBox ctl_hitorico_pagamento_Id;
        private Label lbl_hitorico_pagamento_Id;
        private CheckBox ctl_exibir_conta_pagamento;
        public ComboBox txtTecla;
        private Label label17;
        private CheckBox ctl_tef;
        private CheckBox ctl_cartao;
        private CheckBox ctl_inativo;
        public ComboBox ctl_tipo_documento_id_venda_id;
        private Label lbl_tipo_documento_id_venda_id;
        public ComboBox ctl_tipo_documento_id_compra_id;
        private Label lbl_tipo_documento_id_compra_id;
        public ComboBox ctl_tipo_documento_id_recebimento_Id;
        private Label lbl_tipo_documento_id_recebimento_Id;
        public ComboBox ctl_tipo_documento_id_pagamento_Id;
        private Label lbl_tipo_documento_id_pagamento_Id;
        private CheckBox ctl_troco;
        private CheckBox ctl_entrada;
        private CheckBox ctl_exibir_conta_recebimento;
        private MaskedNumber.MaskedNumber ctl_valor_minimo_venda;
        private Label lbl_valor_minimo_venda;
        private Label lbl_percentual_desconto;
        private MaskedNumber.MaskedNumber ctl_percentual_desconto;
        private System.Windows.Forms.Button button9;
        private TextBox txtFornecedor;
        private TextBox ctl_fornecedor_id;
        private Label lbl_fornecedor_id;
        public System.Windows.Forms.Button btnClonar;
        private Label lbl_nome_forma_pagamento_nfe;
        private TextBox ctl_forma_pagamento_nfe_id;
        private Label lbl_forma_pagamento_nfe_id;
        private System.Windows.Forms.Button button10;
        private TextBox ctl_codigo_adm_mfe_sat;
        private Label label1;
        /// <summary>
        /// Business object for payment methods and their brand links; every load, save, delete and
        /// shortcut-key check on this form goes through it.
        /// </summary>
        BLL.FormaPagamentoBll bll = new BLL.FormaPagamentoBll();
        /// <summary>
        /// Separate business object, used only to look up the name of the NFe payment form.
        /// </summary>
        BLL.FormaPagamentoNFeBll bll2 = new BLL.FormaPagamentoNFeBll();
        /// <summary>
        /// Builds the controls first, because the two base-class helpers receive Controls and need
        /// it populated.
        /// </summary>
        public FrmFormaPagamentoDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }   
        /// <summary>
        /// Binds gridBandeira to the brand links of the given payment method; on an error it shows
        /// the message and the grid keeps its previous source.
        /// </summary>
        private void carregaFormaPagamentoBandeira(int IdFormaPagamento)
        {
            try
            {
                gridBandeira.DataSource = bll.carregaFormaPagamentoBandeira(IdFormaPagamento);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Gives gridBandeira four column specs: three id columns marked hidden with "x" and a
        /// visible 200-wide brand name column. The first spec, Id. Forma Bandeira, matches the cell
        /// that gridBandeira_CellDoubleClick reads as the link key.
        /// </summary>
        private void formataGridBandeira()
        {
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Forma Bandeira";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Forma";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Bandeira";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Bandeira";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(this.gridBandeira, al_colunas);
            // The helper receives the whole list at once; clearing it right after stops repeated
            // calls from LocalizarRegistro from stacking duplicate specs.
            al_colunas.Clear();
        }        
        private void FrmFormaPagamentoDetalhe_Activated(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Starts a new record: clears the text boxes, disables the id box so the id stays empty,
        /// and resets the clone flag. With the empty id, SalvarRegistro chooses "incluir".
        /// </summary>
        private void btnNovo_Click(object sender, System.EventArgs e)
        {
           FormsUteis.limparTextBoxes(this);
            ctl_forma_pagamento_id.Enabled = false;
            clonarRegistro = false;
            ctl_nome_forma_pagamento.Focus();
        }
        /// <summary>
        /// After a successful save, clears the text boxes and re-enables the id box so the next id
        /// can be typed and loaded; on a failure or a No answer the form keeps its values.
        /// </summary>
        private void btnSalvar_Click(object sender, System.EventArgs e)
        {
            if (SalvarRegistro() == true)
            {
                FormsUteis.limparTextBoxes(this);
                ctl_forma_pagamento_id.Enabled = true;
                ctl_forma_pagamento_id.Focus();
            }

        }        
        /// <summary>
        /// Returns false when a required-field check fails or the chosen shortcut key is already
        /// taken. Before any check it can change the two Permitir checkboxes, so the saved values
        /// may differ from what the user ticked.
        /// </summary>
        private Boolean ValidaCampoObrigatorio()
        {
            Boolean Retorno = true;

            // Index 2 is "3 - Cheques/Emitidos" in the designer item list. For that destino, after
            // a warning, receiving accounts is forced off and paying accounts forced on.
            switch (ctl_destino.SelectedIndex)
            {
                case 2:
                    if (this.ctl_exibir_conta_recebimento.Checked)
                    {
                        MessageBox.Show("A Opção PERMITIR RECEBIMENTO DE CONTA não é valido p/ Forma de Pagamento com Desitno (Cheque Emitido) !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.ctl_exibir_conta_recebimento.Checked = false;
                        this.ctl_exibir_conta_pagamento.Checked = true;
                    }
                    break;
            }

            // Both containers are checked: the form itself and the Dados tab page, whose controls
            // sit inside the TabControl. Neither result short-circuits, so the second check still
            // runs when the first fails.
            if (UteisForms.campoObrigatorio(this) == false)
            {
                Retorno = false;
            }

            if (UteisForms.campoObrigatorio(Dados.Controls["tabDados"]) == false)
            {
                Retorno = false;
            }
            // An empty key skips this check. Otherwise VerificarTecla gets the current id together
            // with the key, and a false result shows the warning and returns false at once,
            // whatever Retorno holds.
            if (txtTecla.Text != "")
            {
                if (!bll.VerificarTecla(ctl_forma_pagamento_id.Text, txtTecla.Text))
                {
                    MessageBox.Show("A tecla " + txtTecla.Text + " já está atribuida a outra forma de pagamento !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return Retorno;
        }

        /// <summary>
        /// Asks for confirmation, validates, and then copies every field into a new FormaPagamento
        /// before calling bll.SalvarRegistro. Returns false when the user answers No, when
        /// validation fails, or when an exception is caught and shown. Otherwise it returns
        /// whatever the business object reports.
        /// </summary>
        private Boolean SalvarRegistro()
        {
            FormaPagamento OBJ_FORMA_PAGAMENTO = new FormaPagamento();
            string comando;
            Boolean Retorno = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {

                // Validation runs only after the user confirms, so a failed check still means the
                // user answered Yes first.
                if (ValidaCampoObrigatorio() == false)
                {
                    return false;
                }
                try
                {
                    // Defaults come first: destino starts at "" and each account, centre, bank and
                    // history id at 0, so any of those combos left without a selection is saved as
                    // 0.
                    OBJ_FORMA_PAGAMENTO.destino = "";
                    OBJ_FORMA_PAGAMENTO.plano_conta_venda_id = 0;
                    OBJ_FORMA_PAGAMENTO.centro_receita_venda_id = 0;
                    OBJ_FORMA_PAGAMENTO.conta_bancaria_venda_Id = 0;
                    OBJ_FORMA_PAGAMENTO.plano_conta_compra_id = 0;
                    OBJ_FORMA_PAGAMENTO.centro_custo_compra_id = 0;
                    OBJ_FORMA_PAGAMENTO.conta_bancaria_compra_Id = 0;
                    OBJ_FORMA_PAGAMENTO.plano_conta_pagamento_id = 0;
                    OBJ_FORMA_PAGAMENTO.centro_custo_pagamento_id = 0;
                    OBJ_FORMA_PAGAMENTO.conta_bancaria_pagamento_Id = 0;
                    OBJ_FORMA_PAGAMENTO.hitorico_pagamento_Id = 0;
                    OBJ_FORMA_PAGAMENTO.plano_conta_recebimento_id = 0;
                    OBJ_FORMA_PAGAMENTO.centro_receita_recebimento_id = 0;
                    OBJ_FORMA_PAGAMENTO.conta_bancaria_recebimento_Id = 0;
                    OBJ_FORMA_PAGAMENTO.hitorico_recebimento_Id = 0;
                    OBJ_FORMA_PAGAMENTO.administradora_cartao_id = 0;
                    // The NFe payment code and the MFE/SAT administrator code are copied as plain
                    // text without any check.
                    OBJ_FORMA_PAGAMENTO.forma_pagamento_nfe_id = ctl_forma_pagamento_nfe_id.Text;
                    OBJ_FORMA_PAGAMENTO.codigo_adm_mfe_sat = ctl_codigo_adm_mfe_sat.Text;

                    // An empty id means a new row (incluir); otherwise the id is parsed and the
                    // row updated (alterar). After btnClonar the id is empty, so a clone is saved
                    // as a new row with the copied settings. Text that is not a plain integer
                    // makes int.Parse throw, and the catch below shows the message and returns
                    // false.
                    if (string.IsNullOrEmpty(ctl_forma_pagamento_id.Text))
                    {
                        comando = "incluir";
                    }
                    else
                    {
                        comando = "alterar";
                        OBJ_FORMA_PAGAMENTO.forma_pagamento_id = int.Parse(ctl_forma_pagamento_id.Text);
                    }

                    OBJ_FORMA_PAGAMENTO.nome_forma_pagamento = this.ctl_nome_forma_pagamento.Text;
                    // Only the first character of the combo text is stored: "3 - Cheques/Emitidos"
                    // gives "3". LocalizarRegistro reverses this as 3 - 1 = index 2.
                    if (this.ctl_destino.Text != "")
                    {
                        OBJ_FORMA_PAGAMENTO.destino = this.ctl_destino.Text.Substring(0, 1);
                    }

                    // The administrator id comes from the supplier id box; empty keeps the default
                    // 0, and non-numeric text throws into the catch.
                    if (ctl_fornecedor_id.Text != "")
                    {
                        OBJ_FORMA_PAGAMENTO.administradora_cartao_id = Convert.ToInt32(ctl_fornecedor_id.Text);
                    }

                    // Each SelectedValue is unboxed straight to int, so it must be an int from the
                    // id column that carregaCombo bound; null, meaning no selection, keeps the
                    // default 0.
                    if (this.ctl_plano_conta_venda_id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.plano_conta_venda_id = (int)this.ctl_plano_conta_venda_id.SelectedValue;
                    }

                    if (this.ctl_centro_receita_venda_id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.centro_receita_venda_id = (int)this.ctl_centro_receita_venda_id.SelectedValue;
                    }

                    if (this.ctl_conta_bancaria_venda_Id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.conta_bancaria_venda_Id = (int)this.ctl_conta_bancaria_venda_Id.SelectedValue;
                    }


                    if (this.ctl_plano_conta_compra_id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.plano_conta_compra_id = (int)this.ctl_plano_conta_compra_id.SelectedValue;
                    }

                    if (this.ctl_centro_custo_compra_id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.centro_custo_compra_id = (int)this.ctl_centro_custo_compra_id.SelectedValue;
                    }

                    if (this.ctl_conta_bancaria_compra_Id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.conta_bancaria_compra_Id = (int)this.ctl_conta_bancaria_compra_Id.SelectedValue;
                    }

                    if (this.ctl_plano_conta_pagamento_id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.plano_conta_pagamento_id = (int)this.ctl_plano_conta_pagamento_id.SelectedValue;
                    }

                    if (this.ctl_centro_custo_pagamento_id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.centro_custo_pagamento_id = (int)this.ctl_centro_custo_pagamento_id.SelectedValue;
                    }

                    if (this.ctl_conta_bancaria_pagamento_Id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.conta_bancaria_pagamento_Id = (int)this.ctl_conta_bancaria_pagamento_Id.SelectedValue;
                    }

                    if (this.ctl_hitorico_pagamento_Id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.hitorico_pagamento_Id = (int)this.ctl_hitorico_pagamento_Id.SelectedValue;
                    }

                    if (this.ctl_plano_conta_recebimento_id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.plano_conta_recebimento_id = (int)this.ctl_plano_conta_recebimento_id.SelectedValue;
                    }

                    if (this.ctl_centro_receita_recebimento_id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.centro_receita_recebimento_id = (int)this.ctl_centro_receita_recebimento_id.SelectedValue;
                    }

                    if (this.ctl_conta_bancaria_recebimento_Id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.conta_bancaria_recebimento_Id = (int)this.ctl_conta_bancaria_recebimento_Id.SelectedValue;
                    }

                    if (this.ctl_hitorico_recebimento_Id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.hitorico_recebimento_Id = (int)this.ctl_hitorico_recebimento_Id.SelectedValue;
                    }


                    // Flags are stored as "S" or "N". The second test in each else branch is
                    // always true when it is reached, so every flag gets one of the two values.
                    if (ctl_exibir_conta_pagamento.Checked)
                    {
                        OBJ_FORMA_PAGAMENTO.exibir_conta_pagamento = "S";
                    }
                    else
                         if (ctl_exibir_conta_pagamento.Checked == false)
                    {
                        OBJ_FORMA_PAGAMENTO.exibir_conta_pagamento = "N";
                    }
                    if (ctl_exibir_conta_recebimento.Checked)
                    {
                        OBJ_FORMA_PAGAMENTO.exibir_conta_recebimento = "S";
                    }
                    else
                         if (ctl_exibir_conta_recebimento.Checked == false)
                    {
                        OBJ_FORMA_PAGAMENTO.exibir_conta_recebimento = "N";
                    }
                    // The key text is saved exactly as shown, including "" when the blank first
                    // item is chosen.
                    OBJ_FORMA_PAGAMENTO.tecla_fechamento = txtTecla.Text;
                    if (ctl_cartao.Checked)
                    {
                        OBJ_FORMA_PAGAMENTO.cartao = "S";
                    }
                    if (ctl_cartao.Checked == false)
                    {
                        OBJ_FORMA_PAGAMENTO.cartao = "N";
                    }
                    if (ctl_tef.Checked)
                    {
                        OBJ_FORMA_PAGAMENTO.tef = "S";
                    }
                    if (ctl_tef.Checked == false)
                    {
                        OBJ_FORMA_PAGAMENTO.tef = "N";
                    }
                    if (ctl_inativo.Checked)
                    {
                        OBJ_FORMA_PAGAMENTO.inativo = "S";
                    }
                    else
                    {
                        OBJ_FORMA_PAGAMENTO.inativo = "N";
                    }
                     // All four departamento ids are fixed at 1; no control on this form sets
                     // them.
                     OBJ_FORMA_PAGAMENTO.departamento_venda_id = 1;
                    OBJ_FORMA_PAGAMENTO.departamento_compra_id = 1;
                    OBJ_FORMA_PAGAMENTO.departamento_recebimento_Id = 1;
                    OBJ_FORMA_PAGAMENTO.departamento_pagamento_id = 1;
                    // Unlike the other lookups, the tipo_documento ids get no 0 default above. An
                    // empty combo leaves whatever value FormaPagamento starts with.
                    if (this.ctl_tipo_documento_id_compra_id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.tipo_documento_id_compra_id = (int)this.ctl_tipo_documento_id_compra_id.SelectedValue;
                    }
                    if (this.ctl_tipo_documento_id_recebimento_Id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.tipo_documento_id_recebimento_Id = (int)this.ctl_tipo_documento_id_recebimento_Id.SelectedValue;
                    }
                    if (this.ctl_tipo_documento_id_pagamento_Id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.tipo_documento_id_pagamento_Id = (int)this.ctl_tipo_documento_id_pagamento_Id.SelectedValue;
                    }
                    if (this.ctl_tipo_documento_id_venda_id.SelectedValue != null)
                    {
                        OBJ_FORMA_PAGAMENTO.tipo_documento_id_venda_id = (int)this.ctl_tipo_documento_id_venda_id.SelectedValue;
                    }
                    if (ctl_troco.Checked)
                    {
                        OBJ_FORMA_PAGAMENTO.troco = "S";
                    }
                    else
                    {
                        OBJ_FORMA_PAGAMENTO.troco = "N";
                    }
                    // ctl_entrada, labelled Exibir na Entrada de Notas, is stored in the field
                    // named tipo.
                    if (ctl_entrada.Checked)
                    {
                        OBJ_FORMA_PAGAMENTO.tipo = "S";
                    }
                    else
                    {
                        OBJ_FORMA_PAGAMENTO.tipo = "N";
                    }
                    // Both amounts are taken from the MaskedNumber Value property, not from their
                    // formatted Text.
                    OBJ_FORMA_PAGAMENTO.valor_minimo_venda = ctl_valor_minimo_venda.Value;
                    OBJ_FORMA_PAGAMENTO.percentual_desconto = ctl_percentual_desconto.Value;
                    // The form instance and its Name are passed along with the object and the
                    // command.
                    Retorno = bll.SalvarRegistro(OBJ_FORMA_PAGAMENTO, comando, this, Name);
                }
                catch (System.Exception ex)
                {
                    // Any exception while building or saving the record is shown here, and Retorno
                    // stays false.
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            return Retorno;
        }        
        /// <summary>
        /// Applies field settings for the forma_pagamento table to the form and to its Dados tab,
        /// binds all combos, and then takes the record id from Tag. The order matters: setting
        /// ctl_forma_pagamento_id.Text fires TextChanged, which loads the record and assigns
        /// SelectedValue on every combo, so the combos must be bound before that.
        /// </summary>
        private void FrmFormaPagamentoDetalhe_Load(object sender, EventArgs e)
        {            
            UteisForms.configurarCampos("forma_pagamento",this);
            UteisForms.configurarCampos("forma_pagamento", Dados.Controls["tabDados"]);
            carregaCombo();
            // A null Tag becomes "", which leaves the form blank for a new record.
            string IdFormaPagamento = this.Tag?.ToString() ?? "";
            if (IdFormaPagamento != "")
            {
                ctl_forma_pagamento_id.Text = IdFormaPagamento;
            }
        }
        /// <summary>
        /// Binds each lookup combo with UteisForms.carregaCombo, passing the SQL, the combo and its
        /// value and display columns, and stores the returned combo back into the field. While the
        /// id box is empty, each combo is then set to index -1, so a new record starts with nothing
        /// chosen. Any failure stops the remaining bindings and only shows the message.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // Both history combos read the same table, as do the other pairs and groups of
                // four below; each combo still gets its own binding.
                ctl_hitorico_pagamento_Id = UteisForms.carregaCombo("SELECT  historico_id , nome_historico FROM  historico (NOLOCK) order by nome_historico", ctl_hitorico_pagamento_Id, "historico_id", "nome_historico");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_hitorico_pagamento_Id.SelectedIndex = -1;
                }
                ctl_hitorico_recebimento_Id = UteisForms.carregaCombo("SELECT  historico_id , nome_historico FROM  historico (NOLOCK) order by nome_historico ", ctl_hitorico_recebimento_Id, "historico_id", "nome_historico");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_hitorico_recebimento_Id.SelectedIndex = -1;
                }
                ctl_centro_custo_compra_id = UteisForms.carregaCombo(@"SELECT centro_custo_id, nome_centro_custo  FROM centro_custo (NOLOCK) order by nome_centro_custo  ",  ctl_centro_custo_compra_id, "centro_custo_id", "nome_centro_custo");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_centro_custo_compra_id.SelectedIndex = -1;
                }
                ctl_centro_custo_pagamento_id = UteisForms.carregaCombo(@"SELECT centro_custo_id, nome_centro_custo  FROM centro_custo (NOLOCK) order by nome_centro_custo   ",  ctl_centro_custo_pagamento_id, "centro_custo_id", "nome_centro_custo");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_centro_custo_pagamento_id.SelectedIndex = -1;
                }
                // The chart-of-accounts combos list only rows with inativo = 'N' and TIPO_CONTA =
                // 'A', so a saved id outside that set has no matching item when a record loads.
                ctl_plano_conta_venda_id = UteisForms.carregaCombo(@"SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N'  AND TIPO_CONTA = 'A' order by descricao_conta  ",  ctl_plano_conta_venda_id, "plano_conta_id", "descricao_conta");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_plano_conta_venda_id.SelectedIndex = -1;
                }
                ctl_plano_conta_compra_id = UteisForms.carregaCombo(@"SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N' AND TIPO_CONTA = 'A' order by descricao_conta  ",  ctl_plano_conta_compra_id, "plano_conta_id", "descricao_conta");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_plano_conta_compra_id.SelectedIndex = -1;
                }
                ctl_plano_conta_pagamento_id = UteisForms.carregaCombo(@"SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N' AND TIPO_CONTA = 'A' order by descricao_conta   ",  ctl_plano_conta_pagamento_id, "plano_conta_id", "descricao_conta");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_plano_conta_pagamento_id.SelectedIndex = -1;
                }
                ctl_plano_conta_recebimento_id = UteisForms.carregaCombo(@"SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N' AND TIPO_CONTA = 'A' order by descricao_conta  ",  ctl_plano_conta_recebimento_id, "plano_conta_id", "descricao_conta");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_plano_conta_recebimento_id.SelectedIndex = -1;
                }
                ctl_centro_receita_venda_id = UteisForms.carregaCombo(@" SELECT centro_receita_id, nome_centro_receita  FROM centro_receita (NOLOCK) order by nome_centro_receita", ctl_centro_receita_venda_id, "centro_receita_id", "nome_centro_receita");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_centro_receita_venda_id.SelectedIndex = -1;
                }
                ctl_centro_receita_recebimento_id = UteisForms.carregaCombo(@" SELECT centro_receita_id, nome_centro_receita  FROM centro_receita (NOLOCK) order by nome_centro_receita", ctl_centro_receita_recebimento_id, "centro_receita_id", "nome_centro_receita");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_centro_receita_recebimento_id.SelectedIndex = -1;
                }
                // Bank account combos show numero_conta and their query has no ORDER BY, so items
                // come in whatever order the server returns.
                ctl_conta_bancaria_venda_Id = UteisForms.carregaCombo(@" SELECT conta_bancaria_id, numero_conta  FROM conta_bancaria (NOLOCK) ", ctl_conta_bancaria_venda_Id, "conta_bancaria_id", "numero_conta");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_conta_bancaria_venda_Id.SelectedIndex = -1;
                }
                ctl_conta_bancaria_compra_Id = UteisForms.carregaCombo(@" SELECT conta_bancaria_id, numero_conta  FROM conta_bancaria (NOLOCK) ", ctl_conta_bancaria_compra_Id, "conta_bancaria_id", "numero_conta");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_conta_bancaria_compra_Id.SelectedIndex = -1;
                }
                ctl_conta_bancaria_pagamento_Id = UteisForms.carregaCombo(@" SELECT conta_bancaria_id, numero_conta  FROM conta_bancaria (NOLOCK) ", ctl_conta_bancaria_pagamento_Id, "conta_bancaria_id", "numero_conta");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_conta_bancaria_pagamento_Id.SelectedIndex = -1;
                }
                ctl_conta_bancaria_recebimento_Id = UteisForms.carregaCombo(@" SELECT conta_bancaria_id, numero_conta  FROM conta_bancaria (NOLOCK) ", ctl_conta_bancaria_recebimento_Id, "conta_bancaria_id", "numero_conta");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_conta_bancaria_recebimento_Id.SelectedIndex = -1;
                }
                // The brand combo is bound without the -1 reset that the other combos get.
                txtBandeira = UteisForms.carregaCombo(@" SELECT bandeira_cartao_id , nome_bandeira FROM bandeira_cartao (NOLOCK) ", txtBandeira, "bandeira_cartao_id", "nome_bandeira");
                ctl_tipo_documento_id_compra_id = UteisForms.carregaCombo(@" SELECT tipo_documento_id , nome_tipo_documento  FROM tipo_documento (NOLOCK) ", ctl_tipo_documento_id_compra_id, "tipo_documento_id", "nome_tipo_documento");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_tipo_documento_id_compra_id.SelectedIndex = -1;
                }
                ctl_tipo_documento_id_venda_id = UteisForms.carregaCombo(@" SELECT tipo_documento_id , nome_tipo_documento  FROM tipo_documento (NOLOCK) ", ctl_tipo_documento_id_venda_id, "tipo_documento_id", "nome_tipo_documento");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_tipo_documento_id_venda_id.SelectedIndex = -1;
                }
                ctl_tipo_documento_id_pagamento_Id = UteisForms.carregaCombo(@" SELECT tipo_documento_id , nome_tipo_documento  FROM tipo_documento (NOLOCK) ", ctl_tipo_documento_id_pagamento_Id, "tipo_documento_id", "nome_tipo_documento");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_tipo_documento_id_pagamento_Id.SelectedIndex = -1;
                }
                ctl_tipo_documento_id_recebimento_Id = UteisForms.carregaCombo(@" SELECT tipo_documento_id , nome_tipo_documento  FROM tipo_documento (NOLOCK) ", ctl_tipo_documento_id_recebimento_Id, "tipo_documento_id", "nome_tipo_documento");
                if (ctl_forma_pagamento_id.Text == "")
                {
                    ctl_tipo_documento_id_recebimento_Id.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// After a successful insert or update of a brand link, reloads the grid for the current
        /// payment method, clears the brand combo, and puts the editor back in insert mode with no
        /// row picked.
        /// </summary>
        private void btnSalvarBandeira_Click(object sender, System.EventArgs e)
        {
            if (SalvarRegistroBandeira() == true)
            {
                // The id box must hold an integer here; int.Parse throws otherwise.
                carregaFormaPagamentoBandeira(int.Parse(ctl_forma_pagamento_id.Text));
                limpaBandeira();
                AcaoBandeira = "S";
                IdBandeira = 0;
            }
        }

        /// <summary>
        /// Sets SelectedValue to -1; because no bound item carries that id, the combo ends with no
        /// selection.
        /// </summary>
        private void limpaBandeira()
        {
            txtBandeira.SelectedValue = -1;
        }
        /// <summary>
        /// Builds a FormaPagamentoCartao from the current payment id and the chosen brand, then
        /// passes it to bll.SalvarRegistroBandeira with "incluir" or "alterar" according to
        /// AcaoBandeira. Both ids default to -1 when their inputs are empty, so an unset value
        /// reaches the business layer as -1, not 0.
        /// </summary>
        private Boolean SalvarRegistroBandeira()
        {
            FormaPagamentoCartao OBJ_FORMA_PAGAMENTO_BANDEIRA = new FormaPagamentoCartao();
            String comando =null;
            Boolean Retorno = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {

                try
                {
                    // Any AcaoBandeira other than "S" or "N" would leave comando null; the form
                    // itself only ever sets those two values.
                    if (AcaoBandeira =="S")
                    {
                        comando = "incluir";
                    }
                    else if (AcaoBandeira =="N")
                    {
                        comando = "alterar";
                        OBJ_FORMA_PAGAMENTO_BANDEIRA.IdFormaPagamentoCartao = IdBandeira;
                    }
                    OBJ_FORMA_PAGAMENTO_BANDEIRA.IdFormaPagamento = -1;
                    OBJ_FORMA_PAGAMENTO_BANDEIRA.IdBandeira = -1;
                    if (ctl_forma_pagamento_id.Text != "")
                    {
                        OBJ_FORMA_PAGAMENTO_BANDEIRA.IdFormaPagamento = int.Parse(ctl_forma_pagamento_id.Text);
                    }
                    if (txtBandeira.Text != "")
                    {
                        // The cast works because the combo is bound to bandeira_cartao_id. If
                        // typed text matches no item, SelectedValue is null and the unboxing
                        // throws into the catch below.
                        OBJ_FORMA_PAGAMENTO_BANDEIRA.IdBandeira = (int)txtBandeira.SelectedValue;
                    }
                    Retorno = bll.SalvarRegistroBandeira(OBJ_FORMA_PAGAMENTO_BANDEIRA, comando, this, Name);
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            return Retorno;
        }

        /// <summary>
        /// Picks a brand link for editing. The first cell of the current row gives IdBandeira,
        /// AcaoBandeira switches to update mode, and the stored link is fetched so the brand combo
        /// shows its brand. The parse runs before the try, so an empty or non-numeric first cell
        /// throws out of this handler.
        /// </summary>
        private void gridBandeira_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            IdBandeira = int.Parse(gridBandeira.CurrentRow.Cells[0].Value.ToString());
            AcaoBandeira = "N";
            try
            {
                string FormaPagto = ctl_forma_pagamento_id.Text;
                FormaPagamentoCartao ObjFormaPagamentoBandeira = null;
                // The link is looked up by its own key, the id taken from the grid row.
                ObjFormaPagamentoBandeira = bll.LocalizarRegistroBandeira(IdBandeira.ToString());

                if (ObjFormaPagamentoBandeira != null)
                {
                    // Setting SelectedValue picks the combo item whose bandeira_cartao_id matches
                    // the stored brand.
                    txtBandeira.SelectedValue = ObjFormaPagamentoBandeira.IdBandeira;
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Erro :  " + ex.Message, "Atenção!",
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        private void FrmFormaPagamentoDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Opens the chart-of-accounts search as a modal dialog. It passes this form's name, a
        /// mode, and the names of the tab control, tab page, group box and combo that hold
        /// ctl_plano_conta_venda_id. The other search buttons below follow the same pattern for
        /// their own group box and combo.
        /// </summary>
        private void btnPlanoContas_Click(object sender, EventArgs e)
        {
             FrmPesquisaPlanoContas tela = new FrmPesquisaPlanoContas("FrmFormaPagamentoDetalhe", "detalhe", "Dados", "tabDados", "", "", "gbVenda", "ctl_plano_conta_venda_id");
            tela.ShowDialog();
        }

        /// <summary>
        /// Revenue-centre search for the Venda group's combo.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            FrmPesquisaCentroReceita tela = new FrmPesquisaCentroReceita("FrmFormaPagamentoDetalhe", "detalhe", "Dados", "tabDados", "", "", "gbVenda", "ctl_centro_receita_venda_id");
            tela.ShowDialog();

        }

        /// <summary>
        /// Chart-of-accounts search for the Compra group's combo.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            FrmPesquisaPlanoContas tela = new FrmPesquisaPlanoContas("FrmFormaPagamentoDetalhe", "detalhe", "Dados", "tabDados", "", "", "gbCompra", "ctl_plano_conta_compra_id");
            tela.ShowDialog();
        }

        /// <summary>
        /// Chart-of-accounts search for the Pagamento group's combo.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            FrmPesquisaPlanoContas tela = new FrmPesquisaPlanoContas("FrmFormaPagamentoDetalhe", "detalhe", "Dados", "tabDados", "", "", "gbPagamento", "ctl_plano_conta_pagamento_id");
            tela.ShowDialog();

        }

        /// <summary>
        /// Chart-of-accounts search for the Recebimento group's combo.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            FrmPesquisaPlanoContas tela = new FrmPesquisaPlanoContas("FrmFormaPagamentoDetalhe", "detalhe", "Dados", "tabDados", "", "", "gbRecebimento", "ctl_plano_conta_recebimento_id");
            tela.ShowDialog();

        }

        /// <summary>
        /// Revenue-centre search for the Recebimento group's combo.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            FrmPesquisaCentroReceita tela = new FrmPesquisaCentroReceita("FrmFormaPagamentoDetalhe", "detalhe", "Dados", "tabDados", "", "", "gbRecebimento", "ctl_centro_receita_recebimento_id");
            tela.ShowDialog();
        }

        /// <summary>
        /// Cost-centre search for the Compra group's combo.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            FrmPesquisaCentroCusto tela = new FrmPesquisaCentroCusto("FrmFormaPagamentoDetalhe", "detalhe", "Dados", "tabDados", "", "", "gbCompra", "ctl_centro_custo_compra_id");
            tela.ShowDialog();
        }

        /// <summary>
        /// Cost-centre search for the Pagamento group's combo.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            FrmPesquisaCentroCusto tela = new FrmPesquisaCentroCusto("FrmFormaPagamentoDetalhe", "detalhe", "Dados", "tabDados", "", "", "gbPagamento", "ctl_centro_custo_pagamento_id");
            tela.ShowDialog();
        }

        /// <summary>
        /// Validating handler for the destino combo: it shows or clears the error icon on
        /// errorProvider1. It never sets e.Cancel, so focus can still leave an empty field.
        /// </summary>
        private void txtDestino_Validating(object sender, CancelEventArgs e)
        {
            if (this.ctl_destino.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.ctl_destino, "Informe a Destino - Campo obrigatório!");
            }
            else
            {
                this.errorProvider1.SetError(this.ctl_destino, "");
            }
        }

        /// <summary>
        /// Lets through digits, comma and backspace (char 8) and swallows every other key press;
        /// pasted text does not pass through KeyPress.
        /// </summary>
        private void ctl_forma_pagamento_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!Char.IsDigit(e.KeyChar)) && (e.KeyChar != ',') && (e.KeyChar != 8))
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Every change to the id box loads the record, except while clonarRegistro is true;
        /// btnClonar sets it so that clearing the id keeps the copied values.
        /// </summary>
        private void ctl_forma_pagamento_id_TextChanged(object sender, EventArgs e)
        {
            if (!clonarRegistro)
            {
                LocalizarRegistro();
            }          
        }
        /// <summary>
        /// Clears the text boxes, then fills the form from bll.LocalizarRegistro for the id in the
        /// box. When nothing is found, the fields stay cleared and the brand grid keeps its
        /// previous rows. Tag is "0" during the load and "" afterwards, but an exception leaves it
        /// at "0". Because clonarRegistro is reset at the start, a clone ends as soon as any record
        /// loads.
        /// </summary>
        private void LocalizarRegistro()
        {
            ctl_forma_pagamento_id.Tag = "0";
            clonarRegistro = false;
            try
            {
                // The id is read before the clear call, so the clearing helper cannot change the
                // value used for the lookup.
                string IdFormaPagamento = ctl_forma_pagamento_id.Text;
                FormaPagamento ObjFormaPagamento = null;
                UteisForms.limparTextBoxes(this);
                ObjFormaPagamento = bll.LocalizarRegistro(IdFormaPagamento);
               
                if (ObjFormaPagamento != null)
                {
                    ctl_nome_forma_pagamento.Text = ObjFormaPagamento.nome_forma_pagamento;
                    // Worked case: destino "3" gives index 3 - 1 = 2, the Cheques/Emitidos item.
                    // An empty destino leaves the combo as it was, and a non-numeric one throws
                    // into the catch.
                    if (ObjFormaPagamento.destino != "")
                    {
                        ctl_destino.SelectedIndex = Convert.ToInt32(ObjFormaPagamento.destino)- 1 ;
                    }
                    ctl_codigo_adm_mfe_sat.Text = ObjFormaPagamento.codigo_adm_mfe_sat;
                    // Each lookup id is applied through SelectedValue; an id of 0, or one missing
                    // from the combo's list, selects nothing.
                    ctl_plano_conta_venda_id. SelectedValue = ObjFormaPagamento.plano_conta_venda_id;
                    ctl_centro_receita_venda_id.SelectedValue = ObjFormaPagamento.centro_receita_venda_id;
                    ctl_conta_bancaria_venda_Id.SelectedValue = ObjFormaPagamento.conta_bancaria_venda_Id;
                    ctl_plano_conta_compra_id.SelectedValue= ObjFormaPagamento.plano_conta_compra_id ;
                    ctl_centro_custo_compra_id.SelectedValue = ObjFormaPagamento.centro_custo_compra_id;
                    ctl_conta_bancaria_compra_Id.SelectedValue = ObjFormaPagamento.conta_bancaria_compra_Id;
                    ctl_plano_conta_pagamento_id.SelectedValue = ObjFormaPagamento.plano_conta_pagamento_id ;
                    ctl_centro_custo_pagamento_id.SelectedValue = ObjFormaPagamento.centro_custo_pagamento_id;
                    ctl_conta_bancaria_pagamento_Id.SelectedValue = ObjFormaPagamento.conta_bancaria_pagamento_Id;
                    ctl_plano_conta_recebimento_id.SelectedValue = ObjFormaPagamento.plano_conta_recebimento_id;
                    ctl_centro_receita_recebimento_id.SelectedValue = ObjFormaPagamento.centro_receita_recebimento_id;
                    ctl_conta_bancaria_recebimento_Id.SelectedValue = ObjFormaPagamento.conta_bancaria_recebimento_Id;
                    ctl_forma_pagamento_nfe_id.Text = ObjFormaPagamento.forma_pagamento_nfe_id;
                    ctl_tipo_documento_id_compra_id.SelectedValue = ObjFormaPagamento.tipo_documento_id_compra_id;
                    ctl_tipo_documento_id_recebimento_Id.SelectedValue = ObjFormaPagamento.tipo_documento_id_recebimento_Id;
                    ctl_tipo_documento_id_pagamento_Id.SelectedValue = ObjFormaPagamento.tipo_documento_id_pagamento_Id;
                    ctl_tipo_documento_id_venda_id.SelectedValue = ObjFormaPagamento.tipo_documento_id_venda_id;
                    // The administrator id is written as text even when it is 0. This fires
                    // ctl_fornecedor_id_TextChanged, which runs buscaFornecedor to fill
                    // txtFornecedor.
                    ctl_fornecedor_id.Text = ObjFormaPagamento.administradora_cartao_id.ToString();

                    ctl_hitorico_pagamento_Id.SelectedValue = ObjFormaPagamento.hitorico_pagamento_Id;
                    ctl_hitorico_recebimento_Id.SelectedValue  = ObjFormaPagamento.hitorico_recebimento_Id;

                    // The two Permitir boxes are set by separate tests. "S" in either field ticks
                    // its box, and "N" in exibir_conta_pagamento clears the pagamento box. The
                    // recebimento box is only ever ticked here, so any other value leaves it as it
                    // was.
                    if (ObjFormaPagamento.exibir_conta_pagamento == "S")
                    {
                        ctl_exibir_conta_pagamento.Checked = true;
                    }
                    else
                         if (ObjFormaPagamento.exibir_conta_recebimento == "N")
                    {
                        ctl_exibir_conta_pagamento.Checked = false;
                    }
                    if (ObjFormaPagamento.exibir_conta_recebimento == "S")
                    {
                        ctl_exibir_conta_recebimento.Checked = true;
                    }
                    if (ObjFormaPagamento.exibir_conta_pagamento == "N")
                    {
                        ctl_exibir_conta_pagamento.Checked = false;
                    }
                    // Setting Text on the key combo selects the matching item, such as "F5"; text
                    // with no matching item is just shown.
                    txtTecla.Text = ObjFormaPagamento.tecla_fechamento;
                    // Values other than "S" and "N" leave the cartão, TEF and inativo boxes
                    // unchanged, whereas troco and entrada treat anything but "S" as unticked.
                    if (ObjFormaPagamento.cartao == "S")
                    {
                        ctl_cartao.Checked = true;
                    }
                    else
                         if (ObjFormaPagamento.cartao == "N")
                    {
                        ctl_cartao.Checked = false;
                    }
                    if (ObjFormaPagamento.tef == "S")
                    {
                        ctl_tef.Checked = true;
                    }
                    else
                         if (ObjFormaPagamento.tef == "N")
                    {
                        ctl_tef.Checked = false;
                    }
                    if (ObjFormaPagamento.inativo == "S")
                    {
                        ctl_inativo.Checked = true;
                    }
                    else
                         if (ObjFormaPagamento.inativo == "N")
                    {
                        ctl_inativo.Checked = false;
                    }
                    if (ObjFormaPagamento.troco == "S")
                    {
                        ctl_troco.Checked = true;
                    }
                    else
                    {
                        ctl_troco.Checked = false;
                    }
                    // The brand grid is loaded and formatted only for a found record, and each
                    // load re-applies the column specs.
                    carregaFormaPagamentoBandeira(int.Parse(ctl_forma_pagamento_id.Text));
                    formataGridBandeira();

                    if (ObjFormaPagamento.tipo == "S")
                    {
                        ctl_entrada.Checked = true;
                    }
                    else
                    {
                        ctl_entrada.Checked = false;
                    }
                    // Both amounts go back through Text, using the default ToString format of the
                    // current culture.
                    ctl_valor_minimo_venda.Text  = ObjFormaPagamento.valor_minimo_venda.ToString();
                    ctl_percentual_desconto.Text  = ObjFormaPagamento.percentual_desconto.ToString();
                }
                ctl_forma_pagamento_id.Tag = "";
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Refuses to delete a payment method still linked to an entry note or an exit note,
        /// checking entry notes first. Only when both counts are 0 does excluirRegistro ask for
        /// confirmation. An empty id does nothing.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (this.ctl_forma_pagamento_id.Text != "")
             {
                if (bll.ExisteFormaEntrada(Convert.ToInt32(ctl_forma_pagamento_id.Text)) > 0)
                {
                    MessageBox.Show("Forma de Pagamento não pode ser excluída.\nExiste uma nota de entrada ligada a ela. ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (bll.ExisteFormaSaida(Convert.ToInt32(ctl_forma_pagamento_id.Text)) > 0)
                {
                    MessageBox.Show("Forma de Pagamento não pode ser excluída.\nExiste uma nota de saída ligada a ela. ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                excluirRegistro();
            }
        }
        /// <summary>
        /// After a Yes, deletes the record, sending only the id and the name in a new
        /// FormaPagamento. Text boxes are cleared only if the business object reports success, but
        /// the clone flag is reset either way.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_forma_pagamento_id.Text + " ? ", "Excluir registro !", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    FormaPagamento OBJ_FORMA_PAGAMENTO = new FormaPagamento();
                    OBJ_FORMA_PAGAMENTO.forma_pagamento_id = Convert.ToInt32(ctl_forma_pagamento_id.Text);
                    OBJ_FORMA_PAGAMENTO.nome_forma_pagamento = this.ctl_nome_forma_pagamento.Text;
                    if (bll.ExcluirRegistro(OBJ_FORMA_PAGAMENTO, Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                    clonarRegistro = false;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// button1 ("-") removes the brand link picked by a double-click; while IdBandeira is 0 it
        /// does nothing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (IdBandeira > 0)
            {
                excluirRegistroBandeira();
            }
        }
        /// <summary>
        /// After confirmation, deletes link row IdBandeira and also passes the brand selected in
        /// the combo. On success it reloads the grid and clears the combo. If the combo has no
        /// selection, the cast to int throws into the catch.
        /// </summary>
        private void excluirRegistroBandeira()
        {
            try
            {
                if (System.Windows.Forms.MessageBox.Show("Confirma a exclusão do Registro " + ctl_forma_pagamento_id.Text + " ? ", "Excluir registro !", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    FormaPagamentoCartao OBJ_FORMA_PAGAMENTO_BANDEIRA = new FormaPagamentoCartao();
                    OBJ_FORMA_PAGAMENTO_BANDEIRA.IdFormaPagamentoCartao = IdBandeira;
                    OBJ_FORMA_PAGAMENTO_BANDEIRA.IdBandeira = (int)this.txtBandeira.SelectedValue;
                    if (bll.ExcluirRegistroBandeira(OBJ_FORMA_PAGAMENTO_BANDEIRA, Name)) 
                    {
                        carregaFormaPagamentoBandeira(int.Parse(ctl_forma_pagamento_id.Text));
                        limpaBandeira();
                    }
               
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Keeps txtFornecedor in step with the id box: a non-empty id triggers a lookup, and an
        /// empty one clears the name.
        /// </summary>
        private void ctl_fornecedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_fornecedor_id.Text != "")
            {
                buscaFornecedor(ctl_fornecedor_id.Text);
            }
            else
                txtFornecedor.Text = "";

        }

        /// <summary>
        /// Looks up the supplier name through NfEntradaDAO.LocalizarPessoa, restricted to
        /// tipo_fornecedor = 'S'. A non-numeric id returns without touching txtFornecedor, so the
        /// previous name stays. A supplier that is not found blanks the name.
        /// </summary>
        private void buscaFornecedor(string IdFornecedor)
        {
            if (!String.IsNullOrEmpty(IdFornecedor))
            {
                if (!UteisForms.IsNumeric(IdFornecedor))
                {
                    return;
                }

                try
                {
                    // The DAO works on the connection opened here, and the using block disposes it
                    // even when the lookup throws.
                    ConexaoSql conn = new ConexaoSql();
                    using (SqlConnection connection = conn.Open())
                    {
                        NfEntradaDAO ObjDAO = new NfEntradaDAO(connection);
                        NfEntrada Obj = null;
                        Obj = ObjDAO.LocalizarPessoa(int.Parse(IdFornecedor), " tipo_fornecedor = 'S' ");

                        if (Obj != null)
                        {
                            txtFornecedor.Text = Obj.Pessoa;
                        }
                        else
                        {
                            txtFornecedor.Text = "";
                        }
                        conn.Close();
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(" Erro :: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// F2 always opens the supplier search; Enter opens it only while no supplier id is set.
        /// </summary>
        private void txtFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaFornecedor();
            }

            if (e.KeyCode == Keys.Enter && ctl_fornecedor_id.Text == "")
            {
                carregaPesquisaFornecedor();
            }
        }

        /// <summary>
        /// Builds the setup for FrmPesquisaPadrao: a map from visible column names to SQL columns,
        /// four column specs appended to al_colunasPesquisa, and a query limited to suppliers. The
        /// current name text is passed as the starting search value. After the modal window closes,
        /// ConfiguracaoSistema.CodigoSelecionado is written into ctl_fornecedor_id, and its
        /// TextChanged handler then fills in the name.
        /// </summary>
        private void carregaPesquisaFornecedor()
        {
            Hashtable CamposSelecionarPadrao = new Hashtable();
            CamposSelecionarPadrao.Add("Código", "P.pessoa_id");
            CamposSelecionarPadrao.Add("Nome", "P.nome_pessoa");
            CamposSelecionarPadrao.Add("Razão Social", "P.razao_social");
            CamposSelecionarPadrao.Add("CPF|CNPJ", "PD.cpfcnpj");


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
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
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

            // The INNER JOIN on pessoa_documento means a supplier with no document row does not
            // appear in the search.
            String SQLConsulta = @"SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj FROM pessoa P (NOLOCK)   INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id)  WHERE tipo_fornecedor = 'S'  ";

            FrmPesquisaPadrao T_PESQ_FRM = new FrmPesquisaPadrao("FrmFormaPagamentoDetalhe", "detalhe", CamposSelecionarPadrao, txtFornecedor.Text, "Código Fornecedor", "pessoa", al_colunasPesquisa, SQLConsulta, "Razão Social", "P.nome_pessoa", 0, "R", "",true);
            T_PESQ_FRM.ShowDialog();

            ctl_fornecedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtFornecedor.Focus();

        }
        /// <summary>
        /// Shows the NFe payment name for the code in ctl_forma_pagamento_nfe_id; if nothing is
        /// found, the label keeps its previous text.
        /// </summary>
        private void LocalizarRegistroFpNFe()
        {
            try
            {
                string IdFormaPagamentoNFe = ctl_forma_pagamento_nfe_id.Text;
                FormaPagamentoNFe ObjFormaPagamentoNFe = null;
                ObjFormaPagamentoNFe = bll2.LocalizarRegistro(IdFormaPagamentoNFe);

                if (ObjFormaPagamentoNFe != null)
                {
                    lbl_nome_forma_pagamento_nfe.Text = ObjFormaPagamentoNFe.nome_forma_pagamento;
                }
                ctl_forma_pagamento_nfe_id.Tag = "";
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Clears the id and the name but keeps every other field. clonarRegistro is set first, so
        /// the id change does not reload or clear the form. The next save then sees an empty id and
        /// inserts a new record with the copied settings.
        /// </summary>
        private void btnClonar_Click(object sender, EventArgs e)
        {
            clonarRegistro = true;
            ctl_forma_pagamento_id.Text = "";
            ctl_nome_forma_pagamento.Text = "";
            ctl_nome_forma_pagamento.Focus();
        }
        /// <summary>
        /// Only a non-empty code triggers the name lookup; clearing the code leaves the label as it
        /// was.
        /// </summary>
        private void ctl_forma_pagamento_nfe_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_forma_pagamento_nfe_id.Text != "")
            { LocalizarRegistroFpNFe(); }

        }

        /// <summary>
        /// F2 in the NFe code box opens the same search as button10.
        /// </summary>
        private void ctl_forma_pagamento_nfe_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaFPNFe();
            }
        }

        /// <summary>
        /// Same search pattern as carregaPesquisaFornecedor, but with a local column list, so
        /// nothing builds up between calls. The selected code is written back into
        /// ctl_forma_pagamento_nfe_id, and its TextChanged handler updates the name label.
        /// </summary>
        private void CarregaFPNFe()
        {
            Hashtable CamposSelecionarPadrao = new Hashtable();
            CamposSelecionarPadrao.Add("Código", "forma_pagamento_nfe_id");
            CamposSelecionarPadrao.Add("Descrição", "nome_forma_pagamento_nfe");

            FormataColunaDataGrid formataColunaDataGridPesquisa;
            List<FormataColunaDataGrid> lArray = new List<FormataColunaDataGrid>();
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            lArray.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "450";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            lArray.Add(formataColunaDataGridPesquisa);


            string SQLConsulta = @"SELECT forma_pagamento_nfe_id ,  nome_forma_pagamento_nfe FROM forma_pagamento_nfe (NOLOCK) ";

            FrmPesquisaPadrao T_PESQ_FRM = new FrmPesquisaPadrao("FrmVendasProduto", "detalhe", CamposSelecionarPadrao, ctl_forma_pagamento_nfe_id.Text, "Codigo", "forma_pagamento_nfe_id", lArray, SQLConsulta, "forma_pagamento_nfe_id", "forma_pagamento_nfe_id", 0, "R", "", true);
            T_PESQ_FRM.ShowDialog();

            ctl_forma_pagamento_nfe_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_forma_pagamento_nfe_id.Focus();
        }

        /// <summary>
        /// The button next to the NFe code runs the same search as F2.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            CarregaFPNFe();
        }

        /// <summary>
        /// Wired to the label's Click event; the body is empty, so clicking does nothing.
        /// </summary>
        private void lbl_forma_pagamento_nfe_id_Click(object sender, EventArgs e)
        {

        }

        private void lbl_nome_forma_pagamento_nfe_Click(object sender, EventArgs e)
        {

        }

        #region Designer generated code		

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>		
        protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container, which owns errorProvider1, only on an
			// explicit dispose; the base class then releases the rest.
			if( disposing )
			{
				if(components != null)					
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFormaPagamentoDetalhe));
            this.ctl_nome_forma_pagamento = new System.Windows.Forms.TextBox();
            this.lbl_nome_forma_pagamento = new System.Windows.Forms.Label();
            this.ctl_forma_pagamento_id = new System.Windows.Forms.TextBox();
            this.lbl_forma_pagamento_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ctl_destino = new System.Windows.Forms.ComboBox();
            this.lbl_destino = new System.Windows.Forms.Label();
            this.Dados = new System.Windows.Forms.TabControl();
            this.tabDados = new System.Windows.Forms.TabPage();
            this.ctl_percentual_desconto = new MaskedNumber.MaskedNumber();
            this.lbl_percentual_desconto = new System.Windows.Forms.Label();
            this.ctl_exibir_conta_recebimento = new System.Windows.Forms.CheckBox();
            this.ctl_exibir_conta_pagamento = new System.Windows.Forms.CheckBox();
            this.ctl_valor_minimo_venda = new MaskedNumber.MaskedNumber();
            this.lbl_valor_minimo_venda = new System.Windows.Forms.Label();
            this.ctl_entrada = new System.Windows.Forms.CheckBox();
            this.ctl_troco = new System.Windows.Forms.CheckBox();
            this.ctl_inativo = new System.Windows.Forms.CheckBox();
            this.ctl_tef = new System.Windows.Forms.CheckBox();
            this.ctl_cartao = new System.Windows.Forms.CheckBox();
            this.gbRecebimento = new System.Windows.Forms.GroupBox();
            this.ctl_tipo_documento_id_recebimento_Id = new System.Windows.Forms.ComboBox();
            this.lbl_tipo_documento_id_recebimento_Id = new System.Windows.Forms.Label();
            this.ctl_hitorico_recebimento_Id = new System.Windows.Forms.ComboBox();
            this.lbl_hitorico_recebimento_Id = new System.Windows.Forms.Label();
            this.ctl_conta_bancaria_recebimento_Id = new System.Windows.Forms.ComboBox();
            this.lbl_conta_bancaria_recebimento_Id = new System.Windows.Forms.Label();
            this.ctl_centro_receita_recebimento_id = new System.Windows.Forms.ComboBox();
            this.button7 = new System.Windows.Forms.Button();
            this.lbl_centro_receita_recebimento_id = new System.Windows.Forms.Label();
            this.ctl_plano_conta_recebimento_id = new System.Windows.Forms.ComboBox();
            this.button8 = new System.Windows.Forms.Button();
            this.lbl_plano_conta_recebimento_id = new System.Windows.Forms.Label();
            this.gbPagamento = new System.Windows.Forms.GroupBox();
            this.ctl_tipo_documento_id_pagamento_Id = new System.Windows.Forms.ComboBox();
            this.lbl_tipo_documento_id_pagamento_Id = new System.Windows.Forms.Label();
            this.ctl_hitorico_pagamento_Id = new System.Windows.Forms.ComboBox();
            this.lbl_hitorico_pagamento_Id = new System.Windows.Forms.Label();
            this.ctl_conta_bancaria_pagamento_Id = new System.Windows.Forms.ComboBox();
            this.lbl_conta_bancaria_pagamento_Id = new System.Windows.Forms.Label();
            this.ctl_centro_custo_pagamento_id = new System.Windows.Forms.ComboBox();
            this.button5 = new System.Windows.Forms.Button();
            this.lbl_centro_custo_pagamento_id = new System.Windows.Forms.Label();
            this.ctl_plano_conta_pagamento_id = new System.Windows.Forms.ComboBox();
            this.button6 = new System.Windows.Forms.Button();
            this.lbl_plano_conta_pagamento_id = new System.Windows.Forms.Label();
            this.gbCompra = new System.Windows.Forms.GroupBox();
            this.ctl_tipo_documento_id_compra_id = new System.Windows.Forms.ComboBox();
            this.lbl_tipo_documento_id_compra_id = new System.Windows.Forms.Label();
            this.ctl_conta_bancaria_compra_Id = new System.Windows.Forms.ComboBox();
            this.lbl_conta_bancaria_compra_Id = new System.Windows.Forms.Label();
            this.ctl_centro_custo_compra_id = new System.Windows.Forms.ComboBox();
            this.button3 = new System.Windows.Forms.Button();
            this.lbl_centro_custo_compra_id = new System.Windows.Forms.Label();
            this.ctl_plano_conta_compra_id = new System.Windows.Forms.ComboBox();
            this.button4 = new System.Windows.Forms.Button();
            this.lbl_plano_conta_compra_id = new System.Windows.Forms.Label();
            this.gbVenda = new System.Windows.Forms.GroupBox();
            this.ctl_tipo_documento_id_venda_id = new System.Windows.Forms.ComboBox();
            this.lbl_tipo_documento_id_venda_id = new System.Windows.Forms.Label();
            this.ctl_conta_bancaria_venda_Id = new System.Windows.Forms.ComboBox();
            this.lbl_conta_bancaria_venda_Id = new System.Windows.Forms.Label();
            this.ctl_centro_receita_venda_id = new System.Windows.Forms.ComboBox();
            this.button2 = new System.Windows.Forms.Button();
            this.lbl_centro_receita_venda_id = new System.Windows.Forms.Label();
            this.ctl_plano_conta_venda_id = new System.Windows.Forms.ComboBox();
            this.btnPlanoContas = new System.Windows.Forms.Button();
            this.lbl_plano_conta_venda_id = new System.Windows.Forms.Label();
            this.tabBandeiraCartao = new System.Windows.Forms.TabPage();
            this.ctl_codigo_adm_mfe_sat = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.txtFornecedor = new System.Windows.Forms.TextBox();
            this.ctl_fornecedor_id = new System.Windows.Forms.TextBox();
            this.lbl_fornecedor_id = new System.Windows.Forms.Label();
            this.gridBandeira = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnSalvarBandeira = new System.Windows.Forms.Button();
            this.txtBandeira = new System.Windows.Forms.ComboBox();
            this.label61 = new System.Windows.Forms.Label();
            this.txtTecla = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btnClonar = new System.Windows.Forms.Button();
            this.ctl_forma_pagamento_nfe_id = new System.Windows.Forms.TextBox();
            this.lbl_forma_pagamento_nfe_id = new System.Windows.Forms.Label();
            this.lbl_nome_forma_pagamento_nfe = new System.Windows.Forms.Label();
            this.button10 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.Dados.SuspendLayout();
            this.tabDados.SuspendLayout();
            this.gbRecebimento.SuspendLayout();
            this.gbPagamento.SuspendLayout();
            this.gbCompra.SuspendLayout();
            this.gbVenda.SuspendLayout();
            this.tabBandeiraCartao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBandeira)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Location = new System.Drawing.Point(202, 3);
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(103, 3);
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClonar);
            this.panel1.Location = new System.Drawing.Point(1, 535);
            this.panel1.Size = new System.Drawing.Size(994, 47);
            this.panel1.Controls.SetChildIndex(this.btnSalvar, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.btnPesquisar, 0);
            this.panel1.Controls.SetChildIndex(this.btnSair, 0);
            this.panel1.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel1.Controls.SetChildIndex(this.btnAuditoria, 0);
            this.panel1.Controls.SetChildIndex(this.btnClonar, 0);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(872, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(300, 3);
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Location = new System.Drawing.Point(516, 3);
            // 
            // ctl_nome_forma_pagamento
            // 
            this.ctl_nome_forma_pagamento.BackColor = System.Drawing.Color.White;
            this.ctl_nome_forma_pagamento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_forma_pagamento.Location = new System.Drawing.Point(142, 37);
            this.ctl_nome_forma_pagamento.MaxLength = 1000;
            this.ctl_nome_forma_pagamento.Name = "ctl_nome_forma_pagamento";
            this.ctl_nome_forma_pagamento.Size = new System.Drawing.Size(269, 20);
            this.ctl_nome_forma_pagamento.TabIndex = 57;
            // 
            // lbl_nome_forma_pagamento
            // 
            this.lbl_nome_forma_pagamento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_forma_pagamento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_forma_pagamento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_forma_pagamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_forma_pagamento.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_forma_pagamento.Location = new System.Drawing.Point(7, 37);
            this.lbl_nome_forma_pagamento.Name = "lbl_nome_forma_pagamento";
            this.lbl_nome_forma_pagamento.Size = new System.Drawing.Size(131, 20);
            this.lbl_nome_forma_pagamento.TabIndex = 59;
            this.lbl_nome_forma_pagamento.Text = "Descrição";
            this.lbl_nome_forma_pagamento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_forma_pagamento_id
            // 
            this.ctl_forma_pagamento_id.Enabled = false;
            this.ctl_forma_pagamento_id.Location = new System.Drawing.Point(142, 11);
            this.ctl_forma_pagamento_id.Name = "ctl_forma_pagamento_id";
            this.ctl_forma_pagamento_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_forma_pagamento_id.TabIndex = 56;
            this.ctl_forma_pagamento_id.TextChanged += new System.EventHandler(this.ctl_forma_pagamento_id_TextChanged);
            this.ctl_forma_pagamento_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_forma_pagamento_id_KeyPress);
            // 
            // lbl_forma_pagamento_id
            // 
            this.lbl_forma_pagamento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_forma_pagamento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_forma_pagamento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_forma_pagamento_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_forma_pagamento_id.Location = new System.Drawing.Point(7, 11);
            this.lbl_forma_pagamento_id.Name = "lbl_forma_pagamento_id";
            this.lbl_forma_pagamento_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_forma_pagamento_id.TabIndex = 58;
            this.lbl_forma_pagamento_id.Text = "Código";
            this.lbl_forma_pagamento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ctl_destino
            // 
            this.ctl_destino.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_destino.FormattingEnabled = true;
            this.ctl_destino.Items.AddRange(new object[] {
            "1 - Caixa/Bancos",
            "2 - Pagar/Receber",
            "3 - Cheques/Emitidos",
            "4 - Cheques/Recebidos",
            "5 - S/Movimentacao",
            "6 - Vale Crédito  ",
            "7 - Cartão Fidelidade"});
            this.ctl_destino.Location = new System.Drawing.Point(478, 37);
            this.ctl_destino.Name = "ctl_destino";
            this.ctl_destino.Size = new System.Drawing.Size(248, 21);
            this.ctl_destino.TabIndex = 171;
            this.ctl_destino.Validating += new System.ComponentModel.CancelEventHandler(this.txtDestino_Validating);
            // 
            // lbl_destino
            // 
            this.lbl_destino.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_destino.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_destino.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_destino.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_destino.ForeColor = System.Drawing.Color.Black;
            this.lbl_destino.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_destino.Location = new System.Drawing.Point(416, 38);
            this.lbl_destino.Name = "lbl_destino";
            this.lbl_destino.Size = new System.Drawing.Size(56, 20);
            this.lbl_destino.TabIndex = 172;
            this.lbl_destino.Text = "Destino";
            this.lbl_destino.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Dados
            // 
            this.Dados.Controls.Add(this.tabDados);
            this.Dados.Controls.Add(this.tabBandeiraCartao);
            this.Dados.Location = new System.Drawing.Point(4, 92);
            this.Dados.Name = "Dados";
            this.Dados.SelectedIndex = 0;
            this.Dados.Size = new System.Drawing.Size(959, 440);
            this.Dados.TabIndex = 174;
            // 
            // tabDados
            // 
            this.tabDados.Controls.Add(this.ctl_percentual_desconto);
            this.tabDados.Controls.Add(this.lbl_percentual_desconto);
            this.tabDados.Controls.Add(this.ctl_exibir_conta_recebimento);
            this.tabDados.Controls.Add(this.ctl_exibir_conta_pagamento);
            this.tabDados.Controls.Add(this.ctl_valor_minimo_venda);
            this.tabDados.Controls.Add(this.lbl_valor_minimo_venda);
            this.tabDados.Controls.Add(this.ctl_entrada);
            this.tabDados.Controls.Add(this.ctl_troco);
            this.tabDados.Controls.Add(this.ctl_inativo);
            this.tabDados.Controls.Add(this.ctl_tef);
            this.tabDados.Controls.Add(this.ctl_cartao);
            this.tabDados.Controls.Add(this.gbRecebimento);
            this.tabDados.Controls.Add(this.gbPagamento);
            this.tabDados.Controls.Add(this.gbCompra);
            this.tabDados.Controls.Add(this.gbVenda);
            this.tabDados.Location = new System.Drawing.Point(4, 22);
            this.tabDados.Name = "tabDados";
            this.tabDados.Padding = new System.Windows.Forms.Padding(3);
            this.tabDados.Size = new System.Drawing.Size(951, 414);
            this.tabDados.TabIndex = 0;
            this.tabDados.Text = "Dados";
            this.tabDados.UseVisualStyleBackColor = true;
            // 
            // ctl_percentual_desconto
            // 
            this.ctl_percentual_desconto.CustomFormat = "0:0";
            this.ctl_percentual_desconto.Format = MaskedNumber.MaskedNumberFormat.Percent;
            this.ctl_percentual_desconto.Location = new System.Drawing.Point(213, 381);
            this.ctl_percentual_desconto.Name = "ctl_percentual_desconto";
            this.ctl_percentual_desconto.Size = new System.Drawing.Size(107, 20);
            this.ctl_percentual_desconto.TabIndex = 185;
            this.ctl_percentual_desconto.Text = "0,00%";
            this.ctl_percentual_desconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_percentual_desconto
            // 
            this.lbl_percentual_desconto.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_percentual_desconto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_percentual_desconto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_percentual_desconto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_percentual_desconto.ForeColor = System.Drawing.Color.Black;
            this.lbl_percentual_desconto.Location = new System.Drawing.Point(70, 383);
            this.lbl_percentual_desconto.Name = "lbl_percentual_desconto";
            this.lbl_percentual_desconto.Size = new System.Drawing.Size(137, 20);
            this.lbl_percentual_desconto.TabIndex = 184;
            this.lbl_percentual_desconto.Text = "Desconto";
            this.lbl_percentual_desconto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_exibir_conta_recebimento
            // 
            this.ctl_exibir_conta_recebimento.AutoSize = true;
            this.ctl_exibir_conta_recebimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_exibir_conta_recebimento.Location = new System.Drawing.Point(369, 354);
            this.ctl_exibir_conta_recebimento.Name = "ctl_exibir_conta_recebimento";
            this.ctl_exibir_conta_recebimento.Size = new System.Drawing.Size(182, 17);
            this.ctl_exibir_conta_recebimento.TabIndex = 175;
            this.ctl_exibir_conta_recebimento.Text = "Permitir Recebimentos de Contas";
            this.ctl_exibir_conta_recebimento.UseVisualStyleBackColor = true;
            // 
            // ctl_exibir_conta_pagamento
            // 
            this.ctl_exibir_conta_pagamento.AutoSize = true;
            this.ctl_exibir_conta_pagamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_exibir_conta_pagamento.Location = new System.Drawing.Point(369, 377);
            this.ctl_exibir_conta_pagamento.Name = "ctl_exibir_conta_pagamento";
            this.ctl_exibir_conta_pagamento.Size = new System.Drawing.Size(168, 17);
            this.ctl_exibir_conta_pagamento.TabIndex = 174;
            this.ctl_exibir_conta_pagamento.Text = "Permitir Pagamento de Contas";
            this.ctl_exibir_conta_pagamento.UseVisualStyleBackColor = true;
            // 
            // ctl_valor_minimo_venda
            // 
            this.ctl_valor_minimo_venda.CustomFormat = "0:0";
            this.ctl_valor_minimo_venda.Format = MaskedNumber.MaskedNumberFormat.Decimal;
            this.ctl_valor_minimo_venda.Location = new System.Drawing.Point(213, 354);
            this.ctl_valor_minimo_venda.Name = "ctl_valor_minimo_venda";
            this.ctl_valor_minimo_venda.Size = new System.Drawing.Size(107, 20);
            this.ctl_valor_minimo_venda.TabIndex = 183;
            this.ctl_valor_minimo_venda.Text = "0,00";
            this.ctl_valor_minimo_venda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_valor_minimo_venda
            // 
            this.lbl_valor_minimo_venda.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_minimo_venda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_minimo_venda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_minimo_venda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_minimo_venda.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_minimo_venda.Location = new System.Drawing.Point(71, 354);
            this.lbl_valor_minimo_venda.Name = "lbl_valor_minimo_venda";
            this.lbl_valor_minimo_venda.Size = new System.Drawing.Size(136, 20);
            this.lbl_valor_minimo_venda.TabIndex = 182;
            this.lbl_valor_minimo_venda.Text = "Valor de Venda Mínimo";
            this.lbl_valor_minimo_venda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrada
            // 
            this.ctl_entrada.AutoSize = true;
            this.ctl_entrada.Location = new System.Drawing.Point(369, 397);
            this.ctl_entrada.Name = "ctl_entrada";
            this.ctl_entrada.Size = new System.Drawing.Size(152, 17);
            this.ctl_entrada.TabIndex = 181;
            this.ctl_entrada.Text = "Exibir na Entrada de Notas";
            this.ctl_entrada.UseVisualStyleBackColor = true;
            // 
            // ctl_troco
            // 
            this.ctl_troco.AutoSize = true;
            this.ctl_troco.Location = new System.Drawing.Point(583, 394);
            this.ctl_troco.Name = "ctl_troco";
            this.ctl_troco.Size = new System.Drawing.Size(91, 17);
            this.ctl_troco.TabIndex = 180;
            this.ctl_troco.Text = "Permitir Troco";
            this.ctl_troco.UseVisualStyleBackColor = true;
            // 
            // ctl_inativo
            // 
            this.ctl_inativo.AutoSize = true;
            this.ctl_inativo.Location = new System.Drawing.Point(722, 354);
            this.ctl_inativo.Name = "ctl_inativo";
            this.ctl_inativo.Size = new System.Drawing.Size(58, 17);
            this.ctl_inativo.TabIndex = 179;
            this.ctl_inativo.Text = "Inativo";
            this.ctl_inativo.UseVisualStyleBackColor = true;
            // 
            // ctl_tef
            // 
            this.ctl_tef.AutoSize = true;
            this.ctl_tef.Location = new System.Drawing.Point(583, 354);
            this.ctl_tef.Name = "ctl_tef";
            this.ctl_tef.Size = new System.Drawing.Size(42, 17);
            this.ctl_tef.TabIndex = 178;
            this.ctl_tef.Text = "Tef";
            this.ctl_tef.UseVisualStyleBackColor = true;
            // 
            // ctl_cartao
            // 
            this.ctl_cartao.AutoSize = true;
            this.ctl_cartao.Location = new System.Drawing.Point(583, 377);
            this.ctl_cartao.Name = "ctl_cartao";
            this.ctl_cartao.Size = new System.Drawing.Size(57, 17);
            this.ctl_cartao.TabIndex = 177;
            this.ctl_cartao.Text = "Cartão";
            this.ctl_cartao.UseVisualStyleBackColor = true;
            // 
            // gbRecebimento
            // 
            this.gbRecebimento.BackColor = System.Drawing.Color.White;
            this.gbRecebimento.Controls.Add(this.ctl_tipo_documento_id_recebimento_Id);
            this.gbRecebimento.Controls.Add(this.lbl_tipo_documento_id_recebimento_Id);
            this.gbRecebimento.Controls.Add(this.ctl_hitorico_recebimento_Id);
            this.gbRecebimento.Controls.Add(this.lbl_hitorico_recebimento_Id);
            this.gbRecebimento.Controls.Add(this.ctl_conta_bancaria_recebimento_Id);
            this.gbRecebimento.Controls.Add(this.lbl_conta_bancaria_recebimento_Id);
            this.gbRecebimento.Controls.Add(this.ctl_centro_receita_recebimento_id);
            this.gbRecebimento.Controls.Add(this.button7);
            this.gbRecebimento.Controls.Add(this.lbl_centro_receita_recebimento_id);
            this.gbRecebimento.Controls.Add(this.ctl_plano_conta_recebimento_id);
            this.gbRecebimento.Controls.Add(this.button8);
            this.gbRecebimento.Controls.Add(this.lbl_plano_conta_recebimento_id);
            this.gbRecebimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbRecebimento.Location = new System.Drawing.Point(8, 250);
            this.gbRecebimento.Name = "gbRecebimento";
            this.gbRecebimento.Size = new System.Drawing.Size(937, 98);
            this.gbRecebimento.TabIndex = 176;
            this.gbRecebimento.TabStop = false;
            this.gbRecebimento.Text = "Recebimento";
            // 
            // ctl_tipo_documento_id_recebimento_Id
            // 
            this.ctl_tipo_documento_id_recebimento_Id.FormattingEnabled = true;
            this.ctl_tipo_documento_id_recebimento_Id.Location = new System.Drawing.Point(623, 71);
            this.ctl_tipo_documento_id_recebimento_Id.Name = "ctl_tipo_documento_id_recebimento_Id";
            this.ctl_tipo_documento_id_recebimento_Id.Size = new System.Drawing.Size(248, 21);
            this.ctl_tipo_documento_id_recebimento_Id.TabIndex = 180;
            // 
            // lbl_tipo_documento_id_recebimento_Id
            // 
            this.lbl_tipo_documento_id_recebimento_Id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_documento_id_recebimento_Id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_documento_id_recebimento_Id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_documento_id_recebimento_Id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tipo_documento_id_recebimento_Id.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_documento_id_recebimento_Id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_tipo_documento_id_recebimento_Id.Location = new System.Drawing.Point(509, 70);
            this.lbl_tipo_documento_id_recebimento_Id.Name = "lbl_tipo_documento_id_recebimento_Id";
            this.lbl_tipo_documento_id_recebimento_Id.Size = new System.Drawing.Size(101, 20);
            this.lbl_tipo_documento_id_recebimento_Id.TabIndex = 181;
            this.lbl_tipo_documento_id_recebimento_Id.Text = "Tipo Documento";
            this.lbl_tipo_documento_id_recebimento_Id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_hitorico_recebimento_Id
            // 
            this.ctl_hitorico_recebimento_Id.FormattingEnabled = true;
            this.ctl_hitorico_recebimento_Id.Location = new System.Drawing.Point(623, 44);
            this.ctl_hitorico_recebimento_Id.Name = "ctl_hitorico_recebimento_Id";
            this.ctl_hitorico_recebimento_Id.Size = new System.Drawing.Size(248, 21);
            this.ctl_hitorico_recebimento_Id.TabIndex = 170;
            // 
            // lbl_hitorico_recebimento_Id
            // 
            this.lbl_hitorico_recebimento_Id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_hitorico_recebimento_Id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_hitorico_recebimento_Id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_hitorico_recebimento_Id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_hitorico_recebimento_Id.ForeColor = System.Drawing.Color.Black;
            this.lbl_hitorico_recebimento_Id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_hitorico_recebimento_Id.Location = new System.Drawing.Point(507, 45);
            this.lbl_hitorico_recebimento_Id.Name = "lbl_hitorico_recebimento_Id";
            this.lbl_hitorico_recebimento_Id.Size = new System.Drawing.Size(103, 20);
            this.lbl_hitorico_recebimento_Id.TabIndex = 171;
            this.lbl_hitorico_recebimento_Id.Text = "Histórico";
            this.lbl_hitorico_recebimento_Id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_conta_bancaria_recebimento_Id
            // 
            this.ctl_conta_bancaria_recebimento_Id.FormattingEnabled = true;
            this.ctl_conta_bancaria_recebimento_Id.Location = new System.Drawing.Point(108, 46);
            this.ctl_conta_bancaria_recebimento_Id.Name = "ctl_conta_bancaria_recebimento_Id";
            this.ctl_conta_bancaria_recebimento_Id.Size = new System.Drawing.Size(349, 21);
            this.ctl_conta_bancaria_recebimento_Id.TabIndex = 168;
            // 
            // lbl_conta_bancaria_recebimento_Id
            // 
            this.lbl_conta_bancaria_recebimento_Id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_conta_bancaria_recebimento_Id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_conta_bancaria_recebimento_Id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_conta_bancaria_recebimento_Id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_conta_bancaria_recebimento_Id.ForeColor = System.Drawing.Color.Black;
            this.lbl_conta_bancaria_recebimento_Id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_conta_bancaria_recebimento_Id.Location = new System.Drawing.Point(6, 46);
            this.lbl_conta_bancaria_recebimento_Id.Name = "lbl_conta_bancaria_recebimento_Id";
            this.lbl_conta_bancaria_recebimento_Id.Size = new System.Drawing.Size(95, 20);
            this.lbl_conta_bancaria_recebimento_Id.TabIndex = 169;
            this.lbl_conta_bancaria_recebimento_Id.Text = "Conta Corrente";
            this.lbl_conta_bancaria_recebimento_Id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_centro_receita_recebimento_id
            // 
            this.ctl_centro_receita_recebimento_id.FormattingEnabled = true;
            this.ctl_centro_receita_recebimento_id.Location = new System.Drawing.Point(623, 18);
            this.ctl_centro_receita_recebimento_id.Name = "ctl_centro_receita_recebimento_id";
            this.ctl_centro_receita_recebimento_id.Size = new System.Drawing.Size(248, 21);
            this.ctl_centro_receita_recebimento_id.TabIndex = 165;
            // 
            // button7
            // 
            this.button7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
            this.button7.Location = new System.Drawing.Point(877, 16);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(35, 23);
            this.button7.TabIndex = 167;
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // lbl_centro_receita_recebimento_id
            // 
            this.lbl_centro_receita_recebimento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_centro_receita_recebimento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_centro_receita_recebimento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_centro_receita_recebimento_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_centro_receita_recebimento_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_centro_receita_recebimento_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_centro_receita_recebimento_id.Location = new System.Drawing.Point(507, 19);
            this.lbl_centro_receita_recebimento_id.Name = "lbl_centro_receita_recebimento_id";
            this.lbl_centro_receita_recebimento_id.Size = new System.Drawing.Size(103, 20);
            this.lbl_centro_receita_recebimento_id.TabIndex = 166;
            this.lbl_centro_receita_recebimento_id.Text = "Centro de Receitas";
            this.lbl_centro_receita_recebimento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_plano_conta_recebimento_id
            // 
            this.ctl_plano_conta_recebimento_id.FormattingEnabled = true;
            this.ctl_plano_conta_recebimento_id.Location = new System.Drawing.Point(108, 19);
            this.ctl_plano_conta_recebimento_id.Name = "ctl_plano_conta_recebimento_id";
            this.ctl_plano_conta_recebimento_id.Size = new System.Drawing.Size(349, 21);
            this.ctl_plano_conta_recebimento_id.TabIndex = 159;
            // 
            // button8
            // 
            this.button8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8.Image = ((System.Drawing.Image)(resources.GetObject("button8.Image")));
            this.button8.Location = new System.Drawing.Point(466, 17);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(35, 23);
            this.button8.TabIndex = 161;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // lbl_plano_conta_recebimento_id
            // 
            this.lbl_plano_conta_recebimento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_plano_conta_recebimento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_plano_conta_recebimento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_plano_conta_recebimento_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_plano_conta_recebimento_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_plano_conta_recebimento_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_plano_conta_recebimento_id.Location = new System.Drawing.Point(6, 20);
            this.lbl_plano_conta_recebimento_id.Name = "lbl_plano_conta_recebimento_id";
            this.lbl_plano_conta_recebimento_id.Size = new System.Drawing.Size(95, 20);
            this.lbl_plano_conta_recebimento_id.TabIndex = 160;
            this.lbl_plano_conta_recebimento_id.Text = "Plano de Contas";
            this.lbl_plano_conta_recebimento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbPagamento
            // 
            this.gbPagamento.BackColor = System.Drawing.Color.White;
            this.gbPagamento.Controls.Add(this.ctl_tipo_documento_id_pagamento_Id);
            this.gbPagamento.Controls.Add(this.lbl_tipo_documento_id_pagamento_Id);
            this.gbPagamento.Controls.Add(this.ctl_hitorico_pagamento_Id);
            this.gbPagamento.Controls.Add(this.lbl_hitorico_pagamento_Id);
            this.gbPagamento.Controls.Add(this.ctl_conta_bancaria_pagamento_Id);
            this.gbPagamento.Controls.Add(this.lbl_conta_bancaria_pagamento_Id);
            this.gbPagamento.Controls.Add(this.ctl_centro_custo_pagamento_id);
            this.gbPagamento.Controls.Add(this.button5);
            this.gbPagamento.Controls.Add(this.lbl_centro_custo_pagamento_id);
            this.gbPagamento.Controls.Add(this.ctl_plano_conta_pagamento_id);
            this.gbPagamento.Controls.Add(this.button6);
            this.gbPagamento.Controls.Add(this.lbl_plano_conta_pagamento_id);
            this.gbPagamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPagamento.Location = new System.Drawing.Point(6, 152);
            this.gbPagamento.Name = "gbPagamento";
            this.gbPagamento.Size = new System.Drawing.Size(939, 101);
            this.gbPagamento.TabIndex = 175;
            this.gbPagamento.TabStop = false;
            this.gbPagamento.Text = "Pagamento";
            // 
            // ctl_tipo_documento_id_pagamento_Id
            // 
            this.ctl_tipo_documento_id_pagamento_Id.FormattingEnabled = true;
            this.ctl_tipo_documento_id_pagamento_Id.Location = new System.Drawing.Point(622, 76);
            this.ctl_tipo_documento_id_pagamento_Id.Name = "ctl_tipo_documento_id_pagamento_Id";
            this.ctl_tipo_documento_id_pagamento_Id.Size = new System.Drawing.Size(251, 21);
            this.ctl_tipo_documento_id_pagamento_Id.TabIndex = 184;
            // 
            // lbl_tipo_documento_id_pagamento_Id
            // 
            this.lbl_tipo_documento_id_pagamento_Id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_documento_id_pagamento_Id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_documento_id_pagamento_Id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_documento_id_pagamento_Id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tipo_documento_id_pagamento_Id.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_documento_id_pagamento_Id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_tipo_documento_id_pagamento_Id.Location = new System.Drawing.Point(509, 75);
            this.lbl_tipo_documento_id_pagamento_Id.Name = "lbl_tipo_documento_id_pagamento_Id";
            this.lbl_tipo_documento_id_pagamento_Id.Size = new System.Drawing.Size(103, 20);
            this.lbl_tipo_documento_id_pagamento_Id.TabIndex = 185;
            this.lbl_tipo_documento_id_pagamento_Id.Text = "Tipo Documento";
            this.lbl_tipo_documento_id_pagamento_Id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_hitorico_pagamento_Id
            // 
            this.ctl_hitorico_pagamento_Id.FormattingEnabled = true;
            this.ctl_hitorico_pagamento_Id.Location = new System.Drawing.Point(622, 46);
            this.ctl_hitorico_pagamento_Id.Name = "ctl_hitorico_pagamento_Id";
            this.ctl_hitorico_pagamento_Id.Size = new System.Drawing.Size(251, 21);
            this.ctl_hitorico_pagamento_Id.TabIndex = 172;
            // 
            // lbl_hitorico_pagamento_Id
            // 
            this.lbl_hitorico_pagamento_Id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_hitorico_pagamento_Id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_hitorico_pagamento_Id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_hitorico_pagamento_Id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_hitorico_pagamento_Id.ForeColor = System.Drawing.Color.Black;
            this.lbl_hitorico_pagamento_Id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_hitorico_pagamento_Id.Location = new System.Drawing.Point(509, 47);
            this.lbl_hitorico_pagamento_Id.Name = "lbl_hitorico_pagamento_Id";
            this.lbl_hitorico_pagamento_Id.Size = new System.Drawing.Size(103, 20);
            this.lbl_hitorico_pagamento_Id.TabIndex = 173;
            this.lbl_hitorico_pagamento_Id.Text = "Histórico";
            this.lbl_hitorico_pagamento_Id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_conta_bancaria_pagamento_Id
            // 
            this.ctl_conta_bancaria_pagamento_Id.FormattingEnabled = true;
            this.ctl_conta_bancaria_pagamento_Id.Location = new System.Drawing.Point(109, 43);
            this.ctl_conta_bancaria_pagamento_Id.Name = "ctl_conta_bancaria_pagamento_Id";
            this.ctl_conta_bancaria_pagamento_Id.Size = new System.Drawing.Size(350, 21);
            this.ctl_conta_bancaria_pagamento_Id.TabIndex = 168;
            // 
            // lbl_conta_bancaria_pagamento_Id
            // 
            this.lbl_conta_bancaria_pagamento_Id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_conta_bancaria_pagamento_Id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_conta_bancaria_pagamento_Id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_conta_bancaria_pagamento_Id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_conta_bancaria_pagamento_Id.ForeColor = System.Drawing.Color.Black;
            this.lbl_conta_bancaria_pagamento_Id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_conta_bancaria_pagamento_Id.Location = new System.Drawing.Point(8, 44);
            this.lbl_conta_bancaria_pagamento_Id.Name = "lbl_conta_bancaria_pagamento_Id";
            this.lbl_conta_bancaria_pagamento_Id.Size = new System.Drawing.Size(95, 20);
            this.lbl_conta_bancaria_pagamento_Id.TabIndex = 169;
            this.lbl_conta_bancaria_pagamento_Id.Text = "Conta Corrente";
            this.lbl_conta_bancaria_pagamento_Id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_centro_custo_pagamento_id
            // 
            this.ctl_centro_custo_pagamento_id.FormattingEnabled = true;
            this.ctl_centro_custo_pagamento_id.Location = new System.Drawing.Point(622, 18);
            this.ctl_centro_custo_pagamento_id.Name = "ctl_centro_custo_pagamento_id";
            this.ctl_centro_custo_pagamento_id.Size = new System.Drawing.Size(248, 21);
            this.ctl_centro_custo_pagamento_id.TabIndex = 165;
            // 
            // button5
            // 
            this.button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
            this.button5.Location = new System.Drawing.Point(879, 16);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(35, 23);
            this.button5.TabIndex = 167;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // lbl_centro_custo_pagamento_id
            // 
            this.lbl_centro_custo_pagamento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_centro_custo_pagamento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_centro_custo_pagamento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_centro_custo_pagamento_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_centro_custo_pagamento_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_centro_custo_pagamento_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_centro_custo_pagamento_id.Location = new System.Drawing.Point(509, 19);
            this.lbl_centro_custo_pagamento_id.Name = "lbl_centro_custo_pagamento_id";
            this.lbl_centro_custo_pagamento_id.Size = new System.Drawing.Size(103, 20);
            this.lbl_centro_custo_pagamento_id.TabIndex = 166;
            this.lbl_centro_custo_pagamento_id.Text = "Centro de Custo";
            this.lbl_centro_custo_pagamento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_plano_conta_pagamento_id
            // 
            this.ctl_plano_conta_pagamento_id.FormattingEnabled = true;
            this.ctl_plano_conta_pagamento_id.Location = new System.Drawing.Point(109, 17);
            this.ctl_plano_conta_pagamento_id.Name = "ctl_plano_conta_pagamento_id";
            this.ctl_plano_conta_pagamento_id.Size = new System.Drawing.Size(350, 21);
            this.ctl_plano_conta_pagamento_id.TabIndex = 159;
            // 
            // button6
            // 
            this.button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
            this.button6.Location = new System.Drawing.Point(468, 17);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(35, 23);
            this.button6.TabIndex = 161;
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // lbl_plano_conta_pagamento_id
            // 
            this.lbl_plano_conta_pagamento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_plano_conta_pagamento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_plano_conta_pagamento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_plano_conta_pagamento_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_plano_conta_pagamento_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_plano_conta_pagamento_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_plano_conta_pagamento_id.Location = new System.Drawing.Point(8, 18);
            this.lbl_plano_conta_pagamento_id.Name = "lbl_plano_conta_pagamento_id";
            this.lbl_plano_conta_pagamento_id.Size = new System.Drawing.Size(95, 20);
            this.lbl_plano_conta_pagamento_id.TabIndex = 160;
            this.lbl_plano_conta_pagamento_id.Text = "Plano de Contas";
            this.lbl_plano_conta_pagamento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbCompra
            // 
            this.gbCompra.BackColor = System.Drawing.Color.White;
            this.gbCompra.Controls.Add(this.ctl_tipo_documento_id_compra_id);
            this.gbCompra.Controls.Add(this.lbl_tipo_documento_id_compra_id);
            this.gbCompra.Controls.Add(this.ctl_conta_bancaria_compra_Id);
            this.gbCompra.Controls.Add(this.lbl_conta_bancaria_compra_Id);
            this.gbCompra.Controls.Add(this.ctl_centro_custo_compra_id);
            this.gbCompra.Controls.Add(this.button3);
            this.gbCompra.Controls.Add(this.lbl_centro_custo_compra_id);
            this.gbCompra.Controls.Add(this.ctl_plano_conta_compra_id);
            this.gbCompra.Controls.Add(this.button4);
            this.gbCompra.Controls.Add(this.lbl_plano_conta_compra_id);
            this.gbCompra.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCompra.Location = new System.Drawing.Point(3, 79);
            this.gbCompra.Name = "gbCompra";
            this.gbCompra.Size = new System.Drawing.Size(942, 72);
            this.gbCompra.TabIndex = 174;
            this.gbCompra.TabStop = false;
            this.gbCompra.Text = "Compra";
            // 
            // ctl_tipo_documento_id_compra_id
            // 
            this.ctl_tipo_documento_id_compra_id.FormattingEnabled = true;
            this.ctl_tipo_documento_id_compra_id.Location = new System.Drawing.Point(523, 43);
            this.ctl_tipo_documento_id_compra_id.Name = "ctl_tipo_documento_id_compra_id";
            this.ctl_tipo_documento_id_compra_id.Size = new System.Drawing.Size(251, 21);
            this.ctl_tipo_documento_id_compra_id.TabIndex = 176;
            // 
            // lbl_tipo_documento_id_compra_id
            // 
            this.lbl_tipo_documento_id_compra_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_documento_id_compra_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_documento_id_compra_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_documento_id_compra_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tipo_documento_id_compra_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_documento_id_compra_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_tipo_documento_id_compra_id.Location = new System.Drawing.Point(414, 44);
            this.lbl_tipo_documento_id_compra_id.Name = "lbl_tipo_documento_id_compra_id";
            this.lbl_tipo_documento_id_compra_id.Size = new System.Drawing.Size(103, 20);
            this.lbl_tipo_documento_id_compra_id.TabIndex = 177;
            this.lbl_tipo_documento_id_compra_id.Text = "Tipo Documento";
            this.lbl_tipo_documento_id_compra_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_conta_bancaria_compra_Id
            // 
            this.ctl_conta_bancaria_compra_Id.FormattingEnabled = true;
            this.ctl_conta_bancaria_compra_Id.Location = new System.Drawing.Point(112, 46);
            this.ctl_conta_bancaria_compra_Id.Name = "ctl_conta_bancaria_compra_Id";
            this.ctl_conta_bancaria_compra_Id.Size = new System.Drawing.Size(248, 21);
            this.ctl_conta_bancaria_compra_Id.TabIndex = 168;
            // 
            // lbl_conta_bancaria_compra_Id
            // 
            this.lbl_conta_bancaria_compra_Id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_conta_bancaria_compra_Id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_conta_bancaria_compra_Id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_conta_bancaria_compra_Id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_conta_bancaria_compra_Id.ForeColor = System.Drawing.Color.Black;
            this.lbl_conta_bancaria_compra_Id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_conta_bancaria_compra_Id.Location = new System.Drawing.Point(11, 47);
            this.lbl_conta_bancaria_compra_Id.Name = "lbl_conta_bancaria_compra_Id";
            this.lbl_conta_bancaria_compra_Id.Size = new System.Drawing.Size(95, 20);
            this.lbl_conta_bancaria_compra_Id.TabIndex = 169;
            this.lbl_conta_bancaria_compra_Id.Text = "Conta Corrente";
            this.lbl_conta_bancaria_compra_Id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_centro_custo_compra_id
            // 
            this.ctl_centro_custo_compra_id.FormattingEnabled = true;
            this.ctl_centro_custo_compra_id.Location = new System.Drawing.Point(523, 18);
            this.ctl_centro_custo_compra_id.Name = "ctl_centro_custo_compra_id";
            this.ctl_centro_custo_compra_id.Size = new System.Drawing.Size(251, 21);
            this.ctl_centro_custo_compra_id.TabIndex = 165;
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(777, 16);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(35, 23);
            this.button3.TabIndex = 167;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // lbl_centro_custo_compra_id
            // 
            this.lbl_centro_custo_compra_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_centro_custo_compra_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_centro_custo_compra_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_centro_custo_compra_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_centro_custo_compra_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_centro_custo_compra_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_centro_custo_compra_id.Location = new System.Drawing.Point(414, 19);
            this.lbl_centro_custo_compra_id.Name = "lbl_centro_custo_compra_id";
            this.lbl_centro_custo_compra_id.Size = new System.Drawing.Size(103, 20);
            this.lbl_centro_custo_compra_id.TabIndex = 166;
            this.lbl_centro_custo_compra_id.Text = "Centro de Custo";
            this.lbl_centro_custo_compra_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_plano_conta_compra_id
            // 
            this.ctl_plano_conta_compra_id.FormattingEnabled = true;
            this.ctl_plano_conta_compra_id.Location = new System.Drawing.Point(112, 19);
            this.ctl_plano_conta_compra_id.Name = "ctl_plano_conta_compra_id";
            this.ctl_plano_conta_compra_id.Size = new System.Drawing.Size(248, 21);
            this.ctl_plano_conta_compra_id.TabIndex = 159;
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(366, 17);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(35, 23);
            this.button4.TabIndex = 161;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // lbl_plano_conta_compra_id
            // 
            this.lbl_plano_conta_compra_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_plano_conta_compra_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_plano_conta_compra_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_plano_conta_compra_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_plano_conta_compra_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_plano_conta_compra_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_plano_conta_compra_id.Location = new System.Drawing.Point(11, 21);
            this.lbl_plano_conta_compra_id.Name = "lbl_plano_conta_compra_id";
            this.lbl_plano_conta_compra_id.Size = new System.Drawing.Size(95, 20);
            this.lbl_plano_conta_compra_id.TabIndex = 160;
            this.lbl_plano_conta_compra_id.Text = "Plano de Contas";
            this.lbl_plano_conta_compra_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbVenda
            // 
            this.gbVenda.BackColor = System.Drawing.Color.White;
            this.gbVenda.Controls.Add(this.ctl_tipo_documento_id_venda_id);
            this.gbVenda.Controls.Add(this.lbl_tipo_documento_id_venda_id);
            this.gbVenda.Controls.Add(this.ctl_conta_bancaria_venda_Id);
            this.gbVenda.Controls.Add(this.lbl_conta_bancaria_venda_Id);
            this.gbVenda.Controls.Add(this.ctl_centro_receita_venda_id);
            this.gbVenda.Controls.Add(this.button2);
            this.gbVenda.Controls.Add(this.lbl_centro_receita_venda_id);
            this.gbVenda.Controls.Add(this.ctl_plano_conta_venda_id);
            this.gbVenda.Controls.Add(this.btnPlanoContas);
            this.gbVenda.Controls.Add(this.lbl_plano_conta_venda_id);
            this.gbVenda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbVenda.Location = new System.Drawing.Point(6, 6);
            this.gbVenda.Name = "gbVenda";
            this.gbVenda.Size = new System.Drawing.Size(939, 73);
            this.gbVenda.TabIndex = 62;
            this.gbVenda.TabStop = false;
            this.gbVenda.Text = "Venda";
            // 
            // ctl_tipo_documento_id_venda_id
            // 
            this.ctl_tipo_documento_id_venda_id.FormattingEnabled = true;
            this.ctl_tipo_documento_id_venda_id.Location = new System.Drawing.Point(523, 46);
            this.ctl_tipo_documento_id_venda_id.Name = "ctl_tipo_documento_id_venda_id";
            this.ctl_tipo_documento_id_venda_id.Size = new System.Drawing.Size(248, 21);
            this.ctl_tipo_documento_id_venda_id.TabIndex = 172;
            // 
            // lbl_tipo_documento_id_venda_id
            // 
            this.lbl_tipo_documento_id_venda_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_documento_id_venda_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_documento_id_venda_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_documento_id_venda_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tipo_documento_id_venda_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_documento_id_venda_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_tipo_documento_id_venda_id.Location = new System.Drawing.Point(415, 47);
            this.lbl_tipo_documento_id_venda_id.Name = "lbl_tipo_documento_id_venda_id";
            this.lbl_tipo_documento_id_venda_id.Size = new System.Drawing.Size(99, 20);
            this.lbl_tipo_documento_id_venda_id.TabIndex = 173;
            this.lbl_tipo_documento_id_venda_id.Text = "Tipo Documento";
            this.lbl_tipo_documento_id_venda_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_conta_bancaria_venda_Id
            // 
            this.ctl_conta_bancaria_venda_Id.FormattingEnabled = true;
            this.ctl_conta_bancaria_venda_Id.Location = new System.Drawing.Point(109, 46);
            this.ctl_conta_bancaria_venda_Id.Name = "ctl_conta_bancaria_venda_Id";
            this.ctl_conta_bancaria_venda_Id.Size = new System.Drawing.Size(251, 21);
            this.ctl_conta_bancaria_venda_Id.TabIndex = 168;
            // 
            // lbl_conta_bancaria_venda_Id
            // 
            this.lbl_conta_bancaria_venda_Id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_conta_bancaria_venda_Id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_conta_bancaria_venda_Id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_conta_bancaria_venda_Id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_conta_bancaria_venda_Id.ForeColor = System.Drawing.Color.Black;
            this.lbl_conta_bancaria_venda_Id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_conta_bancaria_venda_Id.Location = new System.Drawing.Point(11, 47);
            this.lbl_conta_bancaria_venda_Id.Name = "lbl_conta_bancaria_venda_Id";
            this.lbl_conta_bancaria_venda_Id.Size = new System.Drawing.Size(95, 20);
            this.lbl_conta_bancaria_venda_Id.TabIndex = 169;
            this.lbl_conta_bancaria_venda_Id.Text = "Conta Corrente";
            this.lbl_conta_bancaria_venda_Id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_centro_receita_venda_id
            // 
            this.ctl_centro_receita_venda_id.FormattingEnabled = true;
            this.ctl_centro_receita_venda_id.Location = new System.Drawing.Point(523, 18);
            this.ctl_centro_receita_venda_id.Name = "ctl_centro_receita_venda_id";
            this.ctl_centro_receita_venda_id.Size = new System.Drawing.Size(248, 21);
            this.ctl_centro_receita_venda_id.TabIndex = 165;
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(777, 16);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(35, 23);
            this.button2.TabIndex = 167;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // lbl_centro_receita_venda_id
            // 
            this.lbl_centro_receita_venda_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_centro_receita_venda_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_centro_receita_venda_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_centro_receita_venda_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_centro_receita_venda_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_centro_receita_venda_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_centro_receita_venda_id.Location = new System.Drawing.Point(414, 19);
            this.lbl_centro_receita_venda_id.Name = "lbl_centro_receita_venda_id";
            this.lbl_centro_receita_venda_id.Size = new System.Drawing.Size(103, 20);
            this.lbl_centro_receita_venda_id.TabIndex = 166;
            this.lbl_centro_receita_venda_id.Text = "Centro de Receitas";
            this.lbl_centro_receita_venda_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_plano_conta_venda_id
            // 
            this.ctl_plano_conta_venda_id.FormattingEnabled = true;
            this.ctl_plano_conta_venda_id.Location = new System.Drawing.Point(112, 19);
            this.ctl_plano_conta_venda_id.Name = "ctl_plano_conta_venda_id";
            this.ctl_plano_conta_venda_id.Size = new System.Drawing.Size(248, 21);
            this.ctl_plano_conta_venda_id.TabIndex = 159;
            // 
            // btnPlanoContas
            // 
            this.btnPlanoContas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlanoContas.Image = ((System.Drawing.Image)(resources.GetObject("btnPlanoContas.Image")));
            this.btnPlanoContas.Location = new System.Drawing.Point(366, 17);
            this.btnPlanoContas.Name = "btnPlanoContas";
            this.btnPlanoContas.Size = new System.Drawing.Size(35, 23);
            this.btnPlanoContas.TabIndex = 161;
            this.btnPlanoContas.UseVisualStyleBackColor = true;
            this.btnPlanoContas.Click += new System.EventHandler(this.btnPlanoContas_Click);
            // 
            // lbl_plano_conta_venda_id
            // 
            this.lbl_plano_conta_venda_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_plano_conta_venda_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_plano_conta_venda_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_plano_conta_venda_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_plano_conta_venda_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_plano_conta_venda_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_plano_conta_venda_id.Location = new System.Drawing.Point(11, 21);
            this.lbl_plano_conta_venda_id.Name = "lbl_plano_conta_venda_id";
            this.lbl_plano_conta_venda_id.Size = new System.Drawing.Size(95, 20);
            this.lbl_plano_conta_venda_id.TabIndex = 160;
            this.lbl_plano_conta_venda_id.Text = "Plano de Contas";
            this.lbl_plano_conta_venda_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabBandeiraCartao
            // 
            this.tabBandeiraCartao.Controls.Add(this.ctl_codigo_adm_mfe_sat);
            this.tabBandeiraCartao.Controls.Add(this.label1);
            this.tabBandeiraCartao.Controls.Add(this.button9);
            this.tabBandeiraCartao.Controls.Add(this.txtFornecedor);
            this.tabBandeiraCartao.Controls.Add(this.ctl_fornecedor_id);
            this.tabBandeiraCartao.Controls.Add(this.lbl_fornecedor_id);
            this.tabBandeiraCartao.Controls.Add(this.gridBandeira);
            this.tabBandeiraCartao.Controls.Add(this.groupBox1);
            this.tabBandeiraCartao.Location = new System.Drawing.Point(4, 22);
            this.tabBandeiraCartao.Name = "tabBandeiraCartao";
            this.tabBandeiraCartao.Padding = new System.Windows.Forms.Padding(3);
            this.tabBandeiraCartao.Size = new System.Drawing.Size(951, 414);
            this.tabBandeiraCartao.TabIndex = 1;
            this.tabBandeiraCartao.Text = "Dados do Cartão";
            this.tabBandeiraCartao.UseVisualStyleBackColor = true;
            // 
            // ctl_codigo_adm_mfe_sat
            // 
            this.ctl_codigo_adm_mfe_sat.BackColor = System.Drawing.Color.White;
            this.ctl_codigo_adm_mfe_sat.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_codigo_adm_mfe_sat.Location = new System.Drawing.Point(904, 37);
            this.ctl_codigo_adm_mfe_sat.MaxLength = 1000;
            this.ctl_codigo_adm_mfe_sat.Name = "ctl_codigo_adm_mfe_sat";
            this.ctl_codigo_adm_mfe_sat.Size = new System.Drawing.Size(41, 20);
            this.ctl_codigo_adm_mfe_sat.TabIndex = 1573;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(775, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 20);
            this.label1.TabIndex = 1574;
            this.label1.Text = "Cód. Adm. (MFE/SAT)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button9
            // 
            this.button9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button9.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button9.Location = new System.Drawing.Point(455, 15);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(41, 21);
            this.button9.TabIndex = 1572;
            this.button9.TabStop = false;
            this.button9.Text = "F2 ";
            this.button9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button9.UseVisualStyleBackColor = true;
            // 
            // txtFornecedor
            // 
            this.txtFornecedor.ForeColor = System.Drawing.Color.Black;
            this.txtFornecedor.Location = new System.Drawing.Point(79, 38);
            this.txtFornecedor.Name = "txtFornecedor";
            this.txtFornecedor.Size = new System.Drawing.Size(417, 20);
            this.txtFornecedor.TabIndex = 1570;
            this.txtFornecedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFornecedor_KeyDown);
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.Location = new System.Drawing.Point(13, 38);
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new System.Drawing.Size(64, 20);
            this.ctl_fornecedor_id.TabIndex = 1569;
            this.ctl_fornecedor_id.TextChanged += new System.EventHandler(this.ctl_fornecedor_id_TextChanged);
            // 
            // lbl_fornecedor_id
            // 
            this.lbl_fornecedor_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_fornecedor_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_fornecedor_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_fornecedor_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_fornecedor_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_fornecedor_id.Location = new System.Drawing.Point(13, 15);
            this.lbl_fornecedor_id.Name = "lbl_fornecedor_id";
            this.lbl_fornecedor_id.Size = new System.Drawing.Size(436, 20);
            this.lbl_fornecedor_id.TabIndex = 1571;
            this.lbl_fornecedor_id.Text = "Administradora do Cartão";
            this.lbl_fornecedor_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gridBandeira
            // 
            this.gridBandeira.AllowUserToAddRows = false;
            this.gridBandeira.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridBandeira.Location = new System.Drawing.Point(4, 125);
            this.gridBandeira.Name = "gridBandeira";
            this.gridBandeira.Size = new System.Drawing.Size(941, 283);
            this.gridBandeira.TabIndex = 3;
            this.gridBandeira.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridBandeira_CellDoubleClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.btnSalvarBandeira);
            this.groupBox1.Controls.Add(this.txtBandeira);
            this.groupBox1.Controls.Add(this.label61);
            this.groupBox1.Location = new System.Drawing.Point(6, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(939, 49);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dados";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(449, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(21, 20);
            this.button1.TabIndex = 94;
            this.button1.Text = "-";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSalvarBandeira
            // 
            this.btnSalvarBandeira.Location = new System.Drawing.Point(422, 19);
            this.btnSalvarBandeira.Name = "btnSalvarBandeira";
            this.btnSalvarBandeira.Size = new System.Drawing.Size(21, 20);
            this.btnSalvarBandeira.TabIndex = 93;
            this.btnSalvarBandeira.Text = "+";
            this.btnSalvarBandeira.UseVisualStyleBackColor = true;
            this.btnSalvarBandeira.Click += new System.EventHandler(this.btnSalvarBandeira_Click);
            // 
            // txtBandeira
            // 
            this.txtBandeira.FormattingEnabled = true;
            this.txtBandeira.Location = new System.Drawing.Point(72, 18);
            this.txtBandeira.Name = "txtBandeira";
            this.txtBandeira.Size = new System.Drawing.Size(344, 21);
            this.txtBandeira.TabIndex = 50;
            // 
            // label61
            // 
            this.label61.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label61.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label61.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label61.ForeColor = System.Drawing.Color.Black;
            this.label61.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label61.Location = new System.Drawing.Point(8, 19);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(58, 20);
            this.label61.TabIndex = 51;
            this.label61.Text = "Bandeira";
            this.label61.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTecla
            // 
            this.txtTecla.FormattingEnabled = true;
            this.txtTecla.Items.AddRange(new object[] {
            "",
            "F1",
            "F2",
            "F3",
            "F4",
            "F5",
            "F6",
            "F7",
            "F8",
            "F9",
            "F10",
            "F11",
            "F12"});
            this.txtTecla.Location = new System.Drawing.Point(794, 36);
            this.txtTecla.Name = "txtTecla";
            this.txtTecla.Size = new System.Drawing.Size(61, 21);
            this.txtTecla.TabIndex = 175;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label17.Location = new System.Drawing.Point(732, 37);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(56, 20);
            this.label17.TabIndex = 176;
            this.label17.Text = "Tecla";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnClonar
            // 
            this.btnClonar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClonar.Image = ((System.Drawing.Image)(resources.GetObject("btnClonar.Image")));
            this.btnClonar.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnClonar.Location = new System.Drawing.Point(399, 3);
            this.btnClonar.Name = "btnClonar";
            this.btnClonar.Size = new System.Drawing.Size(93, 39);
            this.btnClonar.TabIndex = 248;
            this.btnClonar.Text = "Clonar";
            this.btnClonar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClonar.UseVisualStyleBackColor = true;
            this.btnClonar.Click += new System.EventHandler(this.btnClonar_Click);
            // 
            // ctl_forma_pagamento_nfe_id
            // 
            this.ctl_forma_pagamento_nfe_id.BackColor = System.Drawing.Color.White;
            this.ctl_forma_pagamento_nfe_id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_forma_pagamento_nfe_id.Location = new System.Drawing.Point(141, 66);
            this.ctl_forma_pagamento_nfe_id.MaxLength = 1000;
            this.ctl_forma_pagamento_nfe_id.Name = "ctl_forma_pagamento_nfe_id";
            this.ctl_forma_pagamento_nfe_id.Size = new System.Drawing.Size(35, 20);
            this.ctl_forma_pagamento_nfe_id.TabIndex = 177;
            this.ctl_forma_pagamento_nfe_id.TextChanged += new System.EventHandler(this.ctl_forma_pagamento_nfe_id_TextChanged);
            this.ctl_forma_pagamento_nfe_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_forma_pagamento_nfe_id_KeyDown);
            // 
            // lbl_forma_pagamento_nfe_id
            // 
            this.lbl_forma_pagamento_nfe_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_forma_pagamento_nfe_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_forma_pagamento_nfe_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_forma_pagamento_nfe_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_forma_pagamento_nfe_id.ForeColor = System.Drawing.Color.Red;
            this.lbl_forma_pagamento_nfe_id.Location = new System.Drawing.Point(6, 66);
            this.lbl_forma_pagamento_nfe_id.Name = "lbl_forma_pagamento_nfe_id";
            this.lbl_forma_pagamento_nfe_id.Size = new System.Drawing.Size(131, 20);
            this.lbl_forma_pagamento_nfe_id.TabIndex = 178;
            this.lbl_forma_pagamento_nfe_id.Text = "Forma Pagamento (NFe)";
            this.lbl_forma_pagamento_nfe_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_forma_pagamento_nfe_id.Click += new System.EventHandler(this.lbl_forma_pagamento_nfe_id_Click);
            // 
            // lbl_nome_forma_pagamento_nfe
            // 
            this.lbl_nome_forma_pagamento_nfe.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_forma_pagamento_nfe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_forma_pagamento_nfe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_forma_pagamento_nfe.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_forma_pagamento_nfe.Location = new System.Drawing.Point(182, 66);
            this.lbl_nome_forma_pagamento_nfe.Name = "lbl_nome_forma_pagamento_nfe";
            this.lbl_nome_forma_pagamento_nfe.Size = new System.Drawing.Size(363, 20);
            this.lbl_nome_forma_pagamento_nfe.TabIndex = 179;
            this.lbl_nome_forma_pagamento_nfe.Text = ".";
            this.lbl_nome_forma_pagamento_nfe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_nome_forma_pagamento_nfe.Click += new System.EventHandler(this.lbl_nome_forma_pagamento_nfe_Click);
            // 
            // button10
            // 
            this.button10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button10.Image = ((System.Drawing.Image)(resources.GetObject("button10.Image")));
            this.button10.Location = new System.Drawing.Point(537, 65);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(35, 23);
            this.button10.TabIndex = 180;
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // FrmFormaPagamentoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.lbl_nome_forma_pagamento_nfe);
            this.Controls.Add(this.ctl_forma_pagamento_nfe_id);
            this.Controls.Add(this.lbl_forma_pagamento_nfe_id);
            this.Controls.Add(this.txtTecla);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.Dados);
            this.Controls.Add(this.ctl_destino);
            this.Controls.Add(this.lbl_destino);
            this.Controls.Add(this.ctl_nome_forma_pagamento);
            this.Controls.Add(this.lbl_nome_forma_pagamento);
            this.Controls.Add(this.ctl_forma_pagamento_id);
            this.Controls.Add(this.lbl_forma_pagamento_id);
            this.Name = "FrmFormaPagamentoDetalhe";
            this.Text = "Forma de Pagamento";
            this.Activated += new System.EventHandler(this.FrmFormaPagamentoDetalhe_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFormaPagamentoDetalhe_FormClosing);
            this.Load += new System.EventHandler(this.FrmFormaPagamentoDetalhe_Load);
            this.Controls.SetChildIndex(this.lbl_forma_pagamento_id, 0);
            this.Controls.SetChildIndex(this.ctl_forma_pagamento_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_forma_pagamento, 0);
            this.Controls.SetChildIndex(this.ctl_nome_forma_pagamento, 0);
            this.Controls.SetChildIndex(this.lbl_destino, 0);
            this.Controls.SetChildIndex(this.ctl_destino, 0);
            this.Controls.SetChildIndex(this.Dados, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.label17, 0);
            this.Controls.SetChildIndex(this.txtTecla, 0);
            this.Controls.SetChildIndex(this.lbl_forma_pagamento_nfe_id, 0);
            this.Controls.SetChildIndex(this.ctl_forma_pagamento_nfe_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_forma_pagamento_nfe, 0);
            this.Controls.SetChildIndex(this.button10, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.Dados.ResumeLayout(false);
            this.tabDados.ResumeLayout(false);
            this.tabDados.PerformLayout();
            this.gbRecebimento.ResumeLayout(false);
            this.gbPagamento.ResumeLayout(false);
            this.gbCompra.ResumeLayout(false);
            this.gbVenda.ResumeLayout(false);
            this.tabBandeiraCartao.ResumeLayout(false);
            this.tabBandeiraCartao.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBandeira)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion
    }
}
