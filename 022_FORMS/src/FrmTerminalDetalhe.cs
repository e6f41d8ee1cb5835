/*
 * Loads, edits, saves and deletes one terminal row through TerminalBll. Setting the id box's text
 * is what loads a record: its TextChanged handler asks the BLL for the terminal, fills the five
 * fields and keeps the terminal's configuration in rmTerminalConfiguracao. Saving builds a new
 * Terminal from the fields and hands it to SalvarRegistro together with that configuration. It is
 * an insert when the id box is empty and an update otherwise. The new-record path disables the id
 * box, so a save from there stays an insert.
 */
using System;
using System.Windows.Forms;
using BLL;
using DAO;
using POJOS;
using UTEIS;

namespace FORMS
{
    /// <summary>
    /// Terminal record (opened from FrmTerminal with the id in Tag): name, type, station name,
    /// local database path and SAT serial. The terminal's configuration row is loaded with it and
    /// saved back unchanged by TerminalBll.
    /// </summary>
    public partial class FrmTerminalDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private TerminalBll terminalBll = new TerminalBll();
        /// <summary>
        /// Configuration of the terminal on screen. It is replaced on each load and on Novo, and it
        /// is never null, so SalvarRegistro always gets an object, even for a new terminal.
        /// </summary>
        private TerminalConfiguracao rmTerminalConfiguracao = new TerminalConfiguracao();

        public FrmTerminalDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        private void FrmTerminalDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("terminal", this);
            // A null Tag and an empty Tag both mean a new terminal. Assigning the id fires
            // ctl_terminal_id_TextChanged, which loads the record.
            string chave = this.Tag?.ToString() ?? "";
            if (chave != "")
                this.ctl_terminal_id.Text = chave;
            else
                btnNovo_Click(null, null);
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            rmTerminalConfiguracao = new TerminalConfiguracao();
            // With the id box disabled and empty, btnSalvar_Click chooses "incluir".
            this.ctl_terminal_id.Enabled = false;
            this.ctl_nome_terminal.Focus();
        }

        private void ctl_terminal_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            try
            {
                string id = ctl_terminal_id.Text;
                // An empty id, as left by a cleared form, loads nothing.
                if (id == "") return;
                Terminal terminal = terminalBll.LocalizarRegistro(id);
                // A missing terminal leaves the fields showing whatever they held before.
                if (terminal == null) return;
                ctl_nome_terminal.Text = terminal.nome_terminal;
                ctl_tipo_terminal.Text = terminal.tipo_terminal.ToString();
                ctl_nome_estacao.Text = terminal.nome_estacao;
                ctl_caminho_db_local.Text = terminal.caminho_db_local;
                ctl_sat_numero_serie.Text = terminal.sat_numero_serie;
                // A terminal without a configuration row gets an empty TerminalConfiguracao, so
                // the save path never sees null.
                rmTerminalConfiguracao = terminalBll.CarregaTerminalConfiguracao(terminal.terminal_id) ?? new TerminalConfiguracao();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;
            try
            {
                Terminal terminal = new Terminal();
                string operacao = "incluir";
                // An empty id means insert: terminal_id keeps its default and the update-only
                // fields are not set. A non-numeric id makes int.Parse throw into the catch below.
                if (!string.IsNullOrEmpty(ctl_terminal_id.Text))
                {
                    operacao = "alterar";
                    terminal.terminal_id = int.Parse(ctl_terminal_id.Text);
                    terminal.data_ultima_alteracao = UteisForms.DataServidor();
                    terminal.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                }
                terminal.empresa_id = UteisEmpresa.IdEmpresa;
                terminal.nome_terminal = ctl_nome_terminal.Text;
                // A blank or non-numeric type is saved as 0, for example "" gives 0 and "2" gives
                // 2.
                terminal.tipo_terminal = int.TryParse(ctl_tipo_terminal.Text, out int tipo) ? tipo : 0;
                terminal.nome_estacao = ctl_nome_estacao.Text;
                terminal.caminho_db_local = ctl_caminho_db_local.Text;
                terminal.sat_numero_serie = ctl_sat_numero_serie.Text;
                // This is set on updates too, not only on inserts.
                terminal.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                // It is cleared before the call, so the catch shows only text the DAO layer
                // records during this save.
                MsgErroException.MensagemException = "";
                if (terminalBll.SalvarRegistro(terminal, rmTerminalConfiguracao, operacao, this, this.Name))
                {
                    // After a successful save the form is emptied and the id box is re-enabled for
                    // typing the next id.
                    UteisForms.limparTextBoxes(this);
                    this.ctl_terminal_id.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(MsgErroException.MensagemException + "\n" + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_terminal_id.Text == "") return;
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_terminal_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Only the id is sent. Convert.ToInt32 throws on a non-numeric id, and the
                    // catch shows the message.
                    Terminal terminal = new Terminal { terminal_id = Convert.ToInt32(ctl_terminal_id.Text) };
                    if (terminalBll.ExcluirRegistro(terminal, this.Name))
                        UteisForms.limparTextBoxes(this);
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void SomenteDigitos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key other than a digit or Backspace is marked handled and so never reaches the
            // control.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
                e.Handled = true;
        }
    }
}
