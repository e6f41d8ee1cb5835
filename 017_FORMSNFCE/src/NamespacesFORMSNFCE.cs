// Namespaces of this part that its files name only in `using` directives.
namespace FORMSNFCE.Classes { }
namespace FORMSNFCE.Properties { }
namespace FORMSNFCE.Vendas { }
