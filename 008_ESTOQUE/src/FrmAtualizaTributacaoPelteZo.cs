/*
 * Compares local product tax data with corrections from PelteZoService, shows the differences in a
 * grid and writes the accepted values to the database. A correction arrives either as a downloaded
 * sublote or as a single product lookup by EAN or internal code. Each one goes through
 * PrepararProduto and ConsultaDivergencias, which fill two per-product caches keyed by produto_id.
 * CellFormatting reads those caches for the "(Atual)" columns and the highlighting, and
 * MontarLogAlteracoes reads them for the change log. "Atualizar Tributação" writes all rows in one
 * transaction, then confirms the pending sublote and fetches the next one. The form can also
 * upload the local product base in chunks of 1000.
 */
using DAO;
using DB;
using INTEGRACOES.PelteZo.Models;
using INTEGRACOES.PelteZo.Services;
using POJOS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public class FrmAtualizaTributacaoPelteZo : Form
    {
        /// <summary>
        /// Data source of the grid. Sublote fetches add only products with divergences, but single
        /// lookups add every product that exists locally.
        /// </summary>
        private BindingList<ValviRiaProdutoTributacao> bindingListDiv;
        /// <summary>
        /// These four transaction fields are set by AcertarTributacao and read by
        /// AtualizaProdutoTributacao. They are only meaningful while AcertarTributacao is running.
        /// </summary>
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private SqlTransaction tran;
        private ProdutoDAO rmProdutoDAO;
        private readonly string PastaLog;
        /// <summary>
        /// The file name carries the date on which the form was built, so a form left open past
        /// midnight keeps writing to the earlier day's file.
        /// </summary>
        private readonly string LogArq;
        /// <summary>
        /// Reset at the start of each update. Any nonzero value stops the pending sublote from
        /// being confirmed.
        /// </summary>
        private int tErros;
        /// <summary>
        /// Identifies the one downloaded sublote that has not been confirmed yet. It is always set
        /// and cleared together with _posicaoPendente, and while it is non-null, new searches are
        /// refused.
        /// </summary>
        private long? _lotePendente;
        private int? _posicaoPendente;

        private IContainer components;
        private DataGridView gridDivergencia;
        private Button btnBuscar;
        private Button btnEnviar;
        private TextBox txtEan;
        private Button btnGetEan;
        private Button btnAtualizar;
        private Button btnSair;
        private Label lblContador;
        private TextBox txtLog;
        private Button btnEnviarTodosProdutosAtivos;
        private GroupBox groupBox1;
        private RadioButton ctl_ean;
        private RadioButton ctl_codigo;
        private CheckBox chkLoteCompleto;

        /// <summary>
        /// Current database values per produto_id, filled by ConsultaDivergencias. The grid and the
        /// change log read them, and an entry is removed once that product is applied.
        /// </summary>
        private readonly Dictionary<int, ProdutoSincronizacaoDivergencias> _atualPorProduto = new Dictionary<int, ProdutoSincronizacaoDivergencias>();
        /// <summary>
        /// For each product, the ParCampo.Chave keys whose local value differs from the service
        /// value. An empty set means the comparison ran and found no differences.
        /// </summary>
        private readonly Dictionary<int, HashSet<string>> _divergentesPorProduto = new Dictionary<int, HashSet<string>>();

        private static readonly Color CorDivergente = Color.MistyRose;

        private class ParCampo
        {
            public string Chave;
            public string ColAtual;
            public string Header;
            public Func<ProdutoSincronizacaoDivergencias, object> GetAtual;
            public Func<ValviRiaProdutoTributacao, object> GetNuvem;
            public string Rotulo { get { return (Header ?? "").Replace(" (Atual)", ""); } }
        }

        /// <summary>
        /// Drives the extra columns, the highlighting and the change log, all in this order. Each
        /// Chave must match a bound property name and a key added in ConsultaDivergencias, or that
        /// field is never highlighted or logged.
        /// </summary>
        private static readonly ParCampo[] ParesComparativos = new[]
        {
            new ParCampo { Chave = "ncm", ColAtual = "ncm_atual", Header = "NCM (Atual)", GetAtual = r => r.NcmProduto, GetNuvem = o => o.ncm },
            new ParCampo { Chave = "cest", ColAtual = "cest_atual", Header = "CEST (Atual)", GetAtual = r => r.CestProduto, GetNuvem = o => o.cest },
            new ParCampo { Chave = "cst_icms", ColAtual = "cst_icms_atual", Header = "CST ICMS (Atual)", GetAtual = r => r.CstIcmsProduto, GetNuvem = o => o.cst_icms },
            new ParCampo { Chave = "percentual_icms", ColAtual = "percentual_icms_atual", Header = "Alíq. ICMS (Atual)", GetAtual = r => r.AliquotaIcmsProduto, GetNuvem = o => o.percentual_icms },
            new ParCampo { Chave = "reducao_base_icms", ColAtual = "reducao_base_icms_atual", Header = "Red. BC (Atual)", GetAtual = r => r.reducaobaseProduto, GetNuvem = o => o.reducao_base_icms },
            new ParCampo { Chave = "aliquota_fcp", ColAtual = "aliquota_fcp_atual", Header = "FCP (Atual)", GetAtual = r => r.fcpProduto, GetNuvem = o => o.aliquota_fcp },
            new ParCampo { Chave = "cst_saida_piscofins", ColAtual = "cst_saida_piscofins_atual", Header = "CST PIS/COF Saída (Atual)", GetAtual = r => r.cstPisCofinsSaida, GetNuvem = o => o.cst_saida_piscofins },
            new ParCampo { Chave = "cod_natureza_receita", ColAtual = "cod_natureza_receita_atual", Header = "Nat. Receita (Atual)", GetAtual = r => r.CodNaturezaProduto, GetNuvem = o => o.cod_natureza_receita },
            new ParCampo { Chave = "tipo_pis_cofins", ColAtual = "tipo_pis_cofins_atual", Header = "Tipo PIS/COF (Atual)", GetAtual = r => r.TributacaoPisCofinsProduto, GetNuvem = o => o.tipo_pis_cofins },
            new ParCampo { Chave = "cbenef", ColAtual = "cbenef_atual", Header = "cBenef (Atual)", GetAtual = r => r.cbenefProduto, GetNuvem = o => o.cbenef },
            new ParCampo { Chave = "cstCBSIBS", ColAtual = "cstCBSIBS_atual", Header = "CST CBS/IBS (Atual)", GetAtual = r => r.cstCBSIBSProduto, GetNuvem = o => o.cstCBSIBS },
            new ParCampo { Chave = "CodigocClassTrib", ColAtual = "CodigocClassTrib_atual", Header = "cClassTrib (Atual)", GetAtual = r => r.CodigocClassTribProduto, GetNuvem = o => o.CodigocClassTrib },
            new ParCampo { Chave = "cbs_aliquota", ColAtual = "cbs_aliquota_atual", Header = "Alíq. CBS (Atual)", GetAtual = r => r.cbs_aliquotaProduto, GetNuvem = o => o.cbs_aliquota },
            new ParCampo { Chave = "cbs_reducao_aliquota", ColAtual = "cbs_reducao_aliquota_atual", Header = "Red. CBS (Atual)", GetAtual = r => r.cbs_reducao_aliquotaProduto, GetNuvem = o => o.cbs_reducao_aliquota },
            new ParCampo { Chave = "ibs_aliquota", ColAtual = "ibs_aliquota_atual", Header = "Alíq. IBS (Atual)", GetAtual = r => r.ibs_aliquotaProduto, GetNuvem = o => o.ibs_aliquota },
        };

        /// <summary>
        /// The log paths are computed once here. The grid binding itself is done on Load.
        /// </summary>
        public FrmAtualizaTributacaoPelteZo()
        {
            InitializeComponent();
            PastaLog = Path.Combine(Application.StartupPath, "peltezo");
            LogArq = Path.Combine(PastaLog, "FrmPelteZo-" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
            bindingListDiv = new BindingList<ValviRiaProdutoTributacao>();
        }

        /// <summary>
        /// The DataSource is set before ConfigurarColunas because that method finds columns by
        /// property name, and those columns only exist once auto-generation has run on binding.
        /// </summary>
        private void FrmAtualizaTributacaoPelteZo_Load(object sender, EventArgs e)
        {
            gridDivergencia.AutoGenerateColumns = true;
            gridDivergencia.DataSource = bindingListDiv;
            ConfigurarColunas();
            gridDivergencia.CellFormatting += gridDivergencia_CellFormatting;
            AtualizaContador();
        }

        /// <summary>
        /// Lists the available lots for information only, then downloads either one sublote or, in
        /// full-lot mode, every sublote with immediate confirmation.
        /// </summary>
        private async void btnBuscar_Click(object sender, EventArgs e)
        {
            // Only one unconfirmed sublote is held at a time. Fetching another would overwrite
            // _lotePendente and _posicaoPendente before the rows in the grid were applied and
            // confirmed.
            if (_lotePendente != null)
            {
                MessageBox.Show("Há um sublote pendente de aplicação no grid.\nClique 'Atualizar Tributação' para aplicar e confirmar antes de buscar o próximo.",
                    "CTributária", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // CriarService returns null when the integration is off. The using statement tolerates
            // a null value.
            using (var service = PelteZoHelper.CriarService())
            {
                if (service == null)
                {
                    MessageBox.Show("Integração CTributária desabilitada ou não configurada.\nVerifique as Configurações do Sistema (peltezo_habilitar / url / login).",
                        "CTributária", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                BloquearUI(true);
                try
                {
                    AppendLog("Consultando lotes disponíveis...");
                    // The result only goes to the log and does not influence which sublote
                    // BuscarLoteAsync returns.
                    var auth = await service.ConsultarLoteAsync();
                    if (auth != null && !auth.Error && auth.Data != null)
                        foreach (var l in auth.Data)
                            AppendLog("  lote=" + l.Lote + " tamanho=" + l.Tamanho + " posicao=" + l.Posicao);
                    else
                        AppendLog("Sem lotes: " + (auth != null ? auth.Message : "resposta nula"));

                    // Both returns inside this block still run the finally, so the UI is unlocked
                    // even when the user answers No.
                    if (chkLoteCompleto.Checked)
                    {
                        var resp = MessageBox.Show(
                            "Modo LOTE COMPLETO: os sublotes serão CONFIRMADOS assim que baixados (antes de aplicar), porque a API só entrega o próximo sublote após confirmar o anterior.\n\nSe o processo/PC falhar DEPOIS de baixar e ANTES de aplicar, esses sublotes NÃO retornam.\n\nDeseja continuar e baixar o lote COMPLETO (todos os sublotes) de uma vez?",
                            "Baixar lote completo - CTributária", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (resp != DialogResult.Yes)
                            return;

                        await BuscarLoteCompleto(service);
                        return;
                    }

                    await BuscarUmSublote(service);
                }
                catch (Exception ex)
                {
                    AppendLog("ERRO ao buscar correções: " + ex.Message);
                }
                finally
                {
                    BloquearUI(false);
                    AtualizaContador();
                }
            }
        }

        /// <summary>
        /// An error or empty response clears the pending pair, and BuscarLoteCompleto uses that as
        /// its stop signal. Otherwise the pair is set even when no item diverges, so that
        /// "Atualizar Tributação" can still confirm an empty sublote.
        /// </summary>
        private async System.Threading.Tasks.Task BuscarUmSublote(PelteZoService service)
        {
            AppendLog("Buscando sublote (buscalote)...");
            var resp = await service.BuscarLoteAsync();
            if (resp == null || resp.Error || resp.Data == null || resp.Data.Count == 0)
            {
                AppendLog("Buscalote: " + (resp == null ? "resposta nula" : (resp.Message ?? "vazio")) + " — sem mais sublotes.");
                _lotePendente = null;
                _posicaoPendente = null;
                return;
            }

            // A missing lote or posição falls back to 0, and that value is what later gets sent to
            // ConfirmarLoteAsync.
            var lote = resp.Lote ?? 0;
            var posicao = resp.Posicao ?? 0;
            var comDiv = 0;
            foreach (var p in resp.Data)
            {
                var obj = PrepararProduto(p);
                // A null result means the EAN is not registered locally. An empty obs_divergencia
                // means nothing differs or the comparison failed, and in both cases the item is
                // left out of the grid.
                if (obj != null && !string.IsNullOrEmpty(obj.obs_divergencia))
                {
                    bindingListDiv.Add(obj);
                    comDiv++;
                }
            }

            _lotePendente = lote;
            _posicaoPendente = posicao;
            AppendLog("Sublote lote=" + lote + " posicao=" + posicao + ": " + resp.Data.Count + " itens, " + comDiv + " divergência(s). Clique 'Atualizar Tributação' para gravar e confirmar o recebimento deste sublote.");
            AtualizaContador();
        }

        /// <summary>
        /// Repeats fetch then confirm, so rows from every sublote pile up in the grid while nothing
        /// stays pending. "Atualizar Tributação" then only applies them. The loop ends on an empty
        /// fetch, a failed confirmation, or after 10000 iterations.
        /// </summary>
        private async System.Threading.Tasks.Task BuscarLoteCompleto(PelteZoService service)
        {
            var baixados = 0;
            const int maxLacoSeg = 10000;
            while (baixados < maxLacoSeg)
            {
                await BuscarUmSublote(service);

                if (_lotePendente == null)
                    break;

                // Counted before confirming. For example, if the third sublote fails to confirm,
                // the final log still reports 3.
                baixados++;

                var confirma = await service.ConfirmarLoteAsync(_lotePendente.Value, _posicaoPendente.Value);
                if (confirma != null && !confirma.Error)
                {
                    AppendLog("Sublote " + _lotePendente + "/" + _posicaoPendente + " confirmado (lote completo).");
                    _lotePendente = null;
                    _posicaoPendente = null;
                }
                else
                {
                    // The pending pair is cleared here too. The rows of this sublote stay in the
                    // grid, but "Atualizar Tributação" will not try to confirm it.
                    AppendLog("Falha ao confirmar sublote " + _lotePendente + "/" + _posicaoPendente + ": " + (confirma != null ? confirma.Message : "resposta nula") + ". Interrompendo o lote completo.");
                    _lotePendente = null;
                    _posicaoPendente = null;
                    break;
                }
            }

            AppendLog("Lote completo: " + baixados + " sublote(s) baixados e confirmados. Clique 'Atualizar Tributação' para gravar.");
            AtualizaContador();
        }

        /// <summary>
        /// Passes true, which makes CarregarBaseEnvio ask the DAO to filter by sales. EnviarItens
        /// is async void and is not awaited, so this handler returns at once.
        /// </summary>
        private async void btnEnviar_Click(object sender, EventArgs e)
        {
            EnviarItens(true);
        }

        /// <summary>
        /// Asks for confirmation, loads the base, then sends it in chunks of 1000. A failed chunk
        /// is logged and the loop goes on, and enviados counts only accepted chunks.
        /// </summary>
        private async void EnviarItens(bool FiltrarVendas)
        {

            using (var service = PelteZoHelper.CriarService())
            {
                if (service == null)
                {
                    AvisoDesabilitado();
                    return;
                }

                var confirma = MessageBox.Show(
                    "Enviar a base de produtos ATIVOS com movimento nos últimos 12 meses para revisão da CTributária?",
                    "Enviar Itens - CTributária", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (confirma != DialogResult.Yes)
                    return;

                BloquearUI(true);
                Cursor = Cursors.WaitCursor;
                try
                {
                    AppendLog("Carregando base de produtos (ativos c/ movimento 12 meses)...");
                    var baseEnvio = CarregarBaseEnvio(FiltrarVendas);
                    AppendLog("Base: " + baseEnvio.Count + " produto(s).");
                    if (baseEnvio.Count == 0)
                    {
                        AppendLog("Nada a enviar.");
                        return;
                    }

                    var enviados = 0;
                    var lote = 0;
                    // For example, 2350 items go out as chunks of 1000, 1000 and 350, giving
                    // lote=3. If the second chunk fails, the summary reads 1350/2350.
                    for (int i = 0; i < baseEnvio.Count; i += 1000)
                    {
                        var chunk = baseEnvio.GetRange(i, Math.Min(1000, baseEnvio.Count - i));
                        lote++;
                        AppendLog("Enviando lote " + lote + " (" + chunk.Count + " itens)...");
                        var resp = await service.EnviarItensAsync(chunk);
                        if (resp != null && !resp.Error)
                        {
                            enviados += chunk.Count;
                            AppendLog("  Lote " + lote + " OK: " + (resp.Data ?? "recebido"));
                        }
                        else
                        {
                            AppendLog("  Lote " + lote + " FALHOU: " + (resp == null ? "resposta nula" : (resp.Message ?? resp.Data ?? "erro")));
                        }
                    }

                    AppendLog("Envio concluído: " + enviados + "/" + baseEnvio.Count + " itens em " + lote + " lote(s).");
                    MessageBox.Show("Envio concluído: " + enviados + " de " + baseEnvio.Count + " itens.",
                        "CTributária", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    AppendLog("ERRO ao enviar itens: " + ex.Message);
                    MessageBox.Show("Erro ao enviar itens: " + ex.Message, "CTributária", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor = Cursors.Default;
                    BloquearUI(false);
                }
            }
        }

        /// <summary>
        /// Uses its own connection, separate from any transaction. The flag goes to the DAO
        /// unchanged, with true from btnEnviar and false from btnEnviarTodosProdutosAtivos.
        /// </summary>
        private List<ProdutoPelteZo> CarregarBaseEnvio(bool filtrarVendas)
        {
            var conexao = new ConexaoSql();
            using (var conn = conexao.Open())
            {
                var dao = new ProdutoDAO(conn);
                var dados = dao.ListaProdutosPelteZoEnvio(UteisEmpresa.IdEmpresa, filtrarVendas);
                return PelteZoHelper.MontarListaEnvio(dados);
            }
        }

        /// <summary>
        /// The text must parse as a long, so empty or alphanumeric input is rejected before any
        /// service call. Leading zeros are lost, so "00123" is queried as 123.
        /// </summary>
        private async void ConsultarPorGetCodigo()
        {
            long codigo;
            if (!long.TryParse((txtEan.Text ?? "").Trim(), out codigo))
            {
                MessageBox.Show("Informe um código interno numérico.", "CTributária", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (var service = PelteZoHelper.CriarService())
            {
                if (service == null)
                {
                    AvisoDesabilitado();
                    return;
                }

                BloquearUI(true);
                try
                {
                    AppendLog("Consultando produto por código " + codigo + "...");
                    var resp = await service.GetProdutoPorCodigoAsync(codigo);
                    ProcessarConsultaIndividual(resp);
                }
                catch (Exception ex)
                {
                    AppendLog("ERRO getProductByCode: " + ex.Message);
                }
                finally
                {
                    BloquearUI(false);
                    AtualizaContador();
                }
            }
        }

        /// <summary>
        /// The radio buttons choose the lookup kind. EAN is the default because ctl_ean starts
        /// checked.
        /// </summary>
        private void btnEan_Click(object sender, EventArgs e)
        {
            if (ctl_codigo.Checked)
                ConsultarPorGetCodigo();
            else
                ConsultarPorGetEAN();
        }

        /// <summary>
        /// The typed EAN is only trimmed here. The 14-digit padding is applied later, in
        /// PrepararProduto, to the EAN the service returns.
        /// </summary>
        private async void ConsultarPorGetEAN()
        {

            var ean = (txtEan.Text ?? "").Trim();
            if (string.IsNullOrEmpty(ean))
            {
                MessageBox.Show("Informe um EAN.", "CTributária", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (var service = PelteZoHelper.CriarService())
            {
                if (service == null)
                {
                    AvisoDesabilitado();
                    return;
                }

                BloquearUI(true);
                try
                {
                    AppendLog("Consultando produto por EAN " + ean + "...");
                    var resp = await service.GetProdutoPorEanAsync(ean);
                    ProcessarConsultaIndividual(resp);
                }
                catch (Exception ex)
                {
                    AppendLog("ERRO getProductByEan: " + ex.Message);
                }
                finally
                {
                    BloquearUI(false);
                    AtualizaContador();
                }
            }
        }

        /// <summary>
        /// Unlike sublote fetches, every product that exists locally is added, even one without
        /// divergence. The pending sublote is not touched, and querying the same product twice adds
        /// a second row.
        /// </summary>
        private void ProcessarConsultaIndividual(PelteZoResponse<List<ProdutoPelteZo>> resp)
        {
            if (resp == null || resp.Error || resp.Data == null)
            {
                AppendLog("Consulta: " + (resp != null ? resp.Message : "resposta nula"));
                return;
            }

            int incluidos = 0;
            foreach (var p in resp.Data)
            {
                if (AdicionarProduto(p))
                    incluidos++;
            }

            AppendLog(resp.Data.Count + " item(ns) retornado(s), " + incluidos + " adicionado(s) ao grid.");
        }

        /// <summary>
        /// Maps a service item and returns null when the product is not registered locally. The EAN
        /// is padded with zeros to 14 characters, so a 13-digit "7891234567895" becomes
        /// "07891234567895" before the local id lookup.
        /// </summary>
        private ValviRiaProdutoTributacao PrepararProduto(ProdutoPelteZo p)
        {
            var obj = PelteZoHelper.Mapear(p);
            var ean = (obj.ean ?? "").Trim().PadLeft(14, '0');
            obj.ean = ean;
            obj.produto_id = UteisForms.RetornaProdutoId_tabProduto(ean);
            if (obj.produto_id == 0)
            {
                AppendLog("EAN não cadastrado localmente: " + ean);
                return null;
            }

            obj.nome_produto = UteisForms.RetornaNomeProdutoPorId(obj.produto_id);

            // Null strings become "", so they compare with the database value and are later
            // written as empty text.
            if (obj.cbenef == null) obj.cbenef = "";
            if (obj.motivo_cbenef == null) obj.motivo_cbenef = "";
            if (obj.motivo_desoneracao == null) obj.motivo_desoneracao = "";

            // A CST longer than two characters keeps the characters at positions 1 and 2, padded
            // to three. For example, "260" becomes "60" and then "060".
            if (obj.cst_icms.Length > 2)
            {
                obj.cst_icms = obj.cst_icms.Substring(1, 2).PadLeft(3, '0');
                // For CST "060", the ICMS rate, the base reduction and FCP are forced to zero
                // before the comparison, so these three fields differ only when the local value is
                // not zero.
                if (obj.cst_icms == "060")
                {
                    obj.percentual_icms = 0.00M;
                    obj.reducao_base_icms = 0.00M;
                    obj.aliquota_fcp = 0.00M;
                }
            }

            obj.obs_divergencia = ConsultaDivergencias(obj);
            return obj;
        }

        private bool AdicionarProduto(ProdutoPelteZo p)
        {
            var obj = PrepararProduto(p);
            if (obj == null)
                return false;

            bindingListDiv.Add(obj);
            return true;
        }

        /// <summary>
        /// Loads the current values with a fresh connection and compares 15 fields. Each difference
        /// adds a short token to the ";"-separated text and its ParCampo key to the set. If NCM and
        /// cst_icms differ, the result is "NCM;cst_icms", in the order the checks run.
        /// </summary>
        private string ConsultaDivergencias(ValviRiaProdutoTributacao obj)
        {
            string strErros = "";
            var chaves = new HashSet<string>();
            try
            {
                var conexaoSql = new ConexaoSql();
                using (var conn = conexaoSql.Open())
                {
                    var dao = new ProdutoTributacaoDAO(conn);
                    var divergencias = dao.CarregaDivergenciasPorItem(UteisEmpresa.IdEmpresa, obj.produto_id);
                    // With no local data, nothing is cached as current and an empty set is stored,
                    // so the product shows no divergence.
                    if (divergencias != null)
                    {
                        _atualPorProduto[obj.produto_id] = divergencias;

                        if (divergencias.cstCBSIBSProduto != obj.cstCBSIBS) { strErros = AddTok(strErros, "cstCBS"); chaves.Add("cstCBSIBS"); }
                        if (divergencias.CodigocClassTribProduto != obj.CodigocClassTrib) { strErros = AddTok(strErros, "ClassTrib"); chaves.Add("CodigocClassTrib"); }
                        if (divergencias.cbs_aliquotaProduto != obj.cbs_aliquota) { strErros = AddTok(strErros, "cbs_aliquota"); chaves.Add("cbs_aliquota"); }
                        if (divergencias.ibs_aliquotaProduto != obj.ibs_aliquota) { strErros = AddTok(strErros, "ibs_aliquota"); chaves.Add("ibs_aliquota"); }
                        if (divergencias.cbs_reducao_aliquotaProduto != obj.cbs_reducao_aliquota) { strErros = AddTok(strErros, "cbs_reducao_aliquota"); chaves.Add("cbs_reducao_aliquota"); }
                        if (divergencias.NcmProduto != obj.ncm) { strErros = AddTok(strErros, "NCM"); chaves.Add("ncm"); }
                        if (divergencias.CestProduto != obj.cest) { strErros = AddTok(strErros, "cest"); chaves.Add("cest"); }
                        if (divergencias.AliquotaIcmsProduto != obj.percentual_icms) { strErros = AddTok(strErros, "aliq. ICMS"); chaves.Add("percentual_icms"); }
                        if (divergencias.reducaobaseProduto != obj.reducao_base_icms) { strErros = AddTok(strErros, "red.base calc."); chaves.Add("reducao_base_icms"); }
                        if (divergencias.cbenefProduto != obj.cbenef) { strErros = AddTok(strErros, "cbenef"); chaves.Add("cbenef"); }
                        if (divergencias.TributacaoPisCofinsProduto != obj.tipo_pis_cofins) { strErros = AddTok(strErros, "tipo_pis_cofins"); chaves.Add("tipo_pis_cofins"); }
                        if (divergencias.CstIcmsProduto != obj.cst_icms) { strErros = AddTok(strErros, "cst_icms"); chaves.Add("cst_icms"); }
                        if (divergencias.fcpProduto != obj.aliquota_fcp) { strErros = AddTok(strErros, "aliquota_fcp"); chaves.Add("aliquota_fcp"); }
                        if (divergencias.cstPisCofinsSaida != obj.cst_saida_piscofins) { strErros = AddTok(strErros, "cst_pis_cofins"); chaves.Add("cst_saida_piscofins"); }
                        if (divergencias.CodNaturezaProduto != obj.cod_natureza_receita) { strErros = AddTok(strErros, "CodNatureza"); chaves.Add("cod_natureza_receita"); }
                    }
                }

                _divergentesPorProduto[obj.produto_id] = chaves;
            }
            catch (Exception ex)
            {
                // On an exception, the divergent-key set is not updated for this product and any
                // tokens collected so far are still returned.
                AppendLog("Erro ao comparar produto_id " + obj.produto_id + ": " + ex.Message);
            }

            return strErros;
        }

        /// <summary>
        /// Joins tokens with ";": AddTok("", "NCM") gives "NCM", and AddTok("NCM", "cest") gives
        /// "NCM;cest".
        /// </summary>
        private static string AddTok(string atual, string token)
        {
            return string.IsNullOrEmpty(atual) ? token : atual + ";" + token;
        }

        /// <summary>
        /// Decimals always get two places with a dot, whatever the machine culture, so 7.5m becomes
        /// "7.50". Null becomes "".
        /// </summary>
        private static string FmtVal(object v)
        {
            if (v == null) return "";
            if (v is decimal) return ((decimal)v).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            return v.ToString();
        }

        /// <summary>
        /// Builds one log line for a product, or returns null when no divergence was recorded. The
        /// fields follow ParesComparativos order. An example is: APLICADO id=42 EAN=07891234567895
        /// "X": NCM: 12345678 -&gt; 87654321; Alíq. ICMS: 18.00 -&gt; 12.00.
        /// </summary>
        private string MontarLogAlteracoes(ValviRiaProdutoTributacao obj)
        {
            HashSet<string> chaves;
            if (!_divergentesPorProduto.TryGetValue(obj.produto_id, out chaves) || chaves == null || chaves.Count == 0)
                return null;

            ProdutoSincronizacaoDivergencias atual;
            _atualPorProduto.TryGetValue(obj.produto_id, out atual);

            var partes = new List<string>();
            foreach (var par in ParesComparativos)
            {
                if (!chaves.Contains(par.Chave))
                    continue;

                // Without a cached current value, the left side of the arrow is left empty.
                string va = atual != null ? FmtVal(par.GetAtual(atual)) : "";
                string vn = FmtVal(par.GetNuvem(obj));
                partes.Add(string.Format("{0}: {1} -> {2}", par.Rotulo, va, vn));
            }

            if (partes.Count == 0)
                return null;

            return string.Format("APLICADO id={0} EAN={1} \"{2}\": {3}", obj.produto_id, obj.ean, obj.nome_produto, string.Join("; ", partes));
        }

        /// <summary>
        /// Either applies the grid rows or, for a sublote with no divergences, only confirms it.
        /// After a successful run with a pending sublote, it confirms that sublote and fetches the
        /// next one.
        /// </summary>
        private async void btnAtualizar_Click(object sender, EventArgs e)
        {

            // Read before AcertarTributacao runs, which removes the applied rows from the list.
            var temPendente = _lotePendente != null;
            if (bindingListDiv.Count == 0 && !temPendente)
            {
                MessageBox.Show("Nada para atualizar. Busque correções ou consulte produtos primeiro.",
                    "CTributária", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var confirma = MessageBox.Show(
                bindingListDiv.Count > 0 ? "Confirma a atualização da tributação dos produtos com divergência?" : "Este sublote não tem divergências. Confirmar o recebimento e buscar o próximo?",
                "Atualizar Tributação - CTributária", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (confirma != DialogResult.Yes)
                return;

            BloquearUI(true);
            Cursor = Cursors.WaitCursor;
            try
            {
                tErros = 0;
                if (bindingListDiv.Count > 0)
                    AcertarTributacao();

                // Any failed item keeps the sublote unconfirmed and opens the log file. Items that
                // did succeed are already committed, because the transaction commits regardless.
                // The return still runs the finally.
                if (tErros > 0)
                {
                    AppendLog(tErros + " item(ns) não puderam ser atualizados (ver log). Sublote NÃO confirmado.");
                    UteisForms.AbreArquivoLog(LogArq);
                    return;
                }

                var soConfirmaSublote = bindingListDiv.Count == 0 && temPendente;
                AppendLog(soConfirmaSublote ? "Sublote sem divergências — confirmando recebimento." : "Tributação atualizada com sucesso.");

                // No pending sublote exists after a single lookup or a full-lot download, so only
                // the success message is shown.
                if (_lotePendente != null)
                {
                    await ConfirmarESeguir();
                }
                else
                {
                    MessageBox.Show("Tributação atualizada com sucesso.", "CTributária", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                AppendLog("ERRO ao atualizar tributação: " + ex.Message);
                MessageBox.Show("Erro ao atualizar tributação: " + ex.Message, "CTributária", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
                BloquearUI(false);
                AtualizaContador();
            }
        }

        /// <summary>
        /// Confirms the pending sublote, clears the pending pair whatever the result, then loads
        /// the next sublote into the grid. Each successful click therefore moves forward one
        /// sublote.
        /// </summary>
        private async System.Threading.Tasks.Task ConfirmarESeguir()
        {
            using (var service = PelteZoHelper.CriarService())
            {
                // With the integration off at this point, the pending pair is dropped without
                // being confirmed.
                if (service == null)
                {
                    _lotePendente = null;
                    _posicaoPendente = null;
                    return;
                }

                var confirma = await service.ConfirmarLoteAsync(_lotePendente.Value, _posicaoPendente.Value);
                if (confirma != null && !confirma.Error)
                    AppendLog("Sublote " + _lotePendente + "/" + _posicaoPendente + " confirmado após aplicação.");
                else
                    AppendLog("Falha ao confirmar sublote " + _lotePendente + "/" + _posicaoPendente + ": " + (confirma != null ? confirma.Message : "resposta nula"));

                _lotePendente = null;
                _posicaoPendente = null;

                await BuscarUmSublote(service);
            }
        }

        /// <summary>
        /// Writes every divergent row through one connection and one ReadCommitted transaction.
        /// Failures are caught per item inside AtualizaProdutoTributacao, so the commit persists
        /// whatever succeeded.
        /// </summary>
        private void AcertarTributacao()
        {
            tErros = 0;
            var OK = new List<ValviRiaProdutoTributacao>();
            conexaoSQL_TRAN = new ConexaoSql();
            using (conn_TRAN = conexaoSQL_TRAN.Open())
            {
                tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                rmProdutoDAO = new ProdutoDAO(conn_TRAN);

                // Works on a copy of the list. Rows without a divergence text are skipped and stay
                // in the grid.
                foreach (var o in new List<ValviRiaProdutoTributacao>(bindingListDiv))
                {
                    if (string.IsNullOrEmpty(o.obs_divergencia))
                        continue;

                    if (AtualizaProdutoTributacao(o))
                        OK.Add(o);
                }
                // If an exception escapes before this line, the using closes the connection
                // without committing. The exception then reaches btnAtualizar_Click.
                tran.Commit();
            }

            // Only the applied rows leave the grid and the caches. Failed rows remain for another
            // attempt.
            foreach (var o in OK)
            {
                bindingListDiv.Remove(o);
                _atualPorProduto.Remove(o.produto_id);
                _divergentesPorProduto.Remove(o.produto_id);
            }
        }

        /// <summary>
        /// Validates in a fixed order: ECF rate, PIS/COFINS type, NCM, then nature of revenue. It
        /// writes only if all pass. Each failure or exception adds to tErros, writes to the log
        /// file only, and returns false.
        /// </summary>
        private bool AtualizaProdutoTributacao(ValviRiaProdutoTributacao obj)
        {
            try
            {
                // Both lookups open their own connections, outside the update transaction. A
                // lookup error gives 0, which is treated below as "not found".
                int tipoPisCofinsId = RetornaTipoPisCofins(obj.tipo_pis_cofins);
                int aliquotaEcfId = RetornaAliquotaEcfId(obj.percentual_icms, obj.cst_icms, obj.reducao_base_icms);

                if (aliquotaEcfId == 0)
                {
                    tErros++;
                    ArquivoLog("EAN " + obj.ean + ": Alíquota ECF não cadastrada (icms=" + obj.percentual_icms + " cst=" + obj.cst_icms + " red=" + obj.reducao_base_icms + ").");
                    return false;
                }
                if (tipoPisCofinsId == 0)
                {
                    tErros++;
                    ArquivoLog("EAN " + obj.ean + ": Tipo PIS/COFINS não localizado ('" + obj.tipo_pis_cofins + "').");
                    return false;
                }
                // A null, empty or seven-character NCM fails this check. Any value of eight or
                // more characters passes.
                if ((obj.ncm ?? "").Length < 8)
                {
                    tErros++;
                    ArquivoLog("EAN " + obj.ean + ": NCM inválido ('" + obj.ncm + "').");
                    return false;
                }

                // Types 1 and 5 may have an empty cod_natureza_receita. Every other type requires
                // one.
                switch (tipoPisCofinsId)
                {
                    case 1:
                    case 5:
                        break;
                    default:
                        if (string.IsNullOrEmpty(obj.cod_natureza_receita))
                        {
                            tErros++;
                            ArquivoLog("EAN " + obj.ean + ": Natureza da receita obrigatória para o tipo PIS/COFINS.");
                            return false;
                        }
                        break;
                }

                // Only type 1 takes the PIS and COFINS rates from the system configuration. Every
                // other type sends 0 for both.
                decimal Pasep = 0.00M, Cofins = 0.00M;
                if (tipoPisCofinsId == 1)
                {
                    Pasep = Convert.ToDecimal(ConfiguracaoSistema.AliquotaPis);
                    Cofins = Convert.ToDecimal(ConfiguracaoSistema.AliquotaCofins);
                }

                // Ensures the DAO always gets non-null strings for these three fields, even for
                // rows that did not pass through PrepararProduto.
                if (obj.cbenef == null) obj.cbenef = "";
                if (obj.motivo_cbenef == null) obj.motivo_cbenef = "";
                if (obj.motivo_desoneracao == null) obj.motivo_desoneracao = "";

                rmProdutoDAO.AtualizarDadosProdutoTributacao(
                    obj.ean, obj.ncm, obj.cest, tipoPisCofinsId, obj.cod_natureza_receita,
                    aliquotaEcfId, obj.cst_icms, "", obj.aliquota_fcp,
                    obj.cbenef, obj.motivo_cbenef, obj.motivo_desoneracao, obj.aliquota_icms_desoneracao,
                    obj.cst_entrada_piscofins, obj.cst_saida_piscofins,
                    obj.cstCBSIBS, obj.CodigocClassTrib, obj.cbs_aliquota, obj.cbs_reducao_aliquota, obj.ibs_aliquota, obj.ibs_reducao_aliquota,
                    Pasep, Cofins, UteisEmpresa.IdEmpresa, tran);

                // Runs in the same transaction as the tax update, so both changes commit together.
                rmProdutoDAO.AtualizaStatusEnvioPelteZo(obj.ean, "C", tran);

                // Must run before AcertarTributacao removes this product from the caches, since
                // the log reads the cached current values.
                var logMud = MontarLogAlteracoes(obj);
                if (!string.IsNullOrEmpty(logMud))
                    ArquivoLog(logMud);
                return true;
            }
            catch (Exception ex)
            {
                tErros++;
                ArquivoLog("EAN " + obj.ean + ": erro ao gravar - " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Resolves the PIS/COFINS situation text to a local id. A return of 0 means not found or
        /// failed.
        /// </summary>
        private int RetornaTipoPisCofins(string situacaoPisCofins)
        {
            int id = 0;
            try
            {
                var conexaoSql = new ConexaoSql();
                using (var conn = conexaoSql.Open())
                {
                    id = new TipoPisCofinsDAO(conn).LocalizarIdTipoPisCofins(situacaoPisCofins);
                }
            }
            catch (Exception ex)
            {
                AppendLog("Erro RetornaTipoPisCofins: " + ex.Message);
            }
            return id;
        }

        /// <summary>
        /// Finds the ECF rate id by matching the ICMS rate, CST and base reduction together. A
        /// return of 0 blocks the product from being saved.
        /// </summary>
        private int RetornaAliquotaEcfId(decimal aliquotaICMS, string cst, decimal redBase)
        {
            int id = 0;
            try
            {
                var conexaoSql = new ConexaoSql();
                using (var conn = conexaoSql.Open())
                {
                    id = new AliquotaEcfDAO(conn).RetornaIdEcf(aliquotaICMS, cst, redBase);
                }
            }
            catch (Exception ex)
            {
                AppendLog("Erro RetornaAliquotaEcfId: " + ex.Message);
            }
            return id;
        }

        /// <summary>
        /// Renames or hides only the columns that auto-generation created, so a missing property is
        /// silently ignored. It then adds the paired "(Atual)" columns.
        /// </summary>
        private void ConfigurarColunas()
        {
            OcultarColuna("cnpj");
            OcultarColuna("status_imendes");

            DefinirCabecalho("produto_id", "ProdId");
            DefinirCabecalho("ean", "Cód. Barra");
            DefinirCabecalho("nome_produto", "Descrição");
            DefinirCabecalho("ncm", "NCM");
            DefinirCabecalho("cest", "CEST");
            DefinirCabecalho("tipo_aliquota_icms", "Tipo ICMS");
            DefinirCabecalho("cst_icms", "CST ICMS");
            DefinirCabecalho("percentual_icms", "Alíq. ICMS");
            DefinirCabecalho("reducao_base_icms", "Red. BC");
            DefinirCabecalho("tipo_pis_cofins", "Tipo PIS/COF");
            DefinirCabecalho("cod_natureza_receita", "Nat. Receita");
            DefinirCabecalho("cbenef", "cBenef");
            DefinirCabecalho("motivo_cbenef", "cBenef Ajuste");
            DefinirCabecalho("aliquota_fcp", "FCP");
            DefinirCabecalho("aliquota_icms_desoneracao", "ICMS Deson.");
            DefinirCabecalho("motivo_desoneracao", "Mot. Deson.");
            DefinirCabecalho("cst_saida_piscofins", "CST PIS/COF Saída");
            DefinirCabecalho("cst_entrada_piscofins", "CST PIS/COF Ent.");
            DefinirCabecalho("cstCBSIBS", "CST CBS/IBS");
            DefinirCabecalho("CodigocClassTrib", "cClassTrib");
            DefinirCabecalho("cbs_aliquota", "Alíq. CBS");
            DefinirCabecalho("cbs_reducao_aliquota", "Red. CBS");
            DefinirCabecalho("ibs_aliquota", "Alíq. IBS");
            DefinirCabecalho("ibs_reducao_aliquota", "Red. IBS");
            DefinirCabecalho("obs_divergencia", "Divergências");

            gridDivergencia.ReadOnly = true;
            gridDivergencia.AllowUserToAddRows = false;

            CriarColunasAtual();
        }

        private bool _colunasAtualCriadas;

        /// <summary>
        /// For each pair whose bound column exists, adds an unbound column for the current value
        /// and adds " (CTrib.)" to the bound header. Giving the new column the bound column's
        /// DisplayIndex places it there and shifts the bound one right, so "NCM (Atual)" sits just
        /// before "NCM (CTrib.)".
        /// </summary>
        private void CriarColunasAtual()
        {
            // The flag and the Contains checks stop the columns and the suffix from being added
            // twice.
            if (_colunasAtualCriadas)
                return;

            foreach (var par in ParesComparativos)
            {
                if (gridDivergencia.Columns.Contains(par.Chave) && !gridDivergencia.Columns.Contains(par.ColAtual))
                {
                    var col = new DataGridViewTextBoxColumn
                    {
                        Name = par.ColAtual,
                        HeaderText = par.Header,
                        ReadOnly = true,
                        SortMode = DataGridViewColumnSortMode.NotSortable
                    };
                    gridDivergencia.Columns.Add(col);

                    var colNuvem = gridDivergencia.Columns[par.Chave];
                    if (!colNuvem.HeaderText.Contains("(CTrib"))
                        colNuvem.HeaderText = colNuvem.HeaderText + " (CTrib.)";

                    col.DisplayIndex = colNuvem.DisplayIndex;
                }
            }

            _colunasAtualCriadas = true;
        }

        /// <summary>
        /// The "(Atual)" columns are unbound, so their values come from _atualPorProduto at paint
        /// time. When a pair's key is divergent, both of its cells get the highlight color.
        /// </summary>
        private void gridDivergencia_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells and out-of-range indexes arrive here too and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (e.RowIndex >= gridDivergencia.Rows.Count) return;

            var obj = gridDivergencia.Rows[e.RowIndex].DataBoundItem as ValviRiaProdutoTributacao;
            if (obj == null) return;

            var colName = gridDivergencia.Columns[e.ColumnIndex].Name;

            ParCampo par = null;
            foreach (var p in ParesComparativos)
                if (p.Chave == colName || p.ColAtual == colName) { par = p; break; }
            if (par == null) return;

            ProdutoSincronizacaoDivergencias atual;
            if (colName == par.ColAtual && _atualPorProduto.TryGetValue(obj.produto_id, out atual) && atual != null)
                e.Value = par.GetAtual(atual);

            HashSet<string> chaves;
            if (_divergentesPorProduto.TryGetValue(obj.produto_id, out chaves) && chaves != null && chaves.Contains(par.Chave))
                e.CellStyle.BackColor = CorDivergente;
        }

        private void OcultarColuna(string nome)
        {
            if (gridDivergencia.Columns.Contains(nome))
                gridDivergencia.Columns[nome].Visible = false;
        }

        private void DefinirCabecalho(string nome, string texto)
        {
            if (gridDivergencia.Columns.Contains(nome))
                gridDivergencia.Columns[nome].HeaderText = texto;
        }

        private void gridDivergencia_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e) { /* sem destaque por linha */ }

        /// <summary>
        /// Counts rows that have divergence text. Five rows with three divergent ones read "Itens:
        /// 5   |   Com divergência: 3".
        /// </summary>
        private void AtualizaContador()
        {
            int divergencias = 0;
            foreach (var o in bindingListDiv)
                if (!string.IsNullOrEmpty(o.obs_divergencia)) divergencias++;

            lblContador.Text = "Itens: " + bindingListDiv.Count + "   |   Com divergência: " + divergencias;
        }

        /// <summary>
        /// Disables the action buttons during service calls. Sair, the text box, the radios and the
        /// checkbox stay enabled.
        /// </summary>
        private void BloquearUI(bool bloquear)
        {
            btnBuscar.Enabled = !bloquear;
            btnEnviar.Enabled = !bloquear;
            btnEnviarTodosProdutosAtivos.Enabled = !bloquear;
            btnGetEan.Enabled = !bloquear;
            btnAtualizar.Enabled = !bloquear;
        }

        private void AvisoDesabilitado()
        {
            MessageBox.Show("Integração CTributária desabilitada ou não configurada.",
                "CTributária", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Closing runs Dispose, which may happen while an async call is still running.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Writes to the screen and the file. The IsDisposed check lets an async continuation that
        /// finishes after the form closed return without touching the text box, and the file line
        /// is skipped then as well.
        /// </summary>
        private void AppendLog(string msg)
        {
            if (txtLog.IsDisposed) return;

            txtLog.AppendText("[" + DateTime.Now.ToString("HH:mm:ss") + "] " + msg + Environment.NewLine);
            ArquivoLog(msg);
        }

        /// <summary>
        /// Creates the folder on demand and stamps lines to the millisecond. Any failure is
        /// swallowed.
        /// </summary>
        private void ArquivoLog(string msg)
        {
            try
            {
                if (!Directory.Exists(PastaLog))
                    Directory.CreateDirectory(PastaLog);
                File.AppendAllText(LogArq, "[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] " + msg + Environment.NewLine, Encoding.UTF8);
            }
            catch { /* log em arquivo é complementar; não pode derrubar a tela */ }
        }

        /// <summary>
        /// Passes false, which makes CarregarBaseEnvio ask the DAO not to filter by sales.
        /// </summary>
        private void btnEnviarTodosProdutosAtivos_Click(object sender, EventArgs e)
        {
            EnviarItens(false);
        }

        private void btnGetEan_Click(object sender, EventArgs e)
        {
        }

        private void btnGetCode_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Releases the designer components container, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid is read-only, EAN lookup is the default mode, and full-lot
        /// mode starts unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            gridDivergencia = new DataGridView();
            btnBuscar = new Button();
            btnEnviar = new Button();
            txtEan = new TextBox();
            btnGetEan = new Button();
            btnAtualizar = new Button();
            btnSair = new Button();
            lblContador = new Label();
            txtLog = new TextBox();
            btnEnviarTodosProdutosAtivos = new Button();
            groupBox1 = new GroupBox();
            ctl_ean = new RadioButton();
            ctl_codigo = new RadioButton();
            chkLoteCompleto = new CheckBox();
            ((ISupportInitialize)gridDivergencia).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();

            gridDivergencia.AllowUserToAddRows = false;
            gridDivergencia.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridDivergencia.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridDivergencia.Location = new Point(12, 48);
            gridDivergencia.Name = "gridDivergencia";
            gridDivergencia.ReadOnly = true;
            gridDivergencia.Size = new Size(1067, 434);
            gridDivergencia.TabIndex = 9;
            gridDivergencia.RowPrePaint += gridDivergencia_RowPrePaint;

            btnBuscar.Location = new Point(602, 488);
            btnBuscar.Name = "btnBuscar";
            btnBuscar.Size = new Size(194, 30);
            btnBuscar.TabIndex = 0;
            btnBuscar.Text = "Buscar Correções";
            btnBuscar.UseVisualStyleBackColor = true;
            btnBuscar.Click += btnBuscar_Click;

            chkLoteCompleto.AutoSize = true;
            chkLoteCompleto.Location = new Point(440, 18);
            chkLoteCompleto.Name = "chkLoteCompleto";
            chkLoteCompleto.Size = new Size(210, 17);
            chkLoteCompleto.TabIndex = 13;
            chkLoteCompleto.Text = "Baixar lote completo (todos os sublotes)";
            chkLoteCompleto.UseVisualStyleBackColor = true;

            btnEnviar.BackColor = Color.FromArgb(225, 235, 250);
            btnEnviar.Location = new Point(233, 488);
            btnEnviar.Name = "btnEnviar";
            btnEnviar.Size = new Size(182, 30);
            btnEnviar.TabIndex = 12;
            btnEnviar.Text = "Enviar Base p/ Revisão (12 meses)";
            btnEnviar.UseVisualStyleBackColor = false;
            btnEnviar.Click += btnEnviar_Click;

            txtEan.Location = new Point(155, 17);
            txtEan.Name = "txtEan";
            txtEan.Size = new Size(120, 20);
            txtEan.TabIndex = 5;

            btnGetEan.Location = new Point(285, 10);
            btnGetEan.Name = "btnGetEan";
            btnGetEan.Size = new Size(130, 30);
            btnGetEan.TabIndex = 6;
            btnGetEan.Text = "Consultar";
            btnGetEan.UseVisualStyleBackColor = true;
            btnGetEan.Click += btnEan_Click;

            btnAtualizar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAtualizar.BackColor = Color.FromArgb(230, 245, 230);
            btnAtualizar.Location = new Point(859, 488);
            btnAtualizar.Name = "btnAtualizar";
            btnAtualizar.Size = new Size(220, 30);
            btnAtualizar.TabIndex = 7;
            btnAtualizar.Text = "Atualizar Tributação";
            btnAtualizar.UseVisualStyleBackColor = false;
            btnAtualizar.Click += btnAtualizar_Click;

            btnSair.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSair.Location = new Point(1004, 12);
            btnSair.Name = "btnSair";
            btnSair.Size = new Size(75, 30);
            btnSair.TabIndex = 8;
            btnSair.Text = "Sair";
            btnSair.UseVisualStyleBackColor = true;
            btnSair.Click += btnSair_Click;

            lblContador.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblContador.AutoSize = true;
            lblContador.Location = new Point(12, 490);
            lblContador.Name = "lblContador";
            lblContador.Size = new Size(42, 13);
            lblContador.TabIndex = 10;
            lblContador.Text = "Itens: 0";

            txtLog.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtLog.Font = new Font("Consolas", 8.5f);
            txtLog.Location = new Point(12, 532);
            txtLog.Multiline = true;
            txtLog.Name = "txtLog";
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Vertical;
            txtLog.Size = new Size(1067, 78);
            txtLog.TabIndex = 11;

            btnEnviarTodosProdutosAtivos.BackColor = Color.FromArgb(225, 235, 250);
            btnEnviarTodosProdutosAtivos.Location = new Point(421, 488);
            btnEnviarTodosProdutosAtivos.Name = "btnEnviarTodosProdutosAtivos";
            btnEnviarTodosProdutosAtivos.Size = new Size(175, 30);
            btnEnviarTodosProdutosAtivos.TabIndex = 13;
            btnEnviarTodosProdutosAtivos.Text = "Enviar Todos os Produtos Ativos";
            btnEnviarTodosProdutosAtivos.UseVisualStyleBackColor = false;
            btnEnviarTodosProdutosAtivos.Click += btnEnviarTodosProdutosAtivos_Click;

            groupBox1.Controls.Add(ctl_ean);
            groupBox1.Controls.Add(ctl_codigo);
            groupBox1.Location = new Point(15, 1);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(134, 41);
            groupBox1.TabIndex = 14;
            groupBox1.TabStop = false;

            ctl_ean.AutoSize = true;
            ctl_ean.Checked = true;
            ctl_ean.Location = new Point(70, 17);
            ctl_ean.Name = "ctl_ean";
            ctl_ean.Size = new Size(47, 17);
            ctl_ean.TabIndex = 16;
            ctl_ean.TabStop = true;
            ctl_ean.Text = "EAN";
            ctl_ean.UseVisualStyleBackColor = true;

            ctl_codigo.AutoSize = true;
            ctl_codigo.Location = new Point(6, 16);
            ctl_codigo.Name = "ctl_codigo";
            ctl_codigo.Size = new Size(58, 17);
            ctl_codigo.TabIndex = 15;
            ctl_codigo.Text = "Código";
            ctl_codigo.UseVisualStyleBackColor = true;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1091, 622);
            Controls.Add(groupBox1);
            Controls.Add(btnEnviarTodosProdutosAtivos);
            Controls.Add(txtLog);
            Controls.Add(lblContador);
            Controls.Add(gridDivergencia);
            Controls.Add(btnEnviar);
            Controls.Add(btnSair);
            Controls.Add(btnAtualizar);
            Controls.Add(btnGetEan);
            Controls.Add(txtEan);
            Controls.Add(btnBuscar);
            Controls.Add(chkLoteCompleto);
            MinimumSize = new Size(900, 400);
            Name = "FrmAtualizaTributacaoPelteZo";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Atualizar Tributação - CTributária";
            Load += FrmAtualizaTributacaoPelteZo_Load;
            ((ISupportInitialize)gridDivergencia).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
