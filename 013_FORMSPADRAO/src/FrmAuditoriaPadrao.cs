using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DB;

namespace FORMSPADRAO
{
    /// <summary>
    /// The audit rows written for one screen (auditoria.nome_form), newest first. Opened by the main
    /// window's Auditoria entry and by the detail screens' Auditoria button; the caller checks the "AU" permission.
    /// </summary>
    public class FrmAuditoriaPadrao : Form
    {
        public FrmAuditoriaPadrao(string nomeForm)
        {
            Text = "Auditoria - " + nomeForm;
            Size = new Size(800, 450);
            StartPosition = FormStartPosition.CenterParent;
            DataTable dados = new DataTable();
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlCommand cmd = new SqlCommand("SELECT data_cadastro, usuario_id, operacao, descricao FROM auditoria (NOLOCK) WHERE nome_form = @nome_form ORDER BY auditoria_id DESC", conn))
            {
                cmd.Parameters.AddWithValue("@nome_form", nomeForm);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) da.Fill(dados);
            }
            Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = dados, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells });
        }
    }
}
