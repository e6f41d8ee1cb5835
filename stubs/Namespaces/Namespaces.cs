// Stand-in for namespaces the code only names in `using` directives and never takes a type from:
// COM interop libraries (Windows Script Host, the GPOS TEF manager), a Krypton UI toolkit,
// service-reference and masked-box namespaces of other versions of the code. Declaring them
// empty lets those usings bind; no type is declared (IWshRuntimeLibrary's File would clash
// with System.IO.File). Linked as source into the parts that have such usings.
namespace IWshRuntimeLibrary { }
namespace ComponentFactory.Krypton.Toolkit { }
namespace GerenciadorTransacoesGPOSLib { }
namespace GTINServices { }
namespace CredenciamentoClient { }
namespace MaskedNumber.WinFormsEx { }
namespace MaskedNumberSpace.BMaskedNumber { }
namespace MaskedTextBoxNumeric { }
namespace MaskedTextBoxAvalidation { }
namespace ACBr.Net.NFe { }
namespace ACBrImportaXML { }
namespace BALNFe { }
namespace SISPDV.Pafecf.ACBrSat { }
namespace POS.UTIL { }
namespace MercaFacilv2 { }
namespace POJOS.Enumeracoes { }
namespace DAO.OAUTH { }
namespace BLL.AdminWS { }
namespace Bll { }
namespace RELATORIOS.DataSetRelatoriosTableAdapters { }
namespace RELATORIOS.SINTEGRA { }
namespace INTEGRACOES.ZKong.Adapters { }
namespace Mensagens { }
namespace ADMINISTRATIVO { }
namespace CUPOM_FISCAL_ECF { }
namespace FORMS.Administrativo.EMAIL.EnviarEmail { }
namespace LormeVio { }
namespace LORMEVIO.Util.Jason { }
namespace LORMEVIO.NFeNamespace { }
namespace Relatorios { }
namespace MercaFacil.Utils { }
namespace MercaFacil.Interfaces { }
namespace MercaFacil.Venda.Alertas { }
namespace ESTOQUE.NotasEntrada { }
namespace ESTOQUE.Utilitarios.Lotes { }
namespace ESTOQUE.gtin { }
namespace ESTOQUE.OBJ { }
namespace ESTOQUE.Relatorios { }
namespace FORMS.FormsUtil { }
namespace FORMS.Procedimentos { }
namespace FORMSPADRAO.Config.DFe { }
namespace ERP { }
namespace POJOS.Enumeradores { }
namespace BSTable { }
namespace FormPadrao { }
namespace POJOS.Misc { }
namespace Utilitario { }
namespace MercaFacilv2._2 { }
