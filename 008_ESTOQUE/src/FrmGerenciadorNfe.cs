/*
 * Lists the company's model 55 output notes and acts on the row selected in the grid. On Load, the
 * date range is set to the last 30 days of the server date. NumeroNota and SerieNota are copied
 * into the number filters and then cleared, and a search runs. Every button runs through Executar,
 * so each check that fails throws an exception that is logged and shown to the user. Transmitir
 * and Cancelar run Pesquisar again afterwards so the status column shows the result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using ACBrConfig;
using BLL;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Manager of the company's NF-e (nf_saida model 55): lists the notes of a period (or the one
    /// named in NumeroNota/SerieNota by the note screen that just finished it) with their SEFAZ
    /// status, and transmits, prints the DANFE or cancels the selected one through TransmissaoACBr.
    /// </summary>
    public class FrmGerenciadorNfe : Form
    {
        /// <summary>
        /// Set by another screen before this form opens. Load reads them into the filters and
        /// resets them to "", so they affect only the next instance that opens.
        /// </summary>
        public static string NumeroNota = "";
        public static string SerieNota = "";

        private readonly DateTimePicker dtInicial = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(12, 28), Width = 100 };
        private readonly DateTimePicker dtFinal = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(120, 28), Width = 100 };
        private readonly TextBox txtNumero = new TextBox { Location = new Point(228, 28), Width = 80 };
        private readonly TextBox txtSerie = new TextBox { Location = new Point(316, 28), Width = 40 };
        /// <summary>
        /// Single, full-row selection means grid.CurrentRow is the only note that Transmitir,
        /// ImprimirDanfe and Cancelar act on.
        /// </summary>
        private readonly DataGridView grid = new DataGridView { Location = new Point(12, 60), Size = new Size(860, 400), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false };

        public FrmGerenciadorNfe()
        {
            Name = "FrmGerenciadorNfe";
            Text = "Gerenciador NF-e";
            ClientSize = new Size(884, 510);
            KeyPreview = true;
            Controls.Add(new Label { Text = "Data inicial", Location = new Point(12, 10), AutoSize = true });
            Controls.Add(new Label { Text = "Data final", Location = new Point(120, 10), AutoSize = true });
            Controls.Add(new Label { Text = "Número", Location = new Point(228, 10), AutoSize = true });
            Controls.Add(new Label { Text = "Série", Location = new Point(316, 10), AutoSize = true });
            Controls.AddRange(new Control[] { dtInicial, dtFinal, txtNumero, txtSerie, grid });
            // Left edge of the next action button. Each step adds 102 (98 of width plus a 4 px
            // gap), so the five buttons start at 370, 472, 574, 676 and 778, and the last ends at
            // 876.
            int x = 370;
            foreach (var b in new[] { Tuple.Create("Pesquisar", (Action)Pesquisar), Tuple.Create("Transmitir", (Action)Transmitir),
                Tuple.Create("Imprimir DANFE", (Action)ImprimirDanfe), Tuple.Create("Cancelar NF-e", (Action)Cancelar), Tuple.Create("Status SEFAZ", (Action)StatusSefaz) })
            {
                Button btn = new Button { Text = b.Item1, Location = new Point(x, 26), Width = 98 };
                Action acao = b.Item2;
                // Each handler captures the action from its own tuple, so every button runs its
                // own method inside Executar.
                btn.Click += (s, e) => Executar(acao);
                Controls.Add(btn);
                x += 102;
            }
            Button sair = new Button { Text = "Sair", Location = new Point(12, 470), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            sair.Click += (s, e) => Close();
            Controls.Add(sair);
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            Load += (s, e) =>
            {
                DateTime hoje = UteisForms.DataServidor();
                dtInicial.Value = hoje.AddDays(-30);
                dtFinal.Value = hoje;
                txtNumero.Text = NumeroNota;
                txtSerie.Text = SerieNota;
                // Clearing here keeps a later open from the menu from reopening the same note.
                NumeroNota = "";
                SerieNota = "";
                // Run through Executar so that a failing first search shows a message instead of
                // escaping the Load handler.
                Executar(Pesquisar);
            };
        }

        /// <summary>
        /// Catches any exception from the action. It writes the form name, the method name (for
        /// example "Cancelar") and the message to the error log, then shows the message, so the
        /// form stays open.
        /// </summary>
        private void Executar(Action acao)
        {
            try { acao(); }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmGerenciadorNfe", acao.Method.Name, ex.Message);
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void Pesquisar()
        {
            var dt = new DataTable();
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlCommand cmd = conn.CreateCommand())
            {
                // A filled number switches the filter to number plus series and ignores the dates.
                // Otherwise the filter is the emission date range, with the newest number first.
                cmd.CommandText = "SELECT NS.nf_saida_id AS Id, NS.numero_nota AS Numero, NS.serie AS Serie, NS.data_emissao AS Emissao, P.nome_pessoa AS Cliente, " +
                    " NS.valor_nf AS Valor, NS.status_sefaz AS StatusSefaz, NS.chavenfe AS Chave, NS.pessoa_id, NS.cpfcnpj, NS.observacao " +
                    " FROM nf_saida NS (NOLOCK) LEFT JOIN pessoa P (NOLOCK) ON (P.pessoa_id = NS.pessoa_id) " +
                    " WHERE NS.modelo = '55' AND NS.empresa_id = @empresa " +
                    (txtNumero.Text.Trim() != "" ? " AND NS.numero_nota = @numero AND NS.serie = @serie " : " AND NS.data_emissao >= @inicio AND NS.data_emissao < @fim ") +
                    " ORDER BY NS.numero_nota DESC";
                cmd.Parameters.AddWithValue("@empresa", UteisEmpresa.IdEmpresa);
                if (txtNumero.Text.Trim() != "")
                {
                    // Non-numeric text makes Convert.ToInt32 throw a FormatException, and Executar
                    // shows that as a message.
                    cmd.Parameters.AddWithValue("@numero", Convert.ToInt32(txtNumero.Text.Trim()));
                    cmd.Parameters.AddWithValue("@serie", txtSerie.Text.Trim());
                }
                else
                {
                    cmd.Parameters.AddWithValue("@inicio", dtInicial.Value.Date);
                    // The end of the range is exclusive at midnight of the next day. With a final
                    // date of 10/05 the query uses < 11/05 00:00, so notes issued at any time on
                    // 10/05 are included.
                    cmd.Parameters.AddWithValue("@fim", dtFinal.Value.Date.AddDays(1));
                }
                using (var da = new SqlDataAdapter(cmd)) da.Fill(dt);
            }
            grid.DataSource = dt;
            // These columns stay in the DataTable because Transmitir reads them from the selected
            // row. They are only hidden in the grid.
            foreach (string c in new[] { "pessoa_id", "cpfcnpj", "observacao" }) grid.Columns[c].Visible = false;
        }

        private DataRowView Selecionada()
        {
            // Throwing stops the calling action, and Executar shows the text.
            if (grid.CurrentRow == null) throw new Exception("Selecione uma nota.");
            return (DataRowView)grid.CurrentRow.DataBoundItem;
        }

        /// <summary>
        /// A null column becomes "", so the ACBr calls never get DBNull.
        /// </summary>
        private static string Texto(DataRowView r, string coluna) { return r[coluna] == DBNull.Value ? "" : r[coluna].ToString(); }

        /// <summary>
        /// A null status counts as 0. Only 100 is treated as authorized: Transmitir refuses it and
        /// Cancelar requires it.
        /// </summary>
        private static int Status(DataRowView r) { return r["StatusSefaz"] == DBNull.Value ? 0 : Convert.ToInt32(r["StatusSefaz"]); }

        private static string XmlAutorizado(int IdNfSaida)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                NfSaida xml = new NfSaidaDAO(conn).LocalizarRegistroNfSaidaXml(IdNfSaida, null);
                // Returns "" both when there is no XML record and when xml_retorno is null, so
                // callers only need to test for "".
                return xml == null ? "" : xml.xml_retorno ?? "";
            }
        }

        private void Transmitir()
        {
            DataRowView r = Selecionada();
            if (Status(r) == 100) throw new Exception("A nota já está autorizada.");
            // A null pessoa_id is sent as 0. The environment comes from the company settings, not
            // from the row.
            bool ok = new TransmissaoACBr().TransmitirACBr(UteisEmpresa.NFEAMBIENTE, Convert.ToInt32(r["Id"]), r["pessoa_id"] == DBNull.Value ? 0 : Convert.ToInt32(r["pessoa_id"]),
                Texto(r, "Cliente"), Texto(r, "observacao"), Texto(r, "cpfcnpj"), "NFE", "RETAGUARDA", "", "", "");
            MessageBox.Show(ok ? "NF-e transmitida." : "A NF-e não foi autorizada. Veja LogTransmissaoNFe.txt.", "Gerenciador NF-e");
            // Refreshes the grid whether the note was authorized or not, so the new status_sefaz
            // value shows up.
            Pesquisar();
        }

        private void ImprimirDanfe()
        {
            DataRowView r = Selecionada();
            string xml = XmlAutorizado(Convert.ToInt32(r["Id"]));
            // DANFE printing needs the stored XML. A note without it is stopped here.
            if (xml == "") throw new Exception("A nota não tem XML autorizado.");
            new TransmissaoACBr().ImprimeDanfeNFe(xml, 1, false);
        }

        private void Cancelar()
        {
            DataRowView r = Selecionada();
            // The checks run in order: status, then permission, then reason. Nothing is sent to
            // SEFAZ until all of them pass.
            if (Status(r) != 100) throw new Exception("Só uma nota autorizada pode ser cancelada.");
            if (!UteisForms.Permissoes("D", Name, ConfigRetaguarda.IdLogin, "R")) throw new Exception("Usuário sem acesso ao cancelamento!");
            string motivo = Microsoft.VisualBasic.Interaction.InputBox("Motivo do cancelamento (mínimo 15 caracteres):", "Cancelar NF-e " + Texto(r, "Numero"), "").Trim();
            // An empty reply, including a closed input box, quietly drops the cancellation. A
            // short reason throws instead. For example, "erro de digitação" has 17 characters and
            // passes.
            if (motivo == "") return;
            if (motivo.Length < 15) throw new Exception("O motivo precisa de pelo menos 15 caracteres.");
            int id = Convert.ToInt32(r["Id"]);
            // A null result from CancelarNFe ends the action before anything is written to the
            // note.
            if (new TransmissaoACBr().CancelarNFe(Texto(r, "Chave"), motivo, UteisEmpresa.Cnpj, XmlAutorizado(id), "55") == null) return;
            NfSaida nota;
            using (SqlConnection conn = new ConexaoSql().Open()) nota = new NfSaidaDAO(conn).LocalizarRegistro(id, null);
            // Records the local cancellation with code 101 and the XML held in
            // TransmissaoACBr.XMLAutorizado, which is read after CancelarNFe returns. If this
            // fails, the user is warned that the note is cancelled at SEFAZ but not in the
            // database.
            if (!new NfSaidaBll().cancelarNota(id, ConfigRetaguarda.IdLogin, nota, Name, false, 101, "", "", "", TransmissaoACBr.XMLAutorizado, "RETAGUARDA"))
                MessageBox.Show("A NF-e foi cancelada na SEFAZ, mas o cancelamento não foi gravado na nota.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            Pesquisar();
        }

        private void StatusSefaz()
        {
            MessageBox.Show(new TransmissaoACBr().ConsultaStatusServicoNFe(), "Status SEFAZ");
        }
    }
}
