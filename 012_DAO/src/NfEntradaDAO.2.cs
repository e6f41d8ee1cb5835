using POJOS;
using System.Data.SqlClient;

namespace DAO
{
    public partial class NfEntradaDAO
    {
        /// <summary>
        /// Marks every item of the incoming invoice (model.nf_entrada_id) as price-marked.
        /// </summary>
        public void AtualizaMarcacaoPreco(NfEntradaItens model, SqlTransaction Tran)
        {
            ComandoSql.Executar(_connection, "UPDATE nf_entrada_itens SET marcacao_preco = 'S' WHERE nf_entrada_id = @id", Tran, "@id", model.nf_entrada_id);
        }
    }
}
