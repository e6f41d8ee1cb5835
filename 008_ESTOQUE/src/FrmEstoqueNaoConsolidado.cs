/*
 * Shows the purchase and sale histories of unconsolidated stock in two grids filled from
 * ProdutoBll, and runs a stock reprocess on a BackgroundWorker. On load, both grids are bound and
 * then formatted through the shared column list al_colunas. Either process button sets tipo, locks
 * the buttons, starts timer1 and then the worker. DoWork passes tipo to
 * UteisReprocessa.ReprocessaEstoqueNaoConsolidado, while timer1 copies
 * UteisReprocessa.MensagemProcesando into the status bar. When the worker completes, the UI is
 * unlocked and timer1 is stopped, and both grids are reloaded only if the run succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using UTEIS;
using BLL;

namespace ESTOQUE
{
    public partial class FrmEstoqueNaoConsolidado : Form
    {
        /// <summary>
        /// Holds the DoWorkEventArgs of the current worker run; it is assigned on the worker thread
        /// at the start of DoWork.
        /// </summary>
        private DoWorkEventArgs Evento;
        /// <summary>
        /// Scratch reference for building each column spec. Each block assigns a new object before
        /// adding it, so reusing the variable never changes specs already in a list.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGrid;

        /// <summary>
        /// Column specs for whichever grid is being formatted. Both format methods share this list
        /// and clear it before filling it, so they must run one after the other, as they do on the
        /// UI thread.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasProdutoEan = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasProdutoSemelhante = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasProdutoEstoque = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasProdutoValidade = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasProdutoKit = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasProdutoPartesBoi = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasMovimentaEstoque = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasEstatistica = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Source of the rows for both history grids.
        /// </summary>
        private readonly ProdutoBll bll = new ProdutoBll();
        /// <summary>
        /// Reprocess mode passed to the worker: 1 from the entries button, 2 from the exits button.
        /// It is written on the UI thread before RunWorkerAsync and read in DoWork, so each run
        /// sees the mode of the click that started it.
        /// </summary>
        private int tipo = 1;
        public FrmEstoqueNaoConsolidado()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the form directly. The button is disabled during a reprocess, so the form
        /// cannot be torn down while the worker is running.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Sets DataSource to null first so the grid drops the old binding and columns before the
        /// new source arrives. Formatting runs after binding because the columns must exist by
        /// then. If the BLL call throws, the error is shown in a message box and the grid is left
        /// unbound.
        /// </summary>
        private void CarregaHistoricoVenda()
        {
            try
            {
                gridHistoricoVenda.DataSource = null;
                gridHistoricoVenda.DataSource = bll.CarregaHistoricoVendaEstoqueNaoConsolidado();
                formataHistoricoVenda();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds eight column specs in display order and hands them to UteisForms.formataGrade1 to
        /// apply to the sales grid.
        /// </summary>
        private void formataHistoricoVenda()
        {
            // Required because formataHistoricoCompra fills the same list; without this line the
            // sales grid would also receive the purchase specs.
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Data Venda",
                TamanhoColuna = "70",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = "",
            };
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "idNota",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "",
            };
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Cliente",
                TamanhoColuna = "300",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "",
            };
            al_colunas.Add(formataColunaDataGrid);
            // "N2" is the standard .NET numeric format with two decimals; for example, 1234.5
            // appears as 1,234.50 under an English culture.
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Preço Venda",
                TamanhoColuna = "100",
                FormatoColuna = "N2",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "X",
            };
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Quantidade",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x",
            };
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Total",
                TamanhoColuna = "100",
                FormatoColuna = "N2",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x",
            };
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "CFOP",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "",
            };
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "B.Estoque",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "",
            };
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridHistoricoVenda, al_colunas);
        }

        /// <summary>
        /// Works like CarregaHistoricoVenda, but for the purchase grid and the compra query.
        /// </summary>
        private void CarregaHistoricoCompra()
        {
            try
            {
                gridHistoricoCompra.DataSource = null;
                gridHistoricoCompra.DataSource = bll.CarregaHistoricoCompraEstoqueNaoConsolidado();
                formataHistoricoCompra();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds the purchase grid's column specs in the same way, eight of them, after clearing
        /// the shared list.
        /// </summary>
        private void formataHistoricoCompra()
        {
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Data Compra",
                TamanhoColuna = "70",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = "",
            };
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "idNota",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "",
            };
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Fornecedor",
                TamanhoColuna = "200",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "",
            };
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Custo Forne.",
                TamanhoColuna = "100",
                FormatoColuna = "22",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "X",
            };
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Quantidade",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "X",
            };
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "QteEmb.",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "X",
            };
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Custo Líquido",
                TamanhoColuna = "100",
                FormatoColuna = "N2",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "",
            };
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Quant.Un",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x",
            };
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridHistoricoCompra, al_colunas);
        }
        /// <summary>
        /// Loads purchases and then sales. Each loader catches its own exceptions, so a failure in
        /// one still lets the other grid load.
        /// </summary>
        private void FrmEstoqueNaoConsolidado_Load(object sender, EventArgs e)
        {
            CarregaHistoricoCompra();
            CarregaHistoricoVenda();
        }

        /// <summary>
        /// After confirmation, sets tipo to 1 and starts the worker. All three buttons are disabled
        /// first, because calling RunWorkerAsync on a busy worker throws InvalidOperationException.
        /// The catch restores the cursor and reports the error.
        /// </summary>
        private void btnEntradas_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja Processar Estoque ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    tipo = 1;
                    Cursor = Cursors.WaitCursor;
                    btnEntradas.Enabled = false;
                    btnProcessarSaidas.Enabled = false;
                    btnSair.Enabled = false;
                    // The timer is started before the worker, so status text begins to appear as
                    // soon as processing starts.
                    timer1.Enabled = true;
                    backgroundWorker1.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same sequence as btnEntradas_Click, but with tipo set to 2.
        /// </summary>
        private void btnProcessarSaidas_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja Processar Estoque ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    tipo = 2;
                    Cursor = Cursors.WaitCursor;
                    btnEntradas.Enabled = false;
                    btnProcessarSaidas.Enabled = false;
                    btnSair.Enabled = false;
                    timer1.Enabled = true;
                    backgroundWorker1.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it must not touch controls. Progress reaches the UI
        /// only through the static message polled by timer1. Any exception thrown here is captured
        /// by the BackgroundWorker and appears as e.Error in RunWorkerCompleted.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            Evento = e;
            // Reads the tipo value that the click handler set before starting the worker.
            UteisReprocessa.ReprocessaEstoqueNaoConsolidado(tipo);
        }

        /// <summary>
        /// Runs on the UI thread after the worker finishes. It handles three outcomes, cancelled,
        /// error and success, checked in that order. Every branch restores the cursor, re-enables
        /// the buttons and stops timer1, so the form is never left locked.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                Cursor = Cursors.Default;
                btnEntradas.Enabled = true;
                btnProcessarSaidas.Enabled = true;
                timer1.Enabled = false;
                btnSair.Enabled = true;
                MessageBox.Show("Processo cancelado pelo Usuário!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The user sees only a generic message; the exception text in e.Error is not
            // displayed.
            if (e.Error != null)
            {
                btnEntradas.Enabled = true;
                btnProcessarSaidas.Enabled = true;
                var message = "Aconteceu um erro durante a execução do processo!";
                Cursor = Cursors.Default;
                btnEntradas.Enabled = true;
                btnProcessarSaidas.Enabled = true;
                timer1.Enabled = false;
                btnSair.Enabled = true;
                MessageBox.Show(message, "Aviso",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Success path: after the confirmation, both grids are reloaded so they show the data
            // as it stands after reprocessing.
            Cursor = Cursors.Default;
            MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            timer1.Enabled = false;
            btnEntradas.Enabled = true;
            btnProcessarSaidas.Enabled = true;
            btnSair.Enabled = true;

            CarregaHistoricoCompra();
            CarregaHistoricoVenda();
        }

        /// <summary>
        /// Polls the static status text on the UI thread. The designer sets no Interval, so the
        /// WinForms default of 100 ms applies.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = UteisReprocessa.MensagemProcesando;
        }
    }
}
