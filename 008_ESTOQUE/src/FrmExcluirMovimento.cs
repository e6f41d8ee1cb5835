/*
 * Deletes, after a yes/no confirmation, all records that NfSaidaDAO returns for a fixed filter and
 * the typed date range. The Confirmar handler shows a wait cursor around excluirRegistro.
 * excluirRegistro asks the question and, on Yes, calls notas_saida. notas_saida opens a SQL
 * connection, loads the matching records and hands each one to NfSaidaBll.ExcluirRegistro.
 */
using BLL;
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmExcluirMovimento: Form
    {
        private readonly NfSaidaBll bll = new NfSaidaBll();
        public FrmExcluirMovimento()
        {
             InitializeComponent();

         
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            excluirRegistro();
            
            this.Cursor = Cursors.Default;
        }

        private bool notas_saida()
        {
            try
            {
                using (SqlConnection con = new ConexaoSql().Open())
                {

                    
                    NfSaidaDAO dao =new NfSaidaDAO(con);
                    // Besides the fixed model, status, series and current-company conditions, the
                    // two masked-box texts go between quotes exactly as typed in the 00/00/0000
                    // mask shape, and BETWEEN includes both end dates.
                    string filtro = " WHERE  NS.modelo = '65' AND NS.status_sefaz = 1  and NS.serie  >= 300 AND NS.empresa_id = " + UteisEmpresa.IdEmpresa+"  AND NS.DATA_SAIDA BETWEEN '"
                        +this.txtDataInicial.Text+"' AND '"+this.txtDataFinal.Text+"'";

                    foreach (NfSaida v in dao.TodosRegistros(filtro)) 
                    {
                        // Each record is deleted under the form name "FrmNfSaidaDetalhe", not this
                        // form's own Name.
                        bll.ExcluirRegistro(v, "FrmNfSaidaDetalhe");
                       
                    }
                    MessageBox.Show("Movimento Excluido ", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

            }
            catch (Exception)
            {
                // An exception from connecting, loading or deleting ends here with false and no
                // message, so excluirRegistro's catch never sees it.
                return false;
            }


        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Movimento  ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                {
                    notas_saida();
                  
                }
                
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Dispose();
        }
    }
}
