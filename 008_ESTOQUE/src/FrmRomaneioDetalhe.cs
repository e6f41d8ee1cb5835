/*
 * Lists invoiced pre-sales of the current company that are not yet on a romaneio, lets the user
 * tick rows in the grid, and groups the ticked ones into a new romaneio. pesquisa builds the query
 * from the date, route and seller filters, binds the result to gridPreVenda, then FormataPreVenda
 * styles the columns and totalRegistros counts the rows. On save, GerarLista copies the ticked ids
 * into the hidden lstPreVenda, and GerarRomaneio inserts the header and links each id inside one
 * transaction that btnSalvar_Click opens and commits. The connection, transaction and DAO fields
 * are shared state between those two methods.
 */
#region# USING

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DAO;

#endregion#

namespace ESTOQUE
{
    public partial class FrmRomaneioDetalhe : Form
    {
        /// <summary>
        /// Connection, transaction and DAOs are created per save in btnSalvar_Click and used by
        /// GerarRomaneio, so GerarRomaneio must only run after they are set.
        /// </summary>
        private DB.ConexaoSql conexaoSQL_TRAN;
        private System.Data.SqlClient.SqlConnection conn_TRAN;
        private System.Data.SqlClient.SqlTransaction tran;
        private PreVendaDAO rmPreVendaDAO;
        private RomaneioDAO rmRomaneioDAO;

        private readonly List<UTEIS.FormataColunaDataGrid>
            al_colunas = new List<UTEIS.FormataColunaDataGrid>();

        private readonly List<UTEIS.FormataColunaDataGrid>
            al_colunasPesquisa = new List<UTEIS.FormataColunaDataGrid>();

        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;

        /// <summary>
        /// Id of the romaneio just inserted, read back from the POJO after InserirRegistro and
        /// reset to 0 after a successful commit.
        /// </summary>
        private int IdRomaneio;

        #region# INICIALIZAÇÃO

        public FrmRomaneioDetalhe()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills both dates with today, then searches before carregaCombo runs, so the first search
        /// runs with every combo at index -1 and applies no route or seller filter.
        /// </summary>
        private void FrmRomaneioDetalhe_Load(object sender, EventArgs e)
        {
            txtDataInicial.Text = DateTime.Now.Date.ToString();
            txtDataFinal.Text = DateTime.Now.Date.ToString();
            txtDataInicial.Focus();
            pesquisa();
            carregaCombo();
            // The target-route box is only shown when romaneios are generated per route;
            // btnSalvar_Click and GerarRomaneio check the same "R" setting.
            if (POJOS.ConfiguracaoSistema.TipoRomaneio == "R")
            {
                gbRota.Visible = true;
            }
        }

        #endregion

        #region# COMBOS DA PESQUISA

        /// <summary>
        /// Loads the route combos and the seller combo, where sellers are active people marked as
        /// seller with a pessoa_venda row. Each combo is reassigned from the helper's return value
        /// and then cleared to index -1, which pesquisa treats as no filter.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                //ROTA
                ctl_rota_id = UTEIS.UteisForms.carregaCombo(
                                                            "SELECT rota_id , nome_rota FROM rota (NOLOCK) ORDER BY nome_rota",
                                                            ctl_rota_id, "rota_id", "nome_rota");
                ctl_rota_id.SelectedIndex = -1;

                //ROTA
                ctl_rota2_id = UTEIS.UteisForms.carregaCombo(
                                                             "SELECT rota_id , nome_rota FROM rota (NOLOCK) ORDER BY nome_rota",
                                                             ctl_rota2_id, "rota_id", "nome_rota");
                ctl_rota2_id.SelectedIndex = -1;
                //VENDEDOR
                string strVendedor =
                    "select p.pessoa_id, p.nome_pessoa from pessoa P (NOLOCK) " +
                    " INNER JOIN pessoa_venda V (NOLOCK)ON(V.pessoa_id = P.pessoa_id) " +
                    " WHERE P.tipo_vendedor = 'S' AND P.inativo = 'N' " +
                    " ORDER BY p.nome_pessoa";


