/*
 * Scans the SPED table folder for files whose timestamps differ from those stored for each
 * PIS/COFINS table type, and lists the changed table names in a CheckedListBox. carregaLista reads
 * every TipoPisCofins record, and for each one buscaArquivos walks the files in
 * ConfiguracaoSistema.CaminhoTabelasSped. A file matches when its name and embedded variable agree
 * with the record and its last-write time differs. On a match, the code adds the table name to the
 * list, keeps the file path in a field, and writes the new timestamp to ConfigRetaguarda.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;

namespace BLL
{
    public class AtualizarTabelasPisCofinsBll : IBLL<AtualizarTabelasPisCofinsBll>
    {
        /// <summary>
        /// Holds the last-write time of the most recently examined file as text; it is overwritten
        /// for every file scanned.
        /// </summary>
        private String DataHoraArquivo = "";
        /// <summary>
        /// Variable names expected in the file-name suffix, between character 27 and the first '$'.
        /// </summary>
        private const string varAliquotaZero = "SPEDPISCOFINS_PROD_ALIQ_ZERO";
        private const string varSuspensao = "SPEDPISCOFINS_OPER_COM_SUSPENSAO";
        private const string varSemIncidencia = "SPEDPISCOFINS_OPER_SEM_INCIDENCIA";
        private const string varAliquitaDif = "SPEDPISCOFINS_OUTROS_ALIQ_DIFER";
        private const string varMonoDif = "SPEDPISCOFINS_PROD_MONO_ALIQ_DIFER";
        private const string varMonoUni = "SPEDPISCOFINS_PROD_MONO_ALIQ_UNID";
        private const string varSt = "SPEDPISCOFINS_PROD_ST";
        private const string varAgroInd = "SPEDPISCOFINS_ALIQ_AGRO_FRIGO";
        private const string varIsencao = "SPEDPISCOFINS_OPER_COM_ISENCAO";
        private const string varCfop = "SPEDPISCOFINS_CFOP_CREDITO";

        /// <summary>
        /// Full paths of the files found changed, one per table type; set only when that type's
        /// file is found changed.
        /// </summary>
        private String caminhoAliquotaZero = "";
        private String caminhoSuspensao = "";
        private String caminhoSemIncidencia = "";
        private String caminhoAliquotaDif = "";
        private String caminhoMonoDif = "";
        private String caminhoMonoUni = "";
        private String caminhoSt = "";
        private String caminhoAgroInd = "";
        private String caminhoIsencao = "";

        private const int IdAliquotaZero = 2;
        private const int IdSuspensao = 8;
        private const int IdSemIncidencia = 7;
        private const int IdAliquotaDif = 9;
        private const int IdMonoDif = 4;
        private const int IdMonoUni = 3;
        private const int IdSt = 5;
        private const int IdAgroInd = 10;
        private const int IdIsencao = 6;
        
        /// <summary>
        /// The list passed to carregaLista; BuscaArquivos appends table names to it.
        /// </summary>
        private CheckedListBox listTabelas;

        /// <summary>
        /// IBLL members that have no use for this class throw NotSupportedException.
        /// </summary>
        public void Dispose()
        {
            throw new NotSupportedException();
        }

        public bool ExcluirRegistro(AtualizarTabelasPisCofinsBll model, string NomeForm)
        {
            throw new NotSupportedException();
        }

        public AtualizarTabelasPisCofinsBll LocalizarRegistro(string Id)
        {
            throw new NotSupportedException();
        }

        public bool SalvarRegistro(AtualizarTabelasPisCofinsBll model, string _acao, Form Form, string NomeForm)
        {
            throw new NotSupportedException();
        }

        public bool ValidaSalvar(AtualizarTabelasPisCofinsBll model, Form Form)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The same list instance is stored and returned, so callers may keep using their own
        /// reference. If the database query or the folder scan throws, the error is shown and the
        /// list is returned with whatever items were added before the failure.
        /// </summary>
        public CheckedListBox carregaLista(CheckedListBox _listTabelas)
        {
            listTabelas = _listTabelas;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    foreach (TipoPisCofins tipo in new TipoPisCofinsDAO(conn).TodosRegistros(""))
                    {
                        // Each record's stored file timestamp is passed along so the scan can tell
                        // whether the file on disk has changed since then.
                        buscaArquivos(tipo.nome_tipo.ToString(), tipo.datahorarquivo);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return listTabelas;
        }

        private void buscaArquivos(string NomeTabela, string dataHoraTabela)
        {
            DirectoryInfo pasta = new DirectoryInfo(ConfiguracaoSistema.CaminhoTabelasSped);
            BuscaArquivos(pasta, NomeTabela, dataHoraTabela);
        }

        /// <summary>
        /// Only the top level of the directory is scanned, because GetFiles is called without a
        /// recursive option.
        /// </summary>
        private void BuscaArquivos(DirectoryInfo dir, string NomeTabela, string dataHoraTabela)
        {
            foreach (FileInfo arquivo in dir.GetFiles())
            {
                // File names of 27 characters or fewer carry no suffix and are skipped, as are
                // suffixes without '$'. For a name made of 27 prefix characters followed by
                // "SPEDPISCOFINS_PROD_ST$...", nomeVariavel becomes "SPEDPISCOFINS_PROD_ST".
                if (arquivo.Name.Length > 27)
                {
                    string sufixo = arquivo.Name.Substring(27, arquivo.Name.Length - 27);
                    int posicaoSeparador = sufixo.IndexOf("$");
                    if (posicaoSeparador < 0)
                    {
                        continue;
                    }
                    string nomeVariavel = sufixo.Substring(0, posicaoSeparador);
                    DataHoraArquivo = arquivo.LastWriteTime.ToString();
                    // The comparison is textual, so it depends on the stored value having the same
                    // format as LastWriteTime.ToString() under the current culture; any difference
                    // in format counts as a change.
                    bool arquivoAlterado = DataHoraArquivo != dataHoraTabela;

                    // A file counts only when both the table name and the variable name match, and
                    // its timestamp differs. Every matching file adds another entry to the list
                    // and overwrites the stored path and timestamp, so two matching files give two
                    // entries.
                    if (NomeTabela.Equals("ALIQUOTA ZERO") && nomeVariavel.Equals(varAliquotaZero) && arquivoAlterado)
                    {
                        listTabelas.Items.Add(NomeTabela);
                        caminhoAliquotaZero = arquivo.FullName;
                        ConfigRetaguarda.DataHoraArquivoAliquotaZero = arquivo.LastWriteTime.ToString();
                    }
                    if (NomeTabela.Equals("SUSPENSAO") && nomeVariavel.Equals(varSuspensao) && arquivoAlterado)
                    {
                        listTabelas.Items.Add(NomeTabela);
                        caminhoSuspensao = arquivo.FullName;
                        ConfigRetaguarda.DataHoraArquivoSuspensao = arquivo.LastWriteTime.ToString();
                    }
                    if (NomeTabela.Equals("SEM INCIDENCIA") && nomeVariavel.Equals(varSemIncidencia) && arquivoAlterado)
                    {
                        listTabelas.Items.Add(NomeTabela);
                        caminhoSemIncidencia = arquivo.FullName;
                        ConfigRetaguarda.DataHoraSemIncidencia = arquivo.LastWriteTime.ToString();
                    }
                    if (NomeTabela.Equals("ALIQUOTA_DIF") && nomeVariavel.Equals(varAliquitaDif) && arquivoAlterado)
                    {
                        listTabelas.Items.Add(NomeTabela);
                        caminhoAliquotaDif = arquivo.FullName;
                        ConfigRetaguarda.DataHoraAliquotaDif = arquivo.LastWriteTime.ToString();
                    }
                    if (NomeTabela.Equals("MONOFASICA-DIF") && nomeVariavel.Equals(varMonoDif) && arquivoAlterado)
                    {
                        listTabelas.Items.Add(NomeTabela);
                        caminhoMonoDif = arquivo.FullName;
                        ConfigRetaguarda.DataHoraMonoDif = arquivo.LastWriteTime.ToString();
                    }
                    if (NomeTabela.Equals("MONOFASICA-UN") && nomeVariavel.Equals(varMonoUni) && arquivoAlterado)
                    {
                        listTabelas.Items.Add(NomeTabela);
                        caminhoMonoUni = arquivo.FullName;
                        ConfigRetaguarda.DataHoraMonoUni = arquivo.LastWriteTime.ToString();
                    }
                    if (NomeTabela.Equals("ST") && nomeVariavel.Equals(varSt) && arquivoAlterado)
                    {
                        listTabelas.Items.Add(NomeTabela);
                        caminhoSt = arquivo.FullName;
                        ConfigRetaguarda.DataHoraSt = arquivo.LastWriteTime.ToString();
                    }
                    if (NomeTabela.Equals("AGRO_IND") && nomeVariavel.Equals(varAgroInd) && arquivoAlterado)
                    {
                        listTabelas.Items.Add(NomeTabela);
                        caminhoAgroInd = arquivo.FullName;
                        ConfigRetaguarda.DataHoraAgroInd = arquivo.LastWriteTime.ToString();
                    }
                    if (NomeTabela.Equals("ISENCAO") && nomeVariavel.Equals(varIsencao) && arquivoAlterado)
                    {
                        listTabelas.Items.Add(NomeTabela);
                        caminhoIsencao = arquivo.FullName;
                        ConfigRetaguarda.DataHoraIsencao = arquivo.LastWriteTime.ToString();
                    }
                }
            }
        }
    }
}
