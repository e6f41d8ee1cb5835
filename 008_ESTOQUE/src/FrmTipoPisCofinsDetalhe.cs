/*
 * Edits one PIS/COFINS tax-type record. On load, the form sets up its fields and fills the entry
 * and exit CST combos. On each activation, it copies the record id from the form's Tag into the
 * hidden id box, and that box's TextChanged event loads the record through the business layer; an
 * empty Tag clears the fields for a new record instead. The hidden id box is the shared state: an
 * empty box makes save send "incluir", any other value sends "alterar", and delete uses it to pick
 * the record. Delete asks for confirmation first and turns SQL error 547 into a message about
 * linked data.
 */
using BLL;
using POJOS;
using FORMSPADRAO;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DAO;
using UTEIS;
using MaskedNumber;

namespace ESTOQUE
{
    public class FrmTipoPisCofinsDetalhe : FrmCadPadraoDetalhes
    {

        /// <summary>
        /// One business-layer instance serves every lookup, save and delete on this form.
        /// </summary>
        private TipoPisCofinsBll bll = new TipoPisCofinsBll();

        public FrmTipoPisCofinsDetalhe()
        {
            InitializeComponent();
        }

        private void FrmFrmTipoPisCofinsDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("tipo_piscofins", this);
            carregaCombo();
        }

