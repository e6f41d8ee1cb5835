using ACBrLib.Core;
using ACBrLib.Core.DFe;
using ACBrLib.CTe;
using ACBrLib.MDFe;
using ACBrLib.NFe;

namespace ACBrConfig
{
    /// <summary>
    /// Holds the ACBrLib instances the programs print and transmit with, one of each per process.
    /// Each reads its own configuration file beside the program (ACBrNFe.ini, ACBrCTe.ini,
    /// ACBrMDFe.ini, the files the terminal settings screen writes). An instance is created on
    /// first use, so a program that never called IniciliaLibs still gets one.
    /// </summary>
    public static class CarregaLibsImpressao
    {
        static ACBrNFe nfe;
        static ACBrCTe cte;
        static ACBrMDFe mdfe;

        internal static ACBrNFe ACBrNFe_imp => nfe ?? (nfe = new ACBrNFe("", ""));
        public static ACBrCTe ACBrCTe_imp => cte ?? (cte = new ACBrCTe("", ""));
        public static ACBrMDFe ACBrMDFe_imp => mdfe ?? (mdfe = new ACBrMDFe("", ""));

        /// <summary>Loads the three libraries at log-in, so the first sale does not pay for it.</summary>
        public static void IniciliaLibs()
        {
            var a = ACBrNFe_imp; var b = ACBrCTe_imp; var c = ACBrMDFe_imp;
        }

        /// <summary>Releases the libraries when the program closes.</summary>
        public static void DescarregaLibs()
        {
            nfe?.Dispose(); cte?.Dispose(); mdfe?.Dispose();
            nfe = null; cte = null; mdfe = null;
        }

        /// <summary>Reads every loaded library's configuration file again.</summary>
        public static void LoadConfigLibs()
        {
            nfe?.ConfigLer(); cte?.ConfigLer(); mdfe?.ConfigLer();
        }

        /// <summary>
        /// Saves the NF-e/NFC-e emission type (tpEmis: "1" normal ... "9" offline contingency) in the
        /// library's file, so a LoadConfigLibs that follows keeps it.
        /// </summary>
        public static void AlterarModoEnviarNFe(string TpEmis)
        {
            int tp;
            if (!int.TryParse(TpEmis, out tp) || tp < 1) tp = 1;
            ACBrNFe_imp.ConfigGravarValor(ACBrSessao.NFe, "FormaEmissao", (TipoEmissao)(tp - 1));
            ACBrNFe_imp.ConfigGravar();
        }
    }
}
