/*
 * Mixes an inventory header (id, name, date, company and audit fields) with one product line's
 * Ean, quantity, values and tax fields in a single flat type.
 */
using System;

namespace POJOS
{
    public class Inventario
    {
        public string Ean { get; set; }
        public int Unidade { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// ValorTotal is stored rather than derived here from Quantidade and Valor, so whoever
        /// fills it must keep the three consistent.
        /// </summary>
        public decimal ValorTotal { get; set; }
        
         public int empresa_id{get;set;}
         public int inventario_id{get;set;}
         public string nome_inventario{get;set;}
         public DateTime? data_inventario{get;set;}
         public DateTime ? data_cadastro{get;set;}
         public DateTime ? data_ultima_alteracao{get;set;}
         public int usuario_cadastro_id{get;set;}
         public int usuario_alteracao_id{get;set;}

         public int produto_id { get; set; }
         public string nome_produto { get; set; }
         public string ncm { get; set; }
         public string cst { get; set; }
         public decimal Aliquota_ICMS { get; set; }
         public decimal ReducaoBaseCalc { get; set; }
       
        public string sigla_saida { get; set; }
    }
}
