// Stand-in for the ACBrLib device classes: ACBrLib.BAL.ACBrBAL (scale), ACBrLib.PosPrinter.ACBrPosPrinter
// (receipt printer) and ACBrLib.Boleto.ACBrBoleto. The program only configures the printer and the boleto
// here; the scale reads its weight from a file a tester writes, since no scale is attached.
using System;
using System.IO;
using ACBrLib.Core;
using ACBrLib.Core.BAL;
using ACBrLib.Core.Serial;

namespace ACBrLib.BAL
{
    public class ACBrBAL : ACBrLibBase
    {
        bool ativa, fechada;
        decimal ultimo;

        public ACBrBAL(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt) { Config = new BALConfig(this); }

        public BALConfig Config { get; }

        /// <summary>True once disposed.</summary>
        public bool IsClosed => fechada;

        public void Ativar() { if (fechada) throw new ObjectDisposedException("ACBrBAL"); ativa = true; }

        public void Desativar() => ativa = false;

        /// <summary>The weight in kg: the number in the file named by [BAL] ArqPeso (default ACBrBAL.peso beside the
        /// configuration file); with no file, or an empty one, nothing is on the scale and the weight is 0.</summary>
        public decimal LePeso(int MillisecTimeOut = 3000)
        {
            if (!ativa) throw new Exception("Balanca nao esta ativa");
            if (ConfigLerValor<ACBrBALModelo>(ACBrSessao.BAL, "Modelo") == ACBrBALModelo.balNenhum) throw new Exception("Modelo de balanca nao definido");
            var arq = Ler(ACBrSessao.BAL, "ArqPeso");
            arq = arq != "" ? Caminho(arq) : Path.Combine(Path.GetDirectoryName(ArquivoConfig), "ACBrBAL.peso");
            ultimo = File.Exists(arq) ? Dec(File.ReadAllText(arq)) : 0m;
            return ultimo;
        }

        public void SolicitarPeso() => LePeso();

        public decimal UltimoPesoLido() => ultimo;

        public override void Dispose() { ativa = false; fechada = true; }

        public class BALConfig
        {
            internal BALConfig(ACBrBAL bal) { Device = new DeviceConfig(bal); }
            public DeviceConfig Device { get; }
        }

        /// <summary>The serial settings of [BAL_DEVICE].</summary>
        public class DeviceConfig
        {
            readonly ACBrBAL bal;
            internal DeviceConfig(ACBrBAL bal) { this.bal = bal; }
            public SerialParity Parity => bal.ConfigLerValor<SerialParity>(ACBrSessao.BAL_DEVICE, "Parity");
            public SerialStopBytes Stop => bal.ConfigLerValor<SerialStopBytes>(ACBrSessao.BAL_DEVICE, "Stop");
            public SerialHandShake HandShake => bal.ConfigLerValor<SerialHandShake>(ACBrSessao.BAL_DEVICE, "HandShake");
        }
    }
}

namespace ACBrLib.PosPrinter
{
    /// <summary>Only its configuration is used by the program.</summary>
    public class ACBrPosPrinter : ACBrLibBase
    {
        public ACBrPosPrinter(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt) { }
    }
}

namespace ACBrLib.Boleto
{
    /// <summary>Only its configuration is used by the program.</summary>
    public class ACBrBoleto : ACBrLibBase
    {
        public ACBrBoleto(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt) { }
    }
}
