using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using POJOS;

namespace ESTOQUE
{
    public partial class FrmCargaMixFiscal : Form
    {
        /// <summary>
        /// Log file in the application's startup folder; every ArquivoLog call in EnviarDados
        /// writes to this path.
        /// </summary>
        String ArquivoMensagem = Application.StartupPath + @"\LogCargaMixFiscal.txt";

        ValviRiaAssinatura objAssinatura;
        public FrmCargaMixFiscal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order of steps matters. Setup runs only when no scenarios exist, and scenarios are
        /// listed again before products are chosen. A failure at any step skips every later step,
        /// including marking products as sent.
        /// </summary>
        void EnviarDados()
        {
            string metodo = "";
            try
            {
                // The wait cursor is reset both after the success message and in the catch block.
                this.Cursor = Cursors.WaitCursor;
                BLL.MixFiscalBLL bllMix = new BLL.MixFiscalBLL();
                
                String cnpj = UTEIS.UteisEmpresa.Cnpj;

                // Only listaEntidade is filled below; it carries the single identification record
                // sent to CadastrarIdentificacaoEntidadeAPI.
                List<MixFiscalEntidade> listaEntidade = new List<MixFiscalEntidade>();
                List<MixFiscalParticipante> listaParticipante = new List<MixFiscalParticipante>();
                List<MixFiscalUnidadeMedida> listaUnidademedida = new List<MixFiscalUnidadeMedida>();
                List<MixFiscalCenario> listaCenario = new List<MixFiscalCenario>();
                List<MixFiscalCenarioDetalhes> listaCenarioDetalhe = new List<MixFiscalCenarioDetalhes>();
                List<MixFiscalProdutoServico> listaProdutosServico = new List<MixFiscalProdutoServico>();
                List<MixFiscalConversaoUnidade> listaConversaoUnidade = new List<MixFiscalConversaoUnidade>();
                List<MixFiscalDocumentoFiscalItems> listaItemDocumentoFiscal = new List<MixFiscalDocumentoFiscalItems>();
                List<MixFiscalDocumentoFiscal> listaDocumentoFiscal = new List<MixFiscalDocumentoFiscal>();
                List<MixFiscalDadosComplementaresNFCE> listaNfse = new List<MixFiscalDadosComplementaresNFCE>();

                // This configured token is passed to every API call in this method.
                string tokenServidor = ConfiguracaoSistema.token_mix_fiscal;

                // An empty result here triggers the one-time setup block below.
                List<MixFiscalCenarioRetorno> listaCenarios = bllMix.ListaCenarios(null);

                string tipoEmpresaOrigem = "";
                // Maps TipoEmpresa "0" to LP and "1" to LR; any other value, including an empty
                // string, becomes SN. The result is used for both the entity and the default
                // scenario.
                if (ConfiguracaoSistema.TipoEmpresa == "0")
                    tipoEmpresaOrigem = "LP";
                else if (ConfiguracaoSistema.TipoEmpresa == "1")
                    tipoEmpresaOrigem = "LR";
                else tipoEmpresaOrigem = "SN";

                if (listaCenarios.Count == 0)
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "listaCenarios.Count == 0");
                    Empresa emp = bllMix.LocalizarEmpresa(UTEIS.UteisEmpresa.IdEmpresa);
                    String perfil = "";
                    // ind_perfil 0 gives profile A, 1 gives B, and any other number gives C.
                    if (emp.ind_perfil == 0)
                        perfil = "A";
                    else if (emp.ind_perfil == 1)
                        perfil = "B";
                    else
                        perfil = "C";

                    // Both data_inicial and data_final are today's server date in the AAAAMMDD
                    // form, so the period covers a single day. m2 is the configured store size
                    // rounded to zero decimals and then converted to int.
                    MixFiscalEntidade entidade = new MixFiscalEntidade {
                        regime_tributario = tipoEmpresaOrigem ,
                        cod_versao = "1.0",
                        cod_finalidade = "0",
                        data_inicial = UTEIS.UteisForms.formataDataAAAAMMDD(UTEIS.UteisForms.DataServidor().ToShortDateString()),
                        data_final = UTEIS.UteisForms.formataDataAAAAMMDD(UTEIS.UteisForms.DataServidor().ToShortDateString()),
                        nome = UTEIS.UteisEmpresa.RazaoSocial,
                        cnpj = UTEIS.UteisEmpresa.Cnpj,
                        cpf = "",
                        uf = UTEIS.UteisEmpresa.Estado,
                        cod_municipio = UTEIS.UteisEmpresa.CodIbge,
                        insc_municipal = emp.im,
                        suframa = emp.suframa,
                        perfil = perfil,
                        tipo_atividade = emp.ind_ativ.ToString(),
                        m2 = Convert.ToInt32(UTEIS.UteisForms.ArredonaDecimal(Convert.ToDecimal(ConfiguracaoSistema.tamanho_loja_m2), 0))
                    };
                    listaEntidade.Add(entidade);

                    string retorno = bllMix.CadastrarIdentificacaoEntidadeAPI(listaEntidade, tokenServidor);
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "CadastrarIdentificacaoEntidadeAPI == RETORNO = " + retorno);

