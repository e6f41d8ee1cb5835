using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace FORMSPADRAO
{
    /// <summary>
    /// Base list screen of the registers. The derived form sets sSqlPadrao (the select with the
    /// columns stored for its Name), the column layout in al_colunas (carregaGrade or its own
    /// entries, an "X" first entry adds the selection check box), the searchable fields in campos,
    /// the caption of the search column in sColunaTab (and its field in nomeDaColuna) and the
    /// detail form in Formulario. The base loads the rows on Load, filters on the search column as
    /// the user types and opens Formulario with the id of the row double-clicked.
    /// </summary>
    public partial class FrmCadPadrao : Form
    {
        public FormataColunaDataGrid formataColunaDataGrid;
        public List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        public ArrayList campos = new ArrayList();
        public string sSqlPadrao = "";
        public string sColunaTab = "";
        public string nomeDaColuna = "";
        public Form Formulario;

        // Rows ticked in the "X" column, handed over by the derived forms' group change and
        // settle buttons.
        public List<ListaAlteracaoGrupo> listaAlterados = new List<ListaAlteracaoGrupo>();
        public ArrayList listaBaixaSelecionados = new ArrayList();
        public ArrayList listaReceber = new ArrayList();
        public ArrayList listaChequeEmitidos = new ArrayList();

        public FrmCadPadrao()
        {
            InitializeComponent();
        }

        /// <summary>Whether the layout starts with the "X" selection column.</summary>
        public bool temColunaSelecao
        {
            get { return al_colunas.Count > 0 && (al_colunas[0].NomeColuna ?? "").Trim().ToUpper() == "X"; }
        }

        /// <summary>Adds the column layout stored in formata_grade for the form to al_colunas.</summary>
        public void carregaGrade(string nomeForm)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    foreach (FormataGrade f in new FormataGradeDAO(conn).TodosRegistros(nomeForm))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = f.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = f.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = f.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = f.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = f.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = f.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The select run for a search text: sSqlPadrao filtered with LIKE on the search field
        /// (AND when it already has a WHERE) and ordered by it. An empty text lists every row.
        /// </summary>
        public string montaSqlPesquisa(string sProcura, out string valorProcura)
        {
            valorProcura = null;
            string sql = sSqlPadrao;
            string campo = (nomeDaColuna ?? "").Trim();
            if (campo == "") return sql;
            if (!string.IsNullOrEmpty(sProcura))
            {
                valorProcura = sProcura + "%";
                if (ConfiguracaoSistema.usar_caracter_coringa_pesquisa == "S" && !UteisForms.IsNumeric(sProcura) && !UteisForms.IsDate(sProcura))
                    valorProcura = "%" + valorProcura;
                sql += (sSqlPadrao.ToUpper().Contains("WHERE") ? " AND " : " WHERE ") + campo + " LIKE @procura";
            }
            return sql + " ORDER BY " + campo;
        }

        /// <summary>Runs the search with the text given and shows the rows in the grid.</summary>
        public void carregaDados(string sProcura)
        {
            if (string.IsNullOrWhiteSpace(sSqlPadrao)) return;
            try
            {
                string sql = montaSqlPesquisa(sProcura, out string valor);
                DataTable dados = new DataTable();
                using (SqlConnection conn = new ConexaoSql().Open())
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    if (valor != null) cmd.Parameters.AddWithValue("@procura", valor);
                    using (SqlDataAdapter da = new SqlDataAdapter(cmd)) da.Fill(dados);
                }
                mostraDados(dados);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Runs the current search again, e.g. after the selected rows were settled.</summary>
        public void pesquisaChange()
        {
            carregaDados(txtPesquisa.Text);
        }

        /// <summary>
        /// Shows the rows: the "X" check box column first when the layout asks for it, then the
        /// columns of the select formatted by al_colunas, read-only.
        /// </summary>
        public void mostraDados(DataTable dados)
        {
            gridDados.DataSource = null;
            gridDados.Columns.Clear();
            if (temColunaSelecao)
                gridDados.Columns.Add(new DataGridViewCheckBoxColumn { Name = "X", HeaderText = "X" });
            gridDados.DataSource = dados;
            UteisForms.formataGrade1(gridDados, al_colunas);
            foreach (DataGridViewColumn coluna in gridDados.Columns)
                coluna.ReadOnly = !(coluna is DataGridViewCheckBoxColumn && coluna.Index == 0 && temColunaSelecao);
            if (string.IsNullOrEmpty(nomeDaColuna)) defineColunaPesquisa(colunaPorTitulo(sColunaTab));
            lblPesquisa.Text = "Pesquisar por " + sColunaTab + ":";
        }

        private DataGridViewColumn colunaPorTitulo(string titulo)
        {
            DataGridViewColumn primeira = null;
            foreach (DataGridViewColumn coluna in gridDados.Columns)
            {
                if (coluna.DataPropertyName == "") continue;
                if (coluna.HeaderText == titulo) return coluna;
                if (primeira == null && coluna.Visible) primeira = coluna;
            }
            return primeira;
        }

        /// <summary>
        /// The field searched for a grid column: the entry of campos naming the same column (alias
        /// aside), else the entry at the same place when campos lists every column, else the
        /// column's own name.
        /// </summary>
        public string campoDaColuna(DataGridViewColumn coluna)
        {
            string nome = coluna.DataPropertyName;
            foreach (object item in campos)
            {
                string campo = item.ToString().Trim();
                if (string.Equals(campo.Substring(campo.LastIndexOf('.') + 1), nome, StringComparison.OrdinalIgnoreCase)) return campo;
            }
            int inicio = temColunaSelecao ? 1 : 0;
            if (campos.Count == gridDados.Columns.Count - inicio && coluna.Index >= inicio)
                return campos[coluna.Index - inicio].ToString();
            return nome;
        }

        private void defineColunaPesquisa(DataGridViewColumn coluna)
        {
            if (coluna == null || coluna.DataPropertyName == "") return;
            sColunaTab = coluna.HeaderText;
            nomeDaColuna = campoDaColuna(coluna);
            lblPesquisa.Text = "Pesquisar por " + sColunaTab + ":";
        }

        /// <summary>The id of a row: its first column named *_id, else its first column of data.</summary>
        public string idDaLinha(DataGridViewRow linha)
        {
            DataGridViewColumn escolhida = null;
            foreach (DataGridViewColumn coluna in gridDados.Columns)
            {
                if (coluna.DataPropertyName == "") continue;
                if (escolhida == null) escolhida = coluna;
                if (coluna.DataPropertyName.ToLower().EndsWith("_id")) { escolhida = coluna; break; }
            }
            object valor = escolhida == null ? null : linha.Cells[escolhida.Index].Value;
            return valor == null || valor == DBNull.Value ? "" : valor.ToString();
        }

        /// <summary>Opens the detail form (a new one of Formulario's type) with the id of the current row as Tag.</summary>
        public void abreFormulario()
        {
            if (Formulario == null || gridDados.CurrentRow == null) return;
            Type tipo = Formulario.GetType();
            UteisForms.FormPadrao = tipo.Namespace;
            MenuSistema.menuPrincipal(tipo.FullName, idDaLinha(gridDados.CurrentRow), UteisForms.ModuloSistema ?? "RETAGUARDA");
        }

        /// <summary>Rows whose "X" box is ticked.</summary>
        public List<DataGridViewRow> linhasSelecionadas()
        {
            List<DataGridViewRow> linhas = new List<DataGridViewRow>();
            if (!temColunaSelecao || gridDados.Columns.Count == 0) return linhas;
            gridDados.EndEdit();
            foreach (DataGridViewRow linha in gridDados.Rows)
                if (Convert.ToBoolean(linha.Cells[0].Value ?? false)) linhas.Add(linha);
            return linhas;
        }

        private object valorColuna(DataGridViewRow linha, string nome)
        {
            foreach (DataGridViewColumn coluna in gridDados.Columns)
                if (string.Equals(coluna.DataPropertyName, nome, StringComparison.OrdinalIgnoreCase))
                    return linha.Cells[coluna.Index].Value;
            return null;
        }

        /// <summary>The ticked rows as the group change list: id, EAN (when shown) and the second column as description.</summary>
        public void carregaAlterados()
        {
            listaAlterados.Clear();
            foreach (DataGridViewRow linha in linhasSelecionadas())
            {
                object descricao = gridDados.Columns.Count > 2 ? linha.Cells[2].Value : null;
                listaAlterados.Add(new ListaAlteracaoGrupo
                {
                    Id = idDaLinha(linha),
                    Ean = Convert.ToString(valorColuna(linha, "ean_principal") ?? valorColuna(linha, "ean")),
                    Descricao = Convert.ToString(descricao)
                });
            }
        }

        /// <summary>
        /// The ticked bills and cheques (grids whose first column is conta_pagar_receber_id), read
        /// from the database, as the lists the settle screens take: payables, receivables, cheques.
        /// </summary>
        public void carregaBaixaSelecionados()
        {
            listaBaixaSelecionados = new ArrayList();
            listaReceber = new ArrayList();
            listaChequeEmitidos = new ArrayList();
            List<DataGridViewRow> linhas = linhasSelecionadas();
            if (linhas.Count == 0 || gridDados.Columns[1].DataPropertyName.ToLower() != "conta_pagar_receber_id") return;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ContaPagarReceberDAO dao = new ContaPagarReceberDAO(conn);
                    foreach (DataGridViewRow linha in linhas)
                    {
                        ContaPagarReceber c = dao.LocalizarRegistro(Convert.ToInt32(linha.Cells[1].Value));
                        if (c == null) continue;
                        decimal saldo = c.valor - c.valor_desconto + c.valor_juros - c.valor_pago;
                        listaBaixaSelecionados.Add(new ContaPagarReceberPagamento
                        {
                            IdContaPagarReceber = c.conta_pagar_receber_id, NumeroDocumento = c.numero_documento, NomePessoa = c.NomePessoa,
                            DataVencimento = c.data_vencimento, ValorDocumento = c.valor_documento, ValorDesconto = c.valor_desconto,
                            ValorJuros = c.valor_juros, Valor = c.valor, ValorPago = c.valor_pago, Saldo = saldo,
                            idContaBancaria = c.conta_bancaria_id, idPlanoConta = c.plano_conta_id
                        });
                        // the receipt screen receives the whole open amount unless the user enters less: what is left open is 0
                        listaReceber.Add(new ValviRiaContasReceber
                        {
                            IdContaPagarReceber = c.conta_pagar_receber_id, IdPessoa = c.pessoa_id, NomePessoa = c.NomePessoa,
                            NumeroDocumento = c.numero_documento, DataVencimento = c.data_vencimento, ValorDocumento = c.valor_documento,
                            Valor = c.valor, Atraso = c.data_vencimento.HasValue ? Math.Max(0, UteisForms.Atraso(DateTime.Today, c.data_vencimento.Value)) : 0,
                            ValorJuros = c.valor_juros, ValorDesconto = c.valor_desconto, ValorAtual = saldo + c.valor_desconto, ValorLiquido = saldo, ValorPago = saldo, Saldo = 0
                        });
                        listaChequeEmitidos.Add(new ContaPagarReceberCheques
                        {
                            IdContaPagarReceber = c.conta_pagar_receber_id, NumeroDocumento = c.numero_documento, NomePessoa = c.NomePessoa,
                            DataVencimento = c.data_vencimento, ValorDocumento = c.valor_documento,
                            IdContaBancaria = c.conta_bancaria_id, idPlanoConta = c.plano_conta_id
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>A listing of the rows shown in the grid.</summary>
        public void relatorio()
        {
            DataTable dados = gridDados.DataSource as DataTable;
            if (dados == null) return;
            new RELATORIOS.FrmRelatorio(dados, Text).ShowDialog();
        }

        private void FrmCadPadrao_Load(object sender, EventArgs e)
        {
            lblPesquisa.Text = "Pesquisar por " + sColunaTab + ":";
            carregaDados("");
        }

        private void txtPesquisa_TextChanged(object sender, EventArgs e)
        {
            // Filters as the user types unless the instant search setting is "N".
            if (ConfiguracaoSistema.PesquisaInstanea != "N") carregaDados(txtPesquisa.Text);
        }

        private void txtPesquisa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                carregaDados(txtPesquisa.Text);
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                gridDados.Focus();
            }
        }

        private void gridDados_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || (e.ColumnIndex == 0 && temColunaSelecao)) return;
            abreFormulario();
        }

        private void gridDados_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                abreFormulario();
                e.SuppressKeyPress = true;
            }
        }

        private void gridDados_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0 && temColunaSelecao) return;
            defineColunaPesquisa(gridDados.Columns[e.ColumnIndex]);
            txtPesquisa.Focus();
        }

        private void btnAlteracaoGrupo_Click(object sender, EventArgs e)
        {
            carregaAlterados();
        }

        private void btnBaixarSelecionados_Click(object sender, EventArgs e)
        {
            carregaBaixaSelecionados();
        }
    }
}
