/*
 * Generates a SPED PIS/COFINS file for a chosen period, purpose and file layout. The Generate
 * click validates the form input, resets the shared counters, totals and record lists, and runs
 * database pre-checks. It starts backgroundWorker1 only when those checks log no errors. The
 * pre-checks add rows to unidade_medida for units used in the period, and write each missing
 * accounting account to LogErros while counting it in tErros. GerarSped loads the company rows for
 * the selected layout and, for each one, runs either the single-company or the complete generation
 * depending on the IdEmpresa it receives.
 */
using BLL;
using DB;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using UTEIS;

namespace FISCAL
{
	public partial class FrmSpedPisCofins : Form
	{
		private IContainer components = null;

		/// <summary>
		/// Runs the generation away from the UI thread. The constructor turns on progress reporting
		/// and cancellation, which CancelaOperacao relies on.
		/// </summary>
		private BackgroundWorker backgroundWorker1;

		private RadioButton ctl_finalidade_substituto;

		private Button btnGerar;

		private RadioButton ctl_finalidade_normal;

		private GroupBox groupBox15;

		private GroupBox groupBox1;

		private GroupBox gbDados;

		public DateTimePicker ctl_data_final;

		public DateTimePicker ctl_data_inicial;

		private Button btnCancelar;

		private Button btnSair;

		private Timer timer1;

		internal StatusStrip statusStrip1;

		private ToolStripStatusLabel MensagemProcessada;

		private ToolStripStatusLabel MensagemHora;

		private GroupBox groupBox2;

		private RadioButton ctl_filiais;

		private RadioButton ctl_arquivo_unico;

		private RadioButton ctl_filial_arquivo;

		private CheckBox ctl_arquivo_branco;

		private CheckBox ctl_gerar_log_blocom;

		private GroupBox gbSituacaoEspecial;

		private RadioButton ctl_incorporacao;

		private RadioButton ctl_Fusao;

		private RadioButton ctl_cisao;

		private RadioButton ctl_Abertura;

		private RadioButton ctl_nenhum;

		private RadioButton ctl_encerramento;

		private Label label2;

		private Label label3;

		private Button btnReprocessar;

		private Button btnAtualizar;

		public Label lblMensagens;

		private TextBox ctl_recibo_anterior;

		private GroupBox gpReciboAnterior;

		private CheckBox ctl_gerar_notas_entrada_sem_credito;

		/// <summary>
		/// Record lists filled during a run. ZeraValores replaces each with a new empty list, so
		/// records from an earlier run are not carried into the next file.
		/// </summary>
		private ArrayList ListaM100 = new ArrayList();

		private ArrayList ListaM105 = new ArrayList();

		private ArrayList ListaM500 = new ArrayList();

		private ArrayList ListaM505 = new ArrayList();

		private ArrayList ListaM400 = new ArrayList();

		private ArrayList ListaM410 = new ArrayList();

		private ArrayList ListaM800 = new ArrayList();

		private ArrayList ListaM810 = new ArrayList();

		private ArrayList ListaF150 = new ArrayList();

		/// <summary>
		/// Running totals for M400 grouped by CST. ZeraValores sets them back to zero before each
		/// run.
		/// </summary>
		private decimal TotalM400CST04 = 0m;

		private decimal TotalM400CST05 = 0m;

		private decimal TotalM400CST06 = 0m;

		private decimal TotalM400CST09 = 0m;

		private string NomeEmpresa = "";

		/// <summary>
		/// Output folder under the executable's folder. FrmSpedPisCofins_Load creates it.
		/// </summary>
		private string Pasta = Application.StartupPath + "\\SpedPISCOFINS";

		private string CaminhoGerado = "";

		private string ArquivoMensagem = Application.StartupPath + "\\LogTempoArquivoSpedPisCofins.txt";

		/// <summary>
		/// Error log. ApagaLog deletes it at the start of each run, ValidaContaContabil writes to
		/// it, and it is opened for the user when tErros is above zero.
		/// </summary>
		private string LogErros = Application.StartupPath + "\\LogSpedPisCofins.txt";

