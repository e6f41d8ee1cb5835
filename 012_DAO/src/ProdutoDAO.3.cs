/*
 * Writes one product cost row into the produto_custo table with a parameterized SQL Server INSERT,
 * and separately copies a file byte by byte. InserirRegistroProdutoCusto builds the statement
 * text, binds one parameter per column from the model, joins the caller's transaction when one is
 * given, runs the command on the class's _connection and hands the same model back. The insert
 * logs the error message and rethrows, while the copy routine turns its errors into a false
 * result. The value stored for data_compra depends on the shared ConexaoSql.SetarConexao setting.
 * The copy routine is private and independent of the database code, reading the source in fixed
 * 10240-byte chunks.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using DB;
using MySql.Data.MySqlClient;
using POJOS;

#endregion

namespace DAO
{
    public partial class ProdutoDAO
    {
        /// <summary>
        /// Inserts the cost data held in model and returns that same instance with no generated key
        /// read back. The method never opens _connection, so the connection must already be open.
        /// When the connection has an active local transaction, that transaction has to be passed
        /// as Tran, because SqlClient refuses to run a command on such a connection without it.
        /// </summary>
        public ProdutoCusto InserirRegistroProdutoCusto(ProdutoCusto model, SqlTransaction Tran = null)
        {
            try
            {
                // The using block disposes only the command. The connection stays owned by the
                // class and remains open for later calls.
                using (SqlCommand cmdInsert = _connection.CreateCommand())
                {
                    //ProdutoCusto
                    cmdInsert.CommandType = CommandType.Text;
                    // Column list and VALUES list are matched by position, so adding a column
                    // means adding its @parameter at the same place in both lists. Parameters are
                    // then matched by name, so the order of the Parameters.Add calls below does
                    // not matter. Every @name in this text needs a matching Add call, or the
                    // execution fails.
                    cmdInsert.CommandText =
                        " INSERT INTO produto_custo " +
                        " (produto_id , " +
                        "  empresa_id," +
                        "  data_compra," +
                        "  qte_emb," +
                        "  quantidade," +
                        "  nf_entrada_id," +
                        "  custo_fornecedor1," +
                        "  desconto," +
                        "  custo_fornecedor2," +
                        "  icms_credito," +
                        "  pis_credito," +
                        "  cofins_credito," +
                        "  valor_frete," +
                        "  valor_ipi," +
                        "  valor_despesas," +
                        "  valor_seguro," +
                        "  valor_antecipacaoparcial," +
                        "  valor_st," +
                        "  valor_bonificacao," +
                        "  custo_liquido," +
                        "  despesa_operacional," +
                        "  simples_nacional," +
                        "  icms_debito," +
                        "  ipi_debito," +
                        "  iss_debito," +
                        "  pis_debito," +
                        "  cofins_debito," +
                        "  ir_debito," +
                        "  cs_debito," +
                        "  comissao_debito," +
                        "  custo_final," +
                        "  margem_lucro1," +
                        "  margem_lucro2," +
                        "  markup," +
                        "  preco_venda," +
                        "  preco_venda2," +
                        "  preco_venda3," +
                        "  preco_venda4," +
                        "  preco_venda5," +
                        "  preco_minimo," +
                        "  preco_atacado," +
                        "  mva," +
                        "  reducao_base_calculo ," +
                        "  preco_especial ," +
                        "  Icms_Credito_Mva," +
                        "  Icms_Debito_Mva," +
                        "  Base_Calculo_St_Mva ," +
                        "   despesa_financeira ," +
                        "   tipo_piscofins_id," +
                        "  aliquota_ecf_id," +
                        "  cod_natureza_receita," +
                        "  cst_pis_cofins_entrada," +
                        "  cst_pis_cofins_saida," +
                        "  Valor_St_Mva " +
                        " ) " +
                        " VALUES " +
                        " (@produto_id , " +
                        "  @empresa_id," +
                        "  @data_compra ," +
                        "  @qte_emb ," +
                        "  @quantidade ," +
                        "  @nf_entrada_id ," +
                        "  @custo_fornecedor1 ," +
                        "  @desconto ," +
                        "  @custo_fornecedor2 ," +
                        "  @icms_credito ," +
                        "  @pis_credito ," +
                        "  @cofins_credito ," +
                        "  @valor_frete ," +
                        "  @valor_ipi ," +
                        "  @valor_despesas ," +
                        "  @valor_seguro ," +
                        "  @valor_antecipacaoparcial ," +
                        "  @valor_st ," +
                        "  @valor_bonificacao ," +
                        "  @custo_liquido ," +
                        "  @despesa_operacional ," +
                        "  @simples_nacional ," +
                        "  @icms_debito ," +
                        "  @ipi_debito ," +
                        "  @iss_debito ," +
                        "  @pis_debito ," +
                        "  @cofins_debito ," +
                        "  @ir_debito ," +
                        "  @cs_debito ," +
                        "  @comissao_debito ," +
                        "  @custo_final ," +
                        "  @margem_lucro1 ," +
                        "  @margem_lucro2 ," +
                        "  @markup ," +
                        "  @preco_venda ," +
                        "  @preco_venda2 ," +
                        "  @preco_venda3 ," +
                        "  @preco_venda4 ," +
                        "  @preco_venda5 ," +
                        "  @preco_minimo ," +
                        "  @preco_atacado ," +
                        "  @mva ," +
                        "  @reducao_base_calculo ," +
                        "  @preco_especial ," +
                        "  @Icms_Credito_Mva," +
                        "  @Icms_Debito_Mva," +
                        "  @Base_Calculo_St_Mva ," +
                        "   @despesa_financeira ," +
                        "    @tipo_piscofins_id," +
                        "  @aliquota_ecf_id," +
                        "  @cod_natureza_receita," +
                        "  @cst_pis_cofins_entrada," +
                        "  @cst_pis_cofins_saida," +
                        "  @Valor_St_Mva " +
                        ") ";

                    model.produto_id = model.produto_id;
                    cmdInsert.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmdInsert.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    // The string fields bound as NVarChar must not be null: SqlClient treats a
                    // null Value as a parameter that was never supplied, and ExecuteNonQuery
                    // throws. DBNull.Value is the value that stores SQL NULL.
                    cmdInsert.Parameters.Add("@cod_natureza_receita", SqlDbType.NVarChar).Value =
                        model.cod_natureza_receita;
                    // The purchase date is sent only when SetarConexao equals "1". For example,
                    // with "1" and a date in the model, that date is stored. With "0", or any
                    // other value, NULL is stored whatever the model holds.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        // A null purchase date is mapped to DBNull.Value so the column receives
                        // SQL NULL rather than causing the missing-parameter error.
                        if (model.data_compra != null)
                            cmdInsert.Parameters.Add("@data_compra", SqlDbType.DateTime).Value = model.data_compra;
                        else
                            cmdInsert.Parameters.Add("@data_compra", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    else
                    {
                        // Outside the "1" setting, model.data_compra is ignored entirely.
                        cmdInsert.Parameters.Add("@data_compra", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    cmdInsert.Parameters.Add("@cst_pis_cofins_entrada", SqlDbType.NVarChar).Value =
                        model.cst_pis_cofins_entrada;
                    cmdInsert.Parameters.Add("@cst_pis_cofins_saida", SqlDbType.NVarChar).Value =
                        model.cst_pis_cofins_saida;
                    // The ids bound as Int must fit in a 32-bit integer column value.
                    cmdInsert.Parameters.Add("@aliquota_ecf_id", SqlDbType.Int).Value = model.aliquota_ecf_id;
                    cmdInsert.Parameters.Add("@tipo_piscofins_id", SqlDbType.Int).Value = model.tipo_piscofins_id;
                    // Decimal parameters are added without precision or scale, so SqlClient takes
                    // them from each value it is given.
                    cmdInsert.Parameters.Add("@qte_emb", SqlDbType.Decimal).Value = model.qte_emb;
                    cmdInsert.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    // nf_entrada_id is bound as Decimal, unlike the Int ids above, so its model
                    // value must convert to decimal.
                    cmdInsert.Parameters.Add("@nf_entrada_id", SqlDbType.Decimal).Value = model.nf_entrada_id;
                    cmdInsert.Parameters.Add("@custo_fornecedor1", SqlDbType.Decimal).Value = model.custo_fornecedor1;
                    cmdInsert.Parameters.Add("@desconto", SqlDbType.Decimal).Value = model.desconto;
                    cmdInsert.Parameters.Add("@custo_fornecedor2", SqlDbType.Decimal).Value = model.custo_fornecedor2;
                    cmdInsert.Parameters.Add("@icms_credito", SqlDbType.Decimal).Value = model.icms_credito;
                    cmdInsert.Parameters.Add("@pis_credito", SqlDbType.Decimal).Value = model.pis_credito;
                    cmdInsert.Parameters.Add("@cofins_credito", SqlDbType.Decimal).Value = model.cofins_credito;
                    cmdInsert.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.valor_frete;
                    cmdInsert.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.valor_ipi;
                    cmdInsert.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.valor_despesas;
                    cmdInsert.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.valor_seguro;
                    cmdInsert.Parameters.Add("@valor_antecipacaoparcial", SqlDbType.Decimal).Value =
                        model.valor_antecipacaoparcial;
                    cmdInsert.Parameters.Add("@valor_st", SqlDbType.Decimal).Value = model.valor_st;
                    cmdInsert.Parameters.Add("@valor_bonificacao", SqlDbType.Decimal).Value = model.valor_bonificacao;
                    cmdInsert.Parameters.Add("@custo_liquido", SqlDbType.Decimal).Value = model.custo_liquido;
                    cmdInsert.Parameters.Add("@despesa_operacional", SqlDbType.Decimal).Value =
                        model.despesa_operacional;
                    cmdInsert.Parameters.Add("@simples_nacional", SqlDbType.Decimal).Value = model.simples_nacional;
                    cmdInsert.Parameters.Add("@icms_debito", SqlDbType.Decimal).Value = model.icms_debito;
                    cmdInsert.Parameters.Add("@ipi_debito", SqlDbType.Decimal).Value = model.ipi_debito;
                    cmdInsert.Parameters.Add("@iss_debito", SqlDbType.Decimal).Value = model.iss_debito;
                    cmdInsert.Parameters.Add("@pis_debito", SqlDbType.Decimal).Value = model.pis_debito;
                    cmdInsert.Parameters.Add("@cofins_debito", SqlDbType.Decimal).Value = model.cofins_debito;
                    cmdInsert.Parameters.Add("@ir_debito", SqlDbType.Decimal).Value = model.ir_debito;
                    cmdInsert.Parameters.Add("@cs_debito", SqlDbType.Decimal).Value = model.cs_debito;
                    cmdInsert.Parameters.Add("@comissao_debito", SqlDbType.Decimal).Value = model.comissao_debito;
                    cmdInsert.Parameters.Add("@custo_final", SqlDbType.Decimal).Value = model.custo_final;
                    cmdInsert.Parameters.Add("@margem_lucro1", SqlDbType.Decimal).Value = model.margem_lucro1;
                    cmdInsert.Parameters.Add("@margem_lucro2", SqlDbType.Decimal).Value = model.margem_lucro2;
                    cmdInsert.Parameters.Add("@markup", SqlDbType.Decimal).Value = model.markup;
                    cmdInsert.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    cmdInsert.Parameters.Add("@preco_venda2", SqlDbType.Decimal).Value = model.preco_venda2;
                    cmdInsert.Parameters.Add("@preco_venda3", SqlDbType.Decimal).Value = model.preco_venda3;
                    cmdInsert.Parameters.Add("@preco_venda4", SqlDbType.Decimal).Value = model.preco_venda4;
                    cmdInsert.Parameters.Add("@preco_venda5", SqlDbType.Decimal).Value = model.preco_venda5;
                    cmdInsert.Parameters.Add("@preco_minimo", SqlDbType.Decimal).Value = model.preco_minimo;
                    cmdInsert.Parameters.Add("@preco_atacado", SqlDbType.Decimal).Value = model.preco_atacado;
                    cmdInsert.Parameters.Add("@mva", SqlDbType.Decimal).Value = model.mva;
                    cmdInsert.Parameters.Add("@reducao_base_calculo", SqlDbType.Decimal).Value =
                        model.reducao_base_calculo;
                    cmdInsert.Parameters.Add("@preco_especial", SqlDbType.Decimal).Value = model.preco_especial;
                    cmdInsert.Parameters.Add("@Icms_Credito_Mva", SqlDbType.Decimal).Value = model.Icms_Credito_Mva;
                    cmdInsert.Parameters.Add("@Icms_Debito_Mva", SqlDbType.Decimal).Value = model.Icms_Debito_Mva;
                    cmdInsert.Parameters.Add("@Base_Calculo_St_Mva", SqlDbType.Decimal).Value =
                        model.Base_Calculo_St_Mva;
                    cmdInsert.Parameters.Add("@despesa_financeira", SqlDbType.Decimal).Value =
                        model.despesa_financeira;
                    cmdInsert.Parameters.Add("@Valor_St_Mva", SqlDbType.Decimal).Value = model.Valor_St_Mva;
                    // Without a transaction the insert commits on its own as soon as it runs. With
                    // Tran, it commits or rolls back together with the caller's other work.
                    if (Tran != null)
                    {
                        cmdInsert.Transaction = Tran;
                    }
                    // The affected-row count is discarded. Success is signalled only by the
                    // absence of an exception.
                    cmdInsert.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The log text labels this method as ProdutoDAO.InsereRegistro and includes only
                // ex.Message, not the stack trace.
                MsgErroException.GeraMsgException("Metodo : ProdutoDAO.InsereRegistro\n Erro :" + ex.Message);
                // The exception is rethrown so a caller holding Tran can roll back. Because it
                // uses throw ex, the reported stack trace starts here.
                throw ex;
            }
            // Reached only after a successful insert, and returns the caller's object unchanged.
            return model;
        }

        /// <summary>
        /// Copies nomeArquivoOrigem to nomeArquivoDestino. It returns true only when the source
        /// exists, the destination does not, and the copy loop finishes. Every failure is reported
        /// as false, with no way for the caller to tell the causes apart.
        /// </summary>
        private bool CopiarArquivoBinario(string nomeArquivoOrigem, string nomeArquivoDestino)
        {
            if (!System.IO.File.Exists(nomeArquivoOrigem))
            {
                return false;
            }

            // An existing destination is refused rather than overwritten, which keeps
            // FileMode.Create below from truncating a file already there.
            if (System.IO.File.Exists(nomeArquivoDestino))
            {
                return false;
            }

            try
            {
                // File.Open with only a mode requests read-write access and no sharing. A
                // read-only source, or one held open elsewhere, therefore throws, and the method
                // returns false.
                System.IO.Stream inputStream = System.IO.File.Open(nomeArquivoOrigem, System.IO.FileMode.Open);
                // Create makes a new file here, since the existence check above has already ruled
                // out an existing one.
                System.IO.FileStream outputStream = System.IO.File.Open(nomeArquivoDestino, System.IO.FileMode.Create);
                System.IO.BinaryReader readerBinario = new System.IO.BinaryReader(inputStream);
                System.IO.BinaryWriter writerBinario = new System.IO.BinaryWriter(outputStream);

                // Chunk size in bytes. It also serves as the threshold for the short-read test at
                // the end of the loop.
                int tamanhoBuffer = 10240; // leitura 10kb por vez
                byte[] buffer;
                int quantidadeLidaBuffer;

                while (true)
                {
                    // A fresh array is allocated on every pass. Only the first
                    // quantidadeLidaBuffer bytes of it are meaningful.
                    buffer = new byte[tamanhoBuffer];
                    // Read returns how many bytes it placed in buffer, which is zero at end of
                    // stream.
                    quantidadeLidaBuffer = readerBinario.Read(buffer, 0, tamanhoBuffer);
                    if (quantidadeLidaBuffer <= 0)
                    {
                        break;
                    }
                    // Writes only the bytes actually read, so a final partial chunk does not pad
                    // the copy with zeros.
                    writerBinario.Write(buffer, 0, quantidadeLidaBuffer);

                    // A read shorter than the buffer is taken as the end of the file. For a
                    // 25000-byte file the reads return 10240, 10240 and 4520 bytes, and the loop
                    // stops after the third write without another read.
                    if (quantidadeLidaBuffer < tamanhoBuffer)
                    {
                        break;
                    }
                }
                // Closing the reader and writer also closes their underlying streams, and the
                // writer is flushed to disk by its close. Only after this is the destination
                // complete.
                readerBinario.Close();
                writerBinario.Close();

                return true;
            }
            catch (Exception)
            {
                // Any I/O exception, such as access denied or a full disk, is swallowed and turned
                // into false instead of being propagated.
                return false;
            }
        }
    }
}
