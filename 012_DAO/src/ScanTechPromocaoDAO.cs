/*
 * Stores and looks up promotions and their barcoded products, and updates send-status flags on
 * sales notes and cash shifts. A promotion arrives as a nested model with a header, one detail
 * row, and condition and benefit groups, each holding articles. Every method shares the one
 * SqlConnection given to the constructor, which this class never opens, closes or disposes, so the
 * caller must open it first and owns its lifetime. InserirRegistro writes parent rows before
 * children and passes each new identity down as the child's foreign key. Lookups read back through
 * the fixed join in SqlPadrao, and the list and report methods stream rows lazily with yield.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DAO
{
    public class ScanTechPromocaoDAO
    {
        /// <summary>
        /// Connection used by every command; the caller owns it and must have it open before any
        /// method runs.
        /// </summary>
        SqlConnection _connection;

        /// <summary>
        /// Walks from condition article up to promotion header, so each row is one barcode with its
        /// condition quantity, detail pricing and header data. Its 14 columns are read by ordinal 0
        /// to 13 in LocalizarRegistro and ListaProdutosCondicoesPorPromocao, so their order must
        /// not change without updating both readers. NOLOCK lets these reads see uncommitted rows
        /// instead of waiting on writers. Benefit tables are not part of this join.
        /// </summary>
        string SqlPadrao = "select A.codigo_barra, A.descricao, b.cantidad, c.descuento, c.precio, c.paga, d.scantech_promocao_id ,  d.titulo,  d.descripcion, d.tipo, d.autor,  d.limite_promociones_por_ticket, d.vigencia_desde, d.vigencia_hasta from scantech_promocao_detalhe_condicoes_itens(NOLOCK) A "
            +
          " INNER JOIN scantech_promocao_detalhe_condicoes(NOLOCK) B ON A.scantech_promocao_detalhe_condicoes_id = b.scantech_promocao_detalhe_condicoes_id "
           +
          " INNER JOIN scantech_promocao_detalhe(NOLOCK) C ON B.scantech_promocao_detalhe_id = C.scantech_promocao_detalhe_id " +
          "  INNER JOIN scantech_promocao(NOLOCK) D ON C.scantech_promocao_id = D.scantech_promocao_id " +
          "";
        public string _NomeForm = "";
        /// <summary>
        /// Only stores the connection; no database work happens until a method is called.
        /// </summary>
        public ScanTechPromocaoDAO(SqlConnection connection)
        {
            this._connection = connection;
        }
        /// <summary>
        /// Inserts a whole promotion tree in parent-to-child order: header, detail, condition
        /// groups with their articles, then benefit groups with their articles. The detail identity
        /// is captured and reused as the foreign key for conditions and benefits, so the detail
        /// insert must come before both. Tran is optional; passing it lets the caller commit or
        /// roll back the whole tree together. Returns the same model, now carrying DetalheId.
        /// </summary>
        public ScanTechProdutoPromocao InserirRegistro(ScanTechProdutoPromocao model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The header key is taken from model.id rather than generated, so the
                    // promotion keeps the id it had in the incoming model.
                    cmd.CommandText = " INSERT INTO scantech_promocao(scantech_promocao_id, titulo, descripcion, tipo,  vigencia_desde , vigencia_hasta,  limite_promociones_por_ticket , autor )  VALUES(@scantech_promocao_id,  @titulo, @descripcion, @tipo , @vigencia_desde , @vigencia_hasta ,  @limite_promociones_por_ticket , @autor)";
                    cmd.Parameters.Add("@scantech_promocao_id ", SqlDbType.Int).Value = model.id;
                    cmd.Parameters.Add("@descripcion", SqlDbType.NVarChar).Value = model.descripcion;
                    cmd.Parameters.Add("@titulo", SqlDbType.NVarChar).Value = model.titulo;
                    cmd.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    // model.autor must be non-null here, since only its descripcion is stored.
                    cmd.Parameters.Add("@autor", SqlDbType.NVarChar).Value = model.autor.descripcion;
                    cmd.Parameters.Add("@vigencia_desde", SqlDbType.DateTime).Value = model.vigenciaDesde;
                    cmd.Parameters.Add("@vigencia_hasta", SqlDbType.DateTime).Value = model.vigenciaHasta;
                    // A null or empty limit is stored as 0; any other text must parse as an
                    // integer, for example "3" becomes 3, or Convert throws FormatException.
                    int limite_promo = 0;
                    if (model.LimitePromocionesPorTicket != "" && model.LimitePromocionesPorTicket != null)
                    {
                        limite_promo = System.Convert.ToInt32(model.LimitePromocionesPorTicket);
                    }
                    cmd.Parameters.Add("@limite_promociones_por_ticket ", SqlDbType.Int).Value = limite_promo;

                    // If the connection has a pending local transaction, ADO.NET rejects a command
                    // without it, so callers inside a transaction must pass Tran.
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }

                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY runs in the same batch as the insert, so @id gets the
                    // identity generated by this very insert.
                    cmd.CommandText = "INSERT INTO scantech_promocao_detalhe(scantech_promocao_id , precio, descuento, paga )  VALUES(@scantech_promocao_id , @precio, @descuento, @paga) SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@scantech_promocao_id", SqlDbType.Int).Value = model.id;
                    decimal precio = default(decimal);
                    if (model.detalles.precio != null)
                    {
                        // Dots become commas before Convert.ToDecimal, which parses with the
                        // current culture; for example "12.50" becomes "12,50" and reads as 12.50
                        // only under a culture whose decimal separator is a comma. A null price is
                        // stored as 0.
                        precio = System.Convert.ToDecimal(model.detalles.precio.Replace(".", ","));
                    }
                    cmd.Parameters.Add("@precio", SqlDbType.Decimal).Value = precio;
                    decimal descuento = default(decimal);
                    if (model.detalles.descuento != null)
                    {
                        descuento = System.Convert.ToDecimal(model.detalles.descuento.Replace(".", ","));
                    }
                    // A null paga is stored as 0; otherwise the text must be a whole number,
                    // because Convert.ToInt32 rejects "2.0" with a FormatException.
                    int paga = 0;
                    if (model.detalles.paga != null)
                    {
                        paga = System.Convert.ToInt32(model.detalles.paga);
                    }
                    cmd.Parameters.Add("@descuento", SqlDbType.Decimal).Value = descuento;
                    cmd.Parameters.Add("@paga", SqlDbType.Int).Value = paga;
                    // AddWithValue with 0 gives an Int parameter; marking it Output lets the SET
                    // @id in the batch write the new identity back into it.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                    // This identity is the link between the detail row and every condition and
                    // benefit row inserted below.
                    model.detalles.DetalheId = System.Convert.ToInt32(cmd.Parameters["@id"].Value);
                }

                // Conditions are optional; when the group is null, no condition rows or condition
                // articles are written.
                if (model.detalles.condiciones != null)
                {
                    foreach (ScanTechProdutoPromocaoDetalheCondicoesItens item in model.detalles.condiciones.items)
                    {
                        using (SqlCommand cmd = this._connection.CreateCommand())
                        {
                            cmd.CommandType = CommandType.Text;
                            cmd.CommandText = "INSERT INTO scantech_promocao_detalhe_condicoes ( scantech_promocao_detalhe_id , cantidad)  VALUES(@scantech_promocao_detalhe_id , @cantidad) SET @id = SCOPE_IDENTITY()";
                            cmd.Parameters.Add("@scantech_promocao_detalhe_id", SqlDbType.Int).Value = model.detalles.DetalheId;
                            // Unlike price and discount, cantidad is converted without swapping
                            // dots for commas, so it is parsed exactly as received under the
                            // current culture; null becomes 0.
                            decimal cantidad = default(decimal);
                            if (item.cantidad != null)
                            {
                                cantidad = System.Convert.ToDecimal(item.cantidad);
                            }
                            cmd.Parameters.Add("@cantidad", SqlDbType.Decimal).Value = cantidad;
                            cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                            if (Tran != null)
                            {
                                cmd.Transaction = Tran;
                            }
                            cmd.ExecuteNonQuery();
                            model.detalles.condiciones.Id = System.Convert.ToInt32(cmd.Parameters["@id"].Value);
                        }
                    }


                    foreach (ScanTechProdutoPromocaoDetalheCondicoesItens item in model.detalles.condiciones.items)
                    {
                        // Every article of every condition item gets its own insert command.
                        foreach (ScanTechProdutoPromocaoDetalheCondicoesItensArtigos artigo in item.articulos)
                        {
                            using (SqlCommand cmd = this._connection.CreateCommand())
                            {
                                cmd.Parameters.Add("@scantech_promocao_detalhe_condicoes_id", SqlDbType.Int).Value = model.detalles.condiciones.Id;

                                cmd.CommandType = CommandType.Text;
                                cmd.CommandText = "INSERT INTO scantech_promocao_detalhe_condicoes_itens ( scantech_promocao_detalhe_condicoes_id , codigo_barra, descricao)  VALUES(@scantech_promocao_detalhe_condicoes_id , @codigo_barra, @descricao) SET @id = SCOPE_IDENTITY()";
                                // Barcodes are left-padded with zeros to 14 characters, for
                                // example "7891234" becomes "00000007891234"; longer codes stay as
                                // they are. codigoBarras must not be null, or PadLeft throws.
                                cmd.Parameters.Add("@codigo_barra", SqlDbType.NVarChar).Value = artigo.codigoBarras.PadLeft(14, '0');
                                cmd.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = artigo.nombre;
                                cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                                if (Tran != null)
                                {
                                    cmd.Transaction = Tran;
                                }
                                cmd.ExecuteNonQuery();

                            }
                        }

                    }

                }


                // Benefits follow the same two-pass pattern as conditions but write to the
                // beneficios tables; a null group is skipped.
                if (model.detalles.beneficios != null)
                {
                    foreach (ScanTechProdutoPromocaoDetalheCondicoesItens item in model.detalles.beneficios.items)
                    {
                        using (SqlCommand cmd = this._connection.CreateCommand())
                        {
                            cmd.CommandType = CommandType.Text;
                            // Benefit rows hang off the same DetalheId as the condition rows.
                            cmd.CommandText = "INSERT INTO scantech_promocao_detalhe_beneficios ( scantech_promocao_detalhe_id , cantidad)  VALUES(@scantech_promocao_detalhe_id , @cantidad) SET @id = SCOPE_IDENTITY()";
                            cmd.Parameters.Add("@scantech_promocao_detalhe_id", SqlDbType.Int).Value = model.detalles.DetalheId;
                            decimal cantidad = default(decimal);
                            if (item.cantidad != null)
                            {
                                cantidad = System.Convert.ToDecimal(item.cantidad);
                            }
                            cmd.Parameters.Add("@cantidad", SqlDbType.Decimal).Value = cantidad;
                            cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                            if (Tran != null)
                            {
                                cmd.Transaction = Tran;
                            }
                            cmd.ExecuteNonQuery();
                            model.detalles.beneficios.Id = System.Convert.ToInt32(cmd.Parameters["@id"].Value);
                        }
                    }


                    foreach (ScanTechProdutoPromocaoDetalheCondicoesItens item in model.detalles.beneficios.items)
                    {
                        foreach (ScanTechProdutoPromocaoDetalheCondicoesItensArtigos artigo in item.articulos)
                        {
                            using (SqlCommand cmd = this._connection.CreateCommand())
                            {
                                cmd.Parameters.Add("@scantech_promocao_detalhe_beneficios_id", SqlDbType.Int).Value = model.detalles.beneficios.Id;

                                cmd.CommandType = CommandType.Text;
                                cmd.CommandText = "INSERT INTO scantech_promocao_detalhe_beneficios_itens ( scantech_promocao_detalhe_beneficios_id , codigo_barra, descricao)  VALUES(@scantech_promocao_detalhe_beneficios_id , @codigo_barra, @descricao) SET @id = SCOPE_IDENTITY()";
                                // Same 14-digit zero padding as condition barcodes, so both
                                // article tables hold barcodes in one format.
                                cmd.Parameters.Add("@codigo_barra", SqlDbType.NVarChar).Value = artigo.codigoBarras.PadLeft(14, '0');
                                cmd.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = artigo.nombre;
                                cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                                if (Tran != null)
                                {
                                    cmd.Transaction = Tran;
                                }
                                cmd.ExecuteNonQuery();

                            }
                        }

                    }

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The model is returned with DetalheId filled in from the database.
            return model;
        }


        /// <summary>
        /// Deactivates a promotion by marking ativo as 'N' instead of deleting it.
        /// LocalizarRegistro filters on ativo = 'S', so the promotion stops matching barcode
        /// lookups, while ListaProdutosCondicoesPorPromocao does not filter on ativo and still
        /// lists it. Returns true when a row with that id existed.
        /// </summary>
        public bool DesativarPromocao(int idPromocao)
        {
            bool Retorno = false;
            try
            {

                // No transaction is set on this command, so it runs on its own.
                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE scantech_promocao SET ativo = 'N'   WHERE scantech_promocao_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = idPromocao;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Retorno = true;
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Retorno;
        }
        public void AtualizarRegistro( Pessoa model , SqlTransaction Tran)
        {

           

        }

        /// <summary>
        /// Deletes only the header row of scantech_promocao for that id; this statement touches no
        /// detail, condition or benefit table. Returns false when no row had that id.
        /// </summary>
        public bool ExcluirRegistro(int idPromocao)
        {
            bool Retorno = false;
            try
            {

                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM scantech_promocao  WHERE scantech_promocao_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = idPromocao;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Retorno = true;
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Retorno;
        }
        /// <summary>
        /// Deletes every row of scantech_promocao in one statement; returns false when the table
        /// was already empty.
        /// </summary>
        public bool ExcluirTudo()
        {
            bool Retorno = false;
            try
            {

                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM scantech_promocao";
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Retorno = true;
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Retorno;
        }

        /// <summary>
        /// Assigns one seller to every pessoa_venda row whose pessoa_id is in a comma-separated
        /// list. Each id becomes its own parameter, so the values never enter the SQL text. Returns
        /// true when at least one row changed.
        /// </summary>
        public bool AtualizaVendedor(int idVendedor, string listaPessoas)
        {
            bool Retorno = false;
            try
            {

                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // A null list is treated as empty, and empty entries are dropped; for example
                    // "3, 7,,9" yields "3", " 7" and "9", trimmed below to "3", "7" and "9".
                    string[] pessoas = (listaPessoas ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> nomesParametros = new List<string>();
                    for (int i = 0; i < pessoas.Length; i++)
                    {
                        // Parameter names are numbered by position, giving @pessoa_id0,
                        // @pessoa_id1 and so on, so names never collide within one command.
                        string nomeParametro = "@pessoa_id" + i;
                        nomesParametros.Add(nomeParametro);
                        cmd.Parameters.Add(nomeParametro, SqlDbType.NVarChar).Value = pessoas[i].Trim();
                    }
                    // With the three ids above, the clause reads IN
                    // (@pessoa_id0,@pessoa_id1,@pessoa_id2).
                    cmd.CommandText = "UPDATE pessoa_venda  SET vendedor_id = @vendedor_id " +
                        "WHERE pessoa_id  in (" + string.Join(",", nomesParametros) +")";
                    cmd.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = idVendedor;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Retorno = true;
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Retorno;
        }


        /// <summary>
        /// Returns the movement date, terminal and shift id of a closed cash shift whose send
        /// status is still 'N', or null when none is pending.
        /// </summary>
        public CaixaAberturaFechamento RetornaDataUltimoFechamentoPendente()

        {
            // A shift counts as pending when it has a closing time and status_envio_scantech is
            // 'N'. The query has no ORDER BY, so which pending shift comes back first is decided
            // by the server.
            string Sql = " select a.data_movimento, a.terminal_id, b.caixa_turnos_id from caixa_abertura_fechamento(nolock) a "
                      + "  inner join caixa_turnos(nolock) b on a.caixa_abertura_fechamento_id = b.caixa_abertura_fechamento_id  "
                      + " where b.hora_fechamento is not null and b.status_envio_scantech IN ('N')";

            CaixaAberturaFechamento CaixaAberturaFechamento = null;

            try
            {

                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = Sql;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            CaixaAberturaFechamento = new CaixaAberturaFechamento();
                            // Only the first row is read; any other pending shifts are ignored by
                            // this call.
                            reader.Read();
                            CaixaAberturaFechamento.DataMovimento = reader.IsDBNull(0) ? (DateTime?)null : reader.GetDateTime(0);
                            CaixaAberturaFechamento.IdTerminal = reader.IsDBNull(1) ? 0 : reader.GetInt32(1);
                            // Column 2 is caixa_turnos_id, so this field holds the shift id, which
                            // is the value AtualizarEnvioFechamentoScanTech takes as idTurno to
                            // change the shift's status afterwards.
                            CaixaAberturaFechamento.IdCaixaAberturaFechamento = reader.IsDBNull(2) ? 0 : reader.GetInt32(2);
                            

                        }
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return CaixaAberturaFechamento;
        }

        /// <summary>
        /// Finds the active promotion that covers today for the barcode in Keys[0] and returns its
        /// first matching row, or null when none matches. Keys must hold at least one element.
        /// Because stored barcodes are zero-padded to 14 characters, the key must be padded the
        /// same way to match.
        /// </summary>
        public ScanTechProdutoPromocaoPesquisa LocalizarRegistro(params object[] Keys)
        {
            DateTime DataFechamento = DateTime.Today;
            ScanTechProdutoPromocaoPesquisa CliAtacado = null;
            try
            {

                string vig = "";
                // The date literal is built in one of two formats depending on the connection
                // setting: "yyyy/MM/dd" when it is "2", otherwise DateTime.ToString, which follows
                // the current culture and includes the time of midnight.
                if (ConexaoSql.SetarConexao == "2")
                {
                    vig = string.Format("{0:yyyy/MM/dd}", DataFechamento);
                }
                else
                {
                    vig = DataFechamento.Date.ToString();
                }
                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Today's date is compared with both validity bounds cast to date, so a
                    // promotion is in force on its first and last days as well.
                    cmd.CommandText = SqlPadrao + " WHERE d.ativo = 'S' AND '" + vig + "' >=  cast(d.vigencia_desde as date)  and  '" + vig + "' <= cast(d.vigencia_hasta as date)  and A.codigo_barra=@Id";
                    
                    cmd.Parameters.Add("@Id", SqlDbType.NVarChar).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            CliAtacado = new ScanTechProdutoPromocaoPesquisa();
                            // Only the first row is read when several active promotions list the
                            // same barcode.
                            reader.Read();
                            CliAtacado.codigoBarras = reader.IsDBNull(0) ? "" : reader.GetString(0);
                            CliAtacado.nombre = reader.IsDBNull(1) ? "" : reader.GetString(1);
                            CliAtacado.cantidad = reader.IsDBNull(2) ? 0 : reader.GetInt32(2);
                            CliAtacado.descuento = reader.IsDBNull(3) ? 0 : reader.GetDecimal(3);
                            CliAtacado.precio = reader.IsDBNull(4) ? 0 : reader.GetDecimal(4);
                            CliAtacado.paga = reader.IsDBNull(5) ? 0 : reader.GetInt32(5);
                            CliAtacado.id = reader.IsDBNull(6) ? 0 : reader.GetInt32(6);
                            CliAtacado.titulo = reader.IsDBNull(7) ? "" : reader.GetString(7);
                            CliAtacado.descripcion = reader.IsDBNull(8) ? "" : reader.GetString(8);
                            CliAtacado.tipo = reader.IsDBNull(9) ? "" : reader.GetString(9);
                            CliAtacado.autor = reader.IsDBNull(10) ? "" : reader.GetString(10);
                            CliAtacado.LimitePromocionesPorTicket = reader.IsDBNull(11) ? 0 : reader.GetInt32(11);
                            CliAtacado.vigenciaDesde = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12);
                            CliAtacado.vigenciaHasta = reader.IsDBNull(13) ? (DateTime?)null : reader.GetDateTime(13);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return CliAtacado;
        }

        /// <summary>
        /// Checks whether a promotion header with the id in Keys[0] exists; the result carries only
        /// that id, as text, and is null when no row is found.
        /// </summary>
        public ScanTechProdutoPromocao LocalizarRegistroPromocao(params object[] Keys)
        {
            ScanTechProdutoPromocao CliAtacado = null;
            string Sql = "SELECT scantech_promocao_id from  scantech_promocao (nolock) ";

            try
            {
                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = Sql + " WHERE scantech_promocao_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            CliAtacado = new ScanTechProdutoPromocao();
                            reader.Read();
                            // The integer key is stored as a string because the model's id is a
                            // string; "0" stands in if the column is null.
                            CliAtacado.id = reader.IsDBNull(0) ? "0" : reader.GetInt32(0).ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return CliAtacado;
        }

        #region Registro de Envio ScanTech

        /// <summary>
        /// Sets the ScanTech send status of one sales note; returns true when the note exists. Tran
        /// is optional, as in the other writers.
        /// </summary>
        public bool AtualizarEnvioScanTech(int idNota, string StatusEnvio, SqlTransaction Tran)
        {
            bool TemRegistros = false;
            try
            {

                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "UPDATE nf_saida  SET status_envio_scantech = @StatusEnvio WHERE nf_saida_id = @Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = idNota;
                    cmd.Parameters.Add("@StatusEnvio", SqlDbType.NVarChar).Value = StatusEnvio;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        TemRegistros = true;
                    }
                }




            }
            catch (Exception ex)
            {
                throw ex;
            }
            return TemRegistros;
        }


        /// <summary>
        /// Same as AtualizarEnvioScanTech but writes the cancellation send-status column, so sale
        /// and cancellation sends are tracked apart.
        /// </summary>
        public bool AtualizarEnvioCancScanTech(int idNota, string StatusEnvio, SqlTransaction Tran)
        {
            bool TemRegistros = false;
            try
            {

                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "UPDATE nf_saida  SET status_envio_canc_scantech = @StatusEnvio WHERE nf_saida_id = @Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = idNota;
                    cmd.Parameters.Add("@StatusEnvio", SqlDbType.NVarChar).Value = StatusEnvio;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        TemRegistros = true;
                    }
                }




            }
            catch (Exception ex)
            {
                throw ex;
            }
            return TemRegistros;
        }

        /// <summary>
        /// Sets the send status of one cash shift; once it is no longer 'N',
        /// RetornaDataUltimoFechamentoPendente stops returning that shift.
        /// </summary>
        public bool AtualizarEnvioFechamentoScanTech(int idTurno, string StatusEnvio, SqlTransaction Tran)
        {
            bool TemRegistros = false;
            try
            {

                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "UPDATE caixa_turnos  SET status_envio_scantech = @StatusEnvio WHERE caixa_turnos_id = @Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = idTurno;
                    cmd.Parameters.Add("@StatusEnvio", SqlDbType.NVarChar).Value = StatusEnvio;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        TemRegistros = true;
                    }
                }




            }
            catch (Exception ex)
            {
                throw ex;
            }
            return TemRegistros;
        }




        #endregion


        /// <summary>
        /// Runs caller-supplied SQL and maps each row by position, so the query must return its ten
        /// columns in this exact order. Being an iterator, nothing runs until enumeration starts,
        /// and the command and reader stay open until enumeration ends or the enumerator is
        /// disposed; the connection cannot run another reader meanwhile unless it allows multiple
        /// active result sets.
        /// </summary>
        public IEnumerable<ScanTechProdutoPromocaoRelatorio> RelatorioVendas(string Sql)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ScanTechProdutoPromocaoRelatorio()
                        {

                            data_saida = reader.IsDBNull(0) ? (DateTime?)null : reader.GetDateTime(0),
                            numero_nota = reader.IsDBNull(1) ? "" : "" + reader.GetInt32(1),
                            serie = reader.IsDBNull(2) ? "" : reader.GetString(2),
                            produto_id = reader.IsDBNull(3) ? 0 : reader.GetInt32(3),
                            ean = reader.IsDBNull(4) ? "" : reader.GetString(4),
                            nome_produto = reader.IsDBNull(5) ? "" : reader.GetString(5),
                            quantidade = reader.IsDBNull(6) ? 0 : reader.GetDecimal(6),
                            preco_venda = reader.IsDBNull(7) ? 0 : reader.GetDecimal(7),
                            valor_desconto = reader.IsDBNull(8) ? 0 : reader.GetDecimal(8),
                            preco_venda_padrao = reader.IsDBNull(9) ? 0 : reader.GetDecimal(9)
                        };

                    }
                }
            }
        }

        /// <summary>
        /// Same lazy, position-based mapping as RelatorioVendas, but for nine columns starting with
        /// the promotion type, ending with price and discount.
        /// </summary>
        public IEnumerable<ScanTechProdutoPromocaoRelatorio> RelatorioProdutosAtivos(string Sql)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ScanTechProdutoPromocaoRelatorio()
                        {
                            tipo_promocao = reader.IsDBNull(0) ? "" : reader.GetString(0),
                            produto_id = reader.IsDBNull(1) ? 0 : reader.GetInt32(1),
                            ean = reader.IsDBNull(2) ? "" : reader.GetString(2),
                            nome_produto = reader.IsDBNull(3) ? "" : reader.GetString(3),
                            ativo = reader.IsDBNull(4) ? "" : reader.GetString(4),
                            vigencia_inicial = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5),
                            vigencia_final = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6),
                            preco_venda = reader.IsDBNull(7) ? 0 : reader.GetDecimal(7),
                            valor_desconto = reader.IsDBNull(8) ? 0 : reader.GetDecimal(8),

                        };

                    }
                }
            }
        }


        /// <summary>
        /// Lists every condition article of one promotion, one row per barcode, through the shared
        /// join. Unlike LocalizarRegistro there is no filter on ativo or on validity dates. The
        /// query runs lazily when enumeration begins.
        /// </summary>
        public IEnumerable<ScanTechProdutoPromocaoPesquisa> ListaProdutosCondicoesPorPromocao(int PromocaoId)
        {
            // Rows come back in the same 14-column order as LocalizarRegistro and are mapped the
            // same way.
            string Sql = SqlPadrao + " WHERE d.scantech_promocao_id = @Id";
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.Parameters.Add("@Id", SqlDbType.Int).Value = PromocaoId;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ScanTechProdutoPromocaoPesquisa()
                        {
                            codigoBarras = reader.IsDBNull(0) ? "" : reader.GetString(0),
                            nombre = reader.IsDBNull(1) ? "" : reader.GetString(1),
                            cantidad = reader.IsDBNull(2) ? 0 : reader.GetInt32(2),
                            descuento = reader.IsDBNull(3) ? 0 : reader.GetDecimal(3),
                            precio = reader.IsDBNull(4) ? 0 : reader.GetDecimal(4),
                            paga = reader.IsDBNull(5) ? 0 : reader.GetInt32(5),
                            id = reader.IsDBNull(6) ? 0 : reader.GetInt32(6),
                            titulo = reader.IsDBNull(7) ? "" : reader.GetString(7),
                            descripcion = reader.IsDBNull(8) ? "" : reader.GetString(8),
                            tipo = reader.IsDBNull(9) ? "" : reader.GetString(9),
                            autor = reader.IsDBNull(10) ? "" : reader.GetString(10),
                            LimitePromocionesPorTicket = reader.IsDBNull(11) ? 0 : reader.GetInt32(11),
                            vigenciaDesde = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12),
                            vigenciaHasta = reader.IsDBNull(13) ? (DateTime?)null : reader.GetDateTime(13),
                        };

                    }
                }
            }
        }
    }
}
