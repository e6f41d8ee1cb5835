/*
 * Modal theme editor with three parts: a list of the predefined themes in TemaVisual, eleven
 * clickable colour swatches with reel (bobina) font controls, and a panel that paints a mock
 * checkout screen from the working theme. Picking a list entry builds two objects. One is
 * _temaSelecionado, a clone of the base theme, or the live system colours when the entry is the
 * applied theme. The other is a clean copy in _temaBaseSelecionado for Reset. Every edit writes
 * into _temaSelecionado and invalidates the preview, whose Paint handler recomputes header, footer
 * and reel colours through DerivarCores. Apply hands the working theme to TemaVisual to apply and
 * save, then calls a public ReaplicarTema found by reflection on the other open forms. Cancel or
 * Escape reapplies the snapshot taken in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using FORMSNFCE;

namespace FORMSSELFCHECKOUT
{
    /// <summary>
    /// Modal para selecionar tema predefinido.
    /// Lista de temas à esquerda, preview em tempo real à direita.
    /// </summary>
    public class FrmSelecionarTema : Form
    {
        /// <summary>
        /// Items are added in the same order as TemaVisual.TemasDisponiveis, so SelectedIndex also
        /// works as an index into that list.
        /// </summary>
        private ListBox lstTemas;
        /// <summary>
        /// Has no child controls; PnlPreview_Paint draws everything, so every edit just calls
        /// Invalidate on it.
        /// </summary>
        private Panel pnlPreview;
        private Panel pnlPersonalizar;
        private Button btnAplicar;
        private Button btnCancelar;
        private Button btnResetar;
        /// <summary>
        /// Working copy that every swatch, combo and variation edit changes. It is null until the
        /// first list selection, which is why most handlers start with a null check.
        /// </summary>
        private TemaVisual.TemaPredefinido _temaSelecionado;
        /// <summary>
        /// Snapshot of the active theme taken before the UI exists; Cancelar reapplies it.
        /// </summary>
        private TemaVisual.TemaPredefinido _temaOriginal;

        // Área personalizar cores
        private readonly string[] _nomesCores = {
            "Fundo Principal", "Fundo Card", "Fundo Input", "Borda Sutil",
            "Acento Primario", "Acento Valor",
            "Fundo Bobina", "Fundo Descrição", "Fundo Sub-Total",
            "Fundo Header", "Fundo Footer"
        };
        /// <summary>
        /// These arrays are indexed 0..10 in the same order as _nomesCores, ObterCoresAtuais and
        /// AplicarCorPorIndice. All four must stay aligned, or a click on one swatch edits a
        /// different colour than the one it shows.
        /// </summary>
        private Panel[] _swatches = new Panel[11];
        private Label[] _swatchLabels = new Label[11];
        private Label[] _swatchHex = new Label[11];
        /// <summary>
        /// Unedited clone of the selected list entry. ResetarCores clones it again into
        /// _temaSelecionado, so it must never be edited directly.
        /// </summary>
        private TemaVisual.TemaPredefinido _temaBaseSelecionado;
        /// <summary>
        /// Must equal the length of _nomesCores and of the three arrays above, because the build
        /// and refresh loops index all of them up to this count.
        /// </summary>
        private const int _qtdSwatches = 11;

        // ── Controles de fonte e espaçamento da bobina ───────────────────
        private ComboBox _cbFonteBobina;
        /// <summary>
        /// Limited to 8..24 in ConstruirSecaoBobina; AtualizarControlesBobina clamps the theme
        /// value before assigning it, because the control rejects values outside that range.
        /// </summary>
        private NumericUpDown _numTamanhoBobina;
        private ComboBox _cbEstiloLinha1;
        private ComboBox _cbEstiloLinha2;

        /// <summary>
        /// The snapshot is taken before ConstruirForm, so Cancelar can restore exactly the colours
        /// and reel font settings that were active when the dialog opened.
        /// </summary>
        public FrmSelecionarTema()
        {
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

                // Bobina + espaçamento — preserva o que o usuário já tinha configurado
                FonteBobinaNome = TemaVisual.FonteBobinaNome,
                FonteBobinaTamanho = TemaVisual.FonteBobinaTamanho,
                EstiloBobinaLinha1 = TemaVisual.EstiloBobinaLinha1,
                EstiloBobinaLinha2 = TemaVisual.EstiloBobinaLinha2,
            };

            // Builds every control and ends by selecting the applied theme, which fills the
            // swatches, the reel controls and the preview for the first time.
            ConstruirForm();
        }

        /// <summary>
        /// Sizes the borderless window to 75% of the primary screen. It lays out three columns
        /// (theme list, colour editor, preview) and a centred row of four buttons. Every size is
        /// multiplied by fScale, so a layout built for 720 px of height grows or shrinks with the
        /// screen.
        /// </summary>
        private void ConstruirForm()
        {
            Rectangle telaAtual = Screen.PrimaryScreen.Bounds;
            // Example: on a 1920x1080 primary screen the client area becomes 1440x810.
            int larguraCalc = (int)(telaAtual.Width * 0.75);
            int alturaCalc = (int)(telaAtual.Height * 0.75);

            Text = "Selecionar Tema Visual";
            // Without Windows chrome there is no close box, so the title label serves as the
            // header and Escape or the Cancel button are the ways out.
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(larguraCalc, alturaCalc);
            BackColor = TemaVisual.FundoPrincipal;
            // KeyPreview lets the form see Escape even while the list, a combo or the numeric box
            // has focus.
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Cancelar(); };

            // Example: alturaCalc 810 gives fScale 1.125, so pad becomes 22 and the title bar 61
            // px tall.
            float fScale = alturaCalc / 720f;
            int pad = (int)(20 * fScale);

            // ── Barra de título próprio (sem decoração do Windows) ─────
            var lblTitulo = new Label
            {
                Text = "PERSONALIZAÇÃO VISUAL DO PDV",
                Font = new Font("Segoe UI", 18 * fScale, FontStyle.Bold),
                ForeColor = TemaVisual.TextoPrimario,
                BackColor = Color.FromArgb(22, 24, 38),
                TextAlign = ContentAlignment.MiddleCenter,
                Location = new Point(0, 0),
                Size = new Size(larguraCalc, (int)(55 * fScale))
            };
            Controls.Add(lblTitulo);

            // Linha de destaque sob o título
            var pnlLinhaTitulo = new Panel
            {
                BackColor = TemaVisual.AcentoPrimario,
                Location = new Point(0, lblTitulo.Bottom),
                Size = new Size(larguraCalc, 2)
            };
            Controls.Add(pnlLinhaTitulo);

            // The three column titles start one pad below the title bar, and their controls sit 28
            // scaled pixels lower.
            int yInicio = lblTitulo.Bottom + pad;

            // === COLUNA ESQUERDA: Lista de Temas ===
            int colEsqLargura = (int)(larguraCalc * 0.2);
            var lblTemasTitulo = new Label
            {
                Text = "ESCOLHA O TEMA",
                Font = new Font("Segoe UI", 10 * fScale, FontStyle.Bold),
                ForeColor = TemaVisual.TextoSecundario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(pad, yInicio)
            };
            Controls.Add(lblTemasTitulo);

            // The height leaves 120 scaled pixels at the bottom for the button row. The centre and
            // preview panels use the same formula, so all three columns end at the same height.
            lstTemas = new ListBox
            {
                BackColor = TemaVisual.FundoCard,
                ForeColor = TemaVisual.TextoPrimario,
                Font = new Font("Segoe UI", 11 * fScale, FontStyle.Bold),
                BorderStyle = BorderStyle.None,
                ItemHeight = (int)(36 * fScale),
                Location = new Point(pad, yInicio + (int)(28 * fScale)),
                Size = new Size(colEsqLargura, alturaCalc - (yInicio + (int)(120 * fScale)))
            };
            // Only the names go into the list; the selection handler finds the theme object by
            // index.
            foreach (var tema in TemaVisual.TemasDisponiveis)
            {
                lstTemas.Items.Add(tema.Nome);
            }
            // Wired before the SelectedIndex assignment at the end of this method, so that
            // assignment fills swatches and preview through this handler.
            lstTemas.SelectedIndexChanged += LstTemas_SelectedIndexChanged;
            Controls.Add(lstTemas);

            // === COLUNA CENTRAL: Personalização de cores ===
            int colCentroLargura = (int)(larguraCalc * 0.22);
            // The centre column starts one pad to the right of the list column.
            int xCentro = pad + colEsqLargura + pad;
            var lblPersTitulo = new Label
            {
                Text = "PERSONALIZAR CORES",
                Font = new Font("Segoe UI", 10 * fScale, FontStyle.Bold),
                ForeColor = TemaVisual.TextoSecundario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(xCentro, yInicio)
            };
            Controls.Add(lblPersTitulo);

            // AutoScroll lets the eleven swatch rows plus the reel section stay reachable when
            // they are taller than the panel on small screens.
            pnlPersonalizar = new Panel
            {
                Location = new Point(xCentro, yInicio + (int)(28 * fScale)),
                Size = new Size(colCentroLargura, alturaCalc - (yInicio + (int)(120 * fScale))),
                BackColor = TemaVisual.FundoCard,
                BorderStyle = BorderStyle.FixedSingle,
                AutoScroll = true
            };
            Controls.Add(pnlPersonalizar);

            // Must run before any theme is selected: AtualizarSwatches returns early while
            // _swatches[0] is still null, and the swatches would stay blank.
            ConstruirSwatchesCores(fScale);

            // === COLUNA DIREITA: Preview em Tempo Real ===
            int colDirX = xCentro + colCentroLargura + pad;
            // The preview takes whatever width is left after the list, the centre column and the
            // paddings, so it is the column that grows on wide screens.
            int colDirLargura = larguraCalc - colDirX - pad;
            var lblPreviewTitulo = new Label
            {
                Text = "PRÉ-VISUALIZAÇÃO (TEMPO REAL)",
                Font = new Font("Segoe UI", 10 * fScale, FontStyle.Bold),
                ForeColor = TemaVisual.TextoSecundario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(colDirX, yInicio)
            };
            Controls.Add(lblPreviewTitulo);

            pnlPreview = new Panel
            {
                Location = new Point(colDirX, yInicio + (int)(28 * fScale)),
                Size = new Size(colDirLargura, alturaCalc - (yInicio + (int)(120 * fScale))),
                BackColor = TemaVisual.FundoPrincipal,
                BorderStyle = BorderStyle.FixedSingle
            };
            // The preview is repainted from _temaSelecionado each time Windows asks or Invalidate
            // is called.
            pnlPreview.Paint += PnlPreview_Paint;
            Controls.Add(pnlPreview);

            // === BOTÕES (parte inferior, distribuídos entre as colunas) ===
            int yBotoes = alturaCalc - (int)(70 * fScale);
            int botaoAltura = (int)(45 * fScale);
            int gap = (int)(pad * 0.8);

            // 4 botões: Aplicar, Variações, Resetar, Cancelar — distribuídos em toda a largura
            int numBotoes = 4;
            int botaoLargura = (int)(170 * fScale);
            // Example with fScale 1.125: width 191, gap 17, total 191*4 + 17*3 = 815, so on a 1440
            // wide form the first button starts at x 312. The other buttons are placed at
            // multiples of width plus gap.
            int larguraTotalBotoes = botaoLargura * numBotoes + gap * (numBotoes - 1);
            int xInicioBotoes = (larguraCalc - larguraTotalBotoes) / 2;

            btnAplicar = new Button
            {
                Text = "APLICAR TEMA",
                Font = new Font("Segoe UI", 11 * fScale, FontStyle.Bold),
                BackColor = TemaVisual.AcentoSucesso,
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat,
                FlatAppearance = { BorderSize = 0 },
                Cursor = Cursors.Hand,
                Size = new Size(botaoLargura, botaoAltura),
                Location = new Point(xInicioBotoes, yBotoes)
            };
            btnAplicar.Click += BtnAplicar_Click;
            Controls.Add(btnAplicar);

            // Botão Variações — sugere combinações de cores harmônicas baseadas na base atual
            var btnVariacoes = new Button
            {
                Text = "💡 VARIAÇÕES",
                Font = new Font("Segoe UI", 11 * fScale, FontStyle.Bold),
                BackColor = Color.FromArgb(0xFF, 0xB3, 0x00), // amarelo
                ForeColor = Color.FromArgb(40, 40, 60),
                FlatStyle = FlatStyle.Flat,
                FlatAppearance = { BorderSize = 0 },
                Cursor = Cursors.Hand,
                Size = new Size(botaoLargura, botaoAltura),
                Location = new Point(xInicioBotoes + botaoLargura + gap, yBotoes)
            };
            // Opens the variations popup for the working theme; that popup only ever changes the
            // two accent colours.
            btnVariacoes.Click += (s, e) => AbrirPopupVariacoes();
            Controls.Add(btnVariacoes);

            btnResetar = new Button
            {
                Text = "RESTAURAR CORES",
                Font = new Font("Segoe UI", 11 * fScale, FontStyle.Bold),
                BackColor = TemaVisual.AcentoPrimario,
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat,
                FlatAppearance = { BorderSize = 0 },
                Cursor = Cursors.Hand,
                Size = new Size(botaoLargura, botaoAltura),
                Location = new Point(xInicioBotoes + (botaoLargura + gap) * 2, yBotoes)
            };
            // Restores the selected entry's unedited colours and reel settings, discarding the
            // edits.
            btnResetar.Click += (s, e) => ResetarCores();
            Controls.Add(btnResetar);

            btnCancelar = new Button
            {
                Text = "CANCELAR (ESC)",
                Font = new Font("Segoe UI", 11 * fScale, FontStyle.Bold),
                BackColor = TemaVisual.BotaoPerigo,
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat,
                FlatAppearance = { BorderSize = 0 },
                Cursor = Cursors.Hand,
                Size = new Size(botaoLargura, botaoAltura),
                Location = new Point(xInicioBotoes + (botaoLargura + gap) * 3, yBotoes)
            };
            btnCancelar.Click += (s, e) => Cancelar();
            Controls.Add(btnCancelar);

            // Falls back to the first theme when the applied name is not in the list. The
            // assignment raises SelectedIndexChanged, which creates _temaSelecionado.
            int temaIndice = TemaVisual.TemasDisponiveis.FindIndex(t => t.Nome == TemaVisual.TemaAtual);
            if (temaIndice < 0) temaIndice = 0;
            lstTemas.SelectedIndex = temaIndice;
        }

        /// <summary>
        /// Rebuilds the working theme whenever the selection changes. Any unsaved edits made on the
        /// previously selected entry are discarded.
        /// </summary>
        private void LstTemas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 when the selection is cleared; there is nothing to load then.
            if (lstTemas.SelectedIndex < 0) return;
            var temaBase = TemaVisual.TemasDisponiveis[lstTemas.SelectedIndex];

            // Guarda referência da base original (sem personalizações) para o Reset
            _temaBaseSelecionado = ClonarTema(temaBase);

            // Se é o tema atualmente APLICADO, preenche personalizações com as cores ATUAIS do sistema
            // (que podem ser custom do usuário). Assim ele vê suas customizações ao reabrir.
            if (temaBase.Nome == TemaVisual.TemaAtual)
            {
                // For the applied theme, a derived area is stored as custom only when its live
                // value differs from what the base would produce. Untouched areas stay Color.Empty
                // and keep following the base. Description is compared with FundoPrincipal and
                // sub-total with FundoHeader, matching the fallbacks DerivarCores uses.
                _temaSelecionado = new TemaVisual.TemaPredefinido
                {
                    Nome = temaBase.Nome,
                    FundoPrincipal = TemaVisual.FundoPrincipal,
                    FundoCard = TemaVisual.FundoCard,
                    FundoInput = TemaVisual.FundoInput,
                    BordaSutil = TemaVisual.BordaSutil,
                    AcentoPrimario = TemaVisual.AcentoPrimario,
                    AcentoValor = TemaVisual.AcentoValor,
                    TextoClaro = temaBase.TextoClaro,
                    FundoBobinaCustom = ComparaComDerivada(TemaVisual.FundoBobina, temaBase, "bobina"),
                    FundoDescricaoCustom = (TemaVisual.FundoDescricao != TemaVisual.FundoPrincipal) ? TemaVisual.FundoDescricao : Color.Empty,
                    FundoSubTotalCustom = (TemaVisual.FundoSubTotal != TemaVisual.FundoHeader) ? TemaVisual.FundoSubTotal : Color.Empty,
                    FundoHeaderCustom = ComparaComDerivada(TemaVisual.FundoHeader, temaBase, "header"),
                    FundoFooterCustom = ComparaComDerivada(TemaVisual.FundoFooter, temaBase, "footer"),

                    // Bobina + espaçamento — sempre preserva o que está aplicado
                    FonteBobinaNome = TemaVisual.FonteBobinaNome,
                    FonteBobinaTamanho = TemaVisual.FonteBobinaTamanho,
                    EstiloBobinaLinha1 = TemaVisual.EstiloBobinaLinha1,
                    EstiloBobinaLinha2 = TemaVisual.EstiloBobinaLinha2,
                };
            }
            else
            {
                // Clone do tema padrão (RESET)
                _temaSelecionado = ClonarTema(temaBase);
            }

            // AtualizarSwatches also syncs the reel controls; the preview repaint follows.
            AtualizarSwatches();
            pnlPreview.Invalidate();
        }

        /// <summary>Compara valor atual com o derivado dos temas e retorna o atual se for custom (diferente).</summary>
        private Color ComparaComDerivada(Color atual, TemaVisual.TemaPredefinido temaBase, string area)
        {
            // Recomputes the base's derived colours. Example: a dark base with FundoPrincipal
            // (30,32,44) derives header (22,26,36). A live header of (22,26,36) then returns
            // Color.Empty; any other value is returned as a custom colour.
            var d = DerivarCores(temaBase);
            Color derivado;
            switch (area)
            {
                case "bobina": derivado = d.FundoBobina; break;
                case "header": derivado = d.FundoHeader; break;
                case "footer": derivado = d.FundoFooter; break;
                // An unknown area name compares the value with itself, so the result is
                // Color.Empty.
                default: derivado = atual; break;
            }
            // Color.Empty means "not customised" throughout this form, so the area keeps following
            // the derived value.
            return (atual != derivado) ? atual : Color.Empty;
        }

        /// <summary>
        /// Copies each property into a new object, so edits on the copy leave the list entries and
        /// the base copy unchanged. A property added to TemaPredefinido must be added here too, or
        /// switching themes and Reset will drop it.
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

                // Bobina + espaçamento — preserva valores do tema-base
                FonteBobinaNome = t.FonteBobinaNome,
                FonteBobinaTamanho = t.FonteBobinaTamanho,
                EstiloBobinaLinha1 = t.EstiloBobinaLinha1,
                EstiloBobinaLinha2 = t.EstiloBobinaLinha2,
            };
        }

        // ── Painel de personalização de cores ────────────────────────
        private void ConstruirSwatchesCores(float f)
        {
            // All spacing is scaled by f. With f 1.125, rows are 47 tall plus a 4 px gap, so they
            // sit at y 11, 62, 113, and so on; the eleventh is at 521.
            int padX = (int)(10 * f);
            int alturaRow = (int)(42 * f);
            int gap = (int)(4 * f);
            int tamSwatch = (int)(36 * f);

            // The loop creates three controls per colour and stores them in the arrays that
            // AtualizarSwatches later fills.
            for (int i = 0; i < _qtdSwatches; i++)
            {
                int yRow = padX + i * (alturaRow + gap);

                // Swatch (retângulo de cor, clicável)
                var pnlSwatch = new Panel
                {
                    Location = new Point(padX, yRow),
                    Size = new Size(tamSwatch, tamSwatch),
                    BorderStyle = BorderStyle.FixedSingle,
                    Cursor = Cursors.Hand
                };
                // A copy of the loop variable, so each click lambda keeps its own row index
                // instead of the final loop value.
                int idx = i;
                // The swatch, the name and the hex label all open the same colour picker, so the
                // whole row is clickable.
                pnlSwatch.Click += (s, e) => AbrirSeletorCor(idx);
                pnlPersonalizar.Controls.Add(pnlSwatch);
                _swatches[i] = pnlSwatch;

                // Nome da cor
                var lblNome = new Label
                {
                    Text = _nomesCores[i],
                    Font = new Font("Segoe UI", 9 * f, FontStyle.Bold),
                    ForeColor = TemaVisual.TextoPrimario,
                    BackColor = Color.Transparent,
                    AutoSize = true,
                    Location = new Point(padX + tamSwatch + (int)(10 * f), yRow + (int)(3 * f))
                };
                lblNome.Click += (s, e) => AbrirSeletorCor(idx);
                lblNome.Cursor = Cursors.Hand;
                pnlPersonalizar.Controls.Add(lblNome);
                _swatchLabels[i] = lblNome;

                // Hex (cor atual em texto)
                var lblHex = new Label
                {
                    Font = new Font("Consolas", 8.5f * f, FontStyle.Regular),
                    ForeColor = TemaVisual.TextoSecundario,
                    BackColor = Color.Transparent,
                    AutoSize = true,
                    Location = new Point(padX + tamSwatch + (int)(10 * f), yRow + (int)(22 * f))
                };
                lblHex.Click += (s, e) => AbrirSeletorCor(idx);
                lblHex.Cursor = Cursors.Hand;
                pnlPersonalizar.Controls.Add(lblHex);
                _swatchHex[i] = lblHex;
            }

            // ── Seção BOBINA — fonte e espaçamento ──
            ConstruirSecaoBobina(f, padX + (_qtdSwatches * (alturaRow + gap)) + (int)(8 * f));
        }

        /// <summary>
        /// Constrói os controles de FonteBobinaNome, FonteBobinaTamanho e os dois
        /// estilos de linha (item + composição), posicionados abaixo dos swatches.
        /// </summary>
        private void ConstruirSecaoBobina(float f, int yInicio)
        {
            // largura reads pnlPersonalizar.Width, so the panel must already have its final size.
            // The inputs are offset 70 scaled pixels to the right to leave room for the labels.
            int padX = (int)(10 * f);
            int largura = pnlPersonalizar.Width - (padX * 2);
            int alturaCombo = (int)(22 * f);
            int gap = (int)(4 * f);

            // Linha fina de separação
            var pnlSep = new Panel
            {
                BackColor = TemaVisual.BordaSutil,
                Location = new Point(padX, yInicio),
                Size = new Size(largura, 1)
            };
            pnlPersonalizar.Controls.Add(pnlSep);

            // The section starts 8 scaled pixels below the separator line.
            int y = yInicio + (int)(8 * f);

            // Título da seção
            var lblSecao = new Label
            {
                Text = "BOBINA",
                Font = new Font("Segoe UI", 9 * f, FontStyle.Bold),
                ForeColor = TemaVisual.TextoSecundario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(padX, y)
            };
            pnlPersonalizar.Controls.Add(lblSecao);

            y += (int)(20 * f);

            // Label + ComboBox de fonte
            var lblFonte = new Label
            {
                Text = "Fonte:",
                Font = new Font("Segoe UI", 8.5f * f, FontStyle.Regular),
                ForeColor = TemaVisual.TextoPrimario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(padX, y + 3)
            };
            pnlPersonalizar.Controls.Add(lblFonte);

            // DropDownList allows only listed fonts to be picked. AtualizarControlesBobina adds a
            // font the theme names if it is not in the list.
            _cbFonteBobina = new ComboBox
            {
                Font = new Font("Segoe UI", 8.5f * f, FontStyle.Regular),
                BackColor = TemaVisual.FundoInput,
                ForeColor = TemaVisual.TextoPrimario,
                FlatStyle = FlatStyle.Flat,
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(padX + (int)(70 * f), y),
                Size = new Size(largura - (int)(70 * f), alturaCombo)
            };
            _cbFonteBobina.Items.AddRange(new object[]
            {
                "Courier New", "Cascadia Mono", "Consolas", "Lucida Console"
            });
            // Writes straight into the working theme and repaints. The null checks cover events
            // raised before any theme exists.
            _cbFonteBobina.SelectedIndexChanged += (s, e) =>
            {
                if (_temaSelecionado != null && _cbFonteBobina.SelectedItem != null)
                {
                    _temaSelecionado.FonteBobinaNome = _cbFonteBobina.SelectedItem.ToString();
                    pnlPreview.Invalidate();
                }
            };
            pnlPersonalizar.Controls.Add(_cbFonteBobina);

            y += alturaCombo + gap;

            // Label + NumericUpDown de tamanho
            var lblTamanho = new Label
            {
                Text = "Tam. base:",
                Font = new Font("Segoe UI", 8.5f * f, FontStyle.Regular),
                ForeColor = TemaVisual.TextoPrimario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(padX, y + 3)
            };
            // The tooltip text explains that the value is a base size at 1024 px that scales with
            // resolution.
            ToolTip tip = new ToolTip();
            tip.SetToolTip(lblTamanho, "Tamanho-base na resolução 1024px.\nEscala proporcionalmente em outras resoluções.");
            pnlPersonalizar.Controls.Add(lblTamanho);

            // The 8..24 range is enforced by the control; values typed outside it are adjusted by
            // NumericUpDown itself.
            _numTamanhoBobina = new NumericUpDown
            {
                Font = new Font("Segoe UI", 8.5f * f, FontStyle.Regular),
                BackColor = TemaVisual.FundoInput,
                ForeColor = TemaVisual.TextoPrimario,
                BorderStyle = BorderStyle.FixedSingle,
                Minimum = 8,
                Maximum = 24,
                Location = new Point(padX + (int)(70 * f), y),
                Size = new Size((int)(80 * f), alturaCombo)
            };
            _numTamanhoBobina.ValueChanged += (s, e) =>
            {
                if (_temaSelecionado != null)
                {
                    // Truncated to int. With the default zero decimal places the control already
                    // steps in whole numbers.
                    _temaSelecionado.FonteBobinaTamanho = (int)_numTamanhoBobina.Value;
                    pnlPreview.Invalidate();
                }
            };
            pnlPersonalizar.Controls.Add(_numTamanhoBobina);

            y += alturaCombo + gap;

            // Label + ComboBox estilo Linha 1 (item)
            var lblLinha1 = new Label
            {
                Text = "Linha 1:",
                Font = new Font("Segoe UI", 8.5f * f, FontStyle.Regular),
                ForeColor = TemaVisual.TextoPrimario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(padX, y + 3)
            };
            pnlPersonalizar.Controls.Add(lblLinha1);

            _cbEstiloLinha1 = new ComboBox
            {
                Font = new Font("Segoe UI", 8.5f * f, FontStyle.Regular),
                BackColor = TemaVisual.FundoInput,
                ForeColor = TemaVisual.TextoPrimario,
                FlatStyle = FlatStyle.Flat,
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(padX + (int)(70 * f), y),
                Size = new Size(largura - (int)(70 * f), alturaCombo)
            };
            _cbEstiloLinha1.Items.AddRange(new object[] { "Regular", "Bold", "Italic" });
            // Same pattern as the font combo; the text goes through ParseEstilo.
            _cbEstiloLinha1.SelectedIndexChanged += (s, e) =>
            {
                if (_temaSelecionado != null && _cbEstiloLinha1.SelectedItem != null)
                {
                    _temaSelecionado.EstiloBobinaLinha1 = ParseEstilo(_cbEstiloLinha1.SelectedItem.ToString());
                    pnlPreview.Invalidate();
                }
            };
            pnlPersonalizar.Controls.Add(_cbEstiloLinha1);

            y += alturaCombo + gap;

            // Label + ComboBox estilo Linha 2 (composição)
            var lblLinha2 = new Label
            {
                Text = "Linha 2:",
                Font = new Font("Segoe UI", 8.5f * f, FontStyle.Regular),
                ForeColor = TemaVisual.TextoPrimario,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(padX, y + 3)
            };
            pnlPersonalizar.Controls.Add(lblLinha2);

            _cbEstiloLinha2 = new ComboBox
            {
                Font = new Font("Segoe UI", 8.5f * f, FontStyle.Regular),
                BackColor = TemaVisual.FundoInput,
                ForeColor = TemaVisual.TextoPrimario,
                FlatStyle = FlatStyle.Flat,
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(padX + (int)(70 * f), y),
                Size = new Size(largura - (int)(70 * f), alturaCombo)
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
        /// Maps the combo text to a FontStyle. Null, blank or any unknown text falls back to
        /// Regular, so these combos can only produce Regular, Bold or Italic.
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

        /// <summary>Atualiza os controles de fonte/tamanho/estilos com os valores atuais do tema selecionado.</summary>
        private void AtualizarControlesBobina()
        {
            // _cbFonteBobina is null until ConstruirSecaoBobina has run; the method is then a
            // no-op.
            if (_temaSelecionado == null || _cbFonteBobina == null) return;
            
            // Font nome — adiciona ao combo se não estiver na lista
            string fonteNome = string.IsNullOrWhiteSpace(_temaSelecionado.FonteBobinaNome)
                ? "Courier New" : _temaSelecionado.FonteBobinaNome;
            // Example: a theme that names a font outside the four listed gets it added as a fifth
            // item and selected. The combo then shows the theme's font rather than some other
            // entry.
            int idx = _cbFonteBobina.Items.IndexOf(fonteNome);
            if (idx < 0) { _cbFonteBobina.Items.Add(fonteNome); idx = _cbFonteBobina.Items.Count - 1; }
            // Assigning selections here can raise the combo and numeric change handlers, which
            // write the same values back into _temaSelecionado and invalidate the preview.
            _cbFonteBobina.SelectedIndex = idx;

            // Tamanho
            int tam = _temaSelecionado.FonteBobinaTamanho > 0
                ? _temaSelecionado.FonteBobinaTamanho : 11;
            // A size of 0 or less becomes 11 first. The result is then clamped to 8..24, because
            // NumericUpDown throws when Value is outside Minimum..Maximum; for example, 30 becomes
            // 24.
            tam = Math.Max((int)_numTamanhoBobina.Minimum, Math.Min((int)_numTamanhoBobina.Maximum, tam));
            _numTamanhoBobina.Value = tam;

            // Estilos
            _cbEstiloLinha1.SelectedItem = _temaSelecionado.EstiloBobinaLinha1.ToString();
            // Matched by the enum's text against the Regular, Bold and Italic items.
            _cbEstiloLinha2.SelectedItem = _temaSelecionado.EstiloBobinaLinha2.ToString();
        }

        private void AtualizarSwatches()
        {
            // Returns early before the first theme exists or before the swatch panels are created.
            if (_temaSelecionado == null || _swatches[0] == null) return;
            // ObterCoresAtuais returns the colours in swatch order, so index i here matches
            // _nomesCores[i].
            Color[] cores = ObterCoresAtuais();
            for (int i = 0; i < _qtdSwatches; i++)
            {
                _swatches[i].BackColor = cores[i];
                // Alpha is left out; for example, (30,32,44) shows as #1E202C.
                _swatchHex[i].Text = String.Format("#{0:X2}{1:X2}{2:X2}", cores[i].R, cores[i].G, cores[i].B);
            }
            // Reel controls are refreshed in the same pass, so changing theme or resetting updates
            // both areas together.
            AtualizarControlesBobina();
        }

        private Color[] ObterCoresAtuais()
        {
            // Returns eleven colours in swatch order. Each of the last five is the custom value
            // when set, otherwise the same fallback DerivarCores uses, so a swatch matches what
            // the preview paints.
            var d = DerivarCores(_temaSelecionado);
            Color fundoBobina = (_temaSelecionado.FundoBobinaCustom != Color.Empty) ? _temaSelecionado.FundoBobinaCustom : d.FundoBobina;
            Color fundoDesc = (_temaSelecionado.FundoDescricaoCustom != Color.Empty) ? _temaSelecionado.FundoDescricaoCustom : _temaSelecionado.FundoPrincipal;
            // d.FundoHeader already includes any custom header, so an uncustomised sub-total
            // follows a custom header.
            Color fundoSub = (_temaSelecionado.FundoSubTotalCustom != Color.Empty) ? _temaSelecionado.FundoSubTotalCustom : d.FundoHeader;
            Color fundoHeader = (_temaSelecionado.FundoHeaderCustom != Color.Empty) ? _temaSelecionado.FundoHeaderCustom : d.FundoHeader;
            Color fundoFooter = (_temaSelecionado.FundoFooterCustom != Color.Empty) ? _temaSelecionado.FundoFooterCustom : d.FundoFooter;
            return new Color[] {
                _temaSelecionado.FundoPrincipal, _temaSelecionado.FundoCard, _temaSelecionado.FundoInput,
                _temaSelecionado.BordaSutil,     _temaSelecionado.AcentoPrimario, _temaSelecionado.AcentoValor,
                fundoBobina, fundoDesc, fundoSub, fundoHeader, fundoFooter
            };
        }

        /// <summary>
        /// Indices 0–5 overwrite base colours; 6–10 set custom overrides, which from then on win
        /// over the derived values. Any other index changes nothing.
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

        private void AbrirSeletorCor(int idx)
        {
            if (_temaSelecionado == null) return;
            // using disposes the dialog once it closes.
            using (var dlg = new ColorDialog())
            {
                dlg.FullOpen = true;
                dlg.AnyColor = true;
                // The dialog starts from the colour shown. Pressing OK on a derived swatch without
                // changes stores that derived colour as a custom value, and it no longer follows
                // later changes to FundoPrincipal.
                dlg.Color = ObterCoresAtuais()[idx];
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    AplicarCorPorIndice(idx, dlg.Color);
                    // Refreshes the hex text and swatch colour. A base colour change can also
                    // shift the derived swatches shown below it.
                    AtualizarSwatches();
                    pnlPreview.Invalidate();
                }
            }
        }

        private void ResetarCores()
        {
            // Null only before the first selection.
            if (_temaBaseSelecionado == null) return;
            // A fresh clone each time keeps _temaBaseSelecionado untouched, so Reset can be used
            // any number of times.
            _temaSelecionado = ClonarTema(_temaBaseSelecionado);
            AtualizarSwatches();
            pnlPreview.Invalidate();
        }

        // ── Derivação de cores ──
        private struct CoresDerivadas
        {
            /// <summary>
            /// Colours computed from a theme rather than stored in it. The text and highlight
            /// fields are used only by the preview painter.
            /// </summary>
            public Color FundoHeader, FundoFooter, FundoBobina, FundoDescricao, FundoSubTotal;
            public Color TextoSobreHeader, TextoSobreHeaderSec;
            public Color TextoPrimario, TextoSecundario;
            public Color DestaqueSobreHeader;
        }

        /// <summary>
        /// When TextoClaro is true, header, footer, reel and text get fixed colours. Otherwise they
        /// are shifted from FundoPrincipal channel by channel, clamped to 0..255 because
        /// Color.FromArgb rejects values outside that range.
        /// </summary>
        private CoresDerivadas DerivarCores(TemaVisual.TemaPredefinido t)
        {
            CoresDerivadas d = new CoresDerivadas();
            if (t.TextoClaro)
            {
                d.FundoHeader = Color.FromArgb(45, 50, 60);
                d.FundoFooter = Color.FromArgb(38, 42, 52);
                d.FundoBobina = Color.FromArgb(220, 225, 232);
                d.TextoSobreHeader = Color.FromArgb(240, 240, 245);
                d.TextoSobreHeaderSec = Color.FromArgb(180, 185, 195);
                d.DestaqueSobreHeader = Color.FromArgb(0xFF, 0xC8, 0x32);
                d.TextoPrimario = Color.FromArgb(20, 22, 30);
                d.TextoSecundario = Color.FromArgb(75, 80, 90);
            }
            else
            {
                // Example: FundoPrincipal (30,32,44) gives header (22,26,36), footer (20,22,32)
                // and reel (37,39,54). A red channel of 5 gives header red 0 instead of -3.
                d.FundoHeader = Color.FromArgb(Math.Max(0, t.FundoPrincipal.R - 8), Math.Max(0, t.FundoPrincipal.G - 6), Math.Max(0, t.FundoPrincipal.B - 8));
                d.FundoFooter = Color.FromArgb(Math.Max(0, t.FundoPrincipal.R - 10), Math.Max(0, t.FundoPrincipal.G - 10), Math.Max(0, t.FundoPrincipal.B - 12));
                d.FundoBobina = Color.FromArgb(Math.Min(255, t.FundoPrincipal.R + 7), Math.Min(255, t.FundoPrincipal.G + 7), Math.Min(255, t.FundoPrincipal.B + 10));
                d.TextoSobreHeader = Color.FromArgb(240, 240, 245);
                d.TextoSobreHeaderSec = Color.FromArgb(160, 160, 176);
                d.DestaqueSobreHeader = t.AcentoValor;
                d.TextoPrimario = Color.FromArgb(240, 240, 245);
                d.TextoSecundario = Color.FromArgb(160, 160, 176);
            }
            // Aplica customizações SOMENTE se foram realmente definidas (não-Empty)
            if (t.FundoHeaderCustom != Color.Empty) d.FundoHeader = t.FundoHeaderCustom;
            // The base values are computed first and then replaced by any non-empty custom value,
            // so a custom colour always wins.
            if (t.FundoFooterCustom != Color.Empty) d.FundoFooter = t.FundoFooterCustom;
            if (t.FundoBobinaCustom != Color.Empty) d.FundoBobina = t.FundoBobinaCustom;
            // Description falls back to the main background. Sub-total falls back to the header
            // after its custom value has been applied above, so this line must stay after those
            // overrides.
            d.FundoDescricao = (t.FundoDescricaoCustom != Color.Empty) ? t.FundoDescricaoCustom : t.FundoPrincipal;
            d.FundoSubTotal = (t.FundoSubTotalCustom != Color.Empty) ? t.FundoSubTotalCustom : d.FundoHeader;

            return d;
        }

        /// <summary>
        /// Repaints the whole mock screen from _temaSelecionado each time. Nothing is cached, which
        /// is why every edit only needs Invalidate.
        /// </summary>
        private void PnlPreview_Paint(object sender, PaintEventArgs e)
        {
            if (_temaSelecionado == null) return;

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            int w = pnlPreview.Width;
            int h = pnlPreview.Height;
            // All sizes are scaled for a 600 px tall panel; a 600 px panel gives fS 1 and a header
            // 32 px tall.
            float fS = (float)h / 600f;

            CoresDerivadas d = DerivarCores(_temaSelecionado);

            // Fundo da tela
            g.FillRectangle(new SolidBrush(_temaSelecionado.FundoPrincipal), 0, 0, w, h);

            // Header (logo + nome da loja)
            int hH = (int)(32 * fS);
            g.FillRectangle(new SolidBrush(d.FundoHeader), 0, 0, w, hH);
            // A 2 px accent line under the header, in AcentoPrimario, the same way the form's own
            // title is underlined.
            g.FillRectangle(new SolidBrush(_temaSelecionado.AcentoPrimario), 0, hH, w, 2);

            // Logo (fundo transparente, sem moldura)
            try
            {
                // Any exception while loading or drawing the logo is ignored and painting
                // continues.
                Image logo = Properties.Resources.logo;
                if (logo != null)
                {
                    // Example: hH 32 gives logoH 26, so a 200x100 image is drawn 52 px wide at
                    // (6,3).
                    int logoH = hH - 6;
                    float ratio = (float)logoH / logo.Height;
                    int logoW = (int)(logo.Width * ratio);
                    g.DrawImage(logo, 6, 3, logoW, logoH);
                }
            }
            catch { }

            using (Font fBrand = new Font("Segoe UI", 10 * fS, FontStyle.Bold))
                g.DrawString("DIAMANTE", fBrand, new SolidBrush(d.TextoSobreHeader), 30 * fS, hH / 2 - fBrand.Height / 2);
            using (Font fSelf = new Font("Segoe UI", 7 * fS))
                g.DrawString("SELF", fSelf, new SolidBrush(_temaSelecionado.AcentoPrimario), 100 * fS, hH / 2 - fSelf.Height / 2);

            // Área central (cupom fiscal)
            int areaY = hH + 4;
            int footerH = (int)(30 * fS);
            int areaH = h - areaY - footerH;
            int gap2 = (int)(4 * fS);
            // The receipt card takes two thirds of the width. The parameter card gets the rest
            // minus two gaps, and both span the height between header and footer.
            int cupomW = (int)(w * 0.66);
            int paramsW = w - cupomW - gap2 - gap2;

            // Card do cupom
            var rectCupom = new Rectangle(gap2, areaY, cupomW - gap2, areaH);
            g.FillRectangle(new SolidBrush(_temaSelecionado.FundoCard), rectCupom);

            // Header da tabela
            int thH = (int)(22 * fS);
            var rectTH = new Rectangle(rectCupom.X, rectCupom.Y, rectCupom.Width, thH);
            g.FillRectangle(new SolidBrush(d.FundoHeader), rectTH);

            string[] colunas = { "#", "PRODUTO", "QTD", "UNIT.", "TOTAL" };
            // The weights add up to 1.0, so the five columns fill the card width. The same weights
            // are reused for the rows, keeping headers and cells aligned; columns from QTD on are
            // right-aligned.
            float[] pesos = { 0.06f, 0.50f, 0.12f, 0.14f, 0.18f };
            using (Font fTh = new Font("Segoe UI", 7 * fS, FontStyle.Bold))
            {
                float xCol = rectCupom.X;
                for (int ci = 0; ci < colunas.Length; ci++)
                {
                    float cw = rectCupom.Width * pesos[ci];
                    StringFormat sf = new StringFormat { LineAlignment = StringAlignment.Center };
                    if (ci >= 2) sf.Alignment = StringAlignment.Far;
                    g.DrawString(colunas[ci], fTh, new SolidBrush(d.TextoSecundario), new RectangleF(xCol + 4, rectCupom.Y, cw - 8, thH), sf);
                    xCol += cw;
                }
            }

            // Linhas da tabela + separadores
            string[,] linhas = {
                { "2", "ABRIDOR DE GARRAFA MU...", "1,000", "28,00", "28,00" },
                { "3", "CAFE 3 CORAC DESCAFEIN...", "1,000", "29,90", "29,90" },
                { "3", "ABRIDOR DE GARRAFA MU...", "1,000", "28,00", "28,00" }
            };
            // Fixed sample rows are drawn under the table header, each rowH tall.
            int rowH = (int)(24 * fS);
            using (Font fLinha = new Font("Segoe UI", 8 * fS))
            using (Font fLinhaB = new Font("Segoe UI", 8 * fS, FontStyle.Bold))
            {
                for (int li = 0; li < linhas.GetLength(0); li++)
                {
                    int yLinha = rectCupom.Y + thH + li * rowH;
                    // Odd rows are lightened by 8 per channel, capped at 255, to stripe the table.
                    if (li % 2 == 1)
                    {
                        Color rowBg = Color.FromArgb(Math.Min(255, _temaSelecionado.FundoCard.R + 8), Math.Min(255, _temaSelecionado.FundoCard.G + 8), Math.Min(255, _temaSelecionado.FundoCard.B + 8));
                        g.FillRectangle(new SolidBrush(rowBg), rectCupom.X, yLinha, rectCupom.Width, rowH);
                    }
                    g.DrawLine(new Pen(_temaSelecionado.BordaSutil, 1), rectCupom.X, yLinha, rectCupom.Right, yLinha);

                    float xC = rectCupom.X;
                    for (int ci = 0; ci < 5; ci++)
                    {
                        float cw = rectCupom.Width * pesos[ci];
                        StringFormat sf = new StringFormat { LineAlignment = StringAlignment.Center };
                        if (ci >= 2) sf.Alignment = StringAlignment.Far;
                        // The TOTAL column uses bold text in AcentoValor; the other columns use
                        // the derived primary text colour.
                        Font f = ci == 4 ? fLinhaB : fLinha;
                        Color cor = ci == 4 ? _temaSelecionado.AcentoValor : d.TextoPrimario;
                        g.DrawString(linhas[li, ci], f, new SolidBrush(cor), new RectangleF(xC + 4, yLinha, cw - 8, rowH), sf);
                        xC += cw;
                    }
                }
            }

            // Card de parâmetros (header + TOTAL + menu)
            var rectParams = new Rectangle(cupomW + gap2, areaY, paramsW, areaH);
            // The parameter card uses the derived header colour, so header edits show in two
            // places.
            g.FillRectangle(new SolidBrush(d.FundoHeader), rectParams);
            using (Font fTot = new Font("Segoe UI", 14 * fS, FontStyle.Bold))
            {
                var sfTot = new StringFormat { Alignment = StringAlignment.Center };
                g.DrawString("TOTAL", fTot, new SolidBrush(d.TextoPrimario), new RectangleF(rectParams.X, rectParams.Y + 8, rectParams.Width, 30 * fS), sfTot);
            }

            int totalBoxY = rectParams.Y + (int)(38 * fS);
            int totalBoxH = (int)(40 * fS);
            var rectTotalBox = new Rectangle(rectParams.X + 6, totalBoxY, rectParams.Width - 12, totalBoxH);
            g.FillRectangle(new SolidBrush(_temaSelecionado.FundoPrincipal), rectTotalBox);
            using (Pen pBorda = new Pen(_temaSelecionado.BordaSutil, 1)) g.DrawRectangle(pBorda, rectTotalBox);

            using (Font fValor = new Font("Segoe UI", 18 * fS, FontStyle.Bold))
            {
                var sfv = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                // The sample total is drawn centred inside a box with the main background and the
                // subtle border.
                g.DrawString("85,90", fValor, new SolidBrush(_temaSelecionado.AcentoValor), rectTotalBox, sfv);
            }

            // Menu de opções (dentro do card)
            int btnPagY = totalBoxY + totalBoxH + (int)(12 * fS);
            int menuBtnH = (int)(36 * fS);
            var rectPagBtn = new Rectangle(rectParams.X + 6, btnPagY, rectParams.Width - 12, menuBtnH);
            g.FillRectangle(new SolidBrush(_temaSelecionado.AcentoPrimario), rectPagBtn);
            using (Font fPag = new Font("Segoe UI", 8 * fS, FontStyle.Bold))
            {
                var sfPag = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                g.DrawString("IR PARA PAGAMENTO  $", fPag, Brushes.White, rectPagBtn, sfPag);
            }

            // Three fixed menu entries, each drawn as an input-coloured box with a border.
            string[] menuItens = { "Digitar Codigo do Produto", "Cancelar Item", "Cancelar Compra" };
            int menuItemH = (int)(22 * fS);
            int menuGap = (int)(6 * fS);
            int menuY = btnPagY + menuBtnH + (int)(16 * fS);
            for (int mi = 0; mi < menuItens.Length; mi++)
            {
                int myPos = menuY + mi * (menuItemH + menuGap);
                var rectM = new Rectangle(rectParams.X + 6, myPos, rectParams.Width - 12, menuItemH);
                g.FillRectangle(new SolidBrush(_temaSelecionado.FundoInput), rectM);
                using (Pen pB = new Pen(_temaSelecionado.BordaSutil, 1)) g.DrawRectangle(pB, rectM);
                using (Font fM = new Font("Segoe UI", 6.5f * fS))
                {
                    var sfM = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                    // The third entry is drawn in a fixed reddish tone whatever the theme.
                    Color c = (mi == 2) ? Color.FromArgb(200, 140, 140) : d.TextoSecundario;
                    g.DrawString(menuItens[mi], fM, new SolidBrush(c), rectM, sfM);
                }
            }

            // Logo ampliado (abaixo do menu, dentro da coluna direita)
            int cardaY = menuY + 3 * (menuItemH + menuGap) + (int)(10 * fS);
            // Height left under the menu; the enlarged logo is drawn only when more than 20 px
            // remain.
            int cardaH = rectParams.Bottom - cardaY - (int)(10 * fS);
            if (cardaH > 20)
            {
                var rectCartao = new Rectangle(rectParams.X + 6, cardaY, rectParams.Width - 12, cardaH);
                try
                {
                    Image cartao = Properties.Resources.logo;
                    if (cartao != null)
                    {
                        // Scales by the smaller ratio so the image fits both width and height,
                        // then centres it inside the rectangle.
                        float ratioCartao = Math.Min((float)rectCartao.Width / cartao.Width, (float)rectCartao.Height / cartao.Height);
                        int cartaoW = (int)(cartao.Width * ratioCartao);
                        int cartaoH = (int)(cartao.Height * ratioCartao);
                        int cartaoX = rectCartao.X + (rectCartao.Width - cartaoW) / 2;
                        int cartaoY = rectCartao.Y + (rectCartao.Height - cartaoH) / 2;
                        g.DrawImage(cartao, cartaoX, cartaoY, cartaoW, cartaoH);
                    }
                }
                catch { }
            }

            // Footer
            int fY = h - footerH;
            // The footer mirrors the header: derived background with a 2 px accent line along its
            // top edge.
            g.FillRectangle(new SolidBrush(d.FundoFooter), 0, fY, w, footerH);
            g.FillRectangle(new SolidBrush(_temaSelecionado.AcentoPrimario), 0, fY, w, 2);
            using (Font fFooter = new Font("Segoe UI", 8 * fS, FontStyle.Bold))
                g.DrawString("Item adicionado com sucesso", fFooter, new SolidBrush(d.TextoPrimario), 10, fY + footerH / 2 - fFooter.Height / 2);
        }

        private void BtnAplicar_Click(object sender, EventArgs e)
        {
            // Nothing to apply before a theme is selected.
            if (_temaSelecionado == null) return;
            // The theme is applied and then saved through TemaVisual. Other forms are refreshed
            // afterwards, so they read the new values.
            TemaVisual.AplicarTemaPredefinido(_temaSelecionado);
            TemaVisual.SalvarTemaConfig(_temaSelecionado);

            // Aplica em todos os formulários que implementam ReaplicarTema (caixa, etc.)
            int formulariosAtualizados = 0;
            foreach (Form f in Application.OpenForms)
            {
                // This dialog is skipped; it is about to close.
                if (f == this) continue;
                try
                {
                    // Looks for a public instance method named ReaplicarTema on each other open
                    // form and calls it with no arguments. Any exception, including one thrown
                    // inside that method, is swallowed, so one form cannot stop the rest.
                    var metodo = f.GetType().GetMethod("ReaplicarTema", BindingFlags.Instance | BindingFlags.Public);
                    if (metodo != null)
                    {
                        metodo.Invoke(f, null);
                        formulariosAtualizados++;
                    }
                }
                catch { }
            }

            FrmMensagem.Sucesso("Tema aplicado!", "Sucesso");

            // Setting DialogResult to OK lets the caller of ShowDialog tell apply from cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Shared by the Cancel button and Escape. It reapplies the constructor snapshot, then
        /// closes with DialogResult Cancel.
        /// </summary>
        private void Cancelar()
        {
            // Restaura tema original (caso tenha aplicado localmente para visualização)
            TemaVisual.AplicarTemaPredefinido(_temaOriginal);
            DialogResult = DialogResult.Cancel;
            Close();
        }

        // ── Variações Harmônicas ────────────────────────────────────────
        private void AbrirPopupVariacoes()
        {
            // The popup needs a working theme to build suggestions from and to write the chosen
            // pair into.
            if (_temaSelecionado == null) return;

            // The list comes from VariacoesHarmonicas for the working theme; its count sets the
            // popup height.
            var lista = VariacoesHarmonicas.Gerar(_temaSelecionado);

            using (var pop = new Form())
            {
                pop.Text = "Variações Harmônicas";
                pop.FormBorderStyle = FormBorderStyle.FixedDialog;
                pop.StartPosition = FormStartPosition.CenterParent;
                pop.MinimizeBox = false;
                pop.MaximizeBox = false;
                pop.BackColor = TemaVisual.FundoPrincipal;
                pop.ForeColor = TemaVisual.TextoPrimario;
                // Grows by 70 per entry while rows step by 68. Example: four variations give 60 +
                // 280 + 70 = 410 px, with the buttons at y 335.
                pop.ClientSize = new Size(560, 60 + lista.Count * 70 + 70);

                var lblTitulo = new Label
                {
                    Text = "💡 VARIAÇÕES PARA \"" + _temaSelecionado.Nome.ToUpper() + "\"",
                    Font = new Font("Segoe UI", 12, FontStyle.Bold),
                    ForeColor = TemaVisual.AcentoPrimario,
                    AutoSize = false,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Location = new Point(0, 12),
                    Size = new Size(pop.ClientSize.Width, 30)
                };
                pop.Controls.Add(lblTitulo);

                int y = 55;
                // escolhida stays null until a row is clicked. Pressing apply with nothing chosen
                // just closes the popup.
                VariacoesHarmonicas.Variacao escolhida = null;
                var linhas = new List<Panel>();

                foreach (var v in lista)
                {
                    // A local copy captured by this row's click handler.
                    var variacaoCapturada = v;
                    var linha = new Panel
                    {
                        Location = new Point(20, y),
                        Size = new Size(pop.ClientSize.Width - 40, 60),
                        BackColor = TemaVisual.FundoCard,
                        Cursor = Cursors.Hand
                    };

                    // Preview: 2 swatches grandes + nome + descrição
                    var prevPrim = new Panel
                    {
                        Location = new Point(12, 14), Size = new Size(32, 32),
                        BackColor = variacaoCapturada.AcentoPrimario, BorderStyle = BorderStyle.FixedSingle
                    };
                    var prevVal = new Panel
                    {
                        Location = new Point(50, 14), Size = new Size(32, 32),
                        BackColor = variacaoCapturada.AcentoValor, BorderStyle = BorderStyle.FixedSingle
                    };
                    linha.Controls.Add(prevPrim);
                    linha.Controls.Add(prevVal);

                    var lblNome = new Label
                    {
                        Text = variacaoCapturada.Nome, Font = new Font("Segoe UI", 11, FontStyle.Bold),
                        ForeColor = TemaVisual.TextoPrimario, AutoSize = true,
                        Location = new Point(98, 10), BackColor = Color.Transparent
                    };
                    linha.Controls.Add(lblNome);

                    var lblDesc = new Label
                    {
                        Text = variacaoCapturada.Descricao, Font = new Font("Segoe UI", 9, FontStyle.Regular),
                        ForeColor = TemaVisual.TextoSecundario, AutoSize = true,
                        Location = new Point(98, 32), BackColor = Color.Transparent
                    };
                    linha.Controls.Add(lblDesc);

                    // Every child control of the row gets this handler, because clicks on a child
                    // do not reach the parent panel. It records the choice and highlights only
                    // this row.
                    EventHandler sel = (s, e) =>
                    {
                        escolhida = variacaoCapturada;
                        foreach (var l in linhas) l.BackColor = TemaVisual.FundoCard;
                        linha.BackColor = TemaVisual.FundoInput;
                    };
                    linha.Click += sel; prevPrim.Click += sel; prevVal.Click += sel;
                    lblNome.Click += sel; lblDesc.Click += sel;

                    linhas.Add(linha);
                    pop.Controls.Add(linha);
                    y += 68;
                }

                // Botões
                var btnAplicar = new Button
                {
                    Text = "APLICAR ESTA VARIAÇÃO",
                    Font = new Font("Segoe UI", 10, FontStyle.Bold),
                    BackColor = TemaVisual.AcentoSucesso,
                    ForeColor = Color.White,
                    FlatStyle = FlatStyle.Flat,
                    Size = new Size(220, 38),
                    Location = new Point(60, y + 8)
                };
                btnAplicar.FlatAppearance.BorderSize = 0;
                // Copies only the two accent colours into the working theme. Nothing reaches the
                // system until the main apply button is pressed.
                btnAplicar.Click += (s, e) =>
                {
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
                pop.Controls.Add(btnAplicar);

                var btnCancelarPop = new Button
                {
                    Text = "CANCELAR",
                    Font = new Font("Segoe UI", 10, FontStyle.Bold),
                    BackColor = TemaVisual.BotaoPerigo,
                    ForeColor = Color.White,
                    FlatStyle = FlatStyle.Flat,
                    Size = new Size(140, 38),
                    Location = new Point(300, y + 8)
                };
                btnCancelarPop.FlatAppearance.BorderSize = 0;
                btnCancelarPop.Click += (s, e) => { pop.DialogResult = DialogResult.Cancel; pop.Close(); };
                pop.Controls.Add(btnCancelarPop);

                // Shown modally over this form; using disposes the popup and its controls when it
                // closes.
                pop.ShowDialog(this);
            }
        }
    }
}
