/*
 * The form fills its selection lists when it loads. The three ACBr SSL selectors are bound to
 * their enums. Label models, stock locations and payment locations are bound to SQL query results.
 * The saved system configuration and the printers are loaded after that. Each stock-location and
 * payment-location loader opens its own connection, binds a DataTable to one combo box with
 * ValueMember as the id column and DisplayMember as the name, and closes the connection again.
 */
using ACBrConfig;
using BLL;
using POJOS;
using System;
using System.Windows.Forms;

namespace FORMS
{
    public partial class FrmConfiguracaoSistema : Form
    {
        private ProdutoBll produtoBll = new ProdutoBll();

        public FrmConfiguracaoSistema()
        {
            InitializeComponent();
            // The ACBr NFe instance is created right after the designer controls, so it exists
            // before the Load handler runs.
            ACBrNFe = new ACBrLib.NFe.ACBrNFe("", "");
        }

        private void FrmConfiguracaoSistema_Load(object sender, EventArgs e)
        {
            // Each selector is bound to the values of its ACBr SSL enum, with cryWinCrypt,
            // httpWinHttp and xsLibXml2 passed as the given value.
            cmbCrypt.EnumDataSource<ACBrLib.Core.DFe.SSLCryptLib>(ACBrLib.Core.DFe.SSLCryptLib.cryWinCrypt);
            cmbHttp.EnumDataSource<ACBrLib.Core.DFe.SSLHttpLib>(ACBrLib.Core.DFe.SSLHttpLib.httpWinHttp);
            cmbXmlSign.EnumDataSource<ACBrLib.Core.DFe.SSLXmlSignLib>(ACBrLib.Core.DFe.SSLXmlSignLib.xsLibXml2);

            // The list loaders run before carregaConfiguracaoSistema, so the combo boxes already
            // hold their items when that method runs.
            carregaModelosEtiquetas();
            carregaLocalEstoqueOrcamento();
            carregaLocalEstoqueEntrada();
            carregaLocalEstoqueSaida();
            carregaLocalEstoquePreVenda();
            carregaLocalPagamento();
            carregaCombo();
            carregaConfiguracaoSistema();
            carregaImpressoras();

            // Only the exact value "N" removes the restaurant tab. Any other value, null included,
            // keeps it.
            if (ConfiguracaoSistema.ModuloRestaurante == "N")
            {
                tbConfig.TabPages.Remove(tabRestaurante);
            }

        }

