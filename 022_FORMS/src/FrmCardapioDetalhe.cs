using System;
using System.Windows.Forms;
using BLL;
using DAO;
using POJOS;
using UTEIS;

namespace FORMS
{
    /// <summary>
    /// Menu item record (opened from FrmCardapio with the id in Tag): its data, the products it
    /// consumes and the printers its orders go to. CardapioBll saves the item with both grids,
    /// reading their cells by column name.
    /// </summary>
    public partial class FrmCardapioDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private CardapioBll cardapioBll = new CardapioBll();

        public FrmCardapioDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        private void FrmCardapioDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("cardapio", this);
            ctl_grupo_id = UteisForms.carregaCombo(" SELECT grupo_id , nome_grupo FROM grupo (NOLOCK) ", ctl_grupo_id, "grupo_id", "nome_grupo");
            ctl_subgrupo_id = UteisForms.carregaCombo(" SELECT subgrupo_id , nome_subgrupo FROM subgrupo (NOLOCK) ", ctl_subgrupo_id, "subgrupo_id", "nome_subgrupo");
            ctl_categoria_id = UteisForms.carregaCombo(" SELECT categoria_id , nome_categoria FROM categoria (NOLOCK) ", ctl_categoria_id, "categoria_id", "nome_categoria");
            ctl_unidade_medida_id = UteisForms.carregaCombo(" SELECT unidade_medida_id , nome_unidade_medida FROM unidade_medida (NOLOCK) ", ctl_unidade_medida_id, "unidade_medida_id", "nome_unidade_medida");
            ctl_impressora_id = UteisForms.carregaCombo(" SELECT impressora_id , nome_impressora FROM impressora (NOLOCK) ", ctl_impressora_id, "impressora_id", "nome_impressora");
            string chave = this.Tag?.ToString() ?? "";
            if (chave != "")
                this.ctl_cardapio_id.Text = chave;
            else
                btnNovo_Click(null, null);
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            foreach (ComboBox combo in new[] { ctl_grupo_id, ctl_subgrupo_id, ctl_categoria_id, ctl_unidade_medida_id, ctl_tamanho })
                combo.SelectedIndex = -1;
            ctl_paga_comissao_guia.Checked = false;
            ctl_permite_alteracao_preco_venda.Checked = false;
            gridCardapioProduto.Rows.Clear();
            gridCardapioImpressora.Rows.Clear();
            this.ctl_cardapio_id.Enabled = false;
            this.ctl_nome_cardapio.Focus();
        }

        private void ctl_cardapio_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            try
            {
                Cardapio cardapio = cardapioBll.LocalizarRegistro(ctl_cardapio_id.Text);
                if (cardapio == null) return;
                ctl_ean.Text = cardapio.ean;
                ctl_nome_cardapio.Text = cardapio.nome_cardapio;
                ctl_grupo_id.SelectedValue = cardapio.grupo_id;
                ctl_subgrupo_id.SelectedValue = cardapio.subgrupo_id;
                ctl_categoria_id.SelectedValue = cardapio.categoria_id;
                ctl_unidade_medida_id.SelectedValue = cardapio.unidade_medida_id;
                ctl_tamanho.Text = cardapio.tamanho;
                ctl_preco_venda.Text = cardapio.preco_venda.ToString();
                ctl_comissao_guia.Text = cardapio.comissao_guia.ToString();
                ctl_comissao_garcon.Text = cardapio.comissao_garcon.ToString();
                ctl_paga_comissao_guia.Checked = cardapio.paga_comissao_guia == "S";
                ctl_permite_alteracao_preco_venda.Checked = cardapio.permite_alteracao_preco_venda == "S";

                gridCardapioProduto.Rows.Clear();
                foreach (CardapioProduto item in cardapioBll.CardapioProduto(cardapio.cardapio_id))
                    gridCardapioProduto.Rows.Add(item.produto_id, item.nome_produto, item.quantidade, item.preco_venda, item.pizza ?? "N", item.preco_venda_produto ?? "N");
                gridCardapioImpressora.Rows.Clear();
                foreach (CardapioImpressora item in cardapioBll.CardapioImpressora(cardapio.cardapio_id))
                    gridCardapioImpressora.Rows.Add(item.impressora_id, item.nome_impressora);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;
            try
            {
                Cardapio cardapio = new Cardapio();
                string operacao = "incluir";
                if (!string.IsNullOrEmpty(ctl_cardapio_id.Text))
                {
                    operacao = "alterar";
                    cardapio.cardapio_id = int.Parse(ctl_cardapio_id.Text);
                    cardapio.data_ultima_alteracao = UteisForms.DataServidor();
                    cardapio.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                }
                cardapio.ean = ctl_ean.Text;
                cardapio.nome_cardapio = ctl_nome_cardapio.Text;
                cardapio.grupo_id = Convert.ToInt32(ctl_grupo_id.SelectedValue);
                cardapio.subgrupo_id = Convert.ToInt32(ctl_subgrupo_id.SelectedValue);
                cardapio.categoria_id = Convert.ToInt32(ctl_categoria_id.SelectedValue);
                cardapio.unidade_medida_id = Convert.ToInt32(ctl_unidade_medida_id.SelectedValue);
                cardapio.tamanho = ctl_tamanho.Text;
                cardapio.preco_venda = ctl_preco_venda.Value;
                cardapio.comissao_guia = ctl_comissao_guia.Value;
                cardapio.comissao_garcon = ctl_comissao_garcon.Value;
                cardapio.paga_comissao_guia = ctl_paga_comissao_guia.Checked ? "S" : "N";
                cardapio.permite_alteracao_preco_venda = ctl_permite_alteracao_preco_venda.Checked ? "S" : "N";
                cardapio.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                MsgErroException.MensagemException = "";
                if (cardapioBll.SalvarRegistro(cardapio, gridCardapioProduto, gridCardapioImpressora, operacao, this, this.Name))
                    btnNovo_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(MsgErroException.MensagemException + "\n" + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_cardapio_id.Text == "") return;
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_cardapio_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    if (cardapioBll.ExcluirRegistro(new Cardapio { cardapio_id = Convert.ToInt32(ctl_cardapio_id.Text) }, this.Name))
                        btnNovo_Click(null, null);
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>A new product row: the product code, quantity and price are typed in its cells.</summary>
        private void btnAdicionarProduto_Click(object sender, EventArgs e)
        {
            gridCardapioProduto.Rows.Add(0, "", 1m, 0m, "N", "N");
        }

        private void btnRemoverProduto_Click(object sender, EventArgs e)
        {
            if (gridCardapioProduto.CurrentRow != null)
                gridCardapioProduto.Rows.Remove(gridCardapioProduto.CurrentRow);
        }

        private void btnAdicionarImpressora_Click(object sender, EventArgs e)
        {
            if (ctl_impressora_id.SelectedValue == null) return;
            gridCardapioImpressora.Rows.Add(ctl_impressora_id.SelectedValue, ctl_impressora_id.Text);
        }

        private void btnRemoverImpressora_Click(object sender, EventArgs e)
        {
            if (gridCardapioImpressora.CurrentRow != null)
                gridCardapioImpressora.Rows.Remove(gridCardapioImpressora.CurrentRow);
        }
    }
}
