using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FORMSNFCE
{
    /// <summary>
    /// Lists the .txt files of a folder; Enter copies the chosen one to the till's current sale file (Venda.txt), which
    /// the till then reloads. FrmRecuperarVenda (Ctrl+X) brings back a sale archived with Ctrl+A; it leaves the archive.
    /// </summary>
    public class FrmRecuperarVenda : Form
    {
        protected ListBox lstArquivos = new ListBox { Dock = DockStyle.Fill, Font = new Font("Courier New", 11F) };
        protected string Pasta;
        protected string strPathFile = Application.StartupPath + "\\Venda.txt";
        protected bool RemoverOrigem = true;

        public FrmRecuperarVenda() : this("Recuperar Venda Arquivada", Application.StartupPath + "\\arquivar_venda") { }

        protected FrmRecuperarVenda(string titulo, string pasta)
        {
            Text = titulo; Pasta = pasta; StartPosition = FormStartPosition.CenterParent; KeyPreview = true; Size = new Size(520, 380);
            Controls.Add(lstArquivos);
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 30, Text = "Enter: recupera a venda selecionada  -  Esc: sair" });
            if (Directory.Exists(Pasta))
                foreach (string f in Directory.GetFiles(Pasta, "*.txt")) lstArquivos.Items.Add(Path.GetFileName(f));
            if (lstArquivos.Items.Count > 0) lstArquivos.SelectedIndex = 0;
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape) Close();
                else if (e.KeyCode == Keys.Enter && lstArquivos.SelectedItem != null) { e.SuppressKeyPress = true; Recuperar(Path.Combine(Pasta, lstArquivos.SelectedItem.ToString())); }
            };
        }

        protected virtual void Recuperar(string arquivo)
        {
            if (File.Exists(strPathFile))
            {
                MessageBox.Show("Existe uma venda em andamento !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            File.Copy(arquivo, strPathFile);
            if (RemoverOrigem) File.Delete(arquivo);
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// F8: imports a sale written as a text file in the till's format (folder "txt") as the current sale; CodigoCliente is
    /// the customer code of the imported sale's file name when it is "cliente-CODE...".
    /// </summary>
    public class FrmImportarVendaTxt : FrmRecuperarVenda
    {
        public static string CodigoCliente { get; set; }
        public FrmCaixa.DelegateMensagem SetarMensagem;

        public FrmImportarVendaTxt() : base("Importar Venda (txt)", Application.StartupPath + "\\txt") { CodigoCliente = ""; }

        protected override void Recuperar(string arquivo)
        {
            string nome = Path.GetFileNameWithoutExtension(arquivo);
            if (nome.StartsWith("cliente-")) CodigoCliente = nome.Substring(8).Split('_')[0];
            base.Recuperar(arquivo);
            if (SetarMensagem != null) SetarMensagem("Venda importada : " + Path.GetFileName(arquivo));
        }
    }
}
