/*
 * One product counted in an inventory and joined by inventario_id, holding Ean, name, cost,
 * quantity and the creation audit only, with no change-date fields.
 */
using System;

namespace POJOS
{
    public class InventarioProduto
    {
        
         public int inventario_produto_id{get;set;}
         public int inventario_id{get;set;}
         public int produto_id{get;set;}
         public string Ean{get;set;}
         public string NomeProduto{get;set;}
         public decimal preco_custo{get;set;}
         public decimal quantidade{get;set;}
         public DateTime ? data_cadastro{get;set;}
         public int usuario_cadastro_id{get;set;}
    }
}
