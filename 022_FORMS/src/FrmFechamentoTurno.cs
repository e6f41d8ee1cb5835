/*
 * Builds the shift-closing reports for the logged-in company and one movement date typed in
 * ctl_data_inicial, optionally narrowed to a terminal and a cash-register shift. On load the
 * terminal combo is filled; choosing a terminal with a valid date enables and fills the shift
 * combo from the shifts opened on that date. The report button picks one of four SQL texts
 * according to the checked option, appends the terminal and shift conditions from retornaFiltro,
 * and hands the query to a loader that wraps a DAO call. It then opens RelPadrao with the rows, an
 * .rdlc file and the shared Filtro header text.
 */
using BLL;
using DAO;
using DB;
using FORMS.FormsUtil;
using FORMSPADRAO;
using POJOS;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmFechamentoTurno : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
         /// <summary>
         /// Header text shown on the report; rebuilt on every report click and extended by
         /// retornaFiltro with the chosen shift and terminal.
         /// </summary>
         string Filtro = "";
        public FrmFechamentoTurno()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Generates the report for whichever option in the Parametrização group is checked; those
        /// radio buttons share one container, so normally exactly one branch below runs.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            // Per-movement totals grouped later by type and note number; the LEFT JOIN to nf_saida
            // keeps movements that have no note, which then show a null numero_nota. The CASE
            // turns the numeric type codes 0 to 10 into labels.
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
          WHEN 10 THEN 'DEVOLUÇÃO'
        END ,  S.numero_nota , sum(CM.valor_movimento) as valor_movimento
        FROM caixa_movimento CM
        INNER JOIN caixa_turnos CT ON (CT.caixa_turnos_id = CM.caixa_turnos_id)
       INNER JOIN caixa_abertura_fechamento CA ON(CA.caixa_abertura_fechamento_id = Ct.caixa_abertura_fechamento_id)
      LEFT JOIN nf_saida S (NOLOCK) ON (S.nf_saida_id = CM.nf_saida_id)
     WHERE  CA.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and CA.data_movimento  = '" + ctl_data_inicial.Text + "'";
            // Same movement totals as Sql but without the note column, so the later GROUP BY
            // yields one row per movement type for the date.
            string Sql1 = @"SELECT tipo_movimento = CASE CM.tipo_movimento 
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
       WHEN 10 THEN 'DEVOLUÇÃO' 
        END , sum(CM.valor_movimento) as valor_movimento
        FROM caixa_movimento CM
        INNER JOIN caixa_turnos CT ON (CT.caixa_turnos_id = CM.caixa_turnos_id)
       INNER JOIN caixa_abertura_fechamento CA ON(CA.caixa_abertura_fechamento_id = Ct.caixa_abertura_fechamento_id)
    WHERE CA.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and CA.data_movimento = '" + ctl_data_inicial.Text + "'";

            // Item-level rows of the notes tied to the date's cash movements; total is item value
            // minus discount plus expenses, e.g. 100 - 10 + 5 = 95, and both cost columns are
            // multiplied by quantity.
            string Sql2 = @"  SELECT S.nf_saida_id, S.numero_nota, S.serie, S.data_saida, S.data_cadastro, 
 S.VALOR_NF,  S.valor_desconto, S.valor_despesas, 
    ISNULL( NS.numero_item, 0) as item, NS.produto_id, NS.quantidade, 
 NS.valor_desconto, NS.valor_despesas, NS.preco_venda, p.ean_principal , p.nome_produto , 
 ps.nome_pessoa, (NS.valor_total - NS.valor_desconto) + NS.valor_despesas AS total ,   NS.valor_total,
 NS.valor_custo * NS.quantidade as valor_custo, NS.custo_final * NS.quantidade as custo_final    
  FROM nf_saida S(NOLOCK) 
   INNER JOIN nf_saida_itens NS(NOLOCK) ON(NS.nf_saida_id = S.nf_saida_id) 
   INNER JOIN produto p(NOLOCK) ON(p.produto_id = NS.produto_id) 
   INNER JOIN pessoa PS (NOLOCK) ON (PS.pessoa_id = S.pessoa_id )
   INNER JOIN caixa_movimento CM (NOLOCK) ON (CM.nf_saida_id = S.nf_saida_id)
   INNER JOIN caixa_turnos CT ON (CT.caixa_turnos_id = CM.caixa_turnos_id)
   INNER JOIN caixa_abertura_fechamento CA ON(CA.caixa_abertura_fechamento_id = Ct.caixa_abertura_fechamento_id)
INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) 
 WHERE s.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND CA.data_movimento = '" + this.ctl_data_inicial.Text + "' AND  S.STATUS_SEFAZ NOT IN(3, 101) ";


            // Note-level rows restricted to STATUS_NF_SAIDA 'F'; unlike the other queries, this
            // one filters by the note's DATA_SAIDA instead of CA.data_movimento.
            string Sql3 = @"  SELECT S.numero_nota , S.serie , S.data_emissao , P.nome_pessoa , S.cpfcnpj  , S.valor_nf   , 
      S.base_icms , S.valor_icms  , S.terminal_id ,  N.nome_natureza , S.modelo, S.valor_nf, S.natureza_operacao_id  
  FROM nf_saida S (NOLOCK) 
 INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = S.pessoa_id)
 INNER JOIN pessoa_endereco PE(NOLOCK) ON(PE.pessoa_id = P.pessoa_id)
 INNER JOIN natureza_operacao N (NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id) 
   INNER JOIN caixa_movimento CM (NOLOCK) ON (CM.nf_saida_id = S.nf_saida_id)
   INNER JOIN caixa_turnos CT ON (CT.caixa_turnos_id = CM.caixa_turnos_id)
 INNER JOIN caixa_abertura_fechamento CA ON(CA.caixa_abertura_fechamento_id = Ct.caixa_abertura_fechamento_id)
