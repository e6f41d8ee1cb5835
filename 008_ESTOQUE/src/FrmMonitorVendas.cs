/*
 * Shows, for a chosen date range, the sales total of each cash-register shift and the sum of all
 * of them, and prints the list as a report. When the form loads, both date boxes are set to the
 * server date. Loading, formatting and totalling always run in this order: the query binds a new
 * table to the grid, the column styles are applied to the columns that table creates, and the
 * total reads the eighth column. Pressing Enter in the end-date box runs the same three steps
 * again. Enter elsewhere on the form moves focus between controls. The report is built from the
 * grid rows, not from a new query.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace ESTOQUE
{
    public partial class FrmMonitorVendas : Form
    {
       
        public FrmMonitorVendas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calcula o total de vendas
        /// </summary>
        private void CalculaTotais()
        {
            // Adds the "valor" column, index 7, of every row. With no rows the label shows zero.
            decimal _Total = decimal.Zero;

            if(this.gridVendas.Rows.Count > 0)
            {
                for(int i = 0; i < this.gridVendas.Rows.Count; i++) {

                    _Total += Convert.ToDecimal(gridVendas.Rows[i].Cells[7].Value);
                }
            }
            // The pattern groups thousands and keeps two decimals. The separators come from the
            // current culture, so 1234.5 is shown as 1,234.50 or as 1.234,50.
            lbl_total_vendas.Text = (_Total).ToString("###,##0.00");
        }

        private void carregaTurno()
        {
            // Returns one row per shift, keyed on caixa_turnos_id, with the sum of movements of
            // type '0' or '5'. The range is filtered by company and is inclusive at both ends.
            // Style 108 turns the closing time into hh:mi:ss text. The eight selected columns, in
            // order, match the eight descriptors in formataVenda and index 7 in CalculaTotais.
            string SQL = "select  CA.data_movimento , CA.terminal_id, TE.nome_terminal ,  LG.nome_login , CT.turno, CT.hora_abertura, Convert(varchar(10),CT.hora_fechamento ,108) as hora_fechamento,   sum(CM.valor_movimento) as valor  from " +
                         "caixa_movimento CM INNER JOIN caixa_turnos CT(NOLOCK) ON(CT.caixa_turnos_id = CM.caixa_turnos_id) " +
                         "INNER JOIN caixa_abertura_fechamento CA (NOLOCK)ON(CT.caixa_abertura_fechamento_id = CA.caixa_abertura_fechamento_id) " +
                         "INNER JOIN login LG(NOLOCK) ON(CT.operador_id = LG.pessoa_id) " +
                         "INNER JOIN terminal TE(NOLOCK) ON(CA.terminal_id = TE.terminal_id) " +
                         "WHERE CA.empresa_id = @empresa_id and " +
                         "    ( CM.Tipo_Movimento = '0'  OR CM.Tipo_Movimento = '5' ) and " +
                         "CA.data_movimento BETWEEN @data_inicial AND @data_final " +
                         "group by CA.terminal_id, TE.nome_terminal, CM.caixa_turnos_id, LG.nome_login, CT.turno, CT.hora_abertura, Convert(varchar(10),CT.hora_fechamento ,108) , CA.data_movimento ORDER BY CA.data_movimento";
                            
            using (SqlConnection _conn = new DB.ConexaoSql().Open())
            using (SqlCommand _cmd = new SqlCommand(SQL, _conn))
            {
                // Values are sent as parameters rather than joined into the SQL text.
                _cmd.Parameters.AddWithValue("@empresa_id", UTEIS.UteisEmpresa.IdEmpresa);
                // The dates are sent as the masked text strings, so SQL Server converts them to
                // dates when it runs the BETWEEN.
                _cmd.Parameters.AddWithValue("@data_inicial", ctl_data_movimento_inicial.Text);
                _cmd.Parameters.AddWithValue("@data_final", ctl_data_movimento_final.Text);

                // The adapter opens no connection of its own here; it fills the table through the
                // already open connection.
                DataTable _tabela = new DataTable();
                using (SqlDataAdapter _adapter = new SqlDataAdapter(_cmd))
                {
                    _adapter.Fill(_tabela);
                }
                // Replacing the data source rebuilds the grid columns, which is why formataVenda
                // has to run again afterwards.
                gridVendas.DataSource = _tabela;
            }
        }

        private void formataVenda()
        {
            UTEIS.FormataColunaDataGrid _coluna = null;
            List<UTEIS.FormataColunaDataGrid> _Colunas = new List<UTEIS.FormataColunaDataGrid>();

            _Colunas.Clear();
            //Nome da Coluna
            _coluna = new UTEIS.FormataColunaDataGrid();
            // Descriptors are listed in the query's column order, from data_movimento to valor.
            // Reordering the SELECT requires reordering this list to match.
            _coluna.NomeColuna = "Data";
            _coluna.TamanhoColuna = "80";
            _coluna.FormatoColuna = "";
            _coluna.InvisivelColuna = "";
            _coluna.TravarColuna = "x";
            _coluna.AlinharColuna = "x";
            _Colunas.Add(_coluna);

            _coluna = new UTEIS.FormataColunaDataGrid();
            _coluna.NomeColuna = "Terminal";
            _coluna.TamanhoColuna = "60";
            _coluna.FormatoColuna = "";
            _coluna.InvisivelColuna = "";
            _coluna.TravarColuna = "x";
            _coluna.AlinharColuna = "";
            _Colunas.Add(_coluna);
            //Nome da Coluna
            _coluna = new UTEIS.FormataColunaDataGrid();
            _coluna.NomeColuna = "Estação";
            _coluna.TamanhoColuna = "120";
            _coluna.FormatoColuna = "";
            _coluna.InvisivelColuna = "";
            _coluna.TravarColuna = "x";
            _coluna.AlinharColuna = "";
            _Colunas.Add(_coluna);
            //Nome da Coluna
            _coluna = new UTEIS.FormataColunaDataGrid();
            _coluna.NomeColuna = "Operador";
            _coluna.TamanhoColuna = "200";
            _coluna.FormatoColuna = "";
            _coluna.InvisivelColuna = "";
            _coluna.TravarColuna = "x";
            _coluna.AlinharColuna = "";
            _Colunas.Add(_coluna);

            _coluna = new UTEIS.FormataColunaDataGrid();
            _coluna.NomeColuna = "Turno";
            _coluna.TamanhoColuna = "100";
            _coluna.FormatoColuna = "";
            _coluna.InvisivelColuna = "";
            _coluna.TravarColuna = "x";
            _coluna.AlinharColuna = "";
            _Colunas.Add(_coluna);
            //Nome da Coluna
            _coluna = new UTEIS.FormataColunaDataGrid();
            _coluna.NomeColuna = "Hora Abertura";
            _coluna.TamanhoColuna = "100";
            // Both hour columns get the format string "t". The closing hour already arrives as
            // text from the query.
            _coluna.FormatoColuna = "t";
            _coluna.InvisivelColuna = "";
            _coluna.TravarColuna = "x";
            _coluna.AlinharColuna = "x";
            _Colunas.Add(_coluna);

            //Nome da Coluna
            _coluna = new UTEIS.FormataColunaDataGrid();
            _coluna.NomeColuna = "Hora Fechamento";
            _coluna.TamanhoColuna = "100";
            _coluna.FormatoColuna = "t";
            _coluna.InvisivelColuna = "";
            _coluna.TravarColuna = "x";
            _coluna.AlinharColuna = "x";
            _Colunas.Add(_coluna);

            _coluna = new UTEIS.FormataColunaDataGrid();
            // The last column is the per-shift sum that CalculaTotais adds up by its position.
            _coluna.NomeColuna = "Total Vendas";
            _coluna.TamanhoColuna = "80";
            _coluna.FormatoColuna = "";
            _coluna.InvisivelColuna = "";
            _coluna.TravarColuna = "x";
            _coluna.AlinharColuna = "x";
            _Colunas.Add(_coluna);

            //Ajusta a Grid
            UTEIS.UteisForms.formataGrade1(gridVendas, _Colunas);

        }

        private void ctl_data_movimento_KeyDown(object sender, KeyEventArgs e)
        {
           
        }

        private void FrmMonitorVendas_Load(object sender, EventArgs e)
        {

            // Both ends start at the server date, so the first view covers a single day.
            ctl_data_movimento_inicial.Text = UTEIS.UteisForms.DataServidor().ToString();
            ctl_data_movimento_final.Text = UTEIS.UteisForms.DataServidor().ToString();

            // The order must stay as it is: bind, then format, then total.
            carregaTurno();
            formataVenda();
            CalculaTotais();
          
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            Imprime();
        }

        private void gridVendas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void Imprime()
        {
            POJOS.ImprimeMonitorVendas _ImQuery = null;
            ArrayList _ListQuery = new ArrayList();

            //busca os dados da grade para lancar no relatorio
            foreach (DataGridViewRow Linha in this.gridVendas.Rows)
            {
                // Cells are looked up by the query's column names, so renaming a column in the SQL
                // requires the same change here.
                object _data_movimento = Linha.Cells["data_movimento"].Value;
                object _terminal_id = Linha.Cells["terminal_id"].Value;
                object _nome_terminal = Linha.Cells["nome_terminal"].Value;
                object _nome_login = Linha.Cells["nome_login"].Value;
                object _turno = Linha.Cells["turno"].Value;
                object _hora_abertura = Linha.Cells["hora_abertura"].Value;
                object _hora_fechamento = Linha.Cells["hora_fechamento"].Value;
                object _valor = Linha.Cells["Valor"].Value;
            

                DateTime _vdata_movimento = Convert.ToDateTime(_data_movimento);
                int _vterminal_id = Convert.ToInt32(_terminal_id.ToString());
                string _vnome_terminal = _nome_terminal.ToString();
                string _vnome_login = _nome_login.ToString();
                string _v_turno = _turno.ToString();
                string _v_hora_abertura = _hora_abertura.ToString();
                string _v_hora_fechamento = _hora_fechamento.ToString();
                // Convert.ToDecimal on a DBNull cell throws, so each row needs a value.
                decimal _vvalor = Convert.ToDecimal(_valor);
                //Analise de vendas
                _ImQuery = new POJOS.ImprimeMonitorVendas();

                _ImQuery.Data = _vdata_movimento;
                _ImQuery.terminal_id = _vterminal_id;
                _ImQuery.nome_terminal = _vnome_terminal;
                _ImQuery.nome_login = _vnome_login;
                _ImQuery.turno = _v_turno;
                _ImQuery.hora_abertura = _v_hora_abertura;
                _ImQuery.hora_fechamento = _v_hora_fechamento;
                _ImQuery.Valor = _vvalor;
                

                _ListQuery.Add(_ImQuery);

            }

            //imprime o relatorio de monitoramento de vendas
            if (_ListQuery.Count > 0)
            {
                // The title is set on the shared static property before the report is built. The
                // report is only shown when at least one row was read.
                UTEIS.UteisForms.TituloRelatorio = "Fechamento de Vendas - Movimento Diário";
                RELATORIOS.RelPadrao _relPadrao = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, _ListQuery, "rptMovimentoDiario.rdlc", "DtsMonitorVenda", "", "");
                _relPadrao.ShowDialog();
            }
        }

        private void ctl_data_movimento_final_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the end-date box reloads the grid, applies the formatting and recalculates
            // the total, in the same order as on load.
            if (e.KeyCode == Keys.Return)
            {
                carregaTurno();
                formataVenda();
                CalculaTotais();
            }
        }

        private void FrmMonitorVendas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // With KeyPreview on, the form sees Enter before the focused control. Focus moves
                // to the next tab stop, or to the previous one with Shift, and wraps around at the
                // ends. The event is not marked handled.
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
        }
    }
}
