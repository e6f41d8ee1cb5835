using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace BLL
{
    /// <summary>
    /// Archiving of authorised invoice XML without a window, for the task scheduler: the same
    /// work as FORMS.FrmArquivarXML. Each XML is copied to the archive database (connection
    /// selector "3") and the local row keeps "x" with xml_arquivado = 'S'; restoring writes the
    /// archived texts back and sets 'N'. Both databases change in one transaction each.
    /// </summary>
    public class ArquivarXmlBLL
    {
        /// <summary>
        /// An unattended run (TarefaAgendada) takes up to 1000 notes issued before DataFinal and
        /// skips notes it cannot handle; an attended run takes the period and stops at the first
        /// such note, undoing the batch. Archiving refuses a period ending less than 60 days ago.
        /// </summary>
        public bool ArquivarXML(bool TarefaAgendada, string DataInicial, string DataFinal, bool VoltarXml)
        {
            if (!UteisForms.IsDate(DataFinal) || (!TarefaAgendada && !UteisForms.IsDate(DataInicial)))
                return false;
            if (!VoltarXml && UteisForms.DataServidor().Subtract(Convert.ToDateTime(DataFinal)).TotalDays < 60)
                return false;

            bool retorno = true;
            try
            {
                ConexaoSql.SetarConexao = "3";
                using (SqlConnection connArquivo = new ConexaoSql().Open())
                using (SqlConnection connArquivoConsulta = new ConexaoSql().Open())
                {
                    ConexaoSql.SetarConexao = "1";
                    using (SqlConnection connLocal = new ConexaoSql().Open())
                    using (SqlConnection connLista = new ConexaoSql().Open())
                    {
                        SqlTransaction tranArquivo = connArquivo.BeginTransaction();
                        SqlTransaction tranLocal = connLocal.BeginTransaction();
                        NfSaidaXmlDAO daoArquivo = new NfSaidaXmlDAO(connArquivo);
                        NfSaidaXmlDAO daoConsulta = new NfSaidaXmlDAO(connArquivoConsulta);
                        NfSaidaXmlDAO daoLocal = new NfSaidaXmlDAO(connLocal);
                        NfSaidaXmlDAO daoLista = new NfSaidaXmlDAO(connLista);

                        IEnumerable<NfSaidaXml> notas = TarefaAgendada
                            ? daoLista.TodosRegistros_ArquivarXML_top(UteisEmpresa.IdEmpresa, DataFinal, VoltarXml)
                            : daoLista.TodosRegistros_ArquivarXML(UteisEmpresa.IdEmpresa, DataInicial, DataFinal, VoltarXml);

                        foreach (NfSaidaXml nota in notas)
                        {
                            NfSaidaXml arquivada = daoConsulta.LocalizarRegistro(nota.nf_saida_id);
                            // Archiving needs the note absent from the archive, restoring needs it present.
                            if ((arquivada == null) == VoltarXml)
                            {
                                if (TarefaAgendada)
                                    continue;
                                retorno = false;
                                break;
                            }

                            if (VoltarXml)
                                daoLocal.ArquivarXml(nota.nf_saida_id, tranLocal, arquivada.xml_retorno, arquivada.xml_cancelamento, "N");
                            else
                            {
                                daoArquivo.InserirRegistro(nota, tranArquivo);
                                daoLocal.ArquivarXml(nota.nf_saida_id, tranLocal, "x", "x", "S");
                            }
                        }

                        if (retorno)
                        {
                            tranArquivo.Commit();
                            tranLocal.Commit();
                        }
                        else
                        {
                            tranLocal.Rollback();
                            tranArquivo.Rollback();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("ArquivarXmlBLL", "ArquivarXML", ex.Message);
                retorno = false;
            }
            finally
            {
                ConexaoSql.SetarConexao = "1";
            }
            return retorno;
        }
    }
}
