/*
 * Nests a single pdv_number string inside an Order held by send_number_order.
 */
namespace RenmeRex
{
    public class Order
    {
        public string pdv_number {
            get;
            set;
        }
    }

    public class send_number_order
    {
        public Order order
        {
            get;
            set;
        }
    }
}
