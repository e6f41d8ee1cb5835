/*
 * Exposes SPED-related database reads and a few writes to callers as plain methods that each open
 * their own SQL Server connection through ConexaoSql, call one data-access method or run one SQL
 * command, and hand back the result. List-returning methods copy the DAO's sequence into an
 * untyped ArrayList while the connection is still open, so callers get a materialized list. No
 * connection or transaction is shared between calls, so consecutive writes are independent.
 * Several methods take the company from UteisEmpresa.IdEmpresa and the user from
 * ConfigRetaguarda.IdLogin instead of from their arguments. Every catch rethrows the caught
 * exception object to the caller.
 */
namespace BLL
{
    using DAO;
    using DB;
    using POJOS;
    using System;
    using System.Collections;
    using System.Data.SqlClient;
    using UTEIS;

    /// <summary>
    /// Declares no fields, so an instance carries no state between calls and callers may reuse one
    /// instance or create a new one per call with the same effect.
    /// </summary>
    public class SpedFiscalBll
    {
        /// <summary>
        /// Answers whether the DAO finds saldo rows for the given company id, returning its boolean
        /// as is. There is no explicit Close here; the using block disposes the connection on both
        /// the normal and the exception path.
        /// </summary>
        public bool ExisteSaldos(int IdEmpresa)
        {
            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    return new SpedFiscalDAO(conexao).ExisteSaldos(IdEmpresa);
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Looks up one company record through EmpresaDAO, passing the id as a one-element object
        /// array (the int is boxed). The result is whatever the DAO returns for that key.
        /// </summary>
        public POJOS.Empresa LocalizarEmpresa(int IdEmpresa)
        {
            POJOS.Empresa registro = null;
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    registro = new EmpresaDAO(conexao).LocalizarRegistro(new object[] { IdEmpresa });
                    // Reached only when the lookup returns normally; if it throws, the using block
                    // still disposes the connection before the catch rethrows.
                    sql.Close();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return registro;
        }

        /// <summary>
        /// Same single-key lookup as LocalizarEmpresa, but through EmpresaContabilidadeDAO, so it
        /// returns that company's accounting record instead of the company record.
        /// </summary>
        public EmpresaContabilidade LocalizarEmpresaContabilidade(int IdEmpresa)
        {
            EmpresaContabilidade registro = null;
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    registro = new EmpresaContabilidadeDAO(conexao).LocalizarRegistro(new object[] { IdEmpresa });
                    sql.Close();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return registro;
        }

        /// <summary>
        /// Takes the company id and both period bounds as strings and forwards them unchanged, with
        /// no parsing or range check here, so their format is whatever the DAO's query expects.
        /// </summary>
        public ArrayList Registro0150(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    // The loop variable's declared type makes each element an explicit cast: an
                    // element of another type throws InvalidCastException, and a null sequence
                    // throws NullReferenceException. Looping inside the using block means every
                    // row is read before the connection is disposed.
                    foreach (NfSaida item in dao.Registro0150(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    // An empty DAO result yields an empty ArrayList, never null, so callers can
                    // test Count directly.
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Adds an inventory date and a Tipo string to the company and period, all forwarded in the
        /// same positional order to the DAO; since every argument is a string, swapped arguments
        /// compile without error.
        /// </summary>
        public ArrayList Registro0190(string IdEmpresa, string DataInicial, string DataFinal, string DataInventario, string Tipo)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.Registro0190(IdEmpresa, DataInicial, DataFinal, DataInventario, Tipo))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    // Both the wrapper and the raw connection are closed before the return, and
                    // the using block then disposes the connection again; SqlConnection accepts
                    // Close and Dispose on an already closed connection without throwing.
                    conexao.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

		/// <summary>
		/// Looks up a Cest record by its code string through CestDAO.LocalizarRegistroSped, relying
		/// on the using block alone to dispose the connection.
		/// </summary>
		public Cest LocalizarCest(string codigo)
		{
			Cest registro = null;
			try
			{
				using (SqlConnection conexao = new ConexaoSql().Open())
				{
					registro = new CestDAO(conexao).LocalizarRegistroSped(codigo);
				}
			}
			catch (Exception exception)
			{
				throw exception;
			}
			return registro;
		}

        /// <summary>
        /// Same five string arguments as Registro0190 but a different DAO query; elements are cast
        /// to NfSaidaItens, so the DAO must return items of that type.
        /// </summary>
        public ArrayList Registro0200(string IdEmpresa, string DataInicial, string DataFinal, string DataInventario, string Tipo)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.Registro0200(IdEmpresa, DataInicial, DataFinal, DataInventario, Tipo))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    conexao.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards to the same DAO method, Registro0200_PIS_COFINS, as Registro0200_PIS_COFINS
        /// further down, so both return the same rows for the same arguments; only this one also
        /// closes the raw connection explicitly.
        /// </summary>
        public ArrayList Registro0200_PISCOFINS(string IdEmpresa, string DataInicial, string DataFinal, bool GerarNFeEntradaSemCredito)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.Registro0200_PIS_COFINS(IdEmpresa, DataInicial, DataFinal, GerarNFeEntradaSemCredito))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    conexao.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Unlike the period-wide listings, this one narrows to a single product id, so it is
        /// called once per product for the given company and period.
        /// </summary>
        public ArrayList Registro0220(string IdEmpresa, string DataInicial, string DataFinal, int ProdutoId)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.Registro0220(IdEmpresa, DataInicial, DataFinal, ProdutoId))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    conexao.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns the DAO's inventory quantity for one product, company, inventory date and Tipo,
        /// all passed as strings; because the catch rethrows, the initial zero is never what
        /// reaches the caller.
        /// </summary>
        public decimal QuantidadeInventario(string IdEmpresa, string DataInventario, string IdProduto, string Tipo)
        {
            decimal temp = 0M;
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    temp = new SpedFiscalDAO(conexao).QuantidadeInventario(IdEmpresa, DataInventario, IdProduto, Tipo);
                    sql.Close();
                    conexao.Close();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return temp;
        }

