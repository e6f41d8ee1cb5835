/*
 * Loads pipe-delimited SPED PIS/COFINS reference files from a configured folder into the database,
 * then uses them to recode products and to recompute PIS/COFINS on entry and exit invoices for a
 * typed date range. Atualizar runs backgroundWorker1, which, for each checked table name, finds
 * its file, deletes that type's rows, inserts each line plus a history row, and can reload the
 * credit CFOP table. Reprocessar Produtos runs backgroundWorker2 against the month in
 * ctl_data_inicial. The invoice Reprocessar button runs on the UI thread as ordered UPDATE
 * statements, each reading fields written by earlier ones. Progress text passes through
 * MensagemProcesando, which timer1 copies to the status bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using DB;
using DAO;
using UTEIS;
using POJOS;
using BLL;
using System.IO;

namespace ESTOQUE
{
    public partial class FrmAtualizarTabelasPisCofins : Form
    {
        /// <summary>
        /// Used only by CarregaLista, which hands it the list box to fill with the table names
        /// offered for update.
        /// </summary>
        readonly AtualizarTabelasPisCofinsBll bll = new AtualizarTabelasPisCofinsBll();

        //PARA MENSAGEM LOG
        readonly string LogAtualizaSped = Application.StartupPath + @"\LogAtualizaSped.txt";



        /// <summary>
        /// Incremented once for every checked item processed by atualizarTabelasPisCofins, whether
        /// or not the item's name matched one of the known tables.
        /// </summary>
        private int progresso = 0;

        /// <summary>
        /// Shared between the worker loops, which write the current file or code and a row counter,
        /// and timer1_Tick, which copies it to the status label. The label therefore shows the
        /// latest value at each tick, not every row.
        /// </summary>
        string MensagemProcesando = "";

        /// <summary>
        /// Last-write time of the credit CFOP file, as text. buscaCfop sets it and passes it to
        /// insereDadoscFOP, which stamps it on every inserted CFOP row.
        /// </summary>
        string DataHoraCfop                                                                                                      = "";
        /// <summary>
        /// Shared scratch value: AtualizaCfop loads the stored update date into it, buscaCfop
        /// overwrites it with each long-named file's write time, and TabelaSpedHistorico clears it.
        /// Several methods have a parameter with the same name that hides this field inside them.
        /// </summary>
        string DataHoraArquivo                                                                                                   = "";
        /// <summary>
        /// Paths found by RetornaCaminho for each table. When no file matches, the path is empty,
        /// File.Exists fails in insereDados, and nothing is inserted for that table.
        /// </summary>
        string caminhoAliquotaZero                                                                                               = "";
        string caminhoSuspensao                                                                                                  = "";
        string caminhoSemIncidencia                                                                                              = "";
        string caminhoMonoDif                                                                                                    = "";
        string caminhoMonoUni                                                                                                    = "";
        string caminhoSt                                                                                                         = "";
        string caminhoIsencao                                                                                                    = "";
        /// <summary>
        /// Full path of the credit CFOP file last matched in buscaCfop.
        /// </summary>
        string caminhoCfop = "";
        /// <summary>
        /// Output slots for RegistroM105: it fills both from the M105 validation row for a CFOP, or
        /// clears them when none exists, and ReprocessaDevolucao reads them right after the call.
        /// </summary>
        string tipo_credito_pis_cofins                                                                                           = "";
        string natureza_base_calculo_pis_cofins                                                                                  = "";
        /// <summary>
        /// Substrings searched for in file names. RetornaCaminho uses the seven table constants to
        /// find each table's file, and buscaCfop uses varCfop to find the credit CFOP file.
        /// </summary>
        const string varAliquotaZero                                                                                             = "SPEDPISCOFINS_PROD_ALIQ_ZERO";
        const string varSuspensao                                                                                                = "SPEDPISCOFINS_OPER_COM_SUSPENSAO";
        const string varSemIncidencia                                                                                            = "SPEDPISCOFINS_OPER_SEM_INCIDENCIA";
        const string varMonoDif                                                                                                  = "SPEDPISCOFINS_PROD_MONO_ALIQ_DIFER";
        const string varMonoUni                                                                                                  = "SPEDPISCOFINS_PROD_MONO_ALIQ_UNID";
        const string varSt                                                                                                       = "SPEDPISCOFINS_PROD_ST";
        const string varIsencao                                                                                                  = "SPEDPISCOFINS_OPER_COM_ISENCAO";
        const string varCfop                                                                                                     = "SPEDPISCOFINS_CFOP_CREDITO";

        /// <summary>
        /// Type ids used three ways for one table: as the key whose rows excluirRegistro deletes,
        /// as tipo_pis_cofins_id on each row insereRegistro writes, and as the id whose file date
        /// atualizaTipoPisCofins stores. reprocessarProdutos later reads the same ids back from
        /// those rows, so one table's id must not be changed in only one place.
        /// </summary>
        const int IdAliquotaZero = 2;
        const int IdSuspensao = 8;
        const int IdSemIncidencia = 7;
        const int IdMonoDif = 4;
        const int IdMonoUni = 3;
        const int IdSt = 5;
        const int IdIsencao = 6;



        /// <summary>
        /// Builds the designer controls first, then resets the static per-table date strings that
        /// the update later stores.
        /// </summary>
        public FrmAtualizarTabelasPisCofins()
        {
            InitializeComponent();

            // Each atualizaTipoPisCofins call passes one of these static strings, so the date
            // stored for a table is whatever the string holds when that call runs.
            // DataHoraArquivoAliquotaZero, DataHoraArquivoSuspensao, DataHoraSemIncidencia,
            // DataHoraMonoDif, DataHoraMonoUni, DataHoraSt and DataHoraIsencao are passed there;
            // DataHoraAliquotaDif and DataHoraAgroInd are cleared but no branch passes them.
            ConfigRetaguarda.DataHoraArquivoAliquotaZero = "";
            ConfigRetaguarda.DataHoraArquivoSuspensao = "";
            ConfigRetaguarda.DataHoraSemIncidencia = "";
            ConfigRetaguarda.DataHoraAliquotaDif = "";
            ConfigRetaguarda.DataHoraMonoDif = "";
            ConfigRetaguarda.DataHoraMonoUni = "";
            ConfigRetaguarda.DataHoraSt = "";
            ConfigRetaguarda.DataHoraAgroInd = "";
            ConfigRetaguarda.DataHoraIsencao = "";

        }



        /// <summary>
        /// The form is built with ControlBox set to false, so this button is the on-screen way out;
        /// disposing the form closes its window.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Fills the table checklist as soon as the form loads.
        /// </summary>
        private void FrmAtualizarTabelasPisCofins_Load(object sender, EventArgs e)
        {
            CarregaLista();
        }

        /// <summary>
        /// Rebuilds the checklist. It runs on load and again after a successful update, so checks
        /// made before an update are gone afterwards.
        /// </summary>
        private void CarregaLista()
        {
            try
            {

           // The list is cleared before the BLL call, so if carregaLista throws, the list stays
           // empty and only the message box reports it.
           listTabelas.Items.Clear();

            // The returned control replaces the field. The item strings it adds must match,
            // exactly and in the same case, the names tested in atualizarTabelasPisCofins (for
            // example "ALIQUOTA ZERO"); any other checked name is skipped apart from the progress
            // count.
            listTabelas = bll.carregaLista(listTabelas);

            }catch( Exception ex)
            {

                MessageBox.Show(ex.Message , "Aviso",MessageBoxButtons.OK,MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// After the user confirms, starts the status-bar timer and disables the button before
        /// starting the worker. BackgroundWorker.RunWorkerAsync throws if the worker is already
        /// busy, and the disabled button prevents a second click from reaching that call. The
        /// button is enabled again in the success branch of backgroundWorker1_RunWorkerCompleted.
        /// </summary>
        private void btnAtualizar_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show("Confirma a atualização do Registro ? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                timer1.Enabled = true;
                btnAtualizar.Enabled = false;
                backgroundWorker1.RunWorkerAsync();
            }

        }
       
        /// <summary>
        /// Lists only the top-level files of ConfiguracaoSistema.CaminhoTabelasSped. It returns the
        /// full path of the first file, in the order GetFiles gives, whose name is longer than 27
        /// characters and contains NomeTabela; if none matches, it returns an empty string.
        /// buscaCaminho instead reads the folder from the caminhotabelassped parameter in the
        /// database, so the two lookups can point at different folders.
        /// </summary>
        private string RetornaCaminho(string NomeTabela)
        {

            string caminho = "";

            DirectoryInfo dir = new DirectoryInfo(ConfiguracaoSistema.CaminhoTabelasSped);
            foreach (FileInfo file in dir.GetFiles())
            {
                // Names of 27 characters or fewer are ignored even when they contain the searched
                // text.
                if (file.Name.Length > 27)
                {
                    if ((file.Name).Contains(NomeTabela))
                    {
                        caminho = file.FullName;
                        // Stops at the first match, so when two qualifying files contain the same
                        // constant, the second one is not used.
                        break;

                    }
                }
            }

            return caminho;
        }

        /// <summary>
        /// Processes each checked name in the same three steps: delete the type's existing rows,
        /// load the file, then store the file date for the type. The delete runs before the file is
        /// read, so when RetornaCaminho finds no file, or the read fails partway, the type ends
        /// with no rows or only some of them.
        /// </summary>
        private void atualizarTabelasPisCofins()
        {
            foreach (string nome in listTabelas.CheckedItems)
            {

                // Worked case: with "ALIQUOTA ZERO" checked, the path comes from a file containing
                // SPEDPISCOFINS_PROD_ALIQ_ZERO; rows with type id 2 are deleted; each data line is
                // inserted with type 2; then type 2 receives
                // ConfigRetaguarda.DataHoraArquivoAliquotaZero.
                if (nome == "ALIQUOTA ZERO")
                {
                    //pesquisa o caminho da tabela
                    caminhoAliquotaZero = RetornaCaminho(varAliquotaZero);

                    //deleta registro
                    excluirRegistro(IdAliquotaZero);

                    //insere arquivo
                    insereDados(caminhoAliquotaZero, IdAliquotaZero, nome);

                    //atualiza data arquuivo
                    atualizaTipoPisCofins(IdAliquotaZero, ConfigRetaguarda.DataHoraArquivoAliquotaZero);

                }

                // Goes through the same insereDados branch as ALIQUOTA ZERO, so its file must have
                // that table's first six columns.
                if (nome == "SUSPENSAO")
                {

                    caminhoSuspensao = RetornaCaminho(varSuspensao);

                    //deleta registro
                    excluirRegistro(IdSuspensao);

                    //insere arquivo
                    insereDados(caminhoSuspensao, IdSuspensao, nome);

                    //atualiza data arquuivo
                    atualizaTipoPisCofins(IdSuspensao, ConfigRetaguarda.DataHoraArquivoSuspensao);
                }


                // Uses type id 7 and the six-column layout it shares with ALIQUOTA ZERO, SUSPENSAO
                // and ISENCAO.
                if (nome == "SEM INCIDENCIA")
                {

                    caminhoSemIncidencia = RetornaCaminho(varSemIncidencia);

                    //deleta registro
                    excluirRegistro(IdSemIncidencia);

                    //insere arquivo
                    insereDados(caminhoSemIncidencia, IdSemIncidencia, nome);

                    //atualiza data arquuivo
                    atualizaTipoPisCofins(IdSemIncidencia, ConfigRetaguarda.DataHoraSemIncidencia);
                }

                // Rows are read through the MONOFASICA-DIF / ST branch of insereDados, which also
                // takes the PIS and COFINS percentages from fields 7 and 8.
                if (nome == "MONOFASICA-DIF")
                {

                    caminhoMonoDif = RetornaCaminho(varMonoDif);

                    //deleta registro
                    excluirRegistro(IdMonoDif);

                    //insere arquivo
                    insereDados(caminhoMonoDif, IdMonoDif, nome);

                    //atualiza data arquuivo
                    atualizaTipoPisCofins(IdMonoDif, ConfigRetaguarda.DataHoraMonoDif);
                }

                // Has its own branch in insereDados, where field 7 is the unit and fields 8 and 9
                // are the percentages.
                if (nome == "MONOFASICA-UN")
                {

                    caminhoMonoUni = RetornaCaminho(varMonoUni);

                    //deleta registro
                    excluirRegistro(IdMonoUni);

                    //insere arquivo
                    insereDados(caminhoMonoUni, IdMonoUni, nome);

                    //atualiza data arquuivo
                    atualizaTipoPisCofins(IdMonoUni, ConfigRetaguarda.DataHoraMonoUni);
                }

                // Shares the MONOFASICA-DIF column mapping; type id 5.
                if (nome == "ST")
                {

                    caminhoSt = RetornaCaminho(varSt);

                    //deleta registro
                    excluirRegistro(IdSt);

                    //insere arquivo
                    insereDados(caminhoSt, IdSt, nome);

                    //atualiza data arquuivo
                    atualizaTipoPisCofins(IdSt, ConfigRetaguarda.DataHoraSt);
                }

                // Uses the six-column layout; type id 6.
                if (nome == "ISENCAO")
                {

                    caminhoIsencao = RetornaCaminho(varIsencao);

                    //deleta registro
                    excluirRegistro(IdIsencao);

                    //insere arquivo
                    insereDados(caminhoIsencao, IdIsencao, nome);

                    //atualiza data arquuivo
                    atualizaTipoPisCofins(IdIsencao, ConfigRetaguarda.DataHoraIsencao); ;
                }

                // Counts every checked item, including names that matched none of the branches
                // above.
                progresso = progresso + 1;
            }


        }

        /// <summary>
        /// METODO PARA INSERIR TODOS DADOS DO ARQUIVO CSV - TABELA NATUREZA_RECEITA_SPED
        /// </summary>
        private void insereDados(string arquivo, int Id, string NomeArquivo)
        {

            // A missing or empty path makes the method return without inserting anything.
            // excluirRegistro has already run by then, so the type is left with no rows.
            if (File.Exists(arquivo))
            {

                // insereRegistro and TabelaSpedHistorico catch their own errors, so this catch
                // mostly handles errors in reading and splitting. One example is a line with fewer
                // fields than its branch indexes, which raises IndexOutOfRangeException. Reading
                // stops at that line with no message, and rows inserted before it stay.
                try
                {
                    string[] values;


                    // Decoded with Encoding.Default, so accented names in the file are read using
                    // the machine's default encoding.
                    using (StreamReader sr = new StreamReader(arquivo, Encoding.Default))
                    {

                        string line;
                        int x = 0;

                        while ((line = sr.ReadLine()) != null)
                        {
                            if (x > 0)
                            {
                                // Fields are split on '|' with no trimming and no quoting rules.
                                // Each value used is then passed through removeCaracteresEspeciais
                                // and upper-cased before it is stored.
                                values = line.Split('|');

                                // Layout for these four tables: field 0 code, 1 name, 2 start
                                // date, 3 end date, 4 NCM, 5 NCM exception. The rate and unit
                                // arguments are empty, so insereRegistro stores zero rates and an
                                // empty unit. A line needs at least six fields.
                                if (NomeArquivo == "ALIQUOTA ZERO" || NomeArquivo == "SUSPENSAO" || NomeArquivo == "SEM INCIDENCIA" || NomeArquivo == "ISENCAO")
                                {


                                    MensagemProcesando = "Atualizando arquivo : " + NomeArquivo + "   " + x.ToString();

                                    // Each data line opens its own connection for this insert and
                                    // more for the history call below, so load time grows with the
                                    // number of lines.
                                    insereRegistro(Id,
                                        UteisForms.removeCaracteresEspeciais(values[0].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[1].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[2].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[3].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[4].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[5].ToString()).ToUpper(),
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "");


                                    // TabelaSpedHistorico takes the dates first, then code, type
                                    // id and name. The reordered fields 2, 3, 0 and 1 therefore
                                    // carry the same values as in the insereRegistro call above.
                                    TabelaSpedHistorico(UteisForms.removeCaracteresEspeciais(values[2].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[3].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[0].ToString()).ToUpper(),
                                                                                                 Id,
                                                                                                 UteisForms.removeCaracteresEspeciais(values[1].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[4].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[5].ToString()).ToUpper(),
                                                                                                 "",
                                                                                                 "",
                                                                                                 "",
                                                                                                 "",
                                                                                                 "",
                                                                                                 "");


                                }

                                // Mapping for this name: field 7 becomes the PIS percentage, 9 the
                                // COFINS percentage, 8 the PIS quantity and 10 the COFINS
                                // quantity. Field 6 is not used and the unit is left empty, so a
                                // line needs at least eleven fields.
                                if (NomeArquivo == "ALIQUOTA_DIF")
                                {

                                    MensagemProcesando = "Atualizando arquivo : " + NomeArquivo + "   " + x.ToString();

                                    insereRegistro(Id,
                                        UteisForms.removeCaracteresEspeciais(values[0].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[1].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[2].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[3].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[4].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[5].ToString()).ToUpper(),
                                        "",
                                        UteisForms.removeCaracteresEspeciais(values[7].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[9].ToString()).ToUpper(),
                                        "",
                                        UteisForms.removeCaracteresEspeciais(values[8].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[10].ToString()).ToUpper());


                                    TabelaSpedHistorico(UteisForms.removeCaracteresEspeciais(values[2].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[3].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[0].ToString()).ToUpper(),
                                                                                                 Id,
                                                                                                 UteisForms.removeCaracteresEspeciais(values[1].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[4].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[5].ToString()).ToUpper(),
                                                                                                 "",
                                                                                                 UteisForms.removeCaracteresEspeciais(values[7].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[9].ToString()).ToUpper(),
                                                                                                 "",
                                                                                                 UteisForms.removeCaracteresEspeciais(values[8].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[10].ToString()).ToUpper());


                                }

                                // Fields 7 and 8 become the PIS and COFINS percentages and the
                                // quantities stay empty, so a line needs at least nine fields.
                                // Field 6 is not used.
                                if (NomeArquivo == "MONOFASICA-DIF" || NomeArquivo == "ST" || NomeArquivo == "AGRO_IND")
                                {

                                    MensagemProcesando = "Atualizando arquivo : " + NomeArquivo + "   " + x.ToString();

                                    insereRegistro(Id,
                                        UteisForms.removeCaracteresEspeciais(values[0].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[1].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[2].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[3].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[4].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[5].ToString()).ToUpper(),
                                        "",
                                        UteisForms.removeCaracteresEspeciais(values[7].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[8].ToString()).ToUpper(),
                                        "",
                                        "",
                                        "");

                                    TabelaSpedHistorico(UteisForms.removeCaracteresEspeciais(values[2].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[3].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[0].ToString()).ToUpper(),
                                                                                                 Id,
                                                                                                 UteisForms.removeCaracteresEspeciais(values[1].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[4].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[5].ToString()).ToUpper(),
                                                                                                 "",
                                                                                                 UteisForms.removeCaracteresEspeciais(values[7].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[8].ToString()).ToUpper(),
                                                                                                 "",
                                                                                                 "",
                                                                                                 "");
                                }

                                // Here field 7 is the unit, 8 the PIS percentage and 9 the COFINS
                                // percentage, so a line needs at least ten fields.
                                if (NomeArquivo == "MONOFASICA-UN")
                                {

                                    MensagemProcesando = "Atualizando arquivo : " + NomeArquivo + "   " + x.ToString();

                                    insereRegistro(Id,
                                        UteisForms.removeCaracteresEspeciais(values[0].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[1].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[2].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[3].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[4].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[5].ToString()).ToUpper(),
                                        "",
                                        UteisForms.removeCaracteresEspeciais(values[8].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[9].ToString()).ToUpper(),
                                        UteisForms.removeCaracteresEspeciais(values[7].ToString()).ToUpper(),
                                        "",
                                        "");

                                    TabelaSpedHistorico(UteisForms.removeCaracteresEspeciais(values[2].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[3].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[0].ToString()).ToUpper(),
                                                                                                 Id,
                                                                                                 UteisForms.removeCaracteresEspeciais(values[1].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[4].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[5].ToString()).ToUpper(),
                                                                                                 "",
                                                                                                 UteisForms.removeCaracteresEspeciais(values[8].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[9].ToString()).ToUpper(),
                                                                                                 UteisForms.removeCaracteresEspeciais(values[7].ToString()).ToUpper(),
                                                                                                 "",
                                                                                                 "");
                                }
                            }

                            // Incremented after the header check, so the header is counted but
                            // never split.
                            x++;
                        }

                    }


                }
                catch (Exception)
                {



                }

            }

        }


        /// <summary>
        /// METODO PARA EXCLUIR TODOS OS REGISTROS POR ID TIPO PRODUTO
        /// </summary>
        private void excluirRegistro(int IdTipoProdutoSped)
        {
            // Each call opens its own connection. An error is shown in a message box and the
            // caller still goes on to insert, so new rows can end up next to rows that were not
            // deleted.
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {

                    NaturezaReceitaSpedDAO DAO = new NaturezaReceitaSpedDAO(conn);
                    NaturezaReceitaSped POJO = new NaturezaReceitaSped();

                    POJO.natureza_receita_sped_id = IdTipoProdutoSped;

                    // Only the type id is passed to the DAO; the NaturezaReceitaSped object built
                    // above does not take part in the delete.
                    DAO.ExcluirRegistroDados(IdTipoProdutoSped);

                    conexao.Close();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

        }

        /// <summary>
        /// METODO PARA INSERIR OS REGISTROS
        /// </summary>
        private void insereRegistro(int IdTipoProdutoSped,
            string CodigoNaturezaReceita,
            string NomeNaturezaReceita,
            string DataInicial,
            string DataFinal,
            string NCM,
            string NcmExcecao,
            string EX,
            string ALIQPIS,
            string ALIQCOFINS,
            string Unidade,
            string QTDEPIS,
            string QTDECOFINS

            )
        {
            // Converts the text fields of one file line into a NaturezaReceitaSped and inserts it
            // on a new connection. Any conversion or insert error is caught here, shown, and only
            // this row is lost; insereDados then continues with the next line.
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {

                    NaturezaReceitaSpedDAO DAO = new NaturezaReceitaSpedDAO(conn);
                    NaturezaReceitaSped POJO = new NaturezaReceitaSped();

                    POJO.tipo_pis_cofins_id = IdTipoProdutoSped;
                    POJO.codigo_natureza_receita = CodigoNaturezaReceita;
                    POJO.nome_natureza_receita = NomeNaturezaReceita;


                    // An empty date field becomes null, which BuscaNaturezaReceita and
                    // reprocessarProdutos read as an open bound. Otherwise the text is reformatted
                    // by formataDataAAAAMMDD and parsed with Convert.ToDateTime.
                    if (DataInicial != "")
                    {
                        POJO.data_inicial = Convert.ToDateTime(UteisForms.formataDataAAAAMMDD(DataInicial));
                    }
                    else
                    {
                        POJO.data_inicial = null;
                    }

                    if (DataFinal != "")
                    {
                        POJO.data_final = Convert.ToDateTime(UteisForms.formataDataAAAAMMDD(DataFinal));
                    }
                    else
                    {
                        POJO.data_final = null;
                    }



                    POJO.ncm = NCM;
                    POJO.ncm_excecao = NcmExcecao;

                    // Empty rates become 0. Non-empty values are parsed by Convert.ToDecimal under
                    // the current culture, so the file's decimal separator must match that culture
                    // or the value is misread or rejected.
                    if (ALIQPIS != "")
                    {
                        POJO.aliquota_pis_percentual = Convert.ToDecimal(ALIQPIS);
                    }
                    else
                    {
                        POJO.aliquota_pis_percentual = Convert.ToDecimal(0);
                    }

                    if (ALIQCOFINS != "")
                    {
                        POJO.aliquota_cofins_percentual = Convert.ToDecimal(ALIQCOFINS);
                    }
                    else
                    {
                        POJO.aliquota_cofins_percentual = Convert.ToDecimal(0);
                    }

                    if (Unidade != "")
                    {
                        POJO.unidade = Unidade;
                    }
                    else
                    {
                        POJO.unidade = "";
                    }

                    // Quantities go through int.Parse. A value with a decimal separator throws,
                    // and the whole row is skipped by the catch below.
                    if (QTDEPIS != "")
                    {
                        POJO.aliquota_pis_quantidade = int.Parse(QTDEPIS);
                    }
                    else
                    {
                        POJO.aliquota_pis_quantidade = 0;
                    }

                    if (QTDECOFINS != "")
                    {
                        POJO.aliquota_cofins_quantidade = int.Parse(QTDECOFINS);
                    }
                    else
                    {
                        POJO.aliquota_cofins_quantidade = 0;
                    }

                    // Each row loaded from a file is marked with importada = "S".
                    POJO.importada = "S";

                    DAO.InserirRegistro(POJO);



                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

        }

        /// <summary>
        /// METODO PARA GRAVAR DATA E HORA DO ARQUIVO
        /// </summary>
        private void atualizaTipoPisCofins(int IdTipoPisCofins, string DataHoraArquivo)
        {
            // Stores the given date-time text against one tipo_piscofins id, on its own
            // connection. Errors are shown and the table loop goes on.
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {

                    TipoPisCofinsDAO DAO = new TipoPisCofinsDAO(conn);
                    TipoPisCofins POJO = new TipoPisCofins();

                    POJO.tipo_piscofins_id = IdTipoPisCofins;

                    POJO.datahorarquivo = DataHoraArquivo;

                    DAO.AtualizarDataHora(POJO);

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

        }


    

        /// <summary>
        /// Entry point for the credit CFOP reload, run from the worker when ctl_cfop_credito is
        /// checked. It reads the last stored update date (empty when the DAO returns null) and then
        /// finds and loads the file through buscaCaminho and buscaCfop.
        /// </summary>
        private void AtualizaCfop()
        {
            try
            {

                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {

                    CfopCreditoPisCofinsDAO DAO = new CfopCreditoPisCofinsDAO(conn);
                    CfopCreditoPisCofins POJO = null;

                    // pega o caminho da ultima DataHoraCfop
                    DataHoraArquivo = "";
                    POJO = DAO.retornaDataAtualizacao();

                    if (POJO != null)
                    {
                        DataHoraArquivo = POJO.DataHoraArquivo;
                    }


                    // Any exception from the path lookup or the load that is not caught further
                    // down, including a failure to build the DirectoryInfo, ends up in the catch
                    // below.
                    buscaCaminho(DataHoraArquivo);

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Reads every configuration row of the current company and keeps the ValorParametro of the
        /// last row whose Parametro equals "caminhotabelassped" exactly. The loop does not break,
        /// so a later duplicate replaces an earlier one. If no row matches, the path stays empty.
        /// </summary>
        private void buscaCaminho(string dataHoraTabela)
        {

            string caminho = "";
            try
            {

                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {


                    List<ConfiguracaoSistema> Configuracao = new List<ConfiguracaoSistema>();
                    Configuracao = new List<ConfiguracaoSistema>(new ConfiguracaoSistemaDAO(conn).TodosRegistros(UteisEmpresa.IdEmpresa));

                    for (int i = 0; i < Configuracao.Count; i++)
                    {
                        if (Configuracao[i].Parametro == "caminhotabelassped")
                        {
                            caminho = Configuracao[i].ValorParametro;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }



            // Runs outside the try above. An empty or invalid path throws here, back to the
            // calling method's catch.
            DirectoryInfo dir = new DirectoryInfo(caminho);
            buscaCfop(dir, dataHoraTabela);
        }

        /// <summary>
        /// Handles every top-level file whose name is longer than 27 characters and contains
        /// varCfop: it deletes the whole credit CFOP table and loads that file. When more than one
        /// file matches, each one replaces the table in turn, and the one GetFiles returns last is
        /// what remains.
        /// </summary>
        private void buscaCfop(DirectoryInfo dir, string dataHoraTabela)
        {

            foreach (FileInfo file in dir.GetFiles())
            {
                if (file.Name.Length > 27)
                {
                    string arquivo = file.Name;
                    // Overwrites the shared DataHoraArquivo for every long-named file, matching or
                    // not; the value kept is the write time of the last such file.
                    DataHoraArquivo = file.LastWriteTime.ToString();


                    if (arquivo.Contains(varCfop))
                    {

                        caminhoCfop = file.FullName;

                        // LastWriteTime.ToString uses the current culture, so the stamp stored on
                        // CFOP rows is formatted by the machine's settings.
                        DataHoraCfop = file.LastWriteTime.ToString();

                        //exclui registros pelo tipo da tabela
                        excluirCfop();

                        insereDadoscFOP(caminhoCfop, DataHoraCfop);

                    }

                }
            }

        }

        /// <summary>
        /// Asks the DAO to delete all credit CFOP rows, with no type or date filter. It opens its
        /// own connection, and errors are shown without stopping the load that follows.
        /// </summary>
        private void excluirCfop()
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {

                    CfopCreditoPisCofinsDAO DAO = new CfopCreditoPisCofinsDAO(conn);

                    DAO.ExcluirTodosRegistro();

                    conexao.Close();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

        }

        /// <summary>
        /// Builds one credit CFOP row from the file fields: empty dates become null, and the rest
        /// are parsed as in insereRegistro. The DataHoraArquivo parameter hides the field of the
        /// same name, so the stamp comes from the caller.
        /// </summary>
        private void insereCfop(string Cfop,
            string DataInicial,
            string DataFinal,
            string NatBC,
            string DataHoraArquivo)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {

                    CfopCreditoPisCofinsDAO DAO = new CfopCreditoPisCofinsDAO(conn);
                    CfopCreditoPisCofins POJO = new CfopCreditoPisCofins();

                    POJO.Cfop = Cfop;


                    if (DataInicial != "")
                    {
                        POJO.DataInicial = Convert.ToDateTime(UteisForms.formataDataAAAAMMDD(DataInicial));
                    }
                    else
                    {
                        POJO.DataInicial = null;
                    }

                    if (DataFinal != "")
                    {
                        POJO.DataFinal = Convert.ToDateTime(UteisForms.formataDataAAAAMMDD(DataFinal));
                    }
                    else
                    {
                        POJO.DataFinal = null;
                    }

                    POJO.DataHoraArquivo = DataHoraArquivo;


                    // Rows loaded from the file are marked Importada = "S", as in the other
                    // imports.
                    POJO.Importada = "S";
                    POJO.natureza_bc = NatBC;

                    DAO.InserirRegistro(POJO);

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

        }

        /// <summary>
        /// Reads the credit CFOP file line by line, skipping the header. It uses field 0 as the
        /// CFOP, 2 and 3 as dates and 4 as natureza_bc; field 1 is not used. A line with fewer than
        /// five fields throws, and reading stops silently at that line.
        /// </summary>
        private void insereDadoscFOP(string arquivo , string DataHoraArquivo)
        {

            if (File.Exists(arquivo))
            {

                try
                {
                    string[] values;


                    using (StreamReader sr = new StreamReader(arquivo, Encoding.Default))
                    {

                        string line;
                        int x = 0;

                        while ((line = sr.ReadLine()) != null)
                        {
                            if (x > 0)
                            {
                                values = line.Split('|');

                                // Each data line is passed to insereCfop, which opens a new
                                // connection for that one row.
                                insereCfop(UteisForms.removeCaracteresEspeciais(values[0].ToString()).ToUpper(),
                                     UteisForms.removeCaracteresEspeciais(values[2].ToString()).ToUpper(),
                                     UteisForms.removeCaracteresEspeciais(values[3].ToString()).ToUpper(),
                                     UteisForms.removeCaracteresEspeciais(values[4].ToString()).ToUpper(),
                                     DataHoraArquivo);
                            }
                            

                            x++;
                        }

                        // x is greater than zero whenever the file has at least a header line, so
                        // the copy below also runs when the file has no data rows.
                        if(x > 0)
                        {
                            //atualiza natureza base de calculo
                            UteisDB.ExecutaComandoSQl(" update a set a.natureza_base_calculo_pis_cofins = b.natureza_bc from valida_registro_M105 a\r\n" +
                                                   "                                    inner join cfop_credito_pis_cofins b on a.cfop = b.CFOP");

                        }


                    }


                }
                catch (Exception)
                {



                }

            }


        }

        private void btnReprocessarProdutos_Click(object sender, EventArgs e)
        {

            // Reprocessing is refused when both the FENRETEC id and the token are filled.
            if (ConfiguracaoSistema.IdClienteFENRETEC != "" && ConfiguracaoSistema.TokenClienteFENRETEC != "")
            {
                MessageBox.Show ("Módulo FENRETEC habilitado !\nNão é possível reprocessar os Produtos .","Aviso",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }

            // Only the start date is checked. BuscaNaturezaReceita and reprocessarProdutos later
            // take Substring(3, 7) of the masked text, so text typed as DD/MM/AAAA becomes the
            // month start "01/MM/AAAA".
            if (!UteisForms.IsDate(ctl_data_inicial.Text))
            {
                MessageBox.Show("Informe o Período do Arquivo do Sped !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Same pattern as Atualizar: the timer shows progress and the disabled button blocks a
            // second RunWorkerAsync call while backgroundWorker2 is busy.
            if (MessageBox.Show("Confirma o reprocessamento dos produtos? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
              
                timer1.Enabled = true;
                btnReprocessarProdutos.Enabled = false;
                backgroundWorker2.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Returns true when a NaturezaReceitaSped row exists for the code and type and the first
        /// day of the chosen month falls in its validity. Both dates null: valid. Start only: the
        /// month start must be on or after it. Both dates: the month start must fall between them,
        /// inclusive. A row with only an end date matches no branch and gives false.
        /// </summary>
        private Boolean BuscaNaturezaReceita(string CodNaturezaReceita , int TipoPisCofins)
        {

            Boolean Retorno = false;
            try
            {

                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {

                    NaturezaReceitaSpedDAO DAO = new NaturezaReceitaSpedDAO(conn);
                    NaturezaReceitaSped POJO = null;

                    Boolean Buscou = false;

                    // Parsed later by Convert.ToDateTime under the current culture, which has to
                    // read this day-first string as day, month, year.
                    string PregaoInicial = "01/" + ctl_data_inicial.Text.Substring(3, 7);

                    POJO = DAO.LocalizarRegistro(CodNaturezaReceita, TipoPisCofins);

                    if (POJO != null)
                    {

                        if (POJO.data_inicial == null && POJO.data_final == null)
                        {
                            Buscou = true;

                        }
                        else if (POJO.data_inicial != null && POJO.data_final == null)
                        {
                            if (Convert.ToDateTime(PregaoInicial) >= POJO.data_inicial)
                            {
                                Buscou = true;
                            }

                        }
                        else if (POJO.data_inicial != null && POJO.data_final != null)
                        {

                            if (Convert.ToDateTime(PregaoInicial) >= POJO.data_inicial)
                            {
                                if (Convert.ToDateTime(PregaoInicial) <= POJO.data_final)
                                {
                                    Buscou = true;
                                }
                            }


                        }




                        if (Buscou)
                        {
                            Retorno = true;
                        }
                        else
                        {
                            Retorno = false;
                        }

                    }
                    else
                    {
                        Retorno = false;
                    }


                    conexao.Close();

                }


            }
            catch (Exception ex)
            {
                // On a database error the result is false. reprocessarProdutos_naturezaReceita
                // then treats the pair as no longer valid and calls atualizaProdutoTributado for
                // it.
                Retorno = false;
                MessageBox.Show(" Erro :: " + ex.Message);
            }

            return Retorno;
        }

        /// <summary>
        /// Second pass of product reprocessing. For each reference row with a non-empty NCM list
        /// that is valid for the chosen month, under the same rules as BuscaNaturezaReceita, it
        /// calls atualizaProduto once for each NCM in the list. Rows outside the month are skipped.
        /// </summary>
        private void reprocessarProdutos()
        {

            try
            {

                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    NaturezaReceitaSpedDAO DAO = new NaturezaReceitaSpedDAO(conn);

                    // Primeiro reproceessa todos produtos que tiver natureza de receita
                    //    buscando pelo codigo de natureza da tabela de sped

                    string PregaoInicial = "01/" + ctl_data_inicial.Text.Substring(3, 7);

                    int Prog = 1;
                    // The filter text is passed to the DAO as is and selects only rows whose ncm
                    // is not an empty string.
                    foreach (NaturezaReceitaSped POJO in DAO.TodosRegistros(" WHERE ncm <> ''  "))
                    {
                        // The NCM column holds several codes separated by ';'. For example,
                        // "12345678;87654321" produces two atualizaProduto calls, and a trailing
                        // ';' adds an empty last entry that is passed on as well.
                        string[] list = POJO.ncm.Split(';');

                        MensagemProcesando = "Atualizando arquivo : " + POJO.codigo_natureza_receita + "   " + Prog.ToString();



                        Boolean Buscou = false;

                        if (POJO.data_inicial == null && POJO.data_final == null)
                        {
                            Buscou = true;

                        }
                        else if (POJO.data_inicial != null && POJO.data_final == null)
                        {
                            if (Convert.ToDateTime(PregaoInicial) >= POJO.data_inicial)
                            {
                                Buscou = true;
                            }

                        }
                        else if (POJO.data_inicial != null && POJO.data_final != null)
                        {

                            if (Convert.ToDateTime(PregaoInicial) >= POJO.data_inicial)
                            {
                                if (Convert.ToDateTime(PregaoInicial) <= POJO.data_final)
                                {
                                    Buscou = true;
                                }
                            }


                        }




                        if (Buscou)
                        {

                            // Each NCM goes to atualizaProduto with the row's type and code; every
                            // call opens its own connection.
                            foreach (string item in list)
                            {
                                atualizaProduto(item, POJO.tipo_pis_cofins_id, POJO.codigo_natureza_receita);

                            }

                        }
                        // Counts reference rows read, not products changed, and feeds the progress
                        // message.
                        Prog++;
                    }

                    conexao.Close();

                }

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());
            }



        }

        /// <summary>
        /// First pass of product reprocessing. It groups produto_custo for the current company into
        /// distinct (type, code) pairs. For each pair whose code is non-empty and not valid for the
        /// chosen month according to BuscaNaturezaReceita, it calls atualizaProdutoTributado once
        /// for that pair.
        /// </summary>
        private void reprocessarProdutos_naturezaReceita()
        {

            try
            {

                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    ProdutoDAO DAO = new ProdutoDAO(conn);

                    string sql = "SELECT tipo_piscofins_id, cod_natureza_receita from produto_custo (nolock)  where empresa_id=" + UteisEmpresa.IdEmpresa.ToString() + " group by tipo_piscofins_id,  cod_natureza_receita";


                    foreach (ProdutoCusto POJO in DAO.TodosProdutosNaturezaReceita(sql))
                    {
                        // BuscaNaturezaReceita runs before the empty-code test, so pairs with an
                        // empty code also cost one lookup.
                        if (BuscaNaturezaReceita(POJO.cod_natureza_receita, POJO.tipo_piscofins_id) == false)
                        {
                            if (POJO.cod_natureza_receita != "")
                            {
                                atualizaProdutoTributado(POJO.tipo_piscofins_id, POJO.cod_natureza_receita);
                            }
                            
                        }
                       
                    }

                }

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());
            }



        }

        /// <summary>
        /// Packs one NCM with its type and natureza de receita code into a ProdutoCusto and passes
        /// it, with the NCM again, to ProdutoDAO.reprocessaProdutos on a new connection. Errors are
        /// shown and the caller's loop continues.
        /// </summary>
        private void atualizaProduto(string NCM, int ItTipoPisCofins, string CodNaturezaReceita)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {


                    ProdutoDAO DAO = new ProdutoDAO(conn);
                    ProdutoCusto POJO = new ProdutoCusto();

                    POJO.ncm = NCM;
                    POJO.tipo_piscofins_id = ItTipoPisCofins;
                    POJO.cod_natureza_receita = CodNaturezaReceita;

                    DAO.reprocessaProdutos(POJO , POJO.ncm);



                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

        }

        /// <summary>
        /// Passes one (type, code) pair to ProdutoDAO.reprocessaProdutoTributadoPisCofins, then
        /// logs the pair as discontinued.
        /// </summary>
        private void atualizaProdutoTributado(int ItTipoPisCofins, string CodNaturezaReceita)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {


                    ProdutoDAO DAO = new ProdutoDAO(conn);
                    ProdutoCusto POJO = new ProdutoCusto();

                    POJO.tipo_piscofins_id = ItTipoPisCofins;
                    POJO.cod_natureza_receita = CodNaturezaReceita;
                    




                    DAO.reprocessaProdutoTributadoPisCofins(POJO);

                    // Written only after the DAO call returns. If that call throws, the pair is
                    // shown in a message box and nothing is logged.
                    UteisForms.ArquivoLog(LogAtualizaSped, "Tipo PisCofins:" + ItTipoPisCofins.ToString() + "  Natureza Receita descontinuada: " + CodNaturezaReceita);




                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

        }


        /// <summary>
        /// Adds a history row for one file line unless one with the same period, code and type
        /// already exists. Re-importing a file therefore replaces the main table but adds nothing
        /// new to the history for lines already seen. Dates are converted here, and
        /// insereTabelaSpedHistorico receives them as nullable DateTime values.
        /// </summary>
        private void TabelaSpedHistorico(string DataInicial,
                                             string DataFinal,
                                             string CodigoNaturezaReceita,
                                             int IdTipoSped,
                                             string NomeNaturezaReceita,
                                             string NCM,
                                             string NcmExcecao,
                                             string EX,
                                             string ALIQPIS,
                                             string ALIQCOFINS,
                                             string Unidade,
                                             string QTDEPIS,
                                             string QTDECOFINS)
        {

            try
            {
             ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                                            
                    TabelasSpedHistoricoDAO DAO = new TabelasSpedHistoricoDAO(conn);

                    // Clears the shared DataHoraArquivo before it is passed to buscaCaminho below.
                    DataHoraArquivo = "";

                    DateTime? InicioPeriodo;
                    DateTime? FimPeriodo;
                    

                    if (DataInicial != "")
                    {
                        InicioPeriodo = Convert.ToDateTime(UteisForms.formataDataAAAAMMDD(DataInicial));

                    }
                    else
                    {
                        InicioPeriodo = null;
                    }

                    if (DataFinal != "")
                    {
                        FimPeriodo = Convert.ToDateTime(UteisForms.formataDataAAAAMMDD(DataFinal));
                    }
                    else
                    {
                        FimPeriodo = null;
                    }

                    // A null result means no history row has that period, code and type; empty
                    // dates take part in the lookup as null.
                    if (DAO.localizaSpedHistorico(InicioPeriodo, FimPeriodo, CodigoNaturezaReceita, IdTipoSped) == null)
                    {
                        insereTabelaSpedHistorico(IdTipoSped,
                                                   CodigoNaturezaReceita,
                                                   NomeNaturezaReceita,
                                                   InicioPeriodo,
                                                   FimPeriodo,
                                                   NCM,
                                                   NcmExcecao,
                                                   EX,
                                                   ALIQPIS,
                                                   ALIQCOFINS,
                                                   Unidade,
                                                   QTDEPIS,
                                                   QTDECOFINS);
                    }

                    
                    // buscaCaminho leads to buscaCfop. So for every imported line, any file in the
                    // configured folder whose name contains varCfop also causes the credit CFOP
                    // table to be deleted and reloaded, whether or not ctl_cfop_credito is
                    // checked.
                    buscaCaminho(DataHoraArquivo);

                    conexao.Close();

                    

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

   
        }


        /// <summary>
        /// Inserts one history row, using the same conversions as insereRegistro for rates (empty
        /// becomes 0, Convert.ToDecimal otherwise), unit (empty string) and quantities (int.Parse).
        /// The dates arrive already converted. Each row is marked Importada = "S".
        /// </summary>
        private void insereTabelaSpedHistorico(int IdTipoSped,
                                         string CodigoNaturezaReceita, 
                                         string NomeNaturezaReceita,
                                         DateTime? DataInicial,
                                         DateTime? DataFinal,
                                         string NCM,
                                         string NcmExcecao,
                                         string EX,
                                         string ALIQPIS,
                                         string ALIQCOFINS, 
                                         string Unidade,
                                         string QTDEPIS,
                                         string QTDECOFINS)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                                           
                    TabelasSpedHistoricoDAO DAO = new TabelasSpedHistoricoDAO(conn);
                    TabelasSpedHistorico POJO = new TabelasSpedHistorico();
                                     

                    POJO.IdTipoSped = IdTipoSped;  
                     POJO.CodigoNaturezaReceita = CodigoNaturezaReceita;
                     POJO.NomeNaturezaReceita = NomeNaturezaReceita;
                    POJO.DataInicial = DataInicial;
                    POJO.DataFinal = DataFinal;
                     POJO.NCM = NCM;
                     POJO.NcmExcecao = NcmExcecao;

                    if (ALIQPIS != "")
                    {
                        POJO.AliquotaPisPercentual =Convert.ToDecimal(ALIQPIS);
                    }
                    else
                    {
                        POJO.AliquotaPisPercentual =Convert.ToDecimal(0);
                    }
                    


                    if (ALIQCOFINS != "")
                    {
                        POJO.AliquotaCofinsPercentual = Convert.ToDecimal(ALIQCOFINS);
                    }
                    else
                    {
                        POJO.AliquotaCofinsPercentual = Convert.ToDecimal(0);
                    }

                    if (Unidade != "")
                    {
                        POJO.Unidade = Unidade;
                    }
                    else
                    {
                        POJO.Unidade = "";
                    }

                    if (QTDEPIS != "")
                    {
                        POJO.AliquotaPisQuantidade = int.Parse(QTDEPIS);
                    }
                    else
                    {
                        POJO.AliquotaPisQuantidade = 0;
                    }

                    if (QTDECOFINS != "")
                    {
                        POJO.AliquotaCofinsQuantidade = int.Parse(QTDECOFINS);
                    }
                    else
                    {
                        POJO.AliquotaCofinsQuantidade = 0;
                    }

                    POJO.Importada = "S";

                    DAO.InserirRegistro(POJO);

                    conexao.Close();
                    


                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

        }


        /// <summary>
        /// Checks that both masked dates parse before anything runs. Processing is synchronous on
        /// the UI thread, with only the wait cursor as feedback. The success message appears once
        /// ReprocessarEntradaSaida returns, because that method catches and shows its own errors.
        /// </summary>
        private void btnReprocessarEntSai_Click(object sender, EventArgs e)
        {
            if (!UteisForms.IsDate(ctl_data_inicial.Text))
            {
                MessageBox.Show("Data inicial Inválida!" , "Aviso" ,MessageBoxButtons.OK ,MessageBoxIcon.Hand);
                return;
            }
            if (!UteisForms.IsDate(ctl_data_final.Text))
            {
                MessageBox.Show("Data inicial Final!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            ReprocessarEntradaSaida();
            this.Cursor = Cursors.Default;
            MessageBox.Show("Notas reprocessadas com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Clears the product natureza de receita codes first, before either question. It then asks
        /// separately whether to reprocess entry invoices and exit invoices, so answering No to
        /// both still leaves the product codes cleared.
        /// </summary>
        private void ReprocessarEntradaSaida()
        {
            try
            {

                AtualizaProdutoCodNaturezaReceita();

                if (MessageBox.Show("Deseja Reprocessar as notas de Entrada? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    ReprocessarEntradas();
                }


                if (MessageBox.Show("Deseja Reprocessar as notas de Saída? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    ReprocessarSaidas();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Clears cod_natureza_receita on every produto_custo row whose tipo_piscofins_id is 1 or
        /// 10. The statement has no company filter.
        /// </summary>
        private void AtualizaProdutoCodNaturezaReceita()
        {
            UteisDB.ExecutaComandoSQl(" UPDATE produto_custo SET cod_natureza_receita = '' WHERE tipo_piscofins_id IN(1, 10) ");

        }

        /// <summary>
        /// Recomputes entry-invoice PIS/COFINS for the company and date range in a fixed order. It
        /// zeroes headers and items, copies type, code and entry CST from each product, and, when
        /// TipoEmpresa is "1", sets credit rates and bases. It then fills credit fields from
        /// valida_registro_M105, sets CST '73' where the credit type is null, zeroes items whose
        /// CST is not '50', computes values, and totals the headers.
        /// </summary>
        private void ReprocessarEntradas()
        {

            // The typed texts are placed into BETWEEN as string literals, so SQL Server reads them
            // according to the session's date format. The same range is repeated in every
            // statement of this method.
            try
            {
                //reprocessa PIS COFINS do cabeçalho 
                UteisDB.ExecutaComandoSQl("UPDATE nf_entrada set base_cofins = 0 , valor_cofins = 0 , base_pis = 0, valor_pis = 0  WHERE empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and   data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");

                //Zerar os campos do itemm de Pis Cofins
                UteisDB.ExecutaComandoSQl("UPDATE A SET A.cod_natureza_receita = '' , A.tipo_pis_cofins_id = 0 , A.cst_pis_cofins = '' ,   A.tipo_credito_pis_cofins = '' , A.natureza_base_calculo_pis_cofins = '' ,   A.base_pis = 0 , A.aliquota_pis = 0 , A.valor_pis = 0 ,     A.base_cofins = 0 ,  A.aliquota_cofins = 0, A.valor_cofins = 0  FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");
                // Examinar o tipo de Entrada dos produtos
                UteisDB.ExecutaComandoSQl(" UPDATE A  SET A.tipo_pis_cofins_id = (select tipo_piscofins_id from produto_custo       WHERE produto_id = A.produto_id and empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + ")  FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");

                //Atualiza codigo Natureza
                UteisDB.ExecutaComandoSQl("  UPDATE A  SET A.cod_natureza_receita = (select cod_natureza_receita from produto_custo        WHERE produto_id = A.produto_id and empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + ")  FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");

                //Atualiza CST PIS COFINS
                UteisDB.ExecutaComandoSQl("  UPDATE A  SET A.cst_pis_cofins = (SELECT C.cod_cst from tipo_piscofins T    inner join produto_custo P on(p.produto_id = A.produto_id and p.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + ")  INNER JOIN cst_piscofins C ON(C.cst_piscofins_id = T.cst_entrada)  WHERE P.tipo_piscofins_id = T.tipo_piscofins_id)    FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");              

                //Atualiza CST1 e constroi base 100% e PERCENTUAL 

                if (ConfiguracaoSistema.TipoEmpresa == "1")
                {
                    // Sets the COFINS credit rate on every item in the range, not only those with
                    // CST '50'. The later non-'50' zeroing step resets the others.
                    UteisDB.ExecutaComandoSQl("  UPDATE A  SET A.aliquota_cofins = (SELECT T.aliq_cofins_credito from tipo_piscofins T    inner join produto_custo P on(p.produto_id = A.produto_id and p.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + ")  WHERE P.tipo_piscofins_id = T.tipo_piscofins_id)   FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");

                    // The base counts only CST '50' items. Example: quantity 10 × cost 5.00 =
                    // 50.00, minus (discount 2.00 + ICMS 3.00) = 45.00.
                    UteisDB.ExecutaComandoSQl("  UPDATE A  SET A.base_cofins = ROUND(((A.quantidade * A.preco_custo_fornecedor) - (A.valor_desconto + A.valor_icms)) , 2)   FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE A.cst_pis_cofins IN('50') AND b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");

                    // PIS counterpart of the COFINS rate step, taking aliq_pis_credito from the
                    // product's tipo_piscofins row.
                    UteisDB.ExecutaComandoSQl("  UPDATE A  SET A.aliquota_pis = (SELECT T.aliq_pis_credito from tipo_piscofins T    inner join produto_custo P on(p.produto_id = A.produto_id and p.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + ")  WHERE P.tipo_piscofins_id = T.tipo_piscofins_id)    FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");

                    // Same formula as the COFINS base. Entries reprocessed when TipoEmpresa is not
                    // "1" keep the zero bases set earlier.
                    UteisDB.ExecutaComandoSQl("  UPDATE A  SET A.base_pis =  ROUND(((A.quantidade * A.preco_custo_fornecedor) - (A.valor_desconto + A.valor_icms)) , 2)   FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE A.cst_pis_cofins IN('50') AND b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");
                }


                //Atualiza Regime Tributario
                UteisDB.ExecutaComandoSQl(" UPDATE A SET tipo_credito_pis_cofins = (SELECT TOP 1 T.tipo_credito_pis_cofins from valida_registro_M105 T  WHERE A.cfop = T.cfop)   FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "' AND A.cst_pis_cofins IN('50') and (A.tipo_credito_pis_cofins = '' OR  A.tipo_credito_pis_cofins IS NULL) ");
               
                //Natureza base de calculo
                UteisDB.ExecutaComandoSQl(" UPDATE A SET natureza_base_calculo_pis_cofins = (SELECT  TOP 1  T.natureza_base_calculo_pis_cofins from valida_registro_M105 T  WHERE A.cfop = T.cfop)   FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "' AND A.cst_pis_cofins IN('50') and (A.natureza_base_calculo_pis_cofins = '' OR  A.natureza_base_calculo_pis_cofins IS NULL) ");

                //Atualiza Regime Tributario caso fique em branco
                UteisDB.ExecutaComandoSQl("  UPDATE A  SET A.cst_pis_cofins = '73'  FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE A.tipo_credito_pis_cofins  IS NULL AND b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");


               
                //zera os campos 
                UteisDB.ExecutaComandoSQl(" UPDATE A SET aliquota_cofins = 0 , base_cofins = 0, valor_cofins = 0  FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "' AND A.cst_pis_cofins NOT IN('50')  ");

                // Runs after the CST '73' step above, so items just moved to '73' also lose their
                // PIS fields here.
                UteisDB.ExecutaComandoSQl(" UPDATE A SET aliquota_pis= 0 , base_pis = 0 , valor_pis = 0  FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "' AND A.cst_pis_cofins NOT IN('50') ");

                //recalcula valor dos itens 
                UteisDB.ExecutaComandoSQl("  UPDATE A SET valor_pis = ROUND((A.base_pis * A.aliquota_pis) / 100 , 2)  FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");

                // Value = ROUND(base × rate / 100, 2). Example: base 45.00 with rate 7.6 gives
                // 3.42; with rate 1.65 the PIS step above gives 0.7425, which rounds to 0.74.
                UteisDB.ExecutaComandoSQl("  UPDATE A SET valor_cofins = ROUND((A.base_cofins * A.aliquota_cofins) / 100,2) FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");

                //atualiza o cabeçalho
                RecalculaBasePisCofinsCabecalho();

                //verifica o cfop
                ReprocessarCfop();

                //Remover Créditos para Pessoa fisica
                ReprocessarRemoverCreditosPessoaFisica();

                //atualiza o cabeçalho novamente
                RecalculaBasePisCofinsCabecalho();


            }
            catch (Exception ex)
            {
                // Errors from ReprocessarCfop and ReprocessarRemoverCreditosPessoaFisica are
                // rethrown to here. Statements already executed are not undone.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


        }

        /// <summary>
        /// Recomputes each entry header's bases and values as the sums of its items. A header with
        /// no items gets NULL, because SUM over no rows is NULL. It is called twice: the first run
        /// refreshes header base_pis, which the individual-supplier query filters on; the second
        /// picks up the item changes made by the CFOP and supplier steps.
        /// </summary>
        private void RecalculaBasePisCofinsCabecalho()
        {
            UteisDB.ExecutaComandoSQl("  Update nf_entrada  set base_cofins  =          (SELECT SUM(base_cofins)  FROM nf_entrada_itens WHERE nf_entrada_itens.nf_entrada_id = nf_entrada.nf_entrada_id), " +
                                                  "\t\t  valor_cofins = (SELECT SUM(valor_cofins)  FROM nf_entrada_itens WHERE nf_entrada_itens.nf_entrada_id = nf_entrada.nf_entrada_id) WHERE empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");


            // PIS counterpart of the COFINS total above, with the same company and date filter.
            UteisDB.ExecutaComandoSQl("  Update nf_entrada  set base_pis  =          (SELECT SUM(base_pis)  FROM nf_entrada_itens WHERE nf_entrada_itens.nf_entrada_id = nf_entrada.nf_entrada_id), " +
                                                  "\t\t  valor_pis = (SELECT SUM(valor_pis)  FROM nf_entrada_itens WHERE nf_entrada_itens.nf_entrada_id = nf_entrada.nf_entrada_id) WHERE empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");
        }

        #region REMOVER CREDITOS
        /// <summary>
        /// METODO PARA EXCLUIR CREDITOS DE PIS COFINS PARA PESSAOA FISICA
        /// </summary>
        private void ReprocessarRemoverCreditosPessoaFisica()
        {
            // Selects distinct suppliers of finalized ('F') entries in the range whose operation
            // nature name does not start with 'DEVOL', whose document number is shorter than 14
            // characters, and whose header base_pis is greater than zero.
            string sql = " SELECT E.fornecedor_id FROM nf_entrada E (NOLOCK)" +
                          "   INNER JOIN pessoa_documento P (NOLOCK)ON(P.pessoa_id = E.fornecedor_id)" +
                          "  INNER JOIN natureza_operacao N (NOLOCK) ON (E.natureza_operacao_id = N.natureza_operacao_id)" +
                          "  WHERE  N.nome_natureza not like 'DEVOL%' AND E.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and " +
                          "   E.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "' AND len(p.cpfcnpj) < 14 and " +
                          "  E.status_nf_entrada = 'F' AND E.base_pis > 0" +
                          "  GROUP BY E.fornecedor_id ";


            try
            {

                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {

                    // RemoveCredito zeroes headers and items and sets CST '70' for every entry of
                    // that supplier in the company and range. Its updates do not repeat the status
                    // or nature filters, so all of that supplier's entries in the range are
                    // affected.
                    foreach (NfEntrada POJO in new NfEntradaDAO(conn).RemoverCreditosPISCofinsPessoaFisical(sql))
                    {
                        RemoveCredito(POJO.fornecedor_id);

                    }

                }

            }
            catch (Exception ex)
            {

                throw ex;
            }



        }

        /// <summary>
        /// METODO PARA EXCLUIR CREDITOS PIS COFINS CABEÇALHO E DETALHE
        /// </summary>
        /// <param name="PessoaID"></param>
        private void RemoveCredito(int PessoaID)
        {

            //reprocessa PIS COFINS do cabeçalho 
            UteisDB.ExecutaComandoSQl("UPDATE nf_entrada set base_cofins = 0 , valor_cofins = 0 , base_pis = 0, valor_pis = 0  WHERE fornecedor_id = " + PessoaID.ToString() +" AND  empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and   data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");

            //zera os campos do itens
            UteisDB.ExecutaComandoSQl(" UPDATE A SET base_cofins = 0,  base_pis = 0,  valor_cofins = 0 , valor_pis = 0 , aliquota_pis =0 , aliquota_cofins = 0, cst_pis_cofins = '70'  FROM nf_entrada_itens A  INNER JOIN nf_entrada B ON (B.nf_entrada_id = A.nf_entrada_id)  WHERE b.fornecedor_id = " + PessoaID.ToString() + " AND  b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'");
        }
        #endregion
        /// <summary>
        /// METODO PARA ZERAR CREDITOS DOS ITENS CUJO CFOP NAO ESTA NA TABELA DE CREDITO
        /// </summary>
        private void ReprocessarCfop()
        {

            // Collects the distinct CFOPs of items with base_cofins > 0 on finalized entries in
            // the range; each one is checked once against the credit CFOP table.
            string sql = "" +
                               " SELECT I.cfop " +
                               " FROM nf_entrada E (NOLOCK) " +
                               "   INNER JOIN nf_entrada_itens I (NOLOCK)ON(I.nf_entrada_id = E.nf_entrada_id)" +
                               "  WHERE E.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and " +
                               "   E.data_entrada BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "' AND " +
                               "  E.status_nf_entrada = 'F' AND I.base_cofins > 0" +
                               "  GROUP BY I.cfop ";

            try
            {

                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {

                    foreach (NfEntradaItens POJO in new NfEntradaDAO(conn).ValidaCfop(sql))

                    {
                        // verificaCfop opens a second connection while this one is still open, one
                        // lookup per distinct CFOP.
                        if (verificaCfop(POJO.cfop) == false)
                        {

                            AtualizaNotasCfop(POJO.cfop);

                        }

                    }

                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// metodo para atualizar cfop
        /// </summary>
        private void AtualizaNotasCfop(string Cfop)
        {

            try
            {
                // Zeroes credit fields and sets CST '70' on every nf_entrada_itens row with this
                // CFOP. The statement has no company or date filter. Single quotes in the CFOP are
                // doubled and null becomes an empty string.
                UteisDB.ExecutaComandoSQl(" UPDATE nf_entrada_itens SET aliquota_cofins = 0, base_cofins = 0, valor_cofins = 0," +
                                                          "      aliquota_pis = 0, base_pis = 0, valor_pis = 0," +
                                                          "      tipo_credito_pis_cofins = '', natureza_base_calculo_pis_cofins = ''," +
                                                          "      cst_pis_cofins = '70'" +
                                                          "  WHERE cfop = '" + (Cfop ?? "").Replace("'", "''") + "'");


            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Returns true when the credit CFOP table has a row for the code. Errors are rethrown,
        /// ending ReprocessarCfop or ReprocessaDevolucao.
        /// </summary>
        private Boolean verificaCfop(string Cfop)
        {
            Boolean Retorno = false;

            try
            {

                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {

                    if (new CfopCreditoPisCofinsDAO(conn).LocalizarRegistro(Cfop) != null)
                    {
                        Retorno = true;

                    }


                }

                return Retorno;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Recomputes exit-invoice PIS/COFINS for the company and range, logging every statement
        /// before running it. It zeroes headers and items, copies type and code from the product,
        /// sets the exit CST from tipo_piscofins.cst_saida, prices type 1 items, computes values,
        /// clears bases off CST '01', totals the headers, and finally adjusts returns.
        /// </summary>
        private void ReprocessarSaidas()
        {

            UteisForms.ArquivoLog(LogAtualizaSped, "entrou - ReprocessarSaidas");

            string sql = "" ;
                              
            sql = "UPDATE nf_saida set base_cofins = 0 , valor_cofins = 0 , base_pis = 0, valor_pis = 0  WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";

            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql);
            UteisDB.ExecutaComandoSQl(sql);

            sql = "";

            sql = "UPDATE A SET A.cod_natureza_receita = '' , A.tipo_pis_cofins_id = 0 , A.cst_pis_cofins = '' ,   A.base_pis = 0 , A.aliquota_pis = 0 , A.valor_pis = 0 ,     A.base_cofins = 0 ,  A.aliquota_cofins = 0, A.valor_cofins = 0  FROM nf_saida_itens A  INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "  AND  B.data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";

            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql);
            UteisDB.ExecutaComandoSQl(sql);



            sql = "";

            // Uses an inner join, so items without a produto_custo row for this company keep
            // tipo_pis_cofins_id = 0 from the reset above.
            sql = " UPDATE A  SET A.tipo_pis_cofins_id = P.tipo_piscofins_id " +
                         "     FROM nf_saida_itens A  " +
                         "  INNER JOIN produto_custo P ON (P.produto_id = A.produto_id and p.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + ")" +
                         "  INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";

            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql);
            UteisDB.ExecutaComandoSQl(sql);



            sql = "";

            sql = "  UPDATE A  SET A.cod_natureza_receita = P.cod_natureza_receita  FROM nf_saida_itens A  INNER JOIN produto_custo P ON (P.produto_id = A.produto_id and p.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + ")  INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";

            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql);
            UteisDB.ExecutaComandoSQl(sql);


            sql = "";

            // Joins on the item type just set. Items whose type has no tipo_piscofins row keep the
            // empty CST.
            sql = "  UPDATE A  SET A.cst_pis_cofins = C.cod_cst  FROM nf_saida_itens A  inner join tipo_piscofins T(NOLOCK)  on(A.tipo_pis_cofins_id = t.tipo_piscofins_id)  INNER JOIN cst_piscofins C ON(C.cst_piscofins_id = T.cst_saida)  INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and B.data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";

            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql);
            UteisDB.ExecutaComandoSQl(sql);


            sql = "";

            // Only items of type 1 outside CFOPs 5929 and 6929 get a rate and base. The configured
            // rate is printed with the machine culture, and a comma is swapped for a dot so SQL
            // reads it as a decimal literal; for example, "7,6" becomes 7.6. Base = valor_total −
            // (discount + ICMS): 100.00 − (10.00 + 18.00) = 72.00.
            sql = "  UPDATE A  SET A.aliquota_cofins = " + ConfiguracaoSistema.AliquotaCofins.ToString().Replace(",", ".") + " ,  base_cofins = A.valor_total - (A.valor_desconto + A.valor_icms)  FROM nf_saida_itens A  INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  WHERE A.tipo_pis_cofins_id = 1 and B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND A.CFOP NOT IN ('5929', '6929') and  B.data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";

            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql);
            UteisDB.ExecutaComandoSQl(sql);


            sql = "";

            // Same selection and base formula as the COFINS step, with
            // ConfiguracaoSistema.AliquotaPis as the rate.
            sql = "  UPDATE A  SET A.aliquota_pis = " + ConfiguracaoSistema.AliquotaPis.ToString().Replace(",", ".") + "  ,  base_pis = A.valor_total - (A.valor_desconto + A.valor_icms)  FROM nf_saida_itens A  INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  WHERE A.tipo_pis_cofins_id = 1 and B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND A.CFOP NOT IN ('5929', '6929') and B.data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";

            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql);
            UteisDB.ExecutaComandoSQl(sql);

            sql = "";

            // Computed for all items in the range. Items not priced above have base and rate zero
            // and get zero.
            sql = "  UPDATE A SET valor_pis = ROUND(((A.base_pis * A.aliquota_pis) / 100),2)  FROM nf_saida_itens A  INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";

            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql);
            UteisDB.ExecutaComandoSQl(sql);

            sql = "";

            // Example: base 72.00 at rate 7.6 gives 5.472, which rounds to 5.47.
            sql = "  UPDATE A SET valor_cofins = ROUND(((A.base_cofins * A.aliquota_cofins) / 100),2)  FROM nf_saida_itens A  INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and B.data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";

            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql);
            UteisDB.ExecutaComandoSQl(sql);


            sql = "";

            // Runs after the value steps, so for items whose CST is not '01' only the base is
            // cleared; the valor_pis computed above is kept.
            sql = " UPDATE A SET base_pis = 0  FROM nf_saida_itens A  INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "' AND A.cst_pis_cofins NOT IN('01') AND A.base_pis > 0 ";

            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql);
            UteisDB.ExecutaComandoSQl(sql);


            sql = "";

            // COFINS counterpart of the step above, with the same order effect on valor_cofins.
            sql = " UPDATE A SET base_cofins = 0  FROM nf_saida_itens A  INNER JOIN nf_saida B ON (B.nf_saida_id = A.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  B.data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "' AND A.cst_pis_cofins NOT IN('01') AND A.base_cofins > 0 ";

            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql);
            UteisDB.ExecutaComandoSQl(sql);


            sql = "";

            // Header totals are summed from the items after the base-clearing steps, reading items
            // with NOLOCK.
            sql = "  Update nf_saida  set base_cofins  =          (SELECT SUM(base_cofins)  FROM nf_saida_itens (NOLOCK) WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id), " +
                                                 "\t\t  valor_cofins = (SELECT SUM(valor_cofins)  FROM nf_saida_itens (NOLOCK) WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id) WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";

            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql);
            UteisDB.ExecutaComandoSQl(sql);


            sql = "";

            sql = "  Update nf_saida  set base_pis  =          (SELECT SUM(base_pis)  FROM nf_saida_itens (NOLOCK) WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id), " +
                                                  "\t\t  valor_pis = (SELECT SUM(valor_pis)  FROM nf_saida_itens (NOLOCK) WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id) WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";

            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql);
            UteisDB.ExecutaComandoSQl(sql);


            // Runs after the header totals, so its CST and credit-field changes do not change any
            // base or value.
            ReprocessaDevolucao();

        }

        private void ReprocessaDevolucao()
        {
            UteisForms.ArquivoLog(LogAtualizaSped, "entrou - ReprocessaDevolucao");


            // Picks items in the range whose CFOP starts with a character that sorts below '4'
            // (for example '1', '2' or '3'), together with their ids and types.
            string sql = " SELECT I.cfop , I.nf_saida_itens_id , I.tipo_pis_cofins_id " +
                         "   FROM nf_saida S (NOLOCK)" +
                         "  INNER JOIN nf_saida_itens I (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id)" +
                         "  WHERE S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and " +
                         "  S.data_emissao BETWEEN  '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'" +
                         "     AND SUBSTRING(I.cfop,1,1)  < '4'	";

            string sql2 = "";

            try
            {

                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {

                    foreach (NfSaidaItens POJO in new NfSaidaItensDAO(conn).Devolucao(sql))
                    {
                        // First gives the item the entry CST of its tipo_piscofins instead of the
                        // exit CST set earlier.
                        sql2 = " UPDATE nf_saida_itens SET cst_pis_cofins =" +
                               "                            (SELECT " +
                               "  C.cod_cst FROM tipo_piscofins T (NOLOCK)" +
                               "       INNER JOIN cst_piscofins C ON(C.cst_piscofins_id = T.cst_entrada) " +
                               " WHERE T.tipo_piscofins_id = nf_saida_itens.tipo_pis_cofins_id )" +
                               " WHERE nf_saida_itens.nf_saida_itens_id = " + POJO.nf_saida_itens_id.ToString();

                        UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql2);
                        UteisDB.ExecutaComandoSQl(sql2);

                        sql2 = "";
                        // A CFOP missing from the credit table gets CST '70', and unlike the other
                        // statements here this update is not logged. The next branch tests
                        // cst_pis_cofins on the object returned by Devolucao, not the CST just
                        // written above.
                        if (verificaCfop(POJO.cfop) == false)
                        {
                           sql2 = "UPDATE nf_saida_itens SET cst_pis_cofins = '70' WHERE nf_saida_itens_id = " + POJO.nf_saida_itens_id.ToString();

                            UteisDB.ExecutaComandoSQl(sql2);

                        }else if(POJO.cst_pis_cofins == "01")
                        {
                            //busca regime tributario informando o cfop
                            if (RegistroM105(POJO.cfop))
                            {
                                // Writes the values RegistroM105 just stored in the shared fields,
                                // with single quotes doubled and null treated as empty.
                                sql2 = "UPDATE nf_saida_itens SET tipo_credito_pis_cofins = '" + (tipo_credito_pis_cofins ?? "").Replace("'", "''") + "' ,  natureza_base_calculo_pis_cofins = '" + (natureza_base_calculo_pis_cofins ?? "").Replace("'", "''") + "' WHERE nf_saida_itens_id = " + POJO.nf_saida_itens_id.ToString();

                                UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql2);

                                UteisDB.ExecutaComandoSQl(sql2);
                                
                            }
                        }
                        else
                        {
                            // Every other item has its credit type and calculation-base nature
                            // cleared.
                            sql2 = "UPDATE nf_saida_itens SET tipo_credito_pis_cofins = '' ,  natureza_base_calculo_pis_cofins = ''  WHERE nf_saida_itens_id = " + POJO.nf_saida_itens_id.ToString();

                            UteisForms.ArquivoLog(LogAtualizaSped, "Sql  = " + sql2);

                            UteisDB.ExecutaComandoSQl(sql2);

                        }




                    }

                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // Rethrown to the catch in ReprocessarEntradaSaida, which shows the message.
                throw ex;
            }


        }

        /// <summary>
        /// Looks up the M105 validation row for a CFOP. When found, it copies the credit type and
        /// base nature into the shared fields and returns true. When not found, it clears both,
        /// shows a warning, and returns false, so the caller writes nothing for that item.
        /// </summary>
        private Boolean RegistroM105(string Cfop)
        {
            Boolean Retorno = true;

            try
            {

                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {

                    ValidaRegistroM105DAO DAO = new ValidaRegistroM105DAO(conn);
                    ValidaRegistroM105 POJO = null;

                    POJO = DAO.LocalizarRegistroCfop(Cfop);

                    if (POJO != null)
                    {
                        tipo_credito_pis_cofins = POJO.tipo_credito_pis_cofins;
                        natureza_base_calculo_pis_cofins = POJO.natureza_base_calculo_pis_cofins;
                        Retorno = true;
                    }
                    else
                    {
                        tipo_credito_pis_cofins = "";
                        natureza_base_calculo_pis_cofins = "";
                        MessageBox.Show("Item não cadastrado na validação do registro M105", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Retorno = false;
                    }

                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

            return Retorno;
        }

        /// <summary>
        /// Runs on the worker thread: the checked tables first, then the credit CFOP reload when
        /// its checkbox is ticked. The cancellation check runs only after both have finished.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            
            atualizarTabelasPisCofins();

            if (ctl_cfop_credito.Checked)
            {
                AtualizaCfop();
            }


            if (backgroundWorker1.CancellationPending == true)
            {
                e.Cancel = true;
                return;
            }

        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
           
        }

        /// <summary>
        /// Runs on the UI thread. Only the success branch resets the status text, re-enables
        /// Atualizar, stops the timer, and reloads the checklist.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {

            }
            else if (e.Error != null)
            {

            }
            else
            {
                MensagemProcessada.Text = "";
                btnAtualizar.Enabled = true;
                timer1.Enabled = false;
                MessageBox.Show("Atualizado com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Reloading clears the checks, so the next update starts with nothing selected.
                CarregaLista();

            }
        }

        private void gbTabelas_Enter(object sender, EventArgs e)
        {

        }

        private void txtData_ValueChanged(object sender, EventArgs e)
        {

        }

        private void lblEmissao_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Publishes the latest progress text written by the worker loops; it runs only while a
        /// worker button has enabled the timer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            MensagemProcessada.Text = MensagemProcesando;
        }

        private void ctl_data_inicial_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void ctl_data_inicial_Leave(object sender, EventArgs e)
        {
              
        }

        /// <summary>
        /// Order matters: the first call handles (type, code) pairs no longer valid for the chosen
        /// month, and then reprocessarProdutos assigns codes by NCM from the rows that are valid.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            //atualiza produto pelo NCM   
            reprocessarProdutos_naturezaReceita();

            reprocessarProdutos();

            if (backgroundWorker1.CancellationPending == true)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Runs on the UI thread. The success branch clears the status text, re-enables the button,
        /// stops the timer and confirms.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {

            }
            else if (e.Error != null)
            {

            }
            else
            {
                MensagemProcessada.Text = "";
                btnReprocessarProdutos.Enabled = true;

                timer1.Enabled = false;

                MessageBox.Show("Produtos atualizados com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);



            }

        }


    }
}
