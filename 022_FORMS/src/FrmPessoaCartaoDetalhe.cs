/*
 * A detail screen that links a person to a discount card code and loads, saves and deletes that
 * link through PessoaCartaoBll. Putting text in ctl_pessoa_id triggers a lookup that clears the
 * text boxes and refills the name and card code from the stored record. Pressing F2 in the empty
 * name field opens a search dialog, and the chosen code comes back through
 * ConfiguracaoSistema.CodigoSelecionado. Saving chooses insert or update by whether a card record
 * already exists for the id. Card codes are left-padded with zeros to eight characters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FORMSPADRAO;

using DAO;
using POJOS;
using UTEIS;
using BLL;
using DB;

using RELATORIOS;

namespace FORMS
{
    public partial class FrmPessoaCartaoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// bll handles the card records, while bllPessoa is used only to read a person's name.
        /// </summary>
        private PessoaCartaoBll bll = new PessoaCartaoBll();
		private PessoaBll bllPessoa = new PessoaBll();

        public FrmPessoaCartaoDetalhe()
        {
            InitializeComponent();

            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }


        private void FrmPessoaCartaoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("pessoa_cartao", this);

            // The Tag carries the id when an existing record is opened. Setting ctl_pessoa_id.Text
            // fires ctl_pessoa_id_TextChanged, which loads that record. A null or empty Tag
            // instead runs the same clearing as the Novo button.
            string isDatailView = Tag?.ToString() ?? "";
            if (isDatailView != "")
            {
                ctl_pessoa_id.Text = isDatailView;
            }
            else
            {
                btnNovo_Click(null, null);
            }

            lbl_pessoa_id.ForeColor = Color.Black;
            lbl_codigo_cartao.ForeColor = Color.Red;

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            ctl_pessoa_id.Enabled = false;
            UteisForms.limparTextBoxes(this);
            this.ctl_nome_cliente.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Saving goes on when either id field has text, but the id that is stored is parsed
            // from ctl_pessoa_id alone.
            if ((ctl_pessoa_id2.Text == "") && (ctl_pessoa_id.Text == ""))
            {
                MessageBox.Show("Informe o Cliente !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                ctl_nome_cliente.Focus();
            }
        }

        private bool SalvarRegistro()
        {
			PessoaCartao cPessoaCartao = new PessoaCartao();
            string tipo;
            bool retorno = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {

                    // The choice between insert and update depends only on whether the lookup
                    // returns null; both branches set pessoa_id the same way. Int32.Parse throws
                    // on empty or non-numeric text, and that exception lands in the catch below.
                    if (bll.LocalizarRegistro(ctl_pessoa_id.Text) == null)
                    {
                        tipo = "incluir";
                        cPessoaCartao.pessoa_id = Int32.Parse(ctl_pessoa_id.Text);
                    }
                    else
                    {
                        tipo = "alterar";
                        cPessoaCartao.pessoa_id = Int32.Parse(ctl_pessoa_id.Text);
                    }

                    cPessoaCartao.codigo_cartao = ctl_codigo_cartao.Text;					
                    retorno = bll.SalvarRegistro(cPessoaCartao, tipo, this, this.Name);
                }
                catch (Exception ex)
                {
                    // The exception's own message is shown only when
                    // MsgErroException.MensagemException is empty.
                    string textoErroOutrasRotinas = "";
                    if (MsgErroException.MensagemException == "")
                    {
                        textoErroOutrasRotinas = ex.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + textoErroOutrasRotinas, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // This is true only when the user answered Yes and bll.SalvarRegistro succeeded. A No
            // answer or an exception gives false, so btnSalvar_Click leaves the fields as they
            // are.
            return retorno;
        }

        private void ctl_nome_cliente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                // The search opens only while no person id is loaded.
                if (ctl_pessoa_id.Text == "")
                {
                    carregaPesquisa();
                }
            }
        }

        private void carregaPesquisa()
        {
            // This pairs the labels shown in the search dialog with the column names of the pessoa
            // table.
            Hashtable hshPesquisa = null;
            hshPesquisa = new Hashtable();
            hshPesquisa.Add("Código", "pessoa_id");
            hshPesquisa.Add("Nome", "nome_pessoa");

            // Define as colunas a serem carregadas
            List<FormataColunaDataGrid> pFormataColunaDataGrid = new List<FormataColunaDataGrid>();
            FormataColunaDataGrid informacaoColuna = new FormataColunaDataGrid();

            informacaoColuna.NomeColuna = "Codigo";
            informacaoColuna.TamanhoColuna = "90";
            informacaoColuna.FormatoColuna = "";
            informacaoColuna.InvisivelColuna = "";
            informacaoColuna.TravarColuna = "";
            informacaoColuna.AlinharColuna = "X";
            pFormataColunaDataGrid.Add(informacaoColuna);

            informacaoColuna = new FormataColunaDataGrid();
            informacaoColuna.NomeColuna = "Nome";
            informacaoColuna.TamanhoColuna = "350";
            informacaoColuna.FormatoColuna = "";
            informacaoColuna.InvisivelColuna = "";
            informacaoColuna.TravarColuna = "";
            informacaoColuna.AlinharColuna = "";
            pFormataColunaDataGrid.Add(informacaoColuna);

            string stQuery = " SELECT pessoa_id , nome_pessoa FROM pessoa (NOLOCK) ";

            FrmPesquisaPadrao frmPesquisaPadrao = new FrmPesquisaPadrao("FrmPessoaCartaoDetalhe", "detalhe", hshPesquisa, ctl_nome_cliente.Text, "Nome", "nome_pessoa", pFormataColunaDataGrid, stQuery, "Nome", "nome_pessoa", 0, "R", "", true);
            frmPesquisaPadrao.ShowDialog();

			// The dialog reports its selection through the shared
			// ConfiguracaoSistema.CodigoSelecionado, and that code is used to fetch the person's
			// name.
			string nome_pessoa = bllPessoa.LocalizarRegistro(ConfiguracaoSistema.CodigoSelecionado).nome_pessoa;

			// The id must be assigned first, because its TextChanged handler clears the text
			// boxes. The card code and the name are written afterwards so they survive that
			// clearing. The id is copied into the card code and padded by ctl_codigo_cartao_Leave,
			// so 42 becomes 00000042.
			ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;			
			ctl_codigo_cartao.Text  = ConfiguracaoSistema.CodigoSelecionado;
			ctl_nome_cliente.Text = nome_pessoa;

			ctl_codigo_cartao_Leave(null,null);

			ctl_nome_cliente.Focus();
		}


		private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The field accepts only digits, the comma and Backspace.
			if ((!Char.IsDigit(e.KeyChar)) && (e.KeyChar != ',') && (e.KeyChar != (char)Keys.Back))
				e.Handled = true;
		}

		private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
		{
			LocalizarRegistro();
		}

		private void LocalizarRegistro()
		{
			// The Tag stays "0" until the lookup finishes; an exception leaves it at "0" instead
			// of "".
			ctl_pessoa_id.Tag = "0";
			try
			{

				string valor = this.ctl_pessoa_id.Text;
               

				PessoaCartao cRegistro = null;

				UteisForms.limparTextBoxes(this);

				cRegistro = bll.LocalizarRegistro(valor);
				// When no card exists for the id, the fields stay empty after the clearing above.
				if (cRegistro != null)
				{
					ctl_nome_cliente.Text =cRegistro.nome_pessoa ;
					ctl_codigo_cartao.Text = cRegistro.codigo_cartao;
				}

				ctl_pessoa_id.Tag = "";

			}

			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}


		}

		private void ctl_pessoa_id2_TextChanged(object sender, EventArgs e)
		{
			if (ctl_pessoa_id2.Text != "")
			{
				// A value such as "7" becomes "00000007" in the card code. LocalizarPessoa then
				// fills in only the name and, unlike LocalizarRegistro, clears nothing.
				ctl_codigo_cartao.Text = ctl_pessoa_id2.Text.PadLeft(8, '0');
				LocalizarPessoa();
			}
		}

		private void LocalizarPessoa()
		{
			try
			{
				string valor = this.ctl_pessoa_id2.Text;
				Pessoa cRegistro = null;

				cRegistro = bllPessoa.LocalizarRegistro(valor);
				if (cRegistro != null)
				{
					ctl_nome_cliente.Text = cRegistro.nome_pessoa;
				}


			}

			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}


		}



		private void btnExcluir_Click(object sender, EventArgs e)
		{
			// Deletion needs a loaded id. Convert.ToInt32 in excluirRegistro throws on non-numeric
			// text, and that error is caught and shown.
			if (ctl_pessoa_id.Text != "")
			{
				excluirRegistro();
			}
		}

		private void excluirRegistro()
		{
			try
			{
				if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_pessoa_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{

					PessoaCartao cPessoaCartao = new PessoaCartao();
					cPessoaCartao.pessoa_id= Convert.ToInt32(ctl_pessoa_id.Text);
					cPessoaCartao.nome_pessoa = ctl_nome_cliente.Text;
					cPessoaCartao.codigo_cartao = ctl_codigo_cartao.Text;
					if (bll.ExcluirRegistro(cPessoaCartao, this.Name))
					{
						UteisForms.limparTextBoxes(this);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void n_gerar_codigo_Click(object sender, EventArgs e)
		{
			// A code is generated only when no person id is loaded. The button is hidden in the
			// designer.
			if (ctl_pessoa_id.Text == "")
			GerarCodigo();
		}

		private void GerarCodigo()
		{

			// The value from RetornaUltimoCodigo is shown as it comes; it gets the zero padding
			// only when the field later loses focus.
			ctl_codigo_cartao.Text = bll.RetornaUltimoCodigo().ToString();
		}

		private void ctl_codigo_cartao_Leave(object sender, EventArgs e)
		{
			// An empty code stays empty, and PadLeft leaves text of eight or more characters
			// unchanged.
			if (ctl_codigo_cartao.Text != "")
			ctl_codigo_cartao.Text= ctl_codigo_cartao.Text.PadLeft(8,'0');
		}
	}
}
