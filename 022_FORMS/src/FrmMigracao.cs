/*
 * Migrates data from semicolon-delimited text files in an EXPORTAR folder under the working
 * directory into the database, one entity type per checked box. The Migrar button starts a
 * BackgroundWorker whose DoWork asks the user to confirm. Then, for each checked box in a fixed
 * order, it opens a connection, builds DAOs on it, begins a transaction and calls the matching
 * import method. Import methods read their file line by line, split each line on ';', fill POJOS
 * objects and pass them to DAO inserts along with the shared tran field. Lookup helpers for units,
 * groups, locations and banks open their own connections and return 0 when nothing matches.
 */
using BLL;
using DAO;
using DB;
using Microsoft.SqlServer.Management.Smo;
using MySql.Data.MySqlClient;
using POJOS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    /// <summary>
    /// Form whose fields carry the state shared between DoWork and the import methods: the file
    /// paths, the DAOs for the current block, and the open connection and transaction. The import
    /// and insert methods take no connection or transaction parameters and read these fields
    /// directly, so they only work while a DoWork block has set them.
    /// </summary>
    public class FrmMigracao : Form
    {
        /// <summary>
        /// Each path is built once, when the form is created, from Environment.CurrentDirectory. If
        /// the working directory changes after the form is constructed, the paths still point at
        /// the old EXPORTAR folder. If a file is absent, its import method does nothing and the
        /// block still commits an empty transaction.
        /// </summary>
        private String CaminhoGrupo = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\grupos.txt";
        private String CaminhoSubGrupo = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\sub-grupos.txt";
        private String CaminhoCategoria = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\categoria.txt";
        private String CaminhoSecao = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\secao.txt";
        private String CaminhoSubstancia = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\substancias.txt";
        private String CaminhoCliente = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\cliente-pessoa.txt";
        private String CaminhoFornecedor = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\fornecedor-pessoa.txt";
        private String CaminhoProduto = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\produto.txt";
        private String CaminhoProdutoCusto = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\produto_custo.txt";
        private String CaminhoProdutoEan = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\produto_EAN.txt";
        private String CaminhoProdutoEstoque = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\produto_estoque.txt";
        private String CaminhoProdutoAnvisa = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\produto_anvisa.txt";
        private String CaminhoProdutoKit = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\produto_kit.txt";
        private String CaminhoProdutoPartesBoi = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\produto_parte_boi.txt";
        private String CaminhoProdutoValidades = Environment.CurrentDirectory.ToString() + @"\EXPORTAR\produto_validades.txt";

        /// <summary>
        /// DAOs are created anew inside each DoWork block and bound to that block's conn. An insert
        /// helper that runs after its block has finished would reach a DAO tied to a connection
        /// that the using statement has already disposed.
        /// </summary>
        private GrupoMigracaoDAO rmDAO;
        private SubGrupoMigracaoDAO rmSubGrupoDao;
        private CategoriaMigracaoDAO rmCategoriaDao;
        private SecaoMigracaoDAO rmSecaoDAO;
        private SubstanciaMigracaoDAO rmSubstanciaDAO;
        private PessoaDAO rmClienteDao;
        private ProdutoMigracaoDAO rmProdutoDAO;
        private PessoaRepresentanteDAO rmPessoaRepresentanteDAO;
        private PessoaDadoBancarioDAO rmPessoaDadosBancariosDAO;
        private ProdutoLocalizacaoDAO rmProdutoLocalizacaoDAO;

        /// <summary>
        /// The connection factory is replaced by a new instance at the start of every DoWork block.
        /// The lookup helpers use their own local instances, so their Open and Close calls never
        /// touch conn.
        /// </summary>
        private ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Assigned by each block's using statement. It is disposed when the block leaves, even
        /// when an exception ends the block early.
        /// </summary>
        private System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// Set by BeginTransaction in each block and passed to every DAO insert in the import
        /// methods. Because it is a single shared field, only one block's transaction can be
        /// current at any time.
        /// </summary>
        private System.Data.SqlClient.SqlTransaction tran;

        public FrmMigracao()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Runs on the worker thread started by txtMigrar_Click. Each checked entity runs in its
        /// own try block with its own connection and transaction. A failure shows a message and
        /// rolls back only that entity: entities committed earlier stay in the database, and later
        /// checked entities are still attempted. The order is groups, categories, subgroups,
        /// sections, substances, clients, suppliers, then products.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Answering No skips every block, and DoWork returns without error, so
            // RunWorkerCompleted clears the status label.
            if (MessageBox.Show("Confirma a migrar dos registros ? ", "Atenção!",
    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {


                if (txtGrupo.Checked == true)
                {
                    try
                    {
                        conexaoSQL = new ConexaoSql();
                        // The using statement assigns the field conn rather than a local, so the
                        // import methods can read the same connection through this.conn. The
                        // connection is disposed when the block exits, whether or not it commits.
                        using (conn = conexaoSQL.Open())
                        {
                            rmDAO = new GrupoMigracaoDAO(conn);

                            // The transaction must start after the DAO is created and before the
                            // import runs. Every insert inside importaGrupo passes tran, so all
                            // group rows are committed or discarded together.
                            tran = this.conn.BeginTransaction();

                            importaGrupo(CaminhoGrupo);

                            // Clears the per-row progress text that the import left in the status
                            // strip before the commit.
                            this.toolStripStatusLabel1.Text = "";

                            // Reached only if the import method returned without throwing. If any
                            // line fails to parse or insert, the exception skips this Commit, and
                            // none of the rows from this file are kept.
                            tran.Commit();

                            conexaoSQL.Close();
                        }

                    }
                    catch (Exception ex)
                    {
                        // Catches everything from this block, including parse and insert errors
                        // that the import rethrows, so the exception never reaches
                        // RunWorkerCompleted's e.Error.
                        MessageBox.Show(" Erro :: " + ex.Message);
                    }
                }

                // Categories are imported before subgroups here, although each category line
                // carries a subgroup id. Whether a category can be inserted before its subgroup
                // exists depends on the database constraints behind CategoriaMigracaoDAO.
                if (txtCategoria.Checked == true)
                {
                    try
                    {
                        conexaoSQL = new ConexaoSql();
                        using (conn = conexaoSQL.Open())
                        {
                            rmCategoriaDao = new CategoriaMigracaoDAO(conn);

                            tran = this.conn.BeginTransaction();

                            importaCategoria(CaminhoCategoria);

                            this.toolStripStatusLabel1.Text = "";

                            tran.Commit();

                            conexaoSQL.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(" Erro :: " + ex.Message);
                    }
                }

                // Subgroup block; it follows the same open, begin, import, commit pattern with
                // SubGrupoMigracaoDAO.
                if (txtSubGrupo.Checked == true)
                {
                    try
                    {
                        conexaoSQL = new ConexaoSql();
                        using (conn = conexaoSQL.Open())
                        {
                            rmSubGrupoDao = new SubGrupoMigracaoDAO(conn);

                            tran = this.conn.BeginTransaction();

                            importaSubGrupo(CaminhoSubGrupo);

                            this.toolStripStatusLabel1.Text = "";

                            tran.Commit();

                            conexaoSQL.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(" Erro :: " + ex.Message);
                    }
                }
                // Section block, using SecaoMigracaoDAO.
                if (txtSecao.Checked == true)
                {
                    try
                    {
                        conexaoSQL = new ConexaoSql();
                        using (conn = conexaoSQL.Open())
                        {
                            rmSecaoDAO = new SecaoMigracaoDAO(conn);

                            tran = this.conn.BeginTransaction();

                            importaSecao(CaminhoSecao);

                            this.toolStripStatusLabel1.Text = "";

                            tran.Commit();

                            conexaoSQL.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(" Erro :: " + ex.Message);
                    }
                }
                // Substance block, using SubstanciaMigracaoDAO.
                if (txtSubstancia.Checked == true)
                {
                    try
                    {
                        conexaoSQL = new ConexaoSql();
                        using (conn = conexaoSQL.Open())
                        {
                            rmSubstanciaDAO = new SubstanciaMigracaoDAO(conn);

                            tran = this.conn.BeginTransaction();

                            importaSubstancia(CaminhoSubstancia);

                            this.toolStripStatusLabel1.Text = "";

                            tran.Commit();

                            conexaoSQL.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(" Erro :: " + ex.Message);
                    }
                }

                // Client import. It needs three DAOs on the same connection because importaPessoa
                // writes the person, then an optional representative, then optional bank data, all
                // under one transaction.
                if (txtCliente.Checked == true)
                {
                    try
                    {
                        conexaoSQL = new ConexaoSql();
                        using (conn = conexaoSQL.Open())
                        {
                            // rmClienteDao is reused for suppliers as well; only the type code
                            // passed to importaPessoa differs between the two blocks.
                            rmClienteDao = new PessoaDAO(conn);
                            rmPessoaRepresentanteDAO = new PessoaRepresentanteDAO(conn);
                            rmPessoaDadosBancariosDAO = new PessoaDadoBancarioDAO(conn);
                            tran = this.conn.BeginTransaction();

                            // "C" makes importaPessoa mark each person as client and not supplier.
                            importaPessoa(CaminhoCliente, "C");

                            this.toolStripStatusLabel1.Text = "";

                            tran.Commit();

                            conexaoSQL.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(" Erro :: " + ex.Message);
                    }
                }

                // Supplier import. It rebuilds the same three person DAOs on a fresh connection
                // and reads the supplier file with type code "F".
                if (txtFornecedor.Checked == true)
                {
                    try
                    {
                        conexaoSQL = new ConexaoSql();
                        using (conn = conexaoSQL.Open())
                        {
                            rmClienteDao = new PessoaDAO(conn);
                            rmPessoaRepresentanteDAO = new PessoaRepresentanteDAO(conn);
                            rmPessoaDadosBancariosDAO = new PessoaDadoBancarioDAO(conn);

                            tran = this.conn.BeginTransaction();

                            importaPessoa(CaminhoFornecedor, "F");

                            this.toolStripStatusLabel1.Text = "";

                            tran.Commit();

                            conexaoSQL.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(" Erro :: " + ex.Message);
                    }
                }

                // Product import. Four files share one transaction: products, costs, EANs and
                // stock. If any of the four fails, the whole product migration is discarded,
                // including products read from earlier files.
                if (txtProduto.Checked == true)
                {
                    try
                    {
                        conexaoSQL = new ConexaoSql();
                        using (conn = conexaoSQL.Open())
                        {
                            rmProdutoDAO = new ProdutoMigracaoDAO(conn);
                            // Needed by getIdLocalizacao. That method inserts unknown locations
                            // through this DAO using the block's tran, while it runs its lookup on
                            // a separate connection.
                            rmProdutoLocalizacaoDAO = new ProdutoLocalizacaoDAO(conn);
                            tran = this.conn.BeginTransaction();

                            // Products are inserted first so that the cost, EAN and stock rows
                            // that follow, each keyed by produto_id, refer to products already
                            // written in this transaction.
                            importaProduto(CaminhoProduto);

                            importaProdutoCusto(CaminhoProdutoCusto);

                            importaProdutoEan(CaminhoProdutoEan);

                            // Stock comes last. Each line also writes a stock movement row, as
                            // done in importaProdutoEstoque.
                            importaProdutoEstoque(CaminhoProdutoEstoque);

                            this.toolStripStatusLabel1.Text = "";

                            tran.Commit();

                            conexaoSQL.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(" Erro :: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the validity file line by line. For each line it takes the product id from field
        /// 0, touches fields 1 and 2, and updates the status label with a running count. It writes
        /// nothing to the database. On error it shows the last product id and rethrows.
        /// </summary>
        private void importaProdutoValidades(String Caminho)
        {
            String produto_id = "";
            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                    {
                        string linha = "";
                        int i = 0;
                        while ((linha = rd.ReadLine()) != null)
                        {
                            // A line with fewer than three ';'-separated fields makes cp[1] or
                            // cp[2] throw IndexOutOfRangeException.
                            string[] cp = linha.Split(';');
                            produto_id = cp[0].ToString();
                            cp[1].ToString();
                            cp[2].ToString();
                            cp[1].ToString();
                            cp[2].ToString();

                            // i starts at 0, so the label shows the zero-based index of the line
                            // being handled.
                            this.toolStripStatusLabel1.Text = "Importando Produto Validades...  " + i.ToString() + "  Código Produto : " + produto_id;
                            i++;

                        }
                    }
                }
                catch (Exception ex)
                {
                    // produto_id still holds the id from the failing line, or from the last line
                    // read if the split failed before it was reassigned. For a failure on the very
                    // first line it is empty.
                    MessageBox.Show(produto_id);
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Reads the cattle-parts file, requiring at least three fields per line. It reports the
        /// product id of each line in the status label; no insert is made here.
        /// </summary>
        private void importaProdutoParteBoi(String Caminho)
        {
            String produto_id = "";
            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                    {
                        string linha = "";
                        int i = 0;
                        while ((linha = rd.ReadLine()) != null)
                        {
                            string[] cp = linha.Split(';');
                            produto_id = cp[0].ToString();
                            cp[1].ToString();
                            cp[2].ToString();
                            this.toolStripStatusLabel1.Text = "Importando Produto Partes do Boi...  " + i.ToString() + "  Código Produto : " + produto_id;
                            i++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(produto_id);
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Reads the kit file, requiring six fields per line (indexes 0 to 5). It reports progress
        /// per line with the product id from field 0; nothing is written to the database.
        /// </summary>
        private void importaProdutoKit(String Caminho)
        {
            String produto_id = "";
            if (File.Exists(Caminho))
            {

                try
                {
                    using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                    {
                        string linha = "";
                        int i = 0;
                        while ((linha = rd.ReadLine()) != null)
                        {

                            string[] cp = linha.Split(';');
                            produto_id = cp[0].ToString();
                            cp[1].ToString();
                            cp[2].ToString();
                            cp[3].ToString();
                            cp[4].ToString();
                            cp[5].ToString();

                            this.toolStripStatusLabel1.Text = "Importando Produto Kit...  " + i.ToString() + "  Código Produto : " + produto_id;
                            i++;

                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(produto_id);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Reads the Anvisa file, requiring eleven fields per line (indexes 0 to 10). Only field 0
        /// is kept, as the product id shown in the status label.
        /// </summary>
        private void importaProdutoAnvisa(String Caminho)
        {
            String produto_id = "";
            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                    {
                        string linha = "";
                        int i = 0;
                        while ((linha = rd.ReadLine()) != null)
                        {
                            string[] cp = linha.Split(';');
                            produto_id = cp[0].ToString();
                            cp[1].ToString();
                            cp[2].ToString();
                            cp[3].ToString();
                            cp[4].ToString();
                            cp[5].ToString();
                            cp[6].ToString();
                            cp[7].ToString();
                            cp[8].ToString();
                            cp[9].ToString();
                            cp[10].ToString();

                            this.toolStripStatusLabel1.Text = "Importando Produto Anvisa...  " + i.ToString() + "  Código Produto : " + produto_id;
                            i++;

                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(produto_id);
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Loads stock per product and location. Each line needs five fields: product id, location
        /// id, quantity, reserved quantity and ordered quantity. For each line it inserts one
        /// ProdutoEstoque row and one MovimentaEstoque row, both under tran. On any failure it
        /// shows the product id and rethrows, which aborts the whole product transaction.
        /// </summary>
        private void importaProdutoEstoque(String Caminho)
        {
            String produto_id = "";
            String local_estoque_id = "";
            String quantidade = "";
            String quantidade_reservada = "";
            String quantidade__pedida = "";

            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                    {
                        string linha = "";
                        int i = 0;
                        while ((linha = rd.ReadLine()) != null)
                        {
                            // Unlike the cost and product imports, no field here gets an
                            // empty-to-zero default. An empty quantity makes Convert.ToDecimal
                            // throw FormatException, and that stops the migration for all product
                            // files.
                            string[] cp = linha.Split(';');
                            produto_id = cp[0].ToString();
                            local_estoque_id = cp[1].ToString();
                            quantidade = cp[2].ToString();
                            quantidade_reservada = cp[3].ToString();
                            quantidade__pedida = cp[4].ToString();

                            // Numeric fields are parsed with the current culture, so the decimal
                            // separator in the file must match the machine's settings. The
                            // quantity 12.5 must appear as "12,5" under a culture that uses the
                            // comma.
                            POJOS.ProdutoEstoque rmProdutoEstoque = new POJOS.ProdutoEstoque();
                            rmProdutoEstoque.IdProduto = Convert.ToInt32(produto_id);
                            rmProdutoEstoque.IdLocalEstoque = Convert.ToInt32(local_estoque_id);
                            rmProdutoEstoque.Quantidade = Convert.ToDecimal(quantidade);
                            rmProdutoEstoque.QuantidadeReservarda = Convert.ToDecimal(quantidade_reservada);
                            rmProdutoEstoque.QuantidadePedido = Convert.ToDecimal(quantidade__pedida);

                            rmProdutoDAO.InserirProdutoEstoque(rmProdutoEstoque, tran);


                            // The movement row repeats the product, location and on-hand quantity
                            // from the stock row but not the reserved or ordered amounts. A line
                            // "10;1;5;2;0" therefore stores quantity 5 in both rows, and reserved
                            // 2 only in the stock row.
                            POJOS.MovimentaEstoque rmMovimentaEstoque = new MovimentaEstoque();
                            rmMovimentaEstoque.IdLocalEstoque = Convert.ToInt32(local_estoque_id);
                            rmMovimentaEstoque.IdProduto = Convert.ToInt32(produto_id);
                            rmMovimentaEstoque.Quantidade = Convert.ToDecimal(quantidade);

                            this.toolStripStatusLabel1.Text = "Importando Produto Estoque...  " + i.ToString() + "  Código Produto : " + produto_id;

                            // The movement insert comes after the stock insert for the same line.
                            // A failure in either rolls back every product file through the shared
                            // tran.
                            rmProdutoDAO.InserirProdutoMovimentaEstoque(rmMovimentaEstoque, tran);
                            i++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(produto_id);
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Loads barcodes. Each line is product id, EAN and description. Only the product id is
        /// converted; the EAN and description are stored as read, so leading zeros in the EAN are
        /// kept. Several lines may carry the same product id, and each becomes its own insert.
        /// </summary>
        private void importaProdutoEan(String Caminho)
        {
            String ProdutoID = "";
            String Ean = "";
            String Descricao = "";
            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                    {
                        string linha = "";
                        int i = 0;
                        while ((linha = rd.ReadLine()) != null)
                        {

                            // Requires at least three fields. An empty product id throws from
                            // Convert.ToInt32, and the catch then shows the empty id.
                            string[] cp = linha.Split(';');
                            ProdutoID = cp[0].ToString();
                            Ean = cp[1].ToString();
                            Descricao = cp[2].ToString();

                            POJOS.ProdutoEan rmProdutoEan = new POJOS.ProdutoEan();
                            rmProdutoEan.produto_id = Convert.ToInt32(ProdutoID);
                            rmProdutoEan.ean = Ean;
                            rmProdutoEan.descricao = Descricao;
                            this.toolStripStatusLabel1.Text = "Importando Produto EAN...  " + i.ToString() + "  Código Produto : " + ProdutoID;
                            rmProdutoDAO.InserirProdutoEan(rmProdutoEan, tran);
                            i++;

                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ProdutoID);
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Loads one cost and price record per line from a 48-field line (indexes 0 to 47). It
        /// replaces empty numeric fields with "0", parses them as decimals, treats an empty
        /// purchase date as null, and inserts through rmProdutoDAO under tran. Unlike the other
        /// product imports, its catch rethrows without showing a message.
        /// </summary>
        private void importaProdutoCusto(String Caminho)
        {
            string produto_id = "";
            string data_compra = "";
            string qte_emb = "";
            string custo_fornecedor1 = "";
            string nf_entrada_id = "";
            string desconto = "";
            string quantidade = "";
            string custo_fornecedor2 = "";
            string icms_credito = "";
            string pis_credito = "";
            string cofins_credito = "";
            string valor_frete = "";
            string valor_ipi = "";
            string valor_despesas = "";
            string valor_seguro = "";
            string valor_antecipacaoparcial = "";
            string valor_st = "";
            string valor_bonificacao = "";
            string custo_liquido = "";
            string despesa_operacional = "";
            string simples_nacional = "";
            string icms_debito = "";
            string ipi_debito = "";
            string iss_debito = "";
            string pis_debito = "";
            string cofins_debito = "";
            string ir_debito = "";
            string cs_debito = "";
            string comissao_debito = "";
            string custo_final = "";
            string margem_lucro1 = "";
            string margem_lucro2 = "";
            string markup = "";
            string preco_venda = "";
            string preco_venda2 = "";
            string preco_venda3 = "";
            string preco_venda4 = "";
            string preco_venda5 = "";
            string preco_minimo = "";
            string preco_atacado = "";
            string mva = "";
            string reducao_base_calculo = "";
            string preco_especial = "";
            string Icms_Credito_Mva = "";
            string Icms_Debito_Mva = "";
            string Base_Calculo_St_Mva = "";
            string Valor_St_Mva = "";
            string despesa_financeira = "";

            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                    {
                        string linha = "";
                        int i = 0;
                        while ((linha = rd.ReadLine()) != null)
                        {
                            // Any line with fewer than 48 fields throws IndexOutOfRangeException
                            // at the first missing index, before any defaults are applied.
                            string[] cp = linha.Split(';');
                            produto_id = cp[0].ToString();
                            data_compra = cp[1].ToString();
                            qte_emb = cp[2].ToString();
                            // The file columns are not in declaration order. Field 3 is quantity,
                            // field 4 the entry invoice id and field 5 the first supplier cost.
                            // Reordering these assignments would silently swap values, because all
                            // three are numeric.
                            custo_fornecedor1 = cp[5].ToString();
                            nf_entrada_id = cp[4].ToString();
                            desconto = cp[6].ToString();
                            quantidade = cp[3].ToString();
                            custo_fornecedor2 = cp[7].ToString();
                            icms_credito = cp[8].ToString();
                            pis_credito = cp[9].ToString();
                            cofins_credito = cp[10].ToString();
                            valor_frete = cp[11].ToString();
                            valor_ipi = cp[12].ToString();
                            valor_despesas = cp[13].ToString();
                            valor_seguro = cp[14].ToString();
                            valor_antecipacaoparcial = cp[15].ToString();
                            valor_st = cp[16].ToString();
                            valor_bonificacao = cp[17].ToString();
                            custo_liquido = cp[18].ToString();
                            despesa_operacional = cp[19].ToString();
                            simples_nacional = cp[20].ToString();
                            icms_debito = cp[21].ToString();
                            ipi_debito = cp[22].ToString();
                            iss_debito = cp[23].ToString();
                            pis_debito = cp[24].ToString();
                            cofins_debito = cp[25].ToString();
                            ir_debito = cp[26].ToString();
                            cs_debito = cp[27].ToString();
                            comissao_debito = cp[28].ToString();
                            custo_final = cp[29].ToString();
                            margem_lucro1 = cp[30].ToString();
                            margem_lucro2 = cp[31].ToString();
                            markup = cp[32].ToString();
                            preco_venda = cp[33].ToString();
                            preco_venda2 = cp[34].ToString();
                            preco_venda3 = cp[35].ToString();
                            preco_venda4 = cp[36].ToString();
                            preco_venda5 = cp[37].ToString();
                            preco_minimo = cp[38].ToString();
                            preco_atacado = cp[39].ToString();
                            mva = cp[40].ToString();
                            reducao_base_calculo = cp[41].ToString();
                            preco_especial = cp[42].ToString();
                            Icms_Credito_Mva = cp[43].ToString();
                            Icms_Debito_Mva = cp[44].ToString();
                            Base_Calculo_St_Mva = cp[45].ToString();
                            Valor_St_Mva = cp[46].ToString();
                            despesa_financeira = cp[47].ToString();

                            POJOS.ProdutoCusto rmProdutoCusto = new POJOS.ProdutoCusto();


                            // An empty invoice id becomes "0" before the numeric check. Then any
                            // value that UteisForms.IsNumeric rejects also becomes 0. For example,
                            // "NF-12" is stored as invoice 0 instead of aborting the import.
                            if (nf_entrada_id == "")
                            {
                                nf_entrada_id = "0";
                            }

                            if (!UteisForms.IsNumeric(nf_entrada_id))
                            {
                                nf_entrada_id = "0";
                            }

                            // Each empty numeric field becomes "0" so that the Convert.ToDecimal
                            // calls below succeed. Non-empty text that is not a number, or that
                            // uses the wrong decimal separator, still throws. Only the invoice id
                            // gets the IsNumeric fallback.
                            if (qte_emb == "")
                            {
                                qte_emb = "0";
                            }
                            if (custo_fornecedor1 == "")
                            {
                                custo_fornecedor1 = "0";
                            }
                            if (desconto == "")
                            {
                                desconto = "0";
                            }
                            if (quantidade == "")
                            {
                                quantidade = "0";
                            }
                            if (custo_fornecedor2 == "")
                            {
                                custo_fornecedor2 = "0";
                            }
                            if (icms_credito == "")
                            {
                                icms_credito = "0";
                            }
                            // qte_emb was already defaulted above, so by this point it can no
                            // longer be empty.
                            if (qte_emb == "")
                            {
                                qte_emb = "0";
                            }
                            if (pis_credito == "")
                            {
                                pis_credito = "0";
                            }
                            if (cofins_credito == "")
                            {
                                cofins_credito = "0";
                            }

                            if (valor_frete == "")
                            {
                                valor_frete = "0";
                            }
                            if (valor_ipi == "")
                            {
                                valor_ipi = "0";
                            }

                            if (valor_despesas == "")
                            {
                                valor_despesas = "0";
                            }
                            if (valor_seguro == "")
                            {
                                valor_seguro = "0";
                            }

                            if (valor_antecipacaoparcial == "")
                            {
                                valor_antecipacaoparcial = "0";
                            }
                            if (valor_st == "")
                            {
                                valor_st = "0";
                            }

                            if (valor_bonificacao == "")
                            {
                                valor_bonificacao = "0";
                            }
                            if (custo_liquido == "")
                            {
                                custo_liquido = "0";
                            }

                            if (despesa_operacional == "")
                            {
                                despesa_operacional = "0";
                            }
                            // despesa_financeira comes from field 47, the last field a line must
                            // have.
                            if(despesa_financeira == "")
                            {
                                despesa_financeira = "0";
                            }
                            if (simples_nacional == "")
                            {
                                simples_nacional = "0";
                            }

                            if (icms_debito == "")
                            {
                                icms_debito = "0";
                            }
                            if (ipi_debito == "")
                            {
                                ipi_debito = "0";
                            }

                            if (iss_debito == "")
                            {
                                iss_debito = "0";
                            }
                            if (pis_debito == "")
                            {
                                pis_debito = "0";
                            }

                            if (cofins_debito == "")
                            {
                                cofins_debito = "0";
                            }
                            if (ir_debito == "")
                            {
                                ir_debito = "0";
                            }

                            if (cs_debito == "")
                            {
                                cs_debito = "0";
                            }
                            if (comissao_debito == "")
                            {
                                comissao_debito = "0";
                            }

                            if (custo_final == "")
                            {
                                custo_final = "0";
                            }
                            if (margem_lucro1 == "")
                            {
                                margem_lucro1 = "0";
                            }

                            if (margem_lucro2 == "")
                            {
                                margem_lucro2 = "0";
                            }
                            if (markup == "")
                            {
                                markup = "0";
                            }

                            if (preco_venda == "")
                            {
                                preco_venda = "0";
                            }
                            if (preco_venda2 == "")
                            {
                                preco_venda2 = "0";
                            }

                            if (preco_venda3 == "")
                            {
                                preco_venda3 = "0";
                            }
                            if (preco_venda4 == "")
                            {
                                preco_venda4 = "0";
                            }

                            if (preco_venda5 == "")
                            {
                                preco_venda5 = "0";
                            }
                            if (preco_minimo == "")
                            {
                                preco_minimo = "0";
                            }

                            if (preco_atacado == "")
                            {
                                preco_atacado = "0";
                            }
                            if (mva == "")
                            {
                                mva = "0";
                            }

                            if (reducao_base_calculo == "")
                            {
                                reducao_base_calculo = "0";
                            }
                            if (preco_especial == "")
                            {
                                preco_especial = "0";
                            }

                            if (Icms_Credito_Mva == "")
                            {
                                Icms_Credito_Mva = "0";
                            }
                            if (Icms_Debito_Mva == "")
                            {
                                Icms_Debito_Mva = "0";
                            }

                            if (Base_Calculo_St_Mva == "")
                            {
                                Base_Calculo_St_Mva = "0";
                            }
                            if (Valor_St_Mva == "")
                            {
                                Valor_St_Mva = "0";
                            }

                            // The purchase date is the only nullable field. An empty string gives
                            // null, and any other text goes through Convert.ToDateTime, which uses
                            // the current culture's date format and throws on unrecognised text.
                            if (data_compra == "")
                            {
                                rmProdutoCusto.data_compra = null;
                            }
                            else
                            {
                                rmProdutoCusto.data_compra = Convert.ToDateTime(data_compra);
                            }

                            // produto_id gets no default, so an empty product id throws
                            // FormatException and aborts all product files.
                            rmProdutoCusto.produto_id = Convert.ToInt32(produto_id);
                            rmProdutoCusto.nf_entrada_id = Convert.ToInt32(nf_entrada_id);
                            rmProdutoCusto.qte_emb = Convert.ToDecimal(qte_emb);
                            rmProdutoCusto.custo_fornecedor1 = Convert.ToDecimal(custo_fornecedor1);
                            rmProdutoCusto.desconto = Convert.ToDecimal(desconto);
                            rmProdutoCusto.quantidade = Convert.ToDecimal(quantidade);
                            rmProdutoCusto.custo_fornecedor2 = Convert.ToDecimal(custo_fornecedor2);
                            rmProdutoCusto.icms_credito = Convert.ToDecimal(icms_credito);
                            rmProdutoCusto.pis_credito = Convert.ToDecimal(pis_credito);
                            rmProdutoCusto.cofins_credito = Convert.ToDecimal(cofins_credito);
                            rmProdutoCusto.valor_frete = Convert.ToDecimal(valor_frete);
                            rmProdutoCusto.valor_ipi = Convert.ToDecimal(valor_ipi);
                            rmProdutoCusto.despesa_financeira = Convert.ToDecimal(despesa_financeira);
                            rmProdutoCusto.valor_despesas = Convert.ToDecimal(valor_despesas);
                            rmProdutoCusto.valor_seguro = Convert.ToDecimal(valor_seguro);
                            rmProdutoCusto.valor_antecipacaoparcial = Convert.ToDecimal(valor_antecipacaoparcial);
                            rmProdutoCusto.valor_st = Convert.ToDecimal(valor_st);
                            rmProdutoCusto.valor_bonificacao = Convert.ToDecimal(valor_bonificacao);
                            rmProdutoCusto.custo_liquido = Convert.ToDecimal(custo_liquido);
                            rmProdutoCusto.despesa_operacional = Convert.ToDecimal(despesa_operacional);
                            rmProdutoCusto.simples_nacional = Convert.ToDecimal(simples_nacional);
                            rmProdutoCusto.icms_debito = Convert.ToDecimal(icms_debito);
                            rmProdutoCusto.ipi_debito = Convert.ToDecimal(ipi_debito);
                            rmProdutoCusto.iss_debito = Convert.ToDecimal(iss_debito);
                            rmProdutoCusto.pis_debito = Convert.ToDecimal(pis_debito);
                            rmProdutoCusto.cofins_debito = Convert.ToDecimal(cofins_debito);
                            rmProdutoCusto.ir_debito = Convert.ToDecimal(ir_debito);
                            rmProdutoCusto.cs_debito = Convert.ToDecimal(cs_debito);
                            rmProdutoCusto.comissao_debito = Convert.ToDecimal(comissao_debito);
                            rmProdutoCusto.custo_final = Convert.ToDecimal(custo_final);
                            rmProdutoCusto.margem_lucro1 = Convert.ToDecimal(margem_lucro1);
                            rmProdutoCusto.margem_lucro2 = Convert.ToDecimal(margem_lucro2);
                            rmProdutoCusto.markup = Convert.ToDecimal(markup);
                            rmProdutoCusto.preco_venda = Convert.ToDecimal(preco_venda);
                            rmProdutoCusto.preco_venda2 = Convert.ToDecimal(preco_venda2);
                            rmProdutoCusto.preco_venda3 = Convert.ToDecimal(preco_venda3);
                            rmProdutoCusto.preco_venda4 = Convert.ToDecimal(preco_venda4);
                            rmProdutoCusto.preco_venda5 = Convert.ToDecimal(preco_venda5);
                            rmProdutoCusto.preco_minimo = Convert.ToDecimal(preco_minimo);
                            rmProdutoCusto.preco_atacado = Convert.ToDecimal(preco_atacado);
                            rmProdutoCusto.mva = Convert.ToDecimal(mva);
                            rmProdutoCusto.reducao_base_calculo = Convert.ToDecimal(reducao_base_calculo);
                            rmProdutoCusto.preco_especial = Convert.ToDecimal(preco_especial);
                            rmProdutoCusto.Icms_Credito_Mva = Convert.ToDecimal(Icms_Credito_Mva);
                            rmProdutoCusto.Icms_Debito_Mva = Convert.ToDecimal(Icms_Debito_Mva);
                            rmProdutoCusto.Base_Calculo_St_Mva = Convert.ToDecimal(Base_Calculo_St_Mva);
                            rmProdutoCusto.Valor_St_Mva = Convert.ToDecimal(Valor_St_Mva);

                            this.toolStripStatusLabel1.Text = "Importando Produto Custo...  " + i.ToString() + "  Código Produto : " + produto_id;

                            // The label is updated before the insert. After a failure, the status
                            // strip shows the id of the line that failed.
                            rmProdutoDAO.InserirProdutoCusto(rmProdutoCusto, tran);
                            i++;

                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /**
         * Importa produtos 
         */
        private void importaProduto(String Caminho)
        {
            // Imports products from a 49-field line (indexes 0 to 48). It maps the file's 0/1
            // flags to S/N, truncates the NCM, converts empty ids and amounts to zero, and
            // resolves unit, group and location through lookups that use separate connections. It
            // then inserts each product under tran. Fields 0, 7, 17, 22, 35, 36, 44 and 46 are
            // read but not stored. A parse failure on any line aborts the whole product
            // transaction.
            String produto_id = "";
            String cod_genero_sped = "";
            String categoria_id = "";
            String grupo_tributacao_id = "";
            string ncm = "";
            string nome_produto = "";
            string ean_principal = "";
            string cod_tipo_produto_sped = "";
            string trunca_arredonda = "";
            string referencia = "";
            string unidade_medida_id = "";
            string aliquota_ecf_id = "";
            string fornecedor_id = "";
            string fabricante_id = "";
            string inativo = "";
            string produto_uso = "";
            string produto_balanca = "";
            string produto_acabado = "";
            string produto_kit = "";
            string produto_anvisa = "";
            string permitir_alteracao_pv_pdv = "";
            string permitir_alteracao_descricao_pdv = "";
            string nao_listar_tabela_preco = "";
            string custo_medio = "";
            string produto_localizacao_id = "";
            string validade_balanca = "";
            string observacao = "";
            string cod_natureza_receita = "";
            string estoque_minimo = "";
            string estoque_ideal = "";
            string secao_id = "";
            string grupo_id = "";
            string subgrupo_id = "";
            string ncm_excecao = "";
            string unidade_medida_ult_compra_id = "";
            string cest = "";
            string peso = "";
            string IPPT = "";
            string pauta_fiscal = "";
            string desconto_maximo_venda = "";
            string aliquota_FCP = "";

            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                    {
                        string linha = "";
                        int i = 0;
                        while ((linha = rd.ReadLine()) != null)
                        {
                            string[] cp = linha.Split(';');
                            // The product id is in field 1, not field 0. Field 0 is evaluated and
                            // its value discarded.
                            cp[0].ToString();
                            produto_id = cp[1].ToString();
                            categoria_id = cp[2].ToString();
                            grupo_tributacao_id = cp[3].ToString();
                            ncm = cp[4].ToString();
                            nome_produto = cp[5].ToString();
                            ean_principal = cp[6].ToString();
                            cp[7].ToString();
                            cod_genero_sped = cp[8].ToString();
                            cod_tipo_produto_sped = cp[9].ToString();
                            trunca_arredonda = cp[10].ToString();
                            IPPT = cp[11].ToString();
                            referencia = cp[12].ToString();
                            unidade_medida_id = cp[13].ToString();
                            aliquota_ecf_id = cp[14].ToString();
                            fornecedor_id = cp[15].ToString();
                            fabricante_id = cp[16].ToString();
                            cp[17].ToString();
                            produto_localizacao_id = cp[18].ToString();
                            validade_balanca = cp[19].ToString();
                            peso = cp[20].ToString();
                            observacao = cp[21].ToString();
                            cp[22].ToString();
                            cod_natureza_receita = cp[23].ToString();
                            estoque_minimo = cp[24].ToString();
                            estoque_ideal = cp[25].ToString();
                            inativo = cp[26].ToString();
                            produto_uso = cp[27].ToString();
                            produto_balanca = cp[28].ToString();
                            produto_acabado = cp[29].ToString();
                            produto_kit = cp[30].ToString();
                            produto_anvisa = cp[31].ToString();
                            permitir_alteracao_pv_pdv = cp[32].ToString();
                            permitir_alteracao_descricao_pdv = cp[33].ToString();
                            nao_listar_tabela_preco = cp[34].ToString();
                            cp[35].ToString();
                            cp[36].ToString();
                            custo_medio = cp[37].ToString();
                            pauta_fiscal = cp[38].ToString();
                            secao_id = cp[39].ToString();
                            grupo_id = cp[40].ToString();
                            subgrupo_id = cp[41].ToString();
                            ncm_excecao = cp[42].ToString();
                            unidade_medida_ult_compra_id = cp[43].ToString();
                            cp[44].ToString();
                            cest = cp[45].ToString();
                            cp[46].ToString();
                            desconto_maximo_venda = cp[47].ToString();
                            aliquota_FCP = cp[48].ToString();

                            // Empty numeric ids and amounts default to "0" so that the conversions
                            // below do not throw. cod_tipo_produto_sped, aliquota_ecf_id and
                            // trunca_arredonda are kept or converted as strings differently: only
                            // aliquota_ecf_id is parsed as an integer later.
                            if (categoria_id == "")
                            {
                                categoria_id = "0";
                            }
                            if (grupo_tributacao_id == "")
                            {
                                grupo_tributacao_id = "0";
                            }
                            if (cod_tipo_produto_sped == "")
                            {
                                cod_tipo_produto_sped = "0";
                            }
                            if (aliquota_ecf_id == "")
                            {
                                aliquota_ecf_id = "0";
                            }
                            if (fornecedor_id == "")
                            {
                                fornecedor_id = "0";
                            }
                            if (fabricante_id == "")
                            {
                                fabricante_id = "0";
                            }
                            // This default differs from the others: an empty cod_genero_sped
                            // becomes "1", not "0".
                            if (cod_genero_sped == "")
                            {
                                cod_genero_sped = "1";
                            }
                            if (validade_balanca == "")
                            {
                                validade_balanca = "0";
                            }
                            if (peso == "")
                            {
                                peso = "0";
                            }
                            if (estoque_minimo == "")
                            {
                                estoque_minimo = "0";
                            }
                            if (estoque_ideal == "")
                            {
                                estoque_ideal = "0";
                            }
                            if (custo_medio == "")
                            {
                                custo_medio = "0";
                            }
                            if (pauta_fiscal == "")
                            {
                                pauta_fiscal = "0";
                            }
                            if (secao_id == "")
                            {
                                secao_id = "0";
                            }
                            if (grupo_id == "")
                            {
                                grupo_id = "0";
                            }
                            if (subgrupo_id == "")
                            {
                                subgrupo_id = "0";
                            }

                            if (desconto_maximo_venda == "")
                            {
                                desconto_maximo_venda = "0";
                            }
                            if (aliquota_FCP == "")
                            {
                                aliquota_FCP = "0";
                            }



                            // produto_id has no default here, so an empty field 1 throws
                            // FormatException from Convert.ToInt32 and ends the whole product
                            // transaction.
                            POJOS.Produto rmProduto = new POJOS.Produto();
                            rmProduto.produto_id = Convert.ToInt32(produto_id);
                            rmProduto.desconto_maximo_venda = Convert.ToDecimal(desconto_maximo_venda);
                            rmProduto.aliquota_FCP = Convert.ToDecimal(aliquota_FCP);
                            rmProduto.categoria_id = Convert.ToInt32(categoria_id);
                            rmProduto.grupo_tributacao_id = Convert.ToInt32(grupo_tributacao_id);
                            // Keeps at most the first 8 characters of the NCM. "1234567890" is
                            // stored as "12345678", while a value of 8 or fewer characters,
                            // including an empty one, is stored unchanged.
                            if (ncm.Length > 8)
                            {
                                rmProduto.ncm = ncm.Substring(0, 8);
                            }
                            else
                            {
                                rmProduto.ncm = ncm;
                            }
                            rmProduto.nome_produto = nome_produto;
                            rmProduto.ean_principal = ean_principal;
                            rmProduto.IPPT = IPPT;
                            rmProduto.cod_tipo_produto_sped = cod_tipo_produto_sped;
                            rmProduto.trunca_arredonda = trunca_arredonda;
                            rmProduto.cod_genero_sped = cod_genero_sped;
                            rmProduto.referencia = referencia;
                            // Field 13 holds unit text, which is resolved to an id with the type
                            // code "S". A unit not found, or a lookup error, yields 0; the latter
                            // also shows a message box but does not stop the import.
                            rmProduto.unidade_medida_id = getUnidadeMedida(unidade_medida_id, "S");
                            // aliquota_ecf_id and cod_natureza_receita are stored on the product's
                            // nested ProdutoCusto object rather than on the product itself. This
                            // depends on Produto creating that object, since no instance is
                            // assigned here.
                            rmProduto.ProdutoCusto.aliquota_ecf_id = Convert.ToInt32(aliquota_ecf_id);
                            rmProduto.fornecedor_id = Convert.ToInt32(fornecedor_id);
                            rmProduto.fabricante_id = Convert.ToInt32(fabricante_id);
                            // The flags are inverted: file value "0" becomes "S" and "1" becomes
                            // "N". Any other value, including an empty field, leaves the property
                            // at whatever the Produto constructor set. The same mapping is used
                            // for all nine flags below.
                            if (inativo == "0")
                            {
                                rmProduto.inativo = "S";
                            }
                            else
                              if (inativo == "1")
                            {
                                rmProduto.inativo = "N";
                            }
                            if (produto_uso == "0")
                            {
                                rmProduto.produto_uso = "S";
                            }
                            else
                              if (produto_uso == "1")
                            {
                                rmProduto.produto_uso = "N";
                            }

                            if (produto_balanca == "0")
                            {
                                rmProduto.produto_balanca = "S";
                            }
                            else
                              if (produto_balanca == "1")
                            {
                                rmProduto.produto_balanca = "N";
                            }

                            if (produto_acabado == "0")
                            {
                                rmProduto.produto_acabado = "S";
                            }
                            else
                               if (produto_acabado == "1")
                            {
                                rmProduto.produto_acabado = "N";
                            }
                            if (produto_kit == "0")
                            {
                                rmProduto.produto_kit = "S";
                            }
                            else
                               if (produto_kit == "1")
                            {
                                rmProduto.produto_kit = "N";
                            }
                            if (produto_anvisa == "0")
                            {
                                rmProduto.produto_anvisa = "S";
                            }
                            else
                               if (produto_anvisa == "1")
                            {
                                rmProduto.produto_anvisa = "N";
                            }
                            if (permitir_alteracao_pv_pdv == "0")
                            {
                                rmProduto.permitir_alteracao_pv_pdv = "S";
                            }
                            else
                               if (permitir_alteracao_pv_pdv == "1")
                            {
                                rmProduto.permitir_alteracao_pv_pdv = "N";
                            }
                            if (permitir_alteracao_descricao_pdv == "0")
                            {
                                rmProduto.permitir_alteracao_descricao_pdv = "S";
                            }
                            else
                               if (permitir_alteracao_descricao_pdv == "1")
                            {
                                rmProduto.permitir_alteracao_descricao_pdv = "N";
                            }
                            if (nao_listar_tabela_preco == "0")
                            {
                                rmProduto.nao_listar_tabela_preco = "S";
                            }
                            else
                               if (nao_listar_tabela_preco == "1")
                            {
                                rmProduto.nao_listar_tabela_preco = "N";
                            }

                            // custo_medio and pauta_fiscal were defaulted to "0" when empty, so
                            // only malformed text can fail here.
                            rmProduto.custo_medio = Convert.ToDecimal(custo_medio);
                            rmProduto.pauta_fiscal = Convert.ToDecimal(pauta_fiscal);
                            // An empty location gives 0 without a lookup. Otherwise the location
                            // name is resolved by getIdLocalizacao, which may insert a new
                            // location inside the current transaction. Convert.ToInt32 here only
                            // converts the int the lookup already returns.
                            if (produto_localizacao_id == "")
                            {
                                rmProduto.produto_localizacao_id = 0;
                            }
                            else
                            {
                                rmProduto.produto_localizacao_id = Convert.ToInt32(getIdLocalizacao(produto_localizacao_id));
                            }
                            rmProduto.validade_balanca = Convert.ToInt32(validade_balanca);
                            rmProduto.peso = Convert.ToDecimal(peso);
                            rmProduto.observacao = observacao;
                            rmProduto.ProdutoCusto.cod_natureza_receita = cod_natureza_receita;
                            rmProduto.estoque_minimo = Convert.ToDecimal(estoque_minimo);
                            rmProduto.estoque_ideal = Convert.ToDecimal(estoque_ideal);
                            rmProduto.secao_id = Convert.ToInt32(secao_id);
                            // The group id from field 40 is kept only if GrupoDAO finds it;
                            // otherwise 0 is stored. Section and subgroup ids are stored as read,
                            // without any check.
                            rmProduto.grupo_id = getGrupo(Convert.ToInt32(grupo_id));
                            rmProduto.subgrupo_id = Convert.ToInt32(subgrupo_id);
                            rmProduto.ncm_excecao = ncm_excecao;
                            // The last-purchase unit is resolved the same way as the main unit,
                            // but with type code "E".
                            rmProduto.unidade_medida_ult_compra_id = getUnidadeMedida(unidade_medida_ult_compra_id, "E");
                            rmProduto.cest = cest;

                            this.toolStripStatusLabel1.Text = "Importando Produto...  " + i.ToString() + "  Codigo Produto " + produto_id;

                            // Inserts the product on the block's connection under tran. The lookup
                            // helpers above ran on their own connections, outside this
                            // transaction.
                            rmProdutoDAO.InserirProduto(rmProduto, tran);
                            i++;

                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Resolves unit text to its id through UnidadeMedidaDAO on a separate, short-lived
        /// connection. Tipo is passed through unchanged. It returns 0 when no unit matches or when
        /// any exception occurs; errors are shown in a message box and not rethrown, so the product
        /// import continues with unit 0.
        /// </summary>
        private int getUnidadeMedida(String UnidadeMedida, String Tipo)
        {
            int idUnidadeMedida = 0;
            try
            {

                ConexaoSql conexaoSql = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection conn = conexaoSql.Open())
                {
                    UnidadeMedidaDAO unidadeMedidaDAO = new UnidadeMedidaDAO(conn);
                    POJOS.UnidadeMedida unidadeMedida = null;

                    // Runs outside the migration transaction, so it sees only rows committed or
                    // otherwise visible to a new connection.
                    unidadeMedida = unidadeMedidaDAO.getIdUnidadeMedida(UnidadeMedida, Tipo);

                    if (unidadeMedida != null)
                    {
                        idUnidadeMedida = unidadeMedida.unidade_medida_id;
                    }

                    conexaoSql.Close();
                }


            }
            catch (Exception ex)
            {

                MessageBox.Show(" Erro :: " + ex.Message);
            }

            // Stays 0 unless a unit was found, which is why a failed lookup and a missing unit
            // cannot be told apart by the caller.
            return idUnidadeMedida;

        }

        /// <summary>
        /// Checks a group id on its own connection and returns it unchanged if LocalizarRegistro
        /// finds a record, or 0 if not. Any exception is shown and also results in 0. For example,
        /// a product whose group 7 does not exist is stored with group 0.
        /// </summary>
        private int getGrupo(int IdGrupo)
        {
            int id = 0;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection conn = conexaoSql.Open())
                {
                    GrupoDAO grupoDAO = new GrupoDAO(conn);

                    // Only the presence of a returned record matters; no field of it is read.
                    if (grupoDAO.LocalizarRegistro(IdGrupo) != null)
                    {
                        id = IdGrupo;
                    }
                    else
                    {
                        id = 0;
                    }
                    conexaoSql.Close();

                }

            }
            catch (Exception ex)
            {

                MessageBox.Show(" Erro :: " + ex.Message);
            }

            return id;
        }

        /// <summary>
        /// Resolves a location name to its id, inserting it when absent. The lookup runs on a new
        /// connection of its own, but the insert goes through rmProdutoLocalizacaoDAO and tran,
        /// which belong to the product block. Errors from either step are shown and swallowed, and
        /// the method then returns 0.
        /// </summary>
        private int getIdLocalizacao(String Localizacao)
        {
            int localizacao_id = 0;

            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection conn = conexaoSql.Open())
                {
                    ProdutoLocalizacaoDAO rmlocalizacao = new ProdutoLocalizacaoDAO(conn);
                    POJOS.ProdutoLocalizacao rmProdutoLocalizacao = null;

                    // A name found here returns its existing id, so repeated names across products
                    // map to the same location.
                    rmProdutoLocalizacao = rmlocalizacao.getIdProdutoLocalizacao(Localizacao);

                    if (rmProdutoLocalizacao != null)
                    {
                        localizacao_id = rmProdutoLocalizacao.produto_localizacao_id;
                    }
                    else
                    {
                        // A new location is created with the name from the file and registration
                        // user 0.
                        POJOS.ProdutoLocalizacao rmInsertLocalizacao = new POJOS.ProdutoLocalizacao();
                        rmInsertLocalizacao.nome_localizacao = Localizacao;
                        rmInsertLocalizacao.usuario_cadastro_id = 0;

                        this.rmProdutoLocalizacaoDAO.InserirRegistro(rmInsertLocalizacao, tran);

                        // The id is read from the object after InserirRegistro. It is whatever
                        // value that call stored in produto_localizacao_id, or the object's
                        // default if the call stored none.
                        localizacao_id = rmInsertLocalizacao.produto_localizacao_id;
                    }

                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(" Erro :: " + ex.Message);
            }


            return localizacao_id;
        }

        /// <summary>
        /// Imports people from a 69-field line (indexes 0 to 68) as clients (Tipo "C") or suppliers
        /// (Tipo "F"). Each line becomes one Pessoa with nested contact, document, address,
        /// information and sales objects. After inserting it, the method may add a representative
        /// and bank data linked by the returned pessoa_id. All writes use tran, so one bad line
        /// discards the whole file.
        /// </summary>
        private void importaPessoa(String Caminho, String Tipo)
        {
            String empresa_id = "";
            String nome_pessoa = "";
            String razao_social = "";
            String nome_contato = "";
            String telefone_celular = "";
            String telefone_residencial = "";
            String telefone_comercial = "";
            String facebook = "";
            String whatsapp = "";
            String email = "";
            String site = "";
            String linkedin = "";
            String skype = "";
            String ie = "";
            String im = "";
            String rg = "";
            String orgao_emissor_rg = "";
            String data_emissao_rg = "";
            String pis = "";
            String cnh = "";
            String ctps = "";
            String titulo_eleitor = "";
            String titulo_zona = "";
            String titulo_secao = "";
            String cpfCnpj = "";
            String logradouro = "";
            String numero = "";
            String complemento = "";
            String referencia = "";
            String bairro = "";
            String cep = "";
            String codibge = "";
            String observacao = "";
            String data_ultimavenda = "";
            String data_ultimacompra = "";
            String data_nascimento = "";
            String nome_pai = "";
            String nome_mae = "";
            String local_trabalho = "";
            String renda_mensal = "";
            String cargo_id = "";
            String data_admissao = "";
            String data_demissao = "";
            String tipo_sanguineo = "";
            String naturalidade = "";
            String escolaridade = "";
            String nome_conjuge = "";
            String quantidade_filhos = "";
            String rota_id = "";
            String vendedor_id = "";
            String planoconta_id = "";
            String tipoVendaId = "";
            String departamentoId = "";
            String descontomaximo = "";
            String limitecredito = "";
            String saldo_credor = "";
            String saldo_devedor = "";
            String vendedor = "";
            String bloqueio = "";
            string motivo_bloqueio = "";
            string tipo_bloqueio = "";
            String nome_representante = "";
            String Telefone_representante = "";
            String Email_representante = "";
            String Agencia = "";
            String Conta = "";
            String Banco_id = "";
            String codigo_migracao = "";

            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                    {
                        int i = 0;
                        string linha = "";
                        while ((linha = rd.ReadLine()) != null)
                        {
                            // A line with fewer than 69 fields throws IndexOutOfRangeException at
                            // the first missing index, which ends the import for this file.
                            string[] cp = linha.Split(';');
                            empresa_id = cp[0].ToString();
                            nome_pessoa = cp[1].ToString();
                            razao_social = cp[2].ToString();
                            // Field 3 is skipped; the contact name comes from field 4.
                            cp[3].ToString();
                            nome_contato = cp[4].ToString();
                            telefone_celular = cp[5].ToString();
                            telefone_residencial = cp[6].ToString();
                            telefone_comercial = cp[7].ToString();
                            facebook = cp[8].ToString();
                            whatsapp = cp[9].ToString();
                            email = cp[10].ToString();
                            site = cp[11].ToString();
                            linkedin = cp[12].ToString();
                            skype = cp[13].ToString();
                            ie = cp[14].ToString();
                            im = cp[15].ToString();
                            rg = cp[16].ToString();
                            orgao_emissor_rg = cp[17].ToString();
                            data_emissao_rg = cp[18].ToString();
                            pis = cp[19].ToString();
                            cnh = cp[20].ToString();
                            ctps = cp[21].ToString();
                            titulo_eleitor = cp[22].ToString();
                            titulo_zona = cp[23].ToString();
                            titulo_secao = cp[24].ToString();
                            cpfCnpj = cp[25].ToString();
                            logradouro = cp[26].ToString();
                            numero = cp[27].ToString();
                            complemento = cp[28].ToString();
                            referencia = cp[29].ToString();
                            bairro = cp[30].ToString();
                            cep = cp[31].ToString();
                            codibge = cp[32].ToString();
                            observacao = cp[33].ToString();
                            data_ultimavenda = cp[34].ToString();
                            data_ultimacompra = cp[35].ToString();
                            data_nascimento = cp[36].ToString();
                            nome_pai = cp[37].ToString();
                            nome_mae = cp[38].ToString();
                            local_trabalho = cp[39].ToString();
                            renda_mensal = cp[40].ToString();
                            cargo_id = cp[41].ToString();
                            data_admissao = cp[42].ToString();
                            data_demissao = cp[43].ToString();
                            tipo_sanguineo = cp[44].ToString();
                            naturalidade = cp[45].ToString();
                            escolaridade = cp[46].ToString();
                            nome_conjuge = cp[47].ToString();
                            quantidade_filhos = cp[48].ToString();

                            // Fields 49 to 51 hold the representative, between the personal data
                            // and the sales data. Shifting these indexes would move every later
                            // column.
                            nome_representante = cp[49].ToString();
                            Telefone_representante = cp[50].ToString();
                            Email_representante = cp[51].ToString();

                            rota_id = cp[52].ToString();
                            vendedor_id = cp[53].ToString();
                            planoconta_id = cp[54].ToString();
                            tipoVendaId = cp[55].ToString();
                            departamentoId = cp[56].ToString();
                            descontomaximo = cp[57].ToString();
                            limitecredito = cp[58].ToString();
                            saldo_credor = cp[59].ToString();
                            saldo_devedor = cp[60].ToString();
                            vendedor = cp[61].ToString();
                            bloqueio = cp[62].ToString();
                            motivo_bloqueio = cp[63].ToString();
                            tipo_bloqueio = cp[64].ToString();

                            // Bank data is read account first (field 65), then agency (66), then
                            // bank (67). This is not the order of the variable declarations.
                            Conta = cp[65].ToString();
                            Agencia = cp[66].ToString();
                            Banco_id = cp[67].ToString();

                            // The last field is the migration code, stored on the person as text.
                            codigo_migracao = cp[68].ToString();
                            //PESSOA

                            POJOS.Pessoa rmPessoa = new POJOS.Pessoa();
                            rmPessoa.codigo_migracao = codigo_migracao;
                            rmPessoa.nome_pessoa = nome_pessoa;
                            rmPessoa.razao_social = razao_social;
                            rmPessoa.empresa_id = Convert.ToInt32(empresa_id);
                            // Tipo decides the client and supplier flags. "C" gives client S and
                            // supplier N, and "F" the reverse. Any other value leaves both flags
                            // as the Pessoa constructor left them.
                            if (Tipo == "C")
                            {
                                rmPessoa.tipo_cliente = "S";
                                rmPessoa.tipo_fornecedor = "N";
                            }
                            if (Tipo == "F")
                            {
                                rmPessoa.tipo_fornecedor = "S";
                                rmPessoa.tipo_cliente = "N";
                            }

                            // The remaining role flags are always N for migrated people, whatever
                            // Tipo is.
                            rmPessoa.tipo_funcionario = "N";
                            rmPessoa.tipo_transportador = "N";
                            rmPessoa.tipo_fabricante = "N";
                            rmPessoa.tipo_emitente = "N";

                            // Registration user comes from ConfigRetaguarda.IdUsuario, unlike
                            // categories and substances, which use 0.
                            rmPessoa.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                            //CONTATO

                            POJOS.PessoaContato rmPessoaContato = new POJOS.PessoaContato();
                            rmPessoaContato.nome_contato = nome_contato;
                            rmPessoaContato.telefone_celular = telefone_celular;
                            rmPessoaContato.telefone_residencial = telefone_residencial;
                            rmPessoaContato.telefone_comercial = telefone_comercial;
                            rmPessoaContato.facebook = facebook;
                            rmPessoaContato.whatsapp = whatsapp;
                            rmPessoaContato.email = email;
                            rmPessoaContato.site = site;
                            rmPessoaContato.linkedin = linkedin;
                            rmPessoaContato.skype = skype;
                            rmPessoa.ContatoPessoa = rmPessoaContato;

                            //DOCUMENTO

                            POJOS.PessoaDocumento rmPessoaDocumento = new POJOS.PessoaDocumento();
                            rmPessoaDocumento.ie = ie;
                            rmPessoaDocumento.im = im;
                            rmPessoaDocumento.cpfCnpj = cpfCnpj;
                            rmPessoaDocumento.rg = rg;
                            rmPessoaDocumento.orgao_emissor_rg = orgao_emissor_rg;
                            // Optional dates follow one rule: an empty string gives null, and any
                            // other text is parsed with Convert.ToDateTime in the current culture,
                            // which throws on unrecognised text.
                            if (data_emissao_rg == "")
                            {
                                rmPessoaDocumento.data_emissao_rg = null;
                            }
                            else
                            {
                                rmPessoaDocumento.data_emissao_rg = Convert.ToDateTime(data_emissao_rg);
                            }

                            rmPessoaDocumento.pis = pis;
                            rmPessoaDocumento.cnh = cnh;
                            rmPessoaDocumento.ctps = ctps;
                            rmPessoaDocumento.titulo_eleitor = titulo_eleitor;
                            rmPessoaDocumento.titulo_zona = titulo_zona;
                            rmPessoaDocumento.titulo_secao = titulo_secao;
                            rmPessoa.DocumentoPessoa = rmPessoaDocumento;

                            //ENDEREÇO

                            POJOS.PessoaEndereco rmPessoaEndereco = new POJOS.PessoaEndereco();
                            rmPessoaEndereco.logradouro = logradouro;
                            rmPessoaEndereco.numero = numero;
                            rmPessoaEndereco.complemento = complemento;
                            rmPessoaEndereco.referencia = referencia;
                            rmPessoaEndereco.bairro = bairro;
                            rmPessoaEndereco.cep = cep;
                            rmPessoaEndereco.codibge = codibge;
                            rmPessoa.EnderecoPessoa = rmPessoaEndereco;

                            //INFORMAÇÃO

                            POJOS.PessoaInformacao rmPessoaInformacao = new POJOS.PessoaInformacao();
                            rmPessoaInformacao.Origem = "";
                            rmPessoaInformacao.observacao = observacao;
                            rmPessoaInformacao.foto_caminho = "";
                            rmPessoaInformacao.foto = null;
                            if (data_ultimavenda == "")
                            {
                                rmPessoaInformacao.data_ultimavenda = null;
                            }
                            else
                            {
                                rmPessoaInformacao.data_ultimavenda = Convert.ToDateTime(data_ultimavenda);
                            }
                            if (data_ultimacompra == "")
                            {
                                rmPessoaInformacao.data_ultimacompra = null;
                            }
                            else
                            {
                                rmPessoaInformacao.data_ultimacompra = Convert.ToDateTime(data_ultimacompra);
                            }
                            if (data_nascimento == "")
                            {
                                rmPessoaInformacao.data_nascimento = null;
                            }
                            else
                            {
                                rmPessoaInformacao.data_nascimento = Convert.ToDateTime(data_nascimento);
                            }

                            rmPessoaInformacao.nome_pai = nome_pai;
                            rmPessoaInformacao.nome_mae = nome_mae;
                            rmPessoaInformacao.local_trabalho = local_trabalho;
                            // Empty monthly income becomes 0. cargo_id and quantidade_filhos below
                            // get no such default, so an empty value in either throws
                            // FormatException and aborts the file.
                            if (renda_mensal == "")
                            {
                                rmPessoaInformacao.renda_mensal = 0;
                            }
                            else
                            {
                                rmPessoaInformacao.renda_mensal = Convert.ToDecimal(renda_mensal);
                            }
                            rmPessoaInformacao.cargo_id = Convert.ToInt32(cargo_id);
                            if (data_admissao == "")
                            {
                                rmPessoaInformacao.data_admissao = null;
                            }
                            else
                            {
                                rmPessoaInformacao.data_admissao = Convert.ToDateTime(data_admissao);
                            }
                            if (data_demissao == "")
                            {
                                rmPessoaInformacao.data_demissao = null;
                            }
                            else
                            {
                                rmPessoaInformacao.data_demissao = Convert.ToDateTime(data_demissao);
                            }

                            rmPessoaInformacao.tipo_sanguineo = tipo_sanguineo;
                            rmPessoaInformacao.naturalidade = naturalidade;
                            rmPessoaInformacao.escolaridade = escolaridade;
                            rmPessoaInformacao.nome_conjuge = nome_conjuge;
                            rmPessoaInformacao.quantidade_filhos = Convert.ToInt32(quantidade_filhos);
                            rmPessoa.InformacaoPessoa = rmPessoaInformacao;

                            //VENDA

                            POJOS.PessoaVenda rmPessoaVenda = new POJOS.PessoaVenda();
                            // All five sales ids and the four amounts are converted without empty
                            // checks. A blank rota_id, for example, throws, so every exported line
                            // must carry numbers in fields 52 to 60.
                            rmPessoaVenda.rota_id = Convert.ToInt32(rota_id);
                            rmPessoaVenda.vendedor_id = Convert.ToInt32(vendedor_id);
                            rmPessoaVenda.planoconta_id = Convert.ToInt32(planoconta_id);
                            rmPessoaVenda.tipo_venda_id = Convert.ToInt32(tipoVendaId);
                            rmPessoaVenda.departamento_id = Convert.ToInt32(departamentoId);
                            rmPessoaVenda.descontomaximo = Convert.ToDecimal(descontomaximo);
                            rmPessoaVenda.limitecredito = Convert.ToDecimal(limitecredito);
                            rmPessoaVenda.saldo_credor = Convert.ToDecimal(saldo_credor);
                            rmPessoaVenda.saldo_devedor = Convert.ToDecimal(saldo_devedor);
                            rmPessoaVenda.vendedor = vendedor;
                            rmPessoaVenda.bloqueio = bloqueio;
                            rmPessoaVenda.tipo_bloqueio = tipo_bloqueio;
                            rmPessoaVenda.motivo_bloqueio = motivo_bloqueio;

                            rmPessoa.VendaPessoa = rmPessoaVenda;

                            // Inserts the person together with its nested objects. What the DAO
                            // writes for each nested object is decided inside InserirRegistro.
                            this.rmClienteDao.InserirRegistro(rmPessoa, tran);

                            // pessoa_id is read after the insert, so it carries whatever id
                            // InserirRegistro stored on the object. The representative and bank
                            // rows below are linked by that value.
                            Int32 idPessoa = rmPessoa.pessoa_id;

                            // A representative row is written only when field 49 is non-empty.
                            // Phone and e-mail alone, without a name, are dropped.
                            if (nome_representante != "")
                            {
                                //PESSOA REPRESENTANTE
                                POJOS.PessoaRepresentante rmPessoaRepresentante = new POJOS.PessoaRepresentante();
                                rmPessoaRepresentante.pessoa_id = idPessoa;
                                rmPessoaRepresentante.nome_representante = nome_representante;
                                rmPessoaRepresentante.telefone_representante = Telefone_representante;
                                rmPessoaRepresentante.email_representante = Email_representante;
                                this.rmPessoaRepresentanteDAO.InserirRegistro(rmPessoaRepresentante, tran);
                            }

                            //PESSOA DADOS BANCARIOS

                            if (Agencia != "")
                            {
                                POJOS.PessoaDadoBancario rmPessoaDadoBancario = new POJOS.PessoaDadoBancario();
                                rmPessoaDadoBancario.pessoa_id = idPessoa;
                                rmPessoaDadoBancario.agencia = Agencia;
                                rmPessoaDadoBancario.conta_bancaria = Conta;
                                // The bank text from field 67 is resolved to an id on a separate
                                // connection, and an unknown bank gives 0.
                                rmPessoaDadoBancario.banco_id = getBanco(Banco_id);
                                this.rmPessoaDadosBancariosDAO.InserirRegistro(rmPessoaDadoBancario, tran);
                            }

                            this.toolStripStatusLabel1.Text = "Importando Pessoa ...  " + i.ToString();
                            i++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Looks up a bank id from its text with BancoDAO on its own connection. It returns the
        /// found banco_id, or 0 when nothing matches or any exception occurs; in the latter case a
        /// message box is also shown, and the caller goes on inserting bank data with bank 0.
        /// </summary>
        private int getBanco(String banco)
        {
            int id = 0;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection conn = conexaoSql.Open())
                {
                    BancoDAO bancoDAO = new BancoDAO(conn);
                    POJOS.Banco banco1 = null;

                    // What text RetornaIdBanco matches against is decided by BancoDAO; this method
                    // only passes the field through.
                    banco1 = bancoDAO.RetornaIdBanco(banco);

                    if (banco1 != null)
                    {
                        id = banco1.banco_id;
                    }
                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(" Erro :: " + ex.Message);
            }

            return id;
        }

        /// <summary>
        /// Reads substance lines of the form id;name. It builds a Substancia with registration user
        /// 0 for each line and inserts it through insererSubstancia under the substance block's
        /// transaction. An empty or non-numeric id throws, and the whole file is rolled back.
        /// </summary>
        private void importaSubstancia(String Caminho)
        {
            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                    {
                        string linha = "";
                        int i = 0;
                        while ((linha = rd.ReadLine()) != null)
                        {
                            // Only fields 0 and 1 are used; extra fields are ignored, and a line
                            // without ';' throws on cp[1].
                            string[] cp = linha.Split(';');
                            string substanciaId = cp[0].ToString();
                            String nome = cp[1].ToString();

                            POJOS.Substancia rmSubstancia = new POJOS.Substancia();
                            rmSubstancia.substancia_id = Convert.ToInt32(substanciaId);
                            rmSubstancia.nome_substancia = nome;
                            rmSubstancia.usuario_cadastro_id = 0;

                            this.insererSubstancia(rmSubstancia);

                            this.toolStripStatusLabel1.Text = "Importando Grupo...  " + i.ToString();
                            i++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }

        /// <summary>
        /// Reads section lines of the form id;name and inserts each through insereSecao. The
        /// registration user comes from ConfigRetaguarda.IdUsuario. The first bad line throws and
        /// discards the whole section file.
        /// </summary>
        private void importaSecao(String Caminho)
        {
            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                    {
                        string linha = "";
                        int i = 0;
                        while ((linha = rd.ReadLine()) != null)
                        {
                            // The id from the file is stored as the section id, so duplicate ids
                            // in the file reach the DAO unchanged.
                            string[] cp = linha.Split(';');
                            string secaoId = cp[0].ToString();
                            String nome = cp[1].ToString();

                            POJOS.Secao rmSecao = new POJOS.Secao();
                            rmSecao.secao_id = Convert.ToInt32(secaoId);
                            rmSecao.nome_secao = nome;
                            rmSecao.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                            this.insereSecao(rmSecao);

                            this.toolStripStatusLabel1.Text = "Importando Grupo...  " + i.ToString();
                            i++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }


            }
        }

        /// <summary>
        /// Reads group lines of the form company;group id;name. It inserts each line with the
        /// current user as registrant through insereGrupo, which uses rmDAO and tran from the group
        /// block. Conversion errors in either id abort the file.
        /// </summary>
        private void importaGrupo(String Caminho)
        {
            if (File.Exists(Caminho))
            {

                try
                {
                   
                   
                using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                {
                    string linha = "";
                    int i = 0;
                    while ((linha = rd.ReadLine()) != null)
                    {
                        // Field 0 is the company id and field 1 the group id. The subgroup file
                        // reverses the roles, starting with the group id.
                        string[] cp = linha.Split(';');
                        string empresaId = cp[0].ToString();
                        string grupoId = cp[1].ToString();
                        String nome = cp[2].ToString();

                        POJOS.Grupo rmGrupo = new POJOS.Grupo();
                        rmGrupo.empresa_id = Convert.ToInt32(empresaId);
                        rmGrupo.grupo_id = Convert.ToInt32(grupoId);
                        rmGrupo.nome_grupo = nome;
                        rmGrupo.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                        this.insereGrupo(rmGrupo);
                        this.toolStripStatusLabel1.Text = "Importando Grupo...  " + i.ToString();
                        i++;

                    }
                }
                }
                catch (Exception Ex)
                {
                    throw Ex;
                }
            }
        }

        /// <summary>
        /// Reads subgroup lines of the form group id;subgroup id;name and inserts each through
        /// insereSubGrupo with the current user as registrant. Both ids must be numeric; the first
        /// failure rolls back every subgroup.
        /// </summary>
        private void importaSubGrupo(String Caminho)
        {
            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                    {
                        string linha = "";
                        int i = 0;
                        while ((linha = rd.ReadLine()) != null)
                        {
                            string[] cp = linha.Split(';');
                            string grupoId = cp[0].ToString();
                            string subgrupoId = cp[1].ToString();
                            String nome = cp[2].ToString();

                            POJOS.SubGrupo rmSubGrupo = new POJOS.SubGrupo();
                            rmSubGrupo.grupo_id = Convert.ToInt32(grupoId);
                            rmSubGrupo.subgrupo_id = Convert.ToInt32(subgrupoId);
                            rmSubGrupo.nome_subgrupo = nome;
                            rmSubGrupo.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                            this.insereSubGrupo(rmSubGrupo);

                            this.toolStripStatusLabel1.Text = "Importando Sub Grupo...  " + i.ToString();
                            i++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }

        }

        /// <summary>
        /// Reads category lines of the form subgroup id;category id;name. It inserts each through
        /// insereCategoria with registration user 0. The parent subgroup id comes first on the
        /// line, mirroring the group id in the subgroup file.
        /// </summary>
        private void importaCategoria(String Caminho)
        {
            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader rd = new StreamReader(Caminho, Encoding.Default))
                    {
                        string linha = "";
                        int i = 0;
                        while ((linha = rd.ReadLine()) != null)
                        {

                            // A line needs at least three fields, and both ids must parse as
                            // integers, or the exception ends the category import.
                            string[] cp = linha.Split(';');
                            string subGrupoId = cp[0].ToString();
                            string CategoriaId = cp[1].ToString();
                            String nome = cp[2].ToString();

                            POJOS.Categoria rmCategoria = new POJOS.Categoria();
                            rmCategoria.IdSubGrupo = Convert.ToInt32(subGrupoId);
                            rmCategoria.IdCategoria = Convert.ToInt32(CategoriaId);
                            rmCategoria.NomeCategoria = nome;

                            rmCategoria.IdUsuarioCadastro = 0;

                            this.insereCategoria(rmCategoria);
                            this.toolStripStatusLabel1.Text = "Importando Categoria...  " + i.ToString();
                            i++;



                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Inserts one substance through the substance DAO set by DoWork, passing the shared tran.
        /// Any exception is rethrown, so the import loop stops and DoWork skips the commit. The
        /// four helpers below follow the same pattern for sections, categories, subgroups and
        /// groups, each with its own DAO field.
        /// </summary>
        private void insererSubstancia(POJOS.Substancia rmSubstancia)
        {
            try
            {
                this.rmSubstanciaDAO.InserirRegistro(rmSubstancia, tran);

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Depends on rmSecaoDAO having been created in the section block; called at any other time
        /// it would use a null or stale DAO.
        /// </summary>
        private void insereSecao(POJOS.Secao rmSecao)
        {
            try
            {
                this.rmSecaoDAO.InserirRegistro(rmSecao, tran);

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Uses rmCategoriaDao from the category block together with the current tran.
        /// </summary>
        private void insereCategoria(POJOS.Categoria rmCategoria)
        {
            try
            {
                this.rmCategoriaDao.InserirRegistro(rmCategoria, tran);

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Uses rmSubGrupoDao from the subgroup block together with the current tran.
        /// </summary>
        private void insereSubGrupo(POJOS.SubGrupo rmSubGrupo)
        {
            try
            {
                this.rmSubGrupoDao.InserirRegistro(rmSubGrupo, tran);

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Uses rmDAO, which the group block assigns, together with the current tran.
        /// </summary>
        private void insereGrupo(POJOS.Grupo rmGrupo)
        {

            try
            {
                this.rmDAO.InserirRegistro(rmGrupo, tran);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Starts the migration on the background worker. If a run is already in progress,
        /// RunWorkerAsync throws InvalidOperationException, which is caught here and shown, so
        /// clicking Migrar twice does not start a second run.
        /// </summary>
        private void txtMigrar_Click(object sender, EventArgs e)
        {
            try
            {
                backgroundWorker1.RunWorkerAsync();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Runs when DoWork ends. e.Error is set only by an exception that escapes DoWork. Because
        /// each entity block catches its own exceptions, a failed import normally ends here with
        /// the label cleared rather than the error text.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            if (e.Error != null)
            {
                this.toolStripStatusLabel1.Text = "Aconteceu um erro durante a execução do processo!";
            }
            else
            {
                this.toolStripStatusLabel1.Text = "";
            }

        }

        /// <summary>
        /// Disposes the designer's component container when the form is disposed, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the checkboxes (named txt*), the Migrar button, the status strip and the worker,
        /// and wires the button's Click and the worker's DoWork and RunWorkerCompleted handlers.
        /// DoWork reads the Checked state of only eight of these boxes: Grupo, Categoria, SubGrupo,
        /// Secao, Substancia, Cliente, Fornecedor and Produto.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtGrupo = new System.Windows.Forms.CheckBox();
            this.txtSubGrupo = new System.Windows.Forms.CheckBox();
            this.txtCategoria = new System.Windows.Forms.CheckBox();
            this.txtMigrar = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtSecao = new System.Windows.Forms.CheckBox();
            this.txtSubstancia = new System.Windows.Forms.CheckBox();
            this.txtCliente = new System.Windows.Forms.CheckBox();
            this.txtProduto = new System.Windows.Forms.CheckBox();
            this.txtFornecedor = new System.Windows.Forms.CheckBox();
            this.txtFuncionario = new System.Windows.Forms.CheckBox();
            this.txtLaboratorio = new System.Windows.Forms.CheckBox();
            this.txtTransportador = new System.Windows.Forms.CheckBox();
            this.txtRota = new System.Windows.Forms.CheckBox();
            this.txtContasbancarias = new System.Windows.Forms.CheckBox();
            this.txtNfEntrada = new System.Windows.Forms.CheckBox();
            this.txtNfSaida = new System.Windows.Forms.CheckBox();
            this.txtContasReceber = new System.Windows.Forms.CheckBox();
            this.txtContaPagar = new System.Windows.Forms.CheckBox();
            this.txtChequeEmitido = new System.Windows.Forms.CheckBox();
            this.txtChequeRecebido = new System.Windows.Forms.CheckBox();
            this.txtContaCorrenteMovimento = new System.Windows.Forms.CheckBox();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtGrupo
            // 
            this.txtGrupo.AutoSize = true;
            this.txtGrupo.Location = new System.Drawing.Point(12, 24);
            this.txtGrupo.Name = "txtGrupo";
            this.txtGrupo.Size = new System.Drawing.Size(55, 17);
            this.txtGrupo.TabIndex = 0;
            this.txtGrupo.Text = "Grupo";
            this.txtGrupo.UseVisualStyleBackColor = true;
            // 
            // txtSubGrupo
            // 
            this.txtSubGrupo.AutoSize = true;
            this.txtSubGrupo.Location = new System.Drawing.Point(12, 47);
            this.txtSubGrupo.Name = "txtSubGrupo";
            this.txtSubGrupo.Size = new System.Drawing.Size(77, 17);
            this.txtSubGrupo.TabIndex = 1;
            this.txtSubGrupo.Text = "Sub Grupo";
            this.txtSubGrupo.UseVisualStyleBackColor = true;
            // 
            // txtCategoria
            // 
            this.txtCategoria.AutoSize = true;
            this.txtCategoria.Location = new System.Drawing.Point(12, 70);
            this.txtCategoria.Name = "txtCategoria";
            this.txtCategoria.Size = new System.Drawing.Size(71, 17);
            this.txtCategoria.TabIndex = 2;
            this.txtCategoria.Text = "Categoria";
            this.txtCategoria.UseVisualStyleBackColor = true;
            // 
            // txtMigrar
            // 
            this.txtMigrar.Location = new System.Drawing.Point(492, 245);
            this.txtMigrar.Name = "txtMigrar";
            this.txtMigrar.Size = new System.Drawing.Size(75, 23);
            this.txtMigrar.TabIndex = 3;
            this.txtMigrar.Text = "Migrar";
            this.txtMigrar.UseVisualStyleBackColor = true;
            this.txtMigrar.Click += new System.EventHandler(this.txtMigrar_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 290);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(621, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // txtSecao
            // 
            this.txtSecao.AutoSize = true;
            this.txtSecao.Location = new System.Drawing.Point(12, 93);
            this.txtSecao.Name = "txtSecao";
            this.txtSecao.Size = new System.Drawing.Size(57, 17);
            this.txtSecao.TabIndex = 8;
            this.txtSecao.Text = "Seção";
            this.txtSecao.UseVisualStyleBackColor = true;
            // 
            // txtSubstancia
            // 
            this.txtSubstancia.AutoSize = true;
            this.txtSubstancia.Location = new System.Drawing.Point(12, 116);
            this.txtSubstancia.Name = "txtSubstancia";
            this.txtSubstancia.Size = new System.Drawing.Size(79, 17);
            this.txtSubstancia.TabIndex = 9;
            this.txtSubstancia.Text = "Substância";
            this.txtSubstancia.UseVisualStyleBackColor = true;
            // 
            // txtCliente
            // 
            this.txtCliente.AutoSize = true;
            this.txtCliente.Location = new System.Drawing.Point(12, 139);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(58, 17);
            this.txtCliente.TabIndex = 10;
            this.txtCliente.Text = "Cliente";
            this.txtCliente.UseVisualStyleBackColor = true;
            // 
            // txtProduto
            // 
            this.txtProduto.AutoSize = true;
            this.txtProduto.Location = new System.Drawing.Point(351, 24);
            this.txtProduto.Name = "txtProduto";
            this.txtProduto.Size = new System.Drawing.Size(63, 17);
            this.txtProduto.TabIndex = 11;
            this.txtProduto.Text = "Produto";
            this.txtProduto.UseVisualStyleBackColor = true;
            // 
            // txtFornecedor
            // 
            this.txtFornecedor.AutoSize = true;
            this.txtFornecedor.Location = new System.Drawing.Point(12, 162);
            this.txtFornecedor.Name = "txtFornecedor";
            this.txtFornecedor.Size = new System.Drawing.Size(80, 17);
            this.txtFornecedor.TabIndex = 12;
            this.txtFornecedor.Text = "Fornecedor";
            this.txtFornecedor.UseVisualStyleBackColor = true;
            // 
            // txtFuncionario
            // 
            this.txtFuncionario.AutoSize = true;
            this.txtFuncionario.Location = new System.Drawing.Point(12, 185);
            this.txtFuncionario.Name = "txtFuncionario";
            this.txtFuncionario.Size = new System.Drawing.Size(81, 17);
            this.txtFuncionario.TabIndex = 13;
            this.txtFuncionario.Text = "Funcionário";
            this.txtFuncionario.UseVisualStyleBackColor = true;
            // 
            // txtLaboratorio
            // 
            this.txtLaboratorio.AutoSize = true;
            this.txtLaboratorio.Location = new System.Drawing.Point(12, 208);
            this.txtLaboratorio.Name = "txtLaboratorio";
            this.txtLaboratorio.Size = new System.Drawing.Size(79, 17);
            this.txtLaboratorio.TabIndex = 14;
            this.txtLaboratorio.Text = "Laboratório";
            this.txtLaboratorio.UseVisualStyleBackColor = true;
            // 
            // txtTransportador
            // 
            this.txtTransportador.AutoSize = true;
            this.txtTransportador.Location = new System.Drawing.Point(12, 231);
            this.txtTransportador.Name = "txtTransportador";
            this.txtTransportador.Size = new System.Drawing.Size(92, 17);
            this.txtTransportador.TabIndex = 15;
            this.txtTransportador.Text = "Transportador";
            this.txtTransportador.UseVisualStyleBackColor = true;
            // 
            // txtRota
            // 
            this.txtRota.AutoSize = true;
            this.txtRota.Location = new System.Drawing.Point(175, 24);
            this.txtRota.Name = "txtRota";
            this.txtRota.Size = new System.Drawing.Size(49, 17);
            this.txtRota.TabIndex = 16;
            this.txtRota.Text = "Rota";
            this.txtRota.UseVisualStyleBackColor = true;
            // 
            // txtContasbancarias
            // 
            this.txtContasbancarias.AutoSize = true;
            this.txtContasbancarias.Location = new System.Drawing.Point(175, 47);
            this.txtContasbancarias.Name = "txtContasbancarias";
            this.txtContasbancarias.Size = new System.Drawing.Size(109, 17);
            this.txtContasbancarias.TabIndex = 17;
            this.txtContasbancarias.Text = "Contas Bancárias";
            this.txtContasbancarias.UseVisualStyleBackColor = true;
            // 
            // txtNfEntrada
            // 
            this.txtNfEntrada.AutoSize = true;
            this.txtNfEntrada.Location = new System.Drawing.Point(175, 70);
            this.txtNfEntrada.Name = "txtNfEntrada";
            this.txtNfEntrada.Size = new System.Drawing.Size(109, 17);
            this.txtNfEntrada.TabIndex = 18;
            this.txtNfEntrada.Text = "Notas de Entrada";
            this.txtNfEntrada.UseVisualStyleBackColor = true;
            // 
            // txtNfSaida
            // 
            this.txtNfSaida.AutoSize = true;
            this.txtNfSaida.Location = new System.Drawing.Point(175, 93);
            this.txtNfSaida.Name = "txtNfSaida";
            this.txtNfSaida.Size = new System.Drawing.Size(101, 17);
            this.txtNfSaida.TabIndex = 19;
            this.txtNfSaida.Text = "Notas de Saída";
            this.txtNfSaida.UseVisualStyleBackColor = true;
            // 
            // txtContasReceber
            // 
            this.txtContasReceber.AutoSize = true;
            this.txtContasReceber.Location = new System.Drawing.Point(175, 116);
            this.txtContasReceber.Name = "txtContasReceber";
            this.txtContasReceber.Size = new System.Drawing.Size(112, 17);
            this.txtContasReceber.TabIndex = 20;
            this.txtContasReceber.Text = "Contas a Receber";
            this.txtContasReceber.UseVisualStyleBackColor = true;
            // 
            // txtContaPagar
            // 
            this.txtContaPagar.AutoSize = true;
            this.txtContaPagar.Location = new System.Drawing.Point(175, 139);
            this.txtContaPagar.Name = "txtContaPagar";
            this.txtContaPagar.Size = new System.Drawing.Size(99, 17);
            this.txtContaPagar.TabIndex = 21;
            this.txtContaPagar.Text = "Contas a Pagar";
            this.txtContaPagar.UseVisualStyleBackColor = true;
            // 
            // txtChequeEmitido
            // 
            this.txtChequeEmitido.AutoSize = true;
            this.txtChequeEmitido.Location = new System.Drawing.Point(175, 162);
            this.txtChequeEmitido.Name = "txtChequeEmitido";
            this.txtChequeEmitido.Size = new System.Drawing.Size(100, 17);
            this.txtChequeEmitido.TabIndex = 22;
            this.txtChequeEmitido.Text = "Cheque Emitido";
            this.txtChequeEmitido.UseVisualStyleBackColor = true;
            // 
            // txtChequeRecebido
            // 
            this.txtChequeRecebido.AutoSize = true;
            this.txtChequeRecebido.Location = new System.Drawing.Point(174, 185);
            this.txtChequeRecebido.Name = "txtChequeRecebido";
            this.txtChequeRecebido.Size = new System.Drawing.Size(112, 17);
            this.txtChequeRecebido.TabIndex = 23;
            this.txtChequeRecebido.Text = "Cheque Recebido";
            this.txtChequeRecebido.UseVisualStyleBackColor = true;
            // 
            // txtContaCorrenteMovimento
            // 
            this.txtContaCorrenteMovimento.AutoSize = true;
            this.txtContaCorrenteMovimento.Location = new System.Drawing.Point(175, 208);
            this.txtContaCorrenteMovimento.Name = "txtContaCorrenteMovimento";
            this.txtContaCorrenteMovimento.Size = new System.Drawing.Size(124, 17);
            this.txtContaCorrenteMovimento.TabIndex = 24;
            this.txtContaCorrenteMovimento.Text = "Conta Corrente Mov.";
            this.txtContaCorrenteMovimento.UseVisualStyleBackColor = true;
            // 
            // FrmMigracao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 312);
            this.Controls.Add(this.txtContaCorrenteMovimento);
            this.Controls.Add(this.txtChequeRecebido);
            this.Controls.Add(this.txtChequeEmitido);
            this.Controls.Add(this.txtContaPagar);
            this.Controls.Add(this.txtContasReceber);
            this.Controls.Add(this.txtNfSaida);
            this.Controls.Add(this.txtNfEntrada);
            this.Controls.Add(this.txtContasbancarias);
            this.Controls.Add(this.txtRota);
            this.Controls.Add(this.txtTransportador);
            this.Controls.Add(this.txtLaboratorio);
            this.Controls.Add(this.txtFuncionario);
            this.Controls.Add(this.txtFornecedor);
            this.Controls.Add(this.txtProduto);
            this.Controls.Add(this.txtCliente);
            this.Controls.Add(this.txtSubstancia);
            this.Controls.Add(this.txtSecao);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.txtMigrar);
            this.Controls.Add(this.txtCategoria);
            this.Controls.Add(this.txtSubGrupo);
            this.Controls.Add(this.txtGrupo);
            this.Name = "FrmMigracao";
            this.Text = "Migração";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Designer container disposed in Dispose. InitializeComponent never assigns it, so it
        /// stays null unless other code sets it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Although prefixed txt, these fields are CheckBoxes. DoWork reads their Checked property
        /// to decide which imports run.
        /// </summary>
        private System.Windows.Forms.CheckBox txtGrupo;
        private System.Windows.Forms.CheckBox txtSubGrupo;
        private System.Windows.Forms.CheckBox txtCategoria;
        private System.Windows.Forms.Button txtMigrar;
        /// <summary>
        /// Runs DoWork off the UI thread. It is configured for progress and cancellation, but
        /// progress is shown by writing toolStripStatusLabel1 directly.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.CheckBox txtSecao;
        private System.Windows.Forms.CheckBox txtSubstancia;
        private System.Windows.Forms.CheckBox txtCliente;
        private System.Windows.Forms.CheckBox txtProduto;
        private System.Windows.Forms.CheckBox txtFornecedor;
        private System.Windows.Forms.CheckBox txtFuncionario;
        private System.Windows.Forms.CheckBox txtLaboratorio;
        private System.Windows.Forms.CheckBox txtTransportador;
        private System.Windows.Forms.CheckBox txtRota;
        private System.Windows.Forms.CheckBox txtContasbancarias;
        private System.Windows.Forms.CheckBox txtNfEntrada;
        private System.Windows.Forms.CheckBox txtNfSaida;
        private System.Windows.Forms.CheckBox txtContasReceber;
        private System.Windows.Forms.CheckBox txtContaPagar;
        private System.Windows.Forms.CheckBox txtChequeEmitido;
        private System.Windows.Forms.CheckBox txtChequeRecebido;
        private System.Windows.Forms.CheckBox txtContaCorrenteMovimento;
    }
}
