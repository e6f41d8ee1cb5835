using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;               // FormataColunaDataGrid

/// <summary>
/// Formata DataGridViews com visual moderno: header escuro,
/// fonte configurável, zebra formatting e altura de linha maior
/// para área de toque, seguindo a paleta do tema ativo (TemaVisual).
/// </summary>
namespace FORMSNFCE
{
    public static class FormatadorGradeModerno
    {
        /// <summary>
        /// Formata o DataGridView resolvendo cabeçalhos, larguras, formatos,
        /// alinhamento e visibilidade das colunas a partir da lista recebida,
        /// aplicando o visual moderno e o tema ativo do Self Checkout.
        /// </summary>
        /// <param name="dgv">DataGridView a ser formatado.</param>
        /// <param name="colunas">Especificações de colunas (UTEIS.FormataColunaDataGrid).</param>
        /// <param name="tamanhoFonte">Fonte do miolo.</param>
        /// <param name="alturaLinha">Altura das linhas em px.</param>
        /// <param name="alturaHeader">Altura do header em px.</param>
        /// <param name="tamanhoFonteHeader">Fonte do header (default igual ao miolo).</param>
        /// <param name="nomeFonte">Família tipográfica (default "Segoe UI").</param>
        public static void FormatarGrade(
            DataGridView dgv,
            List<FormataColunaDataGrid> colunas,
            int tamanhoFonte,
            int alturaLinha,
            int alturaHeader,
            int tamanhoFonteHeader = 0,
            string nomeFonte = "Segoe UI")
        {
            // A null grid is ignored without raising an error.
            if (dgv == null) return;

            // Zero or a negative size means the header uses the same font size as the rows.
            if (tamanhoFonteHeader <= 0) tamanhoFonteHeader = tamanhoFonte;

            // These Font instances are assigned to the grid styles and stay in use after the
            // method returns, so they are not disposed here.
            var fonteMiolo = new Font(nomeFonte, tamanhoFonte);
            var fonteHeader = new Font(nomeFonte, tamanhoFonteHeader, FontStyle.Bold);

            // ============================================================
            // DIMENSÕES
            // ============================================================
            dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None; // O mais importante
            // Changing only RowTemplate affects new rows. The loop on the next lines also resizes
            // rows that are already loaded.
            dgv.RowTemplate.Height = alturaLinha;
            // The fixed header height needs a header size mode other than AutoSize. This method
            // sets that mode just after.
            dgv.ColumnHeadersHeight = alturaHeader;
            foreach (DataGridViewRow row in dgv.Rows) row.Height = alturaLinha;

            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;

            // Permite ajustar larguras de colunas pelo operador
            dgv.AllowUserToResizeRows = false;
            // With no new-row line, dgv.Rows and dgv.Columns line up only with real data.
            dgv.AllowUserToAddRows = false;       // Sem linha fantasma
            dgv.AllowUserToDeleteRows = false;    // Sem deleção visual direta
            dgv.AllowUserToResizeColumns = true;  // Permite ajustar a largura da coluna
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.MultiSelect = false;
            dgv.ReadOnly = true;                  // Somente leitura por padrão
            dgv.RowHeadersVisible = false;        // Esconde mini-coluna lateral inútil

            // ============================================================
            // COR A PARTIR DO TEMA
            //
            // dgv.EnableHeadersVisualStyles = false faz o cabeçalho usar
            // o ColumnHeadersDefaultCellStyle em vez do estilo visual do SO.
            // ============================================================
            dgv.EnableHeadersVisualStyles = false;
            dgv.BorderStyle = BorderStyle.None;                  // Some com a borda 3D grosseira do Windows
            dgv.BackgroundColor = TemaVisual.FundoPrincipal;     // Fundo do canvas (atrás das linhas)
            dgv.GridColor = TemaVisual.BordaSutil;               // Linha de grade discreta
            dgv.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal; // Apenas horizontal (padrão moderno)
            dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;  // Header sem borda 3D

            // Cor das linhas alternadas: derivada do fundo do card do tema
            var fundoCard = TemaVisual.FundoCard;
            Color zebra;
            // Light or dark is decided by the sum of the channels, out of 765. Example: (240, 240,
            // 240) sums to 720, so the zebra becomes (230, 230, 230). A dark card at (30, 30, 40)
            // becomes (42, 42, 54), with extra blue.
            if (fundoCard.R + fundoCard.G + fundoCard.B >= 380)
            {
                // Fundo claro ⇒ zebra escurece
                zebra = Color.FromArgb(
                    Math.Max(0, fundoCard.R - 10),
                    Math.Max(0, fundoCard.G - 10),
                    Math.Max(0, fundoCard.B - 10));
            }
            else
            {
                // Fundo escuro ⇒ zebra clareia
                zebra = Color.FromArgb(
                    Math.Min(255, fundoCard.R + 12),
                    Math.Min(255, fundoCard.G + 12),
                    Math.Min(255, fundoCard.B + 14));
            }

            // ============================================================
            // ESTILOS POR CONTEXTO
            // ============================================================
            var headerStyle = dgv.ColumnHeadersDefaultCellStyle;
            headerStyle.BackColor = TemaVisual.FundoHeader;
            headerStyle.ForeColor = TemaVisual.TextoSobreHeader;
            headerStyle.Font      = fonteHeader;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.Padding   = new Padding(8, 0, 8, 0);
            // The header selection colors match the header's normal colors, so clicking a header
            // does not make it look selected.
            headerStyle.SelectionBackColor = TemaVisual.FundoHeader;
            headerStyle.SelectionForeColor = TemaVisual.TextoSobreHeader;

            // Normal rows take the card color and alternating rows take the zebra color. Both use
            // the same font and padding so the heights stay even.
            dgv.RowsDefaultCellStyle.BackColor = fundoCard;
            dgv.RowsDefaultCellStyle.ForeColor = TemaVisual.TextoPrimario;
            dgv.RowsDefaultCellStyle.Font      = fonteMiolo;
            dgv.RowsDefaultCellStyle.Padding   = new Padding(6, 0, 6, 0);

            dgv.AlternatingRowsDefaultCellStyle.BackColor = zebra;
            dgv.AlternatingRowsDefaultCellStyle.ForeColor = TemaVisual.TextoPrimario;
            dgv.AlternatingRowsDefaultCellStyle.Font      = fonteMiolo;
            dgv.AlternatingRowsDefaultCellStyle.Padding   = new Padding(6, 0, 6, 0);

            // Selection is set on DefaultCellStyle so it applies to both normal and alternating
            // rows.
            dgv.DefaultCellStyle.SelectionBackColor = TemaVisual.AcentoPrimario;
            dgv.DefaultCellStyle.SelectionForeColor = Color.White;
            dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.False;

            // ============================================================
            // COLUNAS (cabeçalho, largura, visibilidade, formato e
            // alinhamento), na ordem das colunas da grade
            // ============================================================
            if (colunas == null || colunas.Count == 0) return;

            // Specs are matched to columns by position, not by name. The first spec formats column
            // 0, and so on.
            int indiceColuna = 0;
            foreach (var coluna in colunas)
            {
                // Specs beyond the number of grid columns are ignored.
                if (indiceColuna >= dgv.Columns.Count) break;

                // --- Cabeçalho e largura
                dgv.Columns[indiceColuna].HeaderText = coluna.NomeColuna ?? "";
                // Width is only set when TamanhoColuna converts to an integer. A null or
                // non-numeric value keeps the current width.
                if (int.TryParse(coluna.TamanhoColuna?.ToString(), out int largura))
                {
                    dgv.Columns[indiceColuna].Width = largura;
                }

                // --- Formato (moeda/data/inteiro/booleano)
                dgv.Columns[indiceColuna].DefaultCellStyle.Format =
                    coluna.FormatoColuna?.ToString() ?? "";

                // --- Visibilidade: valor preenchido ⇒ oculta
                if (!string.IsNullOrEmpty(coluna.InvisivelColuna?.ToString()))
                {
                    // Any non-empty text, even "0" or "false", hides the column. The same rule
                    // applies to locking and alignment below.
                    dgv.Columns[indiceColuna].Visible = false;
                }

                // --- Travamento individual: valor preenchido ⇒ somente leitura
                if (!string.IsNullOrEmpty(coluna.TravarColuna?.ToString()))
                {
                    // It has no visible effect while dgv.ReadOnly is true, which this method sets
                    // above.
                    dgv.Columns[indiceColuna].ReadOnly = true;
                }

                // --- Alinhamento: valor preenchido ⇒ direita
                if (!string.IsNullOrEmpty(coluna.AlinharColuna?.ToString()))
                {
                    // There is no way to force left alignment. A blank value keeps the default
                    // alignment.
                    dgv.Columns[indiceColuna].DefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleRight;
                }

                // The index only counts specs that were applied, so the loop below starts exactly
                // at the first column without a spec.
                indiceColuna++;
            }

            // Oculta colunas extras no DataGridView caso a fonte de dados
            // traga mais colunas que o número de formatadores
            for (int i = indiceColuna; i < dgv.Columns.Count; i++)
            {
                // Hides columns without a spec. If colunas is null or empty, the method returns
                // earlier and every column stays visible.
                dgv.Columns[i].Visible = false;
            }
        }
    }
}
