/*
 * Checks a locally stored registration against the current machine, company and server date. Each
 * registration file line holds semicolon-separated fields that are each decrypted with
 * Criptografia. The fields read here are a CNPJ, a disk serial and a start date. The methods
 * either match these fields against the drive serial and UteisEmpresa.Cnpj, count days left in a
 * 30-day window from UteisForms.DataServidor(), or compare stored dates with the server date.
 * Every reading loop keeps only the last line's values, and all members are static with no shared
 * state.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using DB;
using DAO;
using System.Management;
using System.Data.SqlClient;

namespace UTEIS
{
    public class UteisRegistro
    {
        #region Registro

        /// <summary>
        /// Returns true only when the file exists and its last line's decrypted serial equals the
        /// serial of the drive holding the executable, and its decrypted CNPJ equals
        /// UteisEmpresa.Cnpj. A missing file or either mismatch gives false. Read, split or
        /// date-parse errors are rethrown to the caller.
        /// </summary>
        public static Boolean ValidaRegistroContagemDias(String ArquivoRegistro)
        {
            string ctrCNPJMatriz = "";
            string ctrSerial = "";
            System.DateTime DataInicalDb;

            // The log sits beside the executable, and its root, for example "C:\\", is reduced to
            // "C", the form that UteisForms.SerialHd takes.
            string ArquivoLog = Application.StartupPath + "\\LogInicial.txt";
            string PegaUnidade = Path.GetPathRoot(ArquivoLog).Replace("\\", "");
            PegaUnidade = PegaUnidade.Replace(":", "");

            try
            {

                if (File.Exists(ArquivoRegistro))
                {
                    using (StreamReader rr = new StreamReader(ArquivoRegistro, Encoding.Default))
                    {
                        String txt;
                        // Each line overwrites the previous values, so only the last line decides
                        // the result. A line with fewer than three fields throws
                        // IndexOutOfRangeException.
                        while ((txt = rr.ReadLine()) != null)
                        {
                            string[] separador = txt.Split(';');
                            
                            ctrCNPJMatriz = Criptografia.DescriptografaTexto(separador[0].ToString());
                            ctrSerial = Criptografia.DescriptografaTexto(separador[1].ToString());
                            DataInicalDb = Convert.ToDateTime(Criptografia.DescriptografaTexto(separador[2].ToString()));

                            int DiasRestantes = (Convert.ToDateTime(DataInicalDb.AddDays(30)) - UteisForms.DataServidor()).Days;
                            
                            UteisForms.ArquivoLog(ArquivoLog, "ValidaRegistroContagemDias - serial hd : " + ctrSerial);
                            UteisForms.ArquivoLog(ArquivoLog, "ValidaRegistroContagemDias - Cnpj  : " + ctrCNPJMatriz);
                        }
                    }

                    if (ctrCNPJMatriz == null)
                        return false;

                    if (ctrSerial == null)
                        return false;

                    if (ctrSerial != UteisForms.SerialHd(PegaUnidade))
                    {
                        UteisForms.ArquivoLog(ArquivoLog, "ValidaRegistroContagemDias - UteisForms.SerialHd(C) Serial  = " + UteisForms.SerialHd("C"));
                        return false;
                    }

                    if (UteisEmpresa.Cnpj != ctrCNPJMatriz)
                    {
                        UteisForms.ArquivoLog(ArquivoLog, "ValidaRegistroContagemDias - CnpJMatriz != Cnpj = " + UteisEmpresa.Cnpj);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return true;
            
        }

        /// <summary>
        /// Reads the head-office CNPJ through EmpresaDAO on a connection opened by ConexaoSql and
        /// disposed by the using block. Errors propagate unchanged.
        /// </summary>
        private static string RetornaCnpjMatriz()
        {
            
            string CNPJMatriz = "";

            try
            {
                using (SqlConnection dbManager = new ConexaoSql().Open())
                {
                    CNPJMatriz = new EmpresaDAO(dbManager).RetornaCnpjMatriz();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return CNPJMatriz;
        }

        public static Int32 ValidaRegistroDiasRestantes(String ArquivoRegistro)
        {
            // Starting at 30 means a missing file reports the whole period.
            int DiasRestantes = 30;
            if (File.Exists(ArquivoRegistro))
            {

                using (StreamReader rr = new StreamReader(ArquivoRegistro, Encoding.Default))
                {
                    String txt;
                    while ((txt = rr.ReadLine()) != null)
                    {
                        string[] separador = txt.Split(';');

                        System.DateTime DataInicalDb = Convert.ToDateTime(Criptografia.DescriptografaTexto(separador[2].ToString()));
                        
                        // For a start date 20 days before the server date, start plus 30 minus the
                        // server date gives 10. The result goes negative after expiry, and
                        // TimeSpan.Days drops partial days.
                        DiasRestantes = (Convert.ToDateTime(DataInicalDb.AddDays(30)) - UteisForms.DataServidor()).Days;

                    }
                }
            
            }
            
            return DiasRestantes;
            
        }

        /// <summary>
        /// Returns false only when the last line's decrypted CNPJ is null. A missing or empty file
        /// leaves the empty string, so the method returns true.
        /// </summary>
        public static Boolean SistemaValidado(String ArquivoRegistro)
        {
            string ctrCNPJMatriz = "";

            if(File.Exists(ArquivoRegistro))
            {

                using (StreamReader rr = new StreamReader(ArquivoRegistro, Encoding.Default))
                {
                    String txt;
                    while ((txt = rr.ReadLine()) != null)
                    {
                        string[] separador = txt.Split(';');

                        ctrCNPJMatriz = Criptografia.DescriptografaTexto(separador[0].ToString());
                        
                    }
                }
            
            }

            if(ctrCNPJMatriz == null)
                return false;

            return true;
            
        }

        /// <summary>
        /// Runs three date checks in order: the server date against the program file's last write
        /// date, then against the registration file's date, then against the date recorded in the
        /// second file. The current server date is written to the second file only after all three
        /// pass, and any failure shows a message and returns false.
        /// </summary>
        public static Boolean ValidaRegistroDatas(String Sistema, String CaminhoRegistro, String CaminhoRegistroDll)
        {
            try
            {
                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(Environment.CurrentDirectory);
                // Sistema is used as a search pattern in the current directory, and the first
                // match is taken. No match throws, and the catch below reports it.
                DateTime UltimaModificacao = dirInfo.GetFiles(Sistema)[0].LastWriteTime;
                // Keeps the first 10 characters of the culture-formatted timestamp to drop the
                // time of day before comparing with the server date.
                DateTime DataUltimaModificacao = Convert.ToDateTime(UltimaModificacao.ToString().Substring(0, 10));

                if (UteisForms.DataServidor() < DataUltimaModificacao)
                {
                    MessageBox.Show("Data do servidor não pode ser maior a do sistema.", "Norte Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // If the registration file is absent this stays null, and a lifted comparison with
                // null is false, so the first date check is skipped.
                System.Nullable<DateTime> ctrDataservidor = null;

                if (File.Exists(CaminhoRegistro))
                {
                    using (StreamReader rr = new StreamReader(CaminhoRegistro, Encoding.Default))
                    {
                        String txt;
                        while ((txt = rr.ReadLine()) != null)
                        {
                            string[] separador = txt.Split(';');

                            ctrDataservidor = Convert.ToDateTime(Criptografia.DescriptografaTexto(separador[2].ToString()));
                        }
                    }

                    // The registration date must be strictly earlier than the server date. Equal
                    // dates also fail.
                    if (ctrDataservidor >= UteisForms.DataServidor())
                    {
                        MessageBox.Show("Data do registro não pode ser maior a do sistema.", "Norte Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    
                }

                if (File.Exists(CaminhoRegistroDll))
                {
                    using (StreamReader rr = new StreamReader(CaminhoRegistroDll, Encoding.Default))
                    {
                        String txt;
                        while ((txt = rr.ReadLine()) != null)
                        {
                            string[] separador = txt.Split(';');

                            // The second file's first field holds the server date written on the
                            // previous successful call.
                            ctrDataservidor = Convert.ToDateTime(Criptografia.DescriptografaTexto(separador[0].ToString()));
                        }
                    }

                    // A server date that has not moved past the stored one stops the application.
                    if (ctrDataservidor >= UteisForms.DataServidor())
                    {
                        MessageBox.Show("Data do Sistema incorreta.", "Norte Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                        return false;
                    }

                    // Replaces the file's contents with today's encrypted server date so the next
                    // call compares against it, which moves the stored date forward on every
                    // successful run.
                    using (System.IO.FileStream fil = System.IO.File.Create(CaminhoRegistroDll))
                    {
                        using (System.IO.StreamWriter vv = new System.IO.StreamWriter(fil))
                        {
                            vv.WriteLine(Criptografia.CriptografaTexto(UteisForms.DataServidor().ToString().Substring(0, 10)) + ";");
                        }
                    }
                }
                else
                {
                    // On the first run the file is created the same way, with nothing to compare
                    // against.
                    using (System.IO.FileStream fil = System.IO.File.Create(CaminhoRegistroDll))
                    {
                        using (System.IO.StreamWriter vv = new System.IO.StreamWriter(fil))
                        {
                            vv.WriteLine(Criptografia.CriptografaTexto(UteisForms.DataServidor().ToString().Substring(0, 10)) + ";");
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception, including an unparsable decrypted date, is shown to the user and
                // turned into false instead of being rethrown.
                MessageBox.Show("Erro:" + err.Message, "Norte Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        #endregion
    }
}
