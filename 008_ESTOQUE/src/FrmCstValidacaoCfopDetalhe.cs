/*
 * Keeps rows that pair a CST code with a CFOP and an Entrada/Saída type, with CstValidacaoCfopBll
 * doing lookup, save, delete and the CFOP description lookup. Load fills the CST combo from the
 * cst table. Each activation either loads the record whose id arrives in Tag, through a hidden box
 * whose TextChanged runs the lookup, or starts blank with the combo preset from the static Cst.
 * The CFOP box accepts digits, shows its description as it changes, and F2 opens a search dialog
 * that writes the chosen code back. Save needs a described CFOP and a type, and it rejects CFOPs
 * whose first digit contradicts the type.
 */
using BLL;
using DAO;
using ESTOQUE.Properties;
using FORMSPADRAO;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using UTEIS;
namespace ESTOQUE
{
    public class FrmCstValidacaoCfopDetalhe : FrmCadPadraoDetalhes
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox ctl_cod_cst;
        private System.Windows.Forms.Label lbl_cod_cst;
        private readonly BLL.CstValidacaoCfopBll bll = new BLL.CstValidacaoCfopBll();
        private System.Windows.Forms.GroupBox gbTipo;
        private System.Windows.Forms.RadioButton txtSaida;
        private System.Windows.Forms.RadioButton txtEntrada;
        private System.Windows.Forms.TextBox ctl_validacaocstcfop_id;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox ctl_cfop;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_descricao_cfop;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Cst is static, so every instance shares it. Other code can preset a CST before showing
        /// the form; Activated applies it only when no id came in Tag, and FormClosing resets it to
        /// "".
        /// </summary>
        public static String Cst { get; set; }


        public FrmCstValidacaoCfopDetalhe()
        {
            InitializeComponent();
        }

