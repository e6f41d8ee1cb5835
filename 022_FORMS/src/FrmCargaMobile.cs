/*
 * Exports data from the local SQL Server database to a remote service, one table at a time. The
 * user picks tables and a price column; btnEnviar_Click then starts backgroundWorker1, and its
 * DoWork handler calls one Carga method per checked table or enabled setting. Each Carga method
 * runs a SQL query through a DAO, copies the rows into POJOS objects, and hands the list to a
 * matching EnviarJson method. That method serializes the list to JSON, appends it to
 * LogCargaMobile.txt and POSTs it with the company CNPJ. While the worker runs, timer1 copies the
 * static progress text and the elapsed time into the status strip. A second path writes rows
 * straight to a MySQL database over ODBC through ADODB; it shares connServidor, which must be
 * opened by AbreConexao before ExecutaComando runs and closed by FechaConexao afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ADODB;
using Connection = ADODB.Connection;

namespace FORMS
{
    public partial class FrmCargaMobile : Form
    {
        /// <summary>
        /// Empty until FrmCargaMobile_Load copies UteisEmpresa.Cnpj into it, so the Carga methods
        /// that read this field (groups, payment forms, sellers, clients, products, receivables,
        /// message) depend on the form having loaded first. The other methods read
        /// UteisEmpresa.Cnpj directly.
        /// </summary>
        private string CnpjEmpresa = "";

        /// <summary>
        /// Static and shared by every instance of the form. The worker thread writes it as each row
        /// is processed and timer1_Tick reads it on the UI thread, so the status strip always shows
        /// the last value written.
        /// </summary>
        public static String MensagemProcesando = "";

        /// <summary>
        /// The host, user name, database and password fields are joined by AbreConexao into a MySQL
        /// ODBC connection string on port 3306.
        /// </summary>
        private String MyRemoteHost = "db.mobile.example";
        private String MyUsername = "usuario_mobile";
        private String MyDatabase = "banco_mobile";
        private String Mysenha = "<SENHA>";
        /// <summary>
        /// One ADODB connection shared by AbreConexao, ExecutaComando and FechaConexao. The insert
        /// methods use it as they find it, so it must already be open when they run.
        /// </summary>
        private Connection connServidor;

        /// <summary>
        /// Computed from the server date when the form is constructed, not when an export runs, and
        /// turned into text with the current culture's date format.
        /// </summary>
        private String Ultimos30Dias = UTEIS.UteisForms.DataServidor().AddDays(-30).ToString();

        private String Ultimos7Dias = UTEIS.UteisForms.DataServidor().AddDays(-7).ToString();

        /// <summary>
        /// Nullable elapsed-time values. btnEnviar_Click sets both ends to the same server time so
        /// vTempo starts near zero. The client, product and receivables loops then move vFim
        /// forward on each row, and timer1_Tick displays vTempo.
        /// </summary>
        private TimeSpan? vInicio = null;
        private TimeSpan? vFim = null;
        private TimeSpan? vTempo = null;

        /// <summary>
        /// Set in btnEnviar_Click only when the message box is checked. CargaRecado sends it, and
        /// every branch of the completion handler clears it.
        /// </summary>
        private string Recado = "";


        /// <summary>
        /// Log beside the executable. ApagaArquivo deletes it at the start of each run, and each
        /// EnviarJson method writes its JSON payload to it through UteisForms.ArquivoLog.
        /// </summary>
        private string LogCargaMobile = Application.StartupPath + "\\LogCargaMobile.txt";

        private string ArqTexto = Application.StartupPath + "\\produtos.txt";


        /// <summary>
        /// The Designer file builds all controls and wires the click, load, timer and worker
        /// events, so nothing else is needed here.
        /// </summary>
        public FrmCargaMobile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposing the form closes it directly; this handler does not touch the background
        /// worker.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Validates the optional message, asks for confirmation, then locks the button and starts
        /// the background load. The worker reads the checkbox states while it runs.
        /// </summary>
        private void btnEnviar_Click(object sender, EventArgs e)
        {
            // Runs before validation and before the confirmation dialog, so the previous run's log
            // is deleted even if the user then declines. A failure here propagates out of the
            // handler and the run does not start.
            ApagaArquivo();

            if (ctl_recado.Checked)
            {
                // Only an exactly empty text box is rejected; a message made only of spaces or
                // line breaks passes.
                if (ctl_descricao_recado.Text == "")
                {
                    MessageBox.Show("Necessário existir um recado.", "Aviso", MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    ctl_descricao_recado.Focus();
                    return;
                }

                Recado = "";
                // The message is uppercased first and then passed through
                // removeCaracteresEspeciais, and the result is what CargaRecado sends.
                Recado = UTEIS.UteisForms.removeCaracteresEspeciais(ctl_descricao_recado.Text.ToUpper());

            }


            if (MessageBox.Show("Confirma o início da carga? ", "Atenção!", MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) != DialogResult.Yes) return;

            // Disabling the button keeps a second click from calling RunWorkerAsync while the
            // worker is busy, which BackgroundWorker rejects with an exception.
            btnEnviar.Enabled = false;
            timer1.Enabled = true;
            // Both ends are set to the same server time so vTempo is a non-null, near-zero span
            // before timer1 first ticks and formats it.
            vInicio = UTEIS.UteisForms.HoraServidor();
            vFim = UTEIS.UteisForms.HoraServidor();
            vTempo = vFim - vInicio;
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Sends one summary row per seller for the current month. The rows cover total sales,
        /// assigned clients, products in stock, commission, distinct products sold, clients served,
        /// order count, clients with open debts, top product, top client, and open and overdue
        /// receivables.
        /// </summary>
        private void CargaInfoVendas()
        {
            string sqlVendedor = "";

            // First day of the current server month, as a short date in the current culture. The
            // query embeds it as a quoted string literal, so SQL Server must read that format as a
            // date. For example, server day 17 of a month becomes day 1 of the same month.
            string DataMes = PrimeiroDiaMes().ToShortDateString();

            // The outer query groups invoices with natureza_operacao 5 or 13, status 'F',
            // status_sefaz not 101 or 3, dated from DataMes on, for the current company, by
            // vendedor_id. Every correlated subquery repeats these filters against s.vendedor_id.
            // The company id and dates are concatenated into the text rather than passed as
            // parameters.
            sqlVendedor = " select s.vendedor_id, sum(s.valor_nf) as total_venda,   (select count(*) from pessoa_venda pv where pv.vendedor_id = s.vendedor_id) as mix_cliente " +
                          " ,  (select count(*) from produto p where (SELECT  SUM(E.quantidade - E.quantidade_reservada)  FROM produto_estoque E(NOLOCK)  INNER JOIN produto P(NOLOCK)ON(P.produto_id = E.produto_id)  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)   INNER JOIN local_estoque L(NOLOCK)ON(L.local_estoque_id = E.local_estoqueid)  WHERE(E.quantidade - E.quantidade_reservada) > 0 AND P.produto_uso = 'N' AND L.empresa_id = " +
                          UTEIS.UteisEmpresa.IdEmpresa.ToString() + ") > 0) as MixProduto ," +
                          "  (SELECT SUM((((I.quantidade * I.preco_venda) - I.valor_desconto) * pc.comissao_debito) / 100)   FROM nf_saida S2(NOLOCK)  INNER JOIN nf_saida_itens I(NOLOCK)ON(I.nf_saida_id = s2.nf_saida_id)  INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  INNER JOIN produto_custo PC(NOLOCK)ON(P.produto_id = pc.produto_id)  INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S2.natureza_operacao_id)   WHERE S2.natureza_operacao_id in (5, 13)  and s2.vendedor_id = s.vendedor_id and s2.data_saida >= '" +
                          DataMes + "' and pc.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " and s2.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                          "      AND S2.status_nf_saida IN ('F') AND S2.status_sefaz NOT IN(101, 3)) as Comissao" +
                          ",  (select count(*) from produto p (NOLOCK) where (SELECT  SUM(I.quantidade)    FROM nf_saida_itens I(NOLOCK)   INNER JOIN nf_saida S2(NOLOCK)ON(I.nf_saida_id = s2.nf_saida_id)    INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S2.natureza_operacao_id)            WHERE s2.vendedor_id = s.vendedor_id and p.produto_id = I.produto_id and  S2.natureza_operacao_id in (5, 13) and s2.data_saida >= '" + DataMes + "'and s2.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                          "               AND S2.status_nf_saida IN ('F') AND S2.status_sefaz NOT IN(101, 3) ) > 0) as ProdutoVendido " +
                          " ,  (select count(*) from pessoa p (NOLOCK)INNER JOIN pessoa_venda PV(NOLOCK) ON(p.pessoa_id = PV.pessoa_id) where(SELECT  count(*)     FROM  nf_saida S2(NOLOCK)    INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S2.natureza_operacao_id)      WHERE p.pessoa_id = S2.pessoa_id and  S2.natureza_operacao_id in (5, 13) and  s2.data_saida >= '" + DataMes + "'and s2.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                          "       AND S2.status_nf_saida IN ('F') AND S2.status_sefaz NOT IN(101, 3) ) > 0 and pv.vendedor_id = s.vendedor_id)  as ClienteAtendido " +
                          " ,  (select count(*) FROM nf_saida S2(NOLOCK)   INNER JOIN natureza_operacao N(NOLOCK)ON(N.natureza_operacao_id = S2.natureza_operacao_id)            WHERE  S2.natureza_operacao_id in (5, 13)  and s2.data_saida >= '" + DataMes + "'and s2.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                          "   AND S2.status_nf_saida IN ('F') AND S2.status_sefaz NOT IN(101, 3)   and S2.vendedor_id = s.vendedor_id)  as QuantidadePedido " +
                          " ,  (select count(*) from pessoa p (NOLOCK)INNER JOIN pessoa_venda PV(NOLOCK) ON(p.pessoa_id = PV.pessoa_id) where  (select sum(cp.valor) from conta_pagar_receber cp  where cp.data_pagamento is null and  p.pessoa_id = cp.pessoa_id) > 0 and pv.vendedor_id = s.vendedor_id )  as ClienteDevendo " +
                          " ,  (SELECT top 1 P.ean_principal  FROM nf_saida_itens I (NOLOCK)  INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  INNER JOIN nf_saida S2(NOLOCK) ON(I.nf_saida_id = s2.nf_saida_id)  INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S2.natureza_operacao_id)  WHERE s2.vendedor_id = s.vendedor_id and   S2.natureza_operacao_id in (5, 13) and s2.data_saida >= '" + DataMes + "' and S2.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                          "           AND S2.status_nf_saida IN ('F') AND S2.status_sefaz NOT IN(101, 3)  group by  P.ean_principal order by sum(I.quantidade)desc )   as ProdutoPrincipal " +
                          " ,  (SELECT top 1 s2.pessoa_id      FROM  nf_saida S2(NOLOCK)     INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S2.natureza_operacao_id)         WHERE   s2.vendedor_id = s.vendedor_id and S2.natureza_operacao_id in (5, 13)              AND s2.status_nf_saida IN ('F') AND S2.status_sefaz NOT IN(101, 3) and s2.data_saida >= '" + DataMes + "' and S2.empresa_id =  " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                          "      group by s2.pessoa_id order by sum(s2.valor_nf)desc) as ClientePrincipal" +
                          "  " +
                          "   , (select sum(cp.valor) from conta_pagar_receber cp (NOLOCK)INNER join nf_saida s2 (NOLOCK) on (cp.nf_saida_id = s2.nf_saida_id) where cp.receber_pagar = 'R' and cp.empresa_id =  " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " AND cp.data_pagamento is null and s2.vendedor_id = s.vendedor_id) as total_receber, " +
                          "  " +
                          "   (select sum(cp.valor) from conta_pagar_receber cp (NOLOCK)INNER join nf_saida s2 (NOLOCK) on (cp.nf_saida_id = s2.nf_saida_id) where cp.receber_pagar = 'R' AND cp.data_vencimento <= '" + UTEIS.UteisForms.DataServidor().ToShortDateString() + "' and cp.empresa_id =  " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                          " and cp.data_pagamento is null and s2.vendedor_id = s.vendedor_id) as total_debito " +
                          "  " +
                          " from nf_saida s (NOLOCK)   INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)     WHERE S.natureza_operacao_id in (5,13)       AND S.status_nf_saida IN ('F')  AND S.status_sefaz NOT IN(101, 3) and s.data_saida >= '" +
                          DataMes + "' and s.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " group by s.vendedor_id ";


            // Starts at 1 and is used only for the progress text and the check before sending.
            // Because it never drops below 1, the list is sent even when the query returns no
            // rows.
            int cont = 1;
            try
            {
                List<POJOS.InfoVendasMobile> ListaGeral = new List<POJOS.InfoVendasMobile>();
                using (SqlConnection con = new DB.ConexaoSql().Open())
                {
                    DAO.NfSaidaDAO objInfoVendas = new DAO.NfSaidaDAO(con);

                    foreach (var x in objInfoVendas.CargaMobilibleInfoVendas(sqlVendedor))
                    {
                        MensagemProcesando = "Carga info vendas.. " + x.codvendedor + " " + cont;

                        // Round-trips the top product code through double to normalize it, so a
                        // code such as "00123" becomes "123". A null value becomes "0". A
                        // non-numeric code throws, which lands in the catch below, and then
                        // nothing is sent for this table.
                        string prod_mais_vendido = Convert.ToDouble(x.produto_mais_vendido).ToString();


                        x.cnpj_empresa = UTEIS.UteisEmpresa.Cnpj;
                        // The top client's sales value is always sent as 0; only the client id
                        // comes from the query.
                        x.venda_cliente_principal = 0;
                        x.produto_mais_vendido = prod_mais_vendido;

                        ListaGeral.Add(x);
                        cont++;
                    }

                    if (cont > 0)
                    {
                        EnviarJsonInfoVendas(ListaGeral, "json_enviar_vendedor_info.php");
                    }


                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Sends every seller-to-product-group pair for active sellers whose mobile login and
        /// password are both non-empty. DoWork calls it only when the
        /// mobile_vendedor_grupo_produtos setting is "S".
        /// </summary>
        private void CargaGrupoProdutosVendedor()
        {
            string sql = "";
            
            sql =  " select s.pessoa_id, s.grupo_id  from pessoa_grupo_comissao s (NOLOCK)  INNER JOIN pessoa P(NOLOCK)ON(s.pessoa_id = P.pessoa_id)  INNER JOIN pessoa_venda V (NOLOCK)ON(V.pessoa_id = P.pessoa_id)  WHERE P.tipo_vendedor = 'S' AND P.inativo = 'N'  AND P.pessoa_id NOT IN(0) AND V.login_palm <> '' AND V.senha_palm <> ''  ";

            int cont = 1;
            try
            {
                List<POJOS.CargaGrupoComissaoMobile> ListaGeral = new List<POJOS.CargaGrupoComissaoMobile>();
                using (SqlConnection con = new DB.ConexaoSql().Open())
                {
                    
                    DAO.PessoaGrupoComissaoDAO objPessoaGrupoComissao = new DAO.PessoaGrupoComissaoDAO(con);
                    foreach (var x in objPessoaGrupoComissao.CargaMobilible(sql))
                    {
                        MensagemProcesando = "Carga Grupo Produtos (Vendedor) .. " + x.codvendedor + " " + cont;

                        x.cnpj_empresa = UTEIS.UteisEmpresa.Cnpj;
                        ListaGeral.Add(x);
                        cont++;
                    }

                    if (cont > 0)
                    {
                        EnviarJsonGrupoProdutosComissao(ListaGeral, "json_enviar_grupo_vendedor.php");
                    }


                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds one backup record stamped with the server date and time, with fixed values for
        /// size and link. It posts the record to a full URL instead of a bare script name like the
        /// other loads use.
        /// </summary>
        private void CargaDadosBackup()
        {
            try
            {
                List<POJOS.DadosBackup> ListaGeral = new List<POJOS.DadosBackup>();

                POJOS.DadosBackup objBackup = new POJOS.DadosBackup();

                // The date part is formatted as year-month-day by formataDataAAAAMMDD and the time
                // part by formataHora; both parse the same server time rendered with ToString.
                objBackup.data_hora_backup = UTEIS.UteisForms.formataDataAAAAMMDD(UTEIS.UteisForms.DataServidor().ToString()) + " " + UTEIS.UteisForms.formataHora(UTEIS.UteisForms.DataServidor().ToString());
                objBackup.tamanho_arquivo = "200.87";
                objBackup.link = "22223333WWWW";
                ListaGeral.Add(objBackup);

                EnviarJsonDadosBackup(ListaGeral, "http://203.0.113.10/arquivos/json/json_enviar_dados_backup.php");

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds a per-seller current-account statement. It first adds one opening-balance entry
        /// per eligible seller. It then adds one entry per invoice this month, whose value is the
        /// invoice total at the sold price minus the total at the default price.
        /// </summary>
        private void CargaContaCorrente()
        {
            string sql = "";
            string sqlVendedor = "";

            string DataMes = PrimeiroDiaMes().ToShortDateString();

            // For each invoice, ValorPadrao is sum(quantity × preco_venda) minus sum(quantity ×
            // preco_venda_padrao). For example, 2 units sold at 10 with a default of 12 give 20 −
            // 24 = −4. Unlike CargaInfoVendas, this query does not filter on status_nf_saida.
            sql = " select s.vendedor_id, s.data_saida, s.nome_pessoa + ' - NF.:' +  cast(s.numero_nota as VARCHAR(20)) " +
                  ",  (SELECT SUM(I.quantidade * I.preco_venda)   FROM nf_saida S2(NOLOCK)  INNER JOIN nf_saida_itens I(NOLOCK)ON(I.nf_saida_id = s2.nf_saida_id)  INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)   WHERE s2.nf_saida_id = s.nf_saida_id ) - ";
            sql += " (SELECT SUM(I.quantidade * I.preco_venda_padrao)   FROM nf_saida S2(NOLOCK)  INNER JOIN nf_saida_itens I(NOLOCK)ON(I.nf_saida_id = s2.nf_saida_id)  INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)   WHERE s2.nf_saida_id = s.nf_saida_id) as ValorPadrao " +
                   "  from nf_saida s (NOLOCK)   INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)   INNER JOIN pessoa P (NOLOCK)ON(s.vendedor_id = P.pessoa_id)   INNER JOIN pessoa_venda V (NOLOCK)ON(V.pessoa_id = P.pessoa_id)   WHERE P.tipo_vendedor = 'S' AND P.inativo = 'N'   AND P.pessoa_id NOT IN(0) AND V.login_palm <> '' AND V.senha_palm <> ''      AND  S.natureza_operacao_id in (5,13)       AND S.status_sefaz NOT IN(101, 3) and s.data_saida >= '" + DataMes + "' and s.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " group by s.vendedor_id, s.data_saida, s.nf_saida_id , s.nome_pessoa + ' - NF.:' +  cast(s.numero_nota as VARCHAR(20))   ";
            // Same seller filter as CargaVendedores: active sellers, id not 0, with a non-empty
            // mobile login and password.
            sqlVendedor = " SELECT P.pessoa_id , V.login_palm , V.senha_palm  FROM pessoa P (NOLOCK)       INNER JOIN pessoa_venda V (NOLOCK)ON(V.pessoa_id = P.pessoa_id)   WHERE P.tipo_vendedor = 'S' AND P.inativo = 'N'   AND P.pessoa_id NOT IN(0) AND V.login_palm <> '' AND V.senha_palm <> ''  ";

            int cont = 1;
            try
            {
                List<POJOS.CargaContaCorrenteMobile> ListaGeral = new List<POJOS.CargaContaCorrenteMobile>();
                using (SqlConnection con = new DB.ConexaoSql().Open())
                {


                    foreach (var x in new DAO.PessoaDAO(con).CargaMobileVendedor(sqlVendedor))
                    {
                        MensagemProcesando = "Carga Vendedor... " + x.nome + " " + cont;
                        POJOS.CargaContaCorrenteMobile objMobile = new POJOS.CargaContaCorrenteMobile();

                        objMobile.cnpj_empresa = UTEIS.UteisEmpresa.Cnpj;
                        // The opening balance comes from the system configuration and is converted
                        // to decimal with the current culture, so a value that cannot be parsed
                        // throws into the catch below and nothing is sent.
                        objMobile.valor = Convert.ToDecimal(POJOS.ConfiguracaoSistema.saldo_inicial_conta_corrente_mobile);
                        // Every opening entry is dated on the first day of the current month,
                        // matching the start of the invoice period used by the second query.
                        objMobile.data = PrimeiroDiaMes().ToShortDateString();
                        objMobile.historico = "SALDO INICIAL";
                        objMobile.codvendedor = x.codvendedor;
                        ListaGeral.Add(objMobile);

                        cont++;
                    }


                    DAO.NfSaidaDAO objCargaMobile = new DAO.NfSaidaDAO(con);

                    foreach (var x in objCargaMobile.CargaMobilibleContaCorrente(sql))
                    {
                        MensagemProcesando = "Carga Conta Corrente.. " + x.codvendedor + " " + cont;

                        // Invoices sold exactly at the default price produce 0 and are left out.
                        // Only rows that are kept advance the counter.
                        if (x.valor != 0)
                        {
                            x.cnpj_empresa = UTEIS.UteisEmpresa.Cnpj;
                            x.historico = UTEIS.UteisForms.removeCaracteresEspeciais(x.historico);
                            ListaGeral.Add(x);
                            cont++;
                        }
                    }

                    if (cont > 0)
                    {
                        EnviarJsonContaCorrente(ListaGeral, "json_enviar_conta_corrente.php");
                    }


                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void CargaContaCorrentexx()
        {
        }

        /// <summary>
        /// Rebuilds the server date with day set to 1 and the time at midnight. Each call asks the
        /// server again, so two calls on either side of midnight at the end of a month can differ.
        /// </summary>
        private DateTime PrimeiroDiaMes()
        {
            DateTime dataServidor = UTEIS.UteisForms.DataServidor();
            return new DateTime(dataServidor.Year, dataServidor.Month, 1);
        }
        /// <summary>
        /// Sends every product group with no filter. Each row is copied into a new object stamped
        /// with the form's CnpjEmpresa.
        /// </summary>
        private void CargaGrupo()
        {
            string sql = "";
            sql = " SELECT  grupo_ID , nome_grupo FROM grupo (NOLOCK) ";

            int cont = 1;
            try
            {
                List<POJOS.CargaMobileGrupo> ListaGeral = new List<POJOS.CargaMobileGrupo>();
                using (SqlConnection con = new DB.ConexaoSql().Open())
                {
                    DAO.GrupoDAO objGrupo = new DAO.GrupoDAO(con);

                    foreach (var x in objGrupo.CargaMobileGrupo(sql))
                    {
                        MensagemProcesando = "Carga grupo... " + x.grupo + " " + cont;
                        POJOS.CargaMobileGrupo objGrup = new POJOS.CargaMobileGrupo();
                        objGrup.cnpj_empresa = CnpjEmpresa;
                        objGrup.codgrupo = x.codgrupo;
                        objGrup.grupo = x.grupo;

                        ListaGeral.Add(objGrup);
                        cont++;

                    }

                    if (cont > 0)
                    {
                        EnviarJsonGrupo(ListaGeral, "json_enviar_grupos.php");
                    }


                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void CargaCidades()
        {
            int cont = 1;
            try
            {
                List<POJOS.CargaMobileCidade> ListaGeral = new List<POJOS.CargaMobileCidade>();
                using (SqlConnection con = new DB.ConexaoSql().Open())
                {
                    
                    DAO.CidadeDAO objCargaMobileCidade = new DAO.CidadeDAO(con);

                    foreach (var x in objCargaMobileCidade.TodosRegistros(""))
                    {
                        MensagemProcesando = "Carga Cidade... " + x.nome_cidade + " " + cont;
                        POJOS.CargaMobileCidade objCid = new POJOS.CargaMobileCidade();
                        objCid.codcidade = x.cod_cidade.ToString();
                        objCid.nome_cidade = x.nome_cidade;
                        objCid.uf = x.estado;

                        ListaGeral.Add(objCid);
                        cont++;

                    }

                    if (cont > 0)
                    {
                        EnviarJsonCidade(ListaGeral, "json_enviar_cidades.php");
                    }


                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Deletes the log file if it exists. Any failure is rethrown to btnEnviar_Click, which
        /// stops the run before the worker starts.
        /// </summary>
        private void ApagaArquivo()
        {
            try
            {
                if (File.Exists(LogCargaMobile))
                {
                    File.Delete(LogCargaMobile);
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }

        /// <summary>
        /// Each EnviarJson method follows the same pattern: serialize the list, log the full JSON
        /// under a label, then POST it with a cnpjEmpresa form field to the given script name.
        /// </summary>
        private void EnviarJsonContaCorrente(List<POJOS.CargaContaCorrenteMobile> lista, string ArquivoPHP)
        {
            var converte = new UTEIS.JsonConversao().ConverteObjectParaJSon(lista);
            UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "conta_corrente: " + converte);

            var cnpjEmp = "cnpjEmpresa=" + UTEIS.UteisEmpresa.Cnpj;

            var result = UTEIS.JsonConversao.EnviaRequisicaoPOST(converte, ArquivoPHP, cnpjEmp);

            // Only a response exactly equal to "ERRO" is reported; any other reply, including an
            // error text worded differently, passes silently.
            if (result == "ERRO")
            {
                MessageBox.Show("Erro: " + result, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


        }


        /// <summary>
        /// Same pattern for the per-seller sales summary; the log line is labeled InfoVendas.
        /// </summary>
        private void EnviarJsonInfoVendas(List<POJOS.InfoVendasMobile> lista, string ArquivoPHP)
        {
            var converte = new UTEIS.JsonConversao().ConverteObjectParaJSon(lista);
            UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "InfoVendas: " + converte);

            var cnpjEmp = "cnpjEmpresa=" + UTEIS.UteisEmpresa.Cnpj;

            var result = UTEIS.JsonConversao.EnviaRequisicaoPOST(converte, ArquivoPHP, cnpjEmp);

            // As with the other checked senders, only the literal "ERRO" reply raises a message,
            // and the message box is shown from the worker thread.
            if (result == "ERRO")
            {
                MessageBox.Show("Erro: " + result, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same pattern for the seller-to-product-group pairs.
        /// </summary>
        private void EnviarJsonGrupoProdutosComissao(List<POJOS.CargaGrupoComissaoMobile> lista, string ArquivoPHP)
        {
            var converte = new UTEIS.JsonConversao().ConverteObjectParaJSon(lista);
            UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "CargaGrupoComissaoMobile: " + converte);

            var cnpjEmp = "cnpjEmpresa=" + UTEIS.UteisEmpresa.Cnpj;

            var result = UTEIS.JsonConversao.EnviaRequisicaoPOST(converte, ArquivoPHP, cnpjEmp);

            if (result == "ERRO")
            {
                MessageBox.Show("Erro: " + result, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Same pattern for the backup record. The ArquivoPHP argument here is the full URL passed
        /// by CargaDadosBackup.
        /// </summary>
        private void EnviarJsonDadosBackup(List<POJOS.DadosBackup> lista, string ArquivoPHP)
        {
            var converte = new UTEIS.JsonConversao().ConverteObjectParaJSon(lista);
            UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "DadosBackup: " + converte);

            var cnpjEmp = "cnpjEmpresa=" + UTEIS.UteisEmpresa.Cnpj;

            var result = UTEIS.JsonConversao.EnviaRequisicaoPOST(converte, ArquivoPHP, cnpjEmp);

            if (result == "ERRO")
            {
                MessageBox.Show("Erro: " + result, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// Same pattern for product groups.
        /// </summary>
        private void EnviarJsonGrupo(List<POJOS.CargaMobileGrupo> lista, string ArquivoPHP)
        {
            var converte = new UTEIS.JsonConversao().ConverteObjectParaJSon(lista);
            UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "Grupo: " + converte);

            var cnpjEmp = "cnpjEmpresa=" + UTEIS.UteisEmpresa.Cnpj;

            var result = UTEIS.JsonConversao.EnviaRequisicaoPOST(converte, ArquivoPHP, cnpjEmp);

            if (result == "ERRO")
            {
                MessageBox.Show("Erro: " + result, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Same pattern for cities.
        /// </summary>
        private void EnviarJsonCidade(List<POJOS.CargaMobileCidade> lista, string ArquivoPHP)
        {
            var converte = new UTEIS.JsonConversao().ConverteObjectParaJSon(lista);
            UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "Cidade: " + converte);

            var cnpjEmp = "cnpjEmpresa=" + UTEIS.UteisEmpresa.Cnpj;

            var result = UTEIS.JsonConversao.EnviaRequisicaoPOST(converte, ArquivoPHP, cnpjEmp);

            if (result == "ERRO")
            {
                MessageBox.Show("Erro: " + result, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Same pattern, but the POST result is not inspected, so a failed payment-form upload
        /// produces no message here.
        /// </summary>
        private void EnviarJsonCondicaoPagamento(List<POJOS.CargaMobileFormaPagamento> lista, string ArquivoPHP)
        {
            var converte = new UTEIS.JsonConversao().ConverteObjectParaJSon(lista);
            UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "CondPagto: " + converte);

            var cnpjEmp = "cnpjEmpresa=" + UTEIS.UteisEmpresa.Cnpj;

            UTEIS.JsonConversao.EnviaRequisicaoPOST(converte, ArquivoPHP, cnpjEmp);
        }

        /// <summary>
        /// Client upload. The response is not inspected, so only exceptions reach the caller's
        /// catch.
        /// </summary>
        private void EnviarJsonCliente(List<POJOS.CargaMobileCliente> lista, string ArquivoPHP)
        {
            var converte = new UTEIS.JsonConversao().ConverteObjectParaJSon(lista);
            UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "Cliente: " + converte);

            var cnpjEmp = "cnpjEmpresa=" + UTEIS.UteisEmpresa.Cnpj;

            UTEIS.JsonConversao.EnviaRequisicaoPOST(converte, ArquivoPHP, cnpjEmp);
        }

        /// <summary>
        /// Receivables upload. The response is not inspected.
        /// </summary>
        private void EnviarJsonContasReceber(List<POJOS.CargaMobileContasReceber> lista, string ArquivoPHP)
        {
            var converte = new UTEIS.JsonConversao().ConverteObjectParaJSon(lista);
            UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "ContaReceber: " + converte);

            var cnpjEmp = "cnpjEmpresa=" + UTEIS.UteisEmpresa.Cnpj;

            UTEIS.JsonConversao.EnviaRequisicaoPOST(converte, ArquivoPHP, cnpjEmp);
        }

        /// <summary>
        /// Product upload with its own try/catch. Errors here show the message, source and stack
        /// trace, and do not reach CargaProduto's catch.
        /// </summary>
        private void EnviarJsonProduto(List<POJOS.CargaMobileProduto> lista, string ArquivoPHP)
        {
            try
            {
                var converte = new UTEIS.JsonConversao().ConverteObjectParaJSon(lista);
                UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "Produto: " + converte);

                var cnpjEmp = "cnpjEmpresa=" + UTEIS.UteisEmpresa.Cnpj;

                var result = UTEIS.JsonConversao.EnviaRequisicaoPOST(converte, ArquivoPHP, cnpjEmp);

                if (result == "ERRO")
                {
                    MessageBox.Show("Erro: " + result, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("Message: " + err.Message + "\nSource:" + err.Source + "\nStackTrace: " + err.StackTrace, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The upload carries the real passwords, but the log gets a copy of each record with senha
        /// replaced by "***". A field added later to CargaMobileVendedor will not appear in the log
        /// unless it is copied here too.
        /// </summary>
        private void EnviarJsonVendedor(List<POJOS.CargaMobileVendedor> lista, string ArquivoPHP)
        {
            var converte = new UTEIS.JsonConversao().ConverteObjectParaJSon(lista);

            var listaLog = lista.Select(v => new POJOS.CargaMobileVendedor { cnpj_empresa = v.cnpj_empresa, codvendedor = v.codvendedor, nome = v.nome, senha = "***" }).ToList();
            UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "Vendedor: " + new UTEIS.JsonConversao().ConverteObjectParaJSon(listaLog));

            var cnpjEmp = "cnpjEmpresa=" + UTEIS.UteisEmpresa.Cnpj;

            UTEIS.JsonConversao.EnviaRequisicaoPOST(converte, ArquivoPHP, cnpjEmp);
        }

        /// <summary>
        /// Message upload. The response is not inspected.
        /// </summary>
        private void EnviarJsonRecado(List<POJOS.CargaMobileRecado> lista, string ArquivoPHP)
        {
            var converte = new UTEIS.JsonConversao().ConverteObjectParaJSon(lista);
            UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "Recado: " + converte);

            var cnpjEmp = "cnpjEmpresa=" + UTEIS.UteisEmpresa.Cnpj;

            UTEIS.JsonConversao.EnviaRequisicaoPOST(converte, ArquivoPHP, cnpjEmp);
        }

        /// <summary>
        /// Sends the active payment forms, excluding id 0. Every record gets tipo_preco "00" and
        /// the form's CnpjEmpresa.
        /// </summary>
        private void CargaFormaPagamento()
        {
            string sql = "";
            sql = " SELECT forma_pagamento_id , nome_forma_pagamento FROM forma_pagamento (NOLOCK)  WHERE inativo = 'N' AND forma_pagamento_id NOT IN (0)";

            int cont = 1;
            try
            {
                List<POJOS.CargaMobileFormaPagamento> ListaGeral = new List<POJOS.CargaMobileFormaPagamento>();
                using (SqlConnection con = new DB.ConexaoSql().Open())
                {
                    DAO.FormaPagamentoDAO objCargaMobileCondPagto = new DAO.FormaPagamentoDAO(con);

                    foreach (var x in objCargaMobileCondPagto.CargaMobileFormaPagamento(sql))
                    {
                        MensagemProcesando = "Carga Forma Pagamento... " + x.descricao + " " + cont;
                        POJOS.CargaMobileFormaPagamento objCond = new POJOS.CargaMobileFormaPagamento();
                        objCond.cnpj_empresa = CnpjEmpresa;
                        objCond.codcondpagto = x.codcondpagto;
                        objCond.descricao = x.descricao;
                        objCond.tipo_preco = "00";

                        ListaGeral.Add(objCond);
                        cont++;

                    }

                    if (cont > 0)
                    {
                        EnviarJsonCondicaoPagamento(ListaGeral, "json_enviar_condicao_pagamento.php");
                    }


                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Sends active sellers, excluding id 0, that have both a mobile login and password,
        /// including the password itself.
        /// </summary>
        private void CargaVendedores()
        {
            string sql = "";
            sql = " SELECT P.pessoa_id , V.login_palm , V.senha_palm  FROM pessoa P (NOLOCK)       INNER JOIN pessoa_venda V (NOLOCK)ON(V.pessoa_id = P.pessoa_id)   WHERE P.tipo_vendedor = 'S' AND P.inativo = 'N'   AND P.pessoa_id NOT IN(0) AND V.login_palm <> '' AND V.senha_palm <> ''  ";

            int cont = 1;
            try
            {
                using (SqlConnection con = new DB.ConexaoSql().Open())
                {
                    List<POJOS.CargaMobileVendedor> ListaGeral = new List<POJOS.CargaMobileVendedor>();
                    foreach (var x in new DAO.PessoaDAO(con).CargaMobileVendedor(sql))
                    {
                        MensagemProcesando = "Carga Vendedor... " + x.nome + " " + cont;
                        POJOS.CargaMobileVendedor objMobile = new POJOS.CargaMobileVendedor();

                        objMobile.cnpj_empresa = CnpjEmpresa;
                        objMobile.codvendedor = x.codvendedor;
                        objMobile.senha = x.senha;
                        objMobile.nome = x.nome;

                        ListaGeral.Add(objMobile);
                        cont++;

                    }

                    if (cont > 0)
                    {
                        EnviarJsonVendedor(ListaGeral, "json_enviar_vendedor.php");
                    }


                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Sends active clients with address, city, contact and sales data. Because every join is
        /// an INNER JOIN, a client missing any of these rows is left out. A client with several
        /// addresses, documents or contacts appears once per combination.
        /// </summary>
        private void CargaClientes()
        {
            string sql = "";
            sql =   " SELECT P.pessoa_id , p.nome_pessoa , E.logradouro + ' , ' + E.numero AS endereco, E.bairro , C.nome_cidade ,   C.estado , PC.telefone_celular , D.cpfcnpj , D.rg  , TV.tipo_preco , v.forma_pagamento_id , v.limitecredito ,  V.bloqueio , V.vendedor_id ,  PC.nome_contato , pc.email, E.codibge , E.cep , E.numero  FROM pessoa P (NOLOCK)  INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = P.pessoa_id)  INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = P.pessoa_id)  INNER JOIN pessoa_contato PC(NOLOCK) ON(PC.pessoa_id = P.pessoa_id)  INNER JOIN pessoa_venda V(NOLOCK)ON(V.pessoa_id = P.pessoa_id)  INNER JOIN cidade C(NOLOCK) ON(C.cod_cidade = E.codibge)  INNER JOIN tipo_venda TV(NOLOCK) ON(TV.tipo_venda_id = V.tipo_venda_id)  WHERE P.tipo_cliente = 'S' AND P.inativo = 'N'  AND P.pessoa_id NOT IN(0) ORDER BY P.pessoa_id ";

            int cont = 1;
            try
            {
                using (SqlConnection con = new DB.ConexaoSql().Open())
                {
                    DAO.PessoaDAO p = new DAO.PessoaDAO(con);
                    List<POJOS.CargaMobileCliente> ListaGeral = new List<POJOS.CargaMobileCliente>();
                    foreach (var x in p.CargaMobileClientes(sql))
                    {
                        // Updates the shared elapsed time on every row so the status strip keeps
                        // moving during long client lists.
                        vFim = UTEIS.UteisForms.HoraServidor();
                        vTempo = vFim - vInicio;

                        MensagemProcesando = "Carga Cliente..." + cont + " - " + x.nome + " " + x.codcliente;
                        POJOS.CargaMobileCliente objMobile = new POJOS.CargaMobileCliente();
                        objMobile.codcliente = x.codcliente;
                        objMobile.nome = UTEIS.UteisForms.removeCaracteresEspeciais(x.nome);

                        string end = "";
                        // The address is cut to 100 characters before special characters are
                        // stripped, so the text sent can end up shorter than 100.
                        if (x.endereco.Length > 100)
                        {
                            end = x.endereco.Substring(0, 100);
                        }
                        else
                        {
                            end = x.endereco;
                        }

                        objMobile.endereco = UTEIS.UteisForms.removeCaracteresEspeciais(end);
                        objMobile.bairro = UTEIS.UteisForms.removeCaracteresEspeciais(x.bairro);
                        objMobile.cidade = UTEIS.UteisForms.removeCaracteresEspeciais(x.cidade);
                        objMobile.uf = UTEIS.UteisForms.removeCaracteresEspeciais(x.uf);
                        objMobile.telefone = UTEIS.UteisForms.removeCaracteresEspeciais(x.telefone);
                        objMobile.cpf_cgc = UTEIS.UteisForms.removeCaracteresEspeciais(x.cpf_cgc);
                        objMobile.rg_inscricao = UTEIS.UteisForms.removeCaracteresEspeciais(x.rg_inscricao);
                        objMobile.tipo_preco = x.tipo_preco;
                        objMobile.codcondpagto = x.codcondpagto;
                        objMobile.limitecredito = x.limitecredito;
                        objMobile.limiteusado = 0;
                        objMobile.bloqueado = x.bloqueado;
                        objMobile.codvendedor = x.codvendedor;
                        objMobile.contato = UTEIS.UteisForms.removeCaracteresEspeciais(x.contato);
                        objMobile.email = UTEIS.UteisForms.removeCaracteresEspeciais(x.email);
                        objMobile.codcidade = x.codcidade;

                        objMobile.cep = x.cep;

                        string num = "";
                        // The street number gets the same treatment with a 10-character limit.
                        if (x.numero.Length > 10)
                        {
                            num = x.numero.Substring(0, 10);
                        }
                        else
                        {
                            num = x.numero;
                        }

                        objMobile.numero = UTEIS.UteisForms.removeCaracteresEspeciais(num);
                        objMobile.cnpj_empresa = CnpjEmpresa;

                        // Credit limits are capped at 1,000,000; for example 2,500,000 is sent as
                        // 1,000,000, while 800,000 is sent unchanged.
                        if (objMobile.limitecredito > new decimal(1000000))
                        {
                            objMobile.limitecredito = new decimal(1000000);
                        }


                        ListaGeral.Add(objMobile);
                        cont++;


                    }

                    if (cont > 0)
                    {
                        EnviarJsonCliente(ListaGeral, "json_enviar_clientes.php");
                    }


                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }



        /// <summary>
        /// Sends active sale products priced for the current company, with stock and all price
        /// columns. The price column picked in gbTipoPreco replaces preco_venda1 in the upload.
        /// </summary>
        private void CargaProduto()
        {
            string sql = "";
            decimal preco_venda = 0;

            // Stock is the sum of quantity minus reserved quantity over the current company's
            // stock locations. A product with no stock rows gets NULL instead of 0.
            string sqlEstoque = " (select sum(E2.quantidade - E2.quantidade_reservada) from produto_estoque E2 (NOLOCK)  INNER JOIN local_estoque L2(NOLOCK) ON(L2.local_estoque_id = E2.local_estoqueid)  where p.produto_id = E2.produto_id and L2.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " )  ";

            sql = " SELECT P.ean_principal , P.grupo_id , P.nome_produto , U.sigla_saida ,  " + sqlEstoque +
                  "  AS estoque ,  c.preco_venda , c.preco_venda2 , c.preco_venda3 , c.preco_venda4 , c.preco_venda5 , c.preco_especial ,  c.preco_atacado , c.preco_minimo , P.produto_id , P.produto_kit " +
                  "  FROM produto P (NOLOCK)  INNER JOIN produto_custo C(NOLOCK) ON(C.produto_id = p.produto_id)  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) " +
                  " WHERE C.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " AND produto_uso = 'N'  AND P.inativo = 'N' ";

            // The stock subquery is repeated in the WHERE clause. A NULL stock fails the "> 0"
            // test, so products without stock rows are excluded along with those at zero or below.
            if (ctl_produto_estoque.Checked)
            {
                sql = sql + " AND   " + sqlEstoque + "   > 0";
            }

            sql += " ORDER BY  P.produto_id ";

            int cont = 1;
            try
            {
                using (SqlConnection con = new DB.ConexaoSql().Open())
                {
                    DAO.ProdutoDAO p = new DAO.ProdutoDAO(con);
                    List<POJOS.CargaMobileProduto> ListaGeral = new List<POJOS.CargaMobileProduto>();

                    foreach (var x in
                        p.CargaMobileProduto(sql))
                    {
                        vFim = UTEIS.UteisForms.HoraServidor();
                        vTempo = vFim - vInicio;

                        MensagemProcesando = "Carga Produto..." + cont + " - " + x.descricao + " - " + x.produto_id;
                        POJOS.CargaMobileProduto objMobile = new POJOS.CargaMobileProduto();
                        objMobile.cnpj_empresa = CnpjEmpresa;
                        // The code is normalized through double, so leading zeros are dropped; for
                        // example "000456" becomes "456".
                        objMobile.codproduto = Convert.ToDouble(x.codproduto).ToString();
                        objMobile.codgrupo = x.codgrupo;
                        // Slashes and percent signs are removed and double quotes become spaces
                        // before removeCaracteresEspeciais runs; the result is then cut to 60
                        // characters. For example, CAFE 500G/PCT 10% becomes CAFE 500GPCT 10
                        // before the final cleanup.
                        string desc = UTEIS.UteisForms.removeCaracteresEspeciais(x.descricao.Replace("/", "").Replace("%", "").Replace('"', ' '));
                        if (desc.Length > 60)
                        {
                            desc = desc.Substring(0, 60);
                        }

                        objMobile.descricao = desc;
                        objMobile.un_medida = UTEIS.UteisForms.removeCaracteresEspeciais(x.un_medida);
                        objMobile.estoque = x.estoque;

                        // Reset for each product so a price never carries over from the previous
                        // row.
                        preco_venda = 0;


                        // The radio buttons share one group box, so at most one is checked and
                        // that branch decides the price. Especial reads preco_venda6 and Atacado
                        // reads preco_venda7; with none checked the price stays 0.
                        if (ctl_preco_1.Checked)
                        {
                            preco_venda = x.preco_venda1;
                        }
                        if (ctl_preco_2.Checked)
                        {
                            preco_venda = x.preco_venda2;
                        }
                        if (ctl_preco_3.Checked)
                        {
                            preco_venda = x.preco_venda3;
                        }
                        if (ctl_preco_2.Checked)
                        {
                            preco_venda = x.preco_venda2;
                        }
                        if (ctl_preco_4.Checked)
                        {
                            preco_venda = x.preco_venda4;
                        }
                        if (ctl_preco_5.Checked)
                        {
                            preco_venda = x.preco_venda5;
                        }
                        if (ctl_preco_especial.Checked)
                        {
                            preco_venda = x.preco_venda6;
                        }
                        if (ctl_preco_atacado.Checked)
                        {
                            preco_venda = x.preco_venda7;
                        }



                        // Only preco_venda1 carries the chosen price; columns 2 to 7 are still
                        // sent with their own values.
                        objMobile.preco_venda1 = preco_venda;
                        objMobile.preco_venda2 = x.preco_venda2;
                        objMobile.preco_venda3 = x.preco_venda3;
                        objMobile.preco_venda4 = x.preco_venda4;
                        objMobile.preco_venda5 = x.preco_venda5;
                        objMobile.preco_venda6 = x.preco_venda6;
                        objMobile.preco_venda7 = x.preco_venda7;
                        objMobile.preco_minimo = x.preco_minimo;
                        // No promotion price is exported; every product is sent with 0.
                        objMobile.preco_promocao = 0;
                        objMobile.produto_id = x.produto_id;
                        objMobile.produto_kit = x.produto_kit;

                        ListaGeral.Add(objMobile);
                        cont++;

                    }

                    if (cont > 0)
                    {
                        EnviarJsonProduto(ListaGeral,
                            "json_enviar_produtos.php");
                    }
                }

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// Runs one SQL statement on connServidor, binding each value in order to a "?"
        /// placeholder. The caller must list values in the same order as the placeholders.
        /// </summary>
        private void ExecutaComando(string sql, params object[] valores)
        {
            ADODB.Command comando = new ADODB.Command();
            comando.ActiveConnection = connServidor;
            comando.CommandText = sql;
            comando.CommandType = CommandTypeEnum.adCmdText;

            foreach (object valor in valores)
            {
                // Every value is sent as text in the invariant culture, so a decimal 12.5 goes as
                // "12.5" even on a system using a comma separator. A null value becomes an empty
                // string.
                string texto = Convert.ToString(valor, System.Globalization.CultureInfo.InvariantCulture) ?? "";
                // The declared size is the text length, but at least 1, so an empty value still
                // gets a positive size.
                comando.Parameters.Append(comando.CreateParameter("", DataTypeEnum.adVarChar, ParameterDirectionEnum.adParamInput, Math.Max(texto.Length, 1), texto));
            }

            object recordsAffected;
            object parametros = Type.Missing;
            // Type.Missing makes Execute use the parameters appended above, and −1 leaves the
            // execute options unspecified.
            comando.Execute(out recordsAffected, ref parametros, -1);
        }

        /// <summary>
        /// Inserts one product into the MySQL produtos table; the 16 values follow the column list
        /// in order, and produto_kit is not among the columns. The connection is not opened here.
        /// </summary>
        private void InserirRegistroProduto(POJOS.CargaMobileProduto model)
        {
            try
            {
                string sql =
                "INSERT INTO produtos  (codproduto, codgrupo, descricao, un_medida, estoque, preco_venda1, preco_venda2,preco_venda3,preco_venda4,preco_venda5,preco_venda6,preco_venda7, preco_minimo, preco_promocao, cnpj_empresa , produto_id)  VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) ";

                ExecutaComando(sql, model.codproduto, model.codgrupo, model.descricao.ToString().Trim(), model.un_medida,
                    model.estoque, model.preco_venda1, model.preco_venda2, model.preco_venda3, model.preco_venda4,
                    model.preco_venda5, model.preco_venda6, model.preco_venda7, model.preco_minimo, model.preco_promocao,
                    model.cnpj_empresa.ToString().Trim(), model.produto_id);
            }
            catch (Exception Err)
            {
                // The failure is first recorded through MsgErroException and then rethrown, so the
                // caller still sees the exception.
                DAO.MsgErroException.GeraMsgException("Metodo : CargaMobileDAO.InsereRegistro\n Erro :" + Err.Message);
                throw Err;
            }
        }
        /// <summary>
        /// Opens the connection, deletes the company's products and closes the connection. A
        /// positive id limits the delete to that produto_id; 0 or less removes every product for
        /// the CNPJ. The CNPJ is bound as a parameter and the id is appended as an integer literal.
        /// </summary>
        private void ExcluirRegistroProduto(string CnpjEmpresa, Int32 CodProduto)
        {
            AbreConexao();

            string sqlExcluir = "delete from produtos where cnpj_empresa = ?";

            if (CodProduto > 0)
            {
                sqlExcluir = sqlExcluir + " and produto_id = " + CodProduto.ToString();
            }

            ExecutaComando(sqlExcluir, CnpjEmpresa);

            FechaConexao();
        }
        /// <summary>
        /// Inserts one client; the 18 values follow the column list in order. Address, block and
        /// date fields beyond these, such as codcidade, cep and numero, are not written.
        /// </summary>
        private void InserirRegistroCliente(POJOS.CargaMobileCliente model)
        {
            try
            {
                string sql =
                    "INSERT INTO clientes  (codcliente, nome, endereco, bairro, cidade, uf, telefone,  cpf_cgc, rg_inscricao, tipo_preco, codcondpagto, limitecredito, limiteusado, bloqueado, codvendedor, contato, email,  cnpj_empresa )  VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) ";

                ExecutaComando(sql, model.codcliente, model.nome, model.endereco.ToString().Trim(), model.bairro,
                    model.cidade, model.uf, model.telefone, model.cpf_cgc, model.rg_inscricao, model.tipo_preco,
                    model.codcondpagto, model.limitecredito, model.limiteusado, model.bloqueado.ToString().Trim(),
                    model.codvendedor, model.contato, model.email.Trim(), model.cnpj_empresa.ToString().Trim());
            }
            catch (Exception Err)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : CargaMobileDAO.InsereRegistro\n Erro :" + Err.Message);
                throw Err;
            }
        }
        /// <summary>
        /// Opens, deletes and closes as for products; a positive second argument limits the delete
        /// to that codcliente.
        /// </summary>
        private void ExcluirRegistroCliente(string CnpjEmpresa, Int32 CodProduto)
        {
            AbreConexao();

            string sqlExcluir = "delete from clientes where cnpj_empresa = ?";

            if (CodProduto > 0)
            {
                sqlExcluir = sqlExcluir + " and codcliente = " + CodProduto.ToString();
            }

            ExecutaComando(sqlExcluir, CnpjEmpresa);

            FechaConexao();
        }
        /// <summary>
        /// Inserts one seller with its password as passed in.
        /// </summary>
        private void InserirRegistroVendedor(POJOS.CargaMobileVendedor model)
        {
            try
            {
                string sql =
                    " INSERT INTO vendedores(codvendedor, nome, senha, cnpj_empresa)  VALUES(?, ?, ?, ?) ";

                ExecutaComando(sql, model.codvendedor, model.nome, model.senha, model.cnpj_empresa.ToString().Trim());
            }
            catch (Exception Err)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : InserirRegistroVendedor\n Erro :" + Err.Message);
                throw Err;
            }
        }
        /// <summary>
        /// Deletes one seller when the code is positive, otherwise every seller for the CNPJ.
        /// </summary>
        private void ExcluirRegistroVendedor(string CnpjEmpresa, Int32 CodVendedor)
        {
            AbreConexao();

            string sqlExcluir = "delete from vendedores where cnpj_empresa = ?";

            if (CodVendedor > 0)
            {
                sqlExcluir = sqlExcluir + " and codvendedor = " + CodVendedor.ToString();
            }

            ExecutaComando(sqlExcluir, CnpjEmpresa);

            FechaConexao();
        }
        /// <summary>
        /// Inserts one payment form with its tipo_preco.
        /// </summary>
        private void InserirRegistroFormaPagamento(POJOS.CargaMobileFormaPagamento model)
        {
            try
            {
                string sql =
                    "INSERT INTO condpagto(codcondpagto, descricao, tipo_preco, cnpj_empresa)  VALUES(?, ?, ?, ?) ";

                ExecutaComando(sql, model.codcondpagto, model.descricao, model.tipo_preco, model.cnpj_empresa.ToString().Trim());
            }
            catch (Exception Err)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : InserirRegistroFormaPagamento\n Erro :" + Err.Message);
                throw Err;
            }
        }
        /// <summary>
        /// Deletes one payment form when the code is positive, otherwise all of the company's
        /// payment forms.
        /// </summary>
        private void ExcluirRegistroFormaPagamento(string CnpjEmpresa, Int32 CodFormaPagamento)
        {
            AbreConexao();

            string sqlExcluir = "delete from condpagto where cnpj_empresa = ?";

            if (CodFormaPagamento > 0)
            {
                sqlExcluir = sqlExcluir + " and codcondpagto = " + CodFormaPagamento.ToString();
            }

            ExecutaComando(sqlExcluir, CnpjEmpresa);

            FechaConexao();
        }


        /// <summary>
        /// Inserts one product group.
        /// </summary>
        private void InserirRegistroGrupo(POJOS.CargaMobileGrupo model)
        {
            try
            {
                string sql =
                    "INSERT INTO grupos  (codgrupo, grupo ,  cnpj_empresa )  VALUES(?, ?, ?) ";

                ExecutaComando(sql, model.codgrupo, model.grupo, model.cnpj_empresa.ToString().Trim());
            }
            catch (Exception Err)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : InserirRegistroFormaPagamento\n Erro :" + Err.Message);
                throw Err;
            }
        }
        /// <summary>
        /// Deletes one group when the code is positive, otherwise all of the company's groups.
        /// </summary>
        private void ExcluirRegistroGrupo(string CnpjEmpresa, Int32 CodGrupo)
        {
            AbreConexao();

            string sqlExcluir = "delete from grupos where cnpj_empresa = ?";

            if (CodGrupo > 0)
            {
                sqlExcluir = sqlExcluir + " and codgrupo = " + CodGrupo.ToString();
            }

            ExecutaComando(sqlExcluir, CnpjEmpresa);

            FechaConexao();
        }
        /// <summary>
        /// Inserts one message row for the company.
        /// </summary>
        private void InserirRegistroRecado(POJOS.CargaMobileRecado model)
        {
            try
            {
                string sql =
                    " insert into recados (descricao, cnpj_empresa)  VALUES(?, ?) ";

                ExecutaComando(sql, model.descricao, model.cnpj_empresa.ToString().Trim());
            }
            catch (Exception Err)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : CargaMobileDAO.InsereRegistro\n Erro :" + Err.Message);
                throw Err;
            }
        }
        /// <summary>
        /// Deletes every message for the CNPJ; there is no per-row filter.
        /// </summary>
        private void ExcluirRegistroRecado(string CnpjEmpresa)
        {
            AbreConexao();

            string sqlExcluir = "delete from recados where cnpj_empresa = ?";


            ExecutaComando(sqlExcluir, CnpjEmpresa);

            FechaConexao();
        }



        /// <summary>
        /// Sends a single record holding the prepared Recado text and the form's CnpjEmpresa; no
        /// database is queried.
        /// </summary>
        private void CargaRecado()
        {
            int cont = 1;
            try
            {
                List<POJOS.CargaMobileRecado> ListaGeral = new List<POJOS.CargaMobileRecado>();
                MensagemProcesando = "Carga Recado... " + cont;

                POJOS.CargaMobileRecado objMobile = new POJOS.CargaMobileRecado();

                objMobile.cnpj_empresa = CnpjEmpresa;
                objMobile.descricao = Recado;
                ListaGeral.Add(objMobile);
                cont++;

                if (cont > 0)
                {
                    EnviarJsonRecado(ListaGeral, "json_enviar_recado.php");
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Inserts one receivable; both dates are reformatted as year-month-day text from their
        /// ToString form before binding.
        /// </summary>
        private void InserirContasReceber(POJOS.CargaMobileContasReceber model)
        {
            try
            {
                string sql =
                    " insert into receber (codcliente, codvendedor, emissao, vencimento, valor, cnpj_empresa ) " +
                    "VALUES(?, ?, ?, ?, ?, ?) ";

                ExecutaComando(sql, model.codcliente, model.codvendedor,
                    UTEIS.UteisForms.formataDataAAAAMMDD(model.emissao.ToString()),
                    UTEIS.UteisForms.formataDataAAAAMMDD(model.vencimento.ToString()),
                    model.valor, model.cnpj_empresa.ToString().Trim());
            }
            catch (Exception Err)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : CargaMobileDAO.InsereRegistro\n Erro :" + Err.Message);
                throw Err;
            }
        }
        /// <summary>
        /// Deletes every receivable for the CNPJ.
        /// </summary>
        private void ExcluirContasReceber(string CnpjEmpresa)
        {
            AbreConexao();

            string sqlExcluir = "delete from receber  where cnpj_empresa = ?";


            ExecutaComando(sqlExcluir, CnpjEmpresa);

            FechaConexao();
        }
        /// <summary>
        /// Sends open receivables: not paid, situacao 'A', type 'R', linked to an invoice for the
        /// seller id. The INNER JOIN drops receivables with no invoice.
        /// </summary>
        private void CargaContasReceber()
        {
            string expo_receber_empresas = "";
            // Only the exact value "N" restricts the export to the current company; any other
            // setting exports receivables from all companies.
            if (POJOS.ConfiguracaoSistema.carga_smpartphone_conta_receber_todas_empresas == "N")
            {
                expo_receber_empresas = " AND  CR.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " ";
            }

            string sql = " SELECT CR.pessoa_id , CR.valor , CR.data_vencimento ,  CR.data_emissao, NS.vendedor_id  FROM conta_pagar_receber CR  (NOLOCK)  INNER JOIN nf_saida NS(NOLOCK) ON CR.nf_saida_id = NS.nf_saida_id  WHERE CR.data_pagamento is null  AND CR.situacao = 'A'  AND CR.receber_pagar = 'R' " + expo_receber_empresas;

            int cont = 1;
            try
            {
                using (SqlConnection con = new DB.ConexaoSql().Open())
                {
                    DAO.ContaPagarReceberDAO p = new DAO.ContaPagarReceberDAO(con);
                    List<POJOS.CargaMobileContasReceber> ListaGeral = new List<POJOS.CargaMobileContasReceber>();
                    foreach (var x in p.CargaMobileContasReceber(sql))
                    {
                        vFim = UTEIS.UteisForms.HoraServidor();
                        vTempo = vFim - vInicio;

                        MensagemProcesando = "Carga Contas Receber... - " + cont;
                        POJOS.CargaMobileContasReceber objReceber = new POJOS.CargaMobileContasReceber();
                        objReceber.cnpj_empresa = CnpjEmpresa;

                        // Dates are reformatted as year-month-day text through formataDataAAAAMMDD
                        // from their ToString form.
                        objReceber.emissao = UTEIS.UteisForms.formataDataAAAAMMDD(x.data_emissao.ToString()).ToString();
                        objReceber.vencimento = UTEIS.UteisForms.formataDataAAAAMMDD(x.data_vencimento.ToString()).ToString() ??
                                                UTEIS.UteisForms.formataDataAAAAMMDD(UTEIS.UteisForms.DataServidor().ToString()).ToString();
                        objReceber.valor = x.valor;
                        objReceber.codvendedor = x.vendedor_id;
                        objReceber.codcliente = x.pessoa_id;


                        ListaGeral.Add(objReceber);
                        cont++;
                    }

                    if (cont > 0)
                    {
                        EnviarJsonContasReceber(ListaGeral, "json_enviar_conta_receber.php");
                    }


                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Runs on the worker thread and calls the loads in a fixed order: sellers, payment forms,
        /// clients, groups, sales summary, optional current account, optional seller groups,
        /// message, receivables, products, cities. Each load catches its own errors, so a failure
        /// in one does not stop the later ones.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            MensagemProcesando = "";

            if (ctl_vendedores.Checked)
            {
                CargaVendedores();
            }
            if (ctl_forma_pagamento.Checked)
            {
                CargaFormaPagamento();
            }
            if (ctl_clientes.Checked)
            {
                CargaClientes();
            }
            if (ctl_grupos.Checked)
            {
                CargaGrupo();
            }
            if (ctl_info_vendedor.Checked)
            {
                CargaInfoVendas();
            }

            // These two loads depend on system settings, not on checkboxes, and run only when the
            // setting is exactly "S".
            if (POJOS.ConfiguracaoSistema.ativar_conta_corrente_mobile == "S")
            {
                CargaContaCorrente();
            }

            if (POJOS.ConfiguracaoSistema.mobile_vendedor_grupo_produtos == "S")
            {
                CargaGrupoProdutosVendedor();
            }


            if (ctl_recado.Checked)
            {
                CargaRecado();
            }
            if (ctl_contas_receber.Checked)
            {
                CargaContasReceber();
            }

            if (ctl_produtos.Checked)
            {
                CargaProduto();
            }

            if (ctl_Cidades.Checked)
            {
                CargaCidades();
            }


            // Cancellation is checked only after every selected load has finished, so a cancel
            // request cannot interrupt a load in progress.
            if (backgroundWorker1.CancellationPending)
            {
                // Para o processamento
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns. Every branch restores the cursor and the
        /// button, stops the timer and clears Recado, so the form is ready for another run.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                this.Cursor = Cursors.Default;
                btnEnviar.Enabled = true;
                timer1.Enabled = false;

                MensagemProcesando = "Processo cancelado pelo Usuário!";
                MessageBox.Show(MensagemProcesando, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Recado = "";
            }
            else if (e.Error != null)
            {
                MensagemProcesando = "Aconteceu um erro durante a execução do processo!";
                this.Cursor = Cursors.Default;
                btnEnviar.Enabled = true;
                timer1.Enabled = false;

                MessageBox.Show(MensagemProcesando, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Recado = "";
            }
            else
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Carga Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Recado = "";
                timer1.Enabled = false;
                btnEnviar.Enabled = true;
            }
        }

        /// <summary>
        /// Ticks at the Timer default of 100 ms while a run is active. It shows the latest progress
        /// text and the first 8 characters of the elapsed span, so 00:01:23.4560000 is displayed as
        /// 00:01:23.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            MensagemProcessada.Text = MensagemProcesando;
            MensagemHora.Text = "   Tempo decorrido  :" + vTempo.ToString().Substring(0, 8);
        }

        /// <summary>
        /// Caches the company CNPJ for the loads that stamp records with the form field.
        /// </summary>
        private void FrmCargaMobile_Load(object sender, EventArgs e)
        {
            CnpjEmpresa = UTEIS.UteisEmpresa.Cnpj;
        }

        /// <summary>
        /// Builds the ODBC connection string from the fields above and opens connServidor. Errors
        /// are only shown, not rethrown, so the caller goes on with a connection that did not open.
        /// </summary>
        private void AbreConexao()
        {
            try
            {
                string ConnectionString = "Driver={mySQL ODBC 3.51 Driver};Server=" + MyRemoteHost + ";Port=3306;Database=" + MyDatabase + ";Uid=" + MyUsername + ";Pwd=" + Mysenha;
                connServidor = new Connection();
                connServidor.ConnectionString = ConnectionString;
                connServidor.Open(ConnectionString, "", "", (Int32)ADODB.ConnectOptionEnum.adConnectUnspecified);

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Returns the last line of the file, read with the system default encoding: a three-line
        /// file yields its third line, while a missing or empty file yields an empty string.
        /// </summary>
        private string LerArquivo(string arquivo)
        {
            string conteudo = "";
            // Verifica se o arquivo existe.
            if (File.Exists(arquivo))
            {
                try
                {
                    // O StreamReader é o responsável por ler o arquivo texto.
                    using (StreamReader sr = new StreamReader(arquivo, Encoding.Default))
                    {
                        String i;
                        while ((i = sr.ReadLine()) != null)
                        {
                            conteudo = i;
                        }
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            return conteudo;
        }

        /// <summary>
        /// Closes the shared ADODB connection and needs a prior AbreConexao; each Excluir method
        /// pairs the two around its delete.
        /// </summary>
        private void FechaConexao()
        {
            connServidor.Close();
        }
    }
}
