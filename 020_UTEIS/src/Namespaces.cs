// Namespaces under UTEIS that other parts name only in a `using` line (008 UTEIS.Impressao, UTEIS.ldr,
// UTEIS.remessaBoleto; 010 UTEIS.Enumeradores, UTEIS.ZPL; 024 the ACBr ones, UTEIS.BardCodeEtiqueta_32x15,
// UTEIS.ServicoXMLNFeDistribuicao); nothing in them is used. A namespace needs a type to exist in an assembly.
namespace UTEIS.Impressao { internal static class NamespaceMarker { } }
namespace UTEIS.ldr { internal static class NamespaceMarker { } }
namespace UTEIS.remessaBoleto { internal static class NamespaceMarker { } }
namespace UTEIS.Enumeradores { internal static class NamespaceMarker { } }
namespace UTEIS.ZPL { internal static class NamespaceMarker { } }
namespace UTEIS.ACBrCTe { internal static class NamespaceMarker { } }
namespace UTEIS.ACBrNFCe { internal static class NamespaceMarker { } }
namespace UTEIS.ACBrNFe { internal static class NamespaceMarker { } }
namespace UTEIS.ACBrSNGPC { internal static class NamespaceMarker { } }
namespace UTEIS.BardCodeEtiqueta_32x15 { internal static class NamespaceMarker { } }
namespace UTEIS.ServicoXMLNFeDistribuicao { internal static class NamespaceMarker { } }
// 013 FrmPessoaDetalhe.2.cs aliases UTEIS.Conexoes and never uses the alias.
namespace UTEIS.Conexoes { internal static class NamespaceMarker { } }
