/*
 * Holds the editing screen for one freight bill (conhecimento de frete) tied to an entry note.
 * InitializeComponent builds the fields and wires the buttons. On Load the transporter combo is
 * filled first, and then, if Tag carries a code, the record is read through ConhecimentoFreteBll
 * into the fields. Saving and deleting read the fields back, confirm with the user and pass the
 * object to the same BLL. An empty code box marks a new record: saving then asks for an insert,
 * and deleting does nothing.
 */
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
    /// Conhecimento de frete de uma nota de entrada (nf_entrada_conhecimento_frete), aberto pela
    /// lista FrmConhecimentoFrete com o código do registro em Tag.
    /// </summary>
    public class FrmConhecimentoFreteDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// The single BLL instance serves every lookup, save and delete on this screen.
        /// </summary>
        private readonly ConhecimentoFreteBll bll = new ConhecimentoFreteBll();
        private TextBox ctl_nf_entrada_conhecimento_frete_id, ctl_nf_entrada_id, ctl_numero_nota, ctl_serie, ctl_subserie, ctl_modelo, ctl_cfop, ctl_chavenfe;
        private MaskedTextBox ctl_data_emissao, ctl_data_entrada;
        private ComboBox ctl_transportador_id;
        private global::MaskedNumber.MaskedNumber ctl_valor_nf, ctl_base_icms, ctl_aliquota_icms, ctl_valor_icms, ctl_valor_outras, ctl_valor_isentas;

        /// <summary>
        /// InitializeComponent runs first, so that the two helpers below receive Controls with
        /// every field and label already added.
        /// </summary>
        public FrmConhecimentoFreteDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        /// <summary>
        /// Places a caption label at (x, y) and the control 16 px below it, at the given width and
        /// a fixed 20 px height. It adds both to the form and returns the same control, so a field
        /// can be created, named and placed in one assignment.
        /// </summary>
        private T Campo<T>(T c, string nome, string rotulo, int x, int y, int w) where T : Control
        {
            c.Name = nome;
            c.Location = new Point(x, y + 16);
            c.Size = new Size(w, 20);
            Controls.Add(new Label { Text = rotulo, Location = new Point(x, y), AutoSize = true });
            Controls.Add(c);
            return c;
        }

        /// <summary>
        /// Builds a right-aligned currency field 95 px wide. The value fields are 102 px apart,
        /// which leaves 7 px between them.
        /// </summary>
        private global::MaskedNumber.MaskedNumber Valor(string nome, string rotulo, int x, int y)
        {
            return Campo(new global::MaskedNumber.MaskedNumber { Format = global::MaskedNumber.MaskedNumberFormat.Currency, TextAlign = HorizontalAlignment.Right }, nome, rotulo, x, y, 95);
        }

        /// <summary>
        /// Lays out four rows of fields at y = 8, 50, 92 and 134. Modelo starts with "57" and is
        /// limited to 2 characters, CFOP to 4 and the key to 44. The dates use a dd/mm/yyyy mask.
        /// Novo clears the text boxes and also resets the combo, because clearing text boxes alone
        /// would leave a transporter selected.
        /// </summary>
        private void InitializeComponent()
        {
            ctl_nf_entrada_conhecimento_frete_id = Campo(new TextBox { ReadOnly = true }, "ctl_nf_entrada_conhecimento_frete_id", "Código", 12, 8, 70);
            ctl_nf_entrada_id = Campo(new TextBox(), "ctl_nf_entrada_id", "Nota de entrada", 90, 8, 90);
            ctl_transportador_id = Campo(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "ctl_transportador_id", "Transportador", 188, 8, 434);
            ctl_numero_nota = Campo(new TextBox(), "ctl_numero_nota", "Número", 12, 50, 80);
            ctl_serie = Campo(new TextBox(), "ctl_serie", "Série", 100, 50, 50);
            ctl_subserie = Campo(new TextBox(), "ctl_subserie", "Subsérie", 158, 50, 50);
            ctl_modelo = Campo(new TextBox { Text = "57", MaxLength = 2 }, "ctl_modelo", "Modelo", 216, 50, 50);
            ctl_cfop = Campo(new TextBox { MaxLength = 4 }, "ctl_cfop", "CFOP", 274, 50, 60);
            ctl_data_emissao = Campo(new MaskedTextBox { Mask = "00/00/0000" }, "ctl_data_emissao", "Emissão", 342, 50, 80);
            ctl_data_entrada = Campo(new MaskedTextBox { Mask = "00/00/0000" }, "ctl_data_entrada", "Entrada", 430, 50, 80);
            ctl_chavenfe = Campo(new TextBox { MaxLength = 44 }, "ctl_chavenfe", "Chave do CT-e", 12, 92, 610);
            ctl_valor_nf = Valor("ctl_valor_nf", "Valor", 12, 134);
            ctl_base_icms = Valor("ctl_base_icms", "Base ICMS", 114, 134);
            ctl_aliquota_icms = Valor("ctl_aliquota_icms", "Alíquota ICMS", 216, 134);
            ctl_valor_icms = Valor("ctl_valor_icms", "Valor ICMS", 318, 134);
            ctl_valor_outras = Valor("ctl_valor_outras", "Outras", 420, 134);
            ctl_valor_isentas = Valor("ctl_valor_isentas", "Isentas", 522, 134);
            ctl_nf_entrada_id.Leave += (s, e) => ConfereNota();
            btnNovo.Click += (s, e) => { UteisForms.limparTextBoxes(this); ctl_transportador_id.SelectedIndex = -1; ctl_nf_entrada_id.Focus(); };
            btnSalvar.Click += (s, e) => SalvarRegistro();
            btnExcluir.Click += (s, e) => ExcluirRegistro();
            Name = "FrmConhecimentoFreteDetalhe";
            Text = "Conhecimento de frete";
            Load += FrmConhecimentoFreteDetalhe_Load;
        }

        private void FrmConhecimentoFreteDetalhe_Load(object sender, EventArgs e)
        {
            try
            {
                // Only people flagged as transporters are listed, ordered by name. The field takes
                // the control that carregaCombo returns.
                ctl_transportador_id = UteisForms.carregaCombo("SELECT pessoa_id, razao_social FROM pessoa (NOLOCK) WHERE tipo_transportador = 'S' ORDER BY razao_social",
                                                               ctl_transportador_id, "pessoa_id", "razao_social");
                // With no preselected entry, a new record starts with no transporter, which
                // SalvarRegistro then rejects.
                ctl_transportador_id.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // A null Tag counts as an empty code, so the form opens blank for a new record. The
            // combo is already loaded at this point, so LocalizarRegistro's SelectedValue can
            // match an entry.
            string codigo = Tag?.ToString() ?? "";
            if (codigo != "")
                LocalizarRegistro(codigo);
        }

        /// <summary>
        /// Runs when focus leaves the note field. A blank field is ignored. An unknown note only
        /// raises a warning and pulls focus back; saving itself checks only that the text is an
        /// integer.
        /// </summary>
        private void ConfereNota()
        {
            if (ctl_nf_entrada_id.Text.Trim() == "") return;
            NfEntrada nota = bll.LocalizarRegistroEntrada(ctl_nf_entrada_id.Text.Trim());
            if (nota == null)
            {
                MessageBox.Show("Nota de entrada não localizada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ctl_nf_entrada_id.Focus();
            }
        }

        /// <summary>
        /// Writes a date in the same day/month/year order as the masked boxes. A null date gives an
        /// empty box.
        /// </summary>
        private static string Data(DateTime? d) { return d.HasValue ? d.Value.ToString("dd/MM/yyyy") : ""; }

        /// <summary>
        /// Parses with the current culture. A blank or half-filled masked box does not parse and is
        /// saved as null.
        /// </summary>
        private static DateTime? Data(string s) { return DateTime.TryParse(s, out DateTime d) ? d : (DateTime?)null; }

        private void LocalizarRegistro(string codigo)
        {
            try
            {
                ConhecimentoFrete obj = bll.LocalizarRegistro(codigo);
                // When no record matches the code, the fields are left as they were.
                if (obj == null) return;
                ctl_nf_entrada_conhecimento_frete_id.Text = obj.IdConhecimentoFrete.ToString();
                ctl_nf_entrada_id.Text = obj.IdNfEntrada.ToString();
                // Selects the combo entry whose pessoa_id equals the stored transporter.
                ctl_transportador_id.SelectedValue = obj.IdTransportador;
                ctl_numero_nota.Text = obj.NumeroNota.ToString();
                ctl_serie.Text = obj.Serie;
                ctl_subserie.Text = obj.SubSerie;
                ctl_modelo.Text = obj.Modelo;
                ctl_cfop.Text = obj.Cfop;
                ctl_data_emissao.Text = Data(obj.DataEmissao);
                ctl_data_entrada.Text = Data(obj.DataEntrada);
                ctl_chavenfe.Text = obj.ChaveNfe;
                // The values are shown with two decimals, the same N2 format for the rate as for
                // the amounts.
                ctl_valor_nf.Text = obj.ValorNf.ToString("N2");
                ctl_base_icms.Text = obj.BaseIcms.ToString("N2");
                ctl_aliquota_icms.Text = obj.AliquotaIcms.ToString("N2");
                ctl_valor_icms.Text = obj.ValorIcms.ToString("N2");
                ctl_valor_outras.Text = obj.ValorOutras.ToString("N2");
                ctl_valor_isentas.Text = obj.ValorIsentas.ToString("N2");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Validates, asks for confirmation, then builds the object from the fields and hands it to
        /// the BLL.
        /// </summary>
        private void SalvarRegistro()
        {
            // The note and the number must parse as integers, and a transporter must be selected.
            // Otherwise nothing is saved.
            if (!int.TryParse(ctl_nf_entrada_id.Text, out int idNota) || !int.TryParse(ctl_numero_nota.Text, out int numero) || ctl_transportador_id.SelectedValue == null)
            {
                MessageBox.Show("Informe a nota de entrada, o número e o transportador!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;
            // An empty code box means the record was never saved. It goes with id 0 and the action
            // "incluir"; otherwise the shown code is used with "alterar".
            bool novo = ctl_nf_entrada_conhecimento_frete_id.Text == "";
            var obj = new ConhecimentoFrete
            {
                IdConhecimentoFrete = novo ? 0 : Convert.ToInt32(ctl_nf_entrada_conhecimento_frete_id.Text),
                IdNfEntrada = idNota,
                IdTransportador = Convert.ToInt32(ctl_transportador_id.SelectedValue),
                NumeroNota = numero,
                Serie = ctl_serie.Text,
                SubSerie = ctl_subserie.Text,
                Modelo = ctl_modelo.Text,
                Cfop = ctl_cfop.Text,
                DataEmissao = Data(ctl_data_emissao.Text),
                DataEntrada = Data(ctl_data_entrada.Text),
                ChaveNfe = ctl_chavenfe.Text,
                ValorNf = ctl_valor_nf.Value,
                BaseIcms = ctl_base_icms.Value,
                AliquotaIcms = ctl_aliquota_icms.Value,
                ValorIcms = ctl_valor_icms.Value,
                ValorOutras = ctl_valor_outras.Value,
                ValorIsentas = ctl_valor_isentas.Value
            };
            try
            {
                // The shared message is cleared first, so any text in it after the call comes from
                // this save.
                MsgErroException.MensagemException = "";
                bll.SalvarRegistro(obj, novo ? "incluir" : "alterar", this, Name);
            }
            catch (Exception ex)
            {
                // When the BLL left a message, only that message is shown. When it left none, the
                // exception's own text follows the line break.
                MessageBox.Show(MsgErroException.MensagemException + "\n" + (MsgErroException.MensagemException == "" ? ex.Message : ""), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void ExcluirRegistro()
        {
            // Without a loaded code there is nothing to delete.
            if (ctl_nf_entrada_conhecimento_frete_id.Text == "") return;
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_nf_entrada_conhecimento_frete_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;
            try
            {
                // A number that doesn't parse goes to the BLL as 0.
                int.TryParse(ctl_numero_nota.Text, out int numero);
                // The fields are cleared only when the BLL reports that the delete happened.
                if (bll.ExcluirRegistro(new ConhecimentoFrete { IdConhecimentoFrete = Convert.ToInt32(ctl_nf_entrada_conhecimento_frete_id.Text), NumeroNota = numero }, Name))
                    UteisForms.limparTextBoxes(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
    }
}
