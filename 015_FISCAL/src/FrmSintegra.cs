/*
 * Builds a fixed-width text file of fiscal records for the current company and a chosen period,
 * one record type after another, on a BackgroundWorker while a timer shows progress.
 * btnGerar_Click checks the form, renumbers entry invoice items in the database, loads the company
 * row, resets the counters and starts the worker, whose GeraArquivo calls the record writers in a
 * fixed order. registro10 creates the file at CaminhoGerado and every later writer appends to that
 * path, so the header must come first, and Registro90 must come last because it writes the
 * per-type line counts the others accumulated. The worker and the UI share state through fields:
 * progress text and elapsed time are written by the worker and shown by timer1_Tick, and
 * CancelaOperacao turns a pending cancel into an early return.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

using POJOS;
using DAO;
using DB;
using UTEIS;
using BLL;


namespace FISCAL
{
    public partial class FrmSintegra : Form
    {

        /// <summary>
        /// Company row loaded by DadosEmpresa before the worker starts; registro10, Registro11 and
        /// Registro90 read its CNPJ, IE, name and address fields from here.
        /// </summary>
        private Empresa rmEmpresa;
        private SintegraBll sintegraBLL = new SintegraBll();
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private SqlTransaction tran;
        /// <summary>
        /// Stream created by registro10 for the header; the StreamWriter wrapped around it closes
        /// it when that writer is disposed.
        /// </summary>
        private FileStream fs;
        /// <summary>
        /// Shared writer variable reassigned by every record method; each use opens, writes one
        /// line and disposes, so no file handle stays open between lines.
        /// </summary>
        private StreamWriter writer;
        private string NomeEmpresa = "";
        /// <summary>
        /// Output folder beside the executable; FrmSintegra_Load creates it and registro10 places
        /// the generated file inside it.
        /// </summary>
        private string Pasta = Application.StartupPath+"\\Sintegra";
        /// <summary>
        /// Full path of the file being built, set by registro10 from folder, company name and both
        /// dates without slashes; every later record method appends to this path.
        /// </summary>
        private string CaminhoGerado = "";
        /// <summary>
        /// Error log deleted by ApagaLog at the start of each run, appended to by registro10, and
        /// opened by RunWorkerCompleted when tErros is above zero.
        /// </summary>
        private string LogErros = Application.StartupPath+"\\LogSintegra.txt";
        /// <summary>
        /// Progress text written on the worker thread and copied into the status bar by
        /// timer1_Tick.
        /// </summary>
        private string MensagemProcesando = "";
        /// <summary>
        /// DoWork arguments kept so CancelaOperacao can set Cancel from inside the record methods,
        /// which makes RunWorkerCompleted receive e.Cancelled as true.
        /// </summary>
        private DoWorkEventArgs Evento;
        /// <summary>
        /// Selected purpose index as text, written as the last field of the record 10 line; for
        /// example "Normal" at index 1 gives "1".
        /// </summary>
        private string Finalidade = "";
        
        /// <summary>
        /// Number of problems logged during one run; reset in btnGerar_Click and tested in
        /// RunWorkerCompleted to choose between the warning and the success message.
        /// </summary>
        private int tErros;
        /// <summary>
        /// Row counter that each record method restarts at 1 and raises after every line; only used
        /// in the progress text.
        /// </summary>
        private int iArquivos;
        
        /// <summary>
        /// Company id copied from UteisEmpresa when generation is confirmed and passed to every BLL
        /// query.
        /// </summary>
        private int IdEmpresa;

        /// <summary>
        /// Lines written per record type, reset by IniciaContador. Registro90 writes them into the
        /// totals line and Total_Reg99 sums them; rows from both Registro61 and Registro61R add to
        /// ContReg61.
        /// </summary>
        private int ContReg10;
        private int ContReg11;
        private int ContReg50;
        private int ContReg54;
        private int ContReg60;
        private int ContReg61;
        private int ContReg75;
        private int ContReg70;
        private int ContReg74;
        private int ContReg99;

        /// <summary>
        /// vInicio is the server time when generation starts and vFim the latest server time read
        /// in a row loop; vTempo is their difference. The fields are nullable, so the difference is
        /// null if either read is null.
        /// </summary>
        private TimeSpan? vInicio;
        private TimeSpan? vFim;
        private TimeSpan? vTempo;

        


        public FrmSintegra()
        {
            InitializeComponent();
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Disposing the form closes and destroys its window.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Makes sure the output folder exists, defaults the period to the current month and
        /// preselects index 1, "Normal", so a first click passes the purpose check.
        /// </summary>
        private void FrmSintegra_Load(object sender, EventArgs e)
        {
            UteisForms.CriarPasta(Pasta);
            ctl_data_inicial.Value = UteisForms.PrimeiroDiaMes();
            ctl_data_final.Value = UteisForms.UltimoDiaMes();
            ctl_finalidade.SelectedIndex = 1;
        }

        /// <summary>
        /// Each check shows a message and returns before any state changes: valid start date, valid
        /// end date, non-empty purpose, then structure and nature codes whose configured value "-1"
        /// triggers the request to register them.
        /// </summary>
        private void btnGerar_Click(object sender, EventArgs e)
        {


            if (!UteisForms.IsDate(ctl_data_inicial.Text))
            {
                MessageBox.Show("Data inicial não é válida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }


            if (!UteisForms.IsDate(ctl_data_final.Text))
            {
                MessageBox.Show("Data final não é válida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }


            // Items 0 and 4 of the purpose list are empty strings, so choosing either leaves Text
            // empty and stops here.
            if (ctl_finalidade.Text == "")
            {
                MessageBox.Show("Tem que existir uma finalidade!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (ConfiguracaoSistema.CodigoEstruturaSintegra == "-1"){ 
               
                MessageBox.Show("Favor cadastrar o Código da Estrutura na configurações do sistema na aba SINTEGRA!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            } 
          
            if (ConfiguracaoSistema.CodigoNaturezaSintegra == "-1"){ 
               
                MessageBox.Show("Favor cadastrar o Código da Natureza na configurações do sistema na aba SINTEGRA!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }  

            // A period starting in December or ending in January without the movement option only
            // shows a warning; there is no return, so the flow goes on to the confirmation.
            if (Convert.ToDateTime(ctl_data_inicial.Text).Month == 12 || Convert.ToDateTime(ctl_data_final.Text).Month == 1)
            {
                if (!ctl_inventario.Checked)
                {
                    MessageBox.Show("Registro 74 Obrigatorio (INVENTÁRIO) !\n Registro adotado pelo Estado da Bahia a partir de dezembro de 2001.  \n; Deve ser informado duas vezes por ano, no arquivo referente \n ao último mês do exercício, repetindo os mesmos dados *\n no arquivo do primeiro mês do exercício seguinte. ", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                 }
            }


            // After confirmation these steps run on the UI thread in this order, and the worker
            // started last reads the fields they set: IdEmpresa, NomeEmpresa, Finalidade and
            // rmEmpresa.
            if (MessageBox.Show("Confirma a geração do Arquivo ? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                // Runs synchronously on the UI thread, so the form does not respond until every
                // entry item has been renumbered.
                CorrigirNumeroItens();
                IdEmpresa = UteisEmpresa.IdEmpresa;
                NomeEmpresa = UteisEmpresa.RazaoSocial;
                // Uses the list index, not the text: "Retificação total de arquivo" at index 2
                // gives "2", "Desfazimento" at index 5 gives "5".
                Finalidade = Convert.ToString(ctl_finalidade.SelectedIndex);
                // If the lookup fails the message is shown inside DadosEmpresa and the steps below
                // still run.
                DadosEmpresa(IdEmpresa);
                // The timer is started here but cannot tick before this handler returns, so vTempo
                // is already set by the first tick.
                timer1.Enabled = true;
                btnGerar.Enabled = false;
                btnCancelar.Enabled = true;
                ApagaLog();
                tErros = 0;
                IniciaContador();
                 
                // Both reads take the server time, so the shown elapsed time starts near zero;
                // each row in the record loops refreshes vFim and vTempo.
                vInicio = UteisForms.HoraServidor();
                vFim = UteisForms.HoraServidor();
                vTempo = vFim - vInicio;

                backgroundWorker1.RunWorkerAsync();
            }
        }

         /// <summary>
         /// Zeroes every per-type line counter so totals from an earlier run in the same form do
         /// not carry into the new totals line.
         /// </summary>
         private void IniciaContador()
         {
             ContReg10 = 0;
             ContReg11 = 0;
             ContReg50 = 0;
             ContReg54 = 0;
             ContReg60 = 0;
             ContReg61 = 0;
             ContReg75 = 0;
             ContReg70 = 0;
             ContReg74 = 0;
             ContReg99 = 0;
         }

         /// <summary>
         /// Loads the company row into rmEmpresa; on an exception the message is shown and
         /// rmEmpresa keeps whatever value it had before.
         /// </summary>
         private void DadosEmpresa(int CodEmpresa)
         {
             try
             {
                  rmEmpresa = sintegraBLL.LocalizarEmpresa(CodEmpresa);

             }
             catch (Exception ex)
             {
                 MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
             }
         }

        /// <summary>
        /// Removes the previous run's log so RunWorkerCompleted only opens errors from this run.
        /// </summary>
        private void ApagaLog()
        {
            if(File.Exists(LogErros)){
                File.Delete(LogErros);
            }
        }

        /// <summary>
        /// Runs on the worker thread. Exceptions from GeraArquivo are caught and shown here, so
        /// they do not reach RunWorkerCompleted as e.Error.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                // Stored before GeraArquivo runs so CancelaOperacao can set Cancel on this same
                // event argument.
                Evento = e;
                GeraArquivo(IdEmpresa);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            
        }

        /// <summary>
        /// Writes the record types in a fixed order: 10, 11, 50, 54, 61, 61R, 70, optional 74, 75,
        /// then 90. The header must come first because it creates the file, and the totals line
        /// last because it reads the counters the others raised.
        /// </summary>
        private void GeraArquivo(int IdEmpresa)
        {
            registro10();
            Registro11();

            // CancelaOperacao returns false when a cancel is pending, so each of these checks
            // returns early and the file keeps only the lines already appended.
            if (!CancelaOperacao())
            {
                return;
            }
            
            Registro50();
             
             if (!CancelaOperacao())
             {
                 return;
             }

            Registro54();
            
            if (!CancelaOperacao())
            {
                return;
            }

            Registro61();
            if (!CancelaOperacao())
            {
                return; 
            }
            Registro61R();
            if (!CancelaOperacao())
            {
                return;
            }

            Registro70();
            if (!CancelaOperacao())
            {
                return;
            }
            

            // Record 74 lines are written only when one of the two inventory options is chosen.
            if (!ctl_sem_inventario.Checked)
            {
                Registro74();
                if (!CancelaOperacao())
                {
                    return;
                }
            }

            Registro75();

            

            if (!CancelaOperacao())
            {
                return;
            }

            // Reached only when no cancel was pending at any check, so a cancelled file has no
            // totals line.
            Registro90();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Once the worker is told to cancel, Gerar is enabled again right away, even before
            // the worker has actually stopped.
            if (backgroundWorker1.IsBusy)
            {
                // Notify the worker thread that a cancel has been requested.
                // The cancel will not actually happen until the thread in the
                // DoWork checks the worker thread pending operation.CancellationPending flag.
                backgroundWorker1.CancelAsync();
                btnCancelar.Enabled = false;
                btnGerar.Enabled = true;
            }
        }

        /// <summary>
        /// Starts a fresh file and writes its single header line. A company name longer than 35
        /// characters is cut, e.g. 40 characters keep the first 35, and shorter names are padded
        /// with spaces to 35.
        /// </summary>
        private void registro10()
        {
            CaminhoGerado = "";       
            iArquivos = 1;
            string Registro = "10";
            string CNPJ = rmEmpresa.cnpj;
            string IE = rmEmpresa.ie;
            string RazaoSocial = "";
            if (rmEmpresa.razao_social.Length <= 35)
            {
                RazaoSocial = rmEmpresa.razao_social;
            }

            if (rmEmpresa.razao_social.Length > 35)
            {
                RazaoSocial = rmEmpresa.razao_social.Substring(0, 35);
            }

            string Cidade = rmEmpresa.cidade;
            string SiglaEstado = rmEmpresa.estado;
            string Telefone = rmEmpresa.telefone;
            // Slashes are removed from the picker text before FormataDataSintegra builds the date
            // field.
            string DataInicial = ctl_data_inicial.Text.Replace("/","");
            string DataFinal = ctl_data_final.Text.Replace("/","");
            string CodigoEstrutura = ConfiguracaoSistema.CodigoEstruturaSintegra;
            string CodigoNatureza = ConfiguracaoSistema.CodigoNaturezaSintegra;

            // An empty code is logged and counted but does not stop generation; RunWorkerCompleted
            // later reports the errors and opens the log.
            if (ConfiguracaoSistema.CodigoEstruturaSintegra == "")
            {
                UteisForms.ArquivoLog(LogErros, "Código da Identificação da Estrutura do Arquivo Magnético não definido em parametros");
                tErros = tErros + 1;
            }
            if (ConfiguracaoSistema.CodigoNaturezaSintegra == "")
            {
                UteisForms.ArquivoLog(LogErros, "Código da Identificação da Natureza das Operações não definido em parametros");
                tErros = tErros + 1;
            }

            // The file name joins company name and both dates without slashes, so running again
            // for the same company and period targets the same path.
            CaminhoGerado = Pasta + "\\" + NomeEmpresa + "-" + ctl_data_inicial.Text.Replace("/", "") + "-" + ctl_data_final.Text.Replace("/", "") + ".txt";
            // criar arquivo.........
            UteisForms.ApagaArquivo(CaminhoGerado); 
            // File.Create replaces any existing file; disposing the writer at the end of the using
            // block also closes fs.
            fs = File.Create(CaminhoGerado);
            using (writer = new StreamWriter(fs))
            {
                // Field order is record code, CNPJ, IE padded to 14, name padded to 35, city
                // padded to 30, state, telephone left-padded with spaces to 10, both dates, both
                // codes and the purpose index.
                writer.WriteLine(Registro + CNPJ + IE.PadRight(14, ' ') + RazaoSocial.PadRight(35, ' ') + Cidade.PadRight(30, ' ') + SiglaEstado + Telefone.PadLeft(10, ' ') + UteisForms.FormataDataSintegra(DataInicial) + UteisForms.FormataDataSintegra(DataFinal) + CodigoEstrutura + CodigoNatureza + Finalidade);
                writer.Close();
                writer.Dispose();
            }
            ContReg10 = ContReg10 + 1; 
            MensagemProcesando = "Processando... REGISTRO 10 " + Convert.ToString(iArquivos);
        }

        /// <summary>
        /// Appends the single address line. Street is cut to 34 characters, number is left-padded
        /// with zeros to 5 (e.g. "12" becomes "00012") and telephone is left-padded with zeros to
        /// 12.
        /// </summary>
        private void Registro11()
        {
            iArquivos = 1;
            string Linha = "";
            string Registro = "11";
            string Logradouro = "";
            if (rmEmpresa.logradouro.Length <= 34)
            {
                Logradouro = rmEmpresa.logradouro;
            }

            if (rmEmpresa.logradouro.Length > 34)
            {
                Logradouro = rmEmpresa.logradouro.Substring(0, 34);
            } 

            string Numero = rmEmpresa.numero;
            string Complemento = rmEmpresa.complemento;
            string Bairro = rmEmpresa.bairro;
            string Cep = rmEmpresa.cep;
            string Contato = "FULANO";
            string Telefone = rmEmpresa.telefone;
            Linha = Registro + Logradouro.PadRight(34, ' ') + Numero.PadLeft(5, '0') + Complemento.PadRight(22, ' ') + Bairro.PadRight(15, ' ') + Cep.PadRight(8, ' ') + Contato.PadRight(28, ' ') + Telefone.PadLeft(12, '0');
                 
            // File.AppendText opens the file created by registro10, writes at its end and closes
            // it when disposed.
            using (writer = File.AppendText(CaminhoGerado))
            {
                 writer.WriteLine(Linha); 
                 writer.Close();
                 writer.Dispose(); 
            } 
            MensagemProcesando = "Processando... REGISTRO 11 " + Convert.ToString(iArquivos);
            ContReg11 = ContReg11 + 1;
        }
               
        /// <summary>
        /// Writes one line per row that sintegraBLL.Registro50 returns for the company and period,
        /// refreshing elapsed time and checking for cancel before each row.
        /// </summary>
        private void Registro50()
        {
            iArquivos = 1;
            ArrayList ListaRegistro = new ArrayList();
            string Linha = "";
            string Registro = "";
            string CNPJ = "";
            string IE = "";
            string DataEmissao = "";
            string Estado = "";
            string Modelo = "";
            string Serie = "";
            string NumeroNota = "";
            string Cfop = "";
            string Tipo = "";
            string ValorNf = "";
            string BaseIcms = "";
            string ValorIcms = "";
            string Isentas_Outras = "0000000000000";
            string ValorDespesas = "";
            string Aliquota = "";
            string Situacao = "";
            
            try
            {
               
                foreach (NfSaida n in sintegraBLL.Registro50(Convert.ToString(IdEmpresa), ctl_data_inicial.Text, ctl_data_final.Text))
                {

                    vFim = UteisForms.HoraServidor();
                    vTempo = vFim - vInicio;

                    // Checked per row, so a cancel stops partway through this record type; the
                    // break leaves the loop and GeraArquivo's next check returns.
                    if (!CancelaOperacao())
                    {
                        break;
                    }

                    Linha = "";
                    Registro = "50";
                    CNPJ = n.cpfcnpj;
                    // An empty state registration is written as "ISENTO", then padded with spaces
                    // to 14.
                    if (n.IE == "")
                    {
                        IE = "ISENTO";
                    }
                    else
                    {
                        IE =n.IE;
                    }

                    DataEmissao = UteisForms.FormataDataSintegra(Convert.ToString(n.data_emissao));
                    Estado = n.Estado;
                    Modelo = n.modelo;
                    Serie = n.serie;
                    // Series "0" is written as blank, which PadRight turns into three spaces.
                    if (Serie == "0")
                    {
                        Serie = "";
                    }

                    NumeroNota = Convert.ToString(n.numero_nota);
                    // Keeps the last 6 digits of a longer number: "1234567" has length 7, so tam
                    // is 1 and Substring(1, 6) gives "234567"; shorter numbers are left-padded
                    // with zeros to 6 later.
                    if (NumeroNota.Length > 6)
                    {
                        int tam = NumeroNota.Length - 6 ;
                        NumeroNota = Convert.ToString(n.numero_nota).Substring(tam, 6);
                    }
                    else
                    {
                        NumeroNota=Convert.ToString(n.numero_nota);
                    }

                    Cfop = n.cfop;
                    // A row whose Tipo is "E" is written as "T"; every other value, including
                    // empty, is written as "P".
                    if (n.Tipo == "E")
                    {
                        Tipo = "T";
                    }
                    else
                    {
                        Tipo = "P"; 
                    }

                    // Convert.ToString uses the current culture; where the decimal separator is a
                    // comma, 1234,56 becomes "123456", and PadLeft(13, '0') later gives
                    // "0000000123456".
                    ValorNf = Convert.ToString(n.valor_nf).Replace(",", "");
                    BaseIcms = Convert.ToString(n.base_icms).Replace(",", "");
                    ValorIcms = Convert.ToString(n.valor_icms).Replace(",", "");
                    Isentas_Outras = "0000000000000";
                    ValorDespesas = Convert.ToString(n.valor_despesas).Replace(",", "");
                    Aliquota = Convert.ToString(n.aliquota).Replace(",", "");

                   
                    // Status 100 gives "N" and 101 gives "S"; any other status leaves Situacao as
                    // the previous row set it, or empty on the first row.
                    if (n.status_sefaz == 100)
                    {
                        Situacao = "N";
                    }

                    if (n.status_sefaz == 101)
                    {
                        Situacao = "S";
                    }



                    // CNPJ left-padded with zeros to 14, IE padded to 14, date, state, model,
                    // series padded to 3, note number padded to 6, CFOP, T/P flag, five 13-digit
                    // amounts, a 4-digit rate and the situation flag.
                    Linha = Registro + CNPJ.PadLeft(14, '0') + IE.PadRight(14, ' ') + DataEmissao + Estado.PadLeft(2, ' ') + Modelo + Serie.PadRight(3, ' ') + NumeroNota.PadLeft(6, '0') + Cfop + Tipo + ValorNf.PadLeft(13, '0') + BaseIcms.PadLeft(13, '0') + ValorIcms.PadLeft(13, '0') + Isentas_Outras.PadLeft(13, '0') + ValorDespesas.PadLeft(13, '0') + Aliquota.PadLeft(4, '0') + Situacao;


                    // Each row opens, appends and closes the file, so a cancel or exception leaves
                    // every earlier line on disk.
                    using (writer = File.AppendText(CaminhoGerado))
                    {
                     writer.WriteLine(Linha);
                     writer.Close();
                     writer.Dispose(); 
                    }
                    MensagemProcesando = "Processando... REGISTRO 50 " + Convert.ToString(iArquivos);
                    ContReg50 = ContReg50 + 1; 
                    iArquivos = iArquivos + 1;
                }
                
            }
            catch (Exception EX)
            {
                // An exception ends only this record type; nothing is rethrown, so GeraArquivo
                // goes on with the next type.
                MessageBox.Show(EX.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            
        }
              
        /// <summary>
        /// Writes one item line per row from sintegraBLL.Registro54, using the same note number and
        /// series rules as Registro50.
        /// </summary>
        private void Registro54()
        {
            iArquivos = 1;
            ArrayList ListaRegistro = new ArrayList();
            string Linha = "";
            string Registro = "";
            string CNPJ = "";
            string Modelo = "";
            string Serie = "";
            string NumeroNota = "";
            string Cfop = "";
            string Cst = "";
            string NumeroItem = "";
            string CodigoProduto = "";
            string Quantidade = "";
            string ValorNota = "";
            string Desconto = "";
            string BaseIcms = "";
            string BaseIcmsSt = "";
            string ValorIpi = "";
            string Aliquota = "";

            try
            {
                foreach (NfSaida n in sintegraBLL.Registro54(Convert.ToString(IdEmpresa), ctl_data_inicial.Text, ctl_data_final.Text))
                {

                    vFim = UteisForms.HoraServidor();
                    vTempo = vFim - vInicio;

                    if (!CancelaOperacao())
                    {
                        break;
                    }
                    string lnf = Convert.ToString(n.numero_nota);

                    Linha = "";
                    Registro = "54";
                    CNPJ = n.cpfcnpj;
                    Modelo = n.modelo;
                    Serie = n.serie;
                    if (Serie == "0")
                    {
                        Serie = "";
                    }

                    NumeroNota = Convert.ToString(n.numero_nota);
                    if (NumeroNota.Length > 6)
                    {
                        int tam = NumeroNota.Length - 6;
                        NumeroNota = Convert.ToString(n.numero_nota).Substring(tam, 6);
                    }
                    else
                    {
                        NumeroNota = Convert.ToString(n.numero_nota);
                    }

                    Cfop = n.cfop;
                    Cst = n.cst;
                    NumeroItem = Convert.ToString(n.numero_item);
                    CodigoProduto = Convert.ToString(n.produto_id);
                    Quantidade = Convert.ToString(n.quantidade).Replace(",","");
                    ValorNota = Convert.ToString(n.valor_nf).Replace(",","");

                    // Desconto takes the discount when it is positive, otherwise the expenses when
                    // positive, otherwise twelve zeros; a row with discount 0 and expenses 5,00
                    // writes the expenses.
                    if (n.valor_desconto > 0)
                    {
                       Desconto = Convert.ToString(n.valor_desconto).Replace(",", "");
                    }
                    else
                        if (n.valor_despesas > 0)
                        {
                        Desconto = Convert.ToString(n.valor_despesas).Replace(",", "");
                        }
                        else
                        {
                            Desconto = "000000000000";
                        }
                    BaseIcms = Convert.ToString(n.base_icms).Replace(",", "");
                    BaseIcmsSt = Convert.ToString(n.base_icms_st).Replace(",", "");
                    ValorIpi = Convert.ToString(n.valor_ipi).Replace(",", "");
                    Aliquota = Convert.ToString(n.aliquota).Replace(",", "");
                    
                    // Item number padded to 3 and product code padded to 14, quantity padded to
                    // 11, and the six amounts padded to 12 digits each, then a 4-digit rate.
                    Linha = Registro + CNPJ.PadLeft(14, '0') + Modelo + Serie.PadRight(3, ' ') + NumeroNota.PadLeft(6, '0') + Cfop + Cst + NumeroItem.PadLeft(3, '0') + CodigoProduto.PadLeft(14, '0') + Quantidade.PadLeft(11, '0') + ValorNota.PadLeft(12, '0') + Desconto.PadLeft(12, '0') + BaseIcms.PadLeft(12, '0') + BaseIcmsSt.PadLeft(12, '0') + ValorIpi.PadLeft(12, '0') + Aliquota.PadLeft(4, '0');


                    using (writer = File.AppendText(CaminhoGerado))
                    {
                     writer.WriteLine(Linha);
                     writer.Close();
                     writer.Dispose(); 
                    }
                    MensagemProcesando = "Processando... REGISTRO 54 " + Convert.ToString(iArquivos);
                    iArquivos = iArquivos + 1;
                    ContReg54 = ContReg54 + 1;

                }
            }
            catch (Exception EX)
            {
                MessageBox.Show(EX.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Writes one line per row from sintegraBLL.Registro61, giving each document range its
        /// first and last numbers and its amounts.
        /// </summary>
        private void Registro61()
        {
            iArquivos = 1;
            ArrayList ListaRegistro = new ArrayList();
            string Linha = "";
            string Registro = "";
            string DataEmissao = "";
            string Modelo = "";
            string Serie = "";
            string SubSerie ="";
            string NumeroInicial = "";
            string NumeroFinal = "";
            string ValorNota = "";
            string BaseIcms = "";
            string ValorIcms = "";
            string Isentas_Outras = "0000000000000";
            string ValorDespesas = "";
            string Aliquota = "";
            string Emitida = " ";
            
            try
            {

                foreach (NfSaida n in sintegraBLL.Registro61(Convert.ToString(IdEmpresa), ctl_data_inicial.Text, ctl_data_final.Text))
                {

                    vFim = UteisForms.HoraServidor();
                    vTempo = vFim - vInicio;

                    if (!CancelaOperacao())
                    {
                        break;
                    }

                    Linha = "";
                    Registro = "61";
                    DataEmissao = UteisForms.FormataDataSintegra(Convert.ToString(n.data_emissao));
                    Modelo = n.modelo;
                    Serie = n.serie;
                    SubSerie = n.subserie;
                    NumeroInicial = Convert.ToString(n.numero_inicial);
                    NumeroFinal = Convert.ToString(n.numero_final);
                   
            
                    ValorNota = Convert.ToString(n.valor_nf).Replace(",", "");
                    BaseIcms = Convert.ToString(n.base_icms).Replace(",", "");
                    ValorIcms = Convert.ToString(n.valor_icms).Replace(",", "");
                    Isentas_Outras = "0000000000000";
                    ValorDespesas = Convert.ToString(n.valor_despesas).Replace(",", "");
                    Aliquota = Convert.ToString(n.aliquota).Replace(",", "");

                   // Emitida is a single space, so PadRight(28) fills a 28-space block after the
                   // code and PadRight(1) leaves one trailing space; series and subseries are
                   // left-padded with zeros, not spaces, and ValorIcms gets 12 digits while the
                   // other amounts get 13.
                   Linha = Registro + Emitida.PadRight(28, ' ') + DataEmissao + Modelo + Serie.PadLeft(3, '0') + SubSerie.PadLeft(2, '0') + NumeroInicial.PadLeft(6, '0') + NumeroFinal.PadLeft(6, '0') + ValorNota.PadLeft(13, '0') + BaseIcms.PadLeft(13, '0') + ValorIcms.PadLeft(12, '0') + Isentas_Outras.PadLeft(13, '0') + ValorDespesas.PadLeft(13, '0') + Aliquota.PadLeft(4, '0') + Emitida.PadRight(1, ' '); 

                     

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                     writer.WriteLine(Linha);
                     writer.Close();
                     writer.Dispose(); 
                    }

                    MensagemProcesando = "Processando... REGISTRO 61 " + Convert.ToString(iArquivos);
                    iArquivos = iArquivos + 1;
                    ContReg61 = ContReg61 + 1;

                }
            }
            catch (Exception EX)
            {
                MessageBox.Show(EX.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
         
        /// <summary>
        /// Writes one product line per row from sintegraBLL.Registro75, passing the period, the
        /// inventory date and the inventory option to the query.
        /// </summary>
        private void Registro75()
        {

            iArquivos = 1;
            ArrayList ListaRegistro = new ArrayList();
            string Linha = "";
            string Registro = "";
            string DataInicial = ctl_data_inicial.Text.Replace("/", "");
            string DataFinal = ctl_data_final.Text.Replace("/", "");
            string CodigoProduto = "";
            string Ncm = "";
            string NomeProduto = "";
            string Unidade = "";
            string ReducaoByPisCofins = "00000";
            string Aliquota = "";
            string BaseSt = "00000";
            string Aliquota_Ipi_Reducao = "0000000000000";

            try
            {
                // "A" for the movement option, "T" for the inventory option and empty when "Sem
                // Inventário" is selected.
                string es = "";
                if (ctl_inventario.Checked)
                { 
                    es = "A"; 
                }
                if (ctl_tabela_temporaria.Checked)
                { 
                    es = "T"; 
                }
               
                string dt = "";
                // The inventory date is passed only when it parses as a date; otherwise an empty
                // string goes to the query.
                if (UteisForms.IsDate(ctl_data_inventario.Text))
                {
                    dt = ctl_data_inventario.Text;
                }
                else
                {
                    dt = "";
                }

                foreach (NfSaida n in sintegraBLL.Registro75(Convert.ToString(IdEmpresa), ctl_data_inicial.Text, ctl_data_final.Text, dt, es))
                {
                    vFim = UteisForms.HoraServidor();
                    vTempo = vFim - vInicio;

                    if (!CancelaOperacao())
                    {
                        break;
                    }

                    Linha = "";
                    Registro = "75";
                    CodigoProduto = Convert.ToString(n.produto_id);
                    Ncm = n.ncm;
                    // Special characters are removed first, then the name is cut to 48 characters
                    // and later padded with spaces to 53.
                    NomeProduto = UteisForms.removeCaracteresEspeciais(n.nome_produto);
                    if(NomeProduto.Length > 48){
                        NomeProduto = NomeProduto.Substring(0, 48);
                    }
                    
                    Unidade = n.unidade;
                    ReducaoByPisCofins = "00000";
                    Aliquota = Convert.ToString(n.aliquota).Replace(",", "");
                    BaseSt = "00000";
                    Aliquota_Ipi_Reducao = "0000000000000";

                    // Both period dates repeat on every product line, followed by product code
                    // padded to 14, NCM, name, unit padded to 6 and the fixed reduction, rate,
                    // base and IPI fields.
                    Linha = Registro + UteisForms.FormataDataSintegra(DataInicial) + UteisForms.FormataDataSintegra(DataFinal) + CodigoProduto.PadLeft(14, '0') + Ncm + NomeProduto.PadRight(53, ' ') + Unidade.PadRight(6, ' ') + ReducaoByPisCofins.PadLeft(5, '0') + Aliquota.PadLeft(4, '0') + BaseSt.PadLeft(5, '0') + Aliquota_Ipi_Reducao.PadLeft(13, '0');
                    

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                     writer.WriteLine(Linha);
                     writer.Close();
                     writer.Dispose();   
                    }

                    MensagemProcesando = "Processando... REGISTRO 75 " + Convert.ToString(iArquivos);
                    iArquivos = iArquivos + 1;
                    ContReg75 = ContReg75 + 1;
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show(EX.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Writes one summary line per product row from sintegraBLL.Registro61R, identified by the
        /// month and year of the start date.
        /// </summary>
        private void Registro61R()
        {

            iArquivos = 1;
            ArrayList ListaRegistro = new ArrayList();
            string Linha = "";
            string Registro = "";
            string Mes = "";
            string Ano = "";
            string DataInicial = ctl_data_inicial.Text.Replace("/", "");
            string DataFinal = ctl_data_final.Text.Replace("/", "");
            string CodigoProduto = "";
            string Aliquota = "";
            string ValorMercadoria = "";
            string Quantidade = "";
            string BaseIcms = "";
            string ValorIcms = "";
            string Reducao = "";

            try
            {
             
                foreach (NfSaida n in sintegraBLL.Registro61R(Convert.ToString(IdEmpresa), ctl_data_inicial.Text, ctl_data_final.Text))
                {
                    vFim = UteisForms.HoraServidor();
                    vTempo = vFim - vInicio;

                    if (!CancelaOperacao())
                    {
                        break;
                    }

                    Linha = "";
                    // Month and year come from the start date only: a start date in month 3 gives
                    // Mes "03", and the year is written with four digits.
                    Mes = Convert.ToDateTime(ctl_data_inicial.Text).Month.ToString().PadLeft(2,'0');
                    Ano = Convert.ToDateTime(ctl_data_inicial.Text).Year.ToString(); 
                    Registro = "61R";
                    CodigoProduto = Convert.ToString(n.produto_id);
                    Aliquota = Convert.ToString(n.aliquota).Replace(",", "");
                    ValorMercadoria = Convert.ToString(n.valor_produtos).Replace(",", "");
                    Quantidade = Convert.ToString(n.quantidade).Replace(",", "");
                    // These three stay empty, so ValorIcms is written as 16 zeros and Reducao as
                    // 54 spaces.
                    BaseIcms = "";
                    ValorIcms = "";
                    Reducao = "";

                    // Quantity padded to 13, goods value to 16, ICMS to 16 and rate to 4 digits
                    // after the code, month, year and product code.
                    Linha = Registro + Mes + Ano + CodigoProduto.PadLeft(14, '0') + Quantidade.PadLeft(13, '0') + ValorMercadoria.PadLeft(16, '0') + ValorIcms.PadLeft(16, '0') + Aliquota.PadLeft(4, '0') + Reducao.PadRight(54, ' ');
                   
                    using (writer = File.AppendText(CaminhoGerado))
                    {
                     writer.WriteLine(Linha);
                     writer.Close();
                     writer.Dispose();
                    }

                    MensagemProcesando = "Processando... REGISTRO 61R " + Convert.ToString(iArquivos);
                    iArquivos = iArquivos + 1;
                    // Summary rows add to the same counter as Registro61, so the totals line
                    // counts both under "61".
                    ContReg61 = ContReg61 + 1;
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show(EX.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Writes one line per freight document row from sintegraBLL.Registro70 for the company and
        /// period.
        /// </summary>
        private void Registro70()
        {
            iArquivos = 1;
            ArrayList ListaRegistro = new ArrayList();
            string Linha = "";
            string Registro = "";
            string CNPJ = "";
            string IE = "";
            string DataEmissao = "";
            string Estado = "";
            string Modelo = "";
            string Serie = "";
            string SubSerie = "";
            string NumeroNota = "";
            string Cfop = "";
            string ValorNf = "";
            string BaseIcms = "";
            string ValorIcms = "";
            string ImpostoRetido = "0000000000000";
            string ValorAdicional = "0000000000000";
            string Tipo_Doc = "2";
            string Situacao = "N";
    
            try
            {

                foreach (ConhecimentoFrete c in sintegraBLL.Registro70(Convert.ToString(IdEmpresa), ctl_data_inicial.Text, ctl_data_final.Text))
                {
                         vFim = UteisForms.HoraServidor();
                         vTempo = vFim - vInicio;

                         if (!CancelaOperacao()) 
                         { 
                             break; 
                         }

                         Registro = "70";
                         CNPJ = c.Cnpj;

                         // An empty state registration is written as "ISENTO", the same rule as in
                         // Registro50.
                         if (c.ie == "")
                         {
                             IE = "ISENTO";
                         }
                         else
                         {
                             IE = c.ie;
                         }

                         DataEmissao = UteisForms.FormataDataSintegra(Convert.ToString(c.DataEmissao));
                         Estado = c.estado;
                         Modelo = c.Modelo;
                         Serie = c.Serie;

                         if (Serie == "0")
                         {
                             Serie = "";
                         }
                         // A series longer than one character keeps only its last character: "123"
                         // has length 3, so tam is 2 and Substring(2, 1) gives "3".
                         if (Serie.Length > 1)
                         {
                             int tam = Serie.Length -1;
                             Serie = Convert.ToString(c.Serie).Substring(tam, 1);
                         }
                         else
                         {
                             Serie = Convert.ToString(c.Serie);
                         }

                         SubSerie = c.SubSerie;
                         NumeroNota = Convert.ToString(c.NumeroNota);
                         if (NumeroNota.Length > 6)
                         {
                             int tam = NumeroNota.Length - 6;
                             NumeroNota = Convert.ToString(c.NumeroNota).Substring(tam, 6);
                         }
                         else
                         {
                             NumeroNota = Convert.ToString(c.NumeroNota);
                         }

                         Cfop = c.Cfop;
                         ValorNf = Convert.ToString(c.ValorNf).Replace(",", "");
                         BaseIcms = Convert.ToString(c.BaseIcms).Replace(",", "");
                         ValorIcms = Convert.ToString(c.ValorIcms).Replace(",", "");
                         // The retained-tax field is filled from ValorIsentas and the
                         // additional-value field from ValorOutras, both with commas removed.
                         ImpostoRetido = Convert.ToString(c.ValorIsentas).Replace(",", "");
                         ValorAdicional = Convert.ToString(c.ValorOutras).Replace(",", "");
                
                         // ValorNf is padded to 13 digits while base, ICMS and the two other
                         // amounts are padded to 14; the line ends with the fixed document type
                         // "2" and situation "N".
                         Linha = Registro + CNPJ.PadLeft(14, '0') + IE.PadRight(14, ' ') + DataEmissao + Estado.PadLeft(2, ' ') + Modelo + Serie.PadRight(1, ' ') + SubSerie.PadRight(2, ' ') + NumeroNota.PadLeft(6, '0') + Cfop + ValorNf.PadLeft(13, '0') + BaseIcms.PadLeft(14, '0') + ValorIcms.PadLeft(14, '0') + ImpostoRetido.PadLeft(14, '0') + ValorAdicional.PadLeft(14, '0') + Tipo_Doc + Situacao;
    
                         using (writer = File.AppendText(CaminhoGerado))
                         {
                             writer.WriteLine(Linha);
                             writer.Close();
                             writer.Dispose();
                         }

                         MensagemProcesando = "Processando... REGISTRO 70 " + Convert.ToString(iArquivos);
                         iArquivos = iArquivos + 1;
                         ContReg70 = ContReg70 + 1;
                 }
             }
             catch (Exception EX)
             {
                 MessageBox.Show(EX.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
             }
        }

         
        /// <summary>
        /// Writes one stock line per row from sintegraBLL.Registro74; GeraArquivo calls it only
        /// when an inventory option is selected.
        /// </summary>
        private void Registro74()
        {

            iArquivos = 1;
            ArrayList ListaRegistro = new ArrayList();
            string Linha = "";
            string Registro = "";
            string CNPJ = "";
            string Finalidade = "";
            string Estado = "";
            string Ie = "";
            string DataInventario = "";
            string CodigoProduto = "";
            string ValorTotal = "";
            string Quantidade = "";
            string Complemtar = "";

            try
            {
                // This local Finalidade hides the field with the same name, so choosing "A" or "T"
                // here leaves the record 10 purpose unchanged.
                if (ctl_inventario.Checked)
                {
                    Finalidade = "A";
                }
                if (ctl_tabela_temporaria.Checked)
                {
                    Finalidade = "T";
                }


                // The inventory date text is passed as typed, without the date check Registro75
                // applies.
                foreach (Inventario n in sintegraBLL.Registro74(IdEmpresa.ToString(), ctl_data_inventario.Text, Finalidade))
                {
                    vFim = UteisForms.HoraServidor();
                    vTempo = vFim - vInicio;

                    if (!CancelaOperacao())
                    {
                        break;
                    }
                    
                    Linha = "";
                    Registro = "74";
                    // CNPJ comes from UteisEmpresa rather than rmEmpresa, and is left-padded with
                    // zeros to 14 near the end of the line.
                    CNPJ = UteisEmpresa.Cnpj;
                    Ie = UteisEmpresa.Ie;
                    DataInventario = UteisForms.FormataDataSintegra(ctl_data_inventario.Text);
                    CodigoProduto = Convert.ToString(n.produto_id);
                    string Ncm = n.ncm.ToString(); ;
                    string DescricaoProduto = n.nome_produto.ToString(); ;
                    ValorTotal = Convert.ToString(n.ValorTotal).Replace(",", ""); ;
                    Quantidade = Convert.ToString(n.Quantidade).Replace(",", ""); ;
                    Complemtar = "";
                    Estado = "1";

                    // Date, product code padded to 14, quantity and total each padded to 13, a
                    // fixed "1", the CNPJ, and 61 spaces to close the line.
                    Linha = Registro + DataInventario + CodigoProduto.PadLeft(14, '0') + Quantidade.PadLeft(13, '0') + ValorTotal.PadLeft(13, '0') + Estado + CNPJ.PadLeft(14, '0') +  Complemtar.PadLeft(61, ' ');

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                     writer.WriteLine(Linha);
                     writer.Close();
                     writer.Dispose();
                    }

                    MensagemProcesando = "Processando... REGISTRO 74 " + Convert.ToString(iArquivos);
                    iArquivos = iArquivos + 1;
                    ContReg74 = ContReg74 + 1;
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show(EX.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
         
        /// <summary>
        /// Appends the single totals line from the counters raised by all earlier record methods,
        /// so it must run after them.
        /// </summary>
        private void Registro90()
        {

            iArquivos = 1;
            ArrayList ListaRegistro = new ArrayList();

            string Registro = "90";
            string Reg50 = Convert.ToString(ContReg50);
            string Reg54 = Convert.ToString(ContReg54);
            string Reg60 = Convert.ToString(ContReg60);
            string Reg61 = Convert.ToString(ContReg61);
            string Reg75 = Convert.ToString(ContReg75);
            string Reg70 = Convert.ToString(ContReg70);
            string Reg74 = Convert.ToString(ContReg74);
            // ContReg99 is raised before Total_Reg99 runs so the overall count includes this
            // totals line itself.
            ContReg99 = ContReg99 + 1;
            string Reg99 = Total_Reg99();
            string Idem90 = "";

            try
            {
                // Each record code is followed by its count padded to 8 digits, in the order 50,
                // 54, 75, 60, 61, 70, 74, 99, then a fixed tail ending in "1".
                Idem90 = "";
                // totalizando os registros
                Idem90 = Registro + rmEmpresa.cnpj.PadRight(14, ' ') + rmEmpresa.ie.PadRight(14, ' ') +
                    "50" + Reg50.PadLeft(8, '0') +
                    "54" + Reg54.PadLeft(8, '0') +
                    "75" + Reg75.PadLeft(8, '0') +
                    "60" + Reg60.PadLeft(8, '0') +
                    "61" + Reg61.PadLeft(8, '0') +
                    "70" + Reg70.PadLeft(8, '0') +
                    "74" + Reg74.PadLeft(8, '0') +
                    "99" + Reg99.PadLeft(8, '0') + "               1";

                using (writer = File.AppendText(CaminhoGerado))
                {
                 writer.WriteLine(Idem90);
                 writer.Close();
                 writer.Dispose(); 
                }

                MensagemProcesando = "Processando... REGISTRO 90 " + Convert.ToString(iArquivos);
                iArquivos = iArquivos + 1;
            }
            catch (Exception EX)
            {
                MessageBox.Show(EX.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns and picks one of three endings: cancelled,
        /// error, or finished with or without logged errors.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Gerar was already re-enabled by btnCancelar_Click, so this branch only stops the
            // timer and shows the message.
            if (e.Cancelled == true)
            {
                timer1.Enabled = false;
                MensagemProcessada.Text = "Processo cancelado pelo Usuário!";
            }
            else if (e.Error != null)
            {
                timer1.Enabled = false;
                MensagemProcessada.Text = "Aconteceu um erro durante a execução do processo!";
                btnGerar.Enabled = true;
                return;
            }
            else
            {
                
                // Any logged error gives a warning and opens the log file; otherwise the success
                // message is shown.
                if (tErros > 0)
                {
                     MessageBox.Show("Operaçaõ concluída com erro(s)!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                     UteisForms.AbreArquivoLog(LogErros);
                }
                else
                {
                    MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
               
                MensagemProcessada.Text = "";
                btnGerar.Enabled = true;
                timer1.Enabled = false;

            }
             
        }

        /// <summary>
        /// The timer shows the latest progress text and the first 8 characters of the elapsed time:
        /// "00:01:23.4567" is shown as "00:01:23".
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            MensagemProcessada.Text = MensagemProcesando;
            MensagemHora.Text = "   Tempo decorrido  :" + vTempo.ToString().Substring(0, 8);
        }

        
    

        /// <summary>
        /// Returns true to continue and false when a cancel is pending; in that case it sets Cancel
        /// on the stored DoWork arguments so RunWorkerCompleted sees Cancelled, and stops the
        /// timer.
        /// </summary>
        private bool CancelaOperacao()
        {
            if (backgroundWorker1.CancellationPending)
            {
                Evento.Cancel = true;
                backgroundWorker1.ReportProgress(0);
                timer1.Enabled = false;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Adds every per-type counter, including ContReg99; for example 1 + 1 + 3 lines of record
        /// 50 + 1 totals line gives "6".
        /// </summary>
        private string Total_Reg99()
        {
              string TotalRegistro99 = Convert.ToString(
                      ContReg10 +
                      ContReg11 +
                      ContReg50 +
                      ContReg54 +
                      ContReg60 +
                      ContReg61 +
                      ContReg75 +
                      ContReg70 +
                      ContReg74 +
                      ContReg99);
            return TotalRegistro99;
        }


        /// <summary>
        /// Only the entry invoice items are renumbered before generation.
        /// </summary>
        private void CorrigirNumeroItens()
        {
             // reordenando os itens para sintegra...
            NumeroItensEntrada();
        }

        /// <summary>
        /// Gives the items of each exit invoice in the period the numbers 1, 2, 3 and so on,
        /// writing each one through AtualizaSaidaItens.
        /// </summary>
        private void NumeroItensSaida()
        {
            try
            {
                int ItemNf = 0;

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList arrNF = new ArrayList();
                    NfSaidaItensDAO dSN = new NfSaidaItensDAO(conn);
                    foreach (NfSaida dadosNF in dSN.GeraNumeroItem(ctl_data_inicial.Text, ctl_data_final.Text))
                    {
                        arrNF.Add(dadosNF);
                    }

                    // The header rows are fully collected into arrNF before any item query or
                    // update starts; the counter restarts at 1 for each invoice, so an invoice
                    // with 3 items gets 1, 2, 3 and the next one starts again at 1.
                    foreach (NfSaida dSn in arrNF)
                    {
                        ItemNf = 1;
                        foreach (NfSaidaItens i in dSN.GeraNumeroItemItens(dSn.nf_saida_id))
                        {
                            MensagemProcesando = "Processando notas de Saída... " + dSn.nf_saida_id.ToString();
                            AtualizaSaidaItens(i.nf_saida_itens_id, ItemNf);
                            ItemNf = ItemNf + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gives the items of each entry invoice in the period the numbers 1, 2, 3 and so on,
        /// writing each one through AtualizaEntradaItens.
        /// </summary>
        private void NumeroItensEntrada()
        {
            try
            {
                int ItemNf = 0;

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList arrNF = new ArrayList();
                    NfEntradaItensDAO dSN = new NfEntradaItensDAO(conn);
                    foreach (NfEntrada dadosNF in dSN.GeraNumeroItem(ctl_data_inicial.Text, ctl_data_final.Text))
                    {
                        arrNF.Add(dadosNF);
                    }

                    // The header rows are fully collected into arrNF first; ItemNf restarts at 1
                    // for each invoice, in the order GeraNumeroItemItens returns its items.
                    foreach (NfEntrada dSn in arrNF)
                    {
                        ItemNf = 1;
                        foreach (NfEntradaItens i in dSN.GeraNumeroItemItens(dSn.nf_entrada_id))
                        {
                            MensagemProcesando = "Processando notas de Entrada... " + dSn.nf_entrada_id.ToString();
                            AtualizaEntradaItens(i.nf_entrada_itens_id, ItemNf);
                            ItemNf = ItemNf + 1;
                        } 
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens a new connection and its own transaction for each item, so every item update is
        /// committed on its own and an earlier commit stays in place if a later item fails. The
        /// shared fields conexaoSQL_TRAN, conn_TRAN and tran are overwritten on every call.
        /// </summary>
        private void AtualizaEntradaItens(int nf_entrada_itens_id, int NumeroItem)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    NfEntradaItensDAO dSNI = new NfEntradaItensDAO(conn_TRAN);
                    NfEntradaItens e = new NfEntradaItens();

                    e.nf_entrada_itens_id = nf_entrada_itens_id;
                    e.numero_item = NumeroItem;

                    dSNI.AtualizaNumeroItens(e, tran);
                    // If AtualizaNumeroItens throws, Commit is skipped and disposing the
                    // connection at the end of the using block ends the uncommitted transaction.
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pattern as AtualizaEntradaItens for exit invoice items: one connection and one
        /// committed transaction per item.
        /// </summary>
        private void AtualizaSaidaItens(int nf_saida_itens_id, int NumeroItem)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    NfSaidaItensDAO dSNI = new NfSaidaItensDAO(conn_TRAN);
                    NfSaidaItens s = new NfSaidaItens();

                    s.nf_saida_itens_id = nf_saida_itens_id;
                    s.numero_item = NumeroItem;

                    dSNI.AtualizaNumeroItens(s, tran);
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
