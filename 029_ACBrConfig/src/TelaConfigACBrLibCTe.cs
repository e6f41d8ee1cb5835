/*
 * Gives the base screen the CT-e library and its nineteen settings from the CTe, DFe and DACTE
 * sections, in the grid order.
 */
using ACBrLib.Core;

namespace ACBrConfig
{
    /// <summary>Settings of the CT-e library (ACBrCTe.ini).</summary>
    public class TelaConfigACBrLibCTe : TelaConfigACBrLib
    {
        public TelaConfigACBrLibCTe() : base("Configuração ACBrLib CT-e") { }
        /// <summary>
        /// Uses the shared instance, so saved values also reach the one the program sends with.
        /// </summary>
        protected override ACBrLibBase Lib => CarregaLibsImpressao.ACBrCTe_imp;
        protected override string[] Chaves => new[] { "CTe.Ambiente", "CTe.VersaoDF", "CTe.ModeloDF", "CTe.Timeout", "CTe.PathSchemas", "CTe.PathCTe",
            "CTe.PathEvento", "CTe.SalvarGer", "CTe.SepararPorCNPJ", "CTe.SepararPorModelo", "CTe.SepararPorMes", "DFe.UF", "DFe.ArquivoPFX",
            "DFe.DadosPFX", "DFe.Senha", "DFe.NumeroSerie", "DACTE.TipoDACTe", "DACTE.PathLogo", "DACTE.PathPDF" };
    }
}
