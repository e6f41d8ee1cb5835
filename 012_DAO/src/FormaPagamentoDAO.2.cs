namespace DAO
{
    public partial class FormaPagamentoDAO
    {
        /// <summary>
        /// Id of the payment method with this name, 0 when none.
        /// </summary>
        public int LocalizarIdPorNomeForma(string NomeForma)
        {
            var forma = LocalizarRegistroPorNomeForma(NomeForma);
            return forma == null ? 0 : forma.forma_pagamento_id;
        }
    }
}
