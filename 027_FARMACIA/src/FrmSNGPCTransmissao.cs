using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BLL;
using POJOS;
using UTEIS;

namespace FARMACIA
{
    /// <summary>
    /// Shows a generated SNGPC file (its path, type and period, and its text) for the user to send
    /// to ANVISA, and records the delivery as an sngpc_remessa row once the user confirms it was
    /// sent. Opened by FrmSNGPCInventario with the inventory file, type "INV" and the inventory
    /// date as both ends of the period.
    /// </summary>
    public partial class FrmSNGPCTransmissao : Form
    {
        private string _arquivo;
        private string _tipo;
        private string _data_inicial;
        private string _data_final;

        public FrmSNGPCTransmissao(string Arquivo, string Tipo, string DataInicial, string DataFinal)
        {
            InitializeComponent();
            _arquivo = Arquivo ?? "";
            _tipo = Tipo ?? "";
            _data_inicial = DataInicial ?? "";
            _data_final = DataFinal ?? "";
        }

        private void FrmSNGPCTransmissao_Load(object sender, EventArgs e)
        {
            ctl_arquivo.Text = _arquivo;
            ctl_tipo.Text = _tipo;
            ctl_periodo.Text = _data_inicial + " a " + _data_final;
            try
            {
                // The file was written with Encoding.Default (UteisForms.ArquivoCarga).
                ctl_conteudo.Text = File.Exists(_arquivo) ? File.ReadAllText(_arquivo, Encoding.Default) : "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            btnConfirmarEntrega.Enabled = File.Exists(_arquivo);
        }

        /// <summary>
        /// Records the delivery (type, file name, period and the server date as delivery date)
        /// through SNGPCMovimentoBLL.GravarDataEntrega, and closes with OK when it was saved.
        /// </summary>
        private void btnConfirmarEntrega_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma o envio do arquivo para a ANVISA ? ", "A T E N Ç Ã O ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            SNGPC_Remessa remessa = new SNGPC_Remessa();
            remessa.empresa_id = UteisEmpresa.IdEmpresa;
            remessa.tipo = _tipo;
            remessa.nome_arquivo = Path.GetFileName(_arquivo);
            remessa.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
            if (UteisForms.IsDate(_data_inicial)) remessa.data_inicial = Convert.ToDateTime(_data_inicial);
            if (UteisForms.IsDate(_data_final)) remessa.data_final = Convert.ToDateTime(_data_final);
            remessa.data_entrega = UteisForms.DataServidor();
            if (new SNGPCMovimentoBLL().GravarDataEntrega(remessa))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
