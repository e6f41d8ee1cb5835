/*
 * Edits one link between a price family and a product. The family is picked from a combo box, and
 * the product is found by code, by EAN or through a search dialog. A record loads when its id is
 * written into the hidden ctl_familia_preco_produto_id box, whose TextChanged handler runs
 * LocalizarRegistro. Load writes the id carried in Tag, or clears the form when Tag is empty.
 * Saving sends a FamiliaPrecoProduto to FamiliaPrecoProdutoBll as an insert when that hidden id is
 * empty and as an update otherwise. The static IdFamiliaPreco is set from outside and reset to -1
 * when the form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using FORMSPADRAO;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmFamiliaPrecoProdutoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Static, so the value set by the tree form before opening is already in place when this
        /// instance starts; any instance closing resets it to -1.
        /// </summary>
        public static int IdFamiliaPreco { get; set; }
        readonly BLL.FamiliaPrecoProdutoBll bll = new BLL.FamiliaPrecoProdutoBll();

        public FrmFamiliaPrecoProdutoDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void FrmFamiliaPrecoProdutoDetalhe_Load(object sender, EventArgs e)
        {
            // Fields are set up and the combo is filled before the record id is written, because
            // writing the id loads the record into these controls.
            UteisForms.configurarCampos("familia_preco_produto", this);
            carregaCombo();

            string tag = Tag?.ToString() ?? "";
            if (tag != "")
            {
                // Assigning the id raises TextChanged, which loads the record. An empty Tag
                // instead gives a blank form through btnNovo_Click.
                ctl_familia_preco_produto_id.Text = tag;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }

        private void carregaCombo()
        {
            try
            {
                // The combo's value is familia_preco_id and its display text is
                // nome_familia_preco. SalvarRegistro casts SelectedValue straight to int, and
                // LocalizarRegistro selects an entry by that id.
                ctl_familia_preco_id = UteisForms.carregaCombo("SELECT familia_preco_id , nome_familia_preco FROM familia_preco (NOLOCK)", ctl_familia_preco_id, "familia_preco_id", "nome_familia_preco");
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        private void LocalizaProduto(string Tipo, string IdProduto)
        {
            try
            {
                POJOS.Produto t = null;
                // The three product boxes are cleared first, so a failed lookup does not leave the
                // previous product on screen.
                txtProduto.Clear();
                ctl_produto_id.Clear();
                txtEanPrincipal.Clear();
                // Tipo is "C" when IdProduto is a product code and "E" when it is an EAN, matching
                // how the two KeyDown handlers call this method.
                t = BLL.FamiliaPrecoProdutoBll.LocalizarProduto(Tipo, IdProduto);

                if (t != null)
                {
                    txtProduto.Text = t.nome_produto;
                    ctl_produto_id.Text = t.produto_id.ToString();
                    txtEanPrincipal.Text = t.ean_principal;
                }
                else
                {
                    MessageBox.Show("PRODUTO COM O CÓDIGO: " + ctl_produto_id.Text + " NÃO EXISTE.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ctl_produto_id.Text = "";
                    txtProduto.Text = "";
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void txtProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
        }

        private void carregaPesquisa()
        {
            // Maps the labels offered in the search form to their columns in the produto table.
            var Campos = new Hashtable
            {
                { "Código", "produto_id" },
                { "Produto", "nome_produto" }
            };

            FormataColunaDataGrid coluna;
            List<FormataColunaDataGrid> Colunas = new List<FormataColunaDataGrid>();

            coluna = new FormataColunaDataGrid
            {
                NomeColuna = "Id",
                TamanhoColuna = "90",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = "X"
            };
            Colunas.Add(coluna);

            coluna = new FormataColunaDataGrid
            {
                NomeColuna = "Descrição",
                TamanhoColuna = "200",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = ""
            };
            Colunas.Add(coluna);

            string ConsultaSql = "SELECT produto_id , nome_produto FROM produto (NOLOCK) ";
            // The search form is modal. After it closes, the chosen product code is read from
            // ConfiguracaoSistema.CodigoSelecionado.
            FrmPesquisaPadrao f = new FrmPesquisaPadrao("FrmFamiliaPrecoProdutoDetalhe", "detalhe", Campos, txtProduto.Text,
                "Descrição", "Produto", Colunas, ConsultaSql, "Descrição",
                "nome_produto", 0, "R", "", true);

            f.ShowDialog();
            ctl_produto_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            // Setting the code does not run the lookup; focus moves to the code box, where
            // pressing Enter calls LocalizaProduto.
            ctl_produto_id.Focus();
        }

        private void FrmFamiliaPrecoProdutoDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_produto_id.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                // After a successful save, only the product boxes are cleared, while the selected
                // family and the hidden link id stay as they are.
                txtProduto.Clear();
                ctl_produto_id.Clear();
                txtEanPrincipal.Clear();
                ctl_produto_id.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            var objeto = new POJOS.FamiliaPrecoProduto();
            string variavelStatus = null;

            bool SalvaRegistro = false;

            var resultado = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (resultado == DialogResult.Yes)
            {
                try
                {
                    // An empty hidden id means a new link ("incluir"); otherwise the id is parsed
                    // and the record is updated ("alterar").
                    if (string.IsNullOrEmpty(ctl_familia_preco_produto_id.Text))
                    {
                        variavelStatus = "incluir";
                    }
                    else
                    {
                        variavelStatus = "alterar";
                        objeto.familia_preco_produto_id = int.Parse(ctl_familia_preco_produto_id.Text);
                    }

                    // An empty product code or family leaves that field at its default in the
                    // object sent to the BLL.
                    if (ctl_produto_id.Text != "")
                    {
                        objeto.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                    }

                    if (ctl_familia_preco_id.Text != "")
                    {
                        objeto.familia_preco_id = (int)ctl_familia_preco_id.SelectedValue;
                    }

                    // Cleared before the call so the catch can tell whether the DAO layer stored
                    // its own message. Example: if it is still "", the box shows a newline
                    // followed by the exception's message; if the DAO set text, only that text is
                    // shown.
                    DAO.MsgErroException.MensagemException = "";
                    SalvaRegistro = bll.SalvarRegistro(objeto, variavelStatus, this, Name);
                }
                catch (Exception erro)
                {
                    string msg = "";
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        msg = erro.Message;
                    }
                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // False when the user answers No or saving throws; otherwise it is the BLL's result.
            return SalvaRegistro;
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Deletion runs only for a loaded record, meaning one whose hidden id is filled.
            if (ctl_familia_preco_produto_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                var resultado = MessageBox.Show("Confirma a exclusão do Registro " + ctl_familia_preco_produto_id.Text + " ? ", "Excluir registro !",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (resultado == DialogResult.Yes)
                {
                    // An empty product code makes Convert.ToInt32 throw, and the catch shows that
                    // as a message.
                    var objeto = new POJOS.FamiliaPrecoProduto
                    {
                        familia_preco_produto_id = Convert.ToInt32(ctl_familia_preco_produto_id.Text),
                        produto_id = Convert.ToInt32(ctl_produto_id.Text),
                    };

                    var Excluir = bll.ExcluirRegistro(objeto, Name);
                    if (Excluir == true)
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ctl_produto_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ctl_produto_id.Text != "")
            {
                LocalizaProduto("C", ctl_produto_id.Text);
            }
        }

        private void txtEanPrincipal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && txtEanPrincipal.Text != "")
            {
                LocalizaProduto("E", txtEanPrincipal.Text);
            }
        }

        private void FrmFamiliaPrecoProdutoDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resets the shared family id on every close, including after a save or a delete.
            IdFamiliaPreco = -1;
        }

        private void ctl_familia_preco_produto_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while the load runs and is set back to "" after it; if the load throws,
            // it stays "0".
            ctl_familia_preco_produto_id.Tag = "0";
            try
            {
                // The id is read before limparTextBoxes clears the form, so the value to look up
                // is kept.
                string familia_preco_produto_id_ = ctl_familia_preco_produto_id.Text;
                POJOS.FamiliaPrecoProduto t = null;
                UteisForms.limparTextBoxes(this);
                t = bll.LocalizarRegistro(familia_preco_produto_id_);

                if (t != null)
                {
                    ctl_familia_preco_id.SelectedValue = t.familia_preco_id;
                    // The product boxes are filled through the same lookup by code that the Enter
                    // key uses.
                    LocalizaProduto("C", t.produto_id.ToString());
                }
                ctl_familia_preco_produto_id.Tag = "";
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }
    }
}
