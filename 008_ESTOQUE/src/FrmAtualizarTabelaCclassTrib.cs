/*
 * Downloads the CST list with its tax classifications (cClassTrib) and upserts both levels into
 * local tables. The click handler calls a service with the configured certificate number. For each
 * CST returned, it saves the CST row and then each of its nested classifications. Before each save
 * it appends a line to a log file, which the constructor deletes when the form opens. Both save
 * methods first look up the record and then choose between insert and update, and every lookup and
 * write opens its own connection. Exceptions from the save and lookup methods propagate to the
 * click handler, which logs them and shows them.
 */
using System;
using System.CodeDom;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using POJOS;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using ACBrLib.CTe;
using System.ComponentModel.Design;
using System.Data.SqlClient;
using UTEIS;

/// <summary>
/// classe com metodos para atualizar as tabelas CST, CclassTrib, com dados na WEB em API
/// </summary>

namespace ESTOQUE
{
    public partial class FrmAtualizarTabelaCclassTrib: Form
    {



        public FrmAtualizarTabelaCclassTrib()
        {
            InitializeComponent();

            try
            {
                // Clearing the log here means it only holds lines from this form's session. Any
                // exception from the delete, such as a missing file, is swallowed so the form
                // still opens.
                UteisForms.ApagaArquivo(LogTabelasReforma);
            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// The first exception ends the whole import, and items saved before it are not undone
        /// here. The success message only appears after every CST and classification has been
        /// processed.
        /// </summary>
        private async Task btnImportarWEB_ClickAsync(object sender, EventArgs e)
        {
            try
            {
                // The certificate number from system configuration is passed as the thumbprint.
                // Each returned item is one CST carrying its own ClassificacoesTributarias
                // collection.
                var classtrib = await UTEIS.ClassTribService.ObterClassTribPorThumbprintAsync(POJOS.ConfiguracaoSistema.acbr_numero_certificado);

                foreach (var item in classtrib)
                {

                    // CST
                    var cst = new POJOS.TribCst
                    {
                        cst_codigo = item.CST,
                        cst_descricao = item.DescricaoCST,
                        ind_gDif = item.IndDif,
                        ind_gIBSCBS = item.IndIBSCBS,
                        ind_gIBSCBSMono = item.IndIBSCBSMono,
                        ind_gRed = item.IndRealAliq,
                        ind_gTransfCred = item.IndTransfCred,
                        IndRedBC = item.IndRedBC,
                        IndAjusteCompet = item.IndAjusteCompet,

                    };

                    // Each line is logged before its save, so when a failure occurs the last line
                    // in the log names the CST or classification that was being processed.
                    UteisForms.ArquivoLog(LogTabelasReforma, " item.CST :" + item.CST);
                    // The CST is written before the loop over its classifications, and every
                    // classification row repeats this item's CST code and description.
                    SalvarCST(cst);

                    foreach (var cclass in item.ClassificacoesTributarias)
                    {
                        var classTrib = new POJOS.TribCClasstrib
                        {
                            cst_codigo = item.CST,
                            cst_descricao = item.DescricaoCST,
                            ind_credito_pres = cclass.IndCredPresOper,
                            cclasstrib_codigo = cclass.cClassTrib,
                            cclasstrib_desc = cclass.DescricaoClassTrib,
                            cclasstrib_nome = cclass.DescricaoClassTrib,
                            indBPe = cclass.IndBP,
                            indBPeTM = cclass.IndBPETM,
                            indCTe = cclass.IndCTe,
                            indNFe = cclass.IndNFe,
                            indNFSe = cclass.IndNFSe,
                            ind_mono = cclass.MonofasiaPadrao,
                            ind_mono_dif = cclass.MonofasiaDiferimento,
                            ind_mono_reten = cclass.MonofasiaSujeitaRetencao,
                            ind_mono_ret = cclass.MonofasiaRetidaAnt,
                            tipo_aliquota = cclass.TipoAliquota,
                            pred_ibs = cclass.pRedIBS,
                            pred_cbs = cclass.pRedCBS,
                        };

                        // The classification name and description fields are both filled from
                        // DescricaoClassTrib.
                        UteisForms.ArquivoLog(LogTabelasReforma, " c.cClassTrib :" + cclass.cClassTrib);
                        SalvarCClassTrib(classTrib);
                    }


                }

                MessageBox.Show("Atualização realizada com sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTabelasReforma, " btnImportarWEB_ClickAsync - erro :" + ex.Message);
                MessageBox.Show("ERRO " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// grava o registro na tabela TribC_Cst, inserindo ou atualizando conforme exista o codigo
        /// </summary>
        private void SalvarCST(POJOS.TribCst obj)
        {
            try
            {
                bool InserirCamposFiscais = true;
                bool existeNoBanco = LocalizaTribCST(obj.cst_codigo);

                if (existeNoBanco) // jah tem o CST na base
                {
                    InserirCamposFiscais = false;
                }

                if (InserirCamposFiscais)
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection connection = conn.Open())
                    {
                        TribCstDAO tribCstDAO = new TribCstDAO(connection);
                        tribCstDAO.InserirRegistro(obj);
                    }
                }
                else // atualizar
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection connection = conn.Open())
                    {
                        TribCstDAO tribCstDAO = new TribCstDAO(connection);
                        tribCstDAO.AtualizarRegistro(obj);
                    }
                }
            }
            catch (Exception ex)
            {

                // The bare throw keeps the original stack trace, so the click handler's catch logs
                // and displays the error.
                throw;
            }
        }

        /// <summary>
        /// A classification is identified by the pair of its cClassTrib code and its CST code, so
        /// the same cClassTrib under two CSTs gives two separate rows.
        /// </summary>
        private void SalvarCClassTrib(POJOS.TribCClasstrib obj)
        {
            try
            {
                bool InserirCamposFiscais = true;
                long id = LocalizaTribCClassTrib(obj.cclasstrib_codigo, obj.cst_codigo);

                // A lookup result of 0 means not found. Only a positive id selects the update
                // path.
                if (id > 0) // jah tem o cClassTrib na base
                {
                    InserirCamposFiscais = false;
                }

                if (InserirCamposFiscais)
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection connection = conn.Open())
                    {
                        TribCClasstribDAO tribCstDAO = new TribCClasstribDAO(connection);
                        tribCstDAO.InserirRegistro(obj);
                    }
                }
                else // atualizar
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection connection = conn.Open())
                    {
                        TribCClasstribDAO tribCstDAO = new TribCClasstribDAO(connection);
                        // The id found by the lookup is copied into the object before the update;
                        // for example, a lookup returning 15 makes the update target the row with
                        // cclasstrib_id 15.
                        obj.cclasstrib_id = id;
                        tribCstDAO.AtualizarRegistro(obj);
                    }
                }
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        /// <summary>
        /// Localiza registro tabela TribCClasstrib
        /// </summary>
        /// <returns> Id do registro, ou 0 se nao existir</returns>
        public long LocalizaTribCClassTrib(string codigo, string cstCodigo)
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();

                using (SqlConnection connection = conn.Open())
                {
                    TribCClasstribDAO operDAO = new TribCClasstribDAO(connection);
                    var obj = operDAO.LocalizarRegistro(codigo, cstCodigo);

                    if (obj != null)
                    { return obj.cclasstrib_id; }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return 0;
        }


        /// <summary>
        /// Returns true when TribCstDAO.LocalizarRegistro returns a record for the code and false
        /// when it returns null. Connection and query errors are rethrown rather than treated as
        /// not found.
        /// </summary>
        public bool LocalizaTribCST(string codigo)
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();

                using (SqlConnection connection = conn.Open())
                {
                    TribCstDAO operDAO = new TribCstDAO(connection);
                    var obj = operDAO.LocalizarRegistro(codigo);

                    if (obj != null)
                    { return true; }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return false;
        }

        private void btnImportarWEB_Click(object sender, EventArgs e)
        {
            // The returned Task is not awaited, so the click returns at the first await and the UI
            // stays responsive while the download runs. Errors are handled inside the async
            // method's own catch. The null arguments are never read.
            btnImportarWEB_ClickAsync(null, null);
        }
    }

}
