/*
 * Handles some of the note-manifestation form's actions: rejecting the selected note inside a
 * transaction, re-running searches, and downloading a note's XML by its access key and saving it.
 * Database writes go through ManifestacaoNotaDAO. They use either the form-level conn_TRAN
 * connection with a transaction, or a connection opened and disposed within the call. The grid's
 * current row supplies the access key and the flag checked before download.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using FORMSPADRAO;
using System.Data.SqlClient;
using DAO;
using DB;
using UTEIS;
using POJOS;
using BLL;
using System.IO.Compression;
using ACBrConfig;

#endregion

namespace ESTOQUE {
    public partial class FrmManifestacaoNota : Form {
        /// <summary>
        /// When a transaction is passed, the form's conn_TRAN is used so the update joins that
        /// transaction. Otherwise a connection is opened for this call alone and null is passed as
        /// the transaction. Exceptions reach the caller.
        /// </summary>
        private void AtualizarXml(string XML, string ChaveNFe, SqlTransaction Tran) {
            try {
                if (Tran != null) {
                    ManifestacaoNotaDAO DAO = new ManifestacaoNotaDAO(conn_TRAN);
                    DAO.AtualizarXml(XML, ChaveNFe, Tran);
                }
                else {
                    using (SqlConnection conn = new ConexaoSql().Open()) {
                        ManifestacaoNotaDAO DAO = new ManifestacaoNotaDAO(conn);
                        DAO.AtualizarXml(XML, ChaveNFe, null);
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Despite its name, this handler asks whether to reject the note and calls
        /// AtualizarSituacao("R"). The commit happens only when that call returns true.
        /// </summary>
        private void carregarNotaFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            conexaoSQL_TRAN = new ConexaoSql();
            try
            {
                if (MessageBox.Show("Tem certeza que Deseja reprovar essa Nota?\nObs: Uma vez reprovada, não será possível aprovar mais !",
                                    "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // The connection and transaction are stored in form fields rather than locals,
                    // so other methods of the form can reach them while this block runs.
                    using (conn_TRAN = conexaoSQL_TRAN.Open())
                    {
                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                        if (AtualizarSituacao("R"))
                        {
                            tran.Commit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            PesquisaManifestacao();
        }

        private void btnNovaPesquisa_Click(object sender, EventArgs e)
        {
            LimparDados();
            // LimparDados runs before the search, so the search starts from whatever state it
            // resets.
            PesquisaManifestacao();
        }

        /// <summary>
        /// Uses its own connection with no transaction. Errors are shown to the user instead of
        /// being passed on.
        /// </summary>
        private void AtualizaLancamento(string chave) {
            try {
                using (SqlConnection conn = new ConexaoSql().Open()) {
                    ManifestacaoNotaDAO DAO = new ManifestacaoNotaDAO(conn);
                    DAO.AtualizarLancamento(chave, null);
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void downloadToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // iErro stays 0 unless something sets it. In that case, any exception below is
                // reported as a corrupted XML message rather than its own text.
                iErro = 0;
                if (gridManifestacao.RowCount > 0) {
                    // Fixed grid column positions are used: 0 holds the code, 12 the company name,
                    // 1 the access key and 15 the acknowledgment flag.
                    Int32 Codigo = Convert.ToInt32(gridManifestacao.CurrentRow.Cells[0].Value.ToString());
                    String NomeEmpr = gridManifestacao.CurrentRow.Cells[12].Value.ToString();
                    String ChaveNFe = gridManifestacao.CurrentRow.Cells[1].Value.ToString();
                    // An "N" in column 15 means the operation has not been acknowledged yet, and
                    // the download stops here.
                    if (gridManifestacao.CurrentRow.Cells[15].Value.ToString() == "N")
                    {
                        MessageBox.Show("É necessário dar Ciência da Operação antes de fazer o download do XML !", "A T E N Ç Ã O ",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    String xml_completo = "";
                    if (MessageBox.Show("Deseja realmente fazer o Download desta nota? " + ChaveNFe + " ? ", "Diamante Retaguarda",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                        UteisNFeAcbr UteisMDFe = new UteisNFeAcbr();
                        DadoNFeRetorno dadoNFe = new UteisNFeAcbr().DistribuicaoDFePorChaveNFe(ChaveNFe, 0);
                        // A null result leaves xml_completo empty, which sends the flow to the
                        // error message below.
                        if (dadoNFe != null){
                            xml_completo = dadoNFe.xml_evento;
                        }
                        // The returned XML is logged before it is checked, so an empty result is
                        // logged too.
                        UteisForms.ArquivoLog(ArquivoMensagem, "uNFe.DistribuicaoDFePorChaveNFe: " + xml_completo);
                        String Resultado = "";
                        if (xml_completo != "") {
                            // Passing null saves the XML on a separate connection with no
                            // transaction. The grid is then refreshed to show the change.
                            AtualizarXml(xml_completo, ChaveNFe, null);
                            MessageBox.Show("Download concluido com sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            PesquisaManifestacao();
                        }
                        else {
                            MessageBox.Show("Erro ao fazer o download !\n" + Resultado, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex) {
                if (iErro == 0) {
                    MessageBox.Show("Arquivo XML corrompido. \nfaça o download do XML, novamente.", "A T E N Ç Ã O ",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
    }
}
