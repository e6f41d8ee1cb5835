/*
 * Lists stock lots for the current company that either expired within the last N days or expire
 * within the next N days, with optional section, group and stock-location filters. Loading the
 * form fills the date fields and the three combos. The report click picks comparison operators and
 * a boundary date from the radio choice and day count, then appends retornaFiltro's clauses.
 * CarregaDados then loads the rows and sets each day count before the report opens. Filtro is
 * shared state: the click resets it and retornaFiltro appends to it, so the reset must come first.
 */
using FORMSPADRAO;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ESTOQUE
{
    public class FrmRelatorioProdutoValidade2 : FrmFiltroRelatorioPeriodo
    {
        System.ComponentModel.IContainer components = null;
        string Filtro = "";


        public FrmRelatorioProdutoValidade2()
        {
            InitializeComponent();
        }

        private void FrmRelatorioProdutoValidade2_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Text = UTEIS.UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UTEIS.UteisForms.DataServidor().ToString();

            carregaCombo();
        }

        /// <summary>
        /// Returns extra AND clauses for each combo whose text is not empty and adds a matching
        /// caption line to Filtro. A blank combo adds nothing. The clauses use aliases P and v, so
        /// they only fit after the WHERE built in btnAuditoria_Click.
        /// </summary>
        private string retornaFiltro()
        {
            string SQL = "";

            if (ctl_secao_id.Text != "")
            {
                SQL = SQL + " AND P.secao_id  = " + ctl_secao_id.SelectedValue.ToString(); ;
                Filtro = Filtro + "Seção : " + ctl_secao_id.Text + "\n";
            }

            if (ctl_grupo_id.Text != "")
            {
                SQL = SQL + " AND P.grupo_id = " + ctl_grupo_id.SelectedValue.ToString();
                Filtro = Filtro + "Grupo : " + ctl_grupo_id.Text + "\n";
            }

            if (txtLocalEstoque.Text != "")
            {
                SQL = SQL + " AND v.local_estoque_id = " + txtLocalEstoque.SelectedValue.ToString();
                Filtro = Filtro + "Local de Estoque : " + txtLocalEstoque.Text + "\n";
            }


            return SQL;
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                string tipo = "";
                int qt_dias = 0;
                string sinal1 = "";
                string sinal2 = "";
                DateTime menos_dias = new DateTime();
                

                // For expired lots, N is negated so the boundary is today minus N, and dates must
                // lie between that boundary and today inclusive. For lots still to expire, dates
                // must be after today and no later than today plus N. With the default N of 0, "A
                // vencer" matches nothing and "Vencidos" only today's lots. Non-numeric text makes
                // Convert.ToInt32 throw, which the catch below shows.
                if (ctl_vencidos.Checked)
                {
                    tipo = "VENCIDOS";
                    qt_dias = Convert.ToInt32(ctl_qte_dias.Text) * -1;

                    menos_dias = UTEIS.UteisForms.DataServidor().AddDays(qt_dias);

                    sinal1 = "<=";
                    sinal2 = ">=";
                }
                else
                {
                    tipo = "A VENCER ";
                    
                    qt_dias = Convert.ToInt32(ctl_qte_dias.Text);
                    menos_dias = UTEIS.UteisForms.DataServidor().AddDays(qt_dias);

                    sinal1 = ">";
                    sinal2 = "<=";
                }

                // Reset before retornaFiltro runs on the query below, which appends to this
                // caption.
                Filtro = "";
                Filtro = "Produtos  : " + tipo + "\n";
                Filtro = Filtro + "Qte. de Dias: " + ctl_qte_dias.Text + "\n";

                // Balance is entries minus exits per EAN, name and validity date. Both dates are
                // sent as short date strings, so only the day part counts.
                string Sql = "SELECT  p.ean_principal, p.nome_produto, v.data_validade , SUM(v.quantidade_entrada) - SUM(v.quantidade_saida) as saldo  FROM produto P(NOLOCK) " +
                 "  INNER JOIN produto_validade V (NOLOCK) " + " ON P.produto_id = V.produto_id " +
                 " WHERE V.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                 " and V.data_validade " + sinal1 + " '" + UTEIS.UteisForms.DataServidor().ToShortDateString() + "'  and V.data_validade " + sinal2 + " '" + menos_dias.ToShortDateString() + "' ";

                // The HAVING clause drops lots whose balance is zero or negative.
                Sql = Sql + retornaFiltro() + " GROUP BY p.ean_principal, p.nome_produto, v.data_validade " +
                    " HAVING SUM(v.quantidade_entrada) - SUM(v.quantidade_saida) > 0 " +
                    " order by v.data_validade ";

                ArrayList dados = null;

                dados = CarregaDados(Sql);

                // Null means CarregaDados has already shown its error.
                if (dados != null)
                {
                    RELATORIOS.RelPadrao tela = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, dados, "rptProdutoValidade.rdlc", "DtsProduto", Filtro, "");
                    tela.ShowDialog();
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            
        }

        /// <summary>
        /// Fills section, group and the company's stock locations from lookup queries. Each combo's
        /// field takes the helper's return value. Each is left unselected, so by default
        /// retornaFiltro adds no clause.
        /// </summary>
        private void carregaCombo()
        {

            try
            {
                ctl_secao_id = UTEIS.UteisForms.carregaCombo(" SELECT secao_id , nome_secao   FROM secao (NOLOCK) ", ctl_secao_id, "secao_id", "nome_secao");
                this.ctl_secao_id.SelectedIndex = -1;

                ctl_grupo_id = UTEIS.UteisForms.carregaCombo(" SELECT grupo_id , nome_grupo   FROM grupo (NOLOCK) ", ctl_grupo_id, "grupo_id", "nome_grupo");
                this.ctl_grupo_id.SelectedIndex = -1;

                this.txtLocalEstoque = UTEIS.UteisForms.carregaCombo(" SELECT local_estoque_id , nome  FROM local_estoque (NOLOCK) WHERE empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString(), this.txtLocalEstoque, "local_estoque_id", "nome");
                this.txtLocalEstoque.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Same flow as a plain read, but through the validity DAO. It returns null after showing
        /// the message on failure.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {

                DB.ConexaoSql cone = new DB.ConexaoSql();
                using (SqlConnection myConnection = cone.Open())
                {
                    DAO.ProdutoValidadeDAO dao = new DAO.ProdutoValidadeDAO(myConnection);
                    ArrayList dados = new ArrayList();

                    foreach (POJOS.ProdutoValidade p in dao.RelatorioValidade(Sql))
                    {
                        TimeSpan ts;
                        DateTime ValidadeIncompleta;

                        // Today is cut to its date part so counts are whole days. An expired lot
                        // dated three days ago gives 3, and one due in five days gives 5, so both
                        // branches give positive counts for rows the query allows.
                        if (this.ctl_vencidos.Checked)
                        {
                            ValidadeIncompleta = UTEIS.UteisForms.DataServidor();
                            ValidadeIncompleta = Convert.ToDateTime(ValidadeIncompleta.ToShortDateString());
                            ts = ValidadeIncompleta.Subtract(Convert.ToDateTime(p.data_validade));
                            p.qte_dias = Convert.ToInt32(ts.TotalDays);

                        }
                        else
                        {
                            ValidadeIncompleta = Convert.ToDateTime(p.data_validade);
                            ts = ValidadeIncompleta.Subtract(Convert.ToDateTime(UTEIS.UteisForms.DataServidor().ToShortDateString()));
                            p.qte_dias = Convert.ToInt32(ts.TotalDays);
                        }
                        
                        dados.Add(p);
                    }

                    cone.Close();

                    return dados;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }

        }



        /// <summary>
        /// Enter moves focus forward, Shift+Enter moves it back, and Escape closes the form.
        /// </summary>
        private void FrmRelatorioProdutoValidade2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// Clearing the selection empties the combo text, so the location clause is left out.
        /// </summary>
        private void btnLimpaLocalEstoque_Click(object sender, EventArgs e)
        {
            this.txtLocalEstoque.SelectedIndex = -1;
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Both radio buttons share groupBox1, so checking one clears the other. The code reads
        /// only ctl_vencidos.
        /// </summary>
        private System.Windows.Forms.RadioButton ctl_avencer;
        private System.Windows.Forms.RadioButton ctl_vencidos;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ctl_qte_dias;
        private System.Windows.Forms.Label labelLocalEstoque;
        private System.Windows.Forms.Button btnLimpaLocalEstoque;
        private System.Windows.Forms.ComboBox txtLocalEstoque;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblSecao;
        private System.Windows.Forms.ComboBox ctl_grupo_id;
        private System.Windows.Forms.ComboBox ctl_secao_id;


        /// <summary>
        /// Hides the inherited groupBox2, checks "A vencer" by default and starts the day count at
        /// "0".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRelatorioProdutoValidade2));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_avencer = new System.Windows.Forms.RadioButton();
            this.ctl_vencidos = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_qte_dias = new System.Windows.Forms.TextBox();
            this.labelLocalEstoque = new System.Windows.Forms.Label();
            this.btnLimpaLocalEstoque = new System.Windows.Forms.Button();
            this.txtLocalEstoque = new System.Windows.Forms.ComboBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lblSecao = new System.Windows.Forms.Label();
            this.ctl_grupo_id = new System.Windows.Forms.ComboBox();
            this.ctl_secao_id = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 189);
            this.panel1.Size = new System.Drawing.Size(555, 53);
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(388, 12);
            this.groupBox2.Size = new System.Drawing.Size(177, 48);
            this.groupBox2.Visible = false;
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(459, 9);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_avencer);
            this.groupBox1.Controls.Add(this.ctl_vencidos);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 68);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtros";
            // 
            // ctl_avencer
            // 
            this.ctl_avencer.AutoSize = true;
            this.ctl_avencer.Checked = true;
            this.ctl_avencer.Location = new System.Drawing.Point(20, 42);
            this.ctl_avencer.Name = "ctl_avencer";
            this.ctl_avencer.Size = new System.Drawing.Size(113, 17);
            this.ctl_avencer.TabIndex = 18;
            this.ctl_avencer.TabStop = true;
            this.ctl_avencer.Text = "Produtos a Vencer";
            this.ctl_avencer.UseVisualStyleBackColor = true;
            // 
            // ctl_vencidos
            // 
            this.ctl_vencidos.AutoSize = true;
            this.ctl_vencidos.Location = new System.Drawing.Point(20, 19);
            this.ctl_vencidos.Name = "ctl_vencidos";
            this.ctl_vencidos.Size = new System.Drawing.Size(114, 17);
            this.ctl_vencidos.TabIndex = 17;
            this.ctl_vencidos.Text = "Produtos Vencidos";
            this.ctl_vencidos.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(231, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Qte Dias:";
            // 
            // ctl_qte_dias
            // 
            this.ctl_qte_dias.Location = new System.Drawing.Point(303, 28);
            this.ctl_qte_dias.Name = "ctl_qte_dias";
            this.ctl_qte_dias.Size = new System.Drawing.Size(65, 20);
            this.ctl_qte_dias.TabIndex = 18;
            this.ctl_qte_dias.Text = "0";
            this.ctl_qte_dias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelLocalEstoque
            // 
            this.labelLocalEstoque.AutoSize = true;
            this.labelLocalEstoque.Location = new System.Drawing.Point(29, 96);
            this.labelLocalEstoque.Name = "labelLocalEstoque";
            this.labelLocalEstoque.Size = new System.Drawing.Size(75, 13);
            this.labelLocalEstoque.TabIndex = 1630;
            this.labelLocalEstoque.Text = "Local Estoque";
            this.labelLocalEstoque.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnLimpaLocalEstoque
            // 
            this.btnLimpaLocalEstoque.Image = ((System.Drawing.Image)(resources.GetObject("btnLimpaLocalEstoque.Image")));
            this.btnLimpaLocalEstoque.Location = new System.Drawing.Point(528, 91);
            this.btnLimpaLocalEstoque.Name = "btnLimpaLocalEstoque";
            this.btnLimpaLocalEstoque.Size = new System.Drawing.Size(30, 23);
            this.btnLimpaLocalEstoque.TabIndex = 1629;
            this.btnLimpaLocalEstoque.UseVisualStyleBackColor = true;
            this.btnLimpaLocalEstoque.Click += new System.EventHandler(this.btnLimpaLocalEstoque_Click);
            // 
            // txtLocalEstoque
            // 
            this.txtLocalEstoque.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtLocalEstoque.FormattingEnabled = true;
            this.txtLocalEstoque.Location = new System.Drawing.Point(114, 93);
            this.txtLocalEstoque.Name = "txtLocalEstoque";
            this.txtLocalEstoque.Size = new System.Drawing.Size(408, 21);
            this.txtLocalEstoque.TabIndex = 1628;
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(528, 141);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 1634;
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(528, 120);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 1633;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(68, 146);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 13);
            this.label5.TabIndex = 1632;
            this.label5.Text = "Grupo";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSecao
            // 
            this.lblSecao.AutoSize = true;
            this.lblSecao.Location = new System.Drawing.Point(66, 124);
            this.lblSecao.Name = "lblSecao";
            this.lblSecao.Size = new System.Drawing.Size(38, 13);
            this.lblSecao.TabIndex = 1631;
            this.lblSecao.Text = "Seção";
            this.lblSecao.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctl_grupo_id
            // 
            this.ctl_grupo_id.FormattingEnabled = true;
            this.ctl_grupo_id.Location = new System.Drawing.Point(114, 142);
            this.ctl_grupo_id.Name = "ctl_grupo_id";
            this.ctl_grupo_id.Size = new System.Drawing.Size(408, 21);
            this.ctl_grupo_id.TabIndex = 1636;
            // 
            // ctl_secao_id
            // 
            this.ctl_secao_id.FormattingEnabled = true;
            this.ctl_secao_id.Location = new System.Drawing.Point(114, 120);
            this.ctl_secao_id.Name = "ctl_secao_id";
            this.ctl_secao_id.Size = new System.Drawing.Size(408, 21);
            this.ctl_secao_id.TabIndex = 1635;
            // 
            // FrmRelatorioProdutoValidade2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(577, 245);
            this.Controls.Add(this.ctl_grupo_id);
            this.Controls.Add(this.ctl_secao_id);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblSecao);
            this.Controls.Add(this.labelLocalEstoque);
            this.Controls.Add(this.btnLimpaLocalEstoque);
            this.Controls.Add(this.txtLocalEstoque);
            this.Controls.Add(this.ctl_qte_dias);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmRelatorioProdutoValidade2";
            this.Text = "Produtos - Validade";
            this.Load += new System.EventHandler(this.FrmRelatorioProdutoValidade2_Load);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.ctl_qte_dias, 0);
            this.Controls.SetChildIndex(this.txtLocalEstoque, 0);
            this.Controls.SetChildIndex(this.btnLimpaLocalEstoque, 0);
            this.Controls.SetChildIndex(this.labelLocalEstoque, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lblSecao, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.button2, 0);
            this.Controls.SetChildIndex(this.button3, 0);
            this.Controls.SetChildIndex(this.ctl_secao_id, 0);
            this.Controls.SetChildIndex(this.ctl_grupo_id, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

}
