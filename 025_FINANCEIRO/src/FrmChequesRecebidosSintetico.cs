/*
 * Builds and shows a summary report of received cheques (rows of conta_pagar_receber with tipo
 * 'CHR' and situacao 'A' for the current company), grouped by emitter, plan of accounts,
 * department or payment location. Loading the form sets both dates to the server date and fills
 * the two filter combos. btnAuditoria_Click assembles the SQL from string pieces, retornaFiltro
 * adds the optional filters, and CarregaDados runs the query through ContaPagarReceberDAO before
 * RelPadrao shows the chosen RDLC file. The Filtro field is shared: it is reset on each report
 * run, then appended by both methods.
 */
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using MaskedNumber;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using UTEIS;

namespace FINANCEIRO
{
	public class FrmChequesRecebidosSintetico : FrmFiltroRelatorioPeriodo
	{
		/// <summary>
		/// Human-readable filter summary passed to the report; retornaFiltro only appends, so it
		/// must be reset before each run.
		/// </summary>
		private string Filtro = "";

		private IContainer components;

		private GroupBox gbData;

		private RadioButton ctl_data_pagamento;

		private RadioButton ctl_data_vencimento;

		private RadioButton ctl_emissao;

		private GroupBox gbSituacao;

		private RadioButton ctl_vencidos;

		private RadioButton ctl_todos;

		private RadioButton ctl_quitado;

		private RadioButton ctl_aberto;

		private GroupBox groupBox1;

		private RadioButton ctl_quebra_local_pagamento;

		private RadioButton ctl_quebra_departamento;

		private RadioButton ctl_quebra_plano_contas;

		private RadioButton ctl_quebra_emitente;

		private GroupBox gbFiltro;

		private Button button8;

		private ComboBox ctl_local_pagamento_id;

		private Button button1;

		private ComboBox ctl_planoconta_id;

		private Label label1;

		private Label label2;

		private Label lblFornecedor;

		private Button button9;

		private Label lblPessoa;

		private PictureBox pictureBox2;

		private TextBox ctl_emitente_id;

		public FrmChequesRecebidosSintetico()
		{
			InitializeComponent();
		}

		private void FrmChequesRecebidosSintetico_Load(object sender, EventArgs e)
		{
			lblPessoa.Text = "";
			// Both dates come from the server's clock rather than the local machine.
			ctl_data_inicial.Value = UteisForms.DataServidor();
			ctl_data_final.Value = UteisForms.DataServidor();
			carregaCombo();
		}

