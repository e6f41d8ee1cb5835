using POJOS;
using System.Collections.Generic;

namespace DAO
{
    public partial class CardapioDAO
    {
        /// <summary>
        /// Printers of the menu item that belong to the table's sector (all of the item's printers
        /// when SetorId is 0).
        /// </summary>
        public List<ImprimeComanda> AdicionaImpressora(int IdCardapio, int SetorId)
        {
            return ComandoSql.ListaPorPosicao<ImprimeComanda>(_connection, "SELECT I.caminho_impressora FROM produto P (NOLOCK) " +
                " INNER JOIN cardapio_impressora CI (NOLOCK) ON (CI.cardapio_id = P.produto_id) " +
                " INNER JOIN impressora I (NOLOCK) ON (I.impressora_id = CI.impressora_id) " +
                " WHERE P.produto_id = @produto_id AND (@setor_id = 0 OR I.setor_id = @setor_id)",
                new object[] { "@produto_id", IdCardapio, "@setor_id", SetorId }, "nome_impressora");
        }
    }
}
