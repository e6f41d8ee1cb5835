/*
 * Reads tables for trib_cclasstrib, trib_cst and trib_credito_presumido from a local CSV or Excel
 * file, or from a CSV URL, into a DataTable and shows it in the grid. It then reshapes that table
 * to fit the chosen destination and upserts it through the form's SqlConnection. Loading fills
 * _preview, records the source in _fonteAtual and sets _isExcelLocal; the sheet combo handler and
 * ToggleUi both read these. Loading runs straight after a file is picked. The import step changes
 * that same _preview in place: it renames columns, adds missing ones, normalizes flags and dates
 * and drops rows without a key, then builds a column mapping and calls UpsertAsync. The nested
 * ImportHelpers class and the internal static helpers hold the column and value routines used
 * during import.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using ExcelDataReader;
using static UTEIS.UteisReformaTributaria;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmImportaTabelaCclassTrib : Form
    {
        // === CAMPOS obrigatórios ===
        private readonly SqlConnection _conn;
        /// <summary>
        /// Trimmed text of txtFonte from the last load. The sheet handler rereads the Excel file
        /// from this path, so it has to stay set while _isExcelLocal is true.
        /// </summary>
        private string _fonteAtual;
        /// <summary>
        /// True only after a load from a .xls or .xlsx path. It gates sheet switching in
        /// cboPlanilha_SelectedIndexChanged and decides whether ToggleUi re-enables the sheet
        /// combo. Each load resets it to false before choosing a branch.
        /// </summary>
        private bool _isExcelLocal;
        /// <summary>
        /// The same DataTable object that is bound to dgvPreview. The import step renames, adds and
        /// removes its columns and rows in place, so the grid shows those changes, and a second
        /// import starts from the already reshaped table.
        /// </summary>
        private DataTable _preview;               // <-- guarda o que o grid está exibindo

        /// <summary>
        /// Stores the connection that the import later passes to UpsertAsync. It then sets the UI
        /// defaults: the file source is selected and the sheet combo stays disabled until an Excel
        /// load fills it.
        /// </summary>
        public FrmImportaTabelaCclassTrib(SqlConnection conn)
        {
            try
            {
                InitializeComponent();
                _conn = conn ?? throw new ArgumentNullException(nameof(conn));


                // Defaults de UI
                rdbArquivo.Checked = true;
                // The order of these items fixes the indices the sheet handler uses: 0 is
                // trib_cclasstrib, 1 is trib_cst and 2 is trib_credito_presumido. Index 0 is the
                // starting destination.
                cboDestino.Items.AddRange(new object[] { "trib_cclasstrib", "trib_cst","trib_credito_presumido" });
                cboDestino.SelectedIndex = 0;

                // Evento de troca de planilha (ComboBox "Planilha")
                cboPlanilha.Enabled = false;
                // The handler returns early unless an Excel file has been loaded, so selection
                // changes before a load do nothing.
                cboPlanilha.SelectedIndexChanged += cboPlanilha_SelectedIndexChanged;
            }
            catch
            {
            }
        }

        // === HANDLERS ===
        private void btnEscolherArquivo_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = "Planilhas|*.xlsx;*.xls;*.csv|Todos|*.*";

                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    txtFonte.Text = ofd.FileName;
                    // Runs the load directly, with a null sender and null args. A file load has no
                    // await, so it finishes before the next line runs, including ToggleUi(false)
                    // in its finally block. That matters because ToggleUi(false) re-enables
                    // cboDestino, and the next line disables it again.
                    btnCarregar_Click(null, null);
                    cboDestino.Enabled = false;
                }
            }
        }

        /// <summary>
        /// An async void handler that reads the source into _preview and binds it to the grid. A
        /// file ending in .csv goes to ReadCsvToDataTable. A .xls or .xlsx file lists its sheets
        /// and reads the first one. URL mode accepts only a .csv URL and downloads its bytes. Any
        /// exception appears in a message box, and the finally block restores the UI even after the
        /// early returns.
        /// </summary>
        private async void btnCarregar_Click(object sender, EventArgs e)
        {
            try
            {
                ToggleUi(true);
                // Clearing the grid and _preview first means a failed or rejected load leaves
                // nothing to import. btnImportar_Click then reports that data must be loaded
                // first.
                dgvPreview.DataSource = null;
                _preview = null;

                // Old sheet names are dropped on every load; only the Excel branch refills them.
                cboPlanilha.Items.Clear();
                cboPlanilha.Enabled = false;

                if (string.IsNullOrWhiteSpace(txtFonte.Text))
                {
                    MessageBox.Show("Informe o caminho do arquivo ou a URL do CSV.");
                    return;
                }

                // Extension checks and reading both use the trimmed value, so spaces around the
                // text box entry don't break the '.csv' or '.xlsx' suffix test.
                _fonteAtual = txtFonte.Text.Trim();
                _isExcelLocal = false;

                if (rdbArquivo.Checked)
                {
                    // The extension test ignores case, so 'TABELA.CSV' takes the CSV branch.
                    if (_fonteAtual.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
                    {
                        // chkCabecalho.Checked tells the reader whether the first row holds
                        // headers. With sanitizeHeaders false, header cleanup is left to
                        // NormalizePreviewHeaders on the next line.
                        _preview = UTEIS.ExcelCsvImporter.ReadCsvToDataTable(_fonteAtual, chkCabecalho.Checked, //o importador separa tanto por "," quanto por ";"
                            sanitizeHeaders: false);
                        NormalizePreviewHeaders(_preview);
                    }
                    else if (_fonteAtual.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ||
                             _fonteAtual.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase))
                    {
                        // Set before the combo is filled. Setting SelectedIndex below raises
                        // SelectedIndexChanged, and the handler then already finds an Excel source
                        // and loads that sheet.
                        _isExcelLocal = true;

                        // preenche o combo de planilhas
                        var sheets = GetExcelSheetNames(_fonteAtual);
                        // A workbook with no sheets ends the load through the catch block, which
                        // shows the message after the 'Erro ao carregar' prefix.
                        if (sheets.Count == 0)
                            throw new Exception("Nenhuma planilha/aba encontrada no arquivo.");

                        cboPlanilha.Items.AddRange(sheets.Cast<object>().ToArray());
                        cboPlanilha.Enabled = true;
                        // This assignment fires cboPlanilha_SelectedIndexChanged. That handler
                        // reads the first sheet and may preset cboDestino from the sheet name. The
                        // read below then replaces _preview with a fresh copy of the same sheet.
                        cboPlanilha.SelectedIndex = 0; // escolhe a primeira por padrão

                        // preview inicial da primeira aba
                        var sheetInicial = cboPlanilha.SelectedItem.ToString();
                        _preview = UTEIS.ExcelCsvImporter.ReadExcelToDataTable(
                            _fonteAtual, chkCabecalho.Checked, sheetName: sheetInicial, sheetIndex: 0, sanitizeHeaders: false);
                        NormalizePreviewHeaders(_preview);
                    }
                    else
                    {
                        MessageBox.Show("Extensão não suportada. Use .csv, .xls ou .xlsx.");
                        return;
                    }
                }
                else
                {
                    // URL mode only checks that the text ends with '.csv', so a URL with a query
                    // string after the file name fails this test.
                    if (!_fonteAtual.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show("Para URL, informe um CSV (terminando com .csv).");
                        return;
                    }
                    // The HttpClient lives only for this one download. This await is the only
                    // point where the load yields, so in URL mode a direct caller carries on
                    // before the preview is ready.
                    using (var http = new System.Net.Http.HttpClient())
                    {
                        var bytes = await http.GetByteArrayAsync(_fonteAtual);
                        // Headers read from a URL skip NormalizePreviewHeaders, so they keep
                        // spaces, hyphens, slashes and accents. Aliases in the import step such as
                        // 'CST-IBS/CBS' can match only on this path.
                        _preview = UTEIS.ExcelCsvImporter.ReadCsvBytesToDataTable(bytes, chkCabecalho.Checked, false);
                    }
                }

                // A source with headers but no data rows counts as empty and is not bound to the
                // grid.
                if (_preview == null || _preview.Rows.Count == 0)
                {
                    MessageBox.Show("Nada para pré-visualizar.");
                    return;
                }

                dgvPreview.DataSource = _preview;
                // Shows the counts, for example 'Pré-visualização: 120 linhas, 14 colunas.'
                lblStatus.Text = $"Pré-visualização: {_preview.Rows.Count} linhas, {_preview.Columns.Count} colunas.";

            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao carregar: " + ex.Message);
            }
            finally
            {
                // Also runs after the early returns. It re-enables the buttons and cboDestino, and
                // re-enables cboPlanilha only when _isExcelLocal is true.
                ToggleUi(false);
            }
        }
        /// <summary>
        /// Rereads the chosen sheet from the Excel file, rebinds the grid and presets the
        /// destination from the sheet name. It returns without doing anything for CSV or URL
        /// sources, before any load, or when no item is selected.
        /// </summary>
        private void cboPlanilha_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_isExcelLocal) return;
                if (string.IsNullOrEmpty(_fonteAtual)) return;
                if (cboPlanilha.SelectedItem == null) return;

                var sheet = cboPlanilha.SelectedItem.ToString();
                // Uses the current state of chkCabecalho, so ticking or clearing that box and then
                // switching sheets changes how the first row is treated.
                _preview = UTEIS.ExcelCsvImporter.ReadExcelToDataTable(
                    _fonteAtual, chkCabecalho.Checked, sheetName: sheet, sheetIndex: 0, sanitizeHeaders: false);
                NormalizePreviewHeaders(_preview);

                dgvPreview.DataSource = _preview;
                lblStatus.Text = $"Pré-visualização ({sheet}): {_preview.Rows.Count} linhas, {_preview.Columns.Count} colunas.";

                // Sheet names map to destination indices: 'CST' selects 1 (trib_cst), 'cClass'
                // selects 0 (trib_cclasstrib) and 'cCredPres' selects 2 (trib_credito_presumido).
                // Matching is exact and case-sensitive. Any other sheet name leaves the previous
                // destination selected.
                if (cboPlanilha.Text == "CST")
                {
                    cboDestino.SelectedIndex = 1;
                }
                if (cboPlanilha.Text == "cClass")
                {
                    cboDestino.SelectedIndex = 0;
                }
                if (cboPlanilha.Text == "cCredPres")
                {
                    cboDestino.SelectedIndex = 2;
                }

                // Keeps the destination tied to the sheet. ToggleUi(false) after a load or an
                // import turns the combo back on.
                cboDestino.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao trocar de planilha: " + ex.Message);
            }
        }
        /// <summary>
        /// Checks that a preview and a destination exist, reshapes _preview into the destination's
        /// column names and value formats, then upserts it and shows the inserted, updated and
        /// ignored counts. Each destination has its own block, and trib_cst runs through two blocks
        /// in a row. Every change is made to _preview itself, which is also the grid's data source.
        /// </summary>
        private async void btnImportar_Click(object sender, EventArgs e)
        {
            try
            {
                // Keeps the import button disabled for the whole import, including the awaited
                // upsert, so a second click can't start another import on the same table.
                ToggleUi(true);

                // 1) Precisa ter dados no preview
                if (_preview == null || _preview.Rows.Count == 0)
                {
                    MessageBox.Show("Carregue a planilha/CSV primeiro.");
                    return;
                }

                // 2) Destino escolhido
                string destino = (cboDestino.SelectedItem ?? "").ToString();
                // SelectedItem is null when nothing is selected. The '?? ""' above turns that into
                // an empty string, which this check catches.
                if (string.IsNullOrWhiteSpace(destino))
                {
                    MessageBox.Show("Escolha a tabela de destino.");
                    return;
                }
                // >>> PADRONIZAÇÃO ESPECÍFICA para trib_credito_presumido <<<
                if (destino.Equals("trib_credito_presumido", StringComparison.OrdinalIgnoreCase))
                {
                    // Renomeia cabeçalhos de origem -> colunas reais do banco
                    ImportHelpers.RenameIfExists(_preview, "cCredPres", "codigo"); //OK
                    // Each rename matches the source header ignoring case and does nothing when
                    // the header is absent. Renaming onto a name another column already uses makes
                    // the DataTable throw, and the catch reports it.
                    ImportHelpers.RenameIfExists(_preview, "Descricao", "descricao"); //OK
                    ImportHelpers.RenameIfExists(_preview, "LC2142025", "lc_referencia");//OK
                    ImportHelpers.RenameIfExists(_preview, "ApropriaviaNF", "apropria_dfe");//OK
                    ImportHelpers.RenameIfExists(_preview, "Apropriaviaevento", "apropria_evento");//OK
                    ImportHelpers.RenameIfExists(_preview, "IndDeduzCredPres", "deduz_credito");//OK
                    ImportHelpers.RenameIfExists(_preview, "IndCredPresIBS", "aplica_ibs");//OK
                    ImportHelpers.RenameIfExists(_preview, "IndCredPresCBS", "aplica_cbs");//OK
                    ImportHelpers.RenameIfExists(_preview, "AliquotaIBS", "aliquota_ibs_texto");//OK
                    ImportHelpers.RenameIfExists(_preview, "AliquotaCBS", "aliquota_cbs_texto");//OK
                    ImportHelpers.RenameIfExists(_preview, "cClassnotareferenc", "cclasstrib_ref_codigo");//OK
                    ImportHelpers.RenameIfExists(_preview, "dIniVig", "vigencia_inicio");
                    ImportHelpers.RenameIfExists(_preview, "dFimVig", "vigencia_fim");

                    // Garante presença das colunas esperadas (opcionais podem não existir no arquivo)
                    ImportHelpers.AddColumnIfMissing(_preview, "codigo", typeof(string));
                    // Only codigo, descricao and the two validity dates are guaranteed here. They
                    // are added as NULL columns when missing; the other renamed columns exist only
                    // if the file had them.
                    ImportHelpers.AddColumnIfMissing(_preview, "descricao", typeof(string));
                    ImportHelpers.AddColumnIfMissing(_preview, "vigencia_inicio", typeof(string));
                    ImportHelpers.AddColumnIfMissing(_preview, "vigencia_fim", typeof(string));

                    // Normalizações
                    ImportHelpers.TrimStringCols(_preview, "codigo", "descricao", "lc_referencia", "cclasstrib_ref_codigo");
                    // Flag text is matched case-insensitively. 1/true/sim/s/y/yes/x become '1',
                    // and 0/false/nao/não/n/no become '0'. Blanks, '?' and anything else become
                    // NULL. For example, ' S ' becomes '1' and 'talvez' becomes NULL.
                    ImportHelpers.NormalizeFlags(_preview,
                        "apropria_dfe", "apropria_evento", "deduz_credito",
                        "aplica_ibs", "aplica_cbs");
                    // Each date cell becomes 'yyyy-MM-dd' text or NULL. For example, '31/05/2025'
                    // becomes '2025-05-31'. Text that isn't recognized becomes NULL rather than
                    // stopping the import.
                    ImportHelpers.NormalizeDateCol(_preview, "vigencia_inicio"); // aceita yyyyMMdd ou pt-BR
                    ImportHelpers.NormalizeDateCol(_preview, "vigencia_fim");

                    // Remove linhas sem codigo (PK)
                    ImportHelpers.DropRowsWhereEmpty(_preview, "codigo");
                }


                // ===== PADRONIZAÇÃO DOS CABEÇALHOS / TIPOS DO PREVIEW =====
                // A ideia: renomear, garantir colunas faltantes, converter tipos e normalizar booleanos.

                if (destino.Equals("trib_cst", StringComparison.OrdinalIgnoreCase))
                {
                    // 1) Renomear colunas de origem -> colunas da tabela
                    RenameColumn(_preview, "CST-IBS/CBS", "cst_codigo");
                    // Several aliases target cst_codigo, and each rename acts on the first column
                    // that matches ignoring case. Once one alias has produced cst_codigo, a later
                    // alias that still finds a different column would ask for a duplicate name,
                    // and the DataTable throws.
                    RenameColumn(_preview, "CST_IBSCBS", "cst_codigo");
                    RenameColumn(_preview, "CST",        "cst_codigo");

                    // Order matters here. 'DescricaoCST_IBSCBS' is turned into descricao in this
                    // group, so the cst_descricao alias for that same name further down no longer
                    // finds it. 'Descricao' also matches an existing 'descricao' column ignoring
                    // case and renames it to itself.
                    RenameColumn(_preview, "Descrição CST-IBS/CBS", "descricao");
                    RenameColumn(_preview, "Descricao CST-IBS/CBS", "descricao");
                    RenameColumn(_preview, "DescricaoCST_IBSCBS",   "descricao");
                    RenameColumn(_preview, "Descricao", "descricao");


                    // Renaming a column to its own name only changes its casing to the listed
                    // spelling; for example, 'IND_GIBSCBSMONO' becomes 'ind_gIBSCBSMono'.
                    RenameColumn(_preview, "ind_gIBSCBSMono", "ind_gIBSCBSMono");

                    // indNFe and indNFCe are set to '1' in every row only when the source lacks
                    // those columns. Existing values are left for flag normalization.
                    AddColumnWithDefault(_preview, "indNFe", "1");
                    AddColumnWithDefault(_preview, "indNFCe", "1");
                   
                    // By this point the first group of renames has already used up these aliases,
                    // so this second pass finds nothing unless a column was missed there.
                    RenameColumn(_preview, "CST_IBSCBS",   "cst_codigo");
                    RenameColumn(_preview, "CST-IBS/CBS",  "cst_codigo");
                    RenameColumn(_preview, "CST",          "cst_codigo");

                    RenameColumn(_preview, "DescricaoCST_IBS",                "cst_descricao");
                    RenameColumn(_preview, "DescriçãoCST_IBS",                "cst_descricao");
                    RenameColumn(_preview, "DescricaoCST_IBSCBS",             "cst_descricao");
                    RenameColumn(_preview, "DescriçãoCST_IBSCBS",             "cst_descricao");
                   
                    RenameColumn(_preview, "ind_gIBSCBS",     "ind_gIBSCBS");
                    RenameColumn(_preview, "ind_gIBSCBSMono", "ind_gIBSCBSMono"); //mono = ret N/TAG
                    RenameColumn(_preview, "ind_gRed",        "ind_gRed");
                    RenameColumn(_preview, "ind_gDif",        "ind_gDif");
                    RenameColumn(_preview, "ind_gTransfCred", "ind_gTransfCred");

                    RenameColumn(_preview, "indNFe",          "indNFe");
                    RenameColumn(_preview, "indNFCe",         "indNFCe");
                    RenameColumn(_preview, "indCTe",          "indCTe");
                    RenameColumn(_preview, "indCteOS",        "indCteOS");
                    RenameColumn(_preview, "indBPe",          "indBPe");
                    RenameColumn(_preview, "indBPeTM",        "indBPeTM");
                    RenameColumn(_preview, "indNF3e",         "indNF3e");
                    RenameColumn(_preview, "indNFCom",        "indNFCom");
                    RenameColumn(_preview, "indNFSe",         "indNFSe");

                    // 3) Trim em codigo e filtrar 3 dígitos (códigos CST válidos)
                    foreach (DataRow r in _preview.Rows)
                    {
                        // Trimming codes first lets a value like ' 000 ' pass the three-digit
                        // filter below.
                        if (_preview.Columns.Contains("cst_codigo") && r["cst_codigo"] != DBNull.Value)
                            r["cst_codigo"] = r["cst_codigo"].ToString().Trim();
                    }

                    // Drops each row whose trimmed cst_codigo is not exactly three digits. '000'
                    // and '410' stay, while '41', 'A10' and NULL or empty cells go. The rows are
                    // gathered with ToList first, because the Rows collection can't change while
                    // it is being enumerated.
                    _preview.AsEnumerable()
                           .Where(r => !System.Text.RegularExpressions.Regex
                                  .IsMatch(Convert.ToString(r["cst_codigo"]).Trim(), @"^\d{3}$"))
                           .ToList()
                           .ForEach(r => _preview.Rows.Remove(r));

                    // 4) Booleanos “modernos”
                    var modernFlags = new[] { "ind_gIBSCBS", "ind_gIBSCBSMono", "ind_gRed", "ind_gDif",
                          "ind_gTransfCred", "indNFe", "indNFCe", "indCTe", "indCteOS", "indBPe", "indBPeTM",
                          "indNF3e", "indNFCom", "indNFSe" };
                    // This unqualified call resolves to the form's private instance method, which
                    // takes the array directly. It maps the same values as
                    // ImportHelpers.NormalizeFlags and skips columns that aren't in the table.
                    NormalizeFlags(_preview, modernFlags);
                }
                else if (destino.Equals("trib_cclasstrib", StringComparison.OrdinalIgnoreCase))
                {
                    // 1) Renomear
                  
                    RenameColumn(_preview, "CST_IBSCBS", "cst_codigo");
                    // The row filter below reads cst_codigo and cclasstrib_codigo directly. One of
                    // these CST aliases and 'cClassTrib' must therefore be present, or the row
                    // check throws and the catch reports the error.
                    RenameColumn(_preview, "CST-IBS/CBS", "cst_codigo");

                    RenameColumn(_preview, "DescricaoCST_IBS", "cst_descricao");
                    RenameColumn(_preview, "DescriçãoCST_IBS", "cst_descricao");

                    RenameColumn(_preview, "cClassTrib", "cclasstrib_codigo");
                    RenameColumn(_preview, "NomecClassTrib", "cclasstrib_nome");
                    RenameColumn(_preview, "DescricaocClassTrib", "cclasstrib_desc");
                    // Passing null creates lc_referencia with NULL in every row when the column
                    // doesn't exist yet. The loop below then overwrites every row.
                    AddColumnWithDefault(_preview, "lc_referencia", null); // Cria a coluna se não existir
                    // Junta (se existirem) LCRedacao + LC21425 em lc_referencia
                    foreach (DataRow r in _preview.Rows)
                    {
                        // Joins the two source reference columns with ' | ', skipping parts that
                        // are absent or blank. 'Art. 1' and 'Art. 2' give 'Art. 1 | Art. 2'; one
                        // value gives just that value; neither gives NULL. Any existing
                        // lc_referencia value is replaced.
                        var lc1 = _preview.Columns.Contains("LCRedacao") ? Convert.ToString(r["LCRedacao"]).Trim() : null;
                        var lc2 = _preview.Columns.Contains("LC21425") ? Convert.ToString(r["LC21425"]).Trim() : null;
                        var junto = string.Join(" | ", new[] { lc1, lc2 }
                            .Where(s => !string.IsNullOrWhiteSpace(s)));
                        r["lc_referencia"] = string.IsNullOrWhiteSpace(junto) ? (object)DBNull.Value : junto;
                    }
                    
                    RenameColumn(_preview, "TipodeAliquota", "tipo_aliquota");
                    RenameColumn(_preview, "pRedIBS", "pred_ibs");
                    RenameColumn(_preview, "pRedCBS", "pred_cbs");

                    // Legacy flag headers get snake_case names here, and NormalizeLegacyFlags
                    // further down works on these new names.
                    RenameColumn(_preview, "ind_gTribRegular", "ind_trib_regular");
                    RenameColumn(_preview, "ind_CredPres", "ind_credito_pres");
                    RenameColumn(_preview, "indMono", "ind_mono");
                    RenameColumn(_preview, "indMonoRet", "ind_mono_ret");
                    RenameColumn(_preview, "indMonoReten", "ind_mono_reten");
                    RenameColumn(_preview, "indMonoDif", "ind_mono_dif");

                    RenameColumn(_preview, "dIniVig", "vigencia_inicio");
                    RenameColumn(_preview, "dFimVig", "vigencia_fim");
                    // Today's date as 'yyyy-MM-dd' fills data_atualizacao only when the file lacks
                    // that column; an existing column keeps its values.
                    AddColumnWithDefault(_preview, "data_atualizacao", DateTime.Today.ToString("yyyy-MM-dd"));

                    // Removes rows where cst_codigo or cclasstrib_codigo is blank.
                    // Convert.ToString turns DBNull into an empty string, so NULL cells count as
                    // blank. Both columns must exist, since the row indexer throws for an unknown
                    // column name.
                    _preview.AsEnumerable()
                    .Where(r =>
                    {
                        var cst = Convert.ToString(r["cst_codigo"]).Trim();
                        var cct = Convert.ToString(r["cclasstrib_codigo"]).Trim();

                        // manter apenas linhas com:
                        // - cst_codigo presente (qualquer valor não vazio), e
                        // - cclasstrib_codigo presente (qualquer valor não vazio)
                        return string.IsNullOrWhiteSpace(cst) || string.IsNullOrWhiteSpace(cct);
                    })
                    .ToList()
                    .ForEach(r => _preview.Rows.Remove(r));

                    // 3) Booleanos “antigos”: mapeia 1/0 (alguns arquivos mandam 'S'/'N' ou '?')
                    var legacyFlags = new[] { "ind_trib_regular", "ind_credito_pres", "ind_mono",
                          "ind_mono_reten", "ind_mono_ret", "ind_mono_dif" };
                    // Legacy flags use the same value table as the modern ones. Empty cells,
                    // including NULL read through Convert.ToString, become NULL.
                    NormalizeLegacyFlags(_preview, legacyFlags);

                    // Reduction percentages keep their text form. Blank or 'N/A' becomes NULL, and
                    // a decimal comma becomes a point, so '60,00' is stored as '60.00'. No numeric
                    // parsing happens here.
                    foreach (var col in new[] { "pred_ibs", "pred_cbs" })
                        if (_preview.Columns.Contains(col))
                            foreach (DataRow r in _preview.Rows)
                            {
                                var s = Convert.ToString(r[col]).Trim();
                                if (string.IsNullOrEmpty(s) || s.Equals("N/A", StringComparison.OrdinalIgnoreCase))
                                    r[col] = DBNull.Value;
                                else
                                    r[col] = s.Replace(',', '.');                 // vírgula -> ponto
                            }

                    // Datas: string vazia -> NULL (DBNull)
                    foreach (var col in new[] { "vigencia_inicio", "vigencia_fim", "data_atualizacao" })
                        if (_preview.Columns.Contains(col))
                            foreach (DataRow r in _preview.Rows)
                                if (string.IsNullOrEmpty(Convert.ToString(r[col]).Trim()))
                                    r[col] = DBNull.Value;
              
                }


                // A second trib_cst pass after the shared reshaping. It trims and re-filters
                // cst_codigo, but a missing column now counts as an empty code, so every row is
                // removed instead of the step throwing.
                if (destino.Equals("trib_cst", StringComparison.OrdinalIgnoreCase))
                {
                    // trim no codigo
                    foreach (DataRow r in _preview.Rows)
                        if (_preview.Columns.Contains("cst_codigo") && r["cst_codigo"] != DBNull.Value)
                            r["cst_codigo"] = r["cst_codigo"].ToString().Trim();

                    // remover linhas que não atendem o regex (^\d{3}$)
                    _preview.AsEnumerable()
                            .Where(r =>
                            {
                                var cod = _preview.Columns.Contains("cst_codigo") ? Convert.ToString(r["cst_codigo"]) : null;
                                cod = string.IsNullOrWhiteSpace(cod) ? null : cod.Trim();
                                return string.IsNullOrEmpty(cod) || !System.Text.RegularExpressions.Regex.IsMatch(cod, @"^\d{3}$");
                            })
                            .ToList()
                            .ForEach(r => _preview.Rows.Remove(r));

                    // ind_gIBSCBSMono e afins podem vir com '?' -> convertidos para NULL abaixo
                    AddColumnWithDefault(_preview, "indNFe", "1");
                    // These defaults only add the columns if they are still missing, so the ones
                    // set in the first trib_cst block normally take effect.
                    AddColumnWithDefault(_preview, "indNFCe", "1");

                    // A literal '?' in these indicator columns becomes NULL. Values already
                    // normalized to '1', '0' or NULL stay as they are.
                    foreach (var col in new[] {
                    "ind_gIBSCBSMono", "ind_gIBSCBS", "ind_gRed", "ind_gDif", "ind_gTransfCred"
                })
                        if (_preview.Columns.Contains(col))
                            foreach (DataRow r in _preview.Rows)
                                if (Convert.ToString(r[col]).Trim() == "?")
                                  r[col] = DBNull.Value;
                }

                // The mapping is built from the destination name and from the column names of
                // _preview as they stand after all the renames above.
                var mapping = SqlBulkUpserter.BuildDefaultMappingFor(
                    destino: destino,
                    sourceCols: _preview.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                );

                // The upsert runs on the form's shared connection. Its result carries the
                // Inserted, Updated and Ignored counts shown next.
                var result = await UpsertAsync(_conn, destino, _preview, mapping);

                MessageBox.Show($"Importação OK.\nInseridos: {result.Inserted}\nAtualizados: {result.Updated}\nIgnorados: {result.Ignored}");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao importar: " + ex.Message);
            }
            finally
            {
                // Re-enables the controls every time, including after the early returns for an
                // empty preview or a missing destination.
                ToggleUi(false);
            }
        }

        /// <summary>
        /// Rewrites each column name in place. It trims, strips quote characters, removes accents,
        /// drops spaces and turns '-' and '/' into '_'. For example, '"Descrição CST-IBS/CBS"'
        /// becomes 'DescricaoCST_IBS_CBS'. If two headers clean up to the same text, DataTable
        /// rejects the second name with an exception.
        /// </summary>
        private static void NormalizePreviewHeaders(DataTable dt)
        {
            // remove aspas, espaços, hífen, barra, acentos e usa underscore
            foreach (DataColumn c in dt.Columns)
            {
                var name = (c.ColumnName ?? "").Trim();

                // A lone '"' passes both the StartsWith and EndsWith tests. The Length check stops
                // it before Substring runs.
                if (name.StartsWith("\"") && name.EndsWith("\"") && name.Length >= 2)
                    name = name.Substring(1, name.Length - 2);

                name = name.Replace("\"", "").Replace("'", "");
                name = RemoveDiacritics(name);
                name = name.Replace(" ", "").Replace("-", "_").Replace("/", "_");

                c.ColumnName = name;
            }
        }

        /// <summary>
        /// Decomposes to FormD so each accented letter splits into a base letter plus combining
        /// marks. It then drops the NonSpacingMark characters and recomposes to FormC, so
        /// 'Descrição' becomes 'Descricao'. Null or empty input comes back unchanged.
        /// </summary>
        private static string RemoveDiacritics(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            var normalized = text.Normalize(NormalizationForm.FormD);
            var sb = new System.Text.StringBuilder();
            foreach (var ch in normalized)
            {
                var uc = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(ch);
                if (uc != System.Globalization.UnicodeCategory.NonSpacingMark)
                    sb.Append(ch);
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);

        }

        /// <summary>
        /// Instance copy of ImportHelpers.RenameIfExists without the null-table check. It renames
        /// the first column whose name equals from, ignoring case.
        /// </summary>
        private void RenameIfExists(DataTable dt, string from, string to)
        {
            var col = dt.Columns.Cast<DataColumn>().FirstOrDefault(c => c.ColumnName.Equals(from, StringComparison.OrdinalIgnoreCase));
            if (col != null) col.ColumnName = to;
        }

        /// <summary>
        /// Adds a string column filled with defaultText in every existing row, but only when the
        /// name is absent. An existing column keeps its values and type.
        /// </summary>
        private void EnsureColumnWithDefault(DataTable dt, string name, string defaultText)
        {
            if (!dt.Columns.Contains(name))
            {
                var dc = dt.Columns.Add(name, typeof(string));
                dc.AllowDBNull = true;
                foreach (DataRow r in dt.Rows)
                    r[name] = defaultText;
            }
        }

        /// <summary>
        /// Turns each cell of col into invariant decimal text or NULL. Numeric cells are formatted
        /// directly. Strings lose '%', 'R$' and spaces, brackets mark a negative, and a comma is
        /// read as the decimal point. For example, '1.234,56' gives '1234.56' and '(2,40%)' gives
        /// '-2.40'. 'N/A', '-' and text that won't parse give NULL.
        /// </summary>
        private void NormalizeDecimalCol(DataTable dt, string col)
        {
            if (!dt.Columns.Contains(col)) return;

            foreach (DataRow row in dt.Rows)
            {
                object v = row[col];
                if (v == null || v == DBNull.Value) { row[col] = DBNull.Value; continue; }

                // já é numérico?
                if (v is decimal) { row[col] = ((decimal)v).ToString(System.Globalization.CultureInfo.InvariantCulture); continue; }
                if (v is double) { row[col] = Convert.ToDecimal((double)v).ToString(System.Globalization.CultureInfo.InvariantCulture); continue; }
                if (v is float) { row[col] = Convert.ToDecimal((float)v).ToString(System.Globalization.CultureInfo.InvariantCulture); continue; }
                if (v is int || v is long || v is short || v is byte) { row[col] = Convert.ToDecimal(v).ToString(System.Globalization.CultureInfo.InvariantCulture); continue; }

                // string → normalizar
                string s = Convert.ToString(v).Trim();

                if (string.IsNullOrEmpty(s) || s.Equals("N/A", StringComparison.OrdinalIgnoreCase) || s == "-")
                {
                    row[col] = DBNull.Value;
                    continue;
                }

                bool neg = false;
                // Handles accounting-style negatives: the brackets are removed here and the sign
                // is applied after parsing.
                if ((s.StartsWith("(") && s.EndsWith(")")))
                {
                    neg = true;
                    s = s.Substring(1, s.Length - 2);
                }

                // remove %, R$, espaços
                s = s.Replace("%", "").Replace("R$", "").Replace(" ", "");

                // se tem vírgula e ponto, assume decimal=vírgula → remove pontos de milhar e troca vírgula → ponto
                if (s.Contains(",") && s.Contains("."))
                {
                    // When both separators appear, the dot is treated as a thousands separator and
                    // the comma as the decimal mark.
                    s = s.Replace(".", "");
                    s = s.Replace(",", ".");
                }
                else if (s.Contains(",") && !s.Contains("."))
                {
                    s = s.Replace(",", ".");
                }

                decimal outVal;
                if (decimal.TryParse(s, System.Globalization.NumberStyles.Any,
                                     System.Globalization.CultureInfo.InvariantCulture, out outVal))
                {
                    if (neg) outVal = -outVal;
                    row[col] = outVal.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    row[col] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Replaces each cell of col with the result of NormalizeDateCell. A missing column is
        /// skipped.
        /// </summary>
        private void NormalizeDateCol(DataTable dt, string col)
        {
            if (!dt.Columns.Contains(col)) return;

            foreach (DataRow row in dt.Rows)
            {
                var v = row[col];
                row[col] = NormalizeDateCell(v);
            }
        }

        /// <summary>
        /// Returns 'yyyy-MM-dd' text or DBNull. It tries, in order: a DateTime, a double serial,
        /// numeric text between 20000 and 80000 as an Excel serial, a pt-BR parse, an invariant
        /// parse, then 8-digit ddMMyyyy and yyyyMMdd. Blank, 'N/A', '-' and any text no step
        /// recognizes give NULL.
        /// </summary>
        private object NormalizeDateCell(object v)
        {
            if (v == null || v == DBNull.Value) return DBNull.Value;

            // Se já for DateTime, retorna yyyy-MM-dd
            if (v is DateTime dt0) return dt0.ToString("yyyy-MM-dd");

            // Excel serializado em double (OADate)
            if (v is double od)
            {
                var d = DateTime.FromOADate(od);
                return d.ToString("yyyy-MM-dd");
            }

            // Se vier como double em texto (p.ex.: "45423.0"), tenta outra vez
            double odTxt;
            var sTryDouble = Convert.ToString(v);
            // The range keeps Excel serials such as '45423.0' apart from compact 8-digit dates.
            // '20250531' parses as a double far above 80000 and falls through to the later
            // branches.
            if (double.TryParse(sTryDouble, System.Globalization.NumberStyles.Any,
                                System.Globalization.CultureInfo.InvariantCulture, out odTxt) &&
                odTxt > 20000 && odTxt < 80000)
            {
                var d = DateTime.FromOADate(odTxt);
                return d.ToString("yyyy-MM-dd");
            }

            string s = Convert.ToString(v).Trim();
            if (string.IsNullOrEmpty(s) || s.Equals("N/A", StringComparison.OrdinalIgnoreCase) || s == "-")
                return DBNull.Value;

            // TryParse com pt-BR
            DateTime d1;
            // pt-BR is tried before invariant, so '05/06/2025' is read as day 5 and month 6,
            // giving '2025-06-05'.
            var plus1 = new System.Globalization.CultureInfo("pt-BR");
            if (DateTime.TryParse(s, plus1, System.Globalization.DateTimeStyles.None, out d1))
                return d1.ToString("yyyy-MM-dd");

            // TryParse invariant
            if (DateTime.TryParse(s, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d1))
                return d1.ToString("yyyy-MM-dd");

            // ddMMyyyy / yyyyMMdd colados (sem barras)
            long ln;
            // ddMMyyyy is tried before yyyyMMdd. '01052025' gives dd 01, mm 05 and yy 2025,
            // returning '2025-05-01'. '20250531' gives dd 20 and mm 25, fails the month check and
            // falls to the next branch, which returns '2025-05-31'.
            if (s.Length == 8 && long.TryParse(s, out ln))
            {
                // 01052025
                int dd = int.Parse(s.Substring(0, 2));
                int mm = int.Parse(s.Substring(2, 2));
                int yy = int.Parse(s.Substring(4, 4));
                if (dd >= 1 && dd <= 31 && mm >= 1 && mm <= 12)
                    return new DateTime(yy, mm, dd).ToString("yyyy-MM-dd");
            }
            if (s.Length == 8 && long.TryParse(s, out ln))
            {
                // 20250531
                int yy = int.Parse(s.Substring(0, 4));
                int mm = int.Parse(s.Substring(4, 2));
                int dd = int.Parse(s.Substring(6, 2));
                if (dd >= 1 && dd <= 31 && mm >= 1 && mm <= 12 && yy >= 1900 && yy <= 9999)
                    return new DateTime(yy, mm, dd).ToString("yyyy-MM-dd");
            }


            // Se não reconheceu, devolve NULL (melhor que lançar exceção)
            return DBNull.Value;
        }

        /// <summary>
        /// Instance version of the flag mapping used by the trib_cst block. '1', 'true', 'sim',
        /// 's', 'y', 'yes' and 'x' become '1'; '0', 'false', 'nao', 'não', 'n' and 'no' become '0';
        /// NULL, blank, '?' and anything else become NULL. It compares trimmed lower-case invariant
        /// text, so 'SIM' and ' Yes ' both count as '1'.
        /// </summary>
        private void NormalizeFlags(DataTable dt, string[] cols)
        {
            foreach (var col in cols)
            {
                if (!dt.Columns.Contains(col)) continue;
                foreach (DataRow r in dt.Rows)
                {
                    var v = r[col];
                    if (v == null || v == DBNull.Value) { r[col] = DBNull.Value; continue; }

                    var raw = Convert.ToString(v).Trim().ToLowerInvariant();
                    if (string.IsNullOrEmpty(raw)) { r[col] = DBNull.Value; continue; }

                    // mapeamentos comuns (sem usar switch pattern)
                    if (raw == "1" || raw == "true" || raw == "sim" || raw == "s" || raw == "y" || raw == "yes" || raw == "x")
                        r[col] = "1";
                    else if (raw == "0" || raw == "false" || raw == "nao" || raw == "não" || raw == "n" || raw == "no")
                        r[col] = "0";
                    else if (raw == "?")
                        r[col] = DBNull.Value;          // trata como NULL
                    else
                        r[col] = DBNull.Value;          // inválido → NULL
                }
            }
        }

        /// <summary>
        /// busy=true disables the load, import and source controls and the destination combo;
        /// busy=false enables them again. The sheet combo comes back only when the source is an
        /// Excel file, so CSV and URL loads keep it off. btnSair and btnImportarWEB are not
        /// touched.
        /// </summary>
        private void ToggleUi(bool busy)
        {
            btnCarregar.Enabled = !busy;
            btnImportar.Enabled = !busy;
            btnEscolherArquivo.Enabled = !busy;
            rdbArquivo.Enabled = !busy;
            rdbUrl.Enabled = !busy;
            cboDestino.Enabled = !busy;
            cboPlanilha.Enabled = !busy && _isExcelLocal;
        }

        /// <summary>
        /// Opens the workbook read-only with FileShare.ReadWrite, so a file another process has
        /// open for writing can still be read. It loads the whole workbook through AsDataSet only
        /// to collect each table's name. An empty list tells the caller there are no sheets.
        /// </summary>
        private static List<string> GetExcelSheetNames(string filePath)
        {
            var sheets = new List<string>();
            using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                var ds = reader.AsDataSet();
                if (ds != null)
                {
                    foreach (DataTable table in ds.Tables)
                        sheets.Add(table.TableName);
                }
            }
            return sheets;
        }

        // Limpa e padroniza o Preview
        public static class ImportHelpers
        {
            /// <summary>Renomeia a coluna 'from' para 'to' se existir; senão não faz nada.</summary>
            public static void RenameIfExists(DataTable dt, string from, string to)
            {
                // A null table throws at once. Name matching ignores case, so 'ccredpres' also
                // matches, and if another column already uses to, the ColumnName setter throws.
                if (dt == null) throw new ArgumentNullException(nameof(dt));
                var col = dt.Columns.Cast<DataColumn>()
                            .FirstOrDefault(c => c.ColumnName.Equals(from, StringComparison.OrdinalIgnoreCase));
                if (col != null) col.ColumnName = to;
            }

            /// <summary>Garante a existência da coluna no preview preenchendo com valor padrão.</summary>
            public static void EnsureColumnWithDefault(DataTable dt, string name, string defaultText)
            {
                // Unlike AddColumnIfMissing, this fills every existing row with defaultText. An
                // existing column is left as it is, values included.
                if (dt == null) throw new ArgumentNullException(nameof(dt));
                if (!dt.Columns.Contains(name))
                {
                    var dc = dt.Columns.Add(name, typeof(string));
                    dc.AllowDBNull = true;
                    foreach (DataRow r in dt.Rows) r[name] = defaultText;
                }
            }

            /// <summary>Cria coluna vazia se não existir (string padrão).</summary>
            public static void AddColumnIfMissing(DataTable dt, string name, Type type = null)
            {
                // The new column starts as NULL in every row. When type is null, string is used.
                if (dt == null) throw new ArgumentNullException(nameof(dt));
                if (!dt.Columns.Contains(name))
                {
                    var dc = dt.Columns.Add(name, type ?? typeof(string));
                    dc.AllowDBNull = true;
                }
            }

            /// <summary>
            /// Removes rows whose col is NULL or only whitespace. The rows are gathered into a list
            /// and then removed, because Rows can't change while it is being enumerated. A missing
            /// column removes nothing.
            /// </summary>
            public static void DropRowsWhereEmpty(DataTable dt, string col)
            {
                if (dt == null) throw new ArgumentNullException(nameof(dt));
                if (!dt.Columns.Contains(col)) return;

                var rows = dt.AsEnumerable()
                             .Where(r => r.IsNull(col) || string.IsNullOrWhiteSpace(Convert.ToString(r[col])))
                             .ToList();
                foreach (var r in rows) dt.Rows.Remove(r);
            }

            /// <summary>Aplica trim() em várias colunas string, ignorando nulos.</summary>
            public static void TrimStringCols(DataTable dt, params string[] cols)
            {
                // Only non-NULL cells are rewritten, each as the trimmed text of its value.
                // Columns not in the table are skipped.
                if (dt == null) throw new ArgumentNullException(nameof(dt));
                if (cols == null || cols.Length == 0) return;

                foreach (var col in cols)
                {
                    if (!dt.Columns.Contains(col)) continue;
                    foreach (DataRow r in dt.Rows)
                    {
                        if (r[col] != DBNull.Value && r[col] != null)
                            r[col] = Convert.ToString(r[col]).Trim();
                    }
                }
            }

            /// <summary>Normaliza valor numérico: converte '1.234,56', '2,40%' para texto decimal com ponto.</summary>
            public static void NormalizeDecimalCol(DataTable dt, string col)
            {
                // Same conversion as the form's private NormalizeDecimalCol, plus a null-table
                // check. For example, 'R$ 1.500,00' becomes '1500.00' and '(3)' becomes '-3'.
                if (dt == null) throw new ArgumentNullException(nameof(dt));
                if (!dt.Columns.Contains(col)) return;

                foreach (DataRow row in dt.Rows)
                {
                    object v = row[col];
                    if (v == null || v == DBNull.Value) { row[col] = DBNull.Value; continue; }

                    // Já é numérico?
                    if (v is decimal) { row[col] = ((decimal)v).ToString(System.Globalization.CultureInfo.InvariantCulture); continue; }
                    if (v is double) { row[col] = Convert.ToDecimal((double)v).ToString(System.Globalization.CultureInfo.InvariantCulture); continue; }
                    if (v is float) { row[col] = Convert.ToDecimal((float)v).ToString(System.Globalization.CultureInfo.InvariantCulture); continue; }
                    if (v is int || v is long || v is short || v is byte) { row[col] = Convert.ToDecimal(v).ToString(System.Globalization.CultureInfo.InvariantCulture); continue; }

                    // String → limpar
                    string s = Convert.ToString(v).Trim();
                    if (string.IsNullOrEmpty(s) || s.Equals("N/A", StringComparison.OrdinalIgnoreCase) || s == "-")
                    {
                        row[col] = DBNull.Value; continue;
                    }

                    bool neg = false;
                    if ((s.StartsWith("(") && s.EndsWith(")")))
                    {
                        neg = true;
                        s = s.Substring(1, s.Length - 2);
                    }

                    // remove %, R$, espaços
                    s = s.Replace("%", "").Replace("R$", "").Replace(" ", "");

                    // se existir vírgula e ponto → assume BR: remove ponto de milhar e troca vírgula por ponto decimal
                    if (s.Contains(",") && s.Contains("."))
                    {
                        s = s.Replace(".", "");
                        s = s.Replace(",", ".");
                    }
                    else if (s.Contains(",") && !s.Contains("."))
                    {
                        s = s.Replace(",", ".");
                    }

                    decimal outVal;
                    if (decimal.TryParse(s, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture, out outVal))
                    {
                        if (neg) outVal = -outVal;
                        row[col] = outVal.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        row[col] = DBNull.Value;
                    }
                }
            }

            /// <summary>
            /// Normaliza datas do tipo: 'dd/MM/yyyy', 'yyyyMMdd', 'd/M/yyyy' → 'yyyy-MM-dd'.
            /// </summary>
            public static void NormalizeDateCol(DataTable dt, string col)
            {
                // A missing column is skipped. Each cell is replaced by the result of
                // NormalizeDateCell.
                if (dt == null) throw new ArgumentNullException(nameof(dt));
                if (!dt.Columns.Contains(col)) return;

                foreach (DataRow row in dt.Rows)
                {
                    var v = row[col];
                    row[col] = NormalizeDateCell(v);
                }
            }

            /// <summary>
            /// Normaliza um valor de data (string/double OADate/DateTime) para 'yyyy-MM-dd' ou DBNull.Value.
            /// </summary>
            public static object NormalizeDateCell(object v)
            {
                // The order of attempts is fixed: DateTime, double serial, numeric text in (20000,
                // 80000) as a serial, pt-BR, invariant, ddMMyyyy, then yyyyMMdd. In this copy the
                // ddMMyyyy branch also requires a year from 1900 to 9999.
                if (v == null || v == DBNull.Value) return DBNull.Value;

                // Já é DateTime
                if (v is DateTime dt0) return dt0.ToString("yyyy-MM-dd");

                // OADate (Excel serial number em double)
                if (v is double od)
                {
                    var d = DateTime.FromOADate(od);
                    return d.ToString("yyyy-MM-dd");
                }

                // Se veio como texto de serial numérico (ex.: "45423.0")
                double odTxt;
                var sTryDouble = Convert.ToString(v);
                if (double.TryParse(sTryDouble, System.Globalization.NumberStyles.Any,
                                    System.Globalization.CultureInfo.InvariantCulture, out odTxt) &&
                    odTxt > 20000 && odTxt < 80000)
                {
                    var d = DateTime.FromOADate(odTxt);
                    return d.ToString("yyyy-MM-dd");
                }

                string s = Convert.ToString(v).Trim();
                if (string.IsNullOrEmpty(s) || s.Equals("N/A", StringComparison.OrdinalIgnoreCase) || s == "-")
                    return DBNull.Value;

                // Tenta pt-BR
                DateTime d1;
                // For example, '31/12/2025' parses under pt-BR and returns '2025-12-31'.
                var plus1 = new System.Globalization.CultureInfo("pt-BR");
                if (DateTime.TryParse(s, plus1, System.Globalization.DateTimeStyles.None, out d1))
                    return d1.ToString("yyyy-MM-dd");

                // Tenta cultura invariant
                if (DateTime.TryParse(s, System.Globalization.CultureInfo.InvariantCulture,
                                      System.Globalization.DateTimeStyles.None, out d1))
                    return d1.ToString("yyyy-MM-dd");

                // ddMMyyyy (colado, sem barras)
                long ln;
                if (s.Length == 8 && long.TryParse(s, out ln))
                {
                    int dd = int.Parse(s.Substring(0, 2));
                    int mm = int.Parse(s.Substring(2, 2));
                    int yy = int.Parse(s.Substring(4, 4));
                    if (dd >= 1 && dd <= 31 && mm >= 1 && mm <= 12 && yy >= 1900 && yy <= 9999)
                        return new DateTime(yy, mm, dd).ToString("yyyy-MM-dd");
                }

                // yyyyMMdd (colado, sem barras)
                if (s.Length == 8 && long.TryParse(s, out ln))
                {
                    int yy = int.Parse(s.Substring(0, 4));
                    int mm = int.Parse(s.Substring(4, 2));
                    int dd = int.Parse(s.Substring(6, 2));
                    if (dd >= 1 && dd <= 31 && mm >= 1 && mm <= 12 && yy >= 1900 && yy <= 9999)
                        return new DateTime(yy, mm, dd).ToString("yyyy-MM-dd");
                }

                // Falhou: melhor NULL do que exceção
                return DBNull.Value;
            }

            /// <summary>Normaliza flags legadas ('1','0','S','N','SIM','NÃO','?','-') para '1','0' ou NULL.</summary>
            public static void NormalizeFlags(DataTable dt, params string[] cols)
            {
                // Besides the values in the summary, it also accepts 'true', 'y', 'yes', 'x',
                // 'false' and 'no'. Any value outside the table, such as '-' or 'talvez', becomes
                // NULL rather than being kept.
                if (dt == null) throw new ArgumentNullException(nameof(dt));
                if (cols == null || cols.Length == 0) return;

                foreach (var col in cols)
                {
                    if (!dt.Columns.Contains(col)) continue;
                    foreach (DataRow r in dt.Rows)
                    {
                        var v = r[col];
                        if (v == null || v == DBNull.Value) { r[col] = DBNull.Value; continue; }

                        var raw = Convert.ToString(v).Trim().ToLowerInvariant();
                        if (string.IsNullOrEmpty(raw)) { r[col] = DBNull.Value; continue; }

                        if (raw == "1" || raw == "true" || raw == "sim" || raw == "s" || raw == "y" || raw == "yes" || raw == "x") { r[col] = "1"; continue; }
                        if (raw == "0" || raw == "false" || raw == "nao" || raw == "não" || raw == "n" || raw == "no") { r[col] = "0"; continue; }
                        if (raw == "?") { r[col] = DBNull.Value; continue; }

                        r[col] = DBNull.Value;
                    }
                }
            }

            /// <summary>Renomeia usando uma lista de pares (de→para), com aliases caseless.</summary>
            public static void RenameByAliases(DataTable dt, params Tuple<string[], string>[] maps)
            {
                // For each pair, tries the aliases in order, renames only the first column found
                // and then moves to the next pair. With aliases {'CST', 'CST_IBSCBS'} and target
                // 'cst_codigo', 'CST' is renamed if present and 'CST_IBSCBS' is left alone.
                if (dt == null) throw new ArgumentNullException(nameof(dt));
                if (maps == null || maps.Length == 0) return;

                foreach (var pair in maps)
                {
                    var aliases = pair.Item1;
                    var to = pair.Item2;

                    foreach (var alias in aliases)
                    {
                        var col = dt.Columns.Cast<DataColumn>()
                                    .FirstOrDefault(c => c.ColumnName.Equals(alias, StringComparison.OrdinalIgnoreCase));
                        if (col != null) { col.ColumnName = to; break; }
                    }
                }
            }
        }

        /// <summary>
        /// Same case-insensitive rename as RenameColumn, but always on _preview, so a preview must
        /// already be loaded.
        /// </summary>
        private void RenamePreviewColumn(string oldName, string newName)
        {
            var col = _preview.Columns.Cast<DataColumn>()
                   .FirstOrDefault(c => c.ColumnName.Equals(oldName, StringComparison.OrdinalIgnoreCase));
            if (col != null) col.ColumnName = newName;
        }
        /// <summary>
        /// Used by the trib_cst and trib_cclasstrib blocks. It renames the first column whose name
        /// equals from, ignoring case, and does nothing when none matches. It has no null-table
        /// check.
        /// </summary>
        internal static void RenameColumn(DataTable dt, string from, string to)
        {
            var col = dt.Columns.Cast<DataColumn>()
                        .FirstOrDefault(c => c.ColumnName.Equals(from, StringComparison.OrdinalIgnoreCase));
            if (col != null) col.ColumnName = to;
        }

        /// <summary>
        /// Adds a string column holding defaultText in every row when the name is absent; with a
        /// null default the rows hold NULL. Columns that already exist are untouched, so defaults
        /// never overwrite values from the file.
        /// </summary>
        internal static void AddColumnWithDefault(DataTable dt, string name, string defaultText)
        {
            if (!dt.Columns.Contains(name))
            {
                var dc = dt.Columns.Add(name, typeof(string));
                dc.AllowDBNull = true;
                foreach (DataRow r in dt.Rows) r[name] = defaultText;
            }
        }

        /// <summary>
        /// Maps legacy indicator text to '1', '0' or NULL using the same values as NormalizeFlags.
        /// DBNull reaches the blank check as an empty string through Convert.ToString, so it stays
        /// NULL. Missing columns are skipped.
        /// </summary>
        internal static void NormalizeLegacyFlags(DataTable dt, string[] cols)
        {
            foreach (var col in cols)
            {
                if (!dt.Columns.Contains(col)) continue;
                foreach (DataRow r in dt.Rows)
                {
                    var raw = Convert.ToString(r[col]).Trim();
                    if (string.IsNullOrEmpty(raw)) { r[col] = DBNull.Value; continue; }

                    var s = raw.ToLowerInvariant();
                    if (s == "1" || s == "true" || s == "sim" || s == "s" || s == "y" || s == "yes" || s == "x") { r[col] = "1"; continue; }
                    if (s == "0" || s == "false" || s == "nao" || s == "não" || s == "n" || s == "no") { r[col] = "0"; continue; }
                    if (s == "?") { r[col] = DBNull.Value; continue; }

                    r[col] = DBNull.Value;
                }
            }
        }




        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposing the form destroys its window, which takes it off the screen.
            this.Dispose();
        }

        /// <summary>
        /// Calls ClassTribService with the value of
        /// POJOS.ConfiguracaoSistema.acbr_numero_certificado. It writes each CST with its
        /// description to the console, followed by each cClassTrib with its description, indented
        /// beneath it. Nothing goes to the grid or the database, and errors are written only to the
        /// console.
        /// </summary>
        private async void btnImportarWEB_Click(object sender, EventArgs e)
        {
            try
            {

                var resultado = await UTEIS.ClassTribService.ObterClassTribPorThumbprintAsync(
                    POJOS.ConfiguracaoSistema.acbr_numero_certificado);

                foreach (var classTrib in resultado)
                {
                    Console.WriteLine($"CST: {classTrib.CST} - {classTrib.DescricaoCST}");

                    foreach (var classificacaoTributaria in classTrib.ClassificacoesTributarias)
                    {
                        Console.WriteLine($"  {classificacaoTributaria.cClassTrib} - {classificacaoTributaria.DescricaoClassTrib}");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro ao consumir API: " + ex.Message);
            }
        }
    }
}
