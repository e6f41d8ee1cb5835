/*
 * Builds a report of cash movements for shift closing. It is filtered by period and optionally by
 * terminal, shift and operation type. On load, both date fields take the server date and the
 * terminal combo is filled. Choosing a terminal enables the shift combo and fills it for that
 * terminal on the initial date. The report button validates the dates and builds the base query.
 * retornaFiltro then appends an SQL condition and a report-header line for each filled combo,
 * writing the header through the shared Filtro field. CarregaDadosSintetico runs the query through
 * CaixaMovimentoDAO, and the rows go to RelPadrao only when at least one row came back.
 */
using BLL;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RELATORIOS;
using UTEIS;  
using POJOS;
using DB;
using System.Collections;
using System.Data.SqlClient;
using System.Globalization;
using DAO;
namespace FORMS
{
    public partial class FrmFechamentoTurnoOperacao :  FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Report header text shared by btnAuditoria_Click and retornaFiltro. It is reset on each
        /// report request and then extended, so it describes only the latest request.
        /// </summary>
        string Filtro = "";
        public FrmFechamentoTurnoOperacao()
        {
            InitializeComponent();
        }

        private void FrmFechamentoTurnoOperacao_Load(object sender, EventArgs e)
        {
            // Both dates come from the server clock instead of the local machine, so the default
            // period is the server's current date.
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
            carregaCombo();
        }

