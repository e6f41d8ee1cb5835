/*
 * Builds load files for shop scales from the company's active scale products, and can print the
 * same products as a report. On load, configuration rows fill the hidden model label, the path
 * label and a list of model/path pairs that is bound to the combo. Old output files are then
 * deleted and the product query fills the grid. The two labels are the shared state: every file
 * path and every choice of line layout is read from them, and changing the combo selection
 * overwrites both. Confirming the load button deletes the current model's files again, then writes
 * one item line per grid row and, for Toledo or Urano, a nutrition line for each product that has
 * nutrition data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Carga balanças
    /// </summary>
    public partial class FrmCargaBalanca : Form
    {
        #region Variaveis

        /// <summary>
        /// Holds one BalancaModelo per path parameter found in the configuration. It becomes the
        /// combo's DataSource in carregaCombo, so it must be filled first, as FrmCargaBalanca_Load
        /// does.
        /// </summary>
        readonly ArrayList listaCaminhoBalanca = new ArrayList();
        /// <summary>
        /// Scratch reference that carregaConfig reuses for each entry it adds to
        /// listaCaminhoBalanca.
        /// </summary>
        BalancaModelo balanca;
        /// <summary>
        /// Used by LocalizarRegistroTabelaNutricional to fetch one product's nutrition record.
        /// </summary>
        readonly ProdutoBll bll = new ProdutoBll();

        #endregion Variaveis

        #region Construtor

        /// <summary>
        /// Instancia a classe Carga de balança
        /// </summary>
        public FrmCargaBalanca()
        {
            InitializeComponent();
        }

        #endregion Construtor

        #region Metodos

        /// <summary>
        /// Carrega os produtos balança
        /// </summary>
        private void carregaProdutos()
        {
            // Selects the current company's active scale products with unit, sale price cast to
            // two decimals, shelf life and nutrition quantity. The left join keeps products that
            // have no nutrition row, and their quantidade is then null. GerarTXT,
            // GerarTXTTabNutricao and ImprimirInventario read cells by these selected column
            // names, so renaming one here breaks them. Rows come sorted by name, which also fixes
            // the sequence numbers in Filizola's sector file.
            string strSql =
                "select  p.produto_id, p.ean_principal, p.nome_produto, u.sigla_saida, cast(PC.preco_venda as numeric(15,2)) as preco_venda, p.validade_balanca, PN.quantidade " +
                "  FROM produto p  " +
                " INNER JOIN unidade_medida U ON (u.unidade_medida_id = p.unidade_medida_id) "+
                " INNER JOIN produto_custo PC ON(p.produto_id = PC.produto_id) " +
                " left JOIN produto_tabela_nutricional PN ON(p.produto_id = PN.produto_id) "+
                " WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa + " AND p.inativo = 'N' AND p.produto_balanca = 'S' " +
                "order by p.nome_produto ";

            using (SqlConnection conn = new ConexaoSql().Open())
            {
                ProdutoDAO dao = new ProdutoDAO(conn);
                // Replacing the data source drops the previous rows, so calling this again reloads
                // the grid; formataGrade then runs on the new columns.
                gridCarga.DataSource = dao.getDataTable(strSql);
                formataGrade();
            }
        }

        /// <summary>
        /// Carrega configurações balanças
        /// </summary>
        private void carregaConfig()
        {
            // Any exception here, including a failed connection, is swallowed, leaving the labels
            // and the list with whatever was set before the failure.
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ConfiguracaoSistemaDAO dao = new ConfiguracaoSistemaDAO(conn);

                    foreach (ConfiguracaoSistema cs in dao.TodosRegistros(UteisEmpresa.IdEmpresa))
                    {
                        // Codes 1 to 4 map to a model name; any other value leaves the model label
                        // as it was.
                        if (cs.Parametro.Trim() == "modelo_balanca") 
                        {
                            string modelo = cs.ValorParametro;
                            if (modelo == "1") { ctl_modelo.Text = "Toledo"; }
                            if (modelo == "2") { ctl_modelo.Text = "Filizola"; }
                            if (modelo == "3") { ctl_modelo.Text = "Ramuza"; }
                            if (modelo == "4") { ctl_modelo.Text = "Micheletti"; }
                        }

                        // The generic path parameter is listed under Filizola. It is also the only
                        // parameter this loop copies to the path label, so it is the starting path
                        // until a combo selection replaces it.
                        if (cs.Parametro.Trim() == "caminho_balanca") 
                        {
                            ctl_caminho.Text = cs.ValorParametro;
                            balanca = new BalancaModelo();
                            balanca.Modelo = "Filizola";
                            balanca.Caminho = cs.ValorParametro;
                            listaCaminhoBalanca.Add(balanca);
                        }

                        // One Toledo path serves two list entries, Toledo and Urano, which
                        // GerarTXT and GerarTXTTabNutricao handle with the same layouts.
                        if (cs.Parametro.Trim() == "caminho_balanca_toledo") 
                        { 
                            balanca = new BalancaModelo();
                            balanca.Modelo = "Toledo";
                            balanca.Caminho = cs.ValorParametro;
                            listaCaminhoBalanca.Add(balanca);
                            balanca = new BalancaModelo();
                            balanca.Modelo = "Urano";
                            balanca.Caminho = cs.ValorParametro;
                            listaCaminhoBalanca.Add(balanca);
                        }

                        if (cs.Parametro.Trim() == "caminho_balanca_ramuza") 
                        {
                            balanca = new BalancaModelo();
                            balanca.Modelo = "Ramuza";
                            balanca.Caminho = cs.ValorParametro;
                            listaCaminhoBalanca.Add(balanca);
                        }

                        if (cs.Parametro.Trim() == "caminho_balanca_micheletti") 
                        {
                            balanca = new BalancaModelo();
                            balanca.Modelo = "Micheletti";
                            balanca.Caminho = cs.ValorParametro;
                            listaCaminhoBalanca.Add(balanca);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Metodos que seta balança padrão comboBox
        /// </summary>
        private void SetaBalancaPadrao()
        {
            // Maps a combined "Toledo/Urano" label to the Toledo entry; the lines after it keep
            // the name the label already holds.
            if (ctl_modelo.Text == "Toledo/Urano") { ctl_modelo.Text = "Toledo"; }
            if (ctl_modelo.Text == "Filizola") { ctl_modelo.Text = "Filizola"; }
            if (ctl_modelo.Text == "Ramuza") { ctl_modelo.Text = "Ramuza"; }
            if (ctl_modelo.Text == "Micheletti") { ctl_modelo.Text = "Micheletti"; }

            // With DropDownList style, assigning Text selects the entry whose display text
            // matches. A resulting selection change runs cboBalanca_SelectedIndexChanged, which
            // copies that entry's path and model into the labels.
            cboBalanca.Text = ctl_modelo.Text;
        }

        /// <summary>
        /// Metodo que carrega comboBox
        /// </summary>
        private void carregaCombo()
        {
            // DropDownList restricts the user to the configured entries.
            cboBalanca.DropDownStyle = ComboBoxStyle.DropDownList;
            cboBalanca.DataSource = listaCaminhoBalanca;
            // Caminho becomes SelectedValue and Modelo the displayed text, the two values that
            // cboBalanca_SelectedIndexChanged copies into the labels.
            cboBalanca.ValueMember = "Caminho";
            cboBalanca.DisplayMember = "Modelo";
        }

        /// <summary>
        /// Formata grade 
        /// </summary> 
        private void formataGrade()
        {
           FormataColunaDataGrid _dataGrid = null;
           List<FormataColunaDataGrid> listaFormatacao = new List<FormataColunaDataGrid>();

            listaFormatacao.Clear();

            //nome coluna, tamanho,  formatoColuna, bool invisivel, travar coluna (somente leitura)
            _dataGrid = new FormataColunaDataGrid();
            // The seven entries line up in order with the seven columns selected in
            // carregaProdutos. "x" marks a flag as set and an empty string leaves it unset.
            _dataGrid.NomeColuna = "Codigo";
            _dataGrid.TamanhoColuna = "80";
            _dataGrid.FormatoColuna = "";
            _dataGrid.InvisivelColuna = "";
            _dataGrid.TravarColuna = "x";
            _dataGrid.AlinharColuna = "x";
            listaFormatacao.Add(_dataGrid);

            _dataGrid = new FormataColunaDataGrid();
            _dataGrid.NomeColuna = "EAN";
            _dataGrid.TamanhoColuna = "100";
            _dataGrid.FormatoColuna = "";
            _dataGrid.InvisivelColuna = "";
            _dataGrid.TravarColuna = "x";
            _dataGrid.AlinharColuna = "";
            listaFormatacao.Add(_dataGrid);

            _dataGrid = new FormataColunaDataGrid();
            _dataGrid.NomeColuna = "Descrição";
            _dataGrid.TamanhoColuna = "350";
            _dataGrid.FormatoColuna = "";
            _dataGrid.InvisivelColuna = "";
            _dataGrid.TravarColuna = "x";
            _dataGrid.AlinharColuna = "";
            listaFormatacao.Add(_dataGrid);

            _dataGrid = new FormataColunaDataGrid();
            _dataGrid.NomeColuna = "UnMedida";
            _dataGrid.TamanhoColuna = "40";
            _dataGrid.FormatoColuna = "";
            _dataGrid.InvisivelColuna = "";
            _dataGrid.TravarColuna = "x";
            _dataGrid.AlinharColuna = "";
            listaFormatacao.Add(_dataGrid);

            _dataGrid = new FormataColunaDataGrid();
            _dataGrid.NomeColuna = "Pr.Venda";
            _dataGrid.TamanhoColuna = "150";
            _dataGrid.FormatoColuna = "";
            _dataGrid.InvisivelColuna = "";
            _dataGrid.TravarColuna = "x";
            _dataGrid.AlinharColuna = "x";
            listaFormatacao.Add(_dataGrid);

            _dataGrid = new FormataColunaDataGrid();
            _dataGrid.NomeColuna = "Validade";
            _dataGrid.TamanhoColuna = "80";
            _dataGrid.FormatoColuna = "";
            _dataGrid.InvisivelColuna = "";
            _dataGrid.TravarColuna = "x";
            _dataGrid.AlinharColuna = "";
            listaFormatacao.Add(_dataGrid);

            _dataGrid = new FormataColunaDataGrid();
            _dataGrid.NomeColuna = "Quantidade";
            _dataGrid.TamanhoColuna = "80";
            _dataGrid.FormatoColuna = "";
            // Only Quantidade is marked invisible, but GerarTXT still reads its value to decide
            // whether the Toledo line gets the trailing code.
            _dataGrid.InvisivelColuna = "x";
            _dataGrid.TravarColuna = "x";
            _dataGrid.AlinharColuna = "";            
            listaFormatacao.Add(_dataGrid);

            UteisForms.formataGrade1(gridCarga, listaFormatacao);
        }
        #endregion Metodos

        #region Eventos

        /// <summary>
        /// Evento ao carregar formulario
        /// </summary>
        private void FrmCargaBalanca_Load(object sender, EventArgs e)
        {
            // Order matters: carregaConfig fills the labels that ApagaArquivo reads to pick files,
            // and the list that carregaCombo binds. SetaBalancaPadrao then needs the bound combo
            // to select the configured model.
            carregaConfig();
            // Deletes the configured model's old files when the form opens, before any generation.
            ApagaArquivo(ctl_caminho.Text);
            carregaProdutos();
            carregaCombo();
            SetaBalancaPadrao();
        }

        /// <summary>
        /// Evento btn carga click
        /// </summary>
        private void btn_carga_Click(object sender, EventArgs e)
        {
            // Nothing is deleted or written unless the user answers Yes.
            if (MessageBox.Show("Confirma a Geração do Arquivo ? ", "A T E N Ç Ã O ", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Clears the files of the model now shown in the labels, so those files are absent
                // before the two generators hand lines to UteisForms.ArquivoCarga.
                ApagaArquivo(ctl_caminho.Text);
                GerarTXT();
                // Runs after GerarTXT and outside its try, so an exception here leaves the item
                // file already written.
                GerarTXTTabNutricao();

                MessageBox.Show("Arquivo Gerado com sucesso !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Evento do click do botao sair
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Metodo que Gera arquivo txt da Balança
        /// </summary>
        private void GerarTXT()
        {
            // Any exception in any row, for example a non-numeric code passed to Convert.ToInt32,
            // stops the whole loop and is shown in a message. Lines already written for earlier
            // rows stay in the files.
            try
            {
                //Variaveis
                string caminho = "";
                string caminhoSetorG = "";
                string sLinha = "";
                int contador = 0;
                //Fim

                //Percorre Datagrid
                foreach (DataGridViewRow reg in gridCarga.Rows)
                {
                    // One-based row number, used only for the Filizola sector file.
                    contador = contador + 1;

                    object id = reg.Cells["produto_id"].Value;
                    object idEan = reg.Cells["ean_principal"].Value;
                    object descricao = reg.Cells["nome_produto"].Value;
                    object vlvenda = reg.Cells["preco_venda"].Value;
                    object unmedida = reg.Cells["sigla_saida"].Value;
                    object validade = reg.Cells["validade_balanca"].Value;
                    object qtd = reg.Cells["quantidade"].Value;

                    string produtoId = id.ToString();
                    string produtoEan = idEan.ToString();
                    string descrProd = descricao.ToString();
                    string preco = "";
                    string vlUnidMed = unmedida.ToString();
                    string validadeProd = validade.ToString();
                    string txtEan = "";

                    // With the flag set, the product id padded to 14 digits replaces the EAN as
                    // the item code, so id 123 gives txtEan "00000000000123". The EAN itself is
                    // still used wherever produtoEan appears below.
                    if (ConfiguracaoSistema.balanca_ler_produto_id == "S")
                    {
                        produtoId = produtoId.PadLeft(14, '0');
                        txtEan = produtoId; // COLOCADO O PRODUTO QUANDO @balanca_ler_produto_id for 'S'
                    }
                    else
                    {
                        txtEan = produtoEan;
                    }

                    decimal pesoPorQtd = 0;
                    // quantidade comes from the left join, and a null value turns into an empty
                    // string, leaving pesoPorQtd at 0.
                    if (qtd.ToString() != "")
                    {
                        pesoPorQtd = Convert.ToDecimal(qtd.ToString());
                    }

                    // ATUALIZA O PREÇO
                    decimal vlPromocaoAtivoNaDataLimite = 0;
                    // The leading zeros from the padding above do not change the parsed id, so
                    // "00000000000123" still looks up product 123.
                    Promocao promocaoProduto = UteisNFCe.produtoPromocao(Convert.ToInt32(produtoId));
                    if (promocaoProduto != null)
                    {
                        vlPromocaoAtivoNaDataLimite = promocaoProduto.Preco;
                    }
                    // A promotion price above zero wins over the sale price; no promotion, or a
                    // promotion of 0, falls back to vlvenda.
                    if (vlPromocaoAtivoNaDataLimite > 0)
                    {
                        // Two decimals are written and every comma is removed, so the result
                        // follows the current culture. Where 12.5 prints as "12,50", the field
                        // becomes "1250", and padding it to six digits below gives "001250".
                        preco = vlPromocaoAtivoNaDataLimite.ToString("##,##0.00").Replace(",", "");
                    }
                    else
                    {
                        // The grid's sale price gets the same comma removal.
                        preco = vlvenda.ToString().Replace(",", "");
                    }

                    // TOLEDO / URANO
                    if (ctl_modelo.Text == "Toledo" || ctl_modelo.Text == "Urano")
                    {
                        caminho = ctl_caminho.Text + "\\Txitens.txt";

                        // Descrição do produto
                        if (descrProd.Length > 29)
                        {
                            descrProd = descrProd.Substring(0, 29);
                        }
                        else
                        {
                            descrProd.PadRight(29, ' ');
                        }
                        // bl pads the description field to 60 characters in total: a 5-character
                        // name gets 55 spaces, and a 29-character one gets 31.
                        int qtd_ddl = descrProd.Length;
                        String bl = " ";
                        bl = bl.PadRight(60 - qtd_ddl, ' ');
                        string lcbLidos = "";

                        // Only products whose nutrition quantity is above zero get the EAN code
                        // appended at the end of the line.
                        if (pesoPorQtd > 0)
                        {
                            lcbLidos = UteisForms.ParteDireitaString(produtoEan, 6);
                        }

                        // The line starts with "01001" for unit items (UN in any case) and "01000"
                        // for every other unit. Then come six code characters, six price digits,
                        // three shelf-life digits, the 60-character description field and the
                        // optional trailing code.
                        if (vlUnidMed.ToUpper() == "UN") { sLinha = "01001" + UteisForms.ParteDireitaString(txtEan, 6) + preco.PadLeft(6, '0') + validadeProd.PadLeft(3, '0') + descrProd + bl + lcbLidos; } else { sLinha = "01000" + UteisForms.ParteDireitaString(txtEan, 6) + preco.PadLeft(6, '0') + validadeProd.PadLeft(3, '0') + descrProd + bl + lcbLidos; }
                        UteisForms.ArquivoCarga(caminho, sLinha);
                    }

                    // FILIZOLA
                    else if (ctl_modelo.Text == "Filizola")
                    {
                        if (descrProd.Length > 22)
                        {
                            descrProd = descrProd.Substring(0, 22);
                        }
                        else
                        {
                            descrProd = descrProd.PadRight(22, ' ');
                        }
                        // Filizola writes two files: item lines go to CADTXT.txt and one sector
                        // line per product goes to SETORTXT.txt.
                        caminho = ctl_caminho.Text + "\\CADTXT.txt";
                        caminhoSetorG = ctl_caminho.Text + "\\SETORTXT.txt";
                        // The item layout is six code characters, "U" for unit items or "P"
                        // otherwise, the 22-character description, seven price digits and three
                        // shelf-life digits.
                        if (vlUnidMed.ToUpper() == "UN") {  sLinha = UteisForms.ParteDireitaString(txtEan, 6) + "U" + descrProd + preco.PadLeft(7, '0') + validadeProd.PadLeft(3, '0');} else {  sLinha = UteisForms.ParteDireitaString(txtEan, 6) + "P" + descrProd + preco.PadLeft(7, '0') + validadeProd.PadLeft(3, '0'); }
                        UteisForms.ArquivoCarga(caminho, sLinha);
                        String vBlanco = "";
                        // The sector line is "GERAL", seven spaces, the EAN code part, the row
                        // number padded to four digits and "000"; the third grid row ends in
                        // "0003000".
                        sLinha = "GERAL" + vBlanco.PadLeft(7, ' ') + UteisForms.ParteDireitaString(produtoEan, 6) + contador.ToString().PadLeft(4, '0') + "000";
                        UteisForms.ArquivoCarga(caminhoSetorG, sLinha);
                    }

                    // RAMUZA
                    else if (ctl_modelo.Text == "Ramuza")
                    {
                        caminho = ctl_caminho.Text + "\\produtos.txt";

                        if (descrProd.Length > 24)
                        {
                            descrProd = descrProd.Substring(0, 24);
                        }
                        else
                        {
                            descrProd = descrProd.PadRight(24, ' ');
                        }
                        // Starts with "010012" for unit items and "010002" otherwise, followed by
                        // five code characters instead of six, six price digits, three shelf-life
                        // digits and the 24-character description.
                        if (vlUnidMed.ToUpper() == "UN") { sLinha = "010012" + UteisForms.ParteDireitaString(txtEan, 5) + preco.PadLeft(6, '0') + validadeProd.PadLeft(3, '0') + descrProd; } else { sLinha = "010002" + UteisForms.ParteDireitaString(txtEan, 5) + preco.PadLeft(6, '0') + validadeProd.PadLeft(3, '0') + descrProd; }
                        UteisForms.ArquivoCarga(caminho, sLinha);
                    }

                    // MICHELETTI
                    else if (ctl_modelo.Text == "Micheletti")
                    {
                        // Micheletti item lines go to CADTXT.TXP, and one EAN line per product
                        // goes to CADTXT.TXU.
                        caminho = ctl_caminho.Text + "\\CADTXT.TXP";
                        string caminhoTXU = ctl_caminho.Text + "\\CADTXT.TXU";
                        string caminhoKEY = ctl_caminho.Text + "\\CADTXT.KEY";

                        if (descrProd.Length > 36) { descrProd = descrProd.Substring(0, 36); } else { descrProd = descrProd.PadRight(36, ' '); }

                        // Only KG products get sector "4"; every other unit, UN included, gets
                        // "A".
                        if (vlUnidMed.ToUpper() == "KG")
                        {
                            string balanca_cod_setor_kg = "4";
                            // Builds a tab-separated record. The Int32 conversion drops leading
                            // zeros from both codes, so "000123" is written as "123", and a
                            // non-numeric code throws and ends the loop. The remaining fields are
                            // fixed constants apart from price and shelf life.
                            sLinha = "0\t" + descrProd + "\t" +
                                        Convert.ToInt32(UteisForms.ParteDireitaString(txtEan, 6)).ToString() + "\t" +
                                        Convert.ToInt32(UteisForms.ParteDireitaString(produtoEan, 6)).ToString() +
                                     "\t24\t" + preco.PadLeft(6, '0') +
                                     "\t" + balanca_cod_setor_kg + "\t2\t0.000\t" +
                                     validadeProd.PadLeft(3, '0') + "\t0\t0\t5\t0\t0\t0\t0\t0";
                        }
                        else
                        {
                            string balanca_cod_setor_aa = "A";
                            sLinha = "0\t" + descrProd + "\t" +
                                        Convert.ToInt32(UteisForms.ParteDireitaString(txtEan, 6)).ToString() + "\t" +
                                        Convert.ToInt32(UteisForms.ParteDireitaString(produtoEan, 6)).ToString() +
                                        "\t24\t" + preco.PadLeft(6, '0') +
                                        "\t" + balanca_cod_setor_aa + "\t2\t0.000\t" +
                                        validadeProd.PadLeft(3, '0') + "\t0\t0\t5\t0\t0\t0\t0\t0";
                        }
                        

                        UteisForms.ArquivoCarga(caminho, sLinha);
                        // Pads the EAN to six characters; a longer EAN is written whole because
                        // PadLeft never truncates.
                        sLinha = produtoEan.PadLeft(6, '0');
                        UteisForms.ArquivoCarga(caminhoTXU, sLinha);
                    }
                    //Fim
                }
                //Fim
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Gerar txt com tabela nutricional da Balança
        /// </summary>
        private void GerarTXTTabNutricao()
        {
            //Variaveis
            string caminho = "";
            string sLinha = "";
            int contador = 0;
            //Fim

            //Percorre Datagrid
            foreach (DataGridViewRow reg in gridCarga.Rows)
            {
                contador = contador + 1;

                object id = reg.Cells["produto_id"].Value;
                object idEan = reg.Cells["ean_principal"].Value;
                object descricao = reg.Cells["nome_produto"].Value;
                object vlvenda = reg.Cells["preco_venda"].Value;
                object unmedida = reg.Cells["sigla_saida"].Value;
                object validade = reg.Cells["validade_balanca"].Value;

                string produtoId = id.ToString();
                string produtoEan = idEan.ToString();

                // Each row makes its own lookup. A failed lookup shows a message and returns null,
                // so that row is skipped and the loop goes on.
                ProdutoTabelaNutricional produtoNutricao = LocalizarRegistroTabelaNutricional(produtoId);

                if (produtoNutricao != null)
                {
                   // TOLEDO/URANO
                   if (ctl_modelo.Text == "Toledo" || ctl_modelo.Text == "Urano")
                   {
                        caminho = ctl_caminho.Text + "\\Infnutri.txt"; 

                        //Informações tabelas
                        sLinha = "N"
                       + UteisForms.ParteDireitaString(produtoEan, 6)
                       + "0" 
                       + produtoNutricao.quantidade.ToString("N0").PadLeft(3, '0') 
                       + produtoNutricao.unidade_porcao 
                       + "000000"
                       + produtoNutricao.valor_energetico.ToString("N0").PadLeft(3, '0')
                       + produtoNutricao.carboidratos.ToString("N1").Replace(",", "").PadLeft(4, '0')
                       + produtoNutricao.proteinas.ToString("N1").Replace(",", "").PadLeft(3, '0')
                       + produtoNutricao.gorduras_totais.ToString("N1").Replace(",", "").PadLeft(3, '0')
                       + produtoNutricao.gorduras_saturadas.ToString("N1").Replace(",", "").PadLeft(3, '0')
                       + produtoNutricao.gorduras_trans.ToString("N1").Replace(",", "").PadLeft(3, '0')
                       + produtoNutricao.fibra_alimentar.ToString("N1").Replace(",", "").PadLeft(3, '0')
                       + produtoNutricao.sodio.ToString("N1").Replace(",", "").PadLeft(5, '0');

                        // The record is fixed-width: "N", six code characters, "0", the portion
                        // quantity as a whole number in three digits, the portion unit, six zeros
                        // and the energy in three digits. Then come carbohydrates, proteins,
                        // total, saturated and trans fats, fibre and sodium, each with one decimal
                        // and commas removed; where 12.5 prints as "12,5", carbohydrates become
                        // "0125". PadLeft only adds zeros, so longer values widen the record.
                        UteisForms.ArquivoCarga(caminho, sLinha);
                    }                   
                }
            }
            //Fim
        }

        /// <summary>
        /// Localiza os itens da tabela nutricional por id do produto
        /// </summary>
        /// <param name="produtoId"></param>
        private ProdutoTabelaNutricional LocalizarRegistroTabelaNutricional(string produtoId)
        {
            // Stays null when the lookup throws or finds nothing, and callers treat null as no
            // nutrition data.
            ProdutoTabelaNutricional dataTable = null;
            try
            {
                
               dataTable = bll.LocalizarRegistroTabelaNutricional(produtoId);                

            }
            catch (Exception Erro)
            {
                // Shows one message per failing call, so a lookup failing across many grid rows
                // shows one dialog per row.
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }

            return dataTable;


        }

        /// <summary>
        /// Metodo que apaga arquivos existentes
        /// </summary>
        private void ApagaArquivo(string Caminho)
        {
            // Paths stay empty for unmatched models. File.Exists returns false for an empty path,
            // so nothing is deleted then.
            string caminho = "";
            string caminhoSetorG = "";
            string caminhoKEY = "";

            try
            {
                // Paths come from the labels and match the files GerarTXT and GerarTXTTabNutricao
                // write for the same model. For Toledo, both the item file and the nutrition file
                // are cleared.
                if (ctl_modelo.Text == "Toledo")
                {
                    caminho = ctl_caminho.Text + "\\Txitens.txt";
                    caminhoSetorG = ctl_caminho.Text + "\\Infnutri.txt";
                }

                else if (ctl_modelo.Text == "Filizola")
                {
                    caminho = ctl_caminho.Text + "\\CADTXT.txt";
                    caminhoSetorG = ctl_caminho.Text + "\\SETORTXT.txt";
                }
                else if (ctl_modelo.Text == "Ramuza")
                {
                    caminho = ctl_caminho.Text + "\\produtos.txt";
                }
                else if (ctl_modelo.Text == "Micheletti")
                {
                    caminho = ctl_caminho.Text + "\\CADTXT.TXP";
                    caminhoSetorG = ctl_caminho.Text + "\\CADTXT.TXU";
                    caminhoKEY = ctl_caminho.Text + "\\CADTXT.KEY";
                }


                if (File.Exists(caminho))
                {
                    File.Delete(caminho);
                }

                if (File.Exists(caminhoSetorG))
                {
                    File.Delete(caminhoSetorG);
                }
                if (File.Exists(caminhoKEY))
                {
                    File.Delete(caminhoKEY);
                }

            }
            catch (Exception ex)
            {
                // Rethrows, so a failed delete stops the caller. On load it escapes the Load
                // handler; on the load button it stops generation before any file is written.
                throw ex;
            }
        }

        /// <summary>
        /// Evento ao mudar caminho pelo comboBox
        /// </summary>
        private void cboBalanca_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the entry's Caminho because of ValueMember. The hidden model label
            // takes the displayed Modelo, which then picks the layout and file names for deleting
            // and generating.
            ctl_caminho.Text = cboBalanca.SelectedValue.ToString();
            ctl_modelo.Text = cboBalanca.Text;
        }

        #endregion Eventos

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            ImprimirInventario();
        }

        private void ImprimirInventario()
        {
            BalancoImprime itemImprime = null;
            ArrayList colItensBalanco = new ArrayList();

            foreach (DataGridViewRow reg in gridCarga.Rows)
            {
                object xId = reg.Cells["produto_id"].Value;
                object xIdEan = reg.Cells["ean_principal"].Value;
                object xDescricao = reg.Cells["nome_produto"].Value;
                object xUnidMed = reg.Cells["sigla_saida"].Value;
                object preco = reg.Cells["preco_venda"].Value;

                int produtoId = Convert.ToInt32(xId);
                string produtoEan = xIdEan.ToString();
                string descrProd = xDescricao.ToString();
                string unidMed = xUnidMed.ToString();

                // Uses the same price rule as GerarTXT: a positive promotion price replaces the
                // grid's sale price, kept here as a decimal rather than a text field.
                decimal precoReal = 0;
                decimal vlPromocaoAtivoNaDataLimite = 0;
                Promocao promocaoProduto = UteisNFCe.produtoPromocao(Convert.ToInt32(produtoId));
                if (promocaoProduto != null)
                {
                    vlPromocaoAtivoNaDataLimite = promocaoProduto.Preco;
                }

                if (vlPromocaoAtivoNaDataLimite > 0)
                {
                    precoReal = vlPromocaoAtivoNaDataLimite;
                }
                else
                {
                    precoReal = Convert.ToDecimal(preco);
                }


                itemImprime = new BalancoImprime();

                itemImprime.IdProduto = produtoId;
                itemImprime.EanPrincipal = produtoEan;
                itemImprime.Descricao = descrProd;
                itemImprime.UnidadeMedida = unidMed;
                // The selling price chosen above is stored in PrecoCusto.
                itemImprime.PrecoCusto = precoReal;

                colItensBalanco.Add(itemImprime);
            }

            // With an empty grid, no report window opens.
            if (colItensBalanco.Count > 0)
            {
               UteisForms.TituloRelatorio = "Produtos Balança";
               RELATORIOS.RelPadrao RelPadrao = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, colItensBalanco, "rptCargaBalanca.rdlc", "DtsInventario", "", "");                
               RelPadrao.ShowDialog();
            }
        }
    }
}