                ctl_vendedor_id = UTEIS.UteisForms.carregaCombo(strVendedor, ctl_vendedor_id, "pessoa_id", "nome_pessoa");
                ctl_vendedor_id.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Enter in the end date runs the search; since KeyPreview is on, the form's KeyDown
        /// handler also sees this Enter first and moves focus.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                pesquisa();
            }
        }

        #endregion

        #region# PESQUISA

        /// <summary>
        /// Only pre-sales with nf_saida_id &gt; 0 and romaneio_id = 0 are listed. Because all joins
        /// are inner joins, a pre-sale whose client lacks an address row, a matching city, a
        /// pessoa_venda row or a route does not appear at all.
        /// </summary>
        private void pesquisa()
        {
            String strSQL = "";
            strSQL =
                "SELECT  P.pre_venda_id , P.nome_cliente , V.nome_pessoa AS vendedor , " +
                "       P.data_emissao , p.total_pre_venda, R.nome_rota, c.nome_cidade " +
                "  FROM pre_venda P(NOLOCK) " +
                "  INNER JOIN pessoa V (NOLOCK)ON(V.pessoa_id = P.vendedor_id) " +

                "  INNER JOIN pessoa_endereco PE  (NOLOCk) " +
                "  ON (PE.pessoa_id = P.pessoa_id) " +
                "  INNER JOIN cidade C (NOLOCk) " +
                "  ON (C.cod_cidade = PE.codibge) " +

                "  INNER JOIN pessoa_venda PV (NOLOCK)ON(PV.pessoa_id = P.pessoa_id) " +
                "  INNER JOIN rota R (NOLOCK)ON(R.rota_id = PV.rota_id) " +

                "   WHERE P.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa + " AND " +

                "  P.data_emissao  BETWEEN '" + txtDataInicial.Text + "' AND '" + txtDataFinal.Text + "'" +
                "   AND P.nf_saida_id > 0 " +
                " AND P.romaneio_id = 0 ";

            // Filters are appended only when a combo item is selected; index -1, set on load or by
            // the undo buttons, drops the filter.
            if (ctl_rota2_id.SelectedIndex != -1)
            {
                strSQL += " AND R.rota_id = " + ctl_rota2_id.SelectedValue;
            }

            if (ctl_vendedor_id.SelectedIndex != -1)
            {
                strSQL += " AND P.vendedor_id = " + ctl_vendedor_id.SelectedValue;
            }

            try
            {
                // Binding comes before FormataPreVenda and totalRegistros because both read the
                // grid's columns and rows produced by this data source.
                gridPreVenda.DataSource = UTEIS.UteisForms.getDataTable(strSQL);
                FormataPreVenda();
                totalRegistros();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// RowCount needs no adjustment, as AllowUserToAddRows is false and the grid has no blank
        /// new-row line to subtract.
        /// </summary>
        private void totalRegistros()
        {
            // Atualiza a label com a quantidade registros
            lblTotalRegistros.Text = gridPreVenda.RowCount.ToString();
        }

        /// <summary>
        /// Builds eight column formats, the first for the checkbox column the designer adds as
        /// column 0 and then one per selected SQL column in SELECT order, so adding or reordering
        /// query columns requires the same change here. The checkbox entry is the only one with
        /// TravarColuna left empty.
        /// </summary>
        private void FormataPreVenda()
        {
            al_colunas.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "20";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pré-Venda";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cliente";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vendedor";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Emissão";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total";
            formataColunaDataGrid.TamanhoColuna = "100";
            // N2 shows the total with two decimals, e.g. 1234.5 as 1,234.50 under a culture using
            // those separators.
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Rota";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cidade";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            UTEIS.UteisForms.formataGrade1(gridPreVenda, al_colunas);
        }

        private void gridPreVenda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        #endregion


        /// <summary>
        /// Double-clicking removes the selected id from the hidden list of pre-sales to be linked.
        /// </summary>
        private void lstPreVenda_DoubleClick(object sender, EventArgs e)
        {
            if (lstPreVenda.Items.Count > 0)
            {
                // Remove o item selecinado.
                lstPreVenda.Items.RemoveAt(lstPreVenda.SelectedIndex);
            }
        }

        #region# BOTOES DA TELA


        private void btnSair_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        #endregion

        /// <summary>
        /// Rebuilds the list of ids from ticked rows; a checkbox cell never touched holds null,
        /// which the null check treats as unticked. Ids are stored as strings and converted back in
        /// GerarRomaneio.
        /// </summary>
        private void GerarLista()
        {
            lstPreVenda.Items.Clear();

            if (gridPreVenda.RowCount > 0)
            {
                foreach (DataGridViewRow dr in gridPreVenda.Rows)
                {
                    if (dr.Cells[0].Value != null && ((Boolean) dr.Cells[0].Value) == true)
                    {
                        var pre_venda_id = dr.Cells["pre_venda_id"].Value;

                        lstPreVenda.Items.Add(pre_venda_id.ToString());

                    }
                }
            }
        }

        /// <summary>
        /// In route mode the route name must not be empty before anything is written. An empty
        /// selection still proceeds and inserts a romaneio header with no pre-sales linked.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (POJOS.ConfiguracaoSistema.TipoRomaneio == "R" && ctl_rota_id.Text == "")
            {
                MessageBox.Show("Necessário ter uma rota!", "Aviso",
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }


            //GERAR ALISTA//
            GerarLista();

            try
            {
                conexaoSQL_TRAN = new DB.ConexaoSql();
                // The using block disposes the connection on both success and error, so an
                // exception from GerarRomaneio leaves the transaction uncommitted when the
                // connection closes.
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmRomaneioDAO = new RomaneioDAO(conn_TRAN);
                    rmPreVendaDAO = new PreVendaDAO(conn_TRAN);

                    // Both DAOs share this connection and receive this transaction, so the header
                    // insert and every pre-sale update commit together or not at all.
                    tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                    //GerarRomaneio//

                    GerarRomaneio();
                    tran.Commit();

                    MessageBox.Show("Romaneio gerado com sucesso!", "Aviso",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    IdRomaneio = 0;
                    // After commit the search is run again and the hidden list cleared, so the
                    // next save starts from the grid's current state.
                    pesquisa();
                    lstPreVenda.Items.Clear();
                    ctl_rota_id.SelectedValue = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


        /// <summary>
        /// Route id stays 0 unless route mode is on. The new romaneio id is taken from the POJO
        /// after the insert, so InserirRegistro is relied on to fill romaneio_id before the
        /// pre-sale loop uses it.
        /// </summary>
        private void GerarRomaneio()
        {
            try
            {
                int ctl_rota = 0;

                if (POJOS.ConfiguracaoSistema.TipoRomaneio == "R")
                {
                    ctl_rota = (int) ctl_rota_id.SelectedValue;
                }

                POJOS.Romaneio _romaneio = new POJOS.Romaneio();

                _romaneio.rota_id = ctl_rota;
                _romaneio.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                _romaneio.observacao = ctl_observacao.Text;
                _romaneio.empresa_id = UTEIS.UteisEmpresa.IdEmpresa;

                rmRomaneioDAO.InserirRegistro(_romaneio, tran);

                IdRomaneio = _romaneio.romaneio_id;

                foreach (string pre_venda_id in lstPreVenda.Items)
                {
                    rmPreVendaDAO.AtualizarRomaneio(IdRomaneio, Convert.ToInt32(pre_venda_id.ToString()), tran);
                }
            }
            catch (Exception ex)
            {
                // Rethrowing sends the error to btnSalvar_Click, whose catch skips tran.Commit and
                // shows the message.
                throw ex;
            }
        }

        /// <summary>
        /// KeyPreview lets the form see keys before the focused control: Enter moves focus forward,
        /// Shift+Enter backward, and Escape closes the form the same way btnSair does.
        /// </summary>
        private void FrmRomaneioDetalhe_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }

            if(e.KeyCode == Keys.Escape)
            {
                Dispose();
            }
        }

        /// <summary>
        /// Clearing the route combo to index -1 removes the route filter from the next search.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ctl_rota2_id.SelectedIndex = -1;
        }

        /// <summary>
        /// Clearing the seller combo to index -1 removes the seller filter from the next search.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            ctl_vendedor_id.SelectedIndex = -1;
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            pesquisa();
        }

        private void btnSelecionarTodos_Click(object sender, EventArgs e)
        {
            MarcarTodas();
        }

        /// <summary>
        /// Ticks column 0 of every row; GerarLista then picks up all of them on save.
        /// </summary>
        private void MarcarTodas()
        {
            try
            {
                var qtdRegistro = gridPreVenda.RowCount;

                if (qtdRegistro > 0)
                {
                    foreach (DataGridViewRow dr in gridPreVenda.Rows)
                    {
                        dr.Cells[0].Value = true;
                    }
                }
            }
            catch(Exception)
            {
				throw;
            }
        }

        /// <summary>
        /// On each row paint every row is recolored: yellow when ticked, white when explicitly
        /// unticked, and rows whose checkbox is still null keep their current color.
        /// </summary>
        private void gridPreVenda_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            foreach (DataGridViewRow dr in gridPreVenda.Rows)
            {
                if (dr.Cells[0].Value != null)
                {
                    if ((bool)dr.Cells[0].Value == true)
                    {
                        dr.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                    }
                    else if ((bool)dr.Cells[0].Value == false)
                    {
                        dr.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    }
                }
            }
        }
    }
}
