/*
 * A Windows Forms dialog that prints a report of customers whose latest outgoing invoice for the
 * current company is older than a chosen number of days. Clicking print builds a grouped SQL query
 * from the day count and the checkbox. CarregaDados runs that query through PessoaDAO and copies
 * the rows into an ArrayList. The list is then shown in the RelPadrao report dialog, with the day
 * count as a header line. Errors are reported in message boxes.
 */
using System;
using MaskedNumber;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace ESTOQUE
{
	public class FrmRelCLientesSemCompra : Form
	{
		private IContainer components;

		private Button btnImprimir;

		public Button btnSair;
		private CheckBox ctl_filtrar_vendas_prazo;
		private Label label1;

		private MaskedNumber.MaskedNumber ctl_quantidade_dias;

		public FrmRelCLientesSemCompra()
		{
			InitializeComponent();
		}

		private void btnImprimir_Click(object sender, EventArgs e)
		{
			string text = "";
			try
			{
				string text2 = "";
				if (ctl_filtrar_vendas_prazo.Checked)
				{
					// The extra join keeps only customers who also have a conta_pagar_receber row.
					// It can repeat rows before grouping, but MAX(data_saida) stays the same.
					text2 = "INNER JOIN\r\n                                        conta_pagar_receber cr ON cr.pessoa_id = co.pessoa_id";
				}
				// HAVING keeps customers whose last data_saida is before today minus the typed
				// days. With 90 days, a customer last invoiced 120 days ago is listed with
				// quantidade_de_dias 120, and results sort by that value ascending.
				string sql = string.Format("SELECT\r\n                                c.pessoa_id AS id,\r\n                                c.nome_pessoa AS nome,\r\n                                DATEDIFF(day, MAX(co.data_saida), GETDATE()) AS quantidade_de_dias\r\n                            FROM\r\n                                pessoa c\r\n                            INNER JOIN\r\n                                nf_saida co ON c.pessoa_id = co.pessoa_id\r\n                            {0}\r\n                            WHERE co.empresa_id = {1}    \r\n                            GROUP BY\r\n                                c.pessoa_id, c.nome_pessoa\r\n                            HAVING\r\n                               MAX(co.data_saida) < DATEADD(day, -{2}, GETDATE()) ORDER BY DATEDIFF(day, MAX(co.data_saida), GETDATE())", text2, UTEIS.UteisEmpresa.IdEmpresa, ctl_quantidade_dias.Value);
				text = "";
				text = "Qte. Dias : " + ctl_quantidade_dias.Text + "\n";
				ArrayList dadosRelatorio = null;
				string reportPath = "";
				reportPath = "rptClientesSemCompras.rdlc";
				dadosRelatorio = CarregaDados(sql);
				// Null means CarregaDados caught an exception and already showed it. An empty list
				// fails the check below, so no report opens.
				if (dadosRelatorio == null)
				{
					MessageBox.Show("Não há dados no periodo informado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if (dadosRelatorio.Count > 0)
				{
					new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, dadosRelatorio, reportPath, "DtsCurvaABC", text, "").ShowDialog();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private ArrayList CarregaDados(string Sql)
		{
			try
			{
				// The DAO results are fully copied inside the using block, so enumeration ends
				// before the connection is disposed.
				using (SqlConnection connection = new DB.ConexaoSql().Open())
				{
					DAO.PessoaDAO obj = new DAO.PessoaDAO(connection);
					ArrayList arrayList = new ArrayList();
					foreach (POJOS.Pessoa item in obj.RelatorioPessoasSemCompra(Sql))
					{
						arrayList.Add(item);
					}
					return arrayList;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return null;
			}
		}

		private void btnSair_Click(object sender, EventArgs e)
		{
			// With ControlBox off, this button closes the form by disposing it.
			Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; the day count field starts at 90 and accepts integers.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FrmRelCLientesSemCompra));
			btnImprimir = new Button();
			btnSair = new Button();
			ctl_filtrar_vendas_prazo = new CheckBox();
			label1 = new Label();
			ctl_quantidade_dias = new MaskedNumber.MaskedNumber();
			SuspendLayout();
			btnImprimir.Image = (Image)componentResourceManager.GetObject("btnImprimir.Image");
			btnImprimir.ImageAlign = ContentAlignment.MiddleLeft;
			btnImprimir.Location = new Point(39, 152);
			btnImprimir.Name = "btnImprimir";
			btnImprimir.Size = new Size(93, 39);
			btnImprimir.TabIndex = 1642;
			btnImprimir.TabStop = false;
			btnImprimir.Text = "Imprimir";
			btnImprimir.TextAlign = ContentAlignment.MiddleRight;
			btnImprimir.UseVisualStyleBackColor = true;
			btnImprimir.Click += new EventHandler(btnImprimir_Click);
			btnSair.Anchor = AnchorStyles.Left;
			btnSair.Image = (Image)componentResourceManager.GetObject("btnSair.Image");
			btnSair.ImageAlign = ContentAlignment.MiddleLeft;
			btnSair.Location = new Point(197, 152);
			btnSair.Name = "btnSair";
			btnSair.Size = new Size(93, 39);
			btnSair.TabIndex = 1641;
			btnSair.TabStop = false;
			btnSair.Text = "Sai&r";
			btnSair.TextAlign = ContentAlignment.MiddleRight;
			btnSair.UseVisualStyleBackColor = true;
			btnSair.Click += new EventHandler(btnSair_Click);
			ctl_filtrar_vendas_prazo.AutoSize = true;
			ctl_filtrar_vendas_prazo.Location = new Point(89, 88);
			ctl_filtrar_vendas_prazo.Name = "ctl_filtrar_vendas_prazo";
			ctl_filtrar_vendas_prazo.Size = new Size(170, 17);
			ctl_filtrar_vendas_prazo.TabIndex = 1643;
			ctl_filtrar_vendas_prazo.Text = "Filtrar somente vendas a prazo";
			ctl_filtrar_vendas_prazo.UseVisualStyleBackColor = true;
			label1.AutoSize = true;
			label1.Location = new Point(86, 48);
			label1.Name = "label1";
			label1.Size = new Size(155, 13);
			label1.TabIndex = 1644;
			label1.Text = "Quantidade de Dias s/ compra:";
			ctl_quantidade_dias.CustomFormat = "0:0";
			ctl_quantidade_dias.Format = MaskedNumberFormat.Integer;
			ctl_quantidade_dias.Location = new Point(247, 45);
			ctl_quantidade_dias.Name = "ctl_quantidade_dias";
			ctl_quantidade_dias.Size = new Size(43, 20);
			ctl_quantidade_dias.TabIndex = 1645;
			ctl_quantidade_dias.Text = "90";
			((TextBox)ctl_quantidade_dias).TextAlign = HorizontalAlignment.Right;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(374, 209);
			ControlBox = false;
			Controls.Add(ctl_quantidade_dias);
			Controls.Add(label1);
			Controls.Add(ctl_filtrar_vendas_prazo);
			Controls.Add(btnImprimir);
			Controls.Add(btnSair);
			Name = "FrmRelCLientesSemCompra";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Clientes sem Compras";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
