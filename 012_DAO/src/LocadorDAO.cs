/*
 * Stores and reads renters (locador), hour packages sold to them (locador_venda_hora), hour
 * movements drawn from a package (locador_movimento_hora), rooms (sala) and room bookings
 * (agenda_sala) in SQL Server. Every method builds a parameterized SqlCommand on the one
 * connection handed to the constructor, runs it, and maps between table columns and the POJO
 * models. Inserts append SET @id = SCOPE_IDENTITY() and write the new key back into the model they
 * return. Updates and deletes match on the model's id, and lookups take the id in Keys[0] and
 * return null when nothing matches. Child rows carry the parent's locador_venda_hora_id, which is
 * only known once the parent's insert has returned.
 */
using MySql.Data.MySqlClient;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace DAO
{
    /// <summary>
    /// Holds no state besides the connection and the fixed SELECT texts. Each method creates and
    /// disposes its own command, so only the connection is shared between calls.
    /// </summary>
    public class LocadorDAO 
    {
        /// <summary>
        /// Borrowed from the caller and never opened, closed or disposed here. Every method except
        /// getDataTable needs it already open. None of the commands set Transaction, so SqlClient
        /// refuses to run them while a local transaction is pending on this connection.
        /// </summary>
        SqlConnection _connection;
        private String sSqlPadrao = @"SELECT locador_id ,  nome_locador, endereco, bairro, cidade, uf, telefone , cpf_cnpj, instagram , observacao, ramo_atividade_id
                                     FROM locador (NOLOCK)";
        /// <summary>
        /// Base SELECT for hour packages, used by LocalizarRegistroVendaHora. Its quantidade_usada
        /// column is the one AtualizarRegistroQuantidadeRestante overwrites.
        /// </summary>
        private String sSqlPadrao2 = @"SELECT locador_venda_hora_id , data_venda, locador_id ,  quantidade, quantidade_usada, valor, observacao
                                     FROM locador_venda_hora (NOLOCK)";
        private String sSqlPadrao3 = @"SELECT locador_movimento_hora_id , locador_venda_hora_id , data_venda,  quantidade, observacao
                                     FROM locador_movimento_hora (NOLOCK)";
        /// <summary>
        /// Base SELECT for rooms, extended with a WHERE on sala_id by LocalizarRegistroSala.
        /// </summary>
        private String sSqlPadrao4 = @"SELECT sala_id , nome_sala ,  observacao
                                     FROM sala (NOLOCK)";
        /// <summary>
        /// Base SELECT for room bookings. LocalizarRegistroAgendaSala reads hora_inicial and
        /// hora_final back as TimeSpan values.
        /// </summary>
        private String sSqlPadrao5 = @"SELECT agenda_sala_id , locador_venda_hora_id , data_agenda,  hora_inicial, hora_final, sala_id
                                     FROM agenda_sala (NOLOCK)";
                                             

        //Construtor com a conex? de dados externa
        public LocadorDAO(SqlConnection connection)
        {
            // Only stores the reference. A null connection is not checked here and surfaces as a
            // NullReferenceException on the first CreateCommand.
            _connection = connection;
        }

        /// <summary>
        /// Inserts one locador row and returns the same model instance with locador_id set to the
        /// new identity. The incoming locador_id plays no part in the insert.
        /// </summary>
        public Locador InserirRegistro(Locador model)
        {
            try
            {
                // A fresh command per call means no parameters carry over between methods, and
                // disposing it leaves the connection open.
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY() in the same batch returns the identity produced by this
                    // INSERT in this scope. Identities created by triggers or by other sessions
                    // therefore do not end up in @id.
                    command.CommandText = @"INSERT INTO locador(
                                            nome_locador, endereco, bairro, cidade, uf, telefone , cpf_cnpj, instagram , observacao, ramo_atividade_id)
                                           VALUES(
                                            @nome_locador, @endereco, @bairro, @cidade, @uf, @telefone , @cpf_cnpj, @instagram , @observacao, @ramo_atividade_id) SET @id = SCOPE_IDENTITY()";

                    // Parameters bind by name, so their order need not match the column list. A C#
                    // null value leaves the parameter unsent and SQL Server rejects the command;
                    // DBNull.Value is what stores SQL NULL.
                    command.Parameters.Add("@nome_locador", SqlDbType.NVarChar).Value = model.nome_locador;
                    command.Parameters.Add("@endereco", SqlDbType.NVarChar).Value = model.endereco;
                    command.Parameters.Add("@bairro", SqlDbType.NVarChar).Value = model.bairro;
                    command.Parameters.Add("@cidade", SqlDbType.NVarChar).Value = model.cidade;
                    command.Parameters.Add("@uf", SqlDbType.NVarChar).Value = model.uf;
                    command.Parameters.Add("@telefone", SqlDbType.NVarChar).Value = model.telefone;
                    // The model's cpf field is stored in the cpf_cnpj column.
                    command.Parameters.Add("@cpf_cnpj", SqlDbType.NVarChar).Value = model.cpf;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    // The model's rede_social field is stored in the instagram column.
                    command.Parameters.Add("@instagram", SqlDbType.NVarChar).Value = model.rede_social;
                    command.Parameters.Add("@ramo_atividade_id", SqlDbType.Int).Value = model.ramo_atividade_id;
                    // The 0 placeholder makes this an Int parameter, and SQL Server converts the
                    // numeric SCOPE_IDENTITY() to int on assignment.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                   

                    // Output values exist only after the command has run, which is why the id is
                    // read afterwards.
                    command.ExecuteNonQuery();

                    model.locador_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // Reports the failure through MsgErroException, then rethrows so the caller's flow
                // still stops and the model is not returned.
                MsgErroException.GeraMsgException("Metodo : GuiaDAO.InserirRegistro\n Erro :" + ex.Message);

                throw ex;
            }

            // Reached only on success. The returned object is the argument itself, so the caller's
            // own reference also carries the new id.
            return model;
        }
        /// <summary>
        /// Same insert pattern for a room: writes nome_sala and observacao and sets sala_id from
        /// SCOPE_IDENTITY().
        /// </summary>
        public Sala InserirRegistroSala(Sala model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"INSERT INTO sala 
                                            (nome_sala, observacao)
                                           VALUES(
                                            @nome_sala, @observacao) SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@nome_sala", SqlDbType.NVarChar).Value = model.nome_sala;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;


                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;


                    command.ExecuteNonQuery();

                    model.sala_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaDAO.InserirRegistro\n Erro :" + ex.Message);

                throw ex;
            }

            return model;
        }
        /// <summary>
        /// Inserts an hour package for a locador. quantidade_usada is not in the column list, so it
        /// starts at the column's default until AtualizarRegistroQuantidadeRestante sets it. A NULL
        /// there reads back as 0 in LocalizarRegistroVendaHora.
        /// </summary>
        public Locador_venda_hora InserirRegistroVendaHora(Locador_venda_hora model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"INSERT INTO locador_venda_hora (locador_id, data_venda, quantidade, valor, observacao)
                                           VALUES(
                                            @locador_id, @data_venda, @quantidade,  @valor, @observacao) SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@locador_id", SqlDbType.Int).Value = model.locador_id;
                    // Decimal parameters carry no explicit precision or scale; SqlClient takes
                    // them from each value.
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@data_venda", SqlDbType.DateTime).Value = model.data_venda;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;


                    command.ExecuteNonQuery();

                    // Movements and bookings reference this new id through their
                    // locador_venda_hora_id.
                    model.locador_venda_hora_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaDAO.InserirRegistro\n Erro :" + ex.Message);

                throw ex;
            }

            return model;
        }
        /// <summary>
        /// Books a room by linking a sala and a package to a date and a start and end time. The
        /// method compares nothing, so overlapping bookings or an end before the start are written
        /// as given.
        /// </summary>
        public AgendaSala InserirRegistroAgendaSala(AgendaSala model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"INSERT INTO agenda_sala (locador_venda_hora_id, sala_id, data_agenda, hora_inicial, hora_final)
                                           VALUES(
                                            @locador_venda_hora_id, @sala_id, @data_agenda, @hora_inicial, @hora_final) SET @id = SCOPE_IDENTITY()";


                    command.Parameters.Add("@sala_id", SqlDbType.Int).Value = model.sala_id;
                    command.Parameters.Add("@locador_venda_hora_id", SqlDbType.Int).Value = model.locador_venda_hora_id;
                    command.Parameters.Add("@data_agenda", SqlDbType.DateTime).Value = model.data_agenda;
                    // SqlDbType.Time takes a TimeSpan holding a time of day, e.g. 14:30 as new
                    // TimeSpan(14, 30, 0). SQL time only spans less than 24 hours, so a span of a
                    // day or more is rejected.
                    command.Parameters.Add("@hora_inicial", SqlDbType.Time).Value = model.hora_inicial;
                    command.Parameters.Add("@hora_final", SqlDbType.Time).Value = model.hora_final;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;


                    command.ExecuteNonQuery();

                    model.agenda_sala_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaDAO.InserirRegistro\n Erro :" + ex.Message);

                throw ex;
            }

            return model;
        }
        /// <summary>
        /// Records hours drawn from a package. The model's data_venda supplies data_movimento, and
        /// no observacao is written. The insert leaves the package's quantidade_usada unchanged;
        /// that total is written separately through AtualizarRegistroQuantidadeRestante.
        /// </summary>
        public Locador_movimento_hora InserirRegistroMovimentoHora(Locador_movimento_hora model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"INSERT INTO locador_movimento_hora (locador_venda_hora_id, data_movimento, quantidade)
                                           VALUES(
                                            @locador_venda_hora_id, @data_movimento, @quantidade) SET @id = SCOPE_IDENTITY()";


                    command.Parameters.Add("@locador_venda_hora_id", SqlDbType.Int).Value = model.locador_venda_hora_id;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = model.data_venda;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;


                    command.ExecuteNonQuery();

                    model.locador_movimento_hora_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaDAO.InserirRegistro\n Erro :" + ex.Message);

                throw ex;
            }

            return model;
        }



        /// <summary>
        /// Overwrites every editable locador column from the model, matching on locador_id. An id
        /// with no row updates zero rows and raises no error. Empty strings in the model are stored
        /// as empty strings, not NULL.
        /// </summary>
        public void AtualizarRegistro(Locador model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE locador 
                                     SET nome_locador = @nome_locador, 
                                          telefone = @telefone , 
                                         endereco = @endereco , 
                                         bairro=@bairro,
                                         cidade=@cidade,
                                         uf=@uf,
                                         cpf_cnpj=@cpf_cnpj,
                                         observacao=@observacao,
                                         ramo_atividade_id=@ramo_atividade_id,
                                         instagram=@instagram
                                  WHERE locador_id = @locador_id";


                    command.Parameters.Add("@nome_locador", SqlDbType.NVarChar).Value = model.nome_locador;
                    command.Parameters.Add("@endereco", SqlDbType.NVarChar).Value = model.endereco;
                    command.Parameters.Add("@bairro", SqlDbType.NVarChar).Value = model.bairro;
                    command.Parameters.Add("@cidade", SqlDbType.NVarChar).Value = model.cidade;
                    command.Parameters.Add("@uf", SqlDbType.NVarChar).Value = model.uf;
                    command.Parameters.Add("@telefone", SqlDbType.NVarChar).Value = model.telefone;
                    command.Parameters.Add("@cpf_cnpj", SqlDbType.NVarChar).Value = model.cpf;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@instagram", SqlDbType.NVarChar).Value = model.rede_social;
                    command.Parameters.Add("@ramo_atividade_id", SqlDbType.Int).Value = model.ramo_atividade_id;
                    // Added last but bound by name, so it still fills the WHERE clause.
                    command.Parameters.Add("@locador_id", SqlDbType.Int).Value = model.locador_id;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaDAO.AtualizarRegistro\n Erro :" + ex.Message);

                throw ex;
            }

        }

        /// <summary>
        /// Rewrites a room's name and note by sala_id. Zero matched rows raises no error.
        /// </summary>
        public void AtualizarRegistroSala(Sala model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE sala 
                                     SET nome_sala = @nome_sala, 
                                          observacao = @observacao 
                                  WHERE sala_id = @sala_id";


                    command.Parameters.Add("@nome_sala", SqlDbType.NVarChar).Value = model.nome_sala;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@sala_id", SqlDbType.Int).Value = model.sala_id;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaDAO.AtualizarRegistro\n Erro :" + ex.Message);

                throw ex;
            }

        }
        /// <summary>
        /// Moves a booking to another package, date or time span. sala_id is not in the SET list,
        /// so the booked room stays as inserted.
        /// </summary>
        public void AtualizarRegistroAgendaSala(AgendaSala model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE agenda_sala 
                                     SET locador_venda_hora_id = @locador_venda_hora_id, 
                                          data_agenda = @data_agenda,
                                         hora_inicial=@hora_inicial,
                                         hora_final=@hora_final 
                                  WHERE agenda_sala_id= @agenda_sala_id";


                    command.Parameters.Add("@locador_venda_hora_id", SqlDbType.Int).Value = model.locador_venda_hora_id;
                    command.Parameters.Add("@data_agenda", SqlDbType.DateTime).Value = model.data_agenda;
                    command.Parameters.Add("@hora_inicial", SqlDbType.Time).Value = model.hora_inicial;
                    command.Parameters.Add("@hora_final", SqlDbType.Time).Value = model.hora_final;
                    command.Parameters.Add("@agenda_sala_id", SqlDbType.Int).Value = model.agenda_sala_id;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaDAO.AtualizarRegistro\n Erro :" + ex.Message);

                throw ex;
            }

        }
        /// <summary>
        /// Rewrites a package's locador, quantity, value, date and note. quantidade_usada is
        /// untouched, so a new quantidade is stored as given even if it is below what was already
        /// used.
        /// </summary>
        public void AtualizarRegistroVendaHora(Locador_venda_hora model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE locador_venda_hora 
                                     SET locador_id = @locador_id, 
                                          quantidade = @quantidade,
                                         valor=@valor,
                                         data_venda=@data_venda,
                                         observacao=@observacao 
                                  WHERE locador_venda_hora_id = @locador_venda_hora_id";

                    command.Parameters.Add("@locador_id", SqlDbType.Int).Value = model.locador_id;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@data_venda", SqlDbType.DateTime).Value = model.data_venda;
                    command.Parameters.Add("@locador_venda_hora_id", SqlDbType.Int).Value = model.locador_venda_hora_id;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaDAO.AtualizarRegistro\n Erro :" + ex.Message);

                throw ex;
            }

        }
        public void AtualizarRegistroMovimentoHora(Locador_movimento_hora model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE locador_movimento_hora 
                                     SET locador_venda_hora_id = @locador_venda_hora_id, 
                                          quantidade = @quantidade,
                                         data_movimento=@data_movimento 
                                  WHERE locador_movimento_hora_id = @locador_movimento_id";

                    command.Parameters.Add("@locador_movimento_id", SqlDbType.Int).Value = model.locador_movimento_hora_id;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = model.data_venda;
                    command.Parameters.Add("@locador_venda_hora_id", SqlDbType.Int).Value = model.locador_venda_hora_id;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaDAO.AtualizarRegistro\n Erro :" + ex.Message);

                throw ex;
            }

        }


        /// <summary>
        /// Sets the package's quantidade_usada to the absolute value held by a movement model,
        /// keyed by that model's locador_venda_hora_id. Example: a 10-hour package with movements
        /// of 2 and 3 needs a model with quantidade_usada = 5. Passing only the latest 3 would
        /// store 3, not add it to the earlier total.
        /// </summary>
        public void AtualizarRegistroQuantidadeRestante(Locador_movimento_hora model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE locador_venda_hora 
                                     SET quantidade_usada = @quantidade_usada  
                                  WHERE locador_venda_hora_id = @locador_venda_hora_id";

                    command.Parameters.Add("@locador_venda_hora_id", SqlDbType.Int).Value = model.locador_venda_hora_id;
                    // Read from the model's quantidade_usada, not from its quantidade.
                    command.Parameters.Add("@quantidade_usada", SqlDbType.Decimal).Value = model.quantidade_usada;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaDAO.AtualizarRegistro\n Erro :" + ex.Message);

                throw ex;
            }

        }

        /// <summary>
        /// Deletes one locador by id and reports whether a row went away. It returns true when
        /// ExecuteNonQuery counts at least one row and false for an unknown id. Failures propagate
        /// without the MsgErroException report used by inserts and updates. Only the locador table
        /// is touched here.
        /// </summary>
        public bool ExcluirRegistro(Locador model)
        {
            bool resultado = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    //define o tipo de comando
                    command.CommandType = CommandType.Text;

                    command.CommandText = @"DELETE FROM locador 
                                          WHERE locador_id=@Id";

                    // adiciona os parametros
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.locador_id;

                    //executa o script
                    if (command.ExecuteNonQuery() > 0)
                    {
                        resultado = true;
                    }
                }
            }
            catch (Exception excecao)
            {
                throw excecao;
            }

            return resultado;
        }


        /// <summary>
        /// Removes a package by locador_venda_hora_id. Movements and bookings live in their own
        /// tables and are not deleted by this statement.
        /// </summary>
        public bool ExcluirRegistroVendaHora(Locador_venda_hora model)
        {
            bool resultado = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    //define o tipo de comando
                    command.CommandType = CommandType.Text;

                    command.CommandText = @"DELETE FROM locador_venda_hora 
                                          WHERE locador_venda_hora_id=@Id";

                    // adiciona os parametros
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.locador_venda_hora_id;

                    //executa o script
                    if (command.ExecuteNonQuery() > 0)
                    {
                        resultado = true;
                    }
                }
            }
            catch (Exception excecao)
            {
                throw excecao;
            }

            return resultado;
        }
        /// <summary>
        /// Removes a room by sala_id, returning false when no row matched.
        /// </summary>
        public bool ExcluirRegistroSala(Sala model)
        {
            bool resultado = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    //define o tipo de comando
                    command.CommandType = CommandType.Text;

                    command.CommandText = @"DELETE FROM sala 
                                          WHERE sala_id=@Id";

                    // adiciona os parametros
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.sala_id;

                    //executa o script
                    if (command.ExecuteNonQuery() > 0)
                    {
                        resultado = true;
                    }
                }
            }
            catch (Exception excecao)
            {
                throw excecao;
            }

            return resultado;
        }
        /// <summary>
        /// Removes a booking by agenda_sala_id. The package and room it referenced stay as they
        /// are.
        /// </summary>
        public bool ExcluirRegistroAgendaSala(AgendaSala model)
        {
            bool resultado = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    //define o tipo de comando
                    command.CommandType = CommandType.Text;

                    command.CommandText = @"DELETE FROM agenda_sala 
                                          WHERE agenda_sala_id=@Id";

                    // adiciona os parametros
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.agenda_sala_id;

                    //executa o script
                    if (command.ExecuteNonQuery() > 0)
                    {
                        resultado = true;
                    }
                }
            }
            catch (Exception excecao)
            {
                throw excecao;
            }

            return resultado;
        }
        /// <summary>
        /// Removes a movement row. The package's stored quantidade_usada keeps its old value until
        /// AtualizarRegistroQuantidadeRestante writes a new one.
        /// </summary>
        public bool ExcluirRegistroMovimentoHora(Locador_movimento_hora model)
        {
            bool resultado = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    //define o tipo de comando
                    command.CommandType = CommandType.Text;

                    command.CommandText = @"DELETE FROM locador_movimento_hora 
                                          WHERE locador_movimento_hora_id=@Id";

                    // adiciona os parametros
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.locador_movimento_hora_id;

                    //executa o script
                    if (command.ExecuteNonQuery() > 0)
                    {
                        resultado = true;
                    }
                }
            }
            catch (Exception excecao)
            {
                throw excecao;
            }

            return resultado;
        }

        /// <summary>
        /// Looks up one locador by the id in Keys[0]. Further keys are ignored, and an empty array
        /// throws IndexOutOfRangeException. The boxed key is sent as Int, so it must convert to an
        /// integer.
        /// </summary>
        public Locador LocalizarRegistro(params object[] Keys)
        {
            Locador Registro = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    //define o tipo de comando
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + @" WHERE locador_id=@Id";

                    // adiciona os parametros
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    
                    // HasRows guards the single Read, so only the first matching row is mapped.
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Registro = new Locador();
                            //le os registros
                            reader.Read();

                            Registro.locador_id = reader.GetInt32(0);
                            // Nullable text columns become empty strings and a NULL
                            // ramo_atividade_id becomes 0, so a found record holds no null
                            // strings. locador_id at ordinal 0 is read without a null check.
                            Registro.nome_locador = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                            Registro.endereco = !reader.IsDBNull(2) ? reader.GetString(2) : "";
                            Registro.bairro = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                            Registro.cidade = !reader.IsDBNull(4) ? reader.GetString(4) : "";
                            Registro.uf = !reader.IsDBNull(5) ? reader.GetString(5) : "";
                            Registro.telefone = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                            Registro.cpf = !reader.IsDBNull(7) ? reader.GetString(7) : "";
                            Registro.observacao = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                            Registro.rede_social = !reader.IsDBNull(9) ? reader.GetString(9) : "";
                            Registro.ramo_atividade_id = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0;
                        }
                    }

                }
            }
            catch (Exception excecao)
            {
                throw excecao;
            }

            // Null here means no match, not an error; errors leave through the rethrow above.
            return Registro;
        }
        /// <summary>
        /// Same lookup pattern for a room, keyed by the sala_id in Keys[0], with a NULL name or
        /// note read as an empty string.
        /// </summary>
        public Sala LocalizarRegistroSala(params object[] Keys)
        {
            Sala Registro = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    //define o tipo de comando
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao4 + @" WHERE sala_id=@Id";

                    // adiciona os parametros
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Registro = new Sala();
                            //le os registros
                            reader.Read();

                            Registro.sala_id = reader.GetInt32(0);
                            Registro.nome_sala = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                            Registro.observacao = !reader.IsDBNull(2) ? reader.GetString(2) : "";
                        }
                    }

                }
            }
            catch (Exception excecao)
            {
                throw excecao;
            }

            return Registro;
        }
        /// <summary>
        /// Loads one package by id. A NULL data_venda stays null in the nullable DateTime, while
        /// NULL quantities and value become 0.00M. A package with no recorded usage therefore reads
        /// quantidade_usada as 0.
        /// </summary>
        public Locador_venda_hora LocalizarRegistroVendaHora(params object[] Keys)
        {
            Locador_venda_hora Registro = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    //define o tipo de comando
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao2 + @" WHERE locador_venda_hora_id=@Id";

                    // adiciona os parametros
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Registro = new Locador_venda_hora();
                            //le os registros
                            reader.Read();

                            Registro.locador_venda_hora_id = reader.GetInt32(0);
                            Registro.data_venda = reader.IsDBNull(1) ? new DateTime?() : reader.GetDateTime(1);
                            Registro.locador_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                            Registro.quantidade = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0.00M;
                            Registro.quantidade_usada = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0.00M;
                            Registro.valor = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0.00M;
                            Registro.observacao = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                        }
                    }

                }
            }
            catch (Exception excecao)
            {
                throw excecao;
            }

            return Registro;
        }
        /// <summary>
        /// Loads one booking. A NULL date or time stays null as a nullable DateTime or TimeSpan,
        /// while NULL foreign ids become 0.
        /// </summary>
        public AgendaSala LocalizarRegistroAgendaSala(params object[] Keys)
        {
            AgendaSala Registro = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    //define o tipo de comando
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao5 + @" WHERE agenda_sala_id=@Id";

                    // adiciona os parametros
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Registro = new AgendaSala();
                            //le os registros
                            reader.Read();

                            Registro.agenda_sala_id = reader.GetInt32(0);
                            Registro.locador_venda_hora_id = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0;
                            Registro.data_agenda = reader.IsDBNull(2) ? new DateTime?() : reader.GetDateTime(2);
                            Registro.hora_inicial = reader.IsDBNull(3) ? new TimeSpan?() : reader.GetTimeSpan(3);
                            Registro.hora_final = reader.IsDBNull(4) ? new TimeSpan?() : reader.GetTimeSpan(4);
                            Registro.sala_id = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0;
                        }
                    }

                }
            }
            catch (Exception excecao)
            {
                throw excecao;
            }

            return Registro;
        }

        /// <summary>
        /// Yields every locador matching an optional clause appended to sSqlPadrao. Because the
        /// body uses yield return, nothing runs until the result is enumerated: the command
        /// executes on the first MoveNext, and errors surface then rather than at the call. The
        /// reader stays open on the shared connection until enumeration ends or the enumerator is
        /// disposed. Meanwhile another reader on that connection fails unless multiple active
        /// result sets are enabled.
        /// </summary>
        public IEnumerable<Locador> TodosRegistros(String cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                //define o tipo de comando
                command.CommandType = CommandType.Text;

                // cWHERE is joined as raw SQL text, so it needs its own leading space and keyword.
                // For example, " ORDER BY nome_locador" gives ...FROM locador (NOLOCK) ORDER BY
                // nome_locador. A null cWHERE fails the equality test but appends nothing, so it
                // yields the plain query too.
                if (cWHERE == "")
                    command.CommandText = sSqlPadrao;
                else
                    command.CommandText = sSqlPadrao + cWHERE;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row becomes a new Locador with the same NULL defaults as
                        // LocalizarRegistro.
                        yield return new Locador
                        {
                            locador_id = reader.GetInt32(0),
                            nome_locador = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            endereco = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            bairro = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            cidade = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            uf = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            telefone = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                            cpf = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            observacao = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            rede_social = !reader.IsDBNull(9) ? reader.GetString(9) : "",
                            ramo_atividade_id = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Returns the movements of one package (id, data_movimento, quantidade) as a DataTable.
        /// SqlDataAdapter.Fill opens the connection if it is closed and closes it again afterwards,
        /// so unlike the other methods this one also works on a closed connection.
        /// </summary>
        public DataTable getDataTable(int Id)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                string SQL;

                SQL = "SELECT locador_movimento_hora_id , "+
                      "data_movimento , " +
                      "quantidade "+
                       "FROM locador_movimento_hora " ;

                //define o tipo de comando
                command.CommandType = CommandType.Text;
                command.CommandText = SQL+ " WHERE locador_venda_hora_id=@Id ";

                // adiciona os parametros
                command.Parameters.Add("@Id", SqlDbType.Int).Value = Id;


                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    // A package with no movements yields an empty table that still has the three
                    // columns, not null.
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception excecao)
                {
                    throw excecao;
                }



            }
        }
    }
}