        private void carregaModelosEtiquetas()
        {

            // tipoEtiqueta stays 0, so the query lists only models whose tipo_impressao is 0,
            // ordered by name.
            int tipoEtiqueta = 0;
            tipoEtiqueta = 0;
            try
            {
                // carregaCombo returns the combo box, and that return value is assigned back to
                // the field.
                ctl_modelo_etiqueta = UTEIS.UteisForms.carregaCombo("SELECT etiquetas_modelo_id , nome_etiquetas_modelo  FROM etiquetas_modelo (NOLOCK) WHERE tipo_impressao = " + tipoEtiqueta.ToString() + " ORDER BY nome_etiquetas_modelo", ctl_modelo_etiqueta, "etiquetas_modelo_id", "nome_etiquetas_modelo");
                ctl_modelo_etiqueta.Update();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void carregaLocalPagamento()
        {
            DB.ConexaoSql conn = new DB.ConexaoSql();
            // The using block disposes the connection even if the query throws. The explicit Close
            // runs only when binding succeeds.
            using (System.Data.SqlClient.SqlConnection conexao = conn.Open())
            {
                DAO.CondicaoPagamentoDAO dao = new DAO.CondicaoPagamentoDAO(conexao);
                txtLocalPagamento.DropDownStyle = ComboBoxStyle.DropDownList;

                // The payment locations are not filtered by company, unlike the stock-location
                // queries below.
                txtLocalPagamento.DataSource = dao.getDataTable("SELECT local_pagamento_id , nome_local_pagamento  FROM local_pagamento (NOLOCK)");
                txtLocalPagamento.ValueMember = "local_pagamento_id";
                txtLocalPagamento.DisplayMember = "nome_local_pagamento";
                // Setting the index to -1 leaves no payment location preselected. The
                // stock-location combos keep whatever row the binding selects, usually the first
                // one.
                txtLocalPagamento.SelectedIndex = -1;
                txtLocalPagamento.Update();
                conn.Close();
            }
        }

        private void carregaLocalEstoquePreVenda()
        {
            DB.ConexaoSql conn = new DB.ConexaoSql();
            using (System.Data.SqlClient.SqlConnection conexao = conn.Open())
            {
                DAO.ProdutoDAO dao = new DAO.ProdutoDAO(conexao);
                txtLocalEstoquePreVenda.DropDownStyle = ComboBoxStyle.DropDownList;

                // The current company id is concatenated into the query, so only that company's
                // stock locations are listed.
                txtLocalEstoquePreVenda.DataSource = dao.getDataTable(" SELECT local_estoque_id,  nome FROM local_estoque (NOLOCK) WHERE empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa);
                txtLocalEstoquePreVenda.ValueMember = "local_estoque_id";
                txtLocalEstoquePreVenda.DisplayMember = "nome";
                txtLocalEstoquePreVenda.Update();
                conn.Close();
            }
        }

        private void carregaLocalEstoqueOrcamento()
        {
            DB.ConexaoSql conn = new DB.ConexaoSql();
            using (System.Data.SqlClient.SqlConnection conexao = conn.Open())
            {
                DAO.ProdutoDAO dao = new DAO.ProdutoDAO(conexao);
                txtLocalEstoqueOrcamento.DropDownStyle = ComboBoxStyle.DropDownList;

                // The query is the same as in the pre-sale loader, so all four stock-location
                // combos offer the same rows.
                txtLocalEstoqueOrcamento.DataSource = dao.getDataTable(" SELECT local_estoque_id,  nome FROM local_estoque (NOLOCK)  WHERE empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa);
                txtLocalEstoqueOrcamento.ValueMember = "local_estoque_id";
                txtLocalEstoqueOrcamento.DisplayMember = "nome";
                txtLocalEstoqueOrcamento.Update();
                conn.Close();
            }

        }
        /// <summary>
        /// Entry stock locations use the same company filter and binding as the other stock combos.
        /// </summary>
        private void carregaLocalEstoqueEntrada()
        {
            DB.ConexaoSql conn = new DB.ConexaoSql();
            using (System.Data.SqlClient.SqlConnection conexao = conn.Open())
            {
                DAO.ProdutoDAO dao = new DAO.ProdutoDAO(conexao);
                txtLocalEstoqueEntrada.DropDownStyle = ComboBoxStyle.DropDownList;

                txtLocalEstoqueEntrada.DataSource = dao.getDataTable(" SELECT local_estoque_id,  nome FROM local_estoque (NOLOCK) WHERE empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa);
                txtLocalEstoqueEntrada.ValueMember = "local_estoque_id";
                txtLocalEstoqueEntrada.DisplayMember = "nome";
                txtLocalEstoqueEntrada.Update();
                conn.Close();
            }
        }
        /// <summary>
        /// Exit stock locations use the same company filter and binding as the other stock combos.
        /// </summary>
        private void carregaLocalEstoqueSaida()
        {
            DB.ConexaoSql conn = new DB.ConexaoSql();
            using (System.Data.SqlClient.SqlConnection conexao = conn.Open())
            {
                DAO.ProdutoDAO dao = new DAO.ProdutoDAO(conexao);
                txtLocalEstoqueSaida.DropDownStyle = ComboBoxStyle.DropDownList;

                // Each stock-location loader runs its own query on its own connection.
                txtLocalEstoqueSaida.DataSource = dao.getDataTable(" SELECT local_estoque_id,  nome FROM local_estoque (NOLOCK) WHERE empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa);
                txtLocalEstoqueSaida.ValueMember = "local_estoque_id";
                txtLocalEstoqueSaida.DisplayMember = "nome";
                txtLocalEstoqueSaida.Update();
                conn.Close();
            }
        }

    }

}
