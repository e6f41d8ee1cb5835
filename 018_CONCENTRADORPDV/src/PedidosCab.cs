namespace CONCENTRADORPDV
{
    /// <summary>
    /// One order header as the orders service sends it (json_recebepedidos_cab, list "pedidos_cab").
    /// Every field is text, as Clientes: tipo "0" makes a pre-sale, any other a quote; data starts
    /// with the day (its first 10 characters join the items to the header).
    /// </summary>
    public class PedidosCab
    {
        public string idpedido { get; set; }
        public string codvendedor { get; set; }
        public string codcliente { get; set; }
        public string data { get; set; }
        public string tipo { get; set; }
        public string tipo_preco { get; set; }
        public string codcondpagto { get; set; }
        public string observacao { get; set; }
        public string cpf_cnpj { get; set; }
        public string nomecliente { get; set; }
        public string rg_inscricao { get; set; }
        public string endereco { get; set; }
        public string numero { get; set; }
        public string bairro { get; set; }
        public string cidade { get; set; }
        public string uf { get; set; }
        public string cep { get; set; }
        public string telefone { get; set; }
        public string email { get; set; }
    }
}
