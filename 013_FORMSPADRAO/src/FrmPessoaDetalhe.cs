/*
 * Backs a person-record detail form built on FrmCadPadraoDetalhes, and the shown part covers four
 * jobs. It lists video capture devices and shows live camera frames in the photo box. It fills the
 * address fields from a postal-code lookup over a WCF client. It binds the bank-data and
 * commission-group grids from one shared PessoaBll instance. BuscarDispositivos must run before a
 * device can be picked, since it fills the device combo and sets ExisteDispositivo. Grid columns
 * are styled by filling a shared descriptor list, passing it to UteisForms.formataGrade1 and then
 * clearing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using UTEIS;
using BLL;
using AForge.Video;
using AForge.Video.DirectShow;
using FORMSPADRAO.Correios;
using System.Drawing.Imaging;

namespace FORMSPADRAO
{
    public partial class FrmPessoaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Shared business-layer object that both grid loaders query, carregaDadoBancario for bank
        /// rows and carregaGrupoComissao for commission groups.
        /// </summary>
        PessoaBll bll = new PessoaBll();
        /// <summary>
        /// Scratch descriptor reused while columns are built. formataGridDadoBancario gives it a
        /// new instance before each column block, so every entry added to a list is a separate
        /// object and later edits do not change earlier entries.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGrid;

        private string strNomeArquivo = "";
        // arquivo de dados mais o caminho (onde foi armazenado no drive)
        private string CaminhoFoto = Path.GetTempFileName();

        /// <summary>
        /// Descriptor lists handed to the grid formatter. al_colunasDadoBancario is filled and
        /// emptied inside one call of formataGridDadoBancario, so it holds nothing between calls.
        /// </summary>
        List<FormataColunaDataGrid> al_colunasDadoBancario = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasHistoricoCompraNotas = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasHistoricoCompraItens = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasEstatisticaFornecedor = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();

        // tamanho do arquivo de imagem
        private long tamanhoArquivoImagem;
        private byte[] vetorFoto;

        private string _TipoPessoa;
        private string strFn = "";
        private string TipoCliente = "N";
        private string TipoFuncionario = "N";
        private string TipoFornecedor = "N";
        private string TipoFabricante = "N";
        private string TipoTransportador = "N";
        private string TipoEmitente = "N";
        private string TipoTecnico = "N";
        private string TipoVendedor = "N";
        private string NomeFormulario = "";
        private string sCaminhoBanco = "";
        private string caminhoTempFoto = "";
        private string AcaoDadoBancario = "N";
        private string AcaoDadoValeCredito = "N";

        private string UltimoEstado = "";

        /// <summary>
        /// Set only by BuscarDispositivos: false when the video-input enumeration finds no device,
        /// true otherwise.
        /// </summary>
        private bool ExisteDispositivo;

        /// <summary>
        /// Result of the most recent device enumeration. Each call of BuscarDispositivos replaces
        /// it with a fresh collection.
        /// </summary>
        private FilterInfoCollection DispositivosDeVideo;
        /// <summary>
        /// Active capture source. TerminarFonteDeVideo clears this reference only when the source
        /// is running.
        /// </summary>
        private VideoCaptureDevice FonteDeVideo;
        private string IndexCidade = "";
        private int IdDadoBancario;
        private int IdDadoValeCredito;

        private POJOS.Pessoa rmAtualizaGrupo;

        private IContainer components;
        private TextBox ctl_nome_pessoa;
        private Label lbl_nome_pessoa;
        private TextBox ctl_pessoa_id;
        private Label lbl_pessoa_id;
        private TextBox ctl_razao_social;
        private Label lbl_razao_social;
        private ErrorProvider errorProvider1;
        private TabControl tabDados;
        private TabPage tabEndereco;
        private TabPage tabDocumento;
        private TabPage tabContato;
        private TabPage tabInformacao;
        private TabPage tabVendas;
        private TextBox ctl_referencia;
        private Label lbl_referencia;
        private TextBox ctl_complemento;
        private TextBox ctl_numero;
        private Label lbl_numero;
        private TextBox ctl_logradouro;
        private Label lbl_logradouro;
        private TextBox ctl_cep;
        private Label lbl_cep;
        private TextBox ctl_bairro;
        private Label lbl_bairro;
        private Label lbl_cidade;
        private TextBox ctl_cnh;
        private Label lbl_cnh;
        private TextBox ctl_pis;
        private Label lbl_pis;
        private TextBox ctl_rg;
        private Label lbl_rg;
        private TextBox ctl_orgao_emissor_rg;
        private Label lbl_orgao_emissor_rg;
        private TextBox ctl_im;
        private Label lbl_im;
        private TextBox ctl_ie;
        private Label lbl_ie;
        private Label lbl_data_emissao_rg;
        private TextBox ctl_titulo_secao;
        private Label lbl_titulo_secao;
        private TextBox ctl_titulo_zona;
        private Label lbl_titulo_zona;
        private TextBox ctl_titulo_eleitor;
        private Label lbl_titulo_eleitor;
        private TextBox ctl_ctps;
        private Label lbl_ctps;
        private TextBox ctl_skype;
        private Label lbl_skype;
        private TextBox ctl_linkedin;
        private Label lbl_linkedin;
        private TextBox ctl_site;
        private Label lbl_site;
        private Label lbl_email;
        private TextBox ctl_whatsapp;
        private Label lbl_whatsapp;
        private TextBox ctl_facebook;
        private Label lbl_facebook;
        private TextBox ctl_telefone_comercial;
        private Label lbl_telefone_comercial;
        private TextBox ctl_telefone_residencial;
        private Label lbl_telefone_residencial;
        private TextBox ctl_telefone_celular;
        private Label lbl_telefone_celular;
        private TextBox ctl_nome_contato;
        private Label lbl_nome_contato;
        private OpenFileDialog openFileDialog1;
        private DateTimePicker ctl_data_ultimavenda;
        private Label lbl_data_ultimavenda;
        private Label lbl_data_nascimento;
        private Label lbl_data_ultimacompra;
        private DateTimePicker ctl_data_ultimacompra;
        private Label lbl_renda_mensal;
        private TextBox ctl_local_trabalho;
        private Label lbl_local_trabalho;
        private TextBox ctl_nome_mae;
        private Label lbl_nome_mae;
        private TextBox ctl_nome_pai;
        private Label lbl_nome_pai;
        private ComboBox ctl_cargo_id;
        private Label lbl_cargo_id;
        private Label lbl_data_demissao;
        private Label lbl_data_admissao;
        private TextBox ctl_tipo_sanguineo;
        private Label lbl_tipo_sanguineo;
        private TextBox ctl_naturalidade;
        private Label lbl_naturalidade;
        private TextBox ctl_quantidade_filhos;
        private Label lbl_quantidade_filhos;
        private TextBox ctl_nome_conjuge;
        private Label lbl_nome_conjuge;
        private Label lbl_observacao;
        private RichTextBox ctl_observacao;
        private TextBox ctl_escolaridade;
        private Label lbl_escolaridade;
        private Label lbl_descontomaximo;
        private Label lbl_saldo_devedor;
        private Label lbl_saldo_credor;
        private Label lbl_limitecredito;
        private ComboBox ctl_departamento_id;
        private Label lbl_departamento_id;
        private ComboBox ctl_tipo_venda_id;
        private Label lbl_tipo_venda_id;
        private Label lbl_planoconta_id;
        private ComboBox ctl_vendedor_id;
        private Label lbl_vendedor_id;
        private ComboBox ctl_rota_id;
        private Label lbl_rota_id;
        private TextBox ctl_codibge;
        private Label lbl_codibge;
        private TextBox ctl_cpfcnpj;
        private Label lbl_cpfcnpj;
        private Button buscaCep;
        private ComboBox ctl_estado;
        private Label lbl_estado;
        private ComboBox ctl_cidade;
        private Button btnPlanoContas;
        public ComboBox ctl_planoconta_id;
        private TabPage tabRepresentantes;
        private MaskedNumber.MaskedNumber ctl_renda_mensal;
        private MaskedNumber.MaskedNumber ctl_saldo_devedor;
        private MaskedNumber.MaskedNumber ctl_saldo_credor;
        private MaskedNumber.MaskedNumber ctl_limitecredito;
        private MaskedNumber.MaskedNumber ctl_descontomaximo;
        private TextBox ctl_email_representante;
        private Label lbl_email_representante;
        private TextBox ctl_telefone_representante;
        private Label lbl_telefone_representante;
        private TextBox ctl_nome_representante;
        private Label lbl_nome_representante;
        private DataGridView gridPessoaRepresentante;
        private TextBox ctl_pessoa_representante_id;
        private Label lbl_pessoa_representante_id;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tsmAssociarProduto;
        private ToolStripMenuItem localEstoqueToolStripMenuItem;
        private GroupBox gbBloqueio;
        public ComboBox ctl_tipo_bloqueio;
        private Label lbl_tipo_bloqueio;
        private GroupBox gbMotivoBloqueio;
        private RichTextBox ctl_motivo_bloqueio;
        private CheckBox ctl_bloqueio;
        private TabPage tabDadosBancarios;
        private DataGridView gridDadosBancarios;
        private Button button1;
        private Button button2;
        private TextBox ctl_agencia;
        private Label lbl_agencia;
        private TextBox ctl_conta_bancaria;
        private Label lbl_conta_bancaria;
        public ComboBox ctl_banco_id;
        private Label lbl_banco_id;
        private TabPage tabHistoricoCompra;
        private TabPage tabEstatisticaFornecedor;
        private GroupBox groupBox11;
        private GroupBox gbItensFornecedor;
        private GroupBox gbNotasFornecedor;
        private DataGridView gridNotasFornecedor;
        private DataGridView gridItensFornecedor;
        private GroupBox groupBox1;
        private DataGridView gridEstatisticaFornecedor;
        private Button btnGerarGrafico;
        private TabPage tabHistoricoVendas;
        private TabPage tabEstatisticasVendas;
        private GroupBox groupBox2;
        private DataGridView gridItensCliente;
        private GroupBox groupBox3;
        private DataGridView gridNotasCliente;
        private GroupBox groupBox4;
        internal Label lbl_total_notas_vendas;
        private Label label1;
        private Label label19;
        internal Label lbl_total_notas_compras;
        private Button button3;
        private DataGridView gridEstatisticaCliente;
        private GroupBox groupBox5;
        private TabPage tabHistoricoVendedor;
        private TabPage tabEstatisticaVendedor;
        private Label label20;
        internal Label lbl_total_notas_vendedor;
        private GroupBox groupBox6;
        private DataGridView gridItensFuncionario;
        private GroupBox groupBox7;
        private DataGridView gridNotasFuncionario;
        private GroupBox groupBox8;
        private DataGridView gridEstatisticaFuncionario;
        private GroupBox groupBox9;
        private Button btnGerarGraficoFuncionario;
        private TextBox ctl_email;
        private Label lbl_complemento;
        private CheckBox ctl_inativo;
        private ComboBox ctl_ramo_atividade_id;
        private Label lbl_ramo_atividade_id;
        private PictureBox pictureBox3;
        private Button button16;
        private Button button5;
        private Button button4;
        private Label lbEstado;
        private GroupBox gbFoto;
        private ComboBox cbDispositivos;
        private Button btIniciar;
        private Button btnLimparaFoto;
        private Button btnCarregarFoto;
        private PictureBox ctl_foto;
        private MaskedTextBox ctl_data_nascimento;
        private MaskedTextBox ctl_data_demissao;
        private MaskedTextBox ctl_data_admissao;
        private GroupBox gbTipoPessoa;
        private CheckBox ctl_fabricante;
        private CheckBox ctl_transportador;
        private CheckBox ctl_emitente;
        private CheckBox ctl_funcionario;
        private CheckBox ctl_fornecedor;
        private CheckBox ctl_cliente;
        private CheckBox ctl_tecnico;
        private CheckBox ctl_vendedor;
        private CheckBox ctl_tipo_entregador;
        private MaskedNumber.MaskedNumber ctl_comissao_venda;
        private Label lbl_comissao_venda;
        private ComboBox ctl_forma_pagamento_id;
        private Label lbl_forma_pagamento_id;
        private TextBox ctl_senha_palm;
        private Label lbl_senha_palm;
        private TextBox ctl_login_palm;
        private Label lbl_login_palm;
        private Label lbl_condicao_pagamento_id;
        private ComboBox ctl_condicao_pagamento_id;
        private Button btnLimpaCondPg;
        private Button btnLimpaFormapg;
        private Button btnLimpaPlano;
        private Button btnLimpaDepartamento;
        private Button btnLimpaTabPreco;
        private Button btnLimpaVendedor;
        private Button btnLimpaRota;
        private Button button13;
        private Button button14;
        private Button button15;
        private Button button17;
        private ComboBox ctl_convenio_id;
        private Label label2;
        private TextBox ctl_senha_farmacia_popular;
        private Label lbl_senha_farmacia_popular;
        private TabPage tabValeCredito;
        private MaskedNumber.MaskedNumber ctl_valor_valor_credito;
        private MaskedTextBox ctl_data_vale_credito;
        private Label label3;
        private Button button18;
        private Button button19;
        private Label label5;
        private DataGridView gridValeCredito;
        private Button btnImprimirValeCredito;
        private GroupBox groupBox10;
        private MaskedTextBox ctl_filtro_data_vale_credito_final;
        private MaskedTextBox ctl_filtro_data_vale_credito_inicial;
        private TabPage tabCartaoFidelidade;
        private GroupBox groupBox12;
        private MaskedTextBox ctl_filtro_cartao_fidelidade_final;
        private MaskedTextBox ctl_filtro_cartao_fidelidade_inicial;
        private Button button20;
        private DataGridView GridCartaoFidelidade;
        private Label label111;
        private Label label110;
        private Label label109;
        private TextBox ctl_cartao_fidelidade_quantidade_minima_pontos_resgate;
        private MaskedNumber.MaskedNumber ctl_cartao_fidelidade_valor_compra;
        private MaskedNumber.MaskedNumber ctl_cartao_fidelidade_valor_ponto;
        public DateTimePicker ctl_Historico_compra_data_final;
        public DateTimePicker ctl_Historico_compra_data_inicial;
        public DateTimePicker ctl_estatistica_fornecedor_data_final;
        public DateTimePicker ctl_estatistica_fornecedor_data_inicial;
        public DateTimePicker ctl_Historico_venda_data_final;
        public DateTimePicker ctl_Historico_venda_data_inicial;
        public DateTimePicker ctl_estatistica_cliente_data_final;
        public DateTimePicker ctl_estatistica_cliente_data_inicial;
        public DateTimePicker ctl_Historico_vendedor_data_final;
        public DateTimePicker ctl_Historico_vendedor_data_inicial;
        public DateTimePicker ctl_estatistica_funcionario_data_final;
        public DateTimePicker ctl_estatistica_funcionario_data_inicial;
        private Button btnPesquisarHistoricoCompra;
        private Button btnPesquisaEstatisticaCompra;
        private Button btnPesquisaHistoricoVenda;
        private Button btnPesquisaEstatisticaVenda;
        private Button btnHistoricoVendaVendedor;
        private Button btnPesquisaEstatisticaVendedor;
        private Label ctl_saldo_vale_credito;
        private Label label9;
        private Label ctl_cartao_fidelidade_pontos;
        private Label label14;
        private Label ctl_saldo_cartao_fidelidade;
        private Label label10;
        public Button btnImprmir;
        private ComboBox ctl_codigo_pais;
        private Label lbl_codigo_pais;
        private TabPage tabPageGrupoComissao;
        private Button btnAdicionarGrupo;
        private DataGridView gridGrupoComissao;
        private ComboBox ctl_grupo_id;
        private Label lbl_grupo_id;
        private Button btnAdicionarTodosGrupos;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem excluirGrupoToolStripMenuItem;
        public Button btnConsultarCNPJ;
        private MaskedNumber.MaskedNumber ctl_quantidade_pontos;
        private Button button7;
        private Label label6;
        private GroupBox groupBox13;
        private Button btnLimparDadosBancario;
        private TabPage tabUltimaAlteracao;
        private Label lbl_dados_alteracoes;
        private Label label40;
        private Label lbl_dados_cadastro;
        private Label label38;
        private CheckBox ctl_permitir_venda_limite_ultrapassado;
        private Label label4;
        private MaskedTextBox ctl_data_emissao_rg;
        private Label label7;
        private RichTextBox ctl_observacao_vale_credito;
        private GroupBox gbLinkAapp;
        private Button btnGerarLink;
        private TextBox ctl_link_app;
        private GroupBox gbVendedor;

        /// <summary>
        /// InitializeComponent has to run first. The two helper calls below walk this.Controls, and
        /// that collection stays empty until the designer code has added the controls.
        /// </summary>
        public FrmPessoaDetalhe()
        {
            InitializeComponent();
            // Both helpers get the form's top-level control collection, so they see every control
            // the designer placed there.
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }
        /// <summary>
        /// Adds each device's friendly name to cbDispositivos in enumeration order, then selects
        /// the first. The combo is not cleared first, so calling it twice lists every name twice.
        /// The collection must hold at least one device, or Items[0] throws. BuscarDispositivos
        /// only calls it after finding a device.
        /// </summary>
        public void CarregaDispositivo(FilterInfoCollection Dispositivos)
        {
            for (int a = 0; a < Dispositivos.Count; a++)
            {
                cbDispositivos.Items.Add(Dispositivos[a].Name.ToString());
            }
            // Setting Text to the first added name makes the combo show that entry. With devices
            // "Cam A" and "Cam B", the combo displays "Cam A".
            cbDispositivos.Text = cbDispositivos.Items[0].ToString();
        }
        /// <summary>
        /// Enumerates the DirectShow video-input category anew on each call. It records in
        /// ExisteDispositivo whether any device exists and fills the device combo only in that
        /// case.
        /// </summary>
        public void BuscarDispositivos()
        {
            DispositivosDeVideo = new FilterInfoCollection(FilterCategory.VideoInputDevice);

            // With no devices, the method returns before CarregaDispositivo, because that method
            // would fail reading the first combo item.
            if (DispositivosDeVideo.Count == 0)
            {
                ExisteDispositivo = false;
                return;
            }
            else
            {
                ExisteDispositivo = true;
            }

            CarregaDispositivo(DispositivosDeVideo);
        }
        /// <summary>
        /// Stops a running capture and drops the reference to it. If the source exists but is not
        /// running, the reference is kept.
        /// </summary>
        public void TerminarFonteDeVideo()
        {
            if (FonteDeVideo != null)
            {
                if (FonteDeVideo.IsRunning)
                {
                    // In AForge, SignalToStop asks the capture thread to finish and returns
                    // without waiting for it. The frame handler can therefore still fire briefly
                    // after this call.
                    FonteDeVideo.SignalToStop();
                    // Clearing the field means the next capture must create a new
                    // VideoCaptureDevice instead of reusing this one.
                    FonteDeVideo = null;

                }
            }
        }
        /// <summary>
        /// NewFrame handler that shows each captured frame in the photo box, giving a live preview.
        /// </summary>
        private void video_NovoFrame(object sender, AForge.Video.NewFrameEventArgs eventArgs)
        {
            // The frame is cloned because AForge reuses or disposes the frame bitmap once the
            // handler returns. Showing the original would leave the picture box holding an invalid
            // image.
            Bitmap video = (Bitmap)eventArgs.Frame.Clone();
            ctl_foto.Image = video;
        }

        /// <summary>
        /// Looks up the postal code typed in ctl_cep through the web service client. On a hit it
        /// fills street, complement, district and state, loads the matching city and copies the
        /// selected city's value into the IBGE field. A missing result or a service fault clears
        /// the code and puts focus back on it. An unreachable endpoint clears the code and shows a
        /// connection message. Other exception types are not caught here.
        /// </summary>
        private void consultaCep()
        {
            string cidade = "";
            try
            {
                // "AtendeClientePort" names the endpoint configuration the WCF client reads its
                // address and binding from.
                AtendeClienteClient atendeCep = new AtendeClienteClient("AtendeClientePort");
                // The code text is sent exactly as typed, with nothing trimmed or checked here.
                // The service decides whether it is valid, replying with null or a fault.
                FORMSPADRAO.Correios.enderecoERP endereco = atendeCep.consultaCEP(ctl_cep.Text);

                // A null reply is treated the same as a fault: the same error message, then the
                // field is cleared and refocused.
                if (endereco != null)
                {
                    // Service text goes through removeCaracteresEspeciais before display. The
                    // district and city values get the same treatment.
                    ctl_logradouro.Text = UteisForms.removeCaracteresEspeciais(endereco.end);

                    // The complement is overwritten only when the service sends one. Otherwise
                    // whatever the user already typed stays in place.
                    if (endereco.complemento != null)
                    {
                        ctl_complemento.Text = UteisForms.removeCaracteresEspeciais(endereco.complemento);
                    }

                    ctl_bairro.Text = UteisForms.removeCaracteresEspeciais(endereco.bairro);
                    // The state is set before the city combo is loaded, because carregaComboCidade
                    // reads ctl_estado.Text as its state argument.
                    ctl_estado.Text = endereco.uf;
                    // The city name is cleaned and upper-cased before being passed to
                    // carregaComboCidade.
                    cidade = UteisForms.removeCaracteresEspeciais(endereco.cidade).ToUpper();

                    // The literal 2 is passed through to carregaComboCidade unchanged.
                    carregaComboCidade(cidade, 2, ctl_estado.Text);
                    // No IBGE code is written when no city ended up selected. The field then keeps
                    // its earlier value.
                    if (ctl_cidade.SelectedValue != null)
                    {
                        // The selected value of the city combo supplies the IBGE code. The combo's
                        // value member evidently holds that code.
                        ctl_codibge.Text = ctl_cidade.SelectedValue.ToString();
                    }

                }
                else
                {
                    // Reached when the service answers but returns no address for the code.
                    MessageBox.Show("CEP NÃO ENCONTRADO OU INVALIDO.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ctl_cep.Clear();
                    ctl_cep.Focus();
                }
            }
            catch (FaultException)
            {
                MessageBox.Show("CEP NÃO ENCONTRADO OU INVALIDO.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_cep.Clear();
                ctl_cep.Focus();
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                MessageBox.Show("Não foi possivel completar a operação\nVerifique sua conexão com a internet.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ctl_cep.Clear();
            }
        }
        /// <summary>
        /// Binds the bank-data grid to whatever the business layer returns for this person. Any
        /// exception becomes an error box, and the grid keeps its previous data source.
        /// </summary>
        private void carregaDadoBancario(int IdPessoa)
        {
            try
            {
                gridDadosBancarios.DataSource = bll.CarregaDadoBancario(IdPessoa);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds six column descriptors for the bank-data grid in sequence and applies them in one
        /// call. The order of the list is the order formataGrade1 receives. Each flag property
        /// holds either "x" or an empty string, and formataGrade1 interprets them.
        /// </summary>
        private void formataGridDadoBancario()
        {
            // First column, the record code: width 100 and no flags set.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasDadoBancario.Add(formataColunaDataGrid);

            // Person-code column. It is the only descriptor here with all three flags (invisible,
            // locked, aligned) set to "x".
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Pessoa";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasDadoBancario.Add(formataColunaDataGrid);

            // Bank id column, width 50, flagged invisible and locked. The bank name column that
            // follows carries the readable name.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Banco";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasDadoBancario.Add(formataColunaDataGrid);

            // Bank name column. At 300 it is the widest entry, marked locked but not invisible.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Banco";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasDadoBancario.Add(formataColunaDataGrid);

            // Account number column, width 100, locked.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conta Bancaria";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasDadoBancario.Add(formataColunaDataGrid);


            // Branch column, width 100, locked. It is the last of the six descriptors.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Agência";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasDadoBancario.Add(formataColunaDataGrid);

            // Applies the collected descriptors to gridDadosBancarios. The grid should already
            // have its columns, for example after carregaDadoBancario has bound data.
            UteisForms.formataGrade1(gridDadosBancarios, al_colunasDadoBancario);
            // The list is a field, so it is emptied after use. Without this, the next call would
            // append six more descriptors after the old ones.
            al_colunasDadoBancario.Clear();
        }
        /// <summary>
        /// Same pattern as carregaDadoBancario: binds the commission-group grid to the
        /// business-layer result for the person id and shows any exception's message in an error
        /// box.
        /// </summary>
        private void carregaGrupoComissao(int IdPessoa)
        {
            try
            {
                gridGrupoComissao.DataSource = bll.CarregaGrupoComissao(IdPessoa);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