        /// <summary>
        /// Takes no company or period, so any filtering of the PlanoContaContabil rows happens
        /// entirely in the DAO.
        /// </summary>
        public ArrayList Registro0500()
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (PlanoContaContabil item in dao.Registro0500())
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    conexao.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Parameterless like Registro0500; returns CentroCustoContabil rows and, unlike
        /// Registro0500, does not close the raw connection before the using block disposes it.
        /// </summary>
        public ArrayList Registro0600()
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (CentroCustoContabil item in dao.Registro0600())
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Keyed by company, inventory date and Tipo with no period bounds, so it returns the
        /// Inventario rows for one inventory position.
        /// </summary>
        public ArrayList RegistroH010(string IdEmpresa, string DataInventario, string Tipo)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (Inventario item in dao.RegistroH010(IdEmpresa, DataInventario, Tipo))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Takes the same three arguments as RegistroH010 and also yields Inventario elements, but
        /// from a separate DAO query.
        /// </summary>
        public ArrayList RegistroH020(string IdEmpresa, string DataInventario, string Tipo)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (Inventario item in dao.RegistroH020(IdEmpresa, DataInventario, Tipo))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Depends only on Tipo and Unidade, with no company or date, so for the same pair the DAO
        /// is asked the same question every time.
        /// </summary>
        public decimal FatorConversao(string Tipo, string Unidade)
        {
            decimal temp = 0M;
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    temp = new SpedFiscalDAO(conexao).FatorConversao(Tipo, Unidade);
                    sql.Close();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return temp;
        }

