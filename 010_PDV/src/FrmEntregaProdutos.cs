/*
 * Lists the items of one pre-sale that are flagged for later delivery, lets the user tick rows and
 * pick a delivery date, and saves one delivery record per ticked row inside a single database
 * transaction. Load fills the grid, formats its columns, sets the date to the server date plus a
 * configured number of days, and ticks every row. Save opens a connection and creates the DAO and
 * the transaction, then GerarEntrega walks the ticked rows and hands each one through SalvaEntrega
 * to SalvarRegistro. Those last two rely on the shared rmEntregaDAO and tran fields, so they only
 * work after btnSalvar_Click has set them. The static GerouNota flag is set to "N" whenever the
 * user leaves without saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using POJOS;
using BLL;
using UTEIS;
using FORMS;
using DB;
using System.Data.SqlClient;
using DAO;

namespace PDV
{
    public partial class FrmEntregaProdutos : Form
    {
        /// <summary>
        /// idPessoa is kept as text and passed through Convert.ToInt32 for every ticked row, so it
        /// must hold an integer when rows are saved.
        /// </summary>
        public FrmEntregaProdutos(int IdPreVenda, int _idNota, string _idPessoa)
        {
            InitializeComponent();

            _IdPreVenda = IdPreVenda;
            idNota = _idNota;
            idPessoa = _idPessoa;
        }

        /// <summary>
        /// These fields are assigned only in btnSalvar_Click and are read later by SalvarRegistro,
        /// which has no connection of its own.
        /// </summary>
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private SqlTransaction tran;

        private PreVendaBll bll = new PreVendaBll();
        private EntregaDAO rmEntregaDAO;
        private FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// This list is reused across calls; FormataProduto clears it before refilling it.
        /// </summary>
        private List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();

        /// <summary>
        /// The field is static, so its value is shared by every instance and outlives each form.
        /// This class only ever assigns "N", and the empty string means no value has been set yet.
        /// </summary>
        public static string GerouNota = "";
        private int _IdPreVenda;
        private int idNota;
        private string idPessoa = "";

        private void FrmEntregaProdutos_Load(object sender, EventArgs e)
        {
            // Only items with delivery code 1 or 2 are listed, so code 0 is never shown. The CASE
            // turns the code into text, and entrega_id keeps the raw number. GerarEntrega reads
            // produto_id, quantidade and entrega_id by column name, so renaming these aliases
            // breaks saving.
            String sql = @"SELECT a.produto_id, a.nome_produto, b.quantidade, 
    entrega = CASE b.entrega
     WHEN 0 THEN 'Entrega Imediata'
     WHEN 1 THEN 'Retirar no Local'
     WHEN 2 THEN 'Entrega a Domicílio'
  END, b.entrega as entrega_id
  from produto a (nolock) 
INNER JOIN pre_venda_item b ON a.produto_id = b.produto_id
WHERE b.entrega in (1,2) and b.pre_venda_id = " + _IdPreVenda.ToString();


            gridProduto.DataSource = UteisForms.getDataTable(sql);
            // Columns are formatted only when the query returned rows.
            if (gridProduto.RowCount > 0)
            {
                FormataProduto();
            }

            DateTime vPrevisao = UteisForms.DataServidor();
            // The date is the server date plus ConfiguracaoSistema.PrevisaoEntrega days; for
            // example, a value of 3 moves it three days ahead. It is written as a short date
            // string into the masked box.
            vPrevisao = vPrevisao.AddDays(ConfiguracaoSistema.PrevisaoEntrega);
            ctl_data_entrega.Text = vPrevisao.ToShortDateString();
            // Every row starts ticked, so by default all listed items are saved.
            MarcarTodas();
        }
        /// <summary>
        /// Cell 0 is the checkbox column added in the designer, ahead of the data columns. The
        /// catch block rethrows the same exception unchanged.
        /// </summary>
        private void MarcarTodas()
        {
            try
            {
                if (gridProduto.RowCount > 0)
                {
                    foreach (DataGridViewRow dr in gridProduto.Rows)
                    {
                        dr.Cells[0].Value = true;
                    }
                }

            }
            catch (Exception vErro)
            {

                throw;
            }
            
        }
        /// <summary>
        /// Does the same as MarcarTodas but sets every checkbox to false.
        /// </summary>
        private void DemarcarTodas()
        {
            try
            {
                if (gridProduto.RowCount > 0)
                {
                    foreach (DataGridViewRow dr in gridProduto.Rows)
                    {
                        dr.Cells[0].Value = false;
                    }
                }

            }
            catch (Exception vErro)
            {

                throw;
            }

        }

        /// <summary>
        /// Builds six descriptors in the grid's column order: the checkbox, then the five query
        /// columns. Each flag field holds either "x" or an empty string. The last descriptor, for
        /// entrega_id, is the only one with InvisivelColuna set.
        /// </summary>
        private void FormataProduto()
        {
            //nomeColuna, tamanhoColuna,  formatoColuna, invisivelColuna, travarColuna,  alinharColuna
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "x";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Prod.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "350";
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
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);
  
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Entrega";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Entrega2";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridProduto, al_colunas);
        }

        private void FrmDivergenciaPreVendaEstoque_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        

        private void btnGerarNegativo_Click(object sender, EventArgs e)
        {
            
        }

        private void button1_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Does nothing, with no message, when the date text is not a valid date or the grid is
        /// empty. A checkbox the user never touched has a null value and counts as unticked.
        /// </summary>
        private void GerarEntrega()
        {
            int vQtd = 0;
            if (UteisForms.IsDate(ctl_data_entrega.Text) && gridProduto.RowCount > 0)
            {
                foreach (DataGridViewRow dr in gridProduto.Rows)
                {
                    if (dr.Cells[0].Value != null && (bool)dr.Cells[0].Value)
                    {
                        object Quantidade = dr.Cells["quantidade"].Value;
                        object IdProduto = dr.Cells["produto_id"].Value;
                        object entrega = dr.Cells["entrega_id"].Value;

                        // Values go through ToString before conversion; for example, a quantidade
                        // of 2.5 becomes the decimal 2.5.
                        decimal _Quantidade = Convert.ToDecimal(Quantidade.ToString());
                        int _IdProduto = Convert.ToInt32(IdProduto.ToString());
                        int _idPessoa = Convert.ToInt32(idPessoa);
                       
                        SalvaEntrega(_IdProduto, _Quantidade, _idPessoa, Convert.ToInt32(entrega), ctl_data_entrega.Text);
                        // Counts the rows handed to SalvaEntrega, and the total is shown in the
                        // message that follows.
                        vQtd = vQtd + 1;
                    }
                }
                if (vQtd > 0)
                {
                    MessageBox.Show("Foram gerados " + vQtd.ToString() + " produtos p/ entrega !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                }else
                    MessageBox.Show("Não existe existe produtos marcados p/ entrega !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                
            }

           
           
        }
        private void btnSair_Click(object sender, EventArgs e)
        {
            // Marks the flag as "N" before closing so that callers can tell no delivery was
            // confirmed.
            GerouNota = "N";
            Close();
        }
        
        private void FrmDivergenciaPreVendaEstoque_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps any value already set and fills in "N" only when nothing was set.
            if (GerouNota == "")
            {
                GerouNota = "N";
            }
        }

        private void gridProdutoSemEstoque_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            
        }

        private void FrmEntregaProdutos_KeyDown(object sender, KeyEventArgs e)
        {
            // With KeyPreview on, the form sees keys first. Enter moves focus to the next control,
            // and Shift+Enter moves it back.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);

            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                GerouNota = "N";
                Close();
            }
        }

        private void btnSelecionarTodos_Click(object sender, EventArgs e)
        {
            MarcarTodas();
        }
        private Boolean Valida()
        {
            // Checks that the date text parses as a date and is not earlier than the server date;
            // it returns false after showing the reason.
            if (!UteisForms.IsDate(ctl_data_entrega.Text))
            {
                MessageBox.Show("Informe a data da Entrega", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            if (Convert.ToDateTime(ctl_data_entrega.Text) < UteisForms.DataServidor())
            {
                MessageBox.Show("A Data de Entrega não ser inferior a Data Atual", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Confirma a Geração da Entrega ? ", "Atenção", MessageBoxButtons.YesNo,
            MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    

                    // The connection lives in a using block, so it is disposed whether
                    // GerarEntrega finishes or throws. The DAO and the transaction are created on
                    // this same connection before GerarEntrega, because SalvarRegistro uses both
                    // fields.
                    conexaoSQL_TRAN = new ConexaoSql();
                    using (conn_TRAN = conexaoSQL_TRAN.Open())
                    {
                        rmEntregaDAO = new EntregaDAO(conn_TRAN);
                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                        GerarEntrega();

                        // Commit runs only if no exception reaches this level. A thrown exception
                        // skips it and goes to the catch below.
                        tran.Commit();
                    }
                }
                

            }
            catch (Exception vErro)
            {
                MessageBox.Show(vErro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            // The form is disposed whatever happens, including when the user answers No.
            this.Dispose();
        }
        /// <summary>
        /// Builds an Entrega model for one row. nf_saida_id comes from the constructor's note id,
        /// cupom_fiscal_id is always 0, and the date is parsed again from the control's text.
        /// Errors are shown here and not rethrown, so GerarEntrega goes on with the next row.
        /// </summary>
        private void SalvaEntrega(int IdProduto, decimal Quantidade, int  IdPessoa, int entrega, string DataEntrega)
        {
            try
            {
                POJOS.Entrega ModelPessoa = new POJOS.Entrega();                

                ModelPessoa.nf_saida_id = idNota;
                ModelPessoa.cupom_fiscal_id = 0;
                ModelPessoa.data_previsao_entrega = Convert.ToDateTime(ctl_data_entrega.Text);
                ModelPessoa.produto_id = IdProduto;
                ModelPessoa.quantidade = Quantidade;
                ModelPessoa.tipo_entrega = entrega;
                ModelPessoa.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                ModelPessoa.pessoa_id = IdPessoa;
                ModelPessoa.empresa_id = UteisEmpresa.IdEmpresa;

              
                // Name is the form's designer name and goes into the audit entry.
                SalvarRegistro(ModelPessoa, Name);

            }
            catch (Exception vErro)
            {
                MessageBox.Show(vErro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            
            
        }

        /// <summary>
        /// Inserts the model through the DAO inside tran, then writes an audit entry whose text
        /// includes model.entrega_id. The audit call is given a null transaction. Any exception is
        /// rethrown to the caller.
        /// </summary>
        public void SalvarRegistro(POJOS.Entrega model, string NomeForm)
        {
            try
            {
                rmEntregaDAO.InserirRegistro(model, tran);
                AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Entrega",
                "Inseriu o registro : " + model.entrega_id.ToString(), NomeForm, "1",
                    UteisEmpresa.IdEmpresa, (SqlTransaction)null);
            }
            catch (Exception vErro)
            {
                throw vErro;
            }
        }

        /// <summary>
        /// Runs for every row being painted, yet recolors all rows each time: ticked rows turn
        /// yellow, unticked rows turn white, and rows with a null checkbox keep their current
        /// color.
        /// </summary>
        private void gridProduto_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            foreach (DataGridViewRow dr in gridProduto.Rows)
            {
                if (dr.Cells[0].Value != null)
                {
                    if ((Boolean)dr.Cells[0].Value)
                    {
                        dr.DefaultCellStyle.BackColor = Color.Yellow;
                    }
                    else if (!(Boolean)dr.Cells[0].Value)
                    {
                        dr.DefaultCellStyle.BackColor = Color.White;
                    }
                }
            }
        }

       
    }
}
