/*
 * Compares a product's tax data held locally, passed into the constructor and shown in the "Dados
 * do Cadastro" box, with the record the CTributária service returns for the same EAN. It can then
 * write the service's values into the database. On Load the form queries the service and fills the
 * second group of labels. Each field that differs becomes a ProdutoSincronizacao row in
 * ListaDivergencia, and that list is bound to the grid. Sincronizar later reads the service values
 * back from those labels' Text, so it depends on ConsultarProdutoNuvem having filled them first.
 * It updates the product and its send status inside one transaction, while the ECF aliquot and
 * PIS/COFINS type ids are resolved over separate connections.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Windows.Forms;
using INTEGRACOES.PelteZo.Models;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmProdutoSincronizacaoPelteZo : Form
    {
        /// <summary>
        /// Product id as text; Sincronizar parses it to int for the base-reduction update.
        /// </summary>
        private readonly string _IdProduto;
        private readonly string _NomeProduto;
        private readonly string _Ean;
        private readonly string _Ncm;
        private readonly string _Cest;
        private readonly string _CstSaida;
        private readonly decimal _FCPSaida;
        /// <summary>
        /// This field and the others below hold the local values that PintarEComparar compares
        /// against the service record.
        /// </summary>
        private decimal _AliqIcmsDesonout;
        private string _MotDesICMSout = "";
        private string _CBenefout = "";
        private string _CAjusteout = "";
        private string _cCodClassTrib = "";
        private decimal _aliquotaCBS = 0;
        private decimal _aliquotaIBS = 0;
        private decimal _aliquotaReducaoCBS = 0;
        private string _cstCBS = "";
        private string _TributacaoPisCofins;
        private string _NaturezaReceita;
        private readonly decimal _AliquotaIcms;
        private readonly decimal _ReducaoBaseCalculo;
        /// <summary>
        /// Holds the divergence rows. It is bound as the grid's DataSource once on Load, after the
        /// cloud query has added every row.
        /// </summary>
        private readonly ArrayList ListaDivergencia = new ArrayList();
        /// <summary>
        /// Log folder under the application's startup folder. The constructor and the Sincronizar
        /// button both try to create it and ignore any failure.
        /// </summary>
        private readonly string PastaLog = Application.StartupPath + @"\peltezo";
        private readonly string LogArq;
        /// <summary>
        /// The transaction, connection and ProdutoDAO below are set by Sincronizar and read by
        /// AtualizaStatusEnvio, so that method only works while Sincronizar has them open.
        /// </summary>
        private SqlTransaction tran;
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private ProdutoDAO rmProdutoDAO;
        private AliquotaEcfDAO rmAliquotaEcfDAO;
        private ProdutoSincronizacao rmProdutoSincronizacao;
        /// <summary>
        /// Column layout for the grid, rebuilt from empty by formataDivergencias.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        private FormataColunaDataGrid formataColunaDataGrid;

        /// <summary>
        /// Stores the local tax values and shows them in the first group box; the service is
        /// queried later, in Load, not here.
        /// </summary>
        public  FrmProdutoSincronizacaoPelteZo( string IdProduto, string NomeProduto, string Ean, string Ncm,
            string Cest, string TributacaoPisCofins, decimal AliquotaIcms, string CSTSaida, decimal ReducaoBase,
            decimal FCPSaida, string MotDesICMSout, string CBenefout, string CAjusteout, decimal AliqIcmsDesonout,
            string NaturezaReceita, string cstCBS, string codClasTrib, decimal aliquotaCBS, decimal aliquotaIBS,
            decimal reducaoAliqCBS)
        {
            InitializeComponent();

            try
            {
                // A failure to create the folder is ignored here; later writes to the log are
                // wrapped in their own try as well.
                UteisForms.CriarPasta(PastaLog);
            }
            catch (Exception) { }
            // The log name uses the first 10 characters of the server date text without slashes. A
            // dd/MM/yyyy culture gives "FrmSincPelteZo-ddMMyyyy.txt", so there is one file per
            // day. The result depends on the current culture's date format.
            LogArq = PastaLog + @"\FrmSincPelteZo-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";

            _cstCBS = cstCBS;
            _cCodClassTrib = codClasTrib;
            _aliquotaCBS = aliquotaCBS;
            _aliquotaIBS = aliquotaIBS;
            _aliquotaReducaoCBS = reducaoAliqCBS;

            _IdProduto = IdProduto;
            _NomeProduto = NomeProduto;
            // Round-trips the EAN through double, which drops leading zeros: "07891234567890"
            // becomes "7891234567890". A non-numeric EAN throws here, so the form is never built.
            // Sincronizar pads it back to 14 digits.
            _Ean = Convert.ToDouble(Ean).ToString();
            _Ncm = Ncm;
            _Cest = Cest;
            _TributacaoPisCofins = TributacaoPisCofins;
            _AliquotaIcms = AliquotaIcms;
            _CstSaida = CSTSaida;
            _ReducaoBaseCalculo = ReducaoBase;
            _FCPSaida = FCPSaida;
            _MotDesICMSout = MotDesICMSout;
            _CBenefout = CBenefout;
            _CAjusteout = CAjusteout;
            _AliqIcmsDesonout = AliqIcmsDesonout;
            _NaturezaReceita = NaturezaReceita;

            // These labels only display the values; comparisons use the private fields.
            ctl_cest_atual.Text = Cest;
            ctl_ncm_atual.Text = Ncm;
            ctl_piscofins_atual.Text = TributacaoPisCofins;
            ctl_icms_atual.Text = AliquotaIcms.ToString();
            ctl_fcp_atual.Text = FCPSaida.ToString();
            ctl_cst_atual.Text = _CstSaida.ToString();
            ctl_reducao_base_calculo_atual.Text = _ReducaoBaseCalculo.ToString();
            ctl_cbenef_atual.Text = _CBenefout.ToString();
            ctl_cod_ajuste_cbenef_atual.Text = _CAjusteout.ToString();
            ctl_motivo_desoneracao_atual.Text = _MotDesICMSout.ToString();
            ctl_aliquota_icms_desoneracao_atual.Text = _AliqIcmsDesonout.ToString();
            ctl_natureza_receita_atual.Text = _NaturezaReceita;
            lblCstCBS_Atual.Text = _cstCBS;
            lblCClassTrib_atual.Text = _cCodClassTrib;
            lblAliqCBS_atual.Text = _aliquotaCBS.ToString();
            lblAliqIBS_atual.Text = _aliquotaIBS.ToString();
            lblReducaoAliqCBS_atual.Text = _aliquotaReducaoCBS.ToString();
        }

        /// <summary>
        /// The grid is bound only after the awaited query, so it sees every divergence that
        /// PintarEComparar added.
        /// </summary>
        private async void FrmProdutoSincronizacaoPelteZo_Load(object sender, EventArgs e)
        {
            // Inicializa controles da tela.
            ctl_produto_id.Text = _IdProduto;
            lbl_nome_produto.Text = _NomeProduto;
            lbl_ean_principal.Text = _Ean;

            // Consulta o produto na nuvem.
            await ConsultarProdutoNuvem();

            gridDivergencias.DataSource = ListaDivergencia;
            // Columns are formatted only when rows exist; with no divergences, or after a failed
            // query, the grid keeps its default columns.
            if (gridDivergencias.RowCount > 0)
            {
                formataDivergencias();
            }
        }

        /// <summary>
        /// Consulta produto na CTributária por EAN e preenche o quadro "Dados CTributária".
        /// </summary>
        private async Task ConsultarProdutoNuvem()
        {
            // Any exception from creating the service, the request or the mapping is shown as a
            // message. The service-side labels then keep their designer defaults ("0", "." or
            // empty).
            try
            {
                // The service is disposed when the using block ends, including on the early
                // returns below.
                using (var service = PelteZoHelper.CriarService())
                {
                    if (service == null)
                    {
                        // Integração desabilitada ou sem URL/Login nas configurações do sistema.
                        MessageBox.Show("Integração CTributária desabilitada ou não configurada.\n" +
                            "Verifique as Configurações do Sistema (peltezo_habilitar / url / login).",
                            "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    PelteZoResponse<System.Collections.Generic.List<INTEGRACOES.PelteZo.Models.ProdutoPelteZo>> resp =
                        await service.GetProdutoPorEanAsync(_Ean);

                    // A null response, an error flag, or an empty or null list stops with a
                    // message; otherwise only the first product in Data is used.
                    if (resp == null || resp.Error || resp.Data == null || resp.Data.Count == 0)
                    {
                        MessageBox.Show("Produto não retornado pela CTributária: " + (resp != null ? resp.Message : "sem resposta"),
                            "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    POJOS.ValviRiaProdutoTributacao p = PelteZoHelper.Mapear(resp.Data[0]);

                    // Hidden labels carry the PIS/COFINS CSTs, plus an empty CFOP, for Sincronizar
                    // to read back.
                    ctl_cst_pis_cofins_entrada.Text = p.cst_entrada_piscofins ?? "";
                    ctl_cst_pis_cofins_saida.Text = p.cst_saida_piscofins ?? "";
                    ctl_cfop_saida.Text = "";

                    PintarEComparar(p);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// For each field, puts the service value in the second box and adds a divergence when it
        /// differs from the local field. String comparisons are exact and case-sensitive. Order
        /// matters: the CST normalization below runs before FCP, ICMS and base reduction are shown
        /// and compared, because CST "060" zeroes those three.
        /// </summary>
        private void PintarEComparar(POJOS.ValviRiaProdutoTributacao p)
        {
            // cstCBSIBS
            lblCstCBS_fenretec.Text = p.cstCBSIBS;
            if (p.cstCBSIBS != _cstCBS)
            {
                AddDiv("cstCBS", _cstCBS, p.cstCBSIBS);
            }

            // codigocClassTrib
            lblCClassTrib_fenretec.Text = p.CodigocClassTrib;
            if (p.CodigocClassTrib != _cCodClassTrib)
            {
                AddDiv("CodClassTrib", _cCodClassTrib, p.CodigocClassTrib);
            }

            // cbs_aliquota
            lblAliqCBS_fenretec.Text = p.cbs_aliquota.ToString();
            if (p.cbs_aliquota != _aliquotaCBS)
            {
                AddDiv("AliquotaCBS", _aliquotaCBS.ToString(), p.cbs_aliquota.ToString());
            }

            // ibs_aliquota
            lblAliqIBS_fenretec.Text = p.ibs_aliquota.ToString();
            if (p.ibs_aliquota != _aliquotaIBS)
            {
                AddDiv("AliquotaIBS", _aliquotaIBS.ToString(), p.ibs_aliquota.ToString());
            }

            // cbs_reducao_aliquota
            lblReducaoAliqCBS_fenretec.Text = p.cbs_reducao_aliquota.ToString();
            if (p.cbs_reducao_aliquota != _aliquotaReducaoCBS)
            {
                AddDiv("AliquotaReducaoCBS", _aliquotaReducaoCBS.ToString(), p.cbs_reducao_aliquota.ToString());
            }

            // ncm
            ctl_ncm_fenretec.Text = p.ncm;
            // Dots are stripped only for the comparison: "2202.10.00" is compared as "22021000",
            // while the label keeps the dotted text.
            if ((p.ncm ?? "").Replace(".", "") != _Ncm)
            {
                AddDiv("NCM", _Ncm, (p.ncm ?? "").Replace(".", ""));
            }

            // motivo_desoneracao
            if (p.motivo_desoneracao == null)
            {
                p.motivo_desoneracao = "";
            }
            ctl_motivo_desoneracao_fenretec.Text = p.motivo_desoneracao;
            if (p.motivo_desoneracao != _MotDesICMSout)
            {
                AddDiv("motivo_desoneracao", _MotDesICMSout, p.motivo_desoneracao);
            }

            // cbenef
            ctl_cbenef_fenretec.Text = p.cbenef;
            // A null cBenef counts as equal to an empty local value.
            if ((p.cbenef ?? "") != _CBenefout)
            {
                AddDiv("cBenef", _CBenefout, p.cbenef);
            }

            // motivo_cbenef (Código do Ajuste)
            ctl_cod_ajuste_cbenef_fenretec.Text = p.motivo_cbenef;
            if ((p.motivo_cbenef ?? "") != _CAjusteout)
            {
                AddDiv("CodAjuste", _CAjusteout, p.motivo_cbenef);
            }

            // aliquota_icms_desoneracao
            ctl_aliquota_icms_desoneracao_fenretec.Text = p.aliquota_icms_desoneracao.ToString();
            if (p.aliquota_icms_desoneracao != _AliqIcmsDesonout)
            {
                AddDiv("aliqIcmsDeson", _AliqIcmsDesonout.ToString(), p.aliquota_icms_desoneracao.ToString());
            }

            // cst_icms (tratamento CST: pega 2 e 3 caracteres)
            if (p.cst_icms.Length > 2)
            {
                p.cst_icms = p.cst_icms.Substring(1, 2).PadLeft(3, '0');
                if (p.cst_icms == "060")
                {
                    p.percentual_icms = 0;
                    p.reducao_base_icms = 0;
                    p.aliquota_fcp = 0;
                }
            }
            ctl_cst_fenretec.Text = p.cst_icms;
            if (p.cst_icms != _CstSaida) { AddDiv("CST", _CstSaida, p.cst_icms); }

            // fcp
            ctl_fcp_fenretec.Text = p.aliquota_fcp.ToString();
            if (p.aliquota_fcp != _FCPSaida) { AddDiv("FCP", _FCPSaida.ToString(), p.aliquota_fcp.ToString()); }

            // icms
            ctl_icms_fenretec.Text = p.percentual_icms.ToString();
            if (p.percentual_icms != _AliquotaIcms) { AddDiv("ICMS", _AliquotaIcms.ToString(), p.percentual_icms.ToString()); }

            // reducao_base_icms
            ctl_reducao_base_calculo_fenretec.Text = p.reducao_base_icms.ToString();
            if (p.reducao_base_icms != _ReducaoBaseCalculo) { AddDiv("ReducaoBaseCalculo", _ReducaoBaseCalculo.ToString(), p.reducao_base_icms.ToString()); }

            // cest
            ctl_cest_fenretec.Text = (p.cest ?? "").Replace(".", "");
            if ((p.cest ?? "").Replace(".", "") != _Cest) { AddDiv("CEST", _Cest, (p.cest ?? "").Replace(".", "")); }

            // tipo_pis_cofins
            ctl_piscofins_fenretec.Text = p.tipo_pis_cofins;
            if ((p.tipo_pis_cofins ?? "").ToUpper() != _TributacaoPisCofins) { AddDiv("Tributação PIS/COFINS", _TributacaoPisCofins, (p.tipo_pis_cofins ?? "").ToUpper()); }

            // cod_natureza_receita
            ctl_natureza_receita_fenretec.Text = p.cod_natureza_receita;
            if (p.cod_natureza_receita != _NaturezaReceita) { AddDiv("Nat. Receita", _NaturezaReceita, p.cod_natureza_receita); }
        }

        /// <summary>
        /// Builds one grid and log row. Null atual or novo values are stored as "", so the grid,
        /// log and report show blanks instead of nulls.
        /// </summary>
        private void AddDiv(string tipo, string atual, string novo)
        {
            rmProdutoSincronizacao = new ProdutoSincronizacao();
            rmProdutoSincronizacao.Descricao = _NomeProduto;
            rmProdutoSincronizacao.Ean = _Ean;
            rmProdutoSincronizacao.Tipo = tipo;
            rmProdutoSincronizacao.Atual = atual ?? "";
            rmProdutoSincronizacao.Novo = novo ?? "";
            ListaDivergencia.Add(rmProdutoSincronizacao);
        }

        /// <summary>
        /// Builds the update from the service-side label texts rather than the response object, so
        /// what gets saved is what the form showed. Convert.ToDecimal parses with the current
        /// culture, the same culture ToString used to fill the labels.
        /// </summary>
        private void Sincronizar()
        {
            int IdAliquotaEcf = 0;
            try
            {
                ProdutoTributacao resultado = new ProdutoTributacao();
                // If the id does not parse, produto_id keeps its default value.
                if (int.TryParse(_IdProduto, out int pid))
                {
                    resultado.produto_id = pid;
                }
                resultado.aliq_cofins_saida = Convert.ToDecimal(ctl_icms_fenretec.Text);
                resultado.cst_icms_saida = ctl_cst_fenretec.Text;
                resultado.reducao_base_calculo = Convert.ToDecimal(ctl_reducao_base_calculo_fenretec.Text);
                resultado.aliq_icms_saida = Convert.ToDecimal(ctl_icms_fenretec.Text);
                resultado.cod_natureza_receita = ctl_natureza_receita_fenretec.Text;
                // RetornaTipoPisCofins opens its own connection and returns 0 after showing a
                // message when the lookup fails.
                resultado.tipo_piscofins_id = RetornaTipoPisCofins(ctl_piscofins_fenretec.Text, ctl_natureza_receita_fenretec.Text);
                resultado.ean = _Ean;
                resultado.ncm = ctl_ncm_fenretec.Text;
                resultado.cest = ctl_cest_fenretec.Text;
                resultado.cfop_saida = "";
                resultado.fcp = Convert.ToDecimal(ctl_fcp_fenretec.Text);
                resultado.cbenef = ctl_cbenef_fenretec.Text;
                resultado.cod_ajuste_cbenef = ctl_cod_ajuste_cbenef_fenretec.Text;
                resultado.motivo_desoneracao = ctl_motivo_desoneracao_fenretec.Text;
                resultado.aliquota_icms_desoneracao = Convert.ToDecimal(ctl_aliquota_icms_desoneracao_fenretec.Text);

                resultado.cstCBSIBS = lblCstCBS_fenretec.Text;
                resultado.CodigocClassTrib = lblCClassTrib_fenretec.Text;
                resultado.cbs_aliquota = Convert.ToDecimal(lblAliqCBS_fenretec.Text);
                resultado.cbs_reducao_aliquota = Convert.ToDecimal(lblReducaoAliqCBS_fenretec.Text);
                resultado.ibs_aliquota = Convert.ToDecimal(lblAliqIBS_fenretec.Text);

                // If anything throws before Commit, disposing the connection ends the open
                // transaction without committing it.
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmProdutoDAO = new ProdutoDAO(conn_TRAN);
                    rmAliquotaEcfDAO = new AliquotaEcfDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    // The aliquot lookup runs on a separate connection outside this transaction. A
                    // result of 0 means either not found or a lookup error, and both roll back.
                    IdAliquotaEcf = RetornaIdEcf(resultado.aliq_icms_saida, resultado.cst_icms_saida, resultado.reducao_base_calculo);
                    if (IdAliquotaEcf == 0)
                    {
                        MessageBox.Show("Aliquota de ICMS não cadastrada !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        tran.Rollback();
                        return;
                    }
                    string cstPisCofinsSaida = ctl_cst_pis_cofins_saida.Text;
                    string cstPisCofinsEntrada = ctl_cst_pis_cofins_entrada.Text;
                    decimal aliqPisFederal = 0, aliqConfinsFederal = 0;
                    // Only PIS/COFINS type id 1 takes the federal rates from the system
                    // configuration; every other type passes 0 for both.
                    if (resultado.tipo_piscofins_id == 1)
                    {
                        aliqPisFederal = Convert.ToDecimal(ConfiguracaoSistema.AliquotaPis);
                        aliqConfinsFederal = Convert.ToDecimal(ConfiguracaoSistema.AliquotaCofins);
                    }
                    // The EAN is left-padded back to 14 digits: "7891234567890" becomes
                    // "07891234567890", undoing the constructor's double conversion.
                    rmProdutoDAO.AtualizarDadosProdutoTributacao(resultado.ean.PadLeft(14, '0'), resultado.ncm, resultado.cest,
                        resultado.tipo_piscofins_id, resultado.cod_natureza_receita, IdAliquotaEcf, resultado.cst_icms_saida,
                        resultado.cfop_saida, resultado.fcp, resultado.cbenef, resultado.cod_ajuste_cbenef,
                        resultado.motivo_desoneracao, resultado.aliquota_icms_desoneracao, cstPisCofinsEntrada, cstPisCofinsSaida,
                        resultado.cstCBSIBS, resultado.CodigocClassTrib, resultado.cbs_aliquota, resultado.cbs_reducao_aliquota, resultado.ibs_aliquota, resultado.ibs_reducao_aliquota,
                        aliqPisFederal, aliqConfinsFederal, UteisEmpresa.IdEmpresa, tran);
                    rmProdutoDAO.AtualizarDadosProdutoTributacao_ReducaoBase(
                        resultado.produto_id, resultado.reducao_base_calculo, tran, UteisEmpresa.IdEmpresa);
                    // The send status "C" is written in the same transaction, so it commits or
                    // fails together with the product update.
                    AtualizaStatusEnvio(resultado.ean, "C");
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                // Errors are only shown here; the Sincronizar button closes the form afterwards in
                // every case.
                MessageBox.Show(ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Atualiza o status de envio do produto na CTributária, dentro da transação atual.
        /// </summary>
        /// <param name="ean"></param>
        /// <param name="Status"></param>      
        public void AtualizaStatusEnvio(string ean, string Status)
        {
            // Requires the rmProdutoDAO and tran set by Sincronizar. The rethrow sends any failure
            // to Sincronizar's catch before Commit is reached.
            try
            {
                rmProdutoDAO.AtualizaStatusEnvioPelteZo(ean, Status, tran);
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        /// <summary>
        /// Resolves the ECF aliquot id for rate, CST and base reduction. A CST starting with "2"
        /// gets a leading "0" instead: "220" becomes "020". This rewrite reads positions 1 and 2,
        /// so it expects at least three characters. An empty CST skips it. Errors show a message
        /// and return 0.
        /// </summary>
        private int RetornaIdEcf(decimal AliquotaIcms, string Cst, decimal reducaoBase)
        {
            int IdEcf = 0;
            try
            {
                if (Cst != "")
                {
                    if (Cst.Substring(0, 1) == "2")
                    {
                        Cst = "0" + Cst.Substring(1, 2);
                    }
                }
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection con = conexaoSQL.Open())
                {
                    AliquotaEcfDAO dao = new AliquotaEcfDAO(con);
                    IdEcf = dao.RetornaIdEcf(AliquotaIcms, Cst, reducaoBase);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return IdEcf;
        }

        /// <summary>
        /// Maps the service's PIS/COFINS text to the name searched in the type table. "Suspenso"
        /// becomes "SUSPENSAO" and "Substituição Tributária" becomes "ST", both as exact matches.
        /// Any casing of "monofasico" is resolved by the revenue nature, and anything else is
        /// upper-cased. Returns 0 after a message when the lookup fails.
        /// </summary>
        private int RetornaTipoPisCofins(string situacaoPisCofins, string NaturezaReceita)
        {
            string tpiscofin = situacaoPisCofins;
            if (tpiscofin == "Suspenso")
            {
                tpiscofin = "SUSPENSAO";
            }
            else if (tpiscofin == "Substituição Tributária")
            {
                tpiscofin = "ST";
            }
            else if (tpiscofin.ToUpper() == "MONOFASICO")
            {
                // This call sits outside the try below, so its rethrown errors reach the caller.
                tpiscofin = RetornaTipoPisCofinsMonofasicaPelaNatureza(NaturezaReceita);
            }
            else
            {
                tpiscofin = tpiscofin.ToUpper().ToString();
            }

            int IdTipoPisCofins = 0;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection con = conexaoSQL.Open())
                {
                    TipoPisCofinsDAO dao = new TipoPisCofinsDAO(con);
                    IdTipoPisCofins = dao.LocalizarIdTipoPisCofins(tpiscofin);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return IdTipoPisCofins;
        }

        private string RetornaTipoPisCofinsMonofasicaPelaNatureza(string NauturezaReceita)
        {
            string TipoPisCofins = "";
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection con = conexaoSQL.Open())
                {
                    TipoPisCofinsDAO dao = new TipoPisCofinsDAO(con);
                    int retorno = dao.LocalizarIdTipoPisCofinsMonofasicaPorNaturezaReceita(NauturezaReceita);
                    // A returned id of 3 maps to "MONOFASICA-UN"; any other value maps to
                    // "MONOFASICA-DIF".
                    TipoPisCofins = retorno == 3 ? "MONOFASICA-UN" : "MONOFASICA-DIF";
                }

            }
            catch (Exception err)
            {
                throw err;
            }
            return TipoPisCofins;
        }
        /// <summary>
        /// Clears the layout first, so repeated calls do not add duplicate column entries before
        /// the grid is formatted.
        /// </summary>
        private void formataDivergencias()
        {
            al_colunas.Clear();
            AddColuna("Descrição", "200", "x", "x", "");
            AddColuna("Ean", "120", "x", "x", "");
            AddColuna("Tipo", "150", "", "x", "");
            AddColuna("Atual", "70", "", "x", "x");
            AddColuna("Novo", "200", "", "x", "");
            UteisForms.formataGrade1(this.gridDivergencias, al_colunas);
        }
        /// <summary>
        /// Creates a new FormataColunaDataGrid on each call, so every list entry is a separate
        /// object even though the field is reused.
        /// </summary>
        private void AddColuna(string nome, string tamanho, string invisivel, string travar, string alinhar)
        {
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = nome;
            formataColunaDataGrid.TamanhoColuna = tamanho;
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = invisivel;
            formataColunaDataGrid.TravarColuna = travar;
            formataColunaDataGrid.AlinharColuna = alinhar;
            al_colunas.Add(formataColunaDataGrid);
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Logs every grid row to the daily file before syncing. Logging errors are swallowed, so
        /// they never block the sync. The form closes after Sincronizar whether or not the update
        /// succeeded.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                UteisForms.CriarPasta(PastaLog);
                // Cells are looked up by column name, so the names must match the bound
                // ProdutoSincronizacao properties.
                foreach (DataGridViewRow linha in gridDivergencias.Rows)
                {
                    UteisForms.ArquivoLog(LogArq,
                        "Produto : " + linha.Cells["Descricao"].Value?.ToString() + "  EAN : " + linha.Cells["Ean"].Value?.ToString() +
                        "  Tipo : " + linha.Cells["Tipo"].Value?.ToString() + "  Atual : " + linha.Cells["Atual"].Value?.ToString() + "  Novo : " + linha.Cells["Novo"].Value?.ToString());
                }
            }
            catch (Exception) { }

            this.Cursor = Cursors.WaitCursor;
            Sincronizar();
            this.Cursor = Cursors.Default;
            Close();
        }

        /// <summary>
        /// Copies each grid row into an ImprimeDivergencias record for the report. The report opens
        /// only when at least one row exists.
        /// </summary>
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            ImprimeDivergencias tipo_registro = null;
            ArrayList al_rel = new ArrayList();
            foreach (DataGridViewRow linha in gridDivergencias.Rows)
            {
                tipo_registro = new ImprimeDivergencias();
                tipo_registro.Descricao = linha.Cells["Descricao"].Value.ToString();
                tipo_registro.Ean = linha.Cells["Ean"].Value.ToString();
                tipo_registro.Tipo = linha.Cells["Tipo"].Value.ToString();
                tipo_registro.Atual = linha.Cells["Atual"].Value.ToString();
                tipo_registro.Novo = linha.Cells["Novo"].Value.ToString();
                al_rel.Add(tipo_registro);
            }
            if (al_rel.Count > 0)
            {
                UteisForms.TituloRelatorio = "Divergências - CTributária";
                RELATORIOS.RelPadrao _RelPadrao = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa,
                    al_rel, "rptDivergencias.rdlc", "DtsDivergencias", "", "");
                _RelPadrao.ShowDialog();
            }
        }
    }
}
