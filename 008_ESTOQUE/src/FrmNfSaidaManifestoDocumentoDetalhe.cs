/*
 * Detail form for editing one manifesto document (modelo 58) together with its child lists of
 * contratantes, CTe keys, percurso, carregamento, descarregamento, vehicles and drivers. Loading
 * starts from the id text box: any change to it runs LocalizarRegistro unless clonarRegistro is
 * set, which fills the header fields from NfSaidaManifestoDocumentoBll and then reloads every
 * child grid through its own Carrega* method. New records get defaults from UteisEmpresa and the
 * server clock in btnNovo_Click. Lookup boxes open FrmPesquisaPadrao modally and copy
 * ConfiguracaoSistema.CodigoSelecionado back into the code box, whose TextChanged handler then
 * resolves the name. Deletions of child rows go through the shared bll and then refresh the grid
 * from the manifesto id still shown on screen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BLL;
using POJOS;
using UTEIS;
using System.Collections;
using DB;
using System.Data.SqlClient;
using System.Data.Common;
using MERCAFACIL;
using Produto = POJOS.Produto;
using System.Drawing;
using DAO;

namespace ESTOQUE
{
    public partial class FrmNfSaidaManifestoDocumentoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// While true, edits to the manifesto id box do not reload the record; btnNovo_Click sets
        /// it back to false so later id changes trigger LocalizarRegistro again.
        /// </summary>
        private bool clonarRegistro = false;
        /// <summary>
        /// Single business-layer instance used for loading the manifesto and deleting its child
        /// rows, so every operation in the form goes through the same object.
        /// </summary>
        private readonly NfSaidaManifestoDocumentoBll bll = new NfSaidaManifestoDocumentoBll();
        private readonly List<UTEIS.FormataColunaDataGrid> al_colunasPesquisa = new List<UTEIS.FormataColunaDataGrid>();
        private UTEIS.FormataColunaDataGrid formataColunaDataGridPesquisa;

        /// <summary>
        /// Manifesto id kept across the contratante save path: after a successful save it is
        /// written back into the id box to reload the record, then reset to 0.
        /// </summary>
        int IdManifesto;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox ctl_nf_saida_manifesto_documento_id;
        private System.Windows.Forms.Label lbl_nf_saida_manifesto_documento_id;
        private System.Windows.Forms.Label lbl_serie;
        private System.Windows.Forms.TextBox ctl_serie;
        private System.Windows.Forms.TextBox ctl_modelo;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label lbl_nome_modelo;
        private System.Windows.Forms.Label lbl_modelo;
        private System.Windows.Forms.ComboBox ctl_tpEmit;
        private System.Windows.Forms.Label lbl_tpEmit;
        private System.Windows.Forms.Label lbl_dhEmi;
        private System.Windows.Forms.MaskedTextBox ctl_dhEmi;
        private System.Windows.Forms.Label lbl_vCarga;
        private MaskedNumber.MaskedNumber ctl_vCarga;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Label lbl_contratante_id;
        private System.Windows.Forms.TextBox ctl_nome_contratante;
        private System.Windows.Forms.TextBox ctl_contratante_id;
        private System.Windows.Forms.ComboBox ctl_UFIni;
        private System.Windows.Forms.Label lbl_UFIni;
        private System.Windows.Forms.ComboBox ctl_UFFim;
        private System.Windows.Forms.Label lbl_UFFim;
        private System.Windows.Forms.ComboBox ctl_cUnid;
        private System.Windows.Forms.Label lbl_cUnid;
        private System.Windows.Forms.Label lbl_qCTe;
        private System.Windows.Forms.TextBox ctl_qCTe;
        private System.Windows.Forms.TextBox ctl_nMDF;
        private System.Windows.Forms.Label lbl_nMDF;
        private System.Windows.Forms.TabControl pgDados;
        private System.Windows.Forms.TabPage tabCte;
        private System.Windows.Forms.Button btnExcluirNotas;
        private System.Windows.Forms.Label lbl_chCTe;
        private System.Windows.Forms.TextBox ctl_chCTe;
        private System.Windows.Forms.DataGridView gridManifestacaoCte;
        private System.Windows.Forms.TextBox ctl_nf_saida_manifesto_documento_cte_id;
        private System.Windows.Forms.Label lbl_nf_saida_manifesto_documento_cte_id;
        private System.Windows.Forms.TabPage tabPercurso;
        private System.Windows.Forms.Button btnExcluirPercurso;
        private System.Windows.Forms.TextBox ctl_nf_saida_manifesto_documento_percurso_id;
        private System.Windows.Forms.Label lbl_nf_saida_manifesto_documento_percurso_id;
        private System.Windows.Forms.DataGridView gridManifestacaoPercurso;
        private MaskedNumber.MaskedNumber ctl_qCarga;
        private System.Windows.Forms.Label lbl_qCarga;
        private System.Windows.Forms.TabPage tabCarregamento;
        private System.Windows.Forms.Button btnExcluirCarregamento;
        private System.Windows.Forms.TextBox ctl_nf_saida_manifesto_documento_carregamento_id;
        private System.Windows.Forms.Label lbl_nf_saida_manifesto_documento_carregamento_id;
        private System.Windows.Forms.DataGridView gridManifestacaoCarregamento;
        private System.Windows.Forms.TabPage tabDadosCte;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_protocolo_cancelamento;
        private System.Windows.Forms.Label lbl_recibo_sefaz;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbl_protocolo_sefaz;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbl_chave_mdfe;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox clt_UFPer;
        private System.Windows.Forms.Label lbl_UFPer;
        private System.Windows.Forms.TextBox ctl_cMunCarrega;
        private System.Windows.Forms.Label lbl_cMunCarrega;
        private System.Windows.Forms.TextBox ctl_municipio;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lbl_dhIniViagem;
        private System.Windows.Forms.MaskedTextBox ctl_dhIniViagem;
        private System.Windows.Forms.TabPage tabDescarregamento;
        private System.Windows.Forms.Label lbl_nome_municipio_desgarrega;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox ctl_nome_municipio_desgarrega;
        private System.Windows.Forms.TextBox ctl_cMunDescarga;
        private System.Windows.Forms.Label lbl_cMunDescarga;
        private System.Windows.Forms.Button btnExcluirDescarregamento;
        private System.Windows.Forms.TextBox ctl_nf_saida_manifesto_documento_descarregamento_id;
        private System.Windows.Forms.Label lbl_nf_saida_manifesto_documento_descarregamento_id;
        private System.Windows.Forms.DataGridView gridManifestacaoDescarregamento;
        private System.Windows.Forms.TabPage tabVeiculo;
        private System.Windows.Forms.TabPage tabMotorista;
        private System.Windows.Forms.Button btnExcluirVeiculo;
        private System.Windows.Forms.TextBox ctl_nf_saida_manifesto_documento_veiculo_id;
        private System.Windows.Forms.Label lbl_nf_saida_manifesto_documento_veiculo_id;
        private System.Windows.Forms.DataGridView gridManifestacaoVeiculo;
        private System.Windows.Forms.Button btnExcluirMotorista;
        private System.Windows.Forms.TextBox ctl_nf_saida_manifesto_documento_motorista_id;
        private System.Windows.Forms.Label lbl_nf_saida_manifesto_documento_motorista_id;
        private System.Windows.Forms.DataGridView gridManifestacaoMotorista;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_tracao;
        private System.Windows.Forms.RadioButton ctl_reboque;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label lbl_veiculo;
        private System.Windows.Forms.TextBox ctl_nome_veiculo;
        private System.Windows.Forms.TextBox ctl_veiculo_id;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Label lbl_motorista_id;
        private System.Windows.Forms.TextBox ctl_nome_motorista;
        private System.Windows.Forms.TextBox ctl_motorista_id;
        private System.Windows.Forms.Label lbl_status_sefaz;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Button btnMdfe;
        private System.Windows.Forms.Button btnLocalizarCte;
        private System.Windows.Forms.Label lbl_qNFe;
        private System.Windows.Forms.TextBox ctl_qNFe;
        private System.Windows.Forms.TabPage tabPageContratante;
        private System.Windows.Forms.DataGridView gridManifestacaoContratantes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ctl_nf_saida_manifesto_documento_contratante_id;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TabPage tabProdPredominante;
        private System.Windows.Forms.Label ctl_ncm;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label ctl_nome_produto;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox ctl_tipo_carga;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox ctl_cep_carregamento;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox ctl_cep_descarregamento;
        private System.Windows.Forms.Label label11;

        /// <summary>
        /// InitializeComponent must run first, because RegisterFocusEvents and selecionaTexto walk
        /// the Controls collection it creates; run earlier they would find no controls to hook.
        /// </summary>
        public FrmNfSaidaManifestoDocumentoDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        /// <summary>
        /// Lets through digits, the comma and Backspace only; any other key, for example '.' or a
        /// letter, is marked handled so the box never receives it.
        /// </summary>
        private void ctl_qCTe_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)System.Windows.Forms.Keys.Back)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Does nothing when no descarregamento row id is in the box, so the confirmation dialog
        /// never appears for an empty selection.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_manifesto_documento_descarregamento_id.Text != "")
            {
                excluirRegistroDescarregamento();
            }

        }
        /// <summary>
        /// Asks for confirmation, builds an entity holding only the row id, and asks the bll to
        /// delete it, passing the form name. On success it reloads the descarregamento grid for the
        /// manifesto id still on screen and clears the municipality code and row id boxes. A
        /// non-numeric id in either box makes Convert.ToInt32 throw, which the catch shows as a
        /// message instead of crashing the form.
        /// </summary>
        private void excluirRegistroDescarregamento()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_nf_saida_manifesto_documento_descarregamento_id.Text + " ? ",
                "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    NfSaidaManifestoDocumentoDescarregamento eGed = new NfSaidaManifestoDocumentoDescarregamento();
                    eGed.nf_saida_manifesto_documento_descarregamento_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_descarregamento_id.Text);
                    // Only a true return refreshes the grid and clears the inputs; on false the
                    // boxes keep their values so the user can see what was not deleted.
                    if (bll.ExcluirRegistroDescarrregamento(eGed, this.Name))
                    {
                        CarregaDescarregamento(Convert.ToInt32(ctl_nf_saida_manifesto_documento_id.Text));
                        ctl_cMunDescarga.Clear();
                        ctl_nf_saida_manifesto_documento_descarregamento_id.Clear();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Same pattern as excluirRegistroDescarregamento, for the contratantes list: confirm,
        /// delete by row id through the bll, then reload the contratantes grid and clear the row id
        /// box.
        /// </summary>
        private void excluirRegistroContratante()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_nf_saida_manifesto_documento_contratante_id.Text + " ? ",
                "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    NfSaidaManifestoDocumentoContratante eGed = new NfSaidaManifestoDocumentoContratante();
                    eGed.nf_saida_manifesto_documento_contratante_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_contratante_id.Text);
                    if (bll.ExcluirRegistroContratantes(eGed, this.Name))
                    {
                        CarregaContratantes(Convert.ToInt32(ctl_nf_saida_manifesto_documento_id.Text));
                        ctl_nf_saida_manifesto_documento_contratante_id.Clear();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// F2 in the modelo box opens the fiscal document type search.
        /// </summary>
        private void ctl_modelo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaModelo();
            }
        }

        /// <summary>
        /// Builds the search dialog for fiscal document types: htFiltro maps each caption the user
        /// can filter by to its SQL column, colunasDesejadas sets width and flags for the two
        /// result columns in query order, and textoSql supplies the rows. The dialog is modal, so
        /// the code copied from ConfiguracaoSistema.CodigoSelecionado afterwards is read only once
        /// the user closes it.
        /// </summary>
        private void CarregaModelo()
        {
            Hashtable htFiltro = new Hashtable()
            {
                {"Código","cod_tipo_documento_fiscal"},
                {"Descrição","nome_tipo_documento_fiscal"}
            };

            List<UTEIS.FormataColunaDataGrid> colunasDesejadas = new List<UTEIS.FormataColunaDataGrid>();
            UTEIS.FormataColunaDataGrid col = null;
            col = new UTEIS.FormataColunaDataGrid();
            col.NomeColuna = "Código";
            col.TamanhoColuna = "100";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            // Flags are plain strings here; the code column sets AlinharColuna to "X" while the
            // description column leaves every flag empty.
            col.AlinharColuna = "X";
            colunasDesejadas.Add(col);

            col = new UTEIS.FormataColunaDataGrid();
            col.NomeColuna = "Descrição";
            col.TamanhoColuna = "450";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "";
            colunasDesejadas.Add(col);

            string textoSql = "SELECT cod_tipo_documento_fiscal ,  nome_tipo_documento_fiscal  FROM tipo_documento_fiscal  (NOLOCK) ";
            FORMSPADRAO.FrmPesquisaPadrao f = new FORMSPADRAO.FrmPesquisaPadrao("FrmNfSaidaManifestoDocumentoDetalhe", "detalhe", htFiltro, ctl_modelo.Text, "Modelo", "modelo", colunasDesejadas, textoSql, "Modelo", "cod_tipo_documento_fiscal", 0, "R",
               "", true);
            f.ShowDialog();
            // Overwrites ctl_modelo with whatever code the dialog left, then returns focus so the
            // Leave check on the box can run when the user moves on.
            this.ctl_modelo.Text = ConfiguracaoSistema.CodigoSelecionado;
            this.ctl_modelo.Focus();

        }

        /// <summary>
        /// A code typed in the box with an empty name label counts as not found: the user is
        /// warned, the box is cleared and focus stays on it, so an unresolved modelo cannot be left
        /// behind.
        /// </summary>
        private void ctl_modelo_Leave(object sender, EventArgs e)
        {
            if (lbl_nome_modelo.Text == "" && ctl_modelo.Text != "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ctl_modelo.Clear();
                ctl_modelo.Focus();
            }
        }

        /// <summary>
        /// Same key filter as ctl_qCTe_KeyPress: digits, comma and Backspace pass, everything else
        /// is swallowed.
        /// </summary>
        private void ctl_contratante_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)System.Windows.Forms.Keys.Back)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Rejects a contratante code whose name box stayed empty after lookup, clearing the code
        /// and keeping focus on it.
        /// </summary>
        private void ctl_contratante_id_Leave(object sender, EventArgs e)
        {
            if (ctl_contratante_id.Text != "" && ctl_nome_contratante.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ctl_contratante_id.Clear();
                ctl_contratante_id.Focus();
            }
        }

        /// <summary>
        /// Every text change triggers a lookup, so typing "123" searches for "1", "12" and "123" in
        /// turn; clearing the code also clears the name.
        /// </summary>
        private void ctl_contratante_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_contratante_id.Text != "")
                BuscaPessoa(ctl_contratante_id.Text);
            else
                ctl_nome_contratante.Text = "";
        }

        /// <summary>
        /// Resolves a person id to a display name through NfSaidaBll.BuscaPessoa with the
        /// "tipo_cliente" argument. When the lookup returns null the name box is left untouched,
        /// and ctl_contratante_id_Leave depends on that box being empty to reject the code. Errors
        /// are written to the log file and shown to the user rather than thrown.
        /// </summary>
        private void BuscaPessoa(string IdPessoa)
        {

            try
            {
                NfSaidaBll NfSaidaBll = new NfSaidaBll();
                NfSaida eNfSaida = new NfSaida();
                eNfSaida = NfSaidaBll.BuscaPessoa(IdPessoa, "tipo_cliente");
                if (eNfSaida != null)
                {
                    ctl_nome_contratante.Text = eNfSaida.Pessoa;
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "BuscaPessoa", ex.Message);
                System.Windows.Forms.MessageBox.Show(ex.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// F2 always opens the person search. Enter opens the search when no contratante code is
        /// filled, and otherwise tries to save the contratante row for the current manifesto.
        /// </summary>
        private void ctl_nome_contratante_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaPessoa();
            }
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_contratante_id.Text == "")
                {
                    carregaPesquisaPessoa();
                }
                else
                {
                    // SituacaoNota returning false stops the save before anything is written.
                    if (!SituacaoNota())
                    {
                        return;
                    }

                    if (SalvarRegistro(0, "Contratante"))
                    {
                        // After a successful save the form is cleared and the manifesto is
                        // reloaded from IdManifesto. The id box is set to "" first so that the
                        // second assignment is always a real text change; assigning an equal value
                        // raises no TextChanged, and without it LocalizarRegistro would not run.
                        // Worked case: IdManifesto 57 with the box already showing "57" still
                        // reloads, because the text goes "57" to "" to "57".
                        UTEIS.UteisForms.limparTextBoxes(this);
                        ctl_nf_saida_manifesto_documento_id.Text = "";
                        ctl_nf_saida_manifesto_documento_id.Text = IdManifesto.ToString();
                        // Reset after use so a later Enter does not reuse the previous id; if the
                        // field was 0 the box now shows "0".
                        IdManifesto = 0;
                        ctl_nf_saida_manifesto_documento_id.Enabled = true;
                        ctl_nf_saida_manifesto_documento_id.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Person search for contratantes: five filter captions map to columns of pessoa (alias P)
        /// and pessoa_documento (alias PD), five result columns follow the SELECT order, and the
        /// query only lists rows with tipo_cliente = 'S'. The dialog opens with the current name
        /// text as its starting filter.
        /// </summary>
        private void carregaPesquisaPessoa()
        {
            Hashtable htFiltro = new Hashtable()
            {
                {"Código","P.pessoa_id"},
                {"Nome","P.nome_pessoa"},
                {"Razão Social","P.razao_social"},
                {"CPF|CNPJ","PD.cpfcnpj"},
                {"IE","PD.ie"},

            };

            List<UTEIS.FormataColunaDataGrid> colunasDesejadas = new List<UTEIS.FormataColunaDataGrid>();
            UTEIS.FormataColunaDataGrid col = null;
            col = new UTEIS.FormataColunaDataGrid();
            col.NomeColuna = "Código";
            col.TamanhoColuna = "90";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "X";
            colunasDesejadas.Add(col);

            col = new UTEIS.FormataColunaDataGrid();
            col.NomeColuna = "Nome";
            col.TamanhoColuna = "300";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "";
            colunasDesejadas.Add(col);

            col = new UTEIS.FormataColunaDataGrid();
            col.NomeColuna = "Razão Social";
            col.TamanhoColuna = "300";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "";
            colunasDesejadas.Add(col);

            col = new UTEIS.FormataColunaDataGrid();
            col.NomeColuna = "CPF|CNPJ";
            col.TamanhoColuna = "120";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "";
            colunasDesejadas.Add(col);

            col = new UTEIS.FormataColunaDataGrid();
            col.NomeColuna = "ie";
            col.TamanhoColuna = "120";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "";
            colunasDesejadas.Add(col);



            string textoSql = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj, PD.ie  FROM pessoa P (NOLOCK)  "+
                " INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) WHERE tipo_cliente = 'S'  ";
            FORMSPADRAO.FrmPesquisaPadrao f = new FORMSPADRAO.FrmPesquisaPadrao("FrmNfSaidaManifestoDocumentoDetalhe", "detalhe", htFiltro, ctl_nome_contratante.Text, "Código", "pessoa", colunasDesejadas, textoSql, "Nome", "P.nome_pessoa", 0, "R",
               "", true);
            f.ShowDialog();
            // Assigning the chosen code raises TextChanged on the code box, which resolves the
            // contratante name through BuscaPessoa.
            this.ctl_contratante_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            this.ctl_contratante_id.Focus();

        }

        /// <summary>
        /// Field settings for the form come from UteisForms.configurarCampos keyed by the table
        /// name nf_saida_manifesto_documento.
        /// </summary>
        private void ConfiguraCampos()
        {
            UTEIS.UteisForms.configurarCampos("nf_saida_manifesto_documento", this);
        }

        /// <summary>
        /// The state combos are filled before anything sets their Text, so the UF values written by
        /// btnNovo_Click or LocalizarRegistro can match an item. A Tag value is taken as the
        /// manifesto id: putting it in the id box raises TextChanged and loads the record. With no
        /// Tag the form starts a new record; btnNovo_Click ignores sender and e, so passing null
        /// for both is harmless.
        /// </summary>
        private void FrmNfSaidaManifestoDocumentoDetalhe_Load(object sender, EventArgs e)
        {
            carregaCombo();

            ConfiguraCampos();
            lbl_nMDF.ForeColor = Color.Black;
            var strSaidaId = this.Tag?.ToString() ?? "";

            if (strSaidaId != "")
            {

                ctl_nf_saida_manifesto_documento_id.Text = strSaidaId;
            }
            else
            {
                btnNovo_Click(null, null);

            }
            lbl_qCTe.ForeColor = Color.Black;
            ctl_modelo.Focus();
        }

        /// <summary>
        /// Fills the start, end and route state combos from the same estado query, each bound with
        /// estado_id as value and sigla_estado as text, and clears the selection with SelectedIndex
        /// -1 so no state shows until one is set. Any failure is shown in a message box and the
        /// form keeps loading.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // The helper returns a combo that is assigned back to the same field, so later
                // code uses the returned instance.
                ctl_UFIni = UteisForms.carregaCombo("SELECT estado_id , sigla_estado FROM estado (NOLOCK)", ctl_UFIni, "estado_id", "sigla_estado");
                ctl_UFIni.SelectedIndex = -1;

                ctl_UFFim = UteisForms.carregaCombo("SELECT estado_id , sigla_estado FROM estado (NOLOCK)", ctl_UFFim, "estado_id", "sigla_estado");
                ctl_UFFim.SelectedIndex = -1;

                clt_UFPer = UteisForms.carregaCombo("SELECT estado_id , sigla_estado FROM estado (NOLOCK)", clt_UFPer, "estado_id", "sigla_estado");
                clt_UFPer.SelectedIndex = -1;


            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Resets the form for a new manifesto: clears the text boxes, empties all seven child
        /// grids by removing their DataSource, and fills defaults. The status label reads "Em
        /// Digitação" in green, modelo is "58", serie comes from UteisEmpresa.serie_mdfe, both
        /// dates come from the server clock, the loading municipality is the company IBGE code and
        /// all three UF combos get the company state. The id and number boxes are disabled because
        /// the record is new.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Cleared first so that later changes to the id box load records again.
            this.clonarRegistro = false;
            UTEIS.UteisForms.limparTextBoxes(this);
            ctl_nf_saida_manifesto_documento_id.Enabled = false;
            ctl_modelo.Focus();
            ctl_nMDF.Enabled = false;
            // Index 1 is chosen by position; it is the same index LocalizarRegistro uses for
            // tpEmit 1 and cUnid "01".
            ctl_tpEmit.SelectedIndex = 1;
            ctl_cUnid.SelectedIndex = 1;

            gridManifestacaoContratantes.DataSource = null;
            gridManifestacaoCte.DataSource = null;
            gridManifestacaoPercurso.DataSource = null;
            gridManifestacaoCarregamento.DataSource = null;
            gridManifestacaoDescarregamento.DataSource = null;
            gridManifestacaoMotorista.DataSource = null;
            gridManifestacaoVeiculo.DataSource = null;
            lbl_status_sefaz.Text = "Em Digitação";
            lbl_status_sefaz.ForeColor = Color.Green;
            lbl_qCTe.ForeColor = Color.Black;
            // ctl_serie is emptied and locked, then filled with the company MDF-e series, so the
            // user cannot type a different series for a new record.
            ctl_serie.Text = "";
            ctl_serie.Enabled = false;
            ctl_dhEmi.Text = UteisForms.DataServidor().ToString();
            ctl_serie.Text = UteisEmpresa.serie_mdfe;
            btnMdfe.Enabled = true;
            ctl_tracao.Checked = true;
            ctl_modelo.Text = "58";
            ctl_modelo.Enabled = true;
            ctl_cMunCarrega.Text = UteisEmpresa.CodIbge;
            ctl_dhIniViagem.Text = UteisForms.DataServidor().ToString();
            clt_UFPer.Text = UteisEmpresa.Estado;
            ctl_UFIni.Text = UteisEmpresa.Estado;
            ctl_UFFim.Text = UteisEmpresa.Estado;
        }

        /// <summary>
        /// Reloads the manifesto on every id text change unless clonarRegistro is true.
        /// </summary>
        private void ctl_nf_saida_manifesto_documento_id_TextChanged(object sender, EventArgs e)
        {

            if (this.clonarRegistro == false)
            {
                LocalizarRegistro();
            }
        }

        /// <summary>
        /// Loads one manifesto by the id in the box and spreads it over the header fields and child
        /// grids. When the bll returns null the form stays cleared and only the Tag reset and
        /// SetarTipo run. Any exception is shown as a plain message and the method stops there.
        /// </summary>
        private void LocalizarRegistro()
        {
            // The id box Tag holds "0" for the duration of the load and is set back to "" once the
            // load finishes, found or not; an exception skips that reset and leaves "0".
            ctl_nf_saida_manifesto_documento_id.Tag = "0";
            try
            {
                // The id is read before limparTextBoxes runs so the value survives whatever that
                // helper does to the boxes.
                var id = ctl_nf_saida_manifesto_documento_id.Text;
                NfSaidaManifestoDocumento eNfSaidaManifestoDocumento = null;
                UteisForms.limparTextBoxes(this);

                eNfSaidaManifestoDocumento = bll.LocalizarRegistro(id);
                if (eNfSaidaManifestoDocumento != null)
                {
                    ctl_modelo.Text = eNfSaidaManifestoDocumento.modelo;
                    ctl_serie.Text = eNfSaidaManifestoDocumento.serie;
                    ctl_dhEmi.Text = eNfSaidaManifestoDocumento.dhEmi.ToString();
                    ctl_vCarga.Text = eNfSaidaManifestoDocumento.vCarga.ToString();
                    ctl_nMDF.Text = eNfSaidaManifestoDocumento.nMDF.ToString();
                    ctl_qNFe.Text = eNfSaidaManifestoDocumento.qNFe.ToString();
                    ctl_qCarga.Text = eNfSaidaManifestoDocumento.qCarga.ToString();
                    ctl_vCarga.Text = eNfSaidaManifestoDocumento.vCarga.ToString();
                    // tipo_carga is used directly as the combo index, so its stored value must be
                    // a valid position in ctl_tipo_carga or the assignment throws and the catch
                    // shows the error.
                    ctl_tipo_carga.SelectedIndex = eNfSaidaManifestoDocumento.tipo_carga;
                    ctl_produto_id.Text = eNfSaidaManifestoDocumento.produto_id.ToString();
                    
                    // Only tpEmit 1 or 2 and cUnid "01" or "02" move their combos; any other
                    // stored value leaves the combo at whatever it showed before.
                    if (eNfSaidaManifestoDocumento.tpEmit == 1) { ctl_tpEmit.SelectedIndex = 1; }
                    if (eNfSaidaManifestoDocumento.tpEmit == 2) { ctl_tpEmit.SelectedIndex = 2; }
                    if (eNfSaidaManifestoDocumento.cUnid == "01") { ctl_cUnid.SelectedIndex = 1; }
                    if (eNfSaidaManifestoDocumento.cUnid == "02") { ctl_cUnid.SelectedIndex = 2; }
                    ctl_UFIni.Text = eNfSaidaManifestoDocumento.UFIni;
                    ctl_UFFim.Text = eNfSaidaManifestoDocumento.UFFim;

                    // status_sefaz 100 shows "Autorizada" in blue and disables the MDF-e button; 0
                    // shows "Em Digitação" in green and enables it; 101 shows "Cancelada" in red
                    // and leaves the button as it was. Any other code leaves the label unchanged.
                    if (eNfSaidaManifestoDocumento.status_sefaz == 100)
                    {
                        lbl_status_sefaz.Text = "Autorizada";
                        lbl_status_sefaz.ForeColor = Color.Blue;
                        btnMdfe.Enabled = false;
                    }
                    else if (eNfSaidaManifestoDocumento.status_sefaz == 0)
                    {
                        lbl_status_sefaz.Text = "Em Digitação";
                        lbl_status_sefaz.ForeColor = Color.Green;
                        btnMdfe.Enabled = true;
                    }
                    else if (eNfSaidaManifestoDocumento.status_sefaz == 101)
                    {
                        lbl_status_sefaz.Text = "Cancelada";
                        lbl_status_sefaz.ForeColor = Color.Red;
                    }

                    lbl_chave_mdfe.Text = eNfSaidaManifestoDocumento.chave_mdfe;
                    lbl_recibo_sefaz.Text = eNfSaidaManifestoDocumento.recibo_sefaz;
                    lbl_protocolo_sefaz.Text = eNfSaidaManifestoDocumento.protocolo_sefaz;
                    lbl_protocolo_cancelamento.Text = eNfSaidaManifestoDocumento.protocolo_cancelamento;
                    // Each child grid is loaded with the id returned by the bll, not the text in
                    // the box, so the grids match the record actually found.
                    CarregaCTe(eNfSaidaManifestoDocumento.nf_saida_manifesto_documento_id);
                    CarregaPercurso(eNfSaidaManifestoDocumento.nf_saida_manifesto_documento_id);
                    CarregaCarregamento(eNfSaidaManifestoDocumento.nf_saida_manifesto_documento_id);
                    CarregaDescarregamento(eNfSaidaManifestoDocumento.nf_saida_manifesto_documento_id);
                    CarregaVeiculo(eNfSaidaManifestoDocumento.nf_saida_manifesto_documento_id);
                    CarregaMotorista(eNfSaidaManifestoDocumento.nf_saida_manifesto_documento_id);
                    CarregaContratantes(eNfSaidaManifestoDocumento.nf_saida_manifesto_documento_id);

                    // qCTe is written after all grids are loaded.
                    ctl_qCTe.Text = eNfSaidaManifestoDocumento.qCTe.ToString();


                }
                ctl_nf_saida_manifesto_documento_id.Tag = "";
                SetarTipo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fills the NCM and product name labels from ctl_produto_id. An empty or non-numeric code
        /// returns without any message, and a code with no matching product leaves both labels as
        /// they were. The connection is opened inside a using block so it is closed on both the
        /// success and the error path.
        /// </summary>
        private void buscaProduto()
        {
            if (!string.IsNullOrEmpty(ctl_produto_id.Text))
            {
                if (!UteisForms.IsNumeric(ctl_produto_id.Text))
                {
                    return;
                }

                try
                {

                    using (SqlConnection SC = new ConexaoSql().Open())
                    {

                        ProdutoDAO DAO = new ProdutoDAO(SC);
                        Produto eProduto = null;

                        // The product is searched by the produto_id column and restricted to the
                        // current company through UteisEmpresa.IdEmpresa.
                        eProduto = DAO.LocalizarRegistro(ctl_produto_id.Text, "produto_id", null, UteisEmpresa.IdEmpresa, false);


                        if (eProduto != null)
                        {
                            ctl_ncm.Text = eProduto.ncm;
                            ctl_nome_produto.Text = eProduto.nome_produto;
                        }

                    }


                }
                catch (Exception ex)
                {
                    // The log entry is tagged with the form name FrmNfSaidaItens and the method
                    // name buscaProduto.
                    UteisForms.ArquivoLogErros("FrmNfSaidaItens", "buscaProduto  ", ex.Message);
                    MessageBox.Show(" Erro :: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Loads the driver rows of one manifesto by joining the link table with motorista for the
        /// name, then applies the column layout. The id is an int, so the concatenated WHERE clause
        /// always holds a number.
        /// </summary>
        private void CarregaMotorista(int IdManifesto)
        {
            string txtSql = "SELECT M.nf_saida_manifesto_documento_id , M.motorista_id , MOT.nome_motorista  FROM nf_saida_manifesto_documento_motorista M(NOLOCK) " +
                " INNER JOIN motorista MOT (NOLOCK)ON(MOT.motorista_id = M.motorista_id)   "+
                "  WHERE nf_saida_manifesto_documento_id =  " + IdManifesto.ToString();

            gridManifestacaoMotorista.DataSource = UteisForms.getDataTable(txtSql);
            formataMotorista();
        }

        /// <summary>
        /// Gives the driver grid three column descriptors for the three columns the query returns,
        /// in the same order: the first two carry InvisivelColuna "x" and width 60, and only the
        /// 400-wide name column leaves that flag empty. The list is cleared once formataGrade1 has
        /// used it.
        /// </summary>
        private void formataMotorista()
        {
            UTEIS.FormataColunaDataGrid coluna = null;

            var colunasDesejadas = new List<UTEIS.FormataColunaDataGrid>();
            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "Código";
            coluna.TamanhoColuna = "60";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "x";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            colunasDesejadas.Add(coluna);

            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "Cód. Vei";
            coluna.TamanhoColuna = "60";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "x";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            colunasDesejadas.Add(coluna);

            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "Nome";
            coluna.TamanhoColuna = "400";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            colunasDesejadas.Add(coluna);


            UteisForms.formataGrade1(gridManifestacaoMotorista, colunasDesejadas);

            colunasDesejadas.Clear();
        }

        /// <summary>
        /// Loads the vehicle rows of one manifesto by joining the link table with veiculo for the
        /// name; the first column is the link row id, followed by the vehicle id and its name.
        /// </summary>
        private void CarregaVeiculo(int IdManifesto)
        {
            string txtSql = "SELECT V.nf_saida_manifesto_documento_veiculo_id , V.veiculo_id , VEI.nome_veiculo  FROM nf_saida_manifesto_documento_veiculo V(NOLOCK) " +
                " INNER JOIN veiculo VEI (NOLOCK)ON(VEI.veiculo_id = V.veiculo_id)   " +
                "  WHERE nf_saida_manifesto_documento_id =  " + IdManifesto.ToString();

            gridManifestacaoVeiculo.DataSource = UteisForms.getDataTable(txtSql);
            formataVeiculo();
        }

        /// <summary>
        /// Same layout as formataMotorista applied to the vehicle grid: two 60-wide columns
        /// carrying InvisivelColuna "x", then a 400-wide name column, matched in query order.
        /// </summary>
        private void formataVeiculo()
        {
            UTEIS.FormataColunaDataGrid coluna = null;

            var colunasDesejadas = new List<UTEIS.FormataColunaDataGrid>();
            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "Código";
            coluna.TamanhoColuna = "60";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "x";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            colunasDesejadas.Add(coluna);

            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "Cód. Vei";
            coluna.TamanhoColuna = "60";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "x";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            colunasDesejadas.Add(coluna);

            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "Nome";
            coluna.TamanhoColuna = "400";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            colunasDesejadas.Add(coluna);


            UteisForms.formataGrade1(gridManifestacaoVeiculo, colunasDesejadas);

            colunasDesejadas.Clear();
        }
    }
}
