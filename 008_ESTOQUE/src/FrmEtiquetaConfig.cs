/*
 * Lets a user view, rebuild, test-print and save the printer command template stored for one label
 * model and one printer language. Picking a model or a language runs LocalizarRegistro, which
 * loads the matching etiqueta_config row into the editor and keeps its id in id_edicao. The
 * Recuperar button rebuilds a built-in template through RecuperarPPLB or RecuperarPPLA, and these
 * write @-tokens in place of product data. The test button swaps those tokens for sample values,
 * writes the text to a scratch file, sends that file to the printer named at construction and then
 * deletes it. Saving inserts a new row when id_edicao is 0 and updates the loaded row otherwise.
 */
using DAO;
using DB;
using Microsoft.VisualBasic;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using UTEIS;
using UTEIS.Impressao;
namespace ESTOQUE
{
    public partial class FrmEtiquetaConfig : Form
    {
        /// <summary>
        /// Scratch reference reused while formataNfe builds each column format. After that method
        /// runs it points to the last format added.
        /// </summary>
        UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Only set to null in formataNfe. No format is ever built into it in this class.
        /// </summary>
        UTEIS.FormataColunaDataGrid formataColunaDataGridPesquisa;
        /// <summary>
        /// Column formats that formataGrade1 applies to gridNfEC. The field is readonly, so
        /// formataNfe clears and refills the same list on each call, which keeps repeated loads
        /// from stacking duplicate columns.
        /// </summary>
        readonly List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// Cleared in formataNfe alongside al_colunas. Nothing in this class adds to it.
        /// </summary>
        readonly List<UTEIS.FormataColunaDataGrid> al_colunasPesquisa = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// Printer name received by the constructor. It has two uses: ImprimeArquivo sends the test
        /// file to this printer, and the one-column and some two-column PPLB templates check it to
        /// decide whether to emit the ZB line.
        /// </summary>
        string modelo_impresorra = "";
        /// <summary>
        /// 0 means no stored config was found for the current model and language, so SalvarEtiqueta
        /// inserts a new row. Any other value is the etiqueta_config_id that LocalizarRegistro
        /// loaded, and saving then updates that row. Only LocalizarRegistro assigns it.
        /// </summary>
        int id_edicao;
        /// <summary>
        /// Scratch file in the executable's folder. ArquivoGondola writes to it, and ImprimeArquivo
        /// sends it to the printer and then deletes it, so between test prints it normally does not
        /// exist.
        /// </summary>
        readonly string ArquivoTXT = System.Windows.Forms.Application.StartupPath + @"\gondola.txt";
        /// <summary>
        /// Takes the printer name used for test prints and for the ZB decision in the PPLB
        /// templates. It stores that name before any control exists, because the combo loading
        /// below can already run LocalizarRegistro.
        /// </summary>
        public FrmEtiquetaConfig(string modeloImpressora)
        {
            modelo_impresorra = modeloImpressora;
            InitializeComponent();
            // Must come after InitializeComponent. Setting the combo indexes inside carregaCombo
            // fires the SelectedIndexChanged handlers, and those handlers read the picture boxes
            // and the editor, which must already be created.
            carregaCombo();
        }

        /// <summary>
        /// The designer subscribes this handler to label2's Click event, so removing the method
        /// also means removing that subscription. It does nothing.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Describes the two columns of the hidden gridNfEC grid and hands the list to
        /// formataGrade1. The flag properties use "x" for set and "" for unset. carregaDados calls
        /// this right after it binds a new DataSource.
        /// </summary>
        private void formataNfe()
        {
            // Drops the previous formats and empties both lists so that each call starts from zero
            // columns.
            formataColunaDataGrid = null;
            formataColunaDataGridPesquisa = null;
            al_colunas.Clear();
            al_colunasPesquisa.Clear();

            // Id column: width 60, hidden ("x") and locked ("x"). It keeps etiqueta_config_id
            // available without showing it.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            // Linha column: width 300, visible and not locked. It shows the stored command text.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Linha";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            // Applies the finished list to the grid. The list order, Id then Linha, is the order
            // the formats are given.
            UTEIS.UteisForms.formataGrade1(this.gridNfEC, this.al_colunas);
        }

