/*
 * Builds a purchases-by-supplier report from a date range plus optional model, supplier and
 * operation-nature filters, summing purchase invoice values per supplier name and showing them
 * through RelPadrao. On load both date boxes get the server date and both combos are filled with
 * nothing selected. btnAuditoria_Click validates the dates, starts Filtro with the date line,
 * appends the clauses from retornaFiltro and runs the query through CarregaDados. Typing a
 * supplier id looks up its name into lblFornecedor, and F2 opens a search dialog that writes the
 * chosen id back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using UTEIS;
using POJOS;
using BLL;
using DAO;
using FORMSPADRAO;
using RELATORIOS;
using DB;


namespace ESTOQUE
{
    public partial class FrmComprasFornecedor : FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Readable list of the filters in use, one line each, passed to the report; rebuilt on
        /// each report request and extended by retornaFiltro.
        /// </summary>
        private string Filtro = "";

        public FrmComprasFornecedor()
        {
            InitializeComponent();
        }

        private void FrmComprasFormaPagamento_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
            carregaCombo();
        }

        private void carregaCombo()
        {
            try
            {
                // The description joins code and name with ' - ', which retornaFiltro relies on
                // when it takes the first two characters as the model code; the field is
                // reassigned to the combo UteisForms.carregaCombo returns.
                ctl_tipo_documento_fiscal_id = UteisForms.carregaCombo(" SELECT tipo_documento_fiscal_id , cod_tipo_documento_fiscal + ' - ' + nome_tipo_documento_fiscal AS descricao  FROM tipo_documento_fiscal  (NOLOCK) ", ctl_tipo_documento_fiscal_id, "tipo_documento_fiscal_id", "descricao");
                // Starting with no item selected makes retornaFiltro skip this filter until the
                // user picks one.
                ctl_tipo_documento_fiscal_id.SelectedIndex = -1;

                // Only rows whose tipo column is 'E' are offered; the value member is the id that
                // retornaFiltro puts into the SQL.
                ctl_natureza_operacao_id = UteisForms.carregaCombo(" SELECT natureza_operacao_id , nome_natureza   FROM natureza_operacao (NOLOCK) where tipo = 'E' ", ctl_natureza_operacao_id , "natureza_operacao_id", "nome_natureza");
                ctl_natureza_operacao_id.SelectedIndex = -1;

            }
            catch (Exception Ex)
            {
                // A failure in the first query also leaves the second combo unfilled, since both
                // run in this one try.
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void button3_Click(object sender, EventArgs e)
        {
            ctl_tipo_documento_fiscal_id.SelectedValue = -1;
        }

   

        private void button4_Click(object sender, EventArgs e)
        {
            // Emptying the id also fires ctl_fornecedor_id_TextChanged, which blanks
            // lblFornecedor.
            ctl_fornecedor_id.Text = "";
        }

        private void button5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns ' AND ...' clauses that go after the fixed WHERE conditions in
        /// btnAuditoria_Click and, as a side effect, adds one Filtro line per clause, so it must
        /// run after Filtro is reset there. A filter counts as set only when its control's
        /// displayed text is not empty.
        /// </summary>
        private string retornaFiltro()
        {
            string sWhere = "";

            if (ctl_tipo_documento_fiscal_id.Text != "")
            {
                // For a description such as '01 - X' this appends ' AND NE.modelo = 01', an
                // unquoted number.
                sWhere = sWhere + " AND NE.modelo = " + ctl_tipo_documento_fiscal_id.Text.Substring(0, 2);
                Filtro = Filtro + "Modelo : " + ctl_tipo_documento_fiscal_id.Text + "\n";
            }

            if (ctl_fornecedor_id.Text != "")
            {
                int idFornecedor;
                // Text that is not a whole number leaves idFornecedor at 0, so the clause then
                // filters on id 0.
                int.TryParse(ctl_fornecedor_id.Text, out idFornecedor);
                sWhere = sWhere + " AND NE.fornecedor_id = " + idFornecedor;
                Filtro = Filtro + "Fornecedor : " + ctl_fornecedor_id.Text + "\n";
            }

            if (ctl_natureza_operacao_id.Text != "")
            {
                // The test reads Text, but the clause uses SelectedValue, the natureza_operacao_id
                // bound in carregaCombo.
                sWhere = sWhere + " AND NE.natureza_operacao_id = " + ctl_natureza_operacao_id.SelectedValue.ToString();
                Filtro = Filtro + "Natureza de operação : " + ctl_natureza_operacao_id.Text + "\n";
            }

            return sWhere;

        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {


                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Filtro = "";
                // Assigning rather than appending drops the filter lines of any earlier request.
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n"; 

                DateTime dataInicial;
                DateTime dataFinal;
                DateTime.TryParse(ctl_data_inicial.Text, out dataInicial);
                DateTime.TryParse(ctl_data_final.Text, out dataFinal);

                // Dates are written as yyyy-MM-ddTHH:mm:ss with the invariant culture, which SQL
                // Server reads the same under any language setting; BETWEEN includes both ends.
                // Only rows of the current company with status 'F' or 'X' are summed.
                string sql = " SELECT  P.nome_pessoa , SUM(NE.valor_nf) AS VALOR " +
                    "   FROM nf_entrada NE(NOLOCK)  INNER JOIN pessoa P(NOLOCK) ON NE.fornecedor_id = p.pessoa_id " +
                    " WHERE NE.empresaid = " + UteisEmpresa.IdEmpresa  + " " +
                    "AND NE.status_nf_entrada IN ('F','X') AND " +
                    "  NE.data_entrada BETWEEN '" + dataInicial.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'" +
                    " AND '" + dataFinal.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'";


                ArrayList Lista = null;

                string sNomeRel = "" ;

                // The extra clauses must precede GROUP BY, which yields one row per supplier name
                // with its summed valor_nf.
                sql = sql + retornaFiltro() + " GROUP BY p.nome_pessoa  ";

                Lista = CarregaDados(sql);

                sNomeRel = "rptComprasFornecedor.rdlc";

                // The list is bound to rptComprasFornecedor.rdlc under the dataset name
                // DtsCompras, with Filtro passed alongside.
                RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, Lista, sNomeRel, "DtsCompras",this.Filtro, "");

                rel.ShowDialog();




            }
            catch (Exception  )
            {
                
                throw;
            }
        }

        /// <summary>
        /// Runs the given SQL through NfEntradaDAO.RelCompraForncedor and copies each NfEntrada
        /// into an ArrayList; any exception is shown and null is returned.
        /// </summary>
        private ArrayList CarregaDados(string Sql )
        {
            try
            {
                DB.ConexaoSql cd = new DB.ConexaoSql();

                using (System.Data.SqlClient.SqlConnection con = cd.Open())
                {

                    NfEntradaDAO dao = new NfEntradaDAO(con);

                    var list = new ArrayList();
                    // carrega os registros.
                    foreach (NfEntrada objFP in dao.RelCompraForncedor(Sql))
                    {
                        list.Add(objFP);
                    }
                    cd.Close();
                    return list;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
                return null;

            }

        }

        private void button7_Click(object sender, EventArgs e)
        {
            ctl_natureza_operacao_id.SelectedValue = -1;
        }

        /// <summary>
        /// Every edit of the id queries the database; an empty box only blanks the name.
        /// </summary>
        private void ctl_fornecedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_fornecedor_id.Text != "")
            {
                BuscaPessoa(ctl_fornecedor_id.Text, "FO");
            }
            else 
            {
                lblFornecedor.Text = "";
            }

        }


        /// <summary>
        /// 'FO' and 'FA' choose the flag column passed to LocalizarRegistroTipoPessoa; any other
        /// code leaves it empty. Only 'FO' writes the found name, and when no record is found the
        /// label keeps its old text. Non-numeric ids make Convert.ToInt32 throw, which the catch
        /// shows.
        /// </summary>
        private void BuscaPessoa(string IdPessoa, string Tipo)
        {
            string sTipoPessoa = "";

            try
            {



                if (Tipo == "FO")
                {
                    sTipoPessoa = "tipo_fornecedor";
                }

                if (Tipo == "FA")
                {
                    sTipoPessoa = "tipo_fabricante";
                }



                DB.ConexaoSql cs = new DB.ConexaoSql();

                using (System.Data.SqlClient.SqlConnection con = cs.Open())
                {

                    PessoaDAO dao = new PessoaDAO(con);
                    POJOS.Pessoa obj = null;

                    obj = dao.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), sTipoPessoa);

                    if (obj != null)
                    {
                        if (Tipo == "FO")
                        {
                            lblFornecedor.Text = obj.nome_pessoa;
                        }

                    }

                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void ctl_fornecedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaPesquisaFornecedor("FO");
            }
        }

        /// <summary>
        /// Opens FrmPesquisaPadrao over people whose flag column is 'S'. htCampos maps each grid
        /// caption to its column, and ListaColunas gives widths 90, 130 and 400, with only Código
        /// marked in AlinharColuna.
        /// </summary>
        private void CarregaPesquisaFornecedor(string Tipo)
        {
            string sTipoPessoa = "";

            Hashtable htCampos = new Hashtable();
            htCampos.Add("Código", "pessoa_id");
            htCampos.Add("Nome", "nome_pessoa");
            htCampos.Add("Razão Social", "razao_social");

            UTEIS.FormataColunaDataGrid objForm = null;
            List<UTEIS.FormataColunaDataGrid> ListaColunas = new List<UTEIS.FormataColunaDataGrid>();

            objForm = new UTEIS.FormataColunaDataGrid();
            objForm.NomeColuna = "Código";
            objForm.TamanhoColuna = "90";
            objForm.FormatoColuna = "";
            objForm.InvisivelColuna = "";
            objForm.TravarColuna = "";
            objForm.AlinharColuna = "X";
            ListaColunas.Add(objForm);

            objForm = new UTEIS.FormataColunaDataGrid();
            objForm.NomeColuna = "Nome";
            objForm.TamanhoColuna = "130";
            objForm.FormatoColuna = "";
            objForm.InvisivelColuna = "";
            objForm.TravarColuna = "";
            objForm.AlinharColuna = "";
            ListaColunas.Add(objForm);

            objForm = new UTEIS.FormataColunaDataGrid();
            objForm.NomeColuna = "Razão Social";
            objForm.TamanhoColuna = "400";
            objForm.FormatoColuna = "";
            objForm.InvisivelColuna = "";
            objForm.TravarColuna = "";
            objForm.AlinharColuna = "";
            ListaColunas.Add(objForm);

            if (Tipo == "FO")
            {
                sTipoPessoa = "tipo_fornecedor";
            }

            if (Tipo == "FA")
            {
                sTipoPessoa = "tipo_fabricante";
            }


            // With a kind other than 'FO' or 'FA' the column name here is empty.
            string strSql = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE " + sTipoPessoa + " = 'S' ";


            if (Tipo == "FO")
            {
                FrmPesquisaPadrao f = new FrmPesquisaPadrao("FrmComprasProduto", "detalhe", htCampos, ctl_fornecedor_id.Text, "Nome", "pessoa", ListaColunas, strSql, "Nome", "nome_pessoa", 0, "R", "", true);

                f.ShowDialog();
                // The dialog leaves its choice in the static
                // ConfiguracaoSistema.CodigoSelecionado; when this changes the text, TextChanged
                // refreshes lblFornecedor.
                ctl_fornecedor_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
                ctl_fornecedor_id.Focus();
            }

        }






    }
}
