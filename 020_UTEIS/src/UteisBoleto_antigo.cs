/*
 * Drives an external boleto process through two text files: each step writes one command into
 * ent.txt, then waits for sai.txt and requires its first line to start with "OK". ImprimeBoleto
 * sends a clear-list command, then a cedente INI built from the bank-account record, then a titles
 * INI built from the selected receivables. It then generates a remittance or prints, and finally
 * marks those titles and the new remittance number inside one SQL transaction. LeRetorno sends the
 * same cedente data, has a return file read, parses the resulting Retorno.ini into ListaBaixados
 * and, on request, posts each paid title as a payment, a bank movement and a receivable
 * settlement. Steps hand data to each other through static fields, so they must run in the order
 * the two public methods use.
 */
using System;
using System.Windows.Forms;
using DB;
using POJOS;
using DAO;
using System.Data.SqlClient;
using System.IO;
using System.Collections;
using System.Data;


namespace UTEIS
{
    /// <summary>
    /// All members are static, so there is one shared set of state for the whole process. The two
    /// public entry points reload the account data and delete the exchange files before each run.
    /// </summary>
    public class UteisBoleto_antigo
    {
        /// <summary>
        /// Shared stream handles reused by every method that writes an exchange file. Each use
        /// reassigns them inside its own using block, so they never hold a stream across methods.
        /// </summary>
        private static FileStream fs = null;
        private static StreamWriter writer = null;

        /// <summary>
        /// Filled by DadosContaBancaria and read by GeraCedente, GeraBoleto and GeraRemessa, so the
        /// account must be loaded before any of those run.
        /// </summary>
        private static ContaBancaria rmContaBancaria = null;
        /// <summary>
        /// Set by DadosTitulo and read by GeraRetorno right after that call to fill in blank payer
        /// name, document number, CPF/CNPJ and the original due date.
        /// </summary>
        private static ContaPagarReceber rmDadosTitulo = null;

        /// <summary>
        /// Bank number taken from the account's codbanco. It selects the carteira default, the
        /// nosso-número length, the index written to the cedente file and the remittance file name
        /// pattern.
        /// </summary>
        private static int _codigoBanco = 0;

        private static int IdContaPagarReceber = 0;

        /// <summary>
        /// Paths are built once, when the static fields are initialized, from
        /// ConfiguracaoSistema.CaminhoArquivosAcbr. A later change to that setting is not seen
        /// until the process restarts.
        /// </summary>
        private static string ArquivoBoletoEnt = ConfiguracaoSistema.CaminhoArquivosAcbr + "\\ent.txt";
        private static string ArquivoBoletoSai = ConfiguracaoSistema.CaminhoArquivosAcbr + "\\sai.txt";
        private static string ArquivoCedente = ConfiguracaoSistema.CaminhoArquivosAcbr + "\\cedente.ini";
        private static string ArquivoTitulo = ConfiguracaoSistema.CaminhoArquivosAcbr + "\\titulos.ini";



        /// <summary>
        /// Transaction and connection shared by ImprimeBoleto and BaixaTitulo with the helpers they
        /// call. The helpers pass tran to each DAO call, so they may only run while one of those
        /// methods holds an open transaction.
        /// </summary>
        private static SqlTransaction tran = null;
        private static ConexaoSql conexaoSQL_TRAN = null;
        private static SqlConnection conn_TRAN = null;

        /// <summary>
        /// These DAOs are rebuilt on conn_TRAN each time a transaction opens, so they always match
        /// the current connection.
        /// </summary>
        private static ContaPagarReceberDAO rmContaPagarReceberDAO = null;
        private static ContaBancariaDAO rmContaBancariaDAO = null;
        private static RemessaEnviadaDAO rmRemessaEnviadaDAO = null;
        private static PagamentoDAO rmPagamentoDAO = null;
        /// <summary>
        /// Single Pagamento instance reused for every settlement. geraPagamento overwrites its
        /// fields, and the movement and receipt steps read its IdPagamento afterwards.
        /// </summary>
        private static Pagamento rmPagamento = new Pagamento();
        private static ContaMovimentacaoDAO rmContaMovimentacaoDAO = null;
        private static ContaMovimentacao rmContaMovimentacao = new ContaMovimentacao();
        private static AuditoriaDAO rmAuditoriaDAO = null;
        /// <summary>
        /// Rebuilt by GeraRetorno on every return read. It holds one BaixaTituloAutomatico per
        /// reported occurrence or rejection, for callers to display after LeRetorno.
        /// </summary>
        public static ArrayList ListaBaixados = new ArrayList();
        private static BaixaTituloAutomatico rmBaixaTituloAutomatico = null;
        /// <summary>
        /// Next remittance sequence number: the stored account value plus one. It feeds the
        /// remittance command, the account update and the RemessaEnviada record.
        /// </summary>
        private static int _numero_remessa = 0;


