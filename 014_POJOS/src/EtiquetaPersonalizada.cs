/*
 * Holds up to five column slots, each spread over six string properties whose names end in
 * _coluna1 to _coluna5; a sixth slot would need six more properties. Everything, prices included,
 * is a string, so values arrive already formatted and cannot be summed or compared numerically
 * without parsing.
 */
namespace POJOS
{
    public class EtiquetaPersonalizada
    {
        //Primeira Coluna

        public  string ean_principal_coluna1 { get; set; }
        public  string referencia_coluna1 { get; set; }
        public  string nome_produto_coluna1 { get; set; }
        /// <summary>
        /// PrecoVenda_colunaN is text, not decimal, so its separator and any currency sign are
        /// whatever the filler wrote.
        /// </summary>
        public  string  PrecoVenda_coluna1 { get; set; }

        //Segunda Coluna

        public string ean_principal_coluna2 { get; set; }
        public string referencia_coluna2 { get; set; }
        public string nome_produto_coluna2 { get; set; }
        public string PrecoVenda_coluna2 { get; set; }
        
        //Terceira Coluna

        public string ean_principal_coluna3 { get; set; }
        public string referencia_coluna3 { get; set; }
        public string nome_produto_coluna3 { get; set; }
        public string PrecoVenda_coluna3 { get; set; }

        //Quarta Coluna

        public string ean_principal_coluna4 { get; set; }
        public string referencia_coluna4 { get; set; }
        public string nome_produto_coluna4 { get; set; }
        public string PrecoVenda_coluna4 { get; set; }

        //Quinta Coluna

        public string ean_principal_coluna5 { get; set; }
        public string referencia_coluna5 { get; set; }
        public string nome_produto_coluna5 { get; set; }
        public string PrecoVenda_coluna5 { get; set; }



        /// <summary>
        /// Quantidade and Preco_Promocao for each column sit here, apart from that column's other
        /// four properties, but follow the same suffix numbering.
        /// </summary>
        public string Quantidade_coluna1 { get; set; }
        public string Preco_Promocao_coluna1 { get; set; }
        public string Quantidade_coluna2 { get; set; }
        public string Preco_Promocao_coluna2 { get; set; }

        public string Quantidade_coluna3 { get; set; }

        public string Preco_Promocao_coluna3 { get; set; }

        public string Quantidade_coluna4 { get; set; }

        public string Preco_Promocao_coluna4 { get; set; }
        public string Quantidade_coluna5 { get; set; }

        public string Preco_Promocao_coluna5 { get; set; }
    }
}
