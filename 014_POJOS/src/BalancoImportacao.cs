using System;

namespace POJOS
{
    /// <summary>
    /// Product line read from a stock count file: the same row as InventarioImportacao, under the
    /// name the stock count import uses.
    /// </summary>
    public class BalancoImportacao : InventarioImportacao
    {
    }
}
