using POJOS;

namespace RenmeRex
{
    /// <summary>
    /// Same as MERCADAPP.Mercadapp_csv_stock but in the RenmeRex namespace.
    /// </summary>
    public class Mercadapp_csv_stock : ProdutoEstoque
    {
        public string ean_principal { get; set; }
    }
}
