/*
 * Builds a report of purchase invoices from nf_entrada, filtered by a date range plus optional
 * supplier, model, operation nature and payment method. On load the date boxes get the server date
 * and the two combos are filled. The supplier and model boxes look up a display name on every text
 * change, and F2 opens a modal search whose chosen code comes back through
 * ConfiguracaoSistema.CodigoSelecionado. btnAuditoria_Click validates the dates and picks the date
 * column. It then builds one of two SQL strings, appends the clauses from retornaFiltro, loads
 * rows with CarregaDados and opens RelPadrao with an RDLC chosen by the grouping radio. The Filtro
 * field is shared state: the click handler resets and seeds it, and retornaFiltro appends to it,
 * so that order must hold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using POJOS;
using DAO;
using UTEIS;
using DB;
using BLL;

namespace ESTOQUE
{
    public partial class FrmComprasNotasFiscais : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        private GroupBox gbFiltro;
        private Button button4;
        private GroupBox groupBox1;
        private RadioButton ctl_quebra_natureza;
        private RadioButton ctl_sem_quebra;
        private RadioButton ctl_quebra_data;
        private RadioButton ctl_quebra_modelo;
        private Label label2;
        private Label label1;
        private Button button7;
        private ComboBox ctl_natureza_operacao_id;
        private Label label3;
        private Label lblFornecedor;
        private PictureBox pictureBox2;
        private TextBox ctl_fornecedor_id;
        private Label lblModelo;
        private PictureBox pictureBox1;
        private TextBox ctl_modelo;
        private Button button5;
        private ComboBox ctl_forma_pagamento_id;
        private Label label4;
        private GroupBox groupBox3;
        private RadioButton ctl_data_emissao;
        private RadioButton ctl_data_entrada;
        /// <summary>
        /// Human-readable summary of the applied filters, one line per filter separated by "\n",
        /// which is handed to the report.
        /// </summary>
        string Filtro = "";
        public FrmComprasNotasFiscais()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both date boxes start at the server's date, so a first run with no edits covers a single
        /// day. The name labels are emptied so that only a looked-up name is ever shown there.
        /// </summary>
        private void FrmComprasNotasFiscais_Load(object sender, EventArgs e)
        {
            lblFornecedor.Text = "";
            lblModelo.Text = "";
            lblModelo.Text = "";
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();

            carregaCombo();
        }

        /// <summary>
        /// Fills both combos through UteisForms.carregaCombo and assigns the returned combo back to
        /// the field. SelectedIndex -1 leaves nothing chosen, which retornaFiltro reads as an empty
        /// Text, meaning "no filter". Errors are only shown, so the form still opens with empty
        /// combos.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // Only operation natures of tipo 'E' are offered, matching the N.tipo = 'E'
                // condition in both report queries.
                ctl_natureza_operacao_id = UteisForms.carregaCombo(" SELECT natureza_operacao_id , nome_natureza   FROM natureza_operacao (NOLOCK) where tipo = 'E' ",
                    ctl_natureza_operacao_id, "natureza_operacao_id", "nome_natureza");
                ctl_natureza_operacao_id.SelectedIndex = -1;


                ctl_forma_pagamento_id = UteisForms.carregaCombo(" SELECT  forma_pagamento_id , nome_forma_pagamento  FROM  forma_pagamento (NOLOCK) ",
                                  ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
                ctl_forma_pagamento_id.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns zero or more " AND ..." clauses that are appended after the base WHERE. Each
        /// active filter also appends a line to Filtro. A box with empty Text adds nothing.
        /// Example: model "55" and supplier "12" give " AND NE.MODELO = '55' AND NE.fornecedor_id =
        /// 12".
        /// </summary>
        private string retornaFiltro()
        {
            string Where = "";


            if (ctl_modelo.Text != "")
            {
                // Single quotes are doubled so the typed model stays inside the SQL literal; O'X
                // becomes 'O''X'.
                Where = Where + " AND NE.MODELO = '" + ctl_modelo.Text.Replace("'", "''") + "'";
                Filtro = Filtro + "Modelo : " + ctl_modelo.Text + "\n";
            }

            if (ctl_natureza_operacao_id.Text != "")
            {
                // The clause uses the combo's value member (natureza_operacao_id), while the
                // description uses its display text.
                Where = Where + " AND NE.natureza_operacao_id = " + ctl_natureza_operacao_id.SelectedValue.ToString();
                Filtro = Filtro + "Natureza de operação : " + ctl_natureza_operacao_id.Text + "\n";
            }

            if (ctl_fornecedor_id.Text != "")
            {
                int IdFornecedor;
                // If the text does not parse, TryParse leaves IdFornecedor at 0, and the clause
                // becomes fornecedor_id = 0.
                int.TryParse(ctl_fornecedor_id.Text, out IdFornecedor);
                Where = Where + " AND NE.fornecedor_id = " + IdFornecedor.ToString();
                // The description takes the looked-up name from lblFornecedor, which is empty if
                // no supplier matched.
                Filtro = Filtro + "Fornecedor : " + lblFornecedor.Text + "\n";
            }

            // The alias F exists only in SqlComFP. btnAuditoria_Click chooses that query under
            // this same empty-Text test, so the two checks must stay in step.
            if (ctl_forma_pagamento_id.Text != "")
            {
                Where = Where + " AND F.forma_pagamento_id = " + ctl_forma_pagamento_id.SelectedValue.ToString();
                Filtro = Filtro + "Forma de pagamento : " + ctl_forma_pagamento_id.Text + "\n";
            }


            return Where;
        }

        /// <summary>
        /// Runs the report in this order: choose the date column, build the queries, validate the
        /// dates, seed Filtro, pick a query and add the filters, load the data, then open the
        /// report.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            // The chosen column is used three ways: as the first selected field, in the BETWEEN
            // range and in the ORDER BY.
            string CampoData = "";
            if (ctl_data_entrada.Checked)
            {
                CampoData = "NE.data_entrada";
            }
            else
            {
                CampoData = "NE.data_emissao";
            }

            // Base query: notes with status F or X, natures of tipo E, the current company, and
            // the chosen date inclusive of both ends. The dates are inserted exactly as typed.
            string SqlSemFP = " SELECT  " + CampoData + ", NE.numero_nota , P.nome_pessoa , NE.valor_nf ,  NE.base_icms ,  ne.valor_icms ,  N.nome_natureza "
                  + " , NE.MODELO AS nome_tipo_documento_fiscal, ne.valor_ipi ,  ne.valor_frete , ne.valor_icms_st , ne.valor_despesas "
                  + " FROM nf_entrada NE (NOLOCK)  "
                  + "  INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = NE.fornecedor_id) "
                  + " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = NE.natureza_operacao_id) "
                  + " WHERE  NE.status_nf_entrada IN ('F','X') AND N.tipo = 'E' " +
                  "  AND NE.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " AND " + CampoData + " BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";

            // Sql com Join em Forma de Pagamento
            string SqlComFP = " SELECT  " + CampoData + " , NE.numero_nota , P.nome_pessoa , NE.valor_nf ,  NE.base_icms ,  ne.valor_icms ,  N.nome_natureza "
                + " , NE.MODELO AS nome_tipo_documento_fiscal, ne.valor_ipi ,  ne.valor_frete , ne.valor_icms_st , ne.valor_despesas "
                + " FROM nf_entrada NE (NOLOCK)  "
                + "  INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = NE.fornecedor_id) "
                + " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = NE.natureza_operacao_id) "
                + " LEFT JOIN nf_entrada_pagamentos EP(NOLOCK)ON(EP.nf_entrada_id = NE.nf_entrada_id) "
                + " LEFT JOIN forma_pagamento F(NOLOCK)ON(F.forma_pagamento_id = EP.forma_pagamento_id) "
                + " WHERE  NE.status_nf_entrada IN ('F','X') "
                + " AND NE.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " AND N.tipo = 'E' "
                + " AND " + CampoData + " BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";


            // Although the SQL text is already built, nothing is queried until both dates pass
            // UteisForms.IsDate. An invalid date stops the handler with a message.
            if (!UteisForms.IsDate(ctl_data_inicial.Text))
            {
                MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (!UteisForms.IsDate(ctl_data_final.Text))
            {
                MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Filtro is cleared here so the lines retornaFiltro appends do not build up across
            // clicks.
            Filtro = "";

            if (ctl_data_entrada.Checked)
            {
                Filtro = "Data Entrada Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
            }
            else
            {
                Filtro = "Data Emissão Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
            }

            ArrayList Lista = null;
            // The payment joins are added only when a payment method is chosen. Both paths sort by
            // date and then note number.
            if (ctl_forma_pagamento_id.Text != "")
            {
                SqlComFP = SqlComFP + retornaFiltro() + "  ORDER BY  " + CampoData + ",  NE.numero_nota ";
                Lista = CarregaDados(SqlComFP);
            }
            else
            {
                SqlSemFP = SqlSemFP + retornaFiltro() + "  ORDER BY  " + CampoData + ",  NE.numero_nota ";
                Lista = CarregaDados(SqlSemFP);
            }

            // A null list means CarregaDados already showed an error, so no report opens. An empty
            // list still opens the report.
            if (Lista != null)
            {
                string NomeArquivoRelatorioRDLC = "";

                // These radios share groupBox1, so only one is checked and only one assignment
                // takes effect. Sem Quebra is checked by default in the designer.
                if (ctl_sem_quebra.Checked)
                {
                    NomeArquivoRelatorioRDLC = "rptComprasNotasFiscais.rdlc";
                }
                if (ctl_quebra_modelo.Checked)
                {
                    NomeArquivoRelatorioRDLC = "rptComprasNotasFiscaisModelo.rdlc";
                }

                if (ctl_quebra_data.Checked)
                {
                    NomeArquivoRelatorioRDLC = "rptComprasNotasFiscaisData.rdlc";
                }

                if (ctl_quebra_natureza.Checked)
                {
                    NomeArquivoRelatorioRDLC = "rptComprasNotasFiscaisNatureza.rdlc";
                }
                
                // The report gets the company data, the loaded rows, the RDLC file name, the
                // dataset name and the Filtro summary. It is shown modally.
                RELATORIOS.RelPadrao rel = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, Lista, NomeArquivoRelatorioRDLC, "DtsComprasNotasFiscais", Filtro, "");
                rel.ShowDialog();
            }
        }

        /// <summary>
        /// Opens a connection and runs the given SQL through NfEntradaDAO.RelVendasNotasFiscais. It
        /// copies each NfEntrada into an ArrayList for the report. On any exception it shows the
        /// message and returns null.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {
                ConexaoSql ConSql = new ConexaoSql();

                using (SqlConnection conn = ConSql.Open())
                {
                    NfEntradaDAO nfEntradaDAO = new NfEntradaDAO(conn);
                    ArrayList Lista = new ArrayList();

                    foreach (NfEntrada nf in nfEntradaDAO.RelVendasNotasFiscais(Sql))
                    {
                        Lista.Add(nf);
                    }

                    // The connection is closed explicitly before returning; the using block also
                    // disposes it.
                    ConSql.Close();
                    return Lista;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clear button beside the natureza combo; button5 does the same for the payment combo.
        /// Whether the filter still applies is decided later by the combo's Text in retornaFiltro.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            ctl_natureza_operacao_id.SelectedValue = -1;
        }

        /// <summary>
        /// Emptying the text also fires ctl_fornecedor_id_TextChanged, which takes its else branch
        /// and clears the label again.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            lblFornecedor.Text = "";
            ctl_fornecedor_id.Text = "";
        }

        /// <summary>
        /// A database lookup runs on every change, including each keystroke, so the label follows
        /// the code as it is typed.
        /// </summary>
        private void ctl_fornecedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_fornecedor_id.Text != "")
            {
                BuscaFornecedor(ctl_fornecedor_id.Text);
            }
            else
            {
                lblFornecedor.Text = "";
            }
        }

        /// <summary>
        /// Finds a person by id, passing "tipo_fornecedor" to LocalizarRegistroTipoPessoa. A null
        /// result empties the label. Text that Convert.ToInt32 cannot convert, such as "1,5", which
        /// KeyPress allows, throws and ends in the message box.
        /// </summary>
        private void BuscaFornecedor(string IdPessoa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDAO PessoaDAO = new PessoaDAO(conn);
                    Pessoa P = null;

                    P = PessoaDAO.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), "tipo_fornecedor");

                    if (P != null)
                    {
                        lblFornecedor.Text = P.nome_pessoa;

                    }
                    else
                    {
                        lblFornecedor.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// F2 in the supplier box opens the supplier search.
        /// </summary>
        private void ctl_fornecedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaPesquisaFornecedor();
            }
        }

        /// <summary>
        /// hs maps the grid captions to database columns, and NovaColuna sets the width and
        /// alignment of each column. The search dialog is modal. After it closes, the selected code
        /// is read from ConfiguracaoSistema.CodigoSelecionado and written to the box, which fires
        /// TextChanged and fills the name label.
        /// </summary>
        private void CarregaPesquisaFornecedor()
        {
            Hashtable hs = new Hashtable();
            hs.Add("Código", "pessoa_id");
            hs.Add("Nome", "nome_pessoa");
            hs.Add("Razão Social", "razao_social");

            FormataColunaDataGrid Colunas = null;
            List<FormataColunaDataGrid> NovaColuna = new List<FormataColunaDataGrid>();


            Colunas = new FormataColunaDataGrid();
            Colunas.NomeColuna = "Código";
            Colunas.TamanhoColuna = "90";
            Colunas.FormatoColuna = "";
            Colunas.InvisivelColuna = "";
            Colunas.TravarColuna = "";
            Colunas.AlinharColuna = "X";

            NovaColuna.Add(Colunas);

            Colunas = new FormataColunaDataGrid();
            Colunas.NomeColuna = "Nome";
            Colunas.TamanhoColuna = "130";
            Colunas.FormatoColuna = "";
            Colunas.InvisivelColuna = "";
            Colunas.TravarColuna = "";
            Colunas.AlinharColuna = "";

            NovaColuna.Add(Colunas);


            Colunas = new FormataColunaDataGrid();
            Colunas.NomeColuna = "Razão Social";
            Colunas.TamanhoColuna = "400";
            Colunas.FormatoColuna = "";
            Colunas.InvisivelColuna = "";
            Colunas.TravarColuna = "";
            Colunas.AlinharColuna = "";

            NovaColuna.Add(Colunas);

            // Only people flagged tipo_fornecedor = 'S' appear in the search.
            string CamposBusca = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE  tipo_fornecedor = 'S' ";

            FORMSPADRAO.FrmPesquisaPadrao TelaPesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmComprasNotasFiscais", "detalhe", hs, ctl_fornecedor_id.Text,
                "Nome", "pessoa", NovaColuna, CamposBusca, "Nome", "nome_pessoa", 0, "R", "", true);
            TelaPesquisa.ShowDialog();

            ctl_fornecedor_id.Text = ConfiguracaoSistema.CodigoSelecionado; // Pega Id do Fornecedor Selecionado.
            ctl_fornecedor_id.Focus();
        }

        /// <summary>
        /// Lets through digits, comma and Backspace only; every other typed key is swallowed by
        /// setting Handled.
        /// </summary>
        private void ctl_fornecedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back) //Para Aceitar apenas floats
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enter moves focus to the next control and Shift+Enter to the previous one, since forward
        /// is !e.Shift. Escape closes the form.
        /// </summary>
        private void FrmComprasNotasFiscais_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) { SelectNextControl(ActiveControl, !e.Shift, true, true, true); }
            if (e.KeyCode == Keys.Escape) { this.Close(); }
        }

        /// <summary>
        /// F2 in the model box opens the model search.
        /// </summary>
        private void ctl_modelo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaModelo();
            }
        }

        /// <summary>
        /// Works like CarregaPesquisaFornecedor but over tipo_documento_fiscal. It returns
        /// cod_tipo_documento_fiscal, which is compared with NE.MODELO in retornaFiltro.
        /// </summary>
        private void CarregaModelo()
        {
            Hashtable hs = new Hashtable();
            hs.Add("Código", "cod_tipo_documento_fiscal");
            hs.Add("Descrição", "nome_tipo_documento_fiscal");


            FormataColunaDataGrid Colunas = null;
            List<FormataColunaDataGrid> NovaColuna = new List<FormataColunaDataGrid>();



            Colunas = new FormataColunaDataGrid();
            Colunas.NomeColuna = "Código";
            Colunas.TamanhoColuna = "100";
            Colunas.FormatoColuna = "";
            Colunas.InvisivelColuna = "";
            Colunas.TravarColuna = "";
            Colunas.AlinharColuna = "X";

            NovaColuna.Add(Colunas);

            Colunas = new FormataColunaDataGrid();
            Colunas.NomeColuna = "Descrição";
            Colunas.TamanhoColuna = "450";
            Colunas.FormatoColuna = "";
            Colunas.InvisivelColuna = "";
            Colunas.TravarColuna = "";
            Colunas.AlinharColuna = "";

            NovaColuna.Add(Colunas);

            string CamposBusca = "SELECT cod_tipo_documento_fiscal ,  nome_tipo_documento_fiscal  FROM tipo_documento_fiscal  (NOLOCK) ";

            FORMSPADRAO.FrmPesquisaPadrao TelaPesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmComprasNotasFiscais", "detalhe", 
                                hs, ctl_modelo.Text, "Modelo", "modelo", NovaColuna, CamposBusca, "Modelo", "cod_tipo_documento_fiscal", 0, "R", "", true);
            TelaPesquisa.ShowDialog();

            ctl_modelo.Text = ConfiguracaoSistema.CodigoSelecionado; // Pega Modelo Selecionado.
            ctl_modelo.Focus();
        }


        // Metodo chamado quando Modelo é modificado.
        private void ctl_modelo_TextChanged(object sender, EventArgs e)
        {
            // A non-empty model code is looked up; an empty one just clears the name label.
            if (ctl_modelo.Text != "")
            {
                BuscaModelo(ctl_modelo.Text);
            }
            else
            {
                lblModelo.Text = "";
            }
        }

        /// <summary>
        /// Finds the document type by the typed model code through LocalizarRegistroModelo. The
        /// label shows its name, or stays empty when nothing matches. Errors are only shown in a
        /// message.
        /// </summary>
        private void BuscaModelo(string Modelo)
        {
            try
            {
                ConexaoSql ConSql = new ConexaoSql();

                using (SqlConnection conn = ConSql.Open())
                {
                    TipoDocumentoFiscalDAO TipoDocumentoFiscalDAO = new TipoDocumentoFiscalDAO(conn);
                    TipoDocumentoFiscal TDF = null;

                    TDF = TipoDocumentoFiscalDAO.LocalizarRegistroModelo(Modelo);

                    if (TDF != null)
                    {
                        lblModelo.Text = TDF.nome_tipo_documento_fiscal;
                    }
                    else
                    {
                        lblModelo.Text = "";
                    }

                    ConSql.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Clears the payment method selection. While the combo's Text stays empty,
        /// btnAuditoria_Click uses the query without payment joins.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            ctl_forma_pagamento_id.SelectedValue = -1;
        }
    }
}
