using System;
using System.Windows.Forms;
using POJOS;
using BLL;
using DB;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmCategoriaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
    // Instancia a BLL
    private readonly CategoriaBll bll = new CategoriaBll();

    // Valor global para passar o subgrupo pro id da categoria
    public static int SubGrupoId { get; set; }
    
        public FrmCategoriaDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }
        
        private void FrmCategoriaDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("categoria", this);
            // The subgroup combo must be filled before the id is set below. Otherwise
            // LocalizarRegistro would assign SelectedValue to a combo with no items.
            carregaCombo();

            // Pega o valor da id passado da outra tela
            string id = Tag?.ToString() ?? "";

            // Seta o valor na caixa de texto
            if (id != "")
            {
                // Abre a tela com o registro
                ctl_categoria_id.Text = id;
            }

            // The margin fields can only be edited when the system setting is "C". With any other
            // value they still show, and are saved with whatever they hold.
            if (ConfiguracaoSistema.margem_grupo_subgrupo == "C")
            {
                gbMargem.Enabled = true;
            }
            else
            {
                gbMargem.Enabled = false;

            }

            // The designer default reads "ML2", so the label is always set here to match the
            // setting. Any value other than "2" shows ML1.
            if (ConfiguracaoSistema.TipoMargemLucro == "2")
            {
                lbl_margem_bruta_padrao.Text = "Margem Bruta (ML2)";
            }
            else
            {
                lbl_margem_bruta_padrao.Text = "Margem Bruta (ML1)";

            }

        }


        /// <summary>
        /// Carrega o combo
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                this.ctl_subgrupo_id = UteisForms.carregaCombo(" SELECT subgrupo_id , nome_subgrupo FROM subgrupo (NOLOCK) ORDER BY nome_subgrupo ", ctl_subgrupo_id, "subgrupo_id", "nome_subgrupo");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void FrmCategoriaDetalhe_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Evento Click do Botão Novo
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_nome_categoria.Focus();
        }

        private void ctl_categoria_id_TextChanged(object sender, EventArgs e)
        {
            // Every change to the hidden id box reloads the record, including the change made in
            // Load from the value passed in Tag.
            LocalizarRegistro();
        }

        /// <summary>
        /// Procura o registro que foi enviado
        /// </summary>
        private void LocalizarRegistro()
        {
            // The "0" tag marks a lookup in progress. It is reset to "" only if the lookup
            // finishes without an exception, so after a failure the tag stays "0".
            ctl_categoria_id.Tag = "0";
            try
            {

                // Pega o valor da ID
                string id = ctl_categoria_id.Text;

                Categoria sm = null;

                // The screen is cleared before the lookup, so an id that finds no record leaves
                // the fields empty rather than showing the previous record.
                UteisForms.limparTextBoxes(this);

                // Passa o sql e o nome do ID para o método para localizar um registro
                sm = bll.LocalizarRegistro(id);

                if (sm != null)
                {

                    // Envia nos campos para serem apresentados na tela
                    ctl_subgrupo_id.SelectedValue = sm.IdSubGrupo;
                    ctl_nome_categoria.Text = sm.NomeCategoria;
                    ctl_margem_maxima.Text = sm.margem_maxima.ToString();
                    ctl_margem_minima.Text = sm.margem_minima.ToString();
                    ctl_margem_padrao.Text = sm.margem_padrao.ToString();
                    ctl_margem_bruta.Text = sm.margem_bruta.ToString();

                }

                ctl_categoria_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Evento Click do Botão Salvar 
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Caso salve, chama a limpar
            if (SalvarRegistro())
            {
                // Only the name is cleared after a save; the hidden id keeps its value. A further
                // save with a filled id is therefore sent as "alterar".
                ctl_nome_categoria.Clear();
                ctl_nome_categoria.Focus();
            }
        }

        /// <summary>
        /// Método para salvar um registro novo ou alterar um existente
        /// </summary>
        private bool SalvarRegistro()
        {
            // Stays false when the user answers No or when any step below throws. In either case
            // the caller does not clear the name field.
            bool retorno = false;
            Categoria sm = new Categoria();
            string sOP = null;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    // verifica se a ID não veio vazia, caso venha edita o caso contrario insere
                    if (String.IsNullOrEmpty(ctl_categoria_id.Text))
                    {
                        //insert 
                        sOP = "incluir";
                    }
                    else
                    {
                        //update
                        sOP = "alterar";
                        sm.DataUltimaAlteracao = UteisForms.DataServidor();
                        // Passa a ultima pessoa que alterou o registro
                        sm.IdUsuarioCadastro = ConfigRetaguarda.IdUsuario;
                        // A non-numeric id throws here. The exception is shown by the catch below
                        // and nothing is sent to the BLL.
                        sm.IdCategoria = int.Parse(ctl_categoria_id.Text);
                    }

                    // Envia os campos com valor digitado na tela
                    sm.margem_maxima = ctl_margem_maxima.Value;
                    sm.margem_minima = ctl_margem_minima.Value;
                    sm.margem_padrao = ctl_margem_padrao.Value;
                    sm.margem_bruta = ctl_margem_bruta.Value;
                    sm.NomeCategoria = ctl_nome_categoria.Text;
                    // Set on both insert and update, so the latest saving user is always recorded.
                    sm.IdUsuarioCadastro = ConfigRetaguarda.IdUsuario;
                    // The combo uses DropDownList style. If nothing is selected, SelectedValue is
                    // null and this unboxing throws, which ends in the catch and no save.
                    sm.IdSubGrupo = (int)ctl_subgrupo_id.SelectedValue;
                    // Passa o objeto, o parametro sOP com a operação e o nome da tela para salvar na tabela LOG
                    retorno = bll.SalvarRegistro(sm, sOP, this, this.Name);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            return retorno;
        }

        /// <summary>
        /// Evento Click do Botão Excluir
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Deletion needs a loaded record; with an empty id the button does nothing.
            if (ctl_categoria_id.Text != "")
            {
                excluirRegistro();
            }

        }

        /// <summary>
        /// Método para excluir um registro
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_categoria_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {

                    Categoria dm = new Categoria();

                    // Convert.ToInt32 throws on non-numeric text. The catch shows the message with
                    // a Stop icon and nothing is deleted.
                    dm.IdCategoria = Convert.ToInt32(ctl_categoria_id.Text);
                    dm.NomeCategoria = ctl_nome_categoria.Text;

                    // Passa o objeto e o nome da tela, caso executado limpa a tela
                    if (bll.ExcluirRegistro(dm, this.Name))
                    {
                        // The screen is cleared only when the BLL reports the deletion succeeded.
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        private void FrmCategoriaDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resets the shared static on close so the next opening of this form does not inherit
            // a subgroup from this one.
            SubGrupoId = -1;
        }
    }
}
