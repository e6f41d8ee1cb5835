using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;

namespace UTEIS
{
    /// <summary>
    /// The program's shared helpers: logs, the server clock, permission checks, grid and combo
    /// set-up, number and date formatting, and small lookups. Almost everything is static; an
    /// instance only wraps a caller's open connection for GetCodigo and DataHoraSistema.
    /// </summary>
    public class UteisForms
    {
        private readonly SqlConnection _connection;

        public UteisForms() { }

        public UteisForms(SqlConnection connection)
        {
            _connection = connection;
        }

        #region Estado compartilhado

        /// <summary>Namespace of the forms part the menu opens next ("FORMS", "ESTOQUE" ...).</summary>
        public static string FormPadrao { get; set; }
        /// <summary>Module the program runs as ("RETAGUARDA", "PDV" ...).</summary>
        public static string ModuloSistema { get; set; }
        public static string Sistema { get; set; }
        public static string TituloRelatorio { get; set; }
        public static string TipoContaReceberPagar { get; set; }
        public static string TipoPessoaRelatorio { get; set; }
        public static string strDescricao { get; set; }
        public static string sAltDelInc { get; set; }
        public static string NovoRegistro { get; set; }
        public static string _MensagemProcessamento { get; set; }
        public static int Tipo { get; set; }

        private static string _tipoPessoa = "";
        private static string _alteraGrupo = "N";
        private static List<ListaAlteracaoGrupo> _listaAlterados;
        private static readonly Random _random = new Random();

        public static void setTipo(string tipo) { _tipoPessoa = tipo; }
        public static string getTipo() { return _tipoPessoa; }
        public static void setAlteraGrupo(string valor) { _alteraGrupo = valor; }
        public static string getAlteraGrupo() { return _alteraGrupo; }
        public static void setlistaAlteradosUteis(List<ListaAlteracaoGrupo> lista) { _listaAlterados = lista; }
        public static List<ListaAlteracaoGrupo> getlistaAlteradosUteis() { return _listaAlterados; }

        #endregion

        #region Banco de dados

