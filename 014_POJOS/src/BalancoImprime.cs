using System;

namespace POJOS
{
    /// <summary>
    /// Product line of the printed stock count: the same row as InventarioImprime, under the
    /// name the stock count and inventory screens use.
    /// </summary>
    public class BalancoImprime : InventarioImprime
    {
    }
}
