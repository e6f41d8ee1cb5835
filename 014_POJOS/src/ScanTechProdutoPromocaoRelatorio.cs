/*
 * Holds one report row that joins a sold item to its ScanTech promotion. It has plain settable
 * properties and no logic, so a reader fills it column by column and no member depends on another.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// ScanTech promotion report line: sale of a product with its promotion.
    /// </summary>
    public class ScanTechProdutoPromocaoRelatorio
    {
        /// <summary>
        /// Nullable, so a row with no sale date stays null instead of becoming DateTime.MinValue.
        /// </summary>
        public DateTime? data_saida { get; set; }
        public string numero_nota { get; set; }
        public string serie { get; set; }
        public int produto_id { get; set; }
        public string ean { get; set; }
        public string nome_produto { get; set; }
        public decimal quantidade { get; set; }
        public decimal preco_venda { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal preco_venda_padrao { get; set; }
        public string tipo_promocao { get; set; }
        public string ativo { get; set; }
        public DateTime? vigencia_inicial { get; set; }
        public DateTime? vigencia_final { get; set; }
    }
}
