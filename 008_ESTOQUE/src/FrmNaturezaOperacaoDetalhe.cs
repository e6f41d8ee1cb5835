/*
 * Edits one operation nature: its description, its entry/exit type and a document-substitution
 * flag. Loading an id into the read-only id box triggers a lookup that fills the other fields. An
 * empty id saves as an insert and a filled one as an update. Save validates the name and type
 * first, then asks for confirmation. Delete maps SQL Server error 547 to a linked-data message.
 */
using BLL;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using POJOS;
using UTEIS;
using FORMSPADRAO;

namespace ESTOQUE
{
    public partial class FrmNaturezaOperacaoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        readonly NaturezaOperacaoBll bll = new NaturezaOperacaoBll();
        /// <summary>
        /// Receives the record's name in LocalizarRegistro.
        /// </summary>
        private string Tipo = "";
        public FrmNaturezaOperacaoDetalhe()
        {
            InitializeComponent();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {


            // Requires at least five characters. This also keeps the Substring(0, 5) check below
            // from throwing.
            if (ctl_nome_natureza.Text.Length < 5)
            {
                MessageBox.Show("A Natureza de Operação tem que possuir mais de 5 digitos !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if ((txtEntrada.Checked == false) && (txtSaida.Checked == false))
            {
                MessageBox.Show("Selecio o Tipo !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The name box forces upper case, so a substitution nature must begin with the
            // upper-case "SUBST".
            if (ctl_substituicao_documento_fiscal.Checked == true && (ctl_nome_natureza.Text.Substring(0, 5) != "SUBST"))
            {
                MessageBox.Show(" O Nome da Natureza para Substituição de Documentos Fiscais " +
                                "\ndeve iniciar com a palavra SUBSTITUIÇÃO." +
                                "\nNão utilizar a natureza OUTRAS SAIDAS p/ esta finalidade, " +
                                "\no correto é criar um nova natureza, para evitar problemas na geração do SPED FISCAL/PISCOFINS !",
                    "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                ctl_nome_natureza.Focus();
            }

        }

        /// <summary>
        /// Returns false when the user declines the confirmation or an exception occurs. Otherwise
        /// it returns the BLL result, and the caller clears the form only when that is true.
        /// </summary>
        private bool SalvarRegistro()
        {
            NaturezaOperacao objetoNatureza = new NaturezaOperacao();
            string acao = null;
            bool erro = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // The id box is read-only and filled only by loading a record, so empty means
                    // a new record.
                    if (String.IsNullOrEmpty(ctl_natureza_operacao_id.Text))
                    {
                        acao = "incluir";
                    }
                    else
                    {
                        acao = "alterar";
                        objetoNatureza.natureza_operacao_id = Int32.Parse(ctl_natureza_operacao_id.Text);
                    }
                    

                    // btnSalvar has already ensured one radio is checked, so tipo is always "E" or
                    // "S" here.
                    if (txtEntrada.Checked == true)
                    {
                        objetoNatureza.tipo = "E";
                    }
                    else
                        if (txtSaida.Checked == true)
                        {
                            objetoNatureza.tipo = "S";
                        }



                    if (ctl_substituicao_documento_fiscal.Checked == true)
                    {
                        objetoNatureza.substituicao_documento_fiscal = "S";
                    }
                    else
                    {
                        objetoNatureza.substituicao_documento_fiscal = "N";
                    }


                    objetoNatureza.nome_natureza = ctl_nome_natureza.Text;
                    // Cleared so the catch can tell whether the BLL set its own message.
                    MsgErroException.MensagemException = "";
                    erro = bll.SalvarRegistro(objetoNatureza, acao, this, this.Name);
                }
                catch (Exception ex)
                {
                    string _Mensagem = "";
                    if (MsgErroException.MensagemException == "")
                    {
                        _Mensagem = ex.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + _Mensagem, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            return erro;
        }

        private void FrmNaturezaOperacaoDetalhe_Load(object sender, EventArgs e)
        {

            UteisForms.configurarCampos("natureza_operacao", this);
            // A non-empty Tag carries the id of a record to open.
            string _tag = this.Tag?.ToString() ?? "";
            if (_tag != "")
            {
                // Fires ctl_natureza_operacao_id_TextChanged, which loads the record.
                ctl_natureza_operacao_id.Text = _tag;
                // The type of an existing nature cannot be changed here; new records get the
                // radios enabled.
                this.gbTipo.Enabled = false;
                this.txtEntrada.Enabled = false;
                this.txtSaida.Enabled = false;
            }
            else
            {
                this.gbTipo.Enabled = true;
                this.txtEntrada.Enabled = true;
                this.txtSaida.Enabled = true;
            }


        }

        private void FrmNaturezaOperacaoDetalhe_Activated(object sender, EventArgs e)
        {

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_nome_natureza.Focus();

        }


        private void ctl_natureza_operacao_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Tag is "0" during the lookup and "" after it. If an exception is thrown, it stays "0".
        /// </summary>
        private void LocalizarRegistro()
        {
            this.ctl_natureza_operacao_id.Tag = "0";
            try
            {
                // Read before limparTextBoxes runs, so the id to search for is captured before the
                // fields are cleared.
                string _localizar = ctl_natureza_operacao_id.Text;
                NaturezaOperacao _objetoNatureza = null;

                UteisForms.limparTextBoxes(this);

                _objetoNatureza = bll.LocalizarRegistro(_localizar);

                if (_objetoNatureza != null)
                {
                    ctl_nome_natureza.Text = _objetoNatureza.nome_natureza;
                    Tipo = _objetoNatureza.nome_natureza;

                    // The radios are set only for a matching type. A value other than "E" or "S"
                    // leaves them as they were.
                    if (_objetoNatureza.tipo == "E")
                    {
                        txtEntrada.Checked = true;
                    }

                    if (_objetoNatureza.tipo == "S")
                    {
                        txtSaida.Checked = true;
                    }


                    if (_objetoNatureza.substituicao_documento_fiscal == "S")
                    {
                        ctl_substituicao_documento_fiscal.Checked = true;
                    }
                    else
                    {
                        ctl_substituicao_documento_fiscal.Checked = false;
                    }
                }
                this.ctl_natureza_operacao_id.Tag = "";
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Delete does nothing until a record is loaded.
            if (ctl_natureza_operacao_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {

            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_natureza_operacao_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    NaturezaOperacao _objetoNatureza = new NaturezaOperacao();
                    // The id and name are sent to the BLL with the form name.
                    _objetoNatureza.natureza_operacao_id = Convert.ToInt32(ctl_natureza_operacao_id.Text);
                    _objetoNatureza.nome_natureza = ctl_nome_natureza.Text;


                    if (bll.ExcluirRegistro(_objetoNatureza, this.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }

                }
            }
            catch (SqlException sql)
            {
                // SQL Server error 547 is a constraint conflict, reported as the record still
                // having linked data.
                if (sql.Number == 547)
                {
                    MessageBox.Show("Atenção!Registro não pode ser excluido , existem dados vinculados a ele.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    MessageBox.Show(sql.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

    }
}
