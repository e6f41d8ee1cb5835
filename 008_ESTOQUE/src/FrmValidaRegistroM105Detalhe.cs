/*
 * Edits one M105 validation record, which links a CFOP to a PIS/COFINS credit type and a
 * calculation-base nature. On load, a record id passed in the form's Tag is written into the id
 * box; that box's TextChanged then calls LocalizarRegistro, which fills the fields through bll.
 * With no Tag, the form starts blank through btnNovo_Click. Pressing F2 in a code box opens
 * FrmPesquisaPadrao and copies POJOS.ConfiguracaoSistema.CodigoSelecionado back into that box.
 * Typing a credit type or nature code looks up its description into a label, and SalvarRegistro
 * refuses to save while either label is empty.
 */
using System;
using System.Windows.Forms;
using FORMSPADRAO;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmValidaRegistroM105Detalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// The one business-layer instance behind every lookup, load, save and delete on this form.
        /// </summary>
        private readonly BLL.ValidaRegistroM105Bll bll;

        public FrmValidaRegistroM105Detalhe()
        {
            // Must run first: the two calls below walk this.Controls, which InitializeComponent
            // fills.
            InitializeComponent();

            bll = new BLL.ValidaRegistroM105Bll();

            this.RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        /// <summary>
        /// Only F2 opens the lookup; other keys reach the text box unchanged.
        /// </summary>
        private void ctl_cfop_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaCfop();
            }
        }

        /// <summary>
        /// ht maps each grid header to its column name, and colunaFormato sets the widths (90 for
        /// the code, 400 for the description) of the lookup grid.
        /// </summary>
        private void carregaPesquisaCfop()
        {
            var ht = new System.Collections.Hashtable();
            ht.Add("Código", "cfop");
            ht.Add("Descrição", "nome_cfop");

            UTEIS.FormataColunaDataGrid obj = null;
            var colunaFormato = new System.Collections.Generic.List<UTEIS.FormataColunaDataGrid>();

            obj = new UTEIS.FormataColunaDataGrid
            {
                NomeColuna = "Id",
                TamanhoColuna = "90",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = "X",
            };
            colunaFormato.Add(obj);

            obj = new UTEIS.FormataColunaDataGrid
            {
                NomeColuna = "Descrição",
                TamanhoColuna = "400",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = "",
            };
            colunaFormato.Add(obj);

            // Lists every CFOP row. NOLOCK is a SQL Server hint that reads without taking shared
            // locks.
            string strSql = " SELECT cfop , nome_cfop  FROM cfop (NOLOCK) ";

            var frmPesquisaPadrao = new FrmPesquisaPadrao("FrmValidaRegistroM105Detalhe", "detalhe", ht, ctl_cfop.Text, "CFOP", "cfop",
            colunaFormato, strSql, "Código", "cfop", 0, "R", "", true);
            frmPesquisaPadrao.ShowDialog();

            // ShowDialog blocks until the lookup closes, so this reads the value left after the
            // user's choice. ctl_cfop_TextChanged is empty, so CFOP gets no description label.
            ctl_cfop.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_cfop.Focus();
        }

        private void ctl_tipo_credito_pis_cofins_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaTipoCredito();
            }
        }

        /// <summary>
        /// Same lookup pattern as carregaPesquisaCfop. Writing the chosen code into the box fires
        /// its TextChanged handler, which fills lbl_nome_tipo_credito.
        /// </summary>
        private void carregaPesquisaTipoCredito()
        {
            var ht = new System.Collections.Hashtable();
            ht.Add("Código", "tipo_credito_pis_cofins");
            ht.Add("Descrição", "nome_tipo_credito_pis_cofins");

            UTEIS.FormataColunaDataGrid obj = null;
            var colunaFormato = new System.Collections.Generic.List<UTEIS.FormataColunaDataGrid>();

            obj = new UTEIS.FormataColunaDataGrid
            {
                NomeColuna = "Id",
                TamanhoColuna = "90",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = "X",
            };
            colunaFormato.Add(obj);

            obj = new UTEIS.FormataColunaDataGrid
            {
                NomeColuna = "Descrição",
                TamanhoColuna = "400",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = "",
            };
            colunaFormato.Add(obj);

            string strSql = " SELECT  tipo_credito_pis_cofins , nome_tipo_credito_pis_cofins FROM  tipo_credito_pis_cofins (NOLOCK) ";

            var frmPesquisaPadrao = new FrmPesquisaPadrao("FrmValidaRegistroM105Detalhe", "detalhe", ht, ctl_tipo_credito_pis_cofins.Text, "Nome", "tipo_credito_pis_cofins",
            colunaFormato, strSql, "Código", "tipo_credito_pis_cofins", 0, "R", "", true);
            frmPesquisaPadrao.ShowDialog();

            ctl_tipo_credito_pis_cofins.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_tipo_credito_pis_cofins.Focus();
        }

        private void ctl_natureza_base_calculo_pis_cofins_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaNatureza();
            }
        }

        /// <summary>
        /// Same lookup pattern, but the chosen nature code is also padded to two digits.
        /// </summary>
        private void carregaPesquisaNatureza()
        {
            var ht = new System.Collections.Hashtable();
            ht.Add("Código", "natureza_base_calculo_pis_cofins");
            ht.Add("Descrição", "nome_natureza_base_calculo_pis_cofins");

            UTEIS.FormataColunaDataGrid obj = null;
            var colunaFormato = new System.Collections.Generic.List<UTEIS.FormataColunaDataGrid>();

            obj = new UTEIS.FormataColunaDataGrid
            {
                NomeColuna = "Id",
                TamanhoColuna = "90",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = "X",
            };
            colunaFormato.Add(obj);

            obj = new UTEIS.FormataColunaDataGrid
            {
                NomeColuna = "Descrição",
                TamanhoColuna = "400",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = "",
            };
            colunaFormato.Add(obj);

            string strSql = " SELECT  natureza_base_calculo_pis_cofins , nome_natureza_base_calculo_pis_cofins FROM  natureza_base_calculo_pis_cofins (NOLOCK) ";

            var frmPesquisaPadrao = new FrmPesquisaPadrao("FrmValidaRegistroM105Detalhe", "detalhe", ht, ctl_natureza_base_calculo_pis_cofins.Text, "Nome", "natureza_base_calculo_pis_cofins",
            colunaFormato, strSql, "Código", "natureza_base_calculo_pis_cofins", 0, "R", "", true);
            frmPesquisaPadrao.ShowDialog();

            ctl_natureza_base_calculo_pis_cofins.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_natureza_base_calculo_pis_cofins.Focus();

            // An empty result is left as it is, because padding "" would produce "00". Writing "1"
            // first runs a lookup for "1"; the padded "01" then fires TextChanged again, so the
            // label ends with the description for "01".
            if (ctl_natureza_base_calculo_pis_cofins.Text != "")
            {
                ctl_natureza_base_calculo_pis_cofins.Text = ctl_natureza_base_calculo_pis_cofins.Text.PadLeft(2, '0');
            }
        }

        private void FrmValidaRegistroM105Detalhe_Load(object sender, EventArgs e)
        {
            ConfiguraCampos();

            // Tag is set by whoever opens the form; a null Tag is treated like an empty one.
            string ultimoRegistro = this.Tag?.ToString() ?? "";
            if (ultimoRegistro != "")
            {
                ctl_valida_registro_M105_id.Text = ultimoRegistro;
            }
            else
            {
                // With no id to load, the form opens in the same state as pressing Novo.
                btnNovo_Click(null, null);
            }
        }

        private void ConfiguraCampos()
        {
            UteisForms.configurarCampos("valida_registro_M105", this);
        }

        /// <summary>
        /// Labels are cleared by hand because the TextChanged handlers skip empty text and would
        /// leave old descriptions behind. The id box stays disabled and empty, which SalvarRegistro
        /// reads as an insert.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            try
            {
                UteisForms.limparTextBoxes(this);
                lbl_nome_tipo_credito.Text = "";
                lbl_nome_natureza.Text = "";
                ctl_valida_registro_M105_id.Enabled = false;
                ctl_cfop.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_valida_registro_M105_id_TextChanged(object sender, EventArgs e)
        {
            // Empty text is skipped, so clearing the id box triggers no lookup.
            if (ctl_valida_registro_M105_id.Text != "")
            {
                LocalizarRegistro();
            }
        }

        /// <summary>
        /// The id box's Tag is "0" while a load is in progress and becomes "" only after it
        /// succeeds; an exception leaves it at "0".
        /// </summary>
        private void LocalizarRegistro()
        {
            ctl_valida_registro_M105_id.Tag = "0";
            try
            {
                // The requested id is captured before limparTextBoxes runs, so the lookup still
                // uses it even if the clearing empties the id box.
                string registro = ctl_valida_registro_M105_id.Text;
                POJOS.ValidaRegistroM105 obj = null;

                UteisForms.limparTextBoxes(this);

                obj = bll.LocalizarRegistro(registro);

                // When no record is found, the fields stay blank. Otherwise, setting the two code
                // boxes fires their TextChanged lookups, which refill the description labels.
                if (obj != null)
                {
                    ctl_cfop.Text = obj.cfop;
                    ctl_natureza_base_calculo_pis_cofins.Text = obj.natureza_base_calculo_pis_cofins;
                    ctl_tipo_credito_pis_cofins.Text = obj.tipo_credito_pis_cofins;
                }
                ctl_valida_registro_M105_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Delete needs a loaded id; with an empty box the button does nothing.
            if (ctl_valida_registro_M105_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                DialogResult confirmacao;
                confirmacao = MessageBox.Show("Confirma a exclusão do Registro " + ctl_valida_registro_M105_id.Text + " ? ",
                                               "Excluir registro !",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Warning);
                if (confirmacao == DialogResult.Yes)
                {
                    POJOS.ValidaRegistroM105 obj = new POJOS.ValidaRegistroM105();
                    // Convert.ToInt32 throws on non-numeric text, and the catch below shows that
                    // message. Only the id and the CFOP are sent for the delete.
                    obj.valida_registro_M105_id = Convert.ToInt32(ctl_valida_registro_M105_id.Text);
                    obj.cfop = ctl_cfop.Text;

                    if (bll.ExcluirRegistro(obj, this.Name))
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

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // After a successful save, the form is reset, and the id box is enabled and focused so
            // an id can be typed to reload a record.
            if (SalvarRegistro())
            {
                btnNovo_Click(null, null);
                ctl_valida_registro_M105_id.Enabled = true;
                ctl_valida_registro_M105_id.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            POJOS.ValidaRegistroM105 obj = new POJOS.ValidaRegistroM105();

            string acao = null;
            bool retorno = false;

            // Both checks depend on the description labels, which only the TextChanged lookups
            // fill. An empty label means the code is blank or the lookup returned "". Nature is
            // checked before credit type.
            if (lbl_nome_natureza.Text == "")
            {
                MessageBox.Show("Natureza da Base de Cálculo inválida !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (lbl_nome_tipo_credito.Text == "")
            {
                MessageBox.Show("Tipo de Crédito inválidO !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            DialogResult confirmacao;
            confirmacao = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",
            MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Answering No skips the save and returns false.
            if (confirmacao == DialogResult.Yes)
            {
                try
                {
                    // An empty id means insert. Otherwise this is an update that records the
                    // server date, the current user and the parsed id; int.Parse throws on
                    // non-numeric text, and the catch shows that.
                    if (string.IsNullOrEmpty(ctl_valida_registro_M105_id.Text)) //incluir
                    {
                        acao = "incluir";
                    }
                    else
                    {
                        acao = "alterar";
                        obj.data_ultima_alteracao = UteisForms.DataServidor();
                        obj.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        obj.valida_registro_M105_id = int.Parse(ctl_valida_registro_M105_id.Text);
                    }

                    obj.cfop = ctl_cfop.Text;
                    obj.natureza_base_calculo_pis_cofins = ctl_natureza_base_calculo_pis_cofins.Text;
                    obj.tipo_credito_pis_cofins = ctl_tipo_credito_pis_cofins.Text;
                    // The registering user is set on both inserts and updates.
                    obj.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                    // Reset before the call so the catch can tell a message set during this save
                    // from an old one.
                    DAO.MsgErroException.MensagemException = "";

                    retorno = bll.SalvarRegistro(obj, acao, this, this.Name);
                }
                catch (Exception ex)
                {
                    // If MensagemException was set, it is shown alone followed by a newline; if
                    // not, the dialog shows a newline and then ex.Message.
                    string erro = "";
                    if (DAO.MsgErroException.MensagemException == "")
                        erro = ex.Message;
                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + erro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Stays false when the save is declined or throws; otherwise it is whatever
            // bll.SalvarRegistro returned.
            return retorno;
        }
        private void ctl_cfop_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Looks up the description only for non-empty text.
        /// </summary>
        private void ctl_tipo_credito_pis_cofins_TextChanged(object sender, EventArgs e)
        {
            if (ctl_tipo_credito_pis_cofins.Text != "")
            {
                BuscaTipoCreditoPisCofins();
            }
        }

        /// <summary>
        /// The label receives whatever string the bll returns, and SalvarRegistro treats an empty
        /// one as an invalid credit type.
        /// </summary>
        private void BuscaTipoCreditoPisCofins()
        {
            lbl_nome_tipo_credito.Text = bll.LocalizarRegistro_tipo_credito_pis_cofins(ctl_tipo_credito_pis_cofins.Text);
        }

        /// <summary>
        /// Also runs twice when carregaPesquisaNatureza writes the raw code and then the padded
        /// code.
        /// </summary>
        private void ctl_natureza_base_calculo_pis_cofins_TextChanged(object sender, EventArgs e)
        {
            if (ctl_natureza_base_calculo_pis_cofins.Text != "")
            {
                Buscanatureza_base_calculo_pis_cofins();
            }
        }

        private void Buscanatureza_base_calculo_pis_cofins()
        {
            // The label receives whatever string the bll returns, and an empty result blocks
            // saving.
            lbl_nome_natureza.Text = bll.LocalizarRegistro_natureza_base_calculo_pis_cofins(ctl_natureza_base_calculo_pis_cofins.Text);
        }
    }
}
