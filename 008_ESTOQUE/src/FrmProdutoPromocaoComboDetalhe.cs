/*
 * A Windows Forms detail screen for creating, loading, editing and deleting a promotion combo
 * record. Each combo holds a name, a tag, a purchase value, one product with its quantity, a
 * discount percentage and an inactive flag. Changing the combo id text triggers a lookup through
 * the shared business object, which fills the fields. Saving chooses insert or update by whether
 * that id is empty. F2 in the product name field opens a search dialog whose chosen code goes into
 * the product id box, and that box's change handler then loads the product name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public class FrmProdutoPromocaoComboDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Designer container released in Dispose; it stays null unless the designer adds
        /// components to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Single business-layer instance used by every lookup, save and delete on this form.
        /// </summary>
        private ProdutoPromocaoComboBll bll = new ProdutoPromocaoComboBll();
        private System.Windows.Forms.TextBox ctl_nome_produto_promocao_combo;
        private System.Windows.Forms.Label lbl_nome_produto_promocao_combo;
        private System.Windows.Forms.TextBox ctl_produto_promocao_combo_id;
        private System.Windows.Forms.Label lbl_produto_promocao_combo_id;
        private System.Windows.Forms.GroupBox gbProduto;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.TextBox ctl_nome_produto;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Label lbl_produto_id;
        private MaskedNumber.MaskedNumber ctl_valor_compra;
        private System.Windows.Forms.Label lbl_valor_compra;
        private System.Windows.Forms.Label lbl_percentual_desconto;
        private MaskedNumber.MaskedNumber ctl_percentual_desconto;
        private System.Windows.Forms.Label lbl_quantidade_item;
        private System.Windows.Forms.TextBox ctl_quantidade_item;
        private System.Windows.Forms.CheckBox ctl_inativo;
        private System.Windows.Forms.Label lbl_tag;
        private System.Windows.Forms.ComboBox ctl_tag;

        /// <summary>
        /// RegisterFocusEvents and selecionaTexto take the Controls collection, so they run after
        /// InitializeComponent has filled it.
        /// </summary>
        public FrmProdutoPromocaoComboDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void FrmProdutoPromocaoDetalhe_Load(object sender, EventArgs e)
        {
            // When the caller passes a combo id in the form's Tag, writing it into the id box
            // fires TextChanged, which runs LocalizarRegistro and loads that record. With no Tag,
            // the form opens as a blank new entry.
            UteisForms.configurarCampos("produto_promocao_combo", this);
            String tag = this.Tag?.ToString() ?? "";

            if (tag != "")
            {
                ctl_produto_promocao_combo_id.Text = tag;
            }
            else
            {
                btnNovo_Click(null, null);
                ctl_nome_produto_promocao_combo.Focus();
            }
        }

        /// <summary>
        /// Clears the fields and then puts a default quantity of 1, so a new combo starts with one
        /// item rather than an empty quantity.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_nome_produto_promocao_combo.Focus();
            ctl_quantidade_item.Text = "1";
        }

        /// <summary>
        /// Only a successful save clears the screen and re-enables the id box, which starts out
        /// disabled in the designer. A cancelled or failed save leaves the typed values in place.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {

                UteisForms.limparTextBoxes(this);
                ctl_produto_promocao_combo_id.Enabled = true;
                ctl_produto_promocao_combo_id.Focus();
            }
        }

        /// <summary>
        /// Returns true only when the user confirms and bll.SalvarRegistro reports success.
        /// Answering No, or any exception while reading the fields or saving, returns false.
        /// </summary>
        private Boolean SalvarRegistro()
        {
            ProdutoPromocaoCombo registro = new ProdutoPromocaoCombo();
            String SalvarComo = null;
            Boolean retorno = false;
            if ((MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes))
            {
                try
                {
                    // An empty id means a new record ("incluir"). Otherwise the id is parsed and
                    // the change-audit fields are filled for an update ("alterar").
                    if ((String.IsNullOrEmpty(ctl_produto_promocao_combo_id.Text)))
                    {
                        SalvarComo = "incluir";
                    }
                    else
                    {
                        SalvarComo = "alterar";
                        registro.data_ultima_alteracao = UteisForms.DataServidor();
                        registro.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        registro.produto_promocao_combo_id = int.Parse(ctl_produto_promocao_combo_id.Text);
                    }

                    registro.nome_produto_promocao_combo = ctl_nome_produto_promocao_combo.Text.ToString();
                    // The tag is stored as the combo box index, not its text. "=" saves "0", ">"
                    // saves "1", and no selection saves "-1".
                    registro.tag = ctl_tag.SelectedIndex.ToString();
                    registro.valor_compra = ctl_valor_compra.Value;
                    // Convert.ToInt32 throws on an empty or non-numeric product id or quantity.
                    // The catch below reports that, and nothing is saved.
                    registro.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                    registro.quantidade_item = Convert.ToInt32(ctl_quantidade_item.Text);
                    registro.percentual_desconto = ctl_percentual_desconto.Value;
                    // The inactive checkbox is persisted as "S" when checked and "N" otherwise.
                    if(ctl_inativo.Checked == true)
                    {
                        registro.inativo = "S";
                    }
                    else
                    {
                        registro.inativo = "N";
                    }
                    registro.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    // Reset before the call so that any message found in the catch comes from this
                    // save attempt only.
                    MsgErroException.MensagemException = "";
                    retorno = bll.SalvarRegistro(registro, SalvarComo, this, this.Name);
                }
                catch (Exception erro)
                {

                    string msgerro = "";
                    // If the business layer set its own message, only that is shown and the raw
                    // exception text is suppressed. If it set none, the message box shows a blank
                    // first line followed by the exception message.
                    if (MsgErroException.MensagemException == "")
                    {
                        msgerro = erro.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msgerro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return retorno;
        }

        private void ctl_produto_promocao_combo_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keeps digits, comma and backspace (character 8); any other key is discarded before
            // it reaches the box.
            if (!(Char.IsDigit(e.KeyChar) || e.KeyChar == ',' || e.KeyChar == 8))
            {
                e.Handled = true;
            }
        }

        private void ctl_produto_promocao_combo_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Runs on every change of the id text. It clears the fields and then fills them from the
        /// record found for that text, so a value with no match leaves the form blank.
        /// </summary>
        private void LocalizarRegistro()
        {
            // The id box Tag is "0" while the lookup runs. It becomes "" only after the lookup
            // finishes without an exception and stays "0" if one is thrown.
            ctl_produto_promocao_combo_id.Tag = "0";
            try
            {
                String pNomeCampo = ctl_produto_promocao_combo_id.Text;

                ProdutoPromocaoCombo registro = null;
                UteisForms.limparTextBoxes(this);
                registro = bll.LocalizarRegistro(pNomeCampo);
                if (registro != null)
                {
                    ctl_nome_produto_promocao_combo.Text = registro.nome_produto_promocao_combo;
                    // Reverses the save mapping: a stored tag "1" selects index 1, the ">" item.
                    ctl_tag.SelectedIndex = Convert.ToInt16(registro.tag);
                    ctl_valor_compra.Text = registro.valor_compra.ToString();
                    ctl_produto_id.Text = registro.produto_id.ToString();
                    ctl_quantidade_item.Text = registro.quantidade_item.ToString();
                    ctl_percentual_desconto.Text = registro.percentual_desconto.ToString();
                    if(registro.inativo == "S")
                    {
                        ctl_inativo.Checked = true;
                    }
                    else
                    {
                        ctl_inativo.Checked = false;
                    }
                }
                ctl_produto_promocao_combo_id.Tag = "";
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletion is only offered when an id is present. An empty id does nothing, without
        /// prompting.
        /// </summary>
        private void btnExcluir_Click(object sender, System.EventArgs e)
        {
            if (ctl_produto_promocao_combo_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if ((MessageBox.Show("Confirma a exclusão do Registro " + ctl_produto_promocao_combo_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes))
                {
                    ProdutoPromocaoCombo registro = new ProdutoPromocaoCombo();
                    registro.produto_promocao_combo_id = Convert.ToInt32(ctl_produto_promocao_combo_id.Text);
                    registro.nome_produto_promocao_combo = ctl_nome_produto_promocao_combo.Text;
                    registro.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    // The fields are cleared only when the business layer reports the delete
                    // succeeded. After a refusal, the record stays on screen.
                    if (bll.ExcluirRegistro(registro, this.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds and shows a modal product search. The Hashtable maps each search option label to
        /// the column it filters on.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            Hashtable pesquisar = new Hashtable();
            pesquisar.Add("Código", "produto_id");
            pesquisar.Add("EAN", "ean_principal");
            pesquisar.Add("Descrição", "nome_produto");

            UTEIS.FormataColunaDataGrid coluna = null;
            // One formatting entry per selected column, in the same order as the SELECT list: id,
            // EAN, then description.
            List<UTEIS.FormataColunaDataGrid> FormatacaoColuna = new List<UTEIS.FormataColunaDataGrid>();
            
            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "Id";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            FormatacaoColuna.Add(coluna);

            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "EAN";
            coluna.TamanhoColuna = "130";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            FormatacaoColuna.Add(coluna);

            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "Descrição";
            coluna.TamanhoColuna = "400";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            FormatacaoColuna.Add(coluna);

            string sqlselect = " SELECT produto_id , ean_principal, nome_produto FROM produto  (NOLOCK) ";

            FORMSPADRAO.FrmPesquisaPadrao pesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmProdutoPromocaoComboDetalhe", "detalhe", pesquisar, ctl_nome_produto.Text, "Código Produto", "produto",
                FormatacaoColuna, sqlselect, "Descrição", "nome_produto", 0, "R", "", true);
            pesquisa.ShowDialog();
            // Reads the code chosen in the dialog after it closes. Writing it into the product id
            // box fires ctl_product_id_TextChanged, which loads the product name.
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_nome_produto.Focus();
        }

        private void ctl_nome_produto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                carregaPesquisaProduto();
            }
        }

        /// <summary>
        /// Skips empty text, so clearing the form does not trigger a product lookup.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                LocalizarProduto();
            }
        }

        /// <summary>
        /// Only the product name is copied back from the found product. If nothing is found, the
        /// name box keeps its current text.
        /// </summary>
        private void LocalizarProduto()
        {
            try
            {
                string pNomeCampo = ctl_produto_id.Text;

                Produto registro = new Produto();
                registro = bll.LocalizarProduto(pNomeCampo, "produto_id");
                if (registro != null)
                {
                    ctl_nome_produto.Text = registro.nome_produto;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base form release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that also wires the Load, button, key and TextChanged handlers used
        /// above. It fills the tag combo with exactly two items, "=" at index 0 and "&gt;" at index
        /// 1, which are the indexes saved and restored as the tag.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProdutoPromocaoComboDetalhe));
            this.ctl_nome_produto_promocao_combo = new System.Windows.Forms.TextBox();
            this.lbl_nome_produto_promocao_combo = new System.Windows.Forms.Label();
            this.ctl_produto_promocao_combo_id = new System.Windows.Forms.TextBox();
            this.lbl_produto_promocao_combo_id = new System.Windows.Forms.Label();
            this.gbProduto = new System.Windows.Forms.GroupBox();
            this.button6 = new System.Windows.Forms.Button();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.ctl_nome_produto = new System.Windows.Forms.TextBox();
            this.lbl_quantidade_item = new System.Windows.Forms.Label();
            this.ctl_quantidade_item = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.lbl_percentual_desconto = new System.Windows.Forms.Label();
            this.lbl_produto_id = new System.Windows.Forms.Label();
            this.ctl_percentual_desconto = new MaskedNumber.MaskedNumber();
            this.ctl_valor_compra = new MaskedNumber.MaskedNumber();
            this.lbl_valor_compra = new System.Windows.Forms.Label();
            this.ctl_inativo = new System.Windows.Forms.CheckBox();
            this.lbl_tag = new System.Windows.Forms.Label();
            this.ctl_tag = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.gbProduto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.TabIndex = 8;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 293);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_produto_promocao_combo
            // 
            this.ctl_nome_produto_promocao_combo.BackColor = System.Drawing.Color.White;
            this.ctl_nome_produto_promocao_combo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_produto_promocao_combo.Location = new System.Drawing.Point(105, 41);
            this.ctl_nome_produto_promocao_combo.MaxLength = 2;
            this.ctl_nome_produto_promocao_combo.Name = "ctl_nome_produto_promocao_combo";
            this.ctl_nome_produto_promocao_combo.Size = new System.Drawing.Size(269, 20);
            this.ctl_nome_produto_promocao_combo.TabIndex = 1;
            // 
            // lbl_nome_produto_promocao_combo
            // 
            this.lbl_nome_produto_promocao_combo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_produto_promocao_combo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_produto_promocao_combo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_produto_promocao_combo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_produto_promocao_combo.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_produto_promocao_combo.Location = new System.Drawing.Point(19, 41);
            this.lbl_nome_produto_promocao_combo.Name = "lbl_nome_produto_promocao_combo";
            this.lbl_nome_produto_promocao_combo.Size = new System.Drawing.Size(80, 20);
            this.lbl_nome_produto_promocao_combo.TabIndex = 35;
            this.lbl_nome_produto_promocao_combo.Text = "Nome";
            this.lbl_nome_produto_promocao_combo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_produto_promocao_combo_id
            // 
            this.ctl_produto_promocao_combo_id.Enabled = false;
            this.ctl_produto_promocao_combo_id.Location = new System.Drawing.Point(106, 15);
            this.ctl_produto_promocao_combo_id.Name = "ctl_produto_promocao_combo_id";
            this.ctl_produto_promocao_combo_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_produto_promocao_combo_id.TabIndex = 0;
            this.ctl_produto_promocao_combo_id.Tag = "0";
            this.ctl_produto_promocao_combo_id.TextChanged += new System.EventHandler(this.ctl_produto_promocao_combo_id_TextChanged);
            this.ctl_produto_promocao_combo_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_produto_promocao_combo_id_KeyPress);
            // 
            // lbl_produto_promocao_combo_id
            // 
            this.lbl_produto_promocao_combo_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_produto_promocao_combo_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_produto_promocao_combo_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_produto_promocao_combo_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_produto_promocao_combo_id.Location = new System.Drawing.Point(19, 14);
            this.lbl_produto_promocao_combo_id.Name = "lbl_produto_promocao_combo_id";
            this.lbl_produto_promocao_combo_id.Size = new System.Drawing.Size(80, 20);
            this.lbl_produto_promocao_combo_id.TabIndex = 34;
            this.lbl_produto_promocao_combo_id.Text = "Código";
            this.lbl_produto_promocao_combo_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbProduto
            // 
            this.gbProduto.BackColor = System.Drawing.SystemColors.ControlDark;
            this.gbProduto.Controls.Add(this.button6);
            this.gbProduto.Controls.Add(this.pictureBox5);
            this.gbProduto.Controls.Add(this.ctl_nome_produto);
            this.gbProduto.Controls.Add(this.lbl_quantidade_item);
            this.gbProduto.Controls.Add(this.ctl_quantidade_item);
            this.gbProduto.Controls.Add(this.label4);
            this.gbProduto.Controls.Add(this.ctl_produto_id);
            this.gbProduto.Controls.Add(this.lbl_percentual_desconto);
            this.gbProduto.Controls.Add(this.lbl_produto_id);
            this.gbProduto.Controls.Add(this.ctl_percentual_desconto);
            this.gbProduto.Location = new System.Drawing.Point(19, 133);
            this.gbProduto.Name = "gbProduto";
            this.gbProduto.Size = new System.Drawing.Size(590, 125);
            this.gbProduto.TabIndex = 1576;
            this.gbProduto.TabStop = false;
            this.gbProduto.Text = "Produto";
            // 
            // button6
            // 
            this.button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
            this.button6.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button6.Location = new System.Drawing.Point(382, 21);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(38, 26);
            this.button6.TabIndex = 1581;
            this.button6.TabStop = false;
            this.button6.Text = "F2";
            this.button6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button6.UseVisualStyleBackColor = true;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(104, 26);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(19, 23);
            this.pictureBox5.TabIndex = 1580;
            this.pictureBox5.TabStop = false;
            // 
            // ctl_nome_produto
            // 
            this.ctl_nome_produto.BackColor = System.Drawing.Color.White;
            this.ctl_nome_produto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_produto.Location = new System.Drawing.Point(134, 47);
            this.ctl_nome_produto.MaxLength = 60;
            this.ctl_nome_produto.Name = "ctl_nome_produto";
            this.ctl_nome_produto.Size = new System.Drawing.Size(284, 20);
            this.ctl_nome_produto.TabIndex = 5;
            this.ctl_nome_produto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_produto_KeyDown);
            // 
            // lbl_quantidade_item
            // 
            this.lbl_quantidade_item.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_quantidade_item.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_quantidade_item.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_quantidade_item.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_quantidade_item.ForeColor = System.Drawing.Color.Black;
            this.lbl_quantidade_item.Location = new System.Drawing.Point(17, 74);
            this.lbl_quantidade_item.Name = "lbl_quantidade_item";
            this.lbl_quantidade_item.Size = new System.Drawing.Size(81, 20);
            this.lbl_quantidade_item.TabIndex = 1581;
            this.lbl_quantidade_item.Text = "Quantidade";
            this.lbl_quantidade_item.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_quantidade_item
            // 
            this.ctl_quantidade_item.Location = new System.Drawing.Point(17, 97);
            this.ctl_quantidade_item.Name = "ctl_quantidade_item";
            this.ctl_quantidade_item.Size = new System.Drawing.Size(81, 20);
            this.ctl_quantidade_item.TabIndex = 6;
            this.ctl_quantidade_item.Tag = "0";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(134, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 20);
            this.label4.TabIndex = 1579;
            this.label4.Text = "Nome";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.Location = new System.Drawing.Point(17, 49);
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(81, 20);
            this.ctl_produto_id.TabIndex = 4;
            this.ctl_produto_id.TextChanged += new System.EventHandler(this.ctl_produto_id_TextChanged);
            // 
            // lbl_percentual_desconto
            // 
            this.lbl_percentual_desconto.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_percentual_desconto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_percentual_desconto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_percentual_desconto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_percentual_desconto.ForeColor = System.Drawing.Color.Black;
            this.lbl_percentual_desconto.Location = new System.Drawing.Point(134, 74);
            this.lbl_percentual_desconto.Name = "lbl_percentual_desconto";
            this.lbl_percentual_desconto.Size = new System.Drawing.Size(81, 20);
            this.lbl_percentual_desconto.TabIndex = 1580;
            this.lbl_percentual_desconto.Text = "Desconto";
            this.lbl_percentual_desconto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_produto_id
            // 
            this.lbl_produto_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_produto_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_produto_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_produto_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_produto_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_produto_id.Location = new System.Drawing.Point(17, 26);
            this.lbl_produto_id.Name = "lbl_produto_id";
            this.lbl_produto_id.Size = new System.Drawing.Size(81, 20);
            this.lbl_produto_id.TabIndex = 1578;
            this.lbl_produto_id.Text = "Código";
            this.lbl_produto_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_percentual_desconto
            // 
            this.ctl_percentual_desconto.CustomFormat = "0:0";
            this.ctl_percentual_desconto.Format = MaskedNumber.MaskedNumberFormat.Percentage;
            this.ctl_percentual_desconto.Location = new System.Drawing.Point(134, 97);
            this.ctl_percentual_desconto.Name = "ctl_percentual_desconto";
            this.ctl_percentual_desconto.Size = new System.Drawing.Size(81, 20);
            this.ctl_percentual_desconto.TabIndex = 7;
            this.ctl_percentual_desconto.Text = "0,00%";
            this.ctl_percentual_desconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_valor_compra
            // 
            this.ctl_valor_compra.CustomFormat = "0:0";
            this.ctl_valor_compra.Format = MaskedNumber.MaskedNumberFormat.TwoDigitCurrency;
            this.ctl_valor_compra.Location = new System.Drawing.Point(105, 91);
            this.ctl_valor_compra.Name = "ctl_valor_compra";
            this.ctl_valor_compra.Size = new System.Drawing.Size(81, 20);
            this.ctl_valor_compra.TabIndex = 3;
            this.ctl_valor_compra.Text = "0,00";
            this.ctl_valor_compra.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_valor_compra
            // 
            this.lbl_valor_compra.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_compra.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_compra.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_compra.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_compra.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_compra.Location = new System.Drawing.Point(19, 91);
            this.lbl_valor_compra.Name = "lbl_valor_compra";
            this.lbl_valor_compra.Size = new System.Drawing.Size(81, 20);
            this.lbl_valor_compra.TabIndex = 1578;
            this.lbl_valor_compra.Text = "Valor Compra";
            this.lbl_valor_compra.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_inativo
            // 
            this.ctl_inativo.AutoSize = true;
            this.ctl_inativo.Location = new System.Drawing.Point(551, 41);
            this.ctl_inativo.Name = "ctl_inativo";
            this.ctl_inativo.Size = new System.Drawing.Size(58, 17);
            this.ctl_inativo.TabIndex = 1583;
            this.ctl_inativo.Text = "Inativo";
            this.ctl_inativo.UseVisualStyleBackColor = true;
            // 
            // lbl_tag
            // 
            this.lbl_tag.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tag.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tag.ForeColor = System.Drawing.Color.Black;
            this.lbl_tag.Location = new System.Drawing.Point(19, 64);
            this.lbl_tag.Name = "lbl_tag";
            this.lbl_tag.Size = new System.Drawing.Size(81, 20);
            this.lbl_tag.TabIndex = 1584;
            this.lbl_tag.Text = "Tag";
            this.lbl_tag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tag
            // 
            this.ctl_tag.FormattingEnabled = true;
            this.ctl_tag.Items.AddRange(new object[] {
            "=",
            ">"});
            this.ctl_tag.Location = new System.Drawing.Point(105, 64);
            this.ctl_tag.Name = "ctl_tag";
            this.ctl_tag.Size = new System.Drawing.Size(63, 21);
            this.ctl_tag.TabIndex = 2;
            // 
            // FrmProdutoPromocaoComboDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(652, 375);
            this.Controls.Add(this.ctl_tag);
            this.Controls.Add(this.lbl_tag);
            this.Controls.Add(this.ctl_inativo);
            this.Controls.Add(this.lbl_valor_compra);
            this.Controls.Add(this.ctl_valor_compra);
            this.Controls.Add(this.gbProduto);
            this.Controls.Add(this.ctl_nome_produto_promocao_combo);
            this.Controls.Add(this.lbl_nome_produto_promocao_combo);
            this.Controls.Add(this.ctl_produto_promocao_combo_id);
            this.Controls.Add(this.lbl_produto_promocao_combo_id);
            this.Name = "FrmProdutoPromocaoComboDetalhe";
            this.Text = "Promoçao - Combo";
            this.Load += new System.EventHandler(this.FrmProdutoPromocaoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_produto_promocao_combo_id, 0);
            this.Controls.SetChildIndex(this.ctl_produto_promocao_combo_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_produto_promocao_combo, 0);
            this.Controls.SetChildIndex(this.ctl_nome_produto_promocao_combo, 0);
            this.Controls.SetChildIndex(this.gbProduto, 0);
            this.Controls.SetChildIndex(this.ctl_valor_compra, 0);
            this.Controls.SetChildIndex(this.lbl_valor_compra, 0);
            this.Controls.SetChildIndex(this.ctl_inativo, 0);
            this.Controls.SetChildIndex(this.lbl_tag, 0);
            this.Controls.SetChildIndex(this.ctl_tag, 0);
            this.panel1.ResumeLayout(false);
            this.gbProduto.ResumeLayout(false);
            this.gbProduto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
