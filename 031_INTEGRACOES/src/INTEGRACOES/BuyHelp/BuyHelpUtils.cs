// Named by the BuyHelp test window in a using only.
namespace INTEGRACOES.BuyHelp.Utils { }
