/*
 * Holds one product record as uppercase-keyed JSON, bound by Newtonsoft through the JsonProperty
 * attributes; it can be built empty or through a shortcut constructor.
 */
using Newtonsoft.Json;
using UTEIS;

namespace MERCAFACIL
{
    public class Produto : Base
    {

        [JsonProperty("ID")]
        public string Id { get; set; }

        [JsonProperty("GTIN")]
        public string Gtin { get; set; }

        [JsonProperty("NOME")]
        public string Nome { get; set; }

        [JsonProperty("ESTOQUE")]
        public decimal Estoque { get; set; }

        [JsonProperty("PRECO")]
        public decimal Preco { get; set; }

        [JsonProperty("PRECO_COM_DESCONTO")]
        public decimal PrecoComDesconto { get; set; }

        [JsonProperty("ATIVO")]
        public int Ativo { get; set; }

        [JsonProperty("DEPARTAMENTO_PAI")]
        public string DepartamentoPai { get; set; }

        [JsonProperty("DEPARTAMENTO")]
        public string Departamento { get; set; }

        /// <summary>
        /// Nullable, so these three stay null when absent instead of defaulting to 0.
        /// </summary>
        [JsonProperty("ESTOQUE_MINIMO")]
        public decimal? EstoqueMinimo { get; set; }

        [JsonProperty("LIMITE_ITEM_CARRINHO")]
        public int? LimiteItemCarrinho { get; set; }

        [JsonProperty("MARCA")]
        public string Marca { get; set; }

        [JsonProperty("PRODUTO_MAIOR_DE_IDADE")]
        public int? ProdutoMaiorDeIdade { get; set; }

        [JsonProperty("PRECO_ATACADO")]
        public decimal PrecoAtacado { get; set; }
        /// <summary>
        /// Parameterless constructor lets Newtonsoft create an instance and then set properties one
        /// by one.
        /// </summary>
        public Produto() { }
        /// <summary>
        /// Whole-number price and stock arguments widen to decimal, e.g. Preco 10 becomes 10m;
        /// fields not listed here keep their defaults, null or 0.
        /// </summary>
        public Produto(string Id, string Gtin, string Nome, int Estoque, int Preco, int PrecoComDesconto, int Ativo)
        {
            this.Id = Id;
            this.Gtin = Gtin;
            this.Nome = Nome;
            this.Estoque = Estoque;
            this.Preco = Preco;
            this.PrecoComDesconto = PrecoComDesconto;
            this.Ativo = Ativo;
        }
    }
}
