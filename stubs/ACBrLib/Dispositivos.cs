// Stand-in for the ACBrLib device classes: ACBrLib.BAL.ACBrBAL (scale), ACBrLib.PosPrinter.ACBrPosPrinter
// (receipt printer) and ACBrLib.Boleto.ACBrBoleto. The program only configures the boleto here; the scale
// reads its weight from a file a tester writes, and the printer writes to a file, since no device is attached.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ACBrLib.Core;
using ACBrLib.Core.BAL;
using ACBrLib.Core.PosPrinter;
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
    /// <summary>No printer is attached: what it is sent is appended to the file named by [PosPrinter] Porta when that
    /// names a .txt or .prn file, else to ACBrPosPrinter.txt beside the program.</summary>
    public class ACBrPosPrinter : ACBrLibBase
    {
        bool ativa;

        public ACBrPosPrinter(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt) { }

        public void Ativar() => ativa = true;

        public void Desativar() => ativa = false;

        static readonly string[] codigosDeBarras = { "ean8", "ean13", "std", "inter", "code11", "code39", "code93", "code128", "upca", "codabar", "msi", "qrcode" };

        /// <summary>With decodificarTags the tags are carried out as a text printer would: formatting tags drop, bar codes
        /// and QR codes print as "[TIPO: dados]", cuts and lines as rules; [PosPrinter] IgnorarTags drops every tag.
        /// codificarPagina writes in the code page of [PosPrinter] PaginaDeCodigo.</summary>
        public void Imprimir(string aString, bool pulaLinha = false, bool decodificarTags = true, bool codificarPagina = true, int copias = 1)
        {
            if (!ativa) throw new Exception("Impressora nao esta ativa");
            var texto = aString ?? "";
            int colunas = ConfigLerValor<int>(ACBrSessao.PosPrinter, "ColunasFonteNormal");
            if (colunas < 16) colunas = 48;
            if (LerBool(ACBrSessao.PosPrinter, "IgnorarTags")) texto = Regex.Replace(texto, @"</?[A-Za-z_0-9]+>", "");
            else if (decodificarTags)
            {
                texto = Regex.Replace(texto, @"<(" + string.Join("|", codigosDeBarras) + @")>(.*?)</\1>", m => "[" + m.Groups[1].Value.ToUpper() + ": " + m.Groups[2].Value + "]",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);
                texto = Regex.Replace(texto, @"</(corte|corte_total|corte_parcial)>", "\n" + new string('-', colunas / 2 - 4) + " corte " + new string('-', colunas / 2 - 3) + "\n", RegexOptions.IgnoreCase);
                texto = Regex.Replace(texto, "</linha_simples>", new string('-', colunas), RegexOptions.IgnoreCase);
                texto = Regex.Replace(texto, "</linha_dupla>", new string('=', colunas), RegexOptions.IgnoreCase);
                texto = Regex.Replace(texto, @"</?(n|e|a|c|i|s|in|fn|fa|fb|ae|ad|ce|zera|reset|lf|logo|abre_gaveta|beep|pular_linhas|zera_gaveta)>", "", RegexOptions.IgnoreCase);
            }
            if (pulaLinha) texto += "\n";
            var enc = new UTF8Encoding(false) as Encoding;
            if (codificarPagina)
            {
                var pc = ConfigLerValor<PosPaginaCodigo>(ACBrSessao.PosPrinter, "PaginaDeCodigo");
                int cp = pc == PosPaginaCodigo.pc437 ? 437 : pc == PosPaginaCodigo.pc850 ? 850 : pc == PosPaginaCodigo.pc852 ? 852
                    : pc == PosPaginaCodigo.pc860 ? 860 : pc == PosPaginaCodigo.pc1252 ? 1252 : 0;
                try { if (cp != 0) enc = Encoding.GetEncoding(cp); } catch (Exception) { enc = new UTF8Encoding(false); }
            }
            var porta = Ler(ACBrSessao.PosPrinter, "Porta");
            var arq = Regex.IsMatch(porta, @"\.(txt|prn)$", RegexOptions.IgnoreCase) ? Path.GetFullPath(Caminho(porta))
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ACBrPosPrinter.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(arq));
            for (int i = 0; i < Math.Max(1, copias); i++) File.AppendAllText(arq, texto.Replace("\r\n", "\n").Replace("\n", Environment.NewLine), enc);
        }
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
