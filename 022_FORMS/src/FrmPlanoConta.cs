/*
 * Keeps a tree of accounts from the plano_conta table in a form with two tabs. Consulta shows the
 * accounts as a tree ordered by code, and Cadastro edits a single account. The tree's context menu
 * sets a mode and calls pesquisaDadosTreeView, which loads the selected account and then unlocks
 * the editing controls, fills them, or deletes the account; Novo sets the mode for a new top-level
 * account instead. SalvarRegistro turns the radio buttons into one-letter codes, works out the
 * next account code from the highest sibling suffix, and inserts or updates through PlanoContaDAO.
 * After a save the tree is rebuilt and the last selected node's text is highlighted again. The
 * fields sAltDelInc and SubNo and the shared rm record carry state between these steps, so a tree
 * action or Novo must come before Salvar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using DB;
using UTEIS;
using POJOS;
using System.Collections.Generic;
using DAO;
using FORMS;

namespace FORMS
{
    public partial class FrmPlanoConta : Form
    {
        /// <summary>
        /// State for FilterTreeNode. currentSearch and loop both go up by one for each node
        /// visited, and found counts matches.
        /// </summary>
        private int currentSearch;
        private int loop;
        private int found;

        DateTime data_hora = DateTime.Now;
        /// <summary>
        /// One record shared by every save. SalvarRegistro sets cod_conta and codpai_conta only in
        /// the branch that matches the current mode, so in any other mode they keep their values
        /// from the last use.
        /// </summary>
        POJOS.PlanoConta rm = new POJOS.PlanoConta();

        /// <summary>
        /// Mode set by the UI actions: "I" adds a child under the selected node, "A" edits it, "D"
        /// deletes it, and "P" adds a top-level account (Novo). It is set back to "" after a save
        /// or a delete, and to "P" by btnSalvar_Click.
        /// </summary>
        string sAltDelInc = "";
        /// <summary>
        /// "S" when the next save creates a child of the code in txtCodPai. pesquisaDadosTreeView
        /// sets it in "I" mode, and Novo and a successful save reset it to "N".
        /// </summary>
        string SubNo = "N";
        /// <summary>
        /// Text of the node last loaded by pesquisaDadosTreeView. btnSalvar_Click passes it to
        /// BuscaNo to highlight that node again after the tree is rebuilt.
        /// </summary>
        string NomeNoPesquisa = "";

        public FrmPlanoConta()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the form with txtCodigo already set to a record id. FrmPlanoConta_Load then
        /// replaces it with Tag when Tag is not empty.
        /// </summary>
        public FrmPlanoConta(int codigo)
        {
            InitializeComponent();
            txtCodigo.Text = codigo.ToString();
        }

     
        /// <summary>
        /// Returns false and focuses txtDescricao when the description is empty. Only new records
        /// (empty txtCodigo) go through the duplicate check, which passes the description and the
        /// parent code.
        /// </summary>
        private bool ValidarCampos()
        {
            if (String.IsNullOrEmpty(txtDescricao.Text))
            {
                MessageBox.Show("Informe a descrição da conta.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtDescricao.Focus();
                return false;
            }
            
            // txtCodigo holds the database id only when an existing account is being edited, so an
            // empty value means an insert.
            if (txtCodigo.Text == "")
            {
                try
                {
                   using (SqlConnection con = new ConexaoSql().Open())
                    {
                        UteisForms uteisForms = new UteisForms(con);
                        // A hit clears the description and blocks the save. If the lookup throws,
                        // the error is shown and the method goes on to return true.
                        if (UteisForms.duplicidadePlanoContas("descricao_conta", "plano_conta", txtDescricao.Text,txtCodPai.Text))
                        {
                            MessageBox.Show("Conta já cadastrada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtDescricao.Clear();
                            txtDescricao.Focus();
                            return false;
                        }

                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }

            return true;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposing the form closes it and frees its controls.
            this.Dispose();
        }

        private void btnIncluir_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns true only when validation passes and the insert or update completes without an
        /// exception. It uses two connections: the first works out cod_conta and codpai_conta from
        /// the mode flags, and the second writes rm.
        /// </summary>
        private bool SalvarRegistro()
        {
            string sTipoConta = "";
            string sClassificaoConta="";
            String sTipoDespConta ="";
            String ssfluxocaixa ="";
            string Status = "N";
            // Single-letter codes saved to the table: type S/A, classification R/D/M, expense type
            // F/V, cash flow S/N, inactive S/N. pesquisaDadosTreeView reads the same letters back
            // into the controls.
            if (rbSintetico.Checked)
            {
                sTipoConta = "S";
            }
            else if (rbAnalitico.Checked)
            {
                sTipoConta = "A";
            }
            
            if (rbReceita.Checked)
            {
                sClassificaoConta = "R";
            }
            else if (rbDespesa.Checked)
            {
                sClassificaoConta = "D";
            }
            else if (rbMovimentacao.Checked)
            {
                sClassificaoConta = "M";
            }

            if (rbFixa.Checked)
            {
                sTipoDespConta = "F";
            }
            else if (rbVariavel.Checked)
            {
                sTipoDespConta = "V";
            }

           

            if (ctl_inativo.Checked)
            {
                Status = "S";
            }
            else
            {
                Status = "N";
            }

           

            // The expense type is kept only for Despesa accounts. Any other classification saves
            // an empty tipodespesa_conta, which pesquisaDadosTreeView shows as Fixa.
            if (sClassificaoConta != "D")
            {

                sTipoDespConta = "";
            }

            if (ckFluxoCaixa.Checked)
            {
                ssfluxocaixa = "S";
            }
            else if (!ckFluxoCaixa.Checked)
            {
                ssfluxocaixa = "N";
            }

            // Next sibling number under txtCodPai: the last two characters of each sibling code as
            // an integer, take the largest, add 1, or use 1 when there are no siblings. For
            // example, children 01.001 and 01.002 under parent 01 give 2 + 1 = 3. Top-level
            // accounts have an empty parent, so roots 01 and 02 give 3.
            String sMaxCodConta = "SELECT Coalesce(max(cast(right(cod_conta,2)as integer))+ 1,1) as codigo "
                                    + "FROM plano_conta where codpai_conta = '" + txtCodPai.Text.Replace("'", "''") + "'";

            String SqlAltInc = null;
            int liRetorno;
            if (ValidarCampos())
            {
               
                // Insert or update depends only on whether txtCodigo is empty. Which code to
                // generate depends on sAltDelInc and SubNo.
                if (string.IsNullOrEmpty(txtCodigo.Text))
                {
                    SqlAltInc = "incluir";
                   

                }
                else
                {
                    SqlAltInc = "alterar";
                    
                }
                UteisForms uteisForms = new UteisForms();
                try
                {
                    ConexaoSql bdSql1 = new ConexaoSql();
                    using (SqlConnection con = bdSql1.Open())
                    {
                        PlanoContaDAO prdao = new PlanoContaDAO(con);
                        // Editing keeps the existing code and parent exactly as they were loaded
                        // into the text boxes.
                        if (sAltDelInc == "A")
                        {
                            rm.cod_conta = txtCodConta.Text;
                            rm.codpai_conta = txtCodPai.Text;
                        }
                        // A new top-level account gets a two-character code with no parent.
                        // carregaDadosTreeView shows a root only when its code is two characters
                        // long.
                        if (SubNo == "N" && sAltDelInc == "I")
                        {
                            rm.cod_conta = UteisForms.getCodigo(prdao.geraCodigoPlanoConta(sMaxCodConta), 2).ToString();
                            rm.codpai_conta = "";
                        }

                        // A child code is the parent code plus "." plus the next number. Each
                        // level adds four characters, so 01 becomes 01.003, which fits the 2, 6,
                        // 10 … 22 lengths the tree loader expects.
                        if (SubNo == "S")
                        {
                            rm.codpai_conta = txtCodPai.Text;
                            rm.cod_conta = txtCodPai.Text + "." + UteisForms.getCodigo(prdao.geraCodigoPlanoConta(sMaxCodConta), 3);
                        }
                        if (SubNo == "N" && sAltDelInc == "P")
                        {
                            rm.cod_conta = UteisForms.getCodigo(prdao.geraCodigoPlanoConta(sMaxCodConta), 2).ToString();
                            rm.codpai_conta = "";
                        }
                        
                    }

                    bdSql1.Close();
                }

                catch (Exception ex)
                {
                    MessageBox.Show(" Erro :: " + ex.Message);

                }

                rm.descricao_conta = txtDescricao.Text;
                rm.tipo_conta = sTipoConta;
                rm.classificao_conta = sClassificaoConta;
                rm.saldo_inicial_conta = 0;
                rm.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                rm.fluxocaixa_conta = ssfluxocaixa;
                rm.tipodespesa_conta = sTipoDespConta;
                rm.inativo = Status;
                
                try
                {
                    ConexaoSql bdSql1 = new ConexaoSql();
                    using (SqlConnection con = bdSql1.Open())
                    {
                        PlanoContaDAO prdao = new PlanoContaDAO(con);
                        // An update also records the server time, the user, and the id parsed from
                        // txtCodigo. A non-numeric id throws and is caught below, so the method
                        // returns false.
                        if (SqlAltInc == "alterar")
                        {

                            rm.data_ultima_alteracao = UteisForms.DataServidor();
                            rm.usuario_alteracao_id =  POJOS.ConfigRetaguarda.IdUsuario;
                            rm.plano_conta_id = int.Parse(txtCodigo.Text);
                            prdao.AtualizarRegistro(rm);

                            MessageBox.Show("Plano de Conta: " + rm.cod_conta+" - "+ txtDescricao.Text + " alterado com sucesso!");
                            sAltDelInc = "";
                        }
                        else
                        {
                            prdao.InserirRegistro(rm);
                            MessageBox.Show("Plano de Conta: " + rm.cod_conta+" - " + txtDescricao.Text + " incluído com sucesso!");
                            sAltDelInc = "";
                        }
                        
                    }
                    bdSql1.Close();

                    sTipoConta = "";
            sClassificaoConta = "";
            ssfluxocaixa = "";
            sTipoDespConta = "";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(" Erro :: " + ex.Message);
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

       

        /// <summary>
        /// Clears the text fields, including txtCodigo, so the next save is treated as an insert.
        /// </summary>
        private void LimpaCampos()
        {
            txtDescricao.Clear();
            txtCodPai.Clear();
            txtCodConta.Clear();
            txtCodigo.Clear();
        }

        /// <summary>
        /// Locks every editing control until a tree action or Novo unlocks it.
        /// </summary>
        private void TravaCampos()
        {
            txtCodigo.Enabled = false;
            txtDescricao.Enabled = false;
            txtCodConta.Enabled = false;
            txtCodPai.Enabled = false;
            gbTipoDespesa.Enabled = false;
            gbTipo.Enabled = false;
            gbClassificacao.Enabled = false;
            ckFluxoCaixa.Enabled = false;
            
        }

        /// <summary>
        /// The account type can be chosen only when there is a parent code. For a top-level account
        /// the group stays locked at its current choice.
        /// </summary>
        private void DesTravaCampos()
        {
            txtCodigo.Enabled = true;
            txtDescricao.Enabled = true;
            txtCodConta.Enabled = false;
            txtCodPai.Enabled = false;
            if (txtCodPai.Text == "")
            {
                gbTipo.Enabled = false;
            }
            else if (txtCodPai.Text != "")
            {
                gbTipo.Enabled = true;
            }
            gbClassificacao.Enabled = true;
            ckFluxoCaixa.Enabled = true;
        }

        /// <summary>
        /// KeyPreview is on, so this runs for every control. Enter moves focus to the next control,
        /// and Shift+Enter moves it back.
        /// </summary>
        private void FrmPlanoConta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            
        }

        

        private void FrmPlanoConta_Load(object sender, EventArgs e)
        {
            // A non-empty Tag takes priority over the id given to the constructor.
            string valor = ((this.Tag != null) ? (this.Tag.ToString()) : (string.Empty));
            if (valor != "")
            {
                txtCodigo.Text = valor;
            }
            carregaDadosTreeView();
            tvPlanoContas.CollapseAll();
           


        }

        private void FrmPlanoConta_Activated(object sender, EventArgs e)
        {
            
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The DAO's answer decides whether deletion may go ahead. When it is false,
        /// pesquisaDadosTreeView refuses with the "has child accounts" message.
        /// </summary>
        private bool ExluirNoTreeView(string sCodConta)
        {
            bool conta = false;
            ConexaoSql bd = new ConexaoSql();
            using (SqlConnection con = bd.Open())
            {
                conta = new PlanoContaDAO(con).ExcluirNo(sCodConta);
                bd.Close();
            }
            return conta;
        }
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            
           
        }
        /// <summary>
        /// Returns false for a null record or when the delete throws. Answering No at the
        /// confirmation deletes nothing but still returns true, so the caller goes on to clear and
        /// reload.
        /// </summary>
        private bool ExcluirRegistro(POJOS.PlanoConta rm)
        {
            if (rm == null)
            {
                MessageBox.Show("Selecione a conta a ser excluída.");
                return false;
            }
            else
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + rm.cod_conta + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    try
                    {
                        ConexaoSql bd = new ConexaoSql();
                        using (SqlConnection con = bd.Open())
                        {
                            PlanoContaDAO prdao = new PlanoContaDAO(con);
                            prdao.ExcluirRegistro(rm);
                            MessageBox.Show("Plano de Conta: " + rm.plano_conta_id.ToString() + " - " + txtDescricao.Text + " excluído com sucesso!");
                            LimpaCampos();
                            TravaCampos();
                            sAltDelInc = "";
                        }

                        bd.Close();

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(" Erro :: " + ex.Message);
                        return false;
                    }

                }
            }
            return true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            TravaCampos();
            LimpaCampos();
            
        }
        /// <summary>
        /// Context menu actions need a node that is both SelectedNode and marked as selected.
        /// Without one they stop here with a message.
        /// </summary>
        private bool ValidaTreeView()
        {

            if (tvPlanoContas.SelectedNode == null || !tvPlanoContas.SelectedNode.IsSelected)
            {
                MessageBox.Show("Tem que selecionar uma conta para inserir um nó.");
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Main handler for the tree actions. It takes the code from the selected node's text,
        /// queries that account, fills the radio buttons and check boxes from it, and then acts on
        /// sAltDelInc: "D" deletes, "I" prepares a child under it, and "A" loads it for editing.
        /// </summary>
        private void pesquisaDadosTreeView()
        {

            if (ValidaTreeView())
            {
                NomeNoPesquisa = tvPlanoContas.SelectedNode.Text.ToString();
                string Wno = tvPlanoContas.SelectedNode.Text.ToString();
                // Node text is "code-description" for roots and "code - description" for children.
                // Cutting at the first "-" and trimming gives the code in both forms, for example
                // "01.001 - CAIXA" gives "01.001".
                string strWno = Wno.Substring(0, Wno.IndexOf("-"));
                string Filtrar = " WHERE cod_conta = '" + strWno.Trim().Replace("'", "''") + "'";

                try
                {
                    ConexaoSql bd = new ConexaoSql();
                    using (SqlConnection con = bd.Open())
                    {
                        PlanoContaDAO prdao = new PlanoContaDAO(con);
                        IList<POJOS.PlanoConta> lista = new List<POJOS.PlanoConta>(prdao.TodosRegistros(Filtrar));

                        foreach (POJOS.PlanoConta rm in lista)
                        {
                            // Insert checks. A 22-character code is the sixth and deepest level
                            // the tree shows, and analytic accounts cannot have children. break
                            // leaves the controls unfilled, but IncluirRegistroTreeView still
                            // switches to the Cadastro tab.
                            if (sAltDelInc == "I")
                            {
                                if (rm.cod_conta.Length >= 22)
                                {

                                    MessageBox.Show("Não é Permitido mais níveis.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;

                                }
                                if (rm.tipo_conta == "A")
                                {
                                    MessageBox.Show("Não é possível criar uma conta sobre uma conta analítica.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            }
                            if (rm.tipo_conta == "S")
                            {
                                rbSintetico.Checked = true;

                            }
                            else if (rm.tipo_conta == "A")
                            {

                                rbAnalitico.Checked = true;
                            }

                            if (rm.classificao_conta == "R")
                            {
                                rbReceita.Checked = true;

                            }
                            else if (rm.classificao_conta == "D")
                            {
                                rbDespesa.Checked = true;

                            }
                            else if (rm.classificao_conta == "M")
                            {
                                rbMovimentacao.Checked = true;

                            }


                            // The expense type group is unlocked only when the loaded account is a
                            // Despesa, the same rule the radio button click handlers follow.
                            if ( rm.classificao_conta == "D")
                            {
                                gbTipoDespesa.Enabled = true;
                            }
                            else
                            {
                                gbTipoDespesa.Enabled = false;
                            }

                            if (rm.tipodespesa_conta == "F")
                            {
                                rbFixa.Checked = true;

                            }
                            else if (rm.tipodespesa_conta == "V")
                            {
                                rbVariavel.Checked = true;

                            }
                            else if (rm.tipodespesa_conta == "")
                            {
                                rbFixa.Checked = true;

                            }

                            if (rm.fluxocaixa_conta == "S")
                            {
                                ckFluxoCaixa.Checked = true;

                            }
                            else if (rm.fluxocaixa_conta == "N")
                            {
                                ckFluxoCaixa.Checked = false;
                            }

                            

                            if (rm.inativo == "S")
                            {
                                ctl_inativo.Checked = true;
                            } 
                            else 
                            {
                                ctl_inativo.Checked = false;
                            }

                            

                            // Deletion runs only after the DAO check allows it. After a confirmed
                            // delete, the form is cleared and locked and the tree is rebuilt.
                            if (sAltDelInc == "D")
                            {
                                if (this.ExluirNoTreeView(rm.cod_conta))
                                {
                                if(!this.ExcluirRegistro(rm)){
                                    break;
                                }
                                    this.LimpaCampos();
                                    txtDescricao.Focus();
                                    TravaCampos();
                                    carregaDadosTreeView();
                                    break;
                                }
                                else
                                {
                                    MessageBox.Show("Esta conta não pode ser excluída !Motivo: Possuí contas filhas.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    LimpaCampos();
                                    break;
                                }
                            }


                            // The new child takes the loaded account as its parent. Its
                            // classification radios were just set from the parent and are now
                            // disabled, so the child is saved with the parent's classification.
                            if (sAltDelInc == "I")
                            {
                                txtCodPai.Text = rm.cod_conta;
                                gbClassificacao.Enabled = true;
                                gbTipo.Enabled = true;
                                ckFluxoCaixa.Enabled = true;
                                
                                txtCodPai.Visible = true;
                                lblCodPai.Visible = true;
                                txtDescricao.Enabled = true;
                                rbReceita.Enabled = false;
                                rbDespesa.Enabled = false;
                                rbMovimentacao.Enabled = false;
                                SubNo = "S";
                                txtDescricao.Focus();
                                

                            }
                            // Edit mode copies the id into txtCodigo, which makes SalvarRegistro
                            // update instead of insert. The type group stays locked for
                            // two-character (root) codes.
                            if (sAltDelInc == "A")
                            {
                                int i = rm.cod_conta.Length;
                                txtCodigo.Text = rm.plano_conta_id.ToString();
                                txtCodPai.Text = rm.codpai_conta;
                                txtDescricao.Text = rm.descricao_conta;
                                txtCodConta.Text = rm.cod_conta;
                                gbClassificacao.Enabled = true;
                                if (i == 2)
                                {
                                    gbTipo.Enabled = false;
                                }
                                else
                                {
                                    gbTipo.Enabled = true;
                                }
                                
                                txtDescricao.Enabled = true;
                                txtCodConta.Enabled = false;
                                txtCodPai.Enabled = false;
                                txtCodigo.Enabled = false;
                                txtCodPai.Visible = true;
                                lblCodPai.Visible = true;
                                

                            }


                        }
                    }

                    bd.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
        }
        /// <summary>
        /// Rebuilds the whole tree from every account ordered by code. A parent such as "01" sorts
        /// before "01.001", so each row is added under the last node seen one level up. The level
        /// comes from the code length: 2, 6, 10, 14, 18 or 22 characters. Analytic accounts are
        /// shown in red and all others in blue.
        /// </summary>
        private void carregaDadosTreeView()
        {
            string Filtrar = " order by cod_conta";
            TreeNode no1 = null;
            TreeNode no2 = null;
            TreeNode no3 = null;
            TreeNode no4 = null;
            TreeNode no5 = null;
            TreeNode no6 = null;


            tvPlanoContas.Nodes.Clear();
            try
            {
                ConexaoSql bd = new ConexaoSql();
                using (SqlConnection con = bd.Open())
                {
                    PlanoContaDAO prdao = new PlanoContaDAO(con);
                    IList<POJOS.PlanoConta> lista = new List<POJOS.PlanoConta>(prdao.TodosRegistros(Filtrar));

                    foreach (POJOS.PlanoConta rm in lista)
                    {
                        int strLenght = rm.cod_conta.Length;
                        if (strLenght == 2)
                        {
                            no1 = tvPlanoContas.Nodes.Add(rm.cod_conta + "-" + rm.descricao_conta);
                            no1.ImageIndex = 0;
                            if (rm.tipo_conta == "A")
                            {
                                no1.ForeColor = Color.Red;
                            }
                            else
                            {
                                no1.ForeColor = Color.Blue;
                            }
                        }

                        if (strLenght == 6)
                        {
                            // A six-character code that arrives before any root becomes a root
                            // node itself.
                            if (no1 == null)
                            {
                                no1 = tvPlanoContas.Nodes.Add(rm.cod_conta + "-" + rm.descricao_conta);
                                no1.ImageIndex = 0;
                            }
                            no2 = no1.Nodes.Add(rm.cod_conta + " - " + rm.descricao_conta);
                            no2.ImageIndex = 1;
                            if (rm.tipo_conta == "A")
                            {
                                no2.ForeColor = Color.Red;
                            }
                            else
                            {
                                no2.ForeColor = Color.Blue;
                            }
                        }

                        if (strLenght == 10)
                        {
                            no3 = no2.Nodes.Add(rm.cod_conta + " - " + rm.descricao_conta);
                            no3.ImageIndex = 2;
                            if (rm.tipo_conta == "A")
                            {
                                no3.ForeColor = Color.Red;
                            }
                            else
                            {
                                no3.ForeColor = Color.Blue;
                            }
                        }

                        if (strLenght == 14)
                        {
                            no4 = no3.Nodes.Add(rm.cod_conta + " - " + rm.descricao_conta);
                            no4.ImageIndex = 2;
                            if (rm.tipo_conta == "A")
                            {
                                no4.ForeColor = Color.Red;
                            }
                            else
                            {
                                no4.ForeColor = Color.Blue;
                            }

                        }

                        if (strLenght == 18)
                        {
                            no5 = no4.Nodes.Add(rm.cod_conta + " - " + rm.descricao_conta);
                            no5.ImageIndex = 2;
                            if (rm.tipo_conta == "A")
                            {
                                no5.ForeColor = Color.Red;
                            }
                            else
                            {
                                no5.ForeColor = Color.Blue;
                            }

                        }

                        if (strLenght == 22)
                        {
                            no6 = no5.Nodes.Add(rm.cod_conta + " - " + rm.descricao_conta);
                            no6.ImageIndex = 2;
                            if (rm.tipo_conta == "A")
                            {
                                no6.ForeColor = Color.Red;
                            }
                            else
                            {
                                no6.ForeColor = Color.Blue;
                            }

                        }


                    }
                    bd.Close();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void tvPlanoContas_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private void tvPlanoContas_MouseDoubleClick(object sender, MouseEventArgs e)
        {
          
        }

        private void excluirToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ExcluirDadosTreeView();
        }

        private void ExcluirDadosTreeView()
        {

            
            sAltDelInc = "D";
            pesquisaDadosTreeView();
            
        }
        
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            sAltDelInc = "A";
            pesquisaDadosTreeView();
            tabControl1.SelectedTab = tabCadastro;

        }

        private void BuscaNo_old(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                if (!string.IsNullOrEmpty(text) && node.Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    node.NodeFont = new Font(node.TreeView.Font, FontStyle.Bold);
                    node.Expand();
                    if (node.Parent != null) node.Parent.Expand();
                }
                else
                    node.NodeFont = new Font(node.TreeView.Font, FontStyle.Regular);
                this.BuscaNo(node.Nodes, text);
            }

        }

        /// <summary>
        /// Walks every node recursively. Nodes whose text contains text, ignoring case, are made
        /// bold and expanded along with their parent, and all other nodes are set to regular. An
        /// empty text leaves every node regular.
        /// </summary>
        private void BuscaNo(TreeNodeCollection nodes, string text)
        {

            foreach (TreeNode node in nodes)
            {
                if (!string.IsNullOrEmpty(text) && node.Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    node.NodeFont = new Font(node.TreeView.Font, FontStyle.Bold);
                    node.Expand();
                    if (node.Parent != null) node.Parent.Expand();

                 
                }
                else
                    node.NodeFont = new Font(node.TreeView.Font, FontStyle.Regular);
                    this.BuscaNo(node.Nodes, text);
            }
        }

        /// <summary>
        /// Searches the nodes depth-first and stops at the first node whose text contains keyword,
        /// with case counting. That node is made bold, selected, expanded and scrolled into view,
        /// and true is passed back up through the recursion. The bold font stays after later
        /// searches.
        /// </summary>
        private bool FilterTreeNode(TreeNodeCollection nodes, string keyword)
        {
            bool retorno = false;
            for (int i = 0; i < nodes.Count; i++)
            {
                if (retorno == true)
                    break;
                this.loop++;
                // Both counters grow together, one per visited node, so this check passes for each
                // node visited.
                if (this.currentSearch < this.loop)
                {
                    ++this.currentSearch;
                    if (nodes[i].Text.Contains(keyword))
                    {
                        ++this.found;
                        nodes[i].NodeFont = new System.Drawing.Font(nodes[i].TreeView.Font, System.Drawing.FontStyle.Bold);
                        tvPlanoContas.SelectedNode = nodes[i];
                        tvPlanoContas.SelectedNode.Expand();
                        tvPlanoContas.SelectedNode.EnsureVisible();
                        tvPlanoContas.Refresh();
                        return true;

                    }
                }
                retorno = FilterTreeNode(nodes[i].Nodes, keyword);
            }
            return retorno;
        }

        private void pesquisarToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void btnPesqTreeView_Click(object sender, EventArgs e)
        {


        }

        private void cklTipo_ItemCheck(object sender, ItemCheckEventArgs e)
        {

            
        }

        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
           
    
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only Despesa accounts use the expense type, so its group is unlocked here and locked by
        /// the other two classifications.
        /// </summary>
        private void rbDespesa_Click(object sender, EventArgs e)
        {
            gbTipoDespesa.Enabled = true;
        }

        private void rbReceita_Click(object sender, EventArgs e)
        {
            gbTipoDespesa.Enabled = false;
        }

        private void rbMovimentacao_Click(object sender, EventArgs e)
        {
            gbTipoDespesa.Enabled = false;
        }


        /// <summary>
        /// Include, Alterar and Excluir all set a mode and then share pesquisaDadosTreeView. Only
        /// include and alter switch to the edit tab afterwards.
        /// </summary>
        private void IncluirRegistroTreeView()
        {
            sAltDelInc = "I";
            pesquisaDadosTreeView();
            tabControl1.SelectedTab = tabCadastro;

        }



        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IncluirRegistroTreeView();
        }

        private void tvPlanoContas_DoubleClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter runs one search and then clears the box.
        /// </summary>
        private void txtPesqTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                FilterTreeNode(tvPlanoContas.Nodes, txtPesqTreeView.Text);
                txtPesqTreeView.Clear();
            }
        }

        /// <summary>
        /// Prepares a new top-level account. With SubNo "N" and mode "P", SalvarRegistro generates
        /// a two-character root code with an empty parent.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            DesTravaCampos();
            txtDescricao.Focus();
            SubNo = "N";
            sAltDelInc = "P";
            tabControl1.SelectedTab = tabCadastro;

        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // On success the tree is rebuilt, the last loaded node is highlighted, and the form
            // goes back to new-root mode with its fields locked.
            if (SalvarRegistro())
            {
                carregaDadosTreeView();
                BuscaNo(tvPlanoContas.Nodes, NomeNoPesquisa);
                LimpaCampos();
                SubNo = "N";
                sAltDelInc = "P";
                txtDescricao.Focus();
                TravaCampos();
            }
            
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Makes the tree search box visible and gives it focus, so the search runs when Enter
            // is pressed there.
            txtPesqTreeView.Visible = true;
            txtPesqTreeView.Focus();
        }

      

    }
}