        /// <summary>
        /// Condicao "R" generates a remittance and marks titles as sent; "I" prints and marks
        /// titles as printed. Each failed external step returns false before any database write.
        /// CondicaoInTitulos is a comma-separated id list such as the one RetornaCondicaoInBoletos
        /// builds.
        /// </summary>
        public static Boolean ImprimeBoleto(int IdContaBancaria , string CondicaoInTitulos , string Condicao)
        {
            // Removes sai.txt, cedente.ini and titulos.ini from any earlier run. A stale sai.txt
            // would satisfy the first wait, and GeraBoleto only creates the titles file fresh when
            // it does not exist yet.
            ApagaArquivos();

            DadosContaBancaria(IdContaBancaria);

            // Checked before anything is sent to the external process, so a missing remittance
            // folder stops the run with no files exchanged.
            if (rmContaBancaria.caminho_remessa == "")
            {
                MessageBox.Show("Necessário configurar o caminho de remessa no cadastro de conta bancária!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            _codigoBanco = Convert.ToInt32(rmContaBancaria.codbanco);
            // Example: a stored numero_remessa of 41 gives 42 here. That value is later written
            // back to the account and recorded in RemessaEnviada.
            _numero_remessa = Convert.ToInt32(rmContaBancaria.numero_remessa) + 1;

            // A result of 1 means the stored number was 0. The user must confirm that this really
            // is the first remittance, or the run stops.
            if (_numero_remessa == 1)
            {
                if (MessageBox.Show(" O NÚMERO DE REMESSA foi denifido em 0 tem certeza que essa é a sequência da remessa ? ", "A T E N Ç Ã O !",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    MessageBox.Show("favor definir o NUMERO DE REMESSA no cadastro de contas bancárias !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            // Clears the external title list first, so titles left from a previous run are not
            // printed or sent again. Only the presence of sai.txt is checked for this step, not an
            // "OK".
            Comandos("", "L" , "");
            if (!UteisForms.VerficaRetorno(ArquivoBoletoSai, 1))
            {
                return false;
            }

            // The response is deleted before every next command, so each wait below can only
            // succeed on a response to that command.
            ApagaArquivoSaida();


            GeraCedente();

            // Loads the cedente INI into the external process. LeSituacaoRetorno then demands "OK"
            // on the first response line.
            Comandos(ArquivoCedente, "D" , "");
            if (LeSituacaoRetorno())
            {
                ApagaArquivoSaida();
            }
            else
            {
                return false;
            }

            // GeraBoleto reports its own errors in a message box and returns nothing. The "OK"
            // check after the T command is what stops the run when the titles file is bad or
            // missing.
            GeraBoleto(CondicaoInTitulos);
            Comandos(ArquivoTitulo, "T" , "");

            if (LeSituacaoRetorno())
            {
                ApagaArquivoSaida();
            }
            else
            {
                return false;
            }
            
            // In remittance mode the external process writes the remittance file into
            // caminho_remessa, and its response must again start with "OK".
            if (Condicao == "R")
            {
                GeraRemessa();

                if (LeSituacaoRetorno())
                {
                    ApagaArquivoSaida();
                }
                else
                {
                    return false;
                }
            }

            // The print command gets no response check. The method goes straight on to mark the
            // titles.
            if (Condicao == "I")
            {
                Comandos("", "I" , "");
            }

            // Database updates happen only after every external step has succeeded, and all of
            // them share one transaction.
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn_TRAN);
                    rmContaBancariaDAO = new ContaBancariaDAO(conn_TRAN);
                    rmRemessaEnviadaDAO = new RemessaEnviadaDAO(conn_TRAN);

                    // The transaction is ReadUncommitted, matching the NOLOCK reads used elsewhere
                    // in this class.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                    // Must come after the DAOs and tran above are assigned, because
                    // AtualizaSituacaoImpressao writes through rmContaPagarReceberDAO with tran.
                    AtualizaSituacaoImpressao(CondicaoInTitulos , Condicao);

                    // The account's remittance number is advanced in the same transaction as the
                    // title updates, so a failure leaves both unchanged.
                    if (Condicao == "R")
                    {
                        AtualizaRemessa(IdContaBancaria);
                        GravaRemessa();
                    }

                    // If anything throws before this commit, the pending transaction is discarded
                    // when the using block closes the connection.
                    tran.Commit();
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return true;
        }

        /// <summary>
        /// Inserts one RemessaEnviada row for the current remittance number, company and logged-in
        /// user, inside the open transaction.
        /// </summary>
        private static void GravaRemessa()
        {
            try
            {
                POJOS.RemessaEnviada rmRemessa = new POJOS.RemessaEnviada();
                rmRemessa.numero_remessa = _numero_remessa;
                rmRemessa.empresa_id = UteisEmpresa.IdEmpresa;
                rmRemessa.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdLogin;

                rmRemessaEnviadaDAO.InserirRegistro(rmRemessa , tran);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Stores _numero_remessa back on the account, so the next ImprimeBoleto computes the
        /// following number from it.
        /// </summary>
        private static void AtualizaRemessa(int idContaBancaria)
        {
            try
            {
                rmContaBancariaDAO.AtualizarNumeroRemessa(idContaBancaria, _numero_remessa , tran);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Rebuilds the id list from the integer tokens only, so the text placed in the SQL IN
        /// clause is digits and separators. Example: "12, abc, 13 , " gives "12 , 13". Null gives
        /// "".
        /// </summary>
        private static string ListaIdsSegura(string CondicaoInTitulos)
        {
            string _lista = "";
            if (CondicaoInTitulos == null)
            {
                return _lista;
            }
            foreach (string item in CondicaoInTitulos.Split(','))
            {
                int id;
                if (int.TryParse(item.Trim(), out id))
                {
                    if (_lista == "")
                    {
                        _lista = id.ToString();
                    }
                    else
                    {
                        _lista = _lista + " , " + id.ToString();
                    }
                }
            }
            return _lista;
        }

        /// <summary>
        /// Reads the same titles as GeraBoleto on its own connection, outside the transaction, then
        /// updates each one through the transactional DAO. The inner joins mean only titles that
        /// have a document, an address and a city row are updated. A person with several such rows
        /// yields repeated rows, and therefore repeated updates of the same title.
        /// </summary>
        private static void AtualizaSituacaoImpressao(string CondicaoInTitulos , string Condicao)
        {
            string _Sql = " SELECT C.conta_pagar_receber_id , C.data_vencimento ," +
                        "         C.valor , C.numero_documento , P.nome_pessoa , D.cpfcnpj ," +
                        "         E.logradouro , E.numero , E.bairro ," +
                        "         CID.nome_cidade , CID.estado , E.cep" +
                        "   FROM conta_pagar_receber C (NOLOCK)" +
                        "    INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = C.pessoa_id)" +
                        "    INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = P.pessoa_id)" +
                        "    INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = P.pessoa_id)" +
                        "    INNER JOIN cidade CID(NOLOCK) ON(CID.cod_cidade = E.codibge)" +
                        " WHERE C.conta_pagar_receber_id IN (" + ListaIdsSegura(CondicaoInTitulos) + ")";
            try
            {

                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {

                    ContaPagarReceberDAO rmContaPagarReceberConsultaDAO = new ContaPagarReceberDAO(conn);
                    // Condicao "I" sets the printed status and "R" records the sending together
                    // with _numero_remessa. Any other value reads the rows but changes nothing.
                    foreach (ContaPagarReceberTitulo record in rmContaPagarReceberConsultaDAO.TitulosSemImpressao(_Sql))
                    {
                        if (Condicao == "I")
                        {
                            rmContaPagarReceberDAO.AtualizaSituacaoImpressao(record.conta_pagar_receber_id, tran);
                        }
                        if (Condicao == "R")
                        {
                            rmContaPagarReceberDAO.AtualizaSituacaoEnvio(record.conta_pagar_receber_id, _numero_remessa, tran);
                        }
                    }
                    conexao.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Passes the account's remittance folder as the output location. Comandos builds the file
        /// name from _numero_remessa and _codigoBanco.
        /// </summary>
        private static void GeraRemessa()
        {
            Comandos("", "R", rmContaBancaria.caminho_remessa);
        }

        /// <summary>
        /// Writes titulos.ini with one [TituloN] section per selected receivable: numbers, values,
        /// dates, instructions and payer data. The query differs from AtualizaSituacaoImpressao
        /// only in selecting P.razao_social instead of P.nome_pessoa.
        /// </summary>
        private static void GeraBoleto(string CondicaoInTitulos)
        {
            string _Sql = " SELECT C.conta_pagar_receber_id , C.data_vencimento ," +
                        "         C.valor , C.numero_documento , P.razao_social , D.cpfcnpj ," +
                        "         E.logradouro , E.numero , E.bairro ," +
                        "         CID.nome_cidade , CID.estado , E.cep" +
                        "   FROM conta_pagar_receber C (NOLOCK)" +
                        "    INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = C.pessoa_id)" +
                        "    INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = P.pessoa_id)" +
                        "    INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = P.pessoa_id)" +
                        "    INNER JOIN cidade CID(NOLOCK) ON(CID.cod_cidade = E.codibge)" +
                        " WHERE C.conta_pagar_receber_id IN ("+ ListaIdsSegura(CondicaoInTitulos) +")";

            // Section counter: the first title becomes [Titulo1], the second [Titulo2], and so on.
            int x = 1;

            // Declared once for all titles, not per title. Only the mora branch of the append path
            // assigns it afresh; every other branch appends to whatever text it already holds.
            string _mensagem = "";

            string _convenio = "";
            int _tamanhoNosso = 0;

            // Per-bank carteira value and nosso-número length. For a bank code not listed here,
            // _convenio stays "" and _tamanhoNosso stays 0.
            if (_codigoBanco == 104)
            {
                _convenio = "RG";
                _tamanhoNosso = 15;
            }
            if (_codigoBanco == 756)
            {
                _convenio = "1";
                _tamanhoNosso = 7;
            }
            if (_codigoBanco == 1)
            {
                // Where the account has a carteira it is used; otherwise the fixed default written
                // here applies. The same pattern repeats for the next two bank codes that test
                // carteira.
                if (rmContaBancaria.carteira != "")
                {
                    _convenio = rmContaBancaria.carteira;
                } else
                {
                    _convenio = "17";
                }
                
                _tamanhoNosso = 7;
            }
            if (_codigoBanco == 237)
            {
                _convenio = "09";
                _tamanhoNosso = 7;
            }
            if (_codigoBanco == 4)
            {
                if (rmContaBancaria.carteira != "")
                {
                    _convenio = rmContaBancaria.carteira;
                } else
                {
                    _convenio = "21";
                }

                _tamanhoNosso = 7;
            }
            if (_codigoBanco == 341)
            {
                if (rmContaBancaria.carteira != "")
                {
                    _convenio = rmContaBancaria.carteira;
                }
                else
                {
                    _convenio = "09";
                }

                _tamanhoNosso = 7;
            }
            if (_codigoBanco == 33)
            {
                _convenio = "09";
                _tamanhoNosso = 7;
            }

            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    ContaPagarReceberDAO rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    
                    // Each row from TitulosSemImpressao yields one title section. The first one
                    // creates the file and the rest are appended.
                    foreach (ContaPagarReceberTitulo record in rmContaPagarReceberDAO.TitulosSemImpressao(_Sql))
                    {
                        string _sacado = record.nome_pessoa;
                        DateTime _data_vencimento = record.data_vencimento;
                        string _cpf = record.cpf;
                        Decimal _valor = record.valor;
                        string _endereco = record.logradouro;
                        string _bairro = record.bairro;
                        string _cidade = record.cidade;
                        string _estado = record.estado;
                        string _cep = record.cep;
                        string _NumeroDocumento = record.numero_documento;
                        string _numeroEndereco = record.numero;
                        int _IdContaPagarReceber = record.conta_pagar_receber_id;

                        // Aceite and CodigoBaixa are fixed values written as-is for every title.
                        string _Titulo = "";
                        string _devolver = "1";
                        string _Nbaixa = "2";

                        Decimal _juros = 0;
                        string _BaixaDt = "";
                        string _desconto_dt = "";
                        Decimal _desconto = 0;
                        string _multa_dt= "";
                        Decimal _multa= 0;
                        string _MoraJurosDt = "";
                        

                        _Titulo = "[Titulo" + x.ToString() + "]";

                     
                        // The file exists only after the first title is written, because
                        // ImprimeBoleto deleted it beforehand. So this branch runs once per batch
                        // and the else branch handles the remaining titles.
                        if (!File.Exists(ArquivoTitulo))
                        {
                            using (fs = File.Create(ArquivoTitulo))
                            {
                                using (writer = new StreamWriter(fs))
                                {
                                    // First character of digito_inicial_nosso_numero, then the
                                    // title id padded to one digit less than _tamanhoNosso.
                                    // Example: digit "9", id 123 and length 7 give "9" + "000123"
                                    // = "9000123".
                                    string NNUM = rmContaBancaria.digito_inicial_nosso_numero.ToString().Substring(0,1) + _IdContaPagarReceber.ToString().PadLeft((_tamanhoNosso - 1), '0');
                                    writer.WriteLine(_Titulo);
                                    writer.WriteLine("NumeroDocumento=" + _NumeroDocumento);
                                    writer.WriteLine("NossoNumero=" + NNUM);
                                    writer.WriteLine("Carteira=" + _convenio);
                                    writer.WriteLine("Aceite=" + _devolver);
                                    writer.WriteLine("CodigoBaixa=" + _Nbaixa);
                                    // Rounds to two places and turns any '.' produced by the
                                    // current culture into ','. Example: 150.75 becomes "150,75".
                                    writer.WriteLine("ValorDocumento=" + Decimal.Round(_valor,2).ToString().Replace('.', ','));
                                    writer.WriteLine("Vencimento=" + UteisForms.formataData(_data_vencimento.ToString()));

                                    // Interest starts one day after the due date. The monthly
                                    // percentage is divided by 30 to get a daily amount.
                                    if (rmContaBancaria.percentual_juros_mora > 0)
                                    {
                                        _MoraJurosDt = UteisForms.formataData(_data_vencimento.AddDays(1).ToString());
                                        writer.WriteLine("DataMoraJuros=" + _MoraJurosDt);
                                        // Example: 2% a month on a value of 300 gives 300 × 2 /
                                        // 100 / 30 = 0.2 per day, written as "0,2" or "0,20"
                                        // depending on the decimal scale.
                                        _juros = (((rmContaBancaria.percentual_juros_mora * _valor) / 100) / 30);
                                        _mensagem = "%" + rmContaBancaria.percentual_juros_mora.ToString("##,##0.00") + " juros de mora ao mês.";
                                        writer.WriteLine("ValorMoraJuros=" + Decimal.Round(_juros, 2).ToString().Replace('.', ','));
                                    }
                                    // The discount deadline is the due date minus
                                    // quantidade_dias_desconto. Example: 5% on 200 gives a
                                    // discount of 10, and 3 days before a due date on the 10th
                                    // gives the 7th.
                                    if (rmContaBancaria.percentual_desconto > 0)
                                    {
                                        _desconto_dt = UteisForms.formataData(_data_vencimento.AddDays(-rmContaBancaria.quantidade_dias_desconto).ToString());
                                        _desconto = (_valor * rmContaBancaria.percentual_desconto / 100);
                                        writer.WriteLine("DataDesconto=" + _desconto_dt);
                                        writer.WriteLine("ValorDesconto=" + Decimal.Round(_desconto , 2 ).ToString().Replace('.', ','));
                                        if (_mensagem != "")
                                        {
                                            _mensagem = _mensagem + "|O valor do desconto R$" + _desconto.ToString("##,##0.00") + " para pagamento antecipado até o dia " + _desconto_dt + ".";
                                        }
                                        else
                                        {
                                            _mensagem = "O valor do desconto R$" + _desconto.ToString("##,##0.00") + " para pagamento antecipado até o dia " + _desconto_dt + ".";
                                        }
                                    }
                                    // valor_multa is written as a percentage with
                                    // MultaValorFixo=0. Its start date is the due date plus
                                    // quantidade_dias_multa.
                                    if (rmContaBancaria.valor_multa > 0)
                                    {
                                        _multa_dt = UteisForms.formataData(_data_vencimento.AddDays(rmContaBancaria.quantidade_dias_multa).ToString());
                                        _multa = rmContaBancaria.valor_multa;
                                        writer.WriteLine("DataMulta=" + _multa_dt);
                                        writer.WriteLine("MultaValorFixo=0");
                                        writer.WriteLine("PercentualMulta=" + Decimal.Round(_multa, 2).ToString().Replace('.', ','));
                                        if (_mensagem != "")
                                        {
                                            _mensagem = _mensagem + "|O Percentual da multa % " + _multa.ToString("##,##0.00") + " a partir de   " + _multa_dt + ".";
                                        }
                                        else
                                        {
                                            _mensagem = "O Percentual da multa % " + _multa.ToString("##,##0.00") + " a partir de   " + _multa_dt + ".";
                                        }
                                    }
                                    // Protest lines are written only when dias_protestar is
                                    // positive. The protest date is the due date plus that many
                                    // days.
                                    if (rmContaBancaria.dias_protestar > 0)
                                    {
                                        writer.WriteLine("DiasDeProtesto=" + rmContaBancaria.dias_protestar.ToString());
                                        _BaixaDt = UteisForms.formataData(_data_vencimento.AddDays(rmContaBancaria.dias_protestar).ToString());
                                        writer.WriteLine("DataProtesto=" + _BaixaDt);
                                    }

                                    // DataBaixa is always the due date plus 120 days, whatever the
                                    // account settings are.
                                    string _data_limite = UteisForms.formataData(_data_vencimento.AddDays(120).ToString());
                                    writer.WriteLine("DataBaixa=" + _data_limite);
                                    
                                    // Bank code 1 gets its own payment-location text; every other
                                    // code gets the generic one.
                                    if (_codigoBanco == 1)
                                    {
                                        writer.WriteLine("LocalPagamento=PAGÁVEL EM QUALQUER BANCO");
                                    } else
                                    {
                                        writer.WriteLine("LocalPagamento= Pagável em qualquer agência bancária mesmo após o vencimento");
                                    }
                                    
                                    // The six account instructions are appended in order with '|'
                                    // between entries. Example: a mora text plus instrucao_1 "Não
                                    // receber após 30 dias" gives "<mora text>|Não receber após 30
                                    // dias". Empty instructions are skipped.
                                    if (rmContaBancaria.instrucao_1 != "")
                                    {
                                        if (_mensagem != "")
                                        {
                                            _mensagem = _mensagem + "|" + rmContaBancaria.instrucao_1;
                                        } else
                                        {
                                            _mensagem = rmContaBancaria.instrucao_1;
                                        }                                        
                                    }
                                    if (rmContaBancaria.instrucao_2 != "")
                                    {
                                        if (_mensagem != "")
                                        {
                                            _mensagem = _mensagem + "|" + rmContaBancaria.instrucao_2;
                                        }
                                        else
                                        {
                                            _mensagem = rmContaBancaria.instrucao_2;
                                        }
                                    }
                                    if (rmContaBancaria.instrucao_3 != "")
                                    {
                                        if (_mensagem != "")
                                        {
                                            _mensagem = _mensagem + "|" + rmContaBancaria.instrucao_3;
                                        }
                                        else
                                        {
                                            _mensagem = rmContaBancaria.instrucao_3;
                                        }
                                    }
                                    if (rmContaBancaria.instrucao_4 != "")
                                    {
                                        if (_mensagem != "")
                                        {
                                            _mensagem = _mensagem + "|" + rmContaBancaria.instrucao_4;
                                        }
                                        else
                                        {
                                            _mensagem = rmContaBancaria.instrucao_4;
                                        }
                                    }
                                    if (rmContaBancaria.instrucao_5 != "")
                                    {
                                        if (_mensagem != "")
                                        {
                                            _mensagem = _mensagem + "|" + rmContaBancaria.instrucao_5;
                                        }
                                        else
                                        {
                                            _mensagem = rmContaBancaria.instrucao_5;
                                        }
                                    }
                                    if (rmContaBancaria.instrucao_6 != "")
                                    {
                                        if (_mensagem != "")
                                        {
                                            _mensagem = _mensagem + "|" + rmContaBancaria.instrucao_6;
                                        }
                                        else
                                        {
                                            _mensagem = rmContaBancaria.instrucao_6;
                                        }
                                    }
                                    // No Mensagem line is written when there is no interest,
                                    // discount, fine or instruction text.
                                    if (_mensagem != "")
                                    {                                       
                                        writer.WriteLine("Mensagem=" + _mensagem);
                                    }

                                    // An 11-character document is treated as a CPF (Pessoa=0).
                                    // Anything else, such as a 14-digit CNPJ, gets Pessoa=1.
                                    string _tipo_cnpj = "";
                                    if (_cpf.Length == 11)
                                    {
                                        _tipo_cnpj = "0";
                                    } else
                                    {
                                        _tipo_cnpj = "1";
                                    }
                                    writer.WriteLine("Sacado.NomeSacado=" + _sacado);
                                    writer.WriteLine("Sacado.CNPJCPF=" + _cpf);
                                    writer.WriteLine("Sacado.Pessoa=" + _tipo_cnpj);
                                    writer.WriteLine("Sacado.Logradouro=" + _endereco);
                                    writer.WriteLine("Sacado.Numero=" + _numeroEndereco.ToString());
                                    writer.WriteLine("Sacado.Bairro=" + _bairro);
                                    writer.WriteLine("Sacado.Cidade=" + _cidade);
                                    writer.WriteLine("Sacado.UF=" + _estado);
                                    writer.WriteLine("Sacado.CEP=" + _cep);

                                    writer.WriteLine("CodigoMora=1");                                  
                                }
                            }
                        }
                        else
                        {
                            // Later titles append to the same file. Unlike the first-title branch,
                            // they write DataMoraJuros and DataMulta as the due date itself, and
                            // they always use the generic LocalPagamento text.
                            using (writer = File.AppendText(ArquivoTitulo))
                            {                               
                                writer.WriteLine(_Titulo);
                                writer.WriteLine("NumeroDocumento=" + _NumeroDocumento);
                                writer.WriteLine("NossoNumero=" + rmContaBancaria.digito_inicial_nosso_numero.ToString().Substring(0, 1) + _IdContaPagarReceber.ToString().PadLeft((_tamanhoNosso - 1), '0'));
                                writer.WriteLine("Carteira=" + _convenio);
                                writer.WriteLine("Aceite=" + _devolver);
                                writer.WriteLine("CodigoBaixa=" + _Nbaixa);
                                writer.WriteLine("ValorDocumento=" + Decimal.Round(_valor, 2).ToString().Replace('.', ','));
                                writer.WriteLine("Vencimento=" + UteisForms.formataData(_data_vencimento.ToString()));

                                if (rmContaBancaria.percentual_juros_mora > 0)
                                {
                                    // Here the mora branch assigns _mensagem instead of appending,
                                    // so any text carried over from the previous title is replaced
                                    // when interest applies.
                                    writer.WriteLine("DataMoraJuros=" + UteisForms.formataData(_data_vencimento.ToString()));
                                    _juros = (((rmContaBancaria.percentual_juros_mora * _valor) / 100) / 30);
                                    _mensagem = "%" + rmContaBancaria.percentual_juros_mora.ToString("##,##0.00") + " juros de mora ao mês.";
                                    writer.WriteLine("ValorMoraJuros=" + Decimal.Round(_juros, 2).ToString().Replace('.', ','));
                                    Decimal.Round(_juros, 2);
                                }
                                if (rmContaBancaria.percentual_desconto > 0)
                                {
                                    _desconto_dt = UteisForms.formataData(_data_vencimento.AddDays(-rmContaBancaria.quantidade_dias_desconto).ToString());
                                    _desconto = ( _valor * rmContaBancaria.percentual_desconto / 100 );
                                    writer.WriteLine("DataDesconto=" + _desconto_dt);
                                    writer.WriteLine("ValorDesconto=" + Decimal.Round(_desconto, 2).ToString().Replace('.', ','));
                                    if (_mensagem != "")
                                    {
                                        _mensagem = _mensagem + "|O valor do desconto R$" + _desconto.ToString("##,##0.00") + " para pagamento antecipado até o dia " + _desconto_dt + ".";
                                    }
                                    else
                                    {
                                        _mensagem = "O valor do desconto R$" + _desconto.ToString("##,##0.00") + " para pagamento antecipado até o dia " + _desconto_dt + ".";
                                    }
                                }
                                if (rmContaBancaria.valor_multa > 0)
                                {
                                    _multa_dt = UteisForms.formataData(_data_vencimento.ToString());
                                    _multa = rmContaBancaria.valor_multa;
                                    writer.WriteLine("DataMulta=" + _multa_dt);
                                    writer.WriteLine("MultaValorFixo=0");
                                    writer.WriteLine("PercentualMulta=" + Decimal.Round(_multa, 2).ToString().Replace('.', ','));
                                    if (_mensagem != "")
                                    {
                                        _mensagem = _mensagem + "|O Percentual  da multa % " + _multa.ToString("##,##0.00") + " a partir de   " + _multa_dt + ".";
                                    }
                                    else
                                    {
                                        _mensagem = "O Percentual  da multa % " + _multa.ToString("##,##0.00") + " a partir de   " + _multa_dt + ".";
                                    }
                                }
                                if (rmContaBancaria.dias_protestar > 0)
                                {
                                    writer.WriteLine("DiasDeProtesto=" + rmContaBancaria.dias_protestar.ToString());
                                    _BaixaDt = UteisForms.formataData(_data_vencimento.AddDays(rmContaBancaria.dias_protestar).ToString());
                                    writer.WriteLine("DataProtesto=" + _BaixaDt);
                                }

                                string _data_limite = UteisForms.formataData(_data_vencimento.AddDays(120).ToString());
                                writer.WriteLine("DataBaixa=" + _data_limite);
                                writer.WriteLine("LocalPagamento= Pagável em qualquer agência bancária mesmo após o vencimento");
                                if (rmContaBancaria.instrucao_1 != "")
                                {
                                    if (_mensagem != "")
                                    {
                                        _mensagem = _mensagem + "|" + rmContaBancaria.instrucao_1;
                                    }
                                    else
                                    {
                                        _mensagem = rmContaBancaria.instrucao_1;
                                    }
                                }
                                if (rmContaBancaria.instrucao_2 != "")
                                {
                                    if (_mensagem != "")
                                    {
                                        _mensagem = _mensagem + "|" + rmContaBancaria.instrucao_2;
                                    }
                                    else
                                    {
                                        _mensagem = rmContaBancaria.instrucao_2;
                                    }
                                }
                                if (rmContaBancaria.instrucao_3 != "")
                                {
                                    if (_mensagem != "")
                                    {
                                        _mensagem = _mensagem + "|" + rmContaBancaria.instrucao_3;
                                    }
                                    else
                                    {
                                        _mensagem = rmContaBancaria.instrucao_3;
                                    }
                                }
                                if (rmContaBancaria.instrucao_4 != "")
                                {
                                    if (_mensagem != "")
                                    {
                                        _mensagem = _mensagem + "|" + rmContaBancaria.instrucao_4;
                                    }
                                    else
                                    {
                                        _mensagem = rmContaBancaria.instrucao_4;
                                    }
                                }
                                if (rmContaBancaria.instrucao_5 != "")
                                {
                                    if (_mensagem != "")
                                    {
                                        _mensagem = _mensagem + "|" + rmContaBancaria.instrucao_5;
                                    }
                                    else
                                    {
                                        _mensagem = rmContaBancaria.instrucao_5;
                                    }
                                }
                                if (rmContaBancaria.instrucao_6 != "")
                                {
                                    if (_mensagem != "")
                                    {
                                        _mensagem = _mensagem + "|" + rmContaBancaria.instrucao_6;
                                    }
                                    else
                                    {
                                        _mensagem = rmContaBancaria.instrucao_6;
                                    }
                                }
                                if (_mensagem != "")
                                {
                                    writer.WriteLine("Mensagem=" + _mensagem);
                                }
                                
                                string _tipo_cnpj = "";
                                if (_cpf.Length == 11)
                                {
                                    _tipo_cnpj = "0";
                                } else
                                {
                                    _tipo_cnpj = "1";
                                }
                                writer.WriteLine("Sacado.NomeSacado=" + _sacado);
                                writer.WriteLine("Sacado.CNPJCPF=" + _cpf);
                                writer.WriteLine("Sacado.Pessoa=" + _tipo_cnpj);
                                writer.WriteLine("Sacado.Logradouro=" + _endereco);
                                writer.WriteLine("Sacado.Numero=" + _numeroEndereco.ToString());
                                writer.WriteLine("Sacado.Bairro=" + _bairro);
                                writer.WriteLine("Sacado.Cidade=" + _cidade);
                                writer.WriteLine("Sacado.UF=" + _estado);
                                writer.WriteLine("Sacado.CEP=" + _cep);
                                writer.WriteLine("CodigoMora=1");                                
                            }
                        }                       

                        // The counter advances once per title written, keeping section names in
                        // step with the rows read.
                        x++;
                    }

                    writer.Close();
                    writer.Dispose();
                    conexao.Close();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Returns false when the helper's wait for sai.txt fails or when the first response line
        /// does not start with "OK"; in that second case the line is shown to the user. A missing
        /// file or a read error is reported, and the method then returns true.
        /// </summary>
        private static Boolean LeSituacaoRetorno()
        {
            if (!UteisForms.VerficaRetorno(ArquivoBoletoSai, 1))
            {
                return false;
            }

            if (File.Exists(ArquivoBoletoSai))
            {
                try
                {
                    using (StreamReader sr = new StreamReader(ArquivoBoletoSai, System.Text.Encoding.Default))
                    {
                        string line;
                        int x = 1;

                        while ((line = sr.ReadLine()) != null)
                        {
                            if (x == 1)
                            {
                                // Only the first line is inspected. Later lines are read and
                                // ignored.
                                if (line.ToString().Substring(0, 2) != "OK")
                                {
                                    MessageBox.Show(line.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    sr.Close();
                                    return false;
                                }
                            }
                            x = x + 1;
                        }
                        sr.Close();

                    }
                }
                catch (Exception exc)
                {
                    // After a read error, such as a first line shorter than two characters, the
                    // message is shown and control falls through to return true.
                    MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(" O arquivo " + ArquivoBoletoSai + "não foi localizado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return true;
        }

        /// <summary>
        /// Maps the account's bank code to the index string written as IndiceACBr in the cedente
        /// file. Any code not listed gives "".
        /// </summary>
        private static string GetIndiceAcbr()
        {
            if (_codigoBanco == 104)
            {
                return "3";
            }
            if (_codigoBanco == 756)
            {
                return "9";
            }
            if (_codigoBanco == 1)
            {
                return "1";
            }
            if (_codigoBanco == 237)
            {
                return "5";
            }
            if (_codigoBanco == 4)
            {
                return "13";
            }
            if (_codigoBanco == 341)
            {
                return "6";
            }
            if (_codigoBanco == 33)
            {
                return "2";
            }
            
            return "";
        }
        

        /// <summary>
        /// Writes cedente.ini with the [Cedente], [Conta] and [Banco] sections, built from the
        /// company data in UteisEmpresa and the loaded account. Errors are shown here, and the
        /// caller's "OK" check stops the run.
        /// </summary>
        private static void GeraCedente()
        {
            try
            {
                string Indice = GetIndiceAcbr();

                using (fs = File.Create(ArquivoCedente))
                {                   
                    // Sets _codigoBanco from the account again. LeRetorno does not set it before
                    // calling this method, so the bank-specific lines below rely on this
                    // assignment.
                    _codigoBanco = Convert.ToInt32(rmContaBancaria.codbanco);
                   
                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine("[Cedente]");
                        // For bank code 756 the cedente code and its check digit are joined into
                        // one value. Other banks get the code alone.
                        if (_codigoBanco == 756)
                        {
                            writer.WriteLine("CodigoCedente=" + rmContaBancaria.codigo_cedente + rmContaBancaria.digito_cedente);
                        } else
                        {
                            writer.WriteLine("CodigoCedente=" + rmContaBancaria.codigo_cedente);
                        }                       
                        writer.WriteLine("Nome=" + UteisEmpresa.RazaoSocial);
                        writer.WriteLine("CNPJCPF=" + UteisEmpresa.Cnpj);
                        writer.WriteLine("Logradouro=" + UteisEmpresa.Logradouro);
                        writer.WriteLine("Numero=" + UteisEmpresa.Numero);
                        writer.WriteLine("Bairro=" + UteisEmpresa.Bairro);
                        writer.WriteLine("Cidade=" + UteisEmpresa.Cidade);
                        writer.WriteLine("CEP=" + UteisEmpresa.Cep);
                        writer.WriteLine("Complemento=" + UteisEmpresa.complemento);
                        writer.WriteLine("UF=" + UteisEmpresa.Estado);
                        writer.WriteLine("RespEmis=0");
                        writer.WriteLine("TipoPessoa=1");
                        writer.WriteLine("LayoutBol=" + rmContaBancaria.layout_boleto.ToString());
                        writer.WriteLine("CaracTitulo=0");
                        writer.WriteLine("TipoCarteira=1");
                        // Bank-specific extra keys: 756 gets a fixed Modalidade, and bank 1 gets
                        // the account's convenio and variacao_carteira.
                        if (_codigoBanco == 756)
                        {
                            writer.WriteLine("Modalidade=01");
                        }
                        if (_codigoBanco == 1)
                        {
                            writer.WriteLine("Convenio=" + rmContaBancaria.convenio);
                            writer.WriteLine("Modalidade=" + rmContaBancaria.variacao_carteira);
                        }                        

                        writer.WriteLine("");
                        writer.WriteLine("[Conta]");
                        writer.WriteLine("Conta=" + rmContaBancaria.numero_conta);
                        writer.WriteLine("DigitoConta=" + rmContaBancaria.digito_conta);
                        writer.WriteLine("Agencia=" + rmContaBancaria.agencia);
                        writer.WriteLine("DigitoAgencia=" + rmContaBancaria.digito_agencia);
                        if (_codigoBanco == 756)
                        {
                            writer.WriteLine("DigitoVerificadorAgenciaConta=0");
                        }
                        writer.WriteLine("");
                        // The bank number, the CNAB layout from the account and the index from
                        // GetIndiceAcbr close the file.
                        writer.WriteLine("[Banco]");
                        writer.WriteLine("Numero=" + _codigoBanco.ToString());
                        writer.WriteLine("CNAB=" + rmContaBancaria.CNAB.ToString());
                        writer.WriteLine("IndiceACBr=" + Indice);

                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch( Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Spins, without sleeping, until sai.txt appears or 20 seconds of server time have passed.
        /// Time is read through UteisForms.HoraServidor on each pass.
        /// </summary>
        private static Boolean VerficaRetorno()
        {
            
            try
            {
                TimeSpan horaInicio = UteisForms.HoraServidor();
                TimeSpan horaAtual = UteisForms.HoraServidor() - horaInicio;
                while (horaAtual < TimeSpan.Parse("00:00:20"))
                {
                    if (File.Exists(ArquivoBoletoSai))
                    {
                       return true;
                    }
                    horaAtual = UteisForms.HoraServidor() - horaInicio;
                }
            }
            catch( Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            return false;
        }

        /// <summary>
        /// Sends the cedente data for the account in ConfiguracaoSistema.ContaBancariaIdBoleto,
        /// asks the external process to read return file NomeArquivo from folder Caminho, then
        /// parses Caminho\Retorno.ini. When TipoRetorno is true, paid titles are also settled in
        /// the database.
        /// </summary>
        public static Boolean LeRetorno(string Caminho, string NomeArquivo , Boolean TipoRetorno)
        {
            try
            {
                // Same clean-up and clear-list handshake as ImprimeBoleto, so the cedente data is
                // loaded fresh before the return file is read.
                ApagaArquivos();

                DadosContaBancaria(ConfiguracaoSistema.ContaBancariaIdBoleto);
               
                Comandos("", "L" , "");
                if (!UteisForms.VerficaRetorno(ArquivoBoletoSai, 1))
                {
                    return false;
                }

                ApagaArquivoSaida();


                GeraCedente();

                Comandos(ArquivoCedente, "D" , "");
                if (LeSituacaoRetorno())
                {
                    ApagaArquivoSaida();
                }
                else
                {
                    return false;
                }


                // Deletes any old Retorno.ini, so the wait below can only succeed on a file
                // written for this request.
                ApagaArquivoRetorno(Caminho + "\\Retorno.ini");

                // Caminho is the folder and NomeArquivo the return file name. Example: folder
                // "Retornos" and file "RET001.ret" give "BOLETO.LerRetorno(Retornos,RET001.ret)".
                Comandos(Caminho, "LR", NomeArquivo);

                // Waits up to 20 seconds for Retorno.ini to appear in the folder.
                if (!VerificaRetornoArquivo(Caminho))
                {
                    MessageBox.Show("Arquivo de Retorno não criado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (!GeraRetorno(Caminho , TipoRetorno))
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses Retorno.ini line by line and tracks the current [section]. For the expected
        /// [TituloN] section it collects key values, and it emits a BaixaTituloAutomatico when an
        /// occurrence or a rejection reason is seen. N then advances to the next title. When
        /// TipoRetorno is true, a paid occurrence is also posted through BaixaTitulo.
        /// </summary>
        private static Boolean GeraRetorno(string Caminho , Boolean TipoRetorno)
        {
            Caminho = Caminho + "\\Retorno.ini";

            // A fixed two-second pause, so the file found by VerificaRetornoArquivo has time to be
            // fully written before it is read.
            AguardarGravarArquivo();

            ListaBaixados = new ArrayList();

            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader sr = new StreamReader(Caminho, System.Text.Encoding.Default))
                    {
                        string line;
                        string secao = "";
                        string _Sacado = "";
                        string _cnpj = "";
                        string _NN = "";
                        string _DtVencimento = "";
                        string _DtCredito = "";
                        string _ValRec = "0";
                        string _codigoRejeicao = "";
                        string _motivoRej = "";
                        string _Desconto = "0";
                        string _Juros = "0";
                        string _ValDoc = "0";
                        string _NumDoc = "";
                        int x = 1;

                        while ((line = sr.ReadLine()) != null)
                        {
                            // Blank lines are skipped before Substring is used, because
                            // Substring(0, 1) on an empty line would throw.
                            if (line.ToString() != "")
                            {
                                if (line.ToString().Substring(0, 1) == "[")
                                {
                                    secao = line.ToString();
                                }

                                // Only lines in the section matching the current counter are
                                // parsed. Example: while x is 2, lines under [Titulo1] or
                                // [Titulo3] are ignored.
                                if (secao == "[Titulo" + x.ToString() + "]")
                                {
                                    int tamanho = line.ToString().Length;

                                    // Each key is matched by its exact prefix, with a length check
                                    // first, and the value is the rest of the line. Example:
                                    // "NossoNumero=9000123" gives "9000123".
                                    if ((tamanho >= 12) && (line.ToString().Substring(0, 12) == "Sacado.Nome="))
                                    {
                                        _Sacado = line.ToString().Substring(12, line.ToString().Length - 12);
                                    }
                                    if ((tamanho >= 15) && (line.ToString().Substring(0, 15) == "Sacado.CNPJCPF="))
                                    {
                                        _cnpj = line.ToString().Substring(15, line.ToString().Length - 15);
                                    }
                                    if ((tamanho >= 12) && (line.ToString().Substring(0, 12) == "NossoNumero="))
                                    {
                                        _NN = line.ToString().Substring(12, line.ToString().Length - 12);
                                    }
                                    if ((tamanho >= 15) && (line.ToString().Substring(0, 15) == "ValorDocumento="))
                                    {
                                        _ValDoc = line.ToString().Substring(15, line.ToString().Length - 15);
                                    }
                                    if ((tamanho >= 12) && (line.ToString().Substring(0, 12) == "DataCredito="))
                                    {
                                        _DtCredito = line.ToString().Substring(12, line.ToString().Length - 12);
                                    }
                                    if ((tamanho >= 14) && (line.ToString().Substring(0, 14) == "ValorRecebido="))
                                    {
                                        _ValRec = line.ToString().Substring(14, line.ToString().Length - 14);
                                    }
                                    if ((tamanho >= 14) && (line.ToString().Substring(0, 14) == "ValorDesconto="))
                                    {
                                        _Desconto = line.ToString().Substring(14, line.ToString().Length - 14);
                                    }
                                    if ((tamanho >= 15) && (line.ToString().Substring(0, 15) == "ValorMoraJuros="))
                                    {
                                        _Juros = line.ToString().Substring(15, line.ToString().Length - 15);
                                    }
                                    if ((tamanho >= 16) && (line.ToString().Substring(0, 16) == "NumeroDocumento="))
                                    {
                                        _NumDoc = line.ToString().Substring(16, line.ToString().Length - 16);
                                    }
                                    // The occurrence text is stored as-is. The check below runs on
                                    // every following line, so a record is emitted on the same
                                    // line where this key is read.
                                    if ((tamanho >= 24) && (line.ToString().Substring(0, 24) == "DescricaoTipoOcorrencia="))
                                    {
                                        _codigoRejeicao = line.ToString().Substring(24, line.ToString().Length - 24);
                                    }
                                    // Emits a record when an occurrence is present and its first
                                    // two characters are not "03". Only keys that appear before
                                    // DescricaoTipoOcorrencia in the section reach this record.
                                    if ((_codigoRejeicao != "") && (_codigoRejeicao.Substring(0, 2) != "03"))
                                    {
                                        x = x + 1;

                                        // Drops the first character of the nosso-número, which
                                        // GeraBoleto wrote as the leading digit. Example:
                                        // "9000123" gives "000123", which DadosTitulo reads as id
                                        // 123.
                                        int tamNosso = _NN.Length;
                                        string Nosso = _NN.Substring(1, tamNosso - 1);
                                        
                                        // Parsed with the current culture. A missing or unparsable
                                        // DataCredito throws, and the catch below ends the whole
                                        // parse with false.
                                        DateTime dtCredito = Convert.ToDateTime(_DtCredito);
                                        DateTime dtData = UteisForms.DataServidor().AddDays(-90);
                                        String DtVencOrigem = "";
                                        // Posts only credits newer than 90 days before the server
                                        // date with a received value other than "0". The test
                                        // compares text, so only the literal "0", which is also
                                        // the default when the key is absent, counts as nothing
                                        // received.
                                        if (dtCredito > dtData && _ValRec != "0")
                                        {
                                            // With TipoRetorno false the file is only listed;
                                            // nothing is posted. A BaixaTitulo failure is shown
                                            // but does not stop the parse.
                                            if (TipoRetorno)
                                            {
                                                BaixaTitulo(Convert.ToDecimal(_ValRec), Convert.ToDecimal(_Desconto), Convert.ToDecimal(_Juros), Nosso, Convert.ToDateTime(_DtCredito), _Sacado,_NumDoc);
                                            }
                                        }

                                        // DadosTitulo stores its result in rmDadosTitulo. A
                                        // non-integer id leaves the field with the value from an
                                        // earlier call.
                                        DadosTitulo(Nosso);
                                        if (rmDadosTitulo != null)
                                        {
                                            // Blank payer name, document number and CPF/CNPJ from
                                            // the file are filled in from the database title. The
                                            // original due date always comes from the database.
                                            if (_Sacado.Trim() == "") { _Sacado = rmDadosTitulo.nome_pessoa; }
                                            if (_NumDoc.Trim() == "") { _NumDoc = rmDadosTitulo.numero_documento; }
                                            if (_cnpj.Trim() == "") { _cnpj = rmDadosTitulo.cpfcnpj; }
                                            DtVencOrigem = rmDadosTitulo.data_vencimento.ToString();
                                        }

                                        // IdBoleto is the section number just handled. Example:
                                        // while parsing [Titulo3], x becomes 4 and IdBoleto is 3.
                                        rmBaixaTituloAutomatico = new BaixaTituloAutomatico();
                                        rmBaixaTituloAutomatico.IdBoleto = x-1;
                                        rmBaixaTituloAutomatico.sacadoNome = _Sacado;
                                        rmBaixaTituloAutomatico.sacadoCNPJCPF = _cnpj;
                                        rmBaixaTituloAutomatico.NossoNumero = Nosso.ToString();
                                        rmBaixaTituloAutomatico.NumeroDocumento = _NumDoc;
                                        // A credit date equal to the sentinel literal compared
                                        // here is blanked before it is stored for display.
                                        if ( _DtCredito.ToString() == "30/12/1899" )
                                        {
                                            _DtCredito = "";
                                        }                                                                                                                                
                                        rmBaixaTituloAutomatico.DataVencimento = DtVencOrigem;
                                        rmBaixaTituloAutomatico.DataCredito = _DtCredito;
                                        rmBaixaTituloAutomatico.ValorDocumento = Convert.ToDecimal(_ValDoc);
                                        rmBaixaTituloAutomatico.ValorRecebido = Convert.ToDecimal(_ValRec);
                                        rmBaixaTituloAutomatico.ValorDesconto = Convert.ToDecimal(_Desconto);
                                        rmBaixaTituloAutomatico.ValorJuros = Convert.ToDecimal(_Juros);
                                        rmBaixaTituloAutomatico.DescricaoTipoOcorrencia = _codigoRejeicao.Trim();
                                        rmBaixaTituloAutomatico.MotivoRejeicao = _motivoRej.Trim();
                                        
                                        ListaBaixados.Add(rmBaixaTituloAutomatico);

                                        // Clearing the occurrence stops the following lines of the
                                        // next section from emitting the same record again.
                                        _codigoRejeicao = "";
                                    }
                                    // The rejection reason is the text after the first 17
                                    // characters of a line that starts with "MotivoRejeicao".
                                    if (tamanho >= 14 && line.ToString().Substring(0, 14) == "MotivoRejeicao")
                                    {
                                        
                                        _motivoRej = line.ToString().Substring(17, line.ToString().Length - 17);
                                    }
                                    // A rejection reason emits its own record with the same
                                    // lookups as above but never posts a payment. Both the
                                    // occurrence and the reason are cleared afterwards.
                                    if (_motivoRej != "")
                                    {
                                        x = x + 1;

                                        int tamNosso = _NN.Length;
                                        string Nosso = _NN.Substring(1, tamNosso - 1);
                                        string DtVencOrigem = "";
                                        DateTime dtCredito = Convert.ToDateTime(_DtCredito);
                                        DateTime dtData = UteisForms.DataServidor().AddDays(-90);


                                        DadosTitulo(Nosso);
                                        if (rmDadosTitulo != null)
                                        {
                                            if (_Sacado.Trim() == "") { _Sacado = rmDadosTitulo.nome_pessoa; }
                                            if (_NumDoc.Trim() == "") { _NumDoc = rmDadosTitulo.numero_documento; }
                                            if (_cnpj.Trim() == "") { _cnpj = rmDadosTitulo.cpfcnpj; }
                                            DtVencOrigem = rmDadosTitulo.data_vencimento.ToString();
                                        }
                                        rmBaixaTituloAutomatico = new BaixaTituloAutomatico();
                                        rmBaixaTituloAutomatico.IdBoleto = x-1;
                                        rmBaixaTituloAutomatico.sacadoNome = _Sacado;
                                        rmBaixaTituloAutomatico.sacadoCNPJCPF = _cnpj;
                                        rmBaixaTituloAutomatico.NossoNumero = Nosso.ToString();
                                        rmBaixaTituloAutomatico.NumeroDocumento = _NumDoc;
                                        if (_DtCredito.ToString() == "30/12/1899")
                                        {
                                            _DtCredito = "";
                                        }
                                        rmBaixaTituloAutomatico.DataVencimento = DtVencOrigem;
                                        rmBaixaTituloAutomatico.DataCredito = _DtCredito;
                                        rmBaixaTituloAutomatico.ValorDocumento = Convert.ToDecimal(_ValDoc);
                                        rmBaixaTituloAutomatico.ValorRecebido = Convert.ToDecimal(_ValRec);
                                        rmBaixaTituloAutomatico.ValorDesconto = Convert.ToDecimal(_Desconto);
                                        rmBaixaTituloAutomatico.ValorJuros = Convert.ToDecimal(_Juros);
                                        rmBaixaTituloAutomatico.DescricaoTipoOcorrencia = _codigoRejeicao.Trim();
                                        rmBaixaTituloAutomatico.MotivoRejeicao = _motivoRej.Trim();

                                        ListaBaixados.Add(rmBaixaTituloAutomatico);

                                        _codigoRejeicao = "";
                                        _motivoRej = "";
                                    }
                                }
                            }
                        }
                        sr.Close();
                    }
                }catch( Exception exc)
                {
                    MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                
            }
            else
            {
                // A missing Retorno.ini is reported, and the method still returns true with an
                // empty ListaBaixados.
                MessageBox.Show(" O arquivo " + Caminho + "não foi localizado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            

            return true;
        }

        /// <summary>
        /// Settles one title in a single transaction on its own connection: first a payment, then a
        /// bank movement, then the receivable settlement with an audit entry. Any step that returns
        /// false rolls everything back. _IdContaPagarReceber is the nosso-número with its first
        /// character already removed.
        /// </summary>
        private static Boolean BaixaTitulo(Decimal ValorRecebido, Decimal ValorDesconto, Decimal ValorJuros, String _IdContaPagarReceber, DateTime DataCredito , string Nome , string NumeroDocumento )
        {

            try
            {                
                // Non-numeric ids are skipped before any connection is opened.
                if (UteisForms.IsInteiro(_IdContaPagarReceber) == false)
                {                   
                    return false;
                }

                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {

                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn_TRAN);
                    rmPagamentoDAO = new PagamentoDAO(conn_TRAN);
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn_TRAN);
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);

                    // The DAOs above must be built on conn_TRAN before this transaction starts,
                    // because every step below passes tran with the DAO bound to that connection.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                    // Runs first because the movement and the receipt both read
                    // rmPagamento.IdPagamento after this insert.
                    if (!geraPagamento(DataCredito, ValorRecebido, "CR"))
                    {
                        tran.Rollback();
                        return false;
                    }

                    if (!geraContaMovimentacao1para1(Convert.ToInt32(_IdContaPagarReceber), DataCredito, ValorRecebido, NumeroDocumento , Nome))
                    {
                        tran.Rollback();
                        return false;
                    }

                    if (!EfetuaRecebimento(ValorRecebido, ValorDesconto, ValorJuros, Convert.ToInt32(_IdContaPagarReceber), DataCredito))
                    {
                        tran.Rollback();
                        return false;
                    }

                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Records the credit on the boleto bank account, copying plan, revenue centre and payment
        /// form from the title. A title that is not found inserts nothing and still returns true.
        /// </summary>
        private static Boolean geraContaMovimentacao1para1(int IdContaPagarReceber, DateTime? DataLancamento, decimal Valor , string NumeroDoc , string Nome)
        {
            try
            {
                ContaPagarReceber rmContasPagarReceber = new ContaPagarReceber();

                rmContasPagarReceber = rmContaPagarReceberDAO.LocalizarRegistro(IdContaPagarReceber, tran);
                if (rmContasPagarReceber != null)
                {
                    rmContaMovimentacao = new ContaMovimentacao();
                    rmContaMovimentacao.plano_conta_id = rmContasPagarReceber.plano_conta_id;
                    rmContaMovimentacao.conta_bancaria_id = ConfiguracaoSistema.ContaBancariaIdBoleto;
                    // Links the movement to the payment written just before in the same
                    // transaction.
                    rmContaMovimentacao.pagamento_id = rmPagamento.IdPagamento;
                    rmContaMovimentacao.centro_receita_id = rmContasPagarReceber.centro_receita_id;
                    rmContaMovimentacao.centro_custo_id = 0;
                    rmContaMovimentacao.data_lancamento = DataLancamento;
                    rmContaMovimentacao.valor_credito = Valor;
                    // With no document number the title id is used instead. Example: id 123 and
                    // name "Maria" give "Recto. Aut. Tit.: 123 - Maria".
                    if (NumeroDoc.Trim() == "") { NumeroDoc = IdContaPagarReceber.ToString(); }
                    rmContaMovimentacao.observacao = "Recto. Aut. Tit.: " + NumeroDoc + " - " + Nome;
                    rmContaMovimentacao.historico_id = 2;
                    rmContaMovimentacao.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    rmContaMovimentacao.conta_pagar_receber_id = 0;
                    rmContaMovimentacao.nf_entrada_id = 0;
                    rmContaMovimentacao.nf_saida_id = 0;
                    rmContaMovimentacao.data_competencia = DataLancamento;
                    rmContaMovimentacao.conta_movimentacao_transferencia_id = 0;
                    rmContaMovimentacao.empresa_id = UteisEmpresa.IdEmpresa;
                    rmContaMovimentacao.forma_pagamento_id = rmContasPagarReceber.forma_pagamento_id;

                    rmContaMovimentacaoDAO.InserirRegistro(rmContaMovimentacao, tran);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overwrites the fields of the shared rmPagamento and inserts it in the current
        /// transaction. Errors are shown and turned into false, so BaixaTitulo can roll back.
        /// </summary>
        private static Boolean geraPagamento(DateTime DataPagamento, decimal TotalPagamento, string Tipo)
        {
            try
            {
                rmPagamento.Tipo = Tipo;
                rmPagamento.DataPagamento = DataPagamento;
                rmPagamento.Valor = TotalPagamento;
                rmPagamento.IdEmpresa = UteisEmpresa.IdEmpresa;

                rmPagamentoDAO.InserirRegistro(rmPagamento, tran);
                return true;               
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Builds a ContaPagarReceber holding only the settlement values and passes it to
        /// efetuarRecebimento. An audit row is then written in the same transaction.
        /// </summary>
        private static Boolean EfetuaRecebimento(decimal ValorRecebido, decimal ValorDesconto, decimal ValorJuros , int _IdContaPagarReceber , DateTime DataCredito)
        {
            try
            {
                ContaPagarReceber rmContasPagarReceber = new ContaPagarReceber();

                rmContasPagarReceber.valor_desconto = ValorDesconto;
                rmContasPagarReceber.valor_juros = ValorJuros;
                rmContasPagarReceber.valor_pago = ValorRecebido;
                // The current value is set to the amount actually received. Discount and interest
                // are recorded separately in the fields above.
                rmContasPagarReceber.valor_atual = ValorRecebido;
                rmContasPagarReceber.emitente_id = 0;
                rmContasPagarReceber.usuario_baixa_id = ConfigRetaguarda.IdUsuario;
                rmContasPagarReceber.data_hora_baixa = UteisForms.DataServidor();
                rmContasPagarReceber.conta_bancaria_id = ConfiguracaoSistema.ContaBancariaIdBoleto;
                rmContasPagarReceber.conta_pagar_receber_id = _IdContaPagarReceber;
                rmContasPagarReceber.data_pagamento = DataCredito;
                rmContasPagarReceber.forma_pagamento_id = 2;
                rmContasPagarReceber.local_pagamento_id = Convert.ToInt32(ConfiguracaoSistema.LocalPagamentoIdBoleto);
                rmContasPagarReceber.pagamento_id = rmPagamento.IdPagamento;

                rmContaPagarReceberDAO.efetuarRecebimento(rmContasPagarReceber, tran);


                // The audit text names the title id and the amount paid. Example: id 123 paid
                // 150.75 gives "Efetuou o recebimento  nº: 123 valor pago : 150.75", with the
                // decimal separator following the current culture.
                rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario , UteisForms.DataServidor(), "Baixa Contas Receber - Retorno Boleto", "Efetuou o recebimento  nº: " + _IdContaPagarReceber.ToString()
                            + " valor pago : " + ValorRecebido.ToString(), "Boleto", "4", UteisEmpresa.IdEmpresa, tran);
                return true;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Spins, without sleeping, until Caminho\Retorno.ini exists or 20 seconds of server time
        /// have passed.
        /// </summary>
        private static Boolean VerificaRetornoArquivo(string Caminho)
        {
            Caminho = Caminho + "\\Retorno.ini";
            TimeSpan horaInicio = UteisForms.HoraServidor();
            TimeSpan horaAtual = UteisForms.HoraServidor() - horaInicio;
            while (horaAtual < TimeSpan.Parse("00:00:20"))
            {
                if (File.Exists(Caminho))
                {
                    return true;
                }
                horaAtual = UteisForms.HoraServidor() - horaInicio;
            }


            return false;
        }

        /// <summary>
        /// Spins for two seconds of server time whatever the file state is.
        /// </summary>
        private static void AguardarGravarArquivo()
        {
            TimeSpan horaInicio = UteisForms.HoraServidor();
            TimeSpan horaAtual = UteisForms.HoraServidor() - horaInicio;
            while (horaAtual < TimeSpan.Parse("00:00:02"))
            {
                horaAtual = UteisForms.HoraServidor() - horaInicio;
            }
        }

        private static void Comandos(string Caminho, string Tipo , string ArquivoRemessa)
        {
            using (fs = File.Create(ArquivoBoletoEnt))
            {
                string comandos = "";
                if (Tipo == "L")
                {
                    comandos = "BOLETO.LimparLista";
                }
                if (Tipo == "D")
                {
                    comandos = "BOLETO.ConfigurarDados(" + Caminho + ")";
                }
                if (Tipo == "T")
                {
                    comandos = "BOLETO.IncluirTitulos(" + Caminho + ")";
                }
                if (Tipo == "I")
                {
                    comandos = "BOLETO.Imprimir";
                }
                if (Tipo == "R")
                {
                    string arquivocab;
                    // Remittance file name: bank code 237 uses "CB" plus six digits, every other
                    // bank eight digits. Example: remittance 42 gives "CB000042.rem" or
                    // "00000042.rem".
                    if (_codigoBanco == 237)
                    {
                        arquivocab = "CB" + _numero_remessa.ToString().PadLeft(6, '0') + ".rem";
                    }
                    else
                    {
                        arquivocab = _numero_remessa.ToString().PadLeft(8, '0') + ".rem";
                    }
                    
                    // Example: remittance 42 for a non-237 bank writes
                    // "BOLETO.GerarRemessa(<caminho_remessa>, 42, 00000042.rem)".
                    comandos = "BOLETO.GerarRemessa(" + ArquivoRemessa + ", " + _numero_remessa.ToString() + ", "+ arquivocab + ")";
                }
                if ( Tipo == "LR")
                {
                    comandos = "BOLETO.LerRetorno(" + Caminho + "," + ArquivoRemessa + ")";
                }
                // An unknown Tipo leaves comandos empty, and an empty line is written.
                using (writer = new StreamWriter(fs))
                {
                    writer.WriteLine(comandos);
                    writer.Close();
                    writer.Dispose();
                }
            }
        }

        /// <summary>
        /// Loads the account into the shared rmContaBancaria field, which is what callers read; the
        /// local returned here is never assigned. Errors are rethrown to the caller.
        /// </summary>
        private static ContaBancaria DadosContaBancaria(int IdContaBancaria)
        {
            ContaBancaria contaBancaria = null;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    ContaBancariaDAO rmContaBancariaConsultaDAO = new ContaBancariaDAO(conn);

                    rmContaBancaria = rmContaBancariaConsultaDAO.DadosContaBancaria(IdContaBancaria);

                    conexao.Close();
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }

            return contaBancaria;
        }

        /// <summary>
        /// Loads the title into the shared rmDadosTitulo field, which GeraRetorno reads; the
        /// returned local stays null. A non-integer id returns at once and leaves rmDadosTitulo
        /// unchanged.
        /// </summary>
        private static ContaPagarReceber DadosTitulo(String IdContaReceber)
        {
            ContaPagarReceber rmContaPagarReceber = null;
            try
            {
                if (UteisForms.IsInteiro(IdContaReceber) == false)
                {
                    return null;
                }
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    ContaPagarReceberDAO rmContaPagarReceberConsultaDAO = new ContaPagarReceberDAO(conn);

                    rmDadosTitulo = rmContaPagarReceberConsultaDAO.DadosTitulo(Convert.ToInt32(IdContaReceber));

                    conexao.Close();
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return rmContaPagarReceber;
        }

        /// <summary>
        /// Deletes the response, cedente and titles files. ent.txt is kept because Comandos
        /// recreates it for every command. Errors are shown, not thrown.
        /// </summary>
        private static void ApagaArquivos()
        {
            try
            {
                if (File.Exists(ArquivoBoletoSai))
                {
                    File.Delete(ArquivoBoletoSai);
                }
                if (File.Exists(ArquivoCedente))
                {
                    File.Delete(ArquivoCedente);
                }
                if (File.Exists(ArquivoTitulo))
                {
                    File.Delete(ArquivoTitulo);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Removes only sai.txt between commands, so the next wait starts from a clean state.
        /// </summary>
        private static void ApagaArquivoSaida()
        {
            try
            {
                if (File.Exists(ArquivoBoletoSai))
                {
                    File.Delete(ArquivoBoletoSai);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Deletes the given file if it exists. Errors are shown, not thrown.
        /// </summary>
        private static void ApagaArquivoRetorno(string arquivo)
        {
            try
            {
                if (File.Exists(arquivo))
                {
                    File.Delete(arquivo);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
    
        /// <summary>
        /// Builds the comma-separated id list of unprinted boleto receivables for one outgoing
        /// invoice, in the format ImprimeBoleto expects. Example: ids 12, 13 and 14 with a count of
        /// 3 give "12 , 13 , 14".
        /// </summary>
        public static string RetornaCondicaoInBoletos(int IdNfSaida)
        {           
            string _condicao = "";
            // IdNfSaida is an int, so the text concatenated here can only be digits.
            string _Where = " WHERE nf_saida_id = " + IdNfSaida.ToString() + " AND tipo_documento_id = 1 AND boleto_impresso = 'N' ";
            int x = 1;
            int TotalRegistros = TotalTitulos(IdNfSaida);

            using (SqlConnection conn = new ConexaoSql().Open())
            {
                ContaPagarReceberDAO rmContaPagarReceber = new ContaPagarReceberDAO(conn);
                foreach (ContaPagarReceber rmContaPagarIn in  rmContaPagarReceber.TodosRegistros(_Where, null))
                {
                    // The separator depends on the count from TotalTitulos. That count ignores
                    // boleto_impresso, so it can exceed the rows read here; the trailing " , "
                    // then left after the last id becomes an empty token that ListaIdsSegura
                    // discards.
                    if (x < TotalRegistros) {
                        _condicao = _condicao + rmContaPagarIn.conta_pagar_receber_id.ToString() + " , ";
                    } else
                    {
                        _condicao = _condicao + rmContaPagarIn.conta_pagar_receber_id.ToString();
                    }
                    x = x + 1;
                }
            }

            return _condicao;
        }

        /// <summary>
        /// Counts the invoice's boleto receivables with a parameterized query. Printed and
        /// unprinted titles are both counted. Errors are rethrown.
        /// </summary>
        private static int TotalTitulos(int IdNfSaida)
        {
            string _Sql = "SELECT COUNT(*) AS qtde FROM conta_pagar_receber (NOLOCK) WHERE nf_saida_id = @nf_saida_id AND tipo_documento_id = 1 ";

            int TotalRegistros = 0;

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ContaPagarReceberDAO rmContaPagarReceber = new ContaPagarReceberDAO(conn);
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = _Sql;
                        cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;

                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.HasRows)
                            {
                                dr.Read();
                                // COUNT(*) always returns one row. The null check only guards
                                // GetInt32.
                                TotalRegistros = dr.IsDBNull(0) ? 0 : dr.GetInt32(0);
                            }
                        }
                    }
                }
            }catch (Exception exc)
            {
                throw exc;
            }

            return TotalRegistros;
        }
    }
}
