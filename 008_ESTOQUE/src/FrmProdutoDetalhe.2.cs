/*
 * Drives the product detail screen used to create, load and edit a product record, including a
 * camera capture feature for the product photo. The Load handler reads system configuration flags
 * to show, hide or enable controls and remove tab pages, fills every lookup combo from the
 * database, and then either writes the product id taken from the form's Tag into ctl_produto_id or
 * starts a blank record through btnNovo_Click. When UteisForms.getAlteraGrupo() returns "S" the
 * form runs in group alteration mode: most tabs and toolbar buttons are removed or hidden, leaving
 * the group alteration tab and its update button. BuscarDispositivos, CarregaDispositivo,
 * video_NovoFrame and TerminarFonteDeVideo cover listing cameras, showing frames and stopping the
 * source. ValidaCampoObrigatorio checks required fields container by container before a save.
 */
namespace ESTOQUE
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using UTEIS;
    using DAO;
    using MaskedNumber;
    using FORMSPADRAO;

    public partial class FrmProdutoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Folder named carga_produto under the application's startup directory; the trailing
        /// backslash lets a file name be appended directly.
        /// </summary>
        private readonly string CaminhoCargaAutomatica = (Application.StartupPath + "\\carga_produto\\");
        private readonly BLL.ProdutoBll bll = new BLL.ProdutoBll();
        private readonly BLL.PromocaoBll bllPromocao = new BLL.PromocaoBll();
        private string produto_id = "";
        /// <summary>
        /// Path.GetTempFileName creates an empty temporary file on disk as soon as the form object
        /// is constructed and returns its full path, so this always starts out as a real file path
        /// and never as an empty string.
        /// </summary>
        private string CaminhoFoto = Path.GetTempFileName();
        /// <summary>
        /// Starts at 1, so anything multiplied by it is left unchanged until another value is
        /// assigned.
        /// </summary>
        private decimal _Rendimento = 1M;
        /// <summary>
        /// Column descriptor lists, one per grid; each is filled with FormataColunaDataGrid entries
        /// and handed to the grid formatting helper.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasProdutoEan = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasProdutoSemelhante = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasProdutoEstoque = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasProdutoValidade = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasProdutoKit = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasProdutoPartesBoi = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasMovimentaEstoque = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasEstatistica = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunas_ficha_tecnica = new List<FormataColunaDataGrid>();
        private string strFn = "";
        private string sCaminhoBanco = "";
        private string AcaoProdutoEan = "S";
        private string AcaoProdutoSemelhante = "S";
        private string AcaoProdutoKit = "S";
        private string AcaoProdutoFichaTecnica = "S";
        private string AcaoProdutoPartesBoi = "S";
        /// <summary>
        /// Public list shared with the caller; the second constructor replaces it with the caller's
        /// own ArrayList reference instead of this empty one.
        /// </summary>
        public ArrayList _listaAlterados = new ArrayList();
        private string strNomeArquivo = "";
        /// <summary>
        /// Holds the EAN of the record being edited; btnNovo_Click resets it to an empty string for
        /// a new product.
        /// </summary>
        private string EanAtual = "";

        /// <summary>
        /// Default constructor: builds the controls first, because RegisterFocusEvents and
        /// selecionaTexto walk base.Controls and would find nothing before InitializeComponent
        /// runs.
        /// </summary>
        public FrmProdutoDetalhe()
        {
            this.InitializeComponent();
            base.RegisterFocusEvents(base.Controls);
            base.selecionaTexto(base.Controls);
        }

        /// <summary>
        /// Stores the caller's list reference before building the controls, so the caller and this
        /// form see the same ArrayList object and its later changes.
        /// </summary>
        public FrmProdutoDetalhe(ArrayList listaAlterados)
        {
            this._listaAlterados = listaAlterados;
            this.InitializeComponent();
            base.RegisterFocusEvents(base.Controls);
            base.selecionaTexto(base.Controls);
        }

        /// <summary>
        /// Fills the device combo with the names of the given DirectShow filters and shows the
        /// first one. Precondition: at least one device, because Items[0] on an empty combo throws;
        /// BuscarDispositivos only calls this when the count is nonzero.
        /// </summary>
        public void CarregaDispositivo(AForge.Video.DirectShow.FilterInfoCollection Dispositivos)
        {
            for (int i = 0; i < Dispositivos.Count; i++)
            {
                this.cbDispositivos.Items.Add(Dispositivos[i].Name.ToString());
            }
            this.cbDispositivos.Text = this.cbDispositivos.Items[0].ToString();
        }

        /// <summary>
        /// Enumerates the machine's video input devices through AForge and records in
        /// ExisteDispositivo whether any exist. Only when one or more are found is the combo
        /// filled, so with no camera the combo stays empty.
        /// </summary>
        public void BuscarDispositivos()
        {
            this.DispositivosDeVideo = new AForge.Video.DirectShow.FilterInfoCollection(AForge.Video.DirectShow.FilterCategory.VideoInputDevice);
            if (this.DispositivosDeVideo.Count == 0)
            {
                this.ExisteDispositivo = false;
            }
            else
            {
                this.ExisteDispositivo = true;
                this.CarregaDispositivo(this.DispositivosDeVideo);
            }
        }

        /// <summary>
        /// Stops the running video source. SignalToStop only asks the capture thread to stop and
        /// does not wait for it; the field is then cleared. A source that is not null but no longer
        /// running is left in the field untouched.
        /// </summary>
        public void TerminarFonteDeVideo()
        {
            if ((this.FonteDeVideo != null) && this.FonteDeVideo.IsRunning)
            {
                this.FonteDeVideo.SignalToStop();
                this.FonteDeVideo = null;
            }
        }

        /// <summary>
        /// Handler for each frame delivered by the video source. AForge disposes the frame bitmap
        /// after its event handlers return, so the frame is cloned and the copy is what the photo
        /// box keeps showing.
        /// </summary>
        private void video_NovoFrame(object sender, AForge.Video.NewFrameEventArgs eventArgs)
        {
            Bitmap img = (Bitmap)eventArgs.Frame.Clone();
            ctl_foto.Image = img;
        }

        /// <summary>
        /// Applies the field configuration for a table name to each container that holds that
        /// table's controls. The string indexer of Control.Controls only searches direct children,
        /// which is why each nested tab and group box is reached by an explicit path; if any name
        /// along a path is missing, the indexer returns null and the chained call throws.
        /// </summary>
        private void ConfiguraCampos()
        {
            
            UteisForms.configurarCampos("produto", this);
            UteisForms.configurarCampos("produto", this.pgDados.Controls["tabdados"]);
            UteisForms.configurarCampos("produto", this.pgDados.Controls["tabdados"]);
            UteisForms.configurarCampos("produto", this.pgDados.Controls["tabCusto"].Controls["groupBox6"]);
            UteisForms.configurarCampos("produto", this.pgDados.Controls["tabCusto"].Controls["groupBox6"].Controls["groupBox7"]);
            UteisForms.configurarCampos("produto", this.pgDados.Controls["tabCusto"].Controls["groupBox6"].Controls["groupBox8"]);
            // The same cost group boxes are configured a second time for the produto_custo table,
            // because they also hold that table's fields.
            UteisForms.configurarCampos("produto_custo", this.pgDados.Controls["tabCusto"].Controls["groupBox6"]);
            UteisForms.configurarCampos("produto_custo", this.pgDados.Controls["tabCusto"].Controls["groupBox6"].Controls["groupBox7"]);
            UteisForms.configurarCampos("produto_custo", this.pgDados.Controls["tabCusto"].Controls["groupBox6"].Controls["groupBox8"]);
            UteisForms.configurarCampos("produto", this.pgDados.Controls["tabTributacao"].Controls["gbCfopCst"]);
            UteisForms.configurarCampos("produto", this.pgDados.Controls["tabTributacao"].Controls["groupBox4"]);
            UteisForms.configurarCampos("produto", this.pgDados.Controls["tabTributacao"].Controls["groupBox5"]);
            UteisForms.configurarCampos("produto", this.pgDados.Controls["tabSped"]);
            UteisForms.configurarCampos("produto_ean", this.pgDados.Controls["tabEan"]);
            UteisForms.configurarCampos("produto_semelhantes", this.pgDados.Controls["tabSemelhates"]);
            UteisForms.configurarCampos("produto_validade", this.pgDados.Controls["tabValidade"]);
            UteisForms.configurarCampos("produto_kit", this.pgDados.Controls["tabProdutoKit"]);
            UteisForms.configurarCampos("produto_partes_boi", this.pgDados.Controls["tabBoi"].Controls["gbPartesBoi"]);
            // Label colours are set after all configurarCampos calls, so these values win over
            // whatever those calls applied.
            lbl_unidade_medida_id.ForeColor = Color.Red;
            lbl_preco_venda.ForeColor = Color.Black;
        }

        /// <summary>
        /// Load sequence: configuration flags first, then field setup and tab removal, then combo
        /// filling, and only after that the product id or the prefilled values. That order matters
        /// because SelectedValue assignments such as the unit of measure further down only match an
        /// item once the combo has data.
        /// </summary>
        private void FrmProdutoDetalhe_Load(object sender, EventArgs e)
        {
            // Resets a static flag shared through DB.ConexaoSql to false every time this form
            // loads.
            DB.ConexaoSql.DesativarAutoIncrementoPM = false;
            if (POJOS.ConfiguracaoSistema.replicar_preco_custo_kit == "S")
            {
                ctl_replicar_preco_custo_para_kit.Visible = true;
            }

            if (POJOS.ConfiguracaoSistema.ModuloRestaurante == "N")
            {
                this.ctl_tamanho.Visible = false;
                this.lbl_tamanho.Visible = false;
                this.button39.Visible = false;
            }
            if (POJOS.ConfiguracaoSistema.consultar_base_north == "S")
            {
                btn_consulta_base_north.Visible = true;
            }
            if (POJOS.ConfiguracaoSistema.preco_venda_quatro_casas_decimais == "S")
            {
                this.ctl_preco_venda.Format = MaskedNumberFormat.Latino_4Decimais;
            }

            if (POJOS.ConfiguracaoSistema.margem_grupo_subgrupo == "P")
            {
                ctl_margem_padrao.Enabled = true;
            }

            // The button is shown only when both values differ from an empty string; a null value
            // also passes this test.
            if (POJOS.ConfiguracaoSistema.IdClienteFENRETEC != "" && POJOS.ConfiguracaoSistema.TokenClienteFENRETEC != "")
            {
                this.btnGerar.Visible = true;
            }

            if (POJOS.ConfiguracaoSistema.cubagem == "S")
            {
                this.gbCubagem.Visible = true;
            }

            // Only TipoEmpresa "2" enables the Simples Nacional field; every other value,
            // including an empty one, disables it.
            if (POJOS.ConfiguracaoSistema.TipoEmpresa == "2")
            {
                this.ctl_simples_nacional.Enabled = true;
            }
            else
            {
                this.ctl_simples_nacional.Enabled = false;
            }

            // Field configuration runs only outside group alteration mode; in that mode the
            // controls keep their designer settings.
            if (UteisForms.getAlteraGrupo() == "N")
            {
                this.ConfiguraCampos();
            }

            if (POJOS.ConfiguracaoSistema.TipoMargemLucro == "2")
            {
                this.ctl_custo_final.Enabled = false;
            }

            // In group alteration mode name and main EAN are locked. In normal mode the update
            // button is hidden and the alteration tab is removed, so it never appears.
            if (UteisForms.getAlteraGrupo() == "S")
            {
                ctl_nome_produto.Enabled = false;
                ctl_ean_principal.Enabled = false;
            }
            else
            {
                btnAtualizarAlteracaoGrupo.Visible = false;
                pgDados.TabPages.Remove(tabAlteracaoGrupo);
            }
            // The grid is always bound to the shared altered list, but column formatting runs only
            // when the list produced rows, so an empty list is left unformatted.
            gridAlteracaoGrupo.DataSource = UteisForms.getlistaAlteradosUteis();

            if (gridAlteracaoGrupo.RowCount > 0)
            {                
                FormataGridAlteracao();
            }
            
            this.carregaCombo();
            // Each module flag equal to "N" removes the tab pages that belong to that module; any
            // other value keeps them.
            if (POJOS.ConfiguracaoSistema.ValidadeProduto == "N")
            {
                this.pgDados.TabPages.Remove(this.tabValidade);
            }

            if (POJOS.ConfiguracaoSistema.ModuloFarmacia == "N")
            {
                this.pgDados.TabPages.Remove(this.tabMedicamento);
                this.ctl_produto_anvisa.Visible = false;
            }

            if (POJOS.ConfiguracaoSistema.ModuloEstoqueGrade == "N")
            {
                pgDados.TabPages.Remove(tabMovimentoGrade);
                pgDados.TabPages.Remove(tabGrade);
            }

            if (POJOS.ConfiguracaoSistema.ModuloSupermercado == "N")
            {
                this.pgDados.TabPages.Remove(this.tabBoi);
            }

            this.pgDados.SelectedTab = this.tabDados;
            // Device search runs after the tabs are set up. Clearing the selection right after
            // undoes the first item that CarregaDispositivo selected, so no camera is chosen until
            // the user picks one.
            this.BuscarDispositivos();
            this.cbDispositivos.SelectedIndex = -1;
            // A failure reading the database path shows a message and loading continues with
            // sCaminhoBanco still empty.
            try
            {
                this.sCaminhoBanco = this.bll.carregaCaminhoBanco();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Sets the stock search dates to today's local date, but lines below overwrite the
            // same two boxes with the server date, so the server value is the one that remains.
            this.carregaDatasEstoque();

            // A Tag of null or an empty text starts a new record. For example, Tag = 15 becomes
            // "15" and is written into ctl_produto_id instead.
            var nCodigo = Tag?.ToString() ?? "";
            if (nCodigo != "")
            {
                this.ctl_produto_id.Text = nCodigo;
            }
            else
            {
                this.btnNovo_Click(null, null);
            }
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
            this.txtDataInicial.Text = UteisForms.DataServidor().ToString();
            this.txtDataFinal.Text = UteisForms.DataServidor().ToString();

            // When UteisProdutos carries a description, the form is prefilled from it. The NCM
            // leave handler is then called directly so that the logic tied to leaving the NCM
            // field runs as if the user had typed it.
            if (UteisProdutos.Descricao != "" && UteisProdutos.Descricao != null)
            {
                ctl_nome_produto.Text = UteisProdutos.Descricao;
                ctl_ean_principal.Text = UteisProdutos.EanPrincipal;
                ctl_ncm.Text = UteisProdutos.Ncm;
                ctl_unidade_medida_id.SelectedValue = UteisProdutos.IdUnidadeMedidaCompra;
                txtNcm_Leave(null, null);
            }

            // Group alteration mode: the alteration tab is selected, per-product tabs are removed
            // and the record buttons are hidden. Only the group update button, kept visible
            // earlier, remains for saving.
            if (UteisForms.getAlteraGrupo() == "S")
            {
                pgDados.SelectedTab = tabAlteracaoGrupo;
                pgDados.TabPages.Remove(tabEan);
                pgDados.TabPages.Remove(tabEstoque);
                pgDados.TabPages.Remove(tabSemelhates); 
                pgDados.TabPages.Remove(tabProdutoKit);
                pgDados.TabPages.Remove(tabValidade); 
                pgDados.TabPages.Remove(tabHistoricoCompra);
                pgDados.TabPages.Remove(tabHistoricoVenda);
                pgDados.TabPages.Remove(tabEstatisticas);
                pgDados.TabPages.Remove(tabPagMovLojas);
                pgDados.TabPages.Remove(tabBoi);
                pgDados.TabPages.Remove(tabMovimentoGrade);
                pgDados.TabPages.Remove(tabGrade);
                btnSalvar.Visible = false;
                btnNovo.Visible = false;
                btnExcluir.Visible = false;
                btnPesquisar.Visible = false;
                btnAuditoria.Visible = false;
                btnCarga.Visible = false;
                btnClonar.Visible = false;
                lbl_tipo_piscofins_id.ForeColor = Color.Black;
                lbl_preco_venda.ForeColor = Color.Black;
                
            }
            

        }
        
        //------------------------------------------------
        // Carrega as datas padroes para pesquisa de estoques
        //------------------------------------------------
        private void carregaDatasEstoque()
        {
            // Uses the local clock with the time part cut to midnight, unlike the server date used
            // elsewhere on this form.
            this.txtDataInicial.Text = DateTime.Now.Date.ToString();
            this.txtDataFinal.Text = DateTime.Now.Date.ToString();
        }

        //---------------------------------------------
        // Metodo utilizado para carregar o sub grupo
        //---------------------------------------------
        private void carregaComboSubGrupo(int IdGrupo)
        {
            try
            {
                // The helper returns the filled combo and it is stored back into the same field.
                this.ctl_subgrupo_id = UteisForms.carregaCombo("SELECT subgrupo_id , nome_subgrupo FROM SUBGRUPO WHERE grupo_id = " + IdGrupo.ToString(), this.ctl_subgrupo_id, "subgrupo_id", "nome_subgrupo");
                ctl_subgrupo_id.SelectedIndex = -1;
            }
            catch (Exception eSub)
            {
                MessageBox.Show(eSub.Message);
            }
        }

        //---------------------------------------------
        // Metodo utilizado para Carregar o comboBox Categoria
        //---------------------------------------------
        private void carregaComboCategoria(int IdSubGrupo)
        {
            try
            {
                this.ctl_categoria_id = UteisForms.carregaCombo("SELECT categoria_id , nome_categoria  FROM categoria WHERE subgrupo_id  = " + IdSubGrupo.ToString(), this.ctl_categoria_id, "categoria_id", "nome_categoria");
                ctl_categoria_id.SelectedIndex = -1;
            }
            catch (Exception eCategoria)
            {
                MessageBox.Show(eCategoria.Message);
            }
        }

        //------------------------------------------
        // Carrega os objetos de Combobox do Sistema
        //------------------------------------------
        private void carregaCombo()
        {

            try
            {
                //-------------------------------------------
                // Combos Estoques
                //-------------------------------------------
                this.txtLocalEstoque = UteisForms.carregaCombo(" SELECT local_estoque_id , nome  FROM local_estoque (NOLOCK) WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString(), this.txtLocalEstoque, "local_estoque_id", "nome");
                this.txtLocalEstoque.SelectedValue = POJOS.ConfiguracaoSistema.IdLocalEstoqueEntrada;

                //-------------------------------------------
                // Combos pagina Custo
                //-------------------------------------------

                this.ctl_grupo_id = UteisForms.carregaCombo_standart("SELECT grupo_id , nome_grupo FROM GRUPO (NOLOCK) ORDER BY nome_grupo", this.ctl_grupo_id, "grupo_id", "nome_grupo");
                this.ctl_grupo_id.SelectedIndex = -1;
                this.ctl_substancia_id = UteisForms.carregaCombo("SELECT substancia_id, nome_substancia FROM substancia(NOLOCK)", this.ctl_substancia_id, "substancia_id", "nome_substancia");
                this.ctl_substancia_id.SelectedIndex = -1;
                //-------------------------------------------                
                // Combos pagina Tributacao
                //-------------------------------------------
                this.ctl_aliquota_ecf_id = UteisForms.carregaCombo("SELECT aliquota_ecf_id , nome_aliquota_ecf  FROM aliquota_ecf (NOLOCK)", this.ctl_aliquota_ecf_id, "aliquota_ecf_id", "nome_aliquota_ecf");
                this.ctl_aliquota_ecf_id.SelectedIndex = -1;

                this.ctl_departamento_id = UteisForms.carregaCombo("SELECT departamento_id, nome_departamento FROM departamento (NOLOCK)", this.ctl_departamento_id, "departamento_id", "nome_departamento");
                this.ctl_departamento_id.SelectedIndex = -1;
                //-------------------------------------------                
                // Combos pagina Dados
                //-------------------------------------------
                this.ctl_fabricante_id = UteisForms.carregaCombo("SELECT pessoa_id , nome_pessoa  FROM pessoa (NOLOCK) WHERE tipo_fabricante = 'S'", this.ctl_fabricante_id, "pessoa_id", "nome_pessoa");
                this.ctl_fabricante_id.SelectedIndex = -1;
                //-------------------------------------------                
                // Combos pagina Dados
                //-------------------------------------------
                this.ctl_grupo_tributacao_id = UteisForms.carregaCombo(" SELECT grupo_tributacao_id , nome_grupo   FROM grupo_tributacao (NOLOCK) ", this.ctl_grupo_tributacao_id, "grupo_tributacao_id", "nome_grupo");
                this.ctl_grupo_tributacao_id.SelectedIndex = -1;
                //-------------------------------------------                
                // Combos pagina SPED
                //-------------------------------------------
                this.ctl_cod_genero_sped = UteisForms.carregaCombo(" SELECT cod_genero_sped , nome_genero_sped   FROM genero_sped (NOLOCK) ", this.ctl_cod_genero_sped, "cod_genero_sped", "nome_genero_sped");
                this.ctl_cod_genero_sped.SelectedIndex = -1;

                this.ctl_cod_tipo_produto_sped = UteisForms.carregaCombo(" SELECT cod_tipo_produto_sped , nome_tipo_produto_sped FROM tipo_produto_sped (NOLOCK) ", this.ctl_cod_tipo_produto_sped, "cod_tipo_produto_sped", "nome_tipo_produto_sped");
                this.ctl_cod_tipo_produto_sped.SelectedIndex = -1;

                //-------------------------------------------                
                // Combos pagina Embalagem
                //-------------------------------------------
                this.ctl_unidade_medida_ult_compra_id = UteisForms.carregaCombo(" SELECT unidade_medida_id , nome_unidade_medida   FROM unidade_medida (NOLOCK) ", this.ctl_unidade_medida_ult_compra_id, "unidade_medida_id", "nome_unidade_medida");
                this.ctl_unidade_medida_ult_compra_id.SelectedIndex = -1;
                //-------------------------------------------                
                // Combos pagina Impressao
                //-------------------------------------------
                this.ctl_impressora_id = UteisForms.carregaCombo(" SELECT impressora_id , nome_impressora   FROM impressora (NOLOCK) ORDER BY nome_impressora ", this.ctl_impressora_id, "impressora_id", "nome_impressora");
                this.ctl_impressora_id.SelectedIndex = -1;
                //-------------------------------------------
                //  Combos Pagina: Dados
                //-------------------------------------------
                this.ctl_unidade_medida_id = UteisForms.carregaCombo_standart(" SELECT unidade_medida_id , sigla_saida   FROM unidade_medida (NOLOCK) where fator_conversao_entrada = 1 ORDER BY sigla_saida ", this.ctl_unidade_medida_id, "unidade_medida_id", "sigla_saida");
                this.ctl_unidade_medida_id.SelectedIndex = -1;
                //-------------------------------------------
                // Combos pagina Impressao
                //-------------------------------------------
                this.ctl_produto_localizacao_id = UteisForms.carregaCombo(" SELECT produto_localizacao_id , nome_localizacao FROM produto_localizacao (NOLOCK) ", this.ctl_produto_localizacao_id, "produto_localizacao_id", "nome_localizacao");
                this.ctl_produto_localizacao_id.SelectedIndex = -1;
                //-------------------------------------------
                // Combos pagina Tributacao
                //-------------------------------------------
                this.ctl_tipo_piscofins_id = UteisForms.carregaCombo(" SELECT tipo_piscofins_id , nome_tipo FROM tipo_piscofins (NOLOCK) ", this.ctl_tipo_piscofins_id, "tipo_piscofins_id", "nome_tipo");
                this.ctl_tipo_piscofins_id.SelectedIndex = -1;
                //-------------------------------------------
                // Combos pagina Auditoria
                //-------------------------------------------
                this.ctl_secao_id = UteisForms.carregaCombo(" SELECT secao_id , nome_secao  FROM secao (NOLOCK) ", this.ctl_secao_id, "secao_id", "nome_secao");
                this.ctl_secao_id.SelectedIndex = -1;
                this.ctl_familia_preco_id = UteisForms.carregaCombo(" SELECT familia_preco_id , nome_familia_preco  FROM familia_preco (NOLOCK) order by nome_familia_preco", this.ctl_familia_preco_id, "familia_preco_id", "nome_familia_preco");
                this.ctl_familia_preco_id.SelectedIndex = -1;
                this.ctl_tipo_ipi_id = UteisForms.carregaCombo(" SELECT tipo_ipi_id , nome_tipo_ipi FROM tipo_ipi (NOLOCK) ", this.ctl_tipo_ipi_id, "tipo_ipi_id", "nome_tipo_ipi");
                this.ctl_tipo_ipi_id.SelectedIndex = -1;
                // The display text joins the ANP code and name with " - ", while the stored value
                // is the bare code.
                this.ctl_codigo_anp = UteisForms.carregaCombo(" SELECT codigo_anp , codigo_anp + ' - ' + nome_anp as nome_anp FROM anp (NOLOCK) ORDER BY nome_anp ", this.ctl_codigo_anp, "codigo_anp", "nome_anp");
                this.ctl_codigo_anp.SelectedIndex = -1;
                CarregaComboUnidadeAnvisa();
                CarregaComboClasseTerapeutica();
            }
            catch (Exception eCombo)
            {
                MessageBox.Show(eCombo.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void FrmProdutoDetalhe_Activated(object sender, EventArgs e)
        {
        }

        //-------------------------------------------
        // Utilizado para formatar as colunas
        // do Grid Validade
        // Ultima Alteração: 03/09/2008 16:56
        //-------------------------------------------
        private void formataGridProdutoValidade()
        {
            // formataColunaDataGrid is a reused field; a new instance is created for each column
            // because the list holds references, and reusing one object would make every entry the
            // same column.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Local de Estoque";
            formataColunaDataGrid.TamanhoColuna = "140";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoValidade.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Validade";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunasProdutoValidade.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Saldo";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunasProdutoValidade.Add(formataColunaDataGrid);
            UTEIS.UteisForms.formataGrade1(gridValidade, al_colunasProdutoValidade);
            al_colunasProdutoValidade.Clear();
        }

        //------------------------------------------------
        // Botão Utilizado para a Operação de 'NOVO'
        //------------------------------------------------
        private void btnNovo_Click(object sender, EventArgs e)
        {
            try
            {
                // The kit checkbox handler is run directly, before the text boxes are cleared,
                // with null sender and arguments.
                this.ctl_produto_kit_CheckedChanged(null, null);
                // Both flags are reset so that a new record does not keep the aliquot lookup or
                // clone state from the previous one.
                buscaAliquotaNoClick = false;
                clonarRegistro = false;
                UteisForms.limparTextBoxes(this);
                PrecoVendaOriginal = 0;
                ctl_foto.Image = null;
                ctl_foto.Dispose();
                ctl_produto_id.Enabled = false;
                ctl_ean_principal.Focus();
                ctl_gtin_valido.Checked = false;
                // Defaults written after clearing: "A" for truncate or round and "T" for IPPT. The
                // income tax, social contribution, operating expense and Simples Nacional values
                // are copied from the system configuration.
                ctl_trunca_arredonda.Text = "A";
                ctl_IPPT.Text = "T";
                ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
                ctl_data_final.Text = UteisForms.DataServidor().ToString();
                this.txtDataInicial.Text = UteisForms.DataServidor().ToString();
                this.txtDataFinal.Text = UteisForms.DataServidor().ToString();
                lblNaturezaReceita.Text = "";
                lblFornecedor.Text = "";
                ctl_ir_debito.Text = POJOS.ConfiguracaoSistema.IrDebito;
                ctl_cs_debito.Text = POJOS.ConfiguracaoSistema.ContribuicaoSocial;
                ctl_despesa_operacional.Text = POJOS.ConfiguracaoSistema.DespesaOperacional;
                ctl_simples_nacional.Text = POJOS.ConfiguracaoSistema.SimplesNacional.ToString();
                this.EanAtual = "";
                this.AtualizaEan = false;
                ctl_ncm.Enabled = true;
                ctl_cest.Enabled = true;
                ctl_aliquota_ecf_id.Enabled = true;
                ctl_tipo_piscofins_id.Enabled = true;
                ctl_cod_natureza_receita.Enabled = true;
                // Selects the first SPED product type. If that combo is empty, setting index 0
                // throws, the catch shows the message and the auxiliary grids are not cleared.
                ctl_cod_tipo_produto_sped.SelectedIndex = 0;
                LimpaTabelasAuxiliares();
                this.pgDados.SelectedTab = this.tabDados;
            }
            catch (Exception eNovo)
            {
                MessageBox.Show(eNovo.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Unbinds every auxiliary grid so that rows from the previously shown product do not
        /// remain on screen for a new record.
        /// </summary>
        private void LimpaTabelasAuxiliares()
        {
            gridProdutoEan.DataSource = null;
            gridEstoque.DataSource = null;
            gridMovimentaEstoque.DataSource = null;
            gridProdutoSemelhante.DataSource = null;
            gridCustosLojas.DataSource = null;
            gridProdutoKit.DataSource = null;
            gridValidade.DataSource = null;
            gridHistoricoCompra.DataSource = null;
            gridHistoricoVenda.DataSource = null;
            gridEstatistica.DataSource = null;
            gridMovEstoqueLojas.DataSource = null;
            gridPartesBoi.DataSource = null;
            gridProdutoGrade.DataSource = null;
            gridProdutoFichaTecnica.DataSource = null;
        }

        //-------------------------------------------
        // MÉTODO UTILIZADO PARA INFORMAR SE 
        // CAMPOS OBRIGATORIOS ESTÃO EM BRANCO
        // OU LIMPA DENTRO DOS TEXTBOXES DO FORM
        // -> Se houver algum Textbox que não pertence ao form, informar o Panel que o contém.
        //-------------------------------------------
        private bool ValidaCampoObrigatorio()
        {
            bool result = true;


            // An empty SPED product type only brings the SPED tab to the front; the failure itself
            // comes from the campoObrigatorio check on that tab below.
            if (ctl_cod_tipo_produto_sped.Text == "")
            {
                pgDados.SelectedTab = tabSped;
                tabSped.Focus();
            }

            // Each container is checked even after an earlier one fails, because result is only
            // set to false and never returns early, so every campoObrigatorio call still runs.
            if (!UteisForms.campoObrigatorio(this))
            {
                result = false;
            }

            if (!UteisForms.campoObrigatorio(this.pgDados.Controls["tabdados"]))
            {
                result = false;
            }

            if (!UteisForms.campoObrigatorio(this.pgDados.Controls["tabdados"]))
            {
                result = false;
            }

            if (!UteisForms.campoObrigatorio(this.pgDados.Controls["tabCusto"].Controls["groupBox6"]))
            {
                result = false;
            }

            if (!UteisForms.campoObrigatorio(this.pgDados.Controls["tabCusto"].Controls["groupBox6"].Controls["groupBox7"]))
            {
                result = false;
            }

            if (!UteisForms.campoObrigatorio(this.pgDados.Controls["tabCusto"].Controls["groupBox6"].Controls["groupBox8"]))
            {
                result = false;
            }

            if (!UteisForms.campoObrigatorio(this.pgDados.Controls["tabCusto"].Controls["groupBox9"]))
            {
                result = false;
            }

            if (!UteisForms.campoObrigatorio(this.pgDados.Controls["tabTributacao"].Controls["groupBox4"]))
            {
                result = false;
            }

            if (!UteisForms.campoObrigatorio(this.pgDados.Controls["tabTributacao"].Controls["groupBox5"]))
            {
                result = false;
            }

            if (!UteisForms.campoObrigatorio(this.pgDados.Controls["tabTributacao"].Controls["gbCfopCst"]))
            {
                result = false;
            }

            if (!UteisForms.campoObrigatorio(this.pgDados.Controls["tabTributacao"].Controls["gbCfopCst"]))
            {
                result = false;
            }

            if (!UteisForms.campoObrigatorio(this.pgDados.Controls["tabSped"]))
            {
                result = false;
            }

            // PIS/COFINS type 1 needs nothing more. Any other selected type requires a revenue
            // nature code. For example, type 2 with an empty code shows the warning and returns
            // false immediately, whatever the earlier checks gave. With nothing selected, this
            // rule is skipped.
            if ((ctl_tipo_piscofins_id.SelectedValue != null) && ((int)ctl_tipo_piscofins_id.SelectedValue != 1))
            {
                
                if (ctl_cod_natureza_receita.Text == "")
                {
                    MessageBox.Show("Cod. da Natureza da Receita é obrigatório para Produtos não Tributados de PIS/COFINS ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return result;
        }
    }
}
