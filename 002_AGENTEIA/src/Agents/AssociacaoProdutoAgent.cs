/*
 * Matches each item of a parsed NF-e to an internal product, trying in order a stored supplier
 * mapping, an exact EAN lookup, the supplier reference found in earlier entry-note items, and
 * finally a model call through IAAgentService for whatever is still unmatched. Every database
 * helper opens its own SqlConnection per call, so one item can open several connections. Matches
 * found by EAN, reference or the model are written back as new mapping rows, which the first step
 * reads on later notes, while a hit on an existing mapping only bumps its usage counter. The items
 * of the passed note are changed in place, and the same list is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using AGENTEIA.Services;
using DAO;
using DB;
using Newtonsoft.Json;
using POJOS;
using UTEIS;

namespace AGENTEIA.Agents
{
    /// <summary>
    /// Usado pelo AGENTEIA para associar itens de NF-e a produtos do cadastro.
    /// </summary>
    public class AssociacaoProdutoAgent
    {
        #region PROPRIEDADES E CONSTRUTOR
        /// <summary>
        /// Sends the prompts for the model step; only AssociarPorIAAsync uses it.
        /// </summary>
        private readonly IAAgentService _agentService;
        /// <summary>
        /// Company passed to ProdutoDAO.LocalizarRegistro when loading a product; the mapping
        /// lookups and the candidate query don't use it.
        /// </summary>
        private readonly int _empresaId;
        #endregion

        #region INICIALIZAÇÃO
        public AssociacaoProdutoAgent(IAAgentService agentService, int empresaId)
        {
            _agentService = agentService;
            _empresaId = empresaId;
        }
        #endregion

        #region ASSOCIAÇÃO DE ITENS
        /// <summary>
        /// Tenta associar todos os itens da NF-e a produtos do cadastro interno.
        /// Preenche produto_id_associado, nome_produto_associado, confianca_associacao.
        /// </summary>
        public async Task<List<IAItemNFeParseado>> AssociarItensAsync(IANFeParseada nfe, int fornecedorId)
        {
            // Passo 1: buscar mapeamentos existentes
            foreach (IAItemNFeParseado item in nfe.itens)
            {
                // Stored mappings take priority over every other strategy; the lookup tries EAN,
                // then supplier code, then description.
                IAMapeamentoProduto mapeado = BuscarMapeamentoExistente(fornecedorId, item);
                if (mapeado != null)
                {
                    item.produto_id_associado = mapeado.produto_id;
                    item.nome_produto_associado = mapeado.nome_produto_interno;
                    item.ean_produto_associado = mapeado.ean_produto_interno;
                    // A confirmed mapping is reported as 100 whatever its stored confidence.
                    // Mappings saved by the EAN step (99) are stored as confirmed, so on a later
                    // note they come back as 100.
                    item.confianca_associacao = mapeado.confirmado_por_usuario ? 100 : mapeado.confianca;
                    // Counter errors are swallowed inside IncrementarUsoMapeamento, so a failed
                    // update doesn't stop the loop.
                    IncrementarUsoMapeamento(mapeado.id);
                    continue;
                }

                // Passo 2: buscar por EAN exato
                int produtoIdPorEan = BuscarProdutoPorEan(item.ean);
                // Zero means no product; BuscarProdutoPorEan returns 0 without querying for EANs
                // that are null, empty or shorter than 8 characters.
                if (produtoIdPorEan > 0)
                {
                    Produto produto = CarregarProduto(produtoIdPorEan);
                    // If the id exists but LocalizarRegistro returns null, the item falls through
                    // to the reference lookup.
                    if (produto != null)
                    {
                        item.produto_id_associado = produto.produto_id;
                        item.nome_produto_associado = produto.nome_produto;
                        item.ean_produto_associado = produto.ean_principal;
                        item.confianca_associacao = 99;
                        // Saved with confidence 99, which SalvarMapeamento stores as confirmed.
                        SalvarMapeamento(fornecedorId, item, produto, 99, "EAN_EXATO");
                        continue;
                    }
                }

                // Passo 3: buscar por referência do fornecedor
                int produtoIdPorRef = BuscarProdutoPorReferencia(fornecedorId, item.codigo_fornecedor);
                if (produtoIdPorRef > 0)
                {
                    Produto produto = CarregarProduto(produtoIdPorRef);
                    if (produto != null)
                    {
                        item.produto_id_associado = produto.produto_id;
                        item.nome_produto_associado = produto.nome_produto;
                        item.ean_produto_associado = produto.ean_principal;
                        item.confianca_associacao = 95;
                        // 95 is below the 99 threshold, so this mapping is stored unconfirmed; no
                        // continue is needed because this is the last step in the loop body.
                        SalvarMapeamento(fornecedorId, item, produto, 95, "REF_FORNECEDOR");
                    }
                }
            }

            // Passo 4: IA para itens ainda não associados
            List<IAItemNFeParseado> itensNaoAssociados = new List<IAItemNFeParseado>();
            // Zero is the unmatched marker, so any item the three steps couldn't resolve still has
            // it here.
            foreach (IAItemNFeParseado item in nfe.itens)
            {
                if (item.produto_id_associado == 0)
                    itensNaoAssociados.Add(item);
            }

            if (itensNaoAssociados.Count > 0)
            {
                // Model matches are written into the same item objects, so nfe.itens reflects them
                // without being rebuilt.
                await AssociarPorIAAsync(itensNaoAssociados, fornecedorId, nfe).ConfigureAwait(false);
            }

            // Items still at 0 after the model step are returned unmatched, and
            // ItemRequerConfirmacao flags them.
            return nfe.itens;
        }
        #endregion

        #region BUSCAS NO BANCO
        /// <summary>
        /// Returns the first mapping found for this supplier. EAN is checked only when it has at
        /// least 8 characters and supplier code only when it is non-empty. Description is queried
        /// last, even when it is null or empty.
        /// </summary>
        private IAMapeamentoProduto BuscarMapeamentoExistente(int fornecedorId, IAItemNFeParseado item)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                IAMapeamentoProdutoDAO mapDAO = new IAMapeamentoProdutoDAO(conn);
                if (!string.IsNullOrEmpty(item.ean) && item.ean.Length >= 8)
                {
                    IAMapeamentoProduto m1 = mapDAO.BuscarPorEan(fornecedorId, item.ean);
                    if (m1 != null) return m1;
                }
                if (!string.IsNullOrEmpty(item.codigo_fornecedor))
                {
                    IAMapeamentoProduto m2 = mapDAO.BuscarPorCodigoFornecedor(fornecedorId, item.codigo_fornecedor);
                    if (m2 != null) return m2;
                }
                IAMapeamentoProduto m3 = mapDAO.BuscarPorDescricao(fornecedorId, item.descricao);
                if (m3 != null) return m3;
                return null;
            }
        }

        /// <summary>
        /// Returns 0 for null, empty or short EANs; otherwise it returns whatever
        /// Retorna_Id_Produto gives, which the caller treats as found only when positive.
        /// </summary>
        private int BuscarProdutoPorEan(string ean)
        {
            if (string.IsNullOrEmpty(ean) || ean.Length < 8) return 0;
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                ProdutoDAO dao = new ProdutoDAO(conn);
                return dao.Retorna_Id_Produto(ean);
            }
        }

        /// <summary>
        /// Looks up the supplier's reference among entry-note items and returns that row's product
        /// id, or 0 when the reference is empty or nothing is found.
        /// </summary>
        private int BuscarProdutoPorReferencia(int fornecedorId, string referencia)
        {
            if (string.IsNullOrEmpty(referencia)) return 0;
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                NfEntradaItensDAO dao = new NfEntradaItensDAO(conn);
                NfEntradaItens resultado = dao.LocalizarReferencia(fornecedorId, referencia);
                return resultado != null ? resultado.produto_id : 0;
            }
        }

        /// <summary>
        /// Loads the product by id, scoped to _empresaId; every caller treats null as no match.
        /// </summary>
        private Produto CarregarProduto(int produtoId)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                ProdutoDAO dao = new ProdutoDAO(conn);
                return dao.LocalizarRegistro(produtoId.ToString(), "produto_id", null, _empresaId, false);
            }
        }

        /// <summary>
        /// Any exception is discarded, so a counter update never interrupts association.
        /// </summary>
        private void IncrementarUsoMapeamento(int mapeamentoId)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    IAMapeamentoProdutoDAO dao = new IAMapeamentoProdutoDAO(conn);
                    dao.IncrementarUso(mapeamentoId, null);
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds a mapping row from the supplier's item data and the matched product and inserts
        /// it; any exception, including a failed insert, is discarded.
        /// </summary>
        private void SalvarMapeamento(int fornecedorId, IAItemNFeParseado item, Produto produto, decimal confianca, string origem)
        {
            try
            {
                // confirmado_por_usuario is set from the confidence alone: 99 from the EAN step,
                // or a model answer of 99 or more, counts as confirmed, while 95 from the
                // reference step does not.
                IAMapeamentoProduto mapeamento = new IAMapeamentoProduto
                {
                    fornecedor_id = fornecedorId,
                    codigo_fornecedor = item.codigo_fornecedor,
                    descricao_fornecedor = item.descricao,
                    ean_fornecedor = item.ean,
                    ncm_fornecedor = item.ncm,
                    produto_id = produto.produto_id,
                    nome_produto_interno = produto.nome_produto,
                    ean_produto_interno = produto.ean_principal,
                    confianca = confianca,
                    confirmado_por_usuario = confianca >= 99,
                    origem = origem
                };
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    IAMapeamentoProdutoDAO dao = new IAMapeamentoProdutoDAO(conn);
                    dao.InserirRegistro(mapeamento, null);
                }
            }
            catch { }
        }

        /// <summary>
        /// Sends all unmatched items in one model request together with example mappings and a
        /// candidate catalog, then applies each returned match whose item number and product id
        /// check out.
        /// </summary>
        private async Task AssociarPorIAAsync(List<IAItemNFeParseado> itensNaoAssociados, int fornecedorId, IANFeParseada nfe)
        {
            // Buscar exemplos confirmados para few-shot
            List<IAMapeamentoProduto> exemplos = BuscarExemplosConfirmados(fornecedorId);

            // Buscar produtos candidatos filtrando pelas palavras da descrição dos itens
            List<ProdutoCandidato> candidatos = BuscarProdutosCandidatosFiltrados(itensNaoAssociados);
            // With no candidates there is nothing to offer the model, so no request is made and
            // the items stay unmatched.
            if (candidatos.Count == 0) return;

            string systemPrompt = MontarSystemPrompt(exemplos);
            string userMessage = MontarUserMessage(itensNaoAssociados, candidatos);

            // Expects the reply to be the JSON array format described in the system prompt,
            // deserialized into IARespostaAssociacaoItem.
            List<IARespostaAssociacaoItem> respostas = await _agentService.EnviarMensagemJsonAsync<List<IARespostaAssociacaoItem>>(systemPrompt, userMessage, "ASSOCIACAO_PRODUTO", true, 4096).ConfigureAwait(false);

            // A null response leaves every item unmatched.
            if (respostas == null) return;

            foreach (IARespostaAssociacaoItem resp in respostas)
            {
                IAItemNFeParseado itemEncontrado = null;
                foreach (IAItemNFeParseado item in itensNaoAssociados)
                {
                    // Answers are matched to items by numero_item. An answer with an unknown
                    // number is skipped, and if two answers share a number, the later one
                    // overwrites the earlier.
                    if (item.numero_item == resp.numero_item) { itemEncontrado = item; break; }
                }
                // produto_id 0 is the prompt's no-match answer, so it is ignored along with
                // negative ids.
                if (itemEncontrado == null || resp.produto_id <= 0) continue;

                // Reloading checks that the model's id exists. An id outside the candidate list is
                // still accepted if LocalizarRegistro finds it.
                Produto produto = CarregarProduto(resp.produto_id);
                if (produto == null) continue;

                itemEncontrado.produto_id_associado = produto.produto_id;
                itemEncontrado.nome_produto_associado = produto.nome_produto;
                itemEncontrado.ean_produto_associado = produto.ean_principal;
                // The model's confidence is stored as given, without clamping to 0-100, and
                // ItemRequerConfirmacao later compares it with 80.
                itemEncontrado.confianca_associacao = resp.confianca;

                SalvarMapeamento(fornecedorId, itemEncontrado, produto, resp.confianca, "IA");
            }
        }
        /// <summary>
        /// Fetches mappings for the supplier from the DAO to list as examples in the system prompt.
        /// </summary>
        private List<IAMapeamentoProduto> BuscarExemplosConfirmados(int fornecedorId)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                IAMapeamentoProdutoDAO dao = new IAMapeamentoProdutoDAO(conn);
                return dao.BuscarExemplosConfirmados(fornecedorId, 20);
            }
        }
        /// <summary>
        /// Builds the candidate catalog by taking one keyword per item description and collecting
        /// every product whose name contains any of those keywords, deduplicated by product id.
        /// </summary>
        private List<ProdutoCandidato> BuscarProdutosCandidatosFiltrados(List<IAItemNFeParseado> itens)
        {
            // Extrair palavras-chave da descrição de cada item da NF-e
            List<string> termos = new List<string>();
            foreach (IAItemNFeParseado item in itens)
            {
                if (string.IsNullOrEmpty(item.descricao)) continue;
                // Example: "ARROZ TIPO 1 5KG" splits into ARROZ, TIPO, 1 and 5KG. ARROZ is the
                // first word that has 3 or more characters and isn't generic, so it is the term
                // used.
                string[] palavras = item.descricao.Split(new char[] { ' ', '-', '/', '.', ',', ';', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string p in palavras)
                {
                    string termo = p.Trim().ToUpper();
                    // Ignorar palavras muito curtas
                    if (termo.Length < 3) continue;
                    // Ignorar palavras comuns de unidade/quantidade/preço
                    if (TermoGenerico(termo)) continue;
                    // If the first valid word is already listed from another item, the loop moves
                    // on to this item's next valid word, so each item adds at most one new term.
                    if (!termos.Contains(termo))
                    {
                        termos.Add(termo);
                        break; // Usar apenas a primeira palavra válida de cada item
                    }
                }
            }

            // No terms means no query and an empty catalog, which makes AssociarPorIAAsync return
            // early.
            if (termos.Count == 0) return new List<ProdutoCandidato>();

            // Buscar no banco produtos que contenham qualquer um desses termos
            Dictionary<int, ProdutoCandidato> unicos = new Dictionary<int, ProdutoCandidato>();
            // One connection runs one LIKE query per term. The query has no row limit, so a broad
            // term can bring in many products.
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                foreach (string termo in termos)
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        // Only rows with inativo = 'N' and produto_uso = 'N' are candidates. Group
                        // and subgroup are left-joined, so products without them still appear.
                        cmd.CommandText = "SELECT p.produto_id, p.nome_produto, p.ean_principal, p.ncm, g.nome_grupo, sg.nome_subgrupo FROM produto p (NOLOCK) LEFT JOIN grupo g (NOLOCK) ON g.grupo_id = p.grupo_id LEFT JOIN subgrupo sg (NOLOCK) ON sg.subgrupo_id = p.subgrupo_id WHERE p.inativo = 'N' AND p.produto_uso = 'N' AND p.nome_produto LIKE @termo ORDER BY p.nome_produto";
                        // The term is passed as a parameter wrapped in %, so it matches anywhere
                        // in the name.
                        cmd.Parameters.Add("@termo", SqlDbType.NVarChar).Value = "%" + termo + "%";
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                int pid = Convert.ToInt32(dr["produto_id"]);
                                // A product matched by several terms is kept once, with the data
                                // from its first row.
                                if (!unicos.ContainsKey(pid))
                                {
                                    // Null columns become empty strings, so the user message shows
                                    // blanks rather than missing values.
                                    unicos[pid] = new ProdutoCandidato
                                    {
                                        produto_id = pid,
                                        nome_produto = dr["nome_produto"].ToString(),
                                        ean_principal = dr["ean_principal"] == DBNull.Value ? "" : dr["ean_principal"].ToString(),
                                        ncm = dr["ncm"] == DBNull.Value ? "" : dr["ncm"].ToString(),
                                        grupo = dr["nome_grupo"] == DBNull.Value ? "" : dr["nome_grupo"].ToString(),
                                        subgrupo = dr["nome_subgrupo"] == DBNull.Value ? "" : dr["nome_subgrupo"].ToString()
                                    };
                                }
                            }
                        }
                    }
                }
            }

            List<ProdutoCandidato> resultado = new List<ProdutoCandidato>();
            // Dictionary enumeration order is unspecified, so the catalog may not follow the SQL
            // ORDER BY.
            foreach (KeyValuePair<int, ProdutoCandidato> kv in unicos) resultado.Add(kv.Value);
            return resultado;
        }

        /// <summary>
        /// Exact, case-sensitive match against a fixed list. Callers pass upper-cased terms, so
        /// "und" arrives as UND and is caught.
        /// </summary>
        private bool TermoGenerico(string termo)
        {
            string[] genericos = { "UND", "UNI", "CXA", "PCT", "FRD", "KGS", "GRS", "LTS", "COM", "SEM", "POR", "PARA", "REF", "COD", "QTD", "VLR", "TAM", "COR", "100", "200", "250", "300", "400", "500", "1000" };
            foreach (string g in genericos) if (termo == g) return true;
            return false;
        }
        /// <summary>
        /// Appends one line per example after the fixed rules, showing the supplier description,
        /// the internal product name and its id.
        /// </summary>
        private string MontarSystemPrompt(List<IAMapeamentoProduto> exemplos)
        {
            string prompt = @"Você é um especialista em associação de produtos para o setor de supermercados e varejo no Brasil.
Sua tarefa é associar itens de uma Nota Fiscal Eletrônica (NF-e) do fornecedor com produtos internos do cadastro.

REGRAS:
1. Analise a DESCRIÇÃO do fornecedor e encontre o produto interno mais similar
2. Compare também NCM, EAN quando disponíveis
3. Retorne confiança de 0 a 100:
   - 90-100: Match exato ou quase exato (mesmo produto, mesma marca)
   - 70-89: Produto muito similar (mesma categoria, pode variar embalagem)
   - 50-69: Produto possivelmente correto (precisa confirmação)
   - 0-49: Não encontrou match confiável
4. Se não encontrar match, retorne produto_id = 0
5. Considere abreviações comuns: CX=caixa, UN=unidade, KG=quilo, PCT=pacote, FD=fardo, DZ=dúzia
6. Marcas podem estar abreviadas no fornecedor

Responda APENAS com JSON, sem explicações. Formato:
[{""numero_item"": 1, ""produto_id"": 123, ""confianca"": 85, ""justificativa"": ""motivo curto""}]
";

            // With no examples, the prompt holds only the fixed rules and the response format.
            if (exemplos.Count > 0)
            {
                prompt += "\nEXEMPLOS DE MAPEAMENTOS CONFIRMADOS DESTE FORNECEDOR:\n";
                foreach (IAMapeamentoProduto ex in exemplos)
                {
                    prompt += "- Fornecedor: \"" + ex.descricao_fornecedor + "\" → Produto: \"" + ex.nome_produto_interno + "\" (ID:" + ex.produto_id.ToString() + ")\n";
                }
            }

            return prompt;
        }

        /// <summary>
        /// Lists each unmatched item with its number, which the model must echo back as
        /// numero_item, then every candidate with the ID it must use as produto_id.
        /// </summary>
        private string MontarUserMessage(List<IAItemNFeParseado> itens, List<ProdutoCandidato> candidatos)
        {
            string msg = "ITENS DA NF-e PARA ASSOCIAR:\n";
            foreach (IAItemNFeParseado item in itens)
            {
                msg += "Item " + item.numero_item.ToString() + ": Desc=\"" + item.descricao + "\" EAN=\"" + item.ean + "\" NCM=\"" + item.ncm + "\" Cod=\"" + item.codigo_fornecedor + "\"\n";
            }

            msg += "\nCATÁLOGO DE PRODUTOS INTERNOS DISPONÍVEIS:\n";
            foreach (ProdutoCandidato c in candidatos)
            {
                msg += "ID:" + c.produto_id.ToString() + " | \"" + c.nome_produto + "\" | EAN:" + c.ean_principal + " | NCM:" + c.ncm + " | Grupo:" + c.grupo + " | Sub:" + c.subgrupo + "\n";
            }

            return msg;
        }

        /// <summary>
        /// Passes the mapping id to ConfirmarMapeamento on a new connection. Unlike the other
        /// writes here, exceptions are not caught.
        /// </summary>
        public void ConfirmarAssociacao(int mapeamentoId)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                IAMapeamentoProdutoDAO dao = new IAMapeamentoProdutoDAO(conn);
                dao.ConfirmarMapeamento(mapeamentoId, null);
            }
        }

        /// <summary>
        /// Example: an item matched with confidence 79.5 needs confirmation, one at 80 does not,
        /// and unmatched items always do.
        /// </summary>
        public bool ItemRequerConfirmacao(IAItemNFeParseado item)
        {
            // Se não foi associado ou confiança baixa, requer confirmação
            return item.produto_id_associado == 0 || item.confianca_associacao < CONFIANCA_MINIMA_AUTO;
        }
        #endregion

        #region CONSTANTES
        /// <summary>
        /// Used only by ItemRequerConfirmacao; AssociarItensAsync still assigns matches below this
        /// threshold.
        /// </summary>
        private static readonly decimal CONFIANCA_MINIMA_AUTO = 80;
        #endregion
    }

    /// <summary>
    /// Resposta da IA com as associações sugeridas.
    /// </summary>
    internal class IARespostaAssociacaoItem
    {
        /// <summary>
        /// Must equal an item's numero_item for the answer to be applied.
        /// </summary>
        public int numero_item { get; set; }
        /// <summary>
        /// 0 means the model found no match.
        /// </summary>
        public int produto_id { get; set; }
        public decimal confianca { get; set; }
        public string justificativa { get; set; }
    }

    /// <summary>
    /// Produto candidato para enviar à IA.
    /// </summary>
    internal class ProdutoCandidato
    {
        /// <summary>
        /// Filled from one row of the candidate query. Each field is printed in the catalog section
        /// of the user message, empty when the column was null.
        /// </summary>
        public int produto_id { get; set; }
        public string nome_produto { get; set; }
        public string ean_principal { get; set; }
        public string ncm { get; set; }
        public string grupo { get; set; }
        public string subgrupo { get; set; }
    }
}
