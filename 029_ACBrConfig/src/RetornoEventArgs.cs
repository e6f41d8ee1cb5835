using System;

namespace ACBrConfig
{
    /// <summary>Outcome of one transmission step: whether it succeeded and the library's raw answer (INI text).</summary>
    public class RetornoEventArgs : EventArgs
    {
        public bool Sucesso { get; set; }
        public string Retorno { get; set; }
    }
}