		private string LogSoma = Application.StartupPath + "\\LogSomaSpedPisCofins.txt";

		/// <summary>
		/// Holds the period exactly as typed. The blank-file option can later move the date pickers
		/// forward one year, but this value keeps the original period.
		/// </summary>
		private string DataInicial = "";

		private string DataFinal = "";

		private SpedFiscalBll bll = new SpedFiscalBll();

		/// <summary>
		/// -1 when the branches layout is chosen. For the single-file and per-branch layouts it
		/// holds the current company's id. GerarSped receives it and uses GeraRegistroEmpresa only
		/// when it is above zero.
		/// </summary>
		private int IdEmpresa = -1;

		private string cod_cred = "";

		private string MensagemProcesando = "";

		/// <summary>
		/// Cleared at the start of every Generate click.
		/// </summary>
		private bool AproveitouCreditoMesaAnteriorPis = false;

		private bool AproveitouCreditoMesaAnteriorCofins = false;

		private decimal TotalBaseCofins_BlocoD = 0m;

		private decimal TotalBasePIS_BlocoD = 0m;

		private decimal SaldoPIS_A_TRANSPORTAR = 0m;

		private decimal SaldoCofins_A_TRANSPORTAR = 0m;

		/// <summary>
		/// Set to true by btnGerar_Click when the final date is not the last day of its month and
		/// that month has not yet ended on the server. This lets a partial file through without a
		/// special situation being chosen.
		/// </summary>
		private bool PermitirGerarAntesFinalMes = false;

		private FileStream fs;

		private StreamWriter writer;

		private POJOS.Empresa rmEmpresa;

		private POJOS.EmpresaContabilidade rmContabilidade;

		/// <summary>
		/// Per-record-type counters. ZeraValores sets each one to zero before a run.
		/// </summary>
		private int ContReg0000 = 0;

		private int ContReg0001 = 0;

		private int ContReg0100 = 0;

		private int ContReg0110 = 0;

		private int ContReg0140 = 0;

		private int ContReg0150 = 0;

		private int ContReg0190 = 0;

		private int ContReg0200 = 0;

		private int ContReg0500 = 0;

		private int ContReg0600 = 0;

		private int ContReg0990 = 0;

		private int ContRegA001 = 0;

		private int ContRegA990 = 0;

		private int ContRegC001 = 0;

		private int ContRegC010 = 0;

		private int ContRegC100 = 0;

		private int ContRegC170 = 0;

		private int ContRegC175 = 0;

		private int ContRegC500 = 0;

		private int ContRegC501 = 0;

		private int ContRegC505 = 0;

		private int ContRegC860 = 0;

		private int ContRegC870 = 0;

		private int ContRegC990 = 0;

		private int ContRegD001 = 0;

		private int ContRegD010 = 0;

		private int ContRegD100 = 0;

		private int ContRegD101 = 0;

		private int ContRegD105 = 0;

		private int ContRegD990 = 0;

		private int ContRegF001 = 0;

		private int ContRegF010 = 0;

		private int ContRegF150 = 0;

		private int ContRegF990 = 0;

		private int ContRegM001 = 0;

		private int ContRegM100 = 0;

		private int ContRegM105 = 0;

		private int ContRegM200 = 0;

		private int ContRegM205 = 0;

		private int ContRegM210 = 0;

		private int ContRegM400 = 0;

		private int ContRegM410 = 0;

		private int ContRegM500 = 0;

		private int ContRegM505 = 0;

		private int ContRegM600 = 0;

		private int ContRegM605 = 0;

		private int ContRegM610 = 0;

		private int ContRegM800 = 0;

		private int ContRegM810 = 0;

		private int ContRegM990 = 0;

		private int ContReg1001 = 0;

		private int ContReg1100 = 0;

		private int ContReg1500 = 0;

		private int ContReg1990 = 0;

		private int ContReg9001 = 0;

		private int ContReg9900 = 0;

		private int ContReg9990 = 0;

		private int ContReg9999 = 0;

