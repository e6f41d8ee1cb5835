/*
 * A WinForms label designer in which the user places fixed text, token fields and barcodes on a
 * canvas drawn at 4 px per mm. Every element control carries its CampoEtiqueta in Tag, and that is
 * the same instance held in the single LayoutEtiqueta. Adding, dragging and the property panel all
 * edit that shared object; AtualizarControle then redraws the control, and AtualizarCodigo
 * regenerates printer code for the chosen language. Saving writes one model row plus one generated
 * line per language inside a SQL transaction. Opening reads a saved line back, parses it with
 * EtiquetaRenderer and rebuilds the canvas from printer dots.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Designer visual de etiquetas de bobina. O gerador de código (EtiquetaCodeGenerator)
    /// recebe só um LayoutEtiqueta em memória, tanto para pré-visualizar quanto para salvar.
    /// Coordenadas: a área de desenho e os campos ficam em PIXELS a 4px por mm;
    /// o LayoutEtiqueta sempre em mm (convertido nas bordas).
    /// </summary>
    public partial class FrmDesignerEtiqueta : Form
    {
        /// <summary>
        /// Screen scale: one label millimetre is drawn as 4 pixels, so a 50 mm wide label gives a
        /// 200 px canvas. Every mm/px conversion in the form multiplies or divides by this value.
        /// </summary>
        private const float ESCALA = 4f;   // px na tela por mm (por dot: ESCALA/8)
        /// <summary>
        /// Printer dots per millimetre, used to turn parsed dot coordinates into mm and generator
        /// font heights into screen pixels. 4 px / 8 dots means one dot is half a screen pixel.
        /// </summary>
        private const float DOTS_MM = 8f;  // 203 DPI

        /// <summary>
        /// The one layout used for preview, code generation and saving. It is never replaced, only
        /// its Campos list and size fields change, so the CampoEtiqueta objects referenced by
        /// control Tags stay the ones that are generated and saved.
        /// </summary>
        private readonly LayoutEtiqueta _layout = new LayoutEtiqueta();

        /// <summary>
        /// Currently highlighted canvas control, or null. Its Tag is the CampoEtiqueta that the
        /// property panel reads and writes.
        /// </summary>
        private Control _selecionado;
        /// <summary>
        /// True from a left-button MouseDown on an element until the next MouseUp. MouseMove does
        /// nothing while it is false.
        /// </summary>
        private bool _arrastando;
        /// <summary>
        /// Mouse position inside the element at the moment it was pressed, in the element's own
        /// coordinates. Drag offsets are measured from this point.
        /// </summary>
        private Point _posClique;
        /// <summary>
        /// Reentrancy guard. While true, Prop_Changed ignores change events, so filling the editors
        /// from a field, or from a drag, does not write the same, possibly clamped, values straight
        /// back and rebuild the control.
        /// </summary>
        private bool _carregandoProps;
        /// <summary>
        /// Id of the model that was opened or last saved. 0 means a new label, so a plain save
        /// inserts instead of updating.
        /// </summary>
        private int _modeloIdEdicao; // >0 = editando etiqueta existente (atualiza em vez de criar nova)

        public FrmDesignerEtiqueta()
        {
            InitializeComponent();
        }

        #region Carga inicial

        /// <summary>
        /// Fills the token, barcode-type and font lists and picks the defaults before the
        /// Prop_Changed handlers are attached, so those initial selections never reach the property
        /// logic. Then it sizes the canvas and starts with nothing selected.
        /// </summary>
        private void FrmDesignerEtiqueta_Load(object sender, EventArgs e)
        {
            foreach (var c in TokensEtiqueta.CamposTexto)
                cmbCampo.Items.Add(c);
            foreach (var c in TokensEtiqueta.CamposBarras)
                cmbCampoBarras.Items.Add(c);
            // The first item is selected only when the token lists are non-empty; setting
            // SelectedIndex to 0 on an empty combo would throw.
            if (cmbCampo.Items.Count > 0) cmbCampo.SelectedIndex = 0;
            if (cmbCampoBarras.Items.Count > 0) cmbCampoBarras.SelectedIndex = 0;

            cmbTipoBarras.Items.AddRange(TokensEtiqueta.TiposBarras);
            if (cmbTipoBarras.Items.Count > 0) cmbTipoBarras.SelectedIndex = 0;

            string[] fontes = { "Arial", "Tahoma", "Verdana", "Times New Roman", "Courier New", "Consolas", "Calibri" };
            cmbFonte.Items.AddRange(fontes);
            cmbFonte.SelectedIndex = 0;
            cmbRotacao.SelectedIndex = 0;

            // Index 1 is PPLB in the designer's item order (PPLA, PPLB, EZPL, ZPL). The assignment
            // fires the designer-wired cmbLinguagem_SelectedIndexChanged, which already generates
            // code for the still empty layout.
            cmbLinguagem.SelectedIndex = 1; // PPLB

            pnlCanvas.Paint += pnlCanvas_Paint;
            // Only clicks on the bare canvas background reach this handler, because element
            // controls receive their own MouseDown. Clicking empty space therefore clears the
            // selection.
            pnlCanvas.MouseDown += (s, ev) => Selecionar(null);

            // Every editor in the property panel routes to Prop_Changed, so edits apply live to
            // the selected element. btnAplicarProp performs the same write on demand.
            txtConteudo.TextChanged += Prop_Changed;
            cmbFonte.SelectedIndexChanged += Prop_Changed;
            numTamanho.ValueChanged += Prop_Changed;
            chkNegrito.CheckedChanged += Prop_Changed;
            cmbRotacao.SelectedIndexChanged += Prop_Changed;
            cmbTipoBarras.SelectedIndexChanged += Prop_Changed;
            chkTextoBarras.CheckedChanged += Prop_Changed;
            numX.ValueChanged += Prop_Changed;
            numY.ValueChanged += Prop_Changed;
            numLarguraEl.ValueChanged += Prop_Changed;
            numAlturaEl.ValueChanged += Prop_Changed;

            // With the designer defaults of 50 x 30 mm the canvas becomes 200 x 120 px.
            AplicarTamanhoEtiqueta();
            HabilitarPropriedades(false);
        }

        #endregion

        #region Tamanho / grade

        private void btnAplicarTamanho_Click(object sender, EventArgs e)
        {
            AplicarTamanhoEtiqueta();
        }

        /// <summary>
        /// Copies size and column count into _layout and resizes the canvas. For example, 50 x 30
        /// mm becomes 200 x 120 px. Anything under 10 mm would be under 40 px and is held at 40 px,
        /// so the 5 mm minimum still shows a usable area. Existing elements are neither moved nor
        /// clipped, and code is not regenerated here.
        /// </summary>
        private void AplicarTamanhoEtiqueta()
        {
            _layout.LarguraMM = (float)numLargura.Value;
            _layout.AlturaMM = (float)numAltura.Value;
            _layout.Colunas = (int)numColunas.Value;

            pnlCanvas.Width = Math.Max(40, (int)(_layout.LarguraMM * ESCALA));
            pnlCanvas.Height = Math.Max(40, (int)(_layout.AlturaMM * ESCALA));
            pnlCanvas.Invalidate();
        }

        private void chkGrade_CheckedChanged(object sender, EventArgs e)
        {
            pnlCanvas.Invalidate();
        }

        /// <summary>
        /// Draws light grey lines every 5 mm, starting at 5 mm and stopping before the label edge.
        /// A 50 mm label therefore gets vertical lines at 5 through 45 mm, which is x = 20 through
        /// 180 px. When the grid box is unchecked, nothing is drawn over the white background.
        /// </summary>
        private void pnlCanvas_Paint(object sender, PaintEventArgs e)
        {
            if (!chkGrade.Checked) return;
            using (var p = new Pen(Color.FromArgb(230, 230, 230)))
            {
                for (float x = 5f; x < _layout.LarguraMM; x += 5f)
                    e.Graphics.DrawLine(p, (int)(x * ESCALA), 0, (int)(x * ESCALA), pnlCanvas.Height);
                for (float y = 5f; y < _layout.AlturaMM; y += 5f)
                    e.Graphics.DrawLine(p, 0, (int)(y * ESCALA), pnlCanvas.Width, (int)(y * ESCALA));
            }
        }

        #endregion

        #region Adicionar elementos

        /// <summary>
        /// Adds fixed text at 3,3 mm with placeholder content. Font, bold and rotation come from
        /// CampoEtiqueta's own defaults.
        /// </summary>
        private void btnTextoFixo_Click(object sender, EventArgs e)
        {
            var campo = new CampoEtiqueta
            {
                Tipo = TipoCampoEtiqueta.TextoFixo,
                Conteudo = "Texto",
                Rotulo = "Texto fixo",
                XmM = 3f,
                YmM = 3f,
                TamanhoFontePt = 10f
            };
            AdicionarCampo(campo);
        }

        private void btnAddCampo_Click(object sender, EventArgs e)
        {
            var token = cmbCampo.SelectedItem as TokenCampo;
            if (token == null) return;

            var campo = new CampoEtiqueta
            {
                Tipo = TipoCampoEtiqueta.Campo,
                Conteudo = token.Token,
                Rotulo = token.Rotulo,
                XmM = 3f,
                YmM = 3f,
                TamanhoFontePt = token.Token.StartsWith("@PRECO") ? 16 : 10
            };
            AdicionarCampo(campo);
        }

        private void btnAddBarras_Click(object sender, EventArgs e)
        {
            var token = cmbCampoBarras.SelectedItem as TokenCampo;
            if (token == null) return;

            var campo = new CampoEtiqueta
            {
                Tipo = TipoCampoEtiqueta.CodigoBarras,
                Conteudo = token.Token,
                Rotulo = token.Rotulo,
                XmM = 3f,
                YmM = 10f,
                LarguraMM = 35f,
                AlturaMM = 12f,
                TipoBarras = token.Token == "@EAN" ? "EAN13" : "CODE128",
                TextoBarras = true
            };
            AdicionarCampo(campo);
        }

        /// <summary>
        /// The order matters. The field joins the layout first; then its control is created and
        /// selected, which fills the property panel; then the code is regenerated so it includes
        /// the new field.
        /// </summary>
        private void AdicionarCampo(CampoEtiqueta campo)
        {
            _layout.Campos.Add(campo);
            Control ctrl = CriarControle(campo);
            Selecionar(ctrl);
            AtualizarCodigo();
        }

        /// <summary>
        /// Builds the canvas control for a field: a stretched PictureBox holding a rendered
        /// barcode, or an auto-sized transparent Label for text. The control is added to the canvas
        /// before AtualizarControle sets its position, size and content.
        /// </summary>
        private Control CriarControle(CampoEtiqueta campo)
        {
            Control ctrl;
            if (campo.Tipo == TipoCampoEtiqueta.CodigoBarras)
            {
                ctrl = new PictureBox
                {
                    SizeMode = PictureBoxSizeMode.StretchImage,
                    BorderStyle = BorderStyle.None
                };
            }
            else
            {
                ctrl = new Label
                {
                    AutoSize = true,
                    BackColor = Color.Transparent
                };
            }
            // Tag is the only link from a control back to its field; drag, selection, property
            // edits and removal all cast it back to CampoEtiqueta.
            ctrl.Tag = campo;
            ctrl.Cursor = Cursors.SizeAll;
            ctrl.MouseDown += Elemento_MouseDown;
            ctrl.MouseMove += Elemento_MouseMove;
            ctrl.MouseUp += Elemento_MouseUp;
            pnlCanvas.Controls.Add(ctrl);
            AtualizarControle(ctrl);
            return ctrl;
        }

        #endregion

        #region Atualização visual dos controles

        /// <summary>Aplica posição/tamanho/conteúdo do CampoEtiqueta nos controles da tela.</summary>
        private void AtualizarControle(Control ctrl)
        {
            var c = (CampoEtiqueta)ctrl.Tag;
            // Millimetres become pixels by truncation. For example, XmM 3.3 gives 13.2, which
            // becomes 13 px.
            ctrl.Left = (int)(c.XmM * ESCALA);
            ctrl.Top = (int)(c.YmM * ESCALA);

            if (c.Tipo == TipoCampoEtiqueta.CodigoBarras)
            {
                var pb = (PictureBox)ctrl;
                // A barcode preview is kept at least 20 x 16 px. A 35 x 12 mm barcode gives 140 x
                // 48 px.
                pb.Width = Math.Max(20, (int)(c.LarguraMM * ESCALA));
                pb.Height = Math.Max(16, (int)(c.AlturaMM * ESCALA));
                // The previous bitmap is disposed only after the new one is assigned, so the
                // PictureBox never holds a disposed image while repeated edits replace it.
                var antiga = pb.Image;
                pb.Image = GerarPreviewBarras(c, pb.Width, pb.Height);
                if (antiga != null) antiga.Dispose();
            }
            else
            {
                var lb = (Label)ctrl;
                // Preview size follows the printer. The point size is converted to dots by the
                // same FonteDots the generator uses, then to screen pixels at 4/8 = 0.5 px per
                // dot. Anything below 6 px is raised to 6 so tiny text stays visible on screen.
                float dots = EtiquetaCodeGenerator.FonteDots(c.TamanhoFontePt);
                float px = dots * ESCALA / DOTS_MM;
                if (px < 6) px = 6;
                var estilo = c.Negrito ? FontStyle.Bold : FontStyle.Regular;
                Font f;
                // Creating a font with the field's family can throw, for example when the family
                // is not installed. The same size and style are then used with Arial.
                try
                {
                    f = new Font(c.Fonte, px, estilo, GraphicsUnit.Pixel);
                }
                catch
                {
                    f = new Font("Arial", px, estilo, GraphicsUnit.Pixel);
                }
                lb.Font = f;
                // Fixed text is shown as typed; fields show a sample value from
                // TokensEtiqueta.Exemplo instead of the raw token.
                lb.Text = c.Tipo == TipoCampoEtiqueta.TextoFixo ? c.Conteudo : TokensEtiqueta.Exemplo(c.Conteudo);
            }
        }

        /// <summary>Gera o código de barras real p/ pré-visualizar no canvas.</summary>
        private Bitmap GerarPreviewBarras(CampoEtiqueta c, int largura, int altura)
        {
            // The sample value for the token is what gets encoded. TipoBarras is matched
            // case-insensitively, and null or unknown names fall to CODE128. For EAN13 and EAN8,
            // the sample is reduced to 12 or 7 data digits, and a fixed sample is used when it has
            // too few digits.
            string valor = TokensEtiqueta.Exemplo(c.Conteudo);
            ZXing.BarcodeFormat fmt;
            switch ((c.TipoBarras ?? "").ToUpperInvariant())
            {
                case "EAN13":
                    fmt = ZXing.BarcodeFormat.EAN_13;
                    valor = DigitosValidos(valor, 13) ?? "789123456789";
                    break;
                case "EAN8":
                    fmt = ZXing.BarcodeFormat.EAN_8;
                    valor = DigitosValidos(valor, 8) ?? "1234567";
                    break;
                case "CODE39":
                    fmt = ZXing.BarcodeFormat.CODE_39;
                    break;
                default:
                    fmt = ZXing.BarcodeFormat.CODE_128;
                    break;
            }

            try
            {
                var writer = new ZXing.BarcodeWriter
                {
                    Format = fmt,
                    Options = new ZXing.Common.EncodingOptions
                    {
                        Width = Math.Max(40, largura),
                        Height = Math.Max(16, altura),
                        Margin = 0,
                        PureBarcode = !c.TextoBarras
                    }
                };
                return new Bitmap(writer.Write(valor));
            }
            catch
            {
                // When the chosen symbology cannot encode the value, a plain CODE128 encoding is
                // retried without the PureBarcode setting. If that also fails, a blank bitmap of
                // the requested size is returned, so the element still occupies a box on the
                // canvas.
                try
                {
                    var writer = new ZXing.BarcodeWriter
                    {
                        Format = ZXing.BarcodeFormat.CODE_128,
                        Options = new ZXing.Common.EncodingOptions { Width = Math.Max(40, largura), Height = Math.Max(16, altura), Margin = 0 }
                    };
                    return new Bitmap(writer.Write(valor));
                }
                catch
                {
                    return new Bitmap(Math.Max(40, largura), Math.Max(16, altura));
                }
            }
        }

        /// <summary>
        /// Keeps only the digits of s and returns the first n-1 of them, or null when there are
        /// fewer than n. For example, "12-34-56-78-90-123" has 13 digits, so n = 13 gives
        /// "123456789012". A value with exactly 12 digits gives null, because a full n digits are
        /// required.
        /// </summary>
        private static string DigitosValidos(string s, int n)
        {
            var sb = new System.Text.StringBuilder();
            foreach (char ch in s)
                if (char.IsDigit(ch)) sb.Append(ch);
            string d = sb.ToString();
            return d.Length >= n ? d.Substring(0, n - 1) : null; // EAN: n-1 dígitos de dados (o dv é calculado)
        }

        #endregion

        #region Mover / selecionar

        /// <summary>
        /// Any mouse button selects the element, but only the left button starts a drag and records
        /// where inside the element it was pressed.
        /// </summary>
        private void Elemento_MouseDown(object sender, MouseEventArgs e)
        {
            Selecionar((Control)sender);
            if (e.Button == MouseButtons.Left)
            {
                _arrastando = true;
                _posClique = e.Location;
            }
        }

        /// <summary>
        /// e.X and e.Y are relative to the element, which moves with the mouse, so the offset from
        /// the press point is added to its current position. The result is clamped to the canvas;
        /// an element larger than the canvas is pinned at 0. The field gets the position in mm
        /// rounded to 0.1, for example 50 px to 12.5 mm. Code is not regenerated until the mouse is
        /// released.
        /// </summary>
        private void Elemento_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_arrastando) return;
            var ctrl = (Control)sender;
            int novoLeft = ctrl.Left + e.X - _posClique.X;
            int novoTop = ctrl.Top + e.Y - _posClique.Y;
            novoLeft = Math.Max(0, Math.Min(novoLeft, pnlCanvas.Width - ctrl.Width));
            novoTop = Math.Max(0, Math.Min(novoTop, pnlCanvas.Height - ctrl.Height));
            ctrl.Left = novoLeft;
            ctrl.Top = novoTop;

            var c = (CampoEtiqueta)ctrl.Tag;
            c.XmM = (float)Math.Round(novoLeft / ESCALA, 1);
            c.YmM = (float)Math.Round(novoTop / ESCALA, 1);

            // Mirrors the new position into the X/Y editors under the guard. Otherwise their
            // ValueChanged would run AplicarPropsNoSelecionado and rebuild the control on every
            // mouse move.
            if (!_carregandoProps && ReferenceEquals(_selecionado, ctrl))
            {
                _carregandoProps = true;
                numX.Value = ClampDec(c.XmM, numX);
                numY.Value = ClampDec(c.YmM, numY);
                _carregandoProps = false;
            }
        }

        /// <summary>
        /// Also runs without a drag, for example after a right click, and always regenerates the
        /// code once with the final position.
        /// </summary>
        private void Elemento_MouseUp(object sender, MouseEventArgs e)
        {
            _arrastando = false;
            AtualizarCodigo();
        }

        /// <summary>
        /// Gives a single border to ctrl and removes the border from every other element. Null
        /// clears the selection and disables the panel; otherwise the panel is filled from the
        /// selected field.
        /// </summary>
        private void Selecionar(Control ctrl)
        {
            _selecionado = ctrl;
            foreach (Control c in pnlCanvas.Controls)
            {
                if (c is Label) ((Label)c).BorderStyle = ReferenceEquals(c, ctrl) ? BorderStyle.FixedSingle : BorderStyle.None;
                else if (c is PictureBox) ((PictureBox)c).BorderStyle = ReferenceEquals(c, ctrl) ? BorderStyle.FixedSingle : BorderStyle.None;
            }

            if (ctrl == null)
            {
                HabilitarPropriedades(false);
                return;
            }

            var campo = (CampoEtiqueta)ctrl.Tag;
            PreencherPropriedades(campo);
        }

        #endregion

        #region Propriedades do selecionado

        /// <summary>
        /// Disabling the group box disables all its child editors at once. The heading text is
        /// reset only when switching off; PreencherPropriedades writes its own heading when
        /// switching on.
        /// </summary>
        private void HabilitarPropriedades(bool on)
        {
            gbProp.Enabled = on;
            if (!on)
                lblSelTipo.Text = "Nenhum elemento selecionado";
        }

        /// <summary>
        /// Copies the field into the editors with the guard set, so none of the resulting change
        /// events write back. Values outside an editor's range are clamped, not rejected; for
        /// example, a 2 pt font shows as 4. A font missing from the list shows the first font, and
        /// a rotation other than 0/90/180/270 shows 0. These substitutes reach the field only when
        /// properties are later applied.
        /// </summary>
        private void PreencherPropriedades(CampoEtiqueta c)
        {
            _carregandoProps = true;
            HabilitarPropriedades(true);

            bool eBarras = c.Tipo == TipoCampoEtiqueta.CodigoBarras;
            lblSelTipo.Text = eBarras ? "Código de barras: " + c.Rotulo
                : c.Tipo == TipoCampoEtiqueta.Campo ? "Campo: " + c.Rotulo : "Texto fixo";

            txtConteudo.Text = c.Conteudo;
            txtConteudo.ReadOnly = false; // campos e barras continuam editáveis nas propriedades

            cmbFonte.SelectedItem = c.Fonte;
            if (cmbFonte.SelectedIndex < 0) cmbFonte.SelectedIndex = 0;
            numTamanho.Value = ClampDec(c.TamanhoFontePt, numTamanho);
            chkNegrito.Checked = c.Negrito;
            cmbRotacao.SelectedItem = c.Rotacao.ToString();
            if (cmbRotacao.SelectedIndex < 0) cmbRotacao.SelectedIndex = 0;

            cmbTipoBarras.SelectedItem = c.TipoBarras;
            chkTextoBarras.Checked = c.TextoBarras;

            numX.Value = ClampDec(c.XmM, numX);
            numY.Value = ClampDec(c.YmM, numY);
            numLarguraEl.Value = ClampDec(c.LarguraMM, numLarguraEl);
            numAlturaEl.Value = ClampDec(c.AlturaMM, numAlturaEl);

            // Font editors are enabled only for text, and barcode editors only for barcodes.
            // Content, X/Y and rotation stay enabled for both.
            cmbFonte.Enabled = !eBarras;
            numTamanho.Enabled = !eBarras;
            chkNegrito.Enabled = !eBarras;
            cmbTipoBarras.Enabled = eBarras;
            chkTextoBarras.Enabled = eBarras;
            numLarguraEl.Enabled = eBarras;
            numAlturaEl.Enabled = eBarras;

            _carregandoProps = false;
        }

        private void btnAplicarProp_Click(object sender, EventArgs e)
        {
            AplicarPropsNoSelecionado();
        }

        /// <summary>
        /// Ignores events raised while the panel is being filled, or when nothing is selected.
        /// </summary>
        private void Prop_Changed(object sender, EventArgs e)
        {
            if (_carregandoProps || _selecionado == null) return;
            AplicarPropsNoSelecionado();
        }

        /// <summary>
        /// Writes every editor back into the selected field whatever its type. The editors that are
        /// disabled for that type still hold the values loaded from the field, so those values are
        /// written back as well. It is called on every keystroke in the content box, and each call
        /// rebuilds the control and regenerates the code.
        /// </summary>
        private void AplicarPropsNoSelecionado()
        {
            if (_selecionado == null) return;
            var c = (CampoEtiqueta)_selecionado.Tag;

            c.Conteudo = txtConteudo.Text;
            c.Fonte = cmbFonte.SelectedItem != null ? cmbFonte.SelectedItem.ToString() : "Arial";
            c.TamanhoFontePt = (float)numTamanho.Value;
            c.Negrito = chkNegrito.Checked;
            int rot;
            // If the rotation text does not parse, TryParse leaves rot at 0.
            int.TryParse(cmbRotacao.SelectedItem != null ? cmbRotacao.SelectedItem.ToString() : "0", out rot);
            c.Rotacao = rot;

            // TipoBarras is overwritten only when an item is selected; otherwise the field keeps
            // its current value.
            if (cmbTipoBarras.SelectedItem != null) c.TipoBarras = cmbTipoBarras.SelectedItem.ToString();
            c.TextoBarras = chkTextoBarras.Checked;

            c.XmM = (float)numX.Value;
            c.YmM = (float)numY.Value;
            c.LarguraMM = (float)numLarguraEl.Value;
            c.AlturaMM = (float)numAlturaEl.Value;

            AtualizarControle(_selecionado);
            AtualizarCodigo();
        }

        #endregion

        #region Remover

        private void btnRemover_Click(object sender, EventArgs e)
        {
            RemoverSelecionado();
        }

        /// <summary>
        /// Removes the field from the layout and its control from the canvas, disposes the control,
        /// clears the selection and regenerates the code.
        /// </summary>
        private void RemoverSelecionado()
        {
            if (_selecionado == null) return;
            var c = (CampoEtiqueta)_selecionado.Tag;
            _layout.Campos.Remove(c);
            pnlCanvas.Controls.Remove(_selecionado);
            _selecionado.Dispose();
            _selecionado = null;
            HabilitarPropriedades(false);
            AtualizarCodigo();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Delete removes the selected element unless the content or name box has focus, where
            // Delete must edit text. Returning true stops any further handling of the key.
            if (keyData == Keys.Delete && _selecionado != null && !txtConteudo.Focused && !txtNome.Focused)
            {
                RemoverSelecionado();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Código gerado (linguagens)

        private void btnGerar_Click(object sender, EventArgs e)
        {
            AtualizarCodigo();
        }

        private void cmbLinguagem_SelectedIndexChanged(object sender, EventArgs e)
        {
            AtualizarCodigo();
        }

        /// <summary>
        /// Name and size are read straight from the top controls here, so the generated code can
        /// use a size typed but not yet applied to the canvas.
        /// </summary>
        private void AtualizarCodigo()
        {
            SincronizarLayout();
            LinguagemEtiqueta ling = LinguagemSelecionada();
            txtCodigo.Text = EtiquetaCodeGenerator.Gerar(_layout, ling);
        }

        private LinguagemEtiqueta LinguagemSelecionada()
        {
            // A null selection or unrecognised text maps to PPLB.
            switch (cmbLinguagem.SelectedItem != null ? cmbLinguagem.SelectedItem.ToString() : "PPLB")
            {
                case "ZPL": return LinguagemEtiqueta.ZPL;
                case "EZPL": return LinguagemEtiqueta.EZPL;
                case "PPLA": return LinguagemEtiqueta.PPLA;
                default: return LinguagemEtiqueta.PPLB;
            }
        }

        private void SincronizarLayout()
        {
            _layout.Nome = txtNome.Text.Trim();
            _layout.LarguraMM = (float)numLargura.Value;
            _layout.AlturaMM = (float)numAltura.Value;
            _layout.Colunas = (int)numColunas.Value;
            // os campos já são mantidos em sincronia pelos handlers de change/drag
        }

        /// <summary>
        /// Only non-empty code is copied. Clipboard.SetText also throws on an empty string, which
        /// this check avoids.
        /// </summary>
        private void btnCopiar_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtCodigo.Text))
            {
                Clipboard.SetText(txtCodigo.Text);
                MessageBox.Show("Código copiado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        #region Salvar em banco (1 modelo + 4 linguagens)

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            SalvarLayout(false);
        }

        private void btnSalvarComoNova_Click(object sender, EventArgs e)
        {
            SalvarLayout(true);
        }

        /// <summary>
        /// Validates that a name and at least one field exist, then asks for confirmation. Save as
        /// new always inserts a model under a free name. A plain save with a known id renames that
        /// model and upserts its language lines. A plain save without an id inserts a model under
        /// the typed name. All database writes share one transaction; any failure rolls back and
        /// the message comes from the outer catch.
        /// </summary>
        private void SalvarLayout(bool comoNova)
        {
            SincronizarLayout();

            if (string.IsNullOrEmpty(_layout.Nome))
            {
                MessageBox.Show("Informe o nome da etiqueta.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNome.Focus();
                return;
            }
            if (_layout.Campos.Count == 0)
            {
                MessageBox.Show("Adicione ao menos um campo à etiqueta.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // True only for a plain save of a model that was opened or saved earlier.
            bool atualizando = !comoNova && _modeloIdEdicao > 0;

            string pergunta;
            if (comoNova)
                pergunta = "Salvar como NOVA etiqueta \"" + _layout.Nome + "\"? (a etiqueta original não será alterada)";
            else if (atualizando)
                pergunta = "Atualizar a etiqueta \"" + _layout.Nome + "\" (4 linguagens)?";
            else
                pergunta = "Salvar a etiqueta \"" + _layout.Nome + "\" nas 4 linguagens (PPLA/PPLB/EZPL/ZPL)?";

            if (MessageBox.Show(pergunta, "Confirmar", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // gera as 4 linguagens a partir do mesmo layout visual
            LinguagemEtiqueta[] linguagens = { LinguagemEtiqueta.PPLA, LinguagemEtiqueta.PPLB, LinguagemEtiqueta.EZPL, LinguagemEtiqueta.ZPL };

            try
            {
                string nome = _layout.Nome;

                ConexaoSql cx = new ConexaoSql();
                using (SqlConnection conn = cx.Open())
                {
                    // Every DAO call and every NomeUnico query runs on this transaction, so a
                    // rollback leaves neither a model row nor partial language lines.
                    SqlTransaction tran = conn.BeginTransaction(IsolationLevel.ReadCommitted);
                    try
                    {
                        var dao = new EtiquetaConfigDAO(conn);

                        int modeloId;
                        if (atualizando)
                        {
                            modeloId = _modeloIdEdicao;
                            dao.AtualizarModeloNome(modeloId, nome, tran);
                        }
                        else
                        {
                            if (comoNova)
                                nome = NomeUnico(conn, tran, nome);
                            // The 0 type is the same value that EscolherModelo and NomeUnico
                            // filter on, so models saved here appear in the open dialog.
                            modeloId = dao.InserirModelo(nome, 0, tran); // 0 = bobina térmica
                        }

                        // One config row per language, all generated from the same layout. A
                        // failure on any language undoes the whole save.
                        foreach (LinguagemEtiqueta ling in linguagens)
                        {
                            string linha = EtiquetaCodeGenerator.Gerar(_layout, ling);
                            var cfg = new POJOS.EtiquetaConfig();
                            cfg.etiquetas_modelo_id = modeloId;
                            cfg.linguagem = ling.ToString();
                            cfg.linha = linha;
                            cfg.tamanho_descricao = _layout.TamanhoDescricao;
                            cfg.descricao_quebra_linha = _layout.QuebraLinha ? "S" : "N";
                            // Upserting per language lets a re-save replace existing lines instead
                            // of adding a duplicate row for the same language.
                            if (atualizando)
                                dao.AtualizarOuInserirConfig(cfg, tran); // upsert p/ não duplicar linguagem
                            else
                                dao.InserirConfig(cfg, tran);
                        }

                        tran.Commit();
                        // After commit, the form switches to editing the saved model under its
                        // possibly suffixed name, so the next plain save updates it.
                        _modeloIdEdicao = modeloId;
                        _layout.Nome = nome;
                        txtNome.Text = nome;
                        Text = "Designer de Etiquetas (Bobina) — Editando: " + nome;
                    }
                    catch
                    {
                        tran.Rollback();
                        throw;
                    }
                }
                cx.Close();

                MessageBox.Show(atualizando ? "Etiqueta atualizada com sucesso." : "Etiqueta \"" + nome + "\" salva! Já está disponível no gerador de etiquetas (FrmEtiqueta).", "Sucesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao salvar: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Devolve um nome ainda não usado entre os modelos de bobina, acrescentando "(cópia)", "(cópia 2)", ...</summary>
        private string NomeUnico(SqlConnection conn, SqlTransaction tran, string nome)
        {
            // Tries the name itself, then "name (cópia)", "name (cópia 2)", "name (cópia 3)" and
            // so on, all checked inside the transaction. For example, with "Preço" and "Preço
            // (cópia)" taken, the result is "Preço (cópia 2)". After 50 checks, the next
            // candidate, "(cópia 50)", is returned without being checked.
            string candidato = nome;
            for (int i = 0; i < 50; i++)
            {
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.Transaction = tran;
                    // Only thermal-roll models are compared, with the candidate passed as a
                    // parameter.
                    cmd.CommandText = "SELECT COUNT(*) FROM etiquetas_modelo WHERE nome_etiquetas_modelo = @n AND tipo_impressao = 0";
                    cmd.Parameters.Add("@n", SqlDbType.NVarChar).Value = candidato;
                    if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                        return candidato;
                }
                candidato = nome + " (cópia" + (i == 0 ? "" : " " + (i + 1).ToString()) + ")";
            }
            return candidato;
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Abrir / editar etiqueta existente (lê a linha de etiqueta_config e reconstrói o canvas)

        /// <summary>
        /// Item for the open dialog; ToString returns the name so the combo lists names.
        /// </summary>
        private class ModeloItem
        {
            public int Id;
            public string Nome;
            public override string ToString() { return Nome; }
        }

        /// <summary>
        /// Does nothing when the dialog is cancelled or the list could not be loaded.
        /// </summary>
        private void btnAbrir_Click(object sender, EventArgs e)
        {
            var escolhido = EscolherModelo();
            if (escolhido == null) return;
            CarregarModelo(escolhido.Id, escolhido.Nome);
        }

        /// <summary>
        /// Lists, sorted by name, the thermal-roll models that have at least one config row. A
        /// database error or an empty list shows a message and returns null. Otherwise a small
        /// modal dialog is built on the fly with the first model preselected; OK returns the chosen
        /// item, and cancel or close returns null.
        /// </summary>
        private ModeloItem EscolherModelo()
        {
            var itens = new List<ModeloItem>();
            try
            {
                ConexaoSql cx = new ConexaoSql();
                using (SqlConnection conn = cx.Open())
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText =
                        "SELECT m.etiquetas_modelo_id, m.nome_etiquetas_modelo " +
                        "FROM etiquetas_modelo m (NOLOCK) " +
                        "WHERE m.tipo_impressao = 0 " +   // 0 = bobina térmica
                        "  AND EXISTS (SELECT 1 FROM etiqueta_config c (NOLOCK) " +
                        "              WHERE c.etiquetas_modelo_id = m.etiquetas_modelo_id) " +
                        "ORDER BY m.nome_etiquetas_modelo";
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                            itens.Add(new ModeloItem { Id = dr.GetInt32(0), Nome = dr[1].ToString() });
                    }
                }
                cx.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao listar modelos: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            if (itens.Count == 0)
            {
                MessageBox.Show("Nenhuma etiqueta de bobina cadastrada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }

            using (var frm = new Form())
            {
                frm.Text = "Abrir etiqueta";
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.ClientSize = new Size(380, 110);

                var cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 18), Width = 356 };
                foreach (var it in itens) cb.Items.Add(it);
                cb.SelectedIndex = 0;

                var btnOk = new Button { Text = "Abrir", DialogResult = DialogResult.OK, Location = new Point(200, 65), Width = 80 };
                var btnCancela = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(288, 65), Width = 80 };
                frm.AcceptButton = btnOk;
                frm.CancelButton = btnCancela;
                frm.Controls.Add(cb);
                frm.Controls.Add(btnOk);
                frm.Controls.Add(btnCancela);

                if (frm.ShowDialog(this) == DialogResult.OK)
                    return cb.SelectedItem as ModeloItem;
            }
            return null;
        }

        /// <summary>
        /// Loads the saved lines into a dictionary keyed by trimmed language, case-insensitively,
        /// keeping the first non-blank line per language. One line is chosen, preferring PPLB, then
        /// EZPL, ZPL and PPLA. The canvas and the layout are cleared, the line is parsed back into
        /// fields, the label is sized, and the controls and code are rebuilt. After this, plain
        /// saves update this model.
        /// </summary>
        private void CarregarModelo(int modeloId, string nome)
        {
            var linhas = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                ConexaoSql cx = new ConexaoSql();
                using (SqlConnection conn = cx.Open())
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT linguagem, linha FROM etiqueta_config (NOLOCK) WHERE etiquetas_modelo_id = @id";
                    cmd.Parameters.Add("@id", SqlDbType.Int).Value = modeloId;
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            string ling = dr[0] == DBNull.Value ? "" : dr[0].ToString().Trim();
                            string linha = dr[1] == DBNull.Value ? "" : dr[1].ToString();
                            if (!string.IsNullOrWhiteSpace(ling) && !string.IsNullOrWhiteSpace(linha) && !linhas.ContainsKey(ling))
                                linhas[ling] = linha; // primeira ocorrência (filtra linguagens duplicadas/lixo)
                        }
                    }
                }
                cx.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao carregar a etiqueta: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string linha2 = null;
            LinguagemEtiqueta linguagemOriginal = LinguagemEtiqueta.PPLB;
            foreach (string pref in new[] { "PPLB", "EZPL", "ZPL", "PPLA" })
            {
                if (linhas.ContainsKey(pref)) { linha2 = linhas[pref]; linguagemOriginal = MapLinguagem(pref); break; }
            }
            if (linha2 == null)
            {
                // Fallback for language names outside the preferred four: the first remaining
                // entry is taken, and MapLinguagem interprets unknown names as PPLB.
                foreach (var kv in linhas) { linha2 = kv.Value; linguagemOriginal = MapLinguagem(kv.Key); break; }
            }

            if (string.IsNullOrWhiteSpace(linha2))
            {
                MessageBox.Show("Esta etiqueta não possui um comando salvo para edição visual.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The selection is cleared before the controls are removed, so _selecionado never
            // refers to a removed control.
            _selecionado = null;
            HabilitarPropriedades(false);
            pnlCanvas.Controls.Clear();
            _layout.Campos.Clear();

            var renderer = new EtiquetaRenderer();
            var elementos = renderer.Interpretar(linha2, linguagemOriginal);
            foreach (var el in elementos)
                _layout.Campos.Add(ConverterParaCampo(el));

            // Detected dots give the size directly, for example 400 dots / 8 = 50 mm. When either
            // dimension is missing, it is estimated from the fields plus a 3 mm margin. Barcodes
            // use their own size; text is taken as characters × pt × 0.22 mm wide and pt × 0.5 mm
            // high. For example, "PROMO" at 10 pt at x 3 mm ends at 3 + 11 = 14 mm, giving a width
            // of 17 mm. With no fields, the estimate is 3 mm, which clamps to the 5 mm minimum.
            float w = renderer.LarguraDotsDetectada > 0 ? renderer.LarguraDotsDetectada / DOTS_MM : 0f;
            float hM = renderer.AlturaDotsDetectada > 0 ? renderer.AlturaDotsDetectada / DOTS_MM : 0f;
            if (w <= 0 || hM <= 0)
            {
                float maxX = 0, maxY = 0;
                foreach (var c in _layout.Campos)
                {
                    float cw = c.Tipo == TipoCampoEtiqueta.CodigoBarras ? c.LarguraMM : (c.Conteudo ?? "").Length * c.TamanhoFontePt * 0.22f;
                    float ch = c.Tipo == TipoCampoEtiqueta.CodigoBarras ? c.AlturaMM : c.TamanhoFontePt * 0.5f;
                    maxX = Math.Max(maxX, c.XmM + cw);
                    maxY = Math.Max(maxY, c.YmM + ch);
                }
                if (w <= 0) w = maxX + 3f;
                if (hM <= 0) hM = maxY + 3f;
            }
            // The editors clamp the size to 5..400 mm, and AplicarTamanhoEtiqueta then reads these
            // clamped values back.
            numLargura.Value = ClampDec(w, numLargura);
            numAltura.Value = ClampDec(hM, numAltura);

            txtNome.Text = nome;
            _modeloIdEdicao = modeloId;
            Text = "Designer de Etiquetas (Bobina) — Editando: " + nome + " [" + linguagemOriginal.ToString() + "]";

            AplicarTamanhoEtiqueta();

            // Controls are created only after the canvas is sized. None is selected, so the panel
            // stays disabled.
            foreach (var campo in _layout.Campos)
                CriarControle(campo);

            AtualizarCodigo();
        }

        /// <summary>Mapeia a string da linguagem salva em etiqueta_config (PPLA/PPLB/EZPL/ZPL) p/ o enum correspondente.</summary>
        private static LinguagemEtiqueta MapLinguagem(string s)
        {
            // Trimmed and case-insensitive; null or any unknown name gives PPLB.
            switch ((s ?? "").Trim().ToUpperInvariant())
            {
                case "PPLA": return LinguagemEtiqueta.PPLA;
                case "EZPL": return LinguagemEtiqueta.EZPL;
                case "ZPL": return LinguagemEtiqueta.ZPL;
                default: return LinguagemEtiqueta.PPLB;
            }
        }

        /// <summary>
        /// Dot coordinates become mm rounded to 0.1, for example X = 100 dots gives 12.5 mm. For
        /// barcodes, an empty or "AUTO" type becomes EAN13 and the height is at least 4 mm (80 dots
        /// gives 10 mm). The width is fixed at 35 mm because only the height is taken from the
        /// element. For text, any '@' in the data makes it a token field, otherwise fixed text; the
        /// font family keeps CampoEtiqueta's default.
        /// </summary>
        private CampoEtiqueta ConverterParaCampo(ElementoEtiqueta el)
        {
            var campo = new CampoEtiqueta
            {
                XmM = (float)Math.Round(el.X / DOTS_MM, 1),
                YmM = (float)Math.Round(el.Y / DOTS_MM, 1),
                Rotacao = el.Rotacao
            };

            if (el.Tipo == ElementoEtiqueta.TipoElemento.CodigoBarras)
            {
                campo.Tipo = TipoCampoEtiqueta.CodigoBarras;
                campo.Conteudo = el.Dados ?? "";
                campo.TipoBarras = string.IsNullOrEmpty(el.TipoBarras) || el.TipoBarras == "AUTO" ? "EAN13" : el.TipoBarras;
                campo.AlturaMM = Math.Max(4f, (float)Math.Round(el.AlturaBarras / DOTS_MM, 1));
                campo.LarguraMM = 35f; // largura padrão p/ o preview
                campo.TextoBarras = el.ImprimirTextoBarras;
                campo.Rotulo = RotuloDoToken(campo.Conteudo) ?? "Barras";
            }
            else
            {
                campo.Negrito = el.Negrito;
                campo.TamanhoFontePt = PtDeDots(el.AlturaFonte);
                campo.Conteudo = el.Dados ?? "";
                if (campo.Conteudo.IndexOf('@') >= 0)
                {
                    campo.Tipo = TipoCampoEtiqueta.Campo;
                    campo.Rotulo = RotuloDoToken(campo.Conteudo) ?? "Campo";
                }
                else
                {
                    campo.Tipo = TipoCampoEtiqueta.TextoFixo;
                    campo.Rotulo = "Texto fixo";
                }
            }
            return campo;
        }

        private static string RotuloDoToken(string dados)
        {
            if (string.IsNullOrEmpty(dados)) return null;
            string u = dados.ToUpperInvariant();
            foreach (var t in TokensEtiqueta.CamposTexto)
                if (u.IndexOf(t.Token.ToUpperInvariant()) >= 0) return t.Rotulo;
            foreach (var t in TokensEtiqueta.CamposBarras)
                if (u.IndexOf(t.Token.ToUpperInvariant()) >= 0) return t.Rotulo;
            return null;
        }

        /// <summary>
        /// For example, 24 dots gives 24 × 72 / 203 ≈ 8.5, which rounds to 9 pt. The result is
        /// clamped to 4..72, the same range as numTamanho, and rounded to whole points.
        /// </summary>
        private static float PtDeDots(float dots)
        {
            // 203 DPI, 72 pt/in  =>  pt = dots * 72/203
            float pt = dots * 72f / 203f;
            if (pt < 4) pt = 4;
            if (pt > 72) pt = 72;
            return (float)Math.Round(pt);
        }

        /// <summary>
        /// Clamps to the editor's range instead of letting the assignment throw. For example, 450
        /// mm in a 400 mm editor becomes 400, and 1 mm in numLarguraEl (minimum 2) becomes 2.
        /// </summary>
        private static decimal ClampDec(float valor, NumericUpDown nud)
        {
            decimal d = (decimal)valor;
            if (d < nud.Minimum) d = nud.Minimum;
            if (d > nud.Maximum) d = nud.Maximum;
            return d;
        }

        #endregion
    }
}
