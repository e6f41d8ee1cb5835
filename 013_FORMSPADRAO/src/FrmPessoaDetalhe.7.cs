/*
 * Event handlers and helpers for the person detail form. Many of them parse ctl_pessoa_id.Text as
 * an int, so they expect a person to be loaded. They reload the tab grids from filter fields
 * (loyalty card, purchase and sales history, statistics, commission groups, bank data), print a
 * registration sheet and capture a webcam photo. They can also fill the name, address and contact
 * fields from a public CNPJ lookup service. That lookup runs ConsultarCNPJreceita, then Executa
 * and Requisita to make the HTTP call, then ConverteJson to deserialize, and finally copies the
 * values into controls trimmed to each MaxLength. ConfiguraAmbiente sets _TipoPessoa and
 * NomeFormulario, which later handlers pass on to the loaders and the BLL.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using AForge.Video;
using AForge.Video.DirectShow;
using BLL;
using DAO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using POJOS;
using RELATORIOS;
using UTEIS;

namespace FORMSPADRAO
{
	public partial class FrmPessoaDetalhe : FrmCadPadraoDetalhes
	{
		private void button20_Click(object sender, EventArgs e)
		{
			// int.Parse throws FormatException when no person is loaded; the two filter texts are
			// passed as typed.
			carregaDadosCartaoFidelidade(int.Parse(ctl_pessoa_id.Text), ctl_filtro_cartao_fidelidade_inicial.Text, ctl_filtro_cartao_fidelidade_final.Text);
			formataGridCartaoFidelidade();
		}

		private void btnPesquisarHistoricoCompra_Click(object sender, EventArgs e)
		{
			// Focus returns to the start date so the user can adjust the period and search again.
			CarregaHistoricoCompraNotas();
			ctl_Historico_compra_data_inicial.Focus();
		}

		private void btnPesquisaEstatisticaCompra_Click(object sender, EventArgs e)
		{
			CarregaEstatisticaFornecedor();
			ctl_estatistica_fornecedor_data_inicial.Focus();
		}

		private void btnPesquisaHistoricoVenda_Click(object sender, EventArgs e)
		{
			CarregaHistoricoVendaNotas(_TipoPessoa);
			ctl_Historico_venda_data_inicial.Focus();
		}

		private void btnPesquisaEstatisticaVenda_Click(object sender, EventArgs e)
		{
			CarregaEstatisticaCliente("R", _TipoPessoa);
			ctl_estatistica_cliente_data_inicial.Focus();
		}

		private void btnHistoricoVendaVendedor_Click(object sender, EventArgs e)
		{
			// Uses the same loader as btnPesquisaHistoricoVenda_Click; only the field that gets
			// focus differs.
			CarregaHistoricoVendaNotas(_TipoPessoa);
			ctl_Historico_vendedor_data_inicial.Focus();
		}

		private void btnPesquisaEstatisticaVendedor_Click(object sender, EventArgs e)
		{
			// Unlike the other search handlers, this one does not move focus afterwards.
			CarregaEstatisticaFuncionario("F", _TipoPessoa);
		}

		private void btnImprmir_Click(object sender, EventArgs e)
		{
			ArrayList lstDados = null;
			lstDados = CarregaDados();
			// The report takes the one-element list from CarregaDados, renders
			// rptFichaCadastral.rdlc bound to the DtsFichaCadastral dataset name, and ShowDialog
			// blocks until the preview closes.
			RelPadrao oPopUp = new RelPadrao(UteisEmpresa.DadosEmpresa, lstDados, "rptFichaCadastral.rdlc", "DtsFichaCadastral", "", "");
			oPopUp.ShowDialog();
		}

		/// <summary>
		/// Replaces the person's commission groups with every row of the grupo table. Answering No
		/// changes nothing; answering Yes first deletes all existing links, then inserts one link
		/// per group.
		/// </summary>
		private void AdicionarTodosGrupos()
		{
			if (MessageBox.Show("Confirma a inclusão dos Grupos  ? ", "A T E N Ç Ã O  !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				DataTable dt = UteisForms.getDataTable("SELECT grupo_id, nome_grupo from grupo (nolock) ");
				PessoaGrupoComissao pessoaGrupoComissao = new PessoaGrupoComissao();
				pessoaGrupoComissao.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
				// Deleting everything before inserting means that running this twice still leaves
				// exactly one link per group.
				bll.ExcluirGrupoComissaoTodos(pessoaGrupoComissao);
				foreach (DataRow row in dt.Rows)
				{
					string grupo_id = row[0].ToString();
					row[1].ToString();
					PessoaGrupoComissao pessoaGrupoComissao2 = new PessoaGrupoComissao();
					pessoaGrupoComissao2.grupo_id = Convert.ToInt32(grupo_id);
					pessoaGrupoComissao2.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
					string acao = "incluir";
					// Each insert goes through the same save path as a single group, with action
					// "incluir", this form and NomeFormulario.
					bll.SalvarRegistroGrupoComissao(pessoaGrupoComissao2, acao, this, NomeFormulario);
				}
			}
		}

		/// <summary>
		/// Copies the current field values into one FichaCadastral and wraps it in an ArrayList,
		/// the list form RelPadrao receives; Convert.ToInt32 throws on an empty id.
		/// </summary>
		private ArrayList CarregaDados()
		{
			ArrayList lista = new ArrayList();
			FichaCadastral fichaCadastral = new FichaCadastral();
			fichaCadastral.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
			fichaCadastral.nome_pessoa = ctl_nome_pessoa.Text;
			fichaCadastral.razao_social = ctl_razao_social.Text;
			fichaCadastral.Endereco = ctl_logradouro.Text;
			fichaCadastral.Numero = ctl_numero.Text;
			fichaCadastral.Bairro = ctl_bairro.Text;
			fichaCadastral.Cidade = ctl_cidade.Text;
			fichaCadastral.Estado = ctl_estado.Text;
			fichaCadastral.Cep = ctl_cep.Text;
			fichaCadastral.CPF_CNPJ = ctl_cpfcnpj.Text;
			fichaCadastral.RG = ctl_rg.Text;
			fichaCadastral.InscricaoEstadual = ctl_ie.Text;
			fichaCadastral.Telefone = ctl_telefone_comercial.Text;
			fichaCadastral.Celular = ctl_telefone_celular.Text;
			fichaCadastral.Email = ctl_email.Text;
			lista.Add(fichaCadastral);
			return lista;
		}

		private void btnAdicionarTodosGrupos_Click(object sender, EventArgs e)
		{
			AdicionarTodosGrupos();
			// The grid is reloaded after the inserts so it shows the new full set.
			carregaGrupoComissao(int.Parse(ctl_pessoa_id.Text));
		}

		private void btnAdicionarGrupo_Click(object sender, EventArgs e)
		{
			// Clearing the selection and reloading the grid happen only when the save reports
			// success; on failure the chosen group stays selected.
			if (SalvarRegistroGrupoComissao())
			{
				ctl_grupo_id.SelectedIndex = -1;
				carregaGrupoComissao(int.Parse(ctl_pessoa_id.Text));
				ctl_grupo_id.Focus();
			}
		}

		private void excluirGrupoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			excluirGrupoComissao();
		}

		private void btnSair_Click_1(object sender, EventArgs e)
		{
		}

		private void ctl_cep_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digits and backspace pass; any other key is marked Handled so the text box
			// ignores it.
			if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
		}

		private void ctl_cidade_SelectedIndexChanged(object sender, EventArgs e)
		{
			IndexCidade = ctl_cidade.Text;
			// SelectedValue is null when no list item matches, so ctl_codibge keeps its previous
			// value in that case.
			if (ctl_cidade.SelectedValue != null)
			{
				ctl_codibge.Text = ctl_cidade.SelectedValue.ToString();
			}
		}

		private void ConsultarCNPJreceita(string cnpj)
		{
			try
			{
				string str = "https://publica.cnpj.ws/cnpj/" + cnpj;
				// Executa returns error text instead of throwing, so a failed call reaches
				// ConverteJson as non-JSON; JObject.Parse then throws and the catch below shows
				// that parse message.
				string resultado = Executa("", "", str, "GET", "");
				DadosPesquisaCnpj dadosPesquisaCnpj = ConverteJson(resultado);
				if (dadosPesquisaCnpj != null)
				{
					// The trade name is preferred; an empty one falls back to the legal name.
					if (dadosPesquisaCnpj.estabelecimento.nome_fantasia != "")
					{
						ctl_nome_pessoa.Text = UteisForms.removeCaracteresEspeciais(dadosPesquisaCnpj.estabelecimento.nome_fantasia);
					}
					else
					{
						ctl_nome_pessoa.Text = UteisForms.removeCaracteresEspeciais(dadosPesquisaCnpj.razao_social);
					}
					// Setting Text in code is not limited by MaxLength, so each value is cut by
					// hand; a 75-character name in a box with MaxLength 60 keeps its first 60
					// characters.
					if (ctl_nome_pessoa.Text.Length > ctl_nome_pessoa.MaxLength)
					{
						ctl_nome_pessoa.Text = ctl_nome_pessoa.Text.Substring(0, ctl_nome_pessoa.MaxLength);
					}
					ctl_razao_social.Text = UteisForms.removeCaracteresEspeciais(dadosPesquisaCnpj.razao_social);
					if (ctl_razao_social.Text.Length > ctl_razao_social.MaxLength)
					{
						ctl_razao_social.Text = ctl_razao_social.Text.Substring(0, ctl_razao_social.MaxLength);
					}
					ctl_logradouro.Text = UteisForms.removeCaracteresEspeciais(dadosPesquisaCnpj.estabelecimento.logradouro);
					if (ctl_logradouro.Text.Length > ctl_logradouro.MaxLength)
					{
						ctl_logradouro.Text = ctl_logradouro.Text.Substring(0, ctl_logradouro.MaxLength);
					}
					ctl_numero.Text = UteisForms.removeCaracteresEspeciais(dadosPesquisaCnpj.estabelecimento.numero);
					if (ctl_numero.Text.Length > ctl_numero.MaxLength)
					{
						ctl_numero.Text = ctl_numero.Text.Substring(0, ctl_numero.MaxLength);
					}
					ctl_bairro.Text = UteisForms.removeCaracteresEspeciais(dadosPesquisaCnpj.estabelecimento.bairro);
					if (ctl_bairro.Text.Length > ctl_bairro.MaxLength)
					{
						ctl_bairro.Text = ctl_bairro.Text.Substring(0, ctl_bairro.MaxLength);
					}
					ctl_estado.Text = dadosPesquisaCnpj.estabelecimento.estado.sigla;
					// The city is upper-cased and cleaned; it is later used as the search text for
					// carregaComboCidade.
					ctl_cidade.Text = UteisForms.removeCaracteresEspeciais(dadosPesquisaCnpj.estabelecimento.cidade.nome.ToUpper());
					// The mask is stripped, in line with the digits-only input that
					// ctl_cep_KeyPress allows.
					ctl_cep.Text = UteisForms.removeCaracteresEspeciais(UteisNfe.removerMascara(dadosPesquisaCnpj.estabelecimento.cep));
					// The first DDD/number pair with both parts non-null wins; if neither pair is
					// complete, the phone field keeps its old value.
					if (dadosPesquisaCnpj.estabelecimento.telefone1 != null && dadosPesquisaCnpj.estabelecimento.ddd1 != null)
					{
						ctl_telefone_comercial.Text = UteisNfe.removerMascara(dadosPesquisaCnpj.estabelecimento.ddd1 + dadosPesquisaCnpj.estabelecimento.telefone1);
					}
					else if (dadosPesquisaCnpj.estabelecimento.telefone2 != null && dadosPesquisaCnpj.estabelecimento.ddd2 != null)
					{
						ctl_telefone_comercial.Text = UteisNfe.removerMascara(dadosPesquisaCnpj.estabelecimento.ddd2 + dadosPesquisaCnpj.estabelecimento.telefone2);
					}
					ctl_email.Text = UteisForms.removeCaracteresEspeciais(dadosPesquisaCnpj.estabelecimento.email);
					// The break keeps only the first state registration; an empty list leaves
					// ctl_ie unchanged.
					foreach (inscricoes_estaduais inscricoes_estadual in dadosPesquisaCnpj.estabelecimento.inscricoes_estaduais)
					{
						ctl_ie.Text = UteisForms.removeCaracteresEspeciais(inscricoes_estadual.inscricao_estadual);
						break;
					}
					// This runs after the state and city are set, because the combo reload reads
					// both.
					carregaComboCidade(ctl_cidade.Text, 2, ctl_estado.Text);
				}
				else
				{
					MessageBox.Show("Dados não encontrados !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Parsing into a JObject first makes any input that is not a JSON object throw here; the
		/// exception is rethrown unchanged to ConsultarCNPJreceita.
		/// </summary>
		private DadosPesquisaCnpj ConverteJson(string textoJson)
		{
			DadosPesquisaCnpj dadosPesquisaCnpj = null;
			try
			{
				string s = JObject.Parse(textoJson).ToString();
				dadosPesquisaCnpj = JsonConvert.DeserializeObject<DadosPesquisaCnpj>(s);
			}
			catch (Exception)
			{
				throw;
			}
			return dadosPesquisaCnpj;
		}

		/// <summary>
		/// Builds the request through Requisita. For POST or PUT it writes J as the UTF-8 body,
		/// setting ContentLength before opening the request stream, then reads the whole response
		/// as a string. It returns null if Requisita fails, the socket error code name on socket
		/// errors, and the exception message on any other failure, so callers get text back in
		/// every case.
		/// </summary>
		public string Executa(string Usuario, string Senha, string Caminho, string Operacao, string J)
		{
			try
			{
				HttpWebRequest Ws = Requisita(Usuario, Senha, Caminho);
				if (Ws != null)
				{
					if (Operacao == "POST" || Operacao == "PUT")
					{
						byte[] Array = Encoda(J);
						Ws.ContentLength = Array.Length;
						using (Stream Str = Ws.GetRequestStream())
						{
							Str.Write(Array, 0, Array.Length);
						}
					}
					WebResponse Respon = Ws.GetResponse();
					HttpWebResponse HtResp = (HttpWebResponse)Ws.GetResponse();
					// The response body is read to the end as one string.
					return new StreamReader(Respon.GetResponseStream()).ReadToEnd();
				}
				return null;
			}
			catch (SocketException ex)
			{
				return ex.SocketErrorCode.ToString();
			}
			catch (Exception ex2)
			{
				return ex2.Message.ToString();
			}
		}

		/// <summary>
		/// Returns the UTF-8 bytes of J, or null if encoding throws (for example when J is null).
		/// </summary>
		private byte[] Encoda(string J)
		{
			try
			{
				return new UTF8Encoding().GetBytes(J);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Builds an HTTP Basic credential: "Usuario:Senha" is encoded as UTF-8 bytes, then Base64.
		/// For example, "a" and "b" give "a:b", then "YTpi", then "Basic YTpi". On failure it
		/// returns text starting with "Erro: " instead.
		/// </summary>
		private string Converte_Base_64(string Usuario, string Senha)
		{
			try
			{
				string Str = Usuario + ":" + Senha;
				string Str2 = Convert.ToBase64String(Encoding.UTF8.GetBytes(Str));
				return "Basic " + Str2;
			}
			catch (Exception ex)
			{
				return "Erro: " + ex.Message.ToString();
			}
		}

		/// <summary>
		/// Creates a GET request that sends and accepts JSON and carries a TOKEN header; if
		/// WebRequest.Create throws (for example on a malformed URI), it returns null and Executa
		/// returns null too.
		/// </summary>
		private HttpWebRequest Requisita(string Usuario, string Senha, string Caminho)
		{
			string TOKEN = "YOUR_CNPJWS_TOKEN";
			try
			{
				HttpWebRequest Espera = (HttpWebRequest)WebRequest.Create(Caminho);
				Espera.ContentType = "application/json";
				Espera.Accept = "application/json";
				Espera.Method = "GET";
				Espera.Headers.Add("Authorization", "");
				Espera.Headers.Add("TOKEN", TOKEN);
				return Espera;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Reads the person type from UteisForms.getTipo and runs the matching dados* setup, window
		/// title and NomeFormulario. Tecnico and Entregador reuse dadosFuncionario under their own
		/// titles. The compared values are distinct, so at most one branch runs; an unknown type
		/// leaves the title and NomeFormulario unchanged.
		/// </summary>
		private void ConfiguraAmbiente()
		{
			_TipoPessoa = UteisForms.getTipo();
			if (_TipoPessoa == "Cliente")
			{
				dadosCliente();
				Text = "Cadastro de Cliente";
				NomeFormulario = "FrmCliente";
			}
			if (_TipoPessoa == "Fornecedor")
			{
				dadosFornecedor();
				Text = "Cadastro de Fornecedor";
				NomeFormulario = "FrmFornecedor";
				// Only suppliers get the legal-name label in red.
				lbl_razao_social.ForeColor = Color.Red;
			}
			if (_TipoPessoa == "Fabricante")
			{
				dadosFabricante();
				Text = "Cadastro de Fabricante";
				NomeFormulario = "FrmFabricante";
			}
			if (_TipoPessoa == "Funcionario")
			{
				dadosFuncionario();
				Text = "Cadastro de Funcionário";
				NomeFormulario = "FrmFuncionario";
			}
			if (_TipoPessoa == "Vendedor")
			{
				dadosVendedor();
				Text = "Cadastro de Vendedor";
				NomeFormulario = "FrmVendedor";
			}
			if (_TipoPessoa == "Tecnico")
			{
				dadosFuncionario();
				Text = "Cadastro de Técnico";
				NomeFormulario = "FrmTecnico";
			}
			if (_TipoPessoa == "Transportador")
			{
				dadosTransportador();
				Text = "Cadastro de Transportador";
				NomeFormulario = "FrmTransportador";
			}
			if (_TipoPessoa == "Emitente")
			{
				dadosEmitente();
				Text = "Cadastro de Emitente";
				NomeFormulario = "FrmEmitente";
			}
			if (_TipoPessoa == "Entregador")
			{
				dadosFuncionario();
				Text = "Cadastro de Entregador";
				NomeFormulario = "FrmEntregador";
			}
		}

		private void btnConsultarCNPJ_Click(object sender, EventArgs e)
		{
			// Only emptiness is checked; the text goes to the lookup exactly as typed.
			if (ctl_cpfcnpj.Text == "")
			{
				MessageBox.Show("Informe um CNPJ válido !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				ConsultarCNPJreceita(ctl_cpfcnpj.Text);
			}
		}

		private void button7_Click_1(object sender, EventArgs e)
		{
			// Points are generated only for a saved person, and the grid is reloaded only if
			// GerarPontos reports success.
			if (ctl_pessoa_id.Text == "")
			{
				MessageBox.Show("NECESSÁRIO EXISTIR UMA PESSOA.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (GerarPontos())
			{
				carregaDadosCartaoFidelidade(int.Parse(ctl_pessoa_id.Text), "", "");
				formataGridCartaoFidelidade();
				// After reloading, the loyalty settings are copied from ConfiguracaoSistema for
				// display, and the points quantity is reset to "0".
				ctl_cartao_fidelidade_quantidade_minima_pontos_resgate.Text = ConfiguracaoSistema.cartao_fidelidade_quantidade_minima_pontos_resgate;
				ctl_cartao_fidelidade_valor_compra.Text = ConfiguracaoSistema.cartao_fidelidade_valor_compra;
				ctl_cartao_fidelidade_valor_ponto.Text = ConfiguracaoSistema.cartao_fidelidade_valor_ponto;
				ctl_quantidade_pontos.Text = "0";
			}
		}

		private void btnLimparDadosBancario_Click(object sender, EventArgs e)
		{
			// Reloads the bank grid, clears the inputs and resets AcaoDadoBancario and
			// IdDadoBancario, so no previously chosen bank row stays tied to the inputs.
			carregaDadoBancario(int.Parse(ctl_pessoa_id.Text));
			limpaDadoBancario();
			AcaoDadoBancario = "N";
			IdDadoBancario = 0;
		}

		private void btnGerarLink_Click(object sender, EventArgs e)
		{
			// Requests a customer registration link using the company CNPJ and the stored user
			// name and password, lower-cased before display.
			string url = new ValviRiaboard().SolicitarLinkAcessoCadastroCliente(UteisEmpresa.Cnpj, ConfigRetaguarda.NomeUsuario, ConfigRetaguarda.SenhaUsuario).ToLower();
			ctl_link_app.Text = url;
		}

		/// <summary>
		/// btIniciar works as a toggle: an empty Text means idle and "C" means capturing. When
		/// idle, it opens the selected device by its moniker, subscribes to new frames and starts
		/// the stream. When running, it stops the stream, saves the image currently in ctl_foto to
		/// temp.jpg in the application folder, stores that path in strFn and clears strNomeArquivo.
		/// Any exception, including saving with no image, is shown in a message box.
		/// </summary>
		private void btIniciar_Click(object sender, EventArgs e)
		{
			try
			{
				if (cbDispositivos.SelectedIndex == -1)
				{
					MessageBox.Show("Atenção!Selecione o dispositivo.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else if (btIniciar.Text == "")
				{
					if (ExisteDispositivo)
					{
						FonteDeVideo = new VideoCaptureDevice(DispositivosDeVideo[cbDispositivos.SelectedIndex].MonikerString);
						FonteDeVideo.NewFrame += video_NovoFrame;
						FonteDeVideo.Start();
						lbEstado.Text = " Executando Dispositivo";
						btIniciar.Text = "C";
						cbDispositivos.Enabled = false;
					}
					else
					{
						lbEstado.Text = "Erro: Nenhum dispositivo encontrado";
					}
				}
				else if (FonteDeVideo.IsRunning)
				{
					TerminarFonteDeVideo();
					lbEstado.Text = " Dispositivo capturado";
					btIniciar.Text = "";
					cbDispositivos.Enabled = true;
					string fName = AppDomain.CurrentDomain.BaseDirectory + "temp.jpg";
					ctl_foto.Image.Save(fName);
					strFn = fName;
					strNomeArquivo = "";
					MessageBox.Show("Foto capturada com sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer components before the base form disposes.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
