/*
 * Data for Sintegra records is fetched here for one company and a date range. Each method opens
 * its own SqlConnection, calls the SintegraDAO method of the same name and copies its items into a
 * new ArrayList. Registro50, 54, 61, 61R and 75 yield NfSaida items, Registro70 ConhecimentoFrete
 * and Registro74 Inventario. Ids and dates stay strings and are handed to the DAO unparsed, so
 * their format is whatever SintegraDAO expects. There are no permission checks, audit rows or
 * messages, and exceptions are rethrown.
 */
using System;
using POJOS;
using System.Data.SqlClient;
using DB;
using DAO;
using System.Collections;

namespace BLL
{
    public class SintegraBll
    {
        /// <summary>
        /// Takes the company id as an int and returns the DAO's record as it comes, null included,
        /// after closing the connection.
        /// </summary>
        public Empresa LocalizarEmpresa(int IdEmpresa)
        {
            Empresa localizar = null;
            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    localizar = new EmpresaDAO(con).LocalizarRegistro(IdEmpresa);
                    ObjConexao.Close();
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return localizar;
        }

        /// <summary>
        /// The foreach casts each DAO item to NfSaida, so an item of another type throws
        /// InvalidCastException; an empty DAO result gives an empty ArrayList, not null.
        /// </summary>
        public ArrayList Registro50(String IdEmpresa, String DataInicial, String DataFinal)
        { 
            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    SintegraDAO className = new SintegraDAO(con);
                    ArrayList listaRetorno = new ArrayList();
                    foreach (NfSaida nota in className.Registro50(IdEmpresa,DataInicial,DataFinal))
                    {
                        listaRetorno.Add(nota);
                    }
                    // The list is returned from inside the using block, so the connection is
                    // disposed as the method exits.
                    ObjConexao.Close();
                    return listaRetorno;
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Items are copied in the order the DAO returns them, so the ArrayList keeps that order.
        /// </summary>
        public ArrayList Registro54(String IdEmpresa, String DataInicial, String DataFinal)
        {
            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    SintegraDAO className = new SintegraDAO(con);
                    ArrayList listaRetorno = new ArrayList();
                    foreach (NfSaida nota in className.Registro54(IdEmpresa, DataInicial, DataFinal))
                    {
                        listaRetorno.Add(nota);
                    }
                    ObjConexao.Close();
                    return listaRetorno;
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Because a new ArrayList is built, adding or removing entries in the returned list leaves
        /// the DAO's own collection unchanged.
        /// </summary>
        public ArrayList Registro61(String IdEmpresa, String DataInicial, String DataFinal)
        {
            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    SintegraDAO className = new SintegraDAO(con);
                    ArrayList listaRetorno = new ArrayList();
                    foreach (NfSaida nota in className.Registro61(IdEmpresa, DataInicial, DataFinal))
                    {
                        listaRetorno.Add(nota);
                    }
                    ObjConexao.Close();
                    return listaRetorno;
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Besides the date range, passes data_inventario and TipoInventario through to the DAO
        /// unchanged.
        /// </summary>
        public ArrayList Registro75(String IdEmpresa, String DataInicial, String DataFinal, String data_inventario, String TipoInventario)
        {
            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    SintegraDAO className = new SintegraDAO(con);
                    ArrayList listaRetorno = new ArrayList();
                    foreach (NfSaida nota in className.Registro75(IdEmpresa, DataInicial, DataFinal,data_inventario,TipoInventario))
                    {
                        listaRetorno.Add(nota);
                    }
                    ObjConexao.Close();
                    return listaRetorno;
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        public ArrayList Registro61R(String IdEmpresa, String DataInicial, String DataFinal)
        {
            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    SintegraDAO className = new SintegraDAO(con);
                    ArrayList listaRetorno = new ArrayList();
                    foreach (NfSaida nota in className.Registro61R(IdEmpresa, DataInicial, DataFinal))
                    {
                        listaRetorno.Add(nota);
                    }
                    ObjConexao.Close();
                    return listaRetorno;
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The same copy loop, but items are cast to ConhecimentoFrete.
        /// </summary>
        public ArrayList Registro70(String IdEmpresa, String DataInicial, String DataFinal)
        {
            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    SintegraDAO className = new SintegraDAO(con);
                    ArrayList listaRetorno = new ArrayList();
                    foreach (ConhecimentoFrete nota in className.Registro70(IdEmpresa, DataInicial, DataFinal))
                    {
                        listaRetorno.Add(nota);
                    }
                    ObjConexao.Close();
                    return listaRetorno;
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes a single Data and a tipo instead of a range, and casts items to Inventario.
        /// </summary>
        public ArrayList Registro74(String IdEmpresa, String Data, String tipo)
        {
            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    SintegraDAO className = new SintegraDAO(con);
                    ArrayList listaRetorno = new ArrayList();
                    foreach (Inventario nota in className.Registro74(IdEmpresa, Data, tipo))
                    {
                        listaRetorno.Add(nota);
                    }
                    ObjConexao.Close();
                    return listaRetorno;
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        

    }
}