		private void carregaCombo()
		{
			try
			{
				ctl_planoconta_id = UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N' ORDER BY descricao_conta ", ctl_planoconta_id, "plano_conta_id", "descricao_conta");
				// No item is selected, so Text is empty and retornaFiltro skips this condition
				// until the user picks one.
				ctl_planoconta_id.SelectedIndex = -1;
				ctl_local_pagamento_id = UteisForms.carregaCombo("SELECT local_pagamento_id , nome_local_pagamento   FROM local_pagamento (NOLOCK) ", ctl_local_pagamento_id, "local_pagamento_id", "nome_local_pagamento");
				ctl_local_pagamento_id.SelectedIndex = -1;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Returns one " AND ..." fragment for each filter control that is not empty. It also
		/// appends matching lines to Filtro, so calling it twice per run would repeat those lines.
		/// </summary>
		private string retornaFiltro()
		{
			string result = "";
			if (ctl_emitente_id.Text != "")
			{
				int emitenteId;
				// If parsing fails, emitenteId stays 0 and the condition becomes pessoa_id = 0.
				int.TryParse(ctl_emitente_id.Text, out emitenteId);
				result = result + " AND P.pessoa_id  = " + emitenteId;
				Filtro = Filtro + "Emitente : " + ctl_emitente_id.Text + "\n";
			}
			// Whether a filter is present is judged by the combo's Text, not by its SelectedValue.
			if (ctl_planoconta_id.Text != "")
			{
				result = result + " AND C.plano_conta_id  = " + ctl_planoconta_id.SelectedValue.ToString();
				Filtro = Filtro + "Plano de Conta : " + ctl_planoconta_id.Text + "\n";
			}
			if (ctl_local_pagamento_id.Text != "")
			{
				result = result + " AND C.local_pagamento_id  = " + ctl_local_pagamento_id.SelectedValue.ToString();
				Filtro = Filtro + "Local de Pagamento : " + ctl_local_pagamento_id.Text + "\n";
			}
			return result;
		}

		private void btnPlanoContas_Click(object sender, EventArgs e)
		{
			FrmPesquisaPlanoContas frm = new FrmPesquisaPlanoContas("FrmChequesRecebidosSintetico", "detalhe", "", "", "", "", "gbPlanoConta", "ctl_planoconta_id");
			frm.ShowDialog();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// Assigning -1 clears the selection when no item has that value, which empties Text
			// and drops the plan condition.
			ctl_planoconta_id.SelectedValue = -1;
		}

		private void button9_Click(object sender, EventArgs e)
		{
			// Clearing the text also raises TextChanged, which clears lblPessoa again.
			ctl_emitente_id.Text = "";
			lblPessoa.Text = "";
		}

		private void button8_Click(object sender, EventArgs e)
		{
			ctl_local_pagamento_id.SelectedValue = -1;
		}

		private void btnAuditoria_Click(object sender, EventArgs e)
		{
			DateTime dataInicial;
			DateTime dataFinal;
			// Both checks must pass; TryParse also supplies the DateTime used later in the SQL.
			if (!UteisForms.IsDate(ctl_data_inicial.Text) || !DateTime.TryParse(ctl_data_inicial.Text, out dataInicial))
			{
				MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (!UteisForms.IsDate(ctl_data_final.Text) || !DateTime.TryParse(ctl_data_final.Text, out dataFinal))
			{
				MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			Filtro = "";
			Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
			string text = "";
			string text2 = "";
			string text3 = "";
			string text4 = "";
			string text5 = "";
			// The three radios share gbData, so exactly one date column is chosen. text3 holds a
			// date ordering that the grouping block below replaces.
			if (ctl_emissao.Checked)
			{
				text = " AND C.data_emissao BETWEEN ";
				text3 = " ORDER BY C.data_emissao ";
			}
			if (ctl_data_pagamento.Checked)
			{
				text = " AND C.data_pagamento BETWEEN ";
				text3 = " ORDER BY C.data_pagamento ";
			}
			if (ctl_data_vencimento.Checked)
			{
				text = " AND C.data_vencimento BETWEEN ";
				text3 = " ORDER BY C.data_vencimento ";
			}
			if (ctl_vencidos.Checked)
			{
				// GETDATE() compares against the database server's current time.
				text2 = " AND C.data_pagamento IS  NULL AND C.data_vencimento < GETDATE() ";
				Filtro += "Situação : Vencidas \n";
			}
			if (ctl_aberto.Checked)
			{
				text2 = " AND C.data_pagamento  IS  NULL ";
				Filtro += "Situação : Abertas \n";
			}
			if (ctl_quitado.Checked)
			{
				text2 = " AND C.data_pagamento  IS NOT NULL ";
				Filtro += "Situação : Quitadas \n";
			}
			if (ctl_todos.Checked)
			{
				Filtro += "Situação : Todas \n";
			}
			// Base of the query, which always ends with the company condition. The inner joins
			// drop any cheque whose person, plan, department or payment location has no matching
			// row.
			string text6 = " SUM(C.valor) AS valor, SUM(C.valor_pago) as valor_pago             FROM conta_pagar_receber C(NOLOCK)                       INNER JOIN pessoa P(NOLOCK)ON(P.pessoa_id = C.emitente_id)    INNER JOIN plano_conta PC(NOLOCK) ON(PC.plano_conta_id = C.plano_conta_id)   INNER JOIN departamento D(NOLOCK) ON(D.departamento_id = C.departamento_id)   INNER JOIN local_pagamento L(NOLOCK)ON(l.local_pagamento_id = c.local_pagamento_id)  WHERE C.SITUACAO = 'A' AND C.tipo = 'CHR' AND c.empresa_id = " + UteisEmpresa.IdEmpresa;
			string text7 = "";
			// For overdue cheques the period is ignored. Otherwise both dates are formatted in the
			// invariant ISO pattern yyyy-MM-ddTHH:mm:ss, so the literal does not depend on the
			// local culture.
			if (!ctl_vencidos.Checked)
			{
				text6 = text6 + text + " '" + dataInicial.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + "' AND '" + dataFinal.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + "'";
			}
			else
			{
				// This wipes the date header and the "Vencidas" line, so only lines added later by
				// retornaFiltro reach the report.
				Filtro = "";
			}
			ArrayList arrayList = null;
			string text8 = "";
			// Each grouping sets the RDLC file, the two leading key/name columns, the GROUP BY and
			// the ORDER BY. The SELECT head ends with a comma so the SUM columns in text6 follow
			// it.
			if (ctl_quebra_emitente.Checked)
			{
				text8 = "rptChequesRecebidosSiteticoEmitente.rdlc";
				text4 = " SELECT cast(P.pessoa_id as Varchar(10)) ,  P.nome_pessoa ,  ";
				text3 = " ORDER BY P.nome_pessoa ";
				text5 = " GROUP BY p.pessoa_id, P.nome_pessoa ";
			}
			if (ctl_quebra_plano_contas.Checked)
			{
				text8 = "rptChequesRecebidosSiteticoPlanoContas.rdlc";
				text4 = " SELECT PC.cod_conta,  PC.descricao_conta ,  ";
				text3 = " ORDER BY PC.cod_conta ";
				text5 = " GROUP BY PC.cod_conta, PC.descricao_conta ";
			}
			if (ctl_quebra_departamento.Checked)
			{
				text8 = "rptChequesRecebidosSiteticoDepartamento.rdlc";
				text4 = " SELECT cast(D.departamento_id as Varchar(10)) , D.nome_departamento ,  ";
				text3 = " ORDER BY D.nome_departamento ";
				text5 = " GROUP BY D.departamento_id, D.nome_departamento ";
			}
			if (ctl_quebra_local_pagamento.Checked)
			{
				text8 = "rptChequesRecebidosSiteticoLocalPagamento.rdlc";
				text4 = " SELECT CAST(L.local_pagamento_id AS VARCHAR(10)) , L.nome_local_pagamento ,  ";
				text3 = " ORDER BY L.nome_local_pagamento ";
				text5 = " GROUP BY L.local_pagamento_id, L.nome_local_pagamento ";
			}
			// Final order: head, base with period, optional filters, status, GROUP BY, ORDER BY.
			// Reordering these pieces would produce invalid SQL.
			text7 = text4 + text6;
			text7 = text7 + retornaFiltro() + text2 + text5 + text3;
			arrayList = CarregaDados(text7);
			// Nothing is shown when the query fails (null) or returns no rows, and an empty result
			// gives no message.
			if (arrayList != null && arrayList.Count > 0)
			{
				RelPadrao relPadrao = new RelPadrao(UteisEmpresa.DadosEmpresa, arrayList, text8, "DtsContaPagarReceber", Filtro, "");
				relPadrao.ShowDialog();
			}
		}

		/// <summary>
		/// Runs the given SQL through ContaPagarSintetico on a new connection and copies the rows
		/// into an ArrayList for the report. On any exception it shows the message and returns
		/// null.
		/// </summary>
		private ArrayList CarregaDados(string Sql)
		{
			try
			{
				ConexaoSql conexaoSql = new ConexaoSql();
				using (SqlConnection conn = conexaoSql.Open())
				{
					ContaPagarReceberDAO contaPagarReceberDAO = new ContaPagarReceberDAO(conn);
					ArrayList arrayList = new ArrayList();
					IEnumerable<RelContasPagarReceberSintetico> enumerable = contaPagarReceberDAO.ContaPagarSintetico(Sql);
					foreach (RelContasPagarReceberSintetico item in enumerable)
					{
						arrayList.Add(item);
					}
					conexaoSql.Close();
					return arrayList;
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
				return null;
			}
		}

		/// <summary>
		/// The lookup runs on every change, including each keystroke and the code written back by
		/// the search dialog.
		/// </summary>
		private void ctl_emitente_id_TextChanged(object sender, EventArgs e)
		{
			if (ctl_emitente_id.Text != "")
			{
				BuscaPessoa(ctl_emitente_id.Text);
				return;
			}
			lblPessoa.Text = "";
		}

		private void BuscaPessoa(string IdPessoa)
		{
			try
			{
				using (SqlConnection connection = new ConexaoSql().Open())
				{
					PessoaDAO pessoaDAO = new PessoaDAO(connection);
					Pessoa pessoa = null;
					// Convert.ToInt32 throws on non-numeric text; the catch below turns that into
					// a message box and leaves the label unchanged.
					pessoa = pessoaDAO.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), "tipo_emitente");
					lblPessoa.Text = ((pessoa != null) ? pessoa.nome_pessoa : "");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void ctl_emitente_id_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				carregaPesquisaPessoa();
			}
		}

		/// <summary>
		/// Opens the generic search over people flagged as emitters. It maps each column header to
		/// its database column and sets each grid column's width. After the dialog closes, the
		/// selected code is copied into the textbox, which triggers BuscaPessoa.
		/// </summary>
		private void carregaPesquisaPessoa()
		{
			Hashtable hashtable = new Hashtable();
			hashtable.Add("Código", "pessoa_id");
			hashtable.Add("Nome", "nome_pessoa");
			hashtable.Add("Razão Social", "razao_social");
			FormataColunaDataGrid item = null;
			List<FormataColunaDataGrid> list = new List<FormataColunaDataGrid>();
			item = new FormataColunaDataGrid
			{
				NomeColuna = "Código",
				TamanhoColuna = "90",
				FormatoColuna = "",
				InvisivelColuna = "",
				TravarColuna = "",
				AlinharColuna = "X"
			};
			list.Add(item);
			item = new FormataColunaDataGrid
			{
				NomeColuna = "Nome",
				TamanhoColuna = "130",
				FormatoColuna = "",
				InvisivelColuna = "",
				TravarColuna = "",
				AlinharColuna = ""
			};
			list.Add(item);
			item = new FormataColunaDataGrid
			{
				NomeColuna = "Razão Social",
				TamanhoColuna = "400",
				FormatoColuna = "",
				InvisivelColuna = "",
				TravarColuna = "",
				AlinharColuna = ""
			};
			list.Add(item);
			string consulta = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)   WHERE tipo_emitente = 'S' ";
			FrmPesquisaPadrao frmPesquisaPadrao = new FrmPesquisaPadrao("FrmChequesRecebidosSintetico", "detalhe", hashtable, ctl_emitente_id.Text, "Nome", "pessoa", list, consulta, "Nome", "nome_pessoa", 0, "R", "", _RetonarCodigoPublico: true);
			frmPesquisaPadrao.ShowDialog();
			ctl_emitente_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
			ctl_emitente_id.Focus();
		}

		private void FrmChequesRecebidosSintetico_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Enter moves to the next tab stop, and Shift+Enter moves to the previous one,
				// wrapping around the form.
				SelectNextControl(base.ActiveControl, !e.Shift, tabStopOnly: true, nested: true, wrap: true);
			}
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the filter groups on top of the base form's panel1 and groupBox2. Vencimento,
		/// Aberto and Emitente start checked, so the first report is grouped by emitter over open
		/// cheques.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FINANCEIRO.FrmChequesRecebidosSintetico));
			this.gbData = new GroupBox();
			this.ctl_data_pagamento = new RadioButton();
			this.ctl_data_vencimento = new RadioButton();
			this.ctl_emissao = new RadioButton();
			this.gbSituacao = new GroupBox();
			this.ctl_vencidos = new RadioButton();
			this.ctl_todos = new RadioButton();
			this.ctl_quitado = new RadioButton();
			this.ctl_aberto = new RadioButton();
			this.groupBox1 = new GroupBox();
			this.ctl_quebra_local_pagamento = new RadioButton();
			this.ctl_quebra_departamento = new RadioButton();
			this.ctl_quebra_plano_contas = new RadioButton();
			this.ctl_quebra_emitente = new RadioButton();
			this.gbFiltro = new GroupBox();
			this.lblPessoa = new Label();
			this.pictureBox2 = new PictureBox();
			this.ctl_emitente_id = new TextBox();
			this.button8 = new Button();
			this.ctl_local_pagamento_id = new ComboBox();
			this.button1 = new Button();
			this.ctl_planoconta_id = new ComboBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.lblFornecedor = new Label();
			this.button9 = new Button();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.gbData.SuspendLayout();
			this.gbSituacao.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.gbFiltro.SuspendLayout();
			((ISupportInitialize)this.pictureBox2).BeginInit();
			base.SuspendLayout();
			this.panel1.Location = new Point(3, 333);
			this.panel1.Size = new Size(472, 53);
			this.btnAuditoria.Click += new EventHandler(btnAuditoria_Click);
			this.btnSair.Location = new Point(364, 9);
			this.gbData.Controls.Add(this.ctl_data_pagamento);
			this.gbData.Controls.Add(this.ctl_data_vencimento);
			this.gbData.Controls.Add(this.ctl_emissao);
			this.gbData.Location = new Point(221, 4);
			this.gbData.Name = "gbData";
			this.gbData.Size = new Size(254, 48);
			this.gbData.TabIndex = 18;
			this.gbData.TabStop = false;
			this.gbData.Text = "Filtro Data";
			this.ctl_data_pagamento.AutoSize = true;
			this.ctl_data_pagamento.Location = new Point(175, 26);
			this.ctl_data_pagamento.Name = "ctl_data_pagamento";
			this.ctl_data_pagamento.Size = new Size(79, 17);
			this.ctl_data_pagamento.TabIndex = 2;
			this.ctl_data_pagamento.Text = "Pagamento";
			this.ctl_data_pagamento.UseVisualStyleBackColor = true;
			this.ctl_data_vencimento.AutoSize = true;
			this.ctl_data_vencimento.Checked = true;
			this.ctl_data_vencimento.Location = new Point(90, 26);
			this.ctl_data_vencimento.Name = "ctl_data_vencimento";
			this.ctl_data_vencimento.Size = new Size(81, 17);
			this.ctl_data_vencimento.TabIndex = 1;
			this.ctl_data_vencimento.TabStop = true;
			this.ctl_data_vencimento.Text = "Vencimento";
			this.ctl_data_vencimento.UseVisualStyleBackColor = true;
			this.ctl_emissao.AutoSize = true;
			this.ctl_emissao.Location = new Point(19, 26);
			this.ctl_emissao.Name = "ctl_emissao";
			this.ctl_emissao.Size = new Size(64, 17);
			this.ctl_emissao.TabIndex = 0;
			this.ctl_emissao.Text = "Emissão";
			this.ctl_emissao.UseVisualStyleBackColor = true;
			this.gbSituacao.Controls.Add(this.ctl_vencidos);
			this.gbSituacao.Controls.Add(this.ctl_todos);
			this.gbSituacao.Controls.Add(this.ctl_quitado);
			this.gbSituacao.Controls.Add(this.ctl_aberto);
			this.gbSituacao.Location = new Point(3, 203);
			this.gbSituacao.Name = "gbSituacao";
			this.gbSituacao.Size = new Size(472, 65);
			this.gbSituacao.TabIndex = 166;
			this.gbSituacao.TabStop = false;
			this.gbSituacao.Text = "Situação";
			this.ctl_vencidos.AutoSize = true;
			this.ctl_vencidos.Location = new Point(139, 26);
			this.ctl_vencidos.Name = "ctl_vencidos";
			this.ctl_vencidos.Size = new Size(69, 17);
			this.ctl_vencidos.TabIndex = 3;
			this.ctl_vencidos.Text = "Vencidos";
			this.ctl_vencidos.UseVisualStyleBackColor = true;
			this.ctl_todos.AutoSize = true;
			this.ctl_todos.Location = new Point(214, 26);
			this.ctl_todos.Name = "ctl_todos";
			this.ctl_todos.Size = new Size(55, 17);
			this.ctl_todos.TabIndex = 2;
			this.ctl_todos.Text = "Todos";
			this.ctl_todos.UseVisualStyleBackColor = true;
			this.ctl_quitado.AutoSize = true;
			this.ctl_quitado.Location = new Point(80, 26);
			this.ctl_quitado.Name = "ctl_quitado";
			this.ctl_quitado.Size = new Size(62, 17);
			this.ctl_quitado.TabIndex = 1;
			this.ctl_quitado.Text = "Quitado";
			this.ctl_quitado.UseVisualStyleBackColor = true;
			this.ctl_aberto.AutoSize = true;
			this.ctl_aberto.Checked = true;
			this.ctl_aberto.Location = new Point(19, 26);
			this.ctl_aberto.Name = "ctl_aberto";
			this.ctl_aberto.Size = new Size(56, 17);
			this.ctl_aberto.TabIndex = 0;
			this.ctl_aberto.TabStop = true;
			this.ctl_aberto.Text = "Aberto";
			this.ctl_aberto.UseVisualStyleBackColor = true;
			this.groupBox1.Controls.Add(this.ctl_quebra_local_pagamento);
			this.groupBox1.Controls.Add(this.ctl_quebra_departamento);
			this.groupBox1.Controls.Add(this.ctl_quebra_plano_contas);
			this.groupBox1.Controls.Add(this.ctl_quebra_emitente);
			this.groupBox1.Location = new Point(3, 274);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(466, 60);
			this.groupBox1.TabIndex = 167;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Parametrização";
			this.ctl_quebra_local_pagamento.AutoSize = true;
			this.ctl_quebra_local_pagamento.Location = new Point(301, 27);
			this.ctl_quebra_local_pagamento.Name = "ctl_quebra_local_pagamento";
			this.ctl_quebra_local_pagamento.Size = new Size(108, 17);
			this.ctl_quebra_local_pagamento.TabIndex = 167;
			this.ctl_quebra_local_pagamento.Text = "Local Pagamento";
			this.ctl_quebra_local_pagamento.UseVisualStyleBackColor = true;
			this.ctl_quebra_departamento.AutoSize = true;
			this.ctl_quebra_departamento.Location = new Point(203, 27);
			this.ctl_quebra_departamento.Name = "ctl_quebra_departamento";
			this.ctl_quebra_departamento.Size = new Size(92, 17);
			this.ctl_quebra_departamento.TabIndex = 3;
			this.ctl_quebra_departamento.Text = "Departamento";
			this.ctl_quebra_departamento.UseVisualStyleBackColor = true;
			this.ctl_quebra_plano_contas.AutoSize = true;
			this.ctl_quebra_plano_contas.Location = new Point(87, 27);
			this.ctl_quebra_plano_contas.Name = "ctl_quebra_plano_contas";
			this.ctl_quebra_plano_contas.Size = new Size(103, 17);
			this.ctl_quebra_plano_contas.TabIndex = 1;
			this.ctl_quebra_plano_contas.Text = "Plano de Contas";
			this.ctl_quebra_plano_contas.UseVisualStyleBackColor = true;
			this.ctl_quebra_emitente.AutoSize = true;
			this.ctl_quebra_emitente.Checked = true;
			this.ctl_quebra_emitente.Location = new Point(5, 27);
			this.ctl_quebra_emitente.Name = "ctl_quebra_emitente";
			this.ctl_quebra_emitente.Size = new Size(66, 17);
			this.ctl_quebra_emitente.TabIndex = 0;
			this.ctl_quebra_emitente.TabStop = true;
			this.ctl_quebra_emitente.Text = "Emitente";
			this.ctl_quebra_emitente.UseVisualStyleBackColor = true;
			this.gbFiltro.Controls.Add(this.lblPessoa);
			this.gbFiltro.Controls.Add(this.pictureBox2);
			this.gbFiltro.Controls.Add(this.ctl_emitente_id);
			this.gbFiltro.Controls.Add(this.button8);
			this.gbFiltro.Controls.Add(this.ctl_local_pagamento_id);
			this.gbFiltro.Controls.Add(this.button1);
			this.gbFiltro.Controls.Add(this.ctl_planoconta_id);
			this.gbFiltro.Controls.Add(this.label1);
			this.gbFiltro.Controls.Add(this.label2);
			this.gbFiltro.Controls.Add(this.lblFornecedor);
			this.gbFiltro.Controls.Add(this.button9);
			this.gbFiltro.Location = new Point(3, 75);
			this.gbFiltro.Name = "gbFiltro";
			this.gbFiltro.Size = new Size(472, 122);
			this.gbFiltro.TabIndex = 168;
			this.gbFiltro.TabStop = false;
			this.gbFiltro.Text = "Filtro";
			this.lblPessoa.AutoSize = true;
			this.lblPessoa.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblPessoa.Location = new Point(188, 20);
			this.lblPessoa.Name = "lblPessoa";
			this.lblPessoa.Size = new Size(69, 17);
			this.lblPessoa.TabIndex = 1580;
			this.lblPessoa.Text = "lblPessoa";
			this.pictureBox2.Image = (System.Drawing.Image)resources.GetObject("pictureBox2.Image");
			this.pictureBox2.Location = new Point(163, 19);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new Size(19, 23);
			this.pictureBox2.TabIndex = 1579;
			this.pictureBox2.TabStop = false;
			this.ctl_emitente_id.Location = new Point(109, 19);
			this.ctl_emitente_id.Name = "ctl_emitente_id";
			this.ctl_emitente_id.Size = new Size(48, 20);
			this.ctl_emitente_id.TabIndex = 1578;
			this.ctl_emitente_id.TextChanged += new EventHandler(ctl_emitente_id_TextChanged);
			this.ctl_emitente_id.KeyDown += new KeyEventHandler(ctl_emitente_id_KeyDown);
			this.button8.Image = (System.Drawing.Image)resources.GetObject("button8.Image");
			this.button8.Location = new Point(427, 76);
			this.button8.Name = "button8";
			this.button8.Size = new Size(30, 23);
			this.button8.TabIndex = 203;
			this.button8.UseVisualStyleBackColor = true;
			this.button8.Click += new EventHandler(button8_Click);
			this.ctl_local_pagamento_id.FormattingEnabled = true;
			this.ctl_local_pagamento_id.Location = new Point(109, 78);
			this.ctl_local_pagamento_id.Name = "ctl_local_pagamento_id";
			this.ctl_local_pagamento_id.Size = new Size(312, 21);
			this.ctl_local_pagamento_id.TabIndex = 202;
			this.button1.Image = (System.Drawing.Image)resources.GetObject("button1.Image");
			this.button1.Location = new Point(427, 49);
			this.button1.Name = "button1";
			this.button1.Size = new Size(30, 23);
			this.button1.TabIndex = 199;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(button1_Click);
			this.ctl_planoconta_id.FormattingEnabled = true;
			this.ctl_planoconta_id.Location = new Point(109, 51);
			this.ctl_planoconta_id.Name = "ctl_planoconta_id";
			this.ctl_planoconta_id.Size = new Size(312, 21);
			this.ctl_planoconta_id.TabIndex = 196;
			this.label1.AutoSize = true;
			this.label1.Location = new Point(4, 81);
			this.label1.Name = "label1";
			this.label1.Size = new Size(105, 13);
			this.label1.TabIndex = 195;
			this.label1.Text = "Local de Pagamento";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(23, 51);
			this.label2.Name = "label2";
			this.label2.Size = new Size(80, 13);
			this.label2.TabIndex = 193;
			this.label2.Text = "Plano de Conta";
			this.lblFornecedor.AutoSize = true;
			this.lblFornecedor.Location = new Point(51, 22);
			this.lblFornecedor.Name = "lblFornecedor";
			this.lblFornecedor.Size = new Size(48, 13);
			this.lblFornecedor.TabIndex = 190;
			this.lblFornecedor.Text = "Emitente";
			this.button9.Image = (System.Drawing.Image)resources.GetObject("button9.Image");
			this.button9.Location = new Point(427, 17);
			this.button9.Name = "button9";
			this.button9.Size = new Size(30, 23);
			this.button9.TabIndex = 139;
			this.button9.UseVisualStyleBackColor = true;
			this.button9.Click += new EventHandler(button9_Click);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.ClientSize = new Size(480, 389);
			base.Controls.Add(this.gbFiltro);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.gbSituacao);
			base.Controls.Add(this.gbData);
			base.Name = "FrmChequesRecebidosSintetico";
			this.Text = "Cheques Recebidos - Sintético";
			base.Load += new EventHandler(FrmChequesRecebidosSintetico_Load);
			base.KeyDown += new KeyEventHandler(FrmChequesRecebidosSintetico_KeyDown);
			base.Controls.SetChildIndex(this.groupBox2, 0);
			base.Controls.SetChildIndex(this.panel1, 0);
			base.Controls.SetChildIndex(this.gbData, 0);
			base.Controls.SetChildIndex(this.gbSituacao, 0);
			base.Controls.SetChildIndex(this.groupBox1, 0);
			base.Controls.SetChildIndex(this.gbFiltro, 0);
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.gbData.ResumeLayout(false);
			this.gbData.PerformLayout();
			this.gbSituacao.ResumeLayout(false);
			this.gbSituacao.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.gbFiltro.ResumeLayout(false);
			this.gbFiltro.PerformLayout();
			((ISupportInitialize)this.pictureBox2).EndInit();
			base.ResumeLayout(false);
		}
	}
}
