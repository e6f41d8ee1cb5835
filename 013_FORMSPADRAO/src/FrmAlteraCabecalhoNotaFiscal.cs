/*
 * Lets the user edit the header of an existing invoice, either an entry note (_Tipo "E") or an
 * exit note (_Tipo "S"). The constructor only stores the values passed in; Load copies them into
 * the controls, and each assignment fires the matching TextChanged handler, which queries the
 * database and fills the description box or label. The Leave handlers then treat an empty
 * description beside a filled code as a failed lookup and clear the code. F2 opens
 * FrmPesquisaPadrao modally; the chosen code comes back through the static
 * ConfiguracaoSistema.CodigoSelecionado and is written into the code box, which runs the same
 * lookup. Save validates the fields and then updates the header through NfEntradaDAO or
 * NfSaidaDAO, depending on _Tipo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using POJOS;
using UTEIS;
using DB;
using DAO;


namespace FORMSPADRAO
{
    public partial class FrmAlteraCabecalhoNotaFiscal : Form
    {

        /// <summary>
        /// _Tipo chooses the branch in Load, the lookups and Save. Only "E" and "S" are acted on;
        /// any other value leaves exit-only controls visible and makes Save do nothing after
        /// validation. The string fields hold the values passed to the constructor, and
        /// _NaturezaOperacao stays the original nature that Save compares against.
        /// </summary>
        string _Tipo = "";
        string _IdNota = "";
        string _NaturezaOperacao = "";
        string _Modelo = "";
        string _DataEmissao = "";
        string _DataSaiEnt = "";
        string _CodFornecedor = "";
        string _CodVendedor = "";
        string _Serie = "";
        string _SubSerie = "";
        string _NumeroNota = "";
        /// <summary>
        /// These three ints are list positions applied to the combo boxes in Load, not stored
        /// codes.
        /// </summary>
        private int _Finalidade;
        private int _IndFinal;
        private int _Frete;
        /// <summary>
        /// Counts BuscaNatureza calls. The first call, made by Load when it sets the original
        /// nature, writes natureza_scupom1; every later call writes natureza_scupom2.
        /// </summary>
        private int contador;
        /// <summary>
        /// Set to true when a looked-up nature has substitution_documento_fiscal "S". Nothing in
        /// this class sets them back to false, so once a later lookup sets natureza_scupom2 it
        /// stays set for the life of the form.
        /// </summary>
        private bool natureza_scupom1;
        private bool natureza_scupom2;
        public FrmAlteraCabecalhoNotaFiscal(string Tipo, string IdNota, string NaturezaOperacao, string Modelo, string DataEmissao, string DataSaiEnt, string CodFornecedor,
            string Serie, string SubSerie, string NumeroNota, int Finalidade, int IndFinal, int Frete, string CodVendedor)
        {
            // InitializeComponent runs before the fields are filled, but no control reads them
            // until Load, so the TextChanged lookups do not fire here.
            InitializeComponent();

            _Tipo = Tipo;
            _IdNota = IdNota;
            _NaturezaOperacao = NaturezaOperacao;
            _Modelo = Modelo;
            _DataEmissao = DataEmissao;
            _DataSaiEnt = DataSaiEnt;
            _CodFornecedor = CodFornecedor;
            _CodVendedor = CodVendedor;
            _Serie = Serie;
            _SubSerie = SubSerie;
            _NumeroNota = NumeroNota;
            _Finalidade = Finalidade;
            _IndFinal = IndFinal;
            _Frete = Frete;

        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposes the form directly without asking and without saving.
            this.Dispose();
        }

        private void FrmAlteraCabecalhoNotaFiscal_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so the form sees keys before the focused control.
            // Enter moves focus forward, Shift+Enter moves it backward, and focus wraps past the
            // last control.
            if (e.KeyCode == Keys.Return)
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);

            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// Each Text assignment below fires its TextChanged handler when the value is non-empty.
        /// That runs BuscaNatureza (contador becomes 1), BuscaModelo, buscaFornecedor and
        /// buscaVendedor against the database before the form is shown.
        /// </summary>
        private void FrmAlteraCabecalhoNotaFiscal_Load(object sender, EventArgs e)
        {
            txtCodigo.Text = _IdNota;
            txtNaturezaOperacao.Text = _NaturezaOperacao;
            txtModelo.Text = _Modelo;
            txtEmissao.Text = _DataEmissao;
            txtEntrada.Text = _DataSaiEnt;
            txtCodFornecedor.Text = _CodFornecedor;
            txtSerie.Text = _Serie;
            txtSubSerie.Text = _SubSerie;
            txtNumNota.Text = _NumeroNota;
            ctl_vendedor_id.Text = _CodVendedor;

            // Entry notes hide the exit-only fields: purpose, final consumer, freight, in-person
            // flag and seller. The person box is labelled as supplier.
            if(_Tipo == "E")
            {
                lbl_finNFe.Visible = false;
                ctl_finNFe.Visible = false;
                lbl_clt_indFinal.Visible = false;
                ctl_indFinal.Visible = false;
                lbl_tipo_frete.Visible = false;
                ctl_tipo_frete.Visible = false;
                lblPessoa.Text = "Fornecedor";
                ctl_operacao_presencial.Visible = false;
                ctl_vendedor_id.Visible = false;
                txtVendedor.Visible = false;

            }

            // The in-person checkbox and seller fields keep their designer visibility here. The
            // checkbox is never filled from the caller, so it starts unchecked.
            if(_Tipo == "S")
            {
                lbl_finNFe.Visible = true;
                ctl_finNFe.Visible = true;
                lbl_clt_indFinal.Visible = true;
                ctl_indFinal.Visible = true;
                lbl_tipo_frete.Visible = true;
                ctl_tipo_frete.Visible = true;

                // SelectedIndex takes each int as a list position, and a value outside -1 to
                // Count-1 throws ArgumentOutOfRangeException. ctl_finNFe has an empty item at
                // position 0, so 1 selects "1 - NF-e normal". ctl_tipo_frete position 3 is "9-Sem
                // Frete", so a caller must pass 3 for that option, not 9.
                ctl_finNFe.SelectedIndex = _Finalidade;
                ctl_indFinal.SelectedIndex = _IndFinal;
                ctl_tipo_frete.SelectedIndex = _Frete;

                lblPessoa.Text = "Cliente";

            }


        }

        private void txtNaturezaOperacao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaNatureza();
            }
        }

        /// <summary>
        /// Builds the search dialog for natures. parametros maps each search label to its column,
        /// and the FormataColunaDataGrid list gives the grid column widths and alignment.
        /// </summary>
        private void CarregaNatureza()
        {
            Hashtable parametros = new Hashtable();
            parametros.Add("Código", "natureza_operacao_id");
            parametros.Add("Nome", "nome_natureza");
            FormataColunaDataGrid _formataColuna = null;

            List<FormataColunaDataGrid> _formataColunaLista = new List<FormataColunaDataGrid>();
            _formataColuna = new FormataColunaDataGrid();
            _formataColuna.NomeColuna = "Código";
            _formataColuna.TamanhoColuna = "100";
            _formataColuna.FormatoColuna = "";
            _formataColuna.InvisivelColuna = "";
            _formataColuna.TravarColuna = "";
            _formataColuna.AlinharColuna = "X";
            _formataColunaLista.Add(_formataColuna);

            _formataColuna = new FormataColunaDataGrid();
            _formataColuna.NomeColuna = "Natureza de Operação";
            _formataColuna.TamanhoColuna = "450";
            _formataColuna.FormatoColuna = "";
            _formataColuna.InvisivelColuna = "";
            _formataColuna.TravarColuna = "";
            _formataColuna.AlinharColuna = "";
            _formataColunaLista.Add(_formataColuna);


            // Cleared before the dialog opens, so a code left over from an earlier lookup is not
            // mistaken for a new selection.
            ConfiguracaoSistema.CodigoSelecionado = "";

            // The list is limited to natures whose tipo matches the note's type.
            string consulta = "SELECT natureza_operacao_id , nome_natureza   FROM natureza_operacao (NOLOCK) WHERE tipo =   '"+_Tipo+"'";



            FrmPesquisaPadrao _pesquisa = new FrmPesquisaPadrao("FrmAlteraCabecalhoNotaFiscal", "detalhe", parametros, txtNaturezaOperacao.Text, "Natureza Operacao",
                    "natureza", "", "", "", "", "txtNaturezaOperacao", "TextBox", _formataColunaLista, consulta, "Natureza de Operação", "nome_natureza", 0, "R", true);

            _pesquisa.ShowDialog();
            txtNaturezaOperacao.Focus();
            // Writing the chosen code into the box fires txtNaturezaOperacao_TextChanged, which
            // refreshes lblNatureza through BuscaNatureza.
            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                txtNaturezaOperacao.Text = ConfiguracaoSistema.CodigoSelecionado;
            }
        }

        private void txtNaturezaOperacao_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma and backspace (char 8) reach the box; other keys are swallowed.
            // Pasted text is not filtered here.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void txtNaturezaOperacao_Leave(object sender, EventArgs e)
        {
            // lblNatureza is filled by the lookup that runs on every text change. An empty label
            // beside a non-empty code therefore means no nature was found. Clearing the box fires
            // TextChanged with "", which blanks the label again.
            if (lblNatureza.Text == "" && txtNaturezaOperacao.Text != "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtNaturezaOperacao.Clear();
                txtNaturezaOperacao.Focus();
            }
        }

        private void txtNaturezaOperacao_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke runs a separate database lookup with the whole current text.
            if (txtNaturezaOperacao.Text != "")
            {
                BuscaNatureza(Convert.ToInt32(txtNaturezaOperacao.Text));
            }
            else
            {
                lblNatureza.Text = "";
            }
        }

        /// <summary>
        /// Exit notes look up the nature without a type filter (null); entry notes pass _Tipo. If
        /// the lookup fails, the message box shows the error and lblNatureza keeps its previous
        /// text.
        /// </summary>
        private void BuscaNatureza(int IdNatureza)
        {
            contador++;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                

                using (SqlConnection conn = conexao.Open())
                {

                    NaturezaOperacaoDAO dao = new NaturezaOperacaoDAO(conn);
                    NaturezaOperacao pessoa = null;
                    if (_Tipo == "S")
                    {
                        pessoa = dao.LocalizarRegistro(IdNatureza, null);
                    }
                    else
                    {
                        pessoa = dao.LocalizarRegistro(IdNatureza, _Tipo);
                    }
                      

                    if (pessoa != null)
                    {
                        lblNatureza.Text = pessoa.nome_natureza;
                        // On the first call, which is the Load assignment, the flag records
                        // whether the note's original nature is a substitution one. Every later
                        // call can only add to natureza_scupom2, which also covers natures the
                        // user picks and then changes away from.
                        if (contador == 1)
                        {
                            if (pessoa.substituicao_documento_fiscal == "S")
                            {
                                natureza_scupom1 = true;
                            }
                        }
                        else
                        {
                            if (pessoa.substituicao_documento_fiscal == "S")
                            {
                                natureza_scupom2 = true;
                            }
                        }
                    }
                    else
                    {
                        lblNatureza.Text = "";
                    }
                    // Close is called inside using, so the connection is also disposed when the
                    // block ends.
                    conexao.Close();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(" Erro :: " + erro.Message);
            }



        }

        private void txtModelo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaModelo();
            }
        }

        /// <summary>
        /// Works like CarregaNatureza but lists every fiscal document type with no filter. Here the
        /// chosen code is written before focus returns to the box.
        /// </summary>
        private void CarregaModelo()
        {
            Hashtable parametros = new Hashtable();
            parametros.Add("Código", "cod_tipo_documento_fiscal");
            parametros.Add("Descrição", "nome_tipo_documento_fiscal");
            FormataColunaDataGrid _formataColuna = null;

            List<FormataColunaDataGrid> _formataColunaLista = new List<FormataColunaDataGrid>();
            _formataColuna = new FormataColunaDataGrid();
            _formataColuna.NomeColuna = "Código";
            _formataColuna.TamanhoColuna = "100";
            _formataColuna.FormatoColuna = "";
            _formataColuna.InvisivelColuna = "";
            _formataColuna.TravarColuna = "";
            _formataColuna.AlinharColuna = "X";
            _formataColunaLista.Add(_formataColuna);

            _formataColuna = new FormataColunaDataGrid();
            _formataColuna.NomeColuna = "Descrição";
            _formataColuna.TamanhoColuna = "450";
            _formataColuna.FormatoColuna = "";
            _formataColuna.InvisivelColuna = "";
            _formataColuna.TravarColuna = "";
            _formataColuna.AlinharColuna = "";
            _formataColunaLista.Add(_formataColuna);


            ConfiguracaoSistema.CodigoSelecionado = "";

            string consulta = "SELECT cod_tipo_documento_fiscal "+
                              ",  nome_tipo_documento_fiscal " +
                              " FROM tipo_documento_fiscal  (NOLOCK) ";


            FrmPesquisaPadrao _pesquisa = new FrmPesquisaPadrao("FrmAlteraCabecalhoNotaFiscal", "detalhe", parametros, txtModelo.Text, "Modelo","modelo", "", "", "", "", "txtModelo", "TextBox", _formataColunaLista, consulta, "Modelo", "cod_tipo_documento_fiscal", 0, "R", true);

            _pesquisa.ShowDialog();
            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                txtModelo.Text = ConfiguracaoSistema.CodigoSelecionado;
            }
            txtModelo.Focus();
        }

        /// <summary>
        /// txtModelo and lblModelo are disabled and hidden in the designer, so the value normally
        /// stays the one passed in. These handlers still run when Load sets the text.
        /// </summary>
        private void txtModelo_Leave(object sender, EventArgs e)
        {
            if (lblModelo.Text == "" && txtModelo.Text != "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtModelo.Clear();
                txtModelo.Focus();
            }
        }

        private void txtModelo_TextChanged(object sender, EventArgs e)
        {
            if (txtModelo.Text != "")
            {
                BuscaModelo(txtModelo.Text);
            }
            else
            {
                lblModelo.Text = "";
            }
        }

        /// <summary>
        /// Looks up the model by its string code and puts its name in lblModelo, or clears the
        /// label when no match is found.
        /// </summary>
        private void BuscaModelo(string Modelo)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();

                using (SqlConnection conn = conexao.Open())
                {

                    TipoDocumentoFiscalDAO dao = new TipoDocumentoFiscalDAO(conn);
                    TipoDocumentoFiscal pessoa = null;

                    pessoa = dao.LocalizarRegistroModelo(Modelo);

                    if (pessoa != null)
                    {
                        lblModelo.Text = pessoa.nome_tipo_documento_fiscal;
                    }
                    else
                    {
                        lblModelo.Text = "";
                    }
                    conexao.Close();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(" Erro :: " + erro.Message);
            }
        }

        private void txtCodFornecedor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void txtCodFornecedor_Leave(object sender, EventArgs e)
        {
            // Unlike the nature check, this tests the name box txtFornecedor that buscaFornecedor
            // fills, not a label.
            if (txtCodFornecedor.Text != "" && txtFornecedor.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtCodFornecedor.Clear();
                txtCodFornecedor.Focus();
            }
        }

        private void txtCodFornecedor_TextChanged(object sender, EventArgs e)
        {               
            if (txtCodFornecedor.Text != "")
            {
                buscaFornecedor(txtCodFornecedor.Text);
            }
            else
            {
                txtFornecedor.Text = "";
            }
        }

        /// <summary>
        /// Text that UteisForms.IsNumeric rejects returns at once and leaves txtFornecedor,
        /// txtEstado and txtCpfCnpj unchanged. Entry notes search people flagged as suppliers; exit
        /// notes search people flagged as clients.
        /// </summary>
        private void buscaFornecedor(string IdFornecedor)
        {

            if (!String.IsNullOrEmpty(IdFornecedor))
            {
                if (!UteisForms.IsNumeric(IdFornecedor))
                    return;
                try
                {
                    ConexaoSql conexao = new ConexaoSql();

                    using (SqlConnection conn = conexao.Open())
                    {

                        NfEntradaDAO dao = new NfEntradaDAO(conn);
                        NfEntrada pessoa = null;

                        string tipoPessoa = "";
                        if (_Tipo == "E")
                        {
                            tipoPessoa = " tipo_fornecedor = 'S' ";
                        }
                        else
                        {
                            tipoPessoa = " tipo_cliente = 'S' ";
                        }

                        pessoa = dao.LocalizarPessoa(int.Parse(IdFornecedor), tipoPessoa);

                        if (pessoa != null)
                        {
                            // txtEstado and txtCpfCnpj are hidden boxes. txtCpfCnpj, together with
                            // the name, is later copied into the exit note by
                            // AtualizaCabecalhoSaida.
                            txtFornecedor.Text = pessoa.Pessoa;
                            txtEstado.Text = pessoa.Estado;
                            txtCpfCnpj.Text = pessoa.cpfCnpj;


                        }
                        else
                        {
                            // When no person is found, txtCpfCnpj keeps whatever the previous
                            // successful lookup put there.
                            txtFornecedor.Text = "";
                            txtEstado.Text = "";
                        }
                        conexao.Close();
                    }
                }
                catch (Exception erro)
                {
                    MessageBox.Show(" Erro :: " + erro.Message);
                }
            }
        }

        private void txtFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Lists people with their document number, using the same supplier or client filter as
        /// buscaFornecedor. The dialog starts from the current name text, and a chosen id written
        /// into txtCodFornecedor triggers buscaFornecedor.
        /// </summary>
        private void carregaPesquisaFornecedor()
        {
            Hashtable parametros = new Hashtable();
            parametros.Add("Código", "P.pessoa_id");
            parametros.Add("Nome", "P.nome_pessoa");
            parametros.Add("Razão Social", "P.razao_social");
            parametros.Add("CPF|CNPJ", "PD.cpfcnpj");
            FormataColunaDataGrid _formataColuna = null;

            List<FormataColunaDataGrid> _formataColunaLista = new List<FormataColunaDataGrid>();
            _formataColuna = new FormataColunaDataGrid();
            _formataColuna.NomeColuna = "Código";
            _formataColuna.TamanhoColuna = "90";
            _formataColuna.FormatoColuna = "";
            _formataColuna.InvisivelColuna = "";
            _formataColuna.TravarColuna = "";
            _formataColuna.AlinharColuna = "X";
            _formataColunaLista.Add(_formataColuna);

            _formataColuna = new FormataColunaDataGrid();
            _formataColuna.NomeColuna = "Nome";
            _formataColuna.TamanhoColuna = "200";
            _formataColuna.FormatoColuna = "";
            _formataColuna.InvisivelColuna = "";
            _formataColuna.TravarColuna = "";
            _formataColuna.AlinharColuna = "";
            _formataColunaLista.Add(_formataColuna);

            _formataColuna = new FormataColunaDataGrid();
            _formataColuna.NomeColuna = "Razão Social";
            _formataColuna.TamanhoColuna = "200";
            _formataColuna.FormatoColuna = "";
            _formataColuna.InvisivelColuna = "";
            _formataColuna.TravarColuna = "";
            _formataColuna.AlinharColuna = "";
            _formataColunaLista.Add(_formataColuna);

            _formataColuna = new FormataColunaDataGrid();
            _formataColuna.NomeColuna = "CPF|CNPJ";
            _formataColuna.TamanhoColuna = "120";
            _formataColuna.FormatoColuna = "";
            _formataColuna.InvisivelColuna = "";
            _formataColuna.TravarColuna = "";
            _formataColuna.AlinharColuna = "";
            _formataColunaLista.Add(_formataColuna);

            string tipoPessoa = "";
            if (_Tipo == "E")
            {
                tipoPessoa = " tipo_fornecedor = 'S' ";
            }
            else
            {
                tipoPessoa = " tipo_cliente = 'S' ";
            }

            ConfiguracaoSistema.CodigoSelecionado = "";

            string consulta = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj " +
                              "FROM pessoa P (NOLOCK)   INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id)  WHERE   " + tipoPessoa;


            FrmPesquisaPadrao _pesquisa = new FrmPesquisaPadrao("FrmAlteraCabecalhoNotaFiscal", "detalhe", parametros, txtFornecedor.Text,
                "Código Fornecedor", "pessoa", "", "", "", "", "txtCodFornecedor", "TextBox", _formataColunaLista, consulta, "Razão Social", "P.nome_pessoa", 0, "R", true);

            _pesquisa.ShowDialog();

            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                txtCodFornecedor.Text =  ConfiguracaoSistema.CodigoSelecionado;
            }
            txtCodFornecedor.Focus();
        }

        /// <summary>
        /// Lists people flagged as sellers. A chosen id written into ctl_vendedor_id triggers
        /// buscaVendedor. The dialog is seeded with txtFornecedor.Text, the supplier or client
        /// name.
        /// </summary>
        private void carregaPesquisaVendedor()
        {
            Hashtable parametros = new Hashtable();
            parametros.Add("Código", "P.pessoa_id");
            parametros.Add("Nome", "P.nome_pessoa");
            FormataColunaDataGrid _formataColuna = null;

            List<FormataColunaDataGrid> _formataColunaLista = new List<FormataColunaDataGrid>();
            _formataColuna = new FormataColunaDataGrid();
            _formataColuna.NomeColuna = "Código";
            _formataColuna.TamanhoColuna = "90";
            _formataColuna.FormatoColuna = "";
            _formataColuna.InvisivelColuna = "";
            _formataColuna.TravarColuna = "";
            _formataColuna.AlinharColuna = "X";
            _formataColunaLista.Add(_formataColuna);

            _formataColuna = new FormataColunaDataGrid();
            _formataColuna.NomeColuna = "Nome";
            _formataColuna.TamanhoColuna = "200";
            _formataColuna.FormatoColuna = "";
            _formataColuna.InvisivelColuna = "";
            _formataColuna.TravarColuna = "";
            _formataColuna.AlinharColuna = "";
            _formataColunaLista.Add(_formataColuna);

            string tipoPessoa = "";
            tipoPessoa = " tipo_vendedor = 'S' ";
           
            ConfiguracaoSistema.CodigoSelecionado = "";

            string consulta = "SELECT P.pessoa_id  , P.nome_pessoa  " +
                              "FROM pessoa P (NOLOCK)   INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id)  WHERE   " + tipoPessoa;


            FrmPesquisaPadrao _pesquisa = new FrmPesquisaPadrao("FrmAlteraCabecalhoNotaFiscal", "detalhe", parametros, txtFornecedor.Text,
                "Código ", "pessoa", "", "", "", "", "ctl_vendedor_id", "TextBox", _formataColunaLista, consulta, "Nome", "P.nome_pessoa", 0, "R", true);

            _pesquisa.ShowDialog();

            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                ctl_vendedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            }
            txtCodFornecedor.Focus();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, so the user sees one message per
        /// Save. The two dates must pass UteisForms.IsDate before they are converted below.
        /// </summary>
        private Boolean ValidacoesNota()
        {
            if (txtCodFornecedor.Text == "")
            {
                MessageBox.Show("Fornecedor é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtModelo.Text == "")
            {
                MessageBox.Show("Modelo é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtSerie.Text == "")
            {
                MessageBox.Show("Série é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtNumNota.Text == "")
            {
                MessageBox.Show("Nº da Nota é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtNaturezaOperacao.Text == "")
            {
                MessageBox.Show("Natureza de Operação é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (! UteisForms.IsDate(txtEntrada.Text))
            {
                MessageBox.Show("Data de entrada é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (! UteisForms.IsDate(txtEmissao.Text))
            {
                MessageBox.Show("Data de emissão é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            DateTime? _dataAlterar;
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                DateTime _dataServidor = DateTime.Now;
                DataHoraSistema _dataServidor2 = new DataHoraSistema();
                // The reference date is DataUltimaAlteracao from the row returned by
                // UteisForms(conn).DataHoraSistema(), read on its own connection.
                _dataServidor2 = new UteisForms(conn).DataHoraSistema();
                _dataAlterar = _dataServidor2.DataUltimaAlteracao;
            }


            DateTime? _dataCadastro = null;
            // Convert.ToDateTime reads the masked "00/00/0000" text using the current culture's
            // date order.
            _dataCadastro = new DateTime?(Convert.ToDateTime(txtEntrada.Text));


            DateTime? _dataEmissao = null;
            _dataEmissao = new DateTime?(Convert.ToDateTime(txtEmissao.Text));

            // Nullable comparison: if _dataAlterar is null, the result is false and the check
            // passes. An entry date one day after the reference is rejected, and an equal date is
            // accepted.
            if(_dataCadastro> _dataAlterar)
            {
                MessageBox.Show("Data de entrada não pode ser maior que a data do dia!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Emission may equal the entry date but may not follow it.
            if(_dataEmissao > _dataCadastro)
            {
                MessageBox.Show("Data de emissão não pode ser maior que a data de entrada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (ValidacoesNota())
            {
                // For entry notes, the update runs only when verificaNfEntrada finds no other note
                // with the same supplier, model, series, sub-series and number.
                if(_Tipo == "E")
                {
                    if (verificaNfEntrada())
                    {
                        AtualizaCabecalhoEntrada();
                        MessageBox.Show("Nota Atualizada com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                    }
                }

                if (_Tipo == "S")
                {
  
                    // These returns show no message. Choosing the blank first item of ctl_finNFe
                    // leaves its Text empty, so the save is silently skipped.
                    if (ctl_finNFe.Text == "")
                    {
                        return;
                    }

                    if(ctl_indFinal.Text == "")
                    {
                        return;
                    }

                    if(ctl_tipo_frete.Text == "")
                    {
                        return;
                    }

                    // The substitution rule applies only when the nature code differs from the one
                    // the note was opened with. For example, if the original nature 5 is a
                    // substitution nature (natureza_scupom1 true) and the user changes it to 6,
                    // the save is refused. If the user instead picks a substitution nature at any
                    // point (natureza_scupom2 true), any final change of nature is refused too.
                    if(Convert.ToInt32(_NaturezaOperacao) != Convert.ToInt32(txtNaturezaOperacao.Text))
                    {
                        if (natureza_scupom1 || natureza_scupom2)
                        {
                            MessageBox.Show("Não pode alterar dados do cabeçaho para Notas Emitidas com a Natureza:" + "\n(Substituição de Documento Fiscal) ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    AtualizaCabecalhoSaida();
                    MessageBox.Show("Nota Atualizada com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }

            }
        }

        /// <summary>
        /// Builds the header from the current boxes and keeps the note id from _IdNota. The change
        /// time comes from UteisForms.DataServidor() and the user from ConfigRetaguarda.IdUsuario.
        /// Any conversion or database exception is shown and turned into a false return.
        /// </summary>
        private Boolean AtualizaCabecalhoEntrada()
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfEntradaDAO _dao = new NfEntradaDAO(conn);
                    NfEntrada _oNfEntrada = new NfEntrada();
                    _oNfEntrada.nf_entrada_id = Convert.ToInt32(_IdNota);
                    _oNfEntrada.fornecedor_id = Convert.ToInt32(txtCodFornecedor.Text);
                    _oNfEntrada.natureza_operacao_id = Convert.ToInt32(txtNaturezaOperacao.Text);
                    _oNfEntrada.modelo = txtModelo.Text;
                    _oNfEntrada.serie = txtSerie.Text;
                    _oNfEntrada.subserie = txtSubSerie.Text;
                    _oNfEntrada.numero_nota = Convert.ToInt32(txtNumNota.Text);
                    _oNfEntrada.data_entrada = new DateTime?(Convert.ToDateTime(txtEntrada.Text));
                    _oNfEntrada.data_emissao = new DateTime?(Convert.ToDateTime(txtEmissao.Text));
                    _oNfEntrada.data_ultima_alteracao = new DateTime?(UteisForms.DataServidor());
                    _oNfEntrada.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    _dao.AtualizaCabecalho(_oNfEntrada, null);
                }
            }
            catch(Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso",MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the exit header the same way, except that the txtEntrada date goes into
        /// data_saida.
        /// </summary>
        private Boolean AtualizaCabecalhoSaida()
        {
            string tipoFrete = "";
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO _dao = new NfSaidaDAO(conn);
                    NfSaida _oNfSaida = new NfSaida();
                    _oNfSaida.nf_saida_id = Convert.ToInt32(_IdNota);
                    _oNfSaida.pessoa_id = Convert.ToInt32(txtCodFornecedor.Text);
                    _oNfSaida.natureza_operacao_id = Convert.ToInt32(txtNaturezaOperacao.Text);
                    _oNfSaida.modelo = txtModelo.Text;
                    _oNfSaida.serie = txtSerie.Text;
                    _oNfSaida.subserie = txtSubSerie.Text;
                    _oNfSaida.numero_nota = Convert.ToInt32(txtNumNota.Text);
                    _oNfSaida.data_saida = new DateTime?(Convert.ToDateTime(txtEntrada.Text));
                    _oNfSaida.data_emissao = new DateTime?(Convert.ToDateTime(txtEmissao.Text));
                    _oNfSaida.data_ultima_alteracao = new DateTime?(UteisForms.DataServidor());
                    _oNfSaida.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;

                    // vendedor_id is set only when a seller code was typed; otherwise the object
                    // keeps its default.
                    if (ctl_vendedor_id.Text != "")
                    {
                        _oNfSaida.vendedor_id = Convert.ToInt32(ctl_vendedor_id.Text);
                    }

                    // Stores "1" when the in-person box is checked and "9" when it is not.
                    if (ctl_operacao_presencial.Checked)
                    {
                        _oNfSaida.indPres = "1";
                    }
                    else
                    {
                        _oNfSaida.indPres = "9";
                    }

                    _oNfSaida.cpfcnpj = txtCpfCnpj.Text;
                    _oNfSaida.nome_pessoa = txtFornecedor.Text;

                    // Turns the list position into the freight code, so position 3 becomes "9".
                    // When nothing is selected (-1), tipoFrete stays "".
                    if (ctl_tipo_frete.SelectedIndex == 0)
                        tipoFrete = "0";

                    if (ctl_tipo_frete.SelectedIndex == 1)
                        tipoFrete = "1";

                    if (ctl_tipo_frete.SelectedIndex == 2)
                        tipoFrete = "2";

                    if (ctl_tipo_frete.SelectedIndex == 3)
                        tipoFrete = "9";

                    _oNfSaida.tipo_frete = tipoFrete;
                   // The list position is stored as the code. The blank item at position 0 makes
                   // position 1 match "1 - NF-e normal". For indFinal, positions 0 and 1 match
                   // "0=Normal" and "1=Consumidor final".
                   _oNfSaida.finNFe = ctl_finNFe.SelectedIndex.ToString();
                    _oNfSaida.indFinal = ctl_indFinal.SelectedIndex.ToString();


                    _dao.AtualizaCabecalho(_oNfSaida, null);


                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false with no message when a key field is empty. ValidacoesNota has already
        /// required these, so in practice the database check decides. The sub-series may be empty
        /// and is passed as is.
        /// </summary>
        private Boolean verificaNfEntrada()
        {
            if (txtCodFornecedor.Text == "")
                return false;
            if (txtModelo.Text == "")
                return false;
            if (txtSerie.Text == "")
                return false;
            if (txtNumNota.Text == "")
                return false;
            return buscaNfEntrada(int.Parse(txtCodFornecedor.Text), txtModelo.Text, txtSerie.Text, txtSubSerie.Text, txtNumNota.Text);
        }

        /// <summary>
        /// A note found with the same key is accepted only if it is this note (same id as _IdNota);
        /// any other match shows "Nota Existente!" and returns false. If the lookup throws, the
        /// error is shown and ret stays true, so the save goes ahead.
        /// </summary>
        private Boolean buscaNfEntrada(int CodFornecedor, string Modelo, string Serie, string SubSerie, string NumNota)
        {
            Boolean ret = true;
            try
            {
                ConexaoSql conexao = new ConexaoSql();

                using (SqlConnection conn = conexao.Open())
                {

                    NfEntradaDAO dao = new NfEntradaDAO(conn);
                    NfEntrada pessoa = null;

                    pessoa = dao.LocalizarNota(CodFornecedor, Modelo, Serie, SubSerie, NumNota);

                    if (pessoa != null)
                    {
                        if (_IdNota == pessoa.nf_entrada_id.ToString())
                        {
                            ret = true;
                        }
                        else
                        {
                            MessageBox.Show("Nota Existente!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = true;
                    }
                    conexao.Close();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(" Erro :: " + erro.Message);
            }
            return ret;
        }

        private void ctl_vendedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "")
            {
                buscaVendedor(ctl_vendedor_id.Text);
            }
            else
            {
                txtVendedor.Text = "";
            }
        }
        /// <summary>
        /// Uses NfEntradaDAO.LocalizarPessoa with the seller filter and shows the person's name, or
        /// clears txtVendedor when nothing is found. Non-numeric text returns without touching
        /// txtVendedor.
        /// </summary>
        private void buscaVendedor(string IdVendedor)
        {

            if (!String.IsNullOrEmpty(IdVendedor))
            {
                if (!UteisForms.IsNumeric(IdVendedor))
                    return;
                try
                {
                    ConexaoSql conexao = new ConexaoSql();

                    using (SqlConnection conn = conexao.Open())
                    {

                        NfEntradaDAO dao = new NfEntradaDAO(conn);
                        NfEntrada pessoa = null;

                        string tipoPessoa = "";
 
                        tipoPessoa = " tipo_vendedor = 'S' ";
                        
                        pessoa = dao.LocalizarPessoa(int.Parse(IdVendedor), tipoPessoa);

                        if (pessoa != null)
                        {
                            txtVendedor.Text = pessoa.Pessoa;


                        }
                        else
                        {
                            txtVendedor.Text = "";
                        }
                        conexao.Close();
                    }
                }
                catch (Exception erro)
                {
                    MessageBox.Show(" Erro :: " + erro.Message);
                }
            }
        }

        private void txtCodFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 opens the supplier or client search. The designer's "F2" buttons have no click
            // handler, so the key is the only way in.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaFornecedor();
            }
        }

        private void ctl_vendedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 in the seller code box opens the seller search.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVendedor();
            }
        }
    }
}
