/*
 * Lists products chosen for a terminal load, lets the user print or send them, and sends selected
 * data tables to selected terminals. CarregaCargaProdutos fills gridCarga from one of four queries
 * picked by the radio buttons, and CarregaTerminais fills gridTerminais; both run on Load. Every
 * send goes through EnviarCargaAutomatica, which names a timestamped file under
 * CaminhoCargaAutomatica, fills it through GerarArquivoCarga, hands it to
 * UteisForms.EnviarCargaTerminais and then deletes it. Each confirmed send from the three send
 * buttons is followed by Limpar, which calls ProdutoDAO.LimparCargaProduto and reloads the product
 * grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using RELATORIOS;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// The form keeps its state in its controls: the radio buttons pick the product query, the
    /// check boxes pick the tables, and the check column of gridTerminais picks the target
    /// terminals. Methods read these controls directly at click time.
    /// </summary>
    public class FrmProdutoCarga : Form
    {
        private IContainer components;

        /// <summary>
        /// Bound to the DataTable built by CarregaCargaProdutos. Its columns produto_id,
        /// ean_principal, nome_produto and preco_venda are read by name in GerarArquivoCarga and
        /// Imprime, so renaming a column in the SELECT breaks those lookups.
        /// </summary>
        private DataGridView gridCarga;
        public Button btnLimpar;
        public Button btnEnviar;
        public Button btnImprimir;
        public Button btnMarcarTodosProdutos;
        public Button btnSair;
        private GroupBox groupBox1;
        private CheckBox ctl_ean;
        private CheckBox ctl_promocao;
        private CheckBox ctl_clientes;
        private CheckBox ctl_terminais;
        private CheckBox ctl_produtos;
        private CheckBox ctl_tabibpt;
        private CheckBox ctl_formapagamento;
        private CheckBox ctl_empresa;
        private CheckBox ctl_config;
        private CheckBox ctl_login;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        /// <summary>
        /// Column 0 is the designer's selecionar check column, and the bound columns terminal_id
        /// and nome_terminal follow it. Carga and VerificarTerminalSelecionado read Cells[0] for
        /// the tick and Cells["terminal_id"] for the id.
        /// </summary>
        private DataGridView gridTerminais;
        private DataGridViewCheckBoxColumn selecionar;
        private GroupBox groupBox4;
        public Button btnCargaCompleta;
        private RadioButton ctl_produtos_alterados_ontem;
        private RadioButton ctl_produtos_alterados_hoje;
        private RadioButton ctl_produtos_alterados_recentes;
        private RadioButton ctl_produtos_alterados_ultimos_30dias;
        private Label label1;
        /// <summary>
        /// Holds the row count as text. btnEnviar_Click parses it back with Convert.ToInt32 for the
        /// 4000-row limit, so it must always hold a plain integer.
        /// </summary>
        private Label ctl_total_registros;
        public Button button1;

        /// <summary>
        /// Folder under the executable's startup path where each outgoing file is created and later
        /// deleted. The value ends with a backslash.
        /// </summary>
        readonly string CaminhoCargaAutomatica = Application.StartupPath + @"\carga_produto\";

        public Button btnCargaParcial;
        public Label lblMensagens;
        public Button btnCargaSuperM;

        public FrmProdutoCarga()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Picks the query from whichever radio button is checked, testing Hoje first, then the
        /// seven-day option, then thirty days. It falls back to the carga_produto = 'S' flag for
        /// Recentemente. Any failure, including a connection error, is shown in a message box and
        /// leaves the grid as it was.
        /// </summary>
        void CarregaCargaProdutos()
        {
            try
            {
                DateTime hoje, ontem, ultimos30dias, data;
                string sql;
                // The server date is used instead of the local clock. ontem is seven days back,
                // matching the "Ultimos 7 Dias" label, and ultimos30dias is thirty days back. Each
                // DataServidor call is a separate read.
                hoje = UteisForms.DataServidor();
                ontem = UteisForms.DataServidor().AddDays(-7);
                ultimos30dias = UteisForms.DataServidor().AddDays(-30);
                data = hoje;
                sql = "";
                // Hoje compares the date part for equality, while the two range options use >=.
                // For example, with server day D and the seven-day option, rows changed from D-7
                // onward are returned, including day D itself.
                if(ctl_produtos_alterados_hoje.Checked)
                {
                    data = hoje;
                    sql = "SELECT " +
                            "P.produto_id " +
                        ", P.ean_principal " +
                        ", P.nome_produto " +
                        ", C.preco_venda " +
                        "FROM produto P(NOLOCK) " +

                          "INNER JOIN produto_custo C (NOLOCK)" +
                    "ON(C.produto_id = P.produto_id) " +

                          "WHERE cast(P.data_ultima_alteracao as date) = @data " +
                      "and c.empresa_id = @empresa_id";
                }
                else if(ctl_produtos_alterados_ontem.Checked)
                {
                    data = ontem;
                    sql = "SELECT " +
                        "P.produto_id " +
                        ", P.ean_principal " +
                        ", P.nome_produto " +
                        ", C.preco_venda " +
                        "FROM produto P(NOLOCK) " +

              "INNER JOIN produto_custo C (NOLOCK)" +
              "ON(C.produto_id = P.produto_id) " +

              "WHERE cast(P.data_ultima_alteracao as date) >= @data " +
              "and c.empresa_id = @empresa_id";
                }
                else if(ctl_produtos_alterados_ultimos_30dias.Checked)
                {
                    data = ultimos30dias;
                    sql = "SELECT " +
                             "P.produto_id " +
                        ", P.ean_principal " +
                        ", P.nome_produto " +
                        ", C.preco_venda " +
                        "FROM produto P(NOLOCK) " +

                    "INNER JOIN produto_custo C (NOLOCK)" +
                    "ON(C.produto_id = P.produto_id) " +

                    "WHERE cast(P.data_ultima_alteracao as date) >= @data " +
                    "and c.empresa_id = @empresa_id";
                }
                else
                    sql = "SELECT " +
                        "P.produto_id " +
                        ", P.ean_principal " +
                        ", P.nome_produto " +
                        ", C.preco_venda " +
                        "FROM produto P(NOLOCK) " +

              "INNER JOIN produto_custo C (NOLOCK)" +
              "ON(C.produto_id = P.produto_id) " +

              "WHERE P.carga_produto = 'S' " +
              "and c.empresa_id = @empresa_id";

                // The connection and command are disposed at the end of the block. @data is added
                // for every query, even the flag query, which does not reference it.
                using (SqlConnection cn = new ConexaoSql().Open())
                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    // SqlDbType.Date with data.Date sends only the day. This matches the cast(...
                    // as date) in the WHERE clauses, so the time of day never affects the
                    // comparison.
                    cmd.Parameters.Add("@data", SqlDbType.Date).Value = data.Date;
                    // The INNER JOIN plus this filter limit rows to the current company. A product
                    // with no produto_custo row for this company is not listed.
                    cmd.Parameters.AddWithValue("@empresa_id", UteisEmpresa.IdEmpresa);

                    // redesenho dos produtos.
                    DataTable tabela = new DataTable();
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        adapter.Fill(tabela);
                    }
                    // Binding replaces the previous table, and FormataCargaProdutos runs after it
                    // so the new columns exist. RowCount counts only data rows because
                    // AllowUserToAddRows is false in the designer, so no blank new row is
                    // included.
                    gridCarga.DataSource = tabela;
                    FormataCargaProdutos();
                    ctl_total_registros.Text = gridCarga.RowCount.ToString();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists only terminals whose caminho_db_local is not empty. The table comes from
        /// UteisForms.getDataTable, and errors are shown in a message box.
        /// </summary>
        void CarregaTerminais()
        {
            try
            {
                var sql = "SELECT terminal_id , nome_terminal FROM terminal (NOLOCK) where caminho_db_local <> ''  ";

                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    gridTerminais.DataSource = UteisForms.getDataTable(sql);
                    FormataTerminal();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Describes the product columns in the order the SELECT returns them (produto_id,
        /// ean_principal, nome_produto, preco_venda), giving header text and width for each. The
        /// list is handed to UteisForms.formataGrade1, so a column added to or removed from the
        /// SELECT needs the same change here.
        /// </summary>
        private void FormataCargaProdutos()
        {
            FormataColunaDataGrid _FormataColunaDataGrid = null;
            List<FormataColunaDataGrid> _FormataColunaDataGridList = new List<FormataColunaDataGrid>();
            _FormataColunaDataGridList.Clear();

            _FormataColunaDataGrid = new FormataColunaDataGrid();
            _FormataColunaDataGrid.NomeColuna = "Id. Produto";
            _FormataColunaDataGrid.TamanhoColuna = "70";
            _FormataColunaDataGrid.FormatoColuna = "";
            _FormataColunaDataGrid.InvisivelColuna = "";
            _FormataColunaDataGrid.TravarColuna = "x";
            _FormataColunaDataGrid.AlinharColuna = "";
            _FormataColunaDataGridList.Add(_FormataColunaDataGrid);

            _FormataColunaDataGrid = new FormataColunaDataGrid();
            _FormataColunaDataGrid.NomeColuna = "EAN";
            _FormataColunaDataGrid.TamanhoColuna = "120";
            _FormataColunaDataGrid.FormatoColuna = "";
            _FormataColunaDataGrid.InvisivelColuna = "";
            _FormataColunaDataGrid.TravarColuna = "x";
            _FormataColunaDataGrid.AlinharColuna = "";
            _FormataColunaDataGridList.Add(_FormataColunaDataGrid);

            _FormataColunaDataGrid = new FormataColunaDataGrid();
            _FormataColunaDataGrid.NomeColuna = "Descrição";
            _FormataColunaDataGrid.TamanhoColuna = "350";
            _FormataColunaDataGrid.FormatoColuna = "";
            _FormataColunaDataGrid.InvisivelColuna = "";
            _FormataColunaDataGrid.TravarColuna = "x";
            _FormataColunaDataGrid.AlinharColuna = "";
            _FormataColunaDataGridList.Add(_FormataColunaDataGrid);

            _FormataColunaDataGrid = new FormataColunaDataGrid();
            _FormataColunaDataGrid.NomeColuna = "Preço Venda";
            _FormataColunaDataGrid.TamanhoColuna = "100";
            _FormataColunaDataGrid.FormatoColuna = "";
            _FormataColunaDataGrid.InvisivelColuna = "";
            _FormataColunaDataGrid.TravarColuna = "x";
            _FormataColunaDataGrid.AlinharColuna = "";
            _FormataColunaDataGridList.Add(_FormataColunaDataGrid);

            UteisForms.formataGrade1(gridCarga, _FormataColunaDataGridList);
        }

        /// <summary>
        /// Builds three entries. The first, "X" with width 30 and an empty TravarColuna, covers the
        /// selecionar check column, which sits at index 0 because the designer added it before
        /// binding. The next two cover terminal_id and nome_terminal.
        /// </summary>
        private void FormataTerminal()
        {
            FormataColunaDataGrid _FormataColunaDataGrid = null;
            List<FormataColunaDataGrid> _FormataColunaDataGridList = new List<FormataColunaDataGrid>();
            _FormataColunaDataGridList.Clear();

            _FormataColunaDataGrid = new FormataColunaDataGrid()
            {
                NomeColuna = "X",
                TamanhoColuna = "30",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = ""
            };
            _FormataColunaDataGridList.Add(_FormataColunaDataGrid);

            _FormataColunaDataGrid = new FormataColunaDataGrid()
            {
                NomeColuna = "Id",
                TamanhoColuna = "40",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };
            _FormataColunaDataGridList.Add(_FormataColunaDataGrid);

            _FormataColunaDataGrid = new FormataColunaDataGrid()
            {
                NomeColuna = "Terminal",
                TamanhoColuna = "120",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };
            _FormataColunaDataGridList.Add(_FormataColunaDataGrid);

            UteisForms.formataGrade1(gridTerminais, _FormataColunaDataGridList);
        }


        /// <summary>
        /// Products load first, then terminals. The Produtos table check box is hidden unless the
        /// user name is exactly "ADMIN", and the comparison is case-sensitive. A hidden box keeps
        /// its Checked value, which starts unchecked.
        /// </summary>
        void FrmProdutoCarga_Load(object sender, EventArgs e)
        {
            CarregaCargaProdutos();
            CarregaTerminais();

            if(ConfigRetaguarda.NomeUsuario != "ADMIN") ctl_produtos.Visible = false;
        }

        #region Grava Dados e Imprime

        private void btnLimpar_Click(object sender, EventArgs e)
        {
            Limpar();
        }

        /// <summary>
        /// Calls ProdutoDAO.LimparCargaProduto on a fresh connection, reports success, and reloads
        /// the grid so it shows the data after clearing. On failure the message box appears and the
        /// grid is not reloaded.
        /// </summary>
        private void Limpar()
        {
            try
            {
                using(SqlConnection cn = new ConexaoSql().Open())
                {
                    new ProdutoDAO(cn).LimparCargaProduto();
                }

                MessageBox.Show("Carga Limpada com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                CarregaCargaProdutos();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            try
            {
                // Counts of 4000 and above are rejected, so at most 3999 rows can be sent. The
                // count comes from the label set by the last grid load.
                if(Convert.ToInt32(ctl_total_registros.Text) >= 4000)
                {
                    MessageBox.Show("Carga de Produtos não pode ser maior que 4000 registros!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The TXT type with an empty terminal id writes one produto_id per grid row.
                // EnviarCargaAutomatica catches its own errors and returns normally, so Limpar
                // runs afterward even when the send failed.
                this.EnviarCargaAutomatica("TXT", "");
                Limpar();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// For TXT, calls UteisForms.ArquivoCarga once per grid row with that row's produto_id. For
        /// any other type it calls ArquivoCarga once with the type code itself. An empty grid with
        /// TXT makes no call at all. Errors are caught here, so the caller learns of a failure only
        /// through whether the file exists.
        /// </summary>
        private void GerarArquivoCarga(string CaminhoArquivo, string Tipo)
        {
            // The wait cursor is reset in both the success path and the catch path.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if(Tipo == "TXT")
                {
                    if(gridCarga.RowCount > 0)
                    {
                        foreach(DataGridViewRow row in gridCarga.Rows)
                        {
                            var id = row.Cells["produto_id"].Value.ToString();
                            UteisForms.ArquivoCarga(CaminhoArquivo, id);
                        }
                    }
                }
                else
                {
                    UteisForms.ArquivoCarga(CaminhoArquivo, Tipo);
                }
                this.Cursor = Cursors.Default;
            }
            catch(Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a file name from the server date and time, fills the file, sends it to idTerminal
        /// (empty when called from btnEnviar), and deletes it. Every exception is caught and shown,
        /// so callers never see a throw.
        /// </summary>
        private void EnviarCargaAutomatica(string Tipo, string idTerminal)
        {
            try
            {
                UteisForms.CriarPasta(CaminhoCargaAutomatica);

                // The name uses the first ten characters of the date's string form with slashes
                // removed, then an underscore, then the first eight characters of the time value's
                // string form with colons removed. The result follows the current culture; for
                // example, a dd/MM/yyyy culture gives eight date digits. A string shorter than the
                // cut length makes Substring throw, and the catch reports it.
                String Arquivo = CaminhoCargaAutomatica + "\\"
                        + UteisForms.DataServidor().ToString().Substring(0, 10).Replace(@"/", "")
                        + "_"
                        + UteisForms.HoraServidor().ToString().Substring(0, 8).Replace(@":", "")
                        + ".TXT";

                GerarArquivoCarga(Arquivo, Tipo);

                // This existence check detects a failed or empty generation. In that case the user
                // gets a warning and nothing is sent.
                if(System.IO.File.Exists(Arquivo))
                {
                    UteisForms.EnviarCargaTerminais(Arquivo, idTerminal, Tipo);
                    //Excluir o Arquivo para não ocupar Espaço e não ter Risco de Ler Carga Antiga
                    System.IO.File.Delete(Arquivo);
                }
                else
                {
                    MessageBox.Show("Arquivo de Carga não foi gerado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies each grid row into a Produto, converting the id to int and the price to decimal
        /// through their string forms. It then opens RelPadrao modally with rptCargaProdutos.rdlc
        /// and the data source name DtsProduto.
        /// </summary>
        private void Imprime()
        {
            Produto _Produto = null;
            ArrayList ArrayProduto = new ArrayList();

            foreach(DataGridViewRow row in gridCarga.Rows)
            {
                var _produto_id = row.Cells["produto_id"].Value;
                var _ean = row.Cells["ean_principal"].Value;
                var _descricao = row.Cells["nome_produto"].Value;
                var _valor = row.Cells["preco_venda"].Value;

                int idproduto = Convert.ToInt32(_produto_id.ToString());
                string ean = _ean.ToString();
                string descricao = _descricao.ToString();
                decimal valor = Convert.ToDecimal(_valor.ToString());

                //Produto
                _Produto = new Produto
                {
                    produto_id = idproduto,
                    ean_principal = ean,
                    nome_produto = descricao,
                    valor_venda = valor

                };
                ArrayProduto.Add(_Produto);

            }
            //Chama o relatório se houver algum produto
            if(ArrayProduto.Count > 0)
            {
                // The title is set on UteisForms just before the report is constructed.
                UteisForms.TituloRelatorio = "Carga de Produtos";
                RelPadrao _RelPadrao = new RelPadrao(UteisEmpresa.DadosEmpresa, ArrayProduto, "rptCargaProdutos.rdlc", "DtsProduto", "", "");
                _RelPadrao.ShowDialog();
            }

        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            Imprime();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposing the form closes it and releases its controls.
            Dispose();
        }

        #endregion

        /// <summary>
        /// Stops if no terminals are listed, then asks for confirmation. It sends with type "C"
        /// only when VerificarTerminalSelecionado passes, but calls Limpar after any Yes answer,
        /// including when that check fails.
        /// </summary>
        private void btnCargaCompleta_Click(object sender, EventArgs e)
        {
            if(gridTerminais.RowCount == 0)
            {
                MessageBox.Show("Não existem terminais disponíveis !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if(MessageBox.Show("Confirmar o Envio da Carga Completa ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                if(VerificarTerminalSelecionado())
                {
                    Carga("C"); //Completa
                }

                Limpar();
            }
        }

        /// <summary>
        /// Counts the ticked terminals and, for each one, adds the number of ticked table boxes, so
        /// QtdeTabelaSelecionado equals tables times terminals; only its zero test matters. Both
        /// warnings can appear in one call. With no terminal rows it returns true without checking
        /// the tables.
        /// </summary>
        bool VerificarTerminalSelecionado()
        {
            bool ret = true;
            this.Cursor = Cursors.WaitCursor;
            int QtdeTerminalSelecionado = 0;
            int QtdeTabelaSelecionado = 0;
            try
            {
                if(gridTerminais.RowCount > 0)
                {
                    foreach(DataGridViewRow row in gridTerminais.Rows)
                    {
                        // A check cell that was never touched holds null, so the null test must
                        // come before the bool cast.
                        if(row.Cells[0].Value != null)
                        {
                            if((bool)row.Cells[0].Value)
                            {
                                QtdeTerminalSelecionado++;

                                if(ctl_empresa.Checked == true) QtdeTabelaSelecionado++;
                                if(ctl_formapagamento.Checked == true) QtdeTabelaSelecionado++;
                                if(ctl_config.Checked == true) QtdeTabelaSelecionado++;
                                if(ctl_login.Checked == true) QtdeTabelaSelecionado++;
                                if(ctl_clientes.Checked == true) QtdeTabelaSelecionado++;
                                if(ctl_produtos.Checked == true) QtdeTabelaSelecionado++;
                                if(ctl_tabibpt.Checked == true) QtdeTabelaSelecionado++;
                                if(ctl_terminais.Checked == true) QtdeTabelaSelecionado++;
                                if(ctl_promocao.Checked == true) QtdeTabelaSelecionado++;
                                if(ctl_ean.Checked == true) QtdeTabelaSelecionado++;

                            }
                        }
                    }
                    this.Cursor = Cursors.Default;
                    if(QtdeTerminalSelecionado == 0)
                    {
                        MessageBox.Show("Selecione um Terminal !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ret = false;
                    }
                    if(QtdeTabelaSelecionado == 0)
                    {
                        MessageBox.Show("Selecione uma Tabela  !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ret = false;
                    }
                }
            }
            catch(Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }

        /// <summary>
        /// For each ticked terminal, sends one file per ticked table through EnviarCargaAutomatica
        /// with a table code. "C" picks the first code of each pair and any other value picks the
        /// second. Tables go out one after another in a fixed order: company, payment forms,
        /// config, login, clients, products, IBPT, terminals, promotions, EAN. Each send catches
        /// its own errors, so a failure for one table does not stop the rest.
        /// </summary>
        void Carga(string Tipo)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if(gridTerminais.RowCount > 0)
                {
                    foreach(DataGridViewRow row in gridTerminais.Rows)
                    {
                        if(row.Cells[0].Value != null)
                        {
                            if((bool)row.Cells[0].Value)
                            {
                                // terminal_id is read by column name, so it does not depend on
                                // where the check column sits.
                                String idTerminal = row.Cells["terminal_id"].Value.ToString();
                                if((ctl_empresa.Checked == true))
                                {
                                    if(Tipo == "C")//Completa
                                        EnviarCargaAutomatica("EMP", idTerminal);
                                    else
                                        EnviarCargaAutomatica("EMP", idTerminal);
                                }
                                if((ctl_formapagamento.Checked == true))
                                {
                                    if(Tipo == "C")//Completa
                                        EnviarCargaAutomatica("FP", idTerminal);
                                    else
                                        EnviarCargaAutomatica("FPP", idTerminal);
                                }
                                if((ctl_config.Checked == true))
                                {
                                    if(Tipo == "C")//Completa
                                        EnviarCargaAutomatica("CONF", idTerminal);
                                    else
                                        EnviarCargaAutomatica("CONC", idTerminal);
                                }
                                if((ctl_login.Checked == true))
                                {
                                    if(Tipo == "C")//Completa
                                        EnviarCargaAutomatica("LOG", idTerminal);
                                    else
                                        EnviarCargaAutomatica("LOGP", idTerminal);
                                }
                                if((ctl_clientes.Checked == true))
                                {
                                    if(Tipo == "C")//Completa
                                        EnviarCargaAutomatica("CLI", idTerminal);
                                    else
                                        EnviarCargaAutomatica("CLIP", idTerminal);
                                }
                                if((ctl_produtos.Checked == true))
                                {
                                    if(Tipo == "C")//Completa
                                        EnviarCargaAutomatica("PROD", idTerminal);
                                    else
                                        EnviarCargaAutomatica("PROP", idTerminal);
                                }
                                if((ctl_tabibpt.Checked == true))
                                {
                                    if(Tipo == "C")//Completa
                                        EnviarCargaAutomatica("IBPT", idTerminal);
                                    else
                                        EnviarCargaAutomatica("IBPP", idTerminal);
                                }
                                if((ctl_terminais.Checked == true))
                                    if(Tipo == "C")//Completa
                                        EnviarCargaAutomatica("TERM", idTerminal);
                                    else
                                        EnviarCargaAutomatica("TERP", idTerminal);
                                if((ctl_promocao.Checked == true))
                                    if(Tipo == "C")//Completa
                                        EnviarCargaAutomatica("PROM", idTerminal);
                                    else
                                        EnviarCargaAutomatica("PROP", idTerminal);
                                if((ctl_ean.Checked == true))
                                    if(Tipo == "C")//Completa
                                        EnviarCargaAutomatica("EAN", idTerminal);
                                    else
                                        EnviarCargaAutomatica("EANP", idTerminal);
                            }
                        }
                    }

                    this.Cursor = Cursors.Default;
                }
            }
            catch(Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// CheckedChanged fires for the radio button being cleared as well as the one being set, so
        /// one switch reloads twice. Each reload reads the current Checked states, so the grid ends
        /// up matching the new choice.
        /// </summary>
        private void ctl_produtos_alterados_recentes_CheckedChanged(object sender, EventArgs e)
        {
            CarregaCargaProdutos();
        }

        private void ctl_produtos_alterados_hoje_CheckedChanged(object sender, EventArgs e)
        {
            CarregaCargaProdutos();
        }

        private void ctl_produtos_alterados_ontem_CheckedChanged(object sender, EventArgs e)
        {
            CarregaCargaProdutos();
        }

        private void ctl_produtos_alterados_ultimos_30dias_CheckedChanged(object sender, EventArgs e)
        {
            CarregaCargaProdutos();
        }

        /// <summary>
        /// Opens FrmCargaTerminalConsulta modally with the argument 0. btnCargaSuperM_Click opens
        /// the same form with 1.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FrmCargaTerminalConsulta frm = new FrmCargaTerminalConsulta(0);
            frm.ShowDialog();
        }

        /// <summary>
        /// Same flow as btnCargaCompleta_Click, but passes type "P", so Carga picks the second code
        /// of each pair.
        /// </summary>
        private void btnCargaParcial_Click(object sender, EventArgs e)
        {
            if(gridTerminais.RowCount == 0)
            {
                MessageBox.Show("Não existem terminais disponíveis !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if(MessageBox.Show("Confirmar o Envio da Carga PARCIAL ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                if(VerificarTerminalSelecionado())
                {
                    Carga("P"); //Parcial
                }

                Limpar();
            }
        }

        private void btnCargaSuperM_Click(object sender, EventArgs e)
        {
            FrmCargaTerminalConsulta frm = new FrmCargaTerminalConsulta(1);
            frm.ShowDialog();
        }

        /// <summary>
        /// When disposing is true, disposes the designer components first, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Recentemente radio button is set Checked before its CheckedChanged handler is
        /// attached, so building the form does not trigger a load; the first load comes from the
        /// Load event. The Imprimir and Sair button images come from the form's resource file
        /// through the ComponentResourceManager.
        /// </summary>
        void InitializeComponent()
        {
            var s = new ComponentResourceManager(typeof(FrmProdutoCarga));
            this.gridCarga = new System.Windows.Forms.DataGridView();
            this.btnLimpar = new System.Windows.Forms.Button();
            this.btnEnviar = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_ean = new System.Windows.Forms.CheckBox();
            this.ctl_promocao = new System.Windows.Forms.CheckBox();
            this.ctl_clientes = new System.Windows.Forms.CheckBox();
            this.ctl_terminais = new System.Windows.Forms.CheckBox();
            this.ctl_produtos = new System.Windows.Forms.CheckBox();
            this.ctl_tabibpt = new System.Windows.Forms.CheckBox();
            this.ctl_formapagamento = new System.Windows.Forms.CheckBox();
            this.ctl_empresa = new System.Windows.Forms.CheckBox();
            this.ctl_config = new System.Windows.Forms.CheckBox();
            this.ctl_login = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctl_produtos_alterados_ultimos_30dias = new System.Windows.Forms.RadioButton();
            this.ctl_produtos_alterados_ontem = new System.Windows.Forms.RadioButton();
            this.ctl_produtos_alterados_hoje = new System.Windows.Forms.RadioButton();
            this.ctl_produtos_alterados_recentes = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gridTerminais = new System.Windows.Forms.DataGridView();
            this.selecionar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblMensagens = new System.Windows.Forms.Label();
            this.btnCargaParcial = new System.Windows.Forms.Button();
            this.btnCargaCompleta = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_total_registros = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btnCargaSuperM = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridCarga)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTerminais)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridCarga
            // 
            this.gridCarga.AllowUserToAddRows = false;
            this.gridCarga.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCarga.Location = new System.Drawing.Point(5, 48);
            this.gridCarga.Name = "gridCarga";
            this.gridCarga.Size = new System.Drawing.Size(639, 411);
            this.gridCarga.TabIndex = 239;
            // 
            // btnLimpar
            // 
            this.btnLimpar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLimpar.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnLimpar.Location = new System.Drawing.Point(7, 521);
            this.btnLimpar.Name = "btnLimpar";
            this.btnLimpar.Size = new System.Drawing.Size(93, 39);
            this.btnLimpar.TabIndex = 244;
            this.btnLimpar.Text = "&Limpar";
            this.btnLimpar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLimpar.UseVisualStyleBackColor = true;
            this.btnLimpar.Click += new System.EventHandler(this.btnLimpar_Click);
            // 
            // btnEnviar
            // 
            this.btnEnviar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEnviar.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnEnviar.Location = new System.Drawing.Point(106, 521);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(93, 39);
            this.btnEnviar.TabIndex = 245;
            this.btnEnviar.Text = "&Enviar";
            this.btnEnviar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImprimir.Image = ((System.Drawing.Image)(s.GetObject("btnImprimir.Image")));
            this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnImprimir.Location = new System.Drawing.Point(205, 521);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(93, 39);
            this.btnImprimir.TabIndex = 246;
            this.btnImprimir.Text = "&Imprimir";
            this.btnImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSair.Image = ((System.Drawing.Image)(s.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSair.Location = new System.Drawing.Point(758, 521);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 248;
            this.btnSair.Text = "&Sair";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_ean);
            this.groupBox1.Controls.Add(this.ctl_promocao);
            this.groupBox1.Controls.Add(this.ctl_clientes);
            this.groupBox1.Controls.Add(this.ctl_terminais);
            this.groupBox1.Controls.Add(this.ctl_produtos);
            this.groupBox1.Controls.Add(this.ctl_tabibpt);
            this.groupBox1.Controls.Add(this.ctl_formapagamento);
            this.groupBox1.Controls.Add(this.ctl_empresa);
            this.groupBox1.Controls.Add(this.ctl_config);
            this.groupBox1.Controls.Add(this.ctl_login);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(6, 246);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(336, 140);
            this.groupBox1.TabIndex = 249;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tabelas";
            // 
            // ctl_ean
            // 
            this.ctl_ean.AutoSize = true;
            this.ctl_ean.Location = new System.Drawing.Point(114, 65);
            this.ctl_ean.Name = "ctl_ean";
            this.ctl_ean.Size = new System.Drawing.Size(127, 17);
            this.ctl_ean.TabIndex = 21;
            this.ctl_ean.Text = "EAN (Cód. de Barras)";
            this.ctl_ean.UseVisualStyleBackColor = true;
            // 
            // ctl_promocao
            // 
            this.ctl_promocao.AutoSize = true;
            this.ctl_promocao.Location = new System.Drawing.Point(6, 88);
            this.ctl_promocao.Name = "ctl_promocao";
            this.ctl_promocao.Size = new System.Drawing.Size(96, 17);
            this.ctl_promocao.TabIndex = 19;
            this.ctl_promocao.Text = "Promoções/Kit";
            this.ctl_promocao.UseVisualStyleBackColor = true;
            // 
            // ctl_clientes
            // 
            this.ctl_clientes.AutoSize = true;
            this.ctl_clientes.Location = new System.Drawing.Point(6, 42);
            this.ctl_clientes.Name = "ctl_clientes";
            this.ctl_clientes.Size = new System.Drawing.Size(63, 17);
            this.ctl_clientes.TabIndex = 18;
            this.ctl_clientes.Text = "Clientes";
            this.ctl_clientes.UseVisualStyleBackColor = true;
            // 
            // ctl_terminais
            // 
            this.ctl_terminais.AutoSize = true;
            this.ctl_terminais.Location = new System.Drawing.Point(114, 42);
            this.ctl_terminais.Name = "ctl_terminais";
            this.ctl_terminais.Size = new System.Drawing.Size(71, 17);
            this.ctl_terminais.TabIndex = 15;
            this.ctl_terminais.Text = "Terminais";
            this.ctl_terminais.UseVisualStyleBackColor = true;
            // 
            // ctl_produtos
            // 
            this.ctl_produtos.AutoSize = true;
            this.ctl_produtos.Location = new System.Drawing.Point(114, 111);
            this.ctl_produtos.Name = "ctl_produtos";
            this.ctl_produtos.Size = new System.Drawing.Size(68, 17);
            this.ctl_produtos.TabIndex = 16;
            this.ctl_produtos.Text = "Produtos";
            this.ctl_produtos.UseVisualStyleBackColor = true;
            // 
            // ctl_tabibpt
            // 
            this.ctl_tabibpt.AutoSize = true;
            this.ctl_tabibpt.Location = new System.Drawing.Point(6, 111);
            this.ctl_tabibpt.Name = "ctl_tabibpt";
            this.ctl_tabibpt.Size = new System.Drawing.Size(86, 17);
            this.ctl_tabibpt.TabIndex = 17;
            this.ctl_tabibpt.Text = "Tabela IBPT";
            this.ctl_tabibpt.UseVisualStyleBackColor = true;
            // 
            // ctl_formapagamento
            // 
            this.ctl_formapagamento.AutoSize = true;
            this.ctl_formapagamento.Location = new System.Drawing.Point(114, 88);
            this.ctl_formapagamento.Name = "ctl_formapagamento";
            this.ctl_formapagamento.Size = new System.Drawing.Size(127, 17);
            this.ctl_formapagamento.TabIndex = 14;
            this.ctl_formapagamento.Text = "Forma de Pagamento";
            this.ctl_formapagamento.UseVisualStyleBackColor = true;
            // 
            // ctl_empresa
            // 
            this.ctl_empresa.AutoSize = true;
            this.ctl_empresa.Location = new System.Drawing.Point(6, 19);
            this.ctl_empresa.Name = "ctl_empresa";
            this.ctl_empresa.Size = new System.Drawing.Size(67, 17);
            this.ctl_empresa.TabIndex = 11;
            this.ctl_empresa.Text = "Empresa";
            this.ctl_empresa.UseVisualStyleBackColor = true;
            // 
            // ctl_config
            // 
            this.ctl_config.AutoSize = true;
            this.ctl_config.Location = new System.Drawing.Point(114, 19);
            this.ctl_config.Name = "ctl_config";
            this.ctl_config.Size = new System.Drawing.Size(56, 17);
            this.ctl_config.TabIndex = 12;
            this.ctl_config.Text = "Config";
            this.ctl_config.UseVisualStyleBackColor = true;
            // 
            // ctl_login
            // 
            this.ctl_login.AutoSize = true;
            this.ctl_login.Location = new System.Drawing.Point(6, 65);
            this.ctl_login.Name = "ctl_login";
            this.ctl_login.Size = new System.Drawing.Size(52, 17);
            this.ctl_login.TabIndex = 13;
            this.ctl_login.Text = "Login";
            this.ctl_login.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_produtos_alterados_ultimos_30dias);
            this.groupBox2.Controls.Add(this.ctl_produtos_alterados_ontem);
            this.groupBox2.Controls.Add(this.ctl_produtos_alterados_hoje);
            this.groupBox2.Controls.Add(this.ctl_produtos_alterados_recentes);
            this.groupBox2.Controls.Add(this.gridCarga);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(7, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(650, 469);
            this.groupBox2.TabIndex = 250;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Produtos Alterados";
            // 
            // ctl_produtos_alterados_ultimos_30dias
            // 
            this.ctl_produtos_alterados_ultimos_30dias.AutoSize = true;
            this.ctl_produtos_alterados_ultimos_30dias.Location = new System.Drawing.Point(359, 20);
            this.ctl_produtos_alterados_ultimos_30dias.Name = "ctl_produtos_alterados_ultimos_30dias";
            this.ctl_produtos_alterados_ultimos_30dias.Size = new System.Drawing.Size(113, 17);
            this.ctl_produtos_alterados_ultimos_30dias.TabIndex = 243;
            this.ctl_produtos_alterados_ultimos_30dias.Text = "Ultimos 30 Dias";
            this.ctl_produtos_alterados_ultimos_30dias.UseVisualStyleBackColor = true;
            this.ctl_produtos_alterados_ultimos_30dias.CheckedChanged += new System.EventHandler(this.ctl_produtos_alterados_ultimos_30dias_CheckedChanged);
            // 
            // ctl_produtos_alterados_ontem
            // 
            this.ctl_produtos_alterados_ontem.AutoSize = true;
            this.ctl_produtos_alterados_ontem.Location = new System.Drawing.Point(224, 20);
            this.ctl_produtos_alterados_ontem.Name = "ctl_produtos_alterados_ontem";
            this.ctl_produtos_alterados_ontem.Size = new System.Drawing.Size(106, 17);
            this.ctl_produtos_alterados_ontem.TabIndex = 242;
            this.ctl_produtos_alterados_ontem.Text = "Ultimos 7 Dias";
            this.ctl_produtos_alterados_ontem.UseVisualStyleBackColor = true;
            this.ctl_produtos_alterados_ontem.CheckedChanged += new System.EventHandler(this.ctl_produtos_alterados_ontem_CheckedChanged);
            // 
            // ctl_produtos_alterados_hoje
            // 
            this.ctl_produtos_alterados_hoje.AutoSize = true;
            this.ctl_produtos_alterados_hoje.Location = new System.Drawing.Point(156, 20);
            this.ctl_produtos_alterados_hoje.Name = "ctl_produtos_alterados_hoje";
            this.ctl_produtos_alterados_hoje.Size = new System.Drawing.Size(51, 17);
            this.ctl_produtos_alterados_hoje.TabIndex = 241;
            this.ctl_produtos_alterados_hoje.Text = "Hoje";
            this.ctl_produtos_alterados_hoje.UseVisualStyleBackColor = true;
            this.ctl_produtos_alterados_hoje.CheckedChanged += new System.EventHandler(this.ctl_produtos_alterados_hoje_CheckedChanged);
            // 
            // ctl_produtos_alterados_recentes
            // 
            this.ctl_produtos_alterados_recentes.AutoSize = true;
            this.ctl_produtos_alterados_recentes.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.ctl_produtos_alterados_recentes.Checked = true;
            this.ctl_produtos_alterados_recentes.Location = new System.Drawing.Point(27, 20);
            this.ctl_produtos_alterados_recentes.Name = "ctl_produtos_alterados_recentes";
            this.ctl_produtos_alterados_recentes.Size = new System.Drawing.Size(107, 17);
            this.ctl_produtos_alterados_recentes.TabIndex = 240;
            this.ctl_produtos_alterados_recentes.TabStop = true;
            this.ctl_produtos_alterados_recentes.Text = "Recentemente";
            this.ctl_produtos_alterados_recentes.UseVisualStyleBackColor = true;
            this.ctl_produtos_alterados_recentes.CheckedChanged += new System.EventHandler(this.ctl_produtos_alterados_recentes_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.gridTerminais);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(6, 18);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(336, 222);
            this.groupBox3.TabIndex = 251;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Terminais";
            // 
            // gridTerminais
            // 
            this.gridTerminais.AllowUserToAddRows = false;
            this.gridTerminais.AllowUserToDeleteRows = false;
            this.gridTerminais.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridTerminais.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTerminais.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selecionar});
            this.gridTerminais.Location = new System.Drawing.Point(6, 15);
            this.gridTerminais.Name = "gridTerminais";
            this.gridTerminais.Size = new System.Drawing.Size(324, 201);
            this.gridTerminais.TabIndex = 104;
            // 
            // selecionar
            // 
            this.selecionar.HeaderText = "x";
            this.selecionar.Name = "selecionar";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.White;
            this.groupBox4.Controls.Add(this.lblMensagens);
            this.groupBox4.Controls.Add(this.btnCargaParcial);
            this.groupBox4.Controls.Add(this.btnCargaCompleta);
            this.groupBox4.Controls.Add(this.groupBox3);
            this.groupBox4.Controls.Add(this.groupBox1);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(663, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(359, 469);
            this.groupBox4.TabIndex = 251;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Carga";
            // 
            // lblMensagens
            // 
            this.lblMensagens.BackColor = System.Drawing.Color.Transparent;
            this.lblMensagens.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagens.ForeColor = System.Drawing.Color.Red;
            this.lblMensagens.Location = new System.Drawing.Point(13, 389);
            this.lblMensagens.Name = "lblMensagens";
            this.lblMensagens.Size = new System.Drawing.Size(340, 31);
            this.lblMensagens.TabIndex = 254;
            this.lblMensagens.Text = "OBS:  Os terminais não podem estar em uso durante a CARGA COMPLETA";
            this.lblMensagens.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCargaParcial
            // 
            this.btnCargaParcial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCargaParcial.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnCargaParcial.Location = new System.Drawing.Point(6, 420);
            this.btnCargaParcial.Name = "btnCargaParcial";
            this.btnCargaParcial.Size = new System.Drawing.Size(158, 39);
            this.btnCargaParcial.TabIndex = 253;
            this.btnCargaParcial.Text = "&Enviar Carga Parcial";
            this.btnCargaParcial.UseVisualStyleBackColor = true;
            this.btnCargaParcial.Click += new System.EventHandler(this.btnCargaParcial_Click);
            // 
            // btnCargaCompleta
            // 
            this.btnCargaCompleta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCargaCompleta.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnCargaCompleta.Location = new System.Drawing.Point(191, 420);
            this.btnCargaCompleta.Name = "btnCargaCompleta";
            this.btnCargaCompleta.Size = new System.Drawing.Size(151, 39);
            this.btnCargaCompleta.TabIndex = 252;
            this.btnCargaCompleta.Text = "&Enviar Carga Completa";
            this.btnCargaCompleta.UseVisualStyleBackColor = true;
            this.btnCargaCompleta.Click += new System.EventHandler(this.btnCargaCompleta_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 484);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 13);
            this.label1.TabIndex = 252;
            this.label1.Text = "Total de Regitros:";
            // 
            // ctl_total_registros
            // 
            this.ctl_total_registros.AutoSize = true;
            this.ctl_total_registros.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_total_registros.Location = new System.Drawing.Point(137, 484);
            this.ctl_total_registros.Name = "ctl_total_registros";
            this.ctl_total_registros.Size = new System.Drawing.Size(14, 13);
            this.ctl_total_registros.TabIndex = 253;
            this.ctl_total_registros.Text = "0";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button1.Location = new System.Drawing.Point(304, 521);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(149, 39);
            this.button1.TabIndex = 254;
            this.button1.Text = "&Carga Terminal de Consulta";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnCargaSuperM
            // 
            this.btnCargaSuperM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCargaSuperM.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnCargaSuperM.Location = new System.Drawing.Point(459, 521);
            this.btnCargaSuperM.Name = "btnCargaSuperM";
            this.btnCargaSuperM.Size = new System.Drawing.Size(85, 39);
            this.btnCargaSuperM.TabIndex = 255;
            this.btnCargaSuperM.Text = "&Carga SuperM";
            this.btnCargaSuperM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCargaSuperM.UseVisualStyleBackColor = true;
            this.btnCargaSuperM.Click += new System.EventHandler(this.btnCargaSuperM_Click);
            // 
            // FrmProdutoCarga
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1034, 572);
            this.Controls.Add(this.btnCargaSuperM);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.ctl_total_registros);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.btnLimpar);
            this.Name = "FrmProdutoCarga";
            this.Text = "Carga de Produtos";
            this.Load += new System.EventHandler(this.FrmProdutoCarga_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridCarga)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTerminais)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
