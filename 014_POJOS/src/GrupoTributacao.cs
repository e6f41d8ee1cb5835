/*
 * Names a tax group and links it by aliquota_ecf_id, with nullable audit dates and user ids.
 */
using System;

namespace POJOS
{
    public class GrupoTributacao
    {
        
         public int grupo_tributacao_id{get;set;}
         public string nome_grupo{get;set;}
        
         public int aliquota_ecf_id { get; set; }

         public DateTime? data_cadastro{get;set;}
         public DateTime? data_ultima_alteracao{get;set;}
         public int usuario_cadastro_id{get;set;}
         public int usuario_alteracao_id{get;set;}
    }
}
