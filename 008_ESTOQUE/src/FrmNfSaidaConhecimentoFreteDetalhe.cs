/*
 * On Load, reads the record id from Tag and fetches the row through NfSaidaConhecimentoFreteDAO on
 * a connection that is closed right after the call. It then fills a two-column grid by reflection,
 * with one row per public property of NfSaidaConhecimentoFrete.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;

namespace ESTOQUE
{
    /// <summary>
    /// An issued CT-e (nf_saida_conhecimento_frete) opened from the CT-e manager with its id in Tag:
    /// shows the stored fields of the record, read only.
    /// </summary>
    public class FrmNfSaidaConhecimentoFreteDetalhe : Form
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public FrmNfSaidaConhecimentoFreteDetalhe()
        {
            Name = "FrmNfSaidaConhecimentoFreteDetalhe";
            Text = "Conhecimento de Frete - Saída";
            Size = new Size(640, 520);
            grid.Columns.Add("campo", "Campo");
            grid.Columns.Add("valor", "Valor");
            Controls.Add(grid);
            // Loading waits for Load, so a Tag set by the caller after construction is already in
            // place.
            Load += (s, e) => Carregar();
        }

        private void Carregar()
        {
            grid.Rows.Clear();
            int id;
            // A missing or non-numeric Tag leaves the grid empty and shows no message.
            if (!int.TryParse(Convert.ToString(Tag), out id)) return;
            try
            {
                NfSaidaConhecimentoFrete cte;
                using (SqlConnection conn = new ConexaoSql().Open())
                    cte = new NfSaidaConhecimentoFreteDAO(conn).LocalizarRegistro(id);
                if (cte == null) { MessageBox.Show("Conhecimento " + id + " não encontrado.", "Atenção"); return; }
                Text = "Conhecimento de Frete - Saída " + id;
                // Rows follow the property order reflection returns. Convert.ToString turns a null
                // value into empty text.
                foreach (var p in typeof(NfSaidaConhecimentoFrete).GetProperties())
                    grid.Rows.Add(p.Name, Convert.ToString(p.GetValue(cte, null)));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
