/*
 * Lets the user pick a date range and options, then shows a report of card sale installments. On
 * load the brand and payment-method combos are filled from the database. The report button checks
 * the dates and builds a query over venda_cartao with the chosen optional filters. It loads the
 * rows through VendaCartaoDAO and opens RelPadrao with one of three .rdlc layouts. Analytic mode
 * lists installments by open or closed state; synthetic mode sums valor_parcela per brand or per
 * payment method.
 */
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
	public class FrmVendasCartao : FrmFiltroRelatorioPeriodo
	{
		/// <summary>
		/// Text describing the chosen filters, passed to RelPadrao as the report's filter text;
		/// each click resets it and retornaFiltro appends to it.
		/// </summary>
		private string Filtro = "";

		private IContainer components = null;

		private GroupBox gbFiltro;

		private Button button7;

		private ComboBox ctl_forma_pagamento_id;

		private Label label7;

		private Label label1;

		private Button button1;

		private ComboBox ctl_bandeira_id;

		private GroupBox groupBox3;

		private RadioButton ctl_bandeira;

		private RadioButton ctl_forma_pagamento;

		private GroupBox gbTipo;

		private RadioButton ctl_sintetico;

		private RadioButton ctl_analitico;

		private GroupBox dbSituacao;

		private RadioButton ctl_fechado;

		private RadioButton ctl_aberto;

		private GroupBox groupBox1;

		private RadioButton ctl_data_vencimento;

		private RadioButton ctl_data_saida;

		public FrmVendasCartao()
		{
			InitializeComponent();
			// Both date boxes start with the same value from UteisForms.DataServidor.
			ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
			ctl_data_final.Text = UteisForms.DataServidor().ToString();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// Sets SelectedValue to -1 so no brand is selected; retornaFiltro decides from the
			// combo's Text whether a brand condition is added.
			ctl_bandeira_id.SelectedValue = -1;
		}

		private void button7_Click(object sender, EventArgs e)
		{
			ctl_forma_pagamento_id.SelectedValue = -1;
		}

		private void btnAuditoria_Click(object sender, EventArgs e)
		{
			try
			{
				// Each date is validated before any SQL is built; an invalid one shows a warning
				// and ends the click with no report.
				if (!UteisForms.IsDate(ctl_data_inicial.Text))
				{
					MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				if (!UteisForms.IsDate(ctl_data_final.Text))
				{
					MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				string text = "";
				// The chosen column is used for the BETWEEN range and, in analytic mode, also as
				// the ORDER BY column.
				if (ctl_data_saida.Checked)
				{
					text = "S.data_saida";
				}
				else
				{
					text = "V.data_vencimento";
				}
				Filtro = "";
				Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
				// The dates are written as yyyyMMdd HH:mm:ss with the invariant culture, so the
				// quoted literal does not depend on the client's regional settings.
				string dataInicial = Convert.ToDateTime(ctl_data_inicial.Text).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
				string dataFinal = Convert.ToDateTime(ctl_data_final.Text).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
				// All three queries share one WHERE: date range, current company, STATUS_NF_SAIDA
				// 'F', status_sefaz outside (3,101) and natureza tipo 'S'. sql lists installments;
				// sql2 and sql3 sum valor_parcela per brand or per payment method.
				string sql = " SELECT S.data_saida , V.data_vencimento , S.numero_nota , S.serie ,  V.nsu ,  V.valor_parcela, B.nome_bandeira   FROM venda_cartao V  INNER JOIN nf_saida S on(S.nf_saida_id = V.nf_saida_id)  INNER JOIN natureza_operacao N (NOLOCK)ON(N.natureza_operacao_id = S.natureza_operacao_id)   INNER JOIN bandeira_cartao B (NOLOCK) ON (B.bandeira_cartao_id = V.bandeira_cartao_id)  WHERE " + text + "   BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' AND S.empresa_id = " + UteisEmpresa.IdEmpresa + " AND  S.STATUS_NF_SAIDA = 'F' AND  S.status_sefaz NOT IN (3,101)   AND N.tipo = 'S' ";
				string sql2 = " SELECT B.nome_bandeira ,  SUM(V.valor_parcela)  FROM venda_cartao V  INNER JOIN nf_saida S on(S.nf_saida_id = V.nf_saida_id)  INNER JOIN natureza_operacao N (NOLOCK)ON(N.natureza_operacao_id = S.natureza_operacao_id)   INNER JOIN bandeira_cartao B (NOLOCK) ON (B.bandeira_cartao_id = V.bandeira_cartao_id)  WHERE " + text + "   BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' AND S.empresa_id = " + UteisEmpresa.IdEmpresa + " AND  S.STATUS_NF_SAIDA = 'F' AND  S.status_sefaz NOT IN (3,101)   AND N.tipo = 'S' ";
				string sql3 = " SELECT F.nome_forma_pagamento ,  SUM(V.valor_parcela)  FROM venda_cartao V  INNER JOIN nf_saida S on(S.nf_saida_id = V.nf_saida_id)  INNER JOIN natureza_operacao N (NOLOCK)ON(N.natureza_operacao_id = S.natureza_operacao_id)   INNER JOIN forma_pagamento F (NOLOCK) ON (F.forma_pagamento_id = V.forma_pagamento_id)  WHERE " + text + "   BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' AND S.empresa_id = " + UteisEmpresa.IdEmpresa + " AND  S.STATUS_NF_SAIDA = 'F' AND  S.status_sefaz NOT IN (3,101)   AND N.tipo = 'S' ";
				if (ctl_analitico.Checked)
				{
					// retornaFiltro's conditions must come before the open/closed condition,
					// because ORDER BY is appended in the same step and has to be last.
					sql = sql + retornaFiltro();
					if (ctl_aberto.Checked)
					{
						sql = sql + " AND V.data_baixa IS NULL ORDER BY " + text + "  ";
					}
					if (ctl_fechado.Checked)
					{
						sql = sql + "  AND V.data_baixa IS NOT NULL ORDER BY " + text + "  ";
					}
					ArrayList arrayList = null;
					arrayList = CarregaDados(sql);
					// A null result means the loader already showed its error; an empty list still
					// opens the report.
					if (arrayList != null)
					{
						new RelPadrao(UteisEmpresa.DadosEmpresa, arrayList, "rptVendaCartaoAnalitico.rdlc", "DtsVendaCartao", Filtro, "").ShowDialog();
					}
				}
				if (!ctl_sintetico.Checked)
				{
					return;
				}
				// GROUP BY is appended after retornaFiltro so the brand and payment-method
				// conditions stay inside the WHERE clause.
				if (ctl_bandeira.Checked)
				{
					sql2 = sql2 + retornaFiltro() + " GROUP BY  B.nome_bandeira  ";
					ArrayList arrayList2 = null;
					arrayList2 = CarregaDadosSinteticoBandeira(sql2);
					if (arrayList2 != null)
					{
						new RelPadrao(UteisEmpresa.DadosEmpresa, arrayList2, "rptVendaCartaoBandeira.rdlc", "DtsVendaCartao", Filtro, "").ShowDialog();
					}
				}
				if (ctl_forma_pagamento.Checked)
				{
					sql3 = sql3 + retornaFiltro() + " GROUP BY F.nome_forma_pagamento  ";
					ArrayList arrayList3 = null;
					arrayList3 = CarregaDadosSinteticoFormaPagamento(sql3);
					if (arrayList3 != null)
					{
						new RelPadrao(UteisEmpresa.DadosEmpresa, arrayList3, "rptVendaCartaoFormaPagamento.rdlc", "DtsVendaCartao", Filtro, "").ShowDialog();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Returns an " AND ..." condition for each combo with non-empty Text, using its
		/// SelectedValue as the id, and appends a matching line to Filtro. For example, a brand
		/// with id 4 yields " AND V.bandeira_cartao_id = 4" plus "Bandeira : name".
		/// </summary>
		private string retornaFiltro()
		{
			string text = "";
			if (ctl_bandeira_id.Text != "")
			{
				text = text + " AND V.bandeira_cartao_id = " + ctl_bandeira_id.SelectedValue.ToString();
				Filtro = Filtro + "Bandeira : " + ctl_bandeira_id.Text + "\n";
			}
			if (ctl_forma_pagamento_id.Text != "")
			{
				text = text + " AND V.forma_pagamento_id  = " + ctl_forma_pagamento_id.SelectedValue.ToString();
				Filtro = Filtro + "Forma de Pagamento : " + ctl_forma_pagamento_id.Text + "\n";
			}
			return text;
		}

		/// <summary>
		/// Opens a connection through ConexaoSql and runs the given SQL with VendaCartaoAnalitico.
		/// It copies the rows into an ArrayList for RelPadrao; on any exception it shows the
		/// message and returns null.
		/// </summary>
		private ArrayList CarregaDados(string Sql)
		{
			try
			{
				ConexaoSql conexaoSql = new ConexaoSql();
				using (SqlConnection conn = conexaoSql.Open())
				{
					VendaCartaoDAO vendaCartaoDAO = new VendaCartaoDAO(conn);
					ArrayList arrayList = new ArrayList();
					foreach (VendaCartao item in vendaCartaoDAO.VendaCartaoAnalitico(Sql))
					{
						arrayList.Add(item);
					}
					conexaoSql.Close();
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
		/// Fills each combo with id as value and name as display text, then sets SelectedIndex to
		/// -1 so the form opens with no brand or payment filter.
		/// </summary>
		private void carregaCombo()
		{
			try
			{
				ctl_bandeira_id = UteisForms.carregaCombo(" SELECT bandeira_cartao_id , nome_bandeira FROM bandeira_cartao (NOLOCK) ORDER BY nome_bandeira  ", ctl_bandeira_id, "bandeira_cartao_id", "nome_bandeira");
				ctl_bandeira_id.SelectedIndex = -1;
				ctl_forma_pagamento_id = UteisForms.carregaCombo(" SELECT  forma_pagamento_id , nome_forma_pagamento  FROM  forma_pagamento (NOLOCK) ", ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
				ctl_forma_pagamento_id.SelectedIndex = -1;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Same flow as CarregaDados but uses VendaCartaoSinteticoBandeira, so the SQL must return
		/// a brand name and a summed value.
		/// </summary>
		private ArrayList CarregaDadosSinteticoBandeira(string Sql)
		{
			try
			{
				ConexaoSql conexaoSql = new ConexaoSql();
				using (SqlConnection conn = conexaoSql.Open())
				{
					VendaCartaoDAO vendaCartaoDAO = new VendaCartaoDAO(conn);
					ArrayList arrayList = new ArrayList();
					foreach (VendaCartao item in vendaCartaoDAO.VendaCartaoSinteticoBandeira(Sql))
					{
						arrayList.Add(item);
					}
					conexaoSql.Close();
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
		/// Same flow as CarregaDados but uses VendaCartaoSinteticoFormaPagamento, so the SQL must
		/// return a payment-method name and a summed value.
		/// </summary>
		private ArrayList CarregaDadosSinteticoFormaPagamento(string Sql)
		{
			try
			{
				ConexaoSql conexaoSql = new ConexaoSql();
				using (SqlConnection conn = conexaoSql.Open())
				{
					VendaCartaoDAO vendaCartaoDAO = new VendaCartaoDAO(conn);
					ArrayList arrayList = new ArrayList();
					foreach (VendaCartao item in vendaCartaoDAO.VendaCartaoSinteticoFormaPagamento(Sql))
					{
						arrayList.Add(item);
					}
					conexaoSql.Close();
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
		/// Fills the combos on Load, after InitializeComponent has created them and before the user
		/// can click.
		/// </summary>
		private void FrmVendasCartao_Load(object sender, EventArgs e)
		{
			carregaCombo();
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer components only on explicit disposal, then lets the base form
			// release its own controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the filter, situation, type and grouping group boxes. It wires the inherited
		/// btnAuditoria's Click and the form's Load event, and checks the defaults: Data Venda,
		/// Aberto, Analítico and Forma Pagamento.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ESTOQUE.FrmVendasCartao));
			this.gbFiltro = new System.Windows.Forms.GroupBox();
			this.button7 = new System.Windows.Forms.Button();
			this.ctl_forma_pagamento_id = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.ctl_bandeira_id = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.ctl_bandeira = new System.Windows.Forms.RadioButton();
			this.ctl_forma_pagamento = new System.Windows.Forms.RadioButton();
			this.gbTipo = new System.Windows.Forms.GroupBox();
			this.ctl_sintetico = new System.Windows.Forms.RadioButton();
			this.ctl_analitico = new System.Windows.Forms.RadioButton();
			this.dbSituacao = new System.Windows.Forms.GroupBox();
			this.ctl_fechado = new System.Windows.Forms.RadioButton();
			this.ctl_aberto = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ctl_data_vencimento = new System.Windows.Forms.RadioButton();
			this.ctl_data_saida = new System.Windows.Forms.RadioButton();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.gbFiltro.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.gbTipo.SuspendLayout();
			this.dbSituacao.SuspendLayout();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.Location = new System.Drawing.Point(3, 341);
			this.panel1.Size = new System.Drawing.Size(531, 53);
			this.btnAuditoria.Click += new System.EventHandler(btnAuditoria_Click);
			this.btnSair.Location = new System.Drawing.Point(430, 9);
			this.gbFiltro.Controls.Add(this.button7);
			this.gbFiltro.Controls.Add(this.ctl_forma_pagamento_id);
			this.gbFiltro.Controls.Add(this.label7);
			this.gbFiltro.Controls.Add(this.label1);
			this.gbFiltro.Controls.Add(this.button1);
			this.gbFiltro.Controls.Add(this.ctl_bandeira_id);
			this.gbFiltro.Location = new System.Drawing.Point(3, 75);
			this.gbFiltro.Name = "gbFiltro";
			this.gbFiltro.Size = new System.Drawing.Size(531, 104);
			this.gbFiltro.TabIndex = 29;
			this.gbFiltro.TabStop = false;
			this.gbFiltro.Text = "Filtro";
			this.button7.Image = (System.Drawing.Image)componentResourceManager.GetObject("button7.Image");
			this.button7.Location = new System.Drawing.Point(493, 62);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(30, 23);
			this.button7.TabIndex = 161;
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new System.EventHandler(button7_Click);
			this.ctl_forma_pagamento_id.FormattingEnabled = true;
			this.ctl_forma_pagamento_id.Location = new System.Drawing.Point(106, 64);
			this.ctl_forma_pagamento_id.Name = "ctl_forma_pagamento_id";
			this.ctl_forma_pagamento_id.Size = new System.Drawing.Size(381, 21);
			this.ctl_forma_pagamento_id.TabIndex = 160;
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(7, 67);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(93, 13);
			this.label7.TabIndex = 147;
			this.label7.Text = "Forma Pagamento";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(49, 13);
			this.label1.TabIndex = 140;
			this.label1.Text = "Bandeira";
			this.button1.Image = (System.Drawing.Image)componentResourceManager.GetObject("button1.Image");
			this.button1.Location = new System.Drawing.Point(495, 31);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(30, 23);
			this.button1.TabIndex = 139;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(button1_Click);
			this.ctl_bandeira_id.FormattingEnabled = true;
			this.ctl_bandeira_id.Location = new System.Drawing.Point(106, 28);
			this.ctl_bandeira_id.Name = "ctl_bandeira_id";
			this.ctl_bandeira_id.Size = new System.Drawing.Size(381, 21);
			this.ctl_bandeira_id.TabIndex = 136;
			this.groupBox3.Controls.Add(this.ctl_bandeira);
			this.groupBox3.Controls.Add(this.ctl_forma_pagamento);
			this.groupBox3.Location = new System.Drawing.Point(3, 281);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(531, 42);
			this.groupBox3.TabIndex = 154;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Filtrar por:";
			this.ctl_bandeira.AutoSize = true;
			this.ctl_bandeira.Location = new System.Drawing.Point(131, 18);
			this.ctl_bandeira.Name = "ctl_bandeira";
			this.ctl_bandeira.Size = new System.Drawing.Size(67, 17);
			this.ctl_bandeira.TabIndex = 1;
			this.ctl_bandeira.Text = "Bandeira";
			this.ctl_bandeira.UseVisualStyleBackColor = true;
			this.ctl_forma_pagamento.AutoSize = true;
			this.ctl_forma_pagamento.Checked = true;
			this.ctl_forma_pagamento.Location = new System.Drawing.Point(14, 18);
			this.ctl_forma_pagamento.Name = "ctl_forma_pagamento";
			this.ctl_forma_pagamento.Size = new System.Drawing.Size(111, 17);
			this.ctl_forma_pagamento.TabIndex = 0;
			this.ctl_forma_pagamento.TabStop = true;
			this.ctl_forma_pagamento.Text = "Forma Pagamento";
			this.ctl_forma_pagamento.UseVisualStyleBackColor = true;
			this.gbTipo.Controls.Add(this.ctl_sintetico);
			this.gbTipo.Controls.Add(this.ctl_analitico);
			this.gbTipo.Location = new System.Drawing.Point(3, 233);
			this.gbTipo.Name = "gbTipo";
			this.gbTipo.Size = new System.Drawing.Size(531, 42);
			this.gbTipo.TabIndex = 155;
			this.gbTipo.TabStop = false;
			this.gbTipo.Text = "Tipo";
			this.ctl_sintetico.AutoSize = true;
			this.ctl_sintetico.Location = new System.Drawing.Point(87, 18);
			this.ctl_sintetico.Name = "ctl_sintetico";
			this.ctl_sintetico.Size = new System.Drawing.Size(66, 17);
			this.ctl_sintetico.TabIndex = 1;
			this.ctl_sintetico.Text = "Sintético";
			this.ctl_sintetico.UseVisualStyleBackColor = true;
			this.ctl_analitico.AutoSize = true;
			this.ctl_analitico.Checked = true;
			this.ctl_analitico.Location = new System.Drawing.Point(14, 18);
			this.ctl_analitico.Name = "ctl_analitico";
			this.ctl_analitico.Size = new System.Drawing.Size(67, 17);
			this.ctl_analitico.TabIndex = 0;
			this.ctl_analitico.TabStop = true;
			this.ctl_analitico.Text = "Analítico";
			this.ctl_analitico.UseVisualStyleBackColor = true;
			this.dbSituacao.Controls.Add(this.ctl_fechado);
			this.dbSituacao.Controls.Add(this.ctl_aberto);
			this.dbSituacao.Location = new System.Drawing.Point(3, 185);
			this.dbSituacao.Name = "dbSituacao";
			this.dbSituacao.Size = new System.Drawing.Size(531, 42);
			this.dbSituacao.TabIndex = 156;
			this.dbSituacao.TabStop = false;
			this.dbSituacao.Text = "Situação";
			this.ctl_fechado.AutoSize = true;
			this.ctl_fechado.Location = new System.Drawing.Point(87, 18);
			this.ctl_fechado.Name = "ctl_fechado";
			this.ctl_fechado.Size = new System.Drawing.Size(67, 17);
			this.ctl_fechado.TabIndex = 1;
			this.ctl_fechado.Text = "Fechado";
			this.ctl_fechado.UseVisualStyleBackColor = true;
			this.ctl_aberto.AutoSize = true;
			this.ctl_aberto.Checked = true;
			this.ctl_aberto.Location = new System.Drawing.Point(14, 18);
			this.ctl_aberto.Name = "ctl_aberto";
			this.ctl_aberto.Size = new System.Drawing.Size(56, 17);
			this.ctl_aberto.TabIndex = 0;
			this.ctl_aberto.TabStop = true;
			this.ctl_aberto.Text = "Aberto";
			this.ctl_aberto.UseVisualStyleBackColor = true;
			this.groupBox1.Controls.Add(this.ctl_data_vencimento);
			this.groupBox1.Controls.Add(this.ctl_data_saida);
			this.groupBox1.Location = new System.Drawing.Point(312, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(214, 42);
			this.groupBox1.TabIndex = 157;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Filtrar por:";
			this.ctl_data_vencimento.AutoSize = true;
			this.ctl_data_vencimento.Location = new System.Drawing.Point(107, 19);
			this.ctl_data_vencimento.Name = "ctl_data_vencimento";
			this.ctl_data_vencimento.Size = new System.Drawing.Size(107, 17);
			this.ctl_data_vencimento.TabIndex = 1;
			this.ctl_data_vencimento.Text = "Data Vencimento";
			this.ctl_data_vencimento.UseVisualStyleBackColor = true;
			this.ctl_data_saida.AutoSize = true;
			this.ctl_data_saida.Checked = true;
			this.ctl_data_saida.Location = new System.Drawing.Point(14, 18);
			this.ctl_data_saida.Name = "ctl_data_saida";
			this.ctl_data_saida.Size = new System.Drawing.Size(82, 17);
			this.ctl_data_saida.TabIndex = 0;
			this.ctl_data_saida.TabStop = true;
			this.ctl_data_saida.Text = "Data Venda";
			this.ctl_data_saida.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(541, 397);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.dbSituacao);
			base.Controls.Add(this.gbTipo);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.gbFiltro);
			base.Name = "FrmVendasCartao";
			this.Text = "Vendas Cartão";
			base.Load += new System.EventHandler(FrmVendasCartao_Load);
			base.Controls.SetChildIndex(this.groupBox2, 0);
			base.Controls.SetChildIndex(this.panel1, 0);
			base.Controls.SetChildIndex(this.gbFiltro, 0);
			base.Controls.SetChildIndex(this.groupBox3, 0);
			base.Controls.SetChildIndex(this.gbTipo, 0);
			base.Controls.SetChildIndex(this.dbSituacao, 0);
			base.Controls.SetChildIndex(this.groupBox1, 0);
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.gbFiltro.ResumeLayout(false);
			this.gbFiltro.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.gbTipo.ResumeLayout(false);
			this.gbTipo.PerformLayout();
			this.dbSituacao.ResumeLayout(false);
			this.dbSituacao.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
