/*
 * Event handlers and helpers for the manifest document detail form. BuscaModelo fills the model
 * name label from a database lookup. The emitter-type combo switches which of the NF-e and CT-e
 * count fields is editable and fills the editable one with the CT-e grid's row count. Grid
 * double-clicks and buttons load or delete contractors and pick a CT-e key. F2 on the product code
 * opens a search dialog, and Enter on the unloading CEP saves an unloading record and returns the
 * form to the same manifest.
 */
using DB;
using DAO;
using POJOS;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmNfSaidaManifestoDocumentoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Looks up the fiscal document type for the model code and writes its name to
        /// lbl_nome_modelo. Any exception is logged under "FrmNfSaidaDetalhes" and shown in a
        /// message box, so nothing is thrown to the caller.
        /// </summary>
        private void BuscaModelo(string Modelo)
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection sqlCon = conexaoSql.Open())
                {
                    TipoDocumentoFiscalDAO tipoDocumentoFiscalDAO = new TipoDocumentoFiscalDAO(sqlCon);
                    POJOS.TipoDocumentoFiscal tipoDocumentoFiscalPojo = null;
                    tipoDocumentoFiscalPojo = tipoDocumentoFiscalDAO.LocalizarRegistroModelo(Modelo);
                   
                    // A null result means no matching model, so the label is cleared rather than
                    // left showing a name from an earlier lookup.
                    if (tipoDocumentoFiscalPojo != null)
                    {
                        lbl_nome_modelo.Text = tipoDocumentoFiscalPojo.nome_tipo_documento_fiscal;
                    }
                    else
                    {
                        lbl_nome_modelo.Text = "";
                    }
                    // Close is called on the helper before the using block disposes sqlCon.
                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "BuscaModelo", ex.Message);
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        private void btnLocalizarCte_Click(object sender, EventArgs e)
        {
            var form = new FrmNfSaidaManifestoDocumentoPesquisaCte();
            // Only an OK result copies the chosen key, so a cancelled dialog leaves ctl_chCTe as
            // it was.
            if (form.ShowDialog() == DialogResult.OK)
            {
                ctl_chCTe.Text = form.ctl_chave_cte.Text;
            }
        }
        /// <summary>
        /// Index 1 makes the CT-e count editable and fills it from the grid, and index 2 does the
        /// same for the NF-e count. Each time, the other count is set to "0" and made read-only.
        /// Any other index, including -1 when nothing is selected, leaves both fields untouched.
        /// For example, with 3 rows and index 1, qCTe becomes "3" and qNFe becomes "0".
        /// </summary>
        private void SetarTipo()
        {
            if (ctl_tpEmit.SelectedIndex == 1)
            {
                ctl_qNFe.ReadOnly = true;

                ctl_qCTe.ReadOnly = false;
                ctl_qCTe.Text =  totalChaves().ToString();

                ctl_qNFe.Text = "0"; 
            }
            if (ctl_tpEmit.SelectedIndex == 2)
            {
                ctl_qNFe.ReadOnly = false;
                ctl_qNFe.Text = totalChaves().ToString();

                ctl_qCTe.ReadOnly = true;
                ctl_qCTe.Text = "0";
            }
        }
        /// <summary>
        /// DataGridView.RowCount includes the blank new-row line when the grid allows users to add
        /// rows.
        /// </summary>
        private int totalChaves()
        {
            return gridManifestacaoCte.RowCount;
        }
        private void ctl_tpEmit_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetarTipo();
        }
        private void gridManifestacaoContratantes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // When SituacaoNota returns false, the double-click does nothing.
            if (!SituacaoNota())
                return;

            if (gridManifestacaoContratantes.RowCount > 0)
            {
                // Column 0 of the current row is taken as the contractor record id. Focus then
                // moves to the name field.
                ctl_nf_saida_manifesto_documento_contratante_id.Text = gridManifestacaoContratantes.CurrentRow.Cells[0].Value.ToString();
                ctl_nome_contratante.Focus();
            }
        }      
        private void button3_Click_1(object sender, EventArgs e)
        {     
              // An empty id means no contractor is loaded, so there is nothing to delete.
              if (ctl_nf_saida_manifesto_documento_contratante_id.Text != "")
              {
                  excluirRegistroContratante(); 
              }
        }

        private void btnClonar_Click(object sender, EventArgs e)
        {
        }

        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            // This runs on every text change, including each keystroke and the assignment made
            // after the product search. Empty text is skipped, so clearing the field does not
            // trigger a lookup.
            if (ctl_produto_id.Text != "")
            {
                buscaProduto();
            }
        }

        private void ctl_produto_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }
        }

        /// <summary>
        /// Builds the search dialog's configuration: ht maps each visible caption to its SQL
        /// column, and a format entry per column is appended to al_colunasPesquisa. It then shows
        /// the dialog modally and copies the selected code back into ctl_produto_id.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            // Hashtable.Add throws on a duplicate key, so every caption must be unique.
            Hashtable ht = new Hashtable();
            ht.Add("Código", "P.produto_id");
            ht.Add("EAN", "P.ean_principal");
            ht.Add("Descrição", "P.nome_produto");
            ht.Add("NCM", "P.ncm");
            ht.Add("Referência", "P.referencia");
            ht.Add("Pr.Venda", "PC.preco_venda");

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "60";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "EAN";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "300";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "NCM";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Referência";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr.Venda";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            // "N2" shows the sale price with two decimal places.
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // NOLOCK reads without taking shared locks. The inner joins leave out any product
            // lacking a produto_estoque or produto_custo row.
            string strSQLAdicional = "SELECT P.produto_id , P.ean_principal,   P.nome_produto  , p.ncm ,  P.referencia  , pc.preco_venda   FROM produto P(NOLOCK)  INNER JOIN produto_estoque E (NOLOCK)ON(E.produto_id = P.produto_id)  INNER JOIN produto_custo PC (NOLOCK) ON (pc.produto_id = P.produto_id) ";
            FORMSPADRAO.FrmPesquisaPadrao PesquisarProdutos = new FORMSPADRAO.FrmPesquisaPadrao("FrmNfSaidaItens", "detalhe", ht, ctl_produto_id.Text, "Código Produto", "produto", al_colunasPesquisa, strSQLAdicional, "Descrição", "nome_produto", 0, "R", "", true);
            PesquisarProdutos.ShowDialog();
            // The dialog returns its selection through the shared
            // ConfiguracaoSistema.CodigoSelecionado. Assigning it raises TextChanged, which runs
            // buscaProduto when the value is non-empty.
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_produto_id.Focus();
        }

        /// <summary>
        /// Pressing Enter saves an unloading record with arguments 0 and "Descarregamento". If the
        /// save succeeds, the form is cleared and the manifest id is put back so the user stays on
        /// the same manifest.
        /// </summary>
        private void ctl_cep_descarregamento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!SituacaoNota())
                    return;

                if (SalvarRegistro(0,"Descarregamento"))
                {
                    // limparTextBoxes empties the id field too, which is why it is refilled on the
                    // next lines.
                    UteisForms.limparTextBoxes(this);
                    ctl_nf_saida_manifesto_documento_id.Text = "";
                    // IdManifesto must be read here, before it is reset to 0 on the next line.
                    ctl_nf_saida_manifesto_documento_id.Text = IdManifesto.ToString();
                    IdManifesto = 0;
                    ctl_nf_saida_manifesto_documento_id.Enabled = true;
                    ctl_nf_saida_manifesto_documento_id.Focus();

                }
            }
        }

        private void FrmNfSaidaManifestoDocumentoDetalhe_Shown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Designer-style disposal: components are released only when disposing is true, and
        /// base.Dispose always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
