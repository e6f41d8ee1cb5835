/*
 * Reads the stock of one location for the Mercadapp file and keeps the snapshot table that partial
 * loads compare against. The read and the snapshot insert share one filter, so both see the same
 * products. Inserting only appends rows, so the snapshot is cleared first to hold a single load.
 */
using POJOS;
using System.Collections.Generic;

namespace DAO
{
    /// <summary>
    /// Stock sent to Mercadapp. produto_estoque_snapshot_mercadapp keeps the quantities of the
    /// last file sent, so a partial load (Tipo other than 3) sends only what changed since.
    /// </summary>
    public partial class ProdutoEstoqueDAO
    {
        /// <summary>
        /// Shared FROM/WHERE: products in the location with the given inativo flag and a non-empty
        /// EAN.
        /// </summary>
        const string sEstoqueMercadapp = " FROM produto_estoque PE (NOLOCK) INNER JOIN produto P (NOLOCK) ON (P.produto_id = PE.produto_id) " +
            " WHERE PE.local_estoqueid = @local AND P.inativo = @inativo AND ISNULL(P.ean_principal, '') <> '' ";

        public List<MERCADAPP.Mercadapp_csv_stock> BuscaEstoqueProdutos(int Tipo, string Inativo, int IdLocalEstoque)
        {
            // Tipo 3 sends every row. Any other Tipo also sends a product with no snapshot row,
            // but skips one whose snapshot quantity is unchanged: 10 then 10 is skipped, 10 then 8
            // is sent. The snapshot is matched on product only, not on location.
            return ComandoSql.Lista<MERCADAPP.Mercadapp_csv_stock>(_connection, "SELECT PE.produto_id AS IdProduto, PE.local_estoqueid AS IdLocalEstoque, P.ean_principal, PE.quantidade AS Quantidade " +
                sEstoqueMercadapp + (Tipo == 3 ? "" : " AND NOT EXISTS (SELECT 1 FROM produto_estoque_snapshot_mercadapp S (NOLOCK) " +
                " WHERE S.produto_id = PE.produto_id AND S.quantidade = PE.quantidade) ") + " ORDER BY PE.produto_id", null, "@local", IdLocalEstoque, "@inativo", Inativo);
        }

        public void DeletarProdutoEstoqueSnapshotMercadapp()
        {
            // Empties the whole snapshot, for every location.
            ComandoSql.Executar(_connection, "DELETE FROM produto_estoque_snapshot_mercadapp", null);
        }

        public void InserirProdutoEstoqueSnapshotMercadapp(string Inativo, int IdLocalEstoque)
        {
            // Stores the current quantities under the same filter the read uses.
            ComandoSql.Executar(_connection, "INSERT INTO produto_estoque_snapshot_mercadapp (produto_id, quantidade) SELECT PE.produto_id, PE.quantidade " +
                sEstoqueMercadapp, null, "@local", IdLocalEstoque, "@inativo", Inativo);
        }
    }
}
