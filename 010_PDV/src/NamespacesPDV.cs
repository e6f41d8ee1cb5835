// Namespaces that files of this part name only in a `using` directive and take no type from
// (PDV.FormsMDI in FrmImpressaoDuplicata.cs; POJOS.Utilitarios, POJOS.Resources,
// FORMSPADRAO.PESSOAS, FORMS.Clientes, UtilitariosAtualizador in the pre-sale, quote and
// service-order pieces). Declared empty so that those usings bind.
namespace PDV.FormsMDI { }
namespace POJOS.Utilitarios { }
namespace POJOS.Resources { }
namespace FORMSPADRAO.PESSOAS { }
namespace FORMS.Clientes { }
namespace UtilitariosAtualizador { }
