using System;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DAO;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Cadastro de um CFOP (código, descrição e conta contábil), aberto pela lista FrmCfop com o
    /// código da linha escolhida em Tag.
    /// </summary>
    public class FrmCfopDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private readonly CfopBll bll = new CfopBll();
        private string cfopCarregado = "";
        private TextBox ctl_cfop;
        private TextBox ctl_nome_cfop;
        private ComboBox ctl_plano_conta_contabil_id;

        public FrmCfopDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void InitializeComponent()
        {
            ctl_cfop = new TextBox { Name = "ctl_cfop", Location = new Point(12, 28), Size = new Size(70, 20), MaxLength = 4 };
            ctl_nome_cfop = new TextBox { Name = "ctl_nome_cfop", Location = new Point(90, 28), Size = new Size(530, 20) };
            ctl_plano_conta_contabil_id = new ComboBox { Name = "ctl_plano_conta_contabil_id", Location = new Point(12, 76), Size = new Size(608, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.AddRange(new Control[] {
                new Label { Text = "CFOP", Location = new Point(12, 12), AutoSize = true }, ctl_cfop,
                new Label { Text = "Descrição", Location = new Point(90, 12), AutoSize = true }, ctl_nome_cfop,
                new Label { Text = "Conta contábil", Location = new Point(12, 60), AutoSize = true }, ctl_plano_conta_contabil_id });
            ctl_cfop.Leave += (s, e) => { if (ctl_cfop.Text.Trim() != cfopCarregado) LocalizarRegistro(ctl_cfop.Text.Trim()); };
            btnNovo.Click += (s, e) => { UteisForms.limparTextBoxes(this); cfopCarregado = ""; ctl_plano_conta_contabil_id.SelectedIndex = -1; ctl_cfop.Focus(); };
            btnSalvar.Click += (s, e) => SalvarRegistro();
            btnExcluir.Click += (s, e) => ExcluirRegistro();
            Name = "FrmCfopDetalhe";
            Text = "CFOP";
            Load += FrmCfopDetalhe_Load;
        }

        private void FrmCfopDetalhe_Load(object sender, EventArgs e)
        {
            try
            {
                ctl_plano_conta_contabil_id = UteisForms.carregaCombo("SELECT plano_conta_contabil_id, cod_cta + ' - ' + nome_cta AS descricao FROM plano_conta_contabil (NOLOCK) ORDER BY cod_cta",
                                                                      ctl_plano_conta_contabil_id, "plano_conta_contabil_id", "descricao");
                ctl_plano_conta_contabil_id.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            string codigo = Tag?.ToString() ?? "";
            if (codigo != "")
                LocalizarRegistro(codigo);
        }

        private void LocalizarRegistro(string codigo)
        {
            try
            {
                Cfop obj = bll.LocalizarRegistro(codigo);
                if (obj == null) return;
                cfopCarregado = obj.cfop;
                ctl_cfop.Text = obj.cfop;
                ctl_nome_cfop.Text = obj.nome_cfop;
                ctl_plano_conta_contabil_id.SelectedValue = obj.plano_conta_contabil_id;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void SalvarRegistro()
        {
            if (ctl_cfop.Text.Trim() == "" || ctl_nome_cfop.Text.Trim() == "")
            {
                MessageBox.Show("Informe o CFOP e a descrição!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;
            var obj = new Cfop
            {
                cfop = ctl_cfop.Text.Trim(),
                nome_cfop = ctl_nome_cfop.Text.Trim(),
                plano_conta_contabil_id = ctl_plano_conta_contabil_id.SelectedValue == null ? 0 : Convert.ToInt32(ctl_plano_conta_contabil_id.SelectedValue)
            };
            try
            {
                MsgErroException.MensagemException = "";
                if (bll.SalvarRegistro(obj, cfopCarregado == obj.cfop ? "alterar" : "incluir", this, Name))
                    cfopCarregado = obj.cfop;
            }
            catch (Exception ex)
            {
                MessageBox.Show(MsgErroException.MensagemException + "\n" + (MsgErroException.MensagemException == "" ? ex.Message : ""), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void ExcluirRegistro()
        {
            if (cfopCarregado == "") return;
            if (MessageBox.Show("Confirma a exclusão do Registro " + cfopCarregado + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;
            try
            {
                if (bll.ExcluirRegistro(new Cfop { cfop = cfopCarregado }, Name))
                {
                    UteisForms.limparTextBoxes(this);
                    cfopCarregado = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
    }
}
