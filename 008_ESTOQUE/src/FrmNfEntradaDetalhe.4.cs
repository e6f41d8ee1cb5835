/*
 * Posts an entry invoice's item grid to the database and handles the invoice form's freight and
 * transporter fields. The posting methods walk the rows of gridItensNota and read values by fixed
 * column index. They recompute each product's average cost, reprice products and their kits, log
 * price changes, record stock movements, consolidate grade and validity records, and rewrite CFOP
 * prefixes. Most writes go through DAOs built on the shared conn_TRAN connection with the shared
 * tran transaction, so the caller must open both first. Kit lookups, kit price calculation and
 * CFOP rewriting open their own connections, outside tran. The remaining handlers recompute the
 * difference field, look up and search transporters, and validate the freight document before it
 * is saved.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using POJOS;
using DAO;
using UTEIS;
using MaskedNumber;
using DB;
using BLL;

namespace ESTOQUE {
  public partial class FrmNfEntradaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes {
    /// <summary>
    /// Reads the product id from column 1 of each row and writes a new average cost for it in tran.
    /// When calcular_custo_medio_ponderado is "S", current stock is refreshed for the company and
    /// bllProduto recalculates a weighted cost. Otherwise NfEntradaItensDAO averages over the
    /// number of recent purchases set in calcular_custo_medio_com_base_ultimas_compras. Setting
    /// status to false is followed by a rethrow, so callers get either true or an exception.
    /// </summary>
    private bool CustoMedio() {
      bool status = true;
      try {
        decimal mediaCusto = new decimal();
        mediaCusto = 0;
        for (int i = 0; i < gridItensNota.Rows.Count; i++) {
          if (gridItensNota.RowCount > 0) {
            NfEntradaItensDAO NEIDAO = new NfEntradaItensDAO(conn_TRAN);
            if (ConfiguracaoSistema.calcular_custo_medio_ponderado=="S") {
              int produto_id = Convert.ToInt32(gridItensNota.Rows[i].Cells[1].Value.ToString());
              UteisForms.EstoqueAtualPorEmpresa(produto_id, UteisEmpresa.IdEmpresa);
              mediaCusto = bllProduto.RecalculaCustoMedio(produto_id);
            }
            else {
              // The three zeros are passed as fixed arguments to CalculaMedia, and the call runs
              // inside tran so it reads the same uncommitted data as the rest of the posting.
              mediaCusto = NEIDAO.CalculaMedia(Convert.ToInt32(gridItensNota.Rows[i].Cells[1].Value.ToString()), 0, 0, 0, Convert.ToInt32(ConfiguracaoSistema.calcular_custo_medio_com_base_ultimas_compras), tran);
            }
            // Runs after either branch, so every row's product gets whichever mean was computed
            // for it.
            atualizaCustoMedio(Convert.ToInt32(gridItensNota.Rows[i].Cells[1].Value.ToString()), mediaCusto);
          }

        }


      }
      catch (Exception ex) {
        status = false;
        throw ex;

      }


      return status;
    }
    /// <summary>
    /// Passes conn_TRAN and tran to the business layer, so the cost write commits or rolls back
    /// together with the stock and price updates.
    /// </summary>
    private void atualizaCustoMedio(int IdProduto, decimal CustoMedio) {
      try {
        bllProduto.atualizaCustoMedio(IdProduto, CustoMedio, conn_TRAN, tran);
      }
      catch (Exception ex) {
        throw ex;
      }
    }
    /// <summary>
    /// Remarks sale prices only for rows where column 34 is "N", column 40 differs from column 41,
    /// and column 41 is positive. Column 41 becomes the new sale price and column 40 is recorded as
    /// the previous one, as the audit text shows. Example: column 40 = 10.00, 41 = 12.50, 8 =
    /// 24.00, 42 = 2 gives a new price of 12.50, a previous price of 10.00 and a cost of 12.00 for
    /// kit replication. After each remark the item is marked, the product is flagged for load, and
    /// an audit row is written.
    /// </summary>
    private bool acertaCustoPrecoVenda() {

      bool status = true;
      decimal custoAtual = new decimal();
      decimal precoAtual = new decimal();
      int produtoid = 0;
      int familiaPrecoId = 0;
      try {
        for (int i = 0; i < gridItensNota.Rows.Count; i++) {
          if (gridItensNota.RowCount > 0) {   

            produtoid = Convert.ToInt32(gridItensNota.Rows[i].Cells[1].Value.ToString());
            decimal PrecoSugerido = Convert.ToDecimal(gridItensNota.Rows[i].Cells[8].Value.ToString());
            // This factor divides column 8 when the call is made, so a zero in column 42 throws
            // DivideByZeroException for that row, and the exception is rethrown.
            decimal fator = Convert.ToDecimal(gridItensNota.Rows[i].Cells[42].Value.ToString());
            decimal CustoLiquido = Convert.ToDecimal(gridItensNota.Rows[i].Cells[52].Value.ToString());
            decimal CustoFinal = Convert.ToDecimal(gridItensNota.Rows[i].Cells[53].Value.ToString());
            string ReplicarCustoKit = gridItensNota.Rows[i].Cells[54].Value.ToString();
            custoAtual = Convert.ToDecimal(gridItensNota.Rows[i].Cells[40].Value.ToString());
            precoAtual = Convert.ToDecimal(gridItensNota.Rows[i].Cells[41].Value.ToString());
            if (gridItensNota.Rows[i].Cells[50].Value.ToString() != "") {
              familiaPrecoId = Convert.ToInt32(gridItensNota.Rows[i].Cells[50].Value);
            }
            if (gridItensNota.Rows[i].Cells[34].Value.ToString() == "N" && custoAtual != precoAtual && precoAtual > 0) {
              // Argument order matters here: precoAtual fills the PrecoSugerido parameter and
              // custoAtual fills PrecoAtual, so the callee treats column 41 as the new price and
              // column 40 as the old one.
              atualizaCustoPrecoVenda(produtoid, precoAtual, custoAtual, familiaPrecoId, PrecoSugerido/fator, CustoLiquido, CustoFinal, ReplicarCustoKit);
              atualizaMarcacao(Convert.ToInt32(gridItensNota.Rows[i].Cells[0].Value.ToString()));
              atualizaCarga(Convert.ToInt32(gridItensNota.Rows[i].Cells[1].Value.ToString()));
              // Passes a null SqlTransaction instead of tran, so this audit insert is not enlisted
              // in the posting transaction.
              AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Remarcação de Preços", "NF :" + this.txtNumNota.Text + " série : " + this.txtSerie.Text + " - ProdutoId: " + produtoid + " - Pr.Ant. :" + custoAtual + " Pr.Remarcado :" + precoAtual, this.Name, "0", UteisEmpresa.IdEmpresa, (SqlTransaction)null);
            }

          }
        }
      }
      catch(Exception ex) {
        status = false;
        throw ex;
      }
    
      return status;
    }

    /// <summary>
    /// Sets the product's load flag to "S" with the server date, inside tran.
    /// </summary>
    private void atualizaCarga(int IdProduto) {
      try {       
        new ProdutoDAO(conn_TRAN).AtualizarCarga(IdProduto, "S", UteisForms.DataServidor(), tran);
        
      }
      catch (Exception ex) {
        throw ex;
      }
    }
    /// <summary>
    /// Builds an entity with only the item id set, because that is the only field this method
    /// supplies to AtualizaMarcacao.
    /// </summary>
    private void atualizaMarcacao(int IdNfEntradaItens) {
      try {
        NfEntradaItensDAO NEIDAO = new NfEntradaItensDAO(conn_TRAN);
        NfEntradaItens ent = new NfEntradaItens();
        ent.nf_entrada_itens_id = IdNfEntradaItens;
        NEIDAO.AtualizaMarcacao(ent, tran);
      }
      catch (Exception ex) {
        throw ex;
      }
    }
    /// <summary>
    /// Builds the price record and the price-history record for one product and saves both through
    /// the family-aware overload. It then cascades to the kits that contain the product. The record
    /// is flagged for all stores only when unificar_precos_todas_lojas is "S". The history origin
    /// string combines "nf_entrada_id" with the form's code field, which ties the change to this
    /// invoice.
    /// </summary>
    private bool atualizaCustoPrecoVenda(int ProdutoId, decimal PrecoSugerido, decimal PrecoAtual , int familiaPrecoid, decimal PrecoCusto, decimal CustoLiquido, decimal CustoFinal, string ReplicarCustoKit) {
      bool status = true;
      try {
        // Parses the entry date. Unparseable text throws here, before any price is written.
        DateTime hoje = Convert.ToDateTime(this.txtEntrada.Text);
        ProdutoCusto ProLog = new ProdutoCusto();
        ProLog.preco_venda = PrecoSugerido;
        ProLog.produto_id = ProdutoId;

        ProdutoCusto ProdutoUtilitario = new ProdutoCusto();
        // Only the four derived prices, preco_venda2 to preco_venda5, are copied from the
        // installment calculation. The base price and product id come from the arguments.
        ProdutoUtilitario = UteisForms.CalcularPrecoPrazo(PrecoSugerido);
        ProLog.preco_venda2 = ProdutoUtilitario.preco_venda2;
        ProLog.preco_venda3 = ProdutoUtilitario.preco_venda3;
        ProLog.preco_venda4 = ProdutoUtilitario.preco_venda4;
        ProLog.preco_venda5 = ProdutoUtilitario.preco_venda5;
        ProLog.empresa_id = UteisEmpresa.IdEmpresa;   
        if (ConfiguracaoSistema.unificar_precos_todas_lojas=="S") {
          ProLog.alterar_preco_todas_lojas = true;
        }
        else {
          ProLog.alterar_preco_todas_lojas = false;
        }
        ProdutoAlteracaoPreco PAP = new ProdutoAlteracaoPreco();
        PAP.produto_id = ProdutoId;
        PAP.preco_anterior = PrecoAtual;
        PAP.preco_atual = PrecoSugerido;
        PAP.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
        PAP.empresa_id = UteisEmpresa.IdEmpresa;
        PAP.origem = "nf_entrada_id " + this.txtCodigo.Text;
        atualizaCustoProdutoPrecoVenda(ProLog, PAP, familiaPrecoid);

        ListaProdutoKit(ProdutoId, PrecoAtual, PrecoCusto, CustoLiquido, CustoFinal, ReplicarCustoKit,tran);
               
      }
      catch (Exception){
        // A bare throw keeps the original stack trace of the failure.
        throw;
       
      }

      return status;
    }
    /// <summary>
    /// Lists the kits that contain idProduto on a separate connection outside _tran. Each kit is
    /// repriced from its components and its change is logged. The kit writes themselves go through
    /// conn_TRAN with _tran. When ReplicarCustoKit is "S", a second listing, called with true,
    /// receives the component's supplier, net and final costs.
    /// </summary>
    public void ListaProdutoKit(int idProduto, decimal PrecoAtual, decimal PrecoCusto, decimal CustoLiquido, decimal CustoFinal, string ReplicarCustoKit,SqlTransaction _tran) {
      try {
        using (SqlConnection conn = new ConexaoSql().Open()) {
          ProdutoDAO proddao = new ProdutoDAO(conn);        
          foreach (Produto item in proddao.ListarProdutosKit(idProduto, false)) {
            // Each kit price comes from CalculaPrecoVendaProdutoKit, which opens yet another
            // connection per kit.
            decimal valorKit = CalculaPrecoVendaProdutoKit(item.produto_id);
            ProdutoCusto ProdutoUtilitario = new ProdutoCusto();
            ProdutoUtilitario = UteisForms.CalcularPrecoPrazo(valorKit);
            ProdutoUtilitario.preco_venda = valorKit;
            ProdutoUtilitario.produto_id = item.produto_id;
            ProdutoAlteracaoPreco PAP = new ProdutoAlteracaoPreco();
            PAP.produto_id = item.produto_id;
            // The history row takes the triggering product's previous price, not the kit's own
            // previous price.
            PAP.preco_anterior = PrecoAtual;
            PAP.preco_atual = valorKit;
            PAP.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
            PAP.empresa_id = UteisEmpresa.IdEmpresa;
            PAP.origem = "nf_entrada_id " + this.txtCodigo.Text;
            atualizaCustoProdutoPrecoVenda(ProdutoUtilitario, PAP, _tran);
          }
          if (ReplicarCustoKit== "S") {
            foreach (Produto item in proddao.ListarProdutosKit(idProduto, true)) {
              ProdutoCusto ProLog = new ProdutoCusto();
              // The same cost, the suggested price divided by the factor, is written to both
              // supplier cost fields.
              ProLog.custo_fornecedor1 = PrecoCusto;
              ProLog.custo_fornecedor2 = PrecoCusto;
              ProLog.custo_liquido = CustoLiquido;
              ProLog.custo_final = CustoFinal;
              ProLog.produto_id = item.produto_id;
              ProLog.empresa_id = UteisEmpresa.IdEmpresa;
              // The all-stores flag is only ever set to true here, and is left unassigned
              // otherwise.
              if (ConfiguracaoSistema.unificar_precos_todas_lojas == "S") {
                ProLog.alterar_preco_todas_lojas = true;
              }
              atualizaCustoProdutoKit(ProLog, _tran);
            }
          }
        }

      }
      catch (Exception ex) {
        throw ex;
      }      
    }
    /// <summary>
    /// Writes replicated kit costs on conn_TRAN within the transaction the caller passes.
    /// </summary>
    private void atualizaCustoProdutoKit(ProdutoCusto model, SqlTransaction _tran) {
      try {        
        new ProdutoDAO(conn_TRAN).AtualizarCustoProdutoKit(model, _tran);
        
      }
      catch (Exception ex) {
        throw ex;
      }
    }
    /// <summary>
    /// Asks the DAO for the kit's price for the current company on a fresh connection, and returns
    /// 0 only if the DAO returns 0.
    /// </summary>
    public decimal CalculaPrecoVendaProdutoKit(int idProduto) {
      decimal precTot = new decimal();
      precTot = 0;
      try {
        using (SqlConnection conn = new ConexaoSql().Open()) {
          ProdutoDAO proddao = new ProdutoDAO(conn);
            precTot = proddao.CalculaPrecoKit(idProduto, UteisEmpresa.IdEmpresa);
        }
          
        }

      catch (Exception ex) {
        throw ex;
      }
      return precTot;
    }
    /// <summary>
    /// Overload used for kits: it takes an explicit transaction and skips price-family propagation.
    /// </summary>
    private void atualizaCustoProdutoPrecoVenda(ProdutoCusto model, ProdutoAlteracaoPreco model2, SqlTransaction _tran) {
      try {      
        new ProdutoDAO(conn_TRAN).AtualizarPrecoVenda(model, model2, _tran);
       
      }
      catch (Exception ex) {
        throw ex;
      }
    }
    /// <summary>
    /// Saves the product price and history in tran. When familiaPrecoId is positive, it pushes the
    /// same base price to the price family, together with the four configured percentages for
    /// prices 2 to 5 and the record's company.
    /// </summary>
    private void atualizaCustoProdutoPrecoVenda(ProdutoCusto model, ProdutoAlteracaoPreco model2, int familiaPrecoId) {
      try {
        ProdutoDAO proDao = new  ProdutoDAO(conn_TRAN);
        proDao.AtualizarPrecoVenda(model, model2, tran);
        if (familiaPrecoId > 0) {
          proDao.AlteracaoPrecoFamilia(familiaPrecoId, model.preco_venda, ConfiguracaoSistema.PercentualPrecoVenda2,
          ConfiguracaoSistema.PercentualPrecoVenda3,
          ConfiguracaoSistema.PercentualPrecoVenda4,
          ConfiguracaoSistema.PercentualPrecoVenda5, tran,model.empresa_id);
        }
      }
      catch (Exception ex) {
        throw ex;
      }
    }
    /// <summary>
    /// Replaces the first CFOP digit of every stored item of this invoice. The new digit is "1"
    /// when the company's state equals the form's state and "2" otherwise; the next three
    /// characters are kept. Example: "5102" becomes "1102" for the same state and "2102" for
    /// another state. A CFOP shorter than four characters makes Substring throw.
    /// </summary>
    private void acertaCfop() {
      string RetornoCFOP = "2";
      if (UteisEmpresa.Estado == this.txtEstado.Text) {
        RetornoCFOP = "1";
      }
      try {
        conexaoSQL = new ConexaoSql();
        // atualizaCfop reassigns the conn field inside this loop. The using statement still
        // disposes the connection it opened, because it captures the value at entry.
        using (conn = conexaoSQL.Open()) {

        foreach (NfEntradaItens ent in new NfEntradaItensDAO(conn).TodosRegistros(Convert.ToInt32(this.txtCodigo.Text))) {
          atualizaCfop(ent.nf_entrada_itens_id,RetornoCFOP+ent.cfop.Substring(1,3));
        }
        }
      }
      catch(Exception ex) {
        throw ex;
      }
    }

    /// <summary>
    /// Opens a new connection for every item, so each CFOP update commits on its own, outside tran.
    /// </summary>
    private void atualizaCfop(int IdNfEntradaItens, string Cfop) {
      try {
        conexaoSQL = new ConexaoSql();
        using (conn = conexaoSQL.Open()) {        
          new NfEntradaDAO(conn).atualizaCfop(IdNfEntradaItens, Cfop);
        }
      }
      catch(Exception ex) {
        throw ex;
      }   
    }


    /// <summary>
    /// Posts a stock movement with operation code Operacao for each row where column 16 is "N". The
    /// movement uses the product (column 1), location (14), quantity (42), cost (35), previous
    /// quantity (15), CFOP (12) and item id (0). Rows with CFOP 1908 or 2908 are skipped. Column 42
    /// is the same cell used as the divisor in acertaCustoPrecoVenda.
    /// </summary>
    private bool acertaEstoque(int Operacao) {
      bool status = true;
      try {

        for (int i = 0; i < gridItensNota.Rows.Count; i++) {
          if (gridItensNota.RowCount > 0) {
            if (gridItensNota.Rows[i].Cells[16].Value.ToString() == "N") {
              int OperacaoEstorno = 0;

              int Produto_id = int.Parse(gridItensNota.Rows[i].Cells[1].Value.ToString());
              int LocalEstoque = int.Parse(gridItensNota.Rows[i].Cells[14].Value.ToString());
              decimal Quantidade = Convert.ToDecimal(gridItensNota.Rows[i].Cells[42].Value.ToString());
              decimal PrecoCusto = Convert.ToDecimal(gridItensNota.Rows[i].Cells[35].Value.ToString());
              decimal QuantidadeAnterior = Convert.ToDecimal(gridItensNota.Rows[i].Cells[15].Value.ToString());
              string Cfop = gridItensNota.Rows[i].Cells[12].Value.ToString();
              string Historico = "";
              int NfItens = int.Parse(gridItensNota.Rows[i].Cells[0].Value.ToString());

              // Supplier names longer than 20 characters are cut to their first 20. Example: a
              // 25-character name keeps its first 20 characters after "number - NFE :". Shorter
              // names are appended after "number - NFE : - ".
              if (this.txtFornecedor.Text.Length > 20) {
                Historico = this.txtNumNota.Text + " - NFE :" + this.txtFornecedor.Text.Substring(0, 20);
              }
              else {
                Historico = this.txtNumNota.Text + " - NFE : - " + this.txtFornecedor.Text;
              }
              // A positive previous quantity means the item was already posted, so the movement
              // carries reversal code 5.
              if (QuantidadeAnterior > 0) {
                OperacaoEstorno = 5; //ENTRADA -Estorno Edição Estoque
              }
              if (Cfop != "1908" && Cfop != "2908") {
                status = atualizaEstoque(Produto_id, LocalEstoque, Quantidade, PrecoCusto, Historico, NfItens, QuantidadeAnterior, Operacao, OperacaoEstorno, Cfop);
                // Grade consolidation runs per item, right after that item's stock movement.
                AtualizaProdutoGrade(NfItens);
              }
            }

          }
        }
        // Forces true after the loop, so a false returned by any single atualizaEstoque call is
        // not reported; failures arrive as exceptions.
        status = true;
      }
      catch (Exception ex) {

        throw ex;
      }
      return status;
    }
    /// <summary>
    /// Fills a stock-movement record whose date comes from the entry field and whose invoice id
    /// comes from the code field, then applies it in tran. When the operation is 6, the form values
    /// are reloaded afterwards with carregaValores.
    /// </summary>
    private bool atualizaEstoque(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoCusto, string Historico, int IdNfItens, decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string CFOP) {
      bool status = true;
      try {
        UteisEstoque UE = new UteisEstoque(conn_TRAN);
        MovimentaEstoque ME = new MovimentaEstoque();
        ME.IdEmpresa = UteisEmpresa.IdEmpresa;
        ME.IdLocalEstoque = IdLocalEstoque;
        ME.IdProduto = IdProduto;
        ME.IdOperacaoMovimentaEstoque = Operacao;
        ME.Quantidade = Quantidade;
        ME.PrecoCusto = PrecoCusto;
        ME.Historico = Historico;
        ME.IdUsuarioCadastro = ConfigRetaguarda.IdUsuario;
        ME.IdNfItens = IdNfItens;
        ME.QuantidadeAnterior = QuantidadeAnterior;
        ME.IdOperacaoEstorno = IdOperacaoEstorno;
        ME.CFOP = CFOP;
        ME.data_movimento = Convert.ToDateTime(this.txtEntrada.Text);
        ME.nf_entrada_id = Convert.ToInt32(this.txtCodigo.Text);
        UE.atualizaEstoque(ME, tran);
        if (ME.IdOperacaoMovimentaEstoque == 6) {
          carregaValores();
        }
      }
      catch (Exception ex) {

        status = false;
        throw ex;
      }
      return status;
    }
    /// <summary>
    /// Consolidates validity records for the whole invoice with type "E", inside tran.
    /// </summary>
    private bool AtualizaProdutoValidade() {
      bool status = true;
      try {
        ProdutoValidadeDAO prodval = new ProdutoValidadeDAO(conn_TRAN);
        prodval.AtualizarConsolidaEstoque(Convert.ToInt32(txtCodigo.Text), "E", tran);
      }
      catch (Exception ex) {
        status = false;
        throw ex;
      }
      return status;
    }

    /// <summary>
    /// Consolidates grade movements for one item of this invoice with type "E", inside tran.
    /// </summary>
    private bool AtualizaProdutoGrade(int idItem) {
      bool status = true;
      try {
        GradeMovimentoDAO gradmovd = new GradeMovimentoDAO(conn_TRAN);
        gradmovd.AtualizarConsolidaEstoque(Convert.ToInt32(txtCodigo.Text), idItem, "E", tran);
      }
      catch (Exception ex) {
        status = false;
        throw ex;
      }
      return status;
    }

    /// <summary>
    /// A positive idItem deletes that item's validity records. Zero or a negative value deletes
    /// them for the whole invoice.
    /// </summary>
    private bool ExcluirProdutoValidade(int idItem) {
      bool status = true;
      try {
        ProdutoValidadeDAO prodval = new ProdutoValidadeDAO(conn_TRAN);
        if (idItem > 0) {
          prodval.ExcluirItem(Convert.ToInt32(txtCodigo.Text),idItem,"E",tran);
        }
        else {
          prodval.ExcluirRegistro(Convert.ToInt32(txtCodigo.Text), "E", tran);
        }
        
      }
      catch (Exception ex) {
        status = false;
        throw ex;
      }
      return status;
    }

    /// <summary>
    /// A positive idItem deletes that item's grade movements. Zero or a negative value deletes them
    /// for the whole invoice.
    /// </summary>
    private bool ExcluirProdutoGrade(int idItem) {
      bool status = true;
      try {
        GradeMovimentoDAO gradmovd = new GradeMovimentoDAO(conn_TRAN);
        if (idItem > 0) {
          gradmovd.ExcluirItem(Convert.ToInt32(txtCodigo.Text), idItem, "E", tran);
        }
        else {
          gradmovd.ExcluirRegistro(Convert.ToInt32(txtCodigo.Text), "E", tran);
        }

      }
      catch (Exception ex) {
        status = false;
        throw ex;
      }
      return status;
    }


    private void button1_Click(object sender, EventArgs e) {
        }

    /// <summary>
    /// Each edit to an amount field recalculates the difference shown in txtDiferenca.
    /// </summary>
    private void txtDespesas_TextChanged(object sender, EventArgs e) {
      this.txtDiferenca.Text = calculaDiferenca().ToString();
    }

    private void txtSeguro_TextChanged(object sender, EventArgs e) {
      this.txtDiferenca.Text = calculaDiferenca().ToString();
    }

    private void txtIcmsSt_TextChanged(object sender, EventArgs e) {
      this.txtDiferenca.Text = calculaDiferenca().ToString();
    }

    private void txtDescontos_TextChanged(object sender, EventArgs e) {
      this.txtDiferenca.Text = calculaDiferenca().ToString();
    }

    /// <summary>
    /// Toggling a freight flag recalculates the difference only when the related amount is
    /// positive. With a zero amount the toggle leaves txtDiferenca as it was.
    /// </summary>
    private void txtFreteNaoNf_Click(object sender, EventArgs e) {
      if (this.txtFrete.Value > 0) {
        this.txtDiferenca.Text = calculaDiferenca().ToString();
      }
    }

    private void txtDespesasNaoNf_Click(object sender, EventArgs e) {
      if (this.txtDespesas.Value > 0) {
        this.txtDiferenca.Text = calculaDiferenca().ToString();
      }
    }

    private void txtSeguroNaoNf_Click(object sender, EventArgs e) {
      if (this.txtSeguro.Value > 0) {
        this.txtDiferenca.Text = calculaDiferenca().ToString();
      }
    }

    private void txtSubNaoNf_Click(object sender, EventArgs e) {
      if (this.txtIcmsSt.Value > 0) {
        this.txtDiferenca.Text = calculaDiferenca().ToString();
      }
    }

    /// <summary>
    /// Drops every key whose character Char.IsDigit rejects. Pasted text can still get through,
    /// which is why buscaTransportador checks IsNumeric again.
    /// </summary>
    private void txtCodTransportador_KeyPress(object sender, KeyPressEventArgs e) {
      if (!Char.IsDigit(e.KeyChar)) {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Each change to a non-empty code runs a database lookup, including the change made when a
    /// code is chosen in the search dialog.
    /// </summary>
    private void txtCodTransportador_TextChanged(object sender, EventArgs e) {
      if (this.txtCodTransportador.Text != "") {
        buscaTransportador(this.txtCodTransportador.Text);
      }

    }
    /// <summary>
    /// Looks up the person with the given id among transporters only. On a match it fills the name
    /// and stores the UF code, CPF/CNPJ, IE and state that ValidacoesConhecimento uses later. On no
    /// match it clears all five values. Errors are shown in a message box and not rethrown, so a
    /// failed lookup leaves the previous values in place.
    /// </summary>
    private void buscaTransportador(string IdTransportador) {

      if (!String.IsNullOrEmpty(IdTransportador)) {
        if (!UteisForms.IsNumeric(IdTransportador)) {
          return;
        }
        try {
          ConexaoSql ConSql = new ConexaoSql();
          using (SqlConnection conn = ConSql.Open()) {
            NfEntradaDAO NED = new NfEntradaDAO(conn);
            POJOS.NfEntrada obj = null;
            obj = NED.LocalizarPessoa(int.Parse(IdTransportador)," tipo_transportador = 'S'  ");
            if (obj != null) {
              this.txtTransportador.Text = obj.Pessoa;
              this.CodigoUfTransportador = obj.CodigoUf;
              this.CpfCnpjTransportador = obj.cpfCnpj;
              this.IETransportador = obj.IE;
              this.EstadoTransportador = obj.Estado;
            }
            else {
              this.txtTransportador.Text = "";
              this.CodigoUfTransportador = "";
              this.CpfCnpjTransportador = "";
              this.IETransportador = "";
              this.EstadoTransportador = "";
            }
            ConSql.Close();
          }
        }
        catch (Exception a) {
          MessageBox.Show(" Erro :: " + a.Message);
        }
      }
    }
    /// <summary>
    /// F2 in the transporter name box opens the transporter search.
    /// </summary>
    private void txtTransportador_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.F2) {
        carregaPesquisaTransportador();
      }
    }
    /// <summary>
    /// Maps each filter label shown in the search to its SQL column, and appends four column
    /// layouts to al_colunasPesquisa. The query returns only people marked tipo_transportador =
    /// 'S'. After the modal dialog closes, the selected code is copied into txtCodTransportador,
    /// which fires TextChanged and loads the transporter's details.
    /// </summary>
    private void carregaPesquisaTransportador() {
      Hashtable ht_filtros = new Hashtable();
      ht_filtros.Add("Código", "P.pessoa_id");
      ht_filtros.Add("Nome", "P.nome_pessoa");
      ht_filtros.Add("Razão Social", "P.razao_social");
      ht_filtros.Add("CPF|CNPJ", "PD.cpfcnpj");

      formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
      formataColunaDataGridPesquisa.NomeColuna = "Código";
      formataColunaDataGridPesquisa.TamanhoColuna = "90";
      formataColunaDataGridPesquisa.FormatoColuna = "";
      formataColunaDataGridPesquisa.InvisivelColuna = "";
      formataColunaDataGridPesquisa.TravarColuna = "";
      formataColunaDataGridPesquisa.AlinharColuna = "X";
      al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

      formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
      formataColunaDataGridPesquisa.NomeColuna = "Nome";
      formataColunaDataGridPesquisa.TamanhoColuna = "200";
      formataColunaDataGridPesquisa.FormatoColuna = "";
      formataColunaDataGridPesquisa.InvisivelColuna = "";
      formataColunaDataGridPesquisa.TravarColuna = "";
      formataColunaDataGridPesquisa.AlinharColuna = "";
      al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

      formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
      formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
      formataColunaDataGridPesquisa.TamanhoColuna = "200";
      formataColunaDataGridPesquisa.FormatoColuna = "";
      formataColunaDataGridPesquisa.InvisivelColuna = "";
      formataColunaDataGridPesquisa.TravarColuna = "";
      formataColunaDataGridPesquisa.AlinharColuna = "";
      al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

      formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
      formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
      formataColunaDataGridPesquisa.TamanhoColuna = "120";
      formataColunaDataGridPesquisa.FormatoColuna = "";
      formataColunaDataGridPesquisa.InvisivelColuna = "";
      formataColunaDataGridPesquisa.TravarColuna = "";
      formataColunaDataGridPesquisa.AlinharColuna = "";
      al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
      string sql_pesquisa = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj " +
              "FROM pessoa P (NOLOCK) " +
              "  INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) " +
              " WHERE tipo_transportador = 'S'  ";
      // The user's current text in txtTransportador is passed in as the starting search value.
      FORMSPADRAO.FrmPesquisaPadrao FPP = new FORMSPADRAO.FrmPesquisaPadrao("FrmNfEntradaDetalhe", "detalhe", ht_filtros, this.txtTransportador.Text, "Código Transportador", "pessoa", al_colunasPesquisa, sql_pesquisa, "Razão Social", "P.nome_pessoa", 0, "R", "",true);
      FPP.ShowDialog();
      this.txtCodTransportador.Text = ConfiguracaoSistema.CodigoSelecionado;
      this.txtTransportador.Focus();
    }

    /// <summary>
    /// Checks the freight document in a fixed order and stops at the first failure after showing a
    /// message. The order is: the freight flag is ticked, required fields are filled, the total is
    /// positive, the dates are consistent, the access key is valid when one is typed, and the model
    /// is "08" or "57". Unparseable date text, or a non-numeric series or number when a key is
    /// present, throws instead of returning false.
    /// </summary>
    private bool ValidacoesConhecimento() {
      if (!this.txtFreteNaoNf.Checked) {
        MessageBox.Show("Atenção!Para existir um conhecimento de frete é necessário marcar em parametrização!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      if (this.txtCodTransportador.Text == "") {
        MessageBox.Show("Atenção!Transportador é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      if (this.txtModeloConhecimento.Text == "") {
        MessageBox.Show("Atenção!Modelo é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      if (this.txtSerieConhecimento.Text == "") {
        MessageBox.Show("Atenção!Série é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      if (this.txtNumNotaConhecimento.Text == "") {
        MessageBox.Show("Atenção!Nº da Nota é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      if (this.txtModeloConhecimento.Text == "") {
        MessageBox.Show("Atenção!Modelo é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      if (this.txtEntradaConhecimento.Text.Trim() == "") {
        MessageBox.Show("Atenção!Data de entrada é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      if (this.txtEmissaoConhecimento.Text.Trim() == "") {
        MessageBox.Show("Atenção!Data de emissão é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      if (this.txtTotalNotaConhecimento.Value <= 0) {
        MessageBox.Show("Atenção!Total da Nota é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }

      DateTime? datasistema;
      DateTime dataatual = DateTime.Now;
      DataHoraSistema ent = new DataHoraSistema();
      // The reference date is read from the server's system date record on a fresh connection, not
      // from the local clock.
      using (SqlConnection conn = new ConexaoSql().Open()) {
        UteisForms uteis = new UteisForms(conn);
        ent = uteis.DataHoraSistema();
        datasistema = ent.DataUltimaAlteracao;
      }
      DateTime dataentrada = Convert.ToDateTime(this.txtEntradaConhecimento.Text);
      // If DataUltimaAlteracao is null, this lifted comparison is false and the entry-date check
      // passes.
      if (dataentrada > datasistema) {
        MessageBox.Show("Atenção!Data de entrada não pode ser maior que a data do dia!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      if (Convert.ToDateTime(this.txtEmissaoConhecimento.Text) > Convert.ToDateTime(this.txtEntradaConhecimento.Text)) {
        MessageBox.Show("Atenção!Data de emissão não pode ser maior que a data de entrada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }

      UteisForms.validaDadosNf(CpfCnpjTransportador, IETransportador, EstadoTransportador);
      if (this.txtChaveConhecimento.Text != "") {
        if (this.txtModeloConhecimento.Text == "") {
          MessageBox.Show("Atenção!Modelo é campo obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        // The key is validated against the transporter's UF code, CPF/CNPJ and the emission
        // year-month, so a transporter must be loaded first for these values to be filled.
        string AnoMes = UteisForms.EmissaoNf(this.txtEmissaoConhecimento.Text);
        if (!UteisForms.validaChaveNfe(this.txtChaveConhecimento.Text, CodigoUfTransportador, AnoMes, CpfCnpjTransportador,
          this.txtModeloConhecimento.Text, int.Parse(this.txtSerieConhecimento.Text), int.Parse(this.txtNumNotaConhecimento.Text))) {
          return false;
        }
      }
      if (txtModeloConhecimento.Text != "08" && txtModeloConhecimento.Text != "57") {
        MessageBox.Show("Atenção!Modelo impróprio para conhecimento de frete!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }

      return true;
    }

    private void txtEmissaoConhecimento_ValueChanged(object sender, EventArgs e) {
    }

    private void txtEntradaConhecimento_ValueChanged(object sender, EventArgs e) {
    }

   
    private void button13_Click(object sender, EventArgs e) {
  

    }

   
  }
}
