/*
 * A printer record tied to a sector by setor_id, holding its name and path as text plus audit
 * dates and user ids.
 */
using System;

namespace POJOS
{
    public class Impressora
    {
        
         public int impressora_id{get;set;}
         public int setor_id { get; set; }
         public string nome_impressora{get;set;}
         public string caminho_impressora{get;set;}
         public DateTime? data_cadastro{get;set;}
         public DateTime? data_ultima_alteracao{get;set;}
         public int usuario_cadastro_id{get;set;}
         public int usuario_alteracao_id{get;set;}
    }
}
