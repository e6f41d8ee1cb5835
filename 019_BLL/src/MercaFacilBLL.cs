/*
 * Connects the e-commerce and PDV integrations to the database, and turns ERP rows into the
 * integration models each side sends. Every public method opens its own ConexaoSql connection
 * inside a using block, builds SQL (some by string concatenation), and hands the SQL or the
 * connection to a DAO or an SqlCommand. The DAO rows (POJOS) are then copied field by field into
 * outgoing objects. ListaVendasPDV calls ListaVendasItensPDV and ListaVendasPagamentosPDV once per
 * note, so each sale opens two more connections while the outer one is still open. After a batch
 * is sent, AtualizarSincronizacaoClubeDesconto and AtualizaEnvioMercaFacil write the sync flags
 * that the SomentePendentes filters read on the next run.
 */
using DAO;
using DB;
using MERCAFACIL;
using SolveVio;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using UTEIS;

namespace BLL
{
    public class MercaFacilBLL
    {
        /// <summary>
        /// Loads the company record through UteisEmpresa.LocalizarDados on a fresh connection,
        /// which is closed when the using block ends.
        /// </summary>
        public EmpresaDados CarregaDadosEmpresa(int IdEmpresa)
        {
            try
            {
                using (SqlConnection cnn = new ConexaoSql().Open())
                {
                    UteisEmpresa uteisEmpresa = new UteisEmpresa(cnn);

                    return uteisEmpresa.LocalizarDados(IdEmpresa);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts the order through MercaFacilPedidoDAO and reports success as true only when
        /// InserirRegistro returns a non-null value.
        /// </summary>
        public bool SalvarPedido(MercaFacilPedido model)
        {
            try
            {
                using (SqlConnection cnn = new ConexaoSql().Open())
                {
                    MercaFacilPedidoDAO dao = new MercaFacilPedidoDAO(cnn);

                    if (dao.InserirRegistro(model) != null)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up a stored order by its id through MercaFacilPedidoDAO.LocalizarRegistro, whose
        /// result is returned as is.
        /// </summary>
        public MercaFacilPedido LocalizarPedidoDB(int IdPedido)
        {
            try
            {
                using (SqlConnection cnn = new ConexaoSql().Open())
                {
                    MercaFacilPedidoDAO dao = new MercaFacilPedidoDAO(cnn);

                    return dao.LocalizarRegistro(IdPedido);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Upserts one configuration pair for a company: the IF EXISTS batch updates the row
        /// matching both parametro and Empresa_id, or else inserts it. A null key or value is
        /// stored as an empty string, so SalvarConfig(null, "x", 1) writes a row whose parametro is
        /// "".
        /// </summary>
        public void SalvarConfig(string key, string value, int IdEmpresa)
        {

            string sql = "IF EXISTS (SELECT * FROM config (nolock) WHERE parametro = @parametro AND Empresa_id = @empresa) " +
                "UPDATE config SET parametro = @parametro, valorparametro = @valor WHERE parametro = @parametro AND Empresa_id = @empresa " +
                "ELSE INSERT INTO config (parametro, valorparametro, Empresa_id) VALUES (@parametro, @valor, @empresa);";

            using (SqlConnection conn = new ConexaoSql().Open())
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = global::System.Data.CommandType.Text;
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@parametro", key ?? "");
                cmd.Parameters.AddWithValue("@valor", value ?? "");
                cmd.Parameters.AddWithValue("@empresa", IdEmpresa);
                // The whole IF/UPDATE/ELSE INSERT batch runs when this call is made, and the
                // reader it returns is not read.
                cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Reads every config row of the company into a dictionary, taking column 0 as the key and
        /// column 1 as the value by position, so the result depends on the column order that SELECT
        /// * returns. A company with no rows yields an empty dictionary.
        /// </summary>
        public Dictionary<string, object> CarregarConfig(int IdEmpresa)
        {

            string sql = "SELECT * FROM config (nolock) WHERE Empresa_id = " + IdEmpresa;

            Dictionary<string, object> config = new Dictionary<string, object>();

            using (SqlConnection conn = new ConexaoSql().Open())
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = global::System.Data.CommandType.Text;
                cmd.CommandText = sql;
                SqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The indexer overwrites, so when two rows share a key the one read last wins.
                    // GetString throws on a NULL column.
                    config[dr.GetString(0)] = dr.GetString(1);
                }
            }

            return config;
        }

        public ArrayList CarregaLogin(int IdEmpresa)
        {
            ArrayList retorno = new ArrayList();

            try
            {
                using (SqlConnection cnn = new ConexaoSql().Open())
                {
                    ConfiguracaoSistemaDAO dao = new ConfiguracaoSistemaDAO(cnn);
                    ConfiguracaoSistema config = null;
                    foreach (ConfiguracaoSistema item in dao.TodosRegistros(IdEmpresa))
                    {
                        if (item.Parametro.Trim() == "secret_key_mercafacil")
                        {
                            config = new ConfiguracaoSistema();
                            string senha = item.ValorParametro;
                            config.Parametro = item.Parametro;
                            config.ValorParametro = senha;
                            retorno.Add(config);
                        }

                        if (item.Parametro.Trim() == "token_mercafacil")
                        {
                            config = new ConfiguracaoSistema();
                            string senha = item.ValorParametro;
                            config.Parametro = item.Parametro;
                            config.ValorParametro = senha;
                            retorno.Add(config);

                            // The loop stops at the first token row, so a secret-key row that
                            // comes after it in the sequence is never added.
                            break;
                        }
                                               
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;            
        }

        /// <summary>
        /// Builds the e-commerce catalogue for a company: active products that have a cost row for
        /// IdEmpresa, each with its group name and computed stock.
        /// </summary>
        public List<MERCAFACIL.Produto> ListaProdutos(int IdEmpresa)
        {
            List<MERCAFACIL.Produto> produtos = null;

            // Stock is the sum of quantidade minus quantidade_reservada over the product's rows in
            // stock locations of the static UteisEmpresa.IdEmpresa, not the IdEmpresa argument.
            // For example, locations holding 10 with 2 reserved and 5 with none give 13. A product
            // with no matching rows gets NULL, since SUM over no rows is NULL.
            string estoque_atual = " (select sum(E2.quantidade - E2.quantidade_reservada) from produto_estoque E2 (NOLOCK) " +
                                        " INNER JOIN local_estoque L2(NOLOCK) ON(L2.local_estoque_id = E2.local_estoqueid) " +
                                        " where p.produto_id = E2.produto_id and L2.empresa_id = " + UteisEmpresa.IdEmpresa + " ) ";

            string sql = "select p.produto_id , p.ean_principal , p.nome_produto, " + estoque_atual + " as estoque,  pc.preco_venda,  p.grupo_id, " +
                        "   g.nome_grupo, p.estoque_minimo " +
                        "  from produto p (nolock) " +
                        "  inner join produto_custo pc (nolock) on (p.produto_id = pc.produto_id) " +
                        "  inner join grupo g (nolock) on (p.grupo_id = g.grupo_id) " +
                        "  where p.inativo = 'N' AND pc.empresa_id = " + IdEmpresa;

            try
            {
                using (SqlConnection cnn = new ConexaoSql().Open())
                {
                    ProdutoDAO dao = new ProdutoDAO(cnn);
                    produtos = new List<MERCAFACIL.Produto>();

                    foreach (POJOS.Produto item in dao.ListaProdutosMercaFacil(sql))
                    {
                        MERCAFACIL.Produto p = new MERCAFACIL.Produto();

                        p.Id = item.produto_id.ToString();
                        p.Gtin = item.ean_principal;
                        p.Nome = item.nome_produto;
                        p.DepartamentoPai = "";
                        p.Departamento = item.nome_grupo;
                        p.EstoqueMinimo = item.estoque_minimo;
                        // The discounted price and the list price both come from preco_venda2, so
                        // the two values are equal.
                        p.PrecoComDesconto = item.preco_venda2;
                        p.Preco = item.preco_venda2;
                        p.Ativo = 1;
                        p.Marca = "";
                        // Every product goes out active, with a fixed cart limit of 50, no age
                        // restriction, and an empty brand and parent department.
                        p.LimiteItemCarrinho = 50;
                        p.ProdutoMaiorDeIdade = 0;


                        if (item.inativo == "S")
                        {
                            p.Ativo = 0;
                        }

                        p.Estoque = item.estoque_atual;

                        produtos.Add(p);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return produtos;
        }

        /// <summary>
        /// Builds the PDV product list for a company from products joined to their cost, group,
        /// section and unit. With SomentePendentes it keeps only products whose
        /// clube_desconto_sincronizado is 'N'.
        /// </summary>
        public List<SolveVio.Produto> ListaProdutosPDV(int IdEmpresa, bool SomentePendentes)
        {
            List<SolveVio.Produto> produtos = null;

            string sql = "select p.produto_id , p.ean_principal , p.nome_produto, pc.preco_venda,  pc.custo_fornecedor2, s.nome_secao, "+
                         " g.nome_grupo, u.sigla_saida "+
                         " from produto p (nolock) " +
                         " inner join produto_custo pc (nolock) on (p.produto_id = pc.produto_id) " +
                         " inner join grupo g (nolock) on (p.grupo_id = g.grupo_id) " +
                         " inner join secao s (nolock) on (p.secao_id = s.secao_id) " +
                         " inner join unidade_medida u (nolock) on (p.unidade_medida_id = u.unidade_medida_id) " +
                         " where p.inativo = 'N' AND pc.empresa_id = " + IdEmpresa;

            if (SomentePendentes)
            {
                sql = sql + " and p.clube_desconto_sincronizado = 'N' ";
            }

            try
            {
                using (SqlConnection cnn = new ConexaoSql().Open())
                {
                    ProdutoDAO dao = new ProdutoDAO(cnn);
                    produtos = new List<SolveVio.Produto>();

                    foreach (POJOS.Produto item in dao.ListaProdutosMercaFacilPDV(sql))
                    {
                        SolveVio.Produto p = new SolveVio.Produto();

                        p.Sku = item.produto_id.ToString();
                        p.Ean = item.ean_principal;
                        p.ProductName = item.nome_produto;
                        p.Department = item.nome_secao;
                        p.Group = item.nome_grupo;                        
                        p.Price = item.preco_venda2;
                        p.Active = false;
                        // Cost is taken from preco_venda3, which the DAO fills from the query row.
                        p.Cost = item.preco_venda3;
                        p.Family = "";

                        // Units outside the accepted list are sent as "UN". For example, "kg" is
                        // sent as "KG", while "M2" becomes "UN".
                        if (ValidaSigaUnidade(item.SiglaSaida))
                            p.UnitType = item.SiglaSaida.ToUpper();
                        else
                            p.UnitType = "UN";

                        if (item.inativo == "S")
                        {
                            p.Active = true;
                        }                      

                        produtos.Add(p);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return produtos;
        }

        /// <summary>
        /// Marks one record as synchronized with the discount club. tipo 1 goes to a sales note, 2
        /// to an operator login and 3 to a product. Any other tipo opens and closes a connection
        /// without writing anything.
        /// </summary>
        public void AtualizarSincronizacaoClubeDesconto(int id, int tipo)
        {
            using (SqlConnection cnn = new ConexaoSql().Open())
            {
                if (tipo == 1) //VENDAS
                {
                    NfSaidaDAO nf = new NfSaidaDAO(cnn);
                    nf.AtualizaSincronizacaoClubeDescontos(id, null);
                }

                if (tipo == 2) //OPERADORES
                {
                    LoginDAO pessoa = new LoginDAO(cnn);
                    pessoa.AtualizaClubeDescontoStatusSincronizacao(id);
                }

                if (tipo == 3) //PRODUTOS
                {
                    ProdutoDAO produto = new ProdutoDAO(cnn);
                    produto.AtualizaClubeDescontoStatusSincronizacao(id);
                }
            }
        }

        /// <summary>
        /// Builds the PDV operator list from active logins that have both a document row and an
        /// information row, because both joins are inner joins. With SomentePendentes it keeps only
        /// logins not yet synchronized.
        /// </summary>
        public List<SolveVio.Operador> ListaOperadoresPDV(int IdEmpresa, bool SomentePendentes)
        {
            List<SolveVio.Operador> funcionarios = null;

            string sql = " select a.pessoa_id, a.nome_login, pd.cpfcnpj , pin.data_nascimento from login(nolock) a "+
                         " inner join pessoa_documento pd(nolock) on(a.pessoa_id = pd.pessoa_id) "+
                         " inner join pessoa_informacao pin(nolock) on(a.pessoa_id = pin.pessoa_id) where a.inativo = 'N' ";
            
            if (SomentePendentes)
            {
                sql = sql + " and a.clube_desconto_sincronizado = 'N'";
            }


            try
            {
                using (SqlConnection cnn = new ConexaoSql().Open())
                {
                    LoginDAO dao = new LoginDAO(cnn);
                    funcionarios = new List<SolveVio.Operador>();

                    foreach (POJOS.Login item in dao.ListaUsuariosMercaFacil(sql))
                    {
                        SolveVio.Operador f = new SolveVio.Operador();

                        // The operator id is the login id. BirthDate is always empty and Gender is
                        // always "M", whatever the row holds.
                        f.Id = item.login_id.ToString();
                        f.DocumentNo = item.cpf;
                        f.BirthDate = "";
                        f.Gender = "M";
                        f.Name = item.nome_login;

                        funcionarios.Add(f);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return funcionarios;
        }

        /// <summary>
        /// Builds the PDV sale coupons for the current company (UteisEmpresa.IdEmpresa), excluding
        /// modelo 55 and status_sefaz 3 and 101. A nonzero idNota selects that single note and
        /// ignores the dates. Otherwise data_saida must fall between the two date strings, which go
        /// into the SQL as quoted literals.
        /// </summary>
        public List<SolveVio.CupomForm> ListaVendasPDV(int IdEmpresa, string data_inicial, string data_final, bool SomentePendentes, int idNota)
        {
            List<SolveVio.CupomForm> vendas = null;

            string sql = " select NS.cpfcnpj, NS.data_saida, NS.nf_saida_id, NS.numero_nota, NS.serie, NS.modelo, NS.usuario_cadastro_id, NS.terminal_id, NS.data_cadastro, " +
                " (NS.valor_nf + NS.valor_desconto) as subtotal, " +
                " NS.valor_nf, NS.clube_desconto_transacao_id, NS.clube_desconto_client_id, " +
                " NS.status_sefaz from nf_saida NS(NOLOCK) WHERE NS.empresa_id = " + UteisEmpresa.IdEmpresa +
                " and NS.modelo not in (55) and NS.status_sefaz not in (3,101) ";


            if (idNota != 0)//filtra por ID
                sql = sql + " and NS.nf_saida_id = " + idNota;
            else//filtra por data
                sql = sql + " and NS.data_saida between '" + (data_inicial ?? "").Replace("'", "''") + "' and '" + (data_final ?? "").Replace("'", "''") + "'";

            if (SomentePendentes)
            {
                sql = sql + " and NS.clube_desconto_sincronizado = 'N'";
            }

            try
            {
                using (SqlConnection cnn = new ConexaoSql().Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(cnn);
                    vendas = new List<SolveVio.CupomForm>();

                    foreach (POJOS.NfSaida item in dao.ListaVendaMercaFacilPDV(sql))
                    {
                        SolveVio.CupomForm cupomForm = new SolveVio.CupomForm();

                        // The customer document is sent only when the note's
                        // clube_desconto_client_id is "S". Otherwise ClientId is empty.
                        if (item.clube_desconto_client_id == "S")
                            cupomForm.ClientId = item.cpfcnpj;
                        else
                            cupomForm.ClientId = "";

                        cupomForm.status_sefaz = item.status_sefaz;
                        // The coupon code joins the AAAAMMDD sale date, the modelo, the serie and
                        // the note id with no separator. For example, modelo 65, serie 1 and id
                        // 123 give the date digits followed by "651123".
                        cupomForm.Coupon = UteisForms.formataDataAAAAMMDD(Convert.ToDateTime(item.data_saida).ToShortDateString()) + item.modelo + item.serie + item.nf_saida_id;
                        cupomForm.Date = UteisForms.formataDataAAAAMMDD(Convert.ToDateTime(item.data_saida).ToShortDateString());
                        cupomForm.OperatorId = item.usuario_cadastro_id.ToString();
                        cupomForm.TotalValue = item.valor_produtos;
                        cupomForm.TotalValueWithDiscount = item.valor_nf;
                        cupomForm.Origin = "PDV";
                        cupomForm.PdvCode = item.terminal_id.ToString();
                        cupomForm.TransactionId = item.clube_desconto_transacao_id;
                        // The time comes from data_cadastro as a long time string in the current
                        // culture's format.
                        cupomForm.Time = Convert.ToDateTime(item.data_cadastro).ToLongTimeString();
                        // Items and payments are loaded per note, each on its own extra
                        // connection, so a batch of N notes opens 2N additional connections.
                        cupomForm.Items = ListaVendasItensPDV(item.nf_saida_id);
                        cupomForm.Payments = ListaVendasPagamentosPDV(item.nf_saida_id);
                        cupomForm.nf_saida_id = item.nf_saida_id;
                        vendas.Add(cupomForm);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return vendas;
        }

        /// <summary>
        /// Builds the coupon lines of one note from nf_saida_itens joined to product, unit, group
        /// and section. Lines whose product lacks any of these joins are left out.
        /// </summary>
        public List<SolveVio.ProdutoCupom> ListaVendasItensPDV(int IdNota)
        {
            List<SolveVio.ProdutoCupom> itens = null;

            string condic = "select p.produto_id , p.ean_principal , p.nome_produto, ni.quantidade, ni.preco_venda, ni.valor_total, " +
                                    "ni.valor_desconto, s.nome_secao,   g.nome_grupo, u.sigla_saida from nf_saida_itens ni (nolock) " +
                                    "inner join produto p (nolock) on (ni.produto_id = p.produto_id) " +
                                    "inner join unidade_medida u (nolock) on (ni.unidademedida_id = u.unidade_medida_id) " +
                                    "inner join grupo g (nolock) on (p.grupo_id = g.grupo_id) " +
                                    "inner join secao s (nolock) on (p.secao_id = s.secao_id) " +
                                    " where ni.nf_saida_id = " + IdNota;

            try
            {
                using (SqlConnection cnn = new ConexaoSql().Open())
                {
                    NfSaidaItensDAO dao = new NfSaidaItensDAO(cnn);
                    itens = new List<SolveVio.ProdutoCupom>(); ;

                    foreach (POJOS.NfSaidaItens item in dao.ListaItensMercaFacilPDV(condic))
                    {
                        SolveVio.ProdutoCupom i = new SolveVio.ProdutoCupom();

                        // Quantities whose unit sigla contains "KG", in any case, go through
                        // ArredonaDecimal with 3 places. All other quantities pass through
                        // unchanged.
                        if (item.sigla.ToUpper().Contains("KG"))
                            i.Quantity = UteisForms.ArredonaDecimal(item.quantidade, 3);
                        else
                            i.Quantity = item.quantidade;

                        i.PackingQuantity = 1;
                        i.Department = item.nome_secao;
                        i.Group = item.nome_grupo;
                        i.Sku = item.produto_id.ToString();
                        i.Ean = item.EAN;
                        i.ProductName = item.NomeProduto;
                        i.UnitValue = item.preco_venda;
                        i.TotalValue = item.valor_total;
                        // The discounted total is the line total minus the line discount. For
                        // example, 10.00 - 1.50 = 8.50.
                        i.TotalValueWithDiscount = item.valor_total - item.valor_desconto;
                        i.Family = "";

                        itens.Add(i);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return itens;
        }

        /// <summary>
        /// Builds the payments of one note. The amount is valor minus troco, so 50 paid with 8 in
        /// change gives 42. Card data comes from left joins on venda_cartao and bandeira_cartao, so
        /// payments without a card row still appear.
        /// </summary>
        public List<SolveVio.Pagamento> ListaVendasPagamentosPDV(int IdNota)
        {
            List<SolveVio.Pagamento> pagamentos = null;

            string condic = " select  np.forma_pagamento_id, fp.nome_forma_pagamento, (np.valor - np.troco) as valor , v.bandeira_cartao_id, b.nome_bandeira, v.nsu " +
                            " from  nf_saida_pagamentos np(nolock) " +
                            " inner join forma_pagamento fp(nolock) on(np.forma_pagamento_id = fp.forma_pagamento_id) " +
                            " left join venda_cartao v(nolock) on(np.nf_saida_id = v.nf_saida_id) " +
                            " left join bandeira_cartao b(nolock) on(v.bandeira_cartao_id = b.bandeira_cartao_id) " +
                            " where np.nf_saida_id = " + IdNota;

            try
            {
                using (SqlConnection cnn = new ConexaoSql().Open())
                {
                    NfSaidaPagamentoDAO dao = new NfSaidaPagamentoDAO(cnn);
                    pagamentos = new List<SolveVio.Pagamento>(); ;

                    foreach (POJOS.NfSaidaPagamento item in dao.ListaPagamentosMercaFacilPDV(condic))
                    {
                        SolveVio.Pagamento pag = new SolveVio.Pagamento();

                        pag.AcquirerId = "";
                        pag.AcquirerName = "";
                        pag.Amount = item.valor;
                        pag.AuthorizerId = item.nsu;
                        pag.AuthorizerName = item.nome_bandeira;
                        pag.Instalments = 1;

                        // A non-empty nsu marks a card payment, which is debit when the payment
                        // name contains "DEBITO" (case-sensitive) and credit otherwise. Without an
                        // nsu, a name containing "CASHBACK" in any case gives cashback, and
                        // anything else gives cash.
                        if (item.nsu.Length > 0) //cartao
                        {
                            if (item.FormaPagamento.Contains("DEBITO")) //troca para debito
                                pag.PaymentForm = "debit";
                            else
                                pag.PaymentForm = "credit";
                            
                            pag.AcquirerId = item.forma_pagamento_id.ToString();
                            pag.AcquirerName = item.FormaPagamento;
                        }
                        else if (item.FormaPagamento.ToUpper().Contains("CASHBACK"))
                        {
                            pag.PaymentForm = "cashback";
                        }
                        else
                        {
                            pag.PaymentForm = "cash";
                        }

                        // AuthorizerId ends up as the card brand id, or empty when bandeira_id is
                        // 0. This replaces the nsu assigned above.
                        if (item.bandeira_id == 0)
                            pag.AuthorizerId = "";
                        else
                            pag.AuthorizerId = item.bandeira_id.ToString();

                        pagamentos.Add(pag);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return pagamentos;
        }

        /// <summary>
        /// Checks a unit sigla against the fixed list of 11 accepted codes, ignoring case. For
        /// example, "kg" passes and "M2" does not. A null sigla throws in ToUpper.
        /// </summary>
        private bool ValidaSigaUnidade(string unidade)
        {
            string[] lista = { "UN", "PC", "KG", "CX", "LT", "BD", "DP", "DZ", "FD", "ML", "SC" };

            if (lista.Contains(unidade.ToUpper()))           
                return true;            
            else            
                return false;            
        }


        /// <summary>
        /// The scheduler's e-commerce load: the products of ListaProdutos(IdEmpresa) whose ids
        /// ListaIdProdutos lists ("1,2,3"), or, with no ids given and SomentePendentes, those not
        /// yet sent (produto.envio_mercafacil other than 'S').
        /// </summary>
        public List<MERCAFACIL.Produto> ListaProdutos(int IdEmpresa, bool SomentePendentes, string ListaIdProdutos)
        {
            // The full catalogue is loaded first, and then filtered in memory.
            List<MERCAFACIL.Produto> produtos = ListaProdutos(IdEmpresa);
            // The id list is split on commas, trimmed, and stripped of blanks and duplicates, so "
            // 1, 2,,3,1" becomes {"1","2","3"}. When ids are given, SomentePendentes has no
            // effect.
            HashSet<string> ids = new HashSet<string>((ListaIdProdutos ?? "").Split(',').Select(s => s.Trim()).Where(s => s != ""));
            if (ids.Count == 0 && !SomentePendentes)
                return produtos;
            // With no ids, the pending set is every product whose envio_mercafacil is NULL or not
            // 'S', read across all products without a company filter.
            if (ids.Count == 0)
                using (SqlConnection cnn = new ConexaoSql().Open())
                using (SqlCommand cmd = new SqlCommand("SELECT produto_id FROM produto (NOLOCK) WHERE ISNULL(envio_mercafacil, 'N') <> 'S'", cnn))
                using (SqlDataReader r = cmd.ExecuteReader())
                    while (r.Read()) ids.Add(r.GetInt32(0).ToString());
            // Only catalogue products whose Id is in the set are returned. Ids with no matching
            // product are dropped without error.
            return produtos.Where(p => ids.Contains(p.Id)).ToList();
        }

        /// <summary>Marks the product as sent to the e-commerce; tran is used while it is still open.</summary>
        public void AtualizaEnvioMercaFacil(int IdProduto, SqlTransaction tran)
        {
            // The update joins the caller's transaction while it still has a connection. After a
            // commit or rollback, SqlTransaction.Connection is null, so the mark is written on a
            // new connection with no transaction instead.
            if (tran != null && tran.Connection != null)
                new ProdutoDAO(tran.Connection).AtualizaEnvioMercaFacil(IdProduto, "S", tran);
            else
                using (SqlConnection cnn = new ConexaoSql().Open())
                    new ProdutoDAO(cnn).AtualizaEnvioMercaFacil(IdProduto, "S", null);
        }
    }
}
