/*
 * The base settings form. A subclass supplies a library and a list of "Section.Key" names. On
 * Load, each name becomes a grid row with the library's current value, and Gravar writes every row
 * back and saves the file. Only the value column can be edited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ACBrLib.Core;

namespace ACBrConfig
{
    /// <summary>
    /// Settings screen of one ACBrLib library: one row per setting (section, key, value) read
    /// from the library's configuration and written back to its file by "Gravar".
    /// </summary>
    public abstract class TelaConfigACBrLib : Form
    {
        readonly DataGridView gridConfig = new DataGridView();
        readonly Button btnGravar = new Button();
        readonly Button btnSair = new Button();

        protected abstract ACBrLibBase Lib { get; }
        /// <summary>"Section.Key" of every setting shown.</summary>
        protected abstract string[] Chaves { get; }

        protected TelaConfigACBrLib(string titulo)
        {
            Text = titulo;
            ClientSize = new Size(620, 460);
            gridConfig.SetBounds(8, 8, 604, 406);
            gridConfig.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridConfig.AllowUserToAddRows = false;
            gridConfig.AllowUserToDeleteRows = false;
            gridConfig.RowHeadersVisible = false;
            gridConfig.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridConfig.Columns.Add("Sessao", "Sessão");
            gridConfig.Columns.Add("Chave", "Chave");
            gridConfig.Columns.Add("Valor", "Valor");
            // Section and key stay read-only because Gravar parses them back to address each
            // setting.
            gridConfig.Columns[0].ReadOnly = true;
            gridConfig.Columns[1].ReadOnly = true;
            btnGravar.Text = "Gravar";
            btnGravar.SetBounds(436, 422, 84, 28);
            btnSair.Text = "Sair";
            btnSair.SetBounds(528, 422, 84, 28);
            btnGravar.Anchor = btnSair.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnGravar.Click += (s, e) => Gravar();
            btnSair.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { gridConfig, btnGravar, btnSair });
            Load += (s, e) => Carregar();
        }

        void Carregar()
        {
            // Rows are cleared first so that loading again does not add duplicates.
            gridConfig.Rows.Clear();
            foreach (var c in Chaves)
            {
                // For example, "CTe.Ambiente" splits into p[0] = "CTe" and p[1] = "Ambiente". A
                // name with no dot throws at p[1], and p[0] must name an ACBrSessao member or
                // Enum.Parse throws.
                var p = c.Split('.');
                gridConfig.Rows.Add(p[0], p[1], Lib.ConfigLerValor<string>((ACBrSessao)Enum.Parse(typeof(ACBrSessao), p[0]), p[1]));
            }
        }

        void Gravar()
        {
            foreach (DataGridViewRow r in gridConfig.Rows)
            {
                // Convert.ToString turns an emptied value cell into an empty string. The first two
                // cells are always filled by Carregar.
                Lib.ConfigGravarValor((ACBrSessao)Enum.Parse(typeof(ACBrSessao), r.Cells[0].Value.ToString()), r.Cells[1].Value.ToString(), Convert.ToString(r.Cells[2].Value));
            }
            // The values set above are written to the library's file here.
            Lib.ConfigGravar();
            MessageBox.Show("Configurações gravadas!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
