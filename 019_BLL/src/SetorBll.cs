/*
 * Setor records are saved, deleted and looked up here through SetorDAO, with every data method
 * opening its own SqlConnection in a using block. Saving adds a duplicate-name check before the
 * sequence of permission check, DAO call, audit row and confirmation MessageBox. Audit rows take
 * the user id from the model's usuario_alteracao_id, so callers must fill it before saving or
 * deleting.
 */
using POJOS;
using System;
using UTEIS;
using System.Windows;
using DB;
using DAO;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace BLL
{
    public class SetorBll : IBLL<Setor>, IDisposable
    {
         /// <summary>
         /// Empty; the class has no fields to release.
         /// </summary>
         public void
        Dispose()
        {
        }

         /// <summary>
         /// A denied "D" permission stops with a message and false before any connection opens;
         /// otherwise the DAO's delete result is returned.
         /// </summary>
         public bool ExcluirRegistro(Setor model, string NomeForm)
         {
             Boolean resultado = false;
             try
             {
                 if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                 {
                     MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                     return false;
                 }

                 ConexaoSql ObjConexao = new ConexaoSql();
                 using (SqlConnection con = ObjConexao.Open())
                 {
                     SetorDAO _acao = new SetorDAO(con);
                     resultado = _acao.ExcluirRegistro(model);

                     // The audit user comes from the model, not from ConfigRetaguarda, and the
                     // description shows setor_id and nome_setor.
                     AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Setor", "Excluir o registro : " + model.setor_id.ToString() + " com descrição : " + model.nome_setor, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                     MessageBox.Show("Registro : " + model.setor_id.ToString() + " com descrição : " + model.nome_setor + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                 }
             }

             catch (Exception ex)
             {
                 throw ex;
             }
             return resultado;
         }

         /// <summary>
         /// An empty or non-numeric Id gives null without a query.
         /// </summary>
         public Setor LocalizarRegistro(string Id)
         {
             Setor localizar = null;
             if (Id == "") return localizar;
             try
             {
                 if (UteisForms.ValidaConvertStringTOInt(Id))
                 {
                     ConexaoSql ObjConexao = new ConexaoSql();
                     using (SqlConnection con = ObjConexao.Open())
                     {
                         localizar = new SetorDAO(con).LocalizarRegistro(int.Parse(Id));
                         ObjConexao.Close();
                     }
                 }
             }

             catch (Exception ex)
             {
                 throw ex;
             }
             return localizar;
         }
         /// <summary>
         /// Steps run in a fixed order: form validation, duplicate check, then connection,
         /// permission and write. The first two come before SetorDAO is created, so a blocked save
         /// never reaches it.
         /// </summary>
         public bool SalvarRegistro(Setor model, string _acao, Form Form, string NomeForm)
         {

             if (ValidaSalvar(model,Form) == false)
                 return false;

             // ValidarDuplicidade gets the key column and this record's setor_id along with the
             // name column, table and nome_setor; a true result stops the save with a message
             // naming the sector.
             if (UteisForms.ValidarDuplicidade("setor_id", model.setor_id.ToString(), "nome_setor", "setor", model.nome_setor) == true)
             {
                 MessageBox.Show("Setor : " + model.nome_setor + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                 return false;
             }

             Boolean resultado = false;
             try
             {
                 ConexaoSql ObjConexao = new ConexaoSql();
                 using (SqlConnection con = ObjConexao.Open())
                 {
                     SetorDAO GeraAcao = new SetorDAO(con);

                     // Only "alterar" updates; any other _acao, null included, inserts. Each
                     // branch checks its own permission code, "A" or "I", after the connection is
                     // open.
                     if (_acao == "alterar")
                     {
                         if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                         {
                             MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                             return false;
                         }

                         GeraAcao.AtualizarRegistro(model);

                         AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Setor", "Alterou o registro : " + model.setor_id.ToString() + " com descrição : " + model.nome_setor, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                         MessageBox.Show("Registro : " + model.setor_id.ToString() + " com descrição : " + model.nome_setor + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                         resultado = true;
                     }
                     else
                     {
                         if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                         {
                             MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                             return false;
                         }

                         GeraAcao.InserirRegistro(model);

                         // Insert audit uses action code "0", update "1" and delete "2".
                         AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Setor", "Inseriu o registro : " + model.setor_id.ToString() + " com descrição : " + model.nome_setor, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                         MessageBox.Show("Registro : " + model.setor_id.ToString() + " com descrição : " + model.nome_setor + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                         resultado = true;
                     }
                     ObjConexao.Close();
                 }    
             }
             catch (Exception ex)
             {
                 // Logs through MsgErroException with this method's name, then rethrows.
                 MsgErroException.GeraMsgException("Metodo : SetorBll.SalvarRegistro\n Erro :" + ex.Message);
                 throw ex;
             }
             return resultado;
         }

         /// <summary>
         /// Only the form is checked: null fails, otherwise campoObrigatorio decides; the model is
         /// not used.
         /// </summary>
         public bool ValidaSalvar(Setor model, Form NomeForm)
         {
             if (NomeForm == null) return false;
             if (UteisForms.campoObrigatorio(NomeForm) == false) return false;
             return true;
         }
    }
}
