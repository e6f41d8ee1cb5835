using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using BLL;
using DB;
using POJOS;
using UTEIS;
namespace FORMS
{
    public partial class FrmLoginDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// One LoginBll instance serves every lookup, save, delete and grid load this form makes.
        /// </summary>
        private LoginBll bll = new LoginBll();   
        /// <summary>
        /// The designer wires the event handlers below, so they exist once InitializeComponent has
        /// run.
        /// </summary>
        public FrmLoginDetalhe()
        {           
            InitializeComponent(); 

            // These base-form helpers walk the control tree, so they must run after
            // InitializeComponent has created and added every control; called earlier, they would
            // find an empty Controls collection.
            RegisterFocusEvents(Controls); 
            selecionaTexto(Controls);
        }

        /// <summary>
        /// Rebuilds the whole form from the login whose id is currently in ctl_login_id. It runs on
        /// every TextChanged of that box, so any code that assigns the box a new value also reloads
        /// the record, the role buttons, the four group combos and the permission grids.
        /// </summary>
        private void LocalizarRegistro()
        {
            // The id box's Tag is "0" while the load runs and becomes "" only when the try block
            // finishes. If an exception is thrown, the catch shows it and the Tag stays "0".
            ctl_login_id.Tag = "0";
            try
            {
                // The raw text goes to LoginBll unparsed, so an empty or non-numeric id is
                // handled, or rejected, by the BLL and not here.
                string Pesquisa = ctl_login_id.Text;
                Login Retorno = null; 
                // The boxes are cleared before the lookup, so an id with no record leaves a blank
                // form and no values from the previous record.
                UteisForms.limparTextBoxes(this);

                Retorno = bll.LocalizarRegistro(Pesquisa);

                // On a null result, only the clearing above shows. The role buttons, group combos,
                // permission grids and combo locks keep their previous state.
                if (Retorno != null)
                {
                    // Setting SelectedValue selects the combo item whose value member (pessoa_id,
                    // from carregaCombo) equals the stored id. For that reason the combos must be
                    // loaded before this runs.
                    ctl_pessoa_id.SelectedValue = Retorno.pessoa_id;
                    ctl_nome_login.Text = Retorno.nome_login;

                    // The three role buttons sit in groupBox1, so checking one clears the other
                    // two. If several flags are "S", the last one handled here wins, and
                    // administrador is handled last. A value other than "S" or "N" leaves that
                    // button as it was.
                    if (Retorno.operador == "S")
                    {
                        ctl_operador.Checked = true;
                    }
                    else if (Retorno.operador == "N")
                    {
                        ctl_operador.Checked = false;
                    }

                    if (Retorno.supervisor == "S")
                    {
                        ctl_supervisor.Checked = true;
                    }
                    else if (Retorno.supervisor == "N")
                    {
                        ctl_supervisor.Checked = false;
                    }

                    if (Retorno.administrador == "S")
                    {
                        ctl_administrador.Checked = true;
                    }
                    else if (Retorno.administrador == "N")
                    {
                        ctl_administrador.Checked = false;
                    }


                    // The inactive flag is stored as "S"/"N" and maps straight onto the check box.
                    // Any other value leaves the box unchanged.
                    if (Retorno.inativo == "S")
                    {
                        ctl_inativo.Checked = true;
                    }
                    else if (Retorno.inativo == "N")
                    {
                        ctl_inativo.Checked = false;
                    }

                    // If an assignment here changes a combo's selection, its SelectedIndexChanged
                    // handler runs and may fill the module grid with that group's default
                    // permissions. The Carrega calls below then replace those rows with the
                    // login's saved permissions, so they must stay after these assignments.
                    ctl_grupo_usuario_retaguarda_id.SelectedValue = Retorno.grupo_usuario_retaguarda_id;
                    ctl_grupo_usuario_nfce_id.SelectedValue = Retorno.grupo_usuario_nfce_id;
                    ctl_grupo_usuario_pdv_id.SelectedValue = Retorno.grupo_usuario_pdv_id;
                    ctl_grupo_usuario_restaurante_id.SelectedValue = Retorno.grupo_usuario_restaurante_id;
                    
                    // A group id of 0 means the login has no back-office group (SalvarRegistro
                    // writes 0 for an empty combo). In that case the saved-permission grids are
                    // not reloaded.
                    if (Retorno.grupo_usuario_retaguarda_id > 0)
                    {
                        CarregaGrade(Retorno.login_id); 
                    }

                    if (Retorno.grupo_usuario_nfce_id > 0)
                    { 
                        CarregaPermissoesNFEC(Retorno.login_id);
                    } 

                        // The NFCe group combo is locked while the grid holds permissions, so the
                        // group cannot be swapped over existing rows. The check reads the grid as
                        // it stands at this point: after the reload above, or, when the group id
                        // is 0, whatever the grid already held.
                        if(gridPermissoesNfce.RowCount > 0 )
                    {
                        ctl_grupo_usuario_nfce_id.Enabled = false;
                    }
                        else
                    {
                        ctl_grupo_usuario_nfce_id.Enabled = true;
                    }

                     

                    // The PDV and restaurant permission sets load only when the login has a group
                    // for that module, using the same 0-means-none rule.
                    if (Retorno.grupo_usuario_pdv_id > 0)
                    {
                        CarregaPermissoesPDV(Retorno.login_id);
                    } 
                        
                    if (Retorno.grupo_usuario_restaurante_id > 0)
                    {
                        CarregaPermissoesRESTAURANTE(Retorno.login_id);
                    } 
               

                    // Same lock rule for the PDV combo. No lock is applied to the restaurant combo
                    // here.
                    if (gridPermissoesPDV.RowCount > 0)
                    {
                        ctl_grupo_usuario_pdv_id.Enabled = false;
                    }
                    else
                    {
                        ctl_grupo_usuario_pdv_id.Enabled = true;
                    }

                    // gridCadastro alone decides whether the back-office group combo is locked.
                    // The other nine back-office grids are not checked.
                    if (gridCadastro.RowCount > 0)
                    {
                        ctl_grupo_usuario_retaguarda_id.Enabled = false;
                    }
                    else
                    {
                        ctl_grupo_usuario_retaguarda_id.Enabled = true;
                    }
                }

                // Reached only when no exception was thrown, including the not-found case.
                ctl_login_id.Tag = "";

            }
            catch (Exception ex)
            {
                // Errors are shown to the user and swallowed, so the TextChanged event that called
                // this never sees an exception.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The form's Tag carries the login id to open. An empty or null Tag starts a new record.
        /// </summary>
        private void FrmLoginDetalhe_Load(object sender, EventArgs e)
        {
            // Field setup for the "login" table runs first, before any combo or record data is put
            // into the controls.
            UteisForms.configurarCampos("login", this);
            // The combos must have their data before the id is set below. The id assignment
            // triggers LocalizarRegistro, which selects combo items by SelectedValue.
            carregaCombo();
            // The null-conditional and the ?? fallback turn a missing Tag into "", so the test
            // below needs only one comparison.
            string codigo = Tag?.ToString() ?? ""; 

            if (codigo != "")
            {
                // Assigning the id raises TextChanged, which calls LocalizarRegistro to load the
                // record.
                ctl_login_id.Text = codigo;
            }  
            else
            {
                // The handler is called directly with null arguments; btnNovo_Click does not use
                // sender or e.
                btnNovo_Click(null, null);
            } 
        }

        /// <summary>
        /// Enables or disables both password boxes together. btnNovo_Click turns them off for a
        /// record not yet saved, and a successful save turns them back on.
        /// </summary>
        private void TravaRedefinicao(bool Ret)
        {
            txtConfirmaSenha.Enabled = Ret;
            txtSenha.Enabled = Ret;
        }
         
        /// <summary>
        /// Fills the employee combo and the four group combos from SQL. Each query's first column
        /// becomes the value member and its second the display text.
        /// </summary>
        private void carregaCombo()
        {
            try
            {  
                /// DECLARA VARIAVEL PARA GARANTE CARREGAMENTO MOSTRATURIO DO LOGIN
                string Mostruario = "";

                // Any Tag other than "1", including a null Tag, adds the filter that hides person
                // 0. Example: Tag null gives null != "1", which is true, so person 0 is excluded.
                // Tag "1" skips the filter, and since Load also reads Tag as the record id, that
                // same Tag opens login 1.
                if(Tag?.ToString() != "1")
                {
                    Mostruario = " AND pessoa_id NOT IN (0) ";
                }

                // The helper returns a combo, and the field is pointed at it. The rest of the form
                // reads the field afterwards.
                ctl_pessoa_id = UteisForms.carregaCombo("SELECT pessoa_id , nome_pessoa   FROM pessoa (NOLOCK) WHERE tipo_funcionario = 'S' "+ Mostruario +"", ctl_pessoa_id, "pessoa_id", "nome_pessoa");

                // During Load this runs before the id is set, so the text is normally empty and
                // the combo starts with nothing selected rather than its first row.
                if (ctl_login_id.Text == "")
                    ctl_pessoa_id.SelectedIndex = -1;

                // tipo_sistema tells the four group lists apart: 1 is back office, 0 NFCe, 2 PDV
                // and 3 restaurant. Each combo lists only groups of its own module.
                ctl_grupo_usuario_retaguarda_id = UteisForms.carregaCombo("SELECT grupo_usuario_id , nome_grupo_usuario FROM grupo_usuario (NOLOCK) WHERE tipo_sistema = 1 "  , ctl_grupo_usuario_retaguarda_id, "grupo_usuario_id", "nome_grupo_usuario");

                if (ctl_login_id.Text == "")
                    ctl_grupo_usuario_retaguarda_id.SelectedIndex = -1;

                // NFCe groups, tipo_sistema 0.
                ctl_grupo_usuario_nfce_id = UteisForms.carregaCombo("SELECT grupo_usuario_id , nome_grupo_usuario FROM grupo_usuario (NOLOCK) WHERE tipo_sistema = 0 ", ctl_grupo_usuario_nfce_id, "grupo_usuario_id", "nome_grupo_usuario");

                if (ctl_login_id.Text == "")
                    ctl_grupo_usuario_nfce_id.SelectedIndex = -1;

                // PDV groups, tipo_sistema 2.
                ctl_grupo_usuario_pdv_id = UteisForms.carregaCombo("SELECT grupo_usuario_id , nome_grupo_usuario FROM grupo_usuario (NOLOCK) WHERE tipo_sistema = 2 ", ctl_grupo_usuario_pdv_id, "grupo_usuario_id", "nome_grupo_usuario");

                if (ctl_login_id.Text == "")
                    ctl_grupo_usuario_pdv_id.SelectedIndex = -1;


                // Restaurant groups, tipo_sistema 3.
                ctl_grupo_usuario_restaurante_id = UteisForms.carregaCombo("SELECT grupo_usuario_id , nome_grupo_usuario FROM grupo_usuario (NOLOCK) WHERE tipo_sistema = 3 ", ctl_grupo_usuario_restaurante_id, "grupo_usuario_id", "nome_grupo_usuario");


                if (ctl_login_id.Text == "")
                    ctl_grupo_usuario_restaurante_id.SelectedIndex = -1;

            }
            catch (Exception ex)
            {
                // A failure in any query stops the remaining combos from loading, because they all
                // share this single try block.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Wired to the form's Activated event in the designer. The body is empty, so activation
        /// does nothing beyond the base form's behaviour.
        /// </summary>
        private void FrmLoginDetalhe_Activated(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Loads the login's saved NFCe permissions into gridPermissoesNfce. The parameter shadows
        /// the IdLogin field, so the field is neither read nor changed here.
        /// </summary>
        private void CarregaPermissoesNFEC(int IdLogin)
        {
            try
            { 
                // "NFCe" is the module key. The NFCe delete method sends the same key, so both
                // sides refer to the same rows.
                gridPermissoesNfce = bll.CarregaGradeNfce(gridPermissoesNfce, IdLogin, "NFCe");

                // Column formatting is skipped when the load returns no rows.
                if (gridPermissoesNfce.RowCount > 0)
                {
                    formataPermissoesNFEC();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same flow as the NFCe load, using the module key "PDV" on the PDV grid.
        /// </summary>
        private void CarregaPermissoesPDV(int IdLogin)
        {
            try
            {
                // The PDV grid goes through the same BLL method as NFCe. Only the module key
                // differs.
                gridPermissoesPDV = bll.CarregaGradeNfce(gridPermissoesPDV, IdLogin, "PDV");

                if (gridPermissoesPDV.RowCount > 0)
                {
                    formataPermissoesPDV();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same flow again, for the restaurant grid.
        /// </summary>
        private void CarregaPermissoesRESTAURANTE(int IdLogin)
        {
            try
            {
                // The restaurant module key is "REST", the same key
                // excluirRegistroPemissaoRESTAURANTE sends.
                gridPermissoesRESTAURANTE = bll.CarregaGradeNfce(gridPermissoesRESTAURANTE, IdLogin, "REST");

                if (gridPermissoesRESTAURANTE.RowCount > 0)
                {
                    formataPermissoesRESTAURANTE();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Validates, saves, then reloads every permission grid from the database so the screen
        /// shows what was stored.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {


            // A login must have at least one of these three module groups. The test looks at these
            // three combos; the restaurant combo is not part of it.
            if (ctl_grupo_usuario_retaguarda_id.Text == "" && ctl_grupo_usuario_nfce_id.Text == "" && ctl_grupo_usuario_pdv_id.Text == "" )
            {
                MessageBox.Show("Tem que existir pelo menos um módulo!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // SalvarRegistro also returns false when the user answers No to its confirmation, so
            // none of the follow-up below runs in that case.
            if (SalvarRegistro() == true)
            { 
                // The id box is re-enabled so a saved login can be looked up again by its code.
                ctl_login_id.Enabled = true;
                ctl_nome_login.Focus();
                // IdLogin was set by SalvarRegistro just before this. Assigning a different text
                // raises TextChanged and reloads the record through LocalizarRegistro.
                ctl_login_id.Text = IdLogin.ToString();
                // The four loads use the id saved in the IdLogin field, so they must come before
                // the reset to 0 below.
                CarregaPermissoesNFEC(IdLogin);
                CarregaPermissoesPDV(IdLogin);
                CarregaPermissoesRESTAURANTE(IdLogin);
                CarregaGrade(IdLogin);
                // The field only passes the id from SalvarRegistro to this handler. Clearing it
                // keeps a stale id from reaching a later save.
                IdLogin = 0;
                // Password changes become possible now that the login exists.
                TravaRedefinicao(true);

            }
        }
        /// <summary>
        /// Builds a Login from the controls, asks for confirmation, saves through LoginBll, and for
        /// a new login sends or shows the initial credentials. It returns true only when the BLL
        /// save returned true. Exceptions are shown, not rethrown.
        /// </summary>
        private bool SalvarRegistro()
        {
            Login login = new Login();
            string operacao = null;
            bool Retorno = false;
            // The password is generated before the confirmation dialog, so one is produced even
            // when the user answers No.
            string senhaInicial = GerarSenhaInicial();

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    // An empty id box means a new record (btnNovo_Click empties and disables it).
                    // Any text at all makes this an update.
                    if (string.IsNullOrEmpty(ctl_login_id.Text))
                    {
                        operacao = "incluir";
                    }
                    else
                    {
                        operacao = "alterar";
                        // int.Parse throws on non-numeric text. The catch below reports it, and
                        // Retorno stays false.
                        login.login_id = int.Parse(ctl_login_id.Text);

                        // RedefinirSenha returns nothing, so the save below goes ahead whether or
                        // not the password change passed its own checks and confirmation.
                        if (txtSenha.Text != "" && txtConfirmaSenha.Text != "")
                        {
                            RedefinirSenha();
                        }

                    }

                    // The unboxing cast throws when no employee is selected, because SelectedValue
                    // is then null. The catch reports it and nothing is saved.
                    EmailDestinatario = UteisForms.CarregaEmail((int)ctl_pessoa_id.SelectedValue);
                    login.nome_login = ctl_nome_login.Text;
                    // senha_login is filled from the newly generated password for both include and
                    // update. The plain-text value stays in senhaInicial for the message sent
                    // after an include.
                    login.senha_login = Criptografia.CriptografaTexto(senhaInicial);
                    login.pessoa_id = (int)ctl_pessoa_id.SelectedValue;

                    // Each role button writes all three flags, so exactly one flag is "S" when a
                    // button is checked. If no button is checked, the three fields keep whatever a
                    // new Login holds.
                    if (ctl_administrador.Checked)
                    {
                        login.administrador = "S";
                        login.supervisor = "N";
                        login.operador = "N";

                    }
                    if (ctl_operador.Checked)
                    {
                        login.administrador = "N";
                        login.supervisor = "N";
                        login.operador = "S";
                    }
                    if (ctl_supervisor.Checked)
                    {
                        login.administrador = "N";
                        login.supervisor = "S";
                        login.operador = "N";
                    }

                    // A group field defaults to 0 and takes the selected value only when the combo
                    // has text. LocalizarRegistro's "> 0" checks read 0 as "no group for this
                    // module".
                    login.grupo_usuario_retaguarda_id = 0; 
                    if(ctl_grupo_usuario_retaguarda_id.Text != "")
                    {
                        login.grupo_usuario_retaguarda_id = (int)ctl_grupo_usuario_retaguarda_id.SelectedValue;
                    } 

                    login.grupo_usuario_nfce_id = 0; 
                    if (ctl_grupo_usuario_nfce_id.Text != "")
                    {
                        login.grupo_usuario_nfce_id = (int)ctl_grupo_usuario_nfce_id.SelectedValue;
                    }

                    login.grupo_usuario_pdv_id = 0; 
                    if (ctl_grupo_usuario_pdv_id.Text != "")
                    {
                        login.grupo_usuario_pdv_id = (int)ctl_grupo_usuario_pdv_id.SelectedValue;
                    }

                    login.grupo_usuario_restaurante_id = 0;
                    if (ctl_grupo_usuario_restaurante_id.Text != "")
                    {
                        login.grupo_usuario_restaurante_id = (int)ctl_grupo_usuario_restaurante_id.SelectedValue;
                    }

                    // The check box becomes "S" or "N", the same encoding LocalizarRegistro reads
                    // back.
                    if (ctl_inativo.Checked)
                    {
                        login.inativo = "S";

                    }
                    else
                    {
                        login.inativo = "N";
                    }

                    // The grids are passed in a fixed positional order (cadastro, tabelas,
                    // movimento, financeiro, cte, farmacia, fiscal, ferramentas, relatorios,
                    // outros, then NFCe, PDV, restaurant), which is not the tab order. Any change
                    // must keep this order matching the parameters of LoginBll.SalvarRegistro.
                    Retorno = bll.SalvarRegistro(login, operacao, this, Name, gridCadastro, gridTabelas, gridMovimento, gridFinanceiro, gridCTE, gridFarmacia, gridFiscal, gridFerramentas, gridRelatorios, gridOutros, gridPermissoesNfce, gridPermissoesPDV, gridPermissoesRESTAURANTE);

                    // A failed save returns before any email, message or id change happens.
                    if (Retorno != true)
                    {
                        return false;
                    }

                    // On an update the id is already in the box, so it is copied into the IdLogin
                    // field for btnSalvar_Click to reload the grids.
                    if (operacao == "alterar")
                    {
                        IdLogin = Convert.ToInt32(ctl_login_id.Text);
                    }
                    else
                    {

                        // For a new login the plain-text initial password goes to the employee's
                        // email when an address was found. Otherwise it is shown once in a message
                        // box. The email helper's return text is shown as the message.
                        if (EmailDestinatario != "")
                        {
                            MessageBox.Show(UteisForms.EnviaMensagemEmail(EmailDestinatario, ConfiguracaoSistema.UsuarioEmail, "Diamante NFEC -  Login e Senha de Acesso", "Login : " + ctl_nome_login.Text + "  Senha : " + senhaInicial + " ", ConfiguracaoSistema.UsuarioEmail, ConfiguracaoSistema.PortaEmail, ConfiguracaoSistema.ServidorEmail, ConfiguracaoSistema.SenhaEmail, "", ConfiguracaoSistema.certificado_ssl), "Email enviado com sucesso");
                        }
                        else
                        {
                            MessageBox.Show("Login : " + ctl_nome_login.Text + "  Senha : " + senhaInicial + " ", "Login e Senha de Acesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // The form never set login_id for an include, so this reads back whatever
                        // the save put into the Login object it was given.
                        IdLogin = login.login_id;
                        // A new id here raises TextChanged, so the record is reloaded before
                        // btnSalvar_Click assigns the same text again.
                        ctl_login_id.Text = IdLogin.ToString();
                       
                        // Called after the id is shown, with the employee id, not the login id.
                        bll.InsereLoginSenha((int)ctl_pessoa_id.SelectedValue); 
                    }
                }
                catch (Exception ex)
                {
                    // If an exception occurs after bll.SalvarRegistro has returned true (for
                    // example while sending the email), the method still returns true.
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return Retorno;
        }

        /// <summary>
        /// Builds a 10-character password from a 56-character set using a cryptographic random
        /// source. It uses rejection sampling so every character is equally likely.
        /// </summary>
        private static string GerarSenhaInicial()
        {
            const string caracteres = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";
            const int tamanho = 10;
            // 256 % 56 is 32, so limite is 224, the largest multiple of 56 that fits in a byte.
            // Bytes 0 to 223 map evenly, with each character hit by exactly four byte values.
            int limite = 256 - (256 % caracteres.Length);
            StringBuilder senha = new StringBuilder(tamanho);
            byte[] dado = new byte[1];

            // The provider is disposed when the loop ends. Each GetBytes call fills the
            // single-byte buffer with a fresh random value.
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                while (senha.Length < tamanho)
                {
                    rng.GetBytes(dado);
                    // Bytes 224 to 255 are thrown away, so the loop may take more than 10 rounds.
                    // Example: byte 100 gives 100 % 56 = 44, which is 'w'; byte 230 is rejected
                    // and another byte is drawn.
                    if (dado[0] < limite)
                    {
                        senha.Append(caracteres[dado[0] % caracteres.Length]);
                    }
                }
            }

            return senha.ToString();
        }

        /// <summary>
        /// Describes the three columns of a module permission grid and applies them with
        /// formataGrade1. The PDV and restaurant grids use the same column layout.
        /// </summary>
        private void formataPermissoesNFEC()
        {
            // The list is shared with the PDV and restaurant formatters, so it is cleared first.
            // Without this, descriptors would pile up across calls.
            al_colunasNFEc.Clear();

            /// CÓDIGO 
            formataColunaDataGrid = new FormataColunaDataGrid();
            // The permission id column is flagged both invisible and locked, at width 80.
            formataColunaDataGrid.NomeColuna = "Id. Permissões";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNFEc.Add(formataColunaDataGrid);

            /// OPERAÇÃO/FUNÇÃO
            formataColunaDataGrid = new FormataColunaDataGrid();
            // The operation name is visible but locked, 300 wide, so the user cannot rename
            // operations.
            formataColunaDataGrid.NomeColuna = "Operação"; 
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = ""; 
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNFEc.Add(formataColunaDataGrid);

            /// PERMITIR
            formataColunaDataGrid = new FormataColunaDataGrid();
            // Permitir is the only column with no flag, so it is the only one left open for
            // editing. It is the third column, index 2, which the context-menu toggle changes.
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNFEc.Add(formataColunaDataGrid);
   

            
            // Column settings are applied only after the whole list has been built.
            UteisForms.formataGrade1(gridPermissoesNfce, al_colunasNFEc);
        }
        /// <summary>
        /// Same three-column layout as formataPermissoesNFEC, applied to the PDV grid. It reuses
        /// the shared al_colunasNFEc list, so it clears it first.
        /// </summary>
        private void formataPermissoesPDV()
        {
            al_colunasNFEc.Clear();

            /// CÓDIGO 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Permissões";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNFEc.Add(formataColunaDataGrid);

            /// OPERAÇÃO/FUNÇÃO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Operação";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNFEc.Add(formataColunaDataGrid);

            /// PERMITIR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNFEc.Add(formataColunaDataGrid);
            UteisForms.formataGrade1(gridPermissoesPDV, al_colunasNFEc);
        }
        /// <summary>
        /// Same three-column layout again, applied to the restaurant grid.
        /// </summary>
        private void formataPermissoesRESTAURANTE()
        {
            al_colunasNFEc.Clear();

            /// CÓDIGO 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Permissões";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNFEc.Add(formataColunaDataGrid);

            /// OPERAÇÃO/FUNÇÃO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Operação";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNFEc.Add(formataColunaDataGrid);

            /// PERMITIR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNFEc.Add(formataColunaDataGrid);
            UteisForms.formataGrade1(gridPermissoesRESTAURANTE, al_colunasNFEc);
        }
        private void gridNFEC_DoubleClick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The designer attaches this context menu to the NFCe, PDV and restaurant grids. Whichever
        /// grid opens it, only the current row of the NFCe grid is toggled.
        /// </summary>
        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no rows there is no current row to toggle.
            if (gridPermissoesNfce.RowCount > 0)
            {
                // Column 2 (Permitir) flips between "S" and "N". Any other value is left as it is.
                // A null cell makes ToString throw, and nothing here catches it.
                if (gridPermissoesNfce.CurrentRow.Cells[2].Value.ToString() == "S")
                {
                    gridPermissoesNfce.CurrentRow.Cells[2].Value = "N";
                }
                else if (gridPermissoesNfce.CurrentRow.Cells[2].Value.ToString() == "N")
                {
                    gridPermissoesNfce.CurrentRow.Cells[2].Value = "S";
                }
            }
        }
        private void gridNFEC_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

        }
        /// <summary>
        /// Wired to the Pesquisar button in the designer. The body is empty, so the button does
        /// nothing on this form.
        /// </summary>
        private void btnPesquisar_Click(object sender, EventArgs e)
        {
        }
        private void btnAlterarSenha_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Deleting needs a loaded id. With an empty box, the click does nothing.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_login_id.Text != "")
            {
                excluirRegistro();
            }
        }
        /// <summary>
        /// Deletes the whole login after a confirmation, then clears the screen and unlocks all
        /// four group combos.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_login_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    Login login = new Login();
                    // Convert.ToInt32 throws on non-numeric text. The catch below shows the
                    // message.
                    login.login_id = Convert.ToInt32(ctl_login_id.Text);
                    login.nome_login = ctl_nome_login.Text;

                    if (bll.ExcluirRegistro(login, Name))
                    {
                        // The screen is cleared only when the BLL reports success. On failure the
                        // deleted record's data stays visible.
                        UteisForms.limparTextBoxes(this);
                        // The grids are reloaded with -1 in place of a login id, rather than
                        // having their DataSource set to null.
                        CarregaPermissoesNFEC(-1); 
                        CarregaPermissoesPDV(-1); 
                        CarregaPermissoesRESTAURANTE(-1);
                        CarregaGrade(-1); 
                        ctl_grupo_usuario_retaguarda_id.Enabled = true;
                        ctl_grupo_usuario_nfce_id.Enabled = true; 
                        ctl_grupo_usuario_pdv_id.Enabled = true; 
                        ctl_grupo_usuario_restaurante_id.Enabled = true;
                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Prepares a blank new record: cleared boxes, detached grids, unlocked group combos,
        /// password boxes disabled, and operador as the default role.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            // With the id box empty and disabled, SalvarRegistro will treat the next save as an
            // include.
            ctl_login_id.Enabled = false;
            ctl_nome_login.Focus();
            // Setting DataSource to null detaches each grid's rows, so permissions from a
            // previously loaded login are not saved with the new one.
            gridCadastro.DataSource = null;
            gridTabelas.DataSource = null;
            gridMovimento.DataSource = null;
            gridCTE.DataSource = null;
            gridFarmacia.DataSource = null;
            gridFinanceiro.DataSource = null;
            gridOutros.DataSource = null;
            gridFerramentas.DataSource = null;
            gridRelatorios.DataSource = null;
            gridPermissoesNfce.DataSource = null; 
            gridPermissoesPDV.DataSource = null; 
            ctl_grupo_usuario_retaguarda_id.Enabled = true;
            ctl_grupo_usuario_nfce_id.Enabled = true; 
            ctl_grupo_usuario_pdv_id.Enabled = true;

            // A password can only be set for a login that already exists. btnSalvar_Click
            // re-enables the boxes after a successful save.
            TravaRedefinicao(false);
            // Operador is also the designer's initial choice, so a new record always starts with
            // one role checked.
            ctl_operador.Checked = true;
             
        }
        /// <summary>
        /// Every change to the id text reloads the record, including changes made by code in Load
        /// and during a save.
        /// </summary>
        private void ctl_login_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }
        private void txtGrupoUsuario_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Loads the login's saved back-office permissions into all ten category grids, then
        /// formats each grid that received rows. The parameter shadows the IdLogin field.
        /// </summary>
        private void CarregaGrade(int IdLogin)
        {

            try
            {
                // The lowercase category keys tell LoginBll which category each grid gets.
                // GeraPermissaoRetaguarda uses the same keys with a group id instead of a login
                // id.
                gridCadastro = bll.CarregaGrade(gridCadastro, IdLogin, "cadastro");
                gridTabelas = bll.CarregaGrade(gridTabelas, IdLogin, "tabelas");
                gridMovimento = bll.CarregaGrade(gridMovimento, IdLogin, "movimento"); 
                gridFinanceiro = bll.CarregaGrade(gridFinanceiro, IdLogin, "financeiro");
                gridFiscal = bll.CarregaGrade(gridFiscal, IdLogin, "fiscal"); 
                gridRelatorios = bll.CarregaGrade(gridRelatorios, IdLogin, "relatorios");
                gridFerramentas = bll.CarregaGrade(gridFerramentas, IdLogin, "ferramentas");
                gridOutros = bll.CarregaGrade(gridOutros, IdLogin, "outros");
                gridFarmacia = bll.CarregaGrade(gridFarmacia, IdLogin, "farmacia"); 
                gridCTE = bll.CarregaGrade(gridCTE, IdLogin, "cte"); 

                // Each grid is formatted on its own, so an empty category does not stop the others
                // from being set up.
                if (gridCadastro.RowCount > 0)
                {
                    formataGradeCadastro();
                }

                if (gridTabelas.RowCount > 0)
                {
                    formataGradeTabelas();
                }

                if (gridMovimento.RowCount > 0)
                {
                    formataGradeMovimento();
                }

                if (gridFinanceiro.RowCount > 0)
                {
                    formataGradeFinanceiro();
                }

                if (gridFerramentas.RowCount > 0)
                {
                    formataGradeFerramenta();
                }

                if (gridFiscal.RowCount > 0)
                {
                    formataGradeFiscal();
                }

                if (gridRelatorios.RowCount > 0)
                {
                    formataGradeRelatorios();
                }

                if (gridOutros.RowCount > 0)
                {
                    formataGradeOutros();
                }

                if (gridFarmacia.RowCount > 0)
                {
                    formataGradeFarmacia();
                }

                if (gridCTE.RowCount > 0)
                {
                    formataGradeCTE();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the login's back-office permissions, but not for the login that is currently
        /// signed in.
        /// </summary>
        private void btnExcluirPermissaoRetaguarda_Click(object sender, EventArgs e)
        {
            if (ctl_login_id.Text != "")
            {
                // The ids are compared as strings, so "7" and "07" would not match. The block
                // relies on the id box holding the plain numeric form.
                if(POJOS.ConfigRetaguarda.IdLogin.ToString() == ctl_login_id.Text )
                {
                    MessageBox.Show("Não é possivel excluir a permissões do usuário logado !\nVocê precisar estar logado com outro usuário.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                excluirRegistroPemissaoRetaguarda();
            }
        }
        /// <summary>
        /// Asks for confirmation, deletes the back-office permissions through the BLL, reloads the
        /// grids, and unlocks the group combo so a new group can be picked.
        /// </summary>
        private void excluirRegistroPemissaoRetaguarda()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_login_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Only login_id is set on the MenuPermissao object passed to the BLL. No
                    // category or group is given.
                    MenuPermissao permissao = new MenuPermissao();
                    permissao.login_id = Convert.ToInt32(ctl_login_id.Text); 

                    if (bll.ExcluirRegistroPermissaoRetaguarda(permissao, Name))
                    {
                        // Reloading from the database shows what remains after the delete.
                        CarregaGrade(Convert.ToInt32(ctl_login_id.Text));                        
                        ctl_grupo_usuario_retaguarda_id.Enabled = true; 
                        // A new back-office group can now be chosen, and choosing one fills the
                        // grids with its defaults.
                        ctl_grupo_usuario_retaguarda_id.SelectedValue = -1; 
                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same flow as the back-office delete, for the NFCe module. The module is named by key
        /// inside a Permissoes object.
        /// </summary>
        private void excluirRegistroPemissaoNfce()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_login_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    Permissoes permissao = new Permissoes();
                    permissao.IdLogin = Convert.ToInt32(ctl_login_id.Text);
                    // "NFCe" matches the key CarregaPermissoesNFEC loads with.
                    permissao.Modulo = "NFCe";
                    
                    // The NFCe, PDV and restaurant deletes all call this one BLL method. Only the
                    // Modulo key differs.
                    if (bll.ExcluirRegistroPermissaoNfce(permissao, Name))
                    {
                        CarregaPermissoesNFEC(Convert.ToInt32(ctl_login_id.Text));  
                        // Both the selection and the lock are reset, so a new NFCe group can be
                        // picked.
                        ctl_grupo_usuario_nfce_id.SelectedValue = -1; 
                        ctl_grupo_usuario_nfce_id.Enabled = true;
                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// PDV variant of the module permission delete.
        /// </summary>
        private void excluirRegistroPemissaoPDV()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_login_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    Permissoes permissao = new Permissoes();
                    permissao.IdLogin = Convert.ToInt32(ctl_login_id.Text);
                    // "PDV" matches the key CarregaPermissoesPDV uses.
                    permissao.Modulo = "PDV";

                    if (bll.ExcluirRegistroPermissaoNfce(permissao, Name))
                    {
                        CarregaPermissoesPDV(Convert.ToInt32(ctl_login_id.Text));
                        ctl_grupo_usuario_pdv_id.SelectedValue = -1; 
                        ctl_grupo_usuario_pdv_id.Enabled = true;
                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Restaurant variant of the module permission delete.
        /// </summary>
        private void excluirRegistroPemissaoRESTAURANTE()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_login_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    Permissoes permissao = new Permissoes();
                    permissao.IdLogin = Convert.ToInt32(ctl_login_id.Text);
                    // "REST" matches the key CarregaPermissoesRESTAURANTE uses.
                    permissao.Modulo = "REST";

                    if (bll.ExcluirRegistroPermissaoNfce(permissao, Name))
                    {
                        CarregaPermissoesRESTAURANTE(Convert.ToInt32(ctl_login_id.Text));
                        ctl_grupo_usuario_restaurante_id.SelectedValue = -1;
                        ctl_grupo_usuario_restaurante_id.Enabled = true;
                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The designer wires button1 (the NFCe tab's delete button) here. An empty id skips the
        /// delete.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (ctl_login_id.Text != "")
            {
                excluirRegistroPemissaoNfce();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Binding a data source can raise this event while SelectedValue still holds the row
        /// object, whose text is "System.Data.DataRowView". That case and an empty selection are
        /// skipped, so only a real group id loads its defaults.
        /// </summary>
        private void ctl_grupo_usuario_retaguarda_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_grupo_usuario_retaguarda_id.SelectedIndex != -1 && ctl_grupo_usuario_retaguarda_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                GeraPermissaoRetaguarda();
            }
        }

        /// <summary>
        /// Fills all ten back-office grids with the chosen group's default permissions, so a login
        /// gets its group's permissions before it is saved.
        /// </summary>
        private void GeraPermissaoRetaguarda()
        {
            if (ctl_grupo_usuario_retaguarda_id.Text != "")
            {
                try
                {
                    // The selected group id is passed here, not the login id. The cast needs a
                    // real selected value, which the handler's checks ensure.
                    gridCadastro = bll.CarregaGradeRetaguarda(gridCadastro, (int)ctl_grupo_usuario_retaguarda_id.SelectedValue, "cadastro");
                    gridTabelas = bll.CarregaGradeRetaguarda(gridTabelas, (int)ctl_grupo_usuario_retaguarda_id.SelectedValue, "tabelas");
                    gridMovimento = bll.CarregaGradeRetaguarda(gridMovimento, (int)ctl_grupo_usuario_retaguarda_id.SelectedValue, "movimento"); 
                    gridFinanceiro = bll.CarregaGradeRetaguarda(gridFinanceiro, (int)ctl_grupo_usuario_retaguarda_id.SelectedValue, "financeiro");
                    gridFiscal = bll.CarregaGradeRetaguarda(gridFiscal, (int)ctl_grupo_usuario_retaguarda_id.SelectedValue, "fiscal"); 
                    gridRelatorios = bll.CarregaGradeRetaguarda(gridRelatorios, (int)ctl_grupo_usuario_retaguarda_id.SelectedValue, "relatorios");
                    gridFerramentas = bll.CarregaGradeRetaguarda(gridFerramentas, (int)ctl_grupo_usuario_retaguarda_id.SelectedValue, "ferramentas");
                    gridOutros = bll.CarregaGradeRetaguarda(gridOutros, (int)ctl_grupo_usuario_retaguarda_id.SelectedValue, "outros");
                    gridFarmacia = bll.CarregaGradeRetaguarda(gridFarmacia, (int)ctl_grupo_usuario_retaguarda_id.SelectedValue, "farmacia");
                    gridCTE = bll.CarregaGradeRetaguarda(gridCTE, (int)ctl_grupo_usuario_retaguarda_id.SelectedValue, "cte"); 

                    // Formatting follows the same per-grid rule as CarregaGrade: only grids that
                    // received rows are formatted.
                    if (gridCadastro.RowCount > 0)
                    {
                        formataGradeCadastro();
                    }

                    if (gridTabelas.RowCount > 0)
                    {
                        formataGradeTabelas();
                    }

                    if (gridMovimento.RowCount > 0)
                    {
                        formataGradeMovimento();
                    }

                    if (gridFinanceiro.RowCount > 0)
                    {
                        formataGradeFinanceiro();
                    }

                    if (gridFerramentas.RowCount > 0)
                    {
                        formataGradeFerramenta();
                    }

                    if (gridFiscal.RowCount > 0)
                    {
                        formataGradeFiscal();
                    }

                    if (gridRelatorios.RowCount > 0)
                    {
                        formataGradeRelatorios();
                    }

                    if (gridOutros.RowCount > 0)
                    {
                        formataGradeOutros();
                    }

                    if (gridFarmacia.RowCount > 0)
                    {
                        formataGradeFarmacia();
                    }

                    if (gridCTE.RowCount > 0)
                    {
                        formataGradeCTE();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Column layout for the Cadastro grid: nine descriptors, each with a name, width, format,
        /// invisible flag, lock flag and alignment. The list is cleared first and then handed to
        /// formataGrade1.
        /// </summary>
        private void formataGradeCadastro()
        {
            al_colunas.Clear();

            /// CÓDIGO 
            formataColunaDataGrid = new FormataColunaDataGrid();
            // The id column is 50 wide and flagged invisible and locked in all ten back-office
            // layouts.
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// OPERAÇÃO/FUNÇÃO
            formataColunaDataGrid = new FormataColunaDataGrid();
            // The operation name is 250 wide, visible and locked in all ten layouts.
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// INCLUIR
            formataColunaDataGrid = new FormataColunaDataGrid();
            // In Cadastro, all six action columns (Insere, Atualiza, Deleta, Consulta, Relatorio,
            // Auditoria) are visible and editable, each 75 wide.
            formataColunaDataGrid.NomeColuna = "Insere";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// ATUALIZAR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// DELETAR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// CONSULTA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// RELATÓRIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// AUDITORIA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// FORMULARIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            // Formulário is 130 wide and flagged invisible, so it stays in the data without being
            // shown. This holds in every back-office layout.
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            

            UteisForms.formataGrade1(gridCadastro, al_colunas);
        }
        /// <summary>
        /// Movimento layout: the per-action columns Incluir, Atualiza, Deleta, Relatorio and
        /// Auditoria are flagged invisible. Only Nome and a single Permitir column show. This
        /// layout has no Consulta entry.
        /// </summary>
        private void formataGradeMovimento()
        {
            al_colunas.Clear();

            /// CÓDIGO 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// OPERAÇÃO/FUNÇÃO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// INCLUIR
            formataColunaDataGrid = new FormataColunaDataGrid();
            // The insert column here is named "Incluir", while Cadastro and Financeiro name it
            // "Insere".
            formataColunaDataGrid.NomeColuna = "Incluir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// ATUALIZAR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// DELETAR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// PERMITIR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            // Permitir is the single visible, editable permission for this category.
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// RELATÓRIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// AUDITORIA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// FORMULARIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            UteisForms.formataGrade1(gridMovimento, al_colunas);
        }

        /// <summary>
        /// Tabelas layout. Permitir comes third, just after Nome. Visible columns are Nome,
        /// Permitir and Auditoria, while Atualiza, Deleta, Consulta, Relatorio and Formulário are
        /// flagged invisible.
        /// </summary>
        private void formataGradeTabelas()
        {
            al_colunas.Clear();

            /// CÓDIGO 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// OPERAÇÃO/FUNÇÃO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            /// PERMITIR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            // The third entry in this list is Permitir, not an insert column as in the Cadastro
            // layout.
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// ATUALIZAR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// DELETAR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// CONSULTA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// RELATÓRIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// AUDITORIA
            formataColunaDataGrid = new FormataColunaDataGrid();
            // Auditoria has no invisible flag here, so it is visible and editable alongside
            // Permitir.
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// FORMULARIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            UteisForms.formataGrade1(gridTabelas, al_colunas);
        }
        /// <summary>
        /// Fiscal layout, the same column sequence and flags as Movimento: only Nome and Permitir
        /// are visible.
        /// </summary>
        private void formataGradeFiscal()
        {
            al_colunas.Clear();

            /// CÓDIGO 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// OPERAÇÃO/FUNÇÃO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// INCLUIR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Incluir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// ATUALIZAR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// DELETAR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// PERMITIR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
             
            // The Relatorio column, flagged invisible like the other per-action columns in this
            // layout.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// AUDITORIA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// FORMULARIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            UteisForms.formataGrade1(gridFiscal, al_colunas);
        }
        /// <summary>
        /// Financeiro layout, the same as Cadastro: all six action columns visible and editable,
        /// with Id and Formulário flagged invisible.
        /// </summary>
        private void formataGradeFinanceiro()
        {
            al_colunas.Clear();

            /// CÓDIGO 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// OPERAÇÃO/FUNÇÃO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// INCLUIR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Insere";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// ATUALIZAR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// DELETAR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// CONSULTA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// RELATÓRIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// AUDITORIA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// FORMULARIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            UteisForms.formataGrade1(gridFinanceiro, al_colunas);
        }

        /// <summary>
        /// Ferramentas layout, the same sequence and flags as Movimento and Fiscal: only Nome and
        /// Permitir are visible.
        /// </summary>
        private void formataGradeFerramenta()
        {
            al_colunas.Clear();

            /// CÓDIGO 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// OPERAÇÃO/FUNÇÃO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// INCLUIR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Incluir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// ATUALIZAR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// DELETAR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// PERMITIR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            // The Relatorio column, flagged invisible.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// AUDITORIA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// FORMULARIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            UteisForms.formataGrade1(gridFerramentas, al_colunas);
        }

        /// <summary>
        /// Outros layout, again the Movimento pattern: only Nome and Permitir are visible.
        /// </summary>
        private void formataGradeOutros()
        {
            al_colunas.Clear();

            /// CÓDIGO 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// OPERAÇÃO/FUNÇÃO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// INCLUIR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Incluir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// ATUALIZAR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// DELETAR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = ""; 
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// PERMITIR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            // The Relatorio column, flagged invisible.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// AUDITORIA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// FORMULARIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            UteisForms.formataGrade1(gridOutros, al_colunas);
        }

        /// <summary>
        /// Farmácia layout, the Movimento pattern once more: only Nome and Permitir are visible.
        /// </summary>
        private void formataGradeFarmacia()
        {
            al_colunas.Clear();

            /// CÓDIGO 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// OPERAÇÃO/FUNÇÃO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// INCLUIR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Incluir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// ATUALIZAR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// DELETAR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// PERMITIR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            // The Relatorio column, flagged invisible.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// AUDITORIA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// FORMULARIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            UteisForms.formataGrade1(gridFarmacia, al_colunas);
        }
        /// <summary>
        /// CTE layout. Permitir comes third, as in Tabelas, but here Auditoria is also flagged
        /// invisible, so only Nome and Permitir show.
        /// </summary>
        private void formataGradeCTE()
        {
            al_colunas.Clear();

            /// CÓDIGO 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// OPERAÇÃO/FUNÇÃO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
             

            /// PERMITIR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            // Permitir is the CTE grid's single editable permission column.
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// ATUALIZAR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// DELETAR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// CONSULTA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// RELATÓRIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// AUDITORIA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// FORMULARIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);



            UteisForms.formataGrade1(gridCTE, al_colunas);
        }
        /// <summary>
        /// Relatórios layout. Permitir is the seventh entry, after Consulta, and every per-action
        /// column except Permitir is flagged invisible.
        /// </summary>
        private void formataGradeRelatorios()
        {
            al_colunas.Clear();

            /// CÓDIGO 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// OPERAÇÃO/FUNÇÃO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid. AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// INCLUIR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Incluir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// ATUALIZAR
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// DELETAR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// CONSULTA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// PERMITIR 
            formataColunaDataGrid = new FormataColunaDataGrid();
            // Permitir sits here, after Consulta, unlike its place in the Movimento-pattern
            // layouts.
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid); 

            /// AUDITORIA
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            /// FORMULARIO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            UteisForms.formataGrade1(gridRelatorios, al_colunas);
        }

        /// <summary>
        /// Same binding guard as the back-office combo. A real NFCe group selection replaces the
        /// NFCe grid with that group's defaults.
        /// </summary>
        private void ctl_grupo_usuario_nfce_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_grupo_usuario_nfce_id.SelectedIndex != -1 && ctl_grupo_usuario_nfce_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                GeraPermissaoNfce();
            }
        }
        /// <summary>
        /// Loads the chosen group's default NFCe permissions into the grid and formats them, so a
        /// login can take its group's permissions before saving.
        /// </summary>
        private void GeraPermissaoNfce()
        {
            if (ctl_grupo_usuario_nfce_id.Text != "")
            {
                try
                {
                    // The grid is detached first, so old rows do not stay if the load fails.
                    gridPermissoesNfce.DataSource = null;
                    // This BLL method takes only the group id and no module key, unlike
                    // CarregaGradeNfce.
                    gridPermissoesNfce = bll.CarregaGradeNfce1(gridPermissoesNfce, (int)ctl_grupo_usuario_nfce_id.SelectedValue);

                    // Formatting runs even when the load returns no rows, unlike the Carrega
                    // methods, which check RowCount first.
                    formataPermissoesNFEC();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Restaurant counterpart of GeraPermissaoNfce, run by the restaurant combo's selection
        /// handler.
        /// </summary>
        private void GeraPermissaoRestaurante()
        {
            if (ctl_grupo_usuario_restaurante_id.Text != "")
            {
                try
                {
                    gridPermissoesRESTAURANTE.DataSource = null;
                    // The same group-only BLL call as NFCe and PDV, here with the restaurant group
                    // id.
                    gridPermissoesRESTAURANTE = bll.CarregaGradeNfce1(gridPermissoesRESTAURANTE, (int)ctl_grupo_usuario_restaurante_id.SelectedValue);

                    formataPermissoesRESTAURANTE();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Changes the stored password of the loaded login after three checks on the two password
        /// boxes. SalvarRegistro calls it during an update when both boxes have text.
        /// </summary>
        private void RedefinirSenha()
        {
            // Each failed check shows a message and returns, so the BLL is never called with an
            // empty or mismatched password.
            if (txtSenha.Text == "")
            {
                MessageBox.Show("Senha não pode ser vazia!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The confirmation must be present before the two values are compared.
            if (txtConfirmaSenha.Text == "")
            {
                MessageBox.Show("Necessário confirmar a senha!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Comparison is exact and case-sensitive, so "Abc" and "abc" do not match.
            if (txtSenha.Text != txtConfirmaSenha.Text)
            {
                MessageBox.Show("Senhas não conferem!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                Login login = new Login();
                // Only the encrypted text goes into the Login passed to AlterarSenha.
                login.senha_login = UTEIS.Criptografia.CriptografaTexto(txtSenha.Text);
                login.login_id = Convert.ToInt32(ctl_login_id.Text);
                login.nome_login = ctl_nome_login.Text;

                // Id and name are sent together with the encrypted password. The email step below
                // runs only when the BLL reports success.
                if (bll.AlterarSenha(login, Name))
                {

                    // The email address comes from the selected employee. The unboxing cast throws
                    // if none is selected, and the catch reports it.
                    EmailDestinatario = UteisForms.CarregaEmail((int)ctl_pessoa_id.SelectedValue);

                    if (EmailDestinatario != "")
                    {
                        MessageBox.Show(UteisForms.EnviaMensagemEmail(EmailDestinatario, ConfiguracaoSistema.UsuarioEmail, "Diamante NFEC -  Login e Senha de Acesso", "Login : " + ctl_nome_login.Text + "  Senha :  " + login.senha_login, ConfiguracaoSistema.UsuarioEmail, ConfiguracaoSistema.PortaEmail, ConfiguracaoSistema.ServidorEmail, ConfiguracaoSistema.SenhaEmail, "", ConfiguracaoSistema.certificado_ssl), "Email enviado com sucesso");
                    }


                    // Both boxes are cleared after a successful change. A later save of the same
                    // record then skips RedefinirSenha, because its trigger needs both boxes
                    // filled.
                    txtSenha.Clear();
                    txtConfirmaSenha.Clear();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Wired to the employee combo in the designer. The body is empty, so picking an employee
        /// changes nothing else on the form.
        /// </summary>
        private void ctl_pessoa_id_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same binding guard as the other group combos, for the PDV module.
        /// </summary>
        private void ctl_grupo_usuario_pdv_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_grupo_usuario_pdv_id.SelectedIndex != -1 && ctl_grupo_usuario_pdv_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                GeraPermissaoPDV();
            }
        }

        /// <summary>
        /// Loads the chosen PDV group's default permissions into the PDV grid and always formats
        /// the result.
        /// </summary>
        private void GeraPermissaoPDV()
        {
            if (ctl_grupo_usuario_pdv_id.Text != "")
            {
                try
                {
                    // Detaching first keeps old PDV rows from staying if the load throws.
                    gridPermissoesPDV.DataSource = null;
                    gridPermissoesPDV = bll.CarregaGradeNfce1(gridPermissoesPDV, (int)ctl_grupo_usuario_pdv_id.SelectedValue);

                    formataPermissoesPDV();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The designer wires button2 (the PDV tab's delete button) here. An empty id skips the
        /// delete.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            if (ctl_login_id.Text != "")
            {
                excluirRegistroPemissaoPDV();
            }
        }

        /// <summary>
        /// The designer wires button3 (the restaurant tab's delete button) here. An empty id skips
        /// the delete.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            if (ctl_login_id.Text != "")
            {
                excluirRegistroPemissaoRESTAURANTE();
            }
        }

        /// <summary>
        /// Same binding guard, for the restaurant group combo. A real selection loads that group's
        /// defaults into the restaurant grid.
        /// </summary>
        private void ctl_grupo_usuario_restaurante_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_grupo_usuario_restaurante_id.SelectedIndex != -1 && ctl_grupo_usuario_restaurante_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                GeraPermissaoRestaurante();
            }
        }
    }
}
