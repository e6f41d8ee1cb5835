using System;

namespace POJOS.Utils
{
    /// <summary>
    /// Delivery choice of a pre-sale item. Retirar_no_Local (1) and Domicilio (2) are the delivery
    /// types the delivery screens query; Imediato (0) means the goods leave with the customer and
    /// need no delivery.
    /// </summary>
    public enum EnumEntrega
    {
        Imediato = 0,
        Retirar_no_Local = 1,
        Domicilio = 2
    }
}
