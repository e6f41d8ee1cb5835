/*
 * A form for recording deliveries against one outgoing note, whose id arrives through the form's
 * Tag and is kept in ctl_nf_saida_id. On load it shows the note's person and pre-sale id. It fills
 * the upper grid with each product's quantity, delivered amount and balance for the configured
 * delivery type, and the lower grid with delivered items filtered by two date fields.
 * Double-clicking an upper row loads it into rmEntregaParcial; Enter in the delivery date posts a
 * partial delivery, "Entregar Total" posts every row's balance, and Excluir reverses a delivered
 * item. Each of these reloads both grids, and all data work goes through the EntregaBll instance
 * bll.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Forms;
using MaskedNumber;
using System.Data.SqlClient;
using DB;
using DAO;
using BLL;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmEntregaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {

        /// <summary>
        /// Scratch holder shared by formataEntrega and formataEntregaItem; every column gets a
        /// fresh instance before being added, so each list entry is a distinct object.
        /// </summary>
        FormataColunaDataGrid formataColunaDataGrid;
        readonly EntregaBll bll = new EntregaBll();
        /// <summary>
        /// Column definitions for the two grids; each format method clears its list first, so
        /// repeated reloads rebuild the list instead of appending to it.
        /// </summary>
        List<FormataColunaDataGrid> al_colunasEntrega = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasEntregaItens = new List<FormataColunaDataGrid>();
        readonly ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Shared state between handlers: a double-click on the upper grid sets its balance,
        /// entrega_id and produto_id, Enter in txtEntrega adds quantidade and posts it, and Excluir
        /// overwrites entrega_id and quantidade. A partial delivery made right after an exclusion,
        /// without a new double-click, therefore uses the entrega_id of the excluded item.
        /// </summary>
        readonly Entrega rmEntregaParcial = new Entrega();

        public FrmEntregaDetalhe()
        {
            InitializeComponent();
            // Both base helpers receive this.Controls, so they must run after InitializeComponent,
            // which creates and adds the controls.
            base.RegisterFocusEvents(this.Controls);
            base.selecionaTexto(this.Controls);
        }

        private void FrmEntregaDetalhe_Load(object sender, EventArgs e)
        {

            // Defaults the delivery date to the server's date, so the date used for new deliveries
            // comes from the server rather than the local clock.
            txtEntrega.Text = UteisForms.DataServidor().ToString();

            string nchamada = "";
            // The note id is taken from the caller's Tag; with no Tag the text box keeps its empty
            // text and the loads below show a conversion error message.
            nchamada = Tag?.ToString() ?? "";
            if (nchamada != "")
            {
                ctl_nf_saida_id.Text = nchamada;
            }
            ctl_data_entrega.Text = UteisForms.DataServidor().ToString();
            // CarregaDadosNota, CarregaEntrega and CarregaEntregaItem all read ctl_nf_saida_id, so
            // they run only after it has been filled.
            CarregaDadosNota();
            CarregaEntrega();
            CarregaEntregaItem();
        }



        // MÉTODO PARA REALIZAR A ENTREGA TOTAL

        private void EntregaTotal()
        {

            // Posts one total delivery per row of the upper grid, then reloads both grids and
            // shows the confirmation.
            if (gridEntrega.RowCount > 0)
            {

                for (int i = 0; i <= gridEntrega.Rows.Count - 1; i++)
                {
                    // Column 5 is the sixth entry in formataEntrega, "Saldo", so the quantity sent
                    // is the row's remaining balance; column 0 is the delivery id and column 1 the
                    // product code.
                    Entrega rm = new Entrega
                    {
                        quantidade = Convert.ToDecimal(gridEntrega.Rows[i].Cells[5].Value.ToString()),
                        entrega_id = Convert.ToInt32(gridEntrega.Rows[i].Cells[0].Value.ToString()),
                        produto_id = Convert.ToInt32(gridEntrega.Rows[i].Cells[1].Value.ToString())
                    };

                    try
                    {
                        // The shared error text is reset before each row, so a message set while
                        // processing an earlier row is not shown again for this one.
                        MsgErroException.MensagemException = ""; ;

                        // Rows with nothing left, such as a balance of 0, are skipped, so already
                        // delivered products are not posted again.
                        if (rm.quantidade > 0)
                        {
                            // The third argument, which GeraEntregaParcial receives as the
                            // observation text, is passed empty here.
                            bll.GeraEntregaTotal(rm, txtEntrega.Text, "", ctl_motorista.Text);
                        }

                    }
                    catch (Exception ex)
                    {
                        string erro = "";
                        // When the business layer filled MensagemException that text is shown
                        // alone; otherwise the exception's own message follows it. Because the try
                        // is per row, the loop goes on to the next row after the message.
                        if (MsgErroException.MensagemException == "")
                        {
                            erro = ex.Message;
                        }

                        MessageBox.Show(MsgErroException.MensagemException + "\n" + erro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            // The reload runs once after the loop, so the grids reflect all rows posted.
            CarregaEntrega();
            CarregaEntregaItem();
            MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }


        // MÉTODO CARREGA DADOS

        private void CarregaDadosNota()
        {
            try
            {
                // The labels are cleared first, so a note that is not found leaves them empty
                // rather than showing a previous note.
                lbl_nome_pessoa.Text = "";
                lbl_pessoa_id.Text = "";
                lbl_pre_venda_id.Text = "";

                // An empty or non-numeric note id makes Convert.ToInt32 throw, which the catch
                // below reports in a message box.
                NfSaida rm = bll.DadosNota(Convert.ToInt32(ctl_nf_saida_id.Text));
                if (rm != null)
                {
                    lbl_nome_pessoa.Text = rm.nome_pessoa;
                    lbl_pessoa_id.Text = rm.pessoa_id.ToString();
                    lbl_pre_venda_id.Text = rm.pre_venda_id.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void CarregaEntrega()
        {
            try
            {
                // TipoEntrega "1" loads with type "1" and labels the form as pickup; any other
                // value loads with type "2" and labels it as home delivery.
                if (ConfigRetaguarda.TipoEntrega == "1")
                {
                    this.gridEntrega.DataSource = bll.carregaEntrega(Convert.ToInt32(ctl_nf_saida_id.Text), "1");
                    lbl_tipo.Text = "TIPO=RETIRAR";
                }
                else
                {
                    this.gridEntrega.DataSource = bll.carregaEntrega(Convert.ToInt32(ctl_nf_saida_id.Text), "2");
                    lbl_tipo.Text = "TIPO=DOMICÍLIO";
                }
                formataEntrega();

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void CarregaEntregaItem()
        {
            try
            {
                // An unfilled or invalid start date falls back to the server date, so the query
                // always gets a date; the end date gets the same fallback below.
                if (!UteisForms.IsDate(ctl_data_entrega.Text))
                {
                    ctl_data_entrega.Text = UteisForms.DataServidor().ToString();
                }

                if (!UteisForms.IsDate(ctl_data_entrega_final.Text))
                {
                    ctl_data_entrega_final.Text = UteisForms.DataServidor().ToString();
                }

                // With no note id the item grid is left as it was, so it is not queried.
                if (ctl_nf_saida_id.Text != "")
                {
                    // The configured delivery type is passed as is here, while CarregaEntrega maps
                    // it to "1" or "2".
                    this.gridEntregaItem.DataSource = bll.carregaEntregaItem(Convert.ToInt32(ctl_nf_saida_id.Text), ctl_data_entrega.Text, ctl_data_entrega_final.Text, ConfigRetaguarda.TipoEntrega);
                    formataEntregaItem();
                }


            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void formataEntrega()
        {

            // Entry positions match the cell indexes the form reads from gridEntrega: 0 delivery
            // id, 1 product code, 2 product name, 5 balance.
            al_colunasEntrega.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            // Only the id column carries "x" in InvisivelColuna; the double-click and total
            // delivery still read it by index.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x"; ;
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntrega.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x"; ;
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntrega.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Produto";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntrega.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntrega.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde. Entregue";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntrega.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Saldo";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntrega.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridEntrega, al_colunasEntrega);
        }

        private void formataEntregaItem()
        {

            // Entry positions match the indexes read from gridEntregaItem: 0 item id for the
            // confirmation and reversal, 4 quantity, 7 delivery id.
            al_colunasEntregaItens.Clear();

            //0
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntregaItens.Add(formataColunaDataGrid);

            //1
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntregaItens.Add(formataColunaDataGrid);

            //2
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = ""; ;
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntregaItens.Add(formataColunaDataGrid);

            //3
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Produto";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntregaItens.Add(formataColunaDataGrid);

            //4
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntregaItens.Add(formataColunaDataGrid);

            //5
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Un";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntregaItens.Add(formataColunaDataGrid);

            //6
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Morista";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntregaItens.Add(formataColunaDataGrid);

            //7
            formataColunaDataGrid = new FormataColunaDataGrid();
            // Column 7 holds the delivery id that btnExcluir_Click puts into rmEntregaParcial
            // before reversing.
            formataColunaDataGrid.NomeColuna = "IdEntrega";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEntregaItens.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridEntregaItem, al_colunasEntregaItens);
        }

        private void FrmEntregaDetalhe_Activated(object sender, EventArgs e)
        {

        }

        private void tsmAssociarProduto_Click(object sender, EventArgs e)
        {

        }
        private void localEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void txtObservacaoItem_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Clears the entry boxes and keeps txtCodigo disabled; the button is hidden by the
            // designer but its click handler stays wired.
            UteisForms.limparTextBoxes(this);
            txtCodigo.Enabled = false;
            txtCodProduto.Focus();

        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {

        }

        private void gridEntrega_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reads the balance (column 5), delivery id (0) and product code (1) of the current
            // row into the shared entity used by the next partial delivery.
            rmEntregaParcial.Saldo = Convert.ToDecimal(gridEntrega.CurrentRow.Cells[5].Value);
            rmEntregaParcial.entrega_id = Convert.ToInt32(gridEntrega.CurrentRow.Cells[0].Value);
            rmEntregaParcial.produto_id = Convert.ToInt32(gridEntrega.CurrentRow.Cells[1].Value);
            string produto = gridEntrega.CurrentRow.Cells[2].Value.ToString();
            txtCodProduto.Text = rmEntregaParcial.produto_id.ToString();
            // Setting txtCodigo fires txtCodigo_TextChanged, which reloads the item grid when the
            // text actually changes; the explicit call below also reloads when the same row is
            // picked again.
            txtCodigo.Text = gridEntrega.CurrentRow.Cells[0].Value.ToString();
            CarregaEntregaItem();
            txtProduto.Text = produto;
            txtQuantidade.Focus();

        }

        private void txtCodigo_TextChanged(object sender, EventArgs e)
        {
            CarregaEntregaItem();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult resultado;

                // The confirmation shows the item id from column 0 of the selected lower-grid row;
                // with no current row the access throws and the catch shows its message.
                resultado = MessageBox.Show("Confirma a exclusão do Registro " + gridEntregaItem.CurrentRow.Cells[0].Value.ToString() + " ? ",
                    "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (resultado == System.Windows.Forms.DialogResult.Yes)
                {

                    int entrega_item_id = Convert.ToInt32(gridEntregaItem.CurrentRow.Cells[0].Value);
                    // Only entrega_id and quantidade are overwritten, so the balance and product
                    // id from the last double-click stay in the shared entity.
                    rmEntregaParcial.entrega_id = Convert.ToInt32(gridEntregaItem.CurrentRow.Cells[7].Value);
                    rmEntregaParcial.quantidade = Convert.ToDecimal(gridEntregaItem.CurrentRow.Cells[4].Value);
                    // Both grids are reloaded only after the reversal returns, so the balances
                    // shown include the reversed quantity.
                    bll.Estornar(rmEntregaParcial, entrega_item_id);
                    CarregaEntrega();
                    CarregaEntregaItem();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Requires both labels to hold integers; CarregaDadosNota sets lbl_pre_venda_id only
            // when the note was found and clears it otherwise. The item grid itself is handed to
            // the print form.
            FrmImpressaoEntrega frm = new FrmImpressaoEntrega(Convert.ToInt32(lbl_pre_venda_id.Text),
                                                                  Convert.ToInt32(ctl_nf_saida_id.Text),
                                                                  ctl_motorista.Text,
                                                                  txtObservacao.Text,
                                                                  gridEntregaItem);

            frm.ShowDialog();
        }

        private void btnEntregaTotal_Click(object sender, EventArgs e)
        {

            // Nothing is posted unless the user answers Yes.
            if (MessageBox.Show("Deseja gerar Entrega Total? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                EntregaTotal();

            }
        }

        private void txtEntrega_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Pressing Enter in the delivery date posts the typed quantity against the row
                    // last double-clicked; a quantity that does not convert to decimal throws and
                    // is reported by the catch.
                    rmEntregaParcial.quantidade = Convert.ToDecimal(txtQuantidade.Text);
                    // The delivery date, observation and driver are passed as the text typed in
                    // their boxes.
                    bll.GeraEntregaParcial(rmEntregaParcial, txtEntrega.Text, txtObservacao.Text, ctl_motorista.Text);
                    CarregaEntrega();
                    CarregaEntregaItem();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        private void ctl_data_entrega_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void ctl_data_entrega_final_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the end date reloads both grids, so the new date range applies to the item
            // grid; the start date field has no handler of its own.
            if (e.KeyCode == Keys.Return)
            {
                try
                {

                    CarregaEntrega();
                    CarregaEntregaItem();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
