/*
 * Logic-free summary record of counts as ints and amounts as decimals, tagged with a cnpj_empresa
 * string.
 */
namespace POJOS
{
    public class InfoVendasMobile
    {
        /// <summary>
        /// codvendedor and cliente_principal are int ids; 0 is what an unset one reads as.
        /// </summary>
        public  int  codvendedor { get; set; }
        public  int mix_clientes { get; set; }
        public  int clientes_atendido { get; set; }
        public  int clientes_inadimplentes { get; set; }
        public  decimal total_inadimplencia { get; set; }
        public  decimal total_receber { get; set; }
        public  int cliente_principal { get; set; }
        public  decimal venda_cliente_principal { get; set; }
        public  string produto_mais_vendido { get; set; }
        public  decimal quantidade_vendida { get; set; }
        public  int mix_produtos { get; set; }
        /// <summary>
        /// produto_vendido is an int while produto_mais_vendido is a string; the class keeps no
        /// link between them, nor between total_vendas and total_comissao.
        /// </summary>
        public  int produto_vendido { get; set; }
        public  decimal total_vendas { get; set; }
        public  decimal total_comissao { get; set; }
        public  int quantidade_pedidos { get; set; }
        public  string cnpj_empresa { get; set; }
    }
}
