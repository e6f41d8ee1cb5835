/*
 * Business layer for ECF tax rate records (AliquotaEcf), between Windows Forms screens and
 * AliquotaEcfDAO. Each public operation opens its own SqlConnection through ConexaoSql, checks the
 * logged-in user's rights with UteisForms.Permissoes and calls the DAO. It then writes an
 * AuditoriaDAO entry and shows the result in a MessageBox. Deleting first counts the products that
 * use the rate and refuses while any exist. Saving runs the form check, then the duplicate check
 * on cod_aliquota_ecf, then an update or insert. No state is kept between calls; ids come from the
 * static ConfigRetaguarda and UteisEmpresa members.
 */
using POJOS;
using System;
using DB;
using DAO;
using System.Windows.Forms;


using System.Data.SqlClient;


using UTEIS;
using Newtonsoft.Json.Linq;

using System.Net.Http;
using System.Runtime.Serialization.Json;

namespace BLL
{
    public class AliquotaEcfBll : IBLL<AliquotaEcf>
    {

        /// <summary>
        /// Nothing to release, since every method opens and disposes its own connection.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Steps run in this order: product count, delete permission, then delete with audit. The
        /// count runs even for a user who lacks the delete right, so such a user is told about
        /// linked products before being told about access.
        /// </summary>
        public bool ExcluirRegistro(AliquotaEcf model, string NomeForm)
        {
            bool excluir = false;
            try
            {
                // Any nonzero count blocks the delete. For example, 3 products using this rate
                // give a warning naming 3 and a false result, with no connection opened for the
                // delete.
                int quantprodutoaliquota = VerificaRelacionamentoAliquota(model.aliquota_ecf_id);
                if (quantprodutoaliquota != 0)
                {
                    MessageBox.Show("Não é possivel excluir alíquota! \n\n\n Existem " + quantprodutoaliquota + " produtos com esta alíquota!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection cx = new ConexaoSql().Open())
                {
                    excluir = (new AliquotaEcfDAO(cx)).ExcluirRegistro(model);
                    // Delete audit entries carry operation code "2"; the text uses aliquota_ecf_id
                    // and nome_aliquota_ecf from the model passed in.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Alíquota", "Excluir o registro : " + model.aliquota_ecf_id + " com descrição : " + model.nome_aliquota_ecf,
                        NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.aliquota_ecf_id + " com descrição : " + model.nome_aliquota_ecf + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return excluir;
        }


        /// <summary>
        /// Opens a connection of its own, separate from the one ExcluirRegistro later opens for the
        /// delete. It returns the DAO's product count for the rate id, where 0 means no product is
        /// linked.
        /// </summary>
        public int VerificaRelacionamentoAliquota(int alquota_ecf_id)
        {
            int valida = 0;
            try
            {
                ConexaoSql cn = new ConexaoSql();
                using (SqlConnection cx = cn.Open())
                {
                    valida = new AliquotaEcfDAO(cx).LocalizarProdutosPorAliquotaId(alquota_ecf_id);
                    cn.Close();


                }
            }
            catch (Exception ex)
            {



                throw ex;
            }
            return valida;
        }

        /// <summary>
        /// Returns null for an empty Id or one that UteisForms.ValidaConvertStringTOInt rejects,
        /// without a database call; otherwise it returns the DAO's result for the parsed number, so
        /// "7" looks up id 7.
        /// </summary>
        public AliquotaEcf LocalizarRegistro(string Id)
        {
            AliquotaEcf model = null;
            if (Id == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql cn = new ConexaoSql();
                    using (SqlConnection cx = cn.Open())
                    {
                        model = new AliquotaEcfDAO(cx).LocalizarRegistro(int.Parse(Id));
                        cn.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }

        /// <summary>
        /// Returns true only after a successful update or insert. A failed form check, a duplicate
        /// code or a missing permission each return false. _acao equal to "alterar" updates, and
        /// any other value inserts.
        /// </summary>
        public bool SalvarRegistro(AliquotaEcf model, string _acao, System.Windows.Forms.Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false; //validar obrigatoriedade de campos;

            // The uniqueness check is on cod_aliquota_ecf, while the messages and audit text below
            // show nome_aliquota_ecf. It runs outside the try, so its exceptions skip the error
            // log.
            if (UteisForms.ValidarDuplicidade("aliquota_ecf_id", model.aliquota_ecf_id.ToString(), "cod_aliquota_ecf", "aliquota_ecf", model.cod_aliquota_ecf))
            {
                MessageBox.Show("Alíquota : " + model.cod_aliquota_ecf + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false; //validar duplicidade;
            }

            bool inserido = false;
            try
            {
                ConexaoSql cn = new ConexaoSql();
                using (SqlConnection cx = cn.Open())
                {
                    AliquotaEcfDAO dao = new AliquotaEcfDAO(cx);

                    if (_acao == "alterar")
                    {
                        // Update needs permission code "A" for this form and login; the insert
                        // branch needs "I".
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            dao.AtualizarRegistro(model);
                            // Update audits use operation code "1" and inserts use "0", so the
                            // audit trail tells the two apart.
                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Alíquota", "Alterou o registro : " + model.aliquota_ecf_id + " com descrição : " + model.nome_aliquota_ecf,
                                NomeForm, "1", UteisEmpresa.IdEmpresa);
                            MessageBox.Show("Registro : " + model.aliquota_ecf_id + " com descrição : " + model.nome_aliquota_ecf + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            inserido = true;
                        }
                        else
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returning here still disposes the connection through the using
                            // block.
                            return false;
                        }
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            dao.InserirRegistro(model);
                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Alíquota", "Inseriu o registro : " + model.aliquota_ecf_id + " com descrição : " + model.nome_aliquota_ecf,
                                NomeForm, "0", UteisEmpresa.IdEmpresa);
                            MessageBox.Show("Registro : " + model.aliquota_ecf_id + " com descrição : " + model.nome_aliquota_ecf + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            inserido = true;
                        }
                        else
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                    }
                    cn.Close(); //fechar conexão;
                }
            }
            catch (Exception e)
            {
                // The error is logged through MsgErroException and then rethrown, so a database
                // failure reaches the caller as an exception, not as false.
                MsgErroException.GeraMsgException("Metodo : AliquotaEcfBll.SalvarRegistro" + "\n" + " Erro :" + e.Message);
                throw e;
            }
            return inserido;
        }

        /// <summary>
        /// The model is ignored; the result is false when the form is null or when
        /// UteisForms.campoObrigatorio returns false for it, and true otherwise.
        /// </summary>
        public bool ValidaSalvar(AliquotaEcf model, System.Windows.Forms.Form NomeForm)
        {

            if (NomeForm == null)
                return false;
            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }
    }
}