        private static object Escalar(string sql, params SqlParameter[] parametros)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Parameters.AddRange(parametros);
                object valor = cmd.ExecuteScalar();
                return valor == DBNull.Value ? null : valor;
            }
        }

        private static SqlParameter P(string nome, object valor)
        {
            return new SqlParameter(nome, valor ?? DBNull.Value);
        }

        private static string Nome(string identificador)
        {
            return "[" + (identificador ?? "").Replace("]", "]]") + "]";
        }

        public static DataTable getDataTable(string sql)
        {
            DataTable tabela = new DataTable();
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, conn))
            {
                adapter.Fill(tabela);
            }
            return tabela;
        }

        /// <summary>First column of the first row as an int; no row or NULL gives 0.</summary>
        public static int RetornaQtde(string sql)
        {
            return Convert.ToInt32(Escalar(sql) ?? 0);
        }

        public static int RetornaTotalRegistros(string sql)
        {
            return RetornaQtde(sql);
        }

        /// <summary>Runs the caller's query on this instance's connection; no row gives 0.</summary>
        public int GetCodigo(string sql)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandText = sql;
                object valor = cmd.ExecuteScalar();
                return valor == null || valor == DBNull.Value ? 0 : Convert.ToInt32(valor);
            }
        }

        public string GetCodigoString(string sql)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandText = sql;
                object valor = cmd.ExecuteScalar();
                return valor == null || valor == DBNull.Value ? "" : valor.ToString();
            }
        }

        /// <summary>The server's date and time of day, read on this instance's connection.</summary>
        public DataHoraSistema DataHoraSistema()
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandText = "SELECT GETDATE()";
                DateTime agora = Convert.ToDateTime(cmd.ExecuteScalar());
                return new DataHoraSistema { DataUltimaAlteracao = agora.Date, HoraUltimaAlteracao = agora.TimeOfDay };
            }
        }

        /// <summary>The database server's clock, so every station stamps with the same time.</summary>
        public static DateTime DataServidor()
        {
            return Convert.ToDateTime(Escalar("SELECT GETDATE()"));
        }

        public static TimeSpan HoraServidor()
        {
            return DataServidor().TimeOfDay;
        }

        public static DateTime DataServidorSistema()
        {
            return DataServidor();
        }

        public static TimeSpan HoraServidorSistema()
        {
            return HoraServidor();
        }

        /// <summary>
        /// Whether a login may do an action on a screen, from menu_permissao (nome_form, login_id,
        /// modulo; "R" is the back office). "I" insert, "A" update, "D"/"E" delete or reverse,
        /// "C" open, "R" report, "AU" audit; each column must hold "S". No row means no access.
        /// </summary>
        public static bool Permissoes(string acao, string nomeForm, int idLogin, string modulo = "R")
        {
            string coluna;
            switch ((acao ?? "").ToUpper())
            {
                case "I": coluna = "insere"; break;
                case "A": coluna = "atualiza"; break;
                case "D": case "E": coluna = "deleta"; break;
                case "C": coluna = "consulta"; break;
                case "R": coluna = "relatorio"; break;
                case "AU": coluna = "auditoria"; break;
                default: return false;
            }
            object valor = Escalar("SELECT " + coluna + " FROM menu_permissao (NOLOCK) WHERE nome_form = @nome_form AND login_id = @login_id AND modulo = @modulo",
                P("@nome_form", nomeForm), P("@login_id", idLogin), P("@modulo", modulo));
            return valor != null && valor.ToString().Trim().ToUpper() == "S";
        }

        /// <summary>
        /// Whether a login holds a till/PDV permission (permissoes.permitir = "S" for the name and
        /// module), read through LoginDAO.verificaAcesso.
        /// </summary>
        public static bool VerificarPermissao(int idLogin, string nomeForma, string modulo)
        {
            PermissaoNFEC permissao = LoginDAO.verificaAcesso(idLogin, nomeForma, 1, modulo);
            return permissao != null && permissao.Permitir == "S";
        }

        public static void auditoria(int idUsuario, string operacao, string descricao, string nomeForm)
        {
            AuditoriaDAO.InsereRegistro(idUsuario, DataServidor(), operacao, descricao, nomeForm, "1", UteisEmpresa.IdEmpresa, null);
        }

        /// <summary>Audit row written through the station's own connection.</summary>
        public static void GravarAuditoriaConLocal(string nomeForm, int idUsuario, string operacao, string descricao)
        {
            auditoria(idUsuario, operacao, descricao, nomeForm);
        }

        /// <summary>Loads every config row of the current company into the matching static of ConfiguracaoSistema.</summary>
        public static void ConfiguracoesSistema()
        {
            List<ConfiguracaoSistema> lista;
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                lista = new ConfiguracaoSistemaDAO(conn).TodosRegistros(UteisEmpresa.IdEmpresa).ToList();
            }
            var propriedades = typeof(ConfiguracaoSistema).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            foreach (ConfiguracaoSistema item in lista)
            {
                string chave = (item.Parametro ?? "").Replace("_", "").ToLower();
                // Parâmetros do Sistema saves the SPED Fiscal layout version as cod_ver_sped_fiscal
                if (chave == "codverspedfiscal") chave = "versaospedfiscal";
                // and the purchase invoice's "permitir margem diferente" as nf_entrada_permitir_margem_difente
                if (chave == "nfentradapermitirmargemdifente") chave = "nfentradapermitirmargemdiferente";
                // a setting such as localestoqueprevenda fills the property of its id (IdLocalEstoquePreVenda)
                foreach (var prop in propriedades.Where(p => p.CanWrite && (p.Name.Replace("_", "").ToLower() == chave || p.Name.ToLower() == "id" + chave)))
                {
                    try
                    {
                        Type tipo = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                        string texto = (item.ValorParametro ?? "").Trim();
                        object valor = tipo == typeof(string) ? item.ValorParametro
                            : tipo == typeof(bool) ? (object)(texto.ToUpper() == "S" || texto == "1" || texto.ToUpper() == "TRUE")
                            : texto == "" ? Activator.CreateInstance(tipo)
                            : Convert.ChangeType(texto.Contains(",") ? texto.Replace(".", "").Replace(",", ".") : texto, tipo, CultureInfo.InvariantCulture);
                        prop.SetValue(null, valor);
                    }
                    catch (Exception ex)
                    {
                        ArquivoLogErros("UteisForms", "ConfiguracoesSistema " + item.Parametro, ex.Message);
                    }
                }
            }
        }

        /// <summary>Gives every company each parameter another company has, with that company's value.</summary>
        public static void ConfiguracoesSistemaSincronizarEmpresas()
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = " INSERT INTO config (parametro, valorparametro, empresa_id) " +
                                  " SELECT c.parametro, MIN(c.valorparametro), e.empresa_id FROM config c CROSS JOIN empresa e " +
                                  " WHERE NOT EXISTS (SELECT 1 FROM config x WHERE x.parametro = c.parametro AND x.empresa_id = e.empresa_id) " +
                                  " GROUP BY c.parametro, e.empresa_id ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Search settings of the current company from its config rows.</summary>
        public static Parametro carregaParametro()
        {
            Parametro parametro = new Parametro { PesquisaInstanea = "N", CaminhoFoto = "" };
            DataTable tabela = new DataTable();
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT parametro, valorparametro FROM config (NOLOCK) WHERE empresa_id = @empresa_id AND parametro IN ('PesquisaInstanea', 'TotalMaximoRegistroPesquisa', 'CaminhoFoto')";
                cmd.Parameters.Add(P("@empresa_id", UteisEmpresa.IdEmpresa));
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd)) adapter.Fill(tabela);
            }
            foreach (DataRow linha in tabela.Rows)
            {
                string valor = linha[1].ToString();
                switch (linha[0].ToString())
                {
                    case "PesquisaInstanea": parametro.PesquisaInstanea = valor; break;
                    case "TotalMaximoRegistroPesquisa": int.TryParse(valor, out int total); parametro.TotalMaximoRegistroPesquisa = total; break;
                    case "CaminhoFoto": parametro.CaminhoFoto = valor; break;
                }
            }
            return parametro;
        }

        /// <summary>True when another row of the table (id different from the one given) already has the value.</summary>
        public static bool ValidarDuplicidade(string campoId, string id, string campo, string tabela, string valor)
        {
            return RetornaQtdeParametros("SELECT COUNT(*) FROM " + Nome(tabela) + " WHERE " + Nome(campo) + " = @valor AND " + Nome(campoId) + " <> @id",
                P("@valor", valor), P("@id", string.IsNullOrEmpty(id) ? "0" : id)) > 0;
        }

        /// <summary>Same check for the chart of accounts, within one parent account.</summary>
        public static bool duplicidadePlanoContas(string campo, string tabela, string valor, string codPai)
        {
            return RetornaQtdeParametros("SELECT COUNT(*) FROM " + Nome(tabela) + " WHERE " + Nome(campo) + " = @valor AND codpai_conta = @pai",
                P("@valor", valor), P("@pai", codPai)) > 0;
        }

        /// <summary>
        /// How many promotions of the given kind already hold the product: "produto" a quantity
        /// discount on the product itself, "promocao" a weekly promotion other than id, and
        /// "produto_promocao_combo" a combo.
        /// </summary>
        public static int ValidarDuplicidadePromocao(int produtoId, string tabela, int id = 0)
        {
            switch (tabela)
            {
                case "produto":
                    return RetornaQtdeParametros("SELECT COUNT(*) FROM produto (NOLOCK) WHERE produto_id = @produto_id AND quantidade_desconto > 0", P("@produto_id", produtoId));
                case "promocao":
                    return RetornaQtdeParametros("SELECT COUNT(*) FROM produtos_promocao (NOLOCK) WHERE produto_id = @produto_id AND promocao_id <> @id", P("@produto_id", produtoId), P("@id", id));
                default:
                    return RetornaQtdeParametros("SELECT COUNT(*) FROM " + Nome(tabela) + " (NOLOCK) WHERE produto_id = @produto_id", P("@produto_id", produtoId));
            }
        }

        private static int RetornaQtdeParametros(string sql, params SqlParameter[] parametros)
        {
            return Convert.ToInt32(Escalar(sql, parametros) ?? 0);
        }

        /// <summary>True when the code already stands in the table (so the caller updates), false when it is new (so it inserts).</summary>
        public static bool InsertUpdate(string campo, string tabela, string valor)
        {
            return RetornaQtdeParametros("SELECT COUNT(*) FROM " + Nome(tabela) + " WHERE " + Nome(campo) + " = @valor", P("@valor", valor)) > 0;
        }

        public static TabelaEstrutura RetornadaDadosEstruturaTabala(string tabela, string coluna)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tabela AND COLUMN_NAME = @coluna";
                cmd.Parameters.Add(P("@tabela", tabela));
                cmd.Parameters.Add(P("@coluna", coluna));
                object tipo = cmd.ExecuteScalar();
                return tipo == null || tipo == DBNull.Value ? null : new TabelaEstrutura { Tipo = tipo.ToString().ToUpper() };
            }
        }

        #endregion

        #region Consultas de cadastro

        private static string Texto(string sql, params SqlParameter[] parametros)
        {
            object valor = Escalar(sql, parametros);
            return valor == null ? "" : valor.ToString();
        }

        private static decimal Numero(string sql, params SqlParameter[] parametros)
        {
            return Convert.ToDecimal(Escalar(sql, parametros) ?? 0m);
        }

        private static int Id(string sql, params SqlParameter[] parametros)
        {
            object valor = Escalar(sql, parametros);
            return valor == null ? -1 : Convert.ToInt32(valor);
        }

        /// <summary>Product id by its main barcode, then by its other barcodes; -1 when none.</summary>
        public static int RetornaProdutoId(string ean)
        {
            int id = RetornaProdutoId_tabProduto(ean);
            if (id <= 0) id = RetornaProdutoId_tabEAN(ean);
            return id > 0 ? id : -1;
        }

        /// <summary>Product id by the main barcode alone; 0 when none.</summary>
        public static int RetornaProdutoId_tabProduto(string ean)
        {
            return Math.Max(0, Id("SELECT TOP 1 produto_id FROM produto (NOLOCK) WHERE ean_principal = @ean", P("@ean", ean)));
        }

        /// <summary>Product id by its other barcodes (produto_ean); 0 when none.</summary>
        public static int RetornaProdutoId_tabEAN(string ean)
        {
            return Math.Max(0, Id("SELECT TOP 1 produto_id FROM produto_ean (NOLOCK) WHERE ean = @ean", P("@ean", ean)));
        }

        /// <summary>"CODINTERNO" looks the product up by its id, "REF" by its reference, anything else by barcode; -1 when none.</summary>
        public static int RetornaProdutoId_porReferencia_porEan(string valor, string tipo)
        {
            if (tipo == "CODINTERNO")
                return int.TryParse(valor, out int id) ? Id("SELECT produto_id FROM produto (NOLOCK) WHERE produto_id = @id", P("@id", id)) : -1;
            if (tipo == "REF")
                return Id("SELECT TOP 1 produto_id FROM produto (NOLOCK) WHERE referencia = @ref", P("@ref", valor));
            return RetornaProdutoId(valor);
        }

        public static string RetornaNomeProdutoPorId(int produtoId)
        {
            return Texto("SELECT nome_produto FROM produto (NOLOCK) WHERE produto_id = @id", P("@id", produtoId));
        }

        /// <summary>The product with its cost data for the current company; null when not found.</summary>
        public static Produto LocalizaDadosProduto(int produtoId)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                return new ProdutoDAO(conn).LocalizarRegistro(produtoId.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa, false);
            }
        }

        public static Produto LocalizaDadosProdutoGrupoSecao(int produtoId)
        {
            return LocalizaDadosProduto(produtoId);
        }

        public static decimal RetornaCustoLiquido(int produtoId, int empresaId)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                return new ProdutoDAO(conn).RetornaCustoLiquido(produtoId, empresaId);
            }
        }

        /// <summary>ICMS CST of a tax rate (aliquota_ecf).</summary>
        public static string LocalizaCST_ICMS(int aliquotaEcfId)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                return new ProdutoDAO(conn).getCST(aliquotaEcfId);
            }
        }

        /// <summary>Sale CFOP of a tax rate for the till coupon.</summary>
        public static string LocalizaCfop(int aliquotaEcfId)
        {
            return Texto("SELECT cfop_venda FROM aliquota_ecf (NOLOCK) WHERE aliquota_ecf_id = @id", P("@id", aliquotaEcfId));
        }

        /// <summary>Sale CFOP of a tax rate for the NF-e.</summary>
        public static string LocalizaCfopNFe(int aliquotaEcfId)
        {
            return Texto("SELECT cfop_venda_nfe FROM aliquota_ecf (NOLOCK) WHERE aliquota_ecf_id = @id", P("@id", aliquotaEcfId));
        }

        /// <summary>Id of the tax rate with this ICMS rate and base reduction; 0 when none.</summary>
        public static int RetornaIdAliquotaECF(decimal icms, decimal reducaoBase)
        {
            return Math.Max(0, Id("SELECT TOP 1 aliquota_ecf_id FROM aliquota_ecf (NOLOCK) WHERE icms = @icms AND reducao_base_calculo = @reducao",
                P("@icms", icms), P("@reducao", reducaoBase)));
        }

        /// <summary>Output PIS/COFINS CST of a PIS/COFINS type.</summary>
        public static string LocalizaCstPISCOFINS(int tipoPisCofinsId)
        {
            TipoPisCofins tipo = BuscaTipoPisCofins(tipoPisCofinsId);
            return tipo == null ? "" : tipo.cod_cst_saida;
        }

        public static TipoPisCofins BuscaTipoPisCofins(int tipoPisCofinsId)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                return new TipoPisCofinsDAO(conn).LocalizarRegistro(tipoPisCofinsId);
            }
        }

        public static bool BuscaCst(string cst)
        {
            return RetornaQtdeParametros("SELECT COUNT(*) FROM cst (NOLOCK) WHERE cod_cst = @cst", P("@cst", cst)) > 0;
        }

        public static bool BuscaCfop(string cfop)
        {
            return RetornaQtdeParametros("SELECT COUNT(*) FROM cfop (NOLOCK) WHERE cfop = @cfop", P("@cfop", cfop)) > 0;
        }

        /// <summary>Whether the CFOP belongs to the operation type.</summary>
        public static bool BuscaCfop_Natureza(string cfop, int naturezaOperacaoId)
        {
            return RetornaQtdeParametros("SELECT COUNT(*) FROM natureza_operacao_cfop (NOLOCK) WHERE cfop = @cfop AND natureza_operacao_id = @id",
                P("@cfop", cfop), P("@id", naturezaOperacaoId)) > 0;
        }

        /// <summary>Stock of a product in one stock location.</summary>
        public static decimal EstoqueAtual(int produtoId, int localEstoqueId)
        {
            return Numero("SELECT SUM(quantidade) FROM produto_estoque (NOLOCK) WHERE produto_id = @produto_id AND local_estoqueid = @local",
                P("@produto_id", produtoId), P("@local", localEstoqueId));
        }

        public static decimal BuscaEstoque(int produtoId, int localEstoqueId)
        {
            return EstoqueAtual(produtoId, localEstoqueId);
        }

        /// <summary>Stock of a product over every stock location of a company.</summary>
        public static decimal EstoqueAtualPorEmpresa(int produtoId, int empresaId)
        {
            return Numero("SELECT SUM(pe.quantidade) FROM produto_estoque pe (NOLOCK) INNER JOIN local_estoque le (NOLOCK) ON le.local_estoque_id = pe.local_estoqueid " +
                           "WHERE pe.produto_id = @produto_id AND le.empresa_id = @empresa_id", P("@produto_id", produtoId), P("@empresa_id", empresaId));
        }

        /// <summary>Quantity counted for a product in one inventory count.</summary>
        public static decimal BalancoProduto(int produtoId, int balancoId)
        {
            return Numero("SELECT SUM(quantidade) FROM balanco_produto (NOLOCK) WHERE produto_id = @produto_id AND balanco_id = @balanco_id",
                P("@produto_id", produtoId), P("@balanco_id", balancoId));
        }

        public static int RetornaIdUltimoBalanco()
        {
            using (SqlConnection conn = new ConexaoSql().Open()) return new BalancoDAO(conn).RetornaIdUltimoBalanco(UteisEmpresa.IdEmpresa);
        }

        /// <summary>The dates below come as short date text, or "" when there is none.</summary>
        public static string RetornaDataUltimoBalanco()
        {
            using (SqlConnection conn = new ConexaoSql().Open()) return DataCurta(new BalancoDAO(conn).RetornaDataUltimoBalanco(UteisEmpresa.IdEmpresa));
        }

        public static string RetornaDataPrimeiraEntradaNotas()
        {
            using (SqlConnection conn = new ConexaoSql().Open()) return DataCurta(new BalancoDAO(conn).RetornaDataPrimeiraEntradaNotas(UteisEmpresa.IdEmpresa));
        }

        public static string RetornaDataPrimeiraSaidaNotas()
        {
            using (SqlConnection conn = new ConexaoSql().Open()) return DataCurta(new BalancoDAO(conn).RetornaDataPrimeiraSaidaNotas(UteisEmpresa.IdEmpresa));
        }

        private static string DataCurta(DateTime? data)
        {
            return data.HasValue ? data.Value.ToShortDateString() : "";
        }

        /// <summary>Balance of a customer's store credit (vale crédito).</summary>
        public static decimal VerificaLimiteValeCredito(int pessoaId)
        {
            return Numero("SELECT SUM(valor) FROM pessoa_vale_credito (NOLOCK) WHERE pessoa_id = @pessoa_id", P("@pessoa_id", pessoaId));
        }

        /// <summary>Loyalty card points of a customer.</summary>
        public static int VerificaPontosCartaoFidelidade(int pessoaId)
        {
            return Convert.ToInt32(Numero("SELECT SUM(quantidade_ponto) FROM pessoa_cartao_fidelidade (NOLOCK) WHERE pessoa_id = @pessoa_id", P("@pessoa_id", pessoaId)));
        }

        /// <summary>Login name of a user id, for the "changed by" labels.</summary>
        public static string RetornaUsuario(int loginId)
        {
            return Texto("SELECT nome_login FROM login (NOLOCK) WHERE login_id = @id", P("@id", loginId));
        }

        public static string LocalizarCidade(string codCidade)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT nome_cidade, estado FROM cidade (NOLOCK) WHERE cod_cidade = @cod";
                cmd.Parameters.Add(P("@cod", codCidade));
                using (SqlDataReader dr = cmd.ExecuteReader())
                    return dr.Read() ? dr[0] + " - " + dr[1] : "";
            }
        }

        /// <summary>Id of the person with this CPF/CNPJ (digits compared); 0 when none.</summary>
        public static int LocalizaPessoaPeloCPFCNPJ(string cpfCnpj)
        {
            return Math.Max(0, Id("SELECT TOP 1 pessoa_id FROM pessoa (NOLOCK) WHERE REPLACE(REPLACE(REPLACE(cpfcnpj, '.', ''), '-', ''), '/', '') = @doc",
                P("@doc", SoNumeros(cpfCnpj))));
        }

        public static string CarregaEmail(int pessoaId)
        {
            return Texto("SELECT email FROM pessoa (NOLOCK) WHERE pessoa_id = @id", P("@id", pessoaId));
        }

        /// <summary>
        /// Monthly late-payment interest (percent) the company charges: the rate set on the bank
        /// account its slips are issued from (ConfiguracaoSistema.ContaBancariaIdBoleto).
        /// </summary>
        public static decimal TaxaJuros(int empresaId)
        {
            return Numero("SELECT percentual_juros_mora FROM conta_bancaria (NOLOCK) WHERE conta_bancaria_id = @id", P("@id", ConfiguracaoSistema.ContaBancariaIdBoleto));
        }

        /// <summary>SPED payment indicator of a note: 0 cash, 1 term (it has instalments), 2 other.</summary>
        public static string IND_PGTO(string tipoOperacao, int nfSaidaId)
        {
            int parcelas = RetornaQtdeParametros("SELECT COUNT(*) FROM conta_pagar_receber (NOLOCK) WHERE nf_saida_id = @id", P("@id", nfSaidaId));
            return parcelas > 0 ? "1" : "0";
        }

        private static readonly string[] _tiposEntrega = { "I", "R", "D" };

        /// <summary>Delivery letter of a stored delivery type: 0 immediate (I), 1 to collect (R), 2 home delivery (D).</summary>
        public static string RetornaTipoEntrega(string tipoEntrega)
        {
            return int.TryParse(tipoEntrega, out int i) && i >= 0 && i < 3 ? _tiposEntrega[i] : (tipoEntrega ?? "").Trim().ToUpper();
        }

        public static int RetornaTipoEntregaId(string letra)
        {
            return Math.Max(0, Array.IndexOf(_tiposEntrega, (letra ?? "").Trim().ToUpper()));
        }

        public static int RetornaProximoIdContaMesa()
        {
            return RetornaQtde("SELECT ISNULL(MAX(conta_mesa_id), 0) + 1 FROM conta_mesa (NOLOCK)");
        }

        /// <summary>Whether a record was ever sent to the terminals (has a load date): tipo 0 product, 1 person.</summary>
        public static bool VerificarSeExisteCarga(int id, int tipo)
        {
            return Escalar(tipo == 1 ? "SELECT data_ultima_carga FROM pessoa (NOLOCK) WHERE pessoa_id = @id"
                                     : "SELECT data_ultima_carga FROM produto (NOLOCK) WHERE produto_id = @id", P("@id", id)) != null;
        }

        /// <summary>True when the typed login is one of the combo's items.</summary>
        public static bool VerificaUsuarioComboBox(ComboBox combo, string texto)
        {
            if (string.IsNullOrWhiteSpace(texto)) return false;
            foreach (object item in combo.Items)
                if (string.Equals(combo.GetItemText(item), texto, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }

        /// <summary>Copies the login's stored password to the clipboard (the caller pastes it into the password box).</summary>
        public static void MostrarSenha(string nomeLogin, int empresaId)
        {
            string senha = Texto("SELECT senha FROM login (NOLOCK) WHERE nome_login = @nome", P("@nome", nomeLogin));
            if (senha == "") Clipboard.Clear(); else Clipboard.SetText(senha);
        }

        /// <summary>
        /// True (after a warning) when the start-up count of NFC-e notes still in contingency went
        /// over the configured limit (ConfigRetaguarda.TotalNotasContingencia), so the caller keeps
        /// the screen closed until they are transmitted.
        /// </summary>
        public static bool MensagemNotasContingencias()
        {
            if (ConfigRetaguarda.TotalNotasContingencia <= 0) return false;
            MessageBox.Show("Existem " + ConfigRetaguarda.TotalNotasContingencia + " notas fiscais em Contingência que não foram transmitidas para a SEFAZ.\nTransmita as notas antes de continuar.",
                "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        #endregion

        #region Arquivos e logs

        private static readonly object _travaLog = new object();

        private static void Acrescenta(string arquivo, string linha)
        {
            lock (_travaLog)
            {
                string pasta = Path.GetDirectoryName(arquivo);
                if (!string.IsNullOrEmpty(pasta) && !Directory.Exists(pasta)) Directory.CreateDirectory(pasta);
                File.AppendAllText(arquivo, linha + Environment.NewLine, Encoding.Default);
            }
        }

        /// <summary>Appends a time-stamped line to a log file; a log that cannot be written never stops the caller.</summary>
        public static void ArquivoLog(string arquivo, string mensagem)
        {
            try { Acrescenta(arquivo, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + mensagem); }
            catch (Exception) { }
        }

        /// <summary>Error log of the day (log_dia\LogErros-ddMMyyyy.txt) with the form and the method.</summary>
        public static void ArquivoLogErros(string nomeForm, string metodo, string erro)
        {
            ArquivoLog(Path.Combine(Application.StartupPath, "log_dia", "LogErros-" + DateTime.Now.ToString("ddMMyyyy") + ".txt"),
                nomeForm + " - " + metodo + " - " + erro);
        }

        /// <summary>Like ArquivoLog, naming the method (and the source file) the line comes from.</summary>
        public static void ArquivoLogAuto(string arquivo, string mensagem, string metodo = "", string origem = "")
        {
            string prefixo = (metodo != "" ? "[" + metodo + "] " : "") + (origem != "" ? "(" + Path.GetFileName(origem.Replace('\\', '/')) + ") " : "");
            ArquivoLog(arquivo, prefixo + mensagem);
        }

        /// <summary>Opens a log file in the system's text viewer.</summary>
        public static void AbreArquivoLog(string arquivo)
        {
            if (File.Exists(arquivo)) Process.Start(arquivo);
            else MessageBox.Show("Arquivo de log não encontrado:\n" + arquivo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ApagaArquivo(string arquivo)
        {
            if (File.Exists(arquivo)) File.Delete(arquivo);
        }

        public static bool ExisteArquivo(string arquivo)
        {
            return File.Exists(arquivo);
        }

        public static void CriarPasta(string pasta)
        {
            if (!Directory.Exists(pasta)) Directory.CreateDirectory(pasta);
        }

        public static bool CriarPastasBackup(string pasta)
        {
            try { CriarPasta(pasta); return true; }
            catch (Exception ex) { ArquivoLogErros("UteisForms", "CriarPastasBackup", ex.Message); return false; }
        }

        /// <summary>Appends one line to a text export file.</summary>
        public static void GerarTXT(string arquivo, string linha)
        {
            Acrescenta(arquivo, linha);
        }

        /// <summary>Appends one line to a terminal or scale load file.</summary>
        public static void ArquivoCarga(string arquivo, string linha)
        {
            Acrescenta(arquivo, linha);
        }

        public static void GravaArquivoTxt(string arquivo, string texto)
        {
            CriarPasta(Path.GetDirectoryName(Path.GetFullPath(arquivo)));
            File.WriteAllText(arquivo, texto, Encoding.Default);
        }

        /// <summary>Keeps the last note number on the first line of the file.</summary>
        public static void ArquivoNumeroNF(string arquivo, string numero)
        {
            GravaArquivoTxt(arquivo, numero);
        }

        /// <summary>Writes an XML document to its file, replacing an older copy.</summary>
        public static void ArqXmlTemp(string arquivo, string xml)
        {
            CriarPasta(Path.GetDirectoryName(Path.GetFullPath(arquivo)));
            File.WriteAllText(arquivo, xml ?? "", new UTF8Encoding(false));
        }

        /// <summary>Whole text of a file, or "" when it does not exist.</summary>
        public static string LerArquivoTXT(string arquivo)
        {
            return File.Exists(arquivo) ? File.ReadAllText(arquivo, Encoding.Default) : "";
        }

        /// <summary>Copies arquivo from one folder to another, replacing it there.</summary>
        public static bool CopiaArquivo(string pastaOrigem, string pastaDestino, string arquivo)
        {
            try
            {
                CriarPasta(pastaDestino);
                File.Copy(Path.Combine(pastaOrigem, arquivo), Path.Combine(pastaDestino, arquivo), true);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>Gives a second program the connection settings of the first by copying its .config file.</summary>
        public static void CopiaArquivosConfiguracao(string origem, string destino, string arquivoLog)
        {
            try
            {
                File.Copy(origem, destino, true);
                ArquivoLog(arquivoLog, "CopiaArquivosConfiguracao : " + origem + " -> " + destino);
            }
            catch (Exception ex)
            {
                ArquivoLog(arquivoLog, "CopiaArquivosConfiguracao : erro " + ex.Message);
            }
        }

        /// <summary>Empties the program's temp folder.</summary>
        public static void apagar_arquivos_temp()
        {
            string pasta = Path.Combine(Application.StartupPath, "temp");
            if (!Directory.Exists(pasta)) return;
            foreach (string arquivo in Directory.GetFiles(pasta))
            {
                try { File.Delete(arquivo); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
        }

        /// <summary>An image read into memory, so the file is not kept locked; null when it does not exist.</summary>
        public static Image CarregaImagem(string arquivo)
        {
            if (!File.Exists(arquivo)) return null;
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(arquivo)))
                return new Bitmap(Image.FromStream(ms));
        }

        /// <summary>Starts a helper program (remote support) kept in the program folder.</summary>
        public static void AbrePrograma(string nome, string executavel)
        {
            string caminho = Path.Combine(Application.StartupPath, executavel);
            if (File.Exists(caminho)) Process.Start(caminho);
            else MessageBox.Show(nome + " não encontrado na pasta do sistema!\n" + caminho, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Stops a second copy of the program on this station: the new one says so ("0" quietly) and exits.</summary>
        public static void CheckInstance(string modo)
        {
            Process atual = Process.GetCurrentProcess();
            string programa = Path.GetFileName(Application.ExecutablePath);
            if (Process.GetProcessesByName(atual.ProcessName).Any(p => p.Id != atual.Id && MesmoPrograma(p, programa)))
            {
                if (modo != "0")
                    MessageBox.Show("O sistema já está aberto nesta estação!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Environment.Exit(0);
            }
        }

        /// <summary>Under a runtime host (mono) every program has the host's name, so its command line tells them apart.</summary>
        private static bool MesmoPrograma(Process processo, string programa)
        {
            string linha = "/proc/" + processo.Id + "/cmdline";
            try { return !File.Exists(linha) || File.ReadAllText(linha).Contains(programa); }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Hands a load file (tipo = table code, e.g. "CLI"/"CLIP") to the terminals: one copy in
        /// CARGA\&lt;terminal_id&gt; under the program folder for each PDV terminal of the company, or
        /// only for idTerminal when given.
        /// </summary>
        public static void EnviarCargaTerminais(string arquivo, string idTerminal, string tipo)
        {
            DataTable terminais = new DataTable();
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT terminal_id FROM terminal (NOLOCK) WHERE empresa_id = @empresa_id AND (@terminal = '' OR CAST(terminal_id AS varchar(10)) = @terminal)";
                cmd.Parameters.Add(P("@empresa_id", UteisEmpresa.IdEmpresa));
                cmd.Parameters.Add(P("@terminal", idTerminal ?? ""));
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd)) adapter.Fill(terminais);
            }
            foreach (DataRow linha in terminais.Rows)
            {
                string pasta = Path.Combine(Application.StartupPath, "CARGA", linha[0].ToString());
                CriarPasta(pasta);
                File.Copy(arquivo, Path.Combine(pasta, tipo + "_" + Path.GetFileName(arquivo)), true);
            }
        }

        /// <summary>
        /// Waits up to 20 seconds for a component's reply file to appear with at least the given
        /// number of lines.
        /// </summary>
        public static bool VerficaRetorno(string arquivo, int linhas)
        {
            DateTime limite = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < limite)
            {
                try
                {
                    if (File.Exists(arquivo) && File.ReadAllLines(arquivo).Length >= linhas) return true;
                }
                catch (IOException) { }
                System.Threading.Thread.Sleep(200);
            }
            return false;
        }

        public static string ComprimirXML(string xml)
        {
            if (string.IsNullOrEmpty(xml)) return xml;
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress)) { byte[] b = Encoding.UTF8.GetBytes(xml); gz.Write(b, 0, b.Length); }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>Undoes ComprimirXML; text that is not compressed comes back unchanged.</summary>
        public static string DescomprimirXML(string texto)
        {
            if (string.IsNullOrEmpty(texto) || texto.TrimStart().StartsWith("<")) return texto;
            try
            {
                using (GZipStream gz = new GZipStream(new MemoryStream(Convert.FromBase64String(texto)), CompressionMode.Decompress))
                using (StreamReader sr = new StreamReader(gz, Encoding.UTF8))
                    return sr.ReadToEnd();
            }
            catch (FormatException) { return texto; }
            catch (InvalidDataException) { return texto; }
        }

        #endregion

        #region Validação e formatação

        public static bool IsDate(string texto)
        {
            return !string.IsNullOrWhiteSpace(texto) && DateTime.TryParse(texto, out _);
        }

        public static bool IsTime(string texto)
        {
            return !string.IsNullOrWhiteSpace(texto) && TimeSpan.TryParse(texto.Trim(), out TimeSpan t) && t >= TimeSpan.Zero && t < TimeSpan.FromDays(1);
        }

        public static bool IsNumeric(string texto)
        {
            return !string.IsNullOrWhiteSpace(texto) && double.TryParse(texto, NumberStyles.Number, CultureInfo.CurrentCulture, out _);
        }

        public static bool IsInteiro(string texto)
        {
            return int.TryParse(texto, out _);
        }

        public static bool ValidaConvertStringTOInt(string texto)
        {
            return int.TryParse(texto, out _);
        }

        /// <summary>True when the quantity typed has no fraction (a unit that cannot be split).</summary>
        public static bool VerificaNumeroInteiro(string texto)
        {
            return decimal.TryParse(texto, out decimal valor) && valor == decimal.Truncate(valor);
        }

        public static string SoNumeros(string texto)
        {
            return new string((texto ?? "").Where(char.IsDigit).ToArray());
        }

        public static string RetornaSomenteNumeros(string texto)
        {
            return SoNumeros(texto);
        }

        /// <summary>The number in a text, keeping digits, sign and decimal comma; 0 when there is none.</summary>
        public static decimal RetornaSomenteValoresDecimais(string texto)
        {
            string limpo = new string((texto ?? "").Where(c => char.IsDigit(c) || c == ',' || c == '.' || c == '-').ToArray());
            return decimal.TryParse(limpo, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal valor) ? valor : 0m;
        }

        /// <summary>Removes accents and the symbols fiscal files and devices reject, keeping letters, digits and plain punctuation.</summary>
        public static string removeCaracteresEspeciais(string texto)
        {
            if (string.IsNullOrEmpty(texto)) return "";
            StringBuilder sb = new StringBuilder();
            foreach (char c in texto.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark) continue;
                if (c < ' ' || "¨´`~^'\"ªº°§¬¢£³²¹|".IndexOf(c) >= 0) continue;
                sb.Append(c);
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        public static string PreecheComBrancoADireita(string texto, int tamanho)
        {
            texto = texto ?? "";
            return texto.Length > tamanho ? texto.Substring(0, tamanho) : texto.PadRight(tamanho, ' ');
        }

        public static string PreecheComZeroAEsqueda(string texto, int tamanho)
        {
            texto = texto ?? "";
            return texto.Length > tamanho ? texto.Substring(texto.Length - tamanho) : texto.PadLeft(tamanho, '0');
        }

        /// <summary>The last n characters (the whole text when shorter).</summary>
        public static string ParteDireitaString(string texto, int tamanho)
        {
            texto = texto ?? "";
            return texto.Length > tamanho ? texto.Substring(texto.Length - tamanho) : texto;
        }

        /// <summary>The first n characters (the whole text when shorter).</summary>
        public static string Mid(string texto, int tamanho)
        {
            texto = texto ?? "";
            return texto.Length > tamanho ? texto.Substring(0, tamanho) : texto;
        }

        /// <summary>A number as text with zeros on the left up to the size.</summary>
        public static string getCodigo(long numero, int tamanho)
        {
            return numero.ToString().PadLeft(tamanho, '0');
        }

        /// <summary>SPED value: two decimals with a comma, no thousands separator.</summary>
        public static string FormataValorSPED(decimal valor)
        {
            return valor.ToString("0.00", CultureInfo.InvariantCulture).Replace('.', ',');
        }

        public static string FormataValorSPED(decimal? valor)
        {
            return FormataValorSPED(valor ?? 0m);
        }

        /// <summary>SPED date ddMMyyyy; "" for no date.</summary>
        public static string FormataDataSPED(DateTime? data)
        {
            return data.HasValue ? data.Value.ToString("ddMMyyyy") : "";
        }

        /// <summary>Sintegra date yyyyMMdd from a date text.</summary>
        public static string FormataDataSintegra(string data)
        {
            return DateTime.TryParse(data, out DateTime d) ? d.ToString("yyyyMMdd") : "";
        }

        /// <summary>Date part of a date text as dd/MM/yyyy; "" when it is not a date.</summary>
        public static string formataData(string data)
        {
            return DateTime.TryParse(data, out DateTime d) ? d.ToString("dd/MM/yyyy") : "";
        }

        /// <summary>Time of a date or time text as HH:mm:ss.</summary>
        public static string formataHora(string hora)
        {
            if (TimeSpan.TryParse(hora, out TimeSpan t) && t < TimeSpan.FromDays(1)) return new DateTime(t.Ticks).ToString("HH:mm:ss");
            return DateTime.TryParse(hora, out DateTime d) ? d.ToString("HH:mm:ss") : "";
        }

        /// <summary>Date text as yyyy-MM-dd (year first), which SQL and Convert.ToDateTime both read.</summary>
        public static string formataDataAAAAMMDD(string data)
        {
            return DateTime.TryParse(data, out DateTime d) ? d.ToString("yyyy-MM-dd") : "";
        }

        /// <summary>TEF fiscal date yyyyMMdd.</summary>
        public static string formataDataTef(string data)
        {
            if (DateTime.TryParse(data, out DateTime d)) return d.ToString("yyyyMMdd");
            string n = SoNumeros(data);
            return n.Length >= 8 ? n.Substring(0, 8) : n;
        }

        /// <summary>TEF fiscal time HHmmss.</summary>
        public static string formataHoraTef(string hora)
        {
            string h = formataHora(hora);
            return h != "" ? h.Replace(":", "") : SoNumeros(hora).PadRight(6, '0').Substring(0, 6);
        }

        /// <summary>Year and month of a date as yyMM, the AAMM part of an access key.</summary>
        public static string EmissaoNf(string data)
        {
            return DateTime.TryParse(data, out DateTime d) ? d.ToString("yyMM") : "";
        }

        public static DateTime PrimeiroDiaMes()
        {
            return PrimeiroDiaMes(DataServidor());
        }

        public static DateTime PrimeiroDiaMes(DateTime data)
        {
            return new DateTime(data.Year, data.Month, 1);
        }

        public static DateTime UltimoDiaMes()
        {
            return ValidaUltimoDiaMes(DataServidor());
        }

        /// <summary>Last day of the date's month.</summary>
        public static DateTime ValidaUltimoDiaMes(DateTime data)
        {
            return new DateTime(data.Year, data.Month, DateTime.DaysInMonth(data.Year, data.Month));
        }

        /// <summary>Days between the due date and the given day; 0 when not late.</summary>
        public static int Atraso(DateTime dataAtual, DateTime vencimento)
        {
            return Math.Max(0, (dataAtual.Date - vencimento.Date).Days);
        }

        public static bool validaCpf(string cpf)
        {
            string n = SoNumeros(cpf);
            if (n.Length != 11 || n.Distinct().Count() == 1) return false;
            for (int t = 9; t < 11; t++)
            {
                int soma = 0;
                for (int i = 0; i < t; i++) soma += (n[i] - '0') * (t + 1 - i);
                int dv = soma * 10 % 11 % 10;
                if (n[t] - '0' != dv) return false;
            }
            return true;
        }

        public static bool validaCnpj(string cnpj)
        {
            string n = SoNumeros(cnpj);
            if (n.Length != 14 || n.Distinct().Count() == 1) return false;
            int[] pesos = { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            for (int t = 12; t < 14; t++)
            {
                int soma = 0;
                for (int i = 0; i < t; i++) soma += (n[i] - '0') * pesos[i + 13 - t];
                int resto = soma % 11;
                if (n[t] - '0' != (resto < 2 ? 0 : 11 - resto)) return false;
            }
            return true;
        }

        public static bool ValidaCpfCnpj(string documento)
        {
            string n = SoNumeros(documento);
            return n.Length == 11 ? validaCpf(n) : validaCnpj(n);
        }

        /// <summary>
        /// Checks an NF-e/CT-e access key against the note: 44 digits, state code, AAMM, issuer
        /// CNPJ/CPF, model, series, number and the modulus-11 check digit; the first difference is shown.
        /// </summary>
        public static bool validaChaveNfe(string chave, string codigoUf, string anoMes, string cnpj, string modelo, int serie, int numero)
        {
            string c = SoNumeros(chave);
            string erro = null;
            if (c.Length != 44) erro = "A chave de acesso deve ter 44 dígitos.";
            else if (c.Substring(0, 2) != (codigoUf ?? "").PadLeft(2, '0')) erro = "O código da UF da chave não confere.";
            else if (c.Substring(2, 4) != anoMes) erro = "O ano/mês de emissão da chave não confere.";
            else if (c.Substring(6, 14) != SoNumeros(cnpj).PadLeft(14, '0')) erro = "O CNPJ/CPF do emitente da chave não confere.";
            else if (c.Substring(20, 2) != (modelo ?? "").PadLeft(2, '0')) erro = "O modelo da chave não confere.";
            else if (c.Substring(22, 3) != serie.ToString("000")) erro = "A série da chave não confere.";
            else if (c.Substring(25, 9) != numero.ToString("000000000")) erro = "O número da chave não confere.";
            else
            {
                int soma = 0, peso = 2;
                for (int i = 42; i >= 0; i--) { soma += (c[i] - '0') * peso; peso = peso == 9 ? 2 : peso + 1; }
                int resto = soma % 11;
                if (c[43] - '0' != (resto < 2 ? 0 : 11 - resto)) erro = "O dígito verificador da chave não confere.";
            }
            if (erro == null) return true;
            MessageBox.Show(erro, "Chave de acesso inválida", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        public static bool validaChaveNfe(string chave, int codigoUf, string anoMes, string cnpj, string modelo, int serie, int numero)
        {
            return validaChaveNfe(chave, codigoUf.ToString(), anoMes, cnpj, modelo, serie, numero);
        }

        /// <summary>
        /// Checks the CPF/CNPJ and the state registration of a note's party; a message names what
        /// is wrong. The registration goes to the state-registration library (ValidarIE); "ISENTO"
        /// and an empty one pass.
        /// </summary>
        public static bool validaDadosNf(string cpfCnpj, string ie, string uf)
        {
            if (!ValidaCpfCnpj(cpfCnpj))
            {
                MessageBox.Show("CPF/CNPJ inválido: " + cpfCnpj, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            string inscricao = (ie ?? "").Trim().ToUpper();
            if (inscricao == "" || inscricao == "ISENTO") return true;
            if (!ValidarIE.Campo.IE(inscricao, uf))
            {
                MessageBox.Show("Inscrição Estadual inválida para " + uf + ": " + ie, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>"S" becomes "N" and anything else "S".</summary>
        public static string InverterValores(string valor)
        {
            return valor == "S" ? "N" : "S";
        }

        public static int GeraNumerosRandomico(int minimo, int maximo)
        {
            lock (_random) return _random.Next(minimo, maximo);
        }

        public static string RetornaVersaoSistema()
        {
            return System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version.ToString() ?? Application.ProductVersion;
        }

        /// <summary>Amount in words, in reais and centavos.</summary>
        public static string toExtenso(decimal valor)
        {
            valor = Math.Round(Math.Abs(valor), 2);
            long reais = (long)decimal.Truncate(valor);
            int centavos = (int)((valor - reais) * 100);
            string texto = "";
            if (reais > 0) texto = Extenso(reais) + (reais == 1 ? " real" : (reais % 1000000 == 0 ? " de reais" : " reais"));
            if (centavos > 0) texto += (texto != "" ? " e " : "") + Extenso(centavos) + (centavos == 1 ? " centavo" : " centavos");
            return texto == "" ? "zero reais" : texto;
        }

        private static readonly string[] _unidades = { "", "um", "dois", "três", "quatro", "cinco", "seis", "sete", "oito", "nove", "dez", "onze", "doze", "treze", "quatorze", "quinze", "dezesseis", "dezessete", "dezoito", "dezenove" };
        private static readonly string[] _dezenas = { "", "", "vinte", "trinta", "quarenta", "cinquenta", "sessenta", "setenta", "oitenta", "noventa" };
        private static readonly string[] _centenas = { "", "cento", "duzentos", "trezentos", "quatrocentos", "quinhentos", "seiscentos", "setecentos", "oitocentos", "novecentos" };

        private static string Extenso(long n)
        {
            if (n == 0) return "";
            string[,] escalas = { { "bilhão", "bilhões" }, { "milhão", "milhões" }, { "mil", "mil" } };
            long[] divisores = { 1000000000, 1000000, 1000 };
            List<string> partes = new List<string>();
            for (int i = 0; i < 3; i++)
            {
                long q = n / divisores[i];
                if (q == 0) continue;
                partes.Add(i == 2 && q == 1 ? "mil" : Centena((int)q) + " " + escalas[i, q == 1 ? 0 : 1]);
                n %= divisores[i];
            }
            if (n > 0) partes.Add((partes.Count > 0 && (n < 100 || n % 100 == 0) ? "e " : "") + Centena((int)n));
            return string.Join(" ", partes);
        }

        private static string Centena(int n)
        {
            if (n == 100) return "cem";
            List<string> p = new List<string>();
            if (n >= 100) { p.Add(_centenas[n / 100]); n %= 100; }
            if (n >= 20) { p.Add(_dezenas[n / 10]); n %= 10; }
            if (n > 0) p.Add(_unidades[n]);
            return string.Join(" e ", p);
        }

        #endregion

        #region Cálculos

        public static decimal ArredonaDecimal(decimal valor, int casas)
        {
            return Math.Round(valor, casas, MidpointRounding.AwayFromZero);
        }

        public static decimal TruncateDecimal(decimal valor, int casas)
        {
            decimal fator = (decimal)Math.Pow(10, casas);
            return decimal.Truncate(valor * fator) / fator;
        }

        /// <summary>True when the value has more than two decimal places.</summary>
        public static bool RetornaTemMais2CasaDecimais(decimal valor)
        {
            return valor != TruncateDecimal(valor, 2);
        }

        public static int RetornaParteInteira(double valor)
        {
            return (int)Math.Truncate(valor);
        }

        /// <summary>The percentage of a base: calculaValor(50, 6) = 3.</summary>
        public static decimal calculaValor(decimal baseCalculo, decimal percentual)
        {
            return baseCalculo * percentual / 100;
        }

        /// <summary>What percentage valor is of total; 0 on a zero total.</summary>
        public static decimal calculaPercentual(decimal total, decimal valor)
        {
            return total == 0 ? 0 : valor * 100 / total;
        }

        public static decimal calculaPercentual_round(decimal baseCalculo, decimal valor)
        {
            return ArredonaDecimal(calculaPercentual(baseCalculo, valor), 2);
        }

        /// <summary>Share (percent) of a value spread over a total, as used to prorate discounts and charges.</summary>
        public static decimal calculaRateio(decimal valor, decimal total)
        {
            return calculaPercentual(total, valor);
        }

        public static decimal calculaPorcentagemMVA(decimal valorSt, decimal total)
        {
            return calculaPercentual_round(total, valorSt);
        }

        /// <summary>ST base: the ICMS base plus the MVA percentage.</summary>
        public static decimal calculaBaseSt(decimal baseIcms, decimal mva)
        {
            return ArredonaDecimal(baseIcms + calculaValor(baseIcms, mva), 2);
        }

        /// <summary>ST value: the debit ICMS on the ST base less the credit ICMS on the own base.</summary>
        public static decimal calculaMVA(decimal icmsCredito, decimal icmsDebito, decimal mva, decimal baseIcms, decimal baseSt)
        {
            return ArredonaDecimal(Math.Max(0, calculaValor(baseSt, icmsDebito) - calculaValor(baseIcms, icmsCredito)), 2);
        }

        public static decimal CalculaSubTotal(decimal quantidade, decimal preco)
        {
            return ArredonaDecimal(quantidade * preco, 2);
        }

        public static decimal Total(decimal subTotal, decimal desconto)
        {
            return subTotal - desconto;
        }

        public static decimal calculaTotalItens(decimal subTotal, decimal desconto, decimal acrescimo)
        {
            return subTotal - desconto + acrescimo;
        }

        /// <summary>Unit quantity of a purchase: "*" multiplies by the pack size, "/" divides.</summary>
        public static decimal calculaQtdeUnitario(decimal qtdeEmbalagem, decimal quantidade, string operador)
        {
            if (qtdeEmbalagem == 0) return quantidade;
            return operador == "/" ? quantidade / qtdeEmbalagem : quantidade * qtdeEmbalagem;
        }

        /// <summary>Unit cost matching calculaQtdeUnitario: the pack price spread over the units.</summary>
        public static decimal calculaValorUnitario(decimal qtdeEmbalagem, decimal preco, string operador)
        {
            if (qtdeEmbalagem == 0) return preco;
            return operador == "/" ? preco * qtdeEmbalagem : preco / qtdeEmbalagem;
        }

        public static decimal CalculaPrecoCustoUnitario(decimal qtdeEmbalagem, decimal custoEmbalagem)
        {
            return qtdeEmbalagem == 0 ? custoEmbalagem : ArredonaDecimal(custoEmbalagem / qtdeEmbalagem, 4);
        }

        /// <summary>Net cost: value less tax credits, plus charges, less other credits.</summary>
        public static decimal calculaCustoLiquido(decimal valor, decimal creditos, decimal debitos, decimal outrosCreditos)
        {
            return valor - creditos + debitos - outrosCreditos;
        }

        /// <summary>
        /// Percent of the sale price taken by expenses and taxes. With margin type other than "1"
        /// the margin is on the sale price and counts as incidence too.
        /// </summary>
        public static decimal calculaIncidenciaVenda(decimal despesaOperacional, decimal icms, decimal pis, decimal cofins, decimal ir, decimal cs,
            decimal comissao, decimal simplesNacional, decimal inss, decimal margem, string tipoMargem)
        {
            decimal incidencia = despesaOperacional + icms + pis + cofins + ir + cs + comissao + simplesNacional + inss;
            return tipoMargem == "1" ? incidencia : incidencia + margem;
        }

        /// <summary>Markup multiplier for an incidence: 100 / (100 - incidence); 0 when the incidence reaches 100.</summary>
        public static decimal calculaMarkup(decimal incidencia)
        {
            return incidencia >= 100 ? 0 : ArredonaDecimal(100 / (100 - incidencia), 4);
        }

        private static int CasasPreco()
        {
            return ConfiguracaoSistema.preco_venda_quatro_casas_decimais == "S" ? 4 : 2;
        }

        /// <summary>
        /// Suggested price: net cost times markup, and with margin type "1" (a margin on cost)
        /// increased by that margin.
        /// </summary>
        public static decimal calculaPrecoVenda(decimal markup, decimal custoLiquido, decimal custoFinal, string tipoMargem, decimal margem)
        {
            decimal preco = custoLiquido * markup;
            if (tipoMargem == "1") preco += calculaValor(preco, margem);
            return ArredonaDecimal(preco, CasasPreco());
        }

        /// <summary>
        /// Final cost: net cost plus the expenses and taxes the sale price carries (the incidence
        /// less the margin). With no price yet, the price from the markup is used.
        /// </summary>
        public static decimal calculaCustoFinal(decimal markup, decimal custoLiquido, decimal precoVenda, decimal incidencia, decimal margem, string tipoMargem)
        {
            decimal despesas = tipoMargem == "1" ? incidencia : incidencia - margem;
            decimal preco = precoVenda > 0 ? precoVenda : custoLiquido * markup;
            return ArredonaDecimal(custoLiquido + calculaValor(preco, despesas), 4);
        }

        /// <summary>
        /// Real cost of an item sold: its cost plus the PIS, COFINS and ICMS (on the reduced base)
        /// the sale price carries.
        /// </summary>
        public static decimal CalculaCustoFinalnaVenda(int produtoId, decimal precoVenda, decimal aliquotaPis, decimal aliquotaCofins, decimal aliquotaIcms,
            decimal valorCusto, decimal reducaoBase)
        {
            decimal baseIcms = precoVenda - calculaValor(precoVenda, reducaoBase);
            return ArredonaDecimal(valorCusto + calculaValor(precoVenda, aliquotaPis + aliquotaCofins) + calculaValor(baseIcms, aliquotaIcms), 4);
        }

        /// <summary>Prices 2 to 5 from the base price and the configured percentages (ConfiguracaoSistema.PercentualPrecoVenda2..5).</summary>
        public static ProdutoCusto CalcularPrecoPrazo(decimal preco)
        {
            int casas = CasasPreco();
            return new ProdutoCusto
            {
                preco_venda2 = ArredonaDecimal(preco + calculaValor(preco, ConfiguracaoSistema.PercentualPrecoVenda2), casas),
                preco_venda3 = ArredonaDecimal(preco + calculaValor(preco, ConfiguracaoSistema.PercentualPrecoVenda3), casas),
                preco_venda4 = ArredonaDecimal(preco + calculaValor(preco, ConfiguracaoSistema.PercentualPrecoVenda4), casas),
                preco_venda5 = ArredonaDecimal(preco + calculaValor(preco, ConfiguracaoSistema.PercentualPrecoVenda5), casas)
            };
        }

        /// <summary>
        /// Quantity in the unit of sale from piece measures: area (M2) uses width x length, linear
        /// (M) the length, anything else the volume.
        /// </summary>
        public static decimal Cubar(decimal quantidade, decimal altura, decimal largura, decimal comprimento, string unidade)
        {
            switch ((unidade ?? "").Trim().ToUpper())
            {
                case "M2": return ArredonaDecimal(quantidade * largura * comprimento, 4);
                case "M": return ArredonaDecimal(quantidade * comprimento, 4);
                default: return ArredonaDecimal(quantidade * altura * largura * comprimento, 4);
            }
        }

        #endregion

        #region Telas

        /// <summary>Clears the inputs of a screen and of every panel inside it.</summary>
        public static void limparTextBoxes(Control controle)
        {
            foreach (Control c in controle.Controls)
            {
                // the key box of the record being loaded carries Tag "0" and keeps its value
                if (c is TextBoxBase) { if (!Equals(c.Tag, "0")) c.Text = c.GetType().Name == "MaskedNumber" ? "0" : ""; }
                else if (c is ComboBox) ((ComboBox)c).SelectedIndex = -1;
                else if (c is CheckBox) ((CheckBox)c).Checked = false;
                else if (c is RadioButton) ((RadioButton)c).Checked = false;
                else if (c is ListBox) ((ListBox)c).Items.Clear();
                if (c.HasChildren) limparTextBoxes(c);
            }
        }

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Control, string> _obrigatorios =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Control, string>();

        /// <summary>
        /// Sets up a screen's fields from its table: each "ctl_&lt;column&gt;" text box gets the
        /// column's length as MaxLength, and the NOT NULL columns without a default (the key, the
        /// first column or the table's own "&lt;table&gt;_id", aside) become required fields that campoObrigatorio checks.
        /// </summary>
        public static void configurarCampos(string tabela, Control tela)
        {
            if (tela == null) return;
            DataTable colunas = new DataTable();
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT COLUMN_NAME, IS_NULLABLE, CHARACTER_MAXIMUM_LENGTH, COLUMN_DEFAULT, ORDINAL_POSITION FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tabela";
                cmd.Parameters.Add(P("@tabela", tabela));
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd)) adapter.Fill(colunas);
            }
            foreach (DataRow coluna in colunas.Rows)
            {
                string nome = coluna["COLUMN_NAME"].ToString();
                foreach (Control c in tela.Controls.Find("ctl_" + nome, true))
                {
                    if (c is TextBox && c.GetType().Name != "MaskedNumber" && coluna["CHARACTER_MAXIMUM_LENGTH"] != DBNull.Value)
                    {
                        int tamanho = Convert.ToInt32(coluna["CHARACTER_MAXIMUM_LENGTH"]);
                        if (tamanho > 0) ((TextBox)c).MaxLength = tamanho;
                    }
                    _obrigatorios.Remove(c);
                    if (coluna["IS_NULLABLE"].ToString() == "NO" && coluna["COLUMN_DEFAULT"] == DBNull.Value && Convert.ToInt32(coluna["ORDINAL_POSITION"]) > 1 && nome != tabela + "_id")
                        _obrigatorios.Add(c, nome);
                }
            }
        }

        /// <summary>
        /// False, naming the field and putting the focus on it, when a required field (see
        /// configurarCampos) placed directly on the container is empty; the callers pass each panel
        /// or tab that holds fields of its own.
        /// </summary>
        public static bool campoObrigatorio(Control objContainer)
        {
            if (objContainer == null) return false;
            foreach (Control c in objContainer.Controls)
            {
                if (_obrigatorios.TryGetValue(c, out string campo) && c.Enabled && Vazio(c))
                {
                    MessageBox.Show("Campo obrigatório não preenchido: " + campo.Replace("_", " ").ToUpper(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    c.Focus();
                    return false;
                }
            }
            return true;
        }

        private static bool Vazio(Control c)
        {
            if (c is ComboBox) return ((ComboBox)c).SelectedIndex < 0 && c.Text.Trim() == "";
            if (c is MaskedTextBox) return ((MaskedTextBox)c).Text.Replace(((MaskedTextBox)c).PromptChar.ToString(), "").Trim(' ', '/', ':', '.', '-', ',') == "";
            return c.Text.Trim() == "";
        }

        /// <summary>Fills a combo from a query (value and text columns) with type-ahead, and returns it.</summary>
        public static ComboBox carregaCombo(string sql, ComboBox combo, string campoValor, string campoTexto)
        {
            carregaCombo_standart(sql, combo, campoValor, campoTexto);
            combo.AutoCompleteSource = AutoCompleteSource.ListItems;
            combo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            return combo;
        }

        /// <summary>Fills a combo from a query, leaving its own behaviour as designed, and returns it.</summary>
        public static ComboBox carregaCombo_standart(string sql, ComboBox combo, string campoValor, string campoTexto)
        {
            DataTable tabela = getDataTable(sql);
            combo.DataSource = null;
            combo.DisplayMember = campoTexto;
            combo.ValueMember = campoValor;
            combo.DataSource = tabela;
            return combo;
        }

        /// <summary>
        /// Applies the column specs to the grid by position: caption, width, format ("N2", "d" ...;
        /// "DT" date, "HR" time, "C" centred), "x" in InvisivelColuna hides, in TravarColuna makes
        /// read-only, and in AlinharColuna aligns right ("C" centre, "E" left, "D" right).
        /// </summary>
        public static void formataGrade1(DataGridView grade, List<FormataColunaDataGrid> colunas)
        {
            AplicaColunas(grade, colunas);
        }

        /// <summary>Same as formataGrade1, for wide grids: the widths given are kept (no auto-size) and the grid scrolls.</summary>
        public static void formataGrade2(DataGridView grade, List<FormataColunaDataGrid> colunas)
        {
            grade.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            grade.ScrollBars = ScrollBars.Both;
            AplicaColunas(grade, colunas);
        }

        /// <summary>Same as formataGrade1 with a larger font, for touch screens.</summary>
        public static void formataGradeTamanhoFonte(DataGridView grade, List<FormataColunaDataGrid> colunas, float tamanhoFonte)
        {
            Font fonte = new Font(grade.Font.FontFamily, tamanhoFonte);
            grade.DefaultCellStyle.Font = fonte;
            grade.ColumnHeadersDefaultCellStyle.Font = fonte;
            grade.RowTemplate.Height = (int)(tamanhoFonte * 2.2f);
            AplicaColunas(grade, colunas);
            foreach (DataGridViewRow linha in grade.Rows) linha.Height = grade.RowTemplate.Height;
        }

        private static bool Marcado(string valor)
        {
            return (valor ?? "").Trim().ToUpper() == "X";
        }

        private static void AplicaColunas(DataGridView grade, List<FormataColunaDataGrid> colunas)
        {
            if (grade == null || colunas == null) return;
            for (int i = 0; i < colunas.Count && i < grade.Columns.Count; i++)
            {
                FormataColunaDataGrid spec = colunas[i];
                DataGridViewColumn coluna = grade.Columns[i];
                if (spec.NomeColuna != null) coluna.HeaderText = spec.NomeColuna;
                if (int.TryParse(spec.TamanhoColuna, out int largura) && largura > 0) coluna.Width = largura;
                coluna.Visible = !Marcado(spec.InvisivelColuna);
                coluna.ReadOnly = Marcado(spec.TravarColuna);
                string formato = (spec.FormatoColuna ?? "").Trim();
                switch (formato.ToUpper())
                {
                    case "": break;
                    case "DT": coluna.DefaultCellStyle.Format = "dd/MM/yyyy"; break;
                    case "HR": coluna.DefaultCellStyle.Format = "HH:mm:ss"; break;
                    case "C": coluna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; break;
                    case "N": coluna.DefaultCellStyle.Format = "N2"; coluna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; break;
                    default: coluna.DefaultCellStyle.Format = formato; break;
                }
                if (formato.ToUpper().StartsWith("N") && formato.Length > 1) coluna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                switch ((spec.AlinharColuna ?? "").Trim().ToUpper())
                {
                    case "X": case "D": coluna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; break;
                    case "C": coluna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; break;
                    case "E": coluna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft; break;
                }
            }
        }

        /// <summary>Reduces the grid to its ticked rows (the first check-box column, else the first column), committing the
        /// check box being edited first; an unticked bound row is deleted from its list, an unbound one removed.</summary>
        public static DataGridView FiltarSelecionadosGrade(DataGridView grade)
        {
            if (grade.IsCurrentCellDirty) grade.CommitEdit(DataGridViewDataErrorContexts.Commit);
            grade.EndEdit();
            DataGridViewColumn coluna = grade.Columns.OfType<DataGridViewCheckBoxColumn>().FirstOrDefault() ?? (grade.Columns.Count > 0 ? grade.Columns[0] : null);
            if (coluna == null) return grade;
            for (int i = grade.Rows.Count - 1; i >= 0; i--)
            {
                DataGridViewRow linha = grade.Rows[i];
                object valor = linha.Cells[coluna.Index].Value;
                if (linha.IsNewRow || (valor != null && valor != DBNull.Value && (valor is bool ? (bool)valor : valor.ToString() == "1" || valor.ToString().ToUpper() == "TRUE"))) continue;
                if (linha.DataBoundItem is DataRowView item) item.Delete(); else grade.Rows.RemoveAt(i);
            }
            return grade;
        }

        /// <summary>Whether any row has its check box (the first check-box column, else the first column) ticked.</summary>
        public static bool VerificaSeExisteItemSelecionadoNaGrade(DataGridView grade)
        {
            if (grade.IsCurrentCellDirty) grade.CommitEdit(DataGridViewDataErrorContexts.Commit);
            grade.EndEdit();
            DataGridViewColumn coluna = grade.Columns.OfType<DataGridViewCheckBoxColumn>().FirstOrDefault() ?? (grade.Columns.Count > 0 ? grade.Columns[0] : null);
            if (coluna == null) return false;
            foreach (DataGridViewRow linha in grade.Rows)
            {
                object valor = linha.Cells[coluna.Index].Value;
                if (valor != null && valor != DBNull.Value && (valor is bool ? (bool)valor : valor.ToString() == "1" || valor.ToString().ToUpper() == "TRUE")) return true;
            }
            return false;
        }

        #endregion

        #region Comunicação

        /// <summary>Sends an e-mail through the configured SMTP server; returns the message to show.</summary>
        public static string EnviaMensagemEmail(string destinatario, string remetente, string assunto, string mensagem, string usuario, int porta,
            string servidor, string senha, string anexo, string ssl)
        {
            try
            {
                using (MailMessage email = new MailMessage(remetente, destinatario, assunto, mensagem))
                using (SmtpClient smtp = new SmtpClient(servidor, porta))
                {
                    if (!string.IsNullOrEmpty(anexo) && File.Exists(anexo)) email.Attachments.Add(new Attachment(anexo));
                    smtp.EnableSsl = (ssl ?? "").Trim().ToUpper() == "S" || (ssl ?? "").Trim().ToUpper() == "TRUE";
                    smtp.Credentials = new NetworkCredential(usuario, senha);
                    smtp.Send(email);
                }
                return "E-mail enviado com sucesso para " + destinatario + "!";
            }
            catch (Exception ex)
            {
                return "Não foi possível enviar o e-mail: " + ex.Message;
            }
        }

        /// <summary>
        /// Reads a bank statement (OFX 1.x SGML or 2.x XML) into reconciliation lines. A version
        /// of 100 or lower fails with "not SUPPORTed", and an unreadable posting date with
        /// "invalid DATE", which the caller repairs with CorrigirArquivoOFXVersao / CorrigirArquivoOFX.
        /// </summary>
        public static List<ConciliacaoBancaria> LerArquivoOFX(string arquivo)
        {
            string texto = File.ReadAllText(arquivo, Encoding.Default);
            Match versao = Regex.Match(texto, @"VERSION[:=]""?(\d+)");
            if (versao.Success && int.Parse(versao.Groups[1].Value) <= 100)
                throw new NotSupportedException("OFX VERSION:" + versao.Groups[1].Value + " not SUPPORTED");
            List<ConciliacaoBancaria> lista = new List<ConciliacaoBancaria>();
            foreach (Match bloco in Regex.Matches(texto, @"<STMTTRN>(.*?)(</STMTTRN>|(?=<STMTTRN>)|</BANKTRANLIST>)", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                string corpo = bloco.Groups[1].Value;
                string data = TagOfx(corpo, "DTPOSTED");
                if (!DateTime.TryParseExact(data.Length >= 8 ? data.Substring(0, 8) : data, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt))
                    throw new FormatException("Invalid DATE in DTPOSTED: " + data);
                lista.Add(new ConciliacaoBancaria
                {
                    IdTransacao = TagOfx(corpo, "FITID"),
                    Data = dt,
                    Historico = TagOfx(corpo, "MEMO"),
                    Valor = decimal.Parse(TagOfx(corpo, "TRNAMT").Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture)
                });
            }
            return lista;
        }

        private static string TagOfx(string corpo, string tag)
        {
            Match m = Regex.Match(corpo, "<" + tag + ">([^<\r\n]*)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value.Trim() : "";
        }

        /// <summary>Copy of the statement with its version line set to 102; returns the copy's path.</summary>
        public static string CorrigirArquivoOFXVersao(string arquivo)
        {
            string texto = Regex.Replace(File.ReadAllText(arquivo, Encoding.Default), @"VERSION([:=])(""?)\d+", "VERSION${1}${2}102");
            return GravaOfxCorrigido(arquivo, texto);
        }

        /// <summary>Copy of the statement with every date cut to its yyyyMMdd digits; returns the copy's path.</summary>
        public static string CorrigirArquivoOFX(string arquivo)
        {
            string texto = Regex.Replace(File.ReadAllText(arquivo, Encoding.Default), @"<(DT[A-Z]+)>\s*(\d{8})[^<\r\n]*", "<$1>$2");
            return GravaOfxCorrigido(arquivo, texto);
        }

        private static string GravaOfxCorrigido(string arquivo, string texto)
        {
            string destino = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(arquivo)), Path.GetFileNameWithoutExtension(arquivo) + "_corrigido" + Path.GetExtension(arquivo));
            File.WriteAllText(destino, texto, Encoding.Default);
            return destino;
        }

        /// <summary>Serial number of a drive's volume ("C"), read from Windows; "" where the system does not report it.</summary>
        public static string SerialHd(string unidade)
        {
            try
            {
                string letra = (unidade ?? "C").Trim().TrimEnd(':', '\\') + ":";
                using (var busca = new System.Management.ManagementObjectSearcher("SELECT VolumeSerialNumber FROM Win32_LogicalDisk WHERE DeviceID = '" + letra.Replace("'", "") + "'"))
                    foreach (System.Management.ManagementBaseObject disco in busca.Get())
                        return Convert.ToString(disco["VolumeSerialNumber"]) ?? "";
            }
            catch (Exception ex)
            {
                ArquivoLogErros("UteisForms", "SerialHd", ex.Message);
            }
            return "";
        }

        /// <summary>Address of the vendor portal that answers the company's contract and module data.</summary>
        private const string PortalInformativo = "https://portal.example/api/informativo/";

        /// <summary>
        /// Reads the company's contract return from the vendor portal (by CNPJ) into
        /// POJOS.Informativo: module flags, terminal counts, block status. Any failure is thrown,
        /// and the callers then fall back to the values saved in param.xml.
        /// </summary>
        public static void LeRetorno()
        {
            string json;
            using (WebClient cliente = new WebClient())
            {
                cliente.Encoding = Encoding.UTF8;
                json = cliente.DownloadString(PortalInformativo + SoNumeros(UteisEmpresa.Cnpj));
            }
            Newtonsoft.Json.Linq.JObject dados = Newtonsoft.Json.Linq.JObject.Parse(json);
            foreach (var prop in typeof(Informativo).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                Newtonsoft.Json.Linq.JToken valor = dados.GetValue(prop.Name, StringComparison.OrdinalIgnoreCase);
                if (valor != null && prop.CanWrite) prop.SetValue(null, valor.Type == Newtonsoft.Json.Linq.JTokenType.Null ? null : valor.ToString());
            }
        }

        #endregion

        #region Nota de saída

        /// <summary>
        /// Writes the header of an outgoing note (used for a return to the supplier) inside the
        /// caller's transaction and returns its id.
        /// </summary>
        public static int geraCabecalhoSaida(SqlTransaction tran, NfSaidaDAO dao, int empresaId, int naturezaOperacaoId, DateTime dataEmissao, DateTime? dataSaida,
            int pessoaId, string chaveNfe, int numeroNota, string serie, string subserie, decimal valorProdutos, decimal valorNf, decimal valorDiferenca,
            decimal valorFrete, decimal valorIpi, decimal valorDespesas, decimal valorSeguro, decimal valorDesconto, decimal valorIcms, decimal valorIcmsSt,
            decimal valorIss, decimal valorPis, decimal valorCofins, decimal baseIcms, decimal baseIcmsSt, decimal basePis, decimal baseCofins,
            string nfImportada, string observacao, string modelo, string ipiNaoIncluso, string freteNaoIncluso, string despesaNaoIncluso, string seguroNaoIncluso,
            int statusSefaz, string reciboSefaz, string protocoloSefaz, string tpEmis, string finNFe, string indFinal, string indPres, string xJust,
            string statusNfSaida, string tipoFrete, decimal valorFreteDigitado, decimal valorDespesasDigitado, decimal valorSeguroDigitado,
            decimal valorDescontoDigitado, decimal fcpUfDest, decimal icmsUfDest, decimal icmsUfRemet, int terminalId, string cpfCnpj)
        {
            NfSaida nota = new NfSaida
            {
                empresa_id = empresaId, natureza_operacao_id = naturezaOperacaoId, data_emissao = dataEmissao, data_saida = dataSaida, pessoa_id = pessoaId,
                chavenfe = chaveNfe, numero_nota = numeroNota, serie = serie, subserie = subserie, valor_produtos = valorProdutos, valor_nf = valorNf,
                valor_diferenca = valorDiferenca, valor_frete = valorFrete, valor_ipi = valorIpi, valor_despesas = valorDespesas, valor_seguro = valorSeguro,
                valor_desconto = valorDesconto, valor_icms = valorIcms, valor_icms_st = valorIcmsSt, valor_iss = valorIss, valor_pis = valorPis,
                valor_cofins = valorCofins, base_icms = baseIcms, base_icms_st = baseIcmsSt, base_pis = basePis, base_cofins = baseCofins,
                nf_importada = nfImportada, observacao = observacao, modelo = modelo, ipi_naoincluso_baseicms = ipiNaoIncluso,
                frete_naoincluso_baseicms = freteNaoIncluso, despesa_naoincluso_baseicms = despesaNaoIncluso, seguro_naoincluso_baseicms = seguroNaoIncluso,
                status_sefaz = statusSefaz, recibo_sefaz = reciboSefaz, protocolo_sefaz = protocoloSefaz, tpEmis = tpEmis, finNFe = finNFe,
                indFinal = indFinal, indPres = indPres, xJust = xJust, status_nf_saida = statusNfSaida, tipo_frete = tipoFrete,
                valor_frete_digitado = valorFreteDigitado, valor_despesas_digitado = valorDespesasDigitado, valor_seguro_digitado = valorSeguroDigitado,
                valor_desconto_digitado = valorDescontoDigitado, FCPUFDest = fcpUfDest, ICMSUFDest = icmsUfDest, ICMSUFRemet = icmsUfRemet,
                terminal_id = terminalId, cpfcnpj = cpfCnpj, data_cadastro = dataEmissao, usuario_cadastro_id = ConfigRetaguarda.IdUsuario
            };
            return dao.InserirRegistro(nota, tran).nf_saida_id;
        }

        /// <summary>Writes one item of that note inside the caller's transaction and returns it.</summary>
        public static NfSaidaItens geraItensSaida(SqlTransaction tran, NfSaidaItensDAO dao, int nfSaidaId, decimal valorPis, decimal valorCofins, decimal valorIcms,
            decimal aliquotaPis, decimal aliquotaCofins, decimal aliquotaIcms, int produtoId, int unidadeMedidaId, decimal quantidade, decimal preco,
            decimal valorFrete, decimal valorIpi, decimal valorDespesas, decimal valorSeguro, decimal valorDesconto, decimal valorIss, decimal valorIcmsSt,
            decimal valorSimplesNacional, decimal percentualFrete, decimal percentualIpi, decimal percentualDespesas, decimal percentualSeguro,
            decimal percentualDesconto, decimal percentualMva, decimal aliquotaIcmsStCredito, decimal aliquotaIcmsStDebito, decimal aliquotaIss,
            decimal aliquotaSimplesNacional, decimal baseCalcIcms, decimal baseCalcIcmsSt, decimal basePis, decimal baseCofins, string cfop, string cst,
            int tipoPisCofinsId, string cstPisCofins, string codNaturezaReceita, decimal reducaoBase, int localEstoqueId, DateTime? dataValidade,
            string consolidaEstoque, decimal quantidadeAnterior, decimal valorTotal)
        {
            NfSaidaItens item = new NfSaidaItens
            {
                nf_saida_id = nfSaidaId, valor_pis = valorPis, valor_cofins = valorCofins, valor_icms = valorIcms, aliquota_pis = aliquotaPis,
                aliquota_cofins = aliquotaCofins, aliquota_icms_debito = aliquotaIcms, produto_id = produtoId, unidademedida_id = unidadeMedidaId,
                quantidade = quantidade, preco_venda = preco, preco_custo_fornecedor = preco, valor_frete = valorFrete, valor_ipi = valorIpi,
                valor_despesas = valorDespesas, valor_seguro = valorSeguro, valor_desconto = valorDesconto, valor_iss = valorIss, valor_icms_st = valorIcmsSt,
                valor_simples_nacional = valorSimplesNacional, percentual_frete = percentualFrete, percentual_ipi = percentualIpi,
                percentual_despesas = percentualDespesas, percentual_seguro = percentualSeguro, percentual_desconto = percentualDesconto,
                percentual_mva = percentualMva, aliquota_icms_st_credito = aliquotaIcmsStCredito, aliquota_icms_st_debito = aliquotaIcmsStDebito,
                aliquota_iss = aliquotaIss, aliquota_simples_nacional = aliquotaSimplesNacional, base_calc_icms = baseCalcIcms,
                base_calc_icms_st = baseCalcIcmsSt, base_pis = basePis, base_cofins = baseCofins, cfop = cfop, cst = cst,
                tipo_pis_cofins_id = tipoPisCofinsId, cst_pis_cofins = cstPisCofins, cod_natureza_receita = codNaturezaReceita,
                reducao_base_caulculo = reducaoBase, local_estoque_id = localEstoqueId, data_validade = dataValidade,
                consolida_estoque = consolidaEstoque, quantidade_anterior = quantidadeAnterior, valor_total = valorTotal
            };
            return dao.InserirRegistro(item, tran);
        }

        #endregion
    }
}
