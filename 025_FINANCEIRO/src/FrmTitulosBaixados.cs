/*
 * Displays the shared list ACBrConfig.UtilBoleto.ListaBaixados in a grid, with a count and a sum
 * of received values, and can print it as a report. Load binds the list, and only when rows exist
 * does it apply the column formats and fill the two labels. The report button rebuilds one
 * BaixaTituloAutomatico per grid row, reading cells by column name, and passes the list to
 * RelPadrao. The grid is the source for both the total and the report, so each reflects the list
 * as bound at Load.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using BLL;
using POJOS;
using UTEIS;
using DAO;

namespace FINANCEIRO
{
    public partial class FrmTitulosBaixados : Form
    {
        public FrmTitulosBaixados()
        {
            InitializeComponent();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposing the form closes it and releases its controls.
            this.Dispose();
        }

        private void FrmTitulosBaixados_Load(object sender, EventArgs e)
        {
            // The grid shows whatever the static list holds at the moment the form loads.
            gridTitulosBaixados.DataSource = ACBrConfig.UtilBoleto.ListaBaixados;

            // With no rows, formatting and totals are skipped, and the labels keep their designer
            // texts "0" and "0,00".
            if (gridTitulosBaixados.RowCount > 0)
            {
                formataTitulosBaixados();

                lblQuatidade.Text = gridTitulosBaixados.RowCount.ToString();
                // "#,###,##0.00" always shows two decimals and at least one integer digit, with
                // separators taken from the current culture. For example, 1234.5 becomes 1,234.50
                // under comma grouping and period decimal, and 0.5 becomes 0.50.
                lblTotal.Text = Total().ToString("#,###,##0.00");
            }
        }

        /// <summary>
        /// Sums the ValorRecebido cell of every grid row. Convert.ToDecimal turns a null cell into
        /// 0. For rows of 10.50, null and 20.00 the sum is 30.50. A value that cannot be converted
        /// throws.
        /// </summary>
        private decimal Total()
        {
            decimal dec = 0;

            foreach (DataGridViewRow linha in gridTitulosBaixados.Rows)
            {
                object valor = linha.Cells["ValorRecebido"].Value;
                dec += Convert.ToDecimal(valor);
            }
            return dec;
        }

        /// <summary>
        /// Builds one spec per displayed column, 13 in all, and hands them to
        /// UteisForms.formataGrade1. The four money columns Valor, Valor Recebido, Desconto and
        /// Juros use the "N2" format. Every spec sets TravarColuna to "x".
        /// </summary>
        private void formataTitulosBaixados()
        {
            UTEIS.FormataColunaDataGrid colunaFormatada = null;
            var listaFormatoColunasDataGrid = new List<UTEIS.FormataColunaDataGrid>();

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Seq";
            colunaFormatada.TamanhoColuna = "30";
            colunaFormatada.FormatoColuna = "";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "x";
            colunaFormatada.AlinharColuna = "";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Nome";
            colunaFormatada.TamanhoColuna = "250";
            colunaFormatada.FormatoColuna = "";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "x";
            colunaFormatada.AlinharColuna = "";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "CNPJ/CPF";
            colunaFormatada.TamanhoColuna = "10";
            colunaFormatada.FormatoColuna = "";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "x";
            colunaFormatada.AlinharColuna = "";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Nosso Numero";
            colunaFormatada.TamanhoColuna = "80";
            colunaFormatada.FormatoColuna = "";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "x";
            colunaFormatada.AlinharColuna = "";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Nº Documento";
            colunaFormatada.TamanhoColuna = "80";
            colunaFormatada.FormatoColuna = "";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "x";
            colunaFormatada.AlinharColuna = "";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Valor";
            colunaFormatada.TamanhoColuna = "80";
            colunaFormatada.FormatoColuna = "N2";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "x";
            colunaFormatada.AlinharColuna = "";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Data Venc.";
            colunaFormatada.TamanhoColuna = "100";
            colunaFormatada.FormatoColuna = "";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "x";
            colunaFormatada.AlinharColuna = "";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Data Crédito";
            colunaFormatada.TamanhoColuna = "100";
            colunaFormatada.FormatoColuna = "";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "x";
            colunaFormatada.AlinharColuna = "";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Valor Recebido";
            colunaFormatada.TamanhoColuna = "80";
            colunaFormatada.FormatoColuna = "N2";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "x";
            colunaFormatada.AlinharColuna = "x";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Desconto";
            colunaFormatada.TamanhoColuna = "80";
            colunaFormatada.FormatoColuna = "N2";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "x";
            colunaFormatada.AlinharColuna = "x";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Juros";
            colunaFormatada.TamanhoColuna = "80";
            colunaFormatada.FormatoColuna = "N2";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "x";
            colunaFormatada.AlinharColuna = "x";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Tipo Ocorrência";
            colunaFormatada.TamanhoColuna = "150";
            colunaFormatada.FormatoColuna = "";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "x";
            colunaFormatada.AlinharColuna = "x";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            colunaFormatada = new UTEIS.FormataColunaDataGrid();
            colunaFormatada.NomeColuna = "Motivo Rejeição";
            colunaFormatada.TamanhoColuna = "150";
            colunaFormatada.FormatoColuna = "";
            colunaFormatada.InvisivelColuna = "";
            colunaFormatada.TravarColuna = "x";
            colunaFormatada.AlinharColuna = "x";
            listaFormatoColunasDataGrid.Add(colunaFormatada);

            // The list is cleared only after the formatting call has used it.
            UteisForms.formataGrade1(gridTitulosBaixados, listaFormatoColunasDataGrid);
            listaFormatoColunasDataGrid.Clear();
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            ImprimirTitulosBaixados();
        }

        /// <summary>
        /// Copies each grid row into a BaixaTituloAutomatico, reading cells by their bound names
        /// such as "ValorRecebido" rather than by header text. There is no catch here, so a null
        /// cell value makes its ToString call throw and stops the whole report.
        /// </summary>
        private void ImprimirTitulosBaixados()
        {
            BaixaTituloAutomatico objTitulos = null;
            var listaRecebidosConciliar = new ArrayList();

            foreach (DataGridViewRow linha in gridTitulosBaixados.Rows)
            {
                object sacadoNome = linha.Cells["sacadoNome"].Value;
                object sacadoCNPJCPF = linha.Cells["sacadoCNPJCPF"].Value;
                object NossoNumero = linha.Cells["NossoNumero"].Value;
                object NumeroDocumento = linha.Cells["NumeroDocumento"].Value;
                object DataVencimento = linha.Cells["DataVencimento"].Value;
                object DataCredito = linha.Cells["DataCredito"].Value;
                object ValorDocumento = linha.Cells["ValorDocumento"].Value;
                object ValorRecebido = linha.Cells["ValorRecebido"].Value;
                object ValorDesconto = linha.Cells["ValorDesconto"].Value;
                object ValorJuros = linha.Cells["ValorJuros"].Value;
                object DescricaoTipoOcorrencia = linha.Cells["DescricaoTipoOcorrencia"].Value;
                object MotivoRejeicao = linha.Cells["MotivoRejeicao"].Value;

                objTitulos = new BaixaTituloAutomatico();
                objTitulos.sacadoNome = sacadoNome.ToString();
                objTitulos.sacadoCNPJCPF = sacadoCNPJCPF.ToString();
                // Converting through int and back drops leading zeros, so "000123" becomes "123".
                // Text that is not a whole number throws.
                objTitulos.NossoNumero = Convert.ToInt32(NossoNumero).ToString();
                objTitulos.NumeroDocumento = NumeroDocumento.ToString();
                objTitulos.DataVencimento = DataVencimento.ToString();

                // The value is compared as text, so it only matches when the cell's string form is
                // exactly "30/12/1899". In that case the report gets an empty credit date instead.
                if (DataCredito.ToString() == "30/12/1899")
                {
                    DataCredito = "";
                }
                objTitulos.DataCredito = DataCredito.ToString();
                objTitulos.ValorDocumento = Convert.ToDecimal(ValorDocumento);
                objTitulos.ValorRecebido = Convert.ToDecimal(ValorRecebido);
                objTitulos.ValorDesconto = Convert.ToDecimal(ValorDesconto);
                objTitulos.ValorJuros = Convert.ToDecimal(ValorJuros);
                objTitulos.DescricaoTipoOcorrencia = DescricaoTipoOcorrencia.ToString();
                objTitulos.MotivoRejeicao = MotivoRejeicao.ToString();

                listaRecebidosConciliar.Add(objTitulos);
            }

            // The report opens only when at least one row was copied, so an empty grid prints
            // nothing.
            if (listaRecebidosConciliar.Count > 0)
            {
                UteisForms.TituloRelatorio = "Títulos Baixados";
                // The report is built from company data, the copied list, the report definition
                // rptTitulosBaixados.rdlc and the dataset name DtsTitulosBaixados. The static
                // title set just before supplies its heading.
                RELATORIOS.RelPadrao imprimir = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, listaRecebidosConciliar, "rptTitulosBaixados.rdlc", "DtsTitulosBaixados", "", "");

                imprimir.ShowDialog();
            }
        }
    }
}
