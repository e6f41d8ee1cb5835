// Namespaces named in `using` lines of this part with nothing used from them: Conexao
// (ContaMesaDAO.cs), DAO.Conexao (PedidoCompraDAO.cs) and Database (SpedFiscalDAO.3.cs).
// They are declared empty so those lines resolve within this assembly.
namespace Conexao { }
namespace Database { }
namespace DAO.Conexao { }
