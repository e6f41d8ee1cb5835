using System;

namespace POJOS
{
    /// <summary>
    /// Scale model and the folder its load file is written to.
    /// </summary>
    public class BalancaModelo
    {
        public string Modelo { get; set; }
        public string Caminho { get; set; }
    }
}
