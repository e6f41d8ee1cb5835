using DAO;
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace UTEIS
{
    /// <summary>
    /// Product helpers: the data of a product to be registered from a received invoice (filled by
    /// the manifest screen, read by the product screen when it opens), the stock output of an
    /// outgoing invoice, single stock movements and the CEST of an NCM.
    /// </summary>
    public class UteisProdutos
    {
        public static string Descricao;
        public static string EanPrincipal;
        public static string Ncm;
        public static int IdUnidadeMedidaCompra;
        public static string ChaveManifestacao;
        public static string IdProdutoReferencia;

        /// <summary>
        /// Posts the stock output (operation 2) of every item of the outgoing invoice that is not
        /// consolidated yet (consolida_estoque "N"), inside the caller's transaction; an item that
        /// replaces an earlier quantity goes with reversal operation 10. Returns true or throws, so
        /// the caller can roll the whole sale back.
        /// </summary>
        public static bool BaixaEstoqueNFSaida(int IdNfSaida, string Modelo, string Terminal, UteisEstoque rmUteisEstoque, SqlTransaction tran, int IdUsuario, int IdEmpresa)
        {
            List<NfSaidaItens> itens = new NfSaidaItensDAO(tran.Connection).TodosRegistros(IdNfSaida, tran).ToList();
            foreach (NfSaidaItens item in itens.Where(i => i.consolida_estoque == "N"))
            {
                atualizaEstoque(item.produto_id, item.local_estoque_id, item.quantidade, item.preco_venda,
                    "Terminal : " + Terminal + " - Modelo : " + Modelo + " - IdNota : " + IdNfSaida.ToString(),
                    item.nf_saida_itens_id, item.quantidade_anterior, 2, item.quantidade_anterior > 0 ? 10 : 0,
                    item.cfop, item.valor_custo, IdNfSaida, rmUteisEstoque, tran, IdUsuario, IdEmpresa, item.data_saida);
            }
            return true;
        }

        /// <summary>
        /// Posts one stock movement of the product in the warehouse through UteisEstoque, inside
        /// tran, dated now by the server clock.
        /// </summary>
        public static bool atualizaEstoque(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoVenda, string Historico,
            int IdNfItens, decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string Cfop, decimal PrecoCusto,
            int IdNfSaida, UteisEstoque rmUteisEstoque, SqlTransaction tran, int IdUsuario, int IdEmpresa)
        {
            return atualizaEstoque(IdProduto, IdLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfItens, QuantidadeAnterior, Operacao,
                IdOperacaoEstorno, Cfop, PrecoCusto, IdNfSaida, rmUteisEstoque, tran, IdUsuario, IdEmpresa, null);
        }

        private static bool atualizaEstoque(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoVenda, string Historico,
            int IdNfItens, decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string Cfop, decimal PrecoCusto,
            int IdNfSaida, UteisEstoque rmUteisEstoque, SqlTransaction tran, int IdUsuario, int IdEmpresa, DateTime? DataMovimento)
        {
            MovimentaEstoque mov = new MovimentaEstoque();
            mov.IdEmpresa = IdEmpresa;
            mov.IdLocalEstoque = IdLocalEstoque;
            mov.IdProduto = IdProduto;
            mov.IdOperacaoMovimentaEstoque = Operacao;
            mov.Quantidade = Quantidade;
            mov.PrecoCusto = PrecoCusto;
            mov.Historico = Historico;
            mov.IdUsuarioCadastro = IdUsuario;
            mov.IdNfItens = IdNfItens;
            mov.QuantidadeAnterior = QuantidadeAnterior;
            mov.IdOperacaoEstorno = IdOperacaoEstorno;
            mov.CFOP = Cfop;
            mov.nf_saida_id = IdNfSaida;
            mov.data_movimento = DataMovimento ?? UteisForms.DataServidor();
            return rmUteisEstoque.atualizaEstoque(mov, tran);
        }

        /// <summary>
        /// The CEST in force for the NCM: of the cest rows of the same chapter, the one whose NCM is
        /// the longest prefix of the given NCM (dots ignored); "" when none fits.
        /// </summary>
        public static string VerificarCEST(string NCM)
        {
            string ncm = new string((NCM ?? "").Where(char.IsDigit).ToArray());
            if (ncm.Length < 2) return "";
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                Cest melhor = new CestDAO(conn).VerificaCest(ncm, UteisForms.DataServidor())
                    .Select(c => new Cest { ncm = new string((c.ncm ?? "").Where(char.IsDigit).ToArray()), cest = c.cest })
                    .Where(c => c.ncm.Length > 0 && ncm.StartsWith(c.ncm))
                    .OrderByDescending(c => c.ncm.Length).FirstOrDefault();
                return melhor == null ? "" : melhor.cest;
            }
        }
    }
}
