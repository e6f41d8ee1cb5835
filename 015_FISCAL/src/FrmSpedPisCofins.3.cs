/*
 * Writes pipe-delimited records of a SPED PIS/COFINS text file and gathers M-block totals in
 * memory. Registro0000 builds the output path from the folder, period and CNPJ, deletes any old
 * file and writes the first line. Every other writer here opens that same CaminhoGerado for
 * append, adds lines and closes it, so Registro0000 with Tipo "0" must run first. Each writer
 * bumps its own ContReg counter and the MensagemProcesando progress text. GeraRegistroFilial
 * repeats the block-0 writers for each company row matched by cnpj_matriz.
 * GeraRegistroFilialArquivoAuxiliar replays stored lines from a database table, copying some
 * verbatim and summing M-records into form-level lists keyed by their codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

using DAO;
using POJOS;
using UTEIS;
using BLL;
using DB;

namespace FISCAL
{
    public partial class FrmSpedPisCofins : Form
    {
        /// <summary>
        /// Replays stored SPED lines into the current file. Lines of types 0140, 0150, 0190, 0200
        /// and 0600 are appended unchanged and counted. M100, M105, M400, M410, M800 and M810 lines
        /// are split into fields and merged into the in-memory lists instead of being written. Any
        /// other register type is skipped. The six M lists are recreated at the start, so each call
        /// starts those totals from zero; ListaM505 is not reset here.
        /// </summary>
        private void GeraRegistroFilialArquivoAuxiliar()
        {
            try
            {
                ListaM100 = new ArrayList();
                ListaM105 = new ArrayList();
                ListaM400 = new ArrayList();
                ListaM410 = new ArrayList();
                ListaM800 = new ArrayList();
                ListaM810 = new ArrayList();

                // These hold the CST of the last M400 and M800 line seen. Each M410 or M810 line
                // takes its CST from them, so the stored rows must list every M410/M810 after the
                // M400/M800 it belongs to. An M410 that arrives before any M400 gets an empty CST.
                string CST_COFINS = "";
                string CST_PIS = "";

                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection cn = conexao.Open())
                {
                    SpedFilialDAO dao = new SpedFilialDAO(cn);
                    foreach (SpedFilial rm in dao.TodosRegistros(""))
                    {
                        // Trim lets a register code padded with spaces still match; a matching
                        // line is written exactly as stored.
                        if (rm.registro.Trim() == "0140")
                        {
                            // writer is a form field shared by every writer method; the using
                            // block disposes it after each line, so nothing stays open between
                            // lines or calls.
                            using (writer = File.AppendText(CaminhoGerado))
                            {
                                writer.WriteLine(rm.linha);
                                writer.Close();
                                writer.Dispose();
                            }

                            ContReg0140++;
                        }

                        if (rm.registro.Trim() == "0150")
                        {
                            using (writer = File.AppendText(CaminhoGerado))
                            {
                                writer.WriteLine(rm.linha);
                                writer.Close();
                                writer.Dispose();
                            }

                            ContReg0150++;
                        }

                        if (rm.registro.Trim() == "0190")
                        {
                            using (writer = File.AppendText(CaminhoGerado))
                            {
                                writer.WriteLine(rm.linha);
                                writer.Close();
                                writer.Dispose();
                            }

                            ContReg0190++;
                        }

                        if (rm.registro.Trim() == "0200")
                        {
                            using (writer = File.AppendText(CaminhoGerado))
                            {
                                writer.WriteLine(rm.linha);
                                writer.Close();
                                writer.Dispose();
                            }

                            ContReg0200++;
                        }

                        if (rm.registro.Trim() == "0600")
                        {
                            using (writer = File.AppendText(CaminhoGerado))
                            {
                                writer.WriteLine(rm.linha);
                                writer.Close();
                                writer.Dispose();
                            }

                            ContReg0600++;
                        }

                        if (rm.registro.Trim() == "M100")
                        {
                            // The stored line starts with a pipe, so Split leaves an empty string
                            // at index 0 and the register code at index 1; fields start at index
                            // 2. For "|M100|A|B|150,00|", separa[2] is "A" (COD_CRED) and
                            // separa[4] is "150,00". A line with fewer than five pieces throws
                            // IndexOutOfRangeException, which leaves through the catch at the end
                            // of the method.
                            string[] separa = rm.linha.Split('|');

                            string COD_CRED = separa[2].ToString();
                            string IND_CRED_ORI = separa[3].ToString();
                            string VL_BC_PIS = separa[4].ToString();

                            // Only REG, COD_CRED and VL_BC_PIS are set, so the merge keys on the
                            // credit code alone and sums the base.
                            RegistroM100 M100 = new RegistroM100();
                            M100.REG = "M100";
                            M100.COD_CRED = COD_CRED;
                            M100.VL_BC_PIS = VL_BC_PIS;

                            VarrerListaM100(M100);
                        }

                        if (rm.registro.Trim() == "M105")
                        {
                            string[] separa = rm.linha.Split('|');

                            string NAT_BC_CRED = separa[2].ToString();
                            string CST = separa[3].ToString();
                            string VL_BC_PIS = separa[4].ToString();

                            // Every base field of the M105 record is derived from the single
                            // stored base: the total and non-cumulative bases copy it, the
                            // cumulative base and description stay empty, and the quantity is
                            // "0,00".
                            RegistroM105 M105 = new RegistroM105();
                            M105.REG = "M105";
                            M105.NAT_BC_CRED = NAT_BC_CRED;
                            M105.CST_PIS = CST;
                            M105.VL_BC_PIS = VL_BC_PIS;
                            M105.VL_BC_PIS_TOT = VL_BC_PIS;
                            M105.VL_BC_PIS_CUM = "";
                            M105.VL_BC_PIS_NC = VL_BC_PIS;
                            M105.QUANT_BC_PIS_TOT = "";
                            M105.QUANT_BC_PIS = "0,00";
                            M105.QUANT_BC_PIS = "0,00";
                            M105.DESC_CRED = "";

                            VarrerListaM105(M105);
                        }

                        // M400 and M410 share CST_PIS: an M400 line updates it before building its
                        // record, and each following M410 reuses it. The M410 merge key (NAT_REC
                        // plus CST) therefore carries the CST of the preceding M400 rather than a
                        // value read from the M410 line itself.
                        if (rm.registro.Trim() == "M400" || rm.registro.Trim() == "M410")
                        {
                            if (rm.registro.Trim() == "M400")
                            {
                                string[] separa = rm.linha.Split('|');

                                // Assigning the outer CST_PIS here, not a new local, is what lets
                                // the next M410 line see this CST.
                                CST_PIS = separa[2].ToString();
                                string VL_TOT_REC = separa[3].ToString();
                                string COD_CTA = separa[4].ToString();

                                RegistroM400 M400 = new RegistroM400();
                                M400.REG = "M400";
                                M400.CST_PIS = CST_PIS;
                                M400.VL_TOT_REC = VL_TOT_REC;
                                M400.COD_CTA = COD_CTA;

                                VarrerLista400(M400);
                            }

                            if (rm.registro.Trim() == "M410")
                            {
                                string[] separa = rm.linha.Split('|');

                                string NAT_REC = separa[2].ToString();
                                string VL_REC = separa[3].ToString();
                                string COD_CTA = separa[4].ToString();

                                RegistroM410 M410 = new RegistroM410();
                                M410.REG = "M410";
                                M410.NAT_REC = NAT_REC;
                                M410.CST = CST_PIS;
                                M410.VL_REC = VL_REC;
                                M410.COD_CTA = COD_CTA;

                                VarrerLista410(M410);
                            }
                        }

                        if (rm.registro.Trim() == "M800" || rm.registro.Trim() == "M810")
                        {
                            if (rm.registro.Trim() == "M800")
                            {
                                string[] separa = rm.linha.Split('|');

                                // Same hand-off as CST_PIS: the outer CST_COFINS is updated so
                                // that the following M810 lines inherit it.
                                CST_COFINS = separa[2].ToString();
                                string VL_TOT_REC = separa[3].ToString();
                                string COD_CTA = separa[4].ToString();

                                RegistroM800 M800 = new RegistroM800();
                                M800.REG = "M800";
                                M800.CST_COFINS = CST_COFINS;
                                M800.VL_TOT_REC = VL_TOT_REC;
                                M800.COD_CTA = COD_CTA;

                                VarrerLista800(M800);
                            }

                            if (rm.registro.Trim() == "M810")
                            {
                                string[] separa = rm.linha.Split('|');

                                string NAT_REC = separa[2].ToString();
                                string VL_REC = separa[3].ToString();
                                string COD_CTA = separa[4].ToString();

                                RegistroM810 M810 = new RegistroM810();
                                M810.REG = "M810";
                                M810.NAT_REC = NAT_REC;
                                M810.CST = CST_COFINS;
                                M810.VL_REC = VL_REC;
                                M810.COD_CTA = COD_CTA;

                                VarrerLista810(M810);
                            }
                        }
                    }

                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown, so unlike the Registro writers this method leaves
                // error reporting to its caller and stops at the first failing row, with earlier
                // lines already appended to the file.
                throw ex;
            }
        }

        /// <summary>
        /// Merges an M100 record into ListaM100 by COD_CRED. The list is copied to a snapshot first
        /// because the matching entry is removed from ListaM100 before its old value is read, and
        /// the snapshot keeps Lista[i] readable. On a match the incoming record takes the sum of
        /// both bases and is appended, so the merged entry moves to the end; with no match it is
        /// appended as it came. Example: stored "X" at 100,00 plus incoming "X" at 50,00 leaves one
        /// "X" entry holding 150 as formatted by FormataValorSPED.
        /// </summary>
        private void VarrerListaM100(RegistroM100 rm)
        {
            List<RegistroM100> Lista = new List<RegistroM100>();
            bool Localizado = false;
            foreach (RegistroM100 M100 in ListaM100)
            {
                Lista.Add(M100);
            }

            for (int i = 0; i <= Lista.Count - 1; i++)
            {
                if (Lista[i].COD_CRED == rm.COD_CRED)
                {
                    ListaM100.RemoveAt(i);
                    // Convert.ToDecimal parses with the current culture, so "100,00" reads as one
                    // hundred only where the comma is the decimal separator; text that fails to
                    // parse throws FormatException, which GeraRegistroFilialArquivoAuxiliar
                    // rethrows.
                    decimal vBaseCalculoAnterior = Convert.ToDecimal(Lista[i].VL_BC_PIS);
                    decimal vBaseCalculoAtual = Convert.ToDecimal(rm.VL_BC_PIS);
                    decimal vTotal = vBaseCalculoAnterior + vBaseCalculoAtual;

                    rm.VL_BC_PIS = UteisForms.FormataValorSPED(vTotal);

                    Localizado = true;
                    ListaM100.Add(rm);
                    break;
                }
            }

            if (Localizado == false)
            {
                ListaM100.Add(rm);
            }
        }

        /// <summary>
        /// Same merge as VarrerListaM100 but keyed on CST_PIS and NAT_BC_CRED together. On a match
        /// every derived base field is recomputed from the summed value, so the main, total and
        /// non-cumulative bases stay equal, and the merged entry moves to the end of ListaM105.
        /// </summary>
        private void VarrerListaM105(RegistroM105 rm)
        {
            List<RegistroM105> Lista = new List<RegistroM105>();
            bool Localizado = false;
            foreach (RegistroM105 M105 in ListaM105)
            {
                Lista.Add(M105);
            }

            for (int i = 0; i <= Lista.Count - 1; i++)
            {
                if (Lista[i].CST_PIS == rm.CST_PIS && Lista[i].NAT_BC_CRED == rm.NAT_BC_CRED)
                {
                    ListaM105.RemoveAt(i);
                    decimal vBaseCalculoAnterior = Convert.ToDecimal(Lista[i].VL_BC_PIS);
                    decimal vBaseCalculoAtual = Convert.ToDecimal(rm.VL_BC_PIS);
                    decimal vTotal = vBaseCalculoAnterior + vBaseCalculoAtual;

                    rm.VL_BC_PIS = UteisForms.FormataValorSPED(vTotal);
                    rm.VL_BC_PIS_TOT = UteisForms.FormataValorSPED(vTotal);
                    rm.VL_BC_PIS_CUM = "";
                    rm.VL_BC_PIS_NC = UteisForms.FormataValorSPED(vTotal);
                    rm.QUANT_BC_PIS_TOT = "";
                    rm.QUANT_BC_PIS = "0,00";
                    rm.DESC_CRED = "";

                    Localizado = true;
                    ListaM105.Add(rm);
                    break;
                }
            }

            if (Localizado == false)
            {
                ListaM105.Add(rm);
            }
        }

        /// <summary>
        /// Merges an M505 record into ListaM505 by CST_COFINS and NAT_BC_CRED with the same
        /// snapshot, remove and append steps, summing VL_BC_COFINS and copying the sum into the
        /// total and non-cumulative bases.
        /// </summary>
        private void VarrerListaM505(RegistroM505 rm)
        {
            List<RegistroM505> Lista = new List<RegistroM505>();
            bool Localizado = false;
            foreach (RegistroM505 M505 in ListaM505)
            {
                Lista.Add(M505);
            }

            for (int i = 0; i <= Lista.Count - 1; i++)
            {
                if (Lista[i].CST_COFINS == rm.CST_COFINS && Lista[i].NAT_BC_CRED == rm.NAT_BC_CRED)
                {
                    ListaM505.RemoveAt(i);
                    decimal vBaseCalculoAnterior = Convert.ToDecimal(Lista[i].VL_BC_COFINS);
                    decimal vBaseCalculoAtual = Convert.ToDecimal(rm.VL_BC_COFINS);
                    decimal vTotal = vBaseCalculoAnterior + vBaseCalculoAtual;

                    rm.VL_BC_COFINS = UteisForms.FormataValorSPED(vTotal);
                    rm.NAT_BC_CRED = rm.NAT_BC_CRED;
                    rm.CST_COFINS = rm.CST_COFINS;
                    rm.VL_BC_COFINS_TOT = UteisForms.FormataValorSPED(vTotal);
                    rm.VL_BC_COFINS_CUM = "";
                    rm.VL_BC_COFINS_NC = UteisForms.FormataValorSPED(vTotal);
                    rm.VL_BC_COFINS = UteisForms.FormataValorSPED(vTotal);
                    rm.QUANT_BC_COFINS_TOT = "";
                    rm.QUANT_BC_COFINS = "0,00";
                    rm.DESC_CRED = "";

                    Localizado = true;
                    ListaM505.Add(rm);
                    break;
                }
            }

            if (Localizado == false)
            {
                ListaM505.Add(rm);
            }
        }

        /// <summary>
        /// Merges M400 records by CST_PIS alone, summing VL_TOT_REC. The incoming record replaces
        /// the stored one, so the merged entry carries the COD_CTA of the latest line. Example: CST
        /// "A" with 200,00 then "A" with 30,00 gives one entry of 230, formatted, holding the
        /// second line's COD_CTA.
        /// </summary>
        private void VarrerLista400(RegistroM400 rm)
        {
            List<RegistroM400> Lista = new List<RegistroM400>();
            bool Localizado = false;
            foreach (RegistroM400 rm400 in ListaM400)
            {
                Lista.Add(rm400);
            }

            for (int i = 0; i <= Lista.Count - 1; i++)
            {
                if (Lista[i].CST_PIS == rm.CST_PIS)
                {
                    ListaM400.RemoveAt(i);

                    decimal vValorAnterior = Convert.ToDecimal(Lista[i].VL_TOT_REC);
                    decimal vValorAtual = Convert.ToDecimal(rm.VL_TOT_REC);
                    decimal vTotal = vValorAnterior + vValorAtual;

                    rm.VL_TOT_REC = UteisForms.FormataValorSPED(vTotal);

                    Localizado = true;
                    ListaM400.Add(rm);
                    break;
                }
            }

            if (Localizado == false)
            {
                ListaM400.Add(rm);
            }
        }

        /// <summary>
        /// Merges M410 records by NAT_REC and CST, summing VL_REC. Two lines with the same nature
        /// code under different parent CSTs stay separate entries, which is why the CST inherited
        /// from the preceding M400 matters.
        /// </summary>
        private void VarrerLista410(RegistroM410 rm)
        {
            List<RegistroM410> Lista = new List<RegistroM410>();
            bool Localizado = false;
            foreach (RegistroM410 rm410 in ListaM410)
            {
                Lista.Add(rm410);
            }

            for (int i = 0; i <= Lista.Count - 1; i++)
            {
                if (Lista[i].NAT_REC == rm.NAT_REC && Lista[i].CST == rm.CST)
                {
                    ListaM410.RemoveAt(i);

                    decimal vValorAnterior = Convert.ToDecimal(Lista[i].VL_REC);
                    decimal vValorAtual = Convert.ToDecimal(rm.VL_REC);
                    decimal vTotal = vValorAnterior + vValorAtual;

                    rm.VL_REC = UteisForms.FormataValorSPED(vTotal);

                    ListaM410.Add(rm);
                    Localizado = true;
                    break;
                }
            }

            if (Localizado == false)
            {
                ListaM410.Add(rm);
            }
        }

        /// <summary>
        /// COFINS counterpart of VarrerLista400: keyed on CST_COFINS alone, sums VL_TOT_REC, keeps
        /// the latest COD_CTA and moves the merged entry to the end of ListaM800.
        /// </summary>
        private void VarrerLista800(RegistroM800 rm)
        {
            List<RegistroM800> Lista = new List<RegistroM800>();
            bool Localizado = false;
            foreach (RegistroM800 rm800 in ListaM800)
            {
                Lista.Add(rm800);
            }

            for (int i = 0; i <= Lista.Count - 1; i++)
            {
                if (Lista[i].CST_COFINS == rm.CST_COFINS)
                {
                    ListaM800.RemoveAt(i);

                    decimal vValorAnterior = Convert.ToDecimal(Lista[i].VL_TOT_REC);
                    decimal vValorAtual = Convert.ToDecimal(rm.VL_TOT_REC);
                    decimal vTotal = vValorAnterior + vValorAtual;

                    rm.VL_TOT_REC = UteisForms.FormataValorSPED(vTotal);

                    ListaM800.Add(rm);
                    Localizado = true;
                    break;
                }
            }

            if (Localizado == false)
            {
                ListaM800.Add(rm);
            }
        }

        /// <summary>
        /// COFINS counterpart of VarrerLista410: the key is NAT_REC plus the CST inherited from the
        /// preceding M800, VL_REC is summed, and a merged entry moves to the end of ListaM810.
        /// </summary>
        private void VarrerLista810(RegistroM810 rm)
        {
            List<RegistroM810> Lista = new List<RegistroM810>();
            bool Localizado = false;
            foreach (RegistroM810 rm810 in ListaM810)
            {
                Lista.Add(rm810);
            }

            for (int i = 0; i <= Lista.Count - 1; i++)
            {
                if (Lista[i].NAT_REC == rm.NAT_REC && Lista[i].CST == rm.CST)
                {
                    ListaM810.RemoveAt(i);

                    decimal vValorAnterior = Convert.ToDecimal(Lista[i].VL_REC);
                    decimal vValorAtual = Convert.ToDecimal(rm.VL_REC);
                    decimal vTotal = vValorAnterior + vValorAtual;

                    rm.VL_REC = UteisForms.FormataValorSPED(vTotal);

                    Localizado = true;
                    ListaM810.Add(rm);
                    break;
                }
            }

            if (Localizado == false)
            {
                ListaM810.Add(rm);
            }
        }

        /// <summary>
        /// Writes block-0 establishment lines for each company row whose cnpj_matriz equals Cnpj,
        /// one company after another. For each company rmContabilidade is reloaded, then 0140,
        /// 0150, 0190, 0200, 0500 and 0600 are appended in that order, so that company's 0140 line
        /// precedes its other lines in the file. Registro0140, Registro0150 and Registro0190 catch
        /// their own errors and show them in a message box, so a failure inside them does not stop
        /// the loop.
        /// </summary>
        private void GeraRegistroFilial(string Cnpj)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection cn = conexao.Open())
                {
                    EmpresaDAO DaoEmpresa = new EmpresaDAO(cn);
                    ArrayList lst = new ArrayList();

                    // A null Cnpj becomes empty, and each single quote is doubled so the value
                    // stays inside the quoted literal of the WHERE clause built below; for example
                    // a'b becomes a''b.
                    string CnpjFiltro = (Cnpj ?? "").Replace("'", "''");

                    foreach (Empresa rm in DaoEmpresa.TodosRegistros("WHERE E.cnpj_matriz  = '" + CnpjFiltro + "'"))
                    {
                        // If this lookup fails, the message is shown and rmContabilidade keeps the
                        // value it held for the previous company.
                        DadosContabilidade(rm);

                        //REGISTRO 0140
                        Registro0140(rm);

                        //REGISTRO 0150
                        Registro0150(rm);

                        //REGISTRO 0190
                        Registro0190(rm);

                        //REGISTRO 0200
                        Registro0200(rm);

                        //REGISTRO 0500
                        Registro0500(rm);

                        //REGISTRO 0600
                        Registro0600(rm);
                    }

                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures in the query or the connection reach the caller instead of a message
                // box.
                throw ex;
            }
        }

        /// <summary>
        /// Loads the form's company into rmEmpresa by IdEmpresa; a failure is shown in a message
        /// box and rmEmpresa keeps whatever it held before, since the assignment never happens.
        /// </summary>
        private void DadosEmpresa()
        {
            try
            {
                rmEmpresa = bll.LocalizarEmpresa(IdEmpresa);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads accounting data into rmContabilidade. A null company falls back to the form's
        /// IdEmpresa; otherwise the given company's empresa_id is used, which lets
        /// GeraRegistroFilial fetch the data per establishment. Errors are shown, not thrown, and
        /// the previous value stays in place.
        /// </summary>
        private void DadosContabilidade(Empresa rm)
        {
            try
            {
                if (rm == null)
                {
                    rmContabilidade = bll.LocalizarEmpresaContabilidade(IdEmpresa);
                }
                else
                    rmContabilidade = bll.LocalizarEmpresaContabilidade(rm.empresa_id);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the 0000 header record from the form controls and the company, then either
        /// creates the output file (Tipo "0") or appends to CaminhoGerado. The path is cleared and
        /// iArquivos set to 1 at the start of every call. Any exception is shown in a message box
        /// and swallowed, so the counter and progress text update only when the line was written.
        /// </summary>
        private void Registro0000(Empresa rm, string Tipo)
        {
            string IndSitEsp = "";
            CaminhoGerado = "";
            iArquivos = 1;

            try
            {
                Registro0000 rm0000 = new Registro0000();
                rm0000.REG = "0000";
                rm0000.COD_VER = ConfiguracaoSistema.VersaoSpedPisCofins;

                //TIPO DE ESCRITURAÇÃO
                if (ctl_finalidade_normal.Checked == true)
                {
                    // TIPO_ESCRIT is "0" for a normal filing and "1" for a substitute one; with
                    // neither box checked the field is left unassigned.
                    rm0000.TIPO_ESCRIT = "0";
                }

                if (ctl_finalidade_substituto.Checked == true)
                {
                    rm0000.TIPO_ESCRIT = "1";
                }

                //SITUAÇÃO ESPECIAL
                if (ctl_nenhum.Checked == true) IndSitEsp = "";
                if (ctl_Abertura.Checked == true) IndSitEsp = "0";
                if (ctl_cisao.Checked == true) IndSitEsp = "1";
                if (ctl_Fusao.Checked == true) IndSitEsp = "2";
                if (ctl_incorporacao.Checked == true) IndSitEsp = "3";
                if (ctl_encerramento.Checked == true) IndSitEsp = "4";

                // IndSitEsp starts empty and each checked box overwrites it in turn, so the last
                // checked box in the list above wins; with none checked, or ctl_nenhum checked,
                // the field stays empty.
                rm0000.IND_SIT_ESP = IndSitEsp;
                rm0000.NUM_REC_ANTERIOR = ctl_recibo_anterior.Text;

                //DATA INICIAL FINAL
                rm0000.DT_INI = DataInicial.Replace("/", "");

                //CASO TENHA MARCADO QUE PODE GERAR ANTES DO FINAL DO MÊS
                // ENTÃO ATUALIZA A DATA FINAL PARA O ÚLTIMO DIA DO MÊS ANTES DE GERAR
                if (PermitirGerarAntesFinalMes == true)
                {
                    // Here DT_FIN comes from ctl_data_final passed through ValidaUltimoDiaMes
                    // instead of DataFinal. The date is printed with DateTime.ToString() and its
                    // first ten characters kept, so under a culture that prints dd/MM/yyyy before
                    // the time, removing the slashes gives ddMMyyyy. The file name below still
                    // uses DataFinal.
                    DateTime data = UteisForms.ValidaUltimoDiaMes(Convert.ToDateTime(this.ctl_data_final.Text));
                    string vData = data.ToString().Substring(0, 10);
                    rm0000.DT_FIN = vData.Replace("/", "");
                }
                else
                {
                    // DT_FIN is DataFinal with its slashes removed, the same treatment DT_INI
                    // gets.
                    rm0000.DT_FIN = DataFinal.Replace("/", "");
                }

                // NOME comes from razao_social. In the CNPJ checks below, a 14-character cnpj is
                // copied, an 11-character value yields an empty CNPJ field, and any other length
                // leaves CNPJ unassigned.
                rm0000.NOME = rm.razao_social;

                //VERIFICA CNPJ OU CPF
                if (rm.cnpj.Length == 14)
                {
                    rm0000.CNPJ = rm.cnpj;
                }

                if (rm.cnpj.Length == 11)
                {
                    rm0000.CNPJ = "";
                }

                rm0000.UF = rm.estado;
                rm0000.COD_MUN = rm.codibge;
                rm0000.SUFRAMA = rm.suframa;
                rm0000.IND_NAT_PJ = rm.ind_nat_pj_pis_cofins;
                rm0000.IND_ATIV = rm.ind_ativ_pis_cofins.ToString();

                //PRIMEIRO REGISTRO CRIA O ARQUIVO.
                // segundo regitro abre o arquivo para escrita
                if (Tipo == "0")
                {
                    // The file name is the folder, "sped_pis_cofins-", DT_INI and DataFinal
                    // without slashes, the company cnpj, and ".txt" for a normal filing or
                    // "_ret.txt" for a substitute one. If neither box is checked, CaminhoGerado
                    // stays empty.
                    if (ctl_finalidade_normal.Checked == true)
                    {
                        CaminhoGerado = Pasta + @"\sped_pis_cofins-" + DataInicial.Replace("/", "") + "-" + DataFinal.Replace("/", "") + "-" + rm.cnpj.ToString() + ".txt";
                    }

                    if (ctl_finalidade_substituto.Checked == true)
                    {
                        CaminhoGerado = Pasta + @"\sped_pis_cofins-" + DataInicial.Replace("/", "") + "-" + DataFinal.Replace("/", "") + "-" + rm.cnpj.ToString() + "_ret.txt";
                    }

                    // The file at that path is deleted before File.Create, so a rerun for the same
                    // period and CNPJ starts a fresh file instead of adding to the old one.
                    UteisForms.ApagaArquivo(CaminhoGerado);

                    using (fs = File.Create(CaminhoGerado))
                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine("|" + rm0000.REG +
                        "|" + rm0000.COD_VER +
                        "|" + rm0000.TIPO_ESCRIT +
                        "|" + rm0000.IND_SIT_ESP +
                        "|" + rm0000.NUM_REC_ANTERIOR +
                        "|" + rm0000.DT_INI +
                        "|" + rm0000.DT_FIN +
                        "|" + rm0000.NOME +
                        "|" + rm0000.CNPJ +
                        "|" + rm0000.UF +
                        "|" + rm0000.COD_MUN +
                        "|" + rm0000.SUFRAMA +
                        "|" + rm0000.IND_NAT_PJ +
                        "|" + rm0000.IND_ATIV + "|");

                        writer.Close();
                        writer.Dispose();
                    }
                }
                else
                {
                    // Any Tipo other than "0" appends the same header line instead of creating a
                    // file.
                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("|" + rm0000.REG +
                        "|" + rm0000.COD_VER +
                        "|" + rm0000.TIPO_ESCRIT +
                        "|" + rm0000.IND_SIT_ESP +
                        "|" + rm0000.NUM_REC_ANTERIOR +
                        "|" + rm0000.DT_INI +
                        "|" + rm0000.DT_FIN +
                        "|" + rm0000.NOME +
                        "|" + rm0000.CNPJ +
                        "|" + rm0000.UF +
                        "|" + rm0000.COD_MUN +
                        "|" + rm0000.SUFRAMA +
                        "|" + rm0000.IND_NAT_PJ +
                        "|" + rm0000.IND_ATIV + "|");

                        writer.Close();
                        writer.Dispose();
                    }
                }

                ContReg0000++;

                MensagemProcesando = "Processando... REGISTRO 0000 " + iArquivos.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends the 0001 line with the fixed indicator "0"; it writes to whatever CaminhoGerado
        /// holds, so Registro0000 must already have created the file.
        /// </summary>
        private void Registro0001()
        {
            this.iArquivos = 1;

            try
            {
                Registro0001 rm0001 = new Registro0001();
                rm0001.REG = "0001";
                rm0001.ND_MOV = "0";

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm0001.REG + "|" + rm0001.ND_MOV + "|");
                    writer.Close();
                    writer.Dispose();
                }

                ContReg0001++;

                MensagemProcesando = "Processando... REGISTRO 0001 " + iArquivos.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends the 0100 line from rmContabilidade, so DadosContabilidade must have filled that
        /// field first. If it is still null, the first property read throws, nothing is written,
        /// and the message box reports the error. FAX is always written empty.
        /// </summary>
        private void Registro0100()
        {
            this.iArquivos = 1;

            try
            {
                Registro0100 rm0100 = new Registro0100();
                rm0100.REG = "0100";
                rm0100.NOME = rmContabilidade.nome_contador;
                rm0100.CPF = rmContabilidade.cpf_empresa_contabilidade;
                rm0100.CRC = rmContabilidade.crc_empresa_contabilidade;

                // A null value passes the != "" test and is copied; string concatenation writes
                // null as nothing, so the field is empty in the line either way. The same holds
                // for complement, phone and e-mail below.
                if (this.rmContabilidade.cnpj_empresa_contabilidade != "")
                {
                    rm0100.CNPJ = rmContabilidade.cnpj_empresa_contabilidade;
                }
                else
                {
                    rm0100.CNPJ = "";
                }

                rm0100.CEP = rmContabilidade.cep_empresa_contabilidade;
                rm0100.END = rmContabilidade.logradouro_empresa_contabilidade;
                rm0100.NUM = rmContabilidade.numero_empresa_contabilidade;

                if (this.rmContabilidade.complemento_empresa_contabilidade != "")
                {
                    rm0100.COMPL = rmContabilidade.complemento_empresa_contabilidade;
                }
                else
                {
                    rm0100.COMPL = "";
                }

                rm0100.BAIRRO = rmContabilidade.bairro_empresa_contabilidade;

                if (this.rmContabilidade.telefone_empresa_contabilidade != "")
                {
                    rm0100.FONE = rmContabilidade.telefone_empresa_contabilidade;
                }
                else
                {
                    rm0100.FONE = "";
                }

                rm0100.FAX = "";

                if (this.rmContabilidade.email_empresa_contabilidade != "")
                {
                    rm0100.EMAIL = rmContabilidade.email_empresa_contabilidade;
                }
                else
                {
                    rm0100.EMAIL = "";
                }

                rm0100.COD_MUN = rmContabilidade.codibge_empresa_contabilidade;

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm0100.REG +
                    "|" + rm0100.NOME +
                    "|" + rm0100.CPF +
                    "|" + rm0100.CRC +
                    "|" + rm0100.CNPJ +
                    "|" + rm0100.CEP +
                    "|" + rm0100.END +
                    "|" + rm0100.NUM +
                    "|" + rm0100.COMPL +
                    "|" + rm0100.BAIRRO +
                    "|" + rm0100.FONE +
                    "|" + rm0100.FAX +
                    "|" + rm0100.EMAIL +
                    "|" + rm0100.COD_MUN + "|");

                    writer.Close();
                    writer.Dispose();
                }

                ContReg0100++;

                MensagemProcesando = "Processando... REGISTRO 0100 " + iArquivos.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends the 0110 line from four system-wide ConfiguracaoSistema settings; the method
        /// takes no company, so every file gets the same values.
        /// </summary>
        private void Registro0110()
        {
            this.iArquivos = 1;

            try
            {
                Registro0110 rm0110 = new Registro0110();
                rm0110.REG = "0110";
                rm0110.COD_INC_TRIB = ConfiguracaoSistema.CodIncTribPisCofins;
                rm0110.IND_APRO_CRED = ConfiguracaoSistema.IndAproCredPisCofins;
                rm0110.COD_TIPO_CONT = ConfiguracaoSistema.CodTipoContPisCofins;
                rm0110.IND_REG_CUM = ConfiguracaoSistema.IndRegCumPisCofins;

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + rm0110.REG +
                    "|" + rm0110.COD_INC_TRIB +
                    "|" + rm0110.IND_APRO_CRED +
                    "|" + rm0110.COD_TIPO_CONT +
                    "|" + rm0110.IND_REG_CUM + "|");
                    writer.Close();
                    writer.Dispose();
                }

                ContReg0110++;

                MensagemProcesando = "Processando... REGISTRO 0110 " + iArquivos.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends one 0140 line for the given company, using empresa_id as COD_EST and
        /// nome_empresa as NOME, while 0000 uses razao_social. iArquivos is reset to 0 and never
        /// incremented here, so the progress text shows 0.
        /// </summary>
        private void Registro0140(Empresa rm)
        {
            ArrayList ListaRegistro = new ArrayList();
            iArquivos = 0;

            try
            {
                Registro0140 rm0140 = new Registro0140();
                rm0140.REG = "0140";
                rm0140.COD_EST = rm.empresa_id.ToString();
                rm0140.NOME = rm.nome_empresa;
                rm0140.CNPJ = rm.cnpj;
                rm0140.UF = rm.estado;
                rm0140.IE = rm.ie;
                rm0140.COD_MUN = rm.codibge;
                rm0140.IM = rm.im;
                rm0140.SUFRAMA = rm.suframa;

                // Each field is followed by a pipe even when empty. For empresa_id 7 the line
                // begins "|0140|7|", and an empty IM shows up as two adjacent pipes before
                // SUFRAMA.
                string LinhaArquivo = "|" + rm0140.REG + "|" +
                rm0140.COD_EST + "|" +
                rm0140.NOME + "|" +
                rm0140.CNPJ + "|" +
                rm0140.UF + "|" +
                rm0140.IE + "|" +
                rm0140.COD_MUN + "|" +
                rm0140.IM + "|" +
                rm0140.SUFRAMA + "|";

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine(LinhaArquivo);
                    writer.Close();
                    writer.Dispose();
                }

                ContReg0140++;

                MensagemProcesando = "Processando... REGISTRO 0140 " + iArquivos.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends one 0150 participant line per row returned by Registro0150_PIS_COFINS for this
        /// company and the dates typed in ctl_data_inicial and ctl_data_final, with pessoa_id as
        /// COD_PART. iArquivos counts lines for the progress text. Any exception ends the loop,
        /// keeps lines already written, and shows the message.
        /// </summary>
        private void Registro0150(Empresa rm)
        {
            ArrayList ListaRegistro = new ArrayList();
            iArquivos = 0;

            try
            {
                foreach (NfSaida rm150 in bll.Registro0150_PIS_COFINS(rm.empresa_id.ToString(), ctl_data_inicial.Text, ctl_data_final.Text))
                {
                    Registro0150 rm0150 = new Registro0150();
                    rm0150.REG = "0150";
                    rm0150.COD_PART = rm150.pessoa_id.ToString();
                    rm0150.NOME = rm150.nome_pessoa;
                    // COD_PAIS is the same fixed value for every participant.
                    rm0150.COD_PAIS = "1058";

                    // A 14-character cpfcnpj goes to CNPJ and any other length to CPF, leaving the
                    // other field empty; the length test uses the untrimmed value while the copied
                    // value is trimmed.
                    if (rm150.cpfcnpj.Length == 14)
                    {
                        rm0150.CNPJ = rm150.cpfcnpj.Trim();
                        rm0150.CPF = "";
                    }
                    else
                    {
                        rm0150.CNPJ = "";
                        rm0150.CPF = rm150.cpfcnpj.Trim();
                    }

                    // An IE of "ISENTO" in any letter case is written as an empty field; other
                    // non-empty values are trimmed.
                    if (rm150.IE != "")
                    {
                        if (rm150.IE.ToUpper() == "ISENTO")
                        {
                            rm0150.IE = "";
                        }
                        else
                        {
                            rm0150.IE = rm150.IE.Trim();
                        }
                    }
                    else
                    {
                        rm0150.IE = "";
                    }

                    // cod_mun is copied without trimming, unlike the address fields below.
                    if (rm150.cod_mun != "")
                    {
                        rm0150.COD_MUN = rm150.cod_mun;
                    }
                    else
                    {
                        rm0150.COD_MUN = "";
                    }
                    
                    // SUFRAMA is always empty for participants. logradouro is trimmed directly, so
                    // a null value throws here and the catch ends the loop.
                    rm0150.SUFRAMA = "";
                    rm0150.END = rm150.logradouro.Trim();

                    if (rm150.numero != "")
                    {
                        rm0150.NUM = rm150.numero.Trim();
                    }
                    else
                    {
                        rm0150.NUM = "";
                    }

                    if (rm150.complemento != "")
                    {
                        rm0150.COMPL = rm150.complemento.Trim();
                    }
                    else
                    {
                        rm0150.COMPL = "";
                    }

                    if (rm150.bairro != "")
                    {
                        rm0150.BAIRRO = rm150.bairro.Trim();
                    }
                    else
                    {
                        rm0150.BAIRRO = "";
                    }
                  
                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("|" + rm0150.REG +
                        "|" + rm0150.COD_PART +
                        "|" + rm0150.NOME +
                        "|" + rm0150.COD_PAIS +
                        "|" + rm0150.CNPJ +
                        "|" + rm0150.CPF +
                        "|" + rm0150.IE +
                        "|" + rm0150.COD_MUN +
                        "|" + rm0150.SUFRAMA +
                        "|" + rm0150.END +
                        "|" + rm0150.NUM +
                        "|" + rm0150.COMPL +
                        "|" + rm0150.BAIRRO + "|");
                        writer.Close();
                        writer.Dispose();
                    }

                    ContReg0150++;
                    iArquivos++;

                    MensagemProcesando = "Processando... REGISTRO 0150 " + iArquivos.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends one 0190 unit line per row from Registro0190_PIS_COFINS for this company and
        /// period. Checking ctl_gerar_notas_entrada_sem_credito passes true as the query's last
        /// argument, which is the only effect that box has in this method. UNID is the
        /// unidademedida_id number and DESCR the Unidade text.
        /// </summary>
        private void Registro0190(Empresa rm)
        {
            ArrayList ListaRegistro = new ArrayList();
            iArquivos = 0;

            try
            {
                bool Versao7Dot02 = false;

                if (ctl_gerar_notas_entrada_sem_credito.Checked == true)
                {
                    Versao7Dot02 = true;
                }

                foreach (NfSaidaItens rm0190 in bll.Registro0190_PIS_COFINS(rm.empresa_id.ToString(), ctl_data_inicial.Text, this.ctl_data_final.Text, Versao7Dot02))
                {
                    // vTempo is refreshed for every row as the server time minus vInicio, so it
                    // tracks the time elapsed since vInicio was set.
                    vFim = UteisForms.HoraServidor();
                    vTempo = vFim - vInicio;

                    Registro0190 rm190 = new Registro0190();
                    rm190.REG = "0190";
                    rm190.UNID = rm0190.unidademedida_id.ToString();
                    rm190.DESCR = rm0190.Unidade;

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        // Example: unidademedida_id 3 with Unidade "ABC" gives the line
                        // "|0190|3|ABC|".
                        writer.WriteLine("|" + rm190.REG + "|" + rm190.UNID + "|" + rm190.DESCR + "|");
                        writer.Close();
                        writer.Dispose();
                    }

                    // The counter and progress text move only after the line was appended, so they
                    // match the number of 0190 lines written by this call.
                    ContReg0190++;
                    iArquivos++;

                    MensagemProcesando = "Processando... REGISTRO 0190 " + iArquivos.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
