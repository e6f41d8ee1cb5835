/*
 * One delivery event under an Entrega, joined by entrega_id, recording the quantity handed over,
 * its date, the driver name, a note, a status and audit fields.
 */
using System;

namespace POJOS
{
    public class EntregaItem
    {
        
         public int entrega_item_id{get;set;}
         public int entrega_id{get;set;}
         public decimal quantidade{get;set;}
         public DateTime? data_entrega{get;set;}
         public string observacao{get;set;}
         public string status_entrega{get;set;}
         public DateTime? data_cadastro{get;set;}
         public int usuario_cadastro_id{get;set;}
         public DateTime? data_ultima_alteracao{get;set;}
         public int usuario_alteracao_id{get;set;}
         public int produto_id{get;set;}
         public string nome_motorista { get; set; }

    }
}
