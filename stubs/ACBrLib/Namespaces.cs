// Stand-in for ACBrLib: namespaces the program only names in `using` lines. A namespace of a referenced
// assembly exists only through a type in it, so each holds one internal marker.
namespace ACBrLib { internal static class Marcador { } }
namespace ACBrLib.Core.Cte { internal static class Marcador { } }
namespace ACBrLib.Core.Config { internal static class Marcador { } }
namespace ACBrLib.Core.NFCe { internal static class Marcador { } }
namespace ACBrLib.Core.NFCe.Types { internal static class Marcador { } }
namespace ACBrLib.Core.NFSe { internal static class Marcador { } }
namespace ACBrLib.Core.SPED.EFDFiscal { internal static class Marcador { } }
namespace ACBrLib.Core.Sat { internal static class Marcador { } }
namespace ACBrLib.Sat { internal static class Marcador { } }
namespace ACBrLib.Sat.Comum { internal static class Marcador { } }
namespace ACBr.Net.NFe { internal static class Marcador { } }
namespace ACBrImportaXML { internal static class Marcador { } }
namespace BALNFe { internal static class Marcador { } }
namespace SISPDV.Pafecf.ACBrSat { internal static class Marcador { } }