                    string referencia = "";

                    //remove os cenarios já existentes
                    string lista = bllMix.ConsultarCenarios("", tokenServidor);
                    // Ignore makes the serializer skip metadata properties such as $id, $ref and
                    // $type. The docs array of the ListaCenarios result is then walked, and each
                    // scenario is deleted through the API.
                    JsonSerializerSettings settings = new JsonSerializerSettings();
                    settings.MetadataPropertyHandling = Newtonsoft.Json.MetadataPropertyHandling.Ignore;
                    foreach (MixFiscalCenarioRetorno cr in Newtonsoft.Json.JsonConvert.DeserializeObject<ListaCenarios>(lista.ToString(), settings).docs)
                    {
                        bllMix.DeletaCenarios(cr, tokenServidor);
                    }
                    

                    //inclui um cenario padrão
                    MixFiscalCenario cenario = new MixFiscalCenario {
                        nome = "Cenario de venda para Não Contribuinte",
                        referencia = referencia,
                        cnpj_empresa = UTEIS.UteisEmpresa.Cnpj,
                        origem = "ED",
                        saida = "SNC",
                        uf_entrada = UTEIS.UteisEmpresa.Estado,
                        uf_saida = UTEIS.UteisEmpresa.Estado,
                        outros = "outros",
                        tipo_empresa_origem = tipoEmpresaOrigem
                    };

                    // The scenario is serialized to JSON here because CadastrarCenarioAPI takes
                    // the JSON text, not the object.
                    string jsonCenario = bllMix.ConverteObjectParaJSon(cenario);
                   
                    // The returned scenario is stored only when it is not null. If it is null, the
                    // second ListaCenarios call can still come back empty.
                    MixFiscalCenarioRetorno cenarioRetorno = bllMix.CadastrarCenarioAPI(jsonCenario,tokenServidor);
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "bllMix.CadastrarCenarioAPI== RETORNO = " + cenarioRetorno);
                    //grava na base de dados
                    if(cenarioRetorno != null )
                        bllMix.CadastrarCenarioDB(cenarioRetorno);
                }

                // Listed again so that a default scenario stored by the setup block is included
                // when products are chosen.
                List <MixFiscalCenarioRetorno> listaCenario2 = bllMix.ListaCenarios(null);
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "bllMix.ListaCenarios()== CENARIO= " + listaCenario2);

                bool filtro = false;
                if (ctl_todos.Checked)
                    filtro = false;
                else
                    filtro = true;

                List<MixFiscalProdutoServico> listaProdutosServido = bllMix.ListaProdutosServico(listaCenario2, filtro);
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "listaProdutosServidos  - total =  " + listaProdutosServido.Count.ToString());
                string retorno2 = bllMix.EnviarProdutoServicoAPI(listaProdutosServido, tokenServidor); 
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "bllMix.EnviarProdutoServicoAPI - retorno =  "+ retorno2);

                // Each sent product is marked by its cod_item converted to int. A non-numeric code
                // throws, which jumps to the catch and leaves the remaining products unmarked.
                foreach (MixFiscalProdutoServico prod in listaProdutosServido)
                {
                    bllMix.AtualizaEnvioMixFiscal(Convert.ToInt32(prod.cod_item));
                }
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "apos foreach");

                // The cursor is restored before the modal message box so that it does not stay
                // busy while the box is open.
                this.Cursor = Cursors.Default;
                MessageBox.Show("Carga enviada com sucesso !",
                            "Atenção",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // An exception from any step lands here. It is shown to the user with the metodo
                // prefix and then written to the log file.
                this.Cursor = Cursors.Default;
                MessageBox.Show("Metodo=" + metodo + "\n" + ex.Message,
                                "Atenção",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "erro = " + ex.Message);
            }
        }
        /// <summary>
        /// The button is the only entry point into EnviarDados; it runs synchronously on the UI
        /// thread.
        /// </summary>
        private void btnEnviar_Click(object sender, EventArgs e)
        {
            EnviarDados();
        }
    }
}