        /// <summary>
        /// Argument order here is inventory date, then company, then Tipo, whereas RegistroH010 and
        /// RegistroH020 put the company first; all three are strings, so a swapped call still
        /// compiles.
        /// </summary>
        public decimal Inventario(string DataInventario, string IdEmpresa, string Tipo)
        {
            decimal temp = 0M;
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    temp = new SpedFiscalDAO(conexao).Inventario(DataInventario, IdEmpresa, Tipo);
                    sql.Close();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return temp;
        }

        /// <summary>
        /// Returns NfSaida headers for the company and period; the cast in the loop requires every
        /// element to be an NfSaida.
        /// </summary>
        public ArrayList RegistroC860(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaida item in dao.RegistroC860(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Keyed only by a SAT serial number and a start date: no company and no end date are
        /// passed, so any scoping beyond those two values is up to the DAO.
        /// </summary>
        public ArrayList RegistroC870(string SATNumeroSerie, string DataInicial)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens item in dao.RegistroC870(SATNumeroSerie, DataInicial))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Same two keys as RegistroC870 but a different DAO query; each element must be an
        /// NfSaidaItens.
        /// </summary>
        public ArrayList RegistroC870_piscofins(string SATNumeroSerie, string DataInicial)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens item in dao.RegistroC870_piscofins(SATNumeroSerie, DataInicial))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// This overload is chosen when both arguments are strings; passing a single int selects
        /// the RegistroC890 overload that takes a note id instead.
        /// </summary>
        public ArrayList RegistroC890(string SATNumeroSerie, string DataInicial)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens item in dao.RegistroC890(SATNumeroSerie, DataInicial))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Filters by product id and period rather than by company; the loop variable's type
        /// Registro0205 means each DAO element must be of that type.
        /// </summary>
        public ArrayList Registro0205(string IdProduto, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (Registro0205 item in dao.Registro0205(IdProduto, DataInicial, DataFinal))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Lists NfSaidaItens rows for the company and period; the argument strings reach the DAO
        /// untouched.
        /// </summary>
        public ArrayList Registro0400(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens item in dao.Registro0400(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Unlike most listings here, the elements are NfEntradaItens, so callers must cast the
        /// ArrayList entries to that type, not to NfSaidaItens.
        /// </summary>
        public ArrayList Registro1400(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfEntradaItens itens2 in dao.Registro1400(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// TipoNota is forwarded as a string to select which notes the DAO returns; the header rows
        /// come back as NfSaida elements.
        /// </summary>
        public ArrayList RegistroC100(string IdEmpresa, string DataInicial, string DataFinal, string TipoNota)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaida item in dao.RegistroC100(IdEmpresa, DataInicial, DataFinal, TipoNota))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Scoped to a single note id plus a Tipo string rather than a period, so it is called once
        /// per note.
        /// </summary>
        public ArrayList RegistroC170(string Tipo, int IdNota)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.RegistroC170(Tipo, IdNota))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Per-note like RegistroC170, but the company filter is read from UteisEmpresa.IdEmpresa
        /// at call time, so that value must already hold the intended company when this runs.
        /// </summary>
        public ArrayList RegistroC190(string Tipo, int IdNota)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.RegistroC190(Tipo, IdNota, UteisEmpresa.IdEmpresa))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns NfSaida headers for the company and period through the DAO's RegistroC500 query.
        /// </summary>
        public ArrayList RegistroC500(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaida item in dao.RegistroC500(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Takes only a note id; the company comes from UteisEmpresa.IdEmpresa when the call is
        /// made.
        /// </summary>
        public ArrayList RegistroC590(int IdNota)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.RegistroC590(IdNota, UteisEmpresa.IdEmpresa))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Lists NfSaida rows for the company and period; an empty result is an empty list.
        /// </summary>
        public ArrayList RegistroC800(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaida item in dao.RegistroC800(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Overload of RegistroC890 selected by a single int argument; the company filter is read
        /// from UteisEmpresa.IdEmpresa rather than passed in.
        /// </summary>
        public ArrayList RegistroC890(int IdNota)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.RegistroC590(IdNota, UteisEmpresa.IdEmpresa))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Keyed by note id alone with no company value passed, unlike RegistroC590 which adds
        /// UteisEmpresa.IdEmpresa.
        /// </summary>
        public ArrayList RegistroC850(int IdNota)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.RegistroC850(IdNota))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns NfSaida rows for the company and period through the DAO's RegistroD500 query.
        /// </summary>
        public ArrayList RegistroD500(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaida item in dao.RegistroD500(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Takes one note id and reads the company from UteisEmpresa.IdEmpresa at call time.
        /// </summary>
        public ArrayList RegistroCD90(int IdNota)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.RegistroC590(IdNota, UteisEmpresa.IdEmpresa))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns the DAO's CreditoPisCofins elements for the company and period as an ArrayList.
        /// </summary>
        public ArrayList ProcessaCreditoPisCofins(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (CreditoPisCofins item in dao.ProcessaCreditoPisCofins(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Deletes, with its own SQL command, the PIS/COFINS credit rows flagged lancamento_gerado
        /// = 'S' for one company whose competence date falls in the range; the same flag is what
        /// InsereCreditoPisCofins writes.
        /// </summary>
        public void ApagarCreditoPisCofins(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                // The command sits in a nested using, so it is disposed before the connection. The
                // cast to Date drops the time part and BETWEEN includes both ends, so a row
                // stamped in the afternoon of the final day is still deleted.
                using (SqlConnection conexao = sql.Open())
                using (SqlCommand comando = new SqlCommand("DELETE FROM tipo_credito_pis_cofins_apuracao   WHERE lancamento_gerado = 'S' AND empresa_id = @IdEmpresa and   cast(data_competencia as Date) BETWEEN  @DataInicial AND @DataFinal", conexao))
                {
                    // A null argument is bound as DBNull.Value; any comparison with SQL NULL is
                    // unknown, so a null company or bound matches no rows and nothing is deleted.
                    comando.Parameters.AddWithValue("@IdEmpresa", (object)IdEmpresa ?? DBNull.Value);
                    comando.Parameters.AddWithValue("@DataInicial", (object)DataInicial ?? DBNull.Value);
                    comando.Parameters.AddWithValue("@DataFinal", (object)DataFinal ?? DBNull.Value);
                    // The affected-row count is discarded, so deleting zero rows is not reported
                    // as an error.
                    comando.ExecuteNonQuery();
                    sql.Close();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Inserts one generated credit row carrying the given PIS and COFINS values, with
        /// competence date DataInicial, description 'SALDO TRANSPORTADO' and flag 'S', so
        /// ApagarCreditoPisCofins for a range that includes that date removes it again.
        /// </summary>
        public void InsereCreditoPisCofins(string IdEmpresa, string DataInicial, decimal ValorPis, decimal ValorCofins)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                using (SqlCommand comando = new SqlCommand(" insert into tipo_credito_pis_cofins_apuracao(empresa_id, credito_pis_cofins_id, data_competencia, descricao, valor_pis, valor_cofins, usuario_cadastro_id,  lancamento_gerado)  values(@EmpresaId, 1, @DataCompetencia, 'SALDO TRANSPORTADO',  @ValorPis, @ValorCofins, @UsuarioCadastroId, 'S') ", conexao))
                {
                    // The company written is UteisEmpresa.IdEmpresa and the user is
                    // ConfigRetaguarda.IdLogin, both read at call time, so the row belongs to
                    // whatever company and login are current then.
                    comando.Parameters.AddWithValue("@EmpresaId", UteisEmpresa.IdEmpresa);
                    // Only the date is null-guarded; the decimals are value types and the company
                    // and user values are bound as read.
                    comando.Parameters.AddWithValue("@DataCompetencia", (object)DataInicial ?? DBNull.Value);
                    comando.Parameters.AddWithValue("@ValorPis", ValorPis);
                    comando.Parameters.AddWithValue("@ValorCofins", ValorCofins);
                    comando.Parameters.AddWithValue("@UsuarioCadastroId", ConfigRetaguarda.IdLogin);
                    // This method checks for no existing row first, so calling it twice for the
                    // same date adds two rows; clear with ApagarCreditoPisCofins before rerunning.
                    comando.ExecuteNonQuery();
                    sql.Close();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns AjusteApuracao elements for the company and period; each element is cast to that
        /// type.
        /// </summary>
        public ArrayList RegistroE111(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (AjusteApuracao item in dao.RegistroE111(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns Registro1600 elements for the company and period via the DAO's Registro1600
        /// query.
        /// </summary>
        public ArrayList Registro1600(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (Registro1600 item in dao.Registro1600(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Uses the DAO's Registro1601 query, but its elements are still cast to the Registro1600
        /// type, so both listings share one element class.
        /// </summary>
        public ArrayList Registro1601(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (Registro1600 item in dao.Registro1601(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Unlike the string-based methods, takes a real DateTime and an int company id, so no text
        /// date conversion is involved on this path.
        /// </summary>
        public decimal SaldoIcmsSpedFiscal(DateTime Data, int IdEmpresa)
        {
            decimal temp = 0M;
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    temp = new SpedFiscalDAO(conexao).SaldoIcmsSpedFiscal(Data, IdEmpresa);
                    sql.Close();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return temp;
        }

        /// <summary>
        /// Removes saldo rows through the DAO for the period given; the company is not an argument
        /// but UteisEmpresa.IdEmpresa at call time.
        /// </summary>
        public void ExcluirSaldoIcmsSpedFiscal(string dataInicial, string dataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    new SpedFiscalDAO(conexao).ExcluirSaldoIcmsSpedFiscal(UteisEmpresa.IdEmpresa, dataInicial, dataFinal);
                    sql.Close();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Hands the caller's SpedFiscalSaldoIcms model unchanged to the DAO insert; validation of
        /// its fields, if any, is left to the DAO.
        /// </summary>
        public void InsereSaldoIcmsSpedFiscal(SpedFiscalSaldoIcms model)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    new SpedFiscalDAO(conexao).InsereSaldoIcmsSpedFiscal(model);
                    sql.Close();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        public void ApagaSaldoIcmsSpedFiscal(SpedFiscalSaldoIcms model)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    new SpedFiscalDAO(conexao).InsereSaldoIcmsSpedFiscal(model);
                    sql.Close();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Keyed by one note id and returns NfSaidaItens rows from the DAO's RegistroC175 query.
        /// </summary>
        public ArrayList RegistroC175(int IdNota)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.RegistroC175(IdNota))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns the items the DAO's ValidaProdutos_RegistroC170_PIS_COFINS query yields for one
        /// note, so an empty list means that query found no rows for it.
        /// </summary>
        public ArrayList ValidaRegistroC175(int IdNota)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.ValidaProdutos_RegistroC170_PIS_COFINS(IdNota))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns CreditoPressumidoEstoque elements for the company and period; callers must cast
        /// entries to that type.
        /// </summary>
        public ArrayList ProcessaoF150(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (CreditoPressumidoEstoque item in dao.ProcessaoF150(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Yields NfEntradaItens rows for the company and period through the DAO's RegistroM100
        /// query.
        /// </summary>
        public ArrayList RegistroM100(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfEntradaItens itens2 in dao.RegistroM100(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Same as RegistroM100 plus a TipoCreditoPisCofins string, so callers can ask for one
        /// credit type at a time.
        /// </summary>
        public ArrayList RegistroM105(string IdEmpresa, string DataInicial, string DataFinal, string TipoCreditoPisCofins)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfEntradaItens itens2 in dao.RegistroM105(IdEmpresa, DataInicial, DataFinal, TipoCreditoPisCofins))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns NfSaidaItens rows for the company and period through the DAO's RegistroM400
        /// query.
        /// </summary>
        public ArrayList RegistroM400(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.RegistroM400(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Adds a Cst string to the company and period, narrowing the DAO query to one code per
        /// call.
        /// </summary>
        public ArrayList RegistroM410(string IdEmpresa, string DataInicial, string DataFinal, string Cst)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.RegistroM410(IdEmpresa, DataInicial, DataFinal, Cst))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns NfEntradaItens rows for the company and period through the DAO's RegistroM500
        /// query.
        /// </summary>
        public ArrayList RegistroM500(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfEntradaItens itens2 in dao.RegistroM500(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Mirrors RegistroM105 with the same four string arguments, but calls the DAO's
        /// RegistroM505 query.
        /// </summary>
        public ArrayList RegistroM505(string IdEmpresa, string DataInicial, string DataFinal, string TipoCreditoPisCofins)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfEntradaItens itens2 in dao.RegistroM505(IdEmpresa, DataInicial, DataFinal, TipoCreditoPisCofins))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns NfSaidaItens rows for the company and period through the DAO's RegistroM800
        /// query.
        /// </summary>
        public ArrayList RegistroM800(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.RegistroM800(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Mirrors RegistroM410, taking a Cst string, but calls the DAO's RegistroM810 query.
        /// </summary>
        public ArrayList RegistroM810(string IdEmpresa, string DataInicial, string DataFinal, string Cst)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.RegistroM810(IdEmpresa, DataInicial, DataFinal, Cst))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Per-note item listing through the DAO's RegistroC170_PIS_COFINS query, keyed by a Tipo
        /// string and a note id.
        /// </summary>
        public ArrayList RegistroC170_PIS_COFINS(string Tipo, int IdNota)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.RegistroC170_PIS_COFINS(Tipo, IdNota))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Like RegistroC100 but adds the GerarNFeEntradaSemCredito flag, forwarded unchanged for
        /// the DAO to decide which entry notes to include.
        /// </summary>
        public ArrayList RegistroC100_PIS_COFINS(string IdEmpresa, string DataInicial, string DataFinal, string TipoNota, bool GerarNFeEntradaSemCredito)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaida item in dao.RegistroC100_PIS_COFINS(IdEmpresa, DataInicial, DataFinal, TipoNota, GerarNFeEntradaSemCredito))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns NfSaida elements for the company and period through the DAO's
        /// Registro0150_PIS_COFINS query.
        /// </summary>
        public ArrayList Registro0150_PIS_COFINS(string IdEmpresa, string DataInicial, string DataFinal)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaida item in dao.Registro0150_PIS_COFINS(IdEmpresa, DataInicial, DataFinal))
                    {
                        arrayList.Add(item);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// The boolean is forwarded positionally as the DAO's fourth argument; each element must be
        /// an NfSaidaItens.
        /// </summary>
        public ArrayList Registro0190_PIS_COFINS(string IdEmpresa, string DataInicial, string DataFinal, bool GerarNotaEntradaSemCredito)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.Registro0190_PIS_COFINS(IdEmpresa, DataInicial, DataFinal, GerarNotaEntradaSemCredito))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Calls the same DAO method as Registro0200_PISCOFINS above with the same arguments, so
        /// either can be used; this one leaves the raw connection to the using block.
        /// </summary>
        public ArrayList Registro0200_PIS_COFINS(string IdEmpresa, string DataInicial, string DataFinal, bool GerarNFeEntradaSemCredito)
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    SpedFiscalDAO dao = new SpedFiscalDAO(conexao);
                    ArrayList arrayList = new ArrayList();
                    foreach (NfSaidaItens itens2 in dao.Registro0200_PIS_COFINS(IdEmpresa, DataInicial, DataFinal, GerarNFeEntradaSemCredito))
                    {
                        arrayList.Add(itens2);
                    }
                    sql.Close();
                    return arrayList;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
