namespace DAO
{
    public partial class ProdutoPromocaoDAO
    {
        /// <summary>
        /// Sets the Mercadapp offer flag of every promotion item (after an offer file was sent).
        /// </summary>
        public void AtualizaFlagOfertaMercadapp(string Envio)
        {
            ComandoSql.Executar(_connection, "UPDATE produtos_promocao SET envio_mercadapp = @envio WHERE ISNULL(envio_mercadapp, '') <> @envio", null, "@envio", Envio);
        }
    }
}