		/// <summary>
		/// Tax bases, debits, credits and balances accumulated during generation. ZeraValores
		/// resets them before each run.
		/// </summary>
		private decimal BaseCauculoPis = 0m;

		private decimal BaseCauculoCofins = 0m;

		private decimal TotalDeditoPis = 0m;

		private decimal TotalDeditoCofins = 0m;

		private decimal TotalCreditoPis = 0m;

		private decimal TotalCreditoCofins = 0m;

		private decimal TotalEntradas = 0m;

		private decimal BaseCalculoEntradasPIS = 0m;

		private decimal BaseCalculoEntradasCOFINS = 0m;

		private decimal TotalSaida = 0m;

		private decimal BaseCalculoSaidaPis = 0m;

		private decimal BaseCalculoSaidaCofins = 0m;

		private decimal Credito_Pis = 0m;

		private decimal Credito_Cofins = 0m;

		private decimal Credito_Pis_Utilizado = 0m;

		private decimal Credito_Cofins_Utilizado = 0m;

		private decimal BaseCreditoPisF150 = 0m;

		private decimal BaseCreditoCofinsF150 = 0m;

		private decimal CreditoPisF150 = 0m;

		private decimal CreditoCofinsF150 = 0m;

		private decimal VL_TOT_CRED_DESC = 0m;

		private decimal VL_TOT_CRED_DESC_2 = 0m;

		private decimal SaldoCredorPis = 0m;

		private decimal SaldoCredorCofins = 0m;

		/// <summary>
		/// Arguments of the running DoWork. It must be set before CancelaOperacao runs, because
		/// that method writes Cancel on it.
		/// </summary>
		private DoWorkEventArgs Evento;

		/// <summary>
		/// Count of validation errors. It is zeroed on each Generate click, and the worker starts
		/// only if it is still zero after ValidaSped.
		/// </summary>
		private int tErros = 0;

		private int iArquivos = 0;

		/// <summary>
		/// Server times taken at the start of a run. Both are read at the same moment, so vTempo
		/// starts near zero.
		/// </summary>
		private TimeSpan? vInicio;

		private TimeSpan? vFim;

		private TimeSpan? vTempo;

		/// <summary>
		/// ReportProgress needs WorkerReportsProgress to be true, and CancelAsync needs
		/// WorkerSupportsCancellation, so both flags are set right after the controls are built.
		/// </summary>
		public FrmSpedPisCofins()
		{
			this.InitializeComponent();
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.WorkerSupportsCancellation = true;
		}

