/*
 * Sends store data (coupons, cancellations, operators and products) to the /v2 endpoints through
 * the shared ApiClient's synchronous Post path. Each call returns the server's reply parsed as
 * ConfirmResponse.
 */
using System.Collections.Generic;

namespace SolveVio
{
    public class ERPDataManager
    {
        public readonly SolveVioClient client;
        public ERPDataManager(SolveVioClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Wraps the coupon in an object, so the body is {"coupon": value}.
        /// </summary>
        public ConfirmResponse CancelarCupom(string coupon)
        {
            var body = new Dictionary<string, object>
            {
                {"coupon", coupon}
            };

            return client.api.Post<ConfirmResponse>($"/v2/coupons-cancellation", body);
        }

        /// <summary>
        /// The list is posted as a bare JSON array, while the single-coupon overload posts one
        /// object to a different endpoint.
        /// </summary>
        public ConfirmResponse EnviarCupons(List<CupomForm> cupons)
        {

            return client.api.Post<ConfirmResponse>($"/v2/coupons-list", cupons);
        }

        public ConfirmResponse EnviarCupons(CupomForm cupom)
        {

            return client.api.Post<ConfirmResponse>($"/v2/coupons", cupom);
        }

        /// <summary>
        /// Operators, like products below, go under a named key rather than as a bare array.
        /// </summary>
        public ConfirmResponse Operadores(List<Operador> operadores)
        {
            var body = new Dictionary<string, object>
            {
                {"operators", operadores}
            };

            return client.api.Post<ConfirmResponse>($"/v2/operators", body);
        }

        public ConfirmResponse Produtos(List<Produto> produtos)
        {
            var body = new Dictionary<string, object>
            {
                {"products", produtos}
            };

            return client.api.Post<ConfirmResponse>($"/v2/products", body);
        }
        
    }
}
