/*
 * Drives the production screen: a production header with a date and a note, the finished products
 * made in it, and the input products each one consumes. Typing a code or picking from the search
 * dialog fills hidden id boxes whose TextChanged handlers load data, so assigning an id's Text is
 * how most loads start. Saving a finished item inserts it and copies its technical sheet into
 * input rows scaled by the quantity, inside one transaction held in shared fields. Closing a
 * production posts stock movements for products and inputs and marks it "F", and two buttons build
 * outgoing invoice records from the same data.
 */
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using MaskedNumber;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{

    public partial class FrmProducaoDetalhe : FrmCadPadraoDetalhes
    {
        #region Atributos

        /// <summary>
        /// Column spec holder reused by FormataItem; each new entry is assigned here before being
        /// added to al_colunas.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Column specs for the finished-items grid; FormataItem clears and refills it on every
        /// call, so it holds specs only for the latest formatting.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        private POJOS.NfSaidaItens nfSaidaItens = new POJOS.NfSaidaItens();
        private String cst_saida_pis_cofins = "";

        /// <summary>
        /// Cleared after saving an item and after closing a production.
        /// </summary>
        private readonly ArrayList ListaProducaoItemInsumos = new ArrayList();
        /// <summary>
        /// Connection, connection wrapper and transaction shared by the transactional entry points;
        /// each entry point opens its own, and helper methods read tran from here instead of taking
        /// it as a parameter, so those helpers must only run while an entry point's using block is
        /// open.
        /// </summary>
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private SqlTransaction tran;
        private NfEntradaDAO rmEntradaDAO;
        private NfEntradaItensDAO rmDAOItems;
        private NfSaidaDAO rmNfSaidaDAO;
        private NfSaidaItensDAO rmNfSaidaItensDAO;
        private NfSaidaDocumentosReferenciadosDAO rmDocumentosReferenciadosDAO;
        private ProducaoDAO rmProducaoDAO;
        private AuditoriaDAO rmAuditoriaDAO;
        private ProdutoFichaTecnicaDAO rmProdutoFichaTecnicaDAO;
        private ProducaoItemDAO rmProducaoItemDAO;
        private ProducaoItemInsumosDAO rmProducaoItemInsumosDAO;
        private ProducaoItemInsumos rmProducaoItemInsumos;

        private readonly BLL.ProducaoBll bll = new BLL.ProducaoBll();
        private readonly BLL.ProdutoBll produtoBll = new BLL.ProdutoBll();

        /// <summary>
        /// Id of the finished item just inserted; InsereProducaoItem sets it and
        /// InsereProducaoInsumos reads it as the parent of each input row.
        /// </summary>
        int IdProducaoItem = 0;
        /// <summary>
        /// Id of the invoice header being built; SalvarRegistroSaida sets it, the item writers and
        /// AtualizaCabecalho read it, and the note generators reset it to 0 before and after.
        /// </summary>
        int IdNotaSaida = 0;
        /// <summary>
        /// Person id found for the company's own CNPJ; used as the invoice's person because the
        /// company issues the note to itself.
        /// </summary>
        int IdPessoaEmitenteNota = 0;

        /// <summary>
        /// PIS/COFINS rates filled by CarredaDadosTipoPisCofins; if a lookup returns null, the
        /// values of the previous product stay in place.
        /// </summary>
        decimal AliquotaCofins = 0;
        decimal AliquotaPis = 0;
        decimal AliquotaIcmDebito = 0;

        #endregion

        /// <summary>
        /// Focus and text-selection handlers are registered only after InitializeComponent, so
        /// every designer control already exists in Controls.
        /// </summary>
        public FrmProducaoDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        #region Métodos da Classe

        #region Eventos da tela

        /// <summary>
        /// Runs PesquisaEan on leaving the code box; an id filled while the name stayed empty means
        /// the product lookup found nothing, so the code is cleared and focus returns to it.
        /// </summary>
        private void ctl_ean_Leave(object sender, EventArgs e)
        {
            PesquisaEan();
            if (ctl_produto_id.Text != "" && ctl_nome_produto.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ctl_ean.Clear();
                ctl_ean.Focus();
                return;
            }
        }

        /// <summary>
        /// Turns the typed code into a product id. The code is left-padded with zeros to 14 digits,
        /// e.g. "789" becomes "00000000000789", and RetornaProdutoId returning -1 means no match.
        /// Setting ctl_produto_id.Text fires its TextChanged handler, which calls BuscaProduto to
        /// fill the name and technical sheet.
        /// </summary>
        private void PesquisaEan()
        {
            if (ctl_ean.Text != "")
            {
                // Padding is written back to the box, so the user sees the 14-digit form.
                ctl_ean.Text = ctl_ean.Text.PadLeft(14, '0');
                try
                {
                    String _ean_desmembrado = ctl_ean.Text.PadLeft(14, '0');
                    if (UteisForms.RetornaProdutoId(_ean_desmembrado).ToString() == "-1")
                    {
                        MessageBox.Show("Produto não encontrado !", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                        // All three product boxes are emptied on a miss so no stale id remains for
                        // SalvarItem.
                        ctl_produto_id.Text = "";
                        ctl_ean.Text = "";
                        ctl_nome_produto.Text = "";

                        return;
                    }

                    ctl_produto_id.Text = UteisForms.RetornaProdutoId(_ean_desmembrado).ToString();

                }
                catch (Exception ex)
                {
                    // Lookup errors are shown and swallowed; the id box keeps whatever it held
                    // before.
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            else
            {
                // An empty code clears the id; its TextChanged handler ignores empty text, so
                // nothing else reloads.
                ctl_produto_id.Text = "";
            }
        }

        /// <summary>
        /// Filled by AlteraItens when an existing item is chosen; a non-empty id loads that item
        /// back into the entry boxes, and SalvarItem then takes its update path.
        /// </summary>
        private void ctl_producao_item_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_producao_item_id.Text != "")
            {
                LocalizaProdutoItens(ctl_producao_item_id.Text);
            }
        }

        /// <summary>
        /// Loads a finished product by the id in ctl_produto_id. On a hit it resets the quantity to
        /// 0, writes back the main code and name, and reloads the technical sheet grid; a null
        /// result leaves the boxes as they were. Convert.ToInt32 throws on non-numeric text, which
        /// lands in the catch and is shown as a message.
        /// </summary>
        private void BuscaProduto(String Tipo)
        {
            try
            {
                Produto Ret = bll.LocalizarProdutoAcabado(Convert.ToInt32(ctl_produto_id.Text));
                if (Ret != null)
                {
                    ctl_quantidade.Text = "0";
                    ctl_ean.Text = Ret.ean_principal;
                    ctl_nome_produto.Text = Ret.nome_produto;
                    CarregaFichaTecnica();

                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Enter in the quantity box is the save gesture for a finished item; validation runs first
        /// so no connection is opened for bad input.
        /// </summary>
        private void ctl_quantidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ValidaDados())
                {
                    SalvarItem();
                }
            }
        }

        #endregion


        /// <summary>
        /// Checks in order: a production exists, the quantity is above zero, a product is chosen,
        /// and the status label does not read "Fechada". The first failing check shows its own
        /// message and returns false, so only one message appears per attempt.
        /// </summary>
        private Boolean ValidaDados()
        {
            if (ctl_producao_id.Text == "")
            {
                MessageBox.Show("Necessário existir uma produção!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // Catches both zero and negative amounts; the MaskedNumber control supplies the
            // decimal Value.
            if (ctl_quantidade.Value <= 0)
            {
                MessageBox.Show("Necessário existir uma quantidade maior que 0 (Zero)!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (ctl_produto_id.Text == "")
            {
                MessageBox.Show("Necessário existir um produto!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // Closed state is read from the status label text that LocalizarRegistro sets, not
            // from the database.
            if (lbl_status_producao.Text == "Fechada")
            {
                MessageBox.Show("Produção Fechada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the column specs for the input grid, one entry per column of the query in
        /// CarregaItensInsumos and in the same order: two ids, product id, name, quantity, net cost
        /// and total. The two id entries carry "x" in InvisivelColuna; quantity and cost use N4
        /// (four decimals) and the total N2.
        /// </summary>
        private void FormataItemInsumos()
        {

            FormataColunaDataGrid linha = null;
            List<FormataColunaDataGrid> linhas = new List<FormataColunaDataGrid>();
            // The list is new, so this Clear has no effect on its contents.
            linhas.Clear();

            linha = new FormataColunaDataGrid();
            linha.NomeColuna = "Id";
            linha.TamanhoColuna = "100";
            linha.FormatoColuna = "";
            linha.InvisivelColuna = "x";
            linha.TravarColuna = "";
            linha.AlinharColuna = "";
            linhas.Add(linha);

            linha = new FormataColunaDataGrid();
            linha.NomeColuna = "Id";
            linha.TamanhoColuna = "50";
            linha.FormatoColuna = "";
            linha.InvisivelColuna = "x";
            linha.TravarColuna = "x";
            linha.AlinharColuna = "x";
            linhas.Add(linha);

            linha = new FormataColunaDataGrid();
            linha.NomeColuna = "Id. Produto";
            linha.TamanhoColuna = "70";
            linha.FormatoColuna = "";
            linha.InvisivelColuna = "";
            linha.TravarColuna = "x";
            linha.AlinharColuna = "";
            linhas.Add(linha);

            linha = new FormataColunaDataGrid();
            linha.NomeColuna = "Nome Produto";
            linha.TamanhoColuna = "200";
            linha.FormatoColuna = "";
            linha.InvisivelColuna = "";
            linha.TravarColuna = "x";
            linha.AlinharColuna = "";
            linhas.Add(linha);

            linha = new FormataColunaDataGrid();
            linha.NomeColuna = "Quant";
            linha.TamanhoColuna = "70";
            linha.FormatoColuna = "N4";
            linha.InvisivelColuna = "";
            // Quantity is the only entry with an empty TravarColuna, matching the grid's
            // CellEndEdit handler that reacts to edits.
            linha.TravarColuna = "";
            linha.AlinharColuna = "";
            linhas.Add(linha);

            linha = new FormataColunaDataGrid();
            linha.NomeColuna = "Pr.Custo";
            linha.TamanhoColuna = "70";
            linha.FormatoColuna = "N4";
            linha.InvisivelColuna = "";
            linha.TravarColuna = "x";
            linha.AlinharColuna = "";
            linhas.Add(linha);

            linha = new FormataColunaDataGrid();
            linha.NomeColuna = "Total";
            linha.TamanhoColuna = "80";
            linha.FormatoColuna = "N2";
            linha.InvisivelColuna = "";
            linha.TravarColuna = "x";
            linha.AlinharColuna = "";
            linhas.Add(linha);

            UteisForms.formataGrade1(gridProducaoItemInsumos, linhas);
        }

        /// <summary>
        /// Specs for the technical sheet grid, one per column of the query in CarregaFichaTecnica
        /// in order: sheet id, product id, input product id, name and quantity (N4). Only quantity
        /// has an empty TravarColuna.
        /// </summary>
        private void FormataFichaTecnica()
        {

            FormataColunaDataGrid linha = null;
            List<FormataColunaDataGrid> linhas = new List<FormataColunaDataGrid>();
            linhas.Clear();

            linha = new FormataColunaDataGrid();
            linha.NomeColuna = "Id";
            linha.TamanhoColuna = "100";
            linha.FormatoColuna = "";
            linha.InvisivelColuna = "x";
            linha.TravarColuna = "";
            linha.AlinharColuna = "";
            linhas.Add(linha);

            linha = new FormataColunaDataGrid();
            linha.NomeColuna = "Id";
            linha.TamanhoColuna = "50";
            linha.FormatoColuna = "";
            linha.InvisivelColuna = "x";
            linha.TravarColuna = "x";
            linha.AlinharColuna = "x";
            linhas.Add(linha);

            linha = new FormataColunaDataGrid();
            linha.NomeColuna = "Id. Produto";
            linha.TamanhoColuna = "70";
            linha.FormatoColuna = "";
            linha.InvisivelColuna = "";
            linha.TravarColuna = "x";
            linha.AlinharColuna = "";
            linhas.Add(linha);

            linha = new FormataColunaDataGrid();
            linha.NomeColuna = "Nome Produto";
            linha.TamanhoColuna = "200";
            linha.FormatoColuna = "";
            linha.InvisivelColuna = "";
            linha.TravarColuna = "x";
            linha.AlinharColuna = "";
            linhas.Add(linha);

            linha = new FormataColunaDataGrid();
            linha.NomeColuna = "Quant.";
            linha.TamanhoColuna = "70";
            linha.FormatoColuna = "N4";
            linha.InvisivelColuna = "";
            linha.TravarColuna = "";
            linha.AlinharColuna = "";
            linhas.Add(linha);

            UteisForms.formataGrade1(gridFichaTecnica, linhas);
        }

        /// <summary>
        /// Assigning the hidden product id is what loads a finished product; empty text (after
        /// clears) does nothing.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                BuscaProduto("C");
            }
        }

        /// <summary>
        /// Any change of the production id, including the clear done by SalvarRegistro, reloads the
        /// header and items.
        /// </summary>
        private void ctl_producao_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Loads the production whose id is in ctl_producao_id into the header and the items grid.
        /// Tag is "0" while loading and becomes "" only when the load finishes without an
        /// exception. The status label is set only for codes "A" and "F"; any other code leaves the
        /// previous label text, which the closed checks elsewhere read.
        /// </summary>
        private void LocalizarRegistro()
        {
            ctl_producao_id.Tag = "0";
            try
            {
                // The id is copied before limparTextBoxes runs, so the lookup keeps it even if
                // that clear empties the id box.
                String IdProducao = ctl_producao_id.Text;
                Producao Ret = null;
                UteisForms.limparTextBoxes(this);
                Ret = bll.LocalizarRegistro(IdProducao);
                if (Ret != null)
                {
                    // Date comes back as DateTime.ToString and is written into the 00/00/0000
                    // masked box.
                    ctl_data_producao.Text = Ret.data_producao.ToString();
                    ctl_observacao.Text = Ret.observacao;
                    if (Ret.status_producao == "A")
                    {
                        lbl_status_producao.Text = "Aberto";
                        lbl_status_producao.ForeColor = Color.Red;
                    }
                    else if (Ret.status_producao == "F")
                    {
                        lbl_status_producao.Text = "Fechada";
                        lbl_status_producao.ForeColor = Color.Blue;
                    }

                    CarregaItens();

                }

                ctl_producao_id.Tag = "";
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Fills the input grid for one finished item. The query joins each input row to its
        /// product and to the product cost of the current company, and computes total as cost times
        /// quantity, e.g. 2.5 units at 4.00 gives 10.00. Ids are concatenated into the SQL text;
        /// the grid source is nulled first so the new table replaces the old columns, then
        /// formatting is reapplied.
        /// </summary>
        private void CarregaItensInsumos(int IdProdutoItem)
        {
            try
            {


                String Sql = "SELECT I.producao_item_insumos_id ,        I.producao_item_id ,         I.produto_id,    \t   p.nome_produto ,           I.quantidade,         PC.custo_liquido,        PC.custo_liquido * I.quantidade as total   FROM producao_item_insumos I(NOLOCK)    INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id)    INNER JOIN produto_custo PC(NOLOCK) ON(P.produto_id = PC.produto_id)  WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  I.producao_item_id   = " + IdProdutoItem.ToString();
                gridProducaoItemInsumos.DataSource = null;
                gridProducaoItemInsumos.DataSource = UteisForms.getDataTable(Sql);

                FormataItemInsumos();
            }
            catch (Exception exc)
            {
                // Errors go to the caller, which shows or rethrows them.
                throw exc;
            }
        }

        #region [CarregaItens]
        /// <summary>
        /// Reloads the finished items of the current production. TryParse turns an empty or
        /// non-numeric id into 0 in the query. Columns come out as item id, product id, main code,
        /// name and quantity, which FormataItem and the cell index reads (Cells[0], Cells[3])
        /// depend on.
        /// </summary>
        private void CarregaItens()
        {
            int IdProducao;
            int.TryParse(ctl_producao_id.Text, out IdProducao);
            String Sql = "SELECT I.producao_item_id,   P.produto_id , p.ean_principal , p.nome_produto , I.quantidade ";
            Sql = Sql + " FROM producao_item I(NOLOCK) ";
            Sql = Sql + " INNER JOIN produto P (NOLOCK)ON(P.produto_id = I.produto_id) ";
            Sql = Sql + " WHERE producao_id = " + IdProducao.ToString();
            gridProducaoItem.DataSource = null;
            gridProducaoItem.DataSource = UteisForms.getDataTable(Sql);
            FormataItem();
        }
        #endregion

        #region [CarregaFichaTecnica]
        /// <summary>
        /// Shows the technical sheet of the product in ctl_produto_id: each row is an input product
        /// (produto_id_2) with its quantity per unit made. The grid is cleared first and only
        /// queried when an id is present, so clearing the product also empties the sheet.
        /// InsereProducaoInsumos later reads this grid by the column names produto_id_2 and
        /// quantidade.
        /// </summary>
        private void CarregaFichaTecnica()
        {
            int IdProdutoFicha;
            int.TryParse(ctl_produto_id.Text, out IdProdutoFicha);
            String Sql = " SELECT PF.produto_ficha_tecnica_id,         PF.produto_id,         PF.produto_id_2,         p.nome_produto,          PF.quantidade ";
            Sql = Sql + "   FROM produto_ficha_tecnica PF (NOLOCK)    INNER JOIN produto p (NOLOCK) ON (p.produto_id = PF.produto_id_2)  WHERE  PF.produto_id  = " + IdProdutoFicha.ToString();
            gridFichaTecnica.DataSource = null;
            if (ctl_produto_id.Text != "")
            {
                gridFichaTecnica.DataSource = UteisForms.getDataTable(Sql);
            }

            FormataFichaTecnica();
        }
        #endregion

        /// <summary>
        /// Specs for the finished-items grid, one per query column of CarregaItens in order; the
        /// first two, item id and product id, carry "x" in InvisivelColuna, and quantity uses N3.
        /// </summary>
        private void FormataItem()
        {
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Prod. Item"; //0
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto"; //1
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Ean"; //2
            formataColunaDataGrid.TamanhoColuna = "110";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição"; //3
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde"; //4
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N3";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridProducaoItem, al_colunas);
        }

        #endregion

        #region CRUD

        #region Métodos Crud
        /// <summary>
        /// Field configuration runs first. A Tag set by the opener is treated as a production id:
        /// writing it into the id box triggers LocalizarRegistro through TextChanged. With no Tag
        /// the screen starts as a new, empty production.
        /// </summary>
        private void FrmProducaoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("producao", this);
            // A null Tag becomes "", which falls through to the new-production path.
            string id_codigo = Tag?.ToString() ?? "";
            if (id_codigo != "")
            {
                ctl_producao_id.Text = id_codigo;
                return;
            }
            btnNovo_Click(null, null);
        }

        /// <summary>
        /// Resets the screen for a new production: boxes cleared, id box disabled so only saving
        /// gives an id, entry boxes emptied, both grids emptied, and the date set from the server
        /// clock.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            // A new production starts open, even after a closed one was shown on this screen.
            lbl_status_producao.Text = "Aberto";
            lbl_status_producao.ForeColor = Color.Red;
            ctl_producao_id.Enabled = false;
            LimpaDadosItem();
            ctl_observacao.Focus();
            ctl_data_producao.Text = UteisForms.DataServidor().ToString();
            gridProducaoItem.DataSource = null;
            gridProducaoItemInsumos.DataSource = null;
        }

        /// <summary>
        /// The designer captions this button "&amp;Abrir". Checks the date and closed state, then
        /// saves the header; on success the id box is enabled again.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (!UteisForms.IsDate(ctl_data_producao.Text))
            {
                MessageBox.Show("Data Inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (lbl_status_producao.Text == "Fechada")
            {
                MessageBox.Show("Produção Fechada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (SalvarRegistro())
            {
                ctl_producao_id.Enabled = true;
                ctl_observacao.Focus();
            }
        }

        /// <summary>
        /// Saves the header after a Yes/No prompt. An empty id means insert, otherwise update with
        /// change date, user and id. After the BLL call the id box is emptied and refilled with
        /// Prod.producao_id, so TextChanged fires even when the id is unchanged and the header is
        /// reloaded. Returns false when the user answers No or the save throws.
        /// </summary>
        private Boolean SalvarRegistro()
        {
            Producao Prod = new Producao();
            string Acao = null;
            bool Ret = false;
            DialogResult Resp = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (Resp == DialogResult.Yes)
            {
                try
                {
                    if (String.IsNullOrEmpty(ctl_producao_id.Text))
                    {
                        Acao = "incluir";
                    }
                    else
                    {
                        Acao = "alterar";
                        Prod.data_ultima_alteracao = UteisForms.DataServidor();
                        Prod.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        Prod.producao_id = int.Parse(ctl_producao_id.Text);
                    }

                    Prod.empresa_id = UteisEmpresa.IdEmpresa;
                    Prod.observacao = ctl_observacao.Text;
                    Prod.data_producao = Convert.ToDateTime(ctl_data_producao.Text);
                    Prod.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                    // The BLL may fill this static message; it is reset first so the catch shows
                    // only text from this call.
                    MsgErroException.MensagemException = "";
                    Ret = bll.SalvarRegistro(Prod, Acao, this, Name);
                    ctl_producao_id.Text = "";
                    ctl_producao_id.Text = Prod.producao_id.ToString();
                }
                catch (Exception e)
                {
                    String Mensagem = "";
                    // When the BLL left its own message, only that is shown; otherwise the
                    // exception text is added.
                    if (MsgErroException.MensagemException == "") Mensagem = e.Message;
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + Mensagem, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            return Ret;
        }

        /// <summary>
        /// Refuses on a closed production and does nothing when no production is loaded; the grids
        /// are cleared after excluirRegistro returns.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (lbl_status_producao.Text == "Fechada")
            {
                MessageBox.Show("Produção Fechada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (ctl_producao_id.Text != "")
            {
                excluirRegistro();
                gridProducaoItem.DataSource = null;
                gridProducaoItemInsumos.DataSource = null;
            }
        }

        /// <summary>
        /// Deletes the loaded production after confirmation. The BLL gets id, date and user; the
        /// text boxes are cleared only when it reports success. A date that does not parse throws
        /// and is shown by the catch.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                DialogResult result = MessageBox.Show("Confirma a exclusão do Registro " + ctl_producao_id.Text + " ? ",
                    "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                if (result == DialogResult.Yes)
                {
                    Producao Prod = new Producao();
                    Prod.producao_id = Convert.ToInt32(ctl_producao_id.Text);
                    Prod.data_producao = Convert.ToDateTime(ctl_data_producao.Text);
                    Prod.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                    if (bll.ExcluirRegistro(Prod, Name)) UteisForms.limparTextBoxes(this);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #endregion

        #region CrudItens

        #region Métodos Crud Itens
        /// <summary>
        /// After a cell edit in the input grid, multiplies the value in column index 4 by the
        /// finished-quantity box and writes the product into column index 5 of the same row, e.g. 2
        /// × 3 gives 6. Column indexes follow the query in CarregaItensInsumos.
        /// </summary>
        private void gridProducaoItemInsumos_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (gridProducaoItemInsumos.RowCount > 0)
            {
                Decimal Total;
                Total = 0;
                Total = System.Convert.ToDecimal(gridProducaoItemInsumos.CurrentRow.Cells[4].Value)*ctl_quantidade.Value;
                gridProducaoItemInsumos.CurrentRow.Cells[5].Value = Total;
            }
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Copies the inputs shown in the input grid into the technical sheet of the product in
        /// ctl_produto_id, inside one transaction. The designer starts this button hidden. Closed
        /// and missing-production checks and a confirmation come first.
        /// </summary>
        private void btnAtualizarFichaTecnica_Click(object sender, EventArgs e)
        {
            if (lbl_status_producao.Text == "Fechada")
            {
                MessageBox.Show("Produção Fechada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (ctl_producao_id.Text == "")
            {
                MessageBox.Show("Necessário Existir uma produção!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            DialogResult Resp = MessageBox.Show("Deseja realmente atualizar a ficha técnica deste produto? ", "Atenção",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (Resp != DialogResult.Yes)
            {
                return;
            }
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmProdutoFichaTecnicaDAO = new ProdutoFichaTecnicaDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    // Runs while tran is open; a failure skips Commit, and disposing the
                    // connection then ends the transaction without saving.
                    AtualizaFichaTecnica();
                    tran.Commit();
                    MessageBox.Show("Ficha Técnica Atualizada com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// One sheet write per input row, keyed by finished product and input product, with the
        /// row's quantity. Reads cells by column name, so the grid must hold the query from
        /// CarregaItensInsumos. An empty grid writes nothing.
        /// </summary>
        private void AtualizaFichaTecnica()
        {
            try
            {
                if (gridProducaoItemInsumos.RowCount > 0)
                {
                    foreach (DataGridViewRow Registro in gridProducaoItemInsumos.Rows)
                    {
                        Object Id_Insumo = Registro.Cells["produto_id"].Value;
                        Object QuantidadeInsumo = Registro.Cells["quantidade"].Value;

                        ProdutoFichaTecnica insumo = new ProdutoFichaTecnica();
                        insumo.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                        insumo.produto_id_2 = Convert.ToInt32(Id_Insumo.ToString());
                        insumo.quantidade = Convert.ToDecimal(QuantidadeInsumo.ToString());
                        rmProdutoFichaTecnicaDAO.AtualizarFichaTecnica(insumo, tran);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Saves the finished item in the entry boxes in one transaction. With no item id it
        /// inserts the item and then its inputs; with an id it updates the item only, leaving its
        /// input rows as they were. After commit it reloads the items grid, empties the entry
        /// boxes, reloads the now-empty sheet grid and returns focus to the code box.
        /// </summary>
        private void SalvarItem()
        {
            // Validates again so every caller is covered, not only the Enter key path.
            if (ValidaDados())
            {
                try
                {

                    conexaoSQL_TRAN = new ConexaoSql();
                    using (conn_TRAN = conexaoSQL_TRAN.Open())
                    {
                        rmProducaoItemDAO = new ProducaoItemDAO(conn_TRAN);
                        rmProducaoItemInsumosDAO = new ProducaoItemInsumosDAO(conn_TRAN);

                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                        if (ctl_producao_item_id.Text == "")
                        {
                            // Order matters: InsereProducaoItem sets IdProducaoItem, which
                            // InsereProducaoInsumos uses as the parent of each input row.
                            InsereProducaoItem();
                            InsereProducaoInsumos();
                        }
                        else
                        {
                            AtualizaProducaoItem();
                        }

                        // Commit happens before the grids reload, so the reload queries see the
                        // saved rows.
                        tran.Commit();

                        MessageBox.Show("Produto Inserido com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        CarregaItens();
                        LimpaDadosItem();
                        CarregaFichaTecnica();

                        ctl_ean.Focus();
                        ListaProducaoItemInsumos.Clear();
                    }

                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Empties the product entry boxes and the input grid, and puts the quantity back to 1
        /// ready for the next item. Clearing ctl_produto_id fires TextChanged with empty text,
        /// which loads nothing.
        /// </summary>
        private void LimpaDadosItem()
        {
            ctl_produto_id.Clear();
            ctl_ean.Clear();
            ctl_nome_produto.Clear();
            ctl_quantidade.Text = "1";
            gridProducaoItemInsumos.DataSource = null;
        }

        /// <summary>
        /// Creates the input rows of a newly inserted item from the technical sheet grid. Each
        /// sheet row becomes one input with quantity = sheet quantity × finished quantity, e.g. 0.5
        /// per unit × 10 units = 5. The delete branch only runs when an item id is shown, which the
        /// SalvarItem insert path does not do, so there IdProducaoItem comes from
        /// InsereProducaoItem.
        /// </summary>
        private void InsereProducaoInsumos()
        {
            try
            {
                if (ctl_producao_item_id.Text != "")
                {
                    // Existing inputs of the item are removed first so a rerun does not duplicate
                    // them.
                    rmProducaoItemInsumosDAO.ExcluirInsumos(Convert.ToInt32(ctl_producao_item_id.Text), tran);
                    IdProducaoItem = Convert.ToInt32(ctl_producao_item_id.Text);
                }

                try
                {
                    int IdProduto = 0;
                    decimal Quantidade;
                    Quantidade = 0;
                    // A product with no sheet rows gets an item with no inputs.
                    if (gridFichaTecnica.RowCount > 0)
                    {
                        foreach (DataGridViewRow Registro in gridFichaTecnica.Rows)
                        {
                            Object Id_Produto = Registro.Cells["produto_id_2"].Value;
                            Object QuantidadeInsumo = Registro.Cells["quantidade"].Value;

                            IdProduto = 0; Quantidade = 0;
                            IdProduto = Convert.ToInt32(Id_Produto.ToString());
                            Quantidade = Convert.ToDecimal(QuantidadeInsumo.ToString());

                            ProducaoItemInsumos insumo = new ProducaoItemInsumos();
                            insumo.produto_id = IdProduto;
                            insumo.producao_item_id = IdProducaoItem;
                            insumo.quantidade = Quantidade * ctl_quantidade.Value;
                            rmProducaoItemInsumosDAO.InserirRegistro(insumo, tran);

                            // Reloads the input grid after each insert, so the last reload shows
                            // every row visible to that query.
                            CarregaItensInsumos(IdProducaoItem);
                        }

                    }
                }
                catch (Exception Exc)
                {
                    throw Exc;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }



        /// <summary>
        /// Adds one input typed by hand to the finished item selected in the items grid. It opens
        /// its own connection and inserts with a null transaction, so the row is saved at once,
        /// outside any other transaction. The input grid is reloaded and the three input boxes
        /// reset afterwards.
        /// </summary>
        private void LancarProducaoInsumosIndividual()
        {
            try
            {
                using (SqlConnection conn_TRAN = new ConexaoSql().Open())
                {
                    ProducaoItemInsumosDAO rmProducaoItemInsumosDAO = new ProducaoItemInsumosDAO(conn_TRAN);

                    // Column 0 of the items grid holds the production item id.
                    int IdProdutoItem = int.Parse(gridProducaoItem.CurrentRow.Cells[0].Value.ToString());

                    ProducaoItemInsumos insumo = new ProducaoItemInsumos();
                    insumo.produto_id = Convert.ToInt32(ctl_produto_id_insumo.Text);
                    insumo.producao_item_id = IdProdutoItem;
                    insumo.quantidade = ctl_quantidade_insumo.Value;
                    rmProducaoItemInsumosDAO.InserirRegistro(insumo, null);

                    CarregaItensInsumos(IdProdutoItem);
                    ctl_produto_id_insumo.Text = "";
                    ctl_quantidade_insumo.Text = "0";
                    ctl_nome_produto_insumo.Text = "";
                }
            }
            catch (Exception)
            {
                throw;
            }


        }


        /// <summary>
        /// Update path for an item already saved: writes the current production, quantity and
        /// product under the existing item id within tran.
        /// </summary>
        private void AtualizaProducaoItem()
        {
            ProducaoItem Item = new ProducaoItem();
            Item.producao_id = Convert.ToInt32(ctl_producao_id.Text);
            Item.quantidade = ctl_quantidade.Value;
            Item.producao_item_id = Convert.ToInt32(ctl_producao_item_id.Text);
            Item.produto_id = Convert.ToInt32(ctl_produto_id.Text);
            rmProducaoItemDAO.AtualizarRegistro(Item, tran);
        }

        /// <summary>
        /// Inserts the item within tran; the DAO fills producao_item_id on the object, which is
        /// kept for InsereProducaoInsumos.
        /// </summary>
        private void InsereProducaoItem()
        {

            ProducaoItem Item = new ProducaoItem();
            Item.producao_id = Convert.ToInt32(ctl_producao_id.Text);
            Item.quantidade = ctl_quantidade.Value;
            Item.produto_id = Convert.ToInt32(ctl_produto_id.Text);
            rmProducaoItemDAO.InserirRegistro(Item, tran);
            IdProducaoItem = Item.producao_item_id;

        }

        /// <summary>
        /// Backs the context menu entry captioned "Ajustar Produção": loads the selected item into
        /// the entry boxes and shows its inputs. The id box is emptied before being set so
        /// TextChanged fires even if the same item is chosen twice.
        /// </summary>
        private void AlteraItens()
        {
            int IdProducaoItens = 0;
            try
            {
                if (gridProducaoItem.RowCount > 0)
                {
                    IdProducaoItens = int.Parse(gridProducaoItem.CurrentRow.Cells[0].Value.ToString());

                    ctl_producao_item_id.Text = ""; ctl_producao_item_id.Text = IdProducaoItens.ToString();
                    CarregaItensInsumos(IdProducaoItens);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Context menu entry captioned "Carrega Insumos"; reloads the input grid for the selected
        /// item.
        /// </summary>
        private void carregarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CarregaItensInsumos();
        }

        /// <summary>
        /// Reloads inputs for the selected row of the items grid; with no rows nothing happens and
        /// the input grid keeps its content.
        /// </summary>
        private void CarregaItensInsumos()
        {
            int idProducaoItens = 0;
            if (gridProducaoItem.RowCount > 0)
            {
                ListaProducaoItemInsumos.Clear();
                gridProducaoItemInsumos.DataSource = null;
                idProducaoItens = int.Parse(gridProducaoItem.CurrentRow.Cells[0].Value.ToString());
                CarregaItensInsumos(idProducaoItens);
            }
        }

        /// <summary>
        /// Fills the entry boxes from a saved item. Setting the product id triggers BuscaProduto,
        /// which sets the quantity to 0, so the quantity is written after the id to keep the saved
        /// value.
        /// </summary>
        private void LocalizaProdutoItens(String IdProducaoItens)
        {
            try
            {
                ProducaoItem ret = bll.LocalizarRegistroProducaoItem(IdProducaoItens);
                if (ret != null)
                {
                    ctl_produto_id.Text = ret.produto_id.ToString();
                    ctl_quantidade.Text = ret.quantidade.ToString();
                }
            }
            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        private void carregarNotaFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lbl_status_producao.Text == "Fechada")
            {
                MessageBox.Show("Produção Fechada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            AlteraItens();
        }

        /// <summary>
        /// Deletes the selected finished item after the closed check and a Yes/No prompt.
        /// </summary>
        private void excluirÍtensToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lbl_status_producao.Text == "Fechada")
            {
                MessageBox.Show("Produção Fechada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            DialogResult Resp = MessageBox.Show("Deseja realmente excluir este ítem? ", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (Resp != DialogResult.Yes)
            {
                return;
            }


            ExcluirItens();
        }

        /// <summary>
        /// Passes the selected item's id (column 0) and name (column 3) to the BLL; on success the
        /// input grid is emptied and the items grid reloaded. Errors are rethrown to the menu
        /// handler.
        /// </summary>
        private void ExcluirItens()
        {
            int IdProducaoItens = 0;
            string NomeProducaoItens = "";
            try
            {
                if (gridProducaoItem.RowCount > 0)
                {

                    IdProducaoItens = int.Parse(gridProducaoItem.CurrentRow.Cells[0].Value.ToString());
                    NomeProducaoItens = gridProducaoItem.CurrentRow.Cells[3].Value.ToString();
                    POJOS.ProducaoItem _Item = new POJOS.ProducaoItem();
                    _Item.producao_item_id = IdProducaoItens;
                    _Item.nome_produto = NomeProducaoItens;
                    if (bll.ExcluirProducaoItem(_Item, Name))
                    {
                        gridProducaoItemInsumos.DataSource = null;
                        CarregaItens();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// F2 always opens the finished-product search; Enter opens it only when no code was typed,
        /// so Enter after a code moves on instead.
        /// </summary>
        private void ctl_nome_produto_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto(1);
            }

            if ((e.KeyCode == Keys.Return) && ctl_ean.Text == "")
            {
                carregaPesquisaProduto(1);
            }

        }

        /// <summary>
        /// Opens the product search dialog and takes its result from
        /// ConfiguracaoSistema.CodigoSelecionado after the modal closes. Type 2 lists active
        /// products not marked finished and fills the input id box; any other value lists active
        /// finished products and fills the main id box. Either assignment fires that box's
        /// TextChanged handler, which loads the product.
        /// </summary>
        private void carregaPesquisaProduto(int tipo)
        {

            // Maps the dialog's search captions to database columns.
            Hashtable hs = new Hashtable();
            hs.Add("Código", "produto_id");
            hs.Add("Descrição", "nome_produto");

            #region campos
            FormataColunaDataGrid fcdg = null;
            List<FormataColunaDataGrid> flds = new List<FormataColunaDataGrid>();
            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Id";
            fcdg.TamanhoColuna = "90";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "X";
            flds.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "EAN";
            fcdg.TamanhoColuna = "120";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            flds.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Descrição";
            fcdg.TamanhoColuna = "500";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            flds.Add(fcdg);

            #endregion

            string SqlPesquisa;
            if (tipo == 2)
            {
                SqlPesquisa = " SELECT produto_id , ean_principal, nome_produto FROM produto  (NOLOCK) WHERE produto_acabado = 'N' and inativo = 'N' ";
                FrmPesquisaPadrao Form = new FrmPesquisaPadrao("FrmProducaoDetalhe", "detalhe", hs, ctl_nome_produto_insumo.Text, "Código Produto", "produto", flds, SqlPesquisa, "Descrição", "nome_produto", 0, "R", "", true);

                Form.ShowDialog();
                ctl_produto_id_insumo.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
                ctl_nome_produto_insumo.Focus();
            }
            else
            {
                SqlPesquisa = " SELECT produto_id , ean_principal, nome_produto FROM produto  (NOLOCK) WHERE produto_acabado = 'S' and inativo = 'N' ";
                FrmPesquisaPadrao Form = new FrmPesquisaPadrao("FrmProducaoDetalhe", "detalhe", hs, ctl_nome_produto.Text, "Código Produto", "produto", flds, SqlPesquisa, "Descrição", "nome_produto", 0, "R", "", true);

                Form.ShowDialog();
                ctl_produto_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
                ctl_ean.Focus();
            }
        }

        /// <summary>
        /// Lets only digits and backspace (char 8) into the code box.
        /// </summary>
        private void ctl_ean_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Closes the production. Requires an open production with an id and at least one finished
        /// item, then asks for confirmation. CFOP 1101 goes to the product stock entries and 5101
        /// to the input stock exits.
        /// </summary>
        private void btnFinalizarProducao_Click(object sender, EventArgs e)
        {
            if (lbl_status_producao.Text == "Fechada")
            {
                MessageBox.Show("Produção Fechada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (ctl_producao_id.Text == "")
            {
                MessageBox.Show("Tem que existir uma produção para finalizá-la!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (gridProducaoItem.RowCount == 0)
            {
                MessageBox.Show("Tem que existir pelo menos um produto para finalizar produção!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            DialogResult resp = MessageBox.Show("Deseja finalizar esta produção? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (resp != DialogResult.Yes)
            {
                return;
            }

            FinalizaProducao("1101", "5101");

        }

        /// <summary>
        /// Runs the closing in one transaction: stock movements for every item and its inputs, then
        /// status "F". Commit comes only after both, so any exception skips it and the using block
        /// disposes the connection with the transaction uncommitted. On success the screen is
        /// cleared and the grids emptied.
        /// </summary>
        private void FinalizaProducao(String CfopEntrada, String CfopSaida)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    // The DAO and tran are kept in fields because GeraEntrada and atualizaEstoque
                    // read them.
                    rmProducaoDAO = new ProducaoDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    GeraEntrada(CfopEntrada, CfopSaida);
                    rmProducaoDAO.AtualizarStatusProducao(Convert.ToInt32(ctl_producao_id.Text), "F", tran);

                    tran.Commit();
                    MessageBox.Show("Produção finalizada com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    UteisForms.limparTextBoxes(this);
                    gridProducaoItem.DataSource = null;
                    gridProducaoItemInsumos.DataSource = null;
                    ListaProducaoItemInsumos.Clear();
                }
            }
            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message);
                return;
            }
        }

        /// <summary>
        /// Reads the production's items from the database, not from the grid, through its own
        /// connection (the local conn_TRAN here shadows the field). For each item it posts a stock
        /// movement of the item's quantity at cost 0 with the entry CFOP, then GeraSaida posts that
        /// item's inputs. atualizaEstoque uses the field connection and tran, so those writes join
        /// the closing transaction.
        /// </summary>
        private Boolean GeraEntrada(String CfopEntrada, String CfopSaida)
        {
            Boolean Resp = true;

            try
            {
                using (SqlConnection conn_TRAN = new ConexaoSql().Open())
                {
                    ProducaoItemDAO rmDAO = new ProducaoItemDAO(conn_TRAN);
                    int IdProducao;
                    int.TryParse(ctl_producao_id.Text, out IdProducao);
                    ArrayList ListaProdutoItens = new ArrayList(new List<ProducaoItem>(rmDAO.TodosRegistros(" WHERE producao_id   = " + IdProducao.ToString())));

                    foreach (ProducaoItem Produto in ListaProdutoItens)
                    {
                        int IdProduto = Produto.produto_id;
                        // The location id comes from configuration as text; int.Parse throws if it
                        // is not numeric, which aborts the whole closing.
                        int IdLocalEstoque = int.Parse(ConfiguracaoSistema.IdLocalEstoqueEntrada);
                        decimal Quantidade = Produto.quantidade;
                        decimal PrecoCusto = 0;
                        String Historico = "Produção: " + ctl_producao_id.Text + " - " + ctl_data_producao.Text;
                        String CFOP = CfopEntrada;
                        Resp = atualizaEstoque(IdProduto, IdLocalEstoque, Quantidade, PrecoCusto, Historico, 0, 0, 1, 0, CFOP);

                        GeraSaida(Produto.producao_item_id, Quantidade, CfopSaida);
                    }

                    Resp = true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return Resp;
        }

        /// <summary>
        /// Posts one stock movement per input row of a production item, read through its own
        /// connection. Cost is the product's net cost from produtoBll, quantity is the stored input
        /// quantity, and the CFOP is the exit one passed in. The result is true whenever no
        /// exception is raised.
        /// </summary>
        private Boolean GeraSaida(int IdProducaoItem, Decimal Quantidade_Item, String CfopSaida)
        {
            Boolean Resp = true;

            try
            {
                using (SqlConnection conn_TRAN = new ConexaoSql().Open())
                {
                    ProducaoItemInsumosDAO rmDAO = new ProducaoItemInsumosDAO(conn_TRAN);
                    ArrayList ListaProdutoItens = new ArrayList(new List<ProducaoItemInsumos>(rmDAO.TodosRegistros(" WHERE I.producao_item_id   = " + IdProducaoItem.ToString())));
                    foreach (ProducaoItemInsumos Produto in ListaProdutoItens)
                    {
                        int IdProduto = Produto.produto_id;
                        int IdLocalEstoque = int.Parse(ConfiguracaoSistema.IdLocalEstoqueEntrada);
                        decimal Quantidade = Produto.quantidade;
                        decimal PrecoCusto = produtoBll.RetornaCustoLiquido(IdProduto);
                        String CFOP = CfopSaida;
                        String Historico = "Produção: " + ctl_producao_id.Text + " - " + ctl_data_producao.Text;
                        Resp = atualizaEstoque(IdProduto, IdLocalEstoque, Quantidade, PrecoCusto, Historico, 0, 0, 1, 0, CFOP);
                    }
                    Resp = true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return Resp;
        }

        /// <summary>
        /// Builds a stock movement from the arguments plus company, user, server date and entry
        /// note 0, and hands it to UteisEstoque on the field connection with the field transaction.
        /// It either returns true or throws; the false assignment is followed by a rethrow.
        /// </summary>
        private Boolean atualizaEstoque(int IdProduto, int IdLocalEstoque, Decimal Quantidade, Decimal PrecoCusto, String Historico, int IdNfItens, Decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, String CFOP)
        {
            Boolean Resp = true;
            try
            {
                UteisEstoque _uteisEstoque = new UteisEstoque(conn_TRAN);
                MovimentaEstoque mov = new MovimentaEstoque();
                mov.IdEmpresa = UteisEmpresa.IdEmpresa;
                mov.IdLocalEstoque = IdLocalEstoque;
                mov.IdProduto = IdProduto;
                mov.IdOperacaoMovimentaEstoque = Operacao;
                mov.Quantidade = Quantidade;
                mov.PrecoCusto = PrecoCusto;
                mov.Historico = Historico;
                mov.IdUsuarioCadastro = POJOS.ConfigRetaguarda.IdUsuario;
                mov.IdNfItens = IdNfItens;
                mov.QuantidadeAnterior = QuantidadeAnterior;
                mov.IdOperacaoEstorno = IdOperacaoEstorno;
                mov.CFOP = CFOP;
                mov.data_movimento = UteisForms.DataServidor();
                mov.nf_entrada_id = 0;
                _uteisEstoque.atualizaEstoque(mov, tran);
            }
            catch (Exception e)
            {
                Resp = false;
                throw e;
            }
            return Resp;
        }

        #endregion Métodos

        #region Impressão

        /// <summary>
        /// Printing needs a loaded production; otherwise only a message is shown.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {

            if (ctl_producao_id.Text == "")
            {
                MessageBox.Show("Necessário Existir uma produção!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;

            }
            ImprimirProducao();
        }

        /// <summary>
        /// Prints the production report. Header text lines for number, date and note go in as
        /// parameters; rows come from CarregaDados. Answering Yes swaps the cost-free layout for
        /// the one with costs.
        /// </summary>
        private void ImprimirProducao()
        {
            String Parametros = "";
            Parametros = "Número Produção : " + ctl_producao_id.Text + "\n";
            Parametros = Parametros + "Data Produção : " + ctl_data_producao.Text + "\n";
            Parametros = Parametros + "Observação : " + ctl_observacao.Text + "\n";

            ArrayList LisProducao = null;
            LisProducao = CarregaDados();

            String RelatorioRdlc = "rptProducaoSemCusto.rdlc";

            DialogResult resp = MessageBox.Show("Deseja Imprimir os Custos de Produção? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (resp == DialogResult.Yes)
            {
                RelatorioRdlc = "rptProducao.rdlc";
            }

            RELATORIOS.RelPadrao telaImpressao = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, LisProducao, RelatorioRdlc, "DtsProducao", Parametros, "");
            telaImpressao.ShowDialog();
        }

        /// <summary>
        /// Reads report rows for the current production and company into an ArrayList. On any error
        /// it shows the message and returns null, which callers must handle; a non-numeric id ends
        /// there too.
        /// </summary>
        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql bd = new ConexaoSql();
                using (SqlConnection conn_TRAN = bd.Open())
                {
                    ProducaoDAO rmDAO = new ProducaoDAO(conn_TRAN);
                    ArrayList listaItens = new ArrayList();

                    foreach (RelProducao Item in rmDAO.RelProducao(Convert.ToInt32(ctl_producao_id.Text), UteisEmpresa.IdEmpresa))
                    {
                        listaItens.Add(Item);
                    }

                    bd.Close();
                    return listaItens;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }
        #endregion





        #endregion //CrudItens

        private void ctl_quantidade_Leave(object sender, EventArgs e)
        {

        }

        private void ctl_ean_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clicking any cell of a finished item shows that item's inputs.
        /// </summary>
        private void gridProducaoItem_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            CarregaItensInsumos();
        }

        /// <summary>
        /// Same key rules as the finished-product box, but for inputs: F2 always searches, Enter
        /// only when no input id is set.
        /// </summary>
        private void ctl_nome_produto_insumo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto(2);
            }
            if ((e.KeyCode == Keys.Return) && ctl_produto_id_insumo.Text == "")
            {
                carregaPesquisaProduto(2);
            }
        }

        /// <summary>
        /// Enter adds the typed input to the selected finished item. It needs a selected row with
        /// an id in column 0, a non-zero quantity and an input product, checked in that order with
        /// one message per failure.
        /// </summary>
        private void ctl_quantidade_insumo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (gridProducaoItem.CurrentRow == null || gridProducaoItem.CurrentRow.Cells[0].Value.ToString() == "")
                {
                    MessageBox.Show("Selecione um Produto Acabado lançado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (ctl_quantidade_insumo.Value == 0)
                {
                    MessageBox.Show("Informe uma quantidade !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (ctl_produto_id_insumo.Text == "")
                {
                    MessageBox.Show("Informe um Produto !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                LancarProducaoInsumosIndividual();
            }
        }

        /// <summary>
        /// Resolves the input product id to its name for the current company. When nothing is found
        /// the id is cleared, which re-fires this handler with empty text and stops there.
        /// </summary>
        private void ctl_produto_id_insumo_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id_insumo.Text != "")
            {

                Produto ret = produtoBll.LocalizarRegistro(ctl_produto_id_insumo.Text, "produto_id", UteisEmpresa.IdEmpresa, true);
                if (ret != null)
                {
                    ctl_nome_produto_insumo.Text = ret.nome_produto;

                }
                else
                {
                    ctl_produto_id_insumo.Text = "";
                }

            }
        }

        /// <summary>
        /// Deletes the selected input after the closed check and a Yes/No prompt.
        /// </summary>
        private void excluirInsumoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lbl_status_producao.Text == "Fechada")
            {
                MessageBox.Show("Produção Fechada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            DialogResult Resp = MessageBox.Show("Deseja realmente excluir este Insumo? ", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (Resp != DialogResult.Yes)
            {
                return;
            }


            ExcluirInsumo();
        }


        /// <summary>
        /// Builds an outgoing invoice that writes off the inputs of the loaded production. It needs
        /// the company registered as a person by its own CNPJ and configured CFOP and operation
        /// nature for input write-off. Header and items are written in one transaction, totals are
        /// then recomputed into the header, and the invoice screen is opened with the new id
        /// through MenuSistema.
        /// </summary>
        private void GerarNotaSaida()
        {

            try
            {
                IdNotaSaida = 0;

                // A result of 0 means no person has the company's CNPJ.
                IdPessoaEmitenteNota = UteisForms.LocalizaPessoaPeloCPFCNPJ(UteisEmpresa.Cnpj);
                if (IdPessoaEmitenteNota == 0)
                {
                    MessageBox.Show("Para emissão das NFs de Produção é necessário cadastrar a empresa como Fornecedor/Cliente !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (ConfiguracaoSistema.cfop_baixa_insumos == "")
                {
                    MessageBox.Show("Para emissão das NFs de Produção é necessário definir o CFOP de Baixa de Insumos !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (ConfiguracaoSistema.natureza_operacao_baixa_insumos == "")
                {
                    MessageBox.Show("Para emissão das NFs de Produção é necessário definir a natureza_operacao_baixa_insumos de Baixa de Insumos !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    PessoaDAO rmPessoaDAO = new PessoaDAO(conn_TRAN);
                    rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                    rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                    rmDocumentosReferenciadosDAO = new NfSaidaDocumentosReferenciadosDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                    // Header first: SalvarRegistroSaida sets IdNotaSaida, which the item writer
                    // stores on every item.
                    if (SalvarRegistroSaida(POJOS.ConfiguracaoSistema.natureza_operacao_baixa_insumos))
                    {
                        if (!SalvarRegistroSaidaItemInsumo())
                        {
                            tran.Rollback();
                        }
                    }
                    else
                    {
                        tran.Rollback();
                    }

                    tran.Commit();

                    // Totals are summed from the saved items and written back to the header.
                    AtualizaCabecalho(IdNotaSaida);

                    MessageBox.Show("Nota de Saida  gerada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Form Aux = null;
                    // A form instance is created only for its Name, which builds the screen key
                    // passed to the menu.
                    Aux = new FrmNfSaidaDetalhe();

                    MenuSistema.menuPrincipal("ESTOQUE." + Aux.Name, IdNotaSaida.ToString(), "RETAGUARDA");

                    IdNotaSaida = 0;
                }

            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }



        /// <summary>
        /// Same flow as GerarNotaSaida but for finished products: the header uses the
        /// production-entry nature and items come from the finished-items grid with the
        /// production-entry CFOP. It is stored through the outgoing-invoice DAOs and opened in the
        /// same invoice screen.
        /// </summary>
        private void GerarNotaEntrada()
        {

            try
            {
                IdNotaSaida = 0;

                IdPessoaEmitenteNota = UteisForms.LocalizaPessoaPeloCPFCNPJ(UteisEmpresa.Cnpj);
                if (IdPessoaEmitenteNota == 0)
                {
                    MessageBox.Show("Para emissão das NFs de Produção é necessário cadastrar a empresa como Fornecedor/Cliente !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (ConfiguracaoSistema.cfop_entrada_producao == "")
                {
                    MessageBox.Show("Para emissão das NFs de Produção é necessário definir o CFOP de cfop_entrada_producao !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (ConfiguracaoSistema.natureza_operacao_entrada_producao == "")
                {
                    MessageBox.Show("Para emissão das NFs de Produção é necessário definir a natureza_operacao_entrada_producao !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    PessoaDAO rmPessoaDAO = new PessoaDAO(conn_TRAN);
                    rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                    rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                    rmDocumentosReferenciadosDAO = new NfSaidaDocumentosReferenciadosDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                    if (SalvarRegistroSaida(POJOS.ConfiguracaoSistema.natureza_operacao_entrada_producao))
                    {
                        if (!SalvarRegistroEntradaProdutoAcabado())
                        {
                            tran.Rollback();
                        }
                    }
                    else
                    {
                        tran.Rollback();
                    }

                    tran.Commit();

                    AtualizaCabecalho(IdNotaSaida);


                    MessageBox.Show("Nota de Entrada  gerada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Form Aux = null;
                    Aux = new FrmNfSaidaDetalhe();

                    MenuSistema.menuPrincipal("ESTOQUE." + Aux.Name, IdNotaSaida.ToString(), "RETAGUARDA");

                    IdNotaSaida = 0;
                }

            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }



        /// <summary>
        /// Writes one invoice item per report row from CarregaDados, taking each row's input
        /// product, input quantity and net cost. Items are numbered from 1 in row order.
        /// Per-product tax data comes from LocalizaDadosProduto and the PIS/COFINS lookup, whose
        /// rates land in the shared fields read below.
        /// </summary>
        private Boolean SalvarRegistroSaidaItemInsumo()
        {

            Boolean Resp = true;
            try
            {

                // A null result from CarregaDados makes the foreach throw, which the catch
                // rethrows.
                ArrayList DtsForcaVendasCab = CarregaDados();

                using (SqlConnection conn_TRAN = new ConexaoSql().Open())
                {
                    NfEntradaItensDAO rmDao = new NfEntradaItensDAO(conn_TRAN);
                    int numero_item = 1;

                    foreach (RelProducao Registros in DtsForcaVendasCab)
                    {

                        NfSaidaItens _saidaItens = new NfSaidaItens();
                        _saidaItens.cst = "000";
                        _saidaItens.orig_N11 = "0";
                        _saidaItens.gerou_nota = "N";

                        _saidaItens.nf_saida_id = IdNotaSaida;
                        _saidaItens.produto_id = Registros.produto_id_item_insumos;
                        POJOS.Produto _produto = UteisForms.LocalizaDadosProduto(_saidaItens.produto_id);
                        UteisForms.LocalizaCST_ICMS(_produto.ProdutoCusto.aliquota_ecf_id);
                        CarredaDadosTipoPisCofins(_produto.ProdutoCusto.tipo_piscofins_id);

                        _saidaItens.unidademedida_id = _produto.unidade_medida_id;
                        _saidaItens.quantidade = Registros.quantidade_item_insumos;

                        _saidaItens.preco_venda = (Registros.custo_liquido);

                        // Operation value is price × quantity, e.g. 3 units at 10.00 give 30.00;
                        // it is also the item total.
                        Decimal _valorOperacao = _saidaItens.preco_venda * _saidaItens.quantidade;
                        _saidaItens.valor_total = _valorOperacao;

                        _saidaItens.valor_frete = 0;
                        _saidaItens.valor_ipi = 0;
                        _saidaItens.valor_seguro = 0;
                        decimal _aliquotaIcms = produtoBll.CarregaAliquotaIcms(_produto.ProdutoCusto.aliquota_ecf_id);
                        _saidaItens.aliquota_icms_debito = _aliquotaIcms;

                        _saidaItens.valor_iss = 0;
                        _saidaItens.valor_icms_st = 0;
                        _saidaItens.valor_simples_nacional = 0;
                        _saidaItens.percentual_frete = 0;
                        _saidaItens.percentual_ipi = 0;
                        _saidaItens.percentual_despesas = 0;
                        _saidaItens.percentual_seguro = 0;
                        _saidaItens.percentual_desconto = 0;
                        _saidaItens.valor_desconto = 0;
                        _saidaItens.valor_despesas = 0;
                        _saidaItens.base_calc_icms = 0;
                        _saidaItens.valor_icms = 0;

                        // ICMS is computed only for a positive rate. The base is the operation
                        // value minus discount plus expenses (both 0 here), then cut by the
                        // product's output base reduction percentage, e.g. 30.00 with 20 gives
                        // 30.00 − 6.00 = 24.00; calculaValor applies the rate to that base.
                        if (_aliquotaIcms > 0)
                        {
                            _saidaItens.reducao_base_caulculo = _produto.reducao_base_saida;

                            _saidaItens.base_calc_icms = _valorOperacao - _saidaItens.valor_desconto + _saidaItens.valor_despesas;

                            if (_saidaItens.reducao_base_caulculo > 0)
                            {
                                _saidaItens.base_calc_icms = _saidaItens.base_calc_icms - (_saidaItens.base_calc_icms * (_saidaItens.reducao_base_caulculo) / 100);
                            }
                            _saidaItens.valor_icms = UteisForms.calculaValor(_saidaItens.base_calc_icms, _aliquotaIcms);
                        }

                        _saidaItens.base_cofins = 0;
                        _saidaItens.valor_cofins = 0;
                        _saidaItens.base_pis = 0;
                        _saidaItens.valor_pis = 0;

                        _saidaItens.tipo_pis_cofins_id = _produto.ProdutoCusto.tipo_piscofins_id;
                        // The lookup is repeated for the same type id, so AliquotaPis and
                        // AliquotaCofins belong to this product unless the lookup returned null.
                        CarredaDadosTipoPisCofins(_saidaItens.tipo_pis_cofins_id);
                        _saidaItens.aliquota_pis = AliquotaPis;
                        _saidaItens.aliquota_cofins = AliquotaCofins;

                        // COFINS and PIS each use the full operation value as base, and only when
                        // their rate is above zero; otherwise base and value stay 0.
                        if (AliquotaCofins > 0)
                        {
                            _saidaItens.base_cofins = _valorOperacao - _saidaItens.valor_desconto + _saidaItens.valor_despesas;

                            _saidaItens.valor_cofins = UteisForms.calculaValor(_saidaItens.base_cofins, AliquotaCofins);
                        }

                        if (AliquotaPis > 0)
                        {
                            _saidaItens.base_pis = _valorOperacao - _saidaItens.valor_desconto + _saidaItens.valor_despesas;

                            _saidaItens.valor_pis = UteisForms.calculaValor(_saidaItens.base_pis, AliquotaPis);
                        }
                        _saidaItens.percentual_mva = 0;
                        _saidaItens.aliquota_icms_st_credito = 0;
                        _saidaItens.aliquota_icms_st_debito = 0;
                        _saidaItens.percentual_mva = 0;
                        _saidaItens.aliquota_iss = 0;
                        _saidaItens.aliquota_simples_nacional = 0;
                        _saidaItens.base_calc_icms_st = 0;

                        String CFOP = POJOS.ConfiguracaoSistema.cfop_baixa_insumos;
                        _saidaItens.cfop = CFOP;
                        _saidaItens.cst_pis_cofins = UteisForms.LocalizaCstPISCOFINS(_produto.ProdutoCusto.tipo_piscofins_id);
                        _saidaItens.cod_natureza_receita = _produto.ProdutoCusto.cod_natureza_receita;
                        // Stock location comes from the output setting in configuration.
                        _saidaItens.local_estoque_id = POJOS.ConfiguracaoSistema.IdLocalEstoqueSaida;
                        _saidaItens.data_validade = null;
                        _saidaItens.consolida_estoque = "S";

                        _saidaItens.quantidade_anterior = 0;

                        _saidaItens.tipo_ipi_id = 0;
                        _saidaItens.enquadramento_ipi = 0;

                        _saidaItens.valor_custo = _produto.ProdutoCusto.custo_fornecedor2;
                        _saidaItens.custo_final = _produto.ProdutoCusto.custo_final;

                        _saidaItens.numero_item = numero_item;

                        // Inserted within the shared tran using the DAO created by the note
                        // generator.
                        rmNfSaidaItensDAO.InserirRegistro(_saidaItens, tran);

                        numero_item++;
                    }

                }

            }
            catch (Exception exc)
            {
                Resp = false;
                throw exc;
            }
            return Resp;
        }

        /// <summary>
        /// Writes one invoice item per row of the finished-items grid, read by the column names
        /// produto_id and quantidade. Price is the product's custo_fornecedor2, so the operation
        /// value is that cost × quantity. Taxes follow the same rules as
        /// SalvarRegistroSaidaItemInsumo, with the production-entry CFOP, and items are numbered
        /// from 1 in grid order.
        /// </summary>
        private Boolean SalvarRegistroEntradaProdutoAcabado()
        {

            Boolean Resp = true;
            try
            {

                ArrayList DtsForcaVendasCab = CarregaDados();

                using (SqlConnection conn_TRAN = new ConexaoSql().Open())
                {

                    NfEntradaItensDAO rmDao = new NfEntradaItensDAO(conn_TRAN);
                    int numero_item = 1;

                    foreach (DataGridViewRow Registro in gridProducaoItem.Rows)
                    {
                        Object produto_id = Registro.Cells["produto_id"].Value;
                        Object quantidade = Registro.Cells["quantidade"].Value;

                        NfSaidaItens _saidaItens = new NfSaidaItens();
                        _saidaItens.cst = "000";
                        _saidaItens.orig_N11 = "0";
                        _saidaItens.gerou_nota = "N";

                        _saidaItens.nf_saida_id = IdNotaSaida;
                        _saidaItens.produto_id = Convert.ToInt32(produto_id.ToString());
                        POJOS.Produto _produto = UteisForms.LocalizaDadosProduto(_saidaItens.produto_id);
                        UteisForms.LocalizaCST_ICMS(_produto.ProdutoCusto.aliquota_ecf_id);
                        CarredaDadosTipoPisCofins(_produto.ProdutoCusto.tipo_piscofins_id);

                        _saidaItens.unidademedida_id = _produto.unidade_medida_id;
                        _saidaItens.quantidade = Convert.ToDecimal(quantidade.ToString());
                        _saidaItens.preco_venda = _produto.ProdutoCusto.custo_fornecedor2;

                        // E.g. a cost of 12.50 and 4 units give 50.00 as item total and tax base.
                        Decimal _valorOperacao = _saidaItens.preco_venda * _saidaItens.quantidade;
                        _saidaItens.valor_total = _valorOperacao;

                        _saidaItens.valor_frete = 0;
                        _saidaItens.valor_ipi = 0;
                        _saidaItens.valor_seguro = 0;
                        decimal _aliquotaIcms = produtoBll.CarregaAliquotaIcms(_produto.ProdutoCusto.aliquota_ecf_id);
                        _saidaItens.aliquota_icms_debito = _aliquotaIcms;

                        _saidaItens.valor_iss = 0;
                        _saidaItens.valor_icms_st = 0;
                        _saidaItens.valor_simples_nacional = 0;
                        _saidaItens.percentual_frete = 0;
                        _saidaItens.percentual_ipi = 0;
                        _saidaItens.percentual_despesas = 0;
                        _saidaItens.percentual_seguro = 0;
                        _saidaItens.percentual_desconto = 0;
                        _saidaItens.valor_desconto = 0;
                        _saidaItens.valor_despesas = 0;
                        _saidaItens.base_calc_icms = 0;
                        _saidaItens.valor_icms = 0;

                        if (_aliquotaIcms > 0)
                        {
                            _saidaItens.reducao_base_caulculo = _produto.reducao_base_saida;

                            _saidaItens.base_calc_icms = _valorOperacao - _saidaItens.valor_desconto + _saidaItens.valor_despesas;

                            if (_saidaItens.reducao_base_caulculo > 0)
                            {
                                _saidaItens.base_calc_icms = _saidaItens.base_calc_icms - (_saidaItens.base_calc_icms * (_saidaItens.reducao_base_caulculo) / 100);
                            }
                            _saidaItens.valor_icms = UteisForms.calculaValor(_saidaItens.base_calc_icms, _aliquotaIcms);
                        }

                        _saidaItens.base_cofins = 0;
                        _saidaItens.valor_cofins = 0;
                        _saidaItens.base_pis = 0;
                        _saidaItens.valor_pis = 0;

                        _saidaItens.tipo_pis_cofins_id = _produto.ProdutoCusto.tipo_piscofins_id;
                        CarredaDadosTipoPisCofins(_saidaItens.tipo_pis_cofins_id);
                        _saidaItens.aliquota_pis = AliquotaPis;
                        _saidaItens.aliquota_cofins = AliquotaCofins;

                        if (AliquotaCofins > 0)
                        {
                            _saidaItens.base_cofins = _valorOperacao - _saidaItens.valor_desconto + _saidaItens.valor_despesas;

                            _saidaItens.valor_cofins = UteisForms.calculaValor(_saidaItens.base_cofins, AliquotaCofins);
                        }

                        if (AliquotaPis > 0)
                        {
                            _saidaItens.base_pis = _valorOperacao - _saidaItens.valor_desconto + _saidaItens.valor_despesas;

                            _saidaItens.valor_pis = UteisForms.calculaValor(_saidaItens.base_pis, AliquotaPis);
                        }
                        _saidaItens.percentual_mva = 0;
                        _saidaItens.aliquota_icms_st_credito = 0;
                        _saidaItens.aliquota_icms_st_debito = 0;
                        _saidaItens.percentual_mva = 0;
                        _saidaItens.aliquota_iss = 0;
                        _saidaItens.aliquota_simples_nacional = 0;
                        _saidaItens.base_calc_icms_st = 0;

                        String CFOP = POJOS.ConfiguracaoSistema.cfop_entrada_producao;
                        _saidaItens.cfop = CFOP;
                        _saidaItens.cst_pis_cofins = UteisForms.LocalizaCstPISCOFINS(_produto.ProdutoCusto.tipo_piscofins_id);
                        _saidaItens.cod_natureza_receita = _produto.ProdutoCusto.cod_natureza_receita;
                        _saidaItens.local_estoque_id = POJOS.ConfiguracaoSistema.IdLocalEstoqueSaida;
                        _saidaItens.data_validade = null;
                        _saidaItens.consolida_estoque = "S";

                        _saidaItens.quantidade_anterior = 0;

                        _saidaItens.tipo_ipi_id = 0;
                        _saidaItens.enquadramento_ipi = 0;

                        _saidaItens.valor_custo = _produto.ProdutoCusto.custo_fornecedor2;
                        _saidaItens.custo_final = _produto.ProdutoCusto.custo_final;

                        _saidaItens.numero_item = numero_item;

                        rmNfSaidaItensDAO.InserirRegistro(_saidaItens, tran);

                        numero_item++;
                    }

                }

            }
            catch (Exception exc)
            {
                Resp = false;
                throw exc;
            }
            return Resp;
        }

        /// <summary>
        /// Recomputes the header totals of invoice _idnf from its items. TotaisNfSaida returns an
        /// ArrayList read by fixed positions, so the index order must match that query. The note
        /// value is products minus discount plus frete, IPI, expenses, insurance, ICMS ST and FCP
        /// ST, e.g. 100 − 10 + 5 IPI + 3 ST = 98. Errors are logged to the error file and rethrown.
        /// </summary>
        public void AtualizaCabecalho(Int32 _idnf)
        {
            try
            {
                ArrayList _dadosTotais = new ArrayList();
                _dadosTotais = rmNfSaidaDAO.TotaisNfSaida(tran, _idnf);

                NfSaida nf = new NfSaida();
                nf.valor_produtos = Convert.ToDecimal(_dadosTotais[0].ToString());
                nf.valor_desconto = Convert.ToDecimal(_dadosTotais[1].ToString());
                nf.base_icms = Convert.ToDecimal(_dadosTotais[8].ToString());
                nf.valor_icms = Convert.ToDecimal(_dadosTotais[2].ToString());
                nf.valor_despesas = Convert.ToDecimal(_dadosTotais[7].ToString());
                nf.valor_frete = Convert.ToDecimal(_dadosTotais[11].ToString());
                nf.valor_ipi = Convert.ToDecimal(_dadosTotais[12].ToString());
                nf.valor_seguro = Convert.ToDecimal(_dadosTotais[6].ToString());
                nf.base_icms_st = Convert.ToDecimal(_dadosTotais[14].ToString());
                nf.valor_icms_st = Convert.ToDecimal(_dadosTotais[13].ToString());

                nf.base_cofins = Convert.ToDecimal(_dadosTotais[10].ToString());
                nf.valor_cofins = Convert.ToDecimal(_dadosTotais[4].ToString());
                nf.base_pis = Convert.ToDecimal(_dadosTotais[9].ToString());
                nf.valor_pis = Convert.ToDecimal(_dadosTotais[3].ToString());

                Decimal _valorProd = nf.valor_produtos - nf.valor_desconto;
                nf.valor_fcp_st = Convert.ToDecimal(_dadosTotais[18].ToString());

                Decimal _valorFrete = nf.valor_frete + nf.valor_ipi + nf.valor_despesas + nf.valor_seguro + nf.valor_icms_st + nf.valor_fcp_st;

                nf.ICMSUFDest = Convert.ToDecimal(_dadosTotais[16].ToString());
                nf.ICMSUFRemet = Convert.ToDecimal(_dadosTotais[15].ToString());
                nf.FCPUFDest = Convert.ToDecimal(_dadosTotais[17].ToString());
                nf.valor_fcp = Convert.ToDecimal(_dadosTotais[19].ToString());

                nf.valor_nf = _valorProd + _valorFrete;

                nf.data_ultima_alteracao = UteisForms.DataServidor();
                nf.usuario_cadastro_id = POJOS.ConfigFrenteCaixa.IdOperador;
                nf.nf_saida_id = _idnf;
                nf.observacao = "";
                nf.valor_desconto_digitado = 0;
                nf.valor_frete_digitado = 0;
                nf.valor_despesas_digitado = 0;
                nf.valor_fcp = 0;


                rmNfSaidaDAO.AtualizaTotaisSaida(nf, tran);
            }
            catch (Exception e)
            {
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", "atualizaCabecalho ", e.Message);
                throw e;
            }
        }



        #region [SalvarRegistro]
        /// <summary>
        /// Inserts an invoice header for the company as its own recipient, model 55, with the
        /// company's series, a number taken from retornaNumeroNota within tran, server dates,
        /// status "A", freight type "9" and every amount at 0. The natureza text must be numeric,
        /// as it is converted to the nature id. The DAO fills nf_saida_id, which is kept in
        /// IdNotaSaida for the item writers and AtualizaCabecalho.
        /// </summary>
        private Boolean SalvarRegistroSaida(String natureza)
        {

            Boolean Resp = true;
            try
            {
                int vendedor_id = 0;
                int pessoa_id = 0;
                int IdNatureza = 0;
                String _tipo_frete = "";
                String _CPFCNPJ = UteisEmpresa.Cnpj;

                pessoa_id = IdPessoaEmitenteNota;

                IdNatureza = Convert.ToInt32(natureza);

                NfSaida _nfsaida = new NfSaida();
                _nfsaida.modelo_importado = "";
                _nfsaida.lista_notas_importada = "";
                _nfsaida.observacao = "";

                _nfsaida.vendedor_id = vendedor_id;
                _nfsaida.pessoa_id = pessoa_id;
                _nfsaida.natureza_operacao_id = IdNatureza;
                _nfsaida.modelo = "55";
                _nfsaida.serie = UteisEmpresa.Serie;
                _nfsaida.subserie = "";
                // The number is read inside the same transaction that inserts the header.
                _nfsaida.numero_nota = rmNfSaidaDAO.retornaNumeroNota(UteisEmpresa.IdEmpresa, _nfsaida.serie, "", "55", tran);
                _nfsaida.data_saida = UteisForms.DataServidor();
                _nfsaida.data_emissao = UteisForms.DataServidor();

                _nfsaida.observacao = "";
                _nfsaida.chavenfe = "";
                _nfsaida.base_icms = 0;
                _nfsaida.base_pis = 0;
                _nfsaida.base_cofins = 0;
                _nfsaida.valor_icms = 0;
                _nfsaida.valor_icms_st = 0;
                _nfsaida.valor_cofins = 0;
                _nfsaida.valor_pis = 0;
                _nfsaida.valor_iss = 0;
                _nfsaida.valor_frete = 0;
                _nfsaida.valor_despesas = 0;
                _nfsaida.valor_ipi = 0;
                _nfsaida.valor_seguro = 0;
                _nfsaida.valor_desconto = 0;
                _nfsaida.valor_produtos = 0;
                _nfsaida.valor_nf = 0;
                _nfsaida.valor_diferenca = 0;
                _nfsaida.ipi_naoincluso_baseicms = "N";
                _nfsaida.frete_naoincluso_baseicms = "N";
                _nfsaida.despesa_naoincluso_baseicms = "N";
                _nfsaida.seguro_naoincluso_baseicms = "N";
                _nfsaida.status_sefaz = 0;
                _nfsaida.recibo_sefaz = "";
                _nfsaida.protocolo_sefaz = "";
                _nfsaida.tpEmis = POJOS.ConfiguracaoSistema.TipoEmissaoNFe;
                _nfsaida.finNFe = "1";
                _nfsaida.indFinal = "0";
                _nfsaida.dhCont = "";
                _nfsaida.xJust = "";
                _nfsaida.indPres = "";
                _nfsaida.nf_importada = "N";
                _nfsaida.status_nf_saida = "A";
                _nfsaida.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                _nfsaida.empresa_id = UteisEmpresa.IdEmpresa;
                _nfsaida.valor_desconto_digitado = 0;
                _nfsaida.valor_seguro_digitado = 0;
                _nfsaida.valor_frete_digitado = 0;
                _nfsaida.valor_despesas_digitado = 0;
                _nfsaida.FCPUFDest = 0;
                _nfsaida.ICMSUFDest = 0;
                _nfsaida.ICMSUFRemet = 0;
                _nfsaida.terminal_id = 0;
                _nfsaida.cpfcnpj = _CPFCNPJ;

                _tipo_frete = "9";

                _nfsaida.tipo_frete = _tipo_frete;
                _nfsaida.nome_pessoa = UteisEmpresa.RazaoSocial;
                _nfsaida.xml_cancelamento = "";
                _nfsaida.xml_envio = "";
                _nfsaida.xml_retorno = "";

                rmNfSaidaDAO.InserirRegistro(_nfsaida, tran);
                Resp = true;
                IdNotaSaida = _nfsaida.nf_saida_id;

            }
            catch (Exception exc)
            {
                Resp = false;
                throw exc;
            }
            return Resp;
        }
        #endregion

        /// <summary>
        /// Loads a PIS/COFINS type and stores its output CST and both rates in shared fields. A
        /// null result leaves the previous values unchanged; errors are shown and not rethrown, so
        /// the calling loop continues with whatever rates were set before.
        /// </summary>
        private void CarredaDadosTipoPisCofins(int IdTipoPisCofins)
        {
            try
            {
                TipoPisCofins Ret = new TipoPisCofins();
                Ret = produtoBll.LocalizarRegistroTipoPisCofins(IdTipoPisCofins.ToString());
                if (Ret != null)
                {
                    cst_saida_pis_cofins = Ret.cod_cst_saida;
                    AliquotaPis = Ret.aliq_pis;
                    AliquotaCofins = Ret.aliq_cofins;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Deletes the selected input row by its id (column 0), passing its name (column 3) to the
        /// BLL; on success the input grid is reloaded for the finished item still selected in the
        /// items grid.
        /// </summary>
        private void ExcluirInsumo()
        {
            int IdProducaoItens = 0;
            string NomeProducaoItens = "";
            try
            {
                if (gridProducaoItemInsumos.RowCount > 0)
                {

                    IdProducaoItens = int.Parse(gridProducaoItemInsumos.CurrentRow.Cells[0].Value.ToString());
                    NomeProducaoItens = gridProducaoItemInsumos.CurrentRow.Cells[3].Value.ToString();
                    POJOS.ProducaoItemInsumos _Item = new POJOS.ProducaoItemInsumos();
                    _Item.producao_item_insumos_id = IdProducaoItens;
                    _Item.nome_produto = NomeProducaoItens;
                    if (bll.ExcluirInsumo(_Item, Name))
                    {
                        gridProducaoItemInsumos.DataSource = null;
                        CarregaItensInsumos();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// After confirmation, builds the input write-off invoice; all checks run inside
        /// GerarNotaSaida.
        /// </summary>
        private void btnGerarNFe_Click(object sender, EventArgs e)
        {
            DialogResult Resp = MessageBox.Show("Deseja Gerar NFe de Insumos ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (Resp == DialogResult.Yes)
            {
                GerarNotaSaida();
            }
        }

        /// <summary>
        /// After confirmation, builds the finished-product entry invoice; all checks run inside
        /// GerarNotaEntrada.
        /// </summary>
        private void btnGerarNFeEntrada_Click(object sender, EventArgs e)
        {
            DialogResult Resp = MessageBox.Show("Deseja Gerar NFe de Entrada de Produtos ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (Resp == DialogResult.Yes)
            {
                GerarNotaEntrada();
            }

        }
    }
}