        /// <summary>
        /// Loads the etiqueta_config rows for the selected model and language into gridNfEC, then
        /// formats the grid. It returns without a message when no model is selected or the selected
        /// value is not an integer.
        /// </summary>
        private void carregaDados()
        {
            string sql = "";
            try
            {
                // The selected value must be an integer before it is placed in the SQL text. When
                // nothing is selected, SelectedValue is null and ToString throws, which the catch
                // below turns into a silent return.
                if (!UTEIS.UteisForms.IsInteiro(ctl_etiquetas_modelo_id.SelectedValue.ToString()))
                {
                    return;
                }
            }
            catch (Exception)
            {
                // Covers the null SelectedValue case: any exception during the check aborts the
                // load without a message.
                return;
            }
            // The model id has passed the integer check above. The language comes from a
            // DropDownList with fixed items (PPLA, PPLB, EZPL, ZPL). NOLOCK is a SQL Server table
            // hint that reads without taking shared locks.
            sql = " SELECT  etiqueta_config_id , linha " +
                    " FROM etiqueta_config (NOLOCK) " +
                    "   WHERE etiquetas_modelo_id = " + this.ctl_etiquetas_modelo_id.SelectedValue + " AND  linguagem = '" + ctl_linguagem.Text + "' ";


            try
            {
                // Clears the old binding before the new table is assigned. If getDataTable then
                // throws, the grid stays empty instead of showing the previous model's rows.
                gridNfEC.DataSource = null;
                gridNfEC.DataSource = UteisForms.getDataTable(sql);
                // Formatting runs only after a successful bind. On failure the catch skips it.
                formataNfe();
            }
            catch (Exception ex)
            {
                // Shows the error text and leaves the grid unbound, because DataSource was already
                // set to null above.
                MessageBox.Show(ex.Message, "Atenção!",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Fills the model combo from etiquetas_modelo, limited to rows whose tipo_impressao is 0.
        /// etiquetas_modelo_id is the value member and nome_etiquetas_modelo the display text. It
        /// then sets the starting selections.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // The field is replaced with whatever the helper returns, so later code works with
                // that returned combo.
                ctl_etiquetas_modelo_id = UteisForms.carregaCombo(" SELECT etiquetas_modelo_id , nome_etiquetas_modelo " +
                                                                  "   FROM etiquetas_modelo (NOLOCK) " +
                                                                  "  where tipo_impressao = 0 ", ctl_etiquetas_modelo_id, "etiquetas_modelo_id", "nome_etiquetas_modelo");
                // Starts with no model selected. The SelectedIndexChanged this fires reaches
                // LocalizarRegistro, which sees a null SelectedValue and returns, so nothing is
                // loaded until the user picks a model.
                this.ctl_etiquetas_modelo_id.SelectedIndex = -1;
                // Index 1 is PPLB in the designer's item order (PPLA, PPLB, EZPL, ZPL). This fires
                // ctl_linguagem_SelectedIndexChanged, which shows the PPLB picture even though no
                // model is chosen yet.
                ctl_linguagem.SelectedIndex = 1;
            }
            catch (Exception ex)
            {
                // A failed query is only reported. The form stays open with whatever the combos
                // hold.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A stored config is keyed by model and language together, so a new model triggers a
        /// reload with the current language.
        /// </summary>
        private void ctl_etiquetas_modelo_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();

        }



        /// <summary>
        /// Same reload for a language change. It also switches which reference picture is shown.
        /// </summary>
        private void ctl_linguagem_SelectedIndexChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }


        /// <summary>
        /// Rebuilds the built-in PPLB template for the selected model and puts it in the editor.
        /// The model is matched on its exact display text, so any model not listed here, for
        /// example a copy saved under "..._copia", matches no block and the editor is cleared to
        /// "".
        /// </summary>
        private void RecuperarPPLB()
        {
            // Fixed to false in this method, so every price line guarded by !promocao is always
            // emitted in the template.
            bool promocao = false;
            var comandos = "";
            // Each token goes into the template text as written. btnImprimir_Click later replaces
            // these exact spellings with sample values, so renaming a token here also requires
            // changing the matching Replace call.
            var produto_id = "@produto_id";
            var EAN = "@EAN";
            var REF = "@REF";
            var DESCRICAO = "@DESCRICAO";
            var PRECO = "@PRECO";
            var DESC1 = "@DESC1";
            var DESC2 = "@DESC2";
            var PRECONORMAL = "@PRECONORMAL";
            var QTE_EMB = "@QTE_EMB";
            var PRECO_ATACADO = "@PRECO_ATACADO";

            // Each block resets comandos and emits a fixed header followed by field lines. Lines
            // starting with A carry quoted text such as DESC1 or a price. Lines starting with B
            // carry the code value in quotes.
            if (ctl_etiquetas_modelo_id.Text == "1 Coluna (33x22mm) - EAN13")
            {

                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"R0,0" + System.Environment.NewLine;
                comandos += @"Q400,25" + System.Environment.NewLine;
                comandos += @"Q0" + System.Environment.NewLine;
                // ZB is added unless modelo_impresorra contains the brand text tested here. The
                // same test appears in each one-column block and in two of the two-column blocks.
                if (!modelo_impresorra.Contains("ELGIN"))
                    comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"S2" + System.Environment.NewLine;
                comandos += @"D8" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                // The quotes come from separate "\"" pieces. For this line the result is
                // A20,10,0,3,1,1,N,"@DESC1".
                comandos += @"A20,10,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A20,30,0,3,2,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                comandos += @"B20,40,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;

            }
            // Variant without a price line. It has only the description and the code, at positions
            // different from the priced 33x22 block above.
            if (ctl_etiquetas_modelo_id.Text == "1 Coluna (33x22mm) - EAN13(SEM PREÇO)")
            {
                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"R0,0" + System.Environment.NewLine;
                comandos += @"Q400,25" + System.Environment.NewLine;
                comandos += @"Q0" + System.Environment.NewLine;
                if (!modelo_impresorra.Contains("ELGIN"))
                    comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"S2" + System.Environment.NewLine;
                comandos += @"D8" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                comandos += @"A300,230,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"B310,295,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;

            }
            // 40x40 variant without a price. It prints two description lines, DESC1 and DESC2,
            // above the code.
            if (ctl_etiquetas_modelo_id.Text == "1 Coluna (40x40mm) - EAN13(SEM PREÇO)")
            {
                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"R0,0" + System.Environment.NewLine;
                comandos += @"Q320,24" + System.Environment.NewLine;
                comandos += @"Q0" + System.Environment.NewLine;
                if (!modelo_impresorra.Contains("ELGIN"))
                    comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"S2" + System.Environment.NewLine;
                comandos += @"D8" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                comandos += @"A20,10,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A20,30,0,3,1,1,N," + "\"" + DESC2 + "\"" + System.Environment.NewLine;
                comandos += @"B20,50,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;

            }
            // 40x40 variant with a price. It shows DESC1, DESC2 and the price before the code
            // line.
            if (ctl_etiquetas_modelo_id.Text == "1 Coluna (40x40mm) - EAN13")
            {
                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"R0,0" + System.Environment.NewLine;
                comandos += @"Q400,24" + System.Environment.NewLine;
                comandos += @"Q0" + System.Environment.NewLine;
                if (!modelo_impresorra.Contains("ELGIN"))
                    comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"S2" + System.Environment.NewLine;
                comandos += @"D8" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                comandos += @"A20,10,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A20,30,0,3,1,1,N," + "\"" + DESC2 + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A20,50,0,4,2,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                comandos += @"B20,60,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;

            }

            // Reference variant. The header uses D7 and q784 and adds ZB after JF, so its line
            // order differs from the other one-column blocks.
            if (ctl_etiquetas_modelo_id.Text == "1 Coluna (30x60mm) - EAN8 (Referência)")
            {
                comandos = "";
                string desc_linha1 = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"0" + System.Environment.NewLine;
                comandos += @"S2" + System.Environment.NewLine;
                comandos += @"D7" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                if (!modelo_impresorra.Contains("ELGIN"))
                    comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"Q250,27" + System.Environment.NewLine;
                comandos += @"q784" + System.Environment.NewLine;

                // desc_linha1 is always "" here, so the first text line prints an empty quoted
                // string.
                comandos += @"A20,20,0,3,1,1,N," + "\"" + desc_linha1 + "\"" + System.Environment.NewLine;
                // REF is already a string, so ToString returns the same "@REF" token.
                comandos += @"A20,40,0,3,1,1,N," + "\"REF.:" + REF.ToString() + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A20,60,0,3,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                comandos += @"A20,80,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                // DESC2 holds the token "@DESC2" and is never empty at this point. The branch that
                // prints DESC2 at row 100 and the code at row 140 is therefore always the one
                // taken, and the else branch is not reached from this method.
                if (DESC2 != "")
                {
                    comandos += @"A20,100,0,3,1,1,N," + "\"" + DESC2 + "\"" + System.Environment.NewLine;
                    comandos += @"B20,140,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;
                }
                else
                {
                    comandos += @"B20,100,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;
                }
            }
            // 50x50 variant. It uses D9 and S3 and larger text parameters, and it places the code
            // lower on the label at row 250.
            if (ctl_etiquetas_modelo_id.Text == "1 Coluna (50x50mm) - EAN13")
            {
                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"D9" + System.Environment.NewLine;
                comandos += @"S3" + System.Environment.NewLine;
                if (!modelo_impresorra.Contains("ELGIN"))
                    comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                comandos += @"Q400,24 " + System.Environment.NewLine;
                comandos += @"A20,10,0,4,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A20,40,0,4,1,1,N," + "\"" + DESC2 + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A20,100,0,5,1,2,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                comandos += @"B20,250,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;

            }

            // 50x30 EAN8 variant. It has one description line, then the price, then the code.
            if (ctl_etiquetas_modelo_id.Text == "1 Coluna (50x30mm) - EAN8")
            {
                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"D9" + System.Environment.NewLine;
                comandos += @"S3" + System.Environment.NewLine;
                if (!modelo_impresorra.Contains("ELGIN"))
                    comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                comandos += @"Q240,24 " + System.Environment.NewLine;
                comandos += @"A20,10,0,4,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A20,40,0,3,1,2,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                comandos += @"B20,90,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;

            }

            // 50x25 variant. It has one description line, the price and the code, with the same
            // D9/S3 header style as the 50x30 block.
            if (ctl_etiquetas_modelo_id.Text == "1 Coluna (50x25mm) - EAN13")
            {
                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"D9" + System.Environment.NewLine;
                comandos += @"S3" + System.Environment.NewLine;
                if (!modelo_impresorra.Contains("ELGIN"))
                    comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                comandos += @"200,24 " + System.Environment.NewLine;
                comandos += @"A20,10,0,4,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A20,40,0,3,1,2,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                comandos += @"B20,80,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;

            }


            // Gondola blocks emit ZB every time, regardless of the printer name. They also use the
            // single DESCRICAO token instead of DESC1 and DESC2.
            if (ctl_etiquetas_modelo_id.Text == "GONDLOLA 8X3cm")
            {
                comandos = "";
                comandos = comandos + @"N" + System.Environment.NewLine;
                comandos = comandos + @"S2" + System.Environment.NewLine;
                comandos = comandos + @"D7" + System.Environment.NewLine;
                comandos = comandos + @"ZB" + System.Environment.NewLine;
                comandos = comandos + @"JF" + System.Environment.NewLine;
                comandos = comandos + @"Q250,27" + System.Environment.NewLine;
                comandos = comandos + @"q784" + System.Environment.NewLine;
                comandos = comandos + @"A70,30,0,4,1,2,N," + "\"" + DESCRICAO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"A70,80,0,5,2,2,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
            }
            // The "R$:" label and the price value go on separate lines here. Only the label line
            // is guarded by promocao, so the value line is always written. The code line comes
            // last.
            if (ctl_etiquetas_modelo_id.Text == "GONDLOLA 8X3cm c/ Barras")
            {
                comandos = "";
                comandos = comandos + @"N" + System.Environment.NewLine;
                comandos = comandos + @"S2" + System.Environment.NewLine;
                comandos = comandos + @"D7" + System.Environment.NewLine;
                comandos = comandos + @"ZB" + System.Environment.NewLine;
                comandos = comandos + @"JF" + System.Environment.NewLine;
                comandos = comandos + @"Q250,27" + System.Environment.NewLine;
                comandos = comandos + @"q784" + System.Environment.NewLine;
                comandos = comandos + @"A70,30,0,2,2,3,N," + "\"" + DESCRICAO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"A380,80,0,4,2,2,N," + "\"R$:" + "\"" + System.Environment.NewLine;
                comandos = comandos + @"A350,140,0,4,5,2,N," + "\"" + PRECO + "\"" + System.Environment.NewLine;
                // EAN is already a string, so ToString returns "@EAN" unchanged.
                comandos = comandos + @"B70,80,0,1,2,2,90,B," + "\"" + EAN.ToString() + "\"" + System.Environment.NewLine;


            }

            // This block and the next two append to comandos without resetting it. comandos is
            // still "" when they run, because each model text matches only one block and no
            // earlier block could have run for this text.
            if (ctl_etiquetas_modelo_id.Text == "GONDLOLA 8X3cm - Atacado/Varejo")

            {
                comandos = comandos + @"N" + System.Environment.NewLine;
                comandos = comandos + @"S2" + System.Environment.NewLine;
                comandos = comandos + @"D7" + System.Environment.NewLine;
                comandos = comandos + @"ZB" + System.Environment.NewLine;
                comandos = comandos + @"JF" + System.Environment.NewLine;
                comandos = comandos + @"Q250,27" + System.Environment.NewLine;
                comandos = comandos + @"q784" + System.Environment.NewLine;
                comandos = comandos + @"A70,30,0,2,2,3,N," + "\"" + DESCRICAO + "\"" + System.Environment.NewLine;
                // The "Atacado: " label is always written, the wholesale price value only when
                // !promocao, and the "Varejo: " label is guarded the same way.
                comandos = comandos + @"A80,90,0,4,2,2,N," + "\"Atacado: " + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"A350,100,0,4,5,2,N," + "\"" + PRECO_ATACADO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"A80,145,0,4,2,2,N," + "\"" + " Varejo: " + "\"" + System.Environment.NewLine;
                // The retail price value is written unguarded, after the guarded "Varejo: " label.
                comandos = comandos + @"A350,160,0,4,5,2,N," + "\"" + PRECO + "\"" + System.Environment.NewLine;

            }

            if (ctl_etiquetas_modelo_id.Text == "GONDLOLA 8X3cm - Preço Embalagem")
            {
                // A token declared only inside this block. The Recuperar methods do not produce it
                // anywhere else.
                string preco_emb = "@PRECO_EMB";
                // Builds the label text around the quantity token, giving "A partir de @QTE_EMB
                // Un." in the template.
                string aPartirDe = "A partir de " + QTE_EMB + " Un.";
                comandos = comandos + @"N" + System.Environment.NewLine;
                comandos = comandos + @"S2" + System.Environment.NewLine;
                comandos = comandos + @"D7" + System.Environment.NewLine;
                comandos = comandos + @"ZB" + System.Environment.NewLine;
                comandos = comandos + @"JF" + System.Environment.NewLine;
                comandos = comandos + @"Q250,27" + System.Environment.NewLine;
                comandos = comandos + @"q784" + System.Environment.NewLine;
                comandos = comandos + @"A70,30,0,2,2,3,N," + "\"" + DESCRICAO + "\"" + System.Environment.NewLine;
                comandos = comandos + @"A70,100,0,1,2,2,N," + "\"" + aPartirDe + "\"" + System.Environment.NewLine;
                // The package price uses the local @PRECO_EMB token and is placed at the same row
                // as the "A partir de" text.
                comandos = comandos + @"A450,100,0,4,4,2,N," + "\"" + preco_emb + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"A250,180,0,2,2,2,N," + "\" R$: " + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"A450,180,0,4,3,2,N," + "\"" + PRECO + "\"" + System.Environment.NewLine;

            }
            if (ctl_etiquetas_modelo_id.Text == "GONDLOLA 8X3cm - Promoção")
            {

                // A fixed caption, not a token, so it prints as is on every label.
                string PrecoPromocional = "Promocional";


                comandos = comandos + @"N" + System.Environment.NewLine;
                comandos = comandos + @"S2" + System.Environment.NewLine;
                comandos = comandos + @"D7" + System.Environment.NewLine;
                comandos = comandos + @"ZB" + System.Environment.NewLine;
                comandos = comandos + @"JF" + System.Environment.NewLine;
                comandos = comandos + @"Q250,27" + System.Environment.NewLine;
                comandos = comandos + @"q784" + System.Environment.NewLine;
                comandos = comandos + @"A70,30,0,2,2,3,N," + "\"" + DESCRICAO + "\"" + System.Environment.NewLine;
                comandos = comandos + @"A80,100,0,2,2,2,N," + "\"" + PrecoPromocional + "\"" + System.Environment.NewLine;
                comandos = comandos + @"A370,100,0,4,4,2,N," + "\"" + PRECO + "\"" + System.Environment.NewLine;
                comandos = comandos + @"A120,180,0,2,2,2,N," + "\"Pr.Normal\"" + System.Environment.NewLine;
                // The normal price uses the @PRECONORMAL token, placed below the promotional price
                // on row 180.
                comandos = comandos + @"A370,180,0,4,4,2,N," + "\"" + PRECONORMAL + "\"" + System.Environment.NewLine;
            }

            // Two-column layout. Every field is emitted twice, at x 10 and at x 465, one copy per
            // column. This block writes ZB every time.
            if (ctl_etiquetas_modelo_id.Text == "2 Colunas (50x25mm) - EAN8")
            {
                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"R0,0" + System.Environment.NewLine;
                comandos += @"Q0" + System.Environment.NewLine;
                comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"S2" + System.Environment.NewLine;
                comandos += @"D8" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                comandos += @"A10,20,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A465,20,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A10,60,0,5,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A465,60,0,5,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                comandos += @"B10,120,0,1,3,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;
                comandos += @"B465,120,0,1,3,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;



            }

            // Same two-column layout as the EAN8 block. Here ZB depends on the printer name.
            if (ctl_etiquetas_modelo_id.Text == "2 Colunas (50x30mm) - EAN13")
            {
                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"R0,0" + System.Environment.NewLine;
                comandos += @"Q0" + System.Environment.NewLine;
                if (!modelo_impresorra.Contains("ELGIN"))
                    comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"S2" + System.Environment.NewLine;
                comandos += @"D8" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                comandos += @"A10,20,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A465,20,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A10,60,0,5,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A465,60,0,5,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                comandos += @"B10,120,0,1,3,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;
                comandos += @"B465,120,0,1,3,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;



            }

            // 50x50 two-column layout with copies at x 10 and x 455. The codes sit lower, at row
            // 250.
            if (ctl_etiquetas_modelo_id.Text == "2 Colunas (50x50mm) - EAN13")
            {
                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"R0,0" + System.Environment.NewLine;
                comandos += @"Q0" + System.Environment.NewLine;
                if (!modelo_impresorra.Contains("ELGIN"))
                    comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"S2" + System.Environment.NewLine;
                comandos += @"D8" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                comandos += @"A10,30,0,4,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A455,30,0,4,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A10,100,0,5,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A455,100,0,5,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                comandos += @"B10,250,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;
                comandos += @"B455,250,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;



            }
            // Three-column layout with copies at x 50, 330 and 600. This block writes no ZB line,
            // and the code lines carry REF instead of EAN.
            if (ctl_etiquetas_modelo_id.Text == "3 Colunas (33x21mm) - c/ Referência")
            {
                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"R0,0" + System.Environment.NewLine;
                comandos += @"Q0" + System.Environment.NewLine;
                comandos += @"S2" + System.Environment.NewLine;
                comandos += @"D8" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                comandos += @"A50,10,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A330,10,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A600,10,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A50,30,0,3,1,1,N," + "\"" + DESC2 + "\"" + System.Environment.NewLine;
                comandos += @"A330,30,0,3,1,1,N," + "\"" + DESC2 + "\"" + System.Environment.NewLine;
                comandos += @"A600,30,0,3,1,1,N," + "\"" + DESC2 + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A50,55,0,3,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A330,55,0,3,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A600,55,0,3,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                comandos += @"B50,80,0,1,2,3,60,B," + "\"" + REF + "\"" + System.Environment.NewLine;
                comandos += @"B330,80,0,1,2,3,60,B," + "\"" + REF + "\"" + System.Environment.NewLine;
                comandos += @"B600,80,0,1,2,3,60,B," + "\"" + REF + "\"" + System.Environment.NewLine;
            }
            // Three-column EAN8 block. It is identical to the reference block except for the ZB
            // line and for using EAN as the code.
            if (ctl_etiquetas_modelo_id.Text == "3 Colunas (33x21mm) - EAN8")
            {
                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"R0,0" + System.Environment.NewLine;
                comandos += @"Q0" + System.Environment.NewLine;
                comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"S2" + System.Environment.NewLine;
                comandos += @"D8" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                comandos += @"A50,10,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A330,10,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A600,10,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A50,30,0,3,1,1,N," + "\"" + DESC2 + "\"" + System.Environment.NewLine;
                comandos += @"A330,30,0,3,1,1,N," + "\"" + DESC2 + "\"" + System.Environment.NewLine;
                comandos += @"A600,30,0,3,1,1,N," + "\"" + DESC2 + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A50,55,0,3,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A330,55,0,3,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A600,55,0,3,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                comandos += @"B50,80,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;
                comandos += @"B330,80,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;
                comandos += @"B600,80,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;
            }

            // Three-column block whose code lines carry the produto_id token.
            if (ctl_etiquetas_modelo_id.Text == "3 Colunas (33x21mm) - c/ Cod.Interno")
            {
                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"R0,0" + System.Environment.NewLine;
                comandos += @"Q0" + System.Environment.NewLine;
                comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"S2" + System.Environment.NewLine;
                comandos += @"D8" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                comandos += @"A50,10,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A330,10,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A600,10,0,3,1,1,N," + "\"" + DESC1 + "\"" + System.Environment.NewLine;
                comandos += @"A50,30,0,3,1,1,N," + "\"" + DESC2 + "\"" + System.Environment.NewLine;
                comandos += @"A330,30,0,3,1,1,N," + "\"" + DESC2 + "\"" + System.Environment.NewLine;
                comandos += @"A600,30,0,3,1,1,N," + "\"" + DESC2 + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A50,55,0,3,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A330,55,0,3,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A600,55,0,3,1,1,N," + "\"R$:" + PRECO + "\"" + System.Environment.NewLine;
                comandos += @"B50,80,0,1,2,3,60,B," + "\"" + produto_id + "\"" + System.Environment.NewLine;
                comandos += @"B330,80,0,1,2,3,60,B," + "\"" + produto_id + "\"" + System.Environment.NewLine;
                comandos += @"B600,80,0,1,2,3,60,B," + "\"" + produto_id + "\"" + System.Environment.NewLine;
            }

            // Trim has no effect on these tokens because they contain no spaces. The first DESC1
            // copy sits at x 350, while the other lines of the middle column use x 330.
            if (ctl_etiquetas_modelo_id.Text == "3 Colunas (33x21mm) - EAN13")
            {
                comandos = "";
                comandos += @"N" + System.Environment.NewLine;
                comandos += @"R0,0" + System.Environment.NewLine;
                comandos += @"Q0" + System.Environment.NewLine;
                comandos += @"ZB" + System.Environment.NewLine;
                comandos += @"S2" + System.Environment.NewLine;
                comandos += @"D8" + System.Environment.NewLine;
                comandos += @"JF" + System.Environment.NewLine;
                comandos += @"A50,10,0,3,1,1,N," + "\"" + DESC1.Trim() + "\"" + System.Environment.NewLine;
                comandos += @"A350,10,0,3,1,1,N," + "\"" + DESC1.Trim() + "\"" + System.Environment.NewLine;
                comandos += @"A600,10,0,3,1,1,N," + "\"" + DESC1.Trim() + "\"" + System.Environment.NewLine;
                comandos += @"A50,30,0,3,1,1,N," + "\"" + DESC2.Trim() + "\"" + System.Environment.NewLine;
                comandos += @"A330,30,0,3,1,1,N," + "\"" + DESC2.Trim() + "\"" + System.Environment.NewLine;
                comandos += @"A600,30,0,3,1,1,N," + "\"" + DESC2.Trim() + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A50,55,0,3,1,1,N," + "\"R$: " + PRECO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A330,55,0,3,1,1,N," + "\"R$: " + PRECO + "\"" + System.Environment.NewLine;
                if (!promocao)
                    comandos += @"A600,55,0,3,1,1,N," + "\"R$: " + PRECO + "\"" + System.Environment.NewLine;
                comandos += @"B50,80,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;
                comandos += @"B330,80,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;
                comandos += @"B600,80,0,1,2,3,60,B," + "\"" + EAN + "\"" + System.Environment.NewLine;
            }

            // Writes the result into the editor, replacing whatever was there. When no block
            // matched, the editor is cleared to "".
            ctl_observacao.Text = comandos;
        }
        /// <summary>
        /// Builds the built-in PPLA template for the selected model. Fewer models have a block
        /// here: the one-column models and the 50x25 and 50x50 two-column models match nothing, so
        /// for them the editor is cleared to "".
        /// </summary>
        private void RecuperarPPLA()
        {
            // Fixed to false, so every guarded price line is emitted, as in RecuperarPPLB.
            bool promocao = false;
            var comandos = "";
            var produto_id = "@produto_id";
            var EAN = "@EAN";
            var REF = "@REF";
            var DESCRICAO = "@DESCRICAO";
            var PRECO = "@PRECO";
            var DESC1 = "@DESC1";
            var DESC2 = "@DESC2";
            var PRECONORMAL = "@PRECONORMAL";
            var QTE_EMB = "@QTE_EMB";
            var PRECO_ATACADO = "@PRECO_ATACADO";

            if (ctl_etiquetas_modelo_id.Text == "GONDLOLA 8X3cm")
            {
                comandos = "";
                comandos = comandos + @"O0220" + System.Environment.NewLine;
                comandos = comandos + @"e" + System.Environment.NewLine;
                comandos = comandos + @"c0000" + System.Environment.NewLine;
                comandos = comandos + "\u0002f330" + System.Environment.NewLine;
                comandos = comandos + "\u0002L" + System.Environment.NewLine;
                comandos = comandos + @"H13" + System.Environment.NewLine;
                comandos = comandos + @"D11" + System.Environment.NewLine;
                comandos = comandos + @"SE" + System.Environment.NewLine;
                comandos = comandos + @"PD" + System.Environment.NewLine;
                comandos = comandos + @"z" + System.Environment.NewLine;
                // PPLA field lines are a fixed numeric prefix followed directly by the value, with
                // no quotes. The template line here is the prefix followed by "@DESCRICAO".
                comandos = comandos + @"141100000800031" + DESCRICAO + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"142300700200100 R$: " + PRECO + System.Environment.NewLine;
            }

            if (ctl_etiquetas_modelo_id.Text == "GONDLOLA 8X3cm c/ Barras")
            {
                comandos = "";
                comandos = comandos + @"O0220" + System.Environment.NewLine;
                comandos = comandos + @"e" + System.Environment.NewLine;
                comandos = comandos + @"c0000" + System.Environment.NewLine;
                comandos = comandos + "\u0002f330" + System.Environment.NewLine;
                comandos = comandos + "\u0002L" + System.Environment.NewLine;
                comandos = comandos + @"H13" + System.Environment.NewLine;
                comandos = comandos + @"D11" + System.Environment.NewLine;
                comandos = comandos + @"SE" + System.Environment.NewLine;
                comandos = comandos + @"PD" + System.Environment.NewLine;
                comandos = comandos + @"z" + System.Environment.NewLine;
                comandos = comandos + @"141100000900031" + DESCRICAO + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"142300700300130 R$: " + PRECO + System.Environment.NewLine;
                // The code value appears twice: once in a line starting with 1e and once in a line
                // starting with 19.
                comandos = comandos + @"1e1105000300031" + EAN + System.Environment.NewLine;
                comandos = comandos + @"191200100100025" + EAN + System.Environment.NewLine;
            }

            // The "Atacado =>" and " Varejo =>" captions are fixed text. Neither price line is
            // guarded by promocao in this block.
            if (ctl_etiquetas_modelo_id.Text == "GONDLOLA 8X3cm - Atacado/Varejo")

            {
                comandos = "";
                comandos = comandos + @"O0220" + System.Environment.NewLine;
                comandos = comandos + @"e" + System.Environment.NewLine;
                comandos = comandos + @"c0000" + System.Environment.NewLine;
                comandos = comandos + "\u0002f330" + System.Environment.NewLine;
                comandos = comandos + "\u0002L" + System.Environment.NewLine;
                comandos = comandos + @"H13" + System.Environment.NewLine;
                comandos = comandos + @"D11" + System.Environment.NewLine;
                comandos = comandos + @"SE" + System.Environment.NewLine;
                comandos = comandos + @"PD" + System.Environment.NewLine;
                comandos = comandos + @"z" + System.Environment.NewLine;
                comandos = comandos + @"141100000800031" + DESCRICAO + System.Environment.NewLine;
                comandos = comandos + @"191100400500053Atacado =>" + System.Environment.NewLine;
                comandos = comandos + @"192200500400160R$ " + PRECO_ATACADO + System.Environment.NewLine;
                comandos = comandos + @"191100400150065 Varejo =>" + System.Environment.NewLine;
                comandos = comandos + @"192200500050160R$ " + PRECO + System.Environment.NewLine;
            }

            if (ctl_etiquetas_modelo_id.Text == "GONDLOLA 8X3cm - Preço Embalagem")
            {
                // Same quantity caption as in the PPLB version: "A partir de @QTE_EMB Un.".
                string aPartirDe = "A partir de " + QTE_EMB + " Un.";
                comandos = "";
                comandos = comandos + @"O0220" + System.Environment.NewLine;
                comandos = comandos + @"e" + System.Environment.NewLine;
                comandos = comandos + @"c0000" + System.Environment.NewLine;
                comandos = comandos + "\u0002f330" + System.Environment.NewLine;
                comandos = comandos + "\u0002L" + System.Environment.NewLine;
                comandos = comandos + @"H13" + System.Environment.NewLine;
                comandos = comandos + @"D11" + System.Environment.NewLine;
                comandos = comandos + @"SE" + System.Environment.NewLine;
                comandos = comandos + @"PD" + System.Environment.NewLine;
                comandos = comandos + @"z" + System.Environment.NewLine;
                // A fixed decimal, not a token. ToString formats 1 as "1", so the template holds
                // the literal text "R$ 1" on that line, and the test print shows that value
                // instead of a substituted one.
                decimal rPrecoEmb = 1;
                comandos = comandos + @"141100000800031" + DESCRICAO + System.Environment.NewLine;
                comandos = comandos + @"191100400500031" + aPartirDe + System.Environment.NewLine;
                comandos = comandos + @"192200500400160R$ " + rPrecoEmb.ToString() + System.Environment.NewLine;
                // Fixed caption for the regular price, followed by the @PRECO line.
                comandos = comandos + @"191100400150040Preco Normal " + System.Environment.NewLine;
                comandos = comandos + @"192200500050160R$ " + PRECO + System.Environment.NewLine;
            }

            // Uses @PRECO for the promotional value and @PRECONORMAL for the regular one, each
            // under its own fixed caption.
            if (ctl_etiquetas_modelo_id.Text == "GONDLOLA 8X3cm - Promoção")
            {

                comandos = "";
                comandos = comandos + @"O0220" + System.Environment.NewLine;
                comandos = comandos + @"e" + System.Environment.NewLine;
                comandos = comandos + @"c0000" + System.Environment.NewLine;
                comandos = comandos + "\u0002f330" + System.Environment.NewLine;
                comandos = comandos + "\u0002L" + System.Environment.NewLine;
                comandos = comandos + @"H13" + System.Environment.NewLine;
                comandos = comandos + @"D11" + System.Environment.NewLine;
                comandos = comandos + @"SE" + System.Environment.NewLine;
                comandos = comandos + @"PD" + System.Environment.NewLine;
                comandos = comandos + @"z" + System.Environment.NewLine;
                comandos = comandos + @"141100000800031" + DESCRICAO + System.Environment.NewLine;
                comandos = comandos + @"191100400500031Pr. Promocional" + System.Environment.NewLine;
                comandos = comandos + @"192200500400160R$ " + PRECO + System.Environment.NewLine;
                comandos = comandos + @"191100400150040Pr. Normal " + System.Environment.NewLine;
                comandos = comandos + @"192200500050160R$ " + PRECONORMAL + System.Environment.NewLine;
            }

            // Two-column PPLA layout. Every field is written twice, with prefixes that differ only
            // in their trailing digits (0015 and 0235 for the first lines), one copy per column.
            if (ctl_etiquetas_modelo_id.Text == "2 Colunas (50x30mm) - EAN13")
            {
                comandos = "";
                comandos = "";
                comandos = comandos + @"O0220" + System.Environment.NewLine;
                comandos = comandos + @"e" + System.Environment.NewLine;
                comandos = comandos + @"c0000" + System.Environment.NewLine;
                comandos = comandos + "\u0002f330" + System.Environment.NewLine;
                comandos = comandos + "\u0002L" + System.Environment.NewLine;
                comandos = comandos + @"H13" + System.Environment.NewLine;
                comandos = comandos + @"D11" + System.Environment.NewLine;
                comandos = comandos + @"SE" + System.Environment.NewLine;
                comandos = comandos + @"PD" + System.Environment.NewLine;
                comandos = comandos + @"z" + System.Environment.NewLine;
                comandos = comandos + @"191100200950015" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100200950235" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100200850015" + DESC2 + System.Environment.NewLine;
                comandos = comandos + @"191100200850235" + DESC2 + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"192200300550040R$ " + PRECO + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"192200300550259R$ " + PRECO + System.Environment.NewLine;
                comandos = comandos + @"1e1203000250015" + EAN + System.Environment.NewLine;
                comandos = comandos + @"191200200050015" + EAN + System.Environment.NewLine;
                comandos = comandos + @"1e1203000250235" + EAN + System.Environment.NewLine;
                comandos = comandos + @"191200200050235" + EAN + System.Environment.NewLine;

            }
            // Three-column PPLA layout. Each field is written three times with prefixes ending in
            // 020/025, 165/170 and 300. The code lines carry REF.
            if (ctl_etiquetas_modelo_id.Text == "3 Colunas (33x21mm) - c/ Referência")
            {
                comandos = "";
                comandos = "";
                comandos = comandos + @"O0220" + System.Environment.NewLine;
                comandos = comandos + @"e" + System.Environment.NewLine;
                comandos = comandos + @"c0000" + System.Environment.NewLine;
                comandos = comandos + "\u0002f330" + System.Environment.NewLine;
                comandos = comandos + "\u0002L" + System.Environment.NewLine;
                comandos = comandos + @"H13" + System.Environment.NewLine;
                comandos = comandos + @"D11" + System.Environment.NewLine;
                comandos = comandos + @"SE" + System.Environment.NewLine;
                comandos = comandos + @"PD" + System.Environment.NewLine;
                comandos = comandos + @"z" + System.Environment.NewLine;
                comandos = comandos + @"191100100700020" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100100700165" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100100700300" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100100600020" + DESC2 + System.Environment.NewLine;
                comandos = comandos + @"191100100600165" + DESC2 + System.Environment.NewLine;
                comandos = comandos + @"191100100600300" + DESC2 + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"191100300480060R$ " + PRECO + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"191100300480200R$ " + PRECO + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"191100300480345R$ " + PRECO + System.Environment.NewLine;
                comandos = comandos + @"1e1103000180025" + REF.ToString() + System.Environment.NewLine;
                comandos = comandos + @"1e1103000180170" + REF.ToString() + System.Environment.NewLine;
                comandos = comandos + @"1e1103000180300" + REF.ToString() + System.Environment.NewLine;
                comandos = comandos + @"191100100060025" + REF + System.Environment.NewLine;
                comandos = comandos + @"191100100060170" + REF + System.Environment.NewLine;
                comandos = comandos + @"191100100060300" + REF + System.Environment.NewLine;

            }

            // Same three-column layout as the reference block, with EAN in the code lines.
            if (ctl_etiquetas_modelo_id.Text == "3 Colunas (33x21mm) - EAN8")
            {
                comandos = "";
                comandos = "";
                comandos = comandos + @"O0220" + System.Environment.NewLine;
                comandos = comandos + @"e" + System.Environment.NewLine;
                comandos = comandos + @"c0000" + System.Environment.NewLine;
                comandos = comandos + "\u0002f330" + System.Environment.NewLine;
                comandos = comandos + "\u0002L" + System.Environment.NewLine;
                comandos = comandos + @"H13" + System.Environment.NewLine;
                comandos = comandos + @"D11" + System.Environment.NewLine;
                comandos = comandos + @"SE" + System.Environment.NewLine;
                comandos = comandos + @"PD" + System.Environment.NewLine;
                comandos = comandos + @"z" + System.Environment.NewLine;
                comandos = comandos + @"191100100700020" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100100700165" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100100700300" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100100600020" + DESC2 + System.Environment.NewLine;
                comandos = comandos + @"191100100600165" + DESC2 + System.Environment.NewLine;
                comandos = comandos + @"191100100600300" + DESC2 + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"191100300480060R$ " + PRECO + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"191100300480200R$ " + PRECO + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"191100300480345R$ " + PRECO + System.Environment.NewLine;
                comandos = comandos + @"1e1103000180025" + EAN.ToString() + System.Environment.NewLine;
                comandos = comandos + @"1e1103000180170" + EAN.ToString() + System.Environment.NewLine;
                comandos = comandos + @"1e1103000180300" + EAN.ToString() + System.Environment.NewLine;
                comandos = comandos + @"191100100060025" + EAN + System.Environment.NewLine;
                comandos = comandos + @"191100100060170" + EAN + System.Environment.NewLine;
                comandos = comandos + @"191100100060300" + EAN + System.Environment.NewLine;

            }

            // Same three-column layout, with produto_id in the code lines.
            if (ctl_etiquetas_modelo_id.Text == "3 Colunas (33x21mm) - c/ Cod.Interno")
            {
                comandos = "";
                comandos = "";
                comandos = comandos + @"O0220" + System.Environment.NewLine;
                comandos = comandos + @"e" + System.Environment.NewLine;
                comandos = comandos + @"c0000" + System.Environment.NewLine;
                comandos = comandos + "\u0002f330" + System.Environment.NewLine;
                comandos = comandos + "\u0002L" + System.Environment.NewLine;
                comandos = comandos + @"H13" + System.Environment.NewLine;
                comandos = comandos + @"D11" + System.Environment.NewLine;
                comandos = comandos + @"SE" + System.Environment.NewLine;
                comandos = comandos + @"PD" + System.Environment.NewLine;
                comandos = comandos + @"z" + System.Environment.NewLine;
                comandos = comandos + @"191100100700020" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100100700165" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100100700300" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100100600020" + DESC2 + System.Environment.NewLine;
                comandos = comandos + @"191100100600165" + DESC2 + System.Environment.NewLine;
                comandos = comandos + @"191100100600300" + DESC2 + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"191100300480060R$ " + PRECO + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"191100300480200R$ " + PRECO + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"191100300480345R$ " + PRECO + System.Environment.NewLine;
                comandos = comandos + @"1e1103000180025" + produto_id.ToString() + System.Environment.NewLine;
                comandos = comandos + @"1e1103000180170" + produto_id.ToString() + System.Environment.NewLine;
                comandos = comandos + @"1e1103000180300" + produto_id.ToString() + System.Environment.NewLine;
                comandos = comandos + @"191100100060025" + produto_id + System.Environment.NewLine;
                comandos = comandos + @"191100100060170" + produto_id + System.Environment.NewLine;
                comandos = comandos + @"191100100060300" + produto_id + System.Environment.NewLine;

            }

            // Same three-column layout with EAN. The last three text lines use a prefix that
            // differs from the EAN8 block's.
            if (ctl_etiquetas_modelo_id.Text == "3 Colunas (33x21mm) - EAN13")
            {
                comandos = "";
                comandos = "";
                comandos = comandos + @"O0220" + System.Environment.NewLine;
                comandos = comandos + @"e" + System.Environment.NewLine;
                comandos = comandos + @"c0000" + System.Environment.NewLine;
                comandos = comandos + "\u0002f330" + System.Environment.NewLine;
                comandos = comandos + "\u0002L" + System.Environment.NewLine;
                comandos = comandos + @"H13" + System.Environment.NewLine;
                comandos = comandos + @"D11" + System.Environment.NewLine;
                comandos = comandos + @"SE" + System.Environment.NewLine;
                comandos = comandos + @"PD" + System.Environment.NewLine;
                comandos = comandos + @"z" + System.Environment.NewLine;
                comandos = comandos + @"191100100700020" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100100700165" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100100700300" + DESC1 + System.Environment.NewLine;
                comandos = comandos + @"191100100600020" + DESC2 + System.Environment.NewLine;
                comandos = comandos + @"191100100600165" + DESC2 + System.Environment.NewLine;
                comandos = comandos + @"191100100600300" + DESC2 + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"191100300480060R$ " + PRECO + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"191100300480200R$ " + PRECO + System.Environment.NewLine;
                if (!promocao)
                    comandos = comandos + @"191100300480345R$ " + PRECO + System.Environment.NewLine;
                comandos = comandos + @"1e1103000180025" + EAN.ToString() + System.Environment.NewLine;
                comandos = comandos + @"1e1103000180170" + EAN.ToString() + System.Environment.NewLine;
                comandos = comandos + @"1e1103000180300" + EAN.ToString() + System.Environment.NewLine;
                comandos = comandos + @"191100200060025" + EAN + System.Environment.NewLine;
                comandos = comandos + @"191100200060170" + EAN + System.Environment.NewLine;
                comandos = comandos + @"191100200060300" + EAN + System.Environment.NewLine;
            }
            // Replaces the editor text. When no block matched, the result is "".
            ctl_observacao.Text = comandos;
        }

        /// <summary>
        /// The index follows the designer's item order: 0 is PPLA and 1 is PPLB. EZPL (2) and ZPL
        /// (3) have no builder, so for them the editor is left unchanged.
        /// </summary>
        private void bntRecuperarOriginal_Click(object sender, EventArgs e)
        {
            if (ctl_linguagem.SelectedIndex == 1)
            {
                RecuperarPPLB();
            }
            if (ctl_linguagem.SelectedIndex == 0)
            {
                RecuperarPPLA();
            }
        }

        /// <summary>
        /// Sends a test label. The editor text gets sample values in place of its tokens, then the
        /// language's closing command, and is then written to ArquivoTXT and printed. The editor
        /// itself is not changed.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Fixed sample values. Each Replace swaps every occurrence of a token, so a
            // three-column template gets the same sample in all three columns.
            var impresso = ctl_observacao.Text.Replace("@EAN", "78901211211");
            impresso = impresso.Replace("@produto_id", "45455");
            impresso = impresso.Replace("@REF", "232323");
            impresso = impresso.Replace("@DESCRICAO", "TESTE TESTE TESTE");
            impresso = impresso.Replace("@DESC1", "TESTE TESTE");
            impresso = impresso.Replace("@DESC2", "TESTE DESC2");
            // @DESCEMB and @PRECO2 are not produced by either Recuperar method. These two calls
            // only matter if the editor text already contains those tokens.
            impresso = impresso.Replace("@DESCEMB", "0,40");
            // Tokens that start with "@PRECO" must be replaced before @PRECO itself. Replaced in
            // the other order, "R$ @PRECO_ATACADO" would become "R$ 12,00_ATACADO". In this order
            // it becomes "R$ 8,00".
            impresso = impresso.Replace("@PRECO_ATACADO", "8,00");
            impresso = impresso.Replace("@PRECONORMAL", "9,50");
            impresso = impresso.Replace("@PRECO2", "13,00");
            impresso = impresso.Replace("@PRECO", "12,00");
            // PPLB gets "P1" appended directly after the last line. ArquivoGondola's WriteLine
            // then ends it with a newline.
            if (ctl_linguagem.Text == "PPLB")
            {
                impresso += "P1";
            }
            // PPLA gets "Q1", a newline and "E". Any other language gets no closing command at
            // all.
            if (ctl_linguagem.Text == "PPLA")
            {
                impresso = impresso + "Q1" + System.Environment.NewLine;
                impresso += "E";
            }

            // ArquivoGondola swallows its own errors, so ImprimeArquivo runs even when the write
            // failed.
            ArquivoGondola(ArquivoTXT, impresso);
            ImprimeArquivo();
        }


