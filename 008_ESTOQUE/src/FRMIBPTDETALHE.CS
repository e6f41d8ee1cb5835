using System;
using System.ComponentModel;
using System.Windows.Forms;
using POJOS;
using BLL;
using DAO;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmIbptDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        // CAMADA DE NEGÓCIOS
        readonly IbptBll bll = new IbptBll();

        public FrmIbptDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }


        #region "Métodos Públicos e Privados da Classe"

        private void LocalizarRegistro()
        {
            ctl_ibpt_id.Tag = "0";

            try
            {
                string strCodigo = ctl_ibpt_id.Text;

                Ibpt velho = null;
                UteisForms.limparTextBoxes(this);
                velho = this.bll.LocalizarRegistro(strCodigo);

                if (velho != null)
                {
                    ctl_codigo.Text = velho.codigo;
                    ctl_descricao.Text = velho.descricao;
                    ctl_ex.Text = velho.ex;
                    ctl_tipo.Text = velho.tipo;
                    ctl_chave.Text = velho.chave;
                    ctl_fonte.Text = velho.fonte;
                    ctl_versao.Text = velho.versao;
                    ctl_nacionalfederal.Text = velho.nacionalfederal.ToString();
                    ctl_importadosfederal.Text = velho.importadosfederal.ToString();
                    ctl_estadual.Text = velho.estadual.ToString();
                    ctl_municipal.Text = velho.municipal.ToString();
                    ctl_vigenciainicio.Text = velho.vigenciainicio.ToString();
                    ctl_vigenciafim.Text = velho.vigenciafim.ToString();
                }

                
                ctl_ibpt_id.Tag = "";
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }

        }

        #endregion


        #region "Eventos da Classe"

        private void FrmIbptDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_ibpt_id.Enabled = false;
            ctl_descricao.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro()==true)
            {
                UteisForms.limparTextBoxes(this);
                ctl_ibpt_id.Enabled = true;
                ctl_ibpt_id.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            Ibpt entidade = new Ibpt();
            string strTipoSql = null;
            bool blnResultado = false;
                        
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    // VERIFICA SE É INCLUSÃO OU ALTERAÇÃO
                    if (string.IsNullOrEmpty(ctl_ibpt_id.Text))
                    {
                        strTipoSql = "incluir";
                    }
                    else
                    {
                        strTipoSql = "alterar";
                        entidade.data_ultima_alteracao = UteisForms.DataServidor();
                        entidade.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        entidade.ibpt_id = int.Parse(ctl_ibpt_id.Text);
                    }

                    entidade.codigo = ctl_codigo.Text;
                    entidade.descricao = ctl_descricao.Text;
                    entidade.ex = ctl_ex.Text;
                    entidade.tipo = ctl_tipo.Text;
                    entidade.chave = ctl_chave.Text;
                    entidade.fonte = ctl_fonte.Text;
                    entidade.versao = ctl_versao.Text;
                    entidade.nacionalfederal = ctl_nacionalfederal.Value;
                    entidade.importadosfederal = ctl_importadosfederal.Value;
                    entidade.estadual = ctl_estadual.Value;
                    entidade.municipal = ctl_municipal.Value;

                    if (UteisForms.IsDate(ctl_vigenciainicio.Text))
                    {
                        entidade.vigenciainicio = Convert.ToDateTime(ctl_vigenciainicio.Text);
                    }
                    else
                    {
                        entidade.vigenciainicio = null;
                    }

                    if (UteisForms.IsDate(ctl_vigenciafim.Text))
                    {
                        entidade.vigenciafim =  Convert.ToDateTime(ctl_vigenciafim.Text);
                    }
                    else
                    {
                        entidade.vigenciafim = null;
                    }

                    entidade.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // FAZ UPDATE OU INSERT NO BANCO DE DADOS
                    MsgErroException.MensagemException = "";
                    blnResultado = this.bll.SalvarRegistro(entidade, strTipoSql, this, this.Name);
                   

                }
                catch (Exception exc)
                {
                    string strMessage = "";
                    if (MsgErroException.MensagemException == "")
                    { strMessage = exc.Message; }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + strMessage, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return blnResultado;
        }

        private void FrmIbptDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("ibpt",this);
            
            //recebe parametro passado pelo formulario de pesquisa
            string strRecTag = Tag?.ToString() ?? "";
            if (strRecTag != "")
            {
                ctl_ibpt_id.Text = strRecTag;
            }

        }

        #endregion

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            excluirRegistro();
        }

        private void excluirRegistro()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_codigo.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                Ibpt velho = new Ibpt();
                velho.ibpt_id = Convert.ToInt32(ctl_ibpt_id.Text);
                velho.codigo = ctl_codigo.Text;
                velho.descricao = ctl_descricao.Text;
                velho.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;

                if (bll.ExcluirRegistro(velho, this.Name))
                {
                    UteisForms.limparTextBoxes(this);
                }
            }
        }

        private void ctl_ibpt_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // verifica se não é digito e nem a virgula
            if (!char.IsDigit(e.KeyChar) && (e.KeyChar != ',' && e.KeyChar != (char)Keys.Back))
            {
                e.Handled = true;
            }
        }

        private void ctl_ibpt_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void ctl_descricao_Validating(object sender, CancelEventArgs e)
        {
            if (ctl_descricao.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_descricao, "Informe a Descrição - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_descricao, "");
            }

        }
    }
}
