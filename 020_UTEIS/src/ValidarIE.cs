/*
 * Checks a registration number for a UF code by calling the native ConsisteInscricaoEstadual in
 * DllInscE32.dll, after stripping dots and hyphens.
 */
using System;
using System.Runtime.InteropServices;

namespace UTEIS
{
    public static class ValidarIE
    {
        public static class Campo
        {
            [DllImport("DllInscE32.dll", EntryPoint = "ConsisteInscricaoEstadual")]
            public extern static int ConsisteInscricaoEstadual(string cInsc, string cUF);

            public static bool IE(string Parametro1, string Parametro2)
            {
                // A native result of 0 gives true and any other value gives false; a null
                // Parametro1 throws before the call.
                if (ConsisteInscricaoEstadual(Parametro1.Replace(".", "").Replace("-", ""), Parametro2) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }
    }
}