        /// <summary>
        /// The entry combo lists CST rows of tipo 'E'. The exit combo lists tipo 'S' plus code '99'
        /// whatever its tipo. Display text is code + " - " + description, and SalvarRegistro reads
        /// the first two characters of that text as the entry CST code.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                ctl_cst_entrada = UteisForms.carregaCombo("SELECT cst_piscofins_id ,cod_cst + ' - ' + descricao_cst as descricao_cst  FROM cst_piscofins (NOLOCK) WHERE tipo = 'E'", ctl_cst_entrada, "cst_piscofins_id", "descricao_cst");
                ctl_cst_saida = UteisForms.carregaCombo("SELECT cst_piscofins_id ,cod_cst + ' - ' + descricao_cst as descricao_cst  FROM cst_piscofins (NOLOCK) WHERE tipo = 'S' or cod_cst = '99'", ctl_cst_saida, "cst_piscofins_id", "descricao_cst");
            }
            catch (Exception ex)
            {
                // On failure only the message is shown. The combos may stay empty, and then a save
                // keeps both CST values at -1.
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Runs every time the form gains focus. Setting the id box to the text it already holds
        /// does not raise TextChanged, so the record is fetched only when the id differs. With no
        /// Tag, every activation clears the fields.
        /// </summary>
        private void FrmFrmTipoPisCofinsDetalhe_Activated(object sender, EventArgs e)
        {
            string Id;

            Id = this.Tag == null ? "" : this.Tag.ToString();
            if (Id != "")
            {
                ctl_tipo_piscofins_id.Text = Id;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            this.ctl_nome_tipo.Focus();
        }

        private void ctl_tipo_piscofins_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // The id box's Tag is "0" while loading and is reset to "" only on success; after an
            // exception it stays "0".
            this.ctl_tipo_piscofins_id.Tag = "0";
            try
            {
                string Id;
                TipoPisCofins pojo = null;

                // The id is captured before the fields are cleared, so the lookup uses the
                // requested value.
                Id = this.ctl_tipo_piscofins_id.Text;
                UteisForms.limparTextBoxes(this);
                pojo = bll.LocalizarRegistro(Id);

                // A null result leaves every field cleared.
                if (pojo!=null)
                {
                    this.ctl_nome_tipo.Text = pojo.nome_tipo;
                    this.ctl_aliq_cofins.Text = pojo.aliq_cofins.ToString();
                    this.ctl_aliq_pis.Text = pojo.aliq_pis.ToString();
                    this.ctl_cst_entrada.SelectedValue = pojo.cst_entrada;
                    this.ctl_cst_saida.SelectedValue = pojo.cst_saida;
                    this.ctl_aliq_cofins_credito.Text = pojo.aliq_cofins_credito.ToString();
                    this.ctl_aliq_pis_credito.Text = pojo.aliq_pis_credito.ToString();
                }

                this.ctl_tipo_piscofins_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Record id "1" is refused here; the exact text "1" is compared.
            if (ctl_tipo_piscofins_id.Text=="1")
            {
                MessageBox.Show("O Tipo TRIBUTADO não pode ser editado nesta seeção.\nPara editar utilize a Opção Configurações, aba Tributação!.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // An empty id means no record is loaded, so there is nothing to delete.
            if (ctl_tipo_piscofins_id.Text!="")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {

            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_tipo_piscofins_id.Text + " ? ", "Excluir registro !",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {

                    TipoPisCofins pojo = new TipoPisCofins();
                    // Only SqlException is caught below, so a FormatException from a non-numeric
                    // id propagates to the caller.
                    pojo.tipo_piscofins_id = Convert.ToInt32(ctl_tipo_piscofins_id.Text);
                    pojo.nome_tipo = ctl_nome_tipo.Text;

                    // When the business layer returns false, the fields are kept as they are.
                    if (bll.ExcluirRegistro(pojo, this.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                        return;
                    }

                }
            }
            catch (SqlException ex)
            {
                // SQL Server raises error 547 on a constraint conflict; here it means other data
                // still references this record.
                if (ex.Number == 547)
                {
                    MessageBox.Show("Atenção!Registro não pode ser excluido , existem dados vinculados a ele.", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                MessageBox.Show(ex.Message);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // After a successful save, the form is cleared and focus moves to the name field for
            // the next entry.
            if (SalvarRegistro() == true)
            {
                UteisForms.limparTextBoxes(this);
                this.ctl_nome_tipo.Focus();
            }

        }

        /// <summary>
        /// Returns false when the user declines, when the CST validation fails, or when an
        /// exception occurs; only the business layer's result can make it true.
        /// </summary>
        private bool SalvarRegistro()
        {
            TipoPisCofins pojo = new TipoPisCofins();
            string querySQL = null;
            bool ret = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    // An empty id means insert. Otherwise it is an update: the id is parsed, and
                    // the change and SPED stamps take the server's date and time.
                    if (String.IsNullOrEmpty(ctl_tipo_piscofins_id.Text))
                    {
                        querySQL = "incluir";
                    }
                    else
                    {
                        querySQL = "alterar";
                        pojo.tipo_piscofins_id = int.Parse(ctl_tipo_piscofins_id.Text);
                        pojo.data_ultima_alteracao = UteisForms.DataServidor();
                        pojo.data_tabela_sped = UteisForms.DataServidor();
                        pojo.hora_tabela_sped = UteisForms.HoraServidor();
                        pojo.hora_ultima_alteracao = UteisForms.HoraServidor();
                    }


                    pojo.nome_tipo = ctl_nome_tipo.Text;
                    pojo.aliq_cofins = ctl_aliq_cofins.Value;
                    pojo.aliq_pis = ctl_aliq_pis.Value;
                    pojo.aliq_cofins_credito = ctl_aliq_cofins_credito.Value;
                    pojo.aliq_pis_credito = ctl_aliq_pis_credito.Value;
                    // -1 stands for "no CST chosen" when a combo's text is empty.
                    pojo.cst_entrada = -1;
                    pojo.cst_saida = -1;

                    if (ctl_cst_entrada.Text!="")
                    {
                        // The cast needs SelectedValue to hold an int; otherwise it throws, and
                        // the catch below reports the error.
                        pojo.cst_entrada = pojo.cst_entrada = (int)ctl_cst_entrada.SelectedValue;
                    }

                    if (ctl_cst_saida.Text!="")
                    {
                        pojo.cst_saida = (int)ctl_cst_saida.SelectedValue;
                    }

                    pojo.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // For the record named "TRIBUTADO", when TipoEmpresa is "1" the entry CST code
                    // must be "50": "50 - ..." passes, "70 - ..." is rejected. The four rates are
                    // then replaced by the system configuration values, whatever the fields held.
                    if (ctl_nome_tipo.Text=="TRIBUTADO")
                    {
                        if (ConfiguracaoSistema.TipoEmpresa == "1" && ctl_cst_entrada.Text.Substring(0, 2)!="50")
                        {
                            MessageBox.Show("CST de Entrada inválido para o tipo de empresa configurado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }


                        pojo.aliq_cofins = ConfiguracaoSistema.AliquotaCofins;
                        pojo.aliq_pis = ConfiguracaoSistema.AliquotaPis;
                        pojo.aliq_cofins_credito = Convert.ToDecimal( ConfiguracaoSistema.AliquotaCofinsCredito );
                        pojo.aliq_pis_credito = Convert.ToDecimal(ConfiguracaoSistema.AliquotaPisCredito);
                    }

                    // The shared message is cleared first so the catch can tell whether the
                    // business layer set one. If it did, that message is shown alone; otherwise
                    // ex.Message is shown.
                    MsgErroException.MensagemException = "";
                    ret = bll.SalvarRegistro(pojo, querySQL, this, this.Name);

                }
                catch (Exception ex)
                {
                    string msg2 = "";
                    if (MsgErroException.MensagemException == "")
                    {
                        msg2 = ex.Message;
                    }

                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msg2, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return ret;
        }

        private void ctl_plano_conta_contabil_id_TextChanged(object sender, EventArgs e)
        {

        }

        private void ctl_cod_cta_Leave(object sender, EventArgs e)
        {

        }

        private void ctl_nome_cta_KeyDown(object sender, KeyEventArgs e)
        {

        }

        #region Codigo gerado pela IDE
        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox ctl_nome_tipo;
        /// <summary>
        /// The four rate fields are created hidden and read-only, so they show only what a loaded
        /// record put there.
        /// </summary>
        private MaskedNumber.MaskedNumber ctl_aliq_pis;
        private MaskedNumber.MaskedNumber ctl_aliq_cofins;
        private System.Windows.Forms.ComboBox ctl_cst_saida;
        private System.Windows.Forms.ComboBox ctl_cst_entrada;
        private System.Windows.Forms.Label lbl_cst_saida;
        private System.Windows.Forms.Label lbl_cst_entrada;
        private System.Windows.Forms.Label lbl_aliq_pis;
        private System.Windows.Forms.Label lbl_aliq_cofins;
        private System.Windows.Forms.Label lbl_nome_tipo;
        private System.Windows.Forms.TextBox ctl_tipo_piscofins_id;
        private MaskedNumber.MaskedNumber ctl_aliq_pis_credito;
        private MaskedNumber.MaskedNumber ctl_aliq_cofins_credito;
        private Label label1;
        private Label label2;

        /// <summary>
        /// Besides layout, this wires the New, Save and Delete clicks, the hidden id box's
        /// TextChanged, and the form's Load and Activated events that drive loading.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctl_nome_tipo = new System.Windows.Forms.TextBox();
            this.ctl_aliq_pis = new MaskedNumber.MaskedNumber();
            this.ctl_aliq_cofins = new MaskedNumber.MaskedNumber();
            this.ctl_cst_saida = new System.Windows.Forms.ComboBox();
            this.ctl_cst_entrada = new System.Windows.Forms.ComboBox();
            this.lbl_cst_saida = new System.Windows.Forms.Label();
            this.lbl_cst_entrada = new System.Windows.Forms.Label();
            this.lbl_aliq_pis = new System.Windows.Forms.Label();
            this.lbl_aliq_cofins = new System.Windows.Forms.Label();
            this.lbl_nome_tipo = new System.Windows.Forms.Label();
            this.ctl_tipo_piscofins_id = new System.Windows.Forms.TextBox();
            this.ctl_aliq_pis_credito = new MaskedNumber.MaskedNumber();
            this.ctl_aliq_cofins_credito = new MaskedNumber.MaskedNumber();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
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
            this.panel1.Location = new System.Drawing.Point(1, 162);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(537, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_tipo
            // 
            this.ctl_nome_tipo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_tipo.Location = new System.Drawing.Point(150, 13);
            this.ctl_nome_tipo.MaxLength = 60;
            this.ctl_nome_tipo.Name = "ctl_nome_tipo";
            this.ctl_nome_tipo.Size = new System.Drawing.Size(353, 20);
            this.ctl_nome_tipo.TabIndex = 113;
            // 
            // ctl_aliq_pis
            // 
            this.ctl_aliq_pis.CustomFormat = "0:0";
            this.ctl_aliq_pis.Format = MaskedNumber.MaskedNumberFormat.PercentageFormat;
            this.ctl_aliq_pis.Location = new System.Drawing.Point(473, 134);
            this.ctl_aliq_pis.Name = "ctl_aliq_pis";
            this.ctl_aliq_pis.ReadOnly = true;
            this.ctl_aliq_pis.Size = new System.Drawing.Size(69, 20);
            this.ctl_aliq_pis.TabIndex = 106;
            this.ctl_aliq_pis.Text = "0,00%";
            this.ctl_aliq_pis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_aliq_pis.Visible = false;
            // 
            // ctl_aliq_cofins
            // 
            this.ctl_aliq_cofins.CustomFormat = "0:0";
            this.ctl_aliq_cofins.Format = MaskedNumber.MaskedNumberFormat.PercentageFormat;
            this.ctl_aliq_cofins.Location = new System.Drawing.Point(473, 105);
            this.ctl_aliq_cofins.Name = "ctl_aliq_cofins";
            this.ctl_aliq_cofins.ReadOnly = true;
            this.ctl_aliq_cofins.Size = new System.Drawing.Size(69, 20);
            this.ctl_aliq_cofins.TabIndex = 105;
            this.ctl_aliq_cofins.Text = "0,00%";
            this.ctl_aliq_cofins.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_aliq_cofins.Visible = false;
            // 
            // ctl_cst_saida
            // 
            this.ctl_cst_saida.FormattingEnabled = true;
            this.ctl_cst_saida.Location = new System.Drawing.Point(150, 78);
            this.ctl_cst_saida.Name = "ctl_cst_saida";
            this.ctl_cst_saida.Size = new System.Drawing.Size(353, 21);
            this.ctl_cst_saida.TabIndex = 108;
            // 
            // ctl_cst_entrada
            // 
            this.ctl_cst_entrada.FormattingEnabled = true;
            this.ctl_cst_entrada.ItemHeight = 13;
            this.ctl_cst_entrada.Location = new System.Drawing.Point(150, 50);
            this.ctl_cst_entrada.Name = "ctl_cst_entrada";
            this.ctl_cst_entrada.Size = new System.Drawing.Size(353, 21);
            this.ctl_cst_entrada.TabIndex = 107;
            // 
            // lbl_cst_saida
            // 
            this.lbl_cst_saida.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cst_saida.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cst_saida.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cst_saida.ForeColor = System.Drawing.Color.Black;
            this.lbl_cst_saida.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_cst_saida.Location = new System.Drawing.Point(14, 78);
            this.lbl_cst_saida.Name = "lbl_cst_saida";
            this.lbl_cst_saida.Size = new System.Drawing.Size(130, 20);
            this.lbl_cst_saida.TabIndex = 112;
            this.lbl_cst_saida.Text = "CST Saída";
            this.lbl_cst_saida.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_cst_entrada
            // 
            this.lbl_cst_entrada.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cst_entrada.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cst_entrada.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cst_entrada.ForeColor = System.Drawing.Color.Black;
            this.lbl_cst_entrada.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_cst_entrada.Location = new System.Drawing.Point(14, 51);
            this.lbl_cst_entrada.Name = "lbl_cst_entrada";
            this.lbl_cst_entrada.Size = new System.Drawing.Size(130, 20);
            this.lbl_cst_entrada.TabIndex = 111;
            this.lbl_cst_entrada.Text = "CST Entrada";
            this.lbl_cst_entrada.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_aliq_pis
            // 
            this.lbl_aliq_pis.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_aliq_pis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_aliq_pis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_aliq_pis.ForeColor = System.Drawing.Color.Black;
            this.lbl_aliq_pis.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_aliq_pis.Location = new System.Drawing.Point(337, 133);
            this.lbl_aliq_pis.Name = "lbl_aliq_pis";
            this.lbl_aliq_pis.Size = new System.Drawing.Size(130, 20);
            this.lbl_aliq_pis.TabIndex = 110;
            this.lbl_aliq_pis.Text = "Alíquota Pis (Débito)";
            this.lbl_aliq_pis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_aliq_pis.Visible = false;
            // 
            // lbl_aliq_cofins
            // 
            this.lbl_aliq_cofins.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_aliq_cofins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_aliq_cofins.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_aliq_cofins.ForeColor = System.Drawing.Color.Black;
            this.lbl_aliq_cofins.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_aliq_cofins.Location = new System.Drawing.Point(337, 105);
            this.lbl_aliq_cofins.Name = "lbl_aliq_cofins";
            this.lbl_aliq_cofins.Size = new System.Drawing.Size(130, 20);
            this.lbl_aliq_cofins.TabIndex = 109;
            this.lbl_aliq_cofins.Text = "Alíquota Cofins (Débito)";
            this.lbl_aliq_cofins.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_aliq_cofins.Visible = false;
            // 
            // lbl_nome_tipo
            // 
            this.lbl_nome_tipo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_tipo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_tipo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_tipo.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_tipo.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_nome_tipo.Location = new System.Drawing.Point(14, 12);
            this.lbl_nome_tipo.Name = "lbl_nome_tipo";
            this.lbl_nome_tipo.Size = new System.Drawing.Size(130, 20);
            this.lbl_nome_tipo.TabIndex = 114;
            this.lbl_nome_tipo.Text = "Descrição";
            this.lbl_nome_tipo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tipo_piscofins_id
            // 
            this.ctl_tipo_piscofins_id.Location = new System.Drawing.Point(505, 13);
            this.ctl_tipo_piscofins_id.Name = "ctl_tipo_piscofins_id";
            this.ctl_tipo_piscofins_id.Size = new System.Drawing.Size(100, 20);
            this.ctl_tipo_piscofins_id.TabIndex = 115;
            this.ctl_tipo_piscofins_id.Visible = false;
            this.ctl_tipo_piscofins_id.TextChanged += new System.EventHandler(this.ctl_tipo_piscofins_id_TextChanged);
            // 
            // ctl_aliq_pis_credito
            // 
            this.ctl_aliq_pis_credito.CustomFormat = "0:0";
            this.ctl_aliq_pis_credito.Format = MaskedNumber.MaskedNumberFormat.PercentageFormat;
            this.ctl_aliq_pis_credito.Location = new System.Drawing.Point(262, 131);
            this.ctl_aliq_pis_credito.Name = "ctl_aliq_pis_credito";
            this.ctl_aliq_pis_credito.ReadOnly = true;
            this.ctl_aliq_pis_credito.Size = new System.Drawing.Size(69, 20);
            this.ctl_aliq_pis_credito.TabIndex = 117;
            this.ctl_aliq_pis_credito.Text = "0,00%";
            this.ctl_aliq_pis_credito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_aliq_pis_credito.Visible = false;
            // 
            // ctl_aliq_cofins_credito
            // 
            this.ctl_aliq_cofins_credito.CustomFormat = "0:0";
            this.ctl_aliq_cofins_credito.Format = MaskedNumber.MaskedNumberFormat.PercentageFormat;
            this.ctl_aliq_cofins_credito.Location = new System.Drawing.Point(262, 104);
            this.ctl_aliq_cofins_credito.Name = "ctl_aliq_cofins_credito";
            this.ctl_aliq_cofins_credito.ReadOnly = true;
            this.ctl_aliq_cofins_credito.Size = new System.Drawing.Size(69, 20);
            this.ctl_aliq_cofins_credito.TabIndex = 116;
            this.ctl_aliq_cofins_credito.Text = "0,00%";
            this.ctl_aliq_cofins_credito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_aliq_cofins_credito.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.label1.Location = new System.Drawing.Point(126, 130);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 20);
            this.label1.TabIndex = 119;
            this.label1.Text = "Alíquota Pis (Débito)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.label2.Location = new System.Drawing.Point(126, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 20);
            this.label2.TabIndex = 118;
            this.label2.Text = "Alíquota Cofins (Crédito)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Visible = false;
            // 
            // FrmTipoPisCofinsDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 212);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctl_aliq_pis_credito);
            this.Controls.Add(this.ctl_aliq_cofins_credito);
            this.Controls.Add(this.ctl_tipo_piscofins_id);
            this.Controls.Add(this.lbl_nome_tipo);
            this.Controls.Add(this.ctl_nome_tipo);
            this.Controls.Add(this.ctl_aliq_pis);
            this.Controls.Add(this.ctl_aliq_cofins);
            this.Controls.Add(this.ctl_cst_saida);
            this.Controls.Add(this.ctl_cst_entrada);
            this.Controls.Add(this.lbl_cst_saida);
            this.Controls.Add(this.lbl_cst_entrada);
            this.Controls.Add(this.lbl_aliq_pis);
            this.Controls.Add(this.lbl_aliq_cofins);
            this.Name = "FrmTipoPisCofinsDetalhe";
            this.Text = "Tipo PIS/COFINS";
            this.Activated += new System.EventHandler(this.FrmFrmTipoPisCofinsDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmFrmTipoPisCofinsDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_aliq_cofins, 0);
            this.Controls.SetChildIndex(this.lbl_aliq_pis, 0);
            this.Controls.SetChildIndex(this.lbl_cst_entrada, 0);
            this.Controls.SetChildIndex(this.lbl_cst_saida, 0);
            this.Controls.SetChildIndex(this.ctl_cst_entrada, 0);
            this.Controls.SetChildIndex(this.ctl_cst_saida, 0);
            this.Controls.SetChildIndex(this.ctl_aliq_cofins, 0);
            this.Controls.SetChildIndex(this.ctl_aliq_pis, 0);
            this.Controls.SetChildIndex(this.ctl_nome_tipo, 0);
            this.Controls.SetChildIndex(this.lbl_nome_tipo, 0);
            this.Controls.SetChildIndex(this.ctl_tipo_piscofins_id, 0);
            this.Controls.SetChildIndex(this.ctl_aliq_cofins_credito, 0);
            this.Controls.SetChildIndex(this.ctl_aliq_pis_credito, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