		/// <summary>
		/// Checks run in order and stop at the first failure: valid dates, a final date before
		/// today, a special situation for a partial month, the configured version, the previous
		/// receipt for a substitute file, and then user confirmation. After that it sets the
		/// company, resets state, runs the pre-checks and starts the worker.
		/// </summary>
		private void btnGerar_Click(object sender, EventArgs e)
		{
			this.AproveitouCreditoMesaAnteriorPis = false;
			this.AproveitouCreditoMesaAnteriorCofins = false;
			DateTime dateTime;
			if (!UteisForms.IsDate(this.ctl_data_inicial.Text))
			{
				MessageBox.Show("Data inicial não é válida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (!UteisForms.IsDate(this.ctl_data_final.Text))
			{
				MessageBox.Show("Data final não é válida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (Convert.ToDateTime(UteisForms.DataServidor()) <= Convert.ToDateTime(this.ctl_data_final.Text))
			{
				MessageBox.Show("Data Final tem que ser menor que o data atual !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// Moves the final date to the day before the server date, so a second attempt
				// passes this check.
				this.ctl_data_final.Value = UteisForms.DataServidor().AddDays(-1.0);
			}
			else
			{
				// Compares the typed final date with the first 10 characters of its month's last
				// day. For example, the 15th of a 30-day month does not match the 30th, so the
				// file is treated as partial.
				if (this.ctl_data_final.Text != UteisForms.ValidaUltimoDiaMes(Convert.ToDateTime(this.ctl_data_final.Text)).ToString().Substring(0, 10))
				{
					dateTime = Convert.ToDateTime(UteisForms.DataServidor());
					// A partial month is allowed only while the server date is on or before that
					// month's last day, meaning the month has not closed yet.
					if (dateTime <= Convert.ToDateTime(UteisForms.ValidaUltimoDiaMes(Convert.ToDateTime(this.ctl_data_final.Text)).ToString().Substring(0, 10)))
					{
						this.PermitirGerarAntesFinalMes = true;
					}
					// Otherwise a partial file needs a special situation other than "none".
					if (this.ctl_nenhum.Checked && !this.PermitirGerarAntesFinalMes)
					{
						MessageBox.Show("Para gerar SPED parcial favor marcar o Indicador de Situação Especial! ", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}
				if (ConfiguracaoSistema.VersaoSpedPisCofins == "")
				{
					MessageBox.Show("Código da Versão não configurado nos parâmetros do sistema!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else if (this.ctl_finalidade_substituto.Checked && this.ctl_recibo_anterior.Text == "")
				{
					MessageBox.Show("Número do Recibo anterior é obrigatório !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else if (MessageBox.Show("Confirma a geração do Arquivo ? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
				{
					this.IdEmpresa = -1;
					// Single-file and per-branch layouts use the current company, and both
					// PIS/COFINS indicators must be set for it. The branches layout keeps
					// IdEmpresa at -1 and skips these checks.
					if (this.ctl_arquivo_unico.Checked || this.ctl_filial_arquivo.Checked)
					{
						this.IdEmpresa = UteisEmpresa.IdEmpresa;
						if (UteisEmpresa.ind_ativ_pis_cofins == -1)
						{
							MessageBox.Show("Indicador da Natureza da Pessoa Jurídica não configurado no cadastro da Empresa!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
						if (UteisEmpresa.ind_nat_pj_pis_cofins == "")
						{
							MessageBox.Show("Indicador de Tipo de Atividade não configurado no cadastro da Empresa!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
					}
					this.DataInicial = this.ctl_data_inicial.Text;
					this.DataFinal = this.ctl_data_final.Text;
					// The pre-checks read the period from the pickers, so with this option they
					// query dates one year ahead, while DataInicial and DataFinal keep the typed
					// period.
					if (this.ctl_arquivo_branco.Checked)
					{
						DateTime dateTime2 = Convert.ToDateTime(this.ctl_data_inicial.Text);
						DateTime dateTime3 = Convert.ToDateTime(this.ctl_data_final.Text);
						this.ctl_data_inicial.Text = dateTime2.AddYears(1).ToShortDateString();
						this.ctl_data_final.Text = dateTime3.AddYears(1).ToShortDateString();
					}
					this.NomeEmpresa = UteisEmpresa.RazaoSocial;
					this.timer1.Enabled = true;
					// Blocks a second start while the run is pending and allows cancelling it.
					this.btnGerar.Enabled = false;
					this.btnCancelar.Enabled = true;
					// Deletes the old logs before ValidaSped, so the error log opened on failure
					// holds only this run's entries.
					this.ApagaLog();
					this.tErros = 0;
					this.vInicio = new TimeSpan?(UteisForms.HoraServidor());
					this.vFim = new TimeSpan?(UteisForms.HoraServidor());
					TimeSpan? nullable = this.vFim;
					TimeSpan? nullable2 = this.vInicio;
					// Null if either time is missing. Otherwise it is end minus start.
					this.vTempo = ((nullable.HasValue && nullable2.HasValue) ? new TimeSpan?(nullable.GetValueOrDefault() - nullable2.GetValueOrDefault()) : null);
					// Reset before validation and the worker, so nothing from a previous click
					// feeds this run's totals.
					this.ZeraValores();
					this.ValidaSped();
					if (this.tErros == 0)
					{
						this.backgroundWorker1.RunWorkerAsync();
						return;
					}
					MessageBox.Show("Erros a serem corrigidos antes de gerar o Sped!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					// The timer and the button states set above stay as they are on this path.
					UteisForms.AbreArquivoLog(this.LogErros);
				}
			}
		}

		/// <summary>
		/// Only ValidaContaContabil adds to tErros. The unit-of-measure checks insert rows and do
		/// not block generation.
		/// </summary>
		private void ValidaSped()
		{
			this.ValidaContaContabil();
			this.ValidaUnidadeMedida();
		}

		private void ValidaUnidadeMedida()
		{
			this.ValidaUnidadeMedidaEntrada();
			this.ValidaUnidadeMedidaSaida();
		}

		/// <summary>
		/// For each entry item returned for the company and period, inserts a unidade_medida row
		/// that reuses the item's unit id. An exception is shown in a message box and does not add
		/// to tErros.
		/// </summary>
		private void ValidaUnidadeMedidaEntrada()
		{
			string str = "";
			try
			{
				ConexaoSql conexaoSql = new ConexaoSql();
				using (SqlConnection sqlConnection = conexaoSql.Open())
				{
					var arrayList = new DAO.NfEntradaItensDAO(sqlConnection).ValidaUnidadeMedidaEntrada(this.IdEmpresa.ToString(), this.ctl_data_inicial.Text, this.ctl_data_final.Text);
					foreach (NfEntradaItens t in arrayList)
					{
						// Builds the unit name from the package quantity. For example, 12 gives "
						// CX C/ 12 UN", and the same 12 becomes fator_conversao_entrada.
						str = " CX C/ " + t.quantidade_embalagem.ToString() + " UN";
						// IDENTITY_INSERT is switched ON around the INSERT so the explicit
						// unidade_medida_id can be written, then switched back OFF. The exit
						// factor is 1 and the operator is '*'.
						UteisDB.ExecutaComandoSQl("SET IDENTITY_INSERT[dbo].[unidade_medida]  ON    INSERT unidade_medida (unidade_medida_id, nome_unidade_medida, fator_conversao_entrada, fator_conversao_saida, operador, usuario_cadastro_id)  VALUES(" + t.unidademedida_id.ToString() + ", '" + str + "' , " + t.quantidade_embalagem.ToString() + ", 1 , '*', " + ConfigRetaguarda.IdUsuario.ToString() + "  )   SET IDENTITY_INSERT[dbo].[unidade_medida]    OFF  ");
					}
				}
				conexaoSql.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Same flow as the entry check, but for exit items. Each inserted unit is named " UN C/ 1
		/// UN" and has both conversion factors set to 1.
		/// </summary>
		private void ValidaUnidadeMedidaSaida()
		{
			string str = "";
			try
			{
				ConexaoSql conexaoSql = new ConexaoSql();
				using (SqlConnection sqlConnection = conexaoSql.Open())
				{
					var arrayList = new DAO.NfSaidaItensDAO(sqlConnection).ValidaUnidadeMedidaSaida(this.IdEmpresa.ToString(), this.ctl_data_inicial.Text, this.ctl_data_final.Text);
					foreach (NfSaidaItens n in arrayList)
					{
						str = " UN C/ 1 UN";
						UteisDB.ExecutaComandoSQl("SET IDENTITY_INSERT[dbo].[unidade_medida]  ON    INSERT unidade_medida (unidade_medida_id, nome_unidade_medida, fator_conversao_entrada, fator_conversao_saida, operador, usuario_cadastro_id)  VALUES(" + n.unidademedida_id.ToString() + ", '" + str + "' , 1 , 1 , '*' , " + ConfigRetaguarda.IdUsuario.ToString() + "  )   SET IDENTITY_INSERT[dbo].[unidade_medida]    OFF  ");
					}
				}
				conexaoSql.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Runs two queries. The first finds CFOPs on exit items in the period that have no
		/// accounting account. The second finds CST PIS/COFINS codes returned for "S" that have no
		/// account. Each row found writes one log line and adds one to tErros. An exception is
		/// shown in a message box and does not itself add to tErros.
		/// </summary>
		private void ValidaContaContabil()
		{
			try
			{
				ConexaoSql conexaoSql = new ConexaoSql();
				using (SqlConnection sqlConnection = conexaoSql.Open())
				{
					var arrayList = new DAO.NfSaidaItensDAO(sqlConnection).ValidaContaContabil(this.IdEmpresa.ToString(), this.ctl_data_inicial.Text, this.ctl_data_final.Text);
					foreach (NfSaidaItens nfSaidaItens in arrayList)
					{
						UteisForms.ArquivoLog(this.LogErros, "Nenhuma Conta Contábil associada ao  CFOP : " + nfSaidaItens.cfop);
						this.tErros++;
					}
				}
				conexaoSql.Close();
				ConexaoSql conexaoSql2 = new ConexaoSql();
				using (SqlConnection sqlConnection2 = conexaoSql2.Open())
				{
					var arrayList2 = new DAO.CstPisCofinsDAO(sqlConnection2).ValidaContaContabil_CstPisCofins("S");
					foreach (CstPisCofins cstPisCofins in arrayList2)
					{
						// The log text tells the user that M400/M800 will be left out for this
						// CST.
						UteisForms.ArquivoLog(this.LogErros, "Os Registros M400/M800 não serão gerados - Nenhuma Conta Contábil associada ao  CST PIS/COFINS : " + cstPisCofins.cod_cst);
						this.tErros++;
					}
				}
				conexaoSql.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Clears the counters, totals and record lists that one generation accumulates. It must
		/// run before the worker starts.
		/// </summary>
		private void ZeraValores()
		{
			this.TotalBaseCofins_BlocoD = 0m;
			this.TotalBasePIS_BlocoD = 0m;
			this.TotalM400CST04 = 0m;
			this.TotalM400CST05 = 0m;
			this.TotalM400CST06 = 0m;
			this.TotalM400CST09 = 0m;
			this.ContReg0000 = 0;
			this.ContReg0001 = 0;
			this.ContReg0100 = 0;
			this.ContReg0110 = 0;
			this.ContReg0140 = 0;
			this.ContReg0150 = 0;
			this.ContReg0190 = 0;
			this.ContReg0200 = 0;
			this.ContReg0500 = 0;
			this.ContReg0600 = 0;
			this.ContReg0990 = 0;
			this.ContRegA001 = 0;
			this.ContRegA990 = 0;
			this.ContRegC001 = 0;
			this.ContRegC010 = 0;
			this.ContRegC100 = 0;
			this.ContRegC170 = 0;
			this.ContRegC175 = 0;
			this.ContRegC990 = 0;
			this.ContRegC500 = 0;
			this.ContRegC501 = 0;
			this.ContRegC505 = 0;
			this.ContRegC860 = 0;
			this.ContRegC870 = 0;
			this.ContRegD001 = 0;
			this.ContRegD010 = 0;
			this.ContRegD100 = 0;
			this.ContRegD105 = 0;
			this.ContRegD101 = 0;
			this.ContRegD990 = 0;
			this.ContRegF001 = 0;
			this.ContRegF010 = 0;
			this.ContRegF150 = 0;
			this.ContRegF990 = 0;
			this.ContRegM001 = 0;
			this.ContRegM100 = 0;
			this.ContRegM105 = 0;
			this.ContRegM200 = 0;
			this.ContRegM205 = 0;
			this.ContRegM210 = 0;
			this.ContRegM400 = 0;
			this.ContRegM410 = 0;
			this.ContRegM500 = 0;
			this.ContRegM505 = 0;
			this.ContRegM600 = 0;
			this.ContRegM605 = 0;
			this.ContRegM610 = 0;
			this.ContRegM800 = 0;
			this.ContRegM810 = 0;
			this.ContRegM990 = 0;
			this.ContReg1001 = 0;
			this.ContReg1100 = 0;
			this.ContReg1500 = 0;
			this.ContReg1990 = 0;
			this.ContReg9001 = 0;
			this.ContReg9900 = 0;
			this.ContReg9990 = 0;
			this.ContReg9999 = 0;
			this.BaseCauculoPis = 0m;
			this.BaseCauculoCofins = 0m;
			this.TotalDeditoPis = 0m;
			this.TotalDeditoCofins = 0m;
			this.TotalCreditoPis = 0m;
			this.TotalCreditoCofins = 0m;
			this.TotalEntradas = 0m;
			this.BaseCalculoEntradasCOFINS = 0m;
			this.BaseCalculoEntradasPIS = 0m;
			this.TotalSaida = 0m;
			this.BaseCalculoSaidaPis = 0m;
			this.BaseCalculoSaidaCofins = 0m;
			this.CreditoPisF150 = 0m;
			this.CreditoCofinsF150 = 0m;
			this.BaseCreditoPisF150 = 0m;
			this.BaseCreditoCofinsF150 = 0m;
			this.VL_TOT_CRED_DESC = 0m;
			this.VL_TOT_CRED_DESC_2 = 0m;
			this.SaldoCredorPis = 0m;
			this.SaldoCredorCofins = 0m;
			this.ListaM100 = new ArrayList();
			this.ListaM105 = new ArrayList();
			this.ListaM500 = new ArrayList();
			this.ListaM505 = new ArrayList();
			this.ListaM400 = new ArrayList();
			this.ListaM410 = new ArrayList();
			this.ListaM800 = new ArrayList();
			this.ListaM810 = new ArrayList();
			this.ListaF150 = new ArrayList();
		}

		/// <summary>
		/// Creates the output folder and defaults the period to the current month. The Bloco M log
		/// option is visible only to the ADMIN user.
		/// </summary>
		private void FrmSpedPisCofins_Load(object sender, EventArgs e)
		{
			UteisForms.CriarPasta(this.Pasta);
			this.ctl_data_inicial.Value = UteisForms.PrimeiroDiaMes();
			this.ctl_data_final.Value = UteisForms.UltimoDiaMes();
			if (ConfigRetaguarda.NomeUsuario != "ADMIN")
			{
				this.ctl_gerar_log_blocom.Visible = false;
			}
		}

		/// <summary>
		/// Deletes the error and sum logs if they exist. The timing log file is not touched here.
		/// </summary>
		private void ApagaLog()
		{
			if (File.Exists(this.LogErros))
			{
				File.Delete(this.LogErros);
			}
			if (File.Exists(this.LogSoma))
			{
				File.Delete(this.LogSoma);
			}
		}

		/// <summary>
		/// Returns true to keep working and false once cancellation is pending. In the cancel case
		/// it marks Evento as cancelled, reports progress 0 and stops the timer, so callers should
		/// stop their work when it returns false.
		/// </summary>
		private bool CancelaOperacao()
		{
			bool result;
			if (this.backgroundWorker1.CancellationPending)
			{
				this.Evento.Cancel = true;
				this.backgroundWorker1.ReportProgress(0);
				this.timer1.Enabled = false;
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// With the branches option it selects the companies whose cnpj_matriz is empty; otherwise
		/// it selects only the current company. The call made for each returned row depends only on
		/// the IdEmpresa parameter: GeraRegistroEmpresa when it is above zero, else
		/// GerarRegistroCompleto.
		/// </summary>
		private void GerarSped(int IdEmpresa)
		{
			try
			{
				ConexaoSql conexaoSql = new ConexaoSql();
				using (SqlConnection sqlConnection = conexaoSql.Open())
				{
					DAO.EmpresaDAO empresaDAO = new DAO.EmpresaDAO(sqlConnection);
					IEnumerable<POJOS.Empresa> arrayList = new List<POJOS.Empresa>();
					string sQLComplementoWhereAndAll = " WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString();
					if (this.ctl_filiais.Checked)
					{
						sQLComplementoWhereAndAll = " WHERE cnpj_matriz = '' ";
					}
					else
					{
						sQLComplementoWhereAndAll = " WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString();
					}
					arrayList = empresaDAO.TodosRegistros(sQLComplementoWhereAndAll);
					foreach (POJOS.Empresa empresa in arrayList)
					{
						if (IdEmpresa > 0)
						{
							this.GeraRegistroEmpresa(IdEmpresa);
						}
						else
						{
							this.GerarRegistroCompleto();
						}
					}
					conexaoSql.Close();
				}
			}
			catch (Exception ex)
			{
				// Any failure while loading companies or generating is shown to the user and not
				// rethrown.
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
}
