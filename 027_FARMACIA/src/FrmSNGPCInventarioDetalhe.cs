/*
 * Edits one SNGPC inventory entry (a product, lot, quantity and inventory date) and stores it
 * through SNGPCInventarioBLL. When the form's Tag carries an id, writing it into the id box fires
 * LocalizarRegistro to load that entry; otherwise the form starts blank. Any change to the product
 * id box runs buscaProduto, whether the id is typed, set from an EAN lookup or returned by the F2
 * search. buscaProduto refills the three private fields that SalvarRegistro checks before it will
 * save. After a load, a new entry or a save, the last inventory date is fetched again and, when
 * one exists, the date box is locked to it.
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
    public partial class FrmSNGPCInventarioDetalhe : FrmCadPadraoDetalhes
    {
         //Variaveis privadas
        private string _classe_terapeutica = "";
        /// <summary>
        /// These hold the product's therapeutic class, MS registry and ANVISA flag as last set by
        /// buscaProduto or LocalizarRegistro; SalvarRegistro refuses to save while either string is
        /// empty or the flag is "N".
        /// </summary>
        private string _registro_ms = "";
        private string _produto_anvisa = "N";
        /// <summary>
        /// Last inventory date returned by the BLL; null means none was found, and the date box
        /// then stays editable.
        /// </summary>
        private DateTime? _data_inventario;

        //BLL
        SNGPCInventarioBLL Bll = new SNGPCInventarioBLL();
        ProdutoBll bllProduto = new ProdutoBll();

        #region --------------- Eventos da tela ---------------

        public FrmSNGPCInventarioDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            // Reloads the last inventory date into the form after it has been cleared.
            RetornaUltimaDataInventario();
        }

        private void FrmSNGPCInventarioDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("sngpc_inventario", this);
            _classe_terapeutica = "";
            _registro_ms = "";
            
            
            // A null Tag, or one whose text is empty, is treated as a new entry.
            string id = Tag?.ToString() ?? "";
            if (id != "")
            {
               // Setting the text fires ctl_sngpc_inventario_id_TextChanged, which loads the entry
               // through LocalizarRegistro.
               ctl_sngpc_inventario_id.Text = id;
            }
            else
            {
               btnNovo_Click(null, null);
            }
            // Runs on both paths, so whenever the BLL returns a date it replaces the date just
            // loaded from the stored entry.
            RetornaUltimaDataInventario();
        }

        private void ctl_sngpc_inventario_id_TextChanged(object sender, EventArgs e)
        {
            // Fires on every change to the id text, including the one made in
            // FrmSNGPCInventarioDetalhe_Load.
            LocalizarRegistro();
        }

        private void RetornaUltimaDataInventario()
        {
            try
            {
                _data_inventario = Bll.RetornaUltimaDataInventario();
                if (_data_inventario != null)
                {
                    ctl_data_inventario.Text = _data_inventario.ToString();
                    // Locking the box makes each new entry take the last inventory date instead of
                    // a typed one.
                    ctl_data_inventario.ReadOnly = true;
                }else
                     ctl_data_inventario.ReadOnly = false;
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs and is set to "" only when it finishes; if an
            // exception is thrown it stays "0".
            ctl_sngpc_inventario_id.Tag = "0";
            try
            {
                string sngpc_inventario_id = ctl_sngpc_inventario_id.Text;
               
                SNGPC_Inventario oPojo = null;

                // The boxes are cleared first, so no values from a previous entry remain when no
                // record is found.
                UteisForms.limparTextBoxes(this);

                oPojo = Bll.LocalizarRegistro(sngpc_inventario_id);

                if (oPojo != null)
                {
                   // Setting the product id fires ctl_produto_id_TextChanged, so buscaProduto runs
                   // here and fills the name and _produto_anvisa; the class and registry it sets
                   // are then overwritten with the values stored on the entry.
                   ctl_produto_id.Text = oPojo.produto_id.ToString();
                   ctl_lote.Text = oPojo.lote.ToString();
                   ctl_quantidade.Text = oPojo.quantidade.ToString();
                    _classe_terapeutica = oPojo.classe_terapeutica.ToString();
                    _registro_ms  = oPojo.registro_ms.ToString();
                    ctl_data_inventario.Text = oPojo.data_inventario.ToString();
                }

                //Libera campo Id
                ctl_sngpc_inventario_id.Tag = "";
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            // An empty id, as after clearing the form, skips the lookup, and the private fields
            // keep their previous values.
            if (ctl_produto_id.Text != "")
            {
               buscaProduto(ctl_produto_id.Text);
            }
        }

        
        private void buscaProduto(string IdProduto)
        {
            try
            {
                // Resetting first means a product that is not found, or whose lookup throws,
                // leaves the save checks failing instead of carrying over the previous product's
                // values.
                _produto_anvisa = "N";
                _classe_terapeutica = "";
                _registro_ms = "";
                Produto oProduto = bllProduto.LocalizarRegistro(IdProduto, "produto_id", UteisEmpresa.IdEmpresa, false);

                if (oProduto != null)
                {
                    ctl_nome_produto.Text = oProduto.nome_produto;
                    // Both values come from the product's ProdutoMedicamento data.
                    _classe_terapeutica = oProduto.ProdutoMedicamento.classe_terapeutica.ToString();
                    _registro_ms = oProduto.ProdutoMedicamento.registro_ms.ToString();
                    _produto_anvisa = oProduto.produto_anvisa;
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

 
        private void ctl_ean_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean.Text == "")
                {
                    return;
                }

                try
                {
                    // The code is parsed as a number and written as 14 digits, zero-padded on the
                    // left, before the ean_principal lookup; for example 7891234567890 becomes
                    // 07891234567890. Text that is not a number throws and is shown in the message
                    // box.
                    string ean = Convert.ToDouble(ctl_ean.Text).ToString("00000000000000");

                    Produto oProduto = null;
                    oProduto = bllProduto.LocalizarRegistro(ean, "ean_principal", UteisEmpresa.IdEmpresa, false);
                    if (oProduto != null)
                    {
                        // Writing the id triggers buscaProduto through ctl_produto_id_TextChanged.
                        ctl_produto_id.Text = oProduto.produto_id.ToString();
                    }
                }
                catch (Exception Err)
                {
                    MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void ctl_nome_produto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (e.KeyCode == Keys.F2)
                {
                    carregaPesquisaProduto();
                }

            }
        }
        
        private void carregaPesquisaProduto(){

         // Maps each column header of the search grid to its database column.
         Hashtable cab = new Hashtable();
         cab.Add("Código","produto_id");
         cab.Add("Descrição", "nome_produto");

         FormataColunaDataGrid configurarColuna = null;
         List<FormataColunaDataGrid> configurarColunas = new List<FormataColunaDataGrid>();
         // Grid layout: the id column is 90 wide and the description column 400.
         configurarColuna = new FormataColunaDataGrid();
         configurarColuna.NomeColuna = "Id";
         configurarColuna.TamanhoColuna = "90";
         configurarColuna.FormatoColuna = "";
         configurarColuna.InvisivelColuna = "";
         configurarColuna.TravarColuna = "";
         configurarColuna.AlinharColuna = "X";
         configurarColunas.Add(configurarColuna);

         configurarColuna = new FormataColunaDataGrid();
         configurarColuna.NomeColuna = "Descrição";
         configurarColuna.TamanhoColuna = "400";
         configurarColuna.FormatoColuna = "";
         configurarColuna.InvisivelColuna = "";
         configurarColuna.TravarColuna = "";
         configurarColuna.AlinharColuna = "";
         configurarColunas.Add(configurarColuna);

         // Only products flagged produto_anvisa = 'S' are listed, so a chosen product passes the
         // ANVISA check in SalvarRegistro.
         string sSql = " SELECT produto_id , nome_produto "+
                       " FROM produto  (NOLOCK) "+
                       " WHERE produto_anvisa = 'S' ";

         FrmPesquisaPadrao consulta = new FrmPesquisaPadrao("FrmSNGPCInventarioDetalhe", "detalhe", cab, ctl_nome_produto.Text, "Código Produto", "produto", configurarColunas, sSql, "Descrição", "nome_produto", 0, "R", "", true);
         consulta.ShowDialog();
         // The dialog leaves its choice in ConfiguracaoSistema.CodigoSelecionado; writing it to
         // the id box runs buscaProduto for that product.
         ctl_produto_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;

         ctl_nome_produto.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                // On success the form is cleared for the next item, and the date is reloaded so
                // the next entry is locked to the same inventory date.
                UteisForms.limparTextBoxes(this);
                ctl_sngpc_inventario_id.Enabled = true;
                RetornaUltimaDataInventario();
                ctl_produto_id.Focus();
            }
        }

        /// <summary>
        /// Returns true only when the user confirms and Bll.SalvarRegistro reports success; a
        /// failed check, a No answer or an exception returns false.
        /// </summary>
        private bool SalvarRegistro()
        {
            SNGPC_Inventario oPojo = new SNGPC_Inventario();
            string sTipoOperacao = null;
            bool Retorno = false;

            if (_classe_terapeutica == "")
            {
                MessageBox.Show("Falta Classe terapeutica !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (_registro_ms == "")
            {
                MessageBox.Show("Falta registro_ms !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (_produto_anvisa == "N")
            {
                MessageBox.Show("Produto não está definido como medicamento controlado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            
            //SE O USUÁRIO CONFIRMAR A GRAVACAO. PROSSIGA... 
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // An empty id means a new entry; otherwise the id is parsed and the existing
                    // entry is updated.
                    if (String.IsNullOrEmpty(ctl_sngpc_inventario_id.Text))
                    {
                        sTipoOperacao = "incluir";
                    }
                    else
                    {
                        sTipoOperacao = "alterar";
                        oPojo.sngpc_inventario_id = int.Parse(ctl_sngpc_inventario_id.Text);
                    }
                                       
                    //CARREGAR O POJO
                    oPojo.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                    oPojo.quantidade = ctl_quantidade.Value;
                    oPojo.lote = ctl_lote.Text;
                    // Convert.ToDateTime parses the masked text with the current culture; an
                    // invalid date throws and is reported below.
                    oPojo.data_inventario = Convert.ToDateTime(ctl_data_inventario.Text);
                    oPojo.empresa_id = UteisEmpresa.IdEmpresa;
                    oPojo.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    //LIMPAR BLL DE ERRO
                    DAO.MsgErroException.MensagemException = "";


                    //SALVAR E RECEBER RETORNO
                    Retorno = Bll.SalvarRegistro(oPojo, sTipoOperacao, this, Name);

                }
                catch (Exception Err)
                {
                    string Complemento = "";
                    // The message was cleared before saving, so a non-empty value here came from
                    // this save; when the data layer left none, the exception's own message is
                    // shown instead.
                    if (DAO.MsgErroException.MensagemException == "")
                     Complemento = Err.Message; 

                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + Complemento, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return Retorno;
        }
      

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Without an id there is no stored entry, so the click does nothing.
            if (ctl_sngpc_inventario_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                //CONFIRMA  A EXCLUSÃO
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_sngpc_inventario_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SNGPC_Inventario oPojo = new SNGPC_Inventario();

                    // Both ids are parsed; an empty or non-numeric product id throws and is shown
                    // in the message box.
                    oPojo.sngpc_inventario_id = Convert.ToInt32(ctl_sngpc_inventario_id.Text);
                    oPojo.produto_id = Convert.ToInt32(ctl_produto_id.Text);
           
                    if (Bll.ExcluirRegistro(oPojo,Name))
                    {
                        // The form is cleared only when the BLL reports that the delete succeeded.
                        UteisForms.limparTextBoxes(this);
                    }

                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion

        private void ctl_quantidade_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the quantity box saves, just like clicking Salvar.
            if (e.KeyCode == Keys.Return)
            {
                btnSalvar_Click(null, null);
            }
        }


    }
}
