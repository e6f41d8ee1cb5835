/*
 * Builds a two-column table of table names and row counts, one SELECT COUNT(*) per name, and shows
 * it read-only. A count that fails shows the exception message in its place. A final row counts
 * the sales whose sincronizado flag is 'N'.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace FORMSNFCE
{
    /// <summary>
    /// Offline mode: counts of the local database's main tables, and the sales not yet sent to the server.
    /// </summary>
    public class FrmInfoLocalDB : Form
    {
        public FrmInfoLocalDB()
        {
            Text = "Informações do Banco Local"; StartPosition = FormStartPosition.CenterScreen; Size = new Size(460, 360); KeyPreview = true;
            var grade = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            Controls.Add(grade);
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            var tabela = new DataTable();
            tabela.Columns.Add("Tabela"); tabela.Columns.Add("Registros");
            // The names come only from this fixed list and are joined straight into the query
            // text.
            foreach (string t in new[] { "produto", "produto_ean", "pessoa", "login", "forma_pagamento", "terminal", "nf_saida", "caixa_movimento" })
            {
                string total;
                // Each count has its own try, so one failing table shows its error text and the
                // rest still load.
                try { total = Convert.ToString(UteisForms.getDataTable("SELECT COUNT(*) FROM " + t).Rows[0][0]); }
                catch (Exception ex) { total = ex.Message; }
                tabela.Rows.Add(t, total);
            }
            // If this query fails, the row is left out entirely rather than showing an error.
            try { tabela.Rows.Add("vendas não enviadas", Convert.ToString(UteisForms.getDataTable("SELECT COUNT(*) FROM nf_saida WHERE sincronizado = 'N'").Rows[0][0])); }
            catch (Exception) { }
            grade.DataSource = tabela;
        }
    }
}
