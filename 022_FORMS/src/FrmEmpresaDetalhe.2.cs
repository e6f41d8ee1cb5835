using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DB;
using FORMSPADRAO;

namespace FORMS
{
    public partial class FrmEmpresaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Fills the city list of the company ("Empresa") or of its accountant ("EmpresaContabilidade"):
        /// Tipo 0 lists the cities of the state given in Texto, Tipo 1 the city whose IBGE code is
        /// Texto. Selecionado, when not empty, is the city code left selected.
        /// </summary>
        private void carregaCidade(string Texto, int Tipo, string Origem, string Selecionado)
        {
            ComboBox combo = Origem == "EmpresaContabilidade" ? txtCidadeContabilidade : txtCidade;
            string sql = Tipo == 0
                ? "SELECT cod_cidade, nome_cidade FROM cidade WHERE estado = @texto ORDER BY nome_cidade"
                : "SELECT cod_cidade, nome_cidade FROM cidade WHERE cod_cidade = @texto";

            DataTable tabela = new DataTable();
            using (SqlConnection conexao = new ConexaoSql().Open())
            using (SqlCommand comando = new SqlCommand(sql, conexao))
            {
                comando.Parameters.AddWithValue("@texto", (Texto ?? "").ToUpper());
                new SqlDataAdapter(comando).Fill(tabela);
            }
            combo.DataSource = tabela;
            combo.ValueMember = "cod_cidade";
            combo.DisplayMember = "nome_cidade";
            if (!string.IsNullOrEmpty(Selecionado))
                combo.SelectedValue = Selecionado;
            else if (Tipo == 0)
                combo.SelectedIndex = -1;
        }
    }
}
