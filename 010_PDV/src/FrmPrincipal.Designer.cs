namespace PDV
{
    partial class FrmPrincipal
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrincipal));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.cadastroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movimentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orçamentosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ordemDeServiçoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.préVedaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.devoluçõesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.notasFiscaisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gerenciadorDeNFeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gerenciadorDeNFCeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.romaneioToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.entregaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rELATÒRIOSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.préVendaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comissõesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.romaneioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notasFiscaisToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.resumoVendasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movimentaçãoProdutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ordemDeServiçoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fERRAMENTASToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.janelasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ladoALadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fecharTodosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.sUPORTEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.teamViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anyDeksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dESLIGARToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fazerLogOFFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sairDoSistemaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tool_barra_ferramentas = new System.Windows.Forms.ToolStrip();
            this.tool_cliente = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_contasreceber = new System.Windows.Forms.ToolStripButton();
            this.tool_contaspagar = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_logoff = new System.Windows.Forms.ToolStripButton();
            this.tool_desligar = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            this.tool_barra_ferramentas.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cadastroToolStripMenuItem,
            this.movimentoToolStripMenuItem,
            this.rELATÒRIOSToolStripMenuItem,
            this.fERRAMENTASToolStripMenuItem,
            this.janelasToolStripMenuItem,
            this.sUPORTEToolStripMenuItem,
            this.dESLIGARToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.MdiWindowListItem = this.janelasToolStripMenuItem;
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(974, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // cadastroToolStripMenuItem
            // 
            this.cadastroToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clientesToolStripMenuItem});
            this.cadastroToolStripMenuItem.Name = "cadastroToolStripMenuItem";
            this.cadastroToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
            this.cadastroToolStripMenuItem.Text = "CADASTRO";
            // 
            // clientesToolStripMenuItem
            // 
            this.clientesToolStripMenuItem.Name = "clientesToolStripMenuItem";
            this.clientesToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.clientesToolStripMenuItem.Text = "Clientes";
            this.clientesToolStripMenuItem.Click += new System.EventHandler(this.clientesToolStripMenuItem_Click);
            // 
            // movimentoToolStripMenuItem
            // 
            this.movimentoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.orçamentosToolStripMenuItem,
            this.ordemDeServiçoToolStripMenuItem,
            this.préVedaToolStripMenuItem,
            this.devoluçõesToolStripMenuItem,
            this.toolStripMenuItem2,
            this.notasFiscaisToolStripMenuItem,
            this.gerenciadorDeNFeToolStripMenuItem,
            this.gerenciadorDeNFCeToolStripMenuItem,
            this.romaneioToolStripMenuItem1,
            this.entregaToolStripMenuItem});
            this.movimentoToolStripMenuItem.Name = "movimentoToolStripMenuItem";
            this.movimentoToolStripMenuItem.Size = new System.Drawing.Size(89, 20);
            this.movimentoToolStripMenuItem.Text = "MOVIMENTO";
            // 
            // orçamentosToolStripMenuItem
            // 
            this.orçamentosToolStripMenuItem.Name = "orçamentosToolStripMenuItem";
            this.orçamentosToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.orçamentosToolStripMenuItem.Text = "Orçamentos";
            this.orçamentosToolStripMenuItem.Click += new System.EventHandler(this.orçamentosToolStripMenuItem_Click);
            // 
            // ordemDeServiçoToolStripMenuItem
            // 
            this.ordemDeServiçoToolStripMenuItem.Name = "ordemDeServiçoToolStripMenuItem";
            this.ordemDeServiçoToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.ordemDeServiçoToolStripMenuItem.Text = "Ordem de Serviço";
            this.ordemDeServiçoToolStripMenuItem.Click += new System.EventHandler(this.ordemDeServiçoToolStripMenuItem_Click);
            // 
            // préVedaToolStripMenuItem
            // 
            this.préVedaToolStripMenuItem.Name = "préVedaToolStripMenuItem";
            this.préVedaToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.préVedaToolStripMenuItem.Text = "Pré-Venda";
            this.préVedaToolStripMenuItem.Click += new System.EventHandler(this.préVedaToolStripMenuItem_Click);
            // 
            // devoluçõesToolStripMenuItem
            // 
            this.devoluçõesToolStripMenuItem.Name = "devoluçõesToolStripMenuItem";
            this.devoluçõesToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.devoluçõesToolStripMenuItem.Text = "Devoluções";
            this.devoluçõesToolStripMenuItem.Click += new System.EventHandler(this.devoluçõesToolStripMenuItem_Click_1);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(183, 6);
            // 
            // notasFiscaisToolStripMenuItem
            // 
            this.notasFiscaisToolStripMenuItem.Name = "notasFiscaisToolStripMenuItem";
            this.notasFiscaisToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.notasFiscaisToolStripMenuItem.Text = "Notas Fiscais";
            this.notasFiscaisToolStripMenuItem.Click += new System.EventHandler(this.notasFiscaisToolStripMenuItem_Click);
            // 
            // gerenciadorDeNFeToolStripMenuItem
            // 
            this.gerenciadorDeNFeToolStripMenuItem.Name = "gerenciadorDeNFeToolStripMenuItem";
            this.gerenciadorDeNFeToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.gerenciadorDeNFeToolStripMenuItem.Text = "Gerenciador de NFe";
            this.gerenciadorDeNFeToolStripMenuItem.Click += new System.EventHandler(this.gerenciadorDeNFeToolStripMenuItem_Click);
            // 
            // gerenciadorDeNFCeToolStripMenuItem
            // 
            this.gerenciadorDeNFCeToolStripMenuItem.Name = "gerenciadorDeNFCeToolStripMenuItem";
            this.gerenciadorDeNFCeToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.gerenciadorDeNFCeToolStripMenuItem.Text = "Gerenciador de NFCe";
            this.gerenciadorDeNFCeToolStripMenuItem.Click += new System.EventHandler(this.gerenciadorDeNFCeToolStripMenuItem_Click);
            // 
            // romaneioToolStripMenuItem1
            // 
            this.romaneioToolStripMenuItem1.Name = "romaneioToolStripMenuItem1";
            this.romaneioToolStripMenuItem1.Size = new System.Drawing.Size(186, 22);
            this.romaneioToolStripMenuItem1.Text = "Romaneio";
            this.romaneioToolStripMenuItem1.Click += new System.EventHandler(this.romaneioToolStripMenuItem1_Click);
            // 
            // entregaToolStripMenuItem
            // 
            this.entregaToolStripMenuItem.Name = "entregaToolStripMenuItem";
            this.entregaToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.entregaToolStripMenuItem.Text = "Entrega";
            this.entregaToolStripMenuItem.Click += new System.EventHandler(this.entregaToolStripMenuItem_Click);
            // 
            // rELATÒRIOSToolStripMenuItem
            // 
            this.rELATÒRIOSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.préVendaToolStripMenuItem,
            this.comissõesToolStripMenuItem,
            this.romaneioToolStripMenuItem,
            this.notasFiscaisToolStripMenuItem1,
            this.resumoVendasToolStripMenuItem,
            this.movimentaçãoProdutosToolStripMenuItem,
            this.ordemDeServiçoToolStripMenuItem1});
            this.rELATÒRIOSToolStripMenuItem.Name = "rELATÒRIOSToolStripMenuItem";
            this.rELATÒRIOSToolStripMenuItem.Size = new System.Drawing.Size(84, 20);
            this.rELATÒRIOSToolStripMenuItem.Text = "RELATÓRIOS";
            // 
            // préVendaToolStripMenuItem
            // 
            this.préVendaToolStripMenuItem.Name = "préVendaToolStripMenuItem";
            this.préVendaToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.préVendaToolStripMenuItem.Text = "Pré-Venda";
            this.préVendaToolStripMenuItem.Click += new System.EventHandler(this.préVendaToolStripMenuItem_Click);
            // 
            // comissõesToolStripMenuItem
            // 
            this.comissõesToolStripMenuItem.Name = "comissõesToolStripMenuItem";
            this.comissõesToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.comissõesToolStripMenuItem.Text = "Comissões";
            this.comissõesToolStripMenuItem.Click += new System.EventHandler(this.comissõesToolStripMenuItem_Click);
            // 
            // romaneioToolStripMenuItem
            // 
            this.romaneioToolStripMenuItem.Name = "romaneioToolStripMenuItem";
            this.romaneioToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.romaneioToolStripMenuItem.Text = "Romaneio";
            this.romaneioToolStripMenuItem.Click += new System.EventHandler(this.romaneioToolStripMenuItem_Click);
            // 
            // notasFiscaisToolStripMenuItem1
            // 
            this.notasFiscaisToolStripMenuItem1.Name = "notasFiscaisToolStripMenuItem1";
            this.notasFiscaisToolStripMenuItem1.Size = new System.Drawing.Size(213, 22);
            this.notasFiscaisToolStripMenuItem1.Text = "Notas Fiscais";
            this.notasFiscaisToolStripMenuItem1.Click += new System.EventHandler(this.notasFiscaisToolStripMenuItem1_Click);
            // 
            // resumoVendasToolStripMenuItem
            // 
            this.resumoVendasToolStripMenuItem.Name = "resumoVendasToolStripMenuItem";
            this.resumoVendasToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.resumoVendasToolStripMenuItem.Text = "Resumo Vendas";
            this.resumoVendasToolStripMenuItem.Click += new System.EventHandler(this.resumoVendasToolStripMenuItem_Click);
            // 
            // movimentaçãoProdutosToolStripMenuItem
            // 
            this.movimentaçãoProdutosToolStripMenuItem.Name = "movimentaçãoProdutosToolStripMenuItem";
            this.movimentaçãoProdutosToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.movimentaçãoProdutosToolStripMenuItem.Text = "Movimentação - Produtos";
            this.movimentaçãoProdutosToolStripMenuItem.Click += new System.EventHandler(this.movimentaçãoProdutosToolStripMenuItem_Click);
            // 
            // ordemDeServiçoToolStripMenuItem1
            // 
            this.ordemDeServiçoToolStripMenuItem1.Name = "ordemDeServiçoToolStripMenuItem1";
            this.ordemDeServiçoToolStripMenuItem1.Size = new System.Drawing.Size(213, 22);
            this.ordemDeServiçoToolStripMenuItem1.Text = "Ordem de Serviço";
            this.ordemDeServiçoToolStripMenuItem1.Click += new System.EventHandler(this.ordemDeServiçoToolStripMenuItem1_Click);
            // 
            // fERRAMENTASToolStripMenuItem
            // 
            this.fERRAMENTASToolStripMenuItem.Name = "fERRAMENTASToolStripMenuItem";
            this.fERRAMENTASToolStripMenuItem.Size = new System.Drawing.Size(85, 20);
            this.fERRAMENTASToolStripMenuItem.Text = "OPERAÇÕES";
            this.fERRAMENTASToolStripMenuItem.Click += new System.EventHandler(this.fERRAMENTASToolStripMenuItem_Click);
            // 
            // janelasToolStripMenuItem
            // 
            this.janelasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascataToolStripMenuItem,
            this.ladoALadoToolStripMenuItem,
            this.verticalToolStripMenuItem,
            this.fecharTodosToolStripMenuItem,
            this.toolStripMenuItem1});
            this.janelasToolStripMenuItem.Name = "janelasToolStripMenuItem";
            this.janelasToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.janelasToolStripMenuItem.Text = "JANELAS";
            // 
            // cascataToolStripMenuItem
            // 
            this.cascataToolStripMenuItem.Name = "cascataToolStripMenuItem";
            this.cascataToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.cascataToolStripMenuItem.Text = "Cascata";
            this.cascataToolStripMenuItem.Click += new System.EventHandler(this.cascataToolStripMenuItem_Click);
            // 
            // ladoALadoToolStripMenuItem
            // 
            this.ladoALadoToolStripMenuItem.Name = "ladoALadoToolStripMenuItem";
            this.ladoALadoToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.ladoALadoToolStripMenuItem.Text = "Horizontal";
            this.ladoALadoToolStripMenuItem.Click += new System.EventHandler(this.ladoALadoToolStripMenuItem_Click);
            // 
            // verticalToolStripMenuItem
            // 
            this.verticalToolStripMenuItem.Name = "verticalToolStripMenuItem";
            this.verticalToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.verticalToolStripMenuItem.Text = "Vertical";
            this.verticalToolStripMenuItem.Click += new System.EventHandler(this.verticalToolStripMenuItem_Click);
            // 
            // fecharTodosToolStripMenuItem
            // 
            this.fecharTodosToolStripMenuItem.Name = "fecharTodosToolStripMenuItem";
            this.fecharTodosToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.fecharTodosToolStripMenuItem.Text = "Fechar Todos";
            this.fecharTodosToolStripMenuItem.Click += new System.EventHandler(this.fecharTodosToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(140, 6);
            // 
            // sUPORTEToolStripMenuItem
            // 
            this.sUPORTEToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.teamViewerToolStripMenuItem,
            this.anyDeksToolStripMenuItem});
            this.sUPORTEToolStripMenuItem.Name = "sUPORTEToolStripMenuItem";
            this.sUPORTEToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.sUPORTEToolStripMenuItem.Text = "SUPORTE";
            // 
            // teamViewerToolStripMenuItem
            // 
            this.teamViewerToolStripMenuItem.Name = "teamViewerToolStripMenuItem";
            this.teamViewerToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.teamViewerToolStripMenuItem.Text = "TeamViewer";
            this.teamViewerToolStripMenuItem.Click += new System.EventHandler(this.teamViewerToolStripMenuItem_Click);
            // 
            // anyDeksToolStripMenuItem
            // 
            this.anyDeksToolStripMenuItem.Name = "anyDeksToolStripMenuItem";
            this.anyDeksToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.anyDeksToolStripMenuItem.Text = "AnyDesk";
            this.anyDeksToolStripMenuItem.Click += new System.EventHandler(this.anyDeksToolStripMenuItem_Click);
            // 
            // dESLIGARToolStripMenuItem
            // 
            this.dESLIGARToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fazerLogOFFToolStripMenuItem,
            this.sairDoSistemaToolStripMenuItem});
            this.dESLIGARToolStripMenuItem.Name = "dESLIGARToolStripMenuItem";
            this.dESLIGARToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.dESLIGARToolStripMenuItem.Text = "DESLIGAR";
            // 
            // fazerLogOFFToolStripMenuItem
            // 
            this.fazerLogOFFToolStripMenuItem.Name = "fazerLogOFFToolStripMenuItem";
            this.fazerLogOFFToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.fazerLogOFFToolStripMenuItem.Text = "Fazer LogOFF";
            this.fazerLogOFFToolStripMenuItem.Click += new System.EventHandler(this.fazerLogOFFToolStripMenuItem_Click);
            // 
            // sairDoSistemaToolStripMenuItem
            // 
            this.sairDoSistemaToolStripMenuItem.Name = "sairDoSistemaToolStripMenuItem";
            this.sairDoSistemaToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.sairDoSistemaToolStripMenuItem.Text = "Sair do Sistema";
            this.sairDoSistemaToolStripMenuItem.Click += new System.EventHandler(this.sairDoSistemaToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "telaDinheiro01.png");
            this.imageList1.Images.SetKeyName(1, "telaDinheiro03.png");
            // 
            // tool_barra_ferramentas
            // 
            this.tool_barra_ferramentas.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.tool_barra_ferramentas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tool_cliente,
            this.toolStripSeparator1,
            this.tool_contasreceber,
            this.tool_contaspagar,
            this.toolStripButton1,
            this.toolStripSeparator2,
            this.toolStripSeparator3,
            this.tool_logoff,
            this.tool_desligar});
            this.tool_barra_ferramentas.Location = new System.Drawing.Point(0, 24);
            this.tool_barra_ferramentas.Name = "tool_barra_ferramentas";
            this.tool_barra_ferramentas.Size = new System.Drawing.Size(974, 39);
            this.tool_barra_ferramentas.TabIndex = 10;
            this.tool_barra_ferramentas.Text = "toolStrip1";
            // 
            // tool_cliente
            // 
            this.tool_cliente.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_cliente.Image = ((System.Drawing.Image)(resources.GetObject("tool_cliente.Image")));
            this.tool_cliente.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_cliente.Name = "tool_cliente";
            this.tool_cliente.Size = new System.Drawing.Size(36, 36);
            this.tool_cliente.Text = "Clientes";
            this.tool_cliente.Click += new System.EventHandler(this.tool_cliente_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // tool_contasreceber
            // 
            this.tool_contasreceber.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_contasreceber.Image = ((System.Drawing.Image)(resources.GetObject("tool_contasreceber.Image")));
            this.tool_contasreceber.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_contasreceber.Name = "tool_contasreceber";
            this.tool_contasreceber.Size = new System.Drawing.Size(36, 36);
            this.tool_contasreceber.Text = "Pré-Venda";
            this.tool_contasreceber.Click += new System.EventHandler(this.tool_contasreceber_Click);
            // 
            // tool_contaspagar
            // 
            this.tool_contaspagar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_contaspagar.Image = ((System.Drawing.Image)(resources.GetObject("tool_contaspagar.Image")));
            this.tool_contaspagar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_contaspagar.Name = "tool_contaspagar";
            this.tool_contaspagar.Size = new System.Drawing.Size(36, 36);
            this.tool_contaspagar.Text = "Orçamento";
            this.tool_contaspagar.Click += new System.EventHandler(this.tool_contaspagar_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton1.Text = "Ordem de Serviço";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // tool_logoff
            // 
            this.tool_logoff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_logoff.Image = ((System.Drawing.Image)(resources.GetObject("tool_logoff.Image")));
            this.tool_logoff.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_logoff.Name = "tool_logoff";
            this.tool_logoff.Size = new System.Drawing.Size(36, 36);
            this.tool_logoff.Text = "LogOFF";
            this.tool_logoff.Click += new System.EventHandler(this.tool_logoff_Click);
            // 
            // tool_desligar
            // 
            this.tool_desligar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_desligar.Image = ((System.Drawing.Image)(resources.GetObject("tool_desligar.Image")));
            this.tool_desligar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_desligar.Name = "tool_desligar";
            this.tool_desligar.Size = new System.Drawing.Size(36, 36);
            this.tool_desligar.Text = "Sair do Sistema";
            this.tool_desligar.Click += new System.EventHandler(this.tool_desligar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel5,
            this.toolStripStatusLabel6,
            this.toolStripStatusLabel7});
            this.statusStrip1.Location = new System.Drawing.Point(0, 563);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(974, 22);
            this.statusStrip1.TabIndex = 11;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(153, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(153, 17);
            this.toolStripStatusLabel2.Spring = true;
            this.toolStripStatusLabel2.Text = "toolStripStatusLabel2";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(153, 17);
            this.toolStripStatusLabel3.Spring = true;
            this.toolStripStatusLabel3.Text = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(153, 17);
            this.toolStripStatusLabel4.Spring = true;
            this.toolStripStatusLabel4.Text = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel5.Text = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(153, 17);
            this.toolStripStatusLabel6.Spring = true;
            this.toolStripStatusLabel6.Text = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new System.Drawing.Size(76, 17);
            this.toolStripStatusLabel7.Text = "TipoEmissao:";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // FrmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(974, 585);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tool_barra_ferramentas);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmPrincipal";
            this.Text = "Lorbemex PDV";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FrmPrincipal_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPrincipal_FormClosing);
            this.Load += new System.EventHandler(this.FrmPrincipal_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPrincipal_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tool_barra_ferramentas.ResumeLayout(false);
            this.tool_barra_ferramentas.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem cadastroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clientesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movimentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orçamentosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem préVedaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rELATÒRIOSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fERRAMENTASToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem janelasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cascataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ladoALadoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fecharTodosToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dESLIGARToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fazerLogOFFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sairDoSistemaToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStrip tool_barra_ferramentas;
        private System.Windows.Forms.ToolStripButton tool_cliente;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tool_contasreceber;
        private System.Windows.Forms.ToolStripButton tool_contaspagar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tool_logoff;
        private System.Windows.Forms.ToolStripButton tool_desligar;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem notasFiscaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerenciadorDeNFeToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.ToolStripMenuItem préVendaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comissõesToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.ToolStripMenuItem romaneioToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem entregaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem romaneioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sUPORTEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem teamViewerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anyDeksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerenciadorDeNFCeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notasFiscaisToolStripMenuItem1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolStripMenuItem devoluçõesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resumoVendasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ordemDeServiçoToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem movimentaçãoProdutosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ordemDeServiçoToolStripMenuItem1;
    }
}
