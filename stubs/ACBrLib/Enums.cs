// Stand-in for ACBrLib: the enums the program passes to or reads from the configuration API.
// Values are stored in the INI as their numbers.
namespace ACBrLib.Core
{
    /// <summary>Sections of the library's INI configuration.</summary>
    public enum ACBrSessao
    {
        Sistema, Proxy, EMail, DFe, NFe, NFCe, DANFE, DANFE_FASTREPORT, DANFCE, CTe, CTe_FASTREPORT, DACTE,
        MDFe, MDFe_FASTREPORT, DAMDFE, BAL, BAL_DEVICE, PosPrinter, PosPrinterSerial, PosPrinterArqSerial,
        PosPrinterBarCode, PosPrinterCodBar, PosPrinterQRCode, PosPrinterQrCode, PosPrinterLogo, PosPrinterGaveta,
        GavetaSinalVonchido, Boleto, BoletoBancoFCFortesConfig, Banco, Cedente, Emissor, Arquivos
    }
}
namespace ACBrLib.Core.DFe
{
    public enum SSLCryptLib { cryNone, cryOpenSSL, cryCapicom, cryWinCrypt }
    public enum SSLHttpLib { httpNone, httpWinINet, httpWinHttp, httpOpenSSL, httpIndy }
    public enum SSLXmlSignLib { xsNone, xsXmlSec, xsMsXml, xsMsXmlCapicom, xsLibXml2 }
    public enum SSLType { LT_all, LT_SSLv2, LT_SSLv3, LT_TLSv1, LT_TLSv1_1, LT_TLSv1_2, LT_SSHv2 }
    public enum TipoAmbiente { Producao, Homologacao }
    public enum TipoEmissao { teNormal, teContingencia, teSCAN, teDPEC, teFSDA, teSVCAN, teSVCRS, teSVCSP, teOffLine }
}
namespace ACBrLib.Core.NFe
{
    public enum ModeloNFe { moNFe, moNFCe }
    public enum VersaoNFe { ve200, ve300, ve310, ve400 }
    public enum TipoRelatorioBobina { tpFortes, tpEscPos, tpFortesA4 }
    public enum TipoRelatorioEvento { evA4, evBobina }
}
namespace ACBrLib.Core.CTe
{
    public enum ModeloCTe { moCTe, moCTeOS }
    public enum VersaoCTe { ve200, ve300, ve400 }
    public enum TipoDACTE { Retrato, Paisagem }
}
namespace ACBrLib.Core.MDFe
{
    public enum VersaoMDFe { ve100, ve300 }
    public enum TipoDAMDFe { Retrato, Paisagem }
}
namespace ACBrLib.Core.PosPrinter
{
    public enum ACBrPosPrinterModelo { ppTexto, ppEscPosEpson, ppEscBematech, ppEscDaruma, ppEscElgin, ppEscDiebold }
    public enum PosPaginaCodigo { pcNone, pc437, pc850, pc852, pc860, pcUTF8, pc1252 }
}
namespace ACBrLib.Core.Serial
{
    public enum SerialParity { None, Odd, Even, Mark, Space }
    public enum SerialStopBytes { One, OnePointFive, Two }
    public enum SerialHandShake { Nenhum, XON_XOFF, RTS_CTS, DTR_DSR }
}
namespace ACBrLib.Core.BAL
{
    public enum ACBrBALModelo { balNenhum, balFilizola, balToledo, balToledo2090, balUrano, balLucasTec, balMagna, balDigitron }
}
namespace ACBrLib.Core.Boleto
{
    public enum ACBrBolLayOut { lPadrao, lCarne, lFatura, lPadraoEntrega }
    public enum ACBrTipoCobranca { cobNenhum, cobBancoDoBrasil, cobSantander, cobCaixaEconomica, cobBradesco, cobItau, cobSicredi, cobSicoob }
    public enum ACBrResponEmissao { tbCliEmite, tbBancoEmite, tbBancoReemite, tbBancoNaoReemite }
    public enum ACBrTipoCarteira { tctSimples, tctRegistrada, tctEletronica }
    public enum ACBrTipoDocumento { Tradicional, Escritural }
    public enum ACBrPessoa { pFisica, pJuridica, pOutras }
    public enum ACBrLayoutRemessa { c400, c240 }
}
