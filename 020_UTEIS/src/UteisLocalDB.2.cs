/*
 * Copies reference and catalog data from the server database into the local database, one named
 * group of tables at a time, as chosen by the list the caller passes in. AtualizarTabelasLocais
 * opens the local connection first and starts a transaction on it. It then opens the server
 * connection, and for each list entry reads rows through DAOs bound to the server connection. Each
 * row goes to a matching Tab… helper or to LocalizaTabela. The load mode in TipoCarga picks the
 * row filters and decides whether local tables are cleared first. Progress and elapsed time are
 * published through the shared MensagemProcesando and MensagemHora strings while the loops run,
 * and the local transaction is committed only after the whole list is processed.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Data.SqlTypes;
using System.Transactions;
using DAO;
using POJOS;
using static UTEIS.UteisEnum;
using System.Collections;
using System.Data.Common;
using DB;

namespace UTEIS
{
   public partial class UteisLocalDB
    {
        #region  ***FUNCOES E PROCEDIMENTOS***


        /// <summary>
        /// Returns true once every entry in lista has been processed and the local transaction
        /// committed; on any exception it logs the message and rethrows, so a caller never receives
        /// false. TipoCarga is compared as exact, case-sensitive text. "RAPIDA", "HOJE" and "30d"
        /// are recognized, and any other value, null included, takes the full-load path wherever
        /// the branches tell modes apart. List entries are matched by ToString() against fixed
        /// group names: unknown names are skipped, a repeated name loads its tables again, and a
        /// null entry throws on ToString().
        /// </summary>
        public static bool AtualizarTabelasLocais(string TipoCarga, ArrayList lista)
        {





            // Record counter for the progress text. It is reset to zero at the start of every
            // group but not between the tables inside a group, so a second table's Reg. number
            // continues from the first. Example: with 3 empresa rows the messages show 0, 1, 2,
            // and the first empresa_contabilidade row shows 3.
            int conta;
            // Running table number shown in the progress text. It is never reset, so it keeps
            // counting across all groups in lista. It is also incremented for tables that return
            // no rows.
            int numeroTabela = 0;
            // vInicio and vFim are both read from the server clock here, so vTempo starts near
            // zero; vInicio is not reassigned afterwards, and every later vTempo is measured from
            // it.
            vInicio = UteisForms.HoraServidor();
            vFim = UteisForms.HoraServidor();
            vTempo = vFim - vInicio;
            // Wrapper reused for the extra connections opened inside the PRODUTOS and PRECOS
            // groups; it is reassigned each time one of those connections is built.
            ConexaoSql conexaoSQL;
            // Stays true unless the catch block runs; because the catch rethrows, the return at
            // the end only ever sees true.
            bool ehserver = true;
            try
            {
                // SetarConexao is a static selector on ConexaoSql, shared by all its users. It is
                // set to "2" just before the ConexaoSql behind connLocal is built, and to "1"
                // before the server one further down. Keep each assignment directly ahead of its
                // constructor if this setup is reordered.
                DB.ConexaoSql.SetarConexao = "2";
                conexaoSQLLocal = new DB.ConexaoSql();
                // connLocal is a class-level field, so it still refers to this connection after
                // the using block disposes it at the end of the run.
                using (connLocal=conexaoSQLLocal.Open())
                {
                        // These four DAOs are bound to the local connection and stored in
                        // class-level fields. They are rebuilt on every call, so they refer to the
                        // connection opened by this run.
                        rmProduto_local = new ProdutoDAO(connLocal);
                        rmProdutoEan_local = new ProdutoEanDao(connLocal);
                        rmProdutoPromocaoDAO_local = new ProdutoPromocaoDAO(connLocal);
                        rmProdutoPromocaoCombo_local = new ProdutoPromocaoComboDAO(connLocal);
                        // Transaction on the local connection, committed only after the whole list
                        // has been processed. If an exception escapes first, disposing connLocal
                        // ends the transaction without a commit, so work enlisted in it is not
                        // kept.
                        tran_local = connLocal.BeginTransaction();
                        // Switches the selector back to "1" before the server connection is built;
                        // every DAO created below reads through connServer unless it is given
                        // another connection.
                        DB.ConexaoSql.SetarConexao = "1";
                        conexaoSQLServer = new DB.ConexaoSql();
                        // The server connection is nested inside the local one and is closed
                        // before the commit below, so every server read has finished by the time
                        // the local transaction is committed.
                        using (connServer= conexaoSQLServer.Open())
                        {
                            // Entries are handled in the order given in lista. Each of the
                            // independent if blocks below compares the entry's text with one group
                            // name, so an entry runs at most one group.
                            foreach (object lst in lista)
                            {
                                // Reset for every entry, so each group starts with the selector at
                                // "1"; that is also the value in force when PRODUTOS and PRECOS
                                // build their extra ConexaoSql instances.
                                DB.ConexaoSql.SetarConexao = "1";
                                //TABELA CONFIGURACAO
                                if (lst.ToString() == "CONFIG")
                                {
                                    // APAGAR A TABELA DO SQLLOCAL ANTES DE GRAVAR
                                    if (TipoCarga != "RAPIDA") { LimparConfigLocalDB(); }
                                   
                                    // CONFIG is the only group whose DAO receives
                                    // UteisEmpresa.IdEmpresa directly rather than a filter string;
                                    // in every mode except RAPIDA the local configuration table is
                                    // emptied just above before these rows are written.
                                    ConfiguracaoSistemaDAO rmConto = new ConfiguracaoSistemaDAO(connServer);
                                    conta = 0;
                                    numeroTabela++;
                                    // Each server row is written locally by TabConfig. The
                                    // progress text is set after the write, so it shows the index
                                    // of the row just stored, starting at 0.
                                    foreach (POJOS.ConfiguracaoSistema registro in rmConto.TodosRegistros(UteisEmpresa.IdEmpresa))
                                    {
                                        TabConfig(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela Config -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        // TimeSpan.ToString gives hh:mm:ss followed by a fraction
                                        // when there is one, and the first 8 characters keep
                                        // hh:mm:ss. An elapsed time of 2 min 15.5 s prints
                                        // "00:02:15". The text is never shorter than 8 characters,
                                        // so Substring cannot run past its end. Past one day the
                                        // day prefix shifts the text: 1 day 2 h 3 min 4 s shows
                                        // "1.02:03:".
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }
                                }//IF CONFIG
           
                                if(lst.ToString()=="EMPRESA")
                                {
                                    // EMPRESA loads every company row with an empty filter and
                                    // clears nothing locally first, so handling of rows already
                                    // stored locally is left to TabEmpresa.
                                    EmpresaDAO rmEmpresa = new EmpresaDAO(connServer);
                                    conta = 0;
                                    numeroTabela++;
                                    foreach (POJOS.Empresa registro in rmEmpresa.TodosRegistros(""))
                                    {
                                        TabEmpresa(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela Empresa -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    // conta is not reset for empresa_contabilidade, so its Reg.
                                    // numbers continue after the empresa rows.
                                    EmpresaContabilidadeDAO rmEmpresaContabil = new EmpresaContabilidadeDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.EmpresaContabilidade registro in rmEmpresaContabil.TodosRegistros(""))
                                    {
                                        TabEmpresaContabilidade(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela empresa_contabilidade -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }
                                }

                                // CLIENTES reloads people and, outside RAPIDA, also the login and
                                // permission tables that belong with them.
                                if (lst.ToString() == "CLIENTES")
                                {

                                 
                                    // In every mode except RAPIDA, login, permissions and people
                                    // are all cleared before any person row is copied. In RAPIDA
                                    // nothing is cleared, and the rows copied are added to what is
                                    // already stored.
                                    if (TipoCarga != "RAPIDA"){ LimparLoginLocalDB(); LimparPermissoesLocalDB(); LimparPessoaLocalDB();}
                                    PessoaDAO rmPessoas = new PessoaDAO(connServer);
                                    conta = 0;
                                    numeroTabela++;
                                    string sql = "";
                                    // RAPIDA selects only people flagged carga_pdv = 'S'; every
                                    // other mode selects people marked as client or as employee.
                                    // Both queries return only pessoa_id, ordered by it.
                                    if (TipoCarga == "RAPIDA")
                                    {
                                        sql = " SELECT a.pessoa_id FROM pessoa a  (nolock) WHERE a.carga_pdv = 'S' order by a.pessoa_id ";
                                    }
                                    else
                                    {
                                        sql = "SELECT a.pessoa_id FROM pessoa a (nolock) WHERE a.TIPO_CLIENTE = 'S' OR a.TIPO_FUNCIONARIO = 'S' order by a.pessoa_id";
                                    }

                                    foreach (POJOS.Pessoa registro in rmPessoas.TodosRegistros_LocalDB(sql))
                                    {
                                        Pessoa reg = new Pessoa();
                                        LocalizaTabela("pessoa", registro.pessoa_id, "",connServer);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela Pessoa -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    // Outside RAPIDA, login and permission rows are reloaded after
                                    // the people, with conta still counting on from the person
                                    // rows. In RAPIDA both the clearing above and this reload are
                                    // skipped, so the local login tables stay as they were.
                                    if (TipoCarga != "RAPIDA")// Nao carrega os usuarios, pois é muitos!
                                    {
                                        LoginDAO rmLogin = new LoginDAO(connServer);
                                        numeroTabela++;
                                        foreach (POJOS.Login registro in rmLogin.TodosRegistros(""))
                                        {
                                            TabLogin(registro);
                                            MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela Login -   Reg.: " + conta;
                                            vFim = UteisForms.HoraServidor();
                                            vTempo = vFim - vInicio;
                                            MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                            conta = conta + 1;
                                        }

                                        PermissoesDAO rmPermissoes = new PermissoesDAO(connServer);
                                        numeroTabela++;
                                        foreach (POJOS.Permissoes registro in rmPermissoes.TodosRegistros(""))
                                        {
                                            TabPermissoes(registro);
                                            MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela Permissoes -   Reg.: " + conta;
                                            vFim = UteisForms.HoraServidor();
                                            vTempo = vFim - vInicio;
                                            MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                            conta = conta + 1;
                                        }
                                    }
                                }// IF CLIENTES

                                // LOGIN copies only people who have a login row, through the inner
                                // join below, and then reloads login and permissions. Unlike
                                // CLIENTES it never clears the local pessoa table.
                                if (lst.ToString() == "LOGIN")
                                {
                          
                                    PessoaDAO rmPessoas = new PessoaDAO(connServer);
                                    conta = 0;
                                    numeroTabela++;
                                    string sql = "";

                                    // The join limits the ids to people with at least one login
                                    // row; a person with several login rows can appear once per
                                    // row, since the query has no DISTINCT.
                                    sql = "SELECT a.pessoa_id FROM pessoa a (nolock) INNER JOIN login b (nolock) ON a.pessoa_id = b.pessoa_id order by a.pessoa_id";


                                    foreach (POJOS.Pessoa registro in rmPessoas.TodosRegistros_LocalDB(sql))
                                    {
                                        Pessoa reg = new Pessoa();
                                        LocalizaTabela("pessoa", registro.pessoa_id, "", connServer);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela Pessoa -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }






                                    // In RAPIDA the login and permission tables are not cleared,
                                    // yet the loads below still run in every mode, RAPIDA
                                    // included.
                                    if (TipoCarga != "RAPIDA")
                                    {
                                        LimparLoginLocalDB(); LimparPermissoesLocalDB();
                                    }
                                    LoginDAO rmLogin = new LoginDAO(connServer);
                                    // conta restarts for the login rows; the permission rows below
                                    // continue from the login count.
                                    conta = 0;
                                    numeroTabela++;
                                    foreach (POJOS.Login registro in rmLogin.TodosRegistros(""))
                                    {
                                        TabLogin(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela Login -   Reg.: " + conta ;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    PermissoesDAO rmPermissoes = new PermissoesDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.Permissoes registro in rmPermissoes.TodosRegistros(""))
                                    {
                                        TabPermissoes(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela Permissoes -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }
                                }//IF LOGIN


                                //TABELA FORMAPAGAMENTO
                                if (lst.ToString() == "FORMAPAGAMENTO")
                                {

                           
                                    // Outside RAPIDA, LimparFormasPagamentoLocalDB runs before
                                    // banco and forma_pagamento are loaded. Card forms and card
                                    // brands have their own clear calls below. Departamento,
                                    // plano_conta, plano_conta_contabil and conta_bancaria are
                                    // loaded with no clear call in this method.
                                    if (TipoCarga != "RAPIDA") { LimparFormasPagamentoLocalDB(); }
                                    BancoDAO rmBanco = new BancoDAO(connServer);
                                    conta = 0;
                                    numeroTabela++;
                                    foreach (POJOS.Banco registro in rmBanco.TodosRegistros(""))
                                    {
                                        TabBanco(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela banco -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    // forma_pagamento is loaded after banco; conta keeps counting
                                    // from the bank rows.
                                    FormaPagamentoDAO rmForma = new FormaPagamentoDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.FormaPagamento registro in rmForma.TodosRegistros(""))
                                    {
                                        TabFormaPagamento(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela FormaPagamento -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    // The card-form clear runs only now, after forma_pagamento has
                                    // been reloaded, and only outside RAPIDA.
                                    if (TipoCarga != "RAPIDA")
                                    {
                                        LimparFormaCartao();
                                    }
                                    FormaPagamentoCartaoDAO rmFormaCartao = new FormaPagamentoCartaoDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.FormaPagamentoCartao registro in rmFormaCartao.TodosRegistros(""))
                                    {
                                        TabFormaPagamentoCartao(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela FormaPagamentoCartao -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    // Card brands follow the same pattern: cleared outside RAPIDA,
                                    // then loaded with an empty filter.
                                    if (TipoCarga != "RAPIDA") { LimparBandeiraCartao(); }
                                    BandeiraCartaoDAO rmBandeiraCartao = new BandeiraCartaoDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.BandeiraCartao registro in rmBandeiraCartao.TodosRegistros(""))
                                    {
                                        TabBandeiraCartao(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela Bandeira_cartao -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    // The remaining tables in this group load in every mode with
                                    // an empty filter and share the group's running conta.
                                    DepartamentoDAO rmDepartamento = new DepartamentoDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.Departamento registro in rmDepartamento.TodosRegistros(""))
                                    {
                                        TabDepartamento(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela Departamento -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    PlanoContaDAO rmPlanoConta = new PlanoContaDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.PlanoConta registro in rmPlanoConta.TodosRegistros(""))
                                    {
                                        TabPlanoConta(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela PlanoContal  -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    PlanoContaContabilDAO rmPlanoContaContabil = new PlanoContaContabilDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.PlanoContaContabil registro in rmPlanoContaContabil.TodosRegistros(""))
                                    {
                                        TabPlanoContaContabil  (registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela PlanoContal Contabil -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    ContaBancariaDAO rmContaBancaria = new ContaBancariaDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.ContaBancaria registro in rmContaBancaria.TodosRegistros(""))
                                    {
                                        TabContaBancaria(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela conta bancaria -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }
                                }//IF FORMAPAGAMENTO


                                if (lst.ToString() == "TERMINAIS")
                                {
                                   // Terminal rows are cleared outside RAPIDA.
                                   // terminal_configuracao is loaded right after with no clear
                                   // call of its own here, and its conta continues from the
                                   // terminal count.
                                   if (TipoCarga != "RAPIDA") { LimparTerminaisLocalDB(); };
                                    TerminalDAO rmTerminal = new TerminalDAO(connServer);
                                    conta = 0;
                                    numeroTabela++;
                                    foreach (POJOS.Terminal registro in rmTerminal.TodosRegistros(""))
                                    {
                                        TabTerminal(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela Terminal -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    // Terminal configuration rows load with an empty filter in
                                    // every mode, after the terminals themselves.
                                    TerminalConfiguracaoDAO rmTerminalConfiguracao = new TerminalConfiguracaoDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.TerminalConfiguracao registro in rmTerminalConfiguracao.TodosRegistros(""))
                                    {
                                        TabTerminalConfiguracao(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela Terminal_configuracao -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }
                                }////IF TERMINAIS


                                if (lst.ToString() == "PRODUTOS")
                                {




                                    // PRODUTOS loads nine lookup tables first and the product rows
                                    // after them. None of the lookup tables is cleared in this
                                    // method, in any mode.
                                    UnidadeMedidaDAO rmUnidadeMedida = new UnidadeMedidaDAO(connServer);
                                    conta = 0;
                                    numeroTabela++;
                                    foreach (POJOS.UnidadeMedida registro in rmUnidadeMedida.TodosRegistros(""))
                                    {
                                        TabUnidadeMedida(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela unidade_medida -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }



                                    LocalEstoqueDAO rmLocalEstoque = new LocalEstoqueDAO(connServer);
                                    numeroTabela++;
                                    // Stock locations are the only lookup table in this group
                                    // filtered by company, through a WHERE clause built by
                                    // concatenating UteisEmpresa.IdEmpresa.
                                    foreach (POJOS.LocalEstoque registro in rmLocalEstoque.TodosRegistros(" WHERE empresa_id=" + UteisEmpresa.IdEmpresa))
                                    {
                                        TabLocalEstoque(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela LocalEstoque-   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    // Tax rate rows load with an empty filter, in every mode.
                                    AliquotaEcfDAO rmAliquota = new AliquotaEcfDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.AliquotaEcf registro in rmAliquota.TodosRegistros(""))
                                    {
                                        TabAliquota(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela aliquota_ecf -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    GrupoDAO rmGrupo = new GrupoDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.Grupo registro in rmGrupo.TodosRegistros("SELECT * FROM GRUPO (NOLOCK) ORDER BY GRUPO_ID"))
                                    {
                                        TabGrupos(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela grupo -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    SecaoDAO rmSecao = new SecaoDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.Secao registro in rmSecao.TodosRegistros("SELECT * FROM SECAO (NOLOCK) ORDER BY SECAO_ID"))
                                    {
                                        TabSecao(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela secao -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }



                                    // Operation types load with an empty filter, in every mode.
                                    NaturezaOperacaoDAO rmNatureza = new NaturezaOperacaoDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.NaturezaOperacao registro in rmNatureza.TodosRegistros(""))
                                    {
                                        TabNaturezaOperacao (registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela natureza_operacao -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    CfopDAO rmCfop = new CfopDAO(connServer);
                                    numeroTabela++;
                                    // Only the two CFOP codes in the IN clause are copied; no
                                    // other code reaches the local database from this group.
                                    foreach (POJOS.Cfop registro in rmCfop.TodosRegistros(" WHERE CFOP  in('5102', '5405')"))
                                    {
                                        TabCFOP(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela CFOP -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    // tipo_piscofins and cst_piscofins both load with an empty
                                    // filter and close the lookup part of the group.
                                    TipoPisCofinsDAO rmTipoPiscofins = new TipoPisCofinsDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.TipoPisCofins registro in rmTipoPiscofins.TodosRegistros(""))
                                    {
                                        TabTipoPISCOFINS(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela tipo_piscofins -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }


                                    CstPisCofinsDAO rmCst_Piscofins = new CstPisCofinsDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.CstPisCofins registro in rmCst_Piscofins.TodosRegistros(""))
                                    {
                                        TabCST_PisCofins(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela cst_piscofins -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }






                                    // conta restarts for the product rows, so the Reg. number
                                    // drops back to 0 after the lookup tables.
                                    conta = 0;
                                    // A further connection, built while the selector is "1",
                                    // supplies the product list, while connServer serves the
                                    // per-product lookups, so the two queries do not share one
                                    // connection.
                                    conexaoSQL = new ConexaoSql();
                                    using (SqlConnection adoConnection = conexaoSQL.Open())

                                    {




                                        // CARGA DE PRODUTOS...
                                        ProdutoDAO rmProduto = new ProdutoDAO(adoConnection);
                                        // rmProduto lists the products through adoConnection;
                                        // rmProduto1 fetches each complete product through
                                        // connServer.
                                        ProdutoDAO rmProduto1 = new ProdutoDAO(connServer);
                                        numeroTabela++;
                                        // data is today's server date at midnight and data30 the
                                        // same moment 30 days earlier; both pass through
                                        // formataData before going into the SQL text. If the
                                        // server date is day D, the 30d filter keeps products last
                                        // altered on D-30 or later.
                                        string data = UteisForms.DataServidor().Date.ToString(); // PRODUTOS ALTERADOS HOJE .
                                        data = UteisForms.formataData(data);

                                        string data30 = UteisForms.DataServidor().AddDays(-30).Date.ToString(); // PRODUTOS ALTERADOS nos ultimos 30 dias.
                                        data30 = UteisForms.formataData(data30);



                                        String Condicao = "";
                                        String com = "0";
                                        // RAPIDA takes products flagged carga_produto = 'S'; HOJE
                                        // takes those altered today; 30d those altered in the last
                                        // 30 days; any other mode first deletes the local products
                                        // and then takes all. Every branch restricts to the
                                        // current company and produto_uso = 'N'. com becomes "1"
                                        // only in the two date-filtered modes and is passed on
                                        // unchanged.
                                        if (TipoCarga == "RAPIDA")
                                        {
                                            Condicao = " WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa + " AND carga_produto = 'S' AND  P.produto_uso = 'N' ORDER BY p.produto_id ";
                                        }
                                        else
                                            if (TipoCarga == "HOJE")
                                        {
                                            // HOJE and 30d have no ORDER BY, unlike RAPIDA and the
                                            // full load, so products arrive in whatever order the
                                            // server returns.
                                            Condicao = " WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa + " AND  P.produto_uso = 'N' and cast(P.data_ultima_alteracao as date) >= '" + data + "' ";
                                            com = "1";
                                        }
                                        else
                                                if (TipoCarga == "30d")
                                        {
                                            Condicao = " WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa + " AND P.produto_uso = 'N' and cast(P.data_ultima_alteracao as date) >= '" + data30 + "'  ";
                                            com = "1";
                                        }
                                        else
                                        {
                                            // ApagaProdutosLocalDb is called only in this branch,
                                            // so RAPIDA, HOJE and 30d leave existing local
                                            // products in place before writing.
                                            ApagaProdutosLocalDb();
                                            Condicao = " WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa + "  AND P.produto_uso = 'N' ORDER BY P.produto_id ";

                                        }
                                        // Each product from the list is looked up again with
                                        // LocalizarRegistro by produto_id and company, and the
                                        // returned product is what TabProdutos writes. That is one
                                        // server lookup per product.
                                        foreach (POJOS.Produto registro in rmProduto.TodosRegistros_LocalDB(Condicao, com))
                                        {

                                            Produto reg = new Produto();
                                            TabProdutos(rmProduto1.LocalizarRegistro(registro.produto_id.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa, false));
                                            MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela produto -   Reg.: " + conta;
                                            // In this loop the end time comes from the local
                                            // machine clock rather than HoraServidor, so the
                                            // elapsed time subtracts the server start time from
                                            // local time of day; the server clock is read again
                                            // once the loop ends.
                                            vFim = System.DateTime.Now.TimeOfDay;
                                            vTempo = vFim - vInicio;
                                            MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                            conta = conta + 1;
                                        }
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                    }




                                    // PROCESSO PARA ATUALIZAR A TABELA PRODUTO LOCALDB COM OS ULTIMOS 30 DIAS,
                                    conexaoSQL = new ConexaoSql();
                                    // Second product pass, which reads rows only in 30d mode. It
                                    // adds products registered (data_cadastro) in the last 30 days
                                    // even when their alteration date is older. The connection
                                    // opens and numeroTabela is incremented in every mode, though
                                    // nothing is read unless TipoCarga is "30d".
                                    using (SqlConnection connServe = conexaoSQL.Open())
                                    {
                                        ProdutoDAO rmProduto = new ProdutoDAO(connServe);
                                        ProdutoDAO rmProduto1 = new ProdutoDAO(connServer);
                                        numeroTabela++;
                                        // Unlike the cutoff in the first pass, this value keeps
                                        // the time of day and does not go through formataData, so
                                        // the SQL literal is the culture-dependent
                                        // DateTime.ToString text.
                                        string data30 = UteisForms.DataServidor().AddDays(-30).ToString(); // PRODUTOS cadastrados a menos de 30 dias.
                                        if (TipoCarga == "30d")
                                        {
                                            // This WHERE text has no company restriction, unlike
                                            // the first product pass.
                                            String Condicao = " WHERE P.produto_uso = 'N' and cast(P.data_cadastro as date) >= '" + data30 + "'  ";
                                            String com = "1";

                                            // conta is not reset here, so these Reg. numbers
                                            // continue from the first product pass.
                                            foreach (POJOS.Produto registro in rmProduto.TodosRegistros_LocalDB(Condicao, com))
                                            {

                                                Produto reg = new Produto();
                                                TabProdutos(rmProduto1.LocalizarRegistro(registro.produto_id.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa, false));
                                                MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela produto -   Reg.: " + conta;
                                                vFim = System.DateTime.Now.TimeOfDay;
                                                vTempo = vFim - vInicio;
                                                MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                                conta = conta + 1;
                                            }
                                            vFim = UteisForms.HoraServidor();
                                            vTempo = vFim - vInicio;
                                            MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        }
                                    }

                                    // FIM PROCESSO 30D

                                    conexaoSQL.Close();

                                    // CorrigirProdutoCusto runs only after a full product load,
                                    // meaning any mode other than RAPIDA, HOJE and 30d.
                                    if (TipoCarga != "RAPIDA" && TipoCarga != "HOJE" && TipoCarga != "30d")
                                    {
                                        CorrigirProdutoCusto();
                                    }
                                }//IF PRODUTOS

                                if (lst.ToString() == "PRODUTOS_AUX")
                                {
                                    //PARTE AUXILIAR uso do EDIT2 restrições.


                                    UnidadeMedidaDAO rmUnidadeMedida = new UnidadeMedidaDAO(connServer);
                                    // PRODUTOS_AUX reloads seven of the nine lookup tables from
                                    // PRODUTOS, leaving out local_estoque and secao; it copies no
                                    // product rows and clears nothing. conta restarts here and
                                    // runs on through all seven tables.
                                    conta = 0;
                                    numeroTabela++;
                                    foreach (POJOS.UnidadeMedida registro in rmUnidadeMedida.TodosRegistros(""))
                                    {
                                        TabUnidadeMedida(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela unidade_medida -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    AliquotaEcfDAO rmAliquota = new AliquotaEcfDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.AliquotaEcf registro in rmAliquota.TodosRegistros(""))
                                    {
                                        TabAliquota(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela aliquota_ecf -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    GrupoDAO rmGrupo = new GrupoDAO(connServer);
                                    numeroTabela++;
                                    // Same complete-SELECT argument as the grupo load in PRODUTOS.
                                    foreach (POJOS.Grupo registro in rmGrupo.TodosRegistros("SELECT * FROM GRUPO (NOLOCK) ORDER BY GRUPO_ID"))
                                    {
                                        TabGrupos(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela grupo -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }




                                    NaturezaOperacaoDAO rmNatureza = new NaturezaOperacaoDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.NaturezaOperacao registro in rmNatureza.TodosRegistros(""))
                                    {
                                        TabNaturezaOperacao(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela natureza_operacao -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    CfopDAO rmCfop = new CfopDAO(connServer);
                                    numeroTabela++;
                                    // Same two-code CFOP filter as in PRODUTOS; the two groups
                                    // stay consistent only if both strings change together.
                                    foreach (POJOS.Cfop registro in rmCfop.TodosRegistros(" WHERE CFOP  in('5102', '5405')"))
                                    {
                                        TabCFOP(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela CFOP -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    TipoPisCofinsDAO rmTipoPiscofins = new TipoPisCofinsDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.TipoPisCofins registro in rmTipoPiscofins.TodosRegistros(""))
                                    {
                                        TabTipoPISCOFINS(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela tipo_piscofins -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    CstPisCofinsDAO rmCst_Piscofins = new CstPisCofinsDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.CstPisCofins registro in rmCst_Piscofins.TodosRegistros(""))
                                    {
                                        TabCST_PisCofins(registro);

                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela cst_piscofins -   Reg.: " +   conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }
                                    //FIM DA PARTE AUXILIAR
                                }



                                if (lst.ToString() == "EAN")
                                {
                                    // EAN uses the same mode names as PRODUTOS but its own SQL,
                                    // and the dates here go into the text without formataData.
                                    ProdutoEanDao rmProdutoEan = new ProdutoEanDao(connServer);
                                    numeroTabela++;
                                    string sql = "";
                                    string data = UteisForms.DataServidor().Date.ToString(); // PRODUTOS ALTERADOS HOJE .
                                    string data30 = UteisForms.DataServidor().AddDays(-30).Date.ToString(); // PRODUTOS ALTERADOS nos ultimos 30 dias.
                                    conta = 0;
                                    // RAPIDA copies codes of products flagged carga_produto = 'S'.
                                    // HOJE copies codes of products whose alteration date equals
                                    // today. 30d copies at most 2100 codes, most recently altered
                                    // products first. Any other mode clears the local code table
                                    // and copies every code. No branch filters by company.
                                    if (TipoCarga == "RAPIDA")
                                    {
                                        sql = @"	   SELECT E.produto_ean_id , E.produto_id , E.ean , E.descricao
                                                        FROM produto P(NOLOCK)
                                                        INNER JOIN produto_ean E (NOLOCK)ON(E.produto_id = p.produto_id)
                                                        WHERE p.carga_produto = 'S'  AND P.produto_uso = 'N'  ORDER BY E.produto_ean_id  ";
                                    }
                                    else
                                     if (TipoCarga == "HOJE")
                                    {
                                        sql = @"	   SELECT E.produto_ean_id , E.produto_id , E.ean , E.descricao
                                                        FROM produto P(NOLOCK)
                                                        INNER JOIN produto_ean E (NOLOCK)ON(E.produto_id = p.produto_id)
                                                        WHERE P.produto_uso = 'N' and cast(P.data_ultima_alteracao as date) = '" + data + "' ORDER BY E.produto_ean_id  ";  }
                                        else
                                       if (TipoCarga == "30d")
                                    {
                                        // TOP 2100 with the descending alteration-date order means
                                        // that if 2500 codes qualify, only the 2100 belonging to
                                        // the latest changes are copied.
                                        sql = @"	   SELECT TOP 2100 E.produto_ean_id , E.produto_id , E.ean , E.descricao
                                                        FROM produto P(NOLOCK)
                                                        INNER JOIN produto_ean E (NOLOCK)ON(E.produto_id = p.produto_id)
                                                        WHERE  P.produto_uso = 'N' and cast(P.data_ultima_alteracao as date) >= '" + data30 + "' ORDER BY P.data_ultima_alteracao DESC  ";
                                    }
                                    else
                                    {// FULL
                                        // The local code table is cleared only in this full-load
                                        // branch; the other modes leave existing rows in place.
                                        LimparProdutoEanLocalDB();
                                        sql =   @"	   SELECT E.produto_ean_id , E.produto_id , E.ean , E.descricao
                                                        FROM produto P(NOLOCK)
                                                        INNER JOIN produto_ean E (NOLOCK)ON(E.produto_id = p.produto_id)
                                                        WHERE P.produto_uso = 'N'  ORDER BY E.produto_ean_id  ";
                                    }
               


                                    // Null rows from the DAO are skipped, yet they still advance
                                    // conta and the progress text.
                                    foreach (POJOS.ProdutoEan registro in rmProdutoEan.TodosRegistros_LocalDB(sql))
                                    {
                                        ProdutoEan reg = new ProdutoEan();
                                        if (registro != null)
                                        { TabProdutosEan(registro); }// funcao que joga os dados no sql local.
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela produto_ean -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }
                                }//IF EAN




                                if (lst.ToString() == "PRECOS")
                                {

                                    conta = 0;
                                    conta = 0;
                                    // Prices are read through their own connection, opened with
                                    // selector "1", rather than through connServer.
                                    conexaoSQL = new ConexaoSql();

                                    using (SqlConnection connServe = conexaoSQL.Open())

                                    {
                                        ProdutoDAO rmProdutoCusto = new ProdutoDAO(connServe);
                                        numeroTabela++;
                                        string sql = "";
                                        // RAPIDA copies costs only for products flagged
                                        // carga_produto = 'S' and keeps the existing local cost
                                        // rows. Any other mode copies every product of the company
                                        // after clearing. Both filters require INATIVO = 'N' and
                                        // produto_uso = 'N'.
                                        if (TipoCarga == "RAPIDA")
                                        {
                                            sql = " WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa + " and carga_produto = 'S' AND p.INATIVO = 'N' AND P.produto_uso = 'N' ORDER BY p.produto_id ";
                                        }
                                        else
                                        {
                                            ProtegeIdProduto();// Metodo que salva o idproduto que está sendo atualizado atualmente.. :)
                                            LimparProdutoCustoLocalDB();// COM O IDPRODUTO SALVO, APAGA TODOS OS PRODUTOS DA TABELA...
                                            sql = " WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa + " and p.INATIVO = 'N' AND P.produto_uso = 'N' ORDER BY p.produto_id ";
                                        }
                                        foreach (POJOS.ProdutoCusto registro in rmProdutoCusto.TodosProdutosCusto(sql))
                                        {


                                            TabProdutoCusto(registro);
                                            MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela PREÇOS -   Reg.: " + conta;
                                            // Local clock again, as in the product loops; the
                                            // server clock is read once the loop ends.
                                            vFim = System.DateTime.Now.TimeOfDay;
                                            vTempo = vFim - vInicio;
                                            MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                            conta = conta + 1;
                                        }
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);





                                    }
                                    // Called on the wrapper after the using block has disposed its
                                    // SqlConnection.
                                    conexaoSQL.Close();
   
                                }
                                if (lst.ToString()== "PROMOCAO")
                                {
                                  
                                    // PROMOCAO reloads five tables in a fixed order: promotions,
                                    // promotion products, combos, kits and card discounts. Outside
                                    // RAPIDA each one is cleared just before its own load. conta
                                    // is reset once for the whole group.
                                    if (TipoCarga != "RAPIDA") { LimparPromocaoLocalDB(); }
                                    conta = 0;
                                    PromocaoDAO rmPromocao = new PromocaoDAO(connServer);
                                    numeroTabela++;

                                    foreach (POJOS.Promocao registro in rmPromocao.TodosRegistros(""))
                                    {
                                        TabPromocao(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela promocao -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    if (TipoCarga != "RAPIDA") { LimparPromocaoProdutosLocalDB(); }
                                    // Promotion products load with an empty filter after their
                                    // local table is cleared outside RAPIDA.
                                    ProdutoPromocaoDAO rmProdutoPromocaoDAO = new ProdutoPromocaoDAO(connServer);
                                    numeroTabela++;
                                    foreach (POJOS.ProdutoPromocao registro in rmProdutoPromocaoDAO.TodosRegistros(""))
                                    {
                                        TabProdutoPromocao(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela produto_promocao -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }

                                    if (TipoCarga != "RAPIDA") { LimparPromocaoProdutoComboLocalDB(); }
                                    ProdutoPromocaoComboDAO rmProdutoPromocaoComboDAO = new ProdutoPromocaoComboDAO(connServer);
                                    numeroTabela++;

                                    foreach (POJOS.ProdutoPromocaoCombo registro in rmProdutoPromocaoComboDAO.TodosRegistros(""))
                                    {
                                        // In the combo and kit loops the progress text is set
                                        // before the row is written, so a row that fails is the
                                        // one whose number is on screen; the other loops set it
                                        // after the write.
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela produto_promocao_combo -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);

                                        TabProdutoPromocaoCombo(registro);

                                         conta = conta + 1;
                                    }

                                    // Kits are cleared outside RAPIDA and reloaded for the current
                                    // company only, through the pc.empresa_id filter.
                                    if (TipoCarga != "RAPIDA") { LimparProdutoKITLocalDB(0); }
                                    ProdutoKitDAO rmProdutoKit = new ProdutoKitDAO(connServer);
                                    numeroTabela++;

                                    foreach (POJOS.ProdutoKit registro in rmProdutoKit.TodosRegistros(" WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa))
                                    {
                                        // The progress label repeats the combo table name, so kits
                                        // and combos are told apart on screen only by
                                        // numeroTabela.
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela produto_promocao_combo -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        TabProdutoKit(registro);
                                        conta = conta + 1;
                                    }

                                    // Here the DAO is created before the clear call, unlike the
                                    // other tables in this group; only card discounts of active
                                    // products (P.inativo = 'N') are copied.
                                    ProdutoCartaoDescontoDAO rmProdutoCartaoDescontoDAO = new ProdutoCartaoDescontoDAO(connServer);
                                    numeroTabela++;
                                    if (TipoCarga != "RAPIDA") { LimparProdutoCartaoDescontoLocalDB(0); }
                                    foreach (POJOS.ProdutoCartaoDesconto registro in rmProdutoCartaoDescontoDAO.TodosRegistros("WHERE P.inativo = 'N' "))
                                    {
                                        TabProdutoCartaoDesconto(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela TabProdutoCartaoDesconto -   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }


                                }
                                 
                                // IBPT rows are skipped entirely in RAPIDA because the mode test
                                // is part of the group match; in other modes they are copied with
                                // no local clear in this method.
                                if (lst.ToString() == "TAB_IBPT"  && TipoCarga != "RAPIDA")
                                {
                                    IbptDAO rmIbpt = new IbptDAO(connServer);
                                    conta = 0;
                                    numeroTabela++;
                                    foreach (POJOS.Ibpt registro in rmIbpt.TodosRegistros(""))
                                    {
                                        Ibpt reg = new Ibpt();
                                        TabIBPT(registro);
                                        MensagemProcesando = "Tabela:" + numeroTabela + " -  Processando Tabela ibpt-   Reg.: " + conta;
                                        vFim = UteisForms.HoraServidor();
                                        vTempo = vFim - vInicio;
                                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                        conta = conta + 1;
                                    }
                                }
                            }
                        }
                     // Reached only when every entry finished without an exception. The commit
                     // runs after connServer has closed and must stay inside the local using
                     // block, because disposing connLocal ends the transaction.
                     tran_local.Commit();
                    
                }
            }
            catch (Exception erro)
            {
                // Resetting the selector to "1" means later code starts from the server setting
                // even when the failure happened while it was "2".
                ehserver = false;
                DB.ConexaoSql.SetarConexao = "1";
                // Only the message text is logged, under LogsLocalDbErros with an
                // "AtualizaTabelas" prefix; the exception is then rethrown to the caller.
                UteisForms.ArquivoLog(LogsLocalDbErros, "AtualizaTabelas " + erro.Message.ToString());
                throw erro;
              
            }
            // Reached only on success, so the value returned here is true.
            return ehserver;
        }

        #endregion
    }
}
