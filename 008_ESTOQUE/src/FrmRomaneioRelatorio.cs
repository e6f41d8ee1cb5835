/*
 * Builds and shows one of two reports for a single romaneio, picked by radio button: a
 * per-customer order list with a payment-method summary, or a product load list grouped by storage
 * location. Typing an id in the text box triggers a lookup that fills the label and the creator
 * name. Pressing F2 opens a search dialog that writes the chosen id back into the same box. On the
 * report click, the handler builds SQL from fixed text, a join chosen by TipoRomaneio, the
 * romaneio id and the optional route combo, while growing the Filtro text shown on the report.
 * Each load method opens its own connection, copies DAO rows into an ArrayList, and returns null
 * after showing any error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using UTEIS;

namespace ESTOQUE
{
  /// <summary>
  /// Report form built on the period-filter base form; panel1, groupBox2 and btnAuditoria come from
  /// that base.
  /// </summary>
  public class FrmRomaneioRelatorio : FORMSPADRAO.FrmFiltroRelatorioPeriodo
  {
    private System.ComponentModel.IContainer components = null;
    private GroupBox groupBox3;
    private Label label12;
    private PictureBox pictureBox5;
    private TextBox ctl_romaneio_id;
    private Label lblSecao;
    private Button button2;
    private ComboBox ctl_rota_id;
    private RadioButton ctl_produto;
    private RadioButton ctl_rota;
    private Label lbl_nome_rota;
    private Button button6;
    /// <summary>
    /// Filter description printed on the report; the click handler and retornaFiltro append to it,
    /// and it is cleared at the start of each click.
    /// </summary>
    string Filtro = "";
    /// <summary>
    /// Set only by the second constructor, which copies it into the text box once the controls
    /// exist.
    /// </summary>
    readonly string idRomaneio = "";
    /// <summary>
    /// Login of the romaneio's creator, refreshed by BuscaRomaneio on every id change and printed
    /// in the filter text.
    /// </summary>
    string usuario_criador = ""; 

    public FrmRomaneioRelatorio()
    {
      InitializeComponent();
    }
    public FrmRomaneioRelatorio(string _idRomaneio)
    {
      idRomaneio = _idRomaneio;
      InitializeComponent();
      // This must follow InitializeComponent, which creates the box and wires TextChanged; setting
      // Text here runs BuscaRomaneio and fills the label.
      ctl_romaneio_id.Text = idRomaneio;
    }

    private void FrmRomaneioRelatorio_Load(object sender, EventArgs e)
    {
      // Fills the route combo, then hides the inherited groupBox2.
      carregaCombo();
      groupBox2.Visible = false;
    }

    private void carregaCombo()
    {
      try
      {
        // The helper returns the combo to keep, with rota_id as value and nome_rota as text;
        // SelectedIndex -1 leaves no route picked, so retornaFiltro adds no route condition until
        // one is chosen.
        ctl_rota_id = UTEIS.UteisForms.carregaCombo(" " +
          " SELECT rota_id , nome_rota FROM rota (NOLOCK) ", ctl_rota_id, "rota_id", "nome_rota");
        ctl_rota_id.SelectedIndex = -1;
      }
      catch (Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(ex.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Turns the typed id into SQL text: "0123" parses and becomes "123", while empty text or
    /// "12,5" (the key filter lets commas through) yields the literal NULL, which under default
    /// null comparison matches no romaneio_id.
    /// </summary>
    private string RomaneioIdSql()
    {
      int id;
      if (int.TryParse(ctl_romaneio_id.Text, out id))
        return id.ToString();
      return "NULL";
    }

    private void btnAuditoria_Click(object sender, EventArgs e)
    {
      try
      {
        // Cleared per click so lines from an earlier report are not carried over.
        Filtro = "";

        if (ctl_rota.Checked)
        {

          if (String.IsNullOrEmpty(ctl_romaneio_id.Text))
          {
            MessageBox.Show("Romaneio é obrigatório!", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            return;
          }

          // One row per pre-sale; the correlated TOP 1 subquery returns a single payment method
          // name, so a pre-sale with several payments still gives one row.
          string Sql = "" +
          " SELECT PV.data_emissao , PV.pre_venda_id , PV.nf_saida_id , P.nome_pessoa , PV.total_pre_venda , " +
          "   (SELECT TOP 1 F.nome_forma_pagamento  FROM pre_venda_pagamentos PP(NOLOCK) " +
          "    INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = PP.forma_pagamento_id AND PP.pre_venda_id = PV.pre_venda_id) " +
          " ) AS nome_forma_pagamento , " +
          " RT.nome_rota , V.nome_pessoa, PV.romaneio_id " +
          " FROM pre_venda PV(NOLOCK) " +
          " INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = PV.pessoa_id) " +
          " INNER JOIN pessoa V (NOLOCK) ON (V.pessoa_id = PV.vendedor_id) ";

          // Both branches alias the route table as RT, which the condition from retornaFiltro
          // depends on.
          if (POJOS.ConfiguracaoSistema.TipoRomaneio == "R")
          {
            // Usa a ROTA que foi informada na carga , nao aproveita a pre venda para buscar a rota
            Sql += " INNER JOIN romaneio R (NOLOCK) ON (R.romaneio_id = PV.romaneio_id) "+
            " INNER JOIN rota RT (NOLOCK)ON(RT.rota_id = R.rota_id)" ;
          }
          else
          {
            // aproveita a pre venda para buscar a rota , a carga pode ser feita em varias rotas ... a carga eh o total
            Sql += " INNER JOIN pessoa_venda R (NOLOCK) ON (R.pessoa_id = P.pessoa_id ) " +
             " INNER JOIN rota RT (NOLOCK)ON(RT.rota_id = R.rota_id)";
          }

          // The id enters the SQL only through RomaneioIdSql, so it is always a number or NULL.
          Sql +=  " WHERE  PV.romaneio_id = " + RomaneioIdSql() + "";
          // lbl_nome_rota holds the romaneio's observacao, set by BuscaRomaneio, not the combo's
          // route name.
          Filtro += "Romaneio : " + ctl_romaneio_id.Text + " - "+ lbl_nome_rota.Text + "\n";
          Filtro += "Feito por (Operador) : " + usuario_criador + "\n"; 


          // Placed after WHERE because the complement starts with AND, and before ORDER BY.
          Sql += retornaFiltro();

          Sql += " order by P.nome_pessoa ";

          ArrayList Colecao2 = null;
          // The payment summary uses its own query on the same romaneio id and ignores the route
          // combo.
          Colecao2 = CarregaDadosPreVendaPagamentos();

          var ColecaoSQL = CarregaDados(Sql);

          if (ColecaoSQL.Count > 0)
          {
            string titulo = "Relatório de Pedidos por Rota";

            // Master-detail viewer: route rows fill DtsRomaneio and payment totals fill
            // DtsRomaneioResumoPagamento in rptRomaneioRota.rdlc.
            RELATORIOS.RelPadraoMestreDetalhe x = new RELATORIOS.RelPadraoMestreDetalhe(UTEIS.UteisEmpresa.DadosEmpresa, ColecaoSQL, Colecao2, "rptRomaneioRota.rdlc", "DtsRomaneio", "DtsRomaneioResumoPagamento", titulo, Filtro);
            x.ShowDialog();
          }
          else
          {
            MessageBox.Show("Não há serem exibidos", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            return;
          }

        }

        // A separate if rather than else; the two radio buttons share groupBox3, so only one is
        // checked and at most one report runs per click.
        if (ctl_produto.Checked)
        {
          // Stops only when both the id box and the label are empty.
          if (ctl_romaneio_id.Text == "" && lbl_nome_rota.Text == "")
          {
            MessageBox.Show("Romaneio é obrigatório!", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            return;
          }


          // Sums quantity and quantity times product weight per product; because of the inner
          // joins, items whose product lacks a unit or location row are excluded.
          string Sql = "" +
          " SELECT   I.produto_id , " +
          " PR.nome_produto , " +
          " U.sigla_saida , " +
          "  SUM(I.quantidade) , " +
          " SUM(I.quantidade * PR.peso) as peso, " +
          " L.nome_localizacao " +
          " FROM pre_venda PV(NOLOCK) " +
          " INNER JOIN pre_venda_item I(NOLOCK) ON(I.pre_venda_id = PV.pre_venda_id) " +
          " INNER JOIN produto PR (NOLOCK)ON(PR.produto_id = I.produto_id) " +
          " INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = PR.unidade_medida_id) " +
          " INNER JOIN produto_localizacao L(NOLOCK) ON(L.produto_localizacao_id = PR.produto_localizacao_id) " +
          " INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = PV.pessoa_id) " +
          " INNER JOIN pessoa V (NOLOCK) ON (V.pessoa_id = PV.vendedor_id) ";

          if (POJOS.ConfiguracaoSistema.TipoRomaneio == "R")
          {
            // Usa a ROTA que foi informada na carga , nao aproveita a pre venda para buscar a rota
            Sql += " INNER JOIN romaneio R (NOLOCK) ON (R.romaneio_id = PV.romaneio_id) " +
            " INNER JOIN rota RT (NOLOCK)ON(RT.rota_id = R.rota_id)";
          }
          else
          {
            // aproveita a pre venda para buscar a rota , a carga pode ser feita em varias rotas ... a carga eh o total
            Sql += " INNER JOIN pessoa_venda R (NOLOCK) ON (R.pessoa_id = P.pessoa_id ) " +
             " INNER JOIN rota RT (NOLOCK)ON(RT.rota_id = R.rota_id)";
          }

          Sql +=  " WHERE  PV.romaneio_id = " + RomaneioIdSql() + "";
          Filtro += "Romaneio : " + ctl_romaneio_id.Text + " - " + lbl_nome_rota.Text + "\n";
          Filtro += "Feito por (Operador) : " + usuario_criador + "\n";


          // The route condition goes before GROUP BY; results are ordered by location name, then
          // product name.
          Sql += retornaFiltro() + "" +
          "  GROUP BY I.produto_id , " +
          " PR.nome_produto , U.sigla_saida, L.nome_localizacao  order by L.nome_localizacao, PR.nome_produto  ";

          ArrayList Colecao = null;
          Colecao = CarregaDadosProduto(Sql);

          if (Colecao.Count > 0)
          {
            // Single-dataset viewer: product rows fill DtsRomaneio in rptRomaneioProduto.rdlc.
            RELATORIOS.RelPadrao x = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, Colecao, "rptRomaneioProduto.rdlc", "DtsRomaneio", Filtro, "");
            x.ShowDialog();
          }
          else
          {
            MessageBox.Show("Não há serem exibidos", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            return;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Totals total_pre_venda per payment method name across the romaneio's pre-sales; on error it
    /// shows the message and returns null.
    /// </summary>
    private ArrayList CarregaDadosPreVendaPagamentos()
    {
      ArrayList arrayList = new ArrayList();

      string SQL = " SELECT F.nome_forma_pagamento , SUM(S.total_pre_venda)  as valor " +
      "    FROM pre_venda S (NOLOCK) " +
      " INNER JOIN pre_venda_pagamentos P (NOLOCK)ON(P.pre_venda_id = S.pre_venda_id)" +
      " INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = P.forma_pagamento_id)   " +
      "  WHERE S.romaneio_id = " + RomaneioIdSql() + " Group by F.nome_forma_pagamento ";
      try
      {
        //CONSULTAÇÃO
        DB.ConexaoSql conexao = new DB.ConexaoSql();
        // The using block disposes the connection even if the DAO throws; Close on the wrapper
        // runs only on the success path.
        using (SqlConnection conn = conexao.Open())
        {
          DAO.PreVendaDAO PreVendaDao = new DAO.PreVendaDAO(conn);
          // Each DAO result is cast to PreVendaPagamento as it is added.
          foreach(POJOS.PreVendaPagamento a in PreVendaDao.PreVendaPagamentos(SQL))
            arrayList.Add(a);

          conexao.Close();
          return arrayList;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Runs the grouped product query and stamps every row with the logged-in user's name for the
    /// report; returns null after showing any error.
    /// </summary>
    private ArrayList CarregaDadosProduto(string Sql)
    {
      try
      {
        // CONEXÃO
        DB.ConexaoSql conexao = new DB.ConexaoSql();
        using (SqlConnection conn = conexao.Open())
        {
          //CONSULTAÇÃO
          DAO.RomaneioDAO RomaneioDao = new DAO.RomaneioDAO(conn);
          ArrayList arrayList = new ArrayList();

          foreach (POJOS.RomaneioRelatorioProduto Item in RomaneioDao.RomaneioProduto(Sql))
          {
            Item.nome_operador = POJOS.ConfigRetaguarda.NomeUsuario;
            arrayList.Add(Item);
          }

          conexao.Close();
          return arrayList;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
        return null;
      }
    }
    /// <summary>
    /// Same pattern as CarregaDadosProduto, but for the per-pre-sale route rows.
    /// </summary>
    private ArrayList CarregaDados(string Sql)
    {
      try
      {
        // CONEXÃO
        DB.ConexaoSql conexao = new DB.ConexaoSql();
        using (SqlConnection conn = conexao.Open())
        {
          //CONSULTAÇÃO
          DAO.RomaneioDAO RomaneioDao = new DAO.RomaneioDAO(conn);
          ArrayList arrayList = new ArrayList();

          foreach (POJOS.RomaneioRelatorioRota Item in RomaneioDao.RomaneioRota(Sql))
          {
            Item.nome_operador = POJOS.ConfigRetaguarda.NomeUsuario;
            arrayList.Add(Item);
          }

          conexao.Close();
          return arrayList;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
        return null;
      }
    }

    private void button6_Click(object sender, EventArgs e)
    {
      // Clearing the box raises TextChanged, whose empty branch also clears the label.
      ctl_romaneio_id.Clear();
      lbl_nome_rota.Text = "";
    }

    private void ctl_romaneio_id_KeyDown(object sender, KeyEventArgs e)
    {
      // F2 in the id box opens the romaneio search.
      if (e.KeyCode == Keys.F2)
      {
        CarregaRomaneio();
      }
    }

    /// <summary>
    /// Opens the shared search dialog over romaneio joined to rota. When it closes, the selected
    /// code is copied into the id box, which triggers BuscaRomaneio.
    /// </summary>
    private void CarregaRomaneio()
    {
      string sql = "";

      Hashtable hash_campos = new Hashtable();
      hash_campos.Add("Código", "pessoa_id"   );
      hash_campos.Add("Nome", "nome_pessoa" );
      hash_campos.Add("Razão Social", "razao_social");

      UTEIS.FormataColunaDataGrid formatacolunadatagrid = null;
      List<UTEIS.FormataColunaDataGrid> listformatacolunadatagrid = new List<UTEIS.FormataColunaDataGrid>();

      // Grid column layouts for the dialog; widths are given as text, and AlinharColuna "X" is set
      // only on the Código column.
      formatacolunadatagrid = new UTEIS.FormataColunaDataGrid();
      formatacolunadatagrid.NomeColuna = "Código";
      formatacolunadatagrid.TamanhoColuna = "90";
      formatacolunadatagrid.FormatoColuna = "";
      formatacolunadatagrid.InvisivelColuna = "";
      formatacolunadatagrid.TravarColuna = "";
      formatacolunadatagrid.AlinharColuna = "X";
      listformatacolunadatagrid.Add(formatacolunadatagrid);

      formatacolunadatagrid = new UTEIS.FormataColunaDataGrid();
      formatacolunadatagrid.NomeColuna = "Nome";
      formatacolunadatagrid.TamanhoColuna = "130";
      formatacolunadatagrid.FormatoColuna = "";
      formatacolunadatagrid.InvisivelColuna = "";
      formatacolunadatagrid.TravarColuna = "";
      formatacolunadatagrid.AlinharColuna = "";
      listformatacolunadatagrid.Add(formatacolunadatagrid);

      formatacolunadatagrid = new UTEIS.FormataColunaDataGrid();
      formatacolunadatagrid.NomeColuna = "Razão Social";
      formatacolunadatagrid.TamanhoColuna = "400";
      formatacolunadatagrid.FormatoColuna = "";
      formatacolunadatagrid.InvisivelColuna = "";
      formatacolunadatagrid.TravarColuna = "";
      formatacolunadatagrid.AlinharColuna = "";
      listformatacolunadatagrid.Add(formatacolunadatagrid);


      sql = "" +
        " SELECT R.romaneio_id , R.data_cadastro , RT.nome_rota" +
      "   FROM romaneio R (NOLOCK)" +
      " INNER JOIN rota RT (NOLOCK)ON(RT.rota_id = R.rota_id) ";

      FORMSPADRAO.FrmPesquisaPadrao Pesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmRomaneioRelatorio", "detalhe", hash_campos, ctl_romaneio_id.Text, "Id. Romaneio", "romaneio", listformatacolunadatagrid, sql, "Id. Romaneio", "romaneio_id", 0, "R", "", true);
      Pesquisa.ShowDialog();

      // Assigned unconditionally once the dialog closes, so the box takes whatever value the
      // shared static holds at that moment.
      ctl_romaneio_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
      ctl_romaneio_id.Focus();
    }
    private void ctl_romaneio_id_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Keeps digits, comma and backspace (char 8); any other typed key is marked handled and
      // dropped.
      if (!(char.IsDigit(e.KeyChar) || e.KeyChar == ',' || e.KeyChar == (char)8))
      {
        e.Handled = true;
      }
    }

    private void ctl_romaneio_id_TextChanged(object sender, EventArgs e)
    {
      // Each edit re-queries, so typing 123 runs lookups for 1, 12 and 123.
      if (ctl_romaneio_id.Text != "")
        BuscaRomaneio();
      else
        lbl_nome_rota.Text = "";
    }

    private void BuscaRomaneio()
    {
      try
      {
        // Cleared first so a failed lookup does not leave an earlier romaneio's creator in place.
        usuario_criador = "";

        using (SqlConnection conn = new DB.ConexaoSql().Open())
        {
          //CONSULTAÇÃO
          DAO.RomaneioDAO RomaneioDao = new DAO.RomaneioDAO(conn);
          POJOS.Romaneio RomaneioPojo = null;
          // Convert.ToInt32 throws on text such as "1,5"; the catch shows the message and leaves
          // the label as it was.
          RomaneioPojo = RomaneioDao.LocalizarRegistro(Convert.ToInt32(ctl_romaneio_id.Text));
          if (RomaneioPojo != null)
          {
            lbl_nome_rota.Text = RomaneioPojo.observacao;
            usuario_criador = RomaneioPojo.nome_login; 
          }
          else
          {
            lbl_nome_rota.Text = "";
            usuario_criador = "";
          }

        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    private void button2_Click(object sender, EventArgs e)
    {
      // Clears the route choice so the next report has no route condition.
      ctl_rota_id.SelectedIndex = -1;
    }

    private string retornaFiltro()
    {
      // Returns either "" or a single AND clause on the combo's value, for example route 7 gives "
      // AND RT.rota_id = 7". It also appends the route name to Filtro as a side effect, so it
      // should run once per report.
      string SQLComplemento = "";
      if (ctl_rota_id.Text != "") {
        SQLComplemento += " AND RT.rota_id = " + ctl_rota_id.SelectedValue;
        Filtro += "Rota : " + ctl_rota_id.Text + "\n";// cria o filtro na tela do relatorio
      }
      return SQLComplemento;
    }
    #region Windows Form Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Designer components are disposed only on explicit disposal; the base form then disposes
      // its own controls.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRomaneioRelatorio));
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.ctl_produto = new System.Windows.Forms.RadioButton();
      this.ctl_rota = new System.Windows.Forms.RadioButton();
      this.label12 = new System.Windows.Forms.Label();
      this.pictureBox5 = new System.Windows.Forms.PictureBox();
      this.ctl_romaneio_id = new System.Windows.Forms.TextBox();
      this.lblSecao = new System.Windows.Forms.Label();
      this.button2 = new System.Windows.Forms.Button();
      this.ctl_rota_id = new System.Windows.Forms.ComboBox();
      this.lbl_nome_rota = new System.Windows.Forms.Label();
      this.button6 = new System.Windows.Forms.Button();
      this.panel1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Location = new System.Drawing.Point(3, 187);
      // 
      // btnAuditoria
      // 
      this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
      // 
      // groupBox2
      // 
      this.groupBox2.Location = new System.Drawing.Point(378, 186);
      this.groupBox2.Size = new System.Drawing.Size(74, 65);
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.ctl_produto);
      this.groupBox3.Controls.Add(this.ctl_rota);
      this.groupBox3.Location = new System.Drawing.Point(3, 107);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(480, 73);
      this.groupBox3.TabIndex = 18;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Tipo";
      // 
      // ctl_produto
      // 
      this.ctl_produto.AutoSize = true;
      this.ctl_produto.Location = new System.Drawing.Point(159, 37);
      this.ctl_produto.Name = "ctl_produto";
      this.ctl_produto.Size = new System.Drawing.Size(173, 17);
      this.ctl_produto.TabIndex = 3;
      this.ctl_produto.Text = "Relatório de Carga de Produtos";
      this.ctl_produto.UseVisualStyleBackColor = true;
      // 
      // ctl_rota
      // 
      this.ctl_rota.AutoSize = true;
      this.ctl_rota.Checked = true;
      this.ctl_rota.Location = new System.Drawing.Point(9, 37);
      this.ctl_rota.Name = "ctl_rota";
      this.ctl_rota.Size = new System.Drawing.Size(123, 17);
      this.ctl_rota.TabIndex = 2;
      this.ctl_rota.TabStop = true;
      this.ctl_rota.Text = "Relatório de Pedidos";
      this.ctl_rota.UseVisualStyleBackColor = true;
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Location = new System.Drawing.Point(12, 36);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(55, 13);
      this.label12.TabIndex = 197;
      this.label12.Text = "Romaneio";
      this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // pictureBox5
      // 
      this.pictureBox5.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
      this.pictureBox5.Location = new System.Drawing.Point(130, 33);
      this.pictureBox5.Name = "pictureBox5";
      this.pictureBox5.Size = new System.Drawing.Size(23, 17);
      this.pictureBox5.TabIndex = 196;
      this.pictureBox5.TabStop = false;
      // 
      // ctl_romaneio_id
      // 
      this.ctl_romaneio_id.BackColor = System.Drawing.Color.White;
      this.ctl_romaneio_id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.ctl_romaneio_id.Location = new System.Drawing.Point(67, 33);
      this.ctl_romaneio_id.MaxLength = 60;
      this.ctl_romaneio_id.Name = "ctl_romaneio_id";
      this.ctl_romaneio_id.Size = new System.Drawing.Size(59, 20);
      this.ctl_romaneio_id.TabIndex = 194;
      this.ctl_romaneio_id.TextChanged += new System.EventHandler(this.ctl_romaneio_id_TextChanged);
      this.ctl_romaneio_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_romaneio_id_KeyDown);
      this.ctl_romaneio_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_romaneio_id_KeyPress);
      // 
      // lblSecao
      // 
      this.lblSecao.AutoSize = true;
      this.lblSecao.Location = new System.Drawing.Point(34, 72);
      this.lblSecao.Name = "lblSecao";
      this.lblSecao.Size = new System.Drawing.Size(30, 13);
      this.lblSecao.TabIndex = 200;
      this.lblSecao.Text = "Rota";
      this.lblSecao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // button2
      // 
      this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
      this.button2.Location = new System.Drawing.Point(459, 67);
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size(30, 23);
      this.button2.TabIndex = 199;
      this.button2.UseVisualStyleBackColor = true;
      this.button2.Click += new System.EventHandler(this.button2_Click);
      // 
      // ctl_rota_id
      // 
      this.ctl_rota_id.FormattingEnabled = true;
      this.ctl_rota_id.Location = new System.Drawing.Point(67, 69);
      this.ctl_rota_id.Name = "ctl_rota_id";
      this.ctl_rota_id.Size = new System.Drawing.Size(385, 21);
      this.ctl_rota_id.TabIndex = 198;
      // 
      // lbl_nome_rota
      // 
      this.lbl_nome_rota.AutoSize = true;
      this.lbl_nome_rota.Location = new System.Drawing.Point(159, 36);
      this.lbl_nome_rota.Name = "lbl_nome_rota";
      this.lbl_nome_rota.Size = new System.Drawing.Size(10, 13);
      this.lbl_nome_rota.TabIndex = 201;
      this.lbl_nome_rota.Text = ".";
      // 
      // button6
      // 
      this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
      this.button6.Location = new System.Drawing.Point(459, 31);
      this.button6.Name = "button6";
      this.button6.Size = new System.Drawing.Size(30, 23);
      this.button6.TabIndex = 202;
      this.button6.UseVisualStyleBackColor = true;
      this.button6.Click += new System.EventHandler(this.button6_Click);
      // 
      // FrmRomaneioRelatorio
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(494, 243);
      this.Controls.Add(this.button6);
      this.Controls.Add(this.lbl_nome_rota);
      this.Controls.Add(this.lblSecao);
      this.Controls.Add(this.button2);
      this.Controls.Add(this.ctl_rota_id);
      this.Controls.Add(this.label12);
      this.Controls.Add(this.pictureBox5);
      this.Controls.Add(this.ctl_romaneio_id);
      this.Controls.Add(this.groupBox3);
      this.Name = "FrmRomaneioRelatorio";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Romaneio";
      this.Load += new System.EventHandler(this.FrmRomaneioRelatorio_Load);
      this.Controls.SetChildIndex(this.groupBox2, 0);
      this.Controls.SetChildIndex(this.panel1, 0);
      this.Controls.SetChildIndex(this.groupBox3, 0);
      this.Controls.SetChildIndex(this.ctl_romaneio_id, 0);
      this.Controls.SetChildIndex(this.pictureBox5, 0);
      this.Controls.SetChildIndex(this.label12, 0);
      this.Controls.SetChildIndex(this.ctl_rota_id, 0);
      this.Controls.SetChildIndex(this.button2, 0);
      this.Controls.SetChildIndex(this.lblSecao, 0);
      this.Controls.SetChildIndex(this.lbl_nome_rota, 0);
      this.Controls.SetChildIndex(this.button6, 0);
      this.panel1.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
