using System.Data.SqlClient;

namespace DAO
{
    public partial class ContaMesaAdiantamentoDAO
    {
        /// <summary>
        /// Moves every advance of one table account to another.
        /// </summary>
        public void TransferirRegistro(int IdContaOrigem, int IdContaDestino, SqlTransaction Tran)
        {
            ComandoSql.Executar(_connection, "UPDATE conta_mesa_adiantamento SET conta_mesa_id = @destino WHERE conta_mesa_id = @origem", Tran,
                "@destino", IdContaDestino, "@origem", IdContaOrigem);
        }
    }
}
