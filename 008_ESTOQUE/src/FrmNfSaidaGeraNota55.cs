/*
 * Lists outgoing notes (nf_saida) for the current company and model and lets the user tick some of
 * them, leaving the result in public fields. pesquisa builds a SQL query from the filter boxes and
 * binds the result to gridNfEC. It then calls formataNfe for the column layout, and TotalItens and
 * TotalNf for the count and sum labels. On Salvar, GerarNota keeps only the ticked rows and writes
 * their ids to ctl_resultado, and for the authorized filter their keys to ctl_chaves.
 * btnSalvar_Click then sets the static Tipo flag, and ValidarTotalItens decides whether the dialog
 * may close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using BLL;
using DAO;
using DB;
using System.Data.SqlClient;
using System.Collections.Generic;


namespace ESTOQUE {
    public partial class FrmNfSaidaGeraNota55 : Form {

        #region variaveis de escopo

        /// <summary>
        /// Scratch object reused for every column definition built in formataNfe; each new instance
        /// is appended to al_colunas.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGrid = null;
        /// <summary>
        /// Scratch object for the person search column definitions that carregaPesquisaPessoa
        /// appends to al_colunasPesquisa.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGridPesquisa = null;

        /// <summary>
        /// Cleared and rebuilt on every formataNfe call, so repeated searches do not pile up column
        /// definitions.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Cleared only in formataNfe; each carregaPesquisaPessoa call appends four more entries to
        /// whatever it already holds.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();

        /// <summary>
        /// The model code is compared with "01", "65" and "59" in this class and is also inserted
        /// as the modelo filter in the query.
        /// </summary>
        private readonly String _modelo = "";
        /// <summary>
        /// Used only by BuscaPessoa to look up a person's name from an id.
        /// </summary>
        private readonly NfSaidaBll bll = new NfSaidaBll();
        #endregion //fim variaveis de escopo

        #region construtores da classe
        /// <summary>
        /// InitializeComponent must run first, because the model check below touches gbFiltro,
        /// which is created there.
        /// </summary>
        public FrmNfSaidaGeraNota55(string Modelo,bool subst_cupom) {
            this.InitializeComponent();
            this._modelo = Modelo;
            this._subst_cupom = subst_cupom;

            // Model "01" has no authorized or contingency filter, so the radio group is hidden.
            if (_modelo == "01") {
                this.gbFiltro.Visible = false;
            }
        }
        #endregion //fim construtores da classe
        #region metodos da classe

        /// <summary>
        /// Builds the query text from the filter controls, checks that the numeric filters parse,
        /// and only then replaces the grid contents; a failed check leaves the previous rows on
        /// screen.
        /// </summary>
        private void pesquisa() {
            string sql = "";

            // The base filter is company, model, natureza_operacao_id 13, the two masked date
            // texts, and notes not marked as returned. Because every join is INNER, a note appears
            // only if its person, address, city and status rows all exist.
            sql = "SELECT  NS.nf_saida_id , NS.data_emissao ,  ns.numero_nota ,  ns.serie ,  P.nome_pessoa ,         NS.valor_nf     " +
                "FROM nf_saida NS (NOLOCK)    " +
                "INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = NS.pessoa_id)   " +
                "INNER JOIN pessoa_endereco  PE(NOLOCK)  ON(PE.pessoa_id = P.pessoa_id)   " +
                "INNER JOIN cidade C(NOLOCK) ON(C.cod_cidade = PE.codibge)   " +
                "INNER JOIN status_sefaz SS(NOLOCK) ON(ss.status_id = NS.status_sefaz)    WHERE NS.empresa_id = " + UteisEmpresa.IdEmpresa + "   AND modelo = '" + _modelo + "'   " +
                "AND  NS.natureza_operacao_id = 13 AND NS.data_emissao BETWEEN '" + txtDataInicial.Text + "'  AND '" + txtDataFinal.Text + "' AND NS.nota_devolvida NOT IN ('S') ";


            // The checkbox starts hidden and unchecked, so unless it is changed elsewhere, status
            // 101 and 3 are excluded.
            if (!ctl_notas_canceladas.Checked) {
                sql += " AND  NS.status_sefaz not IN(101,3) ";
            }

            // Only characters that pass ctl_pessoa_id_KeyPress can get here; the long check
            // further down still rejects any text containing a comma.
            if (ctl_pessoa_id.Text != "") {
                sql = sql + " AND NS.pessoa_id  = " + ctl_pessoa_id.Text;
            }

            // The range is applied only when both ends are filled; for example 10 and 20 appends
            // "NS.numero_nota between 10 AND 20", while a single end is ignored.
            if (ctl_numero_nota_inicial.Text != "" && ctl_numero_nota_final.Text != "") {
                String where;
                where = "NS.numero_nota";
                sql += " AND  " + where + "   between  " + ctl_numero_nota_inicial.Text + " AND " + ctl_numero_nota_final.Text;
            }

            if (ctl_serie.Text != "") {
                sql = sql + " AND NS.serie  = " + ctl_serie.Text;
            }

            // The status radio buttons affect only models 65 and 59. In substitution mode the
            // filter is forced to authorized and locked, as a side effect of searching.
            if (_modelo == "65" || _modelo == "59") {
                if (_subst_cupom) {
                    gbFiltro.Enabled = false;
                    ctl_autorizadas.Checked = true;
                }

                // If neither radio is checked, as on first load, no status filter is added.
                if (ctl_autorizadas.Checked) {
                    sql += " AND  NS.status_sefaz = 100 ";
                }

                if (ctl_contigencia.Checked) {
                    sql += " AND  NS.status_sefaz = 1 ";
                }
            }

            // The sort order is fixed: highest nf_saida_id first.
            string order;
            order = "";
            order = "NS.nf_saida_id ";
            sql += "   ORDER BY " + order + " DESC ";

            // Every filled numeric filter must parse as a long. For example, a comma typed into
            // ctl_pessoa_id passes KeyPress but fails here and aborts with a message.
            long numero;
            if ((ctl_pessoa_id.Text != "" && !long.TryParse(ctl_pessoa_id.Text, out numero))
                || (ctl_numero_nota_inicial.Text != "" && ctl_numero_nota_final.Text != ""
                    && (!long.TryParse(ctl_numero_nota_inicial.Text, out numero) || !long.TryParse(ctl_numero_nota_final.Text, out numero)))
                || (ctl_serie.Text != "" && !long.TryParse(ctl_serie.Text, out numero))) {
                MessageBox.Show("Informe apenas números nos filtros!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try {

                // The designer's checkbox column is not bound and stays at index 0. GerarNota,
                // button1_Click and gridNfEC_RowPrePaint read the tick state through Cells[0].
                this.gridNfEC.DataSource = null;
                this.gridNfEC.DataSource = UteisForms.getDataTable(sql);
                formataNfe();
                TotalItens();
                lblTotalNf.Text = TotalNf().ToString("#,###,##0.00");

            } catch (Exception ex) {
                // Any query or binding error is shown to the user and not rethrown.
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Counts every row now in the grid, whether ticked or not; after FiltarSelecionadosGrade
        /// it is the count of what remains.
        /// </summary>
        private void TotalItens() {
            lblQuatidade.Text = gridNfEC.RowCount.ToString();

        }

        /// <summary>
        /// Sums valor_nf over every grid row, ticked or not. For example, rows of 10.50 and 4.50
        /// give 15.00, and a null value is treated as zero by Convert.ToDecimal.
        /// </summary>
        private decimal TotalNf() {
            decimal total = 0;

            foreach (DataGridViewRow linha in gridNfEC.Rows) {
                var totalnf = linha.Cells["valor_nf"].Value;
                total = total + Convert.ToDecimal(totalnf);
            }

            return total;
        }

        /// <summary>
        /// Seven entries: one for the checkbox column, then one per selected field in query order
        /// (id, date, number, series, name, value).
        /// </summary>
        private void formataNfe() {
            formataColunaDataGrid = null;
            formataColunaDataGridPesquisa = null;
            // Both lists are emptied so that each search starts from a fresh layout.
            al_colunas.Clear();
            al_colunasPesquisa.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdNota";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "DataEmisao";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Nota";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Série";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total Nf.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(this.gridNfEC, this.al_colunas);

        }

        /// <summary>
        /// Fills both date fields with today's date and runs an initial search with the default
        /// filters.
        /// </summary>
        private void FrmNfSaidaGeraNota55_Load(object sender, EventArgs e) {

            txtDataInicial.Text = DateTime.Now.Date.ToString();
            txtDataFinal.Text = DateTime.Now.Date.ToString();

            pesquisa();

        }

        /// <summary>
        /// Enter in the final date reruns the search; the form-level KeyDown also moves focus
        /// because KeyPreview is on.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                pesquisa();
            }
        }

        /// <summary>
        /// Leaves only the ticked rows in the grid and recounts them. It then joins the ticked ids
        /// into ctl_resultado and, for the authorized filter, their keys into ctl_chaves.
        /// </summary>
        private void GerarNota() {
            UteisForms.FiltarSelecionadosGrade(this.gridNfEC);
            TotalItens();

            string Chaves = "";
            string Notas = "";

            // contador is a 1-based row position compared with RowCount to decide whether a
            // separator follows. For example, three ticked rows with ids 7, 8 and 9 give "7 , 8 ,
            // 9".
            int contador = 1;
            foreach (DataGridViewRow linha in gridNfEC.Rows) {

                var Idnf = linha.Cells["nf_saida_id"].Value;

                // Cells that were never ticked hold null, and the bool cast below needs a value,
                // so null rows are skipped.
                if (linha.Cells[0].Value != null) {
                    if ((bool)linha.Cells[0].Value) {

                        Int32 nf_saida_id = Convert.ToInt32(Idnf);
                        //quarda o id das notas selecionadas
                        if (contador < gridNfEC.RowCount) {
                            Notas += nf_saida_id + " , ";

                            if (ctl_autorizadas.Checked) {
                                // Each key lookup opens its own connection, and the keys are
                                // concatenated with no separator between them.
                                Chaves += BuscaCahve(nf_saida_id.ToString());
                            }
                        } else {
                            Notas += nf_saida_id;
                            if (ctl_autorizadas.Checked) {
                                Chaves += BuscaCahve(nf_saida_id.ToString());
                            }

                        }
                    }
                }
                contador++;
            }
            ctl_resultado.Text = Notas;
            if (ctl_autorizadas.Checked) {
                // ctl_chaves is filled only for the authorized filter; otherwise it keeps its
                // earlier text.
                ctl_chaves.Text = "Chaves NFCe Ref. : " + Chaves;
            }
        }

        /// <summary>
        /// Opens a connection, loads the note by id through NfSaidaDAO, and returns its chavenfe,
        /// or "" when no note is found. Exceptions propagate to the caller.
        /// </summary>
        public string BuscaCahve(string IdNfSaida) {
            string chave = "";
            try {

                using (SqlConnection conn = new ConexaoSql().Open()) {
                    NfSaidaDAO dao = new NfSaidaDAO(conn);
                    // This instance is replaced by the DAO result on the next line.
                    NfSaida nota = new NfSaida();

                    nota = dao.LocalizarRegistro(IdNfSaida);

                    if (nota != null) {
                        chave = nota.chavenfe;
                    }
                }

            } catch (Exception ex) {

                throw ex;
            }

            return chave;
        }

        /// <summary>
        /// Returns false when the text matches an item in listBox1, and true otherwise, including
        /// when the list is empty.
        /// </summary>
        private bool ExisteNota(string Nota) {
            Boolean bRetorno = true;

            foreach (string notaItem in listBox1.Items) {
                if (Nota == notaItem.ToString()) {
                    bRetorno = false;
                    break;
                }
            }
            return bRetorno;

        }
        /// <summary>
        /// Static, so the value is shared by every instance of the form and outlives it;
        /// btnSalvar_Click writes it.
        /// </summary>
        public static string Tipo = "";
        /// <summary>
        /// When true for models 65 and 59, pesquisa locks the filter to authorized notes.
        /// </summary>
        private bool _subst_cupom;


        /// <summary>
        /// GerarNota runs first so ctl_resultado is filled before validation. Tipo and the result
        /// boxes are already updated even when validation then keeps the form open.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e) {
            GerarNota();

            if (ctl_contigencia.Checked) {
                Tipo = "C";
            } else {
                Tipo = "A";
            }

            // For model "01" the radio buttons are hidden, so Tipo depends only on the canceled
            // notes checkbox: "" when checked, "C" otherwise.
            if (_modelo == "01") {
                if (ctl_notas_canceladas.Checked) {
                    Tipo = "";
                } else {
                    Tipo = "C";
                }
            }

            if (!ValidarTotalItens(ctl_resultado.Text)) {
                return;
            }

            this.Close();
        }

        /// <summary>
        /// Returns false silently when no ids were gathered. Otherwise it counts the item rows
        /// GeraNota55 returns for the id list, and 500 passes while 501 shows a message and returns
        /// false.
        /// </summary>
        private bool ValidarTotalItens(string Notas) {
            try {
                if (Notas == "") {
                    return false;
                }

                using (SqlConnection conn = new ConexaoSql().Open()) {
                    NfSaidaItensDAO daoItens = new NfSaidaItensDAO(conn);

                    int Total = 0;

                    foreach (NfSaidaItens item in daoItens.GeraNota55(Notas)) {
                        Total += 1;
                    }

                    if (Total > 500) {
                        MessageBox.Show("O Número de Produtos por nota não pode exceder a 500 !\nTotal Produtos selecionados: " + Total, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }


                }
            } catch (Exception) {

                throw;
            }
            return true;
        }

        private void btnSair_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Runs a lookup on every change of the id text, so each typed digit triggers a person
        /// search; clearing the id clears the name.
        /// </summary>
        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e) {
            if (ctl_pessoa_id.Text != "") {
                BuscaPessoa(ctl_pessoa_id.Text, "tipo_cliente");

            } else {
                txtPessoa.Text = "";
            }
        }

        /// <summary>
        /// The name is set only when a person is found; when nothing is found, txtPessoa keeps
        /// whatever text it had.
        /// </summary>
        private void BuscaPessoa( String IdPessoa,string TipoPessoa) {
            try {

                NfSaida nf = null;
                nf = bll.BuscaPessoa(IdPessoa, TipoPessoa);

                if (nf != null) {
                    this.txtPessoa.Text = nf.Pessoa;
                }

            } catch (Exception ex) {
                // Lookup errors are reported but not rethrown, so typing can continue.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Relies on txtPessoa being empty to detect an unknown id; it then clears the id, which
        /// also clears the name through TextChanged, and returns focus.
        /// </summary>
        private void ctl_pessoa_id_Leave(object sender, EventArgs e) {
            if (ctl_pessoa_id.Text != "" && txtPessoa.Text == "") {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_pessoa_id.Clear();
                ctl_pessoa_id.Focus();
            }
        }

        /// <summary>
        /// F2 opens the person search only while no id is entered; Enter runs the note search.
        /// </summary>
        private void txtPessoa_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F2 && ctl_pessoa_id.Text == "") {
                carregaPesquisaPessoa();
            }
            if (e.KeyCode == Keys.Return) {
                pesquisa();
            }
        }
        /// <summary>
        /// Lets through digits, backspace and comma only; pesquisa still rejects a comma.
        /// </summary>
        private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e) {
            // So permite numerico, virgula e backspace
            if (!System.Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back && e.KeyChar != ',') {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens the modal person search over clients (tipo_cliente = 'S'). It then copies
        /// ConfiguracaoSistema.CodigoSelecionado into ctl_pessoa_id, whose TextChanged handler
        /// fills the name.
        /// </summary>
        private void carregaPesquisaPessoa() {

            //pesquisa padrao
            Hashtable htPesquisaPadrao = new Hashtable();
            // Maps the labels shown in the search dialog to the SQL columns they filter on.
            htPesquisaPadrao.Add("Código", "P.pessoa_id");
            htPesquisaPadrao.Add("Nome", "P.nome_pessoa");
            htPesquisaPadrao.Add("Razão Social", "P.razao_social");
            htPesquisaPadrao.Add("CPF|CNPJ", "PD.cpfcnpj");


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            string SQLBUSCA = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj " +
            "FROM pessoa P (NOLOCK)   " +
            "INNER JOIN pessoa_documento PD (NOLOCK) ON (PD.pessoa_id = P.pessoa_id) WHERE tipo_cliente = 'S'  ";
            FORMSPADRAO.FrmPesquisaPadrao FRMPESQUISAPADRAO =
                    new FORMSPADRAO.FrmPesquisaPadrao("FrmNfSaidaGeraNota55", "detalhe", htPesquisaPadrao,
                                                        this.txtPessoa.Text, "Código", "pessoa",
                                                        this.al_colunasPesquisa,
                                                        SQLBUSCA, "Nome", "P.nome_pessoa", 0, "R", "", true);
            FRMPESQUISAPADRAO.ShowDialog();

            // Assigning the id fires ctl_pessoa_id_TextChanged, which runs BuscaPessoa for the
            // chosen code.
            this.ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            this.txtPessoa.Focus();

        }

        private void ctl_numero_nota_KeyDown(object sender, KeyEventArgs e) {

        }

        /// <summary>
        /// Enter searches only when a series is filled in.
        /// </summary>
        private void ctl_serie_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return && ctl_serie.Text != "") {
                pesquisa();
            }
        }

        /// <summary>
        /// Enter in the final number searches only when the initial number is also filled in,
        /// matching the rule that the range needs both ends.
        /// </summary>
        private void ctl_numero_nota_final_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return && ctl_numero_nota_inicial.Text != "") {
                pesquisa();
            }
        }

        /// <summary>
        /// With KeyPreview on, this runs before the control's own KeyDown. Enter moves focus to the
        /// next control, and Shift+Enter moves it back.
        /// </summary>
        private void FrmNfSaidaGeraNota55_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
        }

        private void gridItensNota_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {

        }

        /// <summary>
        /// Double-clicking removes the selected entry from the hidden list, and only when the list
        /// has items.
        /// </summary>
        private void listBox1_DoubleClick(object sender, EventArgs e) {
            if (listBox1.Items.Count > 0) {
                listBox1.Items.RemoveAt(listBox1.SelectedIndex);
            }
        }

        private void txtDataFinal_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Changing the status filter reruns the search at once.
        /// </summary>
        private void ctl_contigencia_Click(object sender, EventArgs e) {
            pesquisa();
        }

        private void ctl_autorizadas_Click(object sender, EventArgs e) {
            pesquisa();
        }

        private void ctl_pre_venda_Click(object sender, EventArgs e) {
        }


        /// <summary>
        /// Ticks every row, then refreshes the count and the total; the total covers all rows
        /// either way.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {

            try {

                if (gridNfEC.RowCount > 0) {
                    foreach (DataGridViewRow linha in gridNfEC.Rows) {
                        linha.Cells[0].Value = true;
                    }
                }

                TotalItens();
                lblTotalNf.Text = TotalNf().ToString("#,###,##0.00");

            } catch (Exception) {

                throw;
            }
        }
        #endregion //fim metodos da classe

        /// <summary>
        /// Leaves only the ticked rows in the grid and refreshes the count; the total label is not
        /// recalculated here.
        /// </summary>
        private void btnFiltarSelecionados_Click(object sender, EventArgs e) {
            UteisForms.FiltarSelecionadosGrade(this.gridNfEC);
            TotalItens();
        }

        /// <summary>
        /// On each row paint, recolors every row: yellow when ticked, white when unticked, and
        /// unchanged when the checkbox cell is still null.
        /// </summary>
        private void gridNfEC_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e) {
            foreach (DataGridViewRow linha in gridNfEC.Rows) {
                if (linha.Cells[0].Value != null) {
                    if ((bool)linha.Cells[0].Value) {
                        linha.DefaultCellStyle.BackColor = Color.Yellow;
                    } else if (!(bool)linha.Cells[0].Value) {
                        linha.DefaultCellStyle.BackColor = Color.White;
                    }
                }
            }
        }
    }//fim classe
}//fim namespace
