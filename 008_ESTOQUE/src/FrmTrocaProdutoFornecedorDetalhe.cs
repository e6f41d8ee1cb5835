/*
 * Edits supplier product-exchange records (troca_produto_fornecedor) in a detail form built on
 * FrmCadPadraoDetalhes. Putting an id into ctl_troca_produto_fornecedor_id, either from the form's
 * Tag at Load or by typing, fires LocalizarRegistro, which selects that record's supplier and
 * fills the grid with the supplier's records through carregaDados and formataDados.
 * Double-clicking the grid copies the record whose id is in the id box into the edit fields, and
 * Salvar and Excluir send a TrocaProdutoFornecedor built from those fields to the shared bll. A
 * blank date is shown as a DateTimePicker with a whitespace custom format, and the save path reads
 * that blank text back as a null date. The two radio buttons switch the grid between the
 * supplier's open records (no data_baixa) and all of its records.
 */
using FORMSPADRAO;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmTrocaProdutoFornecedorDetalhe : FrmCadPadraoDetalhes
    {
        public FrmTrocaProdutoFornecedorDetalhe()
        {
            InitializeComponent();
            this.RegisterFocusEvents(Controls);
            this.selecionaTexto(Controls);
        }

        /// <summary>
        /// Runs field configuration for the troca_produto_fornecedor table, fills the combos once,
        /// then opens a record if a caller put its id in Tag.
        /// </summary>
        private void FrmTrocaProdutoFornecedorDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("troca_produto_fornecedor", this);
            // The combos are only queried while the supplier combo has no selected value, so a
            // supplier that is already selected is not replaced by a reload.
            if (ctl_fornecedor_id.SelectedValue == null)
            {
                carregaCombo();
            }

            // A null Tag becomes "", which skips the assignment below and leaves the form empty
            // for a new entry.
            String p_id_troca_produto_fornecedor = (Tag != null ? Tag.ToString() : "");
            if (p_id_troca_produto_fornecedor != "")
            {
                // Setting Text raises TextChanged, which the designer wires to
                // ctl_troca_produto_fornecedor_id_TextChanged, so this line is what triggers
                // LocalizarRegistro for the passed id.
                ctl_troca_produto_fornecedor_id.Text = p_id_troca_produto_fornecedor;
            }

        }

        /// <summary>
        /// Fills the supplier combo with people whose tipo_fornecedor is 'S' and the product combo
        /// with every product, using the first column as value and the second as display text. Any
        /// failure is only shown in a message box, leaving the combos as they were.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // The helper's return value is assigned back to the field, so the form keeps using
                // whatever combo instance carregaCombo returns.
                ctl_fornecedor_id = UteisForms.carregaCombo(" SELECT pessoa_id , nome_pessoa  FROM pessoa  (NOLOCK) WHERE tipo_fornecedor = 'S' ", ctl_fornecedor_id, "pessoa_id", "nome_pessoa");
                txtProduto = UteisForms.carregaCombo(" SELECT produto_id , nome_produto  FROM produto (NOLOCK) ", txtProduto, "produto_id", "nome_produto");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void txtCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void txtFornecedor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void FrmTrocaProdutoFornecedorDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void txtCodigo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts a new entry: clears the text boxes, locks the id box so it cannot be typed into,
        /// and reloads the grid for supplier id 0.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_troca_produto_fornecedor_id.Enabled = false;
            carregaDados(0);
            formataDados();
        }

        /// <summary>
        /// Builds a TrocaProdutoFornecedor from the edit fields and passes it to
        /// bll.SalvarRegistro, returning its result. The result is false when the user answers No
        /// or when any step throws, so callers only refresh the form after a save that reported
        /// success.
        /// </summary>
        private Boolean SalvarRegistro()
        {
            TrocaProdutoFornecedor trocaProdutoFornecedor = new TrocaProdutoFornecedor();
            String Acao = null;
            Boolean operacao = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    // An empty id means a new record ("incluir"); otherwise the record is updated
                    // ("alterar") and also gets the server date and current user as alteration
                    // data.
                    if (string.IsNullOrEmpty(ctl_troca_produto_fornecedor_id.Text))
                    {
                        Acao = "incluir";
                    }
                    else
                    {

                        Acao = "alterar";
                        trocaProdutoFornecedor.data_ultima_alteracao = UteisForms.DataServidor();
                        trocaProdutoFornecedor.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        // int.Parse throws on text that is not an integer; the catch below turns
                        // that into a message box and the method returns false.
                        trocaProdutoFornecedor.troca_produto_fornecedor_id = int.Parse(ctl_troca_produto_fornecedor_id.Text);

                    }

                    // The cast to int requires the combo's SelectedValue to be a boxed int;
                    // btnSalvar_Click has already rejected a null value.
                    trocaProdutoFornecedor.fornecedor_id = (int)ctl_fornecedor_id.SelectedValue;
                    trocaProdutoFornecedor.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                    // An empty quantity is saved as 0; any other text goes through decimal.Parse
                    // under the current culture, so "2,5" under a comma-decimal culture gives 2.5.
                    if (ctl_quantidade.Text == "")
                    {
                        trocaProdutoFornecedor.quantidade = 0;
                    }
                    else
                    {
                        trocaProdutoFornecedor.quantidade = decimal.Parse(ctl_quantidade.Text);
                    }

                    if (ctl_preco_custo.Text == "")
                    {
                        trocaProdutoFornecedor.preco_custo = 0;
                    }
                    else
                    {
                        trocaProdutoFornecedor.preco_custo = ctl_preco_custo.Value;
                    }
                    trocaProdutoFornecedor.observacao = ctl_observacao.Text;
                    // When limpaDatas has set the custom format to " ", the picker's Text is a
                    // single space; Trim turns it into "", which is saved as a null date. A
                    // visible date goes through Convert.ToDateTime instead.
                    if (ctl_data_lancamento.Text.Trim() == "")
                    {
                        trocaProdutoFornecedor.data_lancamento = null;
                    }
                    else
                    {
                        trocaProdutoFornecedor.data_lancamento = Convert.ToDateTime(ctl_data_lancamento.Text);
                    }
                    if (ctl_data_baixa.Text.Trim() == "")
                    {
                        trocaProdutoFornecedor.data_baixa = null;
                    }
                    else
                    {
                        trocaProdutoFornecedor.data_baixa = Convert.ToDateTime(ctl_data_baixa.Text);
                    }

                    // The creating user is filled in for both inclusion and alteration; what the
                    // BLL does with it on alteration is decided there.
                    trocaProdutoFornecedor.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // Cleared before the call so that, in the catch, a non-empty MensagemException
                    // can only come from this save attempt.
                    MsgErroException.MensagemException = "";
                    operacao = bll.SalvarRegistro(trocaProdutoFornecedor, Acao, this, Name);
                }
                catch (Exception erro)
                {
                    string MsgRetorno = "";
                    // When the BLL left a message, only that message is shown; otherwise the
                    // exception's own text is shown after an empty first line.
                    if (MsgErroException.MensagemException == "")
                    {
                        MsgRetorno = erro.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + MsgRetorno, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return operacao;
        }

        /// <summary>
        /// Requires a selected supplier and a product code before saving. After a successful save
        /// it clears the item fields but keeps the supplier, re-enables the id box for the next
        /// lookup and reloads the grid for that supplier.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (ctl_fornecedor_id.SelectedValue == null)
            {
                MessageBox.Show("NECESSÁRIO EXISTIR UM FORNECEDOR.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (ctl_produto_id.Text == "")
            {
                MessageBox.Show("NECESSÁRIO EXISTIR UM PRODUTO.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (SalvarRegistro() == true)
            {
                limpaCampos();
                ctl_troca_produto_fornecedor_id.Enabled = true;
                ctl_troca_produto_fornecedor_id.Focus();
                // The supplier combo is not touched by limpaCampos, so its selected value is still
                // the supplier just saved.
                carregaDados((int)ctl_fornecedor_id.SelectedValue);
                formataDados();
            }
        }

        /// <summary>
        /// Binds the grid to the DAO's result for one supplier id; the connection exists only
        /// inside the using block and is disposed once DataSource has been set.
        /// </summary>
        private void carregaDados(int IdFornecedor)
        {

            using (SqlConnection conn = new ConexaoSql().Open())
            {
                TrocaProdutoFornecedorDAO trocaProdutoFornecedorDao = new TrocaProdutoFornecedorDAO(conn);
                gridTrocaProdutoFornecedor.DataSource = trocaProdutoFornecedorDao.getDataTable(IdFornecedor);
            }

        }

        /// <summary>
        /// Describes the grid's 15 columns in order, hands the list to UteisForms.formataGrade1,
        /// then clears it. The order and count match the 15 columns selected in Filtrar's query,
        /// from troca_produto_fornecedor_id through usuario_alteracao_id.
        /// </summary>
        private void formataDados()
        {
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            // Each descriptor is a fresh instance; reusing one object would add the same reference
            // to the list several times.
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Fornecedor";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            // The flag fields use "x" for set and "" for not set; this supplier-id column is
            // marked invisible, as are the audit columns below.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Lançamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Baixa";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cód. Produto";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Produto";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço Custo";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data";
            formataColunaDataGrid.TamanhoColuna = "70";
            // "d" and "t" are the standard .NET short-date and short-time format strings.
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Hora";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "t";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Usuário";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Alteração";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Hora Alteração";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "t";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Usuário Alteração";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            UteisForms.formataGrade1(gridTrocaProdutoFornecedor, al_colunas);
            // al_colunas is a form field, so clearing it after each use keeps repeated calls from
            // adding the 15 descriptors again.
            al_colunas.Clear();
        }

        /// <summary>
        /// Clears the item fields after a save; the supplier combo and the id box are left
        /// unchanged.
        /// </summary>
        private void limpaCampos()
        {
            limpaDatas();
            ctl_produto_id.Clear();
            // -1 is given as the product combo's selected value to leave it without a product.
            txtProduto.SelectedValue = -1;
            ctl_quantidade.Clear();
            ctl_preco_custo.Clear();
            ctl_observacao.Clear();
        }

        private void txtDataLancamento_ValueChanged(object sender, EventArgs e)
        {
        }

        private void txtDataBaixa_ValueChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Blanks both date pickers by switching them to a custom format of one space. The pickers
        /// still hold a date in Value, but their Text is then whitespace, which SalvarRegistro
        /// saves as null.
        /// </summary>
        private void limpaDatas()
        {
            ctl_data_baixa.Format = DateTimePickerFormat.Custom;
            ctl_data_baixa.CustomFormat = " ";
            ctl_data_lancamento.Format = DateTimePickerFormat.Custom;
            ctl_data_lancamento.CustomFormat = " ";
        }

        private void txtCodProduto_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtCodProduto_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Loads the record whose id is currently in ctl_troca_produto_fornecedor_id, not the
        /// clicked row, and copies it into the edit fields. int.Parse throws if the id box is empty
        /// or not numeric.
        /// </summary>
        private void gridTrocaProdutoFornecedor_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                TrocaProdutoFornecedorDAO trocaProdutoFornecedorDao = new TrocaProdutoFornecedorDAO(conn);
                TrocaProdutoFornecedor trocaProdutoFornecedor = null;
                trocaProdutoFornecedor = trocaProdutoFornecedorDao.LocalizarRegistro(int.Parse(ctl_troca_produto_fornecedor_id.Text));
                if (trocaProdutoFornecedor != null)
                {
                    limpaDatas();
                    ctl_produto_id.Text = trocaProdutoFornecedor.produto_id.ToString();
                    ctl_quantidade.Text = trocaProdutoFornecedor.quantidade.ToString();
                    ctl_preco_custo.Text = trocaProdutoFornecedor.preco_custo.ToString();
                    ctl_observacao.Text = trocaProdutoFornecedor.observacao;
                    // A null DateTime? gives "" from ToString, so this test is a null check; a
                    // null date leaves the picker in the blank custom format.
                    if (trocaProdutoFornecedor.data_lancamento.ToString().Trim() != "")
                    {
                        // With Format set to Long the picker shows the long date pattern; the
                        // "dd/MM/yyyy" CustomFormat only takes effect if Format is later set back
                        // to Custom.
                        ctl_data_lancamento.Format = DateTimePickerFormat.Long;
                        ctl_data_lancamento.CustomFormat = "dd/MM/yyyy";
                        // The cast from DateTime? is safe here because the null case was ruled out
                        // by the test above.
                        ctl_data_lancamento.Value = (DateTime)trocaProdutoFornecedor.data_lancamento;

                        ctl_data_lancamento.Text = trocaProdutoFornecedor.data_lancamento.ToString();
                    }
                    else
                    {
                        ctl_data_lancamento.Format = DateTimePickerFormat.Custom;
                        ctl_data_lancamento.CustomFormat = " ";
                    }
                    if (trocaProdutoFornecedor.data_baixa.ToString().Trim() != "")
                    {
                        ctl_data_baixa.Format = DateTimePickerFormat.Long;
                        ctl_data_baixa.CustomFormat = "dd/MM/yyyy";

                        ctl_data_baixa.Value = (DateTime)trocaProdutoFornecedor.data_baixa;
                        ctl_data_baixa.Text = trocaProdutoFornecedor.data_baixa.ToString();
                    }
                    else
                    {
                        ctl_data_baixa.Format = DateTimePickerFormat.Custom;
                        ctl_data_baixa.CustomFormat = " ";
                    }
                }
            }
        }

        /// <summary>
        /// Choosing "Em Aberto" limits the grid to the selected supplier's records that have no
        /// data_baixa.
        /// </summary>
        private void txtAberto_Click(object sender, EventArgs e)
        {
            Filtrar();
        }

        /// <summary>
        /// Builds a query joining troca_produto_fornecedor to produto, keeping only rows with a
        /// null data_baixa for the selected supplier, and binds the grid to its result. The
        /// supplier id goes through Convert.ToInt32 before being appended, so the SQL text gets its
        /// decimal digits, for example "... tf.fornecedor_id = 12".
        /// </summary>
        private void Filtrar()
        {
            String queryString = " SELECT  tf.troca_produto_fornecedor_id,          tf.fornecedor_id ,          tf.data_lancamento ,          tf.data_baixa ,          tf.produto_id ,          p.nome_produto,          tf.quantidade ,          tf.preco_custo ,          tf.observacao ,          tf.data_cadastro ,          tf.hora_cadastro ,          tf.usuario_cadastro_id ,          tf.data_ultima_alteracao ,          tf.hora_ultima_alteracao ,          tf.usuario_alteracao_id   FROM troca_produto_fornecedor tf (NOLOCK)  INNER JOIN produto P ON (P.produto_id = tf.produto_id) WHERE  tf.data_baixa IS NULL and tf.fornecedor_id = " + (ctl_fornecedor_id.SelectedValue == null ? "" : Convert.ToInt32(ctl_fornecedor_id.SelectedValue).ToString());
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                TrocaProdutoFornecedorDAO trocaProdutoFornecedorDao = new TrocaProdutoFornecedorDAO(conn);
                gridTrocaProdutoFornecedor.DataSource = trocaProdutoFornecedorDao.getDataTable(queryString);
            }
        }

        private void txtTodos_Click(object sender, EventArgs e)
        {
            carregaDados((int)ctl_fornecedor_id.SelectedValue);
        }

        /// <summary>
        /// Only asks to delete when a record id is present in the id box.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {

            if (ctl_troca_produto_fornecedor_id.Text != "")
            {
                excluirRegistro();
            }
        }

        /// <summary>
        /// After confirmation, sends the record id, product code and current user to
        /// bll.ExcluirRegistro and clears the text boxes when it reports success. Conversion
        /// errors, such as an empty product code, are caught and shown as a message.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_troca_produto_fornecedor_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    TrocaProdutoFornecedor trocaProdutoFornecedor = new TrocaProdutoFornecedor();
                    trocaProdutoFornecedor.troca_produto_fornecedor_id = Convert.ToInt32(ctl_troca_produto_fornecedor_id.Text);
                    trocaProdutoFornecedor.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                    trocaProdutoFornecedor.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    if (bll.ExcluirRegistro(trocaProdutoFornecedor, Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Runs on every text change of the id box, including the assignment made in Load.
        /// </summary>
        private void ctl_troca_produto_fornecedor_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Looks up the record whose id is in the id box; if it exists, selects its supplier and
        /// shows that supplier's records in the grid. The id box's Tag is "0" while the lookup runs
        /// and "" once it has finished without an exception.
        /// </summary>
        private void LocalizarRegistro()
        {
            ctl_troca_produto_fornecedor_id.Tag = "0";
            try
            {
                // The id is read before limparTextBoxes runs, so the lookup still uses the value
                // that was entered even though the text boxes are cleared.
                String codigo = ctl_troca_produto_fornecedor_id.Text;
                TrocaProdutoFornecedor pojo = null;

                UteisForms.limparTextBoxes(this);
                pojo = bll.LocalizarRegistro(codigo);
                // A missing record leaves the cleared fields and the grid as they are; the edit
                // fields themselves are filled by double-clicking the grid.
                if (pojo != null)
                {
                    ctl_fornecedor_id.SelectedValue = pojo.fornecedor_id;
                    carregaDados(pojo.fornecedor_id);
                    formataDados();
                }
                ctl_troca_produto_fornecedor_id.Tag = "";
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message);
            }
        }
    }
}
