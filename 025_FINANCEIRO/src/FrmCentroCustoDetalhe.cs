using System;
using System.Windows.Forms;
using POJOS;
using System.Data.SqlClient;
using DB;
using UTEIS;
using BLL;
using DAO;

namespace FINANCEIRO
{
    public partial class FrmCentroCustoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private CentroCustoBll bll = new CentroCustoBll();
        public static string CodPai { get; set; }

        /* Método CONSTRUTOR, inicializa os componentes da tela.
         */
        public FrmCentroCustoDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(this.Controls);
        }

        /* Método de configuração do formulário.
         */
        private void FrmCentroCustoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("centro_custo", this);
            carregaCombo();
            
            string tag = Tag?.ToString() ?? "";
            if (tag != "")
            {
                ctl_centro_custo_id.Text = tag;
                
            }
        }

        private void carregaCombo()
        {
            try
            {
                this.ctl_codpai_conta = UteisForms.carregaCombo("SELECT cod_conta , cod_conta + ' - ' + nome_centro_custo AS nome_centro_custo FROM centro_custo  (NOLOCK)   ORDER BY cod_conta", this.ctl_codpai_conta, "cod_conta", "nome_centro_custo");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void FrmCentroCustoDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            /* Este método está atribuído ao evento Clik do controle btnNovo da barra de navegação.
            * Limpa os campos do formulário e posiciona o foco na descrição do centro de custo.
            */

            //Método de Utilidades Gerais (Windows.Forms)
            UteisForms.limparTextBoxes(this);
            this.ctl_nome_centro_custo.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            /* Método atribuído ao evento Click do controle btnSalvar na barra de navegação.
             * Chama o método SalvarRegistro e, em caso de sucesso, limpa os campos mantendo o código pai selecionado.
             */
            if(SalvarRegistro())
            {
                if(ctl_codpai_conta.Text != "")
                    CodPai = ctl_codpai_conta.SelectedValue.ToString();
                UteisForms.limparTextBoxes(this);
                
                if(CodPai != null)
                {
                    ctl_codpai_conta.SelectedValue = CodPai;
                    CodPai = "";
                }

                this.ctl_nome_centro_custo.Focus();
                
            }
        }

        /* Método de gravação, atualização dos dados na tabela centro_custo.
         * O método checa no Textbox ctl_centro_custo_id se existe um código atribuído a ele, caso não haja, a gravação é tratada como inclusão.
         * Caso contrário, a gravação é tratada como alteração.
         * O método possui um escopo try catch para tratamento de exceções.
         */
        private Boolean SalvarRegistro()
        {
            //Método de Utilidades Gerais(Existe em POJOS)
            CentroCusto centro = new CentroCusto();
            string Insert_Update = null;
            Boolean salvar = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                   
                    string tipo_despesa = "";
                    string anual = "";

                    if (ctl_fixa.Checked)
                        tipo_despesa = "F";
                    else if (ctl_variavel.Checked)
                        tipo_despesa = "V";

                    if (ctl_anual.Checked)
                        anual = "S";
                    else
                        anual = "N"; 


                    //Checagem do Textbox ctl_centro_custo_id.(Verifica se não é nulo ou vázio)
                    if (String.IsNullOrEmpty(ctl_centro_custo_id.Text))
                    {
                        Insert_Update = "incluir";
                    }
                    else
                    {
                        Insert_Update = "alterar";
                        centro.data_ultima_alteracao = UteisForms.DataServidor();
                        centro.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        centro.centro_custo_id = Int32.Parse(ctl_centro_custo_id.Text);
                    }

                    
                    centro.nome_centro_custo = ctl_nome_centro_custo.Text;
                    centro.anual = anual;
                    centro.tipo_despesa = tipo_despesa;
                    centro.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    if (ctl_codpai_conta.Text == "" && ctl_centro_custo_id.Text == "")
                    {
                        centro.cod_conta = bll.CodigoConta(ctl_codpai_conta.Text, 2);
                        centro.codpai_conta = "";
                    }
                    if (ctl_codpai_conta.Text != "" && ctl_centro_custo_id.Text == "")
                    {
                        centro.codpai_conta = ctl_codpai_conta.SelectedValue.ToString();
                        centro.cod_conta = centro.codpai_conta.Trim() + "." + bll.CodigoConta(centro.codpai_conta, 3);
                    } 

                    if (ctl_centro_custo_id.Text != "")
                    {
                        centro.codpai_conta = "";
                        if(ctl_codpai_conta.Text != "")
                        {
                            centro.codpai_conta = ctl_codpai_conta.SelectedValue.ToString();
                        }

                        centro.cod_conta = ctl_cod_conta.Text;
                    }

                    ctl_cod_conta.Text = centro.cod_conta;
                    MsgErroException.MensagemException = "";
                    salvar = bll.SalvarRegistro(centro, Insert_Update, this, this.Name);
                }
                catch (Exception e)
                {
                    string msg = "";
                    if (MsgErroException.MensagemException == "")
                        msg = e.Message;

                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   
                }
            }

            return salvar;
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            //Método atribuído ao controle btnExcluir na barra de navegação, dispara a exclusão dos dados na tabela centro_custo
            if (ctl_centro_custo_id.Text != "")
            {
                excluirRegistro();
            }
        }

        /* Método de exclusão dos dados na tabela centro_custo. O método contém um bloco try catch encarregado do tratamento de exceções.
         * O método pede uma confirmação na tela antes de excluir o registro.
         * */
        private void excluirRegistro()
        {
            try
            {

                // Método de  Utilidades Gerais (Windows.Forms)
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_centro_custo_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    //Método de Utilidades Gerais(Existe em POJOS)
                    CentroCusto centro = new CentroCusto();

                    centro.centro_custo_id = Convert.ToInt32(this.ctl_centro_custo_id.Text);
                    centro.nome_centro_custo = this.ctl_nome_centro_custo.Text;
                    centro.cod_conta = this.ctl_cod_conta.Text;

                    //Método de Utilidades Gerais(Existe em BLL)
                    if(bll.ExcluirRegistro(centro,this.Name))
                        UteisForms.limparTextBoxes(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"Aviso",MessageBoxButtons.OK,  MessageBoxIcon.Error);
            }
        }

        private void ctl_centro_custo_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /* Método que carrega os dados do centro de custo nos controles da tela,
         * quando o objeto ctl_centro_custo_id sofrer alguma alteração na propriedade Text.
         */
        private void LocalizarRegistro()
        {
            this.ctl_centro_custo_id.Tag = "0";
            try
            {
                //String recebe o valor atribuído ao Textbox ctl_centro_custo_id
                string strCodigoCentro = ctl_centro_custo_id.Text;

                CentroCusto centro = null;

                UteisForms.limparTextBoxes(this);
                //Carrega o registro do centro de custo pelo código informado.

                centro = bll.LocalizarRegistro(strCodigoCentro);
                
                //Método de Utilidades Gerais (Windows.Forms)
                if (centro != null)
                {
                    ctl_codpai_conta.SelectedValue = centro.codpai_conta;
                    ctl_nome_centro_custo.Text = centro.nome_centro_custo;
                    ctl_cod_conta.Text = centro.cod_conta;

                                      

                    if (centro.tipo_despesa == "V")
                        ctl_variavel.Checked = true;

                    if (centro.tipo_despesa == "F")
                        ctl_fixa.Checked = true;


                    if (centro.anual == "S")
                        ctl_anual.Checked = true;

                    if (centro.anual == "N")
                        ctl_anual.Checked = false;

                   

                }
                this.ctl_centro_custo_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"Aviso",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }

        }

        private void ctl_cod_conta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && ctl_cod_conta.Text != "")
            {
                LocalizarCodConta();
            }
        }

        private void LocalizarCodConta()
        {
            int val = 0;
            try
            {
                //Localiza o id do centro de custo pelo código da conta.

                val = CentroCustoBll.CentroCustoId(ctl_cod_conta.Text);

                //RESULTADOS NA TELA
                ctl_centro_custo_id.Text = val.ToString();
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
