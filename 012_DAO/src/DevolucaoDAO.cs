/*
 * Reads and writes devolucao records, together with their item rows and their fatura rows, over a
 * SQL Server connection the caller supplies. Each insert runs a single INSERT and copies the
 * generated identity back into the model it returns. The header's new devolucao_id is the value
 * that item and fatura models must carry before they are inserted. Write methods take an optional
 * transaction, so a caller can group header, items and faturas into one unit; deletes are made
 * table by table. Queries build objects from reader columns by position, so each SELECT's column
 * order has to match its mapping.
 */
using MySql.Data.MySqlClient;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

namespace DAO
{
    public class DevolucaoDAO
    {
        /// <summary>
        /// The connection is never opened or closed here, so it must already be open whenever a
        /// command runs or a lazy query is enumerated.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Columns 0–7 of this base query are read by position in LocalizarRegistro: index 6 is the
        /// origin invoice's nome_pessoa and index 7 is its pessoa_id. NOLOCK reads without shared
        /// locks, so uncommitted rows can appear.
        /// </summary>
        private string sSqlPadrao = "SELECT a.devolucao_id         ,a.nf_saida_id_origem         ,a.nf_saida_id_destino         ,a.data_devolucao         ,a.destino_credito         ,a.valor        ,b.nome_pessoa        ,b.pessoa_id    FROM devolucao a (NOLOCK)  INNER JOIN nf_saida b (NOLOCK)  ON a.nf_saida_id_origem = b.nf_saida_id  ";

