/*
 * Persists freight records linked to an incoming invoice in nf_entrada_conhecimento_frete. Each
 * row points to its invoice through nf_entrada_id and holds dates, number, series, carrier, CFOP,
 * ICMS amounts, model and key. All commands are created on the caller's SqlConnection, which must
 * be open whenever a statement runs. The three readers map the seventeen columns of sSqlPadrao by
 * position, while the insert and update bind the same fields by parameter name. A column added or
 * reordered therefore has to be changed in the select text, every mapping block and both write
 * statements together. Lookups go either by invoice id (LocalizarRegistro, ExcluirRegistro) or by
 * the row's own id (LocalizarRegistroConhecimentoFrete, AtualizarRegistro).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public partial class ConhecimentoFreteDAO : IDao<POJOS.ConhecimentoFrete>, IDisposable
    {
        /// <summary>
        /// Supplied by the caller and never closed by this class.
        /// </summary>
        SqlConnection _connection;

        /// <summary>
        /// This column order fixes the ordinals 0 to 16 used by every reader below. The trailing
        /// space lets a WHERE clause be appended directly.
        /// </summary>
        String sSqlPadrao = @" SELECT nf_entrada_conhecimento_frete_id,
           nf_entrada_id ,
        data_emissao ,
        data_entrada ,
        numero_nota ,
        serie ,
        subserie ,
        transportador_id ,
        cfop ,
        valor_nf ,
        base_icms ,
        aliquota_icms ,
        valor_icms ,
        valor_outras ,
        valor_isentas ,
        modelo ,
        chavenfe 
    FROM nf_entrada_conhecimento_frete (NOLOCK) ";

        public ConhecimentoFreteDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public POJOS.ConhecimentoFrete InserirRegistro(POJOS.ConhecimentoFrete model)
        {
            try {
                using ( SqlCommand cmd = _connection.CreateCommand() ) {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // The column list and the VALUES list must match position by position. The SET
                    // in the same batch captures the identity produced by this insert through
                    // SCOPE_IDENTITY.
                    cmd.CommandText = @" INSERT INTO nf_entrada_conhecimento_frete
(nf_entrada_id ,
 data_emissao ,
 data_entrada ,
 numero_nota ,
 serie ,
 subserie ,
 transportador_id ,
 cfop ,
 valor_icms ,
 valor_nf ,
 base_icms ,
 aliquota_icms ,
 valor_outras ,
 valor_isentas ,
 modelo ,
 chavenfe )
VALUES
(@nf_entrada_id ,
 @data_emissao ,
 @data_entrada ,
 @numero_nota ,
 @serie ,
 @subserie ,
 @transportador_id ,
 @cfop ,
 @valor_icms ,
 @valor_nf ,
 @base_icms ,
 @aliquota_icms ,
 @valor_outras ,
 @valor_isentas ,
 @modelo ,
 @chavenfe )
SET @id = SCOPE_IDENTITY()";
                    // Parameters bind by name, so the order in which they are added need not
                    // follow the column list.
                    cmd.Parameters.Add("@nf_entrada_id", System.Data.SqlDbType.NVarChar).Value = model.IdNfEntrada;
                    // A DateTime? without a value is sent as DBNull.Value, the ADO.NET form of SQL
                    // NULL, so the column is stored as NULL.
                    if ( model.DataEmissao.HasValue ) { 
                      cmd.Parameters.Add("@data_emissao", System.Data.SqlDbType.DateTime).Value = model.DataEmissao;
                    } else {
                      cmd.Parameters.Add("@data_emissao", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.DataEntrada.HasValue) { 
                      cmd.Parameters.Add("@data_entrada", System.Data.SqlDbType.DateTime).Value = model.DataEntrada;
                    } else {
                      cmd.Parameters.Add("@data_entrada", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    cmd.Parameters.Add("@numero_nota", System.Data.SqlDbType.Int).Value = model.NumeroNota;
                    cmd.Parameters.Add("@serie", System.Data.SqlDbType.NVarChar).Value = model.Serie;
                    cmd.Parameters.Add("@subserie", System.Data.SqlDbType.NVarChar).Value = model.SubSerie;
                    cmd.Parameters.Add("@transportador_id", System.Data.SqlDbType.Int).Value = model.IdTransportador;
                    cmd.Parameters.Add("@cfop", System.Data.SqlDbType.Int).Value = model.Cfop;
                    cmd.Parameters.Add("@valor_icms", System.Data.SqlDbType.Decimal).Value = model.ValorIcms;
                    cmd.Parameters.Add("@base_icms", System.Data.SqlDbType.Decimal).Value = model.BaseIcms;
                    cmd.Parameters.Add("@valor_nf", System.Data.SqlDbType.Decimal).Value = model.ValorNf;
                    cmd.Parameters.Add("@aliquota_icms", System.Data.SqlDbType.Decimal).Value = model.AliquotaIcms;
                    cmd.Parameters.Add("@valor_outras", System.Data.SqlDbType.Decimal).Value = model.ValorOutras;
                    cmd.Parameters.Add("@valor_isentas", System.Data.SqlDbType.Decimal).Value = model.ValorIsentas;
                    cmd.Parameters.Add("@modelo", System.Data.SqlDbType.NVarChar).Value = model.Modelo;
                    cmd.Parameters.Add("@chavenfe", System.Data.SqlDbType.NVarChar).Value = model.ChaveNfe;

                    // AddWithValue(0) types this output parameter as int. After execution it holds
                    // the new key, which goes into IdConhecimentoFrete on the returned model.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    cmd.ExecuteNonQuery();
                    model.IdConhecimentoFrete = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }catch(Exception ex){throw ex;}
            return model;
        }

        public void AtualizarRegistro(POJOS.ConhecimentoFrete model)
        {
            try
            {
                using ( SqlCommand cmd = _connection.CreateCommand() )
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Overwrites every data column, so the model should be fully loaded first, for
                    // example from LocalizarRegistroConhecimentoFrete. Any property left at its
                    // default is written over the stored value.
                    cmd.CommandText = @" UPDATE nf_entrada_conhecimento_frete
                                     SET nf_entrada_id = @nf_entrada_id,
                                      data_emissao = @data_emissao ,
                                      data_entrada = @data_entrada ,
                                      numero_nota = @numero_nota ,
                                      serie=@serie,
                                      subserie=@subserie,
                                      transportador_id=@transportador_id ,
                                      cfop = @cfop ,
                                      valor_icms=@valor_icms,
                                      base_icms=@base_icms,
                                      valor_nf=@valor_nf ,  
                                      aliquota_icms = @aliquota_icms ,
                                      valor_outras=@valor_outras,
                                      valor_isentas=@valor_isentas,
                                      modelo=@modelo ,  
                                      chavenfe = @chavenfe 
                                   WHERE nf_entrada_conhecimento_frete_id = @nf_entrada_conhecimento_frete_id";

                    cmd.Parameters.Add("@nf_entrada_id", System.Data.SqlDbType.NVarChar).Value = model.IdNfEntrada;
                    // Same null handling as the insert: an empty DateTime? becomes DBNull.Value,
                    // so updating with no date clears the stored date.
                    if (model.DataEmissao.HasValue) { 
                      cmd.Parameters.Add("@data_emissao", System.Data.SqlDbType.DateTime).Value = model.DataEmissao;
                    } else {
                      cmd.Parameters.Add("@data_emissao", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.DataEntrada.HasValue) { 
                      cmd.Parameters.Add("@data_entrada", System.Data.SqlDbType.DateTime).Value = model.DataEntrada;
                    } else {
                      cmd.Parameters.Add("@data_entrada", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    cmd.Parameters.Add("@numero_nota", System.Data.SqlDbType.Int).Value = model.NumeroNota;
                    cmd.Parameters.Add("@serie", System.Data.SqlDbType.NVarChar).Value = model.Serie;
                    cmd.Parameters.Add("@subserie", System.Data.SqlDbType.NVarChar).Value = model.SubSerie;
                    cmd.Parameters.Add("@transportador_id", System.Data.SqlDbType.Int).Value = model.IdTransportador;
                    cmd.Parameters.Add("@cfop", System.Data.SqlDbType.Int).Value = model.Cfop;
                    cmd.Parameters.Add("@valor_icms", System.Data.SqlDbType.Decimal).Value = model.ValorIcms;
                    cmd.Parameters.Add("@base_icms", System.Data.SqlDbType.Decimal).Value = model.BaseIcms;
                    cmd.Parameters.Add("@valor_nf", System.Data.SqlDbType.Decimal).Value = model.ValorNf;
                    cmd.Parameters.Add("@aliquota_icms", System.Data.SqlDbType.Decimal).Value = model.AliquotaIcms;
                    cmd.Parameters.Add("@valor_outras", System.Data.SqlDbType.Decimal).Value = model.ValorOutras;
                    cmd.Parameters.Add("@valor_isentas", System.Data.SqlDbType.Decimal).Value = model.ValorIsentas;
                    cmd.Parameters.Add("@modelo", System.Data.SqlDbType.NVarChar).Value = model.Modelo;
                    cmd.Parameters.Add("@chavenfe", System.Data.SqlDbType.NVarChar).Value = model.ChaveNfe;
                    // The row is chosen by its own identity, which InserirRegistro sets or a
                    // lookup reads back. An id with no row updates nothing and raises no error.
                    cmd.Parameters.Add("@nf_entrada_conhecimento_frete_id", System.Data.SqlDbType.Int).Value = model.IdConhecimentoFrete;

                    cmd.ExecuteNonQuery();
                }
            }catch(Exception ex){throw ex;}
        }

        /// <summary>
        /// Empty, because the only resource in use is the borrowed connection.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Removes every freight row linked to the model's IdNfEntrada, whatever
        /// IdConhecimentoFrete holds. For example, an invoice with two freight rows loses both and
        /// the method returns true, while an invoice with none returns false.
        /// </summary>
        public bool ExcluirRegistro(POJOS.ConhecimentoFrete model)
        {
            bool sucess = false;
            try{
                using ( SqlCommand cmd = _connection.CreateCommand() ) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM nf_entrada_conhecimento_frete " +
                                      " WHERE nf_entrada_id=@nf_entrada_id";
                    cmd.Parameters.Add("@nf_entrada_id", System.Data.SqlDbType.Int).Value = model.IdNfEntrada;

                    if ( cmd.ExecuteNonQuery() > 0 )
                        sucess = true;
                }
            } catch (Exception ex) {
                throw ex;
            }
            return sucess;
        }

        public List<POJOS.ConhecimentoFrete> ListaTodosRegistros(POJOS.ConhecimentoFrete model)
        {
            // The model is not used. All rows are read and buffered into the list before
            // returning.
            return new List<POJOS.ConhecimentoFrete>(TodosRegistros(""));
        }

        /// <summary>
        /// Keys[0] is the invoice id, nf_entrada_id. The result is null when the invoice has no
        /// freight row; otherwise it is the first row read. With no ORDER BY, the server decides
        /// which row comes first.
        /// </summary>
        public POJOS.ConhecimentoFrete LocalizarRegistro(params object[] Keys)
        {
          POJOS.ConhecimentoFrete model = null;
            try {
                using ( SqlCommand cmd = _connection.CreateCommand() ) {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE nf_entrada_id=@Id";
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using ( SqlDataReader dr = cmd.ExecuteReader() ) {
                        if ( dr.HasRows ) {
                            model = new POJOS.ConhecimentoFrete();
                            dr.Read();
                            model.IdConhecimentoFrete = dr.GetInt32(0);
                            model.IdNfEntrada = dr.GetInt32(1);
                            // Only the two dates are checked for NULL. The GetString, GetInt32 and
                            // GetDecimal calls need non-NULL values and throw on DBNull.
                            model.DataEmissao = !dr.IsDBNull(2) ? dr.GetDateTime(2) : (DateTime?)null;
                            model.DataEntrada = !dr.IsDBNull(3) ? dr.GetDateTime(3) : (DateTime?)null;
                            model.NumeroNota = dr.GetInt32(4);
                            model.Serie = dr.GetString(5);
                            model.SubSerie = dr.GetString(6);
                            model.IdTransportador = dr.GetInt32(7);
                            model.Cfop = dr.GetString(8);
                            model.ValorNf = dr.GetDecimal(9);
                            model.BaseIcms = dr.GetDecimal(10);
                            model.AliquotaIcms = dr.GetDecimal(11);
                            model.ValorIcms = dr.GetDecimal(12);
                            model.ValorOutras = dr.GetDecimal(13);
                            model.ValorIsentas = dr.GetDecimal(14);
                            model.Modelo = dr.GetString(15);
                            model.ChaveNfe = dr.GetString(16);
                        }
                    }
                }
            }catch(Exception ex){
              throw ex;
            }
            return model;
        }

        /// <summary>
        /// Same mapping as LocalizarRegistro, but Keys[0] is compared with the row's own
        /// nf_entrada_conhecimento_frete_id instead of the invoice id.
        /// </summary>
        public POJOS.ConhecimentoFrete LocalizarRegistroConhecimentoFrete(params object[] Keys)
        {
          POJOS.ConhecimentoFrete model = null;
            try
            {
                using ( SqlCommand cmd = _connection.CreateCommand() )
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE nf_entrada_conhecimento_frete_id=@Id";
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using ( SqlDataReader dr = cmd.ExecuteReader() )
                    {
                        if (dr.HasRows)
                        {
                            model = new POJOS.ConhecimentoFrete();
                            dr.Read();
                            model.IdConhecimentoFrete = dr.GetInt32(0);
                            model.IdNfEntrada = dr.GetInt32(1);
                            model.DataEmissao = !dr.IsDBNull(2) ? dr.GetDateTime(2) : (DateTime?)null;
                            model.DataEntrada = !dr.IsDBNull(3) ? dr.GetDateTime(3) : (DateTime?)null;
                            model.NumeroNota = dr.GetInt32(4);
                            model.Serie = dr.GetString(5);
                            model.SubSerie = dr.GetString(6);
                            model.IdTransportador = dr.GetInt32(7);
                            model.Cfop = dr.GetString(8);
                            model.ValorNf = dr.GetDecimal(9);
                            model.BaseIcms = dr.GetDecimal(10);
                            model.AliquotaIcms = dr.GetDecimal(11);
                            model.ValorIcms = dr.GetDecimal(12);
                            model.ValorOutras = dr.GetDecimal(13);
                            model.ValorIsentas = dr.GetDecimal(14);
                            model.Modelo = dr.GetString(15);
                            model.ChaveNfe = dr.GetString(16);
                        }
                    }
                }
            }catch(Exception ex){
              throw ex;
            }
            return model;
        }

        /// <summary>
        /// Runs the given SQL text as it stands, without sSqlPadrao, and returns whatever columns
        /// that text selects. Fill opens the connection if it is closed and closes it afterwards. A
        /// query with no rows gives an empty table that still carries its schema.
        /// </summary>
        public DataTable getDataTable(String sqlConsulta)
        {
            using ( SqlCommand cmd = _connection.CreateCommand() )
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;
                try
                {
                    var adapter = new SqlDataAdapter(cmd);
                    var dtTable = new DataTable();
                    adapter.Fill(dtTable);

                    return dtTable;

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// An iterator, so nothing runs until enumeration, and the open reader occupies the
        /// connection until enumeration completes or is disposed.
        /// </summary>
        public IEnumerable<POJOS.ConhecimentoFrete> TodosRegistros(String cWHERE)
        {
            using ( SqlCommand command = _connection.CreateCommand() )
            {
                command.CommandType = CommandType.Text;
                // A null cWHERE acts like an empty one, because concatenation treats null as an
                // empty string. Other text is appended verbatim after the trailing space of
                // sSqlPadrao, so "WHERE nf_entrada_id = 10" works but must include the WHERE
                // keyword itself.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                using ( var reader = command.ExecuteReader() ) {
                  while ( reader.Read() ) {
                    // Uses the same positional mapping as the two lookups, with nullable dates for
                    // columns 2 and 3 and the other columns expected to be non-NULL.
                    yield return new POJOS.ConhecimentoFrete() {
                      IdConhecimentoFrete = reader.GetInt32(0), IdNfEntrada = reader.GetInt32(1),
                      DataEmissao = !reader.IsDBNull(2) ? reader.GetDateTime(2) : (DateTime?)null,
                      DataEntrada = !reader.IsDBNull(3) ? reader.GetDateTime(3) : (DateTime?)null,
                      NumeroNota = reader.GetInt32(4), Serie = reader.GetString(5), SubSerie = reader.GetString(6),
                      IdTransportador = reader.GetInt32(7), Cfop = reader.GetString(8), ValorNf = reader.GetDecimal(9),
                      BaseIcms = reader.GetDecimal(10), AliquotaIcms = reader.GetDecimal(11), ValorIcms = reader.GetDecimal(12),
                      ValorOutras = reader.GetDecimal(13), ValorIsentas = reader.GetDecimal(14),
                      Modelo = reader.GetString(15), ChaveNfe = reader.GetString(16)
                    };
                  }
                }
            }
        }
    }
}
