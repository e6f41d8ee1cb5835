/*
 * Gives the base screen the MDF-e library and its nineteen settings from the MDFe, DFe and DAMDFE
 * sections, listed in the order the grid shows them.
 */
using ACBrLib.Core;

namespace ACBrConfig
{
    /// <summary>Settings of the MDF-e library (ACBrMDFe.ini).</summary>
    public class TelaConfigACBrLibMDFe : TelaConfigACBrLib
    {
        public TelaConfigACBrLibMDFe() : base("Configuração ACBrLib MDF-e") { }
        /// <summary>
        /// This is the shared per-process instance, so values saved here change the library the
        /// program itself uses.
        /// </summary>
        protected override ACBrLibBase Lib => CarregaLibsImpressao.ACBrMDFe_imp;
        protected override string[] Chaves => new[] { "MDFe.Ambiente", "MDFe.VersaoDF", "MDFe.FormaEmissao", "MDFe.Timeout", "MDFe.PathSchemas",
            "MDFe.PathMDFe", "MDFe.PathEvento", "MDFe.SalvarGer", "MDFe.SepararPorCNPJ", "MDFe.SepararPorModelo", "MDFe.SepararPorMes", "DFe.UF",
            "DFe.ArquivoPFX", "DFe.DadosPFX", "DFe.Senha", "DFe.NumeroSerie", "DAMDFE.TipoDAMDFe", "DAMDFE.PathLogo", "DAMDFE.PathPDF" };
    }
}
