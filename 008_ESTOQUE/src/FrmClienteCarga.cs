/*
 * Lists the customers flagged for terminal load and lets the user clear those flags or send a full
 * or partial customer load to the terminals. The grid is filled from the pessoa table, limited to
 * rows with carga_pdv = 'S', when the form loads and again after each clear. Its two columns are
 * styled only after they are bound. Both send buttons write a small marker file under the startup
 * folder, hand its path to the shared terminal-send routine with a type code, delete the file and
 * then clear the pending flags. Errors and results are shown in message boxes. The print routine
 * builds a product report from the grid rows, but its button is hidden in the designer.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace ESTOQUE
{
    public partial class FrmClienteCarga : Form
    {
        /// <summary>
        /// Folder under the application's startup path where the temporary marker file is created
        /// before each send.
        /// </summary>
        private readonly string CaminhoCargaAutomatica = Application.StartupPath + @"\carga_produto\";
        
        public FrmClienteCarga()
        {
            InitializeComponent();
        }

        /// <summary>
        /// carrega a grade de carga
        /// </summary>
        private void CarregaCargaProdutos()
        {
            // The grid shows only customers whose carga_pdv column is 'S'. Clearing the load is
            // expected to remove them from this list on the next reload.
            string SQL = "SELECT P.pessoa_id , P.nome_pessoa FROM pessoa P (NOLOCK)  WHERE P.carga_pdv = 'S'";

            using (SqlConnection _conn = new DB.ConexaoSql().Open())
            {
                // The grid columns come from the DataTable's columns, so the formatting below must
                // run after this assignment.
                gridCarga.DataSource = UTEIS.UteisForms.getDataTable(SQL);
                // Column styles are applied again after every rebinding, because a new data source
                // replaces the columns.
                FormataCargaProdutos();
             }

        }

        /// <summary>
        /// Formata a grade de carga
        /// </summary>
        private void FormataCargaProdutos()
        {
            UTEIS.FormataColunaDataGrid _coluna = null;
            // Each descriptor is added in the same order as the query's columns, pessoa_id and
            // then nome_pessoa. It gives the header text, width in pixels as a string, and flag
            // strings that are either empty or "x".
            List<UTEIS.FormataColunaDataGrid> _Colunas = new List<UTEIS.FormataColunaDataGrid>();

            _Colunas.Clear();
            //Nome da Coluna
            _coluna = new UTEIS.FormataColunaDataGrid();
            _coluna.NomeColuna = "Cod.Cliente";
            _coluna.TamanhoColuna = "70";
            _coluna.FormatoColuna = "";
            _coluna.InvisivelColuna = "";
            _coluna.TravarColuna = "x";
            _coluna.AlinharColuna = "";
            _Colunas.Add(_coluna);
            //Nome da Coluna
            _coluna = new UTEIS.FormataColunaDataGrid();
            _coluna.NomeColuna = "Nome";
            _coluna.TamanhoColuna = "350";
            _coluna.FormatoColuna = "";
            _coluna.InvisivelColuna = "";
            _coluna.TravarColuna = "x";
            _coluna.AlinharColuna = "";
            _Colunas.Add(_coluna);

            //Ajusta a Grid
            UTEIS.UteisForms.formataGrade1(gridCarga, _Colunas);

        }

        private void FrmProdutoCarga_Load(object sender, EventArgs e)
        {
            // The grid is filled once, when the form opens.
            CarregaCargaProdutos();
        }


        private void btnLimpar_Click(object sender, EventArgs e)
        {
            Limpar();
        }




        /// <summary>
        /// Limpa as cargas pendentes 
        /// </summary>
        private void Limpar()
        {
                       
            try
            {
                using (SqlConnection _oConn = new DB.ConexaoSql().Open())
                {
                    // The DAO runs on the connection opened just above, and that connection is
                    // disposed when the using block ends.
                    DAO.PessoaDAO _pessoaDAO = new DAO.PessoaDAO(_oConn);
                    
                    //limpa as flags de carga do cliente
                    _pessoaDAO.LimparCargaPDV();
                }

                MessageBox.Show("Carga Limpada com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Runs only if the clear did not throw, so the grid then drops the customers whose
                // flags were cleared.
                CarregaCargaProdutos();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);    
            }
        }


        /// <summary>
        /// Gerar Carga para os terminais 
        /// </summary>
        private void EnviarCargaAutomatica(string Tipo)
        {
            // Any failure while creating the folder, building the name, writing, sending or
            // deleting is reported here and is not thrown to the caller.
            try
            {
                //cria a pasta caso a mesma não exista
                UTEIS.UteisForms.CriarPasta(CaminhoCargaAutomatica);

                // Builds the file name from the first 10 characters of the server date text with
                // "/" removed and the first 8 characters of the server time text with ":" removed,
                // joined by "_". For example, a time of 14:05:09 gives the part 140509.
                string path = CaminhoCargaAutomatica + "\\" + UTEIS.UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + "_" + UTEIS.UteisForms.HoraServidor().ToString().Substring(0, 8).Replace(":", "") + ".txt";

                // The file holds only the line "1". If a file with the same name already exists,
                // it is reused as it is.
                if (!File.Exists(path))
                {
                    using (FileStream fs = File.Create(path))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {

                            sw.WriteLine("1");
                        }
                    }
                }
                if (File.Exists(path))
                {
                    // Tipo "C" sends with code "CLI" and any other value sends with "CLIP". The
                    // buttons pass "C" for a full load and "P" for a partial load.
                    if (Tipo == "C") UTEIS.UteisForms.EnviarCargaTerminais(path,"", "CLI");
                    else UTEIS.UteisForms.EnviarCargaTerminais(path, "", "CLIP");
                    
                    // The marker file is removed after the send, so the folder does not keep files
                    // from earlier sends.
                    File.Delete(path);
                }



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void btnEnviar_Click(object sender, EventArgs e)
        {
            try
            {
                // A full load. Afterwards the pending flags are cleared and the grid is reloaded
                // through Limpar.
                EnviarCargaAutomatica("C");
                MessageBox.Show("Carga Enviada com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Limpar();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Imprime os produtos
        /// </summary>
        private void Imprime()
        {
            POJOS.Produto _ImQuery = null;
            ArrayList _ListQuery = new ArrayList();

            //busca os dados da grade para lancar no relatorio
            foreach (DataGridViewRow Linha in this.gridCarga.Rows)
            {
                // Reads cells by column name. A grid without a column of that name makes the
                // indexer throw.
                object _produto_id = Linha.Cells["produto_id"].Value;
                object _ean_principal = Linha.Cells["ean_principal"].Value;
                object _nome_produto = Linha.Cells["nome_produto"].Value;
                object _preco_venda = Linha.Cells["preco_venda"].Value;
                // Each value goes through ToString before conversion, so a null cell value throws
                // here.
                int _xproduto_id = Convert.ToInt32(_produto_id.ToString());
                string _xean_principal = _ean_principal.ToString();
                string _xnome_produto = _nome_produto.ToString();
                decimal _xpreco_venda = Convert.ToDecimal(_preco_venda.ToString());

                _ImQuery = new POJOS.Produto();
                _ImQuery.produto_id = _xproduto_id;
                _ImQuery.ean_principal = _xean_principal;
                _ImQuery.nome_produto = _xnome_produto;
                _ImQuery.valor_venda = _xpreco_venda;
                _ListQuery.Add(_ImQuery);

            }

            // The report is opened only when at least one row was read.
            if (_ListQuery.Count > 0)
            {
                // The title is set on a shared static property before the report is built.
                UTEIS.UteisForms.TituloRelatorio = "Carga de Produtos";
                RELATORIOS.RelPadrao _relPadrao = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, _ListQuery, "rptCargaProdutos.rdlc", "DtsProduto", "", "");
                _relPadrao.ShowDialog();
            }
        }


        private void btnImprimir_Click(object sender, EventArgs e)
        {
            Imprime();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // A partial load, code "CLIP". The follow-up steps are the same as for the full
                // load.
                EnviarCargaAutomatica("P");
                MessageBox.Show("Carga Enviada com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Limpar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        
    }
}
