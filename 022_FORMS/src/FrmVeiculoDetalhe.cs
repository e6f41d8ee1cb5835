/*
 * Edits one vehicle record: a form with fields for name, plate, renavam, tara, UF, wheel type and
 * body type. Load either receives a record id through Tag or starts a blank entry. Writing the id
 * into ctl_veiculo_id fires TextChanged, which runs LocalizarRegistro to fill the fields from the
 * shared bll. Saving chooses between "incluir" and "alterar" by whether the id box is empty.
 * Delete needs an id. Both combo boxes hold their codes in item order, and save and lookup
 * translate between a selected index and a two-digit code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace FORMS
{
    public class FrmVeiculoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox ctl_nome_veiculo;
        private System.Windows.Forms.Label lbl_nome_veiculo;
        private System.Windows.Forms.TextBox ctl_veiculo_id;
        private System.Windows.Forms.Label lbl_veiculo_id;
        private System.Windows.Forms.ComboBox ctl_uf;
        private System.Windows.Forms.Label lbl_uf;
        private System.Windows.Forms.TextBox ctl_placa;
        private System.Windows.Forms.Label lbl_placa;
        private System.Windows.Forms.TextBox ctl_renavam;
        private System.Windows.Forms.Label lbl_renavam;
        private System.Windows.Forms.ComboBox ctl_tpRod;
        private System.Windows.Forms.Label lbl_tpRod;
        private System.Windows.Forms.ComboBox ctl_tpCar;
        private System.Windows.Forms.Label lbl_tpCar;
        private System.Windows.Forms.TextBox ctl_tara;
        private System.Windows.Forms.Label lbl_tara;

        /// <summary>
        /// One business-layer instance, used by save, lookup and delete alike.
        /// </summary>
        private BLL.VeiculoBll bll = new BLL.VeiculoBll();

        public FrmVeiculoDetalhe()
        {
            InitializeComponent();
            // Called after InitializeComponent, so the Controls collection already holds every
            // field these helpers walk over.
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        /// <summary>
        /// Prepares a new record. The UF combo is reset separately by emptying its Text. The id box
        /// stays disabled and empty, which is what makes SalvarRegistro choose "incluir".
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.limparTextBoxes(this);
            ctl_uf.Text="";
            ctl_veiculo_id.Enabled = false;
            ctl_nome_veiculo.Focus();
        }

        /// <summary>
        /// Fills the UF combo from the estado table and then clears the selection, so no state
        /// shows until a lookup or the user sets one. A failure is only reported in a message box,
        /// and the form stays open with an empty list.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                ctl_uf = UTEIS.UteisForms.carregaCombo("SELECT estado_id , sigla_estado FROM estado (NOLOCK)",ctl_uf,"estado_id","sigla_estado");
                ctl_uf.SelectedIndex = -1; // nothing selected

                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// configurarCampos and carregaCombo run before any lookup, so the UF list exists when
        /// LocalizarRegistro assigns ctl_uf.Text.
        /// </summary>
        private void FrmVeiculoDetalhe_Load(object sender, EventArgs e)
        {
            UTEIS.UteisForms.configurarCampos("veiculo", this);
            carregaCombo();

            // A null Tag is treated the same as an empty one, meaning a new record.
            string sRegistro = Tag?.ToString() ?? "";
            

            if (sRegistro != "")
            {
                // Assigning the id fires ctl_veiculo_id_TextChanged, which loads the record.
                ctl_veiculo_id.Text = sRegistro;
            }
            else
            {
                btnNovo_Click(null,null);
            }
        }

        /// <summary>
        /// After a successful save the fields are reset for the next entry and the id box is
        /// re-enabled. When the save fails or is declined, the screen is left as it was.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UTEIS.UteisForms.limparTextBoxes(this);
                ctl_veiculo_id.Enabled = true;
                ctl_nome_veiculo.Focus();
                ctl_uf.Text="";
            }
        }

        /// <summary>
        /// Returns true only when UteisForms.campoObrigatorio accepts the current form contents.
        /// </summary>
        private Boolean ValidaCampoObrigatorio()
        {
            Boolean result = true;

            if (!UTEIS.UteisForms.campoObrigatorio(this)) //verificar campos obrigatorios
            {
                result = false;                
            }         

            return result;
        }

        /// <summary>
        /// Returns false when the user declines the confirmation, when required fields fail
        /// validation, or when any step throws. Otherwise it returns what bll.SalvarRegistro
        /// reports.
        /// </summary>
        private Boolean SalvarRegistro()
        {
            POJOS.Veiculo objeto = new POJOS.Veiculo();
            string tipoEvento = null;
            Boolean result = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (!ValidaCampoObrigatorio())
                {
                    return false;
                }

                try
                {
                    // An empty id means an insert. Any other id means an update, which also
                    // records the server time, the current user and the parsed id. A non-numeric
                    // id makes int.Parse throw, and that is handled by the catch below.
                    if (string.IsNullOrEmpty(ctl_veiculo_id.Text))
                    {
                        tipoEvento = "incluir";                        
                    }
                    else
                    {
                        tipoEvento = "alterar";                        
                        objeto.data_ultima_alteracao = UTEIS.UteisForms.DataServidor();
                        objeto.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        objeto.veiculo_id = int.Parse(ctl_veiculo_id.Text);
                    }

                    objeto.nome_veiculo = ctl_nome_veiculo.Text;
                    objeto.placa = ctl_placa.Text;
                    objeto.renavam = ctl_renavam.Text;
                    // An empty or non-numeric tara throws a FormatException here, so nothing is
                    // sent to bll.
                    objeto.tara = Convert.ToInt32(ctl_tara.Text);
                    objeto.uf = ctl_uf.Text;

                    // Index 0 is the blank item and leaves tpRod unassigned. For example, "03 -
                    // Cavalo Mecânico" sits at index 3 and becomes "03".
                    if(ctl_tpRod.SelectedIndex ==1)
                    {
                        objeto.tpRod = "01";
                    }

                    if (ctl_tpRod.SelectedIndex == 2)
                    {
                        objeto.tpRod = "02";
                    }

                    if (ctl_tpRod.SelectedIndex == 3)
                    {
                        objeto.tpRod = "03";
                    }

                    if (ctl_tpRod.SelectedIndex == 4)
                    {
                        objeto.tpRod = "04";
                    }

                    if (ctl_tpRod.SelectedIndex == 5)
                    {
                        objeto.tpRod = "05";
                    }

                    if (ctl_tpRod.SelectedIndex == 6)
                    {
                        objeto.tpRod = "06";
                    }

                    // The body-type codes start at "00", so each index maps to one less than
                    // itself. For example, "02 - Fechada/Baú" at index 3 becomes "02".
                    if (ctl_tpCar.SelectedIndex == 1)
                    {
                        objeto.tpCar = "00";
                    }

                    if (ctl_tpCar.SelectedIndex == 2)
                    {
                        objeto.tpCar = "01";
                    }

                    if (ctl_tpCar.SelectedIndex == 3)
                    {
                        objeto.tpCar = "02";
                    }

                    if (ctl_tpCar.SelectedIndex == 4)
                    {
                        objeto.tpCar = "03";
                    }

                    if (ctl_tpCar.SelectedIndex == 5)
                    {
                        objeto.tpCar = "04";
                    }

                    if (ctl_tpCar.SelectedIndex == 6)
                    {
                        objeto.tpCar = "05";
                    }


                    // The registering user is set for both inserts and updates.
                    objeto.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;

					// limpa a informação da exceção
					DAO.MsgErroException.MensagemException = "";
                    // MensagemException was cleared just before this call, so after a throw the
                    // catch can tell whether the data layer stored its own message.
                    result = bll.SalvarRegistro(objeto, tipoEvento, this,this.Name);

                }
                catch (Exception ex)
                {
                    // pega a exceção somente se a variável estiver vazia para evitar erros
                    string sMsgErro = "";
                    // When the data layer left a message, that message is shown with an empty
                    // second line. Otherwise the exception's own message is used.
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        sMsgErro = ex.Message;
                    }

                    // Exibir erro
                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + sMsgErro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return result;
        }

  

        /// <summary>
        /// Any change to the id text triggers a lookup, including the assignment made in Load.
        /// </summary>
        private void ctl_veiculo_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Tag holds "0" while the lookup runs and is set back to "" only when it finishes without
        /// throwing. After an exception it stays "0".
        /// </summary>
        private void LocalizarRegistro()
        {
            // passa o valor do campo code para uma var
            ctl_veiculo_id.Tag = "0";

            try
            {
                string sCodBarras = ctl_veiculo_id.Text;
                POJOS.Veiculo objeto = new POJOS.Veiculo();

                UTEIS.UteisForms.limparTextBoxes(this); // limpa os campos do form, menos o campo code
                
                // A null result means the id was not found, and the fields stay as they were after
                // clearing.
                objeto = bll.LocalizarRegistro(sCodBarras);

                if (objeto != null) //testa se a PK foi encontrada
                {                                      
                    ctl_nome_veiculo.Text = objeto.nome_veiculo;
                    ctl_uf.Text = objeto.uf;
                    ctl_placa.Text = objeto.placa;
                    ctl_renavam.Text = objeto.renavam;
                    ctl_tara.Text = objeto.tara.ToString();

                    // The reverse of the mapping in SalvarRegistro: code "01" to "06" selects
                    // index 1 to 6. Any other code leaves the current selection unchanged.
                    if(objeto.tpRod == "01")
                    {
                        ctl_tpRod.SelectedIndex = 1;
                    }

                    if (objeto.tpRod == "02")
                    {
                        ctl_tpRod.SelectedIndex = 2;
                    }

                    if (objeto.tpRod == "03")
                    {
                        ctl_tpRod.SelectedIndex = 3;
                    }

                    if (objeto.tpRod == "04")
                    {
                        ctl_tpRod.SelectedIndex = 4;
                    }

                    if (objeto.tpRod == "05")
                    {
                        ctl_tpRod.SelectedIndex = 5;
                    }

                    if (objeto.tpRod == "06")
                    {
                        ctl_tpRod.SelectedIndex = 6;
                    }

                    // Body codes "00" to "05" select indexes 1 to 6, one above the code.
                    if (objeto.tpCar == "00")
                    {
                        ctl_tpCar.SelectedIndex = 1;
                    }

                    if (objeto.tpCar == "01")
                    {
                        ctl_tpCar.SelectedIndex = 2;
                    }

                    if (objeto.tpCar == "02")
                    {
                        ctl_tpCar.SelectedIndex = 3;
                    }

                    if (objeto.tpCar == "03")
                    {
                        ctl_tpCar.SelectedIndex = 4;
                    }

                    if (objeto.tpCar == "04")
                    {
                        ctl_tpCar.SelectedIndex = 5;
                    }

                    if (objeto.tpCar == "05")
                    {
                        ctl_tpCar.SelectedIndex = 6;
                    }
                }
               
                 // retorna o valor para a var vazio para indicar que passou por aqui
                ctl_veiculo_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Deletion is only offered when an id is loaded.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_veiculo_id.Text != "")
            {
                excluirRegistro();
            }
        }

        /// <summary>
        /// After confirmation, the id and name are sent with the form name to bll.ExcluirRegistro.
        /// The fields are cleared only when it returns true. A non-numeric id or any failure is
        /// shown in a message box.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_veiculo_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {                  

                    POJOS.Veiculo objeto = new POJOS.Veiculo();
                    
                    objeto.veiculo_id = Convert.ToInt32(ctl_veiculo_id.Text);
                    objeto.nome_veiculo = ctl_nome_veiculo.Text;
                     
                    if (bll.ExcluirRegistro(objeto,this.Name))
                    {
                        UTEIS.UteisForms.limparTextBoxes(this);
                    }            
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both type combos start with a blank item at index 0, which is why the code mappings
        /// begin at index 1. The id box starts disabled, with Tag "0".
        /// </summary>
        private void InitializeComponent()
        {
            this.ctl_nome_veiculo = new System.Windows.Forms.TextBox();
            this.lbl_nome_veiculo = new System.Windows.Forms.Label();
            this.ctl_veiculo_id = new System.Windows.Forms.TextBox();
            this.lbl_veiculo_id = new System.Windows.Forms.Label();
            this.ctl_uf = new System.Windows.Forms.ComboBox();
            this.lbl_uf = new System.Windows.Forms.Label();
            this.ctl_placa = new System.Windows.Forms.TextBox();
            this.lbl_placa = new System.Windows.Forms.Label();
            this.ctl_renavam = new System.Windows.Forms.TextBox();
            this.lbl_renavam = new System.Windows.Forms.Label();
            this.ctl_tpRod = new System.Windows.Forms.ComboBox();
            this.lbl_tpRod = new System.Windows.Forms.Label();
            this.ctl_tpCar = new System.Windows.Forms.ComboBox();
            this.lbl_tpCar = new System.Windows.Forms.Label();
            this.ctl_tara = new System.Windows.Forms.TextBox();
            this.lbl_tara = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 214);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_veiculo
            // 
            this.ctl_nome_veiculo.BackColor = System.Drawing.Color.White;
            this.ctl_nome_veiculo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_veiculo.Location = new System.Drawing.Point(128, 38);
            this.ctl_nome_veiculo.MaxLength = 60;
            this.ctl_nome_veiculo.Name = "ctl_nome_veiculo";
            this.ctl_nome_veiculo.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_veiculo.TabIndex = 39;
            // 
            // lbl_nome_veiculo
            // 
            this.lbl_nome_veiculo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_veiculo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_veiculo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_veiculo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_veiculo.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_veiculo.Location = new System.Drawing.Point(15, 37);
            this.lbl_nome_veiculo.Name = "lbl_nome_veiculo";
            this.lbl_nome_veiculo.Size = new System.Drawing.Size(107, 20);
            this.lbl_nome_veiculo.TabIndex = 41;
            this.lbl_nome_veiculo.Text = "Nome";
            this.lbl_nome_veiculo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_veiculo_id
            // 
            this.ctl_veiculo_id.Enabled = false;
            this.ctl_veiculo_id.Location = new System.Drawing.Point(128, 11);
            this.ctl_veiculo_id.Name = "ctl_veiculo_id";
            this.ctl_veiculo_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_veiculo_id.TabIndex = 38;
            this.ctl_veiculo_id.Tag = "0";
            this.ctl_veiculo_id.TextChanged += new System.EventHandler(this.ctl_veiculo_id_TextChanged);
            // 
            // lbl_veiculo_id
            // 
            this.lbl_veiculo_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_veiculo_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_veiculo_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_veiculo_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_veiculo_id.Location = new System.Drawing.Point(15, 11);
            this.lbl_veiculo_id.Name = "lbl_veiculo_id";
            this.lbl_veiculo_id.Size = new System.Drawing.Size(107, 20);
            this.lbl_veiculo_id.TabIndex = 40;
            this.lbl_veiculo_id.Text = "Código";
            this.lbl_veiculo_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_uf
            // 
            this.ctl_uf.FormattingEnabled = true;
            this.ctl_uf.Location = new System.Drawing.Point(128, 175);
            this.ctl_uf.Name = "ctl_uf";
            this.ctl_uf.Size = new System.Drawing.Size(58, 21);
            this.ctl_uf.TabIndex = 46;
            // 
            // lbl_uf
            // 
            this.lbl_uf.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_uf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_uf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_uf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_uf.ForeColor = System.Drawing.Color.Black;
            this.lbl_uf.Location = new System.Drawing.Point(15, 176);
            this.lbl_uf.Name = "lbl_uf";
            this.lbl_uf.Size = new System.Drawing.Size(107, 20);
            this.lbl_uf.TabIndex = 45;
            this.lbl_uf.Text = "UF";
            this.lbl_uf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_placa
            // 
            this.ctl_placa.BackColor = System.Drawing.Color.White;
            this.ctl_placa.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_placa.Location = new System.Drawing.Point(128, 64);
            this.ctl_placa.MaxLength = 60;
            this.ctl_placa.Name = "ctl_placa";
            this.ctl_placa.Size = new System.Drawing.Size(110, 20);
            this.ctl_placa.TabIndex = 43;
            // 
            // lbl_placa
            // 
            this.lbl_placa.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_placa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_placa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_placa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_placa.ForeColor = System.Drawing.Color.Black;
            this.lbl_placa.Location = new System.Drawing.Point(15, 64);
            this.lbl_placa.Name = "lbl_placa";
            this.lbl_placa.Size = new System.Drawing.Size(107, 20);
            this.lbl_placa.TabIndex = 44;
            this.lbl_placa.Text = "Placa";
            this.lbl_placa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_renavam
            // 
            this.ctl_renavam.BackColor = System.Drawing.Color.White;
            this.ctl_renavam.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_renavam.Location = new System.Drawing.Point(313, 64);
            this.ctl_renavam.MaxLength = 60;
            this.ctl_renavam.Name = "ctl_renavam";
            this.ctl_renavam.Size = new System.Drawing.Size(180, 20);
            this.ctl_renavam.TabIndex = 47;
            // 
            // lbl_renavam
            // 
            this.lbl_renavam.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_renavam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_renavam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_renavam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_renavam.ForeColor = System.Drawing.Color.Black;
            this.lbl_renavam.Location = new System.Drawing.Point(244, 64);
            this.lbl_renavam.Name = "lbl_renavam";
            this.lbl_renavam.Size = new System.Drawing.Size(63, 20);
            this.lbl_renavam.TabIndex = 48;
            this.lbl_renavam.Text = "Renavam";
            this.lbl_renavam.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tpRod
            // 
            this.ctl_tpRod.FormattingEnabled = true;
            this.ctl_tpRod.Items.AddRange(new object[] {
            "",
            "01 - Truck",
            "02 - Toco",
            "03 - Cavalo Mecânico",
            "04 - VAN",
            "05 - Utilitário",
            "06 - Outros"});
            this.ctl_tpRod.Location = new System.Drawing.Point(128, 89);
            this.ctl_tpRod.Name = "ctl_tpRod";
            this.ctl_tpRod.Size = new System.Drawing.Size(180, 21);
            this.ctl_tpRod.TabIndex = 50;
            // 
            // lbl_tpRod
            // 
            this.lbl_tpRod.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tpRod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tpRod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tpRod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tpRod.ForeColor = System.Drawing.Color.Black;
            this.lbl_tpRod.Location = new System.Drawing.Point(15, 90);
            this.lbl_tpRod.Name = "lbl_tpRod";
            this.lbl_tpRod.Size = new System.Drawing.Size(107, 20);
            this.lbl_tpRod.TabIndex = 49;
            this.lbl_tpRod.Text = "Tipo de Rodado";
            this.lbl_tpRod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tpCar
            // 
            this.ctl_tpCar.FormattingEnabled = true;
            this.ctl_tpCar.Items.AddRange(new object[] {
            "",
            "00 - não aplicável",
            "01 - Aberta",
            "02 - Fechada/Baú",
            "03 - Granelera",
            "04 - Porta Container",
            "05 - Sider"});
            this.ctl_tpCar.Location = new System.Drawing.Point(128, 122);
            this.ctl_tpCar.Name = "ctl_tpCar";
            this.ctl_tpCar.Size = new System.Drawing.Size(180, 21);
            this.ctl_tpCar.TabIndex = 52;
            // 
            // lbl_tpCar
            // 
            this.lbl_tpCar.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tpCar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tpCar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tpCar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tpCar.ForeColor = System.Drawing.Color.Black;
            this.lbl_tpCar.Location = new System.Drawing.Point(15, 121);
            this.lbl_tpCar.Name = "lbl_tpCar";
            this.lbl_tpCar.Size = new System.Drawing.Size(107, 20);
            this.lbl_tpCar.TabIndex = 51;
            this.lbl_tpCar.Text = "Tipo de Carroceria";
            this.lbl_tpCar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tara
            // 
            this.ctl_tara.BackColor = System.Drawing.Color.White;
            this.ctl_tara.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_tara.Location = new System.Drawing.Point(128, 149);
            this.ctl_tara.MaxLength = 60;
            this.ctl_tara.Name = "ctl_tara";
            this.ctl_tara.Size = new System.Drawing.Size(58, 20);
            this.ctl_tara.TabIndex = 53;
            // 
            // lbl_tara
            // 
            this.lbl_tara.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tara.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tara.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tara.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tara.ForeColor = System.Drawing.Color.Black;
            this.lbl_tara.Location = new System.Drawing.Point(15, 149);
            this.lbl_tara.Name = "lbl_tara";
            this.lbl_tara.Size = new System.Drawing.Size(107, 20);
            this.lbl_tara.TabIndex = 54;
            this.lbl_tara.Text = "Tara";
            this.lbl_tara.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmVeiculoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(637, 264);
            this.Controls.Add(this.ctl_tara);
            this.Controls.Add(this.lbl_tara);
            this.Controls.Add(this.ctl_tpCar);
            this.Controls.Add(this.lbl_tpCar);
            this.Controls.Add(this.ctl_tpRod);
            this.Controls.Add(this.lbl_tpRod);
            this.Controls.Add(this.ctl_renavam);
            this.Controls.Add(this.lbl_renavam);
            this.Controls.Add(this.ctl_uf);
            this.Controls.Add(this.lbl_uf);
            this.Controls.Add(this.ctl_placa);
            this.Controls.Add(this.lbl_placa);
            this.Controls.Add(this.ctl_nome_veiculo);
            this.Controls.Add(this.lbl_nome_veiculo);
            this.Controls.Add(this.ctl_veiculo_id);
            this.Controls.Add(this.lbl_veiculo_id);
            this.Name = "FrmVeiculoDetalhe";
            this.Text = "Veículo";
            this.Load += new System.EventHandler(this.FrmVeiculoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_veiculo_id, 0);
            this.Controls.SetChildIndex(this.ctl_veiculo_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_veiculo, 0);
            this.Controls.SetChildIndex(this.ctl_nome_veiculo, 0);
            this.Controls.SetChildIndex(this.lbl_placa, 0);
            this.Controls.SetChildIndex(this.ctl_placa, 0);
            this.Controls.SetChildIndex(this.lbl_uf, 0);
            this.Controls.SetChildIndex(this.ctl_uf, 0);
            this.Controls.SetChildIndex(this.lbl_renavam, 0);
            this.Controls.SetChildIndex(this.ctl_renavam, 0);
            this.Controls.SetChildIndex(this.lbl_tpRod, 0);
            this.Controls.SetChildIndex(this.ctl_tpRod, 0);
            this.Controls.SetChildIndex(this.lbl_tpCar, 0);
            this.Controls.SetChildIndex(this.ctl_tpCar, 0);
            this.Controls.SetChildIndex(this.lbl_tara, 0);
            this.Controls.SetChildIndex(this.ctl_tara, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
