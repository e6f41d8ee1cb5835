/*
 * Windows Forms screen that builds and shows a report of loss-control rows (controle_perda) for a
 * date range, split by open or written-off status and narrowed by optional product, catalog,
 * supplier, manufacturer, location and motive filters. On load it fills the date boxes and the
 * lookup combos, and the group, subgroup and category combos cascade as the user picks. The
 * product, supplier and manufacturer code boxes look up a display name whenever their text
 * changes, and F2 opens a modal search whose chosen code comes back through
 * ConfiguracaoSistema.CodigoSelecionado and is written into the box. The report button validates
 * the dates, assembles one SQL string from a base query, the status clause and retornaFiltro's AND
 * clauses, loads rows through ControlePerdaDAO and opens RelPadrao with the shared Filtro caption.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using DB;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;
using FORMSPADRAO;
using POJOS;
using DAO;

namespace ESTOQUE
{
    /// <summary>
    /// Report form built on FrmFiltroRelatorioPeriodo; the ctl_data_inicial and ctl_data_final
    /// boxes, btnAuditoria, panel1, groupBox2 and btnSair used here are not declared in this class
    /// and come from that base form.
    /// </summary>
    public class FrmRelatorioPerda : FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox gbFiltro;
        private Button button1;
        private GroupBox groupBox6;
        private RadioButton ctl_aberto;
        private RadioButton ctl_baixados;
        private Label label101;
        private TextBox ctl_produto_id;
        private TextBox ctl_nome_produto;
        private PictureBox pictureBox5;
        private Label label1;
        private Button button5;
        private ComboBox ctl_categoria_id;
        private Button button4;
        private ComboBox ctl_subgrupo_id;
        private Button button3;
        private ComboBox ctl_grupo_id;
        private Button button2;
        private ComboBox ctl_secao_id;
        private Label label3;
        private Label label2;
        private Label label4;
        private Label lblSecao;
        private Button button9;
        private Button button8;
        private Label label7;
        private Label label6;
        private Button button11;
        private ComboBox ctl_localizacao_id;
        private Label label9;
        private Label lblFornecedor;
        private PictureBox pictureBox2;
        private TextBox ctl_fornecedor_id;
        private Label lblFabricante;
        private PictureBox pictureBox1;
        private TextBox ctl_fabricante_id;
        private Button button6;
        private Label label5;
        private ComboBox ctl_motivo_id;
        /// <summary>
        /// Human-readable caption of the filters in effect, handed to the report;
        /// btnAuditoria_Click resets it on each run and retornaFiltro appends one line per active
        /// filter.
        /// </summary>
        private String Filtro = "";
        /// <summary>
        /// Set to true at the start of each report run and to false by retornaFiltro as soon as any
        /// filter is applied.
        /// </summary>
        private Boolean AtivaEnergia = true; //ATIVAR ENERGIA

        public FrmRelatorioPerda()
        {
            InitializeComponent();
        }

        //CARREGA TELA
        private void FrmComprasProduto_Load(object sender, EventArgs e)
        {
            // The designer gives these labels placeholder texts, so they are blanked before any
            // lookup fills them.
            lblFabricante.Text = "";
            lblFornecedor.Text = "";

            // Both ends of the range start at the server's current date and time as text, which
            // formataDataSql later parses back.
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();

            // The base combos are filled first, then subgroup and category are disabled and
            // reloaded with id -1, so they stay unusable until a group and then a subgroup are
            // picked.
            carregaCombo();
            LimpaSubGrupo();
            LimpaCategoria();

        }

        #region.Maximo e Minimo

        /// <summary>
        /// UteisForms.carregaCombo receives the query, the combo and the value and display column
        /// names, and returns the combo, which is assigned back to the field.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                ctl_secao_id = UteisForms.carregaCombo(" SELECT secao_id , nome_secao   FROM secao (NOLOCK) ", ctl_secao_id, "secao_id", "nome_secao");
                // No item may stay preselected, because retornaFiltro treats any non-empty combo
                // text as an active filter.
                ctl_secao_id.SelectedIndex = -1;

                ctl_grupo_id = UteisForms.carregaCombo(" SELECT grupo_id , nome_grupo   FROM grupo (NOLOCK) ", ctl_grupo_id, "grupo_id", "nome_grupo");
                ctl_grupo_id.SelectedIndex = -1;

                ctl_localizacao_id = UteisForms.carregaCombo(" SELECT produto_localizacao_id , nome_localizacao FROM produto_localizacao (NOLOCK)", ctl_localizacao_id, "produto_localizacao_id", "nome_localizacao");
                ctl_localizacao_id.SelectedIndex = -1;
            }
            catch (Exception f)
            {
                // Load failures are only shown; the form stays open with whatever combos were
                // filled before the error.
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Fills the subgroup combo with the rows of the given group, the id being placed straight
        /// into the WHERE clause; "-1" is the value the clear routines pass.
        /// </summary>
        private void carregaComboSubGrupo(String IdGrupo)
        {
            try
            {
                ctl_subgrupo_id = UteisForms.carregaCombo(" SELECT subgrupo_id , nome_subgrupo   FROM subgrupo (NOLOCK) WHERE grupo_id =  " + IdGrupo, ctl_subgrupo_id, "subgrupo_id", "nome_subgrupo");
                ctl_subgrupo_id.SelectedValue = -1;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same pattern as carregaComboSubGrupo one level down: the category combo gets the rows
        /// whose subgroup_id equals IdSubGrupo.
        /// </summary>
        private void carregaComboCategoria(String IdSubGrupo)
        {
            try
            {
                ctl_categoria_id = UteisForms.carregaCombo(" SELECT categoria_id , nome_categoria  FROM categoria WHERE subgrupo_id  =  " + IdSubGrupo, ctl_categoria_id, "categoria_id", "nome_categoria");
                ctl_categoria_id.SelectedValue = -1;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region.Eventos Combo

        /// <summary>
        /// Cascades a group choice into the subgroup combo. The DataRowView test skips the change
        /// raised while the combo is being bound, when SelectedValue is still the whole row instead
        /// of the id; with grupo_id 3 chosen, the subgroup query ends in "WHERE grupo_id = 3".
        /// </summary>
        private void ctl_grupo_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((ctl_grupo_id.Text != "") && (ctl_grupo_id.SelectedIndex != -1) && (ctl_grupo_id.SelectedValue.ToString() != "System.Data.DataRowView"))
            {
                ctl_subgrupo_id.Enabled = true;
                carregaComboSubGrupo(ctl_grupo_id.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Cascades a subgroup choice into the category combo, with the same three guards as the
        /// group handler.
        /// </summary>
        private void ctl_subgrupo_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((ctl_subgrupo_id.Text != "") && (ctl_subgrupo_id.SelectedIndex != -1) && (ctl_subgrupo_id.SelectedValue.ToString() != "System.Data.DataRowView"))
            {
                ctl_categoria_id.Enabled = true;
                carregaComboCategoria(ctl_subgrupo_id.SelectedValue.ToString());
            }
        }

        #endregion

        #region.Metodos

        /// <summary>
        /// Returns the category combo to its starting state: disabled and reloaded with the rows
        /// for id -1.
        /// </summary>
        private void LimpaCategoria()
        {
            ctl_categoria_id.Enabled = false;
            carregaComboCategoria("-1");
        }

        /// <summary>
        /// Returns the subgroup combo to its starting state, disabled and reloaded for id -1.
        /// </summary>
        private void LimpaSubGrupo()
        {
            ctl_subgrupo_id.Enabled = false;
            carregaComboSubGrupo("-1");
        }



        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        private String retornaFiltroEnergia()
        {
            String Retorno = "";

          

            return Retorno;
        }

        /// <summary>
        /// Builds the AND clauses that btnAuditoria_Click places after the base WHERE and before
        /// ORDER BY. A filter counts as set when its control text is non-empty; each one adds its
        /// clause, adds a caption line to Filtro and sets AtivaEnergia to false. For example, group
        /// id 4 shown as BEBIDAS adds " AND P.grupo_id = 4" and the line "Grupo : BEBIDAS".
        /// </summary>
        private String retornaFiltro()
        {
            String Retorno = "";

            // The product filter needs both a code and a looked-up name; a code whose lookup found
            // nothing leaves the name box empty and adds no filter.
            if ((ctl_produto_id.Text != "") && (ctl_nome_produto.Text != ""))
            {
                // Text that is not an integer makes Convert.ToInt32 throw, which ends the report
                // run in the caller's catch with a message.
                Retorno += " AND P.produto_id =  " + Convert.ToInt32(ctl_produto_id.Text).ToString();
                this.Filtro += "Produto :  " + ctl_nome_produto.Text + "\n";
                this.AtivaEnergia = false;
            }
            if ((ctl_secao_id.Text != ""))
            {
                Retorno += " AND P.secao_id  = " + ctl_secao_id.SelectedValue.ToString();
                this.Filtro += "Seção : " + ctl_secao_id.Text + "\n";
                this.AtivaEnergia = false;
            }
            if ((ctl_motivo_id.Text != ""))
            {
                // The value sent is the item's position in the designer's fixed list, so PERDA
                // gives 0 and CONSUMO gives 4.
                Retorno += " AND cp.motivo_id  = " + ctl_motivo_id.SelectedIndex.ToString();
                this.Filtro += "Motivo : " + ctl_motivo_id.Text + "\n";
                this.AtivaEnergia = false;
            }
            if ((ctl_grupo_id.Text != ""))
            {
                Retorno += " AND P.grupo_id = " + ctl_grupo_id.SelectedValue.ToString();
                this.Filtro += "Grupo : " + ctl_grupo_id.Text + "\n";
                this.AtivaEnergia = false;
            }
            if ((ctl_subgrupo_id.Text != ""))
            {
                Retorno += " AND  P.subgrupo_id = " + ctl_subgrupo_id.SelectedValue.ToString();
                this.Filtro += "Sub Grupo : " + ctl_subgrupo_id.Text + "\n";
                this.AtivaEnergia = false;
            }
            if ((ctl_categoria_id.Text != ""))
            {
                Retorno += " AND P.categoria_id = " + ctl_categoria_id.SelectedValue.ToString();
                this.Filtro += "Categoria : " + ctl_categoria_id.Text + "\n";
                this.AtivaEnergia = false;
            }
            if ((ctl_fabricante_id.Text != ""))
            {
                Retorno += " AND P.fabricante_id  = " + Convert.ToInt32(ctl_fabricante_id.Text).ToString();
                this.Filtro += "Fabricante : " + lblFabricante.Text + "\n";
                this.AtivaEnergia = false;
            }
            if ((ctl_fornecedor_id.Text != ""))
            {
                // The supplier is matched on the loss row itself (cp), while manufacturer and the
                // catalog filters are matched on the product (P).
                Retorno += " AND cp.fornecedor_id  = " + Convert.ToInt32(ctl_fornecedor_id.Text).ToString();
                this.Filtro += "Fornecedor : " + lblFornecedor.Text + "\n";
                this.AtivaEnergia = false;
            }
            if ((ctl_localizacao_id.Text != ""))
            {
                Retorno += " AND P.produto_localizacao_id  = " + ctl_localizacao_id.SelectedValue.ToString();
                this.Filtro += "Localizacao : " + ctl_localizacao_id.Text + "\n";
                this.AtivaEnergia = false;
            }

            return Retorno;
        }

        #endregion

        #region.Botoes Combo

        /// <summary>
        /// Clears the product filter; emptying the code raises TextChanged, which ignores empty
        /// text.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ctl_produto_id.Clear();
            ctl_nome_produto.Clear();
        }

        /// <summary>
        /// Clearing the section index empties its text, so retornaFiltro no longer adds the section
        /// clause.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            ctl_secao_id.SelectedIndex = -1;
        }

        /// <summary>
        /// Clearing the group raises SelectedIndexChanged, which its guard ignores at index -1, so
        /// the dependent combos are reset explicitly afterwards.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ctl_grupo_id.SelectedIndex = -1;
            LimpaSubGrupo();
            LimpaCategoria();
        }

        /// <summary>
        /// Resets subgroup and category while keeping the chosen group.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            LimpaSubGrupo();
            LimpaCategoria();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            LimpaCategoria();
        }

        /// <summary>
        /// Clears the manufacturer code and its name label; the TextChanged handler also blanks the
        /// label when the text becomes empty.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            ctl_fabricante_id.Text = "";
            lblFabricante.Text = "";
        }

        private void button9_Click(object sender, EventArgs e)
        {
            ctl_fornecedor_id.Text = "";
            lblFornecedor.Text = "";
        }private void button11_Click(object sender, EventArgs e)
        {
            // Clear button for location; unlike the other clear buttons it sets SelectedValue
            // rather than SelectedIndex.
            ctl_localizacao_id.SelectedValue = -1;
        }
        #endregion

        #region.Botoes

        /// <summary>
        /// Builds and shows the report. Order matters: the dates are validated before any SQL runs,
        /// the status clause and retornaFiltro's AND clauses go after the base WHERE, and ORDER BY
        /// comes last.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                this.AtivaEnergia = true; //ATIVAR ENERGIA

                // Each loss row is joined to its product, that product's cost rows and the person
                // in fornecedor_id; the inner joins drop loss rows lacking any of these, and only
                // cost rows of the current company (UteisEmpresa.IdEmpresa) are kept.
                String Sql = " select cp.controle_perda_id, " +
                " cp.data, cp.produto_id, p.ean_principal, p.nome_produto, cp.quantidade, pc.custo_fornecedor2, " + 
                " pe.nome_pessoa " +
                " from controle_perda(nolock) cp " +
                " INNER JOIN produto(nolock) p on cp.produto_id = p.produto_id " +
                " INNER JOIN produto_custo(nolock) pc on cp.produto_id = pc.produto_id " +
                " INNER JOIN pessoa(nolock) pe on cp.fornecedor_id = pe.pessoa_id " +
                " WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa.ToString();


                // The start date is checked first, so when both are invalid only the start-date
                // message is shown.
                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    // Both dates are passed through formataDataSql, and BETWEEN includes both ends
                    // of the range.
                    Sql += "  AND cp.data BETWEEN  '" + formataDataSql(ctl_data_inicial.Text) + "' AND '" + formataDataSql(ctl_data_final.Text) + "'";

                    Filtro = "";
                   
                    Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
                    ArrayList Datasource = null;
                    String Relatorio = "";

                    Relatorio = "rptRelPerdas.rdlc";

                    // The two radio buttons share groupBox6 and ctl_aberto starts checked, so
                    // normally exactly one of these branches runs; baixado 'N' selects open rows
                    // and 'S' written-off ones.
                    if (ctl_aberto.Checked)
                    {
                        // From here the caption starts with the status line, and retornaFiltro
                        // then appends the filter lines.
                        Filtro = "Status : Em aberto \n"; 
                        Sql += "  AND cp.baixado = 'N'";
                        Sql += retornaFiltro() + " ORDER BY P.nome_produto ";
                        Datasource = CarregaDadosSintetico(Sql);
                    }
                    if (ctl_baixados.Checked)
                    {
                        Filtro = "Status : Baixados \n";
                        Sql += "  AND cp.baixado = 'S'";
                        Sql += retornaFiltro() + " ORDER BY P.nome_produto ";
                        Datasource = CarregaDadosSintetico(Sql);
                    }

                    // Null comes back when CarregaDadosSintetico failed (after it has shown its
                    // own message) or when neither branch ran.
                    if (Datasource == null)
                    {
                        MessageBox.Show("Não há dados no periodo informado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // An empty list opens no report and shows no message.
                    if (Datasource.Count > 0)
                    {
                        // RelPadrao receives the company data, the rows, the report file, the
                        // dataset name "DtsCompras" and the Filtro caption.
                        RELATORIOS.RelPadrao Relatorios = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, Datasource, Relatorio, "DtsCompras", Filtro, "");
                        Relatorios.ShowDialog();
                    }
                }
            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Parses the box text in the current culture and writes it as yyyy-MM-ddTHH:mm:ss with the
        /// invariant culture; SQL Server reads this ISO 8601 form regardless of its language
        /// setting. Callers run UteisForms.IsDate first, since unparsable text makes
        /// Convert.ToDateTime throw.
        /// </summary>
        private static String formataDataSql(String Data)
        {
            return Convert.ToDateTime(Data).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Runs the finished SQL through ControlePerdaDAO.RelControlePerdas and copies each
        /// ControlePerda into an ArrayList for the report. The using block disposes the connection;
        /// any exception shows its message and returns null, which the caller's null check handles.
        /// </summary>
        private ArrayList CarregaDadosSintetico(String Sql)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    ControlePerdaDAO tb_produtoDAO = new ControlePerdaDAO(cn);

                    ArrayList DataSource = new ArrayList();
                    //carregando objeto
                    foreach (ControlePerda list in tb_produtoDAO.RelControlePerdas(Sql))
                    {
                        DataSource.Add(list);
                    }
                    return DataSource;
                }
            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message);
                return null;
            }
        }

        #endregion

        #region.Codigo Produto

        /// <summary>
        /// F2 in the product code box opens the product search.
        /// </summary>
        private void ctl_produto_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }
        }

        /// <summary>
        /// Fields maps search captions to the columns the dialog may search, and GridColunas sets
        /// the result grid's captions, widths and alignment.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            Hashtable Fields = new Hashtable();
            //definindo as colunas
            Fields.Add("Código", "produto_id");
            Fields.Add("Descrição", "nome_produto");
            FormataColunaDataGrid col = null;
            //colocar os campos como deseja que apareça na tela
            List<FormataColunaDataGrid> GridColunas = new List<FormataColunaDataGrid>();
            col = new FormataColunaDataGrid();
            col.NomeColuna = "Id";
            col.TamanhoColuna = "90";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "X";
            GridColunas.Add(col);

            col = new FormataColunaDataGrid();
            col.NomeColuna = "Descrição";
            col.TamanhoColuna = "500";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "";
            GridColunas.Add(col);

            //definindo o sql de pesquisa
            String Sql = " SELECT produto_id , nome_produto FROM produto  (NOLOCK) ";

            //classe de pesquisa
            //Fields = campos a ser pesquisado
            //lblCampoPesquisa = pesquisar pelo id do produto ou nome etc, passe como parametro  a label que fica ao lado da masked edit
            //tabela que deseja pesquisar passe o nome da tabela
            //GridCliente as colunas
            //o sql padrão
            // a coluna qua fica ao lado do text Nome-- CodigoSelecionado -- para poder passar para outra tela quando chamar o método Text
            FrmPesquisaPadrao frmCris = new FrmPesquisaPadrao("FrmComprasProduto", "detalhe", Fields, ctl_produto_id.Text, "Código Produto", "produto", GridColunas, Sql, "Descrição", "nome_produto", 0, "R", "", true);
            // ShowDialog blocks until the search closes, so CodigoSelecionado is read only
            // afterwards; writing it into the code box raises TextChanged, which runs BuscaProduto
            // to fill the name.
            frmCris.ShowDialog();
            //CodigoSelecionado
            //aqui eu passo o valor do ID selecionado para o produtoID
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_produto_id.Focus();
        }

        //codigo que busca o nome do produto passado aonde eu chamo o metodo BuscaProduto
        public void BuscaProduto(String IdProduto)
        {
            //passando dados do produto selecionado na pesquisa
            try
            {
                //instanciando a conexao
                ConexaoSql conSql = new ConexaoSql();
                // Looks the product up by produto_id for the current company; the name box is
                // written only when a product is found, so an unknown code leaves the previous
                // name in place.
                using (SqlConnection cn = conSql.Open())
                {
                    ProdutoDAO TB_PRODUTODAO = new ProdutoDAO(cn);
                    POJOS.Produto produtoPOJO = null;
                    produtoPOJO = TB_PRODUTODAO.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, false);
                    //verificando se o produto selecionado é diferente de null
                    if (produtoPOJO != null)
                    {
                        //passando os campos
                        this.ctl_nome_produto.Text = produtoPOJO.nome_produto;
                    }
                    conSql.Close();
                }
            }
            catch (Exception e)
            {
                // Errors are passed up to the TextChanged handler rather than shown here, unlike
                // the other lookups in this form.
                throw e;
            }
        }

        /// <summary>
        /// Runs on every change of the code text, typed or set by the search, so each keystroke
        /// triggers a lookup; empty text is skipped.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                BuscaProduto(ctl_produto_id.Text);
            }
        }

        #endregion

        #region.Fornecedor

        /// <summary>
        /// A non-empty code is looked up as a supplier ("FO"); an empty one just blanks the name
        /// label.
        /// </summary>
        private void ctl_fornecedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_fornecedor_id.Text != "")
            {
                BuscaPessoa(ctl_fornecedor_id.Text, "FO");
            }
            else
            {
                lblFornecedor.Text = "";
            }
        }

        /// <summary>
        /// Shared lookup for suppliers and manufacturers: Tipo "FO" picks the tipo_fornecedor flag
        /// and "FA" picks tipo_fabricante, and the DAO searches that person type. A match writes
        /// nome_pessoa to the matching label and no match blanks it; a non-numeric code makes
        /// Convert.ToInt32 throw, which shows as a message.
        /// </summary>
        private void BuscaPessoa(String IdPessoa, String Tipo)
        {
            String sTipo = "";
            try
            {
                if (Tipo == "FO")
                {
                    sTipo = "tipo_fornecedor";
                }
                if (Tipo == "FA")
                {
                    sTipo = "tipo_fabricante";
                }

                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    PessoaDAO tb_pessoaDAO = new PessoaDAO(cn);
                    Pessoa tb_pessoaPOJO = null;

                    tb_pessoaPOJO = tb_pessoaDAO.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), sTipo);
                    if (tb_pessoaPOJO != null)
                    {
                        if (Tipo == "FO")
                        {
                            this.lblFornecedor.Text = tb_pessoaPOJO.nome_pessoa;
                        }
                        if (Tipo == "FA")
                        {
                            this.lblFabricante.Text = tb_pessoaPOJO.nome_pessoa;
                        }
                    }
                    else
                    {
                        if (Tipo == "FO")
                        {
                            this.lblFornecedor.Text = "";
                        }
                        if (Tipo == "FA")
                        {
                            this.lblFabricante.Text = "";
                        }

                    }
                }
            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// F2 in the supplier box opens the person search restricted to suppliers.
        /// </summary>
        private void ctl_fornecedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaPesquisaFornecedor("FO");
            }
        }

        /// <summary>
        /// One search routine for both person kinds: Tipo selects the flag column in the WHERE
        /// clause ("FA" gives "WHERE tipo_fabricante = 'S'") and which code box receives the chosen
        /// code, whose TextChanged then runs BuscaPessoa.
        /// </summary>
        private void CarregaPesquisaFornecedor(String Tipo)
        {
            String sTipo = "";

            Hashtable Fields = new Hashtable();
            //definindo as colunas
            Fields.Add("Código", "pessoa_id");
            Fields.Add("Nome", "nome_pessoa");
            Fields.Add("Razão Social", "razao_social");
            FormataColunaDataGrid col = null;
            //colocar os campos como deseja que apareça na tela
            List<FormataColunaDataGrid> GridColunas = new List<FormataColunaDataGrid>();
            col = new FormataColunaDataGrid();
            col.NomeColuna = "Código";
            col.TamanhoColuna = "90";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "X";
            GridColunas.Add(col);

            col = new FormataColunaDataGrid();
            col.NomeColuna = "Nome";
            col.TamanhoColuna = "130";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "";
            GridColunas.Add(col);

            col = new FormataColunaDataGrid();
            col.NomeColuna = "Razão Social";
            col.TamanhoColuna = "400";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "";
            GridColunas.Add(col);


            if (Tipo == "FO")
            {
                sTipo = "tipo_fornecedor";
            }
            if (Tipo == "FA")
            {
                sTipo = "tipo_fabricante";
            }

            //definindo o sql de pesquisa
            String Sql = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK) "
                       + " WHERE " + sTipo + " = 'S' ";

            // The two branches differ only in which code box seeds the search and receives
            // CodigoSelecionado afterwards.
            if (Tipo == "FO")
            {
                //classe de pesquisa
                //Fields = campos a ser pesquisado
                //tabela que deseja pesquisar passe o nome da tabela
                //GridCliente as colunas
                //o sql padrão
                // a coluna qua fica ao lado do text Nome-- CodigoSelecionado -- para poder passar para outra tela quando chamar o método Text
                FrmPesquisaPadrao frmCris = new FrmPesquisaPadrao("FrmComprasProduto", "detalhe", Fields, ctl_fornecedor_id.Text, "Nome", "pessoa", GridColunas, Sql, "Nome", "nome_pessoa", 0, "R", "", true);
                frmCris.ShowDialog();
                //CodigoSelecionado
                //aqui eu passo o valor do ID selecionado para o fornecedor
                ctl_fornecedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_fornecedor_id.Focus();
            }
            if (Tipo == "FA")
            {
                //classe de pesquisa
                //Fields = campos a ser pesquisado
                //tabela que deseja pesquisar passe o nome da tabela
                //GridCliente as colunas
                //o sql padrão
                // a coluna qua fica ao lado do text Nome-- CodigoSelecionado -- para poder passar para outra tela quando chamar o método Text
                FrmPesquisaPadrao frmCris = new FrmPesquisaPadrao("FrmComprasProduto", "detalhe", Fields, ctl_fabricante_id.Text, "Nome", "pessoa", GridColunas, Sql, "Nome", "nome_pessoa", 0, "R", "", true);
                frmCris.ShowDialog();
                //CodigoSelecionado
                //aqui eu passo o valor do ID selecionado para o fabricante
                ctl_fabricante_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_fabricante_id.Focus();
            }
        }

        #endregion

        #region.Funcao KeyPress

        /// <summary>
        /// Lets through only digits, the comma and backspace (char 8); any other key press is
        /// swallowed by setting Handled.
        /// </summary>
        private void ctl_fornecedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsDigit(e.KeyChar) || (e.KeyChar == ',') || (e.KeyChar == (char)8)))
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// F2 in the manufacturer box opens the person search restricted to manufacturers.
        /// </summary>
        private void ctl_fabricante_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaPesquisaFornecedor("FA");
            }
        }

        /// <summary>
        /// Same key filter as the supplier box, applied to the product code.
        /// </summary>
        private void ctl_produto_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsDigit(e.KeyChar) || (e.KeyChar == ',') || (e.KeyChar == (char)8)))
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Same key filter, applied to the manufacturer code.
        /// </summary>
        private void ctl_fabricante_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsDigit(e.KeyChar) || (e.KeyChar == ',') || (e.KeyChar == (char)8)))
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// A non-empty code is looked up as a manufacturer ("FA"); an empty one blanks the label.
        /// </summary>
        private void ctl_fabricante_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_fabricante_id.Text != "")
            {
                BuscaPessoa(ctl_fabricante_id.Text, "FA");
            }
            else
            {
                lblFabricante.Text = "";
            }
        }

        #endregion

        #region.Eventos Tela
        /// <summary>
        /// Enter moves focus to the next control and Shift+Enter to the previous one, counting only
        /// tab stops, entering nested containers and wrapping around; Escape closes the form.
        /// </summary>
        private void FrmComprasProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

        }

        private void button7_Click(object sender, EventArgs e)
        {
           
        }

        #endregion

        /// <summary>
        /// ctl_motivo_id is a DropDownList, so index -1 leaves its text empty and retornaFiltro
        /// then adds no motive clause.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            ctl_motivo_id.SelectedIndex = -1; 
        }

        /// <summary>
        /// Releases the designer container, if any, before the base form's own disposal.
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
        /// Designer layout. Besides placing controls it hooks the handlers above, gives
        /// ctl_motivo_id its fixed five-item list that retornaFiltro reads by position, starts
        /// ctl_aberto checked and starts subgroup and category disabled; section and location have
        /// no change handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRelatorioPerda));
            this.gbFiltro = new GroupBox();
            this.button6 = new Button();
            this.label5 = new Label();
            this.lblFabricante = new Label();
            this.pictureBox1 = new PictureBox();
            this.ctl_fabricante_id = new TextBox();
            this.lblFornecedor = new Label();
            this.pictureBox2 = new PictureBox();
            this.ctl_fornecedor_id = new TextBox();
            this.button11 = new Button();
            this.ctl_localizacao_id = new ComboBox();
            this.label9 = new Label();
            this.button9 = new Button();
            this.button8 = new Button();
            this.label7 = new Label();
            this.label6 = new Label();
            this.button5 = new Button();
            this.ctl_categoria_id = new ComboBox();
            this.button4 = new Button();
            this.ctl_subgrupo_id = new ComboBox();
            this.button3 = new Button();
            this.ctl_grupo_id = new ComboBox();
            this.button2 = new Button();
            this.ctl_secao_id = new ComboBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label4 = new Label();
            this.lblSecao = new Label();
            this.label1 = new Label();
            this.pictureBox5 = new PictureBox();
            this.ctl_nome_produto = new TextBox();
            this.label101 = new Label();
            this.ctl_produto_id = new TextBox();
            this.button1 = new Button();
            this.groupBox6 = new GroupBox();
            this.ctl_aberto = new RadioButton();
            this.ctl_baixados = new RadioButton();
            this.ctl_motivo_id = new ComboBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new Point(3, 385);
            this.panel1.Size = new Size(499, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Size = new Size(220, 51);
            // 
            // btnSair
            // 
            this.btnSair.Location = new Point(397, 9);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.ctl_motivo_id);
            this.gbFiltro.Controls.Add(this.button6);
            this.gbFiltro.Controls.Add(this.label5);
            this.gbFiltro.Controls.Add(this.lblFabricante);
            this.gbFiltro.Controls.Add(this.pictureBox1);
            this.gbFiltro.Controls.Add(this.ctl_fabricante_id);
            this.gbFiltro.Controls.Add(this.lblFornecedor);
            this.gbFiltro.Controls.Add(this.pictureBox2);
            this.gbFiltro.Controls.Add(this.ctl_fornecedor_id);
            this.gbFiltro.Controls.Add(this.button11);
            this.gbFiltro.Controls.Add(this.ctl_localizacao_id);
            this.gbFiltro.Controls.Add(this.label9);
            this.gbFiltro.Controls.Add(this.button9);
            this.gbFiltro.Controls.Add(this.button8);
            this.gbFiltro.Controls.Add(this.label7);
            this.gbFiltro.Controls.Add(this.label6);
            this.gbFiltro.Controls.Add(this.button5);
            this.gbFiltro.Controls.Add(this.ctl_categoria_id);
            this.gbFiltro.Controls.Add(this.button4);
            this.gbFiltro.Controls.Add(this.ctl_subgrupo_id);
            this.gbFiltro.Controls.Add(this.button3);
            this.gbFiltro.Controls.Add(this.ctl_grupo_id);
            this.gbFiltro.Controls.Add(this.button2);
            this.gbFiltro.Controls.Add(this.ctl_secao_id);
            this.gbFiltro.Controls.Add(this.label3);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.label4);
            this.gbFiltro.Controls.Add(this.lblSecao);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.pictureBox5);
            this.gbFiltro.Controls.Add(this.ctl_nome_produto);
            this.gbFiltro.Controls.Add(this.label101);
            this.gbFiltro.Controls.Add(this.ctl_produto_id);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Location = new Point(3, 61);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new Size(499, 262);
            this.gbFiltro.TabIndex = 33;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // button6
            // 
            this.button6.Image = ((Image)(resources.GetObject("button6.Image")));
            this.button6.Location = new Point(461, 230);
            this.button6.Name = "button6";
            this.button6.Size = new Size(30, 23);
            this.button6.TabIndex = 1613;
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.button6_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(65, 230);
            this.label5.Name = "label5";
            this.label5.Size = new Size(39, 13);
            this.label5.TabIndex = 1611;
            this.label5.Text = "Motivo";
            // 
            // lblFabricante
            // 
            this.lblFabricante.AutoSize = true;
            this.lblFabricante.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFabricante.Location = new Point(183, 159);
            this.lblFabricante.Name = "lblFabricante";
            this.lblFabricante.Size = new Size(89, 17);
            this.lblFabricante.TabIndex = 1610;
            this.lblFabricante.Text = "lblFabricante";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(162, 157);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(19, 23);
            this.pictureBox1.TabIndex = 1609;
            this.pictureBox1.TabStop = false;
            // 
            // ctl_fabricante_id
            // 
            this.ctl_fabricante_id.Location = new Point(112, 157);
            this.ctl_fabricante_id.Name = "ctl_fabricante_id";
            this.ctl_fabricante_id.Size = new Size(48, 20);
            this.ctl_fabricante_id.TabIndex = 1608;
            this.ctl_fabricante_id.TextChanged += new EventHandler(this.ctl_fabricante_id_TextChanged);
            this.ctl_fabricante_id.KeyDown += new KeyEventHandler(this.ctl_fabricante_id_KeyDown);
            this.ctl_fabricante_id.KeyPress += new KeyPressEventHandler(this.ctl_fabricante_id_KeyPress);
            // 
            // lblFornecedor
            // 
            this.lblFornecedor.AutoSize = true;
            this.lblFornecedor.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFornecedor.Location = new Point(183, 182);
            this.lblFornecedor.Name = "lblFornecedor";
            this.lblFornecedor.Size = new Size(95, 17);
            this.lblFornecedor.TabIndex = 1607;
            this.lblFornecedor.Text = "lblFornecedor";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new Point(162, 180);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(19, 23);
            this.pictureBox2.TabIndex = 1606;
            this.pictureBox2.TabStop = false;
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.Location = new Point(112, 180);
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new Size(48, 20);
            this.ctl_fornecedor_id.TabIndex = 1605;
            this.ctl_fornecedor_id.TextChanged += new EventHandler(this.ctl_fornecedor_id_TextChanged);
            this.ctl_fornecedor_id.KeyDown += new KeyEventHandler(this.ctl_fornecedor_id_KeyDown);
            this.ctl_fornecedor_id.KeyPress += new KeyPressEventHandler(this.ctl_fornecedor_id_KeyPress);
            // 
            // button11
            // 
            this.button11.Image = ((Image)(resources.GetObject("button11.Image")));
            this.button11.Location = new Point(462, 204);
            this.button11.Name = "button11";
            this.button11.Size = new Size(30, 23);
            this.button11.TabIndex = 200;
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new EventHandler(this.button11_Click);
            // 
            // ctl_localizacao_id
            // 
            this.ctl_localizacao_id.FormattingEnabled = true;
            this.ctl_localizacao_id.Location = new Point(112, 204);
            this.ctl_localizacao_id.Name = "ctl_localizacao_id";
            this.ctl_localizacao_id.Size = new Size(342, 21);
            this.ctl_localizacao_id.TabIndex = 199;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(42, 207);
            this.label9.Name = "label9";
            this.label9.Size = new Size(64, 13);
            this.label9.TabIndex = 197;
            this.label9.Text = "Localização";
            // 
            // button9
            // 
            this.button9.Image = ((Image)(resources.GetObject("button9.Image")));
            this.button9.Location = new Point(462, 180);
            this.button9.Name = "button9";
            this.button9.Size = new Size(30, 23);
            this.button9.TabIndex = 195;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new EventHandler(this.button9_Click);
            // 
            // button8
            // 
            this.button8.Image = ((Image)(resources.GetObject("button8.Image")));
            this.button8.Location = new Point(462, 154);
            this.button8.Name = "button8";
            this.button8.Size = new Size(30, 23);
            this.button8.TabIndex = 193;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new EventHandler(this.button8_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(45, 184);
            this.label7.Name = "label7";
            this.label7.Size = new Size(61, 13);
            this.label7.TabIndex = 191;
            this.label7.Text = "Fornecedor";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(49, 159);
            this.label6.Name = "label6";
            this.label6.Size = new Size(57, 13);
            this.label6.TabIndex = 190;
            this.label6.Text = "Fabricante";
            // 
            // button5
            // 
            this.button5.Image = ((Image)(resources.GetObject("button5.Image")));
            this.button5.Location = new Point(462, 128);
            this.button5.Name = "button5";
            this.button5.Size = new Size(30, 23);
            this.button5.TabIndex = 183;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // ctl_categoria_id
            // 
            this.ctl_categoria_id.Enabled = false;
            this.ctl_categoria_id.FormattingEnabled = true;
            this.ctl_categoria_id.Location = new Point(112, 130);
            this.ctl_categoria_id.Name = "ctl_categoria_id";
            this.ctl_categoria_id.Size = new Size(342, 21);
            this.ctl_categoria_id.TabIndex = 182;
            // 
            // button4
            // 
            this.button4.Image = ((Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new Point(462, 104);
            this.button4.Name = "button4";
            this.button4.Size = new Size(30, 23);
            this.button4.TabIndex = 181;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // ctl_subgrupo_id
            // 
            this.ctl_subgrupo_id.Enabled = false;
            this.ctl_subgrupo_id.FormattingEnabled = true;
            this.ctl_subgrupo_id.Location = new Point(113, 106);
            this.ctl_subgrupo_id.Name = "ctl_subgrupo_id";
            this.ctl_subgrupo_id.Size = new Size(342, 21);
            this.ctl_subgrupo_id.TabIndex = 180;
            this.ctl_subgrupo_id.SelectedIndexChanged += new EventHandler(this.ctl_subgrupo_id_SelectedIndexChanged);
            // 
            // button3
            // 
            this.button3.Image = ((Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new Point(461, 79);
            this.button3.Name = "button3";
            this.button3.Size = new Size(30, 23);
            this.button3.TabIndex = 179;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // ctl_grupo_id
            // 
            this.ctl_grupo_id.FormattingEnabled = true;
            this.ctl_grupo_id.Location = new Point(113, 79);
            this.ctl_grupo_id.Name = "ctl_grupo_id";
            this.ctl_grupo_id.Size = new Size(342, 21);
            this.ctl_grupo_id.TabIndex = 178;
            this.ctl_grupo_id.SelectedIndexChanged += new EventHandler(this.ctl_grupo_id_SelectedIndexChanged);
            // 
            // button2
            // 
            this.button2.Image = ((Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new Point(461, 54);
            this.button2.Name = "button2";
            this.button2.Size = new Size(30, 23);
            this.button2.TabIndex = 177;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // ctl_secao_id
            // 
            this.ctl_secao_id.FormattingEnabled = true;
            this.ctl_secao_id.Location = new Point(113, 54);
            this.ctl_secao_id.Name = "ctl_secao_id";
            this.ctl_secao_id.Size = new Size(342, 21);
            this.ctl_secao_id.TabIndex = 176;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(54, 130);
            this.label3.Name = "label3";
            this.label3.Size = new Size(52, 13);
            this.label3.TabIndex = 175;
            this.label3.Text = "Categoria";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(45, 104);
            this.label2.Name = "label2";
            this.label2.Size = new Size(61, 13);
            this.label2.TabIndex = 174;
            this.label2.Text = "Sub. Grupo";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(70, 79);
            this.label4.Name = "label4";
            this.label4.Size = new Size(36, 13);
            this.label4.TabIndex = 173;
            this.label4.Text = "Grupo";
            // 
            // lblSecao
            // 
            this.lblSecao.AutoSize = true;
            this.lblSecao.Location = new Point(68, 57);
            this.lblSecao.Name = "lblSecao";
            this.lblSecao.Size = new Size(38, 13);
            this.lblSecao.TabIndex = 172;
            this.lblSecao.Text = "Seção";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(62, 32);
            this.label1.Name = "label1";
            this.label1.Size = new Size(44, 13);
            this.label1.TabIndex = 158;
            this.label1.Text = "Produto";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.pictureBox5.Location = new Point(139, 12);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(19, 17);
            this.pictureBox5.TabIndex = 157;
            this.pictureBox5.TabStop = false;
            // 
            // ctl_nome_produto
            // 
            this.ctl_nome_produto.BackColor = Color.White;
            this.ctl_nome_produto.CharacterCasing = CharacterCasing.Upper;
            this.ctl_nome_produto.Location = new Point(163, 30);
            this.ctl_nome_produto.MaxLength = 60;
            this.ctl_nome_produto.Name = "ctl_nome_produto";
            this.ctl_nome_produto.Size = new Size(292, 20);
            this.ctl_nome_produto.TabIndex = 156;
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.FlatStyle = FlatStyle.Flat;
            this.label101.Location = new Point(124, 14);
            this.label101.Name = "label101";
            this.label101.Size = new Size(19, 13);
            this.label101.TabIndex = 155;
            this.label101.Text = "F2";
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.BackColor = Color.White;
            this.ctl_produto_id.CharacterCasing = CharacterCasing.Upper;
            this.ctl_produto_id.Location = new Point(112, 30);
            this.ctl_produto_id.MaxLength = 60;
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new Size(46, 20);
            this.ctl_produto_id.TabIndex = 154;
            this.ctl_produto_id.TextChanged += new EventHandler(this.ctl_produto_id_TextChanged);
            this.ctl_produto_id.KeyDown += new KeyEventHandler(this.ctl_produto_id_KeyDown);
            this.ctl_produto_id.KeyPress += new KeyPressEventHandler(this.ctl_produto_id_KeyPress);
            // 
            // button1
            // 
            this.button1.Image = ((Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new Point(462, 27);
            this.button1.Name = "button1";
            this.button1.Size = new Size(30, 23);
            this.button1.TabIndex = 139;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.ctl_aberto);
            this.groupBox6.Controls.Add(this.ctl_baixados);
            this.groupBox6.Location = new Point(3, 328);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(499, 51);
            this.groupBox6.TabIndex = 150;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Tipo";
            // 
            // ctl_aberto
            // 
            this.ctl_aberto.AutoSize = true;
            this.ctl_aberto.Checked = true;
            this.ctl_aberto.Location = new Point(4, 19);
            this.ctl_aberto.Name = "ctl_aberto";
            this.ctl_aberto.Size = new Size(74, 17);
            this.ctl_aberto.TabIndex = 2;
            this.ctl_aberto.TabStop = true;
            this.ctl_aberto.Text = "Em Aberto";
            this.ctl_aberto.UseVisualStyleBackColor = true;
            // 
            // ctl_baixados
            // 
            this.ctl_baixados.AutoSize = true;
            this.ctl_baixados.Location = new Point(96, 19);
            this.ctl_baixados.Name = "ctl_baixados";
            this.ctl_baixados.Size = new Size(68, 17);
            this.ctl_baixados.TabIndex = 0;
            this.ctl_baixados.Text = "Baixados";
            this.ctl_baixados.UseVisualStyleBackColor = true;
            // 
            // ctl_motivo_id
            // 
            this.ctl_motivo_id.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctl_motivo_id.FormattingEnabled = true;
            this.ctl_motivo_id.Items.AddRange(new object[] {
            "PERDA",
            "FURTO",
            "MERCADORIA VENCIDA",
            "DANIFICADA",
            "CONSUMO"});
            this.ctl_motivo_id.Location = new Point(112, 230);
            this.ctl_motivo_id.Name = "ctl_motivo_id";
            this.ctl_motivo_id.Size = new Size(342, 21);
            this.ctl_motivo_id.TabIndex = 1614;
            // 
            // FrmRelatorioPerda
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(509, 441);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmRelatorioPerda";
            this.Text = "Perdas/Trocas- Produto";
            this.Load += new EventHandler(this.FrmComprasProduto_Load);
            this.KeyDown += new KeyEventHandler(this.FrmComprasProduto_KeyDown);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.Controls.SetChildIndex(this.groupBox6, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
        }


    }
}
