/*
 * Sets the route, the salesperson or both for the customers returned by
 * UteisForms.getlistaAlteradosUteis. The controls are built in code; Load fills the route combo
 * from rota and the salesperson combo from pessoa rows with tipo_vendedor 'S'. Both combos start
 * with no choice. Salvar joins the customer ids and calls the route update, the salesperson update
 * or both, depending on which combos have a choice. An empty or null list stops before any
 * database work.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DAO;
using DB;
using UTEIS;

namespace FORMSPADRAO
{
    /// <summary>
    /// Sets the route and/or the salesperson of the customers ticked in the list (UteisForms.getlistaAlteradosUteis),
    /// through PessoaDAO.AtualizaRota / AtualizaVendedor. Opened by FORMS.FrmCliente's group change.
    /// </summary>
    public class FrmDefinirRotaVendedor : Form
    {
        ComboBox ctl_rota_id = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 100, Top = 15, Width = 260 };
        ComboBox ctl_vendedor_id = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 100, Top = 50, Width = 260 };
        Button btnSalvar = new Button { Text = "Salvar", Left = 200, Top = 90, Width = 75 };
        Button btnSair = new Button { Text = "Sair", Left = 285, Top = 90, Width = 75 };

        public FrmDefinirRotaVendedor()
        {
            Text = "Definir Rota / Vendedor";
            ClientSize = new System.Drawing.Size(380, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Controls.AddRange(new Control[] { new Label { Text = "Rota:", Left = 15, Top = 18, Width = 80 }, ctl_rota_id,
                new Label { Text = "Vendedor:", Left = 15, Top = 53, Width = 80 }, ctl_vendedor_id, btnSalvar, btnSair });
            btnSalvar.Click += btnSalvar_Click;
            btnSair.Click += (s, e) => Close();
            Load += (s, e) =>
            {
                // The fields are replaced by what carregaCombo returns, and these are the combos
                // btnSalvar_Click reads.
                ctl_rota_id = UteisForms.carregaCombo("SELECT rota_id, nome_rota FROM rota (NOLOCK) ORDER BY nome_rota", ctl_rota_id, "rota_id", "nome_rota");
                ctl_vendedor_id = UteisForms.carregaCombo("SELECT pessoa_id, nome_pessoa FROM pessoa (NOLOCK) WHERE tipo_vendedor = 'S' ORDER BY nome_pessoa", ctl_vendedor_id, "pessoa_id", "nome_pessoa");
                // With no item selected, SelectedValue is null, so a combo the user leaves
                // untouched changes nothing on save.
                ctl_rota_id.SelectedIndex = ctl_vendedor_id.SelectedIndex = -1;
            };
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            var lista = UteisForms.getlistaAlteradosUteis();
            if (lista == null || lista.Count == 0) { MessageBox.Show("Nenhum cliente selecionado.", "Aviso"); return; }
            // The ids become one comma-separated text for the DAO, e.g. customers 12 and 40 give
            // "12,40".
            string pessoas = string.Join(",", lista.Select(p => p.Id));
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                var dao = new PessoaDAO(conn);
                if (ctl_rota_id.SelectedValue != null) dao.AtualizaRota(Convert.ToInt32(ctl_rota_id.SelectedValue), pessoas);
                if (ctl_vendedor_id.SelectedValue != null) dao.AtualizaVendedor(Convert.ToInt32(ctl_vendedor_id.SelectedValue), pessoas);
            }
            // The message and the close happen even when neither combo had a choice and no update
            // ran.
            MessageBox.Show("Clientes atualizados.", "Aviso");
            Close();
        }
    }
}
