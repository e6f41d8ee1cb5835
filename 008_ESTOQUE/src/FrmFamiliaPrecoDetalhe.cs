/*
 * Detail form that creates, loads, updates and deletes one FamiliaPreco record through
 * FamiliaPrecoBll. The hidden id text box drives it: any change to its text, including the Tag
 * value copied in on load, runs LocalizarRegistro, which clears the fields and fills in the name.
 * Saving picks insert or update by whether that id box is empty. Deletion runs only when the box
 * holds an id, and a SQL constraint conflict (error 547) gets its own message.
 */
using FORMSPADRAO;
using BLL;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ESTOQUE {
    public partial class FrmFamiliaPrecoDetalhe : FrmCadPadraoDetalhes {

        readonly FamiliaPrecoBll bll = new FamiliaPrecoBll();
        public FrmFamiliaPrecoDetalhe() {

            InitializeComponent();

            // ao clicar em outro text box o conteudo de todos será selecionado
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);


        }
        #region methodos

        private void FrmFamiliaPrecoDetalhe_Load(object sender, EventArgs e) {


            UTEIS.UteisForms.configurarCampos("familia_preco", this);

            // Executa o select a partir do tag id do formulario de pesquisa
            string valueTagID = this.Tag?.ToString() ?? "";
            // With an empty or missing Tag the id box is left alone, so the form opens blank for a
            // new record.
            if (valueTagID != "") {

                // Setting the id fires TextChanged, which loads the record.
                this.ctl_familia_preco_id.Text = valueTagID;
            }




        }

        private void FrmFamiliaPrecoDetalhe_Activated(object sender, EventArgs e) { }

        //Novo registro
        private void btnNovo_Click(object sender, EventArgs e) {
            UTEIS.UteisForms.limparTextBoxes(this);
            this.ctl_nome_familia_preco.Focus();
        }

        private void ctl_familia_preco_id_TextChanged(object sender, EventArgs e) {

            LocalizarRegistro();
        }

        //Localiza o registro TextBox
        private void LocalizarRegistro() {

            // Tag stays "0" during the lookup and goes back to "" only when it finishes without an
            // exception.
            ctl_familia_preco_id.Tag = "0";
            try {

                // The id is read before the text boxes are cleared, so the lookup still uses the
                // value that triggered it.
                string cID = ctl_familia_preco_id.Text;
                FamiliaPreco objeto = null;
                UTEIS.UteisForms.limparTextBoxes(this);

                objeto = bll.LocalizarRegistro(cID);
                // A null result leaves the name box empty and shows no message.
                if (objeto != null) {
                    ctl_nome_familia_preco.Text = objeto.nome_familia_preco;
                }
                ctl_familia_preco_id.Tag = "";

            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Salva o botao 
        private void btnSalvar_Click(object sender, EventArgs e) {

            if (SalvarRegistro()) {
                UTEIS.UteisForms.limparTextBoxes(this);
                this.ctl_nome_familia_preco.Focus();
            }
        }

        //Salva o registro na Base de Dados
        private bool SalvarRegistro() {

            FamiliaPreco objeto = new FamiliaPreco();
            string acao = null;
            bool bRetorno = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
                   == DialogResult.Yes) {

                try {

                    //Captura a ação
                    if (String.IsNullOrEmpty(ctl_familia_preco_id.Text)) {
                        // An empty id means a new record. Otherwise the id is parsed with
                        // int.Parse, and non-numeric text throws into the catch below.
                        acao = "incluir";
                    } else {
                        acao = "alterar";
                        objeto.familia_preco_id = int.Parse(ctl_familia_preco_id.Text);
                    }

                    objeto.nome_familia_preco = this.ctl_nome_familia_preco.Text;

                    // The shared DAO message is reset so that text left from an earlier failure is
                    // not shown for this one.
                    DAO.MsgErroException.MensagemException = "";

                    bRetorno = bll.SalvarRegistro(objeto, acao, this, this.Name);

                } catch (Exception ex) {
                    string msgErro = "";

                    // If the DAO layer set a message, only that message is shown. Otherwise the
                    // first line is empty and ex.Message follows it on the next line.
                    if (DAO.MsgErroException.MensagemException == "") {
                        msgErro = ex.Message;
                    }

                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + msgErro, "Aviso", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }

            // Returns false when the user answers No, when an exception is caught, or when the BLL
            // reports failure, and the caller then keeps the fields filled.
            return bRetorno;
        }

        //Exclui o registro da Base de Dados
        private void btnExcluir_Click(object sender, EventArgs e) {
            if (ctl_familia_preco_id.Text != "") {
                excluirRegistro();
            }
        }

        private void excluirRegistro() {
            try {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_familia_preco_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
                    == DialogResult.Yes) {

                    POJOS.FamiliaPreco objeto = new POJOS.FamiliaPreco();

                    objeto.familia_preco_id = Convert.ToInt32(ctl_familia_preco_id.Text);
                    objeto.nome_familia_preco = this.ctl_nome_familia_preco.Text;

                    // The fields are cleared only when the BLL reports a successful delete.
                    if (bll.ExcluirRegistro(objeto, this.Name)) {

                        UTEIS.UteisForms.limparTextBoxes(this);
                    }

                }

            } catch (SqlException ex) {
                // 547 is SQL Server's constraint-conflict error, raised here when other rows still
                // reference this record.
                if (ex.Number == 547) {
                    MessageBox.Show("Atenção!Registro não pode ser excluido , existem dados vinculados a ele.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion


    }
}