        private void carregaCombo()
        {
            try
            {
                // Rebuilds the terminal combo with terminal_id as value and "id - nome_terminal"
                // as display text. The control returned by the helper is assigned back to the
                // field.
                this.ctl_terminal_id = UteisForms.carregaCombo(" SELECT terminal_id , CAST(terminal_id AS VARCHAR(10)) + ' - ' + nome_terminal AS  nome_terminal FROM terminal (NOLOCK)", ctl_terminal_id, "terminal_id", "nome_terminal");
                // Starting with no selection leaves Text empty, so retornaFiltro adds no terminal
                // condition until the user picks one.
                ctl_terminal_id.SelectedIndex = -1;
            }
            catch(Exception ex)
            {
                 // A load failure is only reported; the form stays open with an empty terminal
                 // list.
                 MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        private void btnSair_Click(object sender, EventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Clearing the selection empties the combo text, and retornaFiltro tests that text to
            // drop the shift condition.
            ctl_caixa_turnos_id.SelectedIndex = -1; 
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Clears the terminal choice through SelectedValue; retornaFiltro skips the terminal
            // condition whenever the combo text is empty.
            ctl_terminal_id.SelectedValue = -1;
        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Clearing the operation leaves its text empty, so no tipo_movimento condition is
            // added.
            ctl_operacao.SelectedIndex = -1;
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            // Both dates are checked before FormataData runs, because its DateTime.Parse would
            // throw on invalid text and this handler has no try block.
            if (!UteisForms.IsDate(this.ctl_data_inicial.Text))
            {
                MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (!UteisForms.IsDate(this.ctl_data_final.Text))
            {
                MessageBox.Show("Data Final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The CASE turns each numeric tipo_movimento into a label, using the same 0 to 10
            // codes as the operation combo. Movements are reached through their shift and its
            // opening/closing record, which holds company, terminal and movement date. The LEFT
            // JOIN keeps movements without an outgoing invoice, leaving numero_nota null for them.
            string Sql = @"SELECT tipo_movimento = CASE CM.tipo_movimento  
		WHEN 0 THEN 'VENDA BRUTA'  
		WHEN 1 THEN 'SUPRIMENTO'  
		WHEN 2 THEN 'FUNDO DE CAIXA'  
		WHEN 3 THEN 'SANGRIA'  
		WHEN 4 THEN 'RECEBIMENTO'   
		WHEN 5 THEN 'CANCELAMENTONF'  
		WHEN 6 THEN 'VALE FUNCIONÁRIO'   
		WHEN 7 THEN 'CORBAN'   
		WHEN 8 THEN 'RECARGA'   
		WHEN 9 THEN 'CARTAO SMART'   
		WHEN 10 THEN 'DEVOLUÇÃO'         END ,  
		S.numero_nota , 
		CM.valor_movimento , 
		CM.observacao,
		CAST(cast(CM.data_cadastro  as time) as VARCHAR(8)) AS  hora       FROM caixa_movimento CM        INNER JOIN caixa_turnos CT ON (CT.caixa_turnos_id = CM.caixa_turnos_id)       
		INNER JOIN caixa_abertura_fechamento CA ON(CA.caixa_abertura_fechamento_id = Ct.caixa_abertura_fechamento_id)       
		LEFT JOIN nf_saida S (NOLOCK) ON (S.nf_saida_id = CM.nf_saida_id)     
		WHERE  CA.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and CA.data_movimento  BETWEEN '" + FormataData(ctl_data_inicial.Text) + "' AND '" + FormataData(ctl_data_final.Text) + "' ";

            // Filtro is reset here, before retornaFiltro appends to it, so lines from earlier runs
            // do not pile up in the header.
            Filtro = "";
            Filtro = "Periodo : " + ctl_data_inicial.Text + " a " + ctl_data_final.Text + "\n";

            // Each filter condition starts with AND, so the conditions only fit after the WHERE
            // clause built above.
            Sql += retornaFiltro();

            ArrayList al_resultado = null;
            al_resultado = CarregaDadosSintetico(Sql);
            // A null list means CarregaDadosSintetico already showed the error. An empty list
            // simply shows no report.
            if (al_resultado != null && al_resultado.Count > 0)
            {
                RelPadrao relPadrao = new RelPadrao(UteisEmpresa.DadosEmpresa, al_resultado, "rptFechamentoTurnoOperacao.rdlc", "DtsFechamentoTurno", Filtro);
                relPadrao.ShowDialog();
            }

        }
        /// <summary>
        /// Returns the extra AND conditions for each non-empty combo and, as a side effect, appends
        /// a matching line to Filtro. Emptiness is judged by Text, so a combo cleared with
        /// SelectedIndex = -1 contributes nothing.
        /// </summary>
        private string retornaFiltro()
        {

            string retorno = "";

            if (ctl_caixa_turnos_id.Text != "")
            {
                // Uses the bound value, caixa_turnos_id, rather than the display text.
                retorno += " AND CT.caixa_turnos_id=  " + ctl_caixa_turnos_id.SelectedValue.ToString();
                Filtro = Filtro + "Turno :  " + ctl_caixa_turnos_id.Text + "\n";
            }

            if (ctl_terminal_id.Text != "")
            {
                retorno += " AND CA.terminal_id=  " + ctl_terminal_id.SelectedValue.ToString();
                Filtro = Filtro + "Teminal :  " + ctl_terminal_id.Text + "\n";
            }


            if (ctl_operacao.Text != "")
            {
                // The operation combo has no bound values, so the code is read from the leading
                // digits of its text. For example, "10 - Devolução" yields "10", giving " AND
                // CM.tipo_movimento = 10".
                retorno += " AND CM.tipo_movimento = " + new string(ctl_operacao.Text.TakeWhile(char.IsDigit).ToArray());
                Filtro = Filtro + "Operação :  " + ctl_operacao.Text + "\n";
            }




            return retorno;
        }
        

        /// <summary>
        /// Opens a connection and lets CaixaMovimentoDAO.RelFechamentoTurnoOperacao run the
        /// finished SQL. It copies each RelFechamentoTurno into an ArrayList for the report. On any
        /// exception it shows the message and returns null.
        /// </summary>
        private ArrayList CarregaDadosSintetico(string Sql)
        {
            try
            {
                DB.ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    CaixaMovimentoDAO dao = new CaixaMovimentoDAO(conexao);
                    ArrayList al_Lista = new ArrayList();
                    foreach (RelFechamentoTurno itemimprimir in dao.RelFechamentoTurnoOperacao(Sql))
                    {
                        al_Lista.Add(itemimprimir);
                    }
                    conn.Close();

                    return al_Lista;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Parses the text with the current culture and rewrites it as invariant
        /// yyyy-MM-ddTHH:mm:ss. This way the literal embedded in the SQL does not depend on the
        /// user's date order.
        /// </summary>
        private static string FormataData(string texto)
        {
            return DateTime.Parse(texto).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        private void ctl_data_inicial_Leave(object sender, EventArgs e)
        {
            // Leaving the initial date moves focus straight to the final date.
            ctl_data_final.Focus();
        }

        /// <summary>
        /// Loads the current company's shifts for the selected terminal whose opening/closing
        /// record falls on the initial date only. Each shift is shown as "id -   Turno: n".
        /// </summary>
        private void carregaComboTurno()
        {
            string teste = this.ctl_terminal_id.SelectedValue.ToString();

            try
            {
                string Sql = @" SELECT C.caixa_turnos_id , CAST(C.caixa_turnos_id AS VARCHAR(10)) + ' -   Turno: ' +  cast(c.turno as varchar(10))  AS turno FROM caixa_turnos C (NOLOCK) 

 INNER JOIN caixa_abertura_fechamento CF(NOLOCK) ON(CF.caixa_abertura_fechamento_id = C.caixa_abertura_fechamento_id)
  WHERE CF.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and CF.data_movimento = '" + FormataData(ctl_data_inicial.Text) + "'  AND CF.terminal_id = " + this.ctl_terminal_id.SelectedValue;
                // While the combo is still binding, SelectedValue can be the DataRowView item
                // itself instead of a terminal_id. In that case the shift list is not reloaded.
                if (teste != "System.Data.DataRowView")
                {

                    ctl_caixa_turnos_id = UteisForms.carregaCombo(Sql, ctl_caixa_turnos_id,"caixa_turnos_id","turno");
                    ctl_caixa_turnos_id.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
             }
        }

        private void ctl_terminal_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Requires a valid initial date, because the shift query uses it, and a non-empty
            // terminal text. The shift combo, disabled in the designer, is enabled before it is
            // filled.
            if (UteisForms.IsDate(ctl_data_inicial.Text) && ctl_terminal_id.Text != "")
            {
                this.ctl_caixa_turnos_id.Enabled = true;
                this.carregaComboTurno();
            }

        }
    
    }
}
