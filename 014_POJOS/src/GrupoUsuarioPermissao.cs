/*
 * One permission row tying a user group to a form, holding insert, update, delete, query, report
 * and audit rights and the menu flags as strings.
 */
namespace POJOS
{
    public class GrupoUsuarioPermissao
    {
        
         public int grupo_usuario_permissao_id{get;set;}
         public int grupo_usuario_id{get;set;}
         public string nome_form{get;set;}
         public string insere{get;set;}
         public string atualiza{get;set;}
         public string deleta{get;set;}
         public string consulta{get;set;}
         public string relatorio{get;set;}
         public string auditoria{get;set;}
         public string nome { get; set; }
         public string permitir { get; set; }
         public string menu  { get; set; }
       
    }
}
