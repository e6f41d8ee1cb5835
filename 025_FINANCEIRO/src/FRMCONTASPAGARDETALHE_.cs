/*
 * Windows Forms detail screen for accounts payable. The user picks a supplier through a search
 * dialog, and that supplier's open titles are loaded into a grid with their total. The user then
 * fills in the document fields and saves a new or edited payable through bll.SalvarRegistro.
 * Several methods read the shared ctl_conta_pagar_receber_id and ctl_data_pagamento fields to
 * decide whether fields stay editable and whether combo selections are cleared. The column-layout
 * lists are rebuilt on the shared formataColunaDataGrid field before each grid is formatted. Edits
 * in the selected-payment grid recompute each row's net value and balance, then the screen totals.
 */
using BLL;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;
namespace FINANCEIRO
{
    public partial class FrmContasPagarDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Builds the eleven-column layout of the selected-payment grid, in the same order that the
        /// cell indexes in gridPagamentoSelecionado_CellEndEdit and TotalPagamentoSelecionados
        /// expect: 0 Id. Pagar, 4 Valor Doc., 5 Desconto, 6 Juros, 7 Valor, 8 Valor Líquido, 9
        /// Valor Pago, 10 Saldo.
        /// </summary>
        private void formaPagamentoSelecionado()
        {
            // The list is cleared first so that calling this again does not append a second copy
            // of every column.
            al_colunasPagamentoSelecionado.Clear();

            // A fresh object is created for each column, because the list keeps a reference to
            // each one added and reusing a single instance would make every entry identical.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Id. Pagar";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            // "x" marks the flag as set. Here the id column is hidden and locked.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Nº Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Valor Doc.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            // Desconto, Juros and Valor Pago are the only columns left without the lock flag. They
            // are the values a user edits, which then fire the CellEndEdit recalculation.
            formataColunaDataGrid.NomeColuna = "Desconto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Juros";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Valor Líquido";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Valor Pago";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Saldo";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPagamentoSelecionado.Add(formataColunaDataGrid);


            // Uses formataGrade2, while the open-titles grid uses formataGrade1.
            UTEIS.UteisForms.formataGrade2(gridPagamentoSelecionado, al_colunasPagamentoSelecionado);

        }

        /// <summary>
        /// An existing record is recognised by a non-empty ctl_conta_pagar_receber_id. For such a
        /// record the supplier, document and date fields are locked; otherwise they are unlocked.
        /// </summary>
        private void TravaDestravaCampos()
        {
            if (ctl_conta_pagar_receber_id.Text != "")
            {
                ctl_pessoa_id.Enabled         = false;
                txtNome.Enabled               = false;
                ctl_tipo_documento_id.Enabled = false;
                ctl_numero_documento.Enabled  = false;
                ctl_data_emissao.Enabled      = false;
                ctl_data_vencimento.Enabled   = false;
                // Only the locking branch touches ctl_valor_documento. The unlocking branch leaves
                // it as it was, and limpaCampos disables it explicitly afterwards.
                ctl_valor_documento.Enabled = false;

                ctl_observacao.Enabled        = false;
            }
            else
            {
                ctl_pessoa_id.Enabled          = true;
                txtNome.Enabled                = true;
                ctl_tipo_documento_id.Enabled  = true;
                ctl_numero_documento.Enabled   = true;
                ctl_data_emissao.Enabled       = true;
                ctl_data_vencimento.Enabled    = true;
                ctl_observacao.Enabled         = true;
               
            }

        }