        /// <summary>
        /// Writes Linha plus a newline to Arquivo. It creates the file when it is missing and
        /// appends when it exists. Any exception is swallowed, so the caller cannot tell whether
        /// the write happened.
        /// </summary>
        private void ArquivoGondola(string Arquivo, string Linha)
        {
            try
            {
                // On a new file both branches give the same content. The append branch matters
                // only when the file was left over from an earlier call.
                if (!System.IO.File.Exists(Arquivo))
                {
                    using (System.IO.FileStream fs = System.IO.File.Create(Arquivo))
                    {
                        using (System.IO.StreamWriter objWrite = new System.IO.StreamWriter(fs))
                        {
                            objWrite.WriteLine(Linha);
                            objWrite.Close();
                            objWrite.Dispose();
                        }
                    }
                }
                else
                {
                    using (System.IO.StreamWriter objWrite = System.IO.File.AppendText(Arquivo))
                    {
                        objWrite.WriteLine(Linha);
                        objWrite.Close();
                        objWrite.Dispose();
                    }
                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Deletes the file if it exists. Errors are rethrown to the caller, which is
        /// ImprimeArquivo here.
        /// </summary>
        private void ApagaArquivo(string Caminho)
        {
            try
            {
                if (System.IO.File.Exists(Caminho))
                {
                    System.IO.File.Delete(Caminho);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Sends ArquivoTXT to the printer named in modelo_impresorra through RawPrinterHelper,
        /// then deletes the file so the next test print starts with a new file.
        /// </summary>
        private void ImprimeArquivo()
        {
            try
            {
                var printer_helper = new RawPrinterHelper();
                printer_helper.SendFileToPrinter(modelo_impresorra, ArquivoTXT);

                // Deletion runs only after SendFileToPrinter returns. An exception there skips it
                // and goes up to btnImprimir_Click.
                this.ApagaArquivo(ArquivoTXT);
            }
            catch (Exception)
            {

                // A bare throw keeps the original stack trace. btnImprimir_Click has no catch, so
                // the exception leaves the click handler.
                throw;
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            SalvarEtiqueta();
        }

        /// <summary>
        /// Saves the editor text, the description size and the line-break flag as an
        /// etiqueta_config row in one transaction. It prompts for a name only when no stored config
        /// was loaded (id_edicao is 0).
        /// </summary>
        private void SalvarEtiqueta()
        {
            try
            {
                // Default name offered in the prompt. When editing (id_edicao is not 0) there is
                // no prompt, and this "_copia" name is the one saved into nome_etiqueta.
                string nomeEtiqueta = ctl_etiquetas_modelo_id.Text + "_copia";
                ConexaoSql dbMf;
                if (id_edicao == 0)
                {
                    var mensagem = "Informe o nome da Etiqueta:";
                    var dialogoNome = "Nova Etiqueta";
                    // Interaction.InputBox returns "" when the user cancels, which the next check
                    // treats the same as an empty name. The dialog opens at screen position
                    // 150,150.
                    nomeEtiqueta = Interaction.InputBox(mensagem, dialogoNome, nomeEtiqueta, 150, 150);

                    // TrimStart removes only leading whitespace. The emptiness test runs on the
                    // text before it is trimmed.
                    if (nomeEtiqueta != "")
                        nomeEtiqueta = nomeEtiqueta.TrimStart();
                    else
                    {
                        MessageBox.Show("Informe o nome da Etiqueta ", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;

                    }
                    // A true result is treated as "name already exists", and the save is aborted
                    // with a message before any connection opens.
                    if (UteisForms.ValidarDuplicidade("etiquetas_modelo_id", "0", "nome_etiquetas_modelo", "etiquetas_modelo", nomeEtiqueta))
                    {
                        MessageBox.Show("Etiqueta : " + nomeEtiqueta + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // An empty editor aborts the save, in both insert and update modes, before the
                // database is touched.
                if (ctl_observacao.Text == "")
                {
                    MessageBox.Show("sem comando de impressão !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                dbMf = new ConexaoSql();
                using (var conn = dbMf.Open())
                {
                    var EtiquetaConfigDao = new EtiquetaConfigDAO(conn);

                    var etiquetaConfig = new EtiquetaConfig();
                    // Both the insert and the update run on this ReadCommitted transaction. Commit
                    // is reached only when the DAO call returns normally.
                    var trans = conn.BeginTransaction(IsolationLevel.ReadCommitted);
                    etiquetaConfig.nome_etiqueta = nomeEtiqueta;
                    etiquetaConfig.linguagem = ctl_linguagem.Text;
                    // Convert.ToInt32 throws FormatException for text such as "5a" or "". That
                    // happens after the transaction has begun and before Commit, so nothing is
                    // committed.
                    etiquetaConfig.tamanho_descricao = Convert.ToInt32(ctl_tamanho_descricao.Text);
                    // The flag is stored as "S" or "N". LocalizarRegistro unchecks the box only
                    // for "N".
                    if (ctl_descricao_quebra_linha.Checked)
                        etiquetaConfig.descricao_quebra_linha = "S";
                    else
                        etiquetaConfig.descricao_quebra_linha = "N";
                    etiquetaConfig.linha = ctl_observacao.Text;
                    // id_edicao picks the operation: 0 inserts, any other value updates the row
                    // with that etiqueta_config_id.
                    if (id_edicao == 0)
                        EtiquetaConfigDao.InserirRegistro(etiquetaConfig, trans);
                    else
                    {
                        etiquetaConfig.etiqueta_config_id = id_edicao;
                        EtiquetaConfigDao.AtualizarRegistro(etiquetaConfig, trans);
                    }
                    trans.Commit();
                }
                // Called after the using block has already disposed the connection it opened.
                dbMf.Close();
            }
            catch (Exception ex)
            {
                // Logs the error through MsgErroException, then rethrows. btnSalvar_Click has no
                // catch, so the exception leaves the click handler.
                MsgErroException.GeraMsgException("Metodo : UnidadeMedidaBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Shows the reference picture for the chosen language, then loads the stored config for
        /// the selected model and language into the editor, the size box and the checkbox. It sets
        /// id_edicao so that a later save updates instead of inserting.
        /// </summary>
        public void LocalizarRegistro()
        {
            try
            {
                string sql = "";
                // Only PPLB and PPLA have a reference picture. EZPL and ZPL hide both.
                if (ctl_linguagem.Text == "PPLB")
                {
                    picPPLA.Visible = false;
                    picPPLB.Visible = true;
                }
                else if (ctl_linguagem.Text == "PPLA")
                {
                    picPPLA.Visible = true;
                    picPPLB.Visible = false;
                }
                else
                {
                    picPPLA.Visible = false;
                    picPPLB.Visible = false;
                }
                try
                {
                    // Reset before validation, so an early return for a missing or non-integer
                    // model leaves the form in insert mode.
                    id_edicao = 0;
                    // A null value covers the case where no model is selected (index -1 during
                    // carregaCombo). A non-integer value also returns, and any exception thrown by
                    // the check is caught below and returns as well.
                    if (this.ctl_etiquetas_modelo_id.SelectedValue == null ||
                                 !UTEIS.UteisForms.IsInteiro(this.ctl_etiquetas_modelo_id.SelectedValue.ToString()))
                    {
                        return;
                    }
                }
                catch (Exception)
                {
                    return;
                }
                // Reads the stored command text and settings for this model and language. The DAO
                // method takes the finished SQL string.
                sql = " SELECT  etiqueta_config_id, linha , tamanho_descricao, descricao_quebra_linha " +
                       " FROM etiqueta_config (NOLOCK) " +
                       "   WHERE etiquetas_modelo_id = " + this.ctl_etiquetas_modelo_id.SelectedValue + " AND  linguagem = '" + ctl_linguagem.Text + "' ";
                var conn = new ConexaoSql();
                using (var conexao = conn.Open())
                {
                    var etiquetaConfigDao = new EtiquetaConfigDAO(conexao);
                    var etiquetaConfig = etiquetaConfigDao.LocalizarRegistro(sql);
                    // With no matching row, the editor, the size box and the checkbox keep their
                    // previous contents, and id_edicao stays 0, so the next save inserts.
                    if (etiquetaConfig != null)
                    {
                        ctl_observacao.Text = etiquetaConfig.linha;
                        ctl_tamanho_descricao.Text = etiquetaConfig.tamanho_descricao.ToString();
                        // Only "N" unchecks the box. "S", null or any other value checks it.
                        if (etiquetaConfig.descricao_quebra_linha == "N")
                        {
                            ctl_descricao_quebra_linha.Checked = false;
                        }
                        else
                        {
                            ctl_descricao_quebra_linha.Checked = true;
                        }
                        // From here on, SalvarEtiqueta updates this row instead of inserting.
                        id_edicao = etiquetaConfig.etiqueta_config_id;
                    }

                }

            }
            catch (Exception ex)
            {
                // Connection or query errors are shown. The picture switch above has already been
                // applied by then.
                MessageBox.Show(ex.Message, "Atenção",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }
        }


    }
}
