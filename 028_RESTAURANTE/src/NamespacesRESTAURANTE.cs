// Namespaces that FrmTransferencia.cs names only in a `using` directive and takes no type from
// (RESTAURANTE.Properties). Declared empty so that using binds.
namespace RESTAURANTE.Properties { }
