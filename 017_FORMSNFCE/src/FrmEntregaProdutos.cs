/*
 * Shows the sale's items in a grid where only the quantity to deliver can be edited, each row
 * prefilled with the quantity sold. Pressing Enter writes a pending delivery record for every row
 * with a positive quantity, through the DAO and transaction the caller passes in. This form
 * neither commits nor rolls back that transaction; the caller owns it. The grid rows and the item
 * list are matched by position.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DAO;
using POJOS;
using UTEIS;

namespace FORMSNFCE
{
    /// <summary>
    /// Items of the sale to be delivered: the operator sets the quantity to deliver per item and the expected date;
    /// Enter records one delivery row per item with quantity, inside the sale's transaction. Esc records nothing.
    /// </summary>
    public class FrmEntregaProdutos : Form
    {
        private DataGridView grade = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private DateTimePicker dtPrevisao = new DateTimePicker { Dock = DockStyle.Top, Format = DateTimePickerFormat.Short };
        /// <summary>
        /// Grid row r always holds itens[r], because rows are added in this list's order and the
        /// grid can't add rows of its own.
        /// </summary>
        private List<NfSaidaItens> itens;

        public FrmEntregaProdutos(int IdNfsaida, int IdCliente, SqlTransaction tran, EntregaDAO rmEntregaDAO, int IdPreVenda)
        {
            Text = "Entrega de Produtos"; StartPosition = FormStartPosition.CenterScreen; Size = new Size(640, 420); KeyPreview = true;
            Controls.Add(grade); Controls.Add(dtPrevisao);
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 24, Text = "Previsão de entrega (Enter grava, Esc sai):" });
            // Items are read on the caller's transaction connection, so rows the sale has not yet
            // committed are visible here.
            itens = new List<NfSaidaItens>(new NfSaidaItensDAO(tran.Connection).TodosRegistros(IdNfsaida, tran));
            grade.Columns.Add("produto", "Produto"); grade.Columns.Add("vendida", "Qtde vendida"); grade.Columns.Add("entregar", "Qtde a entregar");
            grade.Columns[0].ReadOnly = true; grade.Columns[1].ReadOnly = true;
            // The quantity to deliver starts at the quantity sold, formatted with three decimals
            // in the current culture.
            foreach (NfSaidaItens i in itens) grade.Rows.Add(i.NomeProduto, i.quantidade.ToString("N3"), i.quantidade.ToString("N3"));
            KeyDown += (s, e) =>
            {
                // With KeyPreview on, these keys reach the form before the grid does.
                if (e.KeyCode == Keys.Escape) Close();
                else if (e.KeyCode == Keys.Enter && !grade.IsCurrentCellInEditMode)
                {
                    // The edit-mode test above lets Enter commit a cell being edited instead of
                    // saving the form.
                    e.SuppressKeyPress = true;
                    for (int r = 0; r < itens.Count; r++)
                    {
                        decimal qtde;
                        // The cell is parsed in the current culture, the same culture as the N3
                        // text, so an untouched "2,000" reads as 2. Blank, non-numeric, zero or
                        // negative entries skip the item and record nothing for it.
                        if (!decimal.TryParse(Convert.ToString(grade.Rows[r].Cells[2].Value), out qtde) || qtde <= 0) continue;
                        // The quantity is capped at the quantity sold: with 2.000 sold and 5
                        // typed, 2 is recorded. Each row gets status "P" and the date chosen in
                        // the picker, with its time removed.
                        rmEntregaDAO.InserirRegistro(new Entrega
                        {
                            empresa_id = UteisEmpresa.IdEmpresa, pessoa_id = IdCliente, nf_saida_id = IdNfsaida, produto_id = itens[r].produto_id,
                            Ean = itens[r].EAN, quantidade = Math.Min(qtde, itens[r].quantidade), status_entrega = "P",
                            data_previsao_entrega = dtPrevisao.Value.Date, data_cadastro = UteisForms.DataServidor(), usuario_cadastro_id = ConfigFrenteCaixa.IdLogin
                        }, tran);
                    }
                    // OK is returned even when every row was skipped and nothing was recorded.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };
        }
    }
}
