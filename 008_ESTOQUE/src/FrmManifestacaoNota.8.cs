/*
 * Turns the manifestation form's grids and text fields into object lists for report dialogs, and
 * handles several button and menu events. Imprime builds NfEntrada records from the manifestation
 * grid. Imprimir builds a one-entry header from the note text boxes and an item list from either
 * the note items grid or the collector text, then opens a master-detail report. btncoletor_Click
 * writes collector results as lines of "EAN;name; qte.:quantity", and CarregaItensImpressaoColetor
 * parses that same format back, so the two must change together.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ACBrConfig;
using ACBrLib.CTe;
using ACBrLib.MDFe;
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using GTINServices;
using Newtonsoft.Json;
using POJOS;
using RELATORIOS;
using UTEIS;

namespace ESTOQUE
{
	public partial class FrmManifestacaoNota : Form
	{
		/// <summary>
		/// Builds one NfEntrada per manifestation grid row, converting each cell. A null serie,
		/// numero_nota, razao_social, cpfcnpj_emitente or ie cell throws on ToString, and nothing
		/// here catches it.
		/// </summary>
		private void Imprime()
		{
			NfEntrada nfEntrada = null;
			ArrayList arrayList = new ArrayList();
			foreach (DataGridViewRow row in gridManifestacao.Rows)
			{
				object value = row.Cells["data_emissao"].Value;
				object value2 = row.Cells["serie"].Value;
				object value3 = row.Cells["numero_nota"].Value;
				object value4 = row.Cells["razao_social"].Value;
				object value5 = row.Cells["cpfcnpj_emitente"].Value;
				object value6 = row.Cells["ie"].Value;
				object value7 = row.Cells["valor_nf"].Value;
				DateTime value8 = Convert.ToDateTime(value);
				decimal num = Convert.ToDecimal(value7);
				nfEntrada = new NfEntrada();
				nfEntrada.data_emissao = value8;
				nfEntrada.numero_nota = Convert.ToInt32(value3.ToString());
				nfEntrada.serie = value2.ToString();
				nfEntrada.Pessoa = value4.ToString();
				nfEntrada.cpfCnpj = value5.ToString();
				nfEntrada.IE = value6.ToString();
				nfEntrada.valor_nf = num;
				arrayList.Add(nfEntrada);
			}
			// An empty grid opens no report.
			if (arrayList.Count > 0)
			{
				new RelPadrao(UteisEmpresa.DadosEmpresa, arrayList, "rptRelManifestacao.rdlc", "DtsComprasNotasFiscais", _filtro, "").ShowDialog();
			}
		}

		private void gbLegenda_Enter(object sender, EventArgs e)
		{
		}

		private void ctl_lancada2_Click(object sender, EventArgs e)
		{
			// Reruns the search so the grid follows the changed filter.
			PesquisaManifestacao();
		}

		private void btnRelatorio_Click(object sender, EventArgs e)
		{
			Imprime();
		}

		private void ctl_todas_CheckedChanged(object sender, EventArgs e)
		{
			PesquisaManifestacao();
		}

		private void btnBuscarNotasNSU0_Click(object sender, EventArgs e)
		{
			// The finally block closes the wait screen even when the search throws.
			SplashScreenManager.Show<FrmWait>(false);
			try
			{
				BuscarNotasManifestacaoAcbr(1);
				// Refreshes the last NSU label only after the search returns.
				lblUltimoNsu.Text = CarregaUltimoNsu();
			}
			finally
			{
				SplashScreenManager.Close(false);
			}
		}

		private void btnConferenciaCega_Click(object sender, EventArgs e)
		{
			// The header needs a note number, so printing is blocked without one.
			if (txtNumNota.Text == "")
			{
				MessageBox.Show("Não existe nenhuma Nota !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				Imprimir("CONFCEGA");
			}
		}

		private void Imprimir(string tipo)
		{
			ArrayList list = CarregaCabecalho();
			ArrayList arrayList = null;
			// "COLETOR" reads the collector text box, and any other type reads the note items
			// grid.
			arrayList = ((!(tipo == "COLETOR")) ? CarregaItensRel() : CarregaItensImpressaoColetor());
			// Each loader shows its own error and returns null, so a failed load opens no report.
			if (list != null && arrayList != null)
			{
				if (tipo == "COLETOR")
				{
					string titulo = "CONFERÊNCIA COLETOR";
					new RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, list, arrayList, "rptPedidoNotaCegaColetor.rdlc", "DtsEntrada", "DtsEntradaItens", titulo, "").ShowDialog();
				}
				else
				{
					string titulo = "CONFERÊNCIA CEGA";
					new RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, list, arrayList, "rptPedidoNotaCega.rdlc", "DtsEntrada", "DtsEntradaItens", titulo, "").ShowDialog();
				}
			}
		}

		/// <summary>
		/// Puts the note number into IdPedidoCompra and the issue date into DataEmissao.
		/// Non-numeric or empty text, or an unparsable date, is caught, shown and returns null.
		/// </summary>
		private ArrayList CarregaCabecalho()
		{
			try
			{
				ArrayList arrayList = new ArrayList();
				PedidoCompra pedidoCompra = new PedidoCompra();
				pedidoCompra.IdPedidoCompra = Convert.ToInt32(txtNumNota.Text);
				pedidoCompra.IdFornecedor = Convert.ToInt32(txtCodFornecedor.Text);
				pedidoCompra.Pessoa = txtFornecedor.Text;
				pedidoCompra.Comprador = "";
				pedidoCompra.Representante = "";
				pedidoCompra.FormaPagamento = "";
				pedidoCompra.CondicaoPagamento = "";
				pedidoCompra.Observacao = "";
				pedidoCompra.DataEmissao = Convert.ToDateTime(txtEmissao.Text);
				pedidoCompra.DataPrevisaoEntrega = null;
				pedidoCompra.ValorPedidoCompra = txtTotalNota.Value;
				arrayList.Add(pedidoCompra);
				return arrayList;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return null;
			}
		}

		private ArrayList CarregaItensRel()
		{
			try
			{
				ArrayList arrayList = new ArrayList();
				foreach (DataGridViewRow row in gridItensNota.Rows)
				{
					object value = row.Cells["cEAN"].Value;
					object value2 = row.Cells["xProd"].Value;
					object value3 = row.Cells["qCom"].Value;
					// QuantidadeEmb is fixed at 1 for every grid item.
					object value4 = 1;
					object value5 = row.Cells["cProd"].Value;
					object value6 = row.Cells["uCom"].Value;
					object value7 = row.Cells["vProd"].Value;
					object value8 = row.Cells["vUnCom"].Value;
					PedidoCompraItem pedidoCompraItem = new PedidoCompraItem();
					pedidoCompraItem.RefFornecedor = value5.ToString();
					pedidoCompraItem.EAN = value.ToString();
					pedidoCompraItem.NomeProduto = value2.ToString();
					// Lote takes the uCom unit value.
					pedidoCompraItem.Lote = value6.ToString();
					pedidoCompraItem.Quantidade = Convert.ToDecimal(value3.ToString());
					pedidoCompraItem.QuantidadeEmb = Convert.ToDecimal(value4.ToString());
					pedidoCompraItem.PrecoCustoFornecedor = Convert.ToDecimal(value8.ToString());
					pedidoCompraItem.ValorTotal = Convert.ToDecimal(value7.ToString());
					arrayList.Add(pedidoCompraItem);
				}
				return arrayList;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return null;
			}
		}

		private ArrayList CarregaItensImpressaoColetor()
		{
			ArrayList arrayList = new ArrayList();
			try
			{
				// Reads the collector text line by line. A final "\n" yields no extra empty line.
				StreamReader streamReader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(ctl_resultado_coleta.Text)));
				string text;
				while ((text = streamReader.ReadLine()) != null)
				{
					// A line with fewer than three fields throws IndexOutOfRangeException, so the
					// whole list becomes null.
					string[] array = text.Split(';');
					string value = array[0];
					string value2 = array[1];
					// For example, " qte.:2.5" becomes " 2,5". Convert.ToDecimal then parses it
					// with the current culture, which gives 2.5 only where comma is the decimal
					// separator.
					string value3 = array[2].Replace("qte.:", "").Replace(".", ",");
					PedidoCompraItem pedidoCompraItem = new PedidoCompraItem();
					pedidoCompraItem.RefFornecedor = "";
					pedidoCompraItem.EAN = value.ToString();
					pedidoCompraItem.NomeProduto = value2.ToString();
					pedidoCompraItem.Lote = "";
					pedidoCompraItem.Quantidade = Convert.ToDecimal(value3.ToString());
					// Collector lines have no price, so the value fields are zero.
					pedidoCompraItem.QuantidadeEmb = 0m;
					pedidoCompraItem.PrecoCustoFornecedor = 0m;
					pedidoCompraItem.ValorTotal = 0m;
					arrayList.Add(pedidoCompraItem);
				}
				return arrayList;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return null;
			}
		}

		private void ciênciaDaOperaçãoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (gridManifestacao.RowCount > 0)
			{
				// Cell 1 of the selected row is the key passed to both the event and the database
				// update.
				string confirmacao = gridManifestacao.CurrentRow.Cells[1].Value.ToString();
				if (MessageBox.Show("Confirmar Ciência da Operação para a nota " + confirmacao + " ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
				{
					return;
				}
				conexaoSQL_TRAN = new ConexaoSql();
				try
				{
					using (conn_TRAN = conexaoSQL_TRAN.Open())
					{
						// CienciaNotaFiscal runs before the transaction begins. Only
						// AtualizarCienciaNota is covered by the commit.
						CienciaNotaFiscal(confirmacao);
						tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
						AtualizarCienciaNota(confirmacao, tran);
						tran.Commit();
						MessageBox.Show("Operação realizada com sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						// Marks column 15 as "S" in the grid without running a new search.
						gridManifestacao.CurrentRow.Cells[15].Value = "S";
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void btncoletor_Click(object sender, EventArgs e)
		{
			ctl_resultado_coleta.Text = "";
			// Shows the collector dialog modally, so listaRetorno is read only after the dialog
			// closes.
			FrmBaixarDadosColetor frmBaixarDadosColetor = new FrmBaixarDadosColetor(0, "MANIFESTACAO");
			frmBaixarDadosColetor.ShowDialog();
			ArrayList listaRetorno = frmBaixarDadosColetor.listaRetorno;
			if (listaRetorno != null)
			{
				string text = "";
				foreach (BalancoProduto item in listaRetorno)
				{
					new CotacaoProduto
					{
						quantidade = item.quantidade,
						produto_id = item.produto_id
					};
					// Writes one line per item in the format that CarregaItensImpressaoColetor
					// splits on ';'.
					text = text + item.Ean + ";" + item.NomeProduto + "; qte.:" + item.quantidade + "\n";
				}
				ctl_resultado_coleta.Text = text;
			}
		}

		private void button4_Click(object sender, EventArgs e)
		{
			// The collector report needs both a note number and collected text. Each missing value
			// gets its own message.
			if (txtNumNota.Text == "")
			{
				MessageBox.Show("Não existe nenhuma Nota !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (ctl_resultado_coleta.Text == "")
			{
				MessageBox.Show("Não existe coleta !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				Imprimir("COLETOR");
			}
		}

		/// <summary>
		/// Disposes the designer components only when called with disposing true, then lets the
		/// base Form finish.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