WHERE s.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND " +
    " S.STATUS_NF_SAIDA = 'F' AND " +
    " S.STATUS_SEFAZ NOT IN(3, 101) " +
 " AND S.DATA_SAIDA = '" + this.ctl_data_inicial.Text + "' ";

            // The query strings above are already built from the typed text, but none is run when
            // the date fails this check.
            if (!UteisForms.IsDate(ctl_data_inicial.Text))
            {
                MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
      
            Filtro = "";
            // Reset before retornaFiltro appends terminal and shift lines, so a second click does
            // not repeat the previous header.
            Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + "\n";

            if (ctl_notas.Checked)
            {
                // retornaFiltro returns AND conditions, so it must be added before ORDER BY to
                // land inside the WHERE clause.
                Sql2 = Sql2 + retornaFiltro() + " order by S.data_saida, S.nf_saida_id, NS.numero_item ";
                ArrayList retorno = null;
                retorno = CarregaDadosNotas(Sql2);
                if (retorno != null && retorno.Count > 0)
                {
                    RELATORIOS.RelPadrao r = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, retorno, "rptVendasPdvAnalitico.rdlc", "DtsVendaPdvAnalitico", Filtro, "");
                    r.ShowDialog();
                }
            }

            // This branch alone tells the user when no rows came back; the other options simply
            // show nothing when empty or when the loader returned null.
            if (ctl_notas_fiscais.Checked)
            {
                Sql3 = Sql3 + retornaFiltro() + " order by S.nf_saida_id ";
                ArrayList retorno = null;
                retorno = CarregaDados(Sql3);
                if (retorno != null && retorno.Count > 0)
                {
                    RELATORIOS.RelPadrao r = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, retorno, "rptVendasNotasFiscais.rdlc", "DtsVendasNotasFiscais", Filtro, "");
                    r.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Não há serem exibidos", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // The Analítico option runs the query grouped by type and note number through
            // CarregaDadosSintetico and prints with rptFechamentoTurno.rdlc.
            if (ctl_analitico.Checked)
            {
                Sql = Sql + retornaFiltro() + " GROUP BY  CM.tipo_movimento , S.numero_nota  ORDER BY S.numero_nota ";
                ArrayList retorno = null;
                retorno = CarregaDadosSintetico(Sql);
                if (retorno != null && retorno.Count > 0)
                {
                    RELATORIOS.RelPadrao r = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, retorno, "rptFechamentoTurno.rdlc", "DtsFechamentoTurno", Filtro, "");
                    r.ShowDialog();
                }
            }
            // The Sintético option runs the per-type query through CarregaDadosAnalitico and
            // prints with rptFechamentoTurnoAnalitico.rdlc, using the same dataset name as the
            // previous branch.
            if (ctl_sentetico.Checked)
            {
                Sql1 = Sql1 + retornaFiltro() + " GROUP BY  CM.tipo_movimento    ORDER BY CM.tipo_movimento ";
                ArrayList retorno = null;
                retorno = CarregaDadosAnalitico(Sql1);
                if (retorno != null && retorno.Count > 0)
                {
                    RELATORIOS.RelPadrao r = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, retorno, "rptFechamentoTurnoAnalitico.rdlc", "DtsFechamentoTurno", Filtro, "");
                    r.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Loads the note-level rows for the Notas Fiscais report; on any exception the message is
        /// shown and null is returned, which the caller treats like an empty result.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(conn);
                    ArrayList retorno = new ArrayList();
                    foreach (NfSaida s in dao.RelVendasNotasFiscais(Sql))
                    {
                        // Rows with natureza_operacao_id 5 have their value, ICMS and ICMS base
                        // negated, so a note of 150.00 is listed as -150.00 and reduces report
                        // totals.
                        if (s.natureza_operacao_id == 5)
                        {
                            s.valor_nf = s.valor_nf * (-1);
                            s.valor_icms = s.valor_icms * (-1);
                            s.base_icms = s.base_icms * (-1);
                        }
                        retorno.Add(s);
                    }
                    // Close is called explicitly before returning; the using block also disposes
                    // the connection when leaving.
                    con.Close();
                    return retorno;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies the item-level rows from NfSaidaDAO into an ArrayList for the report; errors are
        /// shown and yield null.
        /// </summary>
        private ArrayList CarregaDadosNotas(string Sql)
        {
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(conn);
                    ArrayList retorno = new ArrayList();
                    foreach (RelVendaPdvAnalitico nfts in dao.RelVendasPdvAnalitico(Sql))
                    {
                        retorno.Add(nfts);
                    }
                    con.Close();
                    return retorno;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs the given SQL through CaixaMovimentoDAO.RelFechamentoTurnoSintetico and collects
        /// the rows; errors are shown and yield null.
        /// </summary>
        private ArrayList CarregaDadosSintetico(string Sql)
        {
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    CaixaMovimentoDAO dao = new CaixaMovimentoDAO(conn);
                    ArrayList retorno = new ArrayList();
                    foreach (RelFechamentoTurno nfts in dao.RelFechamentoTurnoSintetico(Sql))
                    {
                        retorno.Add(nfts);
                    }
                    con.Close();
                    return retorno;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as CarregaDadosSintetico but through RelFechamentoTurnoAnalitico.
        /// </summary>
        private ArrayList CarregaDadosAnalitico(string Sql)
        {
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    CaixaMovimentoDAO dao = new CaixaMovimentoDAO(conn);
                    ArrayList retorno = new ArrayList();
                    foreach (RelFechamentoTurno nfts in dao.RelFechamentoTurnoAnalitico(Sql))
                    {
                        retorno.Add(nfts);
                    }
                    con.Close();
                    return retorno;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The end date inherited from the base form is hidden because every query here filters on
        /// a single date; the date is set before filling the terminal combo, whose selection
        /// handler reads it.
        /// </summary>
        private void FrmFechamentoTurno_Load(object sender, EventArgs e)
        {
            ctl_data_final.Visible = false;
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            carregaCombo();
        }

        /// <summary>
        /// UteisForms.carregaCombo returns the combo, which is stored back into the field; index -1
        /// leaves it empty so retornaFiltro adds no terminal condition until the user picks one.
        /// </summary>
        void carregaCombo()
        {
            try
            {
                ctl_terminal_id = UteisForms.carregaCombo(" SELECT terminal_id , CAST(terminal_id AS VARCHAR(10)) + ' - ' + nome_terminal AS  nome_terminal FROM terminal (NOLOCK)", ctl_terminal_id, "terminal_id", "nome_terminal");
                ctl_terminal_id.SelectedIndex = -1;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Fills the shift combo with the shifts of the selected terminal opened on the typed date
        /// for the current company.
        /// </summary>
        void carregaComboTurno()
        {
            // SelectedValue is read here without a null check, so this method expects a selected
            // terminal; the selection handler only calls it when the combo text is not empty.
            string Desconto = ctl_terminal_id.SelectedValue.ToString();
            try
            {
                string Sql = " SELECT C.caixa_turnos_id , CAST(C.caixa_turnos_id AS VARCHAR(10)) + ' -   Turno: ' +  " +
                   "cast(c.turno as varchar(10))  AS turno FROM caixa_turnos C (NOLOCK)  INNER JOIN caixa_abertura_fechamento CF(NOLOCK) ON(CF.caixa_abertura_fechamento_id = C.caixa_abertura_fechamento_id)" +
                   " WHERE CF.empresa_id = " + UteisEmpresa.IdEmpresa.ToString()+" and CF.data_movimento = '"+ctl_data_inicial.Text+"' "
                  + "  AND CF.terminal_id = " + ctl_terminal_id.SelectedValue?.ToString();
                // While a combo is still being bound, SelectedValue can be the bound row itself,
                // whose text is the DataRowView type name; the shift list is only loaded when a
                // real terminal id came back.
                if (Desconto != "System.Data.DataRowView")
                {
                    ctl_caixa_turnos_id = UteisForms.carregaCombo(Sql, ctl_caixa_turnos_id, "caixa_turnos_id", "turno");
                    ctl_caixa_turnos_id.SelectedIndex = -1;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Clears the terminal choice; the change handler then sees empty text and leaves the shift
        /// combo as it is.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ctl_terminal_id.SelectedIndex = -1;
        }

        /// <summary>
        /// Returns extra AND clauses for the report SQL and, as a side effect, appends matching
        /// lines to Filtro, so calling it twice in one click would duplicate header lines.
        /// </summary>
        string retornaFiltro()
        {
            string Sql = "";

            // An empty combo text means no shift filter; otherwise the bound caixa_turnos_id is
            // used, matching the CT alias every report query declares.
            if (ctl_caixa_turnos_id.Text != "")
            {
                Sql = Sql + " AND CT.caixa_turnos_id=  " + ctl_caixa_turnos_id.SelectedValue.ToString();
                Filtro = Filtro + "Turno :  " + ctl_caixa_turnos_id.Text + "\n";
            }

            if (ctl_terminal_id.Text != "")
            {
                // Filters on the CA alias, so the terminal condition applies to the opening or
                // closing record, not to the note.
                Sql = Sql + " AND CA.terminal_id=  " + ctl_terminal_id.SelectedValue.ToString();
                Filtro = Filtro + "Teminal :  " + ctl_terminal_id.Text + "\n";
            }
            return Sql;
        }

        private void ctl_data_inicial_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the shift choice so the next report covers every shift of the date.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            ctl_caixa_turnos_id.SelectedIndex = -1;
        }

        private void ctl_data_inicial_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {

        }

        private void ctl_terminal_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The shift combo starts disabled and is enabled only after both a valid date and a
            // terminal exist, since its query needs both.
            if (UteisForms.IsDate(ctl_data_inicial.Text) && ctl_terminal_id.Text != "")
            {
                ctl_caixa_turnos_id.Enabled = true;
                carregaComboTurno();
            }
        }
    }
}
