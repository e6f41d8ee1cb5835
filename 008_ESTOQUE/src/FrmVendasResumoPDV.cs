/*
 * Builds a sales summary report for a chosen date range and opens it in a report viewer. The
 * filter panel offers company, seller, model, series and note status. Typing a seller or model
 * code looks it up right away and shows its name beside the box, and F2 opens a search dialog
 * instead. On the report button, retornaFiltro turns the filled controls into SQL AND clauses and
 * caption lines. Those clauses go into two of three queries, and each query fills one ArrayList
 * through its DAO. The three lists go to RelPadrao3Camadas as the datasets of
 * rptVendasResumoPDV.rdlc.
 */
using DB;
using FORMSPADRAO;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
	/// <summary>
	/// The date boxes, panel1, groupBox2, btnAuditoria and btnSair are not declared here, so they
	/// come from the base form FrmFiltroRelatorioPeriodo.
	/// </summary>
	public class FrmVendasResumoPDV : FrmFiltroRelatorioPeriodo
	{
		private IContainer components;

		private Label lblVendedor;

		private PictureBox pictureBox1;

		private TextBox ctl_vendedor_id;

		private GroupBox gbFiltro;

		private Button button5;

		private TextBox ctl_serie;

		private Label label3;

		private Label lblModelo;

		private PictureBox pictureBox3;

		private TextBox ctl_modelo;

		private Button button2;

		private Label label2;

		private GroupBox groupBox3;

		private RadioButton ctl_aberta;

		private RadioButton ctl_fechada;

		private Button button6;

		private ComboBox ctl_empresa_id;

		private Label label4;

		private Label label6;

		/// <summary>
		/// Caption text listing the active filters, passed to the report. btnAuditoria_Click resets
		/// it and retornaFiltro appends to it.
		/// </summary>
		private string Filtro = "";

		/// <summary>
		/// Every generated SQL statement is written to this log file, in the application start
		/// folder.
		/// </summary>
		private readonly string ArquivoMensagem = Application.StartupPath + "\\LogRelatorios.txt";

		public FrmVendasResumoPDV()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the document type name for the typed model code in lblModelo, or blanks the label
		/// when nothing matches. The blank label is what ctl_modelo_Leave checks to reject an
		/// unknown code.
		/// </summary>
		private void BuscaModelo(string Modelo)
		{
			try
			{
				ConexaoSql conexaoSql = new ConexaoSql();
				using (SqlConnection sqlConnection = conexaoSql.Open())
				{
					POJOS.TipoDocumentoFiscal tipoDocumentoFiscal = (new DAO.TipoDocumentoFiscalDAO(sqlConnection)).LocalizarRegistroModelo(new Object[] { Modelo });
					if (tipoDocumentoFiscal == null)
					{
						lblModelo.Text = "";
					}
					else
					{
						lblModelo.Text = tipoDocumentoFiscal.nome_tipo_documento_fiscal;
					}
					conexaoSql.Close();
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(String.Concat(" Erro :: ", exception.Message));
			}
		}

		/// <summary>
		/// Shows the seller name in lblVendedor, or blanks it when no person with the seller flag
		/// has that id. Text such as "1,2" (the KeyPress handler lets commas in) makes
		/// Convert.ToInt32 throw, so the message box appears and the label keeps its previous text.
		/// </summary>
		private void BuscaVendedor(string IdPessoa)
		{
			try
			{
				using (SqlConnection sqlConnection = (new ConexaoSql()).Open())
				{
					POJOS.Pessoa pessoa = (new DAO.PessoaDAO(sqlConnection)).LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), "tipo_vendedor");
					if (pessoa == null)
					{
						lblVendedor.Text = "";
					}
					else
					{
						lblVendedor.Text = pessoa.nome_pessoa;
					}
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void button6_Click(object sender, EventArgs e)
		{
			// Clearing the selection leaves the combo text empty, so retornaFiltro adds no company
			// condition.
			ctl_empresa_id.SelectedIndex = -1;
		}

		private void btnAuditoria_Click(object sender, EventArgs e)
		{
			try
			{
				// Both dates are checked before any query is built, so the BETWEEN bounds are
				// always values that IsDate accepted.
				if (!UteisForms.IsDate(ctl_data_inicial.Text))
				{
					MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else if (!UteisForms.IsDate(ctl_data_final.Text))
				{
					MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					Filtro = "";
					Filtro = String.Concat(new String[] { "Data Inicial : ", ctl_data_inicial.Text, " Data Final : ", ctl_data_final.Text, "\n" });
					// Detail query with one row per payment of each note, valued as amount minus
					// change. A note paid two ways therefore gives two rows. The LEFT JOINs keep
					// notes with no seller.
					String str = String.Concat(new String[] { "SELECT  S.nf_saida_id , s.pre_venda_id, S.numero_nota ,  S.serie ,    S.modelo , S.data_saida , A.nome_pessoa ,   s.valor_produtos, s.valor_desconto, s.valor_despesas, s.valor_nf,         v.nome_pessoa as vendedor, N.nome_natureza, FP.nome_forma_pagamento , NSF.valor - NSF.troco AS valor   FROM nf_saida S(NOLOCK)     INNER JOIN pessoa A (NOLOCK)  ON (A.pessoa_id = S.pessoa_id)       INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)     INNER JOIN nf_saida_pagamentos NSF(NOLOCK) ON(NSF.nf_saida_id = S.nf_saida_id)      INNER JOIN forma_pagamento FP(NOLOCK) ON(FP.forma_pagamento_id = NSF.forma_pagamento_id)   left JOIN pessoa v(NOLOCK) ON(V.pessoa_id = S.vendedor_id)   left JOIN pessoa_venda PV   (NOLOCK)ON(PV.pessoa_id = V.pessoa_id)  WHERE S.natureza_operacao_id IN (5, 13) AND   S.status_sefaz NOT IN(101 , 3) and  S.data_saida  BETWEEN ", TextoSql(ctl_data_inicial.Text), " AND ", TextoSql(ctl_data_final.Text) });
					// Totals per payment method and operation nature over the same notes; the
					// GROUP BY is appended only after the filter clauses.
					String str1 = String.Concat((new String[] { " SELECT  FP.nome_forma_pagamento , SUM(P.valor - P.troco) AS valor, N.nome_natureza  FROM nf_saida S(NOLOCK)  INNER JOIN natureza_operacao N(NOLOCK)ON(N.natureza_operacao_id = S.natureza_operacao_id)  INNER JOIN nf_saida_pagamentos P(NOLOCK) ON(P.nf_saida_id = S.nf_saida_id)  INNER JOIN forma_pagamento FP(NOLOCK) ON(FP.forma_pagamento_id = P.forma_pagamento_id)  WHERE S.natureza_operacao_id IN (5,13) AND S.data_saida  BETWEEN ", TextoSql(ctl_data_inicial.Text), " AND ", TextoSql(ctl_data_final.Text), "     AND S.status_sefaz NOT IN(101 , 3) " }));
					// Receipts: 'CR' entries whose payment date falls in the period. No
					// retornaFiltro clauses are added to this query. Because of the inner joins,
					// an entry appears only when its document type, bank account, person and
					// address rows all exist.
					String str2 = String.Concat(new String[] { " SELECT C.numero_documento , T.nome_tipo_documento , P.nome_pessoa , C.data_emissao ,         C.data_vencimento , C.valor , C.valor_pago , C.data_pagamento , C.observacao, CB.numero_conta, B.codbanco   FROM conta_pagar_receber C  (NOLOCK)     INNER JOIN tipo_documento T(NOLOCK) ON(T.tipo_documento_id = C.tipo_documento_id)    INNER JOIN conta_bancaria CB(NOLOCK) ON(CB.conta_bancaria_id = C.conta_bancaria_id)    LEFT JOIN banco B(NOLOCK) ON(B.banco_id = CB.banco_id)    INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = C.pessoa_id)   INNER JOIN pessoa_endereco PE(NOLOCK) ON(PE.pessoa_id = P.pessoa_id)   WHERE  C.tipo = 'CR' AND c.data_pagamento between  ", TextoSql(ctl_data_inicial.Text), " AND ", TextoSql(ctl_data_final.Text) });
					String str3 = "";
					// The filter must come before GROUP BY for the SQL to be valid.
					str1 = String.Concat(str1, retornaFiltro(), "  GROUP BY  FP.nome_forma_pagamento, N.nome_natureza  ");
					ArrayList arrayLists = CarregaFormaPagamento(str1);
					UteisForms.ArquivoLog(ArquivoMensagem, String.Concat("SqlFormaPagamento:  ", str1));
					// Rows are ordered by nature, date and note number.
					str = String.Concat(str, retornaFiltro(), " ORDER BY N.nome_natureza , s.data_saida , s.numero_nota ");
					ArrayList arrayLists1 = null;
					UteisForms.ArquivoLog(ArquivoMensagem, String.Concat("SqlNota - antes :  ", str));
					arrayLists1 = CarregaDados(str);
					ArrayList arrayLists2 = null;
					UteisForms.ArquivoLog(ArquivoMensagem, String.Concat("SQLRecebimento - antes :  ", str2));
					arrayLists2 = CarregaDadosRecebimento(str2);
					UteisForms.ArquivoLog(ArquivoMensagem, "SqlNota - depois ");
					// A null detail list means CarregaDados already showed its error, so no report
					// opens. The dataset names must match those defined in the rdlc file.
					if (arrayLists1 != null)
					{
						(new RELATORIOS.RelPadrao3Camadas(UteisEmpresa.DadosEmpresa, arrayLists1, arrayLists, arrayLists2, "rptVendasResumoPDV.rdlc", "DtsComissao", "DtsFormaPagamento", "DtsRecebimento", str3, Filtro)).ShowDialog();
					}
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				MessageBox.Show(exception.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Fills the company combo and preselects the current company, so by default the report is
		/// limited to it.
		/// </summary>
		private void carregaCombo()
		{
			try
			{
				ctl_empresa_id = UteisForms.carregaCombo("SELECT empresa_id , razao_social   FROM empresa (NOLOCK) ", ctl_empresa_id, "empresa_id", "razao_social");
				ctl_empresa_id.SelectedValue = UteisEmpresa.IdEmpresa;
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Opens the shared search dialog over tipo_documento_fiscal. The hashtable maps each
		/// caption to its column, and the column list sets widths and alignment.
		/// </summary>
		private void CarregaModelo()
		{
			Hashtable hashtables = new Hashtable()
			{
				{ "Código", "cod_tipo_documento_fiscal" },
				{ "Descrição", "nome_tipo_documento_fiscal" }
			};
			List<FormataColunaDataGrid> formataColunaDataGrids = new List<FormataColunaDataGrid>();
			List<FormataColunaDataGrid> formataColunaDataGrids1 = formataColunaDataGrids;
			FormataColunaDataGrid formataColunaDataGrid = new FormataColunaDataGrid()
			{
				NomeColuna = "Código",
				TamanhoColuna = "100",
				FormatoColuna = "",
				InvisivelColuna = "",
				TravarColuna = "",
				AlinharColuna = "X"
			};
			formataColunaDataGrids1.Add(formataColunaDataGrid);
			List<FormataColunaDataGrid> formataColunaDataGrids2 = formataColunaDataGrids;
			FormataColunaDataGrid formataColunaDataGrid1 = new FormataColunaDataGrid()
			{
				NomeColuna = "Descrição",
				TamanhoColuna = "450",
				FormatoColuna = "",
				InvisivelColuna = "",
				TravarColuna = "",
				AlinharColuna = ""
			};
			formataColunaDataGrids2.Add(formataColunaDataGrid1);
			String str = "SELECT cod_tipo_documento_fiscal ,  nome_tipo_documento_fiscal  FROM tipo_documento_fiscal  (NOLOCK) ";
			FrmPesquisaPadrao frmPesquisaPadrao = new FrmPesquisaPadrao("FrmComissaoVendedor", "detalhe", hashtables, ctl_modelo.Text, "Modelo", "modelo", "", "", "", "gbFiltro", "ctl_modelo", "TextBox", formataColunaDataGrids, str, "Modelo", "cod_tipo_documento_fiscal", 0, "R", true);
			frmPesquisaPadrao.ShowDialog();
			// The dialog passes its choice back through the static
			// ConfiguracaoSistema.CodigoSelecionado. An empty value means nothing was picked.
			// Setting the text fires TextChanged, which runs the name lookup.
			if (ConfiguracaoSistema.CodigoSelecionado != "")
			{
				ctl_modelo.Text = ConfiguracaoSistema.CodigoSelecionado;
			}
			ctl_modelo.Focus();
		}

		/// <summary>
		/// Same search dialog as CarregaModelo, but over persons with tipo_vendedor = 'S', searched
		/// by name.
		/// </summary>
		private void carregaPesquisaVendedor()
		{
			Hashtable hashtables = new Hashtable()
			{
				{ "Código", "pessoa_id" },
				{ "Nome", "nome_pessoa" },
				{ "Razão Social", "razao_social" }
			};
			List<FormataColunaDataGrid> formataColunaDataGrids = new List<FormataColunaDataGrid>();
			List<FormataColunaDataGrid> formataColunaDataGrids1 = formataColunaDataGrids;
			FormataColunaDataGrid formataColunaDataGrid = new FormataColunaDataGrid()
			{
				NomeColuna = "Código",
				TamanhoColuna = "90",
				FormatoColuna = "",
				InvisivelColuna = "",
				TravarColuna = "",
				AlinharColuna = "X"
			};
			formataColunaDataGrids1.Add(formataColunaDataGrid);
			List<FormataColunaDataGrid> formataColunaDataGrids2 = formataColunaDataGrids;
			FormataColunaDataGrid formataColunaDataGrid1 = new FormataColunaDataGrid()
			{
				NomeColuna = "Nome",
				TamanhoColuna = "130",
				FormatoColuna = "",
				InvisivelColuna = "",
				TravarColuna = "",
				AlinharColuna = ""
			};
			formataColunaDataGrids2.Add(formataColunaDataGrid1);
			List<FormataColunaDataGrid> formataColunaDataGrids3 = formataColunaDataGrids;
			FormataColunaDataGrid formataColunaDataGrid2 = new FormataColunaDataGrid()
			{
				NomeColuna = "Razão Social",
				TamanhoColuna = "400",
				FormatoColuna = "",
				InvisivelColuna = "",
				TravarColuna = "",
				AlinharColuna = ""
			};
			formataColunaDataGrids3.Add(formataColunaDataGrid2);
			String str = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE tipo_vendedor = 'S' ";
			FrmPesquisaPadrao frmPesquisaPadrao = new FrmPesquisaPadrao("FrmComissaoVendedor", "detalhe", hashtables, ctl_vendedor_id.Text, "Nome", "pessoa", "", "", "", "gbFiltro", "ctl_vendedor_id", "TextBox", formataColunaDataGrids, str, "Nome", "nome_pessoa", 0, "R", true);
			frmPesquisaPadrao.ShowDialog();
			// Writing the chosen id into the box triggers BuscaVendedor through TextChanged.
			if (ConfiguracaoSistema.CodigoSelecionado != "")
			{
				ctl_vendedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
			}
			ctl_vendedor_id.Focus();
		}

		/// <summary>
		/// Runs the detail SQL through NfSaidaDAO and copies the results into an ArrayList. On any
		/// exception it shows the message and returns null, which btnAuditoria_Click treats as "no
		/// report".
		/// </summary>
		private ArrayList CarregaDados(string Sql)
		{
			ArrayList arrayLists;
			try
			{
				ConexaoSql conexaoSql = new ConexaoSql();
				using (SqlConnection sqlConnection = conexaoSql.Open())
				{
					ArrayList arrayLists1 = new ArrayList();
					foreach (POJOS.VendasResumoPDV vendasResumoPDV in (new DAO.NfSaidaDAO(sqlConnection)).RelVendasResumoPDV(Sql))
					{
						arrayLists1.Add(vendasResumoPDV);
					}
					conexaoSql.Close();
					arrayLists = arrayLists1;
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				MessageBox.Show(exception.Message);
				arrayLists = null;
			}
			return arrayLists;
		}

		/// <summary>
		/// Runs the receipts SQL through ContaPagarReceberDAO. As in CarregaDados, failure shows
		/// the message and returns null, and that null is passed to the report unchanged.
		/// </summary>
		private ArrayList CarregaDadosRecebimento(string Sql)
		{
			ArrayList arrayLists;
			try
			{
				ConexaoSql conexaoSql = new ConexaoSql();
				using (SqlConnection sqlConnection = conexaoSql.Open())
				{
					ArrayList arrayLists1 = new ArrayList();
					foreach (POJOS.ContaPagarReceber contaPagarReceber in (new DAO.ContaPagarReceberDAO(sqlConnection)).ContaPagarAnalitico(Sql))
					{
						arrayLists1.Add(contaPagarReceber);
					}
					conexaoSql.Close();
					arrayLists = arrayLists1;
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				MessageBox.Show(exception.Message);
				arrayLists = null;
			}
			return arrayLists;
		}

		/// <summary>
		/// Runs the payment-method totals SQL through NfSaidaPagamentoDAO and returns null after
		/// showing the error on failure.
		/// </summary>
		private ArrayList CarregaFormaPagamento(string Sql)
		{
			ArrayList arrayLists;
			try
			{
				ConexaoSql conexaoSql = new ConexaoSql();
				using (SqlConnection sqlConnection = conexaoSql.Open())
				{
					ArrayList arrayLists1 = new ArrayList();
					foreach (POJOS.NfSaidaPagamento nfSaidaPagamento in (new DAO.NfSaidaPagamentoDAO(sqlConnection)).RelFormaPagamento(Sql))
					{
						arrayLists1.Add(nfSaidaPagamento);
					}
					conexaoSql.Close();
					arrayLists = arrayLists1;
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				MessageBox.Show(exception.Message);
				arrayLists = null;
			}
			return arrayLists;
		}

		private void ctl_modelo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				CarregaModelo();
			}
		}

		private void ctl_modelo_Leave(object sender, EventArgs e)
		{
			// A non-empty code with a blank name label means BuscaModelo found nothing. Clearing
			// the box fires TextChanged, which keeps the label blank.
			if (ctl_modelo.Text != "" && lblModelo.Text == "")
			{
				MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ctl_modelo.Clear();
				ctl_modelo.Focus();
			}
		}

		/// <summary>
		/// Each keystroke triggers a database lookup, so a partial code blanks the label until it
		/// matches.
		/// </summary>
		private void ctl_modelo_TextChanged(object sender, EventArgs e)
		{
			if (ctl_modelo.Text == "")
			{
				lblModelo.Text = "";
			}
			else
			{
				BuscaModelo(ctl_modelo.Text);
			}
		}

		private void ctl_vendedor_id_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				carregaPesquisaVendedor();
			}
		}

		private void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digits, comma and backspace (char 8) get through. For example, typing 'a' is
			// swallowed by setting Handled.
			if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
			{
				e.Handled = true;
			}
		}

		private void ctl_vendedor_id_Leave(object sender, EventArgs e)
		{
			// Same rule as ctl_modelo_Leave: a typed id with no name found is rejected and
			// cleared.
			if (ctl_vendedor_id.Text != "" && lblVendedor.Text == "")
			{
				MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ctl_vendedor_id.Clear();
				ctl_vendedor_id.Focus();
			}
		}

		private void ctl_vendedor_id_TextChanged(object sender, EventArgs e)
		{
			if (ctl_vendedor_id.Text == "")
			{
				lblVendedor.Text = "";
			}
			else
			{
				BuscaVendedor(ctl_vendedor_id.Text);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void FrmVendasResumoPDV_Load(object sender, EventArgs e)
		{
			// Both dates start at the server date, so the default report covers a single day.
			ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
			ctl_data_final.Text = UteisForms.DataServidor().ToString();
			// The designer gives these labels their own names as text, so they are blanked until a
			// lookup fills them.
			lblVendedor.Text = "";
			lblModelo.Text = "";
			carregaCombo();
		}

		/// <summary>
		/// Designer layout. It also repositions panel1 and btnSair from the base form and wires the
		/// report button, the lookup boxes and the Load handler. The SetChildIndex calls at the end
		/// fix the z-order of the base panels against gbFiltro.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FrmVendasResumoPDV));
			lblVendedor = new Label();
			pictureBox1 = new PictureBox();
			ctl_vendedor_id = new TextBox();
			gbFiltro = new GroupBox();
			label6 = new Label();
			button6 = new Button();
			ctl_empresa_id = new ComboBox();
			label4 = new Label();
			groupBox3 = new GroupBox();
			ctl_aberta = new RadioButton();
			ctl_fechada = new RadioButton();
			button5 = new Button();
			ctl_serie = new TextBox();
			label3 = new Label();
			lblModelo = new Label();
			pictureBox3 = new PictureBox();
			ctl_modelo = new TextBox();
			button2 = new Button();
			label2 = new Label();
			panel1.SuspendLayout();
			groupBox2.SuspendLayout();
			((ISupportInitialize)pictureBox1).BeginInit();
			gbFiltro.SuspendLayout();
			groupBox3.SuspendLayout();
			((ISupportInitialize)pictureBox3).BeginInit();
			SuspendLayout();
			panel1.Location = new Point(3, 238);
			panel1.Size = new Size(551, 53);
			btnAuditoria.Click += new EventHandler(btnAuditoria_Click);
			btnSair.Location = new Point(443, 9);
			lblVendedor.AutoSize = true;
			lblVendedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblVendedor.Location = new Point(143, 16);
			lblVendedor.Name = "lblVendedor";
			lblVendedor.Size = new Size(84, 17);
			lblVendedor.TabIndex = 1596;
			lblVendedor.Text = "lblVendedor";
			pictureBox1.Image = (Image)componentResourceManager.GetObject("pictureBox1.Image");
			pictureBox1.Location = new Point(118, 15);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(19, 23);
			pictureBox1.TabIndex = 1595;
			pictureBox1.TabStop = false;
			ctl_vendedor_id.Location = new Point(64, 15);
			ctl_vendedor_id.Name = "ctl_vendedor_id";
			ctl_vendedor_id.Size = new Size(48, 20);
			ctl_vendedor_id.TabIndex = 1594;
			ctl_vendedor_id.TextChanged += new EventHandler(ctl_vendedor_id_TextChanged);
			ctl_vendedor_id.KeyDown += new KeyEventHandler(ctl_vendedor_id_KeyDown);
			ctl_vendedor_id.KeyPress += new KeyPressEventHandler(ctl_vendedor_id_KeyPress);
			ctl_vendedor_id.Leave += new EventHandler(ctl_vendedor_id_Leave);
			gbFiltro.Controls.Add(lblVendedor);
			gbFiltro.Controls.Add(pictureBox1);
			gbFiltro.Controls.Add(label6);
			gbFiltro.Controls.Add(ctl_vendedor_id);
			gbFiltro.Controls.Add(button6);
			gbFiltro.Controls.Add(ctl_empresa_id);
			gbFiltro.Controls.Add(label4);
			gbFiltro.Controls.Add(groupBox3);
			gbFiltro.Controls.Add(button5);
			gbFiltro.Controls.Add(ctl_serie);
			gbFiltro.Controls.Add(label3);
			gbFiltro.Controls.Add(lblModelo);
			gbFiltro.Controls.Add(pictureBox3);
			gbFiltro.Controls.Add(ctl_modelo);
			gbFiltro.Controls.Add(button2);
			gbFiltro.Controls.Add(label2);
			gbFiltro.Location = new Point(3, 58);
			gbFiltro.Name = "gbFiltro";
			gbFiltro.Size = new Size(551, 175);
			gbFiltro.TabIndex = 1596;
			gbFiltro.TabStop = false;
			gbFiltro.Text = "Filtro";
			label6.AutoSize = true;
			label6.Location = new Point(6, 16);
			label6.Name = "label6";
			label6.Size = new Size(53, 13);
			label6.TabIndex = 1619;
			label6.Text = "Vendedor";
			label6.TextAlign = ContentAlignment.MiddleRight;
			button6.Image = (Image)componentResourceManager.GetObject("button6.Image");
			button6.Location = new Point(508, 43);
			button6.Name = "button6";
			button6.Size = new Size(30, 23);
			button6.TabIndex = 1614;
			button6.UseVisualStyleBackColor = true;
			button6.Click += new EventHandler(button6_Click);
			ctl_empresa_id.FormattingEnabled = true;
			ctl_empresa_id.Location = new Point(64, 45);
			ctl_empresa_id.Name = "ctl_empresa_id";
			ctl_empresa_id.Size = new Size(438, 21);
			ctl_empresa_id.TabIndex = 1613;
			label4.AutoSize = true;
			label4.Location = new Point(11, 48);
			label4.Name = "label4";
			label4.Size = new Size(48, 13);
			label4.TabIndex = 1612;
			label4.Text = "Empresa";
			label4.TextAlign = ContentAlignment.MiddleRight;
			groupBox3.Controls.Add(ctl_aberta);
			groupBox3.Controls.Add(ctl_fechada);
			groupBox3.Location = new Point(14, 125);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new Size(201, 46);
			groupBox3.TabIndex = 1611;
			groupBox3.TabStop = false;
			groupBox3.Text = "Status";
			ctl_aberta.AutoSize = true;
			ctl_aberta.Location = new Point(114, 19);
			ctl_aberta.Name = "ctl_aberta";
			ctl_aberta.Size = new Size(56, 17);
			ctl_aberta.TabIndex = 1613;
			ctl_aberta.Text = "Aberto";
			ctl_aberta.UseVisualStyleBackColor = true;
			ctl_fechada.AutoSize = true;
			ctl_fechada.Checked = true;
			ctl_fechada.Location = new Point(28, 19);
			ctl_fechada.Name = "ctl_fechada";
			ctl_fechada.Size = new Size(67, 17);
			ctl_fechada.TabIndex = 1612;
			ctl_fechada.TabStop = true;
			ctl_fechada.Text = "Fechado";
			ctl_fechada.UseVisualStyleBackColor = true;
			button5.Image = (Image)componentResourceManager.GetObject("button5.Image");
			button5.Location = new Point(507, 70);
			button5.Name = "button5";
			button5.Size = new Size(30, 23);
			button5.TabIndex = 1610;
			button5.UseVisualStyleBackColor = true;
			ctl_serie.Location = new Point(65, 71);
			ctl_serie.Name = "ctl_serie";
			ctl_serie.Size = new Size(47, 20);
			ctl_serie.TabIndex = 1609;
			label3.AutoSize = true;
			label3.Location = new Point(28, 75);
			label3.Name = "label3";
			label3.Size = new Size(31, 13);
			label3.TabIndex = 1608;
			label3.Text = "Série";
			label3.TextAlign = ContentAlignment.MiddleRight;
			lblModelo.AutoSize = true;
			lblModelo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblModelo.Location = new Point(143, 103);
			lblModelo.Name = "lblModelo";
			lblModelo.Size = new Size(68, 17);
			lblModelo.TabIndex = 1603;
			lblModelo.Text = "lblModelo";
			pictureBox3.Image = (Image)componentResourceManager.GetObject("pictureBox3.Image");
			pictureBox3.Location = new Point(118, 97);
			pictureBox3.Name = "pictureBox3";
			pictureBox3.Size = new Size(19, 23);
			pictureBox3.TabIndex = 1602;
			pictureBox3.TabStop = false;
			ctl_modelo.Location = new Point(64, 99);
			ctl_modelo.Name = "ctl_modelo";
			ctl_modelo.Size = new Size(48, 20);
			ctl_modelo.TabIndex = 1601;
			ctl_modelo.TextChanged += new EventHandler(ctl_modelo_TextChanged);
			ctl_modelo.KeyDown += new KeyEventHandler(ctl_modelo_KeyDown);
			ctl_modelo.Leave += new EventHandler(ctl_modelo_Leave);
			button2.Image = (Image)componentResourceManager.GetObject("button2.Image");
			button2.Location = new Point(507, 94);
			button2.Name = "button2";
			button2.Size = new Size(30, 23);
			button2.TabIndex = 1600;
			button2.UseVisualStyleBackColor = true;
			label2.AutoSize = true;
			label2.Location = new Point(17, 99);
			label2.Name = "label2";
			label2.Size = new Size(42, 13);
			label2.TabIndex = 1599;
			label2.Text = "Modelo";
			label2.TextAlign = ContentAlignment.MiddleRight;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(562, 294);
			base.Controls.Add(gbFiltro);
			base.Name = "FrmVendasResumoPDV";
			Text = "Resumo Vendas";
			base.Load += new EventHandler(FrmVendasResumoPDV_Load);
			base.Controls.SetChildIndex(gbFiltro, 0);
			base.Controls.SetChildIndex(groupBox2, 0);
			base.Controls.SetChildIndex(panel1, 0);
			panel1.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			((ISupportInitialize)pictureBox1).EndInit();
			gbFiltro.ResumeLayout(false);
			gbFiltro.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			((ISupportInitialize)pictureBox3).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// Wraps a value in single quotes and doubles any quote inside it, so O'Neil becomes
		/// 'O''Neil'.
		/// </summary>
		private static String TextoSql(String valor)
		{
			return String.Concat("'", valor.Replace("'", "''"), "'");
		}

		/// <summary>
		/// Returns " AND ..." clauses for each filled control and appends a caption line for each
		/// to Filtro. For example, seller 12 with Fechado checked gives " AND S.vendedor_id  = '12'
		/// AND s.status_nf_saida IN ('F') ". The company id is inserted unquoted from
		/// SelectedValue.
		/// </summary>
		private String retornaFiltro()
		{
			String filtro = "";
			if (ctl_empresa_id.Text != "")
			{
				filtro = String.Concat(filtro, " AND S.empresa_id = ", ctl_empresa_id.SelectedValue.ToString());
				Filtro = String.Concat(Filtro, "Empresa : ", ctl_empresa_id.Text, "\n");
			}
			if (ctl_vendedor_id.Text != "")
			{
				filtro = String.Concat(filtro, " AND S.vendedor_id  = ", TextoSql(ctl_vendedor_id.Text));
				Filtro = String.Concat(Filtro, "Vendedor : ", lblVendedor.Text, "\n");
			}
			if (ctl_modelo.Text != "")
			{
				filtro = String.Concat(filtro, " AND S.modelo  = ", TextoSql(ctl_modelo.Text));
				Filtro = String.Concat(Filtro, "Modelo : ", ctl_modelo.Text, "\n");
			}
			if (ctl_serie.Text != "")
			{
				filtro = String.Concat(filtro, " AND S.serie = ", TextoSql(ctl_serie.Text));
				Filtro = String.Concat(Filtro, "Série : ", ctl_serie.Text, "\n");
			}
			if (ctl_modelo.Text != "")
			{
				filtro = String.Concat(filtro, " AND S.modelo  = ", TextoSql(ctl_modelo.Text));
				Filtro = String.Concat(Filtro, "Modelo : ", ctl_modelo.Text, "\n");
			}
			// ctl_fechada and ctl_aberta sit in groupBox3, so at most one is checked, and
			// ctl_fechada starts checked.
			if (ctl_fechada.Checked)
			{
				filtro = String.Concat(filtro, " AND s.status_nf_saida IN ('F') ");
				Filtro = String.Concat(Filtro, "Status NF. Fechado \n");
			}
			if (ctl_aberta.Checked)
			{
				filtro = String.Concat(filtro, " AND s.status_nf_saida IN ('A') ");
				Filtro = String.Concat(Filtro, "Status NF. Aberto \n");
			}
			return filtro;
		}
	}
}
