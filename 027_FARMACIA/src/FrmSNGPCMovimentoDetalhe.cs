/*
 * Loads, edits and deletes one controlled-medicine movement. Writing an id into
 * ctl_sngpc_movimento_id is what loads a record: its TextChanged calls LocalizarRegistro, which
 * fills every field. Filling the product and doctor ids then looks up their names, and the lot's
 * stock is recalculated. The sale ids of a loaded movement are kept in two fields and sent back
 * unchanged by Salvar; Novo resets them to 0. After a successful save the id is written back into
 * the id box, so the record is read again from the database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using FORMSPADRAO;
using UTEIS;
using POJOS;
using BLL;

namespace FARMACIA
{
    /// <summary>
    /// Detail of one controlled-medicine movement (sngpc_movimento): the sale recorded with its
    /// prescription, buyer and patient, or a write-off with its reason. Opened by
    /// FrmSNGPCMovimento with the movement id in Tag, or empty for a new entry. The lot's stock
    /// since the last inventory is shown beside the lot.
    /// </summary>
    public partial class FrmSNGPCMovimentoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Bll reads, saves and deletes movements and answers stock queries; bllProduto only
        /// resolves product names.
        /// </summary>
        SNGPCMovimentoBLL Bll = new SNGPCMovimentoBLL();
        ProdutoBll bllProduto = new ProdutoBll();

        /// <summary>Kept from the loaded record, so an edit leaves the sale it came from unchanged.</summary>
        private int _pre_venda_id = 0;
        /// <summary>
        /// Reset to 0 by btnNovo_Click, so a new entry carries no sale ids.
        /// </summary>
        private int _nf_saida_id = 0;

        public FrmSNGPCMovimentoDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        private void FrmSNGPCMovimentoDetalhe_Load(object sender, EventArgs e)
        {
            // Field settings for sngpc_movimento are applied before any record is loaded.
            UteisForms.configurarCampos("sngpc_movimento", this);
            string id = Tag?.ToString() ?? "";
            if (id != "")
                ctl_sngpc_movimento_id.Text = id;
            else
                btnNovo_Click(null, null);
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Blanks the fields, forgets the sale ids and the stock line, and proposes the server
            // date as the movement date.
            UteisForms.limparTextBoxes(this);
            _pre_venda_id = 0;
            _nf_saida_id = 0;
            lbl_estoque_lote.Text = "";
            ctl_data_movimento.Text = UteisForms.DataServidor().ToShortDateString();
        }

        private void ctl_sngpc_movimento_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while the record is read and goes back to "" only if the read finishes
            // without an exception. An unknown id also resets it, leaving the fields as they were.
            ctl_sngpc_movimento_id.Tag = "0";
            try
            {
                string id = ctl_sngpc_movimento_id.Text;
                SNGPC_Movimento oPojo = Bll.LocalizarRegistro(id);
                if (oPojo != null)
                {
                    _pre_venda_id = oPojo.pre_venda_id;
                    _nf_saida_id = oPojo.nf_saida_id;
                    ctl_pre_venda_id.Text = oPojo.pre_venda_id.ToString();
                    ctl_nf_saida_id.Text = oPojo.nf_saida_id.ToString();
                    // Writing the product id fires its name lookup; the stored name written next
                    // then replaces whatever that lookup put there.
                    ctl_produto_id.Text = oPojo.produto_id.ToString();
                    ctl_nome_produto.Text = oPojo.nome_produto;
                    ctl_lote.Text = oPojo.lote;
                    ctl_quantidade.Text = oPojo.quantidade.ToString();
                    ctl_data_movimento.Text = oPojo.data_movimento?.ToShortDateString() ?? "";
                    ctl_motivo_baixa.Text = oPojo.motivo_baixa;
                    ctl_tipo_receituario.Text = oPojo.tipo_receituario;
                    ctl_numeracao_notificacao.Text = oPojo.numeracao_notificacao;
                    ctl_data_prescricao.Text = oPojo.data_prescricao?.ToShortDateString() ?? "";
                    // A doctor id or age of 0 is shown blank, and btnSalvar_Click turns blanks
                    // back into 0. Writing the doctor id also fires the lookup of the doctor's
                    // name.
                    ctl_medico_id.Text = oPojo.medico_id > 0 ? oPojo.medico_id.ToString() : "";
                    ctl_nome_comprador.Text = oPojo.nome_comprador;
                    ctl_tipo_documento.Text = oPojo.tipo_documento;
                    ctl_numero_documento.Text = oPojo.numero_documento;
                    ctl_orgao_expedidor.Text = oPojo.orgao_expedidor;
                    ctl_uf_documento.Text = oPojo.uf_documento;
                    ctl_tipo_uso.Text = oPojo.tipo_uso;
                    ctl_nome_paciente.Text = oPojo.nome_paciente;
                    ctl_idade.Text = oPojo.idade > 0 ? oPojo.idade.ToString() : "";
                    ctl_sexo.Text = oPojo.sexo;
                    ctl_cid.Text = oPojo.cid;
                    // Called after both product and lot are filled, since the stock needs both.
                    MostraEstoqueLote();
                }
                ctl_sngpc_movimento_id.Tag = "";
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            // An empty id returns without clearing the name.
            if (ctl_produto_id.Text == "") return;
            try
            {
                Produto oProduto = bllProduto.LocalizarRegistro(ctl_produto_id.Text, "produto_id", UteisEmpresa.IdEmpresa, false);
                // An unknown product blanks the name.
                ctl_nome_produto.Text = oProduto != null ? oProduto.nome_produto : "";
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ctl_nome_produto_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 opens the product search; any other key is left to the text box.
            if (e.KeyCode != Keys.F2) return;
            Hashtable cab = new Hashtable();
            cab.Add("Código", "produto_id");
            cab.Add("Descrição", "nome_produto");
            List<FormataColunaDataGrid> colunas = new List<FormataColunaDataGrid>();
            colunas.Add(new FormataColunaDataGrid { NomeColuna = "Id", TamanhoColuna = "90", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "", AlinharColuna = "X" });
            colunas.Add(new FormataColunaDataGrid { NomeColuna = "Descrição", TamanhoColuna = "400", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "", AlinharColuna = "" });
            // Only controlled products (produto_anvisa = 'S') are offered, as in the inventory.
            string sSql = " SELECT produto_id , nome_produto FROM produto (NOLOCK) WHERE produto_anvisa = 'S' ";
            // The Hashtable maps each header shown in the search to its column, and the query
            // offers only products with produto_anvisa = 'S'.
            FrmPesquisaPadrao consulta = new FrmPesquisaPadrao("FrmSNGPCMovimentoDetalhe", "detalhe", cab, ctl_nome_produto.Text, "Código Produto", "produto", colunas, sSql, "Descrição", "nome_produto", 0, "R", "", true);
            consulta.ShowDialog();
            // The code the search leaves in CodigoSelecionado goes into the product id, which
            // fires its name lookup; focus then moves to the lot.
            ctl_produto_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_lote.Focus();
        }

        private void ctl_medico_id_TextChanged(object sender, EventArgs e)
        {
            // Cleared first, so an unknown doctor shows no name.
            txt_nome_medico.Text = "";
            if (ctl_medico_id.Text == "") return;
            try
            {
                Medico oMedico = new MedicoBll().LocalizarRegistro(ctl_medico_id.Text);
                if (oMedico != null) txt_nome_medico.Text = oMedico.nome_medico;
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ctl_lote_Leave(object sender, EventArgs e)
        {
            // Leaving the lot recalculates the stock for whatever lot was typed.
            MostraEstoqueLote();
        }

        /// <summary>
        /// Stock of the product's lot counted from the last inventory date (SNGPCMovimentoBLL.
        /// RetornaEstoque); blank while there is no product, lot or inventory.
        /// </summary>
        private void MostraEstoqueLote()
        {
            lbl_estoque_lote.Text = "";
            // A non-numeric product or an empty lot shows no stock line.
            if (!int.TryParse(ctl_produto_id.Text, out int produto) || ctl_lote.Text == "") return;
            try
            {
                DateTime? inventario = Bll.RetornaUltimaDataInventario();
                // Without any inventory date there is no starting point, so nothing is shown.
                if (inventario == null) return;
                // Shown with two decimals in the current culture's number format.
                lbl_estoque_lote.Text = "Estoque do lote: " + Bll.RetornaEstoque(produto, ctl_lote.Text, inventario.Value).ToString("N2");
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Only the movement date is checked before the confirmation; other bad values fail
            // during conversion inside the try.
            if (!UteisForms.IsDate(ctl_data_movimento.Text))
            {
                MessageBox.Show("Data do movimento inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                SNGPC_Movimento oPojo = new SNGPC_Movimento();
                string sTipoOperacao = "incluir";
                // A blank id means a new movement; otherwise the id is parsed and the save is an
                // alteration.
                if (!String.IsNullOrEmpty(ctl_sngpc_movimento_id.Text))
                {
                    sTipoOperacao = "alterar";
                    oPojo.sngpc_movimento_id = int.Parse(ctl_sngpc_movimento_id.Text);
                }
                // The sale ids come from the loaded record (0 for a new one), not from
                // ctl_pre_venda_id or ctl_nf_saida_id, so editing those boxes does not change the
                // link.
                oPojo.pre_venda_id = _pre_venda_id;
                oPojo.nf_saida_id = _nf_saida_id;
                // A blank or non-numeric product id makes Convert.ToInt32 throw; the catch shows
                // the message and nothing is saved.
                oPojo.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                oPojo.lote = ctl_lote.Text;
                oPojo.quantidade = ctl_quantidade.Value;
                oPojo.data_movimento = Convert.ToDateTime(ctl_data_movimento.Text);
                oPojo.motivo_baixa = ctl_motivo_baixa.Text;
                oPojo.tipo_receituario = ctl_tipo_receituario.Text;
                oPojo.numeracao_notificacao = ctl_numeracao_notificacao.Text;
                // A blank or invalid prescription date is left unset instead of being converted.
                if (UteisForms.IsDate(ctl_data_prescricao.Text)) oPojo.data_prescricao = Convert.ToDateTime(ctl_data_prescricao.Text);
                // A blank or non-numeric doctor id is sent as 0; the same applies to the age
                // below.
                int.TryParse(ctl_medico_id.Text, out int medico);
                oPojo.medico_id = medico;
                oPojo.nome_comprador = ctl_nome_comprador.Text;
                oPojo.tipo_documento = ctl_tipo_documento.Text;
                oPojo.numero_documento = ctl_numero_documento.Text;
                oPojo.orgao_expedidor = ctl_orgao_expedidor.Text;
                oPojo.uf_documento = ctl_uf_documento.Text;
                oPojo.tipo_uso = ctl_tipo_uso.Text;
                oPojo.nome_paciente = ctl_nome_paciente.Text;
                int.TryParse(ctl_idade.Text, out int idade);
                oPojo.idade = idade;
                oPojo.sexo = ctl_sexo.Text;
                oPojo.cid = ctl_cid.Text;
                oPojo.empresa_id = UteisEmpresa.IdEmpresa;
                // The current user is sent as creator on both inclusion and alteration.
                oPojo.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                // Cleared, so a failure shows only the message from this save.
                DAO.MsgErroException.MensagemException = "";
                if (Bll.SalvarRegistro(oPojo, sTipoOperacao, this, Name))
                    ctl_sngpc_movimento_id.Text = oPojo.sngpc_movimento_id.ToString();
            }
            catch (Exception Err)
            {
                string Complemento = DAO.MsgErroException.MensagemException == "" ? Err.Message : "";
                MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + Complemento, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_sngpc_movimento_id.Text == "") return;
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_sngpc_movimento_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                SNGPC_Movimento oPojo = new SNGPC_Movimento();
                // Only the movement id and the product id are sent for deletion; on success the
                // screen is cleared for a new entry.
                oPojo.sngpc_movimento_id = Convert.ToInt32(ctl_sngpc_movimento_id.Text);
                oPojo.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                if (Bll.ExcluirRegistro(oPojo, Name)) btnNovo_Click(null, null);
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
