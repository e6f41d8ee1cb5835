/*
 * Builds a borderless dialog, sized from the primary screen, where the operator picks one of
 * TemaVisual's predefined themes, edits eleven of its colors and the receipt-roll font, and
 * watches a mock sales screen repaint live. Selecting a list entry copies that theme into
 * _temaSelecionado (the working copy) and _temaBaseSelecionado (the restore point). Every editor
 * (color swatches, roll font controls, the variations pop-up) writes only into the working copy,
 * then refreshes the swatches and invalidates the preview panel, whose Paint handler redraws from
 * it. TemaVisual's live state changes only when Aplicar pushes, saves and propagates the working
 * copy, or when Cancelar re-applies the snapshot taken in the constructor. Area backgrounds (roll,
 * header, footer, description, subtotal) are derived from the main background unless a custom
 * color is stored, with Color.Empty meaning "not customised".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using UTEIS;

namespace FORMSNFCE
{
    /// <summary>
    /// Modal theme chooser: the three TemaPredefinido fields hold its state, and ConstruirForm and
    /// its helpers create all control fields before the first theme is selected.
    /// </summary>
    public class FrmSelecionarTema : Form
    {
        #region Campos

        // Headers/action bar
        private ListBox lstTemas;
        /// <summary>
        /// Has no child controls and is drawn entirely in PnlPreview_Paint; every edit invalidates
        /// it so the mock screen follows the working copy.
        /// </summary>
        private Panel pnlPreview;
        /// <summary>
        /// Scrollable column holding the eleven swatch rows and, below them, the roll font section,
        /// whose layout is computed from this panel's width.
        /// </summary>
        private Panel pnlPersonalizar;
        private Button btnAplicar;
        private Button btnCancelar;
        private Button btnResetar;

        // Estado
        private TemaVisual.TemaPredefinido _temaSelecionado; // editável (cores atuais, com custom)
        /// <summary>
        /// Only Cancelar reads it; it is filled once in the constructor from the live TemaVisual
        /// values, so Escape or CANCELAR restore exactly these.
        /// </summary>
        private TemaVisual.TemaPredefinido _temaOriginal;    // snapshot pré-Show (para Cancelar)
        /// <summary>
        /// Rebuilt from the predefined list entry on every selection, so RESTAURAR CORES brings
        /// back the entry as listed and drops every edit made in this dialog.
        /// </summary>
        private TemaVisual.TemaPredefinido _temaBaseSelecionado; // tema base escolhido (para Restaurar)

        // Edição de cores
        private const int _qtdSwatches = 11;
        /// <summary>
        /// Index i in these three arrays matches _nomesCores[i], element i of ObterCoresAtuais and
        /// case i of AplicarCorPorIndice; reordering or resizing one means changing all of them.
        /// </summary>
        private Panel[] _swatches = new Panel[_qtdSwatches];
        private Label[] _swatchLabels = new Label[_qtdSwatches];
        private Label[] _swatchHex = new Label[_qtdSwatches];
        private readonly string[] _nomesCores = new string[]
        {
            "Fundo Principal", "Fundo Card", "Fundo Input", "Borda Sutil",
            "Acento Primario", "Acento Valor",
            "Fundo Bobina", "Fundo Descrição", "Fundo Sub-Total",
            "Fundo Header", "Fundo Footer"
        };

        // Edição da bobina
        private ComboBox _cbFonteBobina;
        /// <summary>
        /// Limited to 8–24 by Minimum and Maximum; the value is a base size that PnlPreview_Paint
        /// scales by screen width and roll width.
        /// </summary>
        private NumericUpDown _numTamanhoBobina;
        /// <summary>
        /// Both style combos hold the texts Regular, Bold and Italic, which ParseEstilo maps back
        /// to FontStyle.
        /// </summary>
        private ComboBox _cbEstiloLinha1;
        private ComboBox _cbEstiloLinha2;

        #endregion

        #region Construtor

        /// <summary>
        /// Copies the live TemaVisual values field by field into _temaOriginal before any control
        /// exists, so the snapshot reflects the theme in force when the dialog was created.
        /// </summary>
        public FrmSelecionarTema()
        {
            // Snapshot do tema atual para permitir Cancelar
            _temaOriginal = new TemaVisual.TemaPredefinido
            {
                Nome = TemaVisual.TemaAtual,
                FundoPrincipal = TemaVisual.FundoPrincipal,
                FundoCard = TemaVisual.FundoCard,
                FundoInput = TemaVisual.FundoInput,
                BordaSutil = TemaVisual.BordaSutil,
                AcentoPrimario = TemaVisual.AcentoPrimario,
                AcentoValor = TemaVisual.AcentoValor,
                TextoClaro = TemaVisual.EhTemaClaro,
                FonteBobinaNome = TemaVisual.FonteBobinaNome,
                FonteBobinaTamanho = TemaVisual.FonteBobinaTamanho,
                EstiloBobinaLinha1 = TemaVisual.EstiloBobinaLinha1,
                EstiloBobinaLinha2 = TemaVisual.EstiloBobinaLinha2
            };
            // ConstruirForm ends by selecting a list entry, which fills the working copy and the
            // editors.
            ConstruirForm();
        }

        #endregion

        #region Construção do Form

        /// <summary>
        /// Lays out three columns (theme list, color editor, preview) and a centred four-button bar
        /// at 75% of the primary screen; every size is a design value for a 720-pixel-high client
        /// area multiplied by s2. On a 1920×1080 screen: w = 1440, h = 810, s2 = 1.125, margem =
        /// 22.
        /// </summary>
        private void ConstruirForm()
        {
            var screen = Screen.PrimaryScreen.Bounds;
            int w = (int)(screen.Width * 0.75);
            int h = (int)(screen.Height * 0.75);

            this.Text = "Selecionar Tema Visual";
            // With no border there is no title-bar close button; the key handler below and the
            // bottom buttons are the provided ways to close.
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(w, h);
            this.BackColor = TemaVisual.FundoPrincipal;
            // KeyPreview lets the form see Escape even while the list, a combo box or the numeric
            // box has focus.
            this.KeyPreview = true;
            this.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Cancelar(); };

            // Scale factor against a 720-pixel design height; fonts, margins and spacings below
            // are all multiplied by it.
            float s2 = h / 720f;
            int margem = (int)(20 * s2);

            // ===== Header =====
            Label lblTitulo = new Label
            {
                Text = "PERSONALIZAÇÃO VISUAL DO PDV",
                Font = new Font("Segoe UI", 18f * s2, FontStyle.Bold),
                ForeColor = TemaVisual.TextoPrimario,
                BackColor = Color.FromArgb(22, 24, 38),
                TextAlign = ContentAlignment.MiddleCenter,
                Location = new Point(0, 0),
                Size = new Size(w, (int)(55 * s2))
            };
            this.Controls.Add(lblTitulo);

            Panel linhaTop = new Panel
            {
                BackColor = TemaVisual.AcentoPrimario,
                Location = new Point(0, lblTitulo.Bottom),
                Size = new Size(w, 2)
            };
            this.Controls.Add(linhaTop);

            // ===== Coluna 1: Lista de temas =====
            int y0 = lblTitulo.Bottom + margem;
            // The list takes 20% and the color column 22% of the width, the preview whatever
            // remains. At w = 1440: list 288 px, color column at x = 332 with width 316, preview
            // at x = 670 with width 748.
            int colW1 = (int)(w * 0.20);

            Label lblTemasHeader = new Label
            {
                Text = "ESCOLHA O TEMA",
                Font = new Font("Segoe UI", 10f * s2, FontStyle.Bold),
                ForeColor = TemaVisual.TextoSecundario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(margem, y0)
            };
            this.Controls.Add(lblTemasHeader);

            // Reserves 120·s2 px under the columns for the button bar; at h = 810 the title is 61
            // px, y0 = 83 and the columns are 810 − 83 − 135 = 592 px tall.
            int alturaColunas = h - y0 - (int)(120 * s2);

            lstTemas = new ListBox
            {
                BackColor = TemaVisual.FundoCard,
                ForeColor = TemaVisual.TextoPrimario,
                Font = new Font("Segoe UI", 11f * s2, FontStyle.Bold),
                BorderStyle = BorderStyle.None,
                ItemHeight = (int)(36 * s2),
                Location = new Point(margem, y0 + (int)(28 * s2)),
                Size = new Size(colW1, alturaColunas)
            };
            // List positions match TemasDisponiveis indices one to one, which
            // LstTemas_SelectedIndexChanged relies on to find the theme by SelectedIndex, so the
            // list must not be sorted or filtered.
            foreach (var tema in TemaVisual.TemasDisponiveis)
                lstTemas.Items.Add(tema.Nome);
            lstTemas.SelectedIndexChanged += LstTemas_SelectedIndexChanged;
            this.Controls.Add(lstTemas);

            // ===== Coluna 2: Personalização de Cores =====
            int colX2 = margem + colW1 + margem;
            int colW2 = (int)(w * 0.22);

            Label lblCores = new Label
            {
                Text = "PERSONALIZAR CORES",
                Font = new Font("Segoe UI", 10f * s2, FontStyle.Bold),
                ForeColor = TemaVisual.TextoSecundario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(colX2, y0)
            };
            this.Controls.Add(lblCores);

            pnlPersonalizar = new Panel
            {
                Location = new Point(colX2, y0 + (int)(28 * s2)),
                Size = new Size(colW2, alturaColunas),
                BackColor = TemaVisual.FundoCard,
                BorderStyle = BorderStyle.FixedSingle,
                AutoScroll = true
            };
            this.Controls.Add(pnlPersonalizar);

            // Needs pnlPersonalizar to exist: the swatches and roll controls are added to it and
            // the roll section reads its width.
            ConstruirSwatchesCores(s2);

            // ===== Coluna 3: Preview =====
            int colX3 = colX2 + colW2 + margem;
            int colW3 = w - colX3 - margem;

            Label lblPreview = new Label
            {
                Text = "PRÉ-VISUALIZAÇÃO (TEMPO REAL)",
                Font = new Font("Segoe UI", 10f * s2, FontStyle.Bold),
                ForeColor = TemaVisual.TextoSecundario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(colX3, y0)
            };
            this.Controls.Add(lblPreview);

            pnlPreview = new Panel
            {
                Location = new Point(colX3, y0 + (int)(28 * s2)),
                Size = new Size(colW3, alturaColunas),
                BackColor = TemaVisual.FundoPrincipal,
                BorderStyle = BorderStyle.FixedSingle
            };
            // Every Invalidate call in this form ends up here, redrawing from _temaSelecionado.
            pnlPreview.Paint += PnlPreview_Paint;
            this.Controls.Add(pnlPreview);

            // ===== Barra inferior com botões =====
            int yBotoes = h - (int)(70 * s2);
            // Four equal buttons centred as a group: at s2 = 1.125, btnW = 191 and the spacing is
            // 17, so the group is 4·191 + 3·17 = 815 wide and starts at (1440 − 815) / 2 = 312.
            int btnW = (int)(170 * s2);
            int btnH = (int)(45 * s2);
            int espacoBtn = (int)(margem * 0.8);
            int totalBtnW = btnW * 4 + espacoBtn * 3;
            int xInicioBtns = (w - totalBtnW) / 2;

            btnAplicar = new Button
            {
                Text = "APLICAR TEMA",
                Font = new Font("Segoe UI", 11f * s2, FontStyle.Bold),
                BackColor = TemaVisual.AcentoSucesso,
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat,
                FlatAppearance = { BorderSize = 0 },
                Cursor = Cursors.Hand,
                Size = new Size(btnW, btnH),
                Location = new Point(xInicioBtns, yBotoes)
            };
            btnAplicar.Click += BtnAplicar_Click;
            this.Controls.Add(btnAplicar);

            Button btnVariacoes = new Button
            {
                Text = "💡 VARIAÇÕES",
                Font = new Font("Segoe UI", 11f * s2, FontStyle.Bold),
                BackColor = Color.FromArgb(255, 179, 0),
                ForeColor = Color.FromArgb(40, 40, 60),
                FlatStyle = FlatStyle.Flat,
                FlatAppearance = { BorderSize = 0 },
                Cursor = Cursors.Hand,
                Size = new Size(btnW, btnH),
                Location = new Point(xInicioBtns + btnW + espacoBtn, yBotoes)
            };
            // The pop-up changes only the two accent colors of the working copy, never the live
            // theme.
            btnVariacoes.Click += (s, e) => AbrirPopupVariacoes();
            this.Controls.Add(btnVariacoes);

            btnResetar = new Button
            {
                Text = "RESTAURAR CORES",
                Font = new Font("Segoe UI", 11f * s2, FontStyle.Bold),
                BackColor = TemaVisual.AcentoPrimario,
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat,
                FlatAppearance = { BorderSize = 0 },
                Cursor = Cursors.Hand,
                Size = new Size(btnW, btnH),
                Location = new Point(xInicioBtns + (btnW + espacoBtn) * 2, yBotoes)
            };
            btnResetar.Click += (s, e) => ResetarCores();
            this.Controls.Add(btnResetar);

            btnCancelar = new Button
            {
                Text = "CANCELAR (ESC)",
                Font = new Font("Segoe UI", 11f * s2, FontStyle.Bold),
                BackColor = TemaVisual.BotaoPerigo,
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat,
                FlatAppearance = { BorderSize = 0 },
                Cursor = Cursors.Hand,
                Size = new Size(btnW, btnH),
                Location = new Point(xInicioBtns + (btnW + espacoBtn) * 3, yBotoes)
            };
            btnCancelar.Click += (s, e) => Cancelar();
            this.Controls.Add(btnCancelar);

            // Inicializar com tema atual
            int idx = TemaVisual.TemasDisponiveis.FindIndex(t => t.Nome == TemaVisual.TemaAtual);
            // A current theme name that is not in the list falls back to the first entry.
            if (idx < 0) idx = 0;
            // Setting SelectedIndex fires LstTemas_SelectedIndexChanged, which uses pnlPreview,
            // the swatches and the roll controls, so this has to stay the last step of the layout.
            lstTemas.SelectedIndex = idx;
        }

        #endregion

        #region Lógica de temas

        /// <summary>
        /// Loads the selected theme into the editors. For the theme already active, the working
        /// copy is rebuilt from live TemaVisual values so customisations in force show up; any
        /// other theme starts from a clone of its predefined values. Swatches, roll controls and
        /// preview are then refreshed.
        /// </summary>
        private void LstTemas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is −1 while no item is selected; nothing is loaded then.
            if (lstTemas.SelectedIndex < 0) return;

            var t = TemaVisual.TemasDisponiveis[lstTemas.SelectedIndex];
            // Preserva o "base" como o tema escolhido (para Restaurar)
            _temaBaseSelecionado = ClonarTema(t);

            // Se for o tema ativo, carrega os custom atuais; senão usa o tema puro
            if (t.Nome == TemaVisual.TemaAtual)
            {
                // An area color is kept as custom only when the live value differs from what the
                // theme would produce on its own; otherwise Color.Empty leaves it derived, so
                // later edits to the main background still move it. Description is compared with
                // the live main background and subtotal with the live header, mirroring their
                // fallbacks in DerivarCores.
                _temaSelecionado = new TemaVisual.TemaPredefinido
                {
                    Nome = t.Nome,
                    FundoPrincipal = TemaVisual.FundoPrincipal,
                    FundoCard = TemaVisual.FundoCard,
                    FundoInput = TemaVisual.FundoInput,
                    BordaSutil = TemaVisual.BordaSutil,
                    AcentoPrimario = TemaVisual.AcentoPrimario,
                    AcentoValor = TemaVisual.AcentoValor,
                    TextoClaro = t.TextoClaro,
                    FundoBobinaCustom = ComparaComDerivada(TemaVisual.FundoBobina, t, "bobina"),
                    FundoDescricaoCustom = TemaVisual.FundoDescricao != TemaVisual.FundoPrincipal ? TemaVisual.FundoDescricao : Color.Empty,
                    FundoSubTotalCustom = TemaVisual.FundoSubTotal != TemaVisual.FundoHeader ? TemaVisual.FundoSubTotal : Color.Empty,
                    FundoHeaderCustom = ComparaComDerivada(TemaVisual.FundoHeader, t, "header"),
                    FundoFooterCustom = ComparaComDerivada(TemaVisual.FundoFooter, t, "footer"),
                    FonteBobinaNome = TemaVisual.FonteBobinaNome,
                    FonteBobinaTamanho = TemaVisual.FonteBobinaTamanho,
                    EstiloBobinaLinha1 = TemaVisual.EstiloBobinaLinha1,
                    EstiloBobinaLinha2 = TemaVisual.EstiloBobinaLinha2
                };
            }
            else
            {
                // Cloned so edits never write into the shared TemasDisponiveis entry.
                _temaSelecionado = ClonarTema(t);
            }

            AtualizarSwatches();
            pnlPreview.Invalidate();
        }

        /// <summary>
        /// Returns Color.Empty when atual equals what DerivarCores yields for temaBase in that
        /// area, otherwise atual. Example: a dark base with FundoPrincipal (30, 30, 46) derives
        /// header (22, 24, 38); a live header of exactly that gives Empty, any other value is
        /// returned as is. Area names other than bobina, header and footer always give Empty,
        /// because derivada is then set to atual.
        /// </summary>
        private Color ComparaComDerivada(Color atual, TemaVisual.TemaPredefinido temaBase, string area)
        {
            var kDerivadas = DerivarCores(temaBase);
            Color derivada;
            switch (area)
            {
                case "bobina": derivada = kDerivadas.FundoBobina; break;
                case "header": derivada = kDerivadas.FundoHeader; break;
                case "footer": derivada = kDerivadas.FundoFooter; break;
                default: derivada = atual; break;
            }
            return atual == derivada ? Color.Empty : atual;
        }

        /// <summary>
        /// Copies every TemaPredefinido property this form uses, custom area colors included; a
        /// property left out here is lost whenever a theme is selected or restored.
        /// </summary>
        private TemaVisual.TemaPredefinido ClonarTema(TemaVisual.TemaPredefinido t)
        {
            return new TemaVisual.TemaPredefinido
            {
                Nome = t.Nome,
                FundoPrincipal = t.FundoPrincipal,
                FundoCard = t.FundoCard,
                FundoInput = t.FundoInput,
                BordaSutil = t.BordaSutil,
                AcentoPrimario = t.AcentoPrimario,
                AcentoValor = t.AcentoValor,
                TextoClaro = t.TextoClaro,
                FundoBobinaCustom = t.FundoBobinaCustom,
                FundoDescricaoCustom = t.FundoDescricaoCustom,
                FundoSubTotalCustom = t.FundoSubTotalCustom,
                FundoHeaderCustom = t.FundoHeaderCustom,
                FundoFooterCustom = t.FundoFooterCustom,
                FonteBobinaNome = t.FonteBobinaNome,
                FonteBobinaTamanho = t.FonteBobinaTamanho,
                EstiloBobinaLinha1 = t.EstiloBobinaLinha1,
                EstiloBobinaLinha2 = t.EstiloBobinaLinha2
            };
        }

        #endregion

        #region Swatches de cor

        /// <summary>
        /// Creates one row per color: a clickable square, the name from _nomesCores and a hex
        /// label, each opening the picker for its row. Rows are swatchH + espaco apart; at s2 =
        /// 1.125 that is 47 + 4 = 51 px, so row 10 starts at 11 + 510 = 521 and the roll section at
        /// 11 + 561 + 9 = 581.
        /// </summary>
        private void ConstruirSwatchesCores(float s2)
        {
            int margem = (int)(10 * s2);
            int swatchH = (int)(42 * s2);
            int espaco = (int)(4 * s2);
            int swatchW = (int)(36 * s2);

            for (int i = 0; i < _qtdSwatches; i++)
            {
                int y = margem + i * (swatchH + espaco);

                // Quadrado de cor (clicável)
                Panel pnl = new Panel
                {
                    Location = new Point(margem, y),
                    Size = new Size(swatchW, swatchW),
                    BorderStyle = BorderStyle.FixedSingle,
                    Cursor = Cursors.Hand
                };
                // Per-iteration copy so each lambda opens its own row; capturing i directly would
                // give every handler the final value 11.
                int idx = i;
                pnl.Click += (s, e) => AbrirSeletorCor(idx);
                pnlPersonalizar.Controls.Add(pnl);
                // Kept so AtualizarSwatches can recolor it; the hex labels stay empty until the
                // first selection fills them.
                _swatches[i] = pnl;

                // Nome da cor
                Label lblNome = new Label
                {
                    Text = _nomesCores[i],
                    Font = new Font("Segoe UI", 9f * s2, FontStyle.Bold),
                    ForeColor = TemaVisual.TextoPrimario,
                    BackColor = Color.Transparent,
                    AutoSize = true,
                    Location = new Point(margem + swatchW + (int)(10 * s2), y + (int)(3 * s2))
                };
                lblNome.Click += (s, e) => AbrirSeletorCor(idx);
                lblNome.Cursor = Cursors.Hand;
                pnlPersonalizar.Controls.Add(lblNome);
                _swatchLabels[i] = lblNome;

                // Código hex
                Label lblHex = new Label
                {
                    Font = new Font("Consolas", 8.5f * s2, FontStyle.Regular),
                    ForeColor = TemaVisual.TextoSecundario,
                    BackColor = Color.Transparent,
                    AutoSize = true,
                    Location = new Point(margem + swatchW + (int)(10 * s2), y + (int)(22 * s2))
                };
                lblHex.Click += (s, e) => AbrirSeletorCor(idx);
                lblHex.Cursor = Cursors.Hand;
                pnlPersonalizar.Controls.Add(lblHex);
                _swatchHex[i] = lblHex;
            }

            // Seção de personalização da bobina
            int yBobina = margem + _qtdSwatches * (swatchH + espaco) + (int)(8 * s2);
            ConstruirSecaoBobina(s2, yBobina);
        }

        /// <summary>
        /// Adds the roll font editors under the swatches: a divider, a title, then four
        /// label/control rows spaced alturaSwatch + espacoSwatch apart, with controls indented
        /// 70·s2. Each control writes straight into _temaSelecionado on change and repaints the
        /// preview; none touches TemaVisual.
        /// </summary>
        private void ConstruirSecaoBobina(float s2, int yInicio)
        {
            int margemX = (int)(10 * s2);
            int larguraPainel = pnlPersonalizar.Width - margemX * 2;
            int alturaSwatch = (int)(22 * s2);
            int espacoSwatch = (int)(4 * s2);

            // Linha divisória
            Panel divisor = new Panel
            {
                BackColor = TemaVisual.BordaSutil,
                Location = new Point(margemX, yInicio),
                Size = new Size(larguraPainel, 1)
            };
            pnlPersonalizar.Controls.Add(divisor);

            int y = yInicio + (int)(8 * s2);

            // Título
            Label lblTituloBobina = new Label
            {
                Text = "BOBINA",
                Font = new Font("Segoe UI", 9f * s2, FontStyle.Bold),
                ForeColor = TemaVisual.TextoSecundario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(margemX, y)
            };
            pnlPersonalizar.Controls.Add(lblTituloBobina);

            y += (int)(20 * s2);

            // Label "Fonte"
            Label lblFonte = new Label
            {
                Text = "Fonte:",
                Font = new Font("Segoe UI", 8.5f * s2, FontStyle.Regular),
                ForeColor = TemaVisual.TextoPrimario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(margemX, y + 3)
            };
            pnlPersonalizar.Controls.Add(lblFonte);

            // ComboBox de fonte
            _cbFonteBobina = new ComboBox
            {
                Font = new Font("Segoe UI", 8.5f * s2, FontStyle.Regular),
                BackColor = TemaVisual.FundoInput,
                ForeColor = TemaVisual.TextoPrimario,
                FlatStyle = FlatStyle.Flat,
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(margemX + (int)(70 * s2), y),
                Size = new Size(larguraPainel - (int)(70 * s2), alturaSwatch)
            };
            // Only these four families are offered; AtualizarControlesBobina appends a stored name
            // outside this list so it can still be shown and kept.
            _cbFonteBobina.Items.AddRange(new object[] { "Courier New", "Cascadia Mono", "Consolas", "Lucida Console" });
            _cbFonteBobina.SelectedIndexChanged += (s, e) =>
            {
                // The null checks cover the time before the first selection; values pushed in by
                // AtualizarControlesBobina also pass through this handler.
                if (_temaSelecionado != null && _cbFonteBobina.SelectedItem != null)
                {
                    _temaSelecionado.FonteBobinaNome = _cbFonteBobina.SelectedItem.ToString();
                    pnlPreview.Invalidate();
                }
            };
            pnlPersonalizar.Controls.Add(_cbFonteBobina);

            y += alturaSwatch + espacoSwatch;

            // Label: Tam. base
            Label lblTam = new Label
            {
                Text = "Tam. base:",
                Font = new Font("Segoe UI", 8.5f * s2, FontStyle.Regular),
                ForeColor = TemaVisual.TextoPrimario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(margemX, y + 3)
            };
            // The tooltip's 1024-pixel reference is the same divisor PnlPreview_Paint uses to
            // scale the stored size.
            var tipTamBobina = new ToolTip();
            tipTamBobina.SetToolTip(lblTam,
                "Tamanho-base na resolução 1024px.\n" +
                "Escala proporcionalmente em outras resoluções.");
            pnlPersonalizar.Controls.Add(lblTam);

            _numTamanhoBobina = new NumericUpDown
            {
                Font = new Font("Segoe UI", 8.5f * s2, FontStyle.Regular),
                BackColor = TemaVisual.FundoInput,
                ForeColor = TemaVisual.TextoPrimario,
                BorderStyle = BorderStyle.FixedSingle,
                Minimum = 8, Maximum = 24,
                Location = new Point(margemX + (int)(70 * s2), y),
                Size = new Size((int)(80 * s2), alturaSwatch)
            };
            _numTamanhoBobina.ValueChanged += (s, e) =>
            {
                // Stores the whole-number size on the working copy and repaints.
                if (_temaSelecionado != null) { _temaSelecionado.FonteBobinaTamanho = (int)_numTamanhoBobina.Value; pnlPreview.Invalidate(); }
            };
            pnlPersonalizar.Controls.Add(_numTamanhoBobina);

            y += alturaSwatch + espacoSwatch;

            // Linha 1
            Label lblL1 = new Label
            {
                Text = "Linha 1:",
                Font = new Font("Segoe UI", 8.5f * s2, FontStyle.Regular),
                ForeColor = TemaVisual.TextoPrimario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(margemX, y + 3)
            };
            pnlPersonalizar.Controls.Add(lblL1);

            _cbEstiloLinha1 = new ComboBox
            {
                Font = new Font("Segoe UI", 8.5f * s2, FontStyle.Regular),
                BackColor = TemaVisual.FundoInput,
                ForeColor = TemaVisual.TextoPrimario,
                FlatStyle = FlatStyle.Flat,
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(margemX + (int)(70 * s2), y),
                Size = new Size(larguraPainel - (int)(70 * s2), alturaSwatch)
            };
            _cbEstiloLinha1.Items.AddRange(new object[] { "Regular", "Bold", "Italic" });
            _cbEstiloLinha1.SelectedIndexChanged += (s, e) =>
            {
                if (_temaSelecionado != null && _cbEstiloLinha1.SelectedItem != null)
                {
                    // ParseEstilo turns the item text back into the FontStyle used for the first
                    // line of each mock receipt item.
                    _temaSelecionado.EstiloBobinaLinha1 = ParseEstilo(_cbEstiloLinha1.SelectedItem.ToString());
                    pnlPreview.Invalidate();
                }
            };
            pnlPersonalizar.Controls.Add(_cbEstiloLinha1);

            y += alturaSwatch + espacoSwatch;

            // Linha 2
            Label lblL2 = new Label
            {
                Text = "Linha 2:",
                Font = new Font("Segoe UI", 8.5f * s2, FontStyle.Regular),
                ForeColor = TemaVisual.TextoPrimario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(margemX, y + 3)
            };
            pnlPersonalizar.Controls.Add(lblL2);

            _cbEstiloLinha2 = new ComboBox
            {
                Font = new Font("Segoe UI", 8.5f * s2, FontStyle.Regular),
                BackColor = TemaVisual.FundoInput,
                ForeColor = TemaVisual.TextoPrimario,
                FlatStyle = FlatStyle.Flat,
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(margemX + (int)(70 * s2), y),
                Size = new Size(larguraPainel - (int)(70 * s2), alturaSwatch)
            };
            _cbEstiloLinha2.Items.AddRange(new object[] { "Regular", "Bold", "Italic" });
            _cbEstiloLinha2.SelectedIndexChanged += (s, e) =>
            {
                if (_temaSelecionado != null && _cbEstiloLinha2.SelectedItem != null)
                {
                    _temaSelecionado.EstiloBobinaLinha2 = ParseEstilo(_cbEstiloLinha2.SelectedItem.ToString());
                    pnlPreview.Invalidate();
                }
            };
            pnlPersonalizar.Controls.Add(_cbEstiloLinha2);
        }

        /// <summary>
        /// Maps the combo texts to FontStyle; null, blank or any other text, including a combined
        /// name such as "Bold, Italic", becomes Regular.
        /// </summary>
        private static FontStyle ParseEstilo(string s)
        {
            switch ((s ?? "").Trim())
            {
                case "Bold": return FontStyle.Bold;
                case "Italic": return FontStyle.Italic;
                default: return FontStyle.Regular;
            }
        }

        /// <summary>
        /// Pushes the working copy's roll settings into the four controls, returning early until
        /// both a theme and the controls exist. Setting SelectedIndex, Value or SelectedItem can
        /// raise the change handlers, so normalised values (default font, clamped size) can be
        /// written back into _temaSelecionado.
        /// </summary>
        private void AtualizarControlesBobina()
        {
            if (_temaSelecionado == null || _cbFonteBobina == null) return;

            // Fonte
            string f = string.IsNullOrWhiteSpace(_temaSelecionado.FonteBobinaNome) ? "Courier New" : _temaSelecionado.FonteBobinaNome;
            // A blank name shows as Courier New, the same default the preview falls back to.
            int idxF = _cbFonteBobina.Items.IndexOf(f);
            // An unknown name is appended rather than replaced, so a stored font outside the four
            // choices stays selectable; the added item remains for later selections.
            if (idxF < 0) { _cbFonteBobina.Items.Add(f); idxF = _cbFonteBobina.Items.Count - 1; }
            _cbFonteBobina.SelectedIndex = idxF;

            // Tamanho
            int t = _temaSelecionado.FonteBobinaTamanho > 0 ? _temaSelecionado.FonteBobinaTamanho : _qtdSwatches;
            // A zero or negative size falls back to 11, the value of _qtdSwatches, and the result
            // is clamped to the control's 8–24 range, since assigning Value outside it throws; a
            // stored 30 shows as 24.
            t = Math.Max((int)_numTamanhoBobina.Minimum, Math.Min((int)_numTamanhoBobina.Maximum, t));
            _numTamanhoBobina.Value = t;

            // Estilo linhas
            _cbEstiloLinha1.SelectedItem = _temaSelecionado.EstiloBobinaLinha1.ToString();
            // Enum ToString gives Regular, Bold or Italic, matching the combo items for both
            // lines.
            _cbEstiloLinha2.SelectedItem = _temaSelecionado.EstiloBobinaLinha2.ToString();
        }

        /// <summary>
        /// Recolors the eleven squares and hex labels from ObterCoresAtuais, then syncs the roll
        /// controls. The _swatches[0] check skips calls made before ConstruirSwatchesCores has run.
        /// The hex shows RGB only, dropping alpha: (22, 24, 38) becomes #161826.
        /// </summary>
        private void AtualizarSwatches()
        {
            if (_temaSelecionado == null || _swatches[0] == null) return;

            var cores = ObterCoresAtuais();
            for (int i = 0; i < _qtdSwatches; i++)
            {
                _swatches[i].BackColor = cores[i];
                _swatchHex[i].Text = $"#{cores[i].R:X2}{cores[i].G:X2}{cores[i].B:X2}";
            }

            AtualizarControlesBobina();
        }

        /// <summary>
        /// Returns the eleven effective colors in swatch order: six stored directly on the working
        /// copy, then five area colors that take the custom value when set, else the derived one
        /// (description falls back to the main background, subtotal to the derived header). The
        /// picker opens with these, so an uncustomised area starts from what is actually shown.
        /// </summary>
        private Color[] ObterCoresAtuais()
        {
            var k = DerivarCores(_temaSelecionado);
            Color bob = _temaSelecionado.FundoBobinaCustom != Color.Empty ? _temaSelecionado.FundoBobinaCustom : k.FundoBobina;
            Color desc = _temaSelecionado.FundoDescricaoCustom != Color.Empty ? _temaSelecionado.FundoDescricaoCustom : _temaSelecionado.FundoPrincipal;
            Color sub = _temaSelecionado.FundoSubTotalCustom != Color.Empty ? _temaSelecionado.FundoSubTotalCustom : k.FundoHeader;
            Color head = _temaSelecionado.FundoHeaderCustom != Color.Empty ? _temaSelecionado.FundoHeaderCustom : k.FundoHeader;
            Color foot = _temaSelecionado.FundoFooterCustom != Color.Empty ? _temaSelecionado.FundoFooterCustom : k.FundoFooter;

            return new Color[]
            {
                _temaSelecionado.FundoPrincipal,
                _temaSelecionado.FundoCard,
                _temaSelecionado.FundoInput,
                _temaSelecionado.BordaSutil,
                _temaSelecionado.AcentoPrimario,
                _temaSelecionado.AcentoValor,
                bob, desc, sub, head, foot
            };
        }

        /// <summary>
        /// Writes a picked color into its field. Indexes 6–10 set the custom fields, so a picked
        /// area becomes fixed even if it equals the derived value. Any index outside 0–10 changes
        /// nothing.
        /// </summary>
        private void AplicarCorPorIndice(int idx, Color c)
        {
            switch (idx)
            {
                case 0: _temaSelecionado.FundoPrincipal = c; break;
                case 1: _temaSelecionado.FundoCard = c; break;
                case 2: _temaSelecionado.FundoInput = c; break;
                case 3: _temaSelecionado.BordaSutil = c; break;
                case 4: _temaSelecionado.AcentoPrimario = c; break;
                case 5: _temaSelecionado.AcentoValor = c; break;
                case 6: _temaSelecionado.FundoBobinaCustom = c; break;
                case 7: _temaSelecionado.FundoDescricaoCustom = c; break;
                case 8: _temaSelecionado.FundoSubTotalCustom = c; break;
                case 9: _temaSelecionado.FundoHeaderCustom = c; break;
                case 10: _temaSelecionado.FundoFooterCustom = c; break;
            }
        }

        /// <summary>
        /// Opens the color dialog seeded with the row's effective color; only OK stores the choice,
        /// refreshes the swatches and repaints, while Cancel leaves the working copy untouched. The
        /// using block disposes the dialog after each use.
        /// </summary>
        private void AbrirSeletorCor(int idx)
        {
            if (_temaSelecionado == null) return;

            var cores = ObterCoresAtuais();
            using (var dlg = new ColorDialog())
            {
                dlg.FullOpen = true;
                dlg.AnyColor = true;
                dlg.Color = cores[idx];
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    AplicarCorPorIndice(idx, dlg.Color);
                    AtualizarSwatches();
                    pnlPreview.Invalidate();
                }
            }
        }

        /// <summary>
        /// Replaces the working copy with a fresh clone of the base taken at selection time,
        /// dropping color, variation and roll font edits; cloning again keeps later edits from
        /// altering the base.
        /// </summary>
        private void ResetarCores()
        {
            if (_temaBaseSelecionado == null) return;
            _temaSelecionado = ClonarTema(_temaBaseSelecionado);
            AtualizarSwatches();
            pnlPreview.Invalidate();
        }

        #endregion

        #region Preview

        /// <summary>
        /// Colors the preview needs beyond those stored on the theme; filled only by DerivarCores.
        /// </summary>
        private struct CoresDerivadas
        {
            public Color FundoHeader;
            public Color FundoFooter;
            public Color FundoBobina;
            public Color FundoDescricao;
            public Color FundoSubTotal;
            public Color TextoSobreHeader;
            public Color TextoSobreHeaderSec;
            public Color TextoPrimario;
            public Color TextoSecundario;
            public Color DestaqueSobreHeader;
        }

        /// <summary>
        /// Themes flagged TextoClaro get a fixed dark header and footer, a light roll and dark
        /// text. Other themes darken FundoPrincipal for header and footer and lighten it for the
        /// roll, clamped to 0–255. Custom colors then override header, footer and roll. Example:
        /// FundoPrincipal (30, 30, 46) gives header (22, 24, 38), footer (20, 20, 34), roll (37,
        /// 37, 56), with subtotal equal to the header.
        /// </summary>
        private CoresDerivadas DerivarCores(TemaVisual.TemaPredefinido t)
        {
            var k = new CoresDerivadas();

            if (t.TextoClaro)
            {
                k.FundoHeader = Color.FromArgb(45, 50, 60);
                k.FundoFooter = Color.FromArgb(38, 42, 52);
                k.FundoBobina = Color.FromArgb(220, 225, 232);
                k.TextoSobreHeader = Color.FromArgb(240, 240, 245);
                k.TextoSobreHeaderSec = Color.FromArgb(180, 185, 195);
                k.DestaqueSobreHeader = Color.FromArgb(255, 200, 50);
                k.TextoPrimario = Color.FromArgb(20, 22, 30);
                k.TextoSecundario = Color.FromArgb(75, 80, 90);
            }
            else
            {
                k.FundoHeader = Color.FromArgb(
                    Math.Max(0, t.FundoPrincipal.R - 8),
                    Math.Max(0, t.FundoPrincipal.G - 6),
                    Math.Max(0, t.FundoPrincipal.B - 8));
                k.FundoFooter = Color.FromArgb(
                    Math.Max(0, t.FundoPrincipal.R - 10),
                    Math.Max(0, t.FundoPrincipal.G - 10),
                    Math.Max(0, t.FundoPrincipal.B - 12));
                k.FundoBobina = Color.FromArgb(
                    Math.Min(255, t.FundoPrincipal.R + 7),
                    Math.Min(255, t.FundoPrincipal.G + 7),
                    Math.Min(255, t.FundoPrincipal.B + 10));
                k.TextoSobreHeader = Color.FromArgb(240, 240, 245);
                k.TextoSobreHeaderSec = Color.FromArgb(160, 160, 176);
                // On non-TextoClaro themes the subtotal amount takes the value accent; the other
                // branch uses a fixed color.
                k.DestaqueSobreHeader = t.AcentoValor;
                k.TextoPrimario = Color.FromArgb(240, 240, 245);
                k.TextoSecundario = Color.FromArgb(160, 160, 176);
            }

            // Sobrescreve com customs se existirem
            if (t.FundoHeaderCustom != Color.Empty) k.FundoHeader = t.FundoHeaderCustom;
            if (t.FundoFooterCustom != Color.Empty) k.FundoFooter = t.FundoFooterCustom;
            if (t.FundoBobinaCustom != Color.Empty) k.FundoBobina = t.FundoBobinaCustom;

            // Subtotal falls back to the header after the custom override, so a custom header also
            // recolors a subtotal with no custom value of its own.
            k.FundoDescricao = t.FundoDescricaoCustom != Color.Empty ? t.FundoDescricaoCustom : t.FundoPrincipal;
            k.FundoSubTotal = t.FundoSubTotalCustom != Color.Empty ? t.FundoSubTotalCustom : k.FundoHeader;

            return k;
        }

        /// <summary>
        /// Draws a mock point-of-sale screen from the working copy: header bar, description strip,
        /// receipt roll on the left, code/price/logo/subtotal boxes on the right and a five-column
        /// footer. Vertical sizes scale with s3 = panel height / 600 (about 0.987 at 592 px).
        /// Nothing is cached; each Invalidate redraws everything from _temaSelecionado.
        /// </summary>
        private void PnlPreview_Paint(object sender, PaintEventArgs e)
        {
            if (_temaSelecionado == null) return;

            var g = e.Graphics;
            int w = pnlPreview.Width;
            int h = pnlPreview.Height;
            float s3 = h / 600f;

            var cores = DerivarCores(_temaSelecionado);

            // Background
            g.FillRectangle(new SolidBrush(_temaSelecionado.FundoPrincipal), 0, 0, w, h);

            // Header
            int headerH = (int)(40 * s3);
            // The header uses the derived color and is followed by a 2-pixel primary-accent rule.
            g.FillRectangle(new SolidBrush(cores.FundoHeader), 0, 0, w, headerH);
            g.FillRectangle(new SolidBrush(_temaSelecionado.AcentoPrimario), 0, headerH, w, 2);

            int logoSize = (int)(headerH * 0.7);
            int logoY = (headerH - logoSize) / 2;
            Rectangle logoRect = new Rectangle(10, logoY, logoSize, logoSize);
            // The header logo uses the on-header text color at 0.95 of its box; the right panel
            // draws it again in the primary accent at 0.6.
            TemaVisual.DesenharLogoDiamante(g, logoRect, cores.TextoSobreHeader, 0.95f);

            using (Font fBrand = new Font("Segoe UI", 11f * s3, FontStyle.Bold))
            {
                g.DrawString("DIAMANTE PDV", fBrand, new SolidBrush(cores.TextoSobreHeader),
                    logoRect.Right + 6, headerH / 2 - fBrand.Height / 2);
            }
            using (Font fCliente = new Font("Segoe UI", 9f * s3, FontStyle.Regular))
            {
                // The client label starts at a fixed x of 180 px, whatever the scale.
                g.DrawString("Cliente: Venda Balcão", fCliente, new SolidBrush(cores.TextoSobreHeaderSec),
                    180f, headerH / 2 - fCliente.Height / 2);
            }

            // Descrição do Produto
            int descY = headerH + 8;
            int descH = (int)(45 * s3);
            g.FillRectangle(new SolidBrush(cores.FundoDescricao), 0, descY, w, descH);
            using (Font fDesc = new Font("Segoe UI", 16f * s3, FontStyle.Bold))
            {
                var sfCenterDesc = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                g.DrawString("ALCAPARRAS LA VIOLETERA 100G", fDesc, new SolidBrush(cores.TextoPrimario),
                    new Rectangle(0, descY, w, descH), sfCenterDesc);
            }

            // Painel principal (bobina esquerda + painel direito)
            int bodyY = descY + descH + 4;
            int footerH = (int)(35 * s3);
            int bodyH = h - bodyY - footerH;
            int gap = (int)(6 * s3);

            // The roll takes the left half minus one gap; the right panel starts two gaps after
            // the roll and ends one gap before the right edge.
            int bobinaW = (int)(w * 0.5) - gap;
            int painel2X = bobinaW + gap * 2;
            int painel2W = w - painel2X - gap;

            // Bobina (Cupom)
            g.FillRectangle(new SolidBrush(cores.FundoBobina), gap, bodyY, bobinaW, bodyH);

            string fonteNome = string.IsNullOrWhiteSpace(_temaSelecionado.FonteBobinaNome) ? "Courier New" : _temaSelecionado.FonteBobinaNome;
            FontStyle estiloLinha1 = _temaSelecionado.EstiloBobinaLinha1;
            FontStyle estiloLinha2 = _temaSelecionado.EstiloBobinaLinha2;

            // Tamanho-base referente a 1024px de largura de tela, escalado para a largura da bobina
            int larguraTela = Screen.PrimaryScreen.Bounds.Width;
            float tamBase;
            // A stored size is scaled by screen width / 1024 and then by roll width / 512, and the
            // result is clamped to 4–18 pt. Example: size 12 on a 1920-wide screen gives 22.5, and
            // a 369-px roll gives 22.5 × 0.72 ≈ 16.2 pt. With no stored size, the base is the
            // larger of 11 and screen width × 0.5 / 44, about 21.8 at 1920.
            if (_temaSelecionado.FonteBobinaTamanho > 0)
                tamBase = _temaSelecionado.FonteBobinaTamanho * (larguraTela / 1024f);
            else
                tamBase = Math.Max(11f, larguraTela * 0.5f / 44f);
            float escalaBobina = bobinaW / 512f;
            float tamFonte = tamBase * escalaBobina;
            tamFonte = Math.Min(tamFonte, 18f);
            tamFonte = Math.Max(tamFonte, 4f);

            // Sample lines alternate an item line and a quantity line; quantity lines start with
            // spaces and contain " x ", which is how the loop picks the line-two style.
            var lin = new string[]
            {
                "0001  AGUARDENTE VELHO BARREIRO 1LT",
                "      1,0000  UN x  22,90    22,90",
                "0002  ACNEZIL SABONETE BARRA 70G",
                "      1,0000  UN x  13,90    13,90",
                "0003  ALCAPARRAS LA VIOLETERA 100G",
                "      1,0000  UN x  16,90    16,90"
            };
            using (Font f = new Font(fonteNome, tamFonte, estiloLinha1))
            // Linha de quantidade (2ª linha de cada item): estilo independente da linha de código.
            using (Font fp = new Font(fonteNome, tamFonte, estiloLinha2))
            {
                int yBob = bodyY + 8;
                // Line pitch is 1.8 × the font size in points, truncated, whatever the font's real
                // height.
                int lh = (int)(tamFonte * 1.8f);
                for (int ii = 0; ii < lin.Length; ii++)
                {
                    // Lines starting with four spaces and containing " x " use the line-two font;
                    // all others use line one.
                    Font fUsar = lin[ii].StartsWith("    ") && lin[ii].Contains(" x ") ? fp : f;
                    // The last sample line is drawn in the primary accent, all others in the
                    // derived primary text color.
                    Color cor = ii == lin.Length - 1 ? _temaSelecionado.AcentoPrimario : cores.TextoPrimario;
                    g.DrawString(lin[ii], fUsar, new SolidBrush(cor), gap + 6, yBob + lh * ii);
                }
            }

            // Painel direito: código, unitários, logo e subtotal
            int espacoV = (int)(6 * s3);
            int margemP = (int)(8 * s3);
            // Code, unit cells and subtotal take 14%, 16% and 23% of the body height; the logo box
            // gets the rest after three gaps and the top offset, so only the logo box absorbs
            // height changes.
            int codigoH = (int)(bodyH * 0.14);
            int unitH = (int)(bodyH * 0.16);
            int totaisH = (int)(bodyH * 0.23);
            int codigoY = bodyY + (int)(3 * s3);
            int unitY = codigoY + codigoH + espacoV;
            int logoPainelY = unitY + unitH + espacoV;
            int logoPainelH = bodyH - codigoH - unitH - totaisH - espacoV * 3 - (int)(3 * s3);
            int totaisY = logoPainelY + logoPainelH + espacoV;

            // CÓDIGO
            using (Font fCodLbl = new Font("Segoe UI", 7.5f * s3, FontStyle.Bold))
            {
                g.DrawString("CÓDIGO", fCodLbl, new SolidBrush(cores.TextoSecundario),
                    painel2X + margemP + 2, codigoY);
            }
            // Each box leaves 13·s3 px at its top for its small caption.
            Rectangle codigoRect = new Rectangle(painel2X + margemP, codigoY + (int)(13 * s3),
                painel2W - margemP * 2, codigoH - (int)(13 * s3));
            g.FillRectangle(new SolidBrush(_temaSelecionado.FundoCard), codigoRect);
            using (Pen p = new Pen(_temaSelecionado.BordaSutil, 1f)) g.DrawRectangle(p, codigoRect);
            using (Font fCod = new Font("Segoe UI", 18f * s3, FontStyle.Bold))
            {
                var sfCen = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                g.DrawString("16578", fCod, new SolidBrush(cores.TextoPrimario), codigoRect, sfCen);
            }

            // PR.UNIT / QUANT / TOTAL em linha
            string[] unitLabels = { "PR. UNIT", "QUANT", "TOTAL" };
            string[] unitVals = { "16,90", "1", "16,90" };
            Color[] unitCores = { _temaSelecionado.AcentoPrimario, cores.TextoPrimario, _temaSelecionado.AcentoValor };
            int gapCel = (int)(6 * s3);
            // Three equal cells with two gaps between them; integer division can leave up to two
            // spare pixels at the right.
            int celW = (painel2W - margemP * 2 - gapCel * 2) / 3;
            int celY = unitY + (int)(13 * s3);
            int celH = unitH - (int)(13 * s3);
            using (Font fL = new Font("Segoe UI", 6.5f * s3, FontStyle.Bold))
            {
                for (int i = 0; i < 3; i++)
                {
                    int cellX = painel2X + margemP + i * (celW + gapCel);
                    g.DrawString(unitLabels[i], fL, new SolidBrush(cores.TextoSecundario), cellX + 2, unitY);
                    var rect = new Rectangle(cellX, celY, celW, celH);
                    g.FillRectangle(new SolidBrush(_temaSelecionado.FundoCard), rect);
                    using (Pen p = new Pen(_temaSelecionado.BordaSutil, 1f)) g.DrawRectangle(p, rect);
                    // The TOTAL cell uses a 13-point base font, the other two 11.
                    float tam = i == 2 ? 13f * s3 : 11f * s3;
                    using (Font fV = new Font("Segoe UI", tam, FontStyle.Bold))
                    {
                        var sfCen2 = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                        g.DrawString(unitVals[i], fV, new SolidBrush(unitCores[i]), rect, sfCen2);
                    }
                }
            }

            // Logo (Diamante)
            Rectangle logoPainelRect = new Rectangle(painel2X + margemP, logoPainelY, painel2W - margemP * 2, logoPainelH);
            g.FillRectangle(new SolidBrush(_temaSelecionado.FundoCard), logoPainelRect);
            TemaVisual.DesenharLogoDiamante(g, logoPainelRect, _temaSelecionado.AcentoPrimario, 0.6f);

            // SUB-TOTAL
            Rectangle subTotalRect = new Rectangle(painel2X + margemP, totaisY, painel2W - margemP * 2, totaisH);
            // Subtotal uses the derived FundoSubTotal with a 2-pixel primary-accent rule along its
            // top edge.
            g.FillRectangle(new SolidBrush(cores.FundoSubTotal), subTotalRect);
            g.FillRectangle(new SolidBrush(_temaSelecionado.AcentoPrimario), subTotalRect.X, subTotalRect.Y, subTotalRect.Width, 2);
            using (Font fSubTitle = new Font("Segoe UI", 10f * s3, FontStyle.Bold))
            {
                g.DrawString("SUB-TOTAL", fSubTitle, new SolidBrush(cores.TextoSobreHeaderSec),
                    new Point(subTotalRect.X + 10, subTotalRect.Y + 6));
            }
            using (Font fSubVal = new Font("Segoe UI", 26f * s3, FontStyle.Bold))
            {
                var sfRight = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
                // The amount is right-aligned with a 10-px right inset and drawn in
                // DestaqueSobreHeader.
                g.DrawString("53,70", fSubVal, new SolidBrush(cores.DestaqueSobreHeader),
                    new Rectangle(subTotalRect.X, subTotalRect.Y + 4, subTotalRect.Width - 10, subTotalRect.Height - 4), sfRight);
            }

            // Footer (informações da operação)
            int footerY = h - footerH;
            g.FillRectangle(new SolidBrush(_temaSelecionado.AcentoPrimario), 0, footerY - 2, w, 2);
            g.FillRectangle(new SolidBrush(cores.FundoFooter), 0, footerY, w, footerH);

            using (Font fFrLabel = new Font("Segoe UI", 7f * s3, FontStyle.Regular))
            using (Font fFrVal = new Font("Segoe UI", 7.5f * s3, FontStyle.Bold))
            {
                string[] labels = { "OPERADOR:", "TERMINAL:", "SÉRIE:", "Nº NF:", "TURNO:" };
                string[] vals = { "ADMIN", "1", "1", "22", "1" };
                // Five columns of w / 5; every column except the first gets a 1-px border-colored
                // divider, and each value is placed just after its measured label.
                int colW = w / 5;
                for (int i = 0; i < 5; i++)
                {
                    int colX = colW * i;
                    if (i > 0)
                        g.FillRectangle(new SolidBrush(_temaSelecionado.BordaSutil), colX, footerY + 6, 1, footerH - 12);

                    // Label and value sit 5 px above the footer's vertical centre, a fixed offset
                    // that does not scale.
                    g.DrawString(labels[i], fFrLabel, new SolidBrush(cores.TextoSobreHeaderSec),
                        colX + 8, footerY + footerH / 2 - 5);
                    SizeF lSz = g.MeasureString(labels[i], fFrLabel);
                    g.DrawString(vals[i], fFrVal, new SolidBrush(cores.TextoSobreHeader),
                        colX + 12 + lSz.Width, footerY + footerH / 2 - 5);
                }
            }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Makes the working copy the live TemaVisual theme, persists it, and calls the public
        /// instance ReaplicarTema, with no arguments, on every other open form whose type declares
        /// one. Exceptions from lookup or invocation, such as ambiguous overloads or a method that
        /// needs arguments, are swallowed per form so the rest still update. A success message
        /// follows and the dialog closes with OK.
        /// </summary>
        private void BtnAplicar_Click(object sender, EventArgs e)
        {
            if (_temaSelecionado == null) return;
            // Applied before saving and before the loop, so forms asked to reapply read the new
            // values.
            TemaVisual.AplicarTemaPredefinido(_temaSelecionado);
            TemaVisual.SalvarTemaConfig(_temaSelecionado);

            // Propaga a mudança para os forms abertos que expõem ReaplicarTema
            int formsAtualizados = 0;
            foreach (Form openForm in Application.OpenForms)
            {
                // This dialog is skipped; it closes right after the loop.
                if (openForm == this) continue;
                try
                {
                    var metodoReaplicar = openForm.GetType().GetMethod("ReaplicarTema",
                        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                    if (metodoReaplicar != null)
                    {
                        metodoReaplicar.Invoke(openForm, null);
                        formsAtualizados++;
                    }
                }
                catch
                {
                    // ignora forms que não suportam ReaplicarTema
                }
            }

            FrmMensagem.Sucesso("Tema aplicado!", "Sucesso");
            // OK lets the caller of ShowDialog tell an applied theme from a cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Re-applies the constructor snapshot to TemaVisual and closes with Cancel; nothing is
        /// saved. Both the Escape handler and the CANCELAR button come here.
        /// </summary>
        private void Cancelar()
        {
            // Restaura tema original (o que estava antes de abrir o form)
            TemaVisual.AplicarTemaPredefinido(_temaOriginal);
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Abre pop-up com variações harmônicas sobre o tema atualmente
        /// selecionado. A variação escolhida é aplicada nos campos
        /// _temaSelecionado.AcentoPrimario e .AcentoValor, atualizando
        /// swatches e pré-visualização. NADA é aplicado ao tema vigente — só
        /// após o operador clicar APLICAR TEMA na tela principal.
        /// </summary>
        private void AbrirPopupVariacoes()
        {
            // Gerar receives the working copy, unsaved edits included.
            if (_temaSelecionado == null) return;

            var variacoes = VariacoesHarmonicas.Gerar(_temaSelecionado);

            using (var pop = new Form())
            {
                pop.Text = "Variações Harmônicas";
                pop.FormBorderStyle = FormBorderStyle.FixedDialog;
                pop.StartPosition = FormStartPosition.CenterParent;
                pop.MinimizeBox = false;
                pop.MaximizeBox = false;
                pop.BackColor = TemaVisual.FundoPrincipal;
                pop.ForeColor = TemaVisual.TextoPrimario;
                // Height grows with the variation count: 60 for the title, 70 per row, 70 for the
                // buttons. With four variations the client area is 560 × 410, rows sit at y = 55,
                // 123, 191 and 259, and the buttons at 335.
                pop.ClientSize = new Size(560, 60 + variacoes.Count * 70 + 70);

                Label lblTitulo = new Label
                {
                    Text = "💡 VARIAÇÕES PARA \"" + _temaSelecionado.Nome.ToUpper() + "\"",
                    Font = new Font("Segoe UI", 12f, FontStyle.Bold),
                    ForeColor = TemaVisual.AcentoPrimario,
                    AutoSize = false,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Location = new Point(0, 12),
                    Size = new Size(pop.ClientSize.Width, 30)
                };
                pop.Controls.Add(lblTitulo);

                int yy = 55;
                // Set by a row click and read by the apply button; it stays null if no row is
                // clicked.
                VariacoesHarmonicas.Variacao escolhida = null;
                List<Panel> linhas = new List<Panel>();

                foreach (var v in variacoes)
                {
                    // Per-iteration copy for the lambdas; linha is captured too, so the handler
                    // can highlight its own row.
                    var capturada = v;
                    Panel linha = new Panel
                    {
                        Location = new Point(20, yy),
                        Size = new Size(pop.ClientSize.Width - 40, 60),
                        BackColor = TemaVisual.FundoCard
                    };
                    linha.Cursor = Cursors.Hand;

                    Panel sp = new Panel
                    {
                        Location = new Point(12, 14),
                        Size = new Size(32, 32),
                        BackColor = capturada.AcentoPrimario,
                        BorderStyle = BorderStyle.FixedSingle
                    };
                    Panel sv = new Panel
                    {
                        Location = new Point(50, 14),
                        Size = new Size(32, 32),
                        BackColor = capturada.AcentoValor,
                        BorderStyle = BorderStyle.FixedSingle
                    };
                    linha.Controls.Add(sp);
                    linha.Controls.Add(sv);

                    Label lblNome = new Label
                    {
                        Text = capturada.Nome,
                        Font = new Font("Segoe UI", 11f, FontStyle.Bold),
                        ForeColor = TemaVisual.TextoPrimario,
                        AutoSize = true,
                        Location = new Point(98, 10),
                        BackColor = Color.Transparent
                    };
                    linha.Controls.Add(lblNome);

                    Label lblDesc = new Label
                    {
                        Text = capturada.Descricao,
                        Font = new Font("Segoe UI", 9f, FontStyle.Regular),
                        ForeColor = TemaVisual.TextoSecundario,
                        AutoSize = true,
                        Location = new Point(98, 32),
                        BackColor = Color.Transparent
                    };
                    linha.Controls.Add(lblDesc);

                    // Shared by the row and all its children, since a click on a child control is
                    // not raised on the parent panel; it resets every row to the card color and
                    // highlights the clicked one.
                    EventHandler clickHandler = (s, e) =>
                    {
                        escolhida = capturada;
                        foreach (var p in linhas) p.BackColor = TemaVisual.FundoCard;
                        linha.BackColor = TemaVisual.FundoInput;
                    };
                    linha.Click += clickHandler;
                    sp.Click += clickHandler;
                    sv.Click += clickHandler;
                    lblNome.Click += clickHandler;
                    lblDesc.Click += clickHandler;

                    linhas.Add(linha);
                    pop.Controls.Add(linha);
                    yy += 68;
                }

                Button btnAplicarPop = new Button
                {
                    Text = "APLICAR ESTA VARIAÇÃO",
                    Font = new Font("Segoe UI", 10f, FontStyle.Bold),
                    BackColor = TemaVisual.AcentoSucesso,
                    ForeColor = Color.White,
                    FlatStyle = FlatStyle.Flat,
                    Size = new Size(220, 38),
                    Location = new Point(60, yy + 8)
                };
                btnAplicarPop.FlatAppearance.BorderSize = 0;
                btnAplicarPop.Click += (s, e) =>
                {
                    // Only the two accent colors are copied; with nothing chosen the pop-up just
                    // closes.
                    if (escolhida != null)
                    {
                        _temaSelecionado.AcentoPrimario = escolhida.AcentoPrimario;
                        _temaSelecionado.AcentoValor = escolhida.AcentoValor;
                        AtualizarSwatches();
                        pnlPreview.Invalidate();
                    }
                    pop.DialogResult = DialogResult.OK;
                    pop.Close();
                };
                pop.Controls.Add(btnAplicarPop);

                Button btnCancelarPop = new Button
                {
                    Text = "CANCELAR",
                    Font = new Font("Segoe UI", 10f, FontStyle.Bold),
                    BackColor = TemaVisual.BotaoPerigo,
                    ForeColor = Color.White,
                    FlatStyle = FlatStyle.Flat,
                    Size = new Size(140, 38),
                    Location = new Point(300, yy + 8)
                };
                btnCancelarPop.FlatAppearance.BorderSize = 0;
                btnCancelarPop.Click += (s, e) =>
                {
                    pop.DialogResult = DialogResult.Cancel;
                    pop.Close();
                };
                pop.Controls.Add(btnCancelarPop);

                // Modal over this form; the using block disposes the pop-up and its controls once
                // it closes.
                pop.ShowDialog(this);
            }
        }

        #endregion
    }
}
