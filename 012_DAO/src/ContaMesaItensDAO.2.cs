using POJOS;
using System.Data.SqlClient;

namespace DAO
{
    public partial class ContaMesaItensDAO
    {
        /// <summary>
        /// Moves the item (model.conta_mesa_itens_id) to the account model.conta_mesa_id.
        /// </summary>
        public void TransferirRegistro(ContaMesaItens model, SqlTransaction Tran)
        {
            ComandoSql.Executar(_connection, "UPDATE conta_mesa_itens SET conta_mesa_id = @conta_mesa_id WHERE conta_mesa_itens_id = @id", Tran,
                "@conta_mesa_id", model.conta_mesa_id, "@id", model.conta_mesa_itens_id);
        }

        /// <summary>
        /// Moves the item's child rows (conta_mesa_itens_id_pai = model.conta_mesa_itens_id) to the same account.
        /// </summary>
        public void TransferirRegistrosFilhos(ContaMesaItens model, SqlTransaction Tran)
        {
            ComandoSql.Executar(_connection, "UPDATE conta_mesa_itens SET conta_mesa_id = @conta_mesa_id WHERE conta_mesa_itens_id_pai = @id", Tran,
                "@conta_mesa_id", model.conta_mesa_id, "@id", model.conta_mesa_itens_id);
        }
    }
}
