namespace FORMSNFCE
{
    /// <summary>
    /// Till helpers shared by FrmCaixa and FrmFechamentoCupom.
    /// </summary>
    public static class UteisFORMSNFCE
    {
        /// <summary>
        /// A discount percentage is allowed when it does not exceed the maximum allowed percentage.
        /// </summary>
        public static bool verificarDesconto(decimal percentualDesconto, decimal percentualMaximo)
        {
            return percentualDesconto <= percentualMaximo;
        }
    }
}
