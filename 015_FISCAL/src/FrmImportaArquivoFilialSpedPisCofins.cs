/*
 * Reads the chosen text file line by line and keeps only the lines whose record code is in
 * Registros. It takes the CNPJ from the 0000 line, asks the user to confirm, and then deletes that
 * branch's earlier rows and inserts the new ones in one transaction. Nothing is written until the
 * whole file has been read and a CNPJ has been found.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace FISCAL
{
    /// <summary>
    /// Imports a branch's SPED PIS/COFINS file into sped_filial, one row per line of the records
    /// that FrmSpedPisCofins copies or merges with "Filiais (Arquivo - Importado)". The rows are
    /// kept under the CNPJ of the file's 0000 line; importing that branch again replaces them.
    /// </summary>
    public partial class FrmImportaArquivoFilialSpedPisCofins : Form
    {
        /// <summary>
        /// Codes are matched exactly against the second pipe field of a line, so any other record
        /// in the file is ignored.
        /// </summary>
        private static readonly List<string> Registros = new List<string> { "0140", "0150", "0190", "0200", "0600", "C010", "C100", "C170", "C175", "M100", "M105", "M400", "M410", "M800", "M810" };

        public FrmImportaArquivoFilialSpedPisCofins()
        {
            InitializeComponent();
        }

        private void btnArquivo_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ctl_arquivo.Text = openFileDialog1.FileName;
            }
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            // An empty path also returns false here, so the import stops before any file is
            // opened.
            if (!File.Exists(ctl_arquivo.Text))
            {
                MessageBox.Show("Arquivo não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string Cnpj = "";
            List<SpedFilial> Lista = new List<SpedFilial>();
            // Encoding.Default reads the file with the system's code page.
            using (StreamReader sr = new StreamReader(ctl_arquivo.Text, Encoding.Default))
            {
                string Linha;
                while ((Linha = sr.ReadLine()) != null)
                {
                    // Each line starts with '|', so separa[0] is empty and separa[1] is the record
                    // code; for example "|C100|0|..." gives "C100".
                    string[] separa = Linha.Split('|');
                    if (separa.Length < 3) continue;
                    // If the file has more than one 0000 line, the last one sets Cnpj. The length
                    // check guards the index 9 read.
                    if (separa[1] == "0000" && separa.Length > 9) Cnpj = separa[9].Trim();
                    if (Registros.Contains(separa[1]))
                    {
                        // The whole raw line is stored, not the split fields.
                        Lista.Add(new SpedFilial { registro = separa[1], linha = Linha });
                    }
                }
            }

            // Checked only after the full read, so a file with no usable 0000 line saves nothing.
            if (Cnpj == "")
            {
                MessageBox.Show("Arquivo inválido: registro 0000 sem CNPJ!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("Importar " + Lista.Count + " registros da filial " + Cnpj + "? Os registros já importados dessa filial serão substituídos.", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                // If any insert throws, Commit is never reached and disposing the uncommitted
                // transaction rolls it back, which also undoes the delete.
                using (SqlConnection conn = new ConexaoSql().Open())
                using (SqlTransaction Tran = conn.BeginTransaction())
                {
                    SpedFilialDAO dao = new SpedFilialDAO(conn);
                    dao.ExcluirTodosRegistros(Cnpj, Tran);
                    foreach (SpedFilial obj in Lista)
                    {
                        // Every row gets the CNPJ from the 0000 line, including rows read before
                        // that line appeared.
                        obj.cnpj = Cnpj;
                        dao.InserirRegistro(obj, Tran);
                    }
                    Tran.Commit();
                }
                MessageBox.Show(Lista.Count + " registros importados!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
