namespace RenmeRex.Controler
{
    /// <summary>
    /// Wraps a batch of product groups under a "ProductGroup" key, as products go under "Product"
    /// and users under "Users" (see POJOS.RenmeRexProductWrapper).
    /// </summary>
    public class w<T>
    {
        public w(T dados) { ProductGroup = dados; }

        public T ProductGroup { get; }
    }
}
