/*
 * A WinForms screen lists SNGPC inventory rows in the grid inherited from FrmCadPadrao, joining
 * product, medicine and unit-of-measure data, and turns those rows into an XML remessa file for
 * transmission. The constructor prepares the grid query, search fields and detail form. "Gerar
 * Remessa" creates the output folder, builds the XML and records its path in _ArquivoTransmissao,
 * reads the last inventory date into _data_inventario, then hands both to FrmSNGPCTransmissao.
 * Other actions delete the company's whole inventory and print a report ordered by product name.
 */
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using FORMS;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using UTEIS;

namespace FARMACIA
{
	public class FrmSNGPCInventario : FrmCadPadrao
	{
		public FrmSNGPCInventario()
		{
			this.InitializeComponent();
			this.carregaGradeLoad();
		}

		private void carregaGradeLoad()
		{
			// The column list comes from FormataGradeDAO keyed by _nomeForm, and the same key is
			// passed to carregaGrade so the query columns and grid layout match.
			string text = new FormataGradeDAO().RetornaSql(this._nomeForm);
			// The TOP value from ConfiguracaoSistema caps how many rows a search returns, and
			// every join reads with NOLOCK.
			this.sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa.ToString() + " " + text + " FROM SNGPC_INVENTARIO A(NOLOCK)  INNER JOIN PRODUTO P(NOLOCK) ON A.PRODUTO_ID = P.PRODUTO_ID  INNER JOIN PRODUTO_MEDICAMENTO B (NOLOCK) ON A.PRODUTO_ID = B.PRODUTO_ID  INNER JOIN UNIDADE_MEDIDA U (NOLOCK) ON B.UNIDADE_MEDIDA_ID = U.UNIDADE_MEDIDA_ID ";
			base.carregaGrade(this._nomeForm);
			// These qualified columns use the aliases A, P and B declared in sSqlPadrao above.
			this.campos.Add("a.sngpc_inventario_id");
			this.campos.Add("a.produto_id");
			this.campos.Add("p.nome_produto");
			this.campos.Add("b.registro_ms");
			this.campos.Add("b.classe_terapeutica");
			this.campos.Add("a.lote");
			this.campos.Add("a.data_inventario");
			this.sColunaTab = "Id";
			this.nomeDaColuna = "sngpc_inventario_id";
			// The detail form is what the base grid opens for a selected row, identified through
			// the sngpc_inventario_id column.
			this.Formulario = new FrmSNGPCInventarioDetalhe();
		}

		private void btnNovo_Click(object sender, EventArgs e)
		{
			UteisForms.FormPadrao = "FARMACIA";
			MenuSistema.menuPrincipal("FARMACIA.FrmSNGPCInventarioDetalhe", "", "RETAGUARDA");
		}

