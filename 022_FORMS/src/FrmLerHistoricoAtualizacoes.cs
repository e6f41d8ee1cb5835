/*
 * Shows the text of one update-history entry in a rich text box that fills the window. On load it
 * also calls HistoricoAtualizacoesDAO.AtualizaStatus for that entry's id on a new connection. The
 * form has no control box, so Escape is the key that closes it.
 */
using POJOS;

using System;
using System.Windows.Forms;

namespace FORMS
{
    public partial class FrmLerHistoricoAtualizacoes : Form
    {
        private string _Descricao = "";
        private int _IdHistoricoAtualizacoes;

        public FrmLerHistoricoAtualizacoes(string Descricao, int IdHistoricoAtualizacoes)
        {
            InitializeComponent();
            _Descricao = Descricao;
            _IdHistoricoAtualizacoes = IdHistoricoAtualizacoes;
        }

        private void FrmLerHistoricoAtualizacoes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves to the next control, and Shift+Enter moves to the previous one.
                SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
            }
        }

        private void FrmLerHistoricoAtualizacoes_Load(object sender, EventArgs e)
        {
            // The text is assigned before the status update, so it still appears if that update
            // fails.
            ctl_descricao.Text = _Descricao;

            AtualizaHistoricoAtualizacoes();
        }

        private void AtualizaHistoricoAtualizacoes()
        {
            try
            {
                using (System.Data.SqlClient.SqlConnection con = new DB.ConexaoSql().Open())
                {
                    DAO.HistoricoAtualizacoesDAO dao = new DAO.HistoricoAtualizacoesDAO(con);
                    HistoricoAtualizacoes pojo = new HistoricoAtualizacoes();

                    // Any error is reported in a message box and the form stays open.
                    dao.AtualizaStatus(_IdHistoricoAtualizacoes);
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "Aviso",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