        /// <summary>
        /// Fills the six combos from their lookup tables. Each combo field is reassigned with the
        /// control returned by the helper.
        /// </summary>
        private void carregaCombo()
        {
            ctl_tipo_documento_id = UteisForms.carregaCombo(" SELECT tipo_documento_id , nome_tipo_documento   FROM tipo_documento (NOLOCK) ",
                ctl_tipo_documento_id, "tipo_documento_id", "nome_tipo_documento");
            // For a new record (empty id) the helper's default selection is cleared, so no
            // document type is preselected.
            if (ctl_conta_pagar_receber_id.Text == "")
            {
                ctl_tipo_documento_id.SelectedIndex = -1;
            }


            ctl_centro_custo_id = UteisForms.carregaCombo(" SELECT centro_custo_id, nome_centro_custo  FROM centro_custo (NOLOCK) ", ctl_centro_custo_id,
                "centro_custo_id", "nome_centro_custo");
            if (ctl_conta_pagar_receber_id.Text == "")
            {
                ctl_centro_custo_id.SelectedIndex = -1;
            }

            // The chart of accounts uses the carregaCombo_standart variant. It lists only accounts
            // with inactive flag 'N' and account type 'A', ordered by description.
            ctl_plano_conta_id = UteisForms.carregaCombo_standart(" SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N' AND tipo_conta = 'A'  ORDER BY descricao_conta ",
                ctl_plano_conta_id, "plano_conta_id", "descricao_conta");
            if (ctl_conta_pagar_receber_id.Text == "")
            {
                ctl_plano_conta_id.SelectedIndex = -1;
            }


            ctl_conta_bancaria_id = UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta  FROM conta_bancaria (NOLOCK) ", ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
            // The bank, payment place and payment method combos are cleared when
            // ctl_data_pagamento holds no valid date. They depend on the payment date, not on
            // whether the record is new.
            if (!UteisForms.IsDate(ctl_data_pagamento.Text))
            {
                ctl_conta_bancaria_id.SelectedIndex = -1;
            }

            ctl_local_pagamento_id = UteisForms.carregaCombo(" SELECT local_pagamento_id , nome_local_pagamento  FROM local_pagamento (NOLOCK) ",
            ctl_local_pagamento_id, "local_pagamento_id", "nome_local_pagamento");
            if (!UteisForms.IsDate(ctl_data_pagamento.Text))
            {
                ctl_local_pagamento_id.SelectedIndex = -1;
            }

            ctl_forma_pagamento_id = UteisForms.carregaCombo(" SELECT forma_pagamento_id , nome_forma_pagamento  FROM forma_pagamento (NOLOCK) ",
            ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
            if (!UteisForms.IsDate(ctl_data_pagamento.Text))
            {
                ctl_forma_pagamento_id.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Empty handler: activating the form does nothing.
        /// </summary>
        private void FrmContasPagarDetalhe_Activated(object sender, EventArgs e)
        {



        }

        /// <summary>
        /// Looks up a supplier by id through bll.LocalizarPessoa, passing "tipo_fornecedor". An
        /// empty Selecionados fills the main name box and loads that supplier's open titles. Any
        /// other value fills only txtNomeSelecionados.
        /// </summary>
        private void buscaPessoa(string IdPessoa, string Selecionados)
        {
            try
            {
                DAO.PessoaDAO objPessoaDAO = new DAO.PessoaDAO(conn);

                POJOS.Pessoa objPessoaPOJO = null;

                objPessoaPOJO = bll.LocalizarPessoa(IdPessoa, "tipo_fornecedor");
                // When no person is found, both name boxes are cleared, whichever target was
                // requested.
                if (objPessoaPOJO != null)
                {
                    if (Selecionados == "")
                    {
                        txtNome.Text = objPessoaPOJO.nome_pessoa;
                        carregaTituloAberto(objPessoaPOJO.pessoa_id);
                    }
                    else
                    {
                        txtNomeSelecionados.Text = objPessoaPOJO.nome_pessoa;
                    }
                }
                else
                {
                    txtNome.Text = "";
                    txtNomeSelecionados.Text = "";
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so the caller carries on with
                // whatever the name boxes hold.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// F2 always opens the supplier search. Enter opens it only while no supplier id is filled
        /// in, so Enter on an already chosen supplier does nothing here.
        /// </summary>
        private void txtNome_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaPessoa();
            }

            if (e.KeyCode == Keys.Enter && ctl_pessoa_id.Text == "")
            {
                carregaPesquisaPessoa();
            }
        }

        /// <summary>
        /// Opens the generic search dialog for suppliers and writes the chosen code into
        /// ctl_pessoa_id once the dialog closes.
        /// </summary>
        private void carregaPesquisaPessoa()
        {
            // Maps each search label shown to the user to the SQL column it filters on.
            Hashtable parametro = new Hashtable();
            parametro.Add("Código", "P.pessoa_id");
            parametro.Add("Nome", "P.nome_pessoa");
            parametro.Add("Razão Social", "P.razao_social");
            parametro.Add("CPF|CNPJ", "PD.cpfcnpj");

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            // Only the Código column gets the alignment flag, set here as an uppercase "X".
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

           // Restricts results to people flagged as suppliers ('S'). The inner join drops anyone
           // without a row in pessoa_documento.
           string SQL = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj FROM pessoa P (NOLOCK)   INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id)  WHERE tipo_fornecedor = 'S'  ";
              
                FORMSPADRAO.FrmPesquisaPadrao FrmPesquisaPadrao = new FORMSPADRAO.FrmPesquisaPadrao("FrmContasPagarDetalhe", "detalhe", parametro,
                txtNome.Text, "Código", "pessoa", al_colunasPesquisa,
                    SQL, "Razão Social", "P.nome_pessoa", 0, "R", "", true);
                // ShowDialog blocks until the dialog closes. The selection is then read from the
                // static ConfiguracaoSistema.CodigoSelecionado, so the value is whatever the
                // dialog left there.
                FrmPesquisaPadrao.ShowDialog();
                ctl_pessoa_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;

            ctl_pessoa_id.Focus();
        }

        /// <summary>
        /// Binds the open titles of the given person to gridTitulosAbertos, formats the grid, and
        /// shows the sum in txtTotalAberto.
        /// </summary>
        private void carregaTituloAberto(int IdPessoa)
        {
            try
            {

              
               // The form name is passed to the business layer along with the person id.
               gridTitulosAbertos.DataSource = bll.CarregaTituloAberto(IdPessoa, this.Name);
               
                formataTituloAberto();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // This sits outside the try, so the total is recomputed even when loading failed. It
            // then sums whatever rows the grid still holds.
            txtTotalAberto.Text = Total().ToString();

            

        }

        
        /// <summary>
        /// Layout for the open-titles grid: the first column (Id. Pagar) is hidden and every column
        /// is locked, so this grid is read-only. Cell 0 is what the double-click handler reads.
        /// </summary>
        private void formataTituloAberto()
        {
            al_colunasTitulosAbertos.Clear();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Id. Pagar";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);
            
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Nº Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Emissão";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Valor Doc.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Pagamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Valor Pago";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Tipo Documento";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "500";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            UTEIS.UteisForms.formataGrade1(gridTitulosAbertos, al_colunasTitulosAbertos);

        }

        /// <summary>
        /// Adds up the "valor" cell of every row in gridTitulosAbertos. For example, rows of 100.00
        /// and 50.50 give 150.50. A null cell converts to 0.
        /// </summary>
        private decimal Total()
        {
            decimal Total;
            Total = 0;
            try
            {
                foreach (DataGridViewRow row in gridTitulosAbertos.Rows)
                {
                    object valor = row.Cells["valor"].Value;
                    Total += Convert.ToDecimal(valor);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Total;
        }

        /// <summary>
        /// Recomputes the totals of the selected-payment grid. Cell 4 (Valor Doc.) goes to
        /// txtTotal2, and cell 9 (Valor Pago) goes to txtTotalPagamentoSelecionado, txtTotalPagar
        /// and txtValorForma.
        /// </summary>
        private void TotalPagamentoSelecionados()
        {
            try
            {

                decimal valorPago;
                valorPago = 0;
                decimal valor;
                valor = 0;

                // With no rows, both sums stay 0 and the text boxes are still overwritten with 0.
                if (gridPagamentoSelecionado.Rows.Count > 0)
                {
                    for (int i = 0; i <= gridPagamentoSelecionado.Rows.Count - 1; i++)
                    {
                        valor = valor + Convert.ToDecimal(gridPagamentoSelecionado.Rows[i].Cells[4].Value);
                        valorPago = valorPago + Convert.ToDecimal(gridPagamentoSelecionado.Rows[i].Cells[9].Value);
                  
                    }
                }
               txtTotal2.Text = valor.ToString();
               txtTotalPagamentoSelecionado.Text = valorPago.ToString();
               // txtTotalPagar is filled before its Value is read on the next line, so the
               // remaining amount uses the fresh total. For example, paid 150 minus txtTotalPago
               // 50 gives txtRestante 100.
               txtTotalPagar.Text = txtTotalPagamentoSelecionado.Text;
               txtRestante.Text = (((txtTotalPagar.Value - txtTotalPago.Value)).ToString());
               txtValorForma.Text = txtTotalPagar.Text;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Double-clicking an open title copies its hidden Id. Pagar (cell 0) into
        /// ctl_conta_pagar_receber_id. From then on the code treats the form as editing that
        /// record.
        /// </summary>
        private void gridTitulosAbertos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

            if (gridTitulosAbertos.RowCount > 0)
            {
                // Assumes CurrentRow is set and cell 0 holds a value, since RowCount > 0 is the
                // only check.
                ctl_conta_pagar_receber_id.Text = gridTitulosAbertos.CurrentRow.Cells[0].Value.ToString();
            }

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            limpaCampos();
        }

        /// <summary>
        /// Resets the form for a new payable. The clear and the unlock are done in that order
        /// because TravaDestravaCampos reads the now-empty id and unlocks the fields.
        /// </summary>
        private void limpaCampos()
        {
            UteisForms.limparTextBoxes(this);
            ctl_pessoa_id.Focus();
            // -1 is passed as the person id, which reloads the open-titles grid and its total for
            // no chosen supplier.
            carregaTituloAberto(-1);
            TravaDestravaCampos();
            ctl_valor_documento.Enabled = false;
            // Emission and due dates default to the server's date, not the local clock.
            ctl_data_emissao.Value = UteisForms.DataServidor();
            ctl_data_vencimento.Value = UteisForms.DataServidor();

        }

        /// <summary>
        /// Saving is refused for a record that already has a payment date or that came from an
        /// incoming invoice (nf_entrada_id &gt; 0). Otherwise the user confirms, and the form is
        /// reset only when the save reports success.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {

            //verifica se não foi pago o documento
            if (UteisForms.IsDate(ctl_data_pagamento.Text))
            {
                MessageBox.Show("Documento não pode ser alterado!\nDocumento já foi liquidado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The empty-text check comes first, so Convert.ToInt32 never sees an empty string.
            if (ctl_nf_entrada_id.Text != "" && Convert.ToInt32(ctl_nf_entrada_id.Text) > 0)
            {
                MessageBox.Show("Documento não pode ser alterado!\nLançamento originado de uma nota fiscal.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show("Deseja gerar  um título a pagar? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (geraContasPagar())
                {
                    limpaCampos();
                }
                
               
            }
        }

        /// <summary>
        /// Runs every group-box check without stopping at the first failure, so all of them are
        /// evaluated. It then checks the due date, which shows its own message.
        /// </summary>
        private bool ValidaCampoObrigatorio()
        {
            bool ok = true;

            // Each group box is reached by name through Dados, then tabPagamento. Renaming any of
            // these containers breaks the lookup.
            if (!UteisForms.campoObrigatorio(Dados.Controls["tabPagamento"].Controls["gbFornecedor"]))
            {
                ok = false;
            }

            if (!UteisForms.campoObrigatorio(Dados.Controls["tabPagamento"].Controls["gbNota"]))
            {
                ok = false;
            }

            if (!UteisForms.campoObrigatorio(Dados.Controls["tabPagamento"].Controls["gbDefinicoes"]))
            {
                ok = false;
            }

            if (!UteisForms.campoObrigatorio(Dados.Controls["tabPagamento"].Controls["gbDocumentos"]))
            {
                ok = false;
            }

            if (!UteisForms.campoObrigatorio(Dados.Controls["tabPagamento"].Controls["gbPagamento"]))
            {
                ok = false;
            }
            if (!UteisForms.campoObrigatorio(Dados.Controls["tabPagamento"].Controls["gbIdPagar"]))
            {
               ok = false;
            }
            if (!UteisForms.IsDate(ctl_data_vencimento.Text))
            {
                MessageBox.Show("Data de Vencimento inválida !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ok = false;
            }

            return ok;
        }
    

        /// <summary>
        /// Builds a ContaPagarReceber object and a single cost-center split from the form. It saves
        /// them as an insert when there is no id and as an update otherwise, and returns the
        /// business layer's result. It returns false on validation failure or on an exception.
        /// </summary>
        private bool geraContasPagar()
        {
            POJOS.ContaPagarReceber ContaPagarReceberPojo = new POJOS.ContaPagarReceber();

            string tipo = null;


            bool retorno = false;
            try
            {
                //valida campos obrigatorio
                if (!ValidaCampoObrigatorio())
                {
                    // Validation failure returns false before anything is built or sent.
                    return false;
                }
                if (string.IsNullOrEmpty(ctl_conta_pagar_receber_id.Text))
                {
                    tipo = "incluir";

                }
                else
                {
                    tipo = "alterar";
                    ContaPagarReceberPojo.nome_pessoa = txtNome.Text;
                    ContaPagarReceberPojo.conta_pagar_receber_id = int.Parse(ctl_conta_pagar_receber_id.Text);
                    // Updates also send data_vencimento_inicial and valor_inicial, fields of this
                    // form class set outside the code shown here.
                    ContaPagarReceberPojo.data_vencimento_inicial = data_vencimento_inicial;
                    ContaPagarReceberPojo.valor_inicial = valor_inicial;

                   
                   
                }

                ContaPagarReceberPojo.tipo = "CP";
                // Foreign keys start at 0 and are overwritten only when their control has text, so
                // an empty combo or id saves as 0.
                ContaPagarReceberPojo.pessoa_id = 0;

                ContaPagarReceberPojo.plano_conta_id = 0;
                ContaPagarReceberPojo.departamento_id = 0;
                ContaPagarReceberPojo.tipo_documento_id = 0;
                ContaPagarReceberPojo.conta_bancaria_id = 0;

                if (ctl_pessoa_id.Text != "")
                {
                    ContaPagarReceberPojo.pessoa_id = int.Parse(ctl_pessoa_id.Text);
                }

                if (ctl_plano_conta_id.Text != "")
                {
                    // SelectedValue is cast straight to int. The non-empty Text check guards only
                    // against an empty combo.
                    ContaPagarReceberPojo.plano_conta_id = (int)ctl_plano_conta_id.SelectedValue;
                }

                ContaPagarReceberPojo.centro_receita_id = 0;
                // departamento_id is reset to 1 here, overriding the 0 set a few lines above.
                ContaPagarReceberPojo.departamento_id = 1;

                if (ctl_tipo_documento_id.Text != "")
                {
                    ContaPagarReceberPojo.tipo_documento_id = (int)ctl_tipo_documento_id.SelectedValue;
                }

             
                ContaPagarReceberPojo.nf_entrada_id = 0;
                ContaPagarReceberPojo.nf_saida_id = 0;
                // The launch date comes from the server's date.
                ContaPagarReceberPojo.data_lancamento = UteisForms.DataServidor();

                if (UteisForms.IsDate(ctl_data_emissao.Text))
                {
                    ContaPagarReceberPojo.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
                }
                else
                {
                    ContaPagarReceberPojo.data_emissao = null;
                }
                if (UteisForms.IsDate(ctl_data_vencimento.Text))
                {
                    ContaPagarReceberPojo.data_vencimento = Convert.ToDateTime(ctl_data_vencimento.Text);
                }
                else
                {
                    ContaPagarReceberPojo.data_vencimento = null;
                }
                ContaPagarReceberPojo.data_pagamento = null;
                ContaPagarReceberPojo.data_devolucao = null;
                ContaPagarReceberPojo.numero_documento = ctl_numero_documento.Text;
                ContaPagarReceberPojo.valor_nota = 0;
                // Both valor_documento and valor take ctl_valor, not ctl_valor_documento.
                // Discount, interest and paid amounts start at 0, and no payment date is set.
                ContaPagarReceberPojo.valor_documento = ctl_valor.Value;
                ContaPagarReceberPojo.valor = ctl_valor.Value;
                ContaPagarReceberPojo.valor_desconto = 0;
                ContaPagarReceberPojo.valor_juros = 0;
                ContaPagarReceberPojo.valor_pago = 0;
                ContaPagarReceberPojo.valor_atualizado = 0;

                if (ctl_conta_bancaria_id.Text != "")
                {
                    ContaPagarReceberPojo.conta_bancaria_id = (int)ctl_conta_bancaria_id.SelectedValue;
                }
                ContaPagarReceberPojo.agencia = "";
                ContaPagarReceberPojo.banco_id = 0;
                ContaPagarReceberPojo.emitente_id = 0;
                ContaPagarReceberPojo.local_pagamento_id = 0;
                ContaPagarReceberPojo.observacao = ctl_observacao.Text;
                ContaPagarReceberPojo.conciliado = "N";
                ContaPagarReceberPojo.cheque_devolvido = "N";
                ContaPagarReceberPojo.alinea = "";
                // "CP" and "P" mark the record as a payable, and the company comes from
                // UteisEmpresa.IdEmpresa.
                ContaPagarReceberPojo.receber_pagar = "P";
                ContaPagarReceberPojo.conta_emitente = "";
                ContaPagarReceberPojo.empresa_id = UteisEmpresa.IdEmpresa;
                ContaPagarReceberPojo.sincronizado = "S";

                POJOS.ContaPagarReceberRateio contaPagarReceberRateioDAO = new POJOS.ContaPagarReceberRateio();

                // -1 is the cost-center id used when none is chosen. The split always carries 100
                // percent, so the whole amount goes to one cost center.
                contaPagarReceberRateioDAO.IdCentroCusto = -1;
                //carrega valores
                if (ctl_centro_custo_id.Text != "")
                {
                    contaPagarReceberRateioDAO.IdCentroCusto = (int)ctl_centro_custo_id.SelectedValue;
                }

               
                contaPagarReceberRateioDAO.Percentual = 100;


                // The shared static message is reset before saving. The catch block can then tell
                // whether the data layer filled it during this call.
                DAO.MsgErroException.MensagemException = "";
                retorno = bll.SalvarRegistro(ContaPagarReceberPojo, contaPagarReceberRateioDAO, tipo, this, this.Name, true);

             

            }
            catch (Exception ex)
            {
                 string msg = "";
                 // If the data layer left a message, only that message is shown. Otherwise the
                 // dialog shows a newline followed by the exception text.
                 if (DAO.MsgErroException.MensagemException == "")
                 {
                     msg = ex.Message;
                 }
                 MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retorno;

        }
         
        /// <summary>
        /// Opens the cost-center search, passing the chain of container names Dados, tabPagamento,
        /// gbDefinicoes down to ctl_centro_custo_id.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FORMSPADRAO.FrmPesquisaCentroCusto FrmPesquisaCentroCusto = new FORMSPADRAO.FrmPesquisaCentroCusto("FrmContasPagarDetalhe", "detalhe", "Dados", "tabPagamento", "", "", "gbDefinicoes", "ctl_centro_custo_id");
            FrmPesquisaCentroCusto.ShowDialog();
        }

        /// <summary>
        /// Same pattern as the cost-center search, aimed at ctl_plano_conta_id inside gbDefinicoes.
        /// </summary>
        private void btnPlanoContas_Click(object sender, EventArgs e)
        {
            FORMSPADRAO.FrmPesquisaPlanoContas FrmPesquisaPlanoContas = new FORMSPADRAO.FrmPesquisaPlanoContas("FrmContasPagarDetalhe", "detalhe", "Dados", "tabPagamento", "", "", "gbDefinicoes", "ctl_plano_conta_id");
            FrmPesquisaPlanoContas.ShowDialog();
        }

        /// <summary>
        /// Recomputes the edited row of the selected-payment grid. Net value = Valor (cell 7) −
        /// Desconto (cell 5) + Juros (cell 6), and the result is written to Valor Líquido (cell 8).
        /// </summary>
        private void gridPagamentoSelecionado_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            /*
                    "Id. Pagar"
                    "Nº Documento"
                    "Nome"
                    "Vencimento"
                    "Valor Doc."
                  * "Desconto"
                  * "Juros"
                  * "Valor"
                    "Valor Líquido"
                    "Valor Pago"
                    "Saldo"*/

                decimal saldo;
                saldo = 0;

                decimal valorDocumento = Convert.ToDecimal(gridPagamentoSelecionado.CurrentRow.Cells[7].Value);
                decimal valorDesconto = Convert.ToDecimal(gridPagamentoSelecionado.CurrentRow.Cells[5].Value);
                decimal valorJuros = Convert.ToDecimal(gridPagamentoSelecionado.CurrentRow.Cells[6].Value);

                // Cell 9 is Valor Pago, held here under the name valorLiquido.
                decimal valorLiquido = Convert.ToDecimal(gridPagamentoSelecionado.CurrentRow.Cells[9].Value);
                decimal valorLiquidoRetorno;
                valorLiquidoRetorno = 0;

                valorLiquidoRetorno = valorDocumento - valorDesconto + valorJuros;
                gridPagamentoSelecionado.CurrentRow.Cells[8].Value = valorLiquidoRetorno;

                // When discount or interest changes the net value, the paid amount is set to that
                // net value, so the balance becomes 0. For example, Valor 100 with Desconto 10
                // gives net 90, paid 90 and saldo 0. When the net value equals Valor, the paid
                // amount typed by the user is kept: net 100 and paid 60 give saldo 40.
                if (valorLiquidoRetorno != valorDocumento)
                { 
                      gridPagamentoSelecionado.CurrentRow.Cells[9].Value = valorLiquidoRetorno;

                      valorLiquido = valorLiquidoRetorno;

                }

                saldo = valorLiquidoRetorno - valorLiquido;

                gridPagamentoSelecionado.CurrentRow.Cells[10].Value = saldo;

               // Each edit refreshes the screen totals from the updated cells.
               TotalPagamentoSelecionados();
        }

        /// <summary>
        /// The handlers from here to the end of the class have empty bodies, so their events change
        /// nothing.
        /// </summary>
        private void txtConta_CheckedChanged(object sender, EventArgs e)
        {

        }
        private void tabSelecionados_TextChanged(object sender, EventArgs e)
        {

        }
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
                }

        private void btnPagar_Click(object sender, EventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        private void txtHistorico_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtCheque_CheckedChanged(object sender, EventArgs e)
        {


        }
    }
}