		private void btn_carga_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Confirma a Geração do Arquivo ? ", "A T E N Ç Ã O ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// The folder must exist before GerarTXT writes its file into it.
				UteisForms.CriarPasta(FrmSNGPCInventario.pastaInventarioAnvisa);
				this.GerarTXT();
				// This must run before the next line, because both date arguments read
				// _data_inventario.Value, which needs a value there.
				this.RetornaUltimaDataInventario();
				FrmSNGPCTransmissao frmSNGPCTransmissao = new FrmSNGPCTransmissao(this._ArquivoTransmissao, "INV", this._data_inventario.Value.ToShortDateString(), this._data_inventario.Value.ToShortDateString());
				frmSNGPCTransmissao.ShowDialog();
			}
		}

		/// <summary>
		/// The XML is built by string concatenation over every inventory row. The header and the
		/// file path are produced only on the first row, and the closing tags are appended after
		/// the loop. With no rows, only the closing tags are built and the path stays empty.
		/// </summary>
		private void GerarTXT()
		{
			string text = "";
			string text2 = "";
			int num = 0;
			try
			{
				using (SqlConnection sqlConnection = new ConexaoSql().Open())
				{
					SNGPC_InventarioDAO sngpc_InventarioDAO = new SNGPC_InventarioDAO(sqlConnection);
					foreach (SNGPC_Inventario sngpc_Inventario in sngpc_InventarioDAO.TodosRegistros(""))
					{
						num++;
						sngpc_Inventario.produto_id.ToString();
						string text3 = sngpc_Inventario.classe_terapeutica.ToString();
						string text4 = sngpc_Inventario.lote.ToString();
						string text5 = sngpc_Inventario.unidade_anvisa.ToString();
						// text6 is the yyyymmdd form used in the header's data element, while
						// text7 keeps the short-date form used for the file name.
						string text6 = UteisForms.formataDataAAAAMMDD(sngpc_Inventario.data_inventario.Value.ToShortDateString().ToString());
						string text7 = sngpc_Inventario.data_inventario.Value.ToShortDateString().ToString();
						string text8 = sngpc_Inventario.registro_ms.ToString();
						int num2 = Convert.ToInt32(sngpc_Inventario.quantidade);
						if (num == 1)
						{
							text2 = text2 + "<?xml version=\"1.0\" encoding=\"iso-8859-1\" ?>" + Environment.NewLine;
							text2 = text2 + "<mensagemSNGPCInventario xmlns=\"urn:sngpc-schema\">" + Environment.NewLine;
							text2 = text2 + "<cabecalho>" + Environment.NewLine;
							text2 = text2 + "<cnpjEmissor>" + UteisEmpresa.Cnpj + "</cnpjEmissor>" + Environment.NewLine;
							text2 = text2 + "<cpfTransmissor>" + ConfiguracaoSistema.CPF_Transmissor_SNGPC + "</cpfTransmissor>" + Environment.NewLine;
							text2 = text2 + "<data>" + text6 + "</data>" + Environment.NewLine;
							text2 = text2 + "</cabecalho>" + Environment.NewLine;
							text2 = text2 + "<corpo>" + Environment.NewLine;
							text2 = text2 + "<medicamentos>" + Environment.NewLine;
							// The name is built from the first row's short date with slashes
							// removed, so dd/MM/yyyy becomes ddMMyyyy. Substring(0, 10) needs a
							// short date of at least ten characters, or it throws and the catch
							// below reports it.
							text = string.Concat(new string[] { FrmSNGPCInventario.pastaInventarioAnvisa, "\\inventarioSNGPC-", text7.Substring(0, 10).Replace("/", ""), ".xml" });
						}
						// Each inventory row is wrapped in its own entradaMedicamentos element
						// holding one medicamentoEntrada.
						text2 = text2 + "<entradaMedicamentos>" + Environment.NewLine;
						text2 = text2 + "<medicamentoEntrada>" + Environment.NewLine;
						text2 = text2 + "<classeTerapeutica>" + text3 + "</classeTerapeutica>" + Environment.NewLine;
						text2 = text2 + "<registroMSMedicamento>" + text8 + "</registroMSMedicamento>" + Environment.NewLine;
						text2 = text2 + "<numeroLoteMedicamento>" + text4 + "</numeroLoteMedicamento>" + Environment.NewLine;
						text2 = text2 + "<quantidadeMedicamento>" + num2.ToString() + "</quantidadeMedicamento>" + Environment.NewLine;
						text2 = text2 + "<unidadeMedidaMedicamento>" + text5.ToString() + "</unidadeMedidaMedicamento> " + Environment.NewLine;
						text2 = text2 + "</medicamentoEntrada>" + Environment.NewLine;
						text2 = text2 + "</entradaMedicamentos>" + Environment.NewLine;
					}
					text2 = text2 + "</medicamentos>" + Environment.NewLine;
					// The insumos section is always written empty.
					text2 = text2 + "<insumos>" + Environment.NewLine;
					text2 = text2 + "</insumos>" + Environment.NewLine;
					text2 = text2 + "</corpo>" + Environment.NewLine;
					text2 = text2 + "</mensagemSNGPCInventario>" + Environment.NewLine;
					if (text2 != "")
					{
						// The stored path is what btn_carga_Click later passes to
						// FrmSNGPCTransmissao.
						this._ArquivoTransmissao = text;
						// Any earlier file with the same name is removed before the new content is
						// written.
						this.ApagaArquivo(text);
						UteisForms.ArquivoCarga(text, text2);
						MessageBox.Show("Arquivo Gerado com Sucesso !\nCaminho: " + text, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, such as a connection error or a short date shorter than ten
				// characters, is only shown. In that case _ArquivoTransmissao keeps whatever value
				// it already had.
				MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Exceptions from the existence check or the delete propagate to the caller's handler.
		/// </summary>
		private void ApagaArquivo(string Caminho)
		{
			try
			{
				if (File.Exists(Caminho))
				{
					File.Delete(Caminho);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private void btnExcluirInventario_Click(object sender, EventArgs e)
		{
			this.excluirRegistro();
		}

		private void RetornaUltimaDataInventario()
		{
			try
			{
				// If the BLL call throws, the message is shown and _data_inventario keeps its
				// previous value.
				this._data_inventario = this.Bll.RetornaUltimaDataInventario();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// After confirmation, every inventory row for the current company is deleted through
		/// ExcluirRegistroTudo. The grid is then reloaded with an empty filter.
		/// </summary>
		private void excluirRegistro()
		{
			try
			{
				if (MessageBox.Show("Confirma a exclusão do Inventario ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
				{
					using (SqlConnection sqlConnection = new ConexaoSql().Open())
					{
						new SNGPC_InventarioDAO(sqlConnection).ExcluirRegistroTudo(UteisEmpresa.IdEmpresa);
						MessageBox.Show("Inventario excluido com sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						base.carregaDados("");
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Records a remessa of type INV whose start and end dates are both _data_inventario, using
		/// the server's current date as the delivery date.
		/// </summary>
		private void GravarDataEntrega()
		{
			try
			{
				using (SqlConnection sqlConnection = new ConexaoSql().Open())
				{
					SNGPC_RemessaDAO sngpc_RemessaDAO = new SNGPC_RemessaDAO(sqlConnection);
					SNGPC_Remessa sngpc_Remessa = new SNGPC_Remessa();
					sngpc_Remessa.empresa_id = UteisEmpresa.IdEmpresa;
					sngpc_Remessa.tipo = "INV";
					sngpc_Remessa.nome_arquivo = "";
					sngpc_Remessa.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
					sngpc_Remessa.data_inicial = this._data_inventario;
					sngpc_Remessa.data_final = this._data_inventario;
					sngpc_Remessa.data_entrega = new DateTime?(UteisForms.DataServidor());
					sngpc_RemessaDAO.InserirRegistro(sngpc_Remessa);
					MessageBox.Show("O ARQUIVO DE REMESSA DEVERÁ SER ENVIADO PARA ANVISA \nNO MESMO DIA EM QUE FOI GERADO.\n,DO CONTRÁRIO, SERÁ NECESSÁRIO GERAR UMA NOVA REMESSA !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// The grid reloads on every activation, so changes made in the detail form appear when the
		/// user returns to this screen.
		/// </summary>
		private void FrmSNGPCInventario_Activated(object sender, EventArgs e)
		{
			base.carregaDados("");
		}

		private void btnRelatorio_Click(object sender, EventArgs e)
		{
			try
			{
				// Opens the report only when UteisForms.Permissoes grants "R" access for this form
				// and the current login.
				if (!UteisForms.Permissoes("R", base.Name, ConfigRetaguarda.IdLogin, "R"))
				{
					MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					this.relatorio();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void relatorio()
		{
			// arrayList is null when CarregaDados fails, and it is passed to RelPadrao as is.
			ArrayList arrayList = null;
			arrayList = this.CarregaDados();
			UteisForms.TituloRelatorio = "Inventário de Medicamentos Controlados(SNGPC)";
			new RelPadrao(UteisEmpresa.DadosEmpresa, arrayList, "rptInventarioAnvisa.rdlc", "DtsInventarioSNGPC", "", "").ShowDialog();
		}

		/// <summary>
		/// Returns every inventory row ordered by product name, or null after showing the error
		/// message.
		/// </summary>
		private ArrayList CarregaDados()
		{
			try
			{
				ConexaoSql conexaoSql = new ConexaoSql();
				using (SqlConnection sqlConnection = conexaoSql.Open())
				{
					SNGPC_InventarioDAO sngpc_InventarioDAO = new SNGPC_InventarioDAO(sqlConnection);
					ArrayList arrayList = new ArrayList();
					foreach (SNGPC_Inventario sngpc_Inventario in sngpc_InventarioDAO.TodosRegistros(" ORDER BY P.nome_produto "))
					{
						arrayList.Add(sngpc_Inventario);
					}
					conexaoSql.Close();
					return arrayList;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			return null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btn_carga = new global::System.Windows.Forms.Button();
			this.btnExcluirInventario = new global::System.Windows.Forms.Button();
			base.panel1.SuspendLayout();
			base.SuspendLayout();
			base.panel1.Controls.Add(this.btnExcluirInventario);
			base.panel1.Controls.Add(this.btn_carga);
			base.panel1.Controls.SetChildIndex(this.btnNovo, 0);
			base.panel1.Controls.SetChildIndex(this.btnRelatorio, 0);
			base.panel1.Controls.SetChildIndex(this.btnAlteracaoGrupo, 0);
			base.panel1.Controls.SetChildIndex(this.btnBaixarSelecionados, 0);
			base.panel1.Controls.SetChildIndex(this.btn_carga, 0);
			base.panel1.Controls.SetChildIndex(this.btnExcluirInventario, 0);
			this.btnRelatorio.Click += this.btnRelatorio_Click;
			this.btnNovo.Click += this.btnNovo_Click;
			this.btn_carga.Anchor = global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Bottom;
			this.btn_carga.ImageAlign = global::System.Drawing.ContentAlignment.BottomLeft;
			this.btn_carga.Location = new global::System.Drawing.Point(694, 8);
			this.btn_carga.Name = "btn_carga";
			this.btn_carga.Size = new global::System.Drawing.Size(93, 39);
			this.btn_carga.TabIndex = 242;
			this.btn_carga.Text = "Gerar Remessa";
			this.btn_carga.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
			this.btn_carga.UseVisualStyleBackColor = true;
			this.btn_carga.Click += this.btn_carga_Click;
			this.btnExcluirInventario.Location = new global::System.Drawing.Point(787, 8);
			this.btnExcluirInventario.Name = "btnExcluirInventario";
			this.btnExcluirInventario.Size = new global::System.Drawing.Size(93, 39);
			this.btnExcluirInventario.TabIndex = 243;
			this.btnExcluirInventario.Text = "Excluir Inventário";
			this.btnExcluirInventario.UseVisualStyleBackColor = true;
			this.btnExcluirInventario.Click += this.btnExcluirInventario_Click;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new global::System.Drawing.Size(1018, 601);
			base.Name = "FrmSNGPCInventario";
			this.Text = "SNGPC Inventario";
			this.Activated += this.FrmSNGPCInventario_Activated;
			base.panel1.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Holds the path of the last generated file. It starts empty.
		/// </summary>
		private string _ArquivoTransmissao = "";

		private string _nomeForm = "FrmSNGPCinventario";

		/// <summary>
		/// Filled by RetornaUltimaDataInventario and read by btn_carga_Click and GravarDataEntrega.
		/// </summary>
		private DateTime? _data_inventario;

		private IContainer components;

		private BLL.SNGPCInventarioBLL Bll = new BLL.SNGPCInventarioBLL();

		public Button btn_carga;

		private Button btnExcluirInventario;

		/// <summary>
		/// Remessa files are written into a REMESSA_ANVISA folder beside the application's
		/// executable.
		/// </summary>
		private static string pastaInventarioAnvisa = Application.StartupPath + "\\REMESSA_ANVISA";
	}
}
