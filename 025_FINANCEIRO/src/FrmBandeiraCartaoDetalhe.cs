/*
 * Card-brand record screen whose fields are built in code through CamposTela, so each one is named
 * ctl_<column>. CamposTela.Preencher and Ler then move values between the screen and a
 * BandeiraCartao by property name. Setting the code loads a record through BandeiraCartaoBll.
 * Saving reads every field into a new object and chooses insert when the code reads as 0 and
 * update otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using POJOS;
using UTEIS;

namespace FINANCEIRO
{
    /// <summary>
    /// Cadastro de uma bandeira de cartão, aberto por FrmBandeiraCartao com o id da linha em Tag
    /// (vazio: bandeira nova). Percentual e prazo de recebimento são os que a conciliação de
    /// cartões usa.
    /// </summary>
    public partial class FrmBandeiraCartaoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private BandeiraCartaoBll bll = new BandeiraCartaoBll();
        /// <summary>
        /// Kept as a field because its text drives loading and is written back after a save.
        /// </summary>
        private TextBox ctl_bandeira_cartao_id;

        public FrmBandeiraCartaoDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        /// <summary>
        /// Column names passed to CamposTela.Campo must match BandeiraCartao property names; a
        /// field whose name matches no property is neither filled nor read.
        /// </summary>
        private void InitializeComponent()
        {
            ctl_bandeira_cartao_id = CamposTela.Campo(this, "bandeira_cartao_id", "Código", new TextBox(), 10, 15, 60);
            ctl_bandeira_cartao_id.TextChanged += ctl_bandeira_cartao_id_TextChanged;
            CamposTela.Campo(this, "nome_bandeira", "Bandeira", new TextBox(), 10, 41, 300);
            CamposTela.Campo(this, "percentual", "Percentual (%)", CamposTela.Valor(), 10, 67, 80);
            CamposTela.Campo(this, "prazo_recebimento", "Prazo Receb. (dias)", new TextBox(), 10, 93, 60);
            CamposTela.Campo(this, "cnpj", "CNPJ", new TextBox(), 10, 119, 150);
            CamposTela.Campo(this, "codigo_tef", "Código TEF", new TextBox(), 300, 119, 100);
            CamposTela.Campo(this, "inativa", "Inativa", new CheckBox(), 10, 145, 20);
            btnNovo.Click += btnNovo_Click;
            btnSalvar.Click += btnSalvar_Click;
            btnExcluir.Click += btnExcluir_Click;
            btnPesquisar.Visible = false;
            ClientSize = new Size(637, 230);
            Name = "FrmBandeiraCartaoDetalhe";
            Text = "Bandeira Cartão";
            Load += FrmBandeiraCartaoDetalhe_Load;
        }

        private void FrmBandeiraCartaoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("bandeira_cartao", this);
            string id = Tag?.ToString() ?? "";
            // Setting the code fires ctl_bandeira_cartao_id_TextChanged, which loads and shows the
            // record.
            if (id != "") ctl_bandeira_cartao_id.Text = id;
            else btnNovo_Click(null, null);
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            // With the code box empty, CamposTela.Ler turns the blank text into 0 for the numeric
            // bandeira_cartao_id, and btnSalvar_Click then picks "incluir".
            ctl_bandeira_cartao_id.Enabled = false;
        }

        private void ctl_bandeira_cartao_id_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // This runs on every text change, including an empty code; a null result leaves
                // the fields as they were.
                BandeiraCartao obj = bll.LocalizarRegistro(ctl_bandeira_cartao_id.Text);
                if (obj != null) CamposTela.Preencher(this, obj);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            try
            {
                BandeiraCartao obj = new BandeiraCartao();
                // Reads every ctl_ field into the object; text properties with no field on screen
                // become "".
                CamposTela.Ler(this, obj);
                obj.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                obj.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                obj.data_ultima_alteracao = UteisForms.DataServidor();
                DAO.MsgErroException.MensagemException = "";
                // For example, a blank code box gives bandeira_cartao_id 0 and "incluir", while
                // code "7" gives "alterar".
                if (bll.SalvarRegistro(obj, obj.bandeira_cartao_id == 0 ? "incluir" : "alterar", this, Name))
                {
                    ctl_bandeira_cartao_id.Enabled = true;
                    // Writing the id back re-fires TextChanged, which reloads the record from the
                    // database.
                    ctl_bandeira_cartao_id.Text = obj.bandeira_cartao_id.ToString();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_bandeira_cartao_id.Text == "") return;
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_bandeira_cartao_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            try
            {
                BandeiraCartao obj = new BandeiraCartao();
                // The whole screen is read, not just the id, before the object goes to
                // ExcluirRegistro; on success btnNovo_Click empties the form.
                CamposTela.Ler(this, obj);
                obj.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                if (bll.ExcluirRegistro(obj, Name)) btnNovo_Click(null, null);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
