/*
 * Windows Forms detail screen for one company (Empresa) record and the accountant
 * (EmpresaContabilidade) linked to it, with the fields spread across tab pages.
 * carregaContabilidade fills the accountant tab from EmpresaContabilidadeBll. btnSalvar_Click asks
 * for confirmation, runs ValidaCampoObrigatorio, then copies every control into the rmEmpresa and
 * rmContabilidade fields, reads the logo image file into vetorFoto, and sets _acao and
 * _acaoContabilidade to "incluir" or "alterar". It ends by enabling timer1 and starting
 * backgroundWorker1, leaving the filled entities and action strings on the form instance.
 * CarregaDadosEmpresa is a separate entry point that opens a SQL connection and hands it to
 * UteisEmpresa for a company id.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using DB;
using POJOS;
using UTEIS;
using BLL;
using FORMSPADRAO;
using System.IO;

namespace FORMS
{
    public partial class FrmEmpresaDetalhe : FrmCadPadraoDetalhes
    {

        /// <summary>
        /// Full path of a chosen logo file. When non-empty, the save reads the logo from this path,
        /// which wins over CaminhoFoto plus strNomeArquivo. It is reset to "" only inside the
        /// accountant branch of the save.
        /// </summary>
        string strFn = "";
        /// <summary>
        /// Connection helper held by the form. CarregaDadosEmpresa declares a local of the same
        /// name, which hides this field inside that method.
        /// </summary>
        ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Logo bytes handed to rmEmpresa.logo; null means no logo. It is assigned only when
        /// ctl_logo holds an image at save time.
        /// </summary>
        private byte[] vetorFoto;
        private EmpresaBll bll = new EmpresaBll();
        EmpresaContabilidadeBll bllContabilidade = new EmpresaContabilidadeBll();
       
        /// <summary>
        /// Path.GetTempFileName creates a uniquely named empty file on disk when the form is
        /// constructed and returns its full path. The save joins it to strNomeArquivo by plain
        /// string concatenation, so "C:\Temp\tmpA1.tmp" plus "logo.png" gives
        /// "C:\Temp\tmpA1.tmplogo.png", not a file inside a folder.
        /// </summary>
        private String CaminhoFoto = Path.GetTempFileName();
        /// <summary>
        /// File name appended to CaminhoFoto when the save builds the logo path; used only while
        /// strFn is empty.
        /// </summary>
        String strNomeArquivo = "";
        private string UltimoEstado = "";
        private string IndexCidade = "";
        /// <summary>
        /// carregaContabilidade stores the loaded accountant's rm.cidade here.
        /// </summary>
        private string UltimoEstadoContabilidade = "";
        /// <summary>
        /// Company entity reused across saves on this form. Each save overwrites its fields from
        /// the controls, but empresa_id, data_ultima_alteracao and usuario_alteracao_id are set
        /// only on the "alterar" path.
        /// </summary>
        private Empresa rmEmpresa = new Empresa();
        /// <summary>
        /// "incluir" when ctl_empresa_id is empty, otherwise "alterar"; set by btnSalvar_Click
        /// before the background work starts.
        /// </summary>
        private string _acao = "";

        /// <summary>
        /// Accountant entity filled by the save only when ctl_nome_contador has text.
        /// </summary>
        private EmpresaContabilidade rmContabilidade = new EmpresaContabilidade();
        /// <summary>
        /// "incluir" when ctl_empresa_contabilidade_id is empty, otherwise "alterar"; left
        /// unchanged on saves that skip the accountant block.
        /// </summary>
        private string _acaoContabilidade = "";

        private bool _ret;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabDados;
        private System.Windows.Forms.TabPage tabEndereco;
        private System.Windows.Forms.ComboBox txtCidade;
        private System.Windows.Forms.ComboBox txtEstado;
        private System.Windows.Forms.Label lbl_estado;
        private System.Windows.Forms.Button buscaCep;
        private System.Windows.Forms.TextBox ctl_codibge;
        private System.Windows.Forms.Label lbl_codibge;
        private System.Windows.Forms.Label lbl_cidade;
        private System.Windows.Forms.TextBox ctl_cep;
        private System.Windows.Forms.Label lbl_cep;
        private System.Windows.Forms.TextBox ctl_bairro;
        private System.Windows.Forms.Label lbl_bairro;
        private System.Windows.Forms.TextBox ctl_referencia;
        private System.Windows.Forms.Label lbl_referencia;
        private System.Windows.Forms.TextBox ctl_complemento;
        private System.Windows.Forms.Label lbl_complemento;
        private System.Windows.Forms.TextBox ctl_numero;
        private System.Windows.Forms.Label lbl_numero;
        private System.Windows.Forms.TextBox ctl_logradouro;
        private System.Windows.Forms.Label lbl_logradouro;
        private System.Windows.Forms.TabPage tabDocumento;
        private System.Windows.Forms.TextBox ctl_cnae;
        private System.Windows.Forms.Label lbl_cnae;
        private System.Windows.Forms.TextBox ctl_im;
        private System.Windows.Forms.Label lbl_im;
        private System.Windows.Forms.TextBox ctl_ie;
        private System.Windows.Forms.Label lbl_ie;
        private System.Windows.Forms.TabPage tabContato;
        private System.Windows.Forms.TextBox ctl_email;
        private System.Windows.Forms.Label lbl_email;
        private System.Windows.Forms.TextBox ctl_telefone;
        private System.Windows.Forms.Label lbl_telefone;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.TextBox ctl_cnpj;
        private System.Windows.Forms.Label lbl_cnpj;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.TextBox ctl_razao_social;
        private System.Windows.Forms.Label lbl_razao_social;
        private System.Windows.Forms.TextBox ctl_nome_empresa;
        private System.Windows.Forms.Label lbl_nome_empresa;
        /// <summary>
        /// Empty text marks a new company; otherwise it must parse as an int, because the save
        /// calls int.Parse on it.
        /// </summary>
        private System.Windows.Forms.TextBox ctl_empresa_id;
        private System.Windows.Forms.Label lbl_empresa_id;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TabPage tabConfigNfe;
        private System.Windows.Forms.Label lbl_NFE_NOMECERTIFICADO;
        private System.Windows.Forms.Label lbl_NFE_AMBIENTE;
        private System.Windows.Forms.Label lbl_NFE_VERSAOMANUAL;
        private System.Windows.Forms.TextBox ctl_NFE_TIMEOUT;
        private System.Windows.Forms.Label lbl_NFE_TIMEOUT;
        private System.Windows.Forms.TabPage tabContabilidade;
        private System.Windows.Forms.TextBox ctl_crc_empresa_contabilidade;
        private System.Windows.Forms.Label lbl_crc_empresa_contabilidade;
        private System.Windows.Forms.TextBox ctl_cpf_empresa_contabilidade;
        private System.Windows.Forms.Label lbl_cpf_empresa_contabilidade;
        private System.Windows.Forms.TextBox ctl_cnpj_empresa_contabilidade;
        private System.Windows.Forms.Label lbl_cnpj_empresa_contabilidade;
        private System.Windows.Forms.TextBox ctl_nome_contador;
        private System.Windows.Forms.Label lbl_nome_contador;
        private System.Windows.Forms.ComboBox txtCidadeContabilidade;
        private System.Windows.Forms.ComboBox txtEstadoContabilidade;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox ctl_codibge_empresa_contabilidade;
        private System.Windows.Forms.Label lbl_codibge_empresa_contabilidade;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox ctl_cep_empresa_contabilidade;
        private System.Windows.Forms.Label lbl_cep_empresa_contabilidade;
        private System.Windows.Forms.TextBox ctl_bairro_empresa_contabilidade;
        private System.Windows.Forms.Label lbl_bairro_empresa_contabilidade;
        private System.Windows.Forms.TextBox ctl_referencia_empresa_contabilidade;
        private System.Windows.Forms.Label lbl_referencia_empresa_contabilidade;
        private System.Windows.Forms.TextBox ctl_complemento_empresa_contabilidade;
        private System.Windows.Forms.Label lbl_complemento_empresa_contabilidade;
        private System.Windows.Forms.TextBox ctl_numero_empresa_contabilidade;
        private System.Windows.Forms.Label lbl_numero_empresa_contabilidade;
        private System.Windows.Forms.TextBox ctl_logradouro_empresa_contabilidade;
        private System.Windows.Forms.Label lbl_logradouro_empresa_contabilidade;
        /// <summary>
        /// Empty text marks a new accountant record; otherwise the save parses it into
        /// rmContabilidade.empresa_contabilidade_id.
        /// </summary>
        private System.Windows.Forms.TextBox ctl_empresa_contabilidade_id;
        private System.Windows.Forms.TextBox ctl_email_empresa_contabilidade;
        private System.Windows.Forms.Label lbl_email_empresa_contabilidade;
        private System.Windows.Forms.TextBox ctl_telefone_empresa_contabilidade;
        private System.Windows.Forms.Label lbl_telefone_empresa_contabilidade;
        private System.Windows.Forms.Button btnSalvarContabilidade;
        private System.Windows.Forms.Button btnExcluirContabilidade;
        private System.Windows.Forms.TextBox ctl_website;
        private System.Windows.Forms.Label lbl_website;
        private System.Windows.Forms.TabPage tabNFEC;
        private System.Windows.Forms.TextBox ctl_Token;
        private System.Windows.Forms.Label lbl_Token;
        private System.Windows.Forms.TextBox ctl_IdToken;
        private System.Windows.Forms.Label lbl_IdToken;
        private System.Windows.Forms.GroupBox gbLogo;
        private System.Windows.Forms.Button btnLimparaFoto;
        private System.Windows.Forms.Button btnCarregarFoto;
        private System.Windows.Forms.PictureBox ctl_logo;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TabPage tabSubstitutoTributario;
        private System.Windows.Forms.TextBox ctl_ie_substituto;
        private System.Windows.Forms.Label lbl_ie_substituto;
        private System.Windows.Forms.TabPage tabSped;
        /// <summary>
        /// The save compares this text with "PRODUÇÃO" exactly and stores "1" on a match. Any other
        /// text, including empty, stores "2".
        /// </summary>
        private System.Windows.Forms.ComboBox ctl_NFE_AMBIENTE;
        private System.Windows.Forms.ComboBox ctl_NFE_NOMECERTIFICADO;
        private System.Windows.Forms.CheckBox ctl_bloquear_venda_nfce;
        private System.Windows.Forms.TextBox ctl_Serie;
        private System.Windows.Forms.Label lbl_NumeroInicial;
        private System.Windows.Forms.TextBox ctl_NumeroInicial;
        private System.Windows.Forms.Label lbl_Serie;
        private System.Windows.Forms.TabControl tabDadosSped;
        private System.Windows.Forms.TabPage tabSpedFiscal;
        private System.Windows.Forms.TabPage tabPisCofisn;
        /// <summary>
        /// The save stores the selected position, not the item text, in ind_perfil, and stores -1
        /// when the text is empty.
        /// </summary>
        private System.Windows.Forms.ComboBox ctl_ind_perfil;
        private System.Windows.Forms.Label lbl_ind_perfil;
        private System.Windows.Forms.ComboBox ctl_ind_ativ;
        private System.Windows.Forms.Label lbl_ind_ativ;
        private System.Windows.Forms.TextBox ctl_cnpj_matriz;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ctl_suframa;
        private System.Windows.Forms.Label lbl_suframa;
        /// <summary>
        /// The save keeps only the first two characters of the text.
        /// </summary>
        private System.Windows.Forms.ComboBox ctl_ind_nat_pj_pis_cofins;
        private System.Windows.Forms.Label lbl_ind_nat_pj_pis_cofins;
        /// <summary>
        /// The save converts only the first character of the text to an int.
        /// </summary>
        private System.Windows.Forms.ComboBox ctl_ind_ativ_pis_cofins;
        private System.Windows.Forms.Label lbl_ind_ativ_pis_cofins;
        internal System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel MensagemProcessada;
        private System.Windows.Forms.ToolStripStatusLabel MensagemHora;
        /// <summary>
        /// Enabled by the save just before backgroundWorker1 starts.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Started at the end of btnSalvar_Click after rmEmpresa, rmContabilidade and the action
        /// strings have been filled.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ComboBox ctl_NFE_VERSAOMANUAL;
        private System.Windows.Forms.TabPage tabCte;
        private System.Windows.Forms.Label lbl_serie_cte;
        private System.Windows.Forms.Label lbl_numero_inicial_cte;
        private System.Windows.Forms.TextBox ctl_numero_inicial_cte;
        private System.Windows.Forms.TextBox ctl_serie_cte;
        private System.Windows.Forms.TabPage tabMdfe;
        private System.Windows.Forms.Label lbl_serie_mdfe;
        private System.Windows.Forms.Label lbl_numero_inicial_mdfe;
        private System.Windows.Forms.TextBox ctl_numero_inicial_mdfe;
        private System.Windows.Forms.TextBox ctl_serie_mdfe;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Together with ctl_homologacao, chooses tpAmb_mdfe: 1 when this is checked, 2 for
        /// homologação. If neither is checked, the previous value on rmEmpresa is kept.
        /// </summary>
        private System.Windows.Forms.RadioButton ctl_producao;
        private System.Windows.Forms.RadioButton ctl_homologacao;
        public System.Windows.Forms.Button btnClonar;
        private System.Windows.Forms.CheckBox ctl_imprimir_duplicata;
        private System.Windows.Forms.CheckBox ctl_inativa;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox ctl_cnpj_autorizado3;
        private System.Windows.Forms.Label lbl_cnpj_autorizado3;
        private System.Windows.Forms.TextBox ctl_cnpj_autorizado2;
        private System.Windows.Forms.Label lbl_cnpj_autorizado2;
        private System.Windows.Forms.TextBox ctl_cnpj_autorizado1;
        private System.Windows.Forms.Label lbl_cnpj_autorizado1;
        public System.Windows.Forms.Button btnConsultarCNPJ;

        /// <summary>
        /// InitializeComponent has to run first: RegisterFocusEvents and selecionaTexto both walk
        /// this.Controls, which stays empty until the designer code adds the controls.
        /// </summary>
        public FrmEmpresaDetalhe()
        {
            InitializeComponent();
            this.RegisterFocusEvents(this.Controls);
            this.selecionaTexto(this.Controls);
        }

        /// <summary>
        /// Looks up the accountant by id, passed to LocalizarRegistro as a string. A null result
        /// leaves every accountant control as it was. Any exception is shown in a message box and
        /// not rethrown, so the caller cannot tell a failed load from a missing record.
        /// </summary>
        private void carregaContabilidade(int IdEmpresaContabilidade)
        {
            try
            {
                EmpresaContabilidade rm = null;
                rm = bllContabilidade.LocalizarRegistro(IdEmpresaContabilidade.ToString());

                if (rm != null)
                {
                    ctl_empresa_contabilidade_id.Text = rm.empresa_contabilidade_id.ToString();
                    ctl_nome_contador.Text = rm.nome_contador;
                    ctl_crc_empresa_contabilidade.Text = rm.crc_empresa_contabilidade;
                    ctl_logradouro_empresa_contabilidade.Text = rm.logradouro_empresa_contabilidade;
                    ctl_numero_empresa_contabilidade.Text = rm.numero_empresa_contabilidade;
                    ctl_referencia_empresa_contabilidade.Text = rm.referencia_empresa_contabilidade;
                    ctl_complemento_empresa_contabilidade.Text = rm.complemento_empresa_contabilidade;
                    ctl_bairro_empresa_contabilidade.Text = rm.bairro_empresa_contabilidade;
                    ctl_cep_empresa_contabilidade.Text = rm.cep_empresa_contabilidade;
                    // City and state go into the combo boxes' Text directly, so the value shows
                    // even if it is not one of the list items.
                    txtCidadeContabilidade.Text = rm.cidade;
                    txtEstadoContabilidade.Text = rm.estado;
                    ctl_codibge_empresa_contabilidade.Text = rm.codibge_empresa_contabilidade;
                    carregaCidade(ctl_codibge.Text,1 , "EmpresaContabilidade", "");

                    ctl_cnpj_empresa_contabilidade.Text = rm.cnpj_empresa_contabilidade;
                    ctl_cpf_empresa_contabilidade.Text = rm.cpf_empresa_contabilidade;
                    ctl_telefone_empresa_contabilidade.Text = rm.telefone_empresa_contabilidade;
                    ctl_email_empresa_contabilidade.Text = rm.email_empresa_contabilidade;
                    UltimoEstadoContabilidade = rm.cidade;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Save handler. Nothing happens unless the user answers Yes. Every exception thrown by
        /// parsing, conversion or file access below lands in the catch at the end and is only shown
        /// to the user.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo,
              MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // A failed validation returns before any entity field is touched, so rmEmpresa
                    // keeps the values from the previous save.
                    if (!ValidaCampoObrigatorio())
                    {
                        return;
                    }

                    // An empty id means insert; any other text is parsed with int.Parse, so
                    // non-numeric text throws FormatException and stops the save.
                    if (string.IsNullOrEmpty(ctl_empresa_id.Text))
                    {
                        _acao = "incluir";
                    }
                    else
                    {
                        _acao = "alterar";
                        // Only alterations get the server date and the user id stamped as last
                        // change.
                        rmEmpresa.data_ultima_alteracao = UteisForms.DataServidor();
                        rmEmpresa.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        rmEmpresa.empresa_id = int.Parse(ctl_empresa_id.Text);
                    }

                    // Check boxes are stored as "S"/"N" strings here, while the duplicate-printing
                    // flag below uses "1"/"0".
                    if (ctl_bloquear_venda_nfce.Checked == true)
                    {
                        rmEmpresa.bloquear_venda_nfce = "S";
                    }
                    else
                    {
                        rmEmpresa.bloquear_venda_nfce = "N";
                    }

                    if (ctl_inativa.Checked == true)
                    {
                        rmEmpresa.inativa = "S";
                    }
                    else
                    {
                        rmEmpresa.inativa = "N";
                    }

                    if (ctl_homologacao.Checked == true)
                    {
                        rmEmpresa.tpAmb_mdfe = 2;
                    }

                    if (ctl_producao.Checked == true)
                    {
                        rmEmpresa.tpAmb_mdfe = 1;
                    }

                    rmEmpresa.nome_empresa = ctl_nome_empresa.Text;
                    rmEmpresa.razao_social = ctl_razao_social.Text;
                    // usuario_cadastro_id is overwritten with the current user on every save,
                    // including alterations.
                    rmEmpresa.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    rmEmpresa.logradouro = ctl_logradouro.Text;
                    rmEmpresa.numero = ctl_numero.Text;
                    rmEmpresa.complemento = ctl_complemento.Text;
                    rmEmpresa.referencia = ctl_referencia.Text;
                    rmEmpresa.bairro = ctl_bairro.Text;
                    rmEmpresa.cep = ctl_cep.Text;
                    rmEmpresa.codibge = ctl_codibge.Text;
                    rmEmpresa.ie = ctl_ie.Text;
                    rmEmpresa.im = ctl_im.Text;
                    rmEmpresa.cnae = ctl_cnae.Text;
                    rmEmpresa.cnpj = ctl_cnpj.Text;
                    rmEmpresa.telefone = ctl_telefone.Text;
                    rmEmpresa.email = ctl_email.Text;
                    rmEmpresa.cnpj_autorizado1 = ctl_cnpj_autorizado1.Text;
                    rmEmpresa.cnpj_autorizado2 = ctl_cnpj_autorizado2.Text;
                    rmEmpresa.cnpj_autorizado3 = ctl_cnpj_autorizado3.Text;
                    // The version combo's Text is stored as is, so typed text that matches no item
                    // is saved too.
                    rmEmpresa.NFE_VERSAOMANUAL = ctl_NFE_VERSAOMANUAL.Text;
                    if (ctl_NFE_AMBIENTE.Text == "PRODUÇÃO")
                    {
                        rmEmpresa.NFE_AMBIENTE = "1";
                    }
                    else
                    {
                        rmEmpresa.NFE_AMBIENTE = "2";
                    }
                    
                    rmEmpresa.NFE_NOMECERTIFICADO = ctl_NFE_NOMECERTIFICADO.Text;
                    // DANFE_IMPRIMIRDUPLICATAS is "1" when checked, "0" otherwise.
                    if (ctl_imprimir_duplicata.Checked == true)
                    {
                        rmEmpresa.DANFE_IMPRIMIRDUPLICATAS = "1";
                    }
                    else
                    {
                        rmEmpresa.DANFE_IMPRIMIRDUPLICATAS = "0";
                    }
                    rmEmpresa.NFE_TIMEOUT = ctl_NFE_TIMEOUT.Text;
                    rmEmpresa.website = ctl_website.Text;
                    rmEmpresa.IdToken = ctl_IdToken.Text;
                    rmEmpresa.Token = ctl_Token.Text;
                    rmEmpresa.ie_substituto = ctl_ie_substituto.Text;
                    rmEmpresa.suframa = ctl_suframa.Text;
                    rmEmpresa.Serie = ctl_Serie.Text;
                    rmEmpresa.serie_cte = ctl_serie_cte.Text;

                    // An empty number is written back into the text box as "0" before conversion,
                    // so the user sees the value that was stored. Non-numeric text throws
                    // FormatException, and a value outside the int range, such as "3000000000",
                    // throws OverflowException.
                    if(ctl_NumeroInicial.Text== "")
                    {
                        ctl_NumeroInicial.Text = "0";
                    }
                    rmEmpresa.NumeroInicial = Convert.ToInt32(ctl_NumeroInicial.Text);

                    // Same empty-to-"0" rule as NumeroInicial, for the CT-e starting number.
                    if (ctl_numero_inicial_cte.Text == "")
                    {
                        ctl_numero_inicial_cte.Text = "0";
                    }
                    rmEmpresa.numero_inicial_cte = Convert.ToInt32(ctl_numero_inicial_cte.Text);
                    rmEmpresa.serie_mdfe = ctl_serie_mdfe.Text;
                    // Same empty-to-"0" rule, for the MDF-e starting number.
                    if (ctl_numero_inicial_mdfe.Text == "")
                    {
                        ctl_numero_inicial_mdfe.Text= "0";
                    }
                    rmEmpresa.numero_inicial_mdfe = Convert.ToInt32(ctl_numero_inicial_mdfe.Text);


                    // Stores the list position. Text that was typed without picking an item still
                    // has SelectedIndex -1, which is the same value stored for an empty box.
                    if (ctl_ind_ativ.Text != "")
                    {
                        rmEmpresa.ind_ativ = ctl_ind_ativ.SelectedIndex;
                    }
                    else
                    {
                        rmEmpresa.ind_ativ = -1;
                    }


                    if (ctl_ind_perfil.Text != "")
                    {
                        rmEmpresa.ind_perfil = ctl_ind_perfil.SelectedIndex;
                    }
                    else
                    {
                        rmEmpresa.ind_perfil = -1;
                    }

                    // Reset to "" first, so an empty combo clears any value left from an earlier
                    // save.
                    rmEmpresa.ind_nat_pj_pis_cofins = "";
                    if (ctl_ind_nat_pj_pis_cofins.Text != "")
                    {
                        // For an item whose text begins with "01", "01" is stored. Text shorter
                        // than two characters makes Substring throw ArgumentOutOfRangeException.
                        rmEmpresa.ind_nat_pj_pis_cofins = ctl_ind_nat_pj_pis_cofins.Text.Substring(0, 2);
                    }

                    // -1 is the value stored when nothing is chosen.
                    rmEmpresa.ind_ativ_pis_cofins = -1;
                    if (ctl_ind_ativ_pis_cofins.Text != "")
                    {
                        // Only the first character is converted. An item text starting with "3"
                        // gives 3, and a non-digit first character throws FormatException.
                        rmEmpresa.ind_ativ_pis_cofins = Convert.ToInt32(ctl_ind_ativ_pis_cofins.Text.Substring(0, 1));
                    }

                    long Comprimento_do_arquivo = 0;
                    // The logo bytes are read from disk, not from the Image in the picture box, so
                    // the path built below has to point to the same file that is shown.
                    if (ctl_logo.Image != null)
                    {
                        String _nomearquivo = "";
                        // When both names are set, strFn is assigned second and wins. When neither
                        // is set, _nomearquivo stays "" and FileInfo throws ArgumentException,
                        // which ends the save in the catch.
                        if (strNomeArquivo != "")
                        {
                            _nomearquivo = CaminhoFoto + strNomeArquivo;

                        }
                        if (strFn != "")
                        {
                            _nomearquivo = strFn;
                        }
                        FileInfo infoReader = new FileInfo(_nomearquivo);
                        // FileInfo.Length throws FileNotFoundException when the path does not
                        // exist.
                        Comprimento_do_arquivo = infoReader.Length;

                        FileStream f_stream;

                        f_stream = new FileStream(_nomearquivo, FileMode.Open, FileAccess.Read, FileShare.Read);
                        // The length is a long. A file larger than int.MaxValue bytes makes
                        // Convert.ToInt32 throw OverflowException before any byte is read.
                        vetorFoto = new byte[Convert.ToInt32(Comprimento_do_arquivo)];
                        f_stream.Read(vetorFoto, 0, Convert.ToInt32(Comprimento_do_arquivo));
                        // Closing releases the handle so the file is not held open after the save.
                        f_stream.Close();
                    }

                    // When no image is shown and nothing was read before, logo stays null.
                    if (vetorFoto == null)
                    {
                        rmEmpresa.logo = null;
                    }
                    else
                    {
                        rmEmpresa.logo = vetorFoto;
                    }

                    // The matrix CNPJ is copied last, after the logo, so a logo read failure above
                    // leaves it not updated for that save.
                    rmEmpresa.cnpj_matriz = ctl_cnpj_matriz.Text;

                    //Gravando Informações de contabilidade
                    if (ctl_nome_contador.Text != "")
                    {
                        // Either CPF or CNPJ is required, plus CRC and IBGE code. Each failed
                        // check returns at once: rmEmpresa is already filled, but no background
                        // work starts.
                        if (ctl_cpf_empresa_contabilidade.Text == "" && ctl_cnpj_empresa_contabilidade.Text == "")
                        {
                            MessageBox.Show("É obrigatório o Prenchimento de um dos campos (CPF ou CPNPJ) - Contabilidade", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        if (ctl_crc_empresa_contabilidade.Text == "")
                        {
                            MessageBox.Show("Prenchimento obrigatório do campo : CRC - Contabilidade", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        if (ctl_codibge_empresa_contabilidade.Text == "")
                        {
                            MessageBox.Show("Prenchimento obrigatório do campo : COD IBGE - Contabilidade", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Decides insert or update for the accountant independently of the company
                        // action.
                        if (string.IsNullOrEmpty(ctl_empresa_contabilidade_id.Text))
                        {
                            _acaoContabilidade = "incluir";
                        }
                        else
                        {
                            _acaoContabilidade = "alterar";
                            rmContabilidade.empresa_contabilidade_id = int.Parse(ctl_empresa_contabilidade_id.Text);
                        }

                        rmContabilidade.nome_contador = ctl_nome_contador.Text;
                        rmContabilidade.cnpj_empresa_contabilidade = ctl_cnpj_empresa_contabilidade.Text;
                        rmContabilidade.cpf_empresa_contabilidade = ctl_cpf_empresa_contabilidade.Text;
                        rmContabilidade.crc_empresa_contabilidade = ctl_crc_empresa_contabilidade.Text;
                        rmContabilidade.cep_empresa_contabilidade = ctl_cep_empresa_contabilidade.Text;
                        rmContabilidade.logradouro_empresa_contabilidade = ctl_logradouro_empresa_contabilidade.Text;
                        rmContabilidade.bairro_empresa_contabilidade = ctl_bairro_empresa_contabilidade.Text;
                        rmContabilidade.numero_empresa_contabilidade = ctl_numero_empresa_contabilidade.Text;
                        rmContabilidade.referencia_empresa_contabilidade = ctl_referencia_empresa_contabilidade.Text;
                        rmContabilidade.complemento_empresa_contabilidade = ctl_complemento_empresa_contabilidade.Text;
                        rmContabilidade.codibge_empresa_contabilidade = ctl_codibge_empresa_contabilidade.Text;
                        rmContabilidade.telefone_empresa_contabilidade = ctl_telefone_empresa_contabilidade.Text;
                        rmContabilidade.email_empresa_contabilidade = ctl_email_empresa_contabilidade.Text;
                        // A new company has no id yet, so the accountant takes the static
                        // BLL.EmpresaBll.IdEmpresa instead.
                        if (ctl_empresa_id.Text != "")
                        {
                            rmContabilidade.empresa_id = int.Parse(ctl_empresa_id.Text);
                        }
                        else
                        {
                            rmContabilidade.empresa_id = BLL.EmpresaBll.IdEmpresa;
                        }

                        // After this the next save takes the logo path from CaminhoFoto and
                        // strNomeArquivo unless a new file is set.
                        strFn = "";
                    }

                    // The timer is enabled before the worker starts.
                    timer1.Enabled = true;
                    Cursor = Cursors.WaitCursor;
                    // RunWorkerAsync returns at once and runs DoWork on a thread-pool thread.
                    // Calling it while the worker is still busy throws InvalidOperationException,
                    // which the catch below shows.
                    backgroundWorker1.RunWorkerAsync();
                    // The cursor goes back to normal right after the start call, not when the
                    // background work finishes.
                    Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Opens a fresh connection, hands it to UteisEmpresa and asks it to locate data for
        /// IdEmpresa. Errors are shown in a message box and swallowed, so the caller gets no sign
        /// of failure.
        /// </summary>
        public void CarregaDadosEmpresa(int IdEmpresa)
        {
            try
            {
                // This local hides the conexaoSQL field for the rest of the method.
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conexaoBanco = conexaoSQL.Open())
                {
                    UteisEmpresa retorno = new UteisEmpresa(conexaoBanco);
                    retorno.LocalizarDados(IdEmpresa);
                    // The helper is closed inside the using block, and the SqlConnection is then
                    // disposed when the block ends.
                    conexaoSQL.Close();
                }

            }           
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
 
        /// <summary>
        /// Runs campoObrigatorio on the form itself and on six named tab pages. It does not stop at
        /// the first failure, so every check runs, and it returns true only when all of them pass.
        /// </summary>
        private bool ValidaCampoObrigatorio()
        {
            // Local variable that hides the _ret field declared on the form.
            bool _ret = true;
            if (!UteisForms.campoObrigatorio(this))
            {
                _ret = false;
            }
            // Controls["name"] looks a page up by its Name. A name that matches no control returns
            // null, and that null is passed on as is.
            if (!UteisForms.campoObrigatorio(tabDados.Controls["tabEndereco"]))
            {
                _ret = false;
            }
            if (!UteisForms.campoObrigatorio(tabDados.Controls["tabDocumento"]))
            {
                _ret = false;
            }

            if (!UteisForms.campoObrigatorio(tabDados.Controls["tabContato"]))
            {
                _ret = false;
            }

            // Only these six pages are passed. The tax-substitute, SPED, CT-e and MDF-e pages are
            // not in the list.
            if (!UteisForms.campoObrigatorio(tabDados.Controls["tabConfigNfe"]))
            {
                _ret = false;
            }

            if (!UteisForms.campoObrigatorio(tabDados.Controls["tabContabilidade"]))
            {
                _ret = false;
            }

            if (!UteisForms.campoObrigatorio(tabDados.Controls["tabNFEC"]))
            {
                _ret = false;
            }
            return _ret;
        }


    }

}