        public DevolucaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts the devolucao header and returns the same model instance with devolucao_id
        /// filled in.
        /// </summary>
        public Devolucao InserirRegistro(Devolucao model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // data_devolucao is not in the column list, so the stored value is whatever
                    // the table gives it by default. SCOPE_IDENTITY returns only the identity
                    // created in this batch's scope, which keeps trigger inserts from changing it.
                    command.CommandText = "INSERT INTO devolucao(nf_saida_id_origem,nf_saida_id_destino , destino_credito, valor, usuario_cadastro_id, empresa_id )  VALUES(@nf_saida_id_origem,@nf_saida_id_destino , @destino_credito, @valor, @usuario_cadastro_id, @empresa_id ); SET @id = SCOPE_IDENTITY()";

                    // The output parameter is seeded with 0 so its type is inferred as int. The
                    // SET in the batch overwrites it after the INSERT.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@nf_saida_id_origem", SqlDbType.Int).Value = model.nf_saida_id_origem;
                    command.Parameters.Add("@nf_saida_id_destino", SqlDbType.Int).Value = model.nf_saida_id_destino;
                    command.Parameters.Add("@destino_credito", SqlDbType.Int).Value = model.destino_credito;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;

                    // When no transaction is given, the statement commits on its own as soon as it
                    // runs.
                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();

                    // The identity comes back as a numeric value and is converted here. For
                    // example, a new row with identity 57 leaves model.devolucao_id at 57.
                    model.devolucao_id = Convert.ToInt32((command.Parameters["@id"].Value));
                };
            }
            catch (Exception ex)
            {
                // The error is passed to MsgErroException and then rethrown, so a caller holding a
                // transaction still sees the failure and can roll back.
                MsgErroException.GeraMsgException("Metodo : NfSaidaNotaGeradaDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Inserts one link between a devolucao and a conta_pagar_receber entry. model.devolucao_id
        /// must already hold the header's identity from InserirRegistro.
        /// </summary>
        public DevolucaoFatura InserirRegistro_fatura(DevolucaoFatura model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "INSERT INTO devolucao_fatura(devolucao_id,conta_pagar_receber_id, valor )  VALUES(@devolucao_id,@conta_pagar_receber_id, @valor); SET @id = SCOPE_IDENTITY()";

                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.Parameters.Add("@devolucao_id", SqlDbType.Int).Value = model.devolucao_id;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;
                    

                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();

                    // The new devolucao_fatura_id is written back into the model, the same way the
                    // header insert does it.
                    model.devolucao_fatura_id = Convert.ToInt32((command.Parameters["@id"].Value));
                };
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : NfSaidaNotaGeradaDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Inserts one returned item line. model.devolucao_id must be set from the header insert
        /// first.
        /// </summary>
        public DevolucaoItens InserirRegistro_itens(DevolucaoItens model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "INSERT INTO devolucao_itens(devolucao_id, nf_saida_itens_id_origem,produto_id , quantidade, preco_venda, valor_desconto, valor_despesa, valor_total )  VALUES(@devolucao_id, @nf_saida_itens_id_origem,@produto_id , @quantidade, @preco_venda, @valor_desconto, @valor_despesa, @valor_total); SET @id = SCOPE_IDENTITY()";

                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.Parameters.Add("@devolucao_id", SqlDbType.Int).Value = model.devolucao_id;
                    // The model's nf_saida_id_origem fills the column nf_saida_itens_id_origem.
                    // Listar_itens reads that column back into the same property, so both sides
                    // agree.
                    command.Parameters.Add("@nf_saida_itens_id_origem", SqlDbType.Int).Value = model.nf_saida_id_origem;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    command.Parameters.Add("@valor_despesa", SqlDbType.Decimal).Value = model.valor_despesa;
                    command.Parameters.Add("@valor_total", SqlDbType.Decimal).Value = model.valor_total;
                    

                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();

                    model.devolucao_itens_id = Convert.ToInt32((command.Parameters["@id"].Value));
                };
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : NfSaidaNotaGeradaDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }


        /// <summary>
        /// Points an existing devolucao at its destination invoice, given as IdNotaFiscal. If no
        /// row has IdDevolucao, nothing is updated and no error is raised.
        /// </summary>
        public void AtualizaIdNfSaidaDestino(int IdDevolucao, int IdNotaFiscal,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE devolucao   SET   nf_saida_id_destino = @nf_saida_id_destino        WHERE devolucao_id = @devolucao_id";
                    command.Parameters.Add("@nf_saida_id_destino", SqlDbType.Int).Value = IdNotaFiscal;
                    command.Parameters.Add("@devolucao_id", SqlDbType.Int).Value = IdDevolucao;

                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();
                };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Runs the caller's complete SQL text. The results must have at least nine columns in
        /// RelNotaDevolucao's order: ints at 0, 1, 2 and 4, a nullable date at 3, a decimal at 5, a
        /// nullable int at 6, and nullable strings at 7 and 8. The query runs only when enumeration
        /// starts, and the reader stays open until enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<Devolucao> CabecalhoNotaDevolucao(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText =Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Devolucao()
                        {
                            devolucao_id = reader.GetInt32(0),
                            nf_saida_id_origem = reader.GetInt32(1),
                            nf_saida_id_destino = reader.GetInt32(2),
                            data_devolucao = reader.IsDBNull(3) ? null : (DateTime?)(reader.GetDateTime(3)),
                            destino_credito = reader.GetInt32(4),
                            valor = reader.GetDecimal(5),
                            pessoa_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0,
                            nome_cliente = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            nome_vendedor = !reader.IsDBNull(8) ? reader.GetString(8) : ""

                        };
                    }
                }
            }
        }


        /// <summary>
        /// Appends _where as raw text after the joins. The base text ends in spaces, so a value
        /// such as "WHERE a.valor &gt; 0" can be passed without a leading space. The inner join to
        /// pessoa on vendedor_id leaves out any invoice with no matching seller.
        /// </summary>
        public IEnumerable<Devolucao> RelNotaDevolucao(string _where)
        {
            string _sql = "SELECT a.devolucao_id         ,a.nf_saida_id_origem         ,a.nf_saida_id_destino         ,a.data_devolucao         ,a.destino_credito         ,a.valor        ,b.pessoa_id        ,b.nome_pessoa        ,p.nome_pessoa    FROM devolucao a (NOLOCK)  INNER JOIN nf_saida b (NOLOCK)  ON a.nf_saida_id_origem = b.nf_saida_id   INNER JOIN pessoa p (NOLOCK)  ON b.vendedor_id = p.pessoa_id  ";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // Index 7 is the origin invoice's nome_pessoa, mapped to nome_cliente. Index 8 is
                // the seller's name from pessoa, mapped to nome_vendedor.
                command.CommandText = _sql + _where;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Devolucao()
                        {
                            devolucao_id = reader.GetInt32(0),
                            nf_saida_id_origem = reader.GetInt32(1),
                            nf_saida_id_destino = reader.GetInt32(2),
                            data_devolucao = reader.IsDBNull(3) ? null : (DateTime?)(reader.GetDateTime(3)),
                            destino_credito = reader.GetInt32(4),
                            valor = reader.GetDecimal(5),
                            pessoa_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0,
                            nome_cliente = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            nome_vendedor = !reader.IsDBNull(8) ? reader.GetString(8) : ""

                        };
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no row matches. Otherwise it maps only the first row.
        /// </summary>
        public Devolucao LocalizarRegistro(int idDevolucao)
        {
            Devolucao model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE devolucao_id=@devolucao_id";
                    command.Parameters.Add("@devolucao_id", SqlDbType.Int).Value = idDevolucao;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {

                            model = new Devolucao();
                            reader.Read();

                            model.devolucao_id = reader.GetInt32(0);
                            model.nf_saida_id_origem = reader.GetInt32(1);
                            model.nf_saida_id_destino = reader.GetInt32(2);
                            model.data_devolucao = reader.IsDBNull(3) ? null : (DateTime?)(reader.GetDateTime(3));
                            model.destino_credito = reader.GetInt32(4);
                            model.valor = reader.GetDecimal(5);
                            model.nome_cliente = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                            // pessoa_id is read without a DBNull check, so a NULL here throws,
                            // unlike nome_cliente above it.
                            model.pessoa_id = reader.GetInt32(7);
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Yields the item rows of one devolucao, each with its product name. Because of the inner
        /// join to produto, an item whose produto_id has no product row is not returned.
        /// </summary>
        public IEnumerable<DevolucaoItens> Listar_itens(int idDevolucao)
        {
            string _sql="";
            _sql = "SELECT a.devolucao_itens_id         , a.devolucao_id         ,a.nf_saida_itens_id_origem         ,a.produto_id         ,a.quantidade         ,a.preco_venda        ,a.valor_desconto        ,a.valor_despesa        ,a.valor_total        ,b.nome_produto    FROM devolucao_itens (NOLOCK) a INNER JOIN produto (NOLOCK) b ON a.produto_id = b.produto_id ";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandType = CommandType.Text;
                command.CommandText = _sql+" WHERE devolucao_id=@devolucao_id";
                command.Parameters.Add("@devolucao_id", SqlDbType.Int).Value = idDevolucao;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // nome_produto is read with GetString without a null check, so a NULL
                        // product name throws during enumeration.
                        yield return new DevolucaoItens()
                        {
                            devolucao_itens_id = reader.GetInt32(0),
                            devolucao_id = reader.GetInt32(1),
                            nf_saida_id_origem = reader.GetInt32(2),
                            produto_id = reader.GetInt32(3),
                            quantidade = reader.GetDecimal(4),
                            preco_venda = reader.GetDecimal(5),
                            valor_desconto = reader.GetDecimal(6),
                            valor_despesa = reader.GetDecimal(7),
                            valor_total = reader.GetDecimal(8),
                            nome_produto =reader.GetString(9)
                            
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Yields the fatura links of one devolucao. An id with no links yields an empty sequence.
        /// </summary>
        public IEnumerable<DevolucaoFatura> Listar_faturas(int idDevolucao)
        {
            string _sql = "SELECT devolucao_fatura_id , devolucao_id         ,conta_pagar_receber_id        ,valor     FROM devolucao_fatura (NOLOCK) ";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandType = CommandType.Text;
                command.CommandText = _sql + " WHERE devolucao_id=@devolucao_id";
                command.Parameters.Add("@devolucao_id", SqlDbType.Int).Value = idDevolucao;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new DevolucaoFatura()
                        {
                            devolucao_fatura_id = reader.GetInt32(0),
                            devolucao_id = reader.GetInt32(1),
                            conta_pagar_receber_id = reader.GetInt32(2),
                            valor = reader.GetDecimal(3)

                        };
                    }
                }
            }
        }

        /// <summary>
        /// Deletes only the header row; item and fatura rows are removed by their own methods.
        /// Returns true when at least one row was deleted and false when the id does not exist.
        /// </summary>
        public bool ExcluirRegistro(int idDevolucao, SqlTransaction Tran)
        {
            bool oRetorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE  FROM devolucao WHERE devolucao_id = @devolucao_id ";
                    command.Parameters.Add("@devolucao_id", SqlDbType.Int).Value = idDevolucao;
                    if (Tran != null)
                        command.Transaction = Tran;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        oRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return oRetorno;
        }


        /// <summary>
        /// Removes every item row of the devolucao in one statement. Returns false when it had no
        /// items, so false does not mean failure.
        /// </summary>
        public bool ExcluirRegistroItens(int idDevolucao, SqlTransaction Tran)
        {
            bool oRetorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE  FROM devolucao_itens WHERE devolucao_id = @devolucao_id ";
                    command.Parameters.Add("@devolucao_id", SqlDbType.Int).Value = idDevolucao;
                    if (Tran != null)
                        command.Transaction = Tran;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        oRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return oRetorno;
        }

        /// <summary>
        /// Removes every fatura link of the devolucao. As with the items, false only means no rows
        /// matched.
        /// </summary>
        public bool ExcluirRegistroFaturas(int idDevolucao, SqlTransaction Tran)
        {
            bool oRetorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE  FROM devolucao_fatura WHERE devolucao_id = @devolucao_id ";
                    command.Parameters.Add("@devolucao_id", SqlDbType.Int).Value = idDevolucao;
                    if (Tran != null)
                        command.Transaction = Tran;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        oRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return oRetorno;
        }
    }
    }
