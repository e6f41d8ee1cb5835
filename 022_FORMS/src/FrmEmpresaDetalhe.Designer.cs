// Designer of FrmEmpresaDetalhe, written plainly for the controls the form declares (FrmEmpresaDetalhe.cs):
// the company header above tabDados, one tab page per group of fields, each field beside its label.
using System.Windows.Forms;

namespace FORMS
{
    partial class FrmEmpresaDetalhe
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Adds a field to a panel: its label (when given) and the control, named, then a new line.</summary>
        private static void Campo(FlowLayoutPanel painel, Label rotulo, string texto, Control controle, string nome, int largura)
        {
            if (rotulo != null)
            {
                rotulo.Text = texto;
                rotulo.Width = 130;
                painel.Controls.Add(rotulo);
            }
            controle.Name = nome;
            if (largura > 0) controle.Width = largura;
            painel.Controls.Add(controle);
            painel.SetFlowBreak(controle, true);
        }

        private static FlowLayoutPanel Painel(Control dono)
        {
            FlowLayoutPanel painel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            dono.Controls.Add(painel);
            return painel;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.timer1 = new Timer(this.components);
            this.openFileDialog1 = new OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.MensagemProcessada = new ToolStripStatusLabel();
            this.MensagemHora = new ToolStripStatusLabel();
            this.tabDados = new TabControl();
            this.tabDadosSped = new TabControl();
            StatusStrip statusStrip1 = new StatusStrip();
            this.SuspendLayout();
            FlowLayoutPanel painel_form = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 150, AutoScroll = true };
            this.tabDados.Name = "tabDados";
            this.tabDados.Dock = DockStyle.Fill;
            this.tabDadosSped.Name = "tabDadosSped";
            this.tabDadosSped.Size = new System.Drawing.Size(600, 200);
            this.tabEndereco = new TabPage { Name = "tabEndereco", Text = "Endereço" };
            this.tabDados.TabPages.Add(this.tabEndereco);
            FlowLayoutPanel painel_tabEndereco = Painel(this.tabEndereco);
            Campo(painel_tabEndereco, this.lbl_cidade = new Label(), "Cidade", this.txtCidade = new ComboBox(), "txtCidade", 300);
            Campo(painel_tabEndereco, this.lbl_estado = new Label(), "Estado", this.txtEstado = new ComboBox(), "txtEstado", 300);
            Campo(painel_tabEndereco, null, null, this.buscaCep = new Button { Text = "Buscar CEP", AutoSize = true }, "buscaCep", 0);
            Campo(painel_tabEndereco, this.lbl_codibge = new Label(), "Cód. IBGE", this.ctl_codibge = new TextBox(), "ctl_codibge", 300);
            Campo(painel_tabEndereco, this.lbl_cep = new Label(), "CEP", this.ctl_cep = new TextBox(), "ctl_cep", 300);
            Campo(painel_tabEndereco, this.lbl_bairro = new Label(), "Bairro", this.ctl_bairro = new TextBox(), "ctl_bairro", 300);
            Campo(painel_tabEndereco, this.lbl_referencia = new Label(), "Referência", this.ctl_referencia = new TextBox(), "ctl_referencia", 300);
            Campo(painel_tabEndereco, this.lbl_complemento = new Label(), "Complemento", this.ctl_complemento = new TextBox(), "ctl_complemento", 300);
            Campo(painel_tabEndereco, this.lbl_numero = new Label(), "Número", this.ctl_numero = new TextBox(), "ctl_numero", 300);
            Campo(painel_tabEndereco, this.lbl_logradouro = new Label(), "Logradouro", this.ctl_logradouro = new TextBox(), "ctl_logradouro", 300);
            this.tabDocumento = new TabPage { Name = "tabDocumento", Text = "Documentos" };
            this.tabDados.TabPages.Add(this.tabDocumento);
            FlowLayoutPanel painel_tabDocumento = Painel(this.tabDocumento);
            Campo(painel_tabDocumento, this.lbl_cnae = new Label(), "CNAE", this.ctl_cnae = new TextBox(), "ctl_cnae", 300);
            Campo(painel_tabDocumento, this.lbl_im = new Label(), "Inscrição Municipal", this.ctl_im = new TextBox(), "ctl_im", 300);
            Campo(painel_tabDocumento, this.lbl_ie = new Label(), "Inscrição Estadual", this.ctl_ie = new TextBox(), "ctl_ie", 300);
            this.tabContato = new TabPage { Name = "tabContato", Text = "Contato" };
            this.tabDados.TabPages.Add(this.tabContato);
            FlowLayoutPanel painel_tabContato = Painel(this.tabContato);
            Campo(painel_tabContato, this.lbl_email = new Label(), "E-mail", this.ctl_email = new TextBox(), "ctl_email", 300);
            Campo(painel_tabContato, this.lbl_telefone = new Label(), "Telefone", this.ctl_telefone = new TextBox(), "ctl_telefone", 300);
            this.tabConfigNfe = new TabPage { Name = "tabConfigNfe", Text = "NF-e / NFC-e" };
            this.tabDados.TabPages.Add(this.tabConfigNfe);
            FlowLayoutPanel painel_tabConfigNfe = Painel(this.tabConfigNfe);
            Campo(painel_tabConfigNfe, this.lbl_NFE_TIMEOUT = new Label(), "Timeout", this.ctl_NFE_TIMEOUT = new TextBox(), "ctl_NFE_TIMEOUT", 300);
            this.tabContabilidade = new TabPage { Name = "tabContabilidade", Text = "Contabilidade" };
            this.tabDados.TabPages.Add(this.tabContabilidade);
            FlowLayoutPanel painel_tabContabilidade = Painel(this.tabContabilidade);
            Campo(painel_tabContabilidade, this.lbl_crc_empresa_contabilidade = new Label(), "CRC", this.ctl_crc_empresa_contabilidade = new TextBox(), "ctl_crc_empresa_contabilidade", 300);
            Campo(painel_tabContabilidade, this.lbl_cpf_empresa_contabilidade = new Label(), "CPF", this.ctl_cpf_empresa_contabilidade = new TextBox(), "ctl_cpf_empresa_contabilidade", 300);
            Campo(painel_tabContabilidade, this.lbl_cnpj_empresa_contabilidade = new Label(), "CNPJ", this.ctl_cnpj_empresa_contabilidade = new TextBox(), "ctl_cnpj_empresa_contabilidade", 300);
            Campo(painel_tabContabilidade, this.lbl_nome_contador = new Label(), "Contador", this.ctl_nome_contador = new TextBox(), "ctl_nome_contador", 300);
            Campo(painel_tabContabilidade, this.label40 = new Label(), "Cidade", this.txtCidadeContabilidade = new ComboBox(), "txtCidadeContabilidade", 300);
            Campo(painel_tabContabilidade, this.label45 = new Label(), "Estado", this.txtEstadoContabilidade = new ComboBox(), "txtEstadoContabilidade", 300);
            Campo(painel_tabContabilidade, null, null, this.button1 = new Button { Text = "Buscar CEP", AutoSize = true }, "button1", 0);
            Campo(painel_tabContabilidade, this.lbl_codibge_empresa_contabilidade = new Label(), "Cód. IBGE", this.ctl_codibge_empresa_contabilidade = new TextBox(), "ctl_codibge_empresa_contabilidade", 300);
            Campo(painel_tabContabilidade, this.lbl_cep_empresa_contabilidade = new Label(), "CEP", this.ctl_cep_empresa_contabilidade = new TextBox(), "ctl_cep_empresa_contabilidade", 300);
            Campo(painel_tabContabilidade, this.lbl_bairro_empresa_contabilidade = new Label(), "Bairro", this.ctl_bairro_empresa_contabilidade = new TextBox(), "ctl_bairro_empresa_contabilidade", 300);
            Campo(painel_tabContabilidade, this.lbl_referencia_empresa_contabilidade = new Label(), "Referência", this.ctl_referencia_empresa_contabilidade = new TextBox(), "ctl_referencia_empresa_contabilidade", 300);
            Campo(painel_tabContabilidade, this.lbl_complemento_empresa_contabilidade = new Label(), "Complemento", this.ctl_complemento_empresa_contabilidade = new TextBox(), "ctl_complemento_empresa_contabilidade", 300);
            Campo(painel_tabContabilidade, this.lbl_numero_empresa_contabilidade = new Label(), "Número", this.ctl_numero_empresa_contabilidade = new TextBox(), "ctl_numero_empresa_contabilidade", 300);
            Campo(painel_tabContabilidade, this.lbl_logradouro_empresa_contabilidade = new Label(), "Logradouro", this.ctl_logradouro_empresa_contabilidade = new TextBox(), "ctl_logradouro_empresa_contabilidade", 300);
            Campo(painel_tabContabilidade, null, null, this.ctl_empresa_contabilidade_id = new TextBox(), "ctl_empresa_contabilidade_id", 80);
            Campo(painel_tabContabilidade, this.lbl_email_empresa_contabilidade = new Label(), "E-mail", this.ctl_email_empresa_contabilidade = new TextBox(), "ctl_email_empresa_contabilidade", 300);
            Campo(painel_tabContabilidade, this.lbl_telefone_empresa_contabilidade = new Label(), "Telefone", this.ctl_telefone_empresa_contabilidade = new TextBox(), "ctl_telefone_empresa_contabilidade", 300);
            Campo(painel_tabContabilidade, null, null, this.btnSalvarContabilidade = new Button { Text = "Salvar Contabilidade", AutoSize = true }, "btnSalvarContabilidade", 0);
            Campo(painel_tabContabilidade, null, null, this.btnExcluirContabilidade = new Button { Text = "Excluir Contabilidade", AutoSize = true }, "btnExcluirContabilidade", 0);
            Campo(painel_tabContato, this.lbl_website = new Label(), "Site", this.ctl_website = new TextBox(), "ctl_website", 300);
            this.tabNFEC = new TabPage { Name = "tabNFEC", Text = "NFC-e" };
            this.tabDados.TabPages.Add(this.tabNFEC);
            FlowLayoutPanel painel_tabNFEC = Painel(this.tabNFEC);
            Campo(painel_tabNFEC, this.lbl_Token = new Label(), "Token (CSC)", this.ctl_Token = new TextBox(), "ctl_Token", 300);
            Campo(painel_tabNFEC, this.lbl_IdToken = new Label(), "Id Token", this.ctl_IdToken = new TextBox(), "ctl_IdToken", 300);
            this.gbLogo = new GroupBox { Name = "gbLogo", Text = "Logo", Size = new System.Drawing.Size(600, 120) };
            FlowLayoutPanel painel_gbLogo = Painel(this.gbLogo);
            Campo(painel_tabDocumento, null, null, this.gbLogo, "gbLogo", 0);
            Campo(painel_gbLogo, null, null, this.btnLimparaFoto = new Button { Text = "Limpar", AutoSize = true }, "btnLimparaFoto", 0);
            Campo(painel_gbLogo, null, null, this.btnCarregarFoto = new Button { Text = "Carregar", AutoSize = true }, "btnCarregarFoto", 0);
            Campo(painel_gbLogo, null, null, this.ctl_logo = new PictureBox { Size = new System.Drawing.Size(120, 90), SizeMode = PictureBoxSizeMode.Zoom }, "ctl_logo", 0);
            this.tabSubstitutoTributario = new TabPage { Name = "tabSubstitutoTributario", Text = "Substituto Tributário" };
            this.tabDados.TabPages.Add(this.tabSubstitutoTributario);
            FlowLayoutPanel painel_tabSubstitutoTributario = Painel(this.tabSubstitutoTributario);
            Campo(painel_tabSubstitutoTributario, this.lbl_ie_substituto = new Label(), "IE Substituto", this.ctl_ie_substituto = new TextBox(), "ctl_ie_substituto", 300);
            this.tabSped = new TabPage { Name = "tabSped", Text = "SPED" };
            this.tabDados.TabPages.Add(this.tabSped);
            FlowLayoutPanel painel_tabSped = Painel(this.tabSped);
            Campo(painel_tabConfigNfe, this.lbl_NFE_AMBIENTE = new Label(), "Ambiente", this.ctl_NFE_AMBIENTE = new ComboBox(), "ctl_NFE_AMBIENTE", 300);
            Campo(painel_tabConfigNfe, this.lbl_NFE_NOMECERTIFICADO = new Label(), "Certificado", this.ctl_NFE_NOMECERTIFICADO = new ComboBox(), "ctl_NFE_NOMECERTIFICADO", 300);
            Campo(painel_tabConfigNfe, null, null, this.ctl_bloquear_venda_nfce = new CheckBox { Text = "Bloquear venda NFC-e", AutoSize = true }, "ctl_bloquear_venda_nfce", 0);
            Campo(painel_tabConfigNfe, this.lbl_Serie = new Label(), "Série", this.ctl_Serie = new TextBox(), "ctl_Serie", 300);
            Campo(painel_tabConfigNfe, this.lbl_NumeroInicial = new Label(), "Número Inicial", this.ctl_NumeroInicial = new TextBox(), "ctl_NumeroInicial", 300);
            this.tabSpedFiscal = new TabPage { Name = "tabSpedFiscal", Text = "SPED Fiscal" };
            this.tabDadosSped.TabPages.Add(this.tabSpedFiscal);
            FlowLayoutPanel painel_tabSpedFiscal = Painel(this.tabSpedFiscal);
            this.tabPisCofisn = new TabPage { Name = "tabPisCofisn", Text = "SPED PIS/COFINS" };
            this.tabDadosSped.TabPages.Add(this.tabPisCofisn);
            FlowLayoutPanel painel_tabPisCofisn = Painel(this.tabPisCofisn);
            Campo(painel_tabSpedFiscal, this.lbl_ind_perfil = new Label(), "Perfil", this.ctl_ind_perfil = new ComboBox(), "ctl_ind_perfil", 300);
            Campo(painel_tabSpedFiscal, this.lbl_ind_ativ = new Label(), "Atividade", this.ctl_ind_ativ = new ComboBox(), "ctl_ind_ativ", 300);
            Campo(painel_tabSpedFiscal, this.label1 = new Label(), "CNPJ Matriz", this.ctl_cnpj_matriz = new TextBox(), "ctl_cnpj_matriz", 300);
            Campo(painel_tabDocumento, this.lbl_suframa = new Label(), "SUFRAMA", this.ctl_suframa = new TextBox(), "ctl_suframa", 300);
            Campo(painel_tabPisCofisn, this.lbl_ind_nat_pj_pis_cofins = new Label(), "Natureza PJ", this.ctl_ind_nat_pj_pis_cofins = new ComboBox(), "ctl_ind_nat_pj_pis_cofins", 300);
            Campo(painel_tabPisCofisn, this.lbl_ind_ativ_pis_cofins = new Label(), "Atividade", this.ctl_ind_ativ_pis_cofins = new ComboBox(), "ctl_ind_ativ_pis_cofins", 300);
            Campo(painel_tabConfigNfe, this.lbl_NFE_VERSAOMANUAL = new Label(), "Versão", this.ctl_NFE_VERSAOMANUAL = new ComboBox(), "ctl_NFE_VERSAOMANUAL", 300);
            this.tabCte = new TabPage { Name = "tabCte", Text = "CT-e" };
            this.tabDados.TabPages.Add(this.tabCte);
            FlowLayoutPanel painel_tabCte = Painel(this.tabCte);
            Campo(painel_tabCte, this.lbl_numero_inicial_cte = new Label(), "Número Inicial", this.ctl_numero_inicial_cte = new TextBox(), "ctl_numero_inicial_cte", 300);
            Campo(painel_tabCte, this.lbl_serie_cte = new Label(), "Série", this.ctl_serie_cte = new TextBox(), "ctl_serie_cte", 300);
            this.tabMdfe = new TabPage { Name = "tabMdfe", Text = "MDF-e" };
            this.tabDados.TabPages.Add(this.tabMdfe);
            FlowLayoutPanel painel_tabMdfe = Painel(this.tabMdfe);
            Campo(painel_tabMdfe, this.lbl_numero_inicial_mdfe = new Label(), "Número Inicial", this.ctl_numero_inicial_mdfe = new TextBox(), "ctl_numero_inicial_mdfe", 300);
            Campo(painel_tabMdfe, this.lbl_serie_mdfe = new Label(), "Série", this.ctl_serie_mdfe = new TextBox(), "ctl_serie_mdfe", 300);
            this.groupBox1 = new GroupBox { Name = "groupBox1", Text = "Ambiente", Size = new System.Drawing.Size(300, 60) };
            FlowLayoutPanel painel_groupBox1 = Painel(this.groupBox1);
            Campo(painel_tabConfigNfe, null, null, this.groupBox1, "groupBox1", 0);
            Campo(painel_groupBox1, null, null, this.ctl_producao = new RadioButton { Text = "Produção", AutoSize = true }, "ctl_producao", 0);
            Campo(painel_groupBox1, null, null, this.ctl_homologacao = new RadioButton { Text = "Homologação", AutoSize = true }, "ctl_homologacao", 0);
            Campo(painel_tabConfigNfe, null, null, this.ctl_imprimir_duplicata = new CheckBox { Text = "Imprimir duplicata", AutoSize = true }, "ctl_imprimir_duplicata", 0);
            this.groupBox2 = new GroupBox { Name = "groupBox2", Text = "CNPJs autorizados (download do XML)", Size = new System.Drawing.Size(600, 120) };
            FlowLayoutPanel painel_groupBox2 = Painel(this.groupBox2);
            Campo(painel_tabConfigNfe, null, null, this.groupBox2, "groupBox2", 0);
            Campo(painel_groupBox2, this.lbl_cnpj_autorizado3 = new Label(), "CNPJ Autorizado 3", this.ctl_cnpj_autorizado3 = new TextBox(), "ctl_cnpj_autorizado3", 300);
            Campo(painel_groupBox2, this.lbl_cnpj_autorizado2 = new Label(), "CNPJ Autorizado 2", this.ctl_cnpj_autorizado2 = new TextBox(), "ctl_cnpj_autorizado2", 300);
            Campo(painel_groupBox2, this.lbl_cnpj_autorizado1 = new Label(), "CNPJ Autorizado 1", this.ctl_cnpj_autorizado1 = new TextBox(), "ctl_cnpj_autorizado1", 300);
            Campo(painel_form, this.lbl_empresa_id = new Label(), "Código", this.ctl_empresa_id = new TextBox(), "ctl_empresa_id", 80);
            Campo(painel_form, this.lbl_nome_empresa = new Label(), "Nome Fantasia", this.ctl_nome_empresa = new TextBox(), "ctl_nome_empresa", 300);
            painel_form.Controls.Add(this.pictureBox1 = new PictureBox { Name = "pictureBox1", Size = new System.Drawing.Size(16, 16) });
            painel_form.Controls.Add(this.label59 = new Label { Name = "label59", Text = "*", AutoSize = true });
            Campo(painel_form, this.lbl_razao_social = new Label(), "Razão Social", this.ctl_razao_social = new TextBox(), "ctl_razao_social", 300);
            painel_form.Controls.Add(this.pictureBox2 = new PictureBox { Name = "pictureBox2", Size = new System.Drawing.Size(16, 16) });
            painel_form.Controls.Add(this.label60 = new Label { Name = "label60", Text = "*", AutoSize = true });
            Campo(painel_form, this.lbl_cnpj = new Label(), "CNPJ", this.ctl_cnpj = new TextBox(), "ctl_cnpj", 300);
            Campo(painel_form, null, null, this.btnConsultarCNPJ = new Button { Text = "Consultar CNPJ", AutoSize = true }, "btnConsultarCNPJ", 0);
            Campo(painel_form, null, null, this.ctl_inativa = new CheckBox { Text = "Inativa", AutoSize = true }, "ctl_inativa", 0);
            Campo(painel_form, null, null, this.btnClonar = new Button { Text = "Clonar", AutoSize = true }, "btnClonar", 0);
            painel_tabSped.Controls.Add(this.tabDadosSped);
            this.ctl_empresa_id.Enabled = false;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            this.errorProvider1.ContainerControl = this;
            statusStrip1.Items.AddRange(new ToolStripItem[] { this.MensagemProcessada, this.MensagemHora });
            this.panel1.Dock = DockStyle.Bottom;
            this.Controls.Add(this.tabDados);
            this.Controls.Add(painel_form);
            this.Controls.Add(statusStrip1);
            this.tabDados.BringToFront();
            this.ClientSize = new System.Drawing.Size(800, 620);
            this.Name = "FrmEmpresaDetalhe";
            this.Text = "Empresa";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
