/*
 * Names a history entry by integer id, with nullable creation and change dates and user ids.
 */
using System;

namespace POJOS
{
    public class Historico
    {
        
         public int historico_id{get;set;}
         public string nome_historico{get;set;}
         public DateTime ? data_cadastro{get;set;}
         public DateTime ? data_ultima_alteracao{get;set;}
         public int usuario_cadastro_id{get;set;}
         public int usuario_alteracao_id{get;set;}
    }
}
