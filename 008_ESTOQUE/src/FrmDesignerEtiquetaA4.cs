/*
 * Lets the user pick one of a fixed set of A4 label templates, enter sample product data and open
 * a report preview holding that many sample labels. On load the combo box is filled from the
 * template table. The preview button reads the selected template, then GerarAmostra builds
 * EtiquetaPersonalizada objects through SetColuna, and the list goes, with the template's report
 * file and orientation flag, to RELATORIOS.RelEtiqueta. Each object carries up to one label per
 * column, so the template's column count decides how many sample labels share one object. Field
 * values are read again on every click, and nothing is kept between previews.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using POJOS;

namespace ESTOQUE
{
    /// <summary>
    /// Designer/Preview das etiquetas A4 impressas por ReportViewer (RDLC).
    /// Usa os relatórios Etiqueta1Coluna / 3Colunas / 5Colunas, que são o A4 real.
    /// </summary>
    public class FrmDesignerEtiquetaA4 : Form
    {
        private IContainer components;
        private Label lblModelo;
        private ComboBox cmbModelo;
        private GroupBox gbDados;
        private Label lblEan;
        private TextBox txtEan;
        private Label lblRef;
        private TextBox txtRef;
        private Label lblDesc;
        private TextBox txtDesc;
        private Label lblPreco;
        private TextBox txtPreco;
        private Label lblPrecoNormal;
        private TextBox txtPrecoNormal;
        private Label lblQtdDesc;
        private NumericUpDown numQtdDesc;
        private Label lblPercDesc;
        private NumericUpDown numPercDesc;
        private Label lblQtdEx;
        private NumericUpDown numQtdExemplo;
        private Button btnPreview;
        private Button btnFechar;
        private Label lblInfo;

        /// <summary>
        /// The combo box lists templates in this order. Colunas sets how many column groups
        /// GerarAmostra fills in each object before it starts the next one. Two entries use the
        /// same report file and differ only in their display name, and only the single-column entry
        /// sets the orientation flag.
        /// </summary>
        private readonly TemplateA4[] _templates = new[]
        {
            new TemplateA4("1 COLUNA (105mmX30mm)", "rptEtiqueta1ColunaMod01.rdlc", 1, true),
            new TemplateA4("3 COLUNAS (25,4X66,7mm) - Carta", "rptEtiqueta3ColunasMod01.rdlc", 3, false),
            new TemplateA4("3 COLUNAS (22,4X66,7mm) - A4", "rptEtiqueta3ColunasMod01.rdlc", 3, false),
            new TemplateA4("3 COLUNAS (31,0X63,5mm) - A4", "rptEtiqueta3ColunasMod05.rdlc", 3, false),
            new TemplateA4("3 COLUNAS (25,4X66,7mm) - Carta (Desconto por Quantidade)", "rptEtiqueta3ColunasMod03.rdlc", 3, false),
            new TemplateA4("5 COLUNAS (21,2X38,2mm) - A4", "rptEtiqueta5ColunasMod02.rdlc", 5, false),
            new TemplateA4("5 COLUNAS (21,2X38,2mm) - A4 - Sem CodBarra", "rptEtiqueta5ColunasMod04.rdlc", 5, false),
        };

        public FrmDesignerEtiquetaA4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the form's Load event, which InitializeComponent wires up. The template objects
        /// are added to the combo box as they are, so the preview handler can cast SelectedItem
        /// straight back to TemplateA4.
        /// </summary>
        private void FrmDesignerEtiquetaA4_Load(object sender, EventArgs e)
        {
            foreach (TemplateA4 t in _templates)
            {
                cmbModelo.Items.Add(t);
            }

            if (cmbModelo.Items.Count > 0)
            {
                cmbModelo.SelectedIndex = 1; // 3 colunas 25,4X66,7 mm (Carta)
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            TemplateA4 tpl = cmbModelo.SelectedItem as TemplateA4;
            // SelectedItem is null when nothing is selected, and the as-cast then yields null,
            // which triggers this early warning.
            if (tpl == null)
            {
                MessageBox.Show("Selecione um modelo.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Any exception from building the sample or from the report window is shown in a
            // message box, and the form stays open.
            try
            {
                ArrayList etiquetas = GerarAmostra(tpl.Colunas);
                // The report receives the template's file name, the dataset name "DtsEtiqueta",
                // the filled list and the orientation flag. ShowDialog blocks until the preview is
                // closed.
                RELATORIOS.RelEtiqueta rel = new RELATORIOS.RelEtiqueta(tpl.Rdlc, "DtsEtiqueta", etiquetas, tpl.MudarOrientacao);
                rel.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao gerar a pré-visualização: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Monta a lista de EtiquetaPersonalizada para o template escolhido,
        /// preenchendo as colunas com os dados de exemplo.
        /// </summary>
        private ArrayList GerarAmostra(int colunas)
        {
            // Only digits are kept, so spaces or dashes typed in the EAN are dropped before the
            // length check.
            string ean = SoDigitos(txtEan.Text);
            if (ean.Length > 13)
            {
                // Longer input keeps 13 digits starting at the second one, e.g. the 14 digits
                // 17896038306053 become 7896038306053.
                ean = ean.Substring(1, 13);
            }

            string referencia = txtRef.Text;
            string descricao = txtDesc.Text;
            decimal preco = ParseDecimal(txtPreco.Text);
            decimal precoNormal = ParseDecimal(txtPrecoNormal.Text);
            decimal qtdDesc = numQtdDesc.Value;
            decimal percDesc = numPercDesc.Value;
            int qtd = (int)numQtdExemplo.Value;

            // The promotional price stays 0 unless both the discount quantity and the percent are
            // positive, e.g. price 10.40 with 10% gives 10.40 - 1.04 = 9.36.
            decimal precoPromo = 0;
            if (qtdDesc > 0 && percDesc > 0)
            {
                precoPromo = preco - (preco * percDesc / 100);
            }

            string strEan = "*" + ean + "*";
            string strPreco = "R$ " + preco.ToString("##,##0.00");
            string strPromo = "R$ " + precoPromo.ToString("##,##0.00");
            // With the "####" format a quantity of 0 renders as an empty string, which leaves " A
            // partir de  Un.".
            string strQtd = " A partir de " + qtdDesc.ToString("####") + " Un.";

            ArrayList lista = new ArrayList();
            EtiquetaPersonalizada etq = new EtiquetaPersonalizada();
            // empilha counts the filled columns of the current object. It runs from 1 to colunas
            // and goes back to 0 once the object is added to the list.
            int empilha = 0;

            // Labels fill columns from left to right, e.g. 7 labels on a 3-column template give
            // objects with 3, 3 and 1 filled columns.
            for (int i = 0; i < qtd; i++)
            {
                empilha++;
                SetColuna(etq, empilha, strEan, referencia, descricao, strPreco, strPromo, strQtd);

                if (empilha >= colunas)
                {
                    lista.Add(etq);
                    etq = new EtiquetaPersonalizada();
                    empilha = 0;
                }
            }

            // A partly filled last object is still added. Its other columns keep whatever the
            // EtiquetaPersonalizada constructor leaves in them.
            if (empilha > 0)
            {
                lista.Add(etq);
            }

            return lista;
        }

        /// <summary>
        /// Copies the same sample values into the column group numbered col, and ignores values
        /// outside 1 to 5. Columns 4 and 5 receive only the EAN, reference, description and price,
        /// not the promotional price or the quantity text.
        /// </summary>
        private static void SetColuna(EtiquetaPersonalizada etq, int col, string ean, string referencia,
            string descricao, string preco, string promo, string qtd)
        {
            switch (col)
            {
                case 1:
                    etq.ean_principal_coluna1 = ean;
                    etq.referencia_coluna1 = referencia;
                    etq.nome_produto_coluna1 = descricao;
                    etq.PrecoVenda_coluna1 = preco;
                    etq.Preco_Promocao_coluna1 = promo;
                    etq.Quantidade_coluna1 = qtd;
                    break;
                case 2:
                    etq.ean_principal_coluna2 = ean;
                    etq.referencia_coluna2 = referencia;
                    etq.nome_produto_coluna2 = descricao;
                    etq.PrecoVenda_coluna2 = preco;
                    etq.Preco_Promocao_coluna2 = promo;
                    etq.Quantidade_coluna2 = qtd;
                    break;
                case 3:
                    etq.ean_principal_coluna3 = ean;
                    etq.referencia_coluna3 = referencia;
                    etq.nome_produto_coluna3 = descricao;
                    etq.PrecoVenda_coluna3 = preco;
                    etq.Preco_Promocao_coluna3 = promo;
                    etq.Quantidade_coluna3 = qtd;
                    break;
                case 4:
                    etq.ean_principal_coluna4 = ean;
                    etq.referencia_coluna4 = referencia;
                    etq.nome_produto_coluna4 = descricao;
                    etq.PrecoVenda_coluna4 = preco;
                    break;
                case 5:
                    etq.ean_principal_coluna5 = ean;
                    etq.referencia_coluna5 = referencia;
                    etq.nome_produto_coluna5 = descricao;
                    etq.PrecoVenda_coluna5 = preco;
                    break;
            }
        }

        /// <summary>
        /// Returns an empty string for null or digit-free input. char.IsDigit also accepts Unicode
        /// decimal digits from other scripts.
        /// </summary>
        private static string SoDigitos(string s)
        {
            StringBuilder sb = new StringBuilder();
            string src = s ?? "";
            for (int i = 0; i < src.Length; i++)
            {
                char c = src[i];
                if (char.IsDigit(c))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// TryParse uses the current culture, so the default "10,40" is read as ten and forty cents
        /// only where the comma is the decimal separator. Text that does not parse becomes 0.
        /// </summary>
        private static decimal ParseDecimal(string s)
        {
            decimal v;
            return decimal.TryParse(s, out v) ? v : 0;
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Disposes the container only when called through Dispose rather than from a finalizer,
        /// then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in code and sets the sample defaults: EAN, reference, description and
        /// prices, a discount quantity from 0 to 999, a percent from 0 to 100, and 1 to 200 labels
        /// with 6 preselected.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblModelo = new Label();
            this.cmbModelo = new ComboBox();
            this.gbDados = new GroupBox();
            this.lblEan = new Label();
            this.txtEan = new TextBox();
            this.lblRef = new Label();
            this.txtRef = new TextBox();
            this.lblDesc = new Label();
            this.txtDesc = new TextBox();
            this.lblPreco = new Label();
            this.txtPreco = new TextBox();
            this.lblPrecoNormal = new Label();
            this.txtPrecoNormal = new TextBox();
            this.lblQtdDesc = new Label();
            this.numQtdDesc = new NumericUpDown();
            this.lblPercDesc = new Label();
            this.numPercDesc = new NumericUpDown();
            this.lblQtdEx = new Label();
            this.numQtdExemplo = new NumericUpDown();
            this.btnPreview = new Button();
            this.btnFechar = new Button();
            this.lblInfo = new Label();
            this.gbDados.SuspendLayout();
            ((ISupportInitialize)this.numQtdDesc).BeginInit();
            ((ISupportInitialize)this.numPercDesc).BeginInit();
            ((ISupportInitialize)this.numQtdExemplo).BeginInit();
            this.SuspendLayout();

            // lblModelo
            this.lblModelo.AutoSize = true;
            this.lblModelo.Location = new Point(16, 18);
            this.lblModelo.Name = "lblModelo";
            this.lblModelo.Size = new System.Drawing.Size(73, 13);
            this.lblModelo.Text = "Modelo (A4):";

            // cmbModelo
            this.cmbModelo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbModelo.Location = new Point(95, 15);
            this.cmbModelo.Name = "cmbModelo";
            this.cmbModelo.Size = new System.Drawing.Size(515, 21);
            this.cmbModelo.TabIndex = 0;

            // gbDados
            this.gbDados.Controls.Add(this.lblEan);
            this.gbDados.Controls.Add(this.txtEan);
            this.gbDados.Controls.Add(this.lblRef);
            this.gbDados.Controls.Add(this.txtRef);
            this.gbDados.Controls.Add(this.lblDesc);
            this.gbDados.Controls.Add(this.txtDesc);
            this.gbDados.Controls.Add(this.lblPreco);
            this.gbDados.Controls.Add(this.txtPreco);
            this.gbDados.Controls.Add(this.lblPrecoNormal);
            this.gbDados.Controls.Add(this.txtPrecoNormal);
            this.gbDados.Controls.Add(this.lblQtdDesc);
            this.gbDados.Controls.Add(this.numQtdDesc);
            this.gbDados.Controls.Add(this.lblPercDesc);
            this.gbDados.Controls.Add(this.numPercDesc);
            this.gbDados.Controls.Add(this.lblQtdEx);
            this.gbDados.Controls.Add(this.numQtdExemplo);
            this.gbDados.Location = new Point(16, 50);
            this.gbDados.Name = "gbDados";
            this.gbDados.Size = new System.Drawing.Size(600, 205);
            this.gbDados.TabIndex = 1;
            this.gbDados.Text = "Dados de exemplo";
            this.gbDados.TabStop = false;

            // lblEan
            this.lblEan.AutoSize = true;
            this.lblEan.Location = new Point(16, 31);
            this.lblEan.Name = "lblEan";
            this.lblEan.Size = new System.Drawing.Size(32, 13);
            this.lblEan.Text = "EAN:";
            // txtEan
            this.txtEan.Location = new Point(120, 28);
            this.txtEan.Name = "txtEan";
            this.txtEan.Size = new System.Drawing.Size(160, 20);
            this.txtEan.TabIndex = 0;
            this.txtEan.Text = "7896038306053";

            // lblRef
            this.lblRef.AutoSize = true;
            this.lblRef.Location = new Point(300, 31);
            this.lblRef.Name = "lblRef";
            this.lblRef.Size = new System.Drawing.Size(66, 13);
            this.lblRef.Text = "Referência:";
            // txtRef
            this.txtRef.Location = new Point(372, 28);
            this.txtRef.Name = "txtRef";
            this.txtRef.Size = new System.Drawing.Size(120, 20);
            this.txtRef.TabIndex = 1;
            this.txtRef.Text = "029392";

            // lblDesc
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new Point(16, 63);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(58, 13);
            this.lblDesc.Text = "Descrição:";
            // txtDesc
            this.txtDesc.Location = new Point(120, 60);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(372, 20);
            this.txtDesc.TabIndex = 2;
            this.txtDesc.Text = "NOME DO PRODUTO TESTE 500G";

            // lblPreco
            this.lblPreco.AutoSize = true;
            this.lblPreco.Location = new Point(16, 95);
            this.lblPreco.Name = "lblPreco";
            this.lblPreco.Size = new System.Drawing.Size(70, 13);
            this.lblPreco.Text = "Preço venda:";
            // txtPreco
            this.txtPreco.Location = new Point(120, 92);
            this.txtPreco.Name = "txtPreco";
            this.txtPreco.Size = new System.Drawing.Size(100, 20);
            this.txtPreco.TabIndex = 3;
            this.txtPreco.Text = "10,40";

            // lblPrecoNormal
            this.lblPrecoNormal.AutoSize = true;
            this.lblPrecoNormal.Location = new Point(300, 95);
            this.lblPrecoNormal.Name = "lblPrecoNormal";
            this.lblPrecoNormal.Size = new System.Drawing.Size(74, 13);
            this.lblPrecoNormal.Text = "Preço normal:";
            // txtPrecoNormal
            this.txtPrecoNormal.Location = new Point(392, 92);
            this.txtPrecoNormal.Name = "txtPrecoNormal";
            this.txtPrecoNormal.Size = new System.Drawing.Size(100, 20);
            this.txtPrecoNormal.TabIndex = 4;
            this.txtPrecoNormal.Text = "12,90";

            // lblQtdDesc
            this.lblQtdDesc.AutoSize = true;
            this.lblQtdDesc.Location = new Point(16, 127);
            this.lblQtdDesc.Name = "lblQtdDesc";
            this.lblQtdDesc.Size = new System.Drawing.Size(98, 13);
            this.lblQtdDesc.Text = "Qtde p/ desconto:";
            // numQtdDesc
            this.numQtdDesc.Location = new Point(120, 125);
            this.numQtdDesc.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numQtdDesc.Name = "numQtdDesc";
            this.numQtdDesc.Size = new System.Drawing.Size(80, 20);
            this.numQtdDesc.TabIndex = 5;

            // lblPercDesc
            this.lblPercDesc.AutoSize = true;
            this.lblPercDesc.Location = new Point(300, 127);
            this.lblPercDesc.Name = "lblPercDesc";
            this.lblPercDesc.Size = new System.Drawing.Size(70, 13);
            this.lblPercDesc.Text = "% desconto:";
            // numPercDesc
            this.numPercDesc.Location = new Point(392, 125);
            this.numPercDesc.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numPercDesc.Name = "numPercDesc";
            this.numPercDesc.Size = new System.Drawing.Size(80, 20);
            this.numPercDesc.TabIndex = 6;

            // lblQtdEx
            this.lblQtdEx.AutoSize = true;
            this.lblQtdEx.Location = new Point(16, 162);
            this.lblQtdEx.Name = "lblQtdEx";
            this.lblQtdEx.Size = new System.Drawing.Size(101, 13);
            this.lblQtdEx.Text = "Qtde de etiquetas:";
            // numQtdExemplo
            this.numQtdExemplo.Location = new Point(120, 160);
            this.numQtdExemplo.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numQtdExemplo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numQtdExemplo.Name = "numQtdExemplo";
            this.numQtdExemplo.Size = new System.Drawing.Size(80, 20);
            this.numQtdExemplo.TabIndex = 7;
            this.numQtdExemplo.Value = new decimal(new int[] { 6, 0, 0, 0 });

            // btnPreview
            this.btnPreview.Location = new Point(16, 270);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new Size(240, 34);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "Pré-visualizar (ReportViewer)";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);

            // btnFechar
            this.btnFechar.Location = new Point(526, 270);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new Size(90, 34);
            this.btnFechar.TabIndex = 3;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseVisualStyleBackColor = true;
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);

            // lblInfo
            this.lblInfo.Location = new Point(16, 320);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(600, 90);
            this.lblInfo.TabIndex = 4;
            this.lblInfo.Text = "Estas etiquetas A4 usam os relatórios RDLC (ReportViewer). Para alterar o layout visual (posições, fontes, bordas), edite o arquivo .rdlc correspondente no Visual Studio. Aqui você escolhe o template, ajusta os dados de exemplo e visualiza/imprime pelo ReportViewer.";

            // Form
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(634, 420);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.gbDados);
            this.Controls.Add(this.cmbModelo);
            this.Controls.Add(this.lblModelo);
            this.Name = "FrmDesignerEtiquetaA4";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Etiquetas A4 (ReportViewer)";
            this.Load += new System.EventHandler(this.FrmDesignerEtiquetaA4_Load);
            this.gbDados.ResumeLayout(false);
            this.gbDados.PerformLayout();
            ((ISupportInitialize)this.numQtdDesc).EndInit();
            ((ISupportInitialize)this.numPercDesc).EndInit();
            ((ISupportInitialize)this.numQtdExemplo).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One template entry. ToString returns Nome because a combo box with no DisplayMember
        /// shows its items through ToString.
        /// </summary>
        private class TemplateA4
        {
            public string Nome;
            public string Rdlc;
            public int Colunas;
            public bool MudarOrientacao;

            public TemplateA4(string nome, string rdlc, int colunas, bool orient)
            {
                Nome = nome;
                Rdlc = rdlc;
                Colunas = colunas;
                MudarOrientacao = orient;
            }

            public override string ToString()
            {
                return Nome;
            }
        }
    }
}
