namespace UTEIS
{
    /// <summary>
    /// One tax benefit that may apply to a product, as listed by
    /// UteisReformaTributaria.BeneficioProdutoService.ListarBeneficiosCandidatosParaProduto.
    /// </summary>
    public class BeneficioDto
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Tipo { get; set; }
        public string BaseLegal { get; set; }
    }
}
