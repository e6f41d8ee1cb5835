/*
 * Checks a state registration number against a state code through one shared ACBrValidador,
 * formatting the number first and returning false on an empty state or any exception.
 */
using System;
using ACBrFramework.Validador;

namespace ACBrFrameworkHelper
{
    public static class ACBrFrameworValidador
    {
        /// <summary>
        /// Static and shared, so each call overwrites its properties.
        /// </summary>
        static ACBrValidador aCBrValidador1 = new ACBrValidador();
        private static string Formatar(string IE)
        {
            aCBrValidador1.Documento = IE;
            return aCBrValidador1.Formatar();
        }
        public static bool ValidaInscricaoEstadual(string IE,string UF)
        {
            // Set before Formatar, so formatting uses the registration rules.
            aCBrValidador1.TipoDocto = ValTipoDocto.docIE;
            try
            {
                // A null state passes this check.
                if (UF == "")
                {
                    return false;
                }
                IE = Formatar(IE);
                aCBrValidador1.Documento = IE;
                aCBrValidador1.Complemento = UF;
                if (aCBrValidador1.Validar())
                { return true; }
                else
                { return false; }
            }
            catch (Exception ex)
            { return false; }
        }
    }
}