        private void FrmCstValidacaoCfop_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("validacaocstcfop", this);
            // The description label starts empty, and btnSalvar_Click treats an empty label as no
            // valid CFOP.
            lbl_descricao_cfop.Text = "";
            carregaCombo();
        }

        private void carregaCombo()
        {

            try
            {

                // The combo's value member is cod_cst and its display text is the code and name
                // joined by " - ". The field is replaced by whatever combo the helper returns.
                ctl_cod_cst = UteisForms.carregaCombo("select cod_cst , cod_cst + ' - ' + nome_cst AS nome_cst from cst (NOLOCK)", ctl_cod_cst,
                        "cod_cst", "nome_cst");

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);

            
        }

        /// <summary>
        /// Activated fires each time the form regains focus, not only once, so the blank path below
        /// clears the boxes again on every return to the form.
        /// </summary>
        private void FrmCstValidacaoCfop_Activated(object sender, EventArgs e)
        {
            
            string parametro = Tag?.ToString() ?? "";
            if (parametro != "")
            {
                // The hidden box's TextChanged runs LocalizarRegistro, but an id equal to the
                // current text raises no TextChanged and so causes no reload.
                ctl_validacaocstcfop_id.Text = parametro;
            }
            else {
                this.btnNovo_Click(null, null);
                if (Cst != "" && Cst != null) {
                    // Both "" and null are checked because the static starts as null and
                    // FormClosing sets it to "".
                    ctl_cod_cst.SelectedValue = Cst;
                }
            }

        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Only txtCfop_TextChanged fills this label, and only when bll.LocalizarCfop finds the
            // code, so an empty label means no CFOP was recognised.
            if (lbl_descricao_cfop.Text == "")
            {
                MessageBox.Show("CFOP não informado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_cfop.Focus();
                return;
            }        
            if (txtEntrada.Checked == false && txtSaida.Checked == false)
            {
                MessageBox.Show("Selcione o Tipo !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }           


            if (SalvarRegistro())
            {
                 // After a successful save the CST selection is kept, so several CFOPs can be
                 // added for the same CST in a row.
                 txtEntrada.Checked = false;
                 txtSaida.Checked = false;
                 ctl_cfop.Text = "";
                 lbl_descricao_cfop.Text = "";
         
            }

        }

        private bool SalvarRegistro()
        {
            ValidaCstCfop dados = new ValidaCstCfop();
            // Id stays null; the hidden record id is not passed to the BLL on save.
            String Id = null;
            Boolean pronto = false;
            try
            {

                // With nothing selected, SelectedValue is null and this line throws into the catch
                // below.
                dados.cod_cst = ctl_cod_cst.SelectedValue.ToString();
                if (txtEntrada.Checked)
                {
                    dados.tipo = "E";
                }
                if (txtSaida.Checked)
                {
                    dados.tipo = "S";
                }
                // Checks the first digit against the type. Saída refuses codes starting 1, 2 or 3,
                // e.g. "1102" shows the error and returns false before anything is saved. Entrada
                // refuses 5, 6 or 7, e.g. "5102". Other leading digits pass both checks.
                if (dados.tipo == "S") {
                    if (ctl_cfop.Text.Substring(0, 1) == "1" || ctl_cfop.Text.Substring(0, 1) == "2" || ctl_cfop.Text.Substring(0, 1) == "3")
                    {

                        MessageBox.Show("CFOP inválido para Saída!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                    if (dados.tipo == "E")
                {
                    if (ctl_cfop.Text.Substring(0, 1) == "5" || ctl_cfop.Text.Substring(0, 1) == "6" || ctl_cfop.Text.Substring(0, 1) == "7")
                    {

                        MessageBox.Show("CFOP inválido para Entrada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                dados.cfop = ctl_cfop.Text;

                // The static message is cleared first so the catch shows the BLL's own message
                // when one was recorded, and ex.Message only when none was.
                MsgErroException.MensagemException = "";
                pronto = bll.SalvarRegistro(dados, Id, this, this.Name);
               

            }

            catch (Exception ex)
            {
                String erro = "";
                if (MsgErroException.MensagemException == "")
                {
                    erro = ex.Message;
                }
                MessageBox.Show(MsgErroException.MensagemException + "\n" + erro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            return pronto;
        }


        private void ctl_validacaocstcfop_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // The hidden id box's Tag holds "0" during the lookup and returns to "" only if no
            // exception occurs.
            ctl_validacaocstcfop_id.Tag = "0";

            try
            {
                string Id = ctl_validacaocstcfop_id.Text;
                ValidaCstCfop dados = null;
                // The id was read on the previous line, before the clear, so the lookup still uses
                // the value that triggered it.
                UteisForms.limparTextBoxes(this);
                dados = bll.LocalizarRegistro(Id);

                if (dados != null)
                {
                    ctl_cod_cst.SelectedValue = dados.cod_cst;
                    // Assigning the CFOP fires txtCfop_TextChanged, which refreshes the
                    // description label for the loaded record.
                    ctl_cfop.Text = dados.cfop;

                    if (dados.tipo == "E")
                    {
                        txtEntrada.Checked = true;
                    }
                    if (dados.tipo == "S")
                    {
                        txtSaida.Checked = true;
                    }

                }
                ctl_validacaocstcfop_id.Tag = "";

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // The confirmation names the CFOP from the text box, not a record id.
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_cfop.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                excluirRegistro();
            }
               
        }

        private void excluirRegistro()
        {
            try
            {
                // The row to delete is identified by the CFOP, CST and type taken from the screen,
                // not by the hidden id box.
                ValidaCstCfop dados = new ValidaCstCfop();
                dados.cfop = ctl_cfop.Text;
                dados.cod_cst = ctl_cod_cst.SelectedValue.ToString();
                if (txtEntrada.Checked)
                {
                    dados.tipo = "E";
                }
                if (txtSaida.Checked)
                {
                    dados.tipo = "S";
                }
                if (bll.ExcluirRegistro(dados, this.Name))
                {
                    UteisForms.limparTextBoxes(this);
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void FrmCstValidacaoCfopDetalhe_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Resetting the shared preset here keeps it from carrying into the next time the form
            // is opened.
            Cst = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ctl_cod_cst = new System.Windows.Forms.ComboBox();
            this.lbl_cod_cst = new System.Windows.Forms.Label();
            this.gbTipo = new System.Windows.Forms.GroupBox();
            this.txtSaida = new System.Windows.Forms.RadioButton();
            this.txtEntrada = new System.Windows.Forms.RadioButton();
            this.ctl_validacaocstcfop_id = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.ctl_cfop = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_descricao_cfop = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.gbTipo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 156);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(499, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_cod_cst
            // 
            this.ctl_cod_cst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_cod_cst.FormattingEnabled = true;
            this.ctl_cod_cst.Location = new System.Drawing.Point(62, 19);
            this.ctl_cod_cst.Name = "ctl_cod_cst";
            this.ctl_cod_cst.Size = new System.Drawing.Size(482, 21);
            this.ctl_cod_cst.TabIndex = 23;
            // 
            // lbl_cod_cst
            // 
            this.lbl_cod_cst.AutoSize = true;
            this.lbl_cod_cst.Location = new System.Drawing.Point(12, 19);
            this.lbl_cod_cst.Name = "lbl_cod_cst";
            this.lbl_cod_cst.Size = new System.Drawing.Size(34, 13);
            this.lbl_cod_cst.TabIndex = 22;
            this.lbl_cod_cst.Text = "CST :";
            // 
            // gbTipo
            // 
            this.gbTipo.Controls.Add(this.txtSaida);
            this.gbTipo.Controls.Add(this.txtEntrada);
            this.gbTipo.Location = new System.Drawing.Point(136, 46);
            this.gbTipo.Name = "gbTipo";
            this.gbTipo.Size = new System.Drawing.Size(146, 37);
            this.gbTipo.TabIndex = 24;
            this.gbTipo.TabStop = false;
            this.gbTipo.Text = "Tipo";
            // 
            // txtSaida
            // 
            this.txtSaida.AutoSize = true;
            this.txtSaida.Location = new System.Drawing.Point(88, 12);
            this.txtSaida.Name = "txtSaida";
            this.txtSaida.Size = new System.Drawing.Size(54, 17);
            this.txtSaida.TabIndex = 1;
            this.txtSaida.TabStop = true;
            this.txtSaida.Text = "Saída";
            this.txtSaida.UseVisualStyleBackColor = true;
            // 
            // txtEntrada
            // 
            this.txtEntrada.AutoSize = true;
            this.txtEntrada.Location = new System.Drawing.Point(20, 12);
            this.txtEntrada.Name = "txtEntrada";
            this.txtEntrada.Size = new System.Drawing.Size(62, 17);
            this.txtEntrada.TabIndex = 0;
            this.txtEntrada.TabStop = true;
            this.txtEntrada.Text = "Entrada";
            this.txtEntrada.UseVisualStyleBackColor = true;
            // 
            // ctl_validacaocstcfop_id
            // 
            this.ctl_validacaocstcfop_id.Location = new System.Drawing.Point(6, 126);
            this.ctl_validacaocstcfop_id.Name = "ctl_validacaocstcfop_id";
            this.ctl_validacaocstcfop_id.Size = new System.Drawing.Size(100, 20);
            this.ctl_validacaocstcfop_id.TabIndex = 27;
            this.ctl_validacaocstcfop_id.Visible = false;
            this.ctl_validacaocstcfop_id.TextChanged += new System.EventHandler(this.ctl_validacaocstcfop_id_TextChanged);
            // 
            // button3
            // 
            this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button3.Location = new System.Drawing.Point(106, 59);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(24, 22);
            this.button3.TabIndex = 1569;
            this.button3.TabStop = false;
            this.button3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button3.UseVisualStyleBackColor = true;
            // 
            // ctl_cfop
            // 
            this.ctl_cfop.ForeColor = System.Drawing.Color.Black;
            this.ctl_cfop.Location = new System.Drawing.Point(62, 60);
            this.ctl_cfop.MaxLength = 4;
            this.ctl_cfop.Name = "ctl_cfop";
            this.ctl_cfop.Size = new System.Drawing.Size(42, 20);
            this.ctl_cfop.TabIndex = 1568;
            this.ctl_cfop.TextChanged += new System.EventHandler(this.txtCfop_TextChanged);
            this.ctl_cfop.KeyDown += new KeyEventHandler(this.txtCfop_KeyDown);
            this.ctl_cfop.KeyPress += new KeyPressEventHandler(this.txtCfop_KeyPress);
            this.ctl_cfop.Leave += new System.EventHandler(this.txtCfop_Leave);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(12, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 20);
            this.label2.TabIndex = 1567;
            this.label2.Text = "CFOP";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_descricao_cfop
            // 
            this.lbl_descricao_cfop.AutoSize = true;
            this.lbl_descricao_cfop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_descricao_cfop.Location = new System.Drawing.Point(12, 98);
            this.lbl_descricao_cfop.Name = "lbl_descricao_cfop";
            this.lbl_descricao_cfop.Size = new System.Drawing.Size(47, 15);
            this.lbl_descricao_cfop.TabIndex = 1570;
            this.lbl_descricao_cfop.Text = "label1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(107, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 15);
            this.label1.TabIndex = 1571;
            this.label1.Text = "F2";
            // 
            // FrmCstValidacaoCfopDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 206);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_descricao_cfop);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.ctl_cfop);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctl_validacaocstcfop_id);
            this.Controls.Add(this.gbTipo);
            this.Controls.Add(this.ctl_cod_cst);
            this.Controls.Add(this.lbl_cod_cst);
            this.Name = "FrmCstValidacaoCfopDetalhe";
            this.Text = "Validação CFOP";
            this.Activated += new System.EventHandler(this.FrmCstValidacaoCfop_Activated);
            this.FormClosing += new FormClosingEventHandler(FrmCstValidacaoCfopDetalhe_FormClosing);
            this.Load += new System.EventHandler(this.FrmCstValidacaoCfop_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_cod_cst, 0);
            this.Controls.SetChildIndex(this.ctl_cod_cst, 0);
            this.Controls.SetChildIndex(this.gbTipo, 0);
            this.Controls.SetChildIndex(this.ctl_validacaocstcfop_id, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.ctl_cfop, 0);
            this.Controls.SetChildIndex(this.button3, 0);
            this.Controls.SetChildIndex(this.lbl_descricao_cfop, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.panel1.ResumeLayout(false);
            this.gbTipo.ResumeLayout(false);
            this.gbTipo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void txtCfop_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 pressed inside the CFOP box opens the CFOP search.
            if (e.KeyCode == Keys.F2)

            {
                CarregaCfop();
            }
        }

        private void CarregaCfop()
        {
            // Keys are the column headers shown in the search and values are the matching field
            // names in the query.
            Hashtable campos = new System.Collections.Hashtable();

            campos.Add("CFOP", "cfop");
            campos.Add("Descrição", "nome_cfop");

            FormataColunaDataGrid coluna = new FormataColunaDataGrid();
            List<FormataColunaDataGrid> formataColuna = new List<FormataColunaDataGrid>();

            // There is one format entry per header in campos: CFOP is 60 wide with AlinharColuna
            // "X", and Descrição is 500 wide.
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "CFOP";
            coluna.TamanhoColuna = "60";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            formataColuna.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Descrição";
            coluna.TamanhoColuna = "500";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            formataColuna.Add(coluna);



            String queryPesquisa = "SELECT cfop , nome_cfop FROM cfop (NOLOCK)";


            FrmPesquisaPadrao consultas = new FrmPesquisaPadrao("FrmCstValidacaoCfopDetalhe", "detalhe", campos, ctl_cfop.Text, "CFOP", "cfop", formataColuna, queryPesquisa, "Descrição", "cfop", 0, "R", "", true);
            // ShowDialog is modal, so the lines below run only after the search window closes.
            consultas.ShowDialog();

            // The choice comes back through the shared ConfiguracaoSistema.CodigoSelecionado.
            // Assigning it fires txtCfop_TextChanged, which looks up and shows the description.
            ctl_cfop.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_cfop.Focus();


        }


        private void txtCfop_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma and backspace reach the box; any other key is swallowed by
            // setting Handled. Together with MaxLength 4, this limits what can be typed.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        private void txtCfop_TextChanged(object sender, EventArgs e)
        {
            // An empty box skips the lookup. A found CFOP writes its name to the label that
            // btnSalvar_Click relies on.
            if (ctl_cfop.Text != "") { 
        
                Cfop dados = new Cfop();
                dados = bll.LocalizarCfop(ctl_cfop.Text);

                if (dados != null)
                {
                    lbl_descricao_cfop.Text = dados.nome_cfop;
                }

            }
        }

        private void txtCfop_Leave(object sender, EventArgs e)
        {

        }
    }
}
