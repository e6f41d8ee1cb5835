/*
 * Shows a grid of titles taken from the static Lista and prints them as a carnê report. The caller
 * must assign Lista before the form loads, because Load binds it to the grid and ImprimirCarne
 * passes that same list to the report. FormataTitulos builds one column spec per grid column and
 * hands the whole list to a shared grid formatter. The form closes through the Sair button or the
 * ESC key. KeyPreview is on, so the form's KeyDown handler receives the key before any focused
 * control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace PDV
{
    public partial class FrmGeraBoletoCarne : Form
    {
        /// <summary>
        /// Scratch spec object; FormataTitulos replaces it with a new instance before describing
        /// each column, so every list entry is a separate object.
        /// </summary>
        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        private BLL.ContaPagarReceberBll bll = new BLL.ContaPagarReceberBll();
        /// <summary>
        /// Column specs passed to formataGrade1 in the order they are added.
        /// </summary>
        List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();

        /// <summary>
        /// Static, so a value assigned here is shared by every instance of the form and outlives
        /// any one of them.
        /// </summary>
        public static string CondicaoIn = "";
        private string vLocalLogoCedente = string.Empty;
        /// <summary>
        /// Static list of the titles to show and print; it persists between openings of the form
        /// until a caller replaces it.
        /// </summary>
        public static ArrayList Lista { get; set; }

        // Pastas, Arquivos...
        string _arquivo = String.Empty;

        /// <summary>
        /// These four paths are built once, when the instance is created, from CaminhoArquivosAcbr
        /// plus a fixed file name; a later change to that setting does not affect a form that is
        /// already open.
        /// </summary>
        private string ArquivoBoletoEnt = POJOS.ConfiguracaoSistema.CaminhoArquivosAcbr + @"\ent.txt";
        private string ArquivoBoletoSai = POJOS.ConfiguracaoSistema.CaminhoArquivosAcbr + @"\sai.txt";
        private string ArquivoCedente = POJOS.ConfiguracaoSistema.CaminhoArquivosAcbr + @"\cedente.ini";
        private string ArquivoTitulo = POJOS.ConfiguracaoSistema.CaminhoArquivosAcbr + @"\titulos.ini";

        public FrmGeraBoletoCarne()
        {
            InitializeComponent();
        }

        private void FrmGeraBoletoCarne_Load(object sender, EventArgs e)
        {
            // A null or empty Lista leaves the grid unbound and raises no error.
            if (Lista != null)
            {
                if (Lista.Count > 0)
                {
                    gridTitulosAbertos.DataSource = Lista;
                    // Formatting runs only after binding has produced rows, because the specs are
                    // applied to the grid's generated columns.
                    if (gridTitulosAbertos.RowCount > 0)
                    {
                        FormataTitulos();
                        if (POJOS.ConfiguracaoSistema.IdClienteGereciaNet != "")
                        {
                            if (POJOS.ConfiguracaoSistema.SecretClienteGerenciaNet != "")
                            {
                                return;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Lists the bank accounts of the current company, excluding id 0 and ordered by bank name,
        /// with the display text "account number - bank name".
        /// </summary>
        private void carregaCombo()
        {
            string sql = string.Empty;
            sql = "SELECT C.conta_bancaria_id " +
            ",C.numero_conta + ' - ' + B.nome_banco AS numero_conta " +
            "FROM conta_bancaria C(NOLOCK) " +
            "INNER JOIN banco B (NOLOCK)ON(B.banco_id = C.banco_id) " +
            "WHERE C.conta_bancaria_id NOT IN(0) " +
            " AND C.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa +
            " ORDER BY B.nome_banco ";

            try
            {
                // The helper returns the filled combo, which is assigned back to the field;
                // SelectedIndex -1 then leaves no account chosen.
                ctl_conta_bancaria_id = UTEIS.UteisForms.carregaCombo(sql, ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
                ctl_conta_bancaria_id.SelectedIndex = -1;
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // Métodos Privados...
        private void FormataTitulos()
        {
            // Cleared first so that calling this again does not append a second set of sixteen
            // specs.
            al_colunas.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // Sizes are given as strings, and an "x" in InvisivelColuna hides the column; of the
            // sixteen specs, Id., Endereco, Numero, Bairro, Cidade and Observação are hidden, and
            // every other spec has an empty string.
            formataColunaDataGrid.NomeColuna = "Id.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cód. Cliente";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "350";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Endereco";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Numero";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Bairro";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cidade";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Doc.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Emissão";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cpf";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Estado";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cep";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Ordem";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            // All sixteen specs are applied in one call once the list is complete.
            UTEIS.UteisForms.formataGrade1(gridTitulosAbertos, al_colunas);
        }

        private void ImprimirCarne()
        {
            // The report receives the company data and the same static Lista that the grid shows;
            // ShowDialog blocks until the report window closes.
            RELATORIOS.RelCarne tela = new RELATORIOS.RelCarne(UTEIS.UteisEmpresa.DadosEmpresa, Lista);
            tela.ShowDialog();
        }

        private void LimpaDados()
        {
            // Unbinding the grid clears the displayed rows but leaves the static Lista unchanged.
            gridTitulosAbertos.DataSource = null;
        }
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {

        }

        private void CopiarStream(Stream entrada, Stream saida)
        {
            int n = 0;
            // The buffer is sized to the whole input, so the input must support Length; for a
            // 0-byte stream the first Read returns 0 and nothing is written.
            byte[] buffer = new byte[entrada.Length];
            // Each pass writes exactly the n bytes just read and stops when Read returns 0 at the
            // end of the stream.
            while ((n = entrada.Read(buffer, 0, buffer.Length)) > 0)
            {
                saida.Write(buffer, 0, n);
            }
        }

        private void button2_Click_1(object sender, EventArgs e)
        {



        }

        private void FrmGeraBoletoCarne_KeyDown(object sender, KeyEventArgs e)
        {
            // ESC behaves like the Sair button; because the designer sets ControlBox to false,
            // these are the only two ways to close the form.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Chama o método ImprimirCarne...
            try
            {
                // Any exception raised while building or showing the report is shown as a message
                // box, and the form stays open.
                ImprimirCarne();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
