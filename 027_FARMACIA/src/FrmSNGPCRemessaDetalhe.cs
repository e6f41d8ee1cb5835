/*
 * Shows one SNGPC delivery record, or prepares and writes the movement XML for a new period. The
 * Load handler picks the mode from Tag. An id is written into the id box, and that box's
 * TextChanged handler loads the record and locks the form. No id runs btnNovo_Click, which
 * proposes a period. btn_gerar_Click checks the period, has GerarArquivo build the XML from the
 * movement table and write it into REMESSA_ANVISA, then passes the path to FrmSNGPCTransmissao.
 * Excluir deletes the shown record and returns the screen to new-period mode.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace FARMACIA
{
    /// <summary>
    /// One SNGPC delivery. Opened with the remessa id in Tag it shows the delivery (type, file,
    /// period, delivery date) and Excluir removes it (SNGPCRemessaBLL). Opened empty it prepares the
    /// next movement period: it starts the day after the last delivery's final date (the first
    /// one, with no delivery yet, is typed by the user) and ends on the date the user types.
    /// Gerar Remessa writes the period's sales and write-offs (sngpc_movimento) as the SNGPC
    /// movement XML into REMESSA_ANVISA beside the program, and FrmSNGPCTransmissao shows it and
    /// records the delivery once the user confirms it was sent to ANVISA.
    /// </summary>
    public partial class FrmSNGPCRemessaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Bll reads and deletes remessa records, and BllMovimento supplies the date the next
        /// period starts from.
        /// </summary>
        SNGPCRemessaBLL Bll = new SNGPCRemessaBLL();
        SNGPCMovimentoBLL BllMovimento = new SNGPCMovimentoBLL();

        /// <summary>
        /// Static, so it is computed once, from the executable's folder, and shared by every
        /// instance of the form.
        /// </summary>
        private static string pastaRemessaAnvisa = Path.Combine(Application.StartupPath, "REMESSA_ANVISA");

        public FrmSNGPCRemessaDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        private void FrmSNGPCRemessaDetalhe_Load(object sender, EventArgs e)
        {
            // A null Tag counts as empty, so opening the form without an id always falls through
            // to new-period mode.
            string id = Tag?.ToString() ?? "";
            // Setting the text fires ctl_sngpc_remessa_id_TextChanged, which does the actual
            // loading of the record.
            if (id != "")
                ctl_sngpc_remessa_id.Text = id;
            else
                btnNovo_Click(null, null);
        }

        /// <summary>A new movement period, starting the day after the last delivery's final date.</summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_tipo.Text = "MOV";
            try
            {
                // With no value from RetornDataUltimoMovimento, the start date is left blank and
                // stays editable so the user can type the first period's start.
                DateTime? ultima = BllMovimento.RetornDataUltimoMovimento();
                ctl_data_inicial.Text = ultima.HasValue ? ultima.Value.AddDays(1).ToShortDateString() : "";
                ctl_data_inicial.ReadOnly = ultima.HasValue;
                // The end date is filled with the server's date, not the local clock, and stays
                // editable.
                ctl_data_final.Text = UteisForms.DataServidor().ToShortDateString();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // These run after the try/catch, so the end date and the generate button are usable
            // even if the date lookup failed.
            ctl_data_final.ReadOnly = false;
            btn_gerar.Enabled = true;
        }

        private void ctl_sngpc_remessa_id_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on every text change. A value that matches no record returns null and
                // leaves the fields as they were.
                SNGPC_Remessa oPojo = Bll.LocalizarRegistro(ctl_sngpc_remessa_id.Text);
                if (oPojo == null) return;
                ctl_tipo.Text = oPojo.tipo;
                ctl_nome_arquivo.Text = oPojo.nome_arquivo;
                ctl_data_inicial.Text = oPojo.data_inicial?.ToShortDateString() ?? "";
                ctl_data_final.Text = oPojo.data_final?.ToShortDateString() ?? "";
                ctl_data_entrega.Text = oPojo.data_entrega?.ToShortDateString() ?? "";
                // A stored delivery cannot be regenerated from this screen, so both dates are
                // locked and Gerar Remessa is disabled.
                ctl_data_inicial.ReadOnly = ctl_data_final.ReadOnly = true;
                btn_gerar.Enabled = false;
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btn_gerar_Click(object sender, EventArgs e)
        {
            // Both dates must parse before anything is generated. A half-filled mask fails here.
            if (!UteisForms.IsDate(ctl_data_inicial.Text) || !UteisForms.IsDate(ctl_data_final.Text))
            {
                MessageBox.Show("Período inválido!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Convert.ToDateTime reads the text with the current culture, the same culture
            // ToShortDateString used to fill the boxes.
            DateTime inicio = Convert.ToDateTime(ctl_data_inicial.Text), fim = Convert.ToDateTime(ctl_data_final.Text);
            // A one-day period, with start equal to end, is allowed. Only an end before the start
            // is rejected.
            if (fim < inicio)
            {
                MessageBox.Show("A data final deve ser igual ou posterior à data inicial " + inicio.ToShortDateString() + " !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (MessageBox.Show("Confirma a Geração do Arquivo ? ", "A T E N Ç Ã O ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                string arquivo = GerarArquivo(inicio, fim);
                MessageBox.Show("Arquivo Gerado com Sucesso !\nCaminho: " + arquivo, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The period is passed as short-date strings with type MOV. The using block
                // disposes the dialog after it closes.
                using (FrmSNGPCTransmissao transmissao = new FrmSNGPCTransmissao(arquivo, "MOV", inicio.ToShortDateString(), fim.ToShortDateString()))
                {
                    // Only an OK result closes this screen. The list screen reloads on Activated
                    // and shows the new delivery.
                    if (transmissao.ShowDialog() == DialogResult.OK) Close();
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes the company's movements of the period (sales with prescription, buyer and patient;
        /// write-offs with their reason) as the SNGPC movement XML and returns its path.
        /// </summary>
        private string GerarArquivo(DateTime inicio, DateTime fim)
        {
            // The XML is built as text. Values pass through Xml() so that characters such as & and
            // < become entities, and the tags stay well-formed.
            StringBuilder xml = new StringBuilder();
            xml.AppendLine("<?xml version=\"1.0\" encoding=\"iso-8859-1\" ?>");
            xml.AppendLine("<mensagemSNGPC xmlns=\"urn:sngpc-schema\">");
            xml.AppendLine("<cabecalho>");
            xml.AppendLine("<cnpjEmissor>" + UteisEmpresa.Cnpj + "</cnpjEmissor>");
            xml.AppendLine("<cpfTransmissor>" + ConfiguracaoSistema.CPF_Transmissor_SNGPC + "</cpfTransmissor>");
            xml.AppendLine("<dataInicio>" + inicio.ToString("yyyy-MM-dd") + "</dataInicio>");
            xml.AppendLine("<dataFim>" + fim.ToString("yyyy-MM-dd") + "</dataFim>");
            xml.AppendLine("</cabecalho>");
            xml.AppendLine("<corpo>");
            xml.AppendLine("<medicamentos>");
            using (SqlConnection con = new ConexaoSql().Open())
            {
                // Every movement is loaded, ordered by date and id, and then filtered in memory.
                // Only the date part is compared, so both ends are inclusive: a movement late on
                // the final day is included. Rows with no date, or from another company, are
                // skipped.
                var movimentos = new SNGPC_MovimentoDAO(con).TodosRegistros(" ORDER BY a.data_movimento, a.sngpc_movimento_id ").ToList()
                    .Where(m => m.data_movimento.HasValue && m.data_movimento.Value.Date >= inicio.Date && m.data_movimento.Value.Date <= fim.Date
                        && m.empresa_id == UteisEmpresa.IdEmpresa);
                foreach (SNGPC_Movimento m in movimentos)
                {
                    // This shared block of registration, lot, quantity and unit goes into both the
                    // loss and the sale element.
                    string medicamento = "<registroMSMedicamento>" + Xml(m.registro_ms) + "</registroMSMedicamento>" + Environment.NewLine +
                        "<numeroLoteMedicamento>" + Xml(m.lote) + "</numeroLoteMedicamento>" + Environment.NewLine +
                        "<quantidadeMedicamento>" + Convert.ToInt32(m.quantidade) + "</quantidadeMedicamento>" + Environment.NewLine +
                        "<unidadeMedidaMedicamento>" + Xml(m.unidade_anvisa) + "</unidadeMedidaMedicamento>" + Environment.NewLine;
                    // A non-empty write-off reason makes the row a loss. The continue keeps it
                    // from also being written as a sale.
                    if (!string.IsNullOrEmpty(m.motivo_baixa))
                    {
                        xml.AppendLine("<saidaMedicamentoPerda>");
                        xml.AppendLine("<motivoPerdaMedicamento>" + Xml(m.motivo_baixa) + "</motivoPerdaMedicamento>");
                        xml.AppendLine("<classeTerapeutica>" + Xml(m.classe_terapeutica) + "</classeTerapeutica>");
                        xml.Append(medicamento);
                        xml.AppendLine("<dataPerdaMedicamento>" + m.data_movimento.Value.ToString("yyyy-MM-dd") + "</dataPerdaMedicamento>");
                        xml.AppendLine("</saidaMedicamentoPerda>");
                        continue;
                    }
                    // The prescriber is only looked up when medico_id is positive. Otherwise its
                    // four elements are written empty, because Xml(null) gives "".
                    Medico medico = m.medico_id > 0 ? new MedicoBll().LocalizarRegistro(m.medico_id.ToString()) : null;
                    xml.AppendLine("<saidaMedicamentoVendaAoConsumidor>");
                    xml.AppendLine("<tipoReceituarioMedicamento>" + Xml(m.tipo_receituario) + "</tipoReceituarioMedicamento>");
                    xml.AppendLine("<numeroNotificacaoMedicamento>" + Xml(m.numeracao_notificacao) + "</numeroNotificacaoMedicamento>");
                    // A missing prescription date produces an empty element rather than omitting
                    // it.
                    xml.AppendLine("<dataPrescricaoMedicamento>" + (m.data_prescricao?.ToString("yyyy-MM-dd") ?? "") + "</dataPrescricaoMedicamento>");
                    xml.AppendLine("<prescritorMedicamento>");
                    xml.AppendLine("<nomePrescritor>" + Xml(medico?.nome_medico) + "</nomePrescritor>");
                    xml.AppendLine("<numeroRegistroProfissional>" + Xml(medico?.registro) + "</numeroRegistroProfissional>");
                    xml.AppendLine("<conselhoProfissional>" + Xml(medico?.conselho) + "</conselhoProfissional>");
                    xml.AppendLine("<UFConselho>" + Xml(medico?.uf) + "</UFConselho>");
                    xml.AppendLine("</prescritorMedicamento>");
                    xml.AppendLine("<usoMedicamento>" + Xml(m.tipo_uso) + "</usoMedicamento>");
                    xml.AppendLine("<compradorMedicamento>");
                    xml.AppendLine("<nomeComprador>" + Xml(m.nome_comprador) + "</nomeComprador>");
                    xml.AppendLine("<tipoDocumento>" + Xml(m.tipo_documento) + "</tipoDocumento>");
                    xml.AppendLine("<numeroDocumento>" + Xml(m.numero_documento) + "</numeroDocumento>");
                    xml.AppendLine("<orgaoExpedidor>" + Xml(m.orgao_expedidor) + "</orgaoExpedidor>");
                    xml.AppendLine("<UFEmissaoDocumento>" + Xml(m.uf_documento) + "</UFEmissaoDocumento>");
                    xml.AppendLine("</compradorMedicamento>");
                    xml.AppendLine("<pacienteMedicamento>");
                    xml.AppendLine("<nome>" + Xml(m.nome_paciente) + "</nome>");
                    // The age is written as-is, without escaping.
                    xml.AppendLine("<idade>" + m.idade + "</idade>");
                    xml.AppendLine("<sexo>" + Xml(m.sexo) + "</sexo>");
                    xml.AppendLine("<cid>" + Xml(m.cid) + "</cid>");
                    xml.AppendLine("</pacienteMedicamento>");
                    xml.AppendLine("<medicamentoVenda>");
                    xml.Append(medicamento);
                    xml.AppendLine("</medicamentoVenda>");
                    xml.AppendLine("<dataVendaMedicamento>" + m.data_movimento.Value.ToString("yyyy-MM-dd") + "</dataVendaMedicamento>");
                    xml.AppendLine("</saidaMedicamentoVendaAoConsumidor>");
                }
            }
            xml.AppendLine("</medicamentos>");
            // The insumos section is always written empty.
            xml.AppendLine("<insumos>");
            xml.AppendLine("</insumos>");
            xml.AppendLine("</corpo>");
            xml.AppendLine("</mensagemSNGPC>");
            UteisForms.CriarPasta(pastaRemessaAnvisa);
            // The name carries both period ends in ddMMyyyy, so each period has its own file in
            // the folder.
            string arquivo = Path.Combine(pastaRemessaAnvisa, "movimentoSNGPC-" + inicio.ToString("ddMMyyyy") + "-" + fim.ToString("ddMMyyyy") + ".xml");
            // The file is written anew, so generating the same period again replaces it.
            if (File.Exists(arquivo)) File.Delete(arquivo);
            UteisForms.ArquivoCarga(arquivo, xml.ToString());
            return arquivo;
        }

        private static string Xml(string texto)
        {
            // Escape replaces <, >, &, " and ' with entities; for example A&B becomes A&amp;B.
            // Null is turned into an empty string first.
            return System.Security.SecurityElement.Escape(texto ?? "");
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // With no record loaded there is nothing to delete, so the click is ignored.
            if (ctl_sngpc_remessa_id.Text == "") return;
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_sngpc_remessa_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                // The record is looked up again before deleting, so an id that no longer exists
                // does nothing.
                SNGPC_Remessa oPojo = Bll.LocalizarRegistro(ctl_sngpc_remessa_id.Text);
                // After a successful delete, the screen switches to new-period mode. The proposed
                // dates then come from a fresh lookup.
                if (oPojo != null && Bll.ExcluirRegistro(oPojo, "FrmSNGPCRemessa")) btnNovo_Click(null, null);
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
