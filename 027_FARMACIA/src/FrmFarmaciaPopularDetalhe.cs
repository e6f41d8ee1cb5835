/*
 * Edits one prescription on two levels, header and items. Any change to the id box's text reloads
 * the header and rebuilds the item grid through CarregaItens. _farmacia_popular_itens_id tells
 * whether the item fields hold a new medicine (0) or one taken from the grid, and it picks
 * "incluir" or "alterar" for the item in SalvaNota. Each save first validates the header through
 * Cabecalho. After a first save the new id is written back into the id box, so the screen reloads
 * from the database. Errors are shown preferring the text the data layer leaves in
 * DAO.MsgErroException.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace FARMACIA
{
    /// <summary>
    /// One Farmácia Popular prescription: the header (prescription date, customer CPF, prescriber
    /// CRM and its UF, seller) and its medicines. A medicine is looked up by product id among the
    /// products marked for the programme (FarmaciaPopularBll.LocalizarRegistroMedicamento), and
    /// Incluir Item saves it with the prescribed and requested quantities: on a new prescription
    /// together with the header in one transaction (SalvaNota "incluir"), later on its own. A row
    /// of the list is loaded back to change it or to delete it (Excluir Item). Salvar changes the
    /// header of a saved prescription; Excluir removes the prescription and its items.
    /// </summary>
    public partial class FrmFarmaciaPopularDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// The single business object used by every lookup and save on this screen.
        /// </summary>
        FarmaciaPopularBll Bll = new FarmaciaPopularBll();

        /// <summary>Screen name the permissions are granted under (the menu's).</summary>
        const string NomeTela = "FrmFarmaciaPopular";

        /// <summary>
        /// Item id of the medicine being edited. A double-click on the grid sets it, and LimparItem
        /// resets it to 0 on Novo and on every reload of the items.
        /// </summary>
        private int _farmacia_popular_itens_id = 0;

        public FrmFarmaciaPopularDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        /// <summary>
        /// An id passed in Tag is written to the id box, whose TextChanged loads the record;
        /// without one the screen starts blank.
        /// </summary>
        private void FrmFarmaciaPopularDetalhe_Load(object sender, EventArgs e)
        {
            string id = Tag?.ToString() ?? "";
            if (id != "")
                ctl_farmacia_popular_id.Text = id;
            else
                btnNovo_Click(null, null);
        }

        /// <summary>
        /// Clears the header and the items and proposes the server's current date as the
        /// prescription date.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            gridItens.Rows.Clear();
            LimparItem();
            ctl_data_prescricao.Text = UteisForms.DataServidor().ToShortDateString();
        }

        /// <summary>
        /// Resets the item fields to a new medicine, with price and quantities at zero.
        /// </summary>
        private void LimparItem()
        {
            _farmacia_popular_itens_id = 0;
            ctl_produto_id.Text = "";
            txt_nome_produto.Text = "";
            txt_ean_principal.Text = "";
            ctl_preco_venda.Text = "0";
            ctl_quantidade_prescrita.Text = "0";
            ctl_quantidade_solicitada.Text = "0";
        }

        /// <summary>
        /// Runs on every change of the id text, including each keystroke and the id written back
        /// after a save. An unknown id returns without touching the fields.
        /// </summary>
        private void ctl_farmacia_popular_id_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FarmaciaPopular oPojo = Bll.LocalizarRegistro(ctl_farmacia_popular_id.Text);
                if (oPojo == null) return;
                ctl_data_prescricao.Text = oPojo.data_prescricao?.ToShortDateString() ?? "";
                ctl_cpf.Text = oPojo.cpf;
                ctl_crm.Text = oPojo.crm;
                ctl_uf_crm.Text = oPojo.uf_crm;
                // A seller id of 0 is shown blank; Cabecalho turns a blank back into 0.
                ctl_vendedor_id.Text = oPojo.vendedor_id > 0 ? oPojo.vendedor_id.ToString() : "";
                CarregaItens(oPojo.farmacia_popular_id);
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>The prescription's medicines, each named through its product.</summary>
        private void CarregaItens(int id)
        {
            // The grid is emptied and the item fields reset, so no item from before stays
            // selected.
            gridItens.Rows.Clear();
            LimparItem();
            using (SqlConnection con = new ConexaoSql().Open())
            {
                // Reads every item row ordered by item id, then keeps this prescription's rows in
                // memory.
                var itens = new FarmaciaPopularItensDAO(con).TodosRegistros(" ORDER BY farmacia_popular_itens_id ").ToList().Where(i => i.farmacia_popular_id == id);
                foreach (FarmaciaPopularItens item in itens)
                {
                    // The name comes from the programme's medicine lookup; a product no longer
                    // found there is listed with an empty name.
                    FarmaciaPopularItens medicamento = Bll.LocalizarRegistroMedicamento(item.produto_id.ToString());
                    // gridItens_CellDoubleClick and btn_excluir_item_Click read cells by index and
                    // rely on this column order: item id, product id, name, price, prescribed,
                    // requested.
                    gridItens.Rows.Add(item.farmacia_popular_itens_id, item.produto_id, medicamento?.nome_produto ?? "",
                        item.preco_venda, item.quantidade_prescrita, item.quantidade_solicitada);
                }
            }
        }

        /// <summary>
        /// Looks up the medicine as the product id is typed. Name and EAN are cleared first, so a
        /// non-numeric or unknown id leaves them empty, and an empty name later blocks Incluir
        /// Item.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            txt_nome_produto.Text = "";
            txt_ean_principal.Text = "";
            if (!int.TryParse(ctl_produto_id.Text, out _)) return;
            try
            {
                FarmaciaPopularItens medicamento = Bll.LocalizarRegistroMedicamento(ctl_produto_id.Text);
                if (medicamento == null) return;
                txt_nome_produto.Text = medicamento.nome_produto;
                txt_ean_principal.Text = medicamento.ean_principal;
                // The catalogue price is proposed only for a new item; an item loaded from the
                // grid keeps its saved price.
                if (_farmacia_popular_itens_id == 0) ctl_preco_venda.Text = medicamento.preco_venda.ToString("N2");
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void gridItens_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the header row (index -1) is ignored.
            if (e.RowIndex < 0) return;
            DataGridViewRow linha = gridItens.Rows[e.RowIndex];
            // Set before the product id, so the lookup fired by the next line treats the fields as
            // an existing item and leaves the price alone.
            _farmacia_popular_itens_id = Convert.ToInt32(linha.Cells[0].Value);
            ctl_produto_id.Text = linha.Cells[1].Value.ToString();
            ctl_preco_venda.Text = Convert.ToDecimal(linha.Cells[3].Value).ToString("N2");
            ctl_quantidade_prescrita.Text = Convert.ToDecimal(linha.Cells[4].Value).ToString("N2");
            ctl_quantidade_solicitada.Text = Convert.ToDecimal(linha.Cells[5].Value).ToString("N2");
        }

        /// <summary>The header as typed; null (after telling why) when a field is missing or wrong.</summary>
        private FarmaciaPopular Cabecalho()
        {
            string erro = null;
            // The checks run in order and only the first failure is reported. The CPF must pass
            // ValidaCpfCnpj and also have exactly 11 digits once punctuation is stripped. The CRM
            // must not be blank, and the UF must be exactly two characters after trimming.
            if (!UteisForms.IsDate(ctl_data_prescricao.Text)) erro = "Data da prescrição inválida!";
            else if (!UteisForms.ValidaCpfCnpj(ctl_cpf.Text) || UteisForms.SoNumeros(ctl_cpf.Text).Length != 11) erro = "CPF inválido!";
            else if (ctl_crm.Text.Trim() == "") erro = "Informe o CRM do prescritor!";
            else if (ctl_uf_crm.Text.Trim().Length != 2) erro = "Informe a UF do CRM!";
            if (erro != null)
            {
                MessageBox.Show(erro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            FarmaciaPopular oPojo = new FarmaciaPopular();
            // A blank id leaves farmacia_popular_id unset; btn_incluir_item_Click compares it with
            // 0 to decide on "incluir".
            if (ctl_farmacia_popular_id.Text != "") oPojo.farmacia_popular_id = Convert.ToInt32(ctl_farmacia_popular_id.Text);
            oPojo.empresa_id = UteisEmpresa.IdEmpresa;
            oPojo.data_prescricao = Convert.ToDateTime(ctl_data_prescricao.Text);
            // Stored as digits only, without the mask's punctuation.
            oPojo.cpf = UteisForms.SoNumeros(ctl_cpf.Text);
            oPojo.crm = ctl_crm.Text.Trim();
            oPojo.uf_crm = ctl_uf_crm.Text.Trim().ToUpper();
            // A blank or non-numeric seller becomes 0.
            int.TryParse(ctl_vendedor_id.Text, out int vendedor);
            oPojo.vendedor_id = vendedor;
            oPojo.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
            oPojo.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
            return oPojo;
        }

        /// <summary>Saves the medicine typed (new or loaded from the list), with the header when the prescription is new.</summary>
        private void btn_incluir_item_Click(object sender, EventArgs e)
        {
            // The header is validated even when only an item changes, because SalvaNota always
            // receives it.
            FarmaciaPopular oPojo = Cabecalho();
            if (oPojo == null) return;
            // An empty name means the last product lookup found nothing.
            if (txt_nome_produto.Text == "")
            {
                MessageBox.Show("Medicamento não encontrado na Farmácia Popular!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (ctl_quantidade_solicitada.Value <= 0)
            {
                MessageBox.Show("Informe a quantidade solicitada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            FarmaciaPopularItens item = new FarmaciaPopularItens();
            item.farmacia_popular_itens_id = _farmacia_popular_itens_id;
            item.produto_id = Convert.ToInt32(ctl_produto_id.Text);
            item.preco_venda = ctl_preco_venda.Value;
            item.quantidade_prescrita = ctl_quantidade_prescrita.Value;
            item.quantidade_solicitada = ctl_quantidade_solicitada.Value;
            try
            {
                // Reset, so a message left by an earlier call is not shown with this error.
                DAO.MsgErroException.MensagemException = "";
                // The header's action follows its id and the item's action follows
                // _farmacia_popular_itens_id. A first medicine on a blank screen goes as
                // "incluir"/"incluir"; a grid row edited on a saved prescription goes as
                // "alterar"/"alterar".
                string acao = oPojo.farmacia_popular_id == 0 ? "incluir" : "alterar";
                if (Bll.SalvaNota(oPojo, item, acao, _farmacia_popular_itens_id == 0 ? "incluir" : "alterar", NomeTela, "I"))
                {
                    // On inclusion, the id read from oPojo after SalvaNota goes to the id box,
                    // whose TextChanged reloads the header and the items. For an existing
                    // prescription the items are reloaded directly, which also resets the item
                    // fields.
                    if (acao == "incluir") ctl_farmacia_popular_id.Text = oPojo.farmacia_popular_id.ToString();
                    else CarregaItens(oPojo.farmacia_popular_id);
                }
            }
            catch (Exception Err)
            {
                // The exception's own text is added only when the data layer left no message.
                string Complemento = DAO.MsgErroException.MensagemException == "" ? Err.Message : "";
                MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + Complemento, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btn_excluir_item_Click(object sender, EventArgs e)
        {
            // Deletes the grid's current row, not the item shown in the edit fields.
            if (gridItens.CurrentRow == null) return;
            DataGridViewRow linha = gridItens.CurrentRow;
            if (MessageBox.Show("Confirma a exclusão do medicamento " + linha.Cells[2].Value + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                FarmaciaPopularItens item = new FarmaciaPopularItens();
                item.farmacia_popular_itens_id = Convert.ToInt32(linha.Cells[0].Value);
                // The prescription id comes from the id box; the medicine's name is sent along
                // with the two ids.
                item.farmacia_popular_id = Convert.ToInt32(ctl_farmacia_popular_id.Text);
                item.nome_produto = linha.Cells[2].Value.ToString();
                // The grid is rebuilt only when the deletion reports success.
                if (Bll.ExcluirRegistroItens(item, NomeTela)) CarregaItens(item.farmacia_popular_id);
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>Changes the header of a saved prescription; a new one is saved with its first medicine.</summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // A new prescription has no id until its first medicine is saved with it, so only a
            // saved one can be changed here.
            if (ctl_farmacia_popular_id.Text == "")
            {
                MessageBox.Show("Inclua o primeiro medicamento para gravar a prescrição!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            FarmaciaPopular oPojo = Cabecalho();
            if (oPojo == null) return;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                DAO.MsgErroException.MensagemException = "";
                // The alteration time comes from the server clock.
                oPojo.data_ultima_alteracao = UteisForms.DataServidor();
                if (Bll.AlterarCabecalho(oPojo, NomeTela))
                    MessageBox.Show("Registro gravado com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception Err)
            {
                string Complemento = DAO.MsgErroException.MensagemException == "" ? Err.Message : "";
                MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + Complemento, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Reads the record again from the database by id instead of building it from the fields,
        /// records the current user and, on success, clears the screen through btnNovo_Click.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_farmacia_popular_id.Text == "") return;
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_farmacia_popular_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                FarmaciaPopular oPojo = Bll.LocalizarRegistro(ctl_farmacia_popular_id.Text);
                if (oPojo == null) return;
                oPojo.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                if (Bll.ExcluirRegistro(oPojo, NomeTela)) btnNovo_Click(null, null);
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
