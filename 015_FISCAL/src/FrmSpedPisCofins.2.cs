/*
 * Builds a pipe-delimited PIS/COFINS tax file by appending one record line at a time to the path
 * in CaminhoGerado, block by block in the fixed order 0, A, C, D, F, M, 1 and 9.
 * GeraRegistroEmpresa drives the file for one company, and GerarRegistroCompleto drives it for
 * several, writing block 0 per company with an empty cnpj_matriz and block C per company. The
 * block C writers add each item's PIS and COFINS amounts and bases into shared form fields, which
 * are zeroed just before block C and read again when block M is gated. Counters such as
 * ContRegC860 grow as lines are written, and the 9900 calls run only after every other block.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using FORMSPADRAO;
using BLL;
using UTEIS;
using POJOS;
using System.IO;
using DB;
using System.Data.SqlClient;
using DAO;
using RELATORIOS;
using POJOS.Misc;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace FISCAL
{
    public partial class FrmSpedPisCofins : Form
    {
        #region "ORDEM DOS REGISTROS E BLOCOS"

        /// <summary>
        /// Writes the whole file for the company whose empresa_id equals IdEmpresa. Block 0 records
        /// are written inside the company loop, and everything from 0990 on follows that loop, so
        /// the block closers and block 9 are written once. Three CancelaOperacao checks can end the
        /// method early, leaving a partial file with no closing records. Any exception goes back to
        /// the caller.
        /// </summary>
        private void GeraRegistroEmpresa(int IdEmpresa)
        {
            // Starts as an empty Empresa and is overwritten by each matched row, so BlocoD later
            // gets the last matched company, or this blank object when the query finds none.
            Empresa Empresa1 = new Empresa();
            try
            {
                ConexaoSql FabConexao = new ConexaoSql();
                // This connection serves only the company query below. It is closed explicitly
                // once block 0 ends and disposed when the using block exits, including on an early
                // return.
                using (SqlConnection Conn = FabConexao.Open())
                {
                    EmpresaDAO EmpresaDAO = new EmpresaDAO(Conn);
                    ArrayList listaEmpresa = new ArrayList();
                    // IdEmpresa is an int, so the filter text holds only digits: 12 gives "WHERE
                    // E.empresa_id =12". Every row returned writes its own set of block 0 records.
                    // When nothing matches, no block 0 detail is written, but the rest of the file
                    // is still produced.
                    foreach (Empresa EmpresaX in EmpresaDAO.TodosRegistros(@"WHERE E.empresa_id =" + IdEmpresa))
                    {
                        Empresa1 = EmpresaX;
                        UteisForms.ArquivoLog(ArquivoMensagem, "antes DadosContabilidade");
                        // Runs first for each company, ahead of ProcessaCreditos and every record
                        // writer.
                        DadosContabilidade(EmpresaX);
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois DadosContabilidade");

                        // Deletes stored credit rows for the month of ctl_data_inicial and loads
                        // the previous month's credit into cod_cred, Credito_Pis and
                        // Credito_Cofins. It runs here, before any block M record is written.
                        ProcessaCreditos();
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois ProcessaCreditos");


                        // Block 0 records are appended in this fixed order, each after the
                        // previous one, so moving a call changes the line order in the file.
                        Registro0000(EmpresaX, "0");                            //Registro Bloco "0"
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois Registro0000");

                        Registro0001();                                          //Registro Bloco "0"
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois Registro0001");

                        Registro0100();                                          //Registro Bloco "0"
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois Registro0100");

                        Registro0110();                                          //Registro Bloco "0"

                        UteisForms.ArquivoLog(ArquivoMensagem, "depois Registro0110");

                        Registro0140(EmpresaX);                                  //Registro Bloco "0"
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois Registro0140");


                        Registro0150(EmpresaX);                                  //Registro Bloco "0"
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois Registro0150");


                        Registro0190(EmpresaX);                                  //Registro Bloco "0"
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois Registro0190");

                        Registro0200(EmpresaX);                                  //Registro Bloco "0"
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois Registro0200");

                        #region filiais

                        // When CancelaOperacao returns false, generation ends here. The file keeps
                        // the lines already appended, 0500, 0600 and all later blocks are never
                        // written, and the using block still disposes the connection.
                        if (CancelaOperacao() == false)
                        {
                            return;
                        }

                        // With the branch-file box checked, GeraRegistroFilialArquivoAuxiliar is
                        // called at this point, so whatever it appends sits between 0200 and 0500,
                        // still inside block 0.
                        if (ctl_filial_arquivo.Checked == true)
                        {
                            GeraRegistroFilialArquivoAuxiliar();
                        }
                        #endregion
                        Registro0500(EmpresaX);                                 //Registro Bloco "0"
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois Registro0500");

                        Registro0600(EmpresaX);                                  //Registro Bloco "0"
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois Registro0600");
                    }
                    // Nothing below uses Conn, so it is closed once the company loop ends; the
                    // using block disposes it again at exit.
                    Conn.Close();
                    // 0990 closes block 0 once, after every matched company's block 0 records.
                    Registro0990();                                              //Registro Bloco "0"
                    UteisForms.ArquivoLog(ArquivoMensagem, "depois Registro0990");

                    // Block A is opened and closed with no records between them.
                    RegistroA001();                                              //Registro Bloco "A"
                    UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroA001");

                    RegistroA990();                                              //Registro Bloco "A"
                    UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroA990");

                    RegistroC001();                                              //Registro Bloco "C"
                    UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroC001");

                    // zerando para não errar dobrado
                    TotalDeditoPis = 0.00m;
                    // The block C writers only ever add to these totals, so each must start at
                    // zero here. BaseCauculoPis and BaseCauculoCofins also decide further down
                    // whether M210 and M610 are written.
                    TotalCreditoPis = 0.00m;
                    TotalDeditoCofins = 0.00m;
                    TotalCreditoCofins = 0.00m;
                    BaseCauculoPis = 0.00m;
                    TotalSaida = 0.00m;
                    BaseCauculoCofins = 0.00m;
                    TotalEntradas = 0.00m;
                    BaseCalculoEntradasPIS = 0.00m;
                    BaseCalculoEntradasCOFINS = 0.00m;
                    // zerando para não errar dobrado
                    if (CancelaOperacao() == false)
                    {
                        // Stopping here leaves block C open: C001 is already in the file, but no
                        // C990 or later block follows.
                        return;
                    }

                    UteisForms.ArquivoLog(ArquivoMensagem, "antes RegistroC100Empresa");
                    // RegistroC100Empresa looks the company up again by id on its own connection
                    // and writes its C010 line and then its C100 records.
                    RegistroC100Empresa(IdEmpresa.ToString());                   //Registro Bloco "C"
                    UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroC100Empresa");

                    if (CancelaOperacao() == false)
                    {
                        // A cancel at this point comes after the company's C100 records and still
                        // leaves block C without its closer.
                        return;
                    }

                    // C500 and the C860/C870 pairs follow the company's own C100 records.
                    // RegistroC860 shows its own errors and returns normally, so generation
                    // carries on to C990 even if it stopped midway.
                    RegistroC500();                                              //Registro Bloco "C"
                    RegistroC860();                                             //Registro Bloco "C"

                    if (ctl_filial_arquivo.Checked == true)
                    {
                        // Branch C010, C100, C170 and C175 lines are copied after the company's
                        // own block C lines. Their C170 and C175 values add to the same totals
                        // before C990 closes the block.
                        GeraRegistroFilialArquivoAuxiliarC100();
                    }
                    RegistroC990();                                              //Registro Bloco "C"

                    // BlocoD gets Empresa1, which holds the last company matched in the loop
                    // above.
                    BlocoD(Empresa1);
                    // ListaF150 is checked after ProcessaF150 runs, and the F150 record is written
                    // only when the list has items. F001 and F990 are always written.
                    ProcessaF150();

                    RegistroF001();                                              //Registro Bloco "F"
                    if (ListaF150.Count > 0)
                    {
                        RegistroF150();                                              //Registro Bloco "F"
                    }

                    RegistroF990();                                              //Registro Bloco "F"

                    UteisForms.ArquivoLog(ArquivoMensagem, "antes RegistroM001");
                    // Block M starts after blocks C, D and F, so the totals gathered in block C
                    // are complete by this point.
                    RegistroM001();                                              //Registro Bloco "M"
                    UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroM001");

                    // M100, M500 and the credit carry-forward below run only when
                    // ConfiguracaoSistema.TipoEmpresa is the text "1". Any other value, including
                    // an empty one, skips them.
                    if (ConfiguracaoSistema.TipoEmpresa == "1")
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "antes RegistroM100");

                        RegistroM100(IdEmpresa.ToString());                          //Registro Bloco "M"
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroM100");
                    }

                    UteisForms.ArquivoLog(ArquivoMensagem, "antes RegistroM200");
                    RegistroM200();
                    // M205 is written only for a PIS balance of at least one cent, so 0.005 is
                    // skipped. The same test gates Registro9900_M205 further down, so that count
                    // line appears only when M205 itself can.
                    if (SaldoCredorPis >= 0.01m)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "antes RegistroM205");
                        RegistroM205();                                              //Registro Bloco "M"

                        UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroM205");
                    }
                    UteisForms.ArquivoLog(ArquivoMensagem, "antes RegistroM210");
                    // M210 needs both an unchecked blank-file box and a PIS base above zero.
                    // Either a blank file or a zero base from block C skips it.
                    if (ctl_arquivo_branco.Checked == false && BaseCauculoPis > 0.00m)
                    {
                        RegistroM210();                                              //Registro Bloco "M"
                    }
                    UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroM210");

                    UteisForms.ArquivoLog(ArquivoMensagem, "antes RegistroM400");
                    RegistroM400(IdEmpresa.ToString());                          //Registro Bloco "M"
                    UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroM400");

                    if (ConfiguracaoSistema.TipoEmpresa == "1")
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "antes RegistroM500");
                        RegistroM500(IdEmpresa.ToString());                          //Registro Bloco "M"
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroM500");

                        // bll receives the company id, the ctl_data_inicial text and both
                        // balances. Only the COFINS balance is tested, so a positive PIS balance
                        // on its own is not saved. Earlier in the run, ProcessaCreditos called
                        // ApagarCreditoPisCofins for this month's range.
                        if (SaldoCofins_A_TRANSPORTAR > 0.00m)
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, " SaldoCofins = " + SaldoCofins_A_TRANSPORTAR.ToString());
                            bll.InsereCreditoPisCofins(IdEmpresa.ToString(), ctl_data_inicial.Text, SaldoPIS_A_TRANSPORTAR, SaldoCofins_A_TRANSPORTAR);
                        }
                    }

                    UteisForms.ArquivoLog(ArquivoMensagem, "antes RegistroM600");
                    RegistroM600();                                              //Registro Bloco "M"
                    UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroM600");

                    // As with PIS, M605 needs a COFINS balance of at least 0.01, and its 9900
                    // count line below uses the same test.
                    if (SaldoCredorCofins >= 0.01m)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "antes RegistroM605");
                        RegistroM605();                                              //Registro Bloco "M"
                        UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroM605");
                    }

                    UteisForms.ArquivoLog(ArquivoMensagem, "antes RegistroM610");

                    // M610 follows the same rule as M210: the blank-file box is unchecked and the
                    // COFINS base is above zero.
                    if (ctl_arquivo_branco.Checked == false && BaseCauculoCofins > 0.00m)
                    {
                        RegistroM610();                                              //Registro Bloco "M"
                    }
                    UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroM610");

                    UteisForms.ArquivoLog(ArquivoMensagem, "antes RegistroM800");
                    RegistroM800(IdEmpresa.ToString());                          //Registro Bloco "M"
                    UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroM800");

                    RegistroM990();                                              //Registro Bloco "M" 
                    // Block 1 opens after M990. 1100 and 1500 are called every time, while their
                    // 9900 count lines below are written only when the matching
                    // AproveitouCreditoMesaAnterior flag is set.
                    Registro1001();                                              //Registro Bloco "1"

                    UteisForms.ArquivoLog(ArquivoMensagem, "antes Registro1100");
                    Registro1100();                                              //Registro Bloco "1"
                    UteisForms.ArquivoLog(ArquivoMensagem, "depois RegistroM800");

                    UteisForms.ArquivoLog(ArquivoMensagem, "antes Registro1500");
                    Registro1500();                                               //Registro Bloco "1"
                    UteisForms.ArquivoLog(ArquivoMensagem, "depois Registro1500");

                    Registro1990();                                              //Registro Bloco "1"

                    // Block 9 is written only after all other blocks, so counters such as
                    // ContRegC860 hold their final values. Each Registro9900_ call covers one
                    // record type. The optional ones below are skipped according to record
                    // counters, credit balances, the blank-file box or the
                    // AproveitouCreditoMesaAnterior flags.
                    Registro9001();
                    Registro9900_0000();
                    Registro9900_0001();
                    Registro9900_0100();
                    Registro9900_0110();
                    Registro9900_0140();
                    Registro9900_0150();
                    Registro9900_0190();
                    Registro9900_0200();
                    Registro9900_0500();
                    Registro9900_0600();
                    Registro9900_0990();
                    Registro9900_A001();
                    Registro9900_A990();
                    Registro9900_C001();
                    Registro9900_C010();
                    Registro9900_C100();
                    Registro9900_C170();
                    Registro9900_C175();
                    Registro9900_C500();
                    Registro9900_C501();
                    Registro9900_C505();
                    Registro9900_C860();
                    Registro9900_C870();
                    Registro9900_C990();
                    Registro9900_D001();

                    // A ContRegD100 of zero skips both the D010 and D100 count lines, while D101
                    // and D105 follow their own counters. For example, D100 lines written with no
                    // D105 lines give count lines for D010 and D100 only.
                    if (ContRegD100 > 0)
                    {
                        Registro9900_D010();
                        Registro9900_D100();
                    }
                    if (ContRegD101 > 0)
                    {
                        Registro9900_D101();
                    }
                    if (ContRegD105 > 0)
                    {
                        Registro9900_D105();
                    }

                    Registro9900_D990();
                    Registro9900_F001();
                    Registro9900_F010();
                    Registro9900_F150();
                    Registro9900_F990();
                    Registro9900_M001();
                    Registro9900_M100();
                    Registro9900_M105();
                    Registro9900_M200();

                    // Uses the same one-cent threshold as the M205 call above.
                    if (SaldoCredorPis >= 0.01m)
                    {
                        Registro9900_M205();
                    }

                    if (ctl_arquivo_branco.Checked == false)
                    {
                        Registro9900_M210();
                    }

                    Registro9900_M400();
                    Registro9900_M410();
                    Registro9900_M500();
                    Registro9900_M505();
                    Registro9900_M600();

                    if (SaldoCredorCofins >= 0.01m)
                    {
                        Registro9900_M605();
                    }

                    if (ctl_arquivo_branco.Checked == false)
                    {
                        Registro9900_M610();
                    }

                    Registro9900_M800();
                    Registro9900_M810();
                    Registro9900_M990();
                    Registro9900_1001();

                    // The 1100 and 1500 count lines depend on these flags, not on record counters.
                    if (AproveitouCreditoMesaAnteriorPis)
                    {
                        Registro9900_1100();
                    }

                    if (AproveitouCreditoMesaAnteriorCofins)
                    {
                        Registro9900_1500();
                    }

                    Registro9900_1990();
                    Registro9900_9001();
                    Registro9900_9990();
                    Registro9900_9999();
                    // The 9900 line for 9900 itself comes after the other count lines. Then 9990
                    // and 9999 close block 9 and the file.
                    Registro9900_9900();
                    Registro9990();                                              //Registro Bloco "9"
                    Registro9999();                                              //Registro Bloco "9"

                    UteisForms.ArquivoLog(ArquivoMensagem, "FIM ARQUIVOS");
                    // ProcessaCreditos, RegistroC860 and the credit insert all read the date boxes
                    // during generation. They are set from DataInicial and DataFinal only after
                    // the last record is written.
                    ctl_data_inicial.Text = DataInicial;

                    ctl_data_final.Text = DataFinal;
                }
            }catch(Exception Ex)
            {
                // Every failure, whether from the database or from a file write, reaches the
                // caller, and lines already appended stay in the file.
                throw Ex;
            }
        }

        /// <summary>
        /// Writes one C860 line for each group returned for the current company and date range,
        /// each followed by its C870 item lines, and adds every item's PIS and COFINS amounts to
        /// the output totals. Errors are shown in a message box and not rethrown, so the caller
        /// goes on to the following records.
        /// </summary>
        private void RegistroC860()
        {
            // C870 - itens da nota
            ArrayList LSTnfsaida = new ArrayList();
            ArrayList LSTprodutos = new ArrayList();
            ArrayList lstnfsaidaitens = new ArrayList();
            try
            {
                // The company comes from UteisEmpresa.IdEmpresa, not from the id
                // GeraRegistroEmpresa received. The range is the raw text of the two date boxes.
                foreach (NfSaida objNfSaida in bll.RegistroC860(UteisEmpresa.IdEmpresa.ToString(), ctl_data_inicial.Text, ctl_data_final.Text))
                {
                    vFim = UteisForms.HoraServidor();
                    vTempo = vFim - vInicio;
                    RegistroC860 RegC860 = new RegistroC860();
                    RegC860.REG = "C860";
                    // COD_MOD is the fixed text "59" on every C860 line. NR_SAT comes from the
                    // group's modelo value, which also selects its items below.
                    RegC860.COD_MOD = "59";
                    RegC860.NR_SAT = objNfSaida.modelo;
                    RegC860.DT_DOC = UteisForms.FormataDataSPED(objNfSaida.data_emissao);
                    RegC860.DOC_INI = objNfSaida.numero_inicial.ToString();
                    RegC860.DOC_FIM = objNfSaida.numero_final.ToString();

                    // The file is reopened in append mode for each line and closed right after.
                    // Each line is therefore flushed before the next query runs and survives a
                    // later error or cancel.
                    using (writer = File.AppendText(this.CaminhoGerado))
                    {
                        // Six fields between pipes, with a leading and a trailing pipe, as in
                        // |C860|59|<modelo>|<date>|<start>|<end>|.
                        writer.WriteLine(
                            "|" + RegC860.REG +
                            "|" + RegC860.COD_MOD +
                            "|" + RegC860.NR_SAT +
                            "|" + RegC860.DT_DOC +
                            "|" + RegC860.DOC_INI +
                            "|" + RegC860.DOC_FIM +
                            "|"
                            );
                        writer.Close();
                        writer.Dispose();
                    }

                    // ContRegC860 grows once per line written. Registro9900_C860 runs much later,
                    // after this count is final.
                    ContRegC860 = ContRegC860 + 1;
                    MensagemProcesando = "Processando... REGISTRO C860 " + ContRegC860.ToString();

                    // Items are fetched by modelo and the text of the emission date rather than by
                    // a note id, so every item sharing both values is listed under this C860.
                    foreach (NfSaidaItens objNf in bll.RegistroC870_piscofins(objNfSaida.modelo, objNfSaida.data_emissao.ToString()))
                    {

                        vFim = UteisForms.HoraServidor();
                        vTempo = vFim - vInicio;

                        RegistroC870 RegC870 = new RegistroC870();
                        RegC870.REG = "C870";
                        RegC870.COD_ITEM = objNf.produto_id.ToString();
                        RegC870.QTD = objNf.quantidade.ToString();
                        RegC870.UNID = objNf.unidademedida_id.ToString();
                        RegC870.CFOP = objNf.cfop;
                        RegC870.CST_PIS_COFINS = objNf.cst_pis_cofins;

                        RegC870.VL_ITEM = UteisForms.FormataValorSPED(objNf.valor_total);
                        RegC870.VL_DESC = UteisForms.FormataValorSPED(objNf.valor_desconto);

                        RegC870.VL_BC_COFINS = UteisForms.FormataValorSPED(objNf.base_cofins);
                        RegC870.VL_COFINS = UteisForms.FormataValorSPED(objNf.valor_cofins);

                        RegC870.VL_BC_PIS = UteisForms.FormataValorSPED(objNf.base_pis);
                        RegC870.VL_PIS = UteisForms.FormataValorSPED(objNf.valor_pis);

                        RegC870.ALIQ_COFINS = UteisForms.FormataValorSPED(objNf.aliquota_cofins);
                        RegC870.ALIQ_PIS = UteisForms.FormataValorSPED(objNf.aliquota_pis);

                        RegC870.COD_CTA = objNf.cod_cta;

                        using (writer = File.AppendText(this.CaminhoGerado))
                        {
                            // Field order is item, CFOP, value and discount, then CST, base, rate
                            // and amount for PIS, the same four for COFINS, and finally COD_CTA.
                            // The one CST_PIS_COFINS value is written twice, once ahead of each
                            // tax's group.
                            writer.WriteLine(
                                "|" + RegC870.REG +
                                "|" + RegC870.COD_ITEM +
                                "|" + RegC870.CFOP +
                                "|" + RegC870.VL_ITEM +
                                "|" + RegC870.VL_DESC +
                                "|" + RegC870.CST_PIS_COFINS +
                                "|" + RegC870.VL_BC_PIS +
                                "|" + RegC870.ALIQ_PIS +
                                "|" + RegC870.VL_PIS +
                                "|" + RegC870.CST_PIS_COFINS +
                                "|" + RegC870.VL_BC_COFINS +
                                "|" + RegC870.ALIQ_COFINS +
                                "|" + RegC870.VL_COFINS +
                                "|" + RegC870.COD_CTA +
                                "|"
                                );
                            writer.Close();
                            writer.Dispose();
                        }

                        // Every item counts as an output, whatever its CST: its PIS and COFINS
                        // amounts add to the debit totals and its bases to the base totals.
                        TotalDeditoPis = TotalDeditoPis + objNf.valor_pis;
                        TotalDeditoCofins = TotalDeditoCofins + objNf.valor_cofins;

                        BaseCauculoPis = BaseCauculoPis + objNf.base_pis;
                        BaseCauculoCofins = BaseCauculoCofins + objNf.base_cofins;

                        // TotalSaida takes only items with a PIS base above zero. An item of
                        // 100.00 with base 100.00 adds 100.00; one with base 0.00 adds nothing,
                        // though both still add their bases.
                        if (objNf.base_pis > 0.00M)
                        {
                            TotalSaida = TotalSaida + objNf.valor_total;
                        }
                        // The same bases are also summed into the output-only base totals.
                        BaseCalculoSaidaPis = BaseCalculoSaidaPis + objNf.base_pis;
                        BaseCalculoSaidaCofins = BaseCalculoSaidaCofins + objNf.base_cofins;

                        // ContRegC870 counts item lines so that the C870 count line is correct.
                        ContRegC870 = ContRegC870 + 1;
                        MensagemProcesando = "Processando... REGISTRO C870 " + ContRegC870.ToString();
                    }
                }
            }catch(Exception Ex)
            {
                // The error text is shown and swallowed. The C860 and C870 lines already appended
                // stay in the file, and the totals keep what was added so far.
                System.Windows.Forms.MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies stored branch lines into the file and folds their C170 and C175 values into the
        /// same PIS and COFINS totals used by the company's own block C. All SpedFilial rows are
        /// read with an empty filter. Only rows whose trimmed registro is C010, C100, C170 or C175
        /// are written, each copied unchanged. Any parse or database error is rethrown.
        /// </summary>
        private void GeraRegistroFilialArquivoAuxiliarC100()
        {
            try
            {
                // numero only feeds the progress text. It counts every row read, including record
                // types that are skipped.
                int numero = 1;
                // These hold the values of the last parsed line; each C170 or C175 row overwrites
                // all six before they are used.
                int cst = 0;
                decimal valor_pis = 0.00m;
                decimal valor_cofins = 0.00m;
                decimal base_pis = 0.00m;
                decimal base_cofins = 0.00m;
                decimal valor_total = 0.00m;

                ConexaoSql FabConexao = new ConexaoSql();
                using (SqlConnection conn = FabConexao.Open())
                {
                    SpedFilialDAO spedfialDAO = new SpedFilialDAO(conn);
                    foreach (SpedFilial objspedfilial in spedfialDAO.TodosRegistros(""))
                    {
                        MensagemProcesando = "Processando... REGISTRO C100 FILIAL " + numero.ToString();
                        // registro is trimmed before the comparison, so padding such as "C010 "
                        // still matches. A null registro would throw NullReferenceException.
                        if (objspedfilial.registro.Trim() == "C010")
                        {
                            using (writer = File.AppendText(this.CaminhoGerado))
                            {
                                writer.WriteLine(objspedfilial.linha);
                                writer.Close();
                                writer.Dispose();
                            }
                            ContRegC010 = ContRegC010 + 1;
                        }
                        if (objspedfilial.registro.Trim() == "C100")
                        {
                            using (writer = File.AppendText(this.CaminhoGerado))
                            {
                                writer.WriteLine(objspedfilial.linha);
                                writer.Close();
                                writer.Dispose();
                            }
                            ContRegC100 = ContRegC100 + 1;
                        }
                        if (objspedfilial.registro.Trim() == "C170")
                        {
                            // Splitting on '|' keeps the empty text before the leading pipe, so
                            // index 0 is empty, index 1 is the record name and index n is the nth
                            // field: "|C170|1|A|" gives "", "C170", "1", "A", "". A line with
                            // fewer than 37 parts throws IndexOutOfRangeException. An empty or
                            // non-numeric field throws FormatException. Decimals are read with the
                            // current culture's separators.
                            string[] vC170 = objspedfilial.linha.Split('|');
                            cst = Convert.ToInt32(vC170[11].ToString());
                            valor_pis = Convert.ToDecimal(vC170[30].ToString());
                            valor_cofins = Convert.ToDecimal(vC170[36].ToString());
                            base_pis = Convert.ToDecimal(vC170[26].ToString());
                            base_cofins = Convert.ToDecimal(vC170[32].ToString());
                            valor_total = Convert.ToDecimal(vC170[7].ToString());

                            using (writer = File.AppendText(this.CaminhoGerado))
                            {
                                writer.WriteLine(objspedfilial.linha);
                                writer.Close();
                                writer.Dispose();
                            }

                            // The value read from index 11 sorts the line. Above 5000 it counts as
                            // an output and adds to the debit side; otherwise it adds to the
                            // credit side. For example, 5102 goes to debits, while 1102, and 5000
                            // itself, go to credits.
                            if (cst > 5000)
                            {
                                TotalDeditoPis = TotalDeditoPis + valor_pis;
                                TotalDeditoCofins = TotalDeditoCofins + valor_cofins;

                                BaseCauculoPis = BaseCauculoPis + base_pis;
                                BaseCauculoCofins = BaseCauculoCofins + base_cofins;

                                // As in RegistroC860, only outputs with a PIS base above zero add
                                // their value to TotalSaida.
                                if (base_pis > 0.00M)
                                {
                                    TotalSaida = TotalSaida + valor_total;
                                }
                                BaseCalculoSaidaPis = BaseCalculoSaidaPis + base_pis;
                                BaseCalculoSaidaCofins = BaseCalculoSaidaCofins + base_cofins;
                            }
                            else
                            {
                                // Inputs add every line's value to TotalEntradas with no base
                                // test, and add their bases to the entry base totals.
                                TotalCreditoPis = TotalCreditoPis + valor_pis;
                                TotalCreditoCofins = TotalCreditoCofins + valor_cofins;

                                TotalEntradas = TotalEntradas + valor_total;

                                BaseCalculoEntradasPIS = BaseCalculoEntradasPIS + base_pis;
                                BaseCalculoEntradasCOFINS = BaseCalculoEntradasCOFINS + base_cofins;
                            }
                            ContRegC170 = ContRegC170 + 1;
                        }
                        if (objspedfilial.registro.Trim() == "C175")
                        {
                            // C175 uses a shorter layout. Index 2 holds the value compared with
                            // 5000 and index 3 the total; 6 and 10 hold the PIS base and amount,
                            // and 12 and 16 the COFINS base and amount. A line with fewer than 17
                            // parts throws.
                            string[] vC175 = objspedfilial.linha.Split('|');
                            cst = Convert.ToInt32(vC175[2].ToString());
                            valor_pis = Convert.ToDecimal(vC175[10].ToString());
                            valor_cofins = Convert.ToDecimal(vC175[16].ToString());
                            base_pis = Convert.ToDecimal(vC175[6].ToString());
                            base_cofins = Convert.ToDecimal(vC175[12].ToString());
                            valor_total = Convert.ToDecimal(vC175[3].ToString());

                            using (writer = File.AppendText(this.CaminhoGerado))
                            {
                                writer.WriteLine(objspedfilial.linha);
                                writer.Close();
                                writer.Dispose();
                            }

                            // Uses the same split into debit and credit totals as the C170 branch.
                            if (cst > 5000)
                            {
                                TotalDeditoPis = TotalDeditoPis + valor_pis;
                                TotalDeditoCofins = TotalDeditoCofins + valor_cofins;

                                BaseCauculoPis = BaseCauculoPis + base_pis;
                                BaseCauculoCofins = BaseCauculoCofins + base_cofins;

                                if (base_pis > 0.00M)
                                {
                                    TotalSaida = TotalSaida + valor_total;
                                }
                                BaseCalculoSaidaPis = BaseCalculoSaidaPis + base_pis;
                                BaseCalculoSaidaCofins = BaseCalculoSaidaCofins + base_cofins;
                            }
                            else
                            {
                                TotalCreditoPis = TotalCreditoPis + valor_pis;
                                TotalCreditoCofins = TotalCreditoCofins + valor_cofins;

                                TotalEntradas = TotalEntradas + valor_total;

                                BaseCalculoEntradasPIS = BaseCalculoEntradasPIS + base_pis;
                                BaseCalculoEntradasCOFINS = BaseCalculoEntradasCOFINS + base_cofins;
                            }
                            ContRegC175 = ContRegC175 + 1;
                        }
                        numero++;
                    }
                    FabConexao.Close();
                }
            }catch (Exception Ex)
            {
                // A malformed branch line stops the whole run, since GeraRegistroEmpresa rethrows
                // as well. Lines copied before it stay in the file.
                throw Ex;
            }
        }

        /// <summary>
        /// Clears this month's stored credit rows and loads last month's credit into cod_cred,
        /// Credito_Pis and Credito_Cofins. For a start in March, di to df span March 1 to March 31,
        /// and di2 to df2 span February 1 to its last day. A start in January looks back to
        /// December of the previous year. Dates reach bll as culture-formatted text that includes
        /// the time.
        /// </summary>
        private void ProcessaCreditos()
        {
            ArrayList LstNfSaida = new ArrayList();

            DateTime di;
            DateTime df;
            DateTime dash;

            // These parses sit outside the try block, so an unreadable start date throws to the
            // caller instead of showing a message box.
            dash = Convert.ToDateTime(this.ctl_data_inicial.Text);

            di = new DateTime(dash.Year, dash.Month, 1);

            dash = Convert.ToDateTime(this.ctl_data_inicial.Text);
            // DaysInMonth gives the last day of the month, e.g. 30 for April, and 28 or 29 for
            // February depending on the year.
            int DiasMes = DateTime.DaysInMonth(dash.Year, dash.Month);

            dash = Convert.ToDateTime(this.ctl_data_inicial.Text);

            df = new DateTime(dash.Year, dash.Month, DiasMes);

            try
            {
                // Runs before the lookup and removes stored credit rows for the current month's
                // range.
                bll.ApagarCreditoPisCofins(this.IdEmpresa.ToString(), di.ToString(), df.ToString());

                dash = Convert.ToDateTime(this.ctl_data_inicial.Text);
                dash = dash.AddMonths(-1);
                var VirarMes = dash.ToString();

                dash = Convert.ToDateTime(VirarMes);
                DateTime di2 = new DateTime(dash.Year, dash.Month, 1);

                dash = Convert.ToDateTime(VirarMes);
                int dias = DateTime.DaysInMonth(dash.Year, dash.Month);

                dash = Convert.ToDateTime(VirarMes);
                DateTime df2 = new DateTime(dash.Year, dash.Month, dias);

                // Each row overwrites the three fields, so only the last row's values remain. With
                // no rows, they keep whatever they held before.
                foreach (CreditoPisCofins Obj in bll.ProcessaCreditoPisCofins(this.IdEmpresa.ToString(), di2.ToString(), df2.ToString()))
                {
                    cod_cred = Obj.cod_cred;

                    Credito_Pis = Obj.valor_pis;
                    Credito_Cofins = Obj.valor_cofins;

                    UteisForms.ArquivoLog(ArquivoMensagem, "ProcessaCreditos -  Credito_Pis = " + Credito_Pis.ToString());
                    UteisForms.ArquivoLog(ArquivoMensagem, "ProcessaCreditos -  Credito_Cofins = " + Credito_Cofins.ToString());
                }


            }catch (Exception Ex)
            {
                // Failures in the delete or the lookup are shown and swallowed, and generation
                // goes on with the credit fields as they stand.
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Re-reads the company by id and writes its C010 line, followed by RegistroC100 for that
        /// company. A non-numeric id leaves empresaId at 0 from TryParse, so the filter becomes
        /// "WHERE E.empresa_id =0". Errors are rethrown.
        /// </summary>
        private void RegistroC100Empresa(string IdEmpresa)

        {
            // C100 E170, C160 E180 - notas de entrada e saida
            try
            {
                int empresaId;
                int.TryParse(IdEmpresa, out empresaId);
                ConexaoSql FabConexao = new ConexaoSql();
                using (SqlConnection conn = FabConexao.Open())
                {
                    EmpresaDAO empresaDAO = new EmpresaDAO(conn);
                    foreach (Empresa objempresa2 in empresaDAO.TodosRegistros(@"WHERE E.empresa_id =" + empresaId))
                    {
                        RegistroC010(objempresa2);                                       //Registro Bloco "C"
                        RegistroC100(objempresa2.empresa_id);                            //Registro Bloco "C"
                    }
                }
            }catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Builds the file for several companies: block 0 for each company whose cnpj_matriz is
        /// empty, with its branches, then block C for every company. Unlike GeraRegistroEmpresa, it
        /// has no cancellation checks, no ProcessaCreditos, no C500, C860 or F150, and no M205,
        /// M605, 1100 or 1500 records.
        /// </summary>
        private void GerarRegistroCompleto()
        {
            try
            {
                // C100 E170, C160 E180 - notas de entrada e saida
                ConexaoSql FabConexao = new ConexaoSql();
                using (SqlConnection Conn = FabConexao.Open())
                {
                    EmpresaDAO EmpresaDAO = new EmpresaDAO(Conn);
                    ArrayList listaEmpresa = new ArrayList();
                    // The filter selects rows whose cnpj_matriz is an empty string, and each of
                    // them gets its own block 0 records.
                    foreach (Empresa EmpresaX in EmpresaDAO.TodosRegistros(@"WHERE cnpj_matriz = '' "))
                    {
                        // Both indicators must be set. The first missing one shows an error and
                        // returns, leaving the file with the block 0 records of companies already
                        // processed and no closing records. The using block still disposes the
                        // connection.
                        if (EmpresaX.ind_ativ_pis_cofins == -1)
                        {
                            MessageBox.Show("Indicador da Natureza da Pessoa Jurídica não configurado no cadastro da Empresa!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        if (EmpresaX.ind_nat_pj_pis_cofins == "")
                        {
                            MessageBox.Show("Indicador de Tipo de Atividade não configurado no cadastro da Empresa!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        DadosContabilidade(EmpresaX);

                        Registro0000(EmpresaX, "0");                            //Registro Bloco "0"
                        Registro0001();                                              //Registro Bloco "0"
                        Registro0100();                                              //Registro Bloco "0"
                        Registro0110();                                              //Registro Bloco "0"
                        Registro0140(EmpresaX);                                       //Registro Bloco "0"
                        Registro0150(EmpresaX);                                       //Registro Bloco "0"
                        Registro0190(EmpresaX);                                       //Registro Bloco "0"
                        Registro0200(EmpresaX);                                       //Registro Bloco "0"

                        #region filiais

                        // GeraRegistroFilial receives this company's cnpj and runs after its 0200
                        // record, inside block 0.
                        GeraRegistroFilial(EmpresaX.cnpj);

                        #endregion
                    }
                    Registro0990();                                              //Registro Bloco "0"

                    RegistroA001();                                              //Registro Bloco "A"
                    RegistroA990();                                              //Registro Bloco "A"

                    RegistroC001();                                              //REGISTROC001

                    // zerando para não errar dobrado
                    TotalDeditoPis = 0.00m;
                    TotalCreditoPis = 0.00m;
                    TotalDeditoCofins = 0.00m;
                    TotalCreditoCofins = 0.00m;
                    BaseCauculoPis = 0.00m;
                    BaseCauculoCofins = 0.00m;
                    TotalEntradas = 0.00m;
                    TotalSaida = 0.00m;
                    BaseCalculoEntradasPIS = 0.00m;
                    BaseCalculoEntradasCOFINS = 0.00m;
                    // zerando para não errar dobrado

                    foreach (Empresa EmpresaX in EmpresaDAO.TodosRegistros(""))
                    {
                        // The empty filter reads every company on the connection opened above, and
                        // each company gets its own C010 line followed by its C100 records.
                        RegistroC010(EmpresaX);                                       //Registro Bloco "C"
                        RegistroC100(EmpresaX.empresa_id);                            //Registro Bloco "C"
                    }
                    RegistroC990();                                              //Registro Bloco "C"

                    // BlocoD gets the rmEmpresa field here rather than a company from the loops
                    // above.
                    BlocoD(rmEmpresa);

                    RegistroF001();                                              //Registro Bloco "F"
                    RegistroF990();                                              //Registro Bloco "F"

                    RegistroM001();                                              //Registro Bloco "M"
                    // On this path, M100, M400, M500 and M800 receive an empty company id, and
                    // M100 and M500 run regardless of TipoEmpresa.
                    RegistroM100("");                                              //Registro Bloco "M"
                    RegistroM200();                                              //Registro Bloco "M"

                    if (ctl_arquivo_branco.Checked == false)
                    {
                        // Here M210 and M610 depend only on the blank-file box, without the base
                        // checks used in GeraRegistroEmpresa.
                        RegistroM210();                                              //Registro Bloco "M"
                    }
                    RegistroM400("");                                              //Registro Bloco "M"
                    RegistroM500("");                                              //Registro Bloco "M"
                    RegistroM600();                                              //Registro Bloco "M"

                    if (ctl_arquivo_branco.Checked == false)
                    {
                        RegistroM610();                                          //Registro Bloco "M"
                    }
                    RegistroM800("");                                              //Registro Bloco "M"
                    RegistroM990();                                              //Registro Bloco "M"
                    Registro1001();                                              //Registro Bloco "1"
                    Registro1990();                                              //Registro Bloco "1"
                    // Block 9 follows all other blocks, so the record counters are final when the
                    // count lines are written.
                    Registro9001();                                              //Registro Bloco "9"
                    Registro9900_0000();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_0001();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_0100();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_0110();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_0140();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_0150();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_0190();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_0200();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_0500();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_0600();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_0990();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_A001();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_A990();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_C001();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_C010();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_C100();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_C170();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_C175();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_C990();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_D001();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_D990();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_F001();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_F990();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_M001();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_M100();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_M105();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_M200();                               //Registro Bloco "9" tabela registro 9900

                    if (ctl_arquivo_branco.Checked == false)
                    {
                        Registro9900_M210();                               //Registro Bloco "9" tabela registro 9900
                    }

                    Registro9900_M400();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_M410();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_M500();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_M505();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_M600();                               //Registro Bloco "9" tabela registro 9900

                    if (ctl_arquivo_branco.Checked == false)
                    {
                        Registro9900_M610();                               //Registro Bloco "9" tabela registro 9900
                    }

                    Registro9900_M800();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_M810();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_M990();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_1001();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_1990();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_9001();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_9990();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_9999();                               //Registro Bloco "9" tabela registro 9900
                    Registro9900_9900();                               //Registro Bloco "9" tabela registro 9900
                    Registro9990();                                              //Registro Bloco "9"
                    Registro9999();                                              //Registro Bloco "9"
                }
            }catch(Exception Ex)
            {
                // Errors reach the caller with the partial file left in place.
                throw Ex;
            }
        }
        #endregion
    }
}
