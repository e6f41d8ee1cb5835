/*
 * Summarises the company's finalized purchase invoices in a date range. The grouping is by CFOP,
 * by CST, or by CST, CFOP and ICMS credit rate, depending on the checked radio button.
 * btnAuditoria_Click validates both dates, builds all three queries and hands only the chosen one
 * to its matching loader. The loader turns the DAO objects into an ArrayList for the RelPadrao
 * viewer, paired with the matching report file. The form previews keys, so Enter moves between
 * fields and Escape closes it.
 */
using DAO;
using DB;
using FORMSPADRAO;
using RELATORIOS;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public class FrmComprasCfopCst : FrmFiltroRelatorioPeriodo
    {
        private IContainer components = null;
        private GroupBox groupBox1;
        private RadioButton ctl_cfop;
        private RadioButton ctl_cst;

        /// <summary>
        /// Report header text; it holds only the date range.
        /// </summary>
        private string Filtro = "";
        private RadioButton ctl_todos;

        public FrmComprasCfopCst()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both period boxes start with the server date from UteisForms.DataServidor.
        /// </summary>
        private void FrmComprasCfopCst_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
        }

        /// <summary>
        /// Dates are checked in order, and the first invalid one stops with a message. Exceptions
        /// the loaders do not catch are rethrown unchanged to the caller.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);                  
                   return;
                }

                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);                  
                   return;
                }

                Filtro = "";
			    Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
                       

                // For each item: quantity times supplier cost, plus ICMS ST unless the invoice
                // flags it as not included, minus discount. Relieved ICMS is subtracted when the
                // invoice says to deduct it. Then IPI is added, plus freight and expenses unless
                // flagged as not included, plus insurance and FCP ST. Each item total is rounded
                // to 2 places and summed. Example: 2 at 10.00 with 1.00 ST, 2.00 discount, 1.50
                // IPI and 3.00 freight gives 23.50. Only invoices with status_nf_entrada 'F' for
                // the current company and period count.
                string strSqlCfop = " SELECT II.cfop  ,  Sum(ROUND(((II.quantidade * II.preco_custo_fornecedor) + (case  E.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else II.valor_icms_st end) "
                             + "  -(II.valor_desconto) - (case  E.descontar_icms_desonerado when 'S' THEN II.valor_icms_desonerado else 0 end) ) + "
                             + "   II.valor_ipi + (case  E.frete_naoincluso_nf when 'S' THEN 0 else II.valor_frete end) " 
                             + "  +   (case  E.despesa_naoincluso_nf when 'S' THEN 0 else II.valor_despesas end) + II.valor_seguro + II.VALOR_FCP_ST, 2 ))"
                             + " AS valor_nf,                   SUM(II.base_calc_icms) AS base_icms, SUM(II.valor_icms) AS valor_icms,                  SUM(II.base_cofins)AS base_cofins, SUM(II.valor_pis) AS valor_pis,                  SUM(II.valor_cofins) AS valor_cofins "
                             + "  FROM nf_entrada E(NOLOCK)                   INNER JOIN nf_entrada_itens II(NOLOCK) ON(II.nf_entrada_id = E.nf_entrada_id) "
                             + " WHERE E.empresaid = " + UteisEmpresa.IdEmpresa  + " AND E.status_nf_entrada = 'F' AND  e.data_entrada BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "' "
                             + "GROUP BY II.cfop ";

                // Same totals and filters as the CFOP query, grouped by CST instead.
                string strSqlCst = " SELECT II.cst  , Sum(ROUND(((II.quantidade * II.preco_custo_fornecedor) + (case  E.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else II.valor_icms_st end) "
                             + "  -(II.valor_desconto) - (case  E.descontar_icms_desonerado when 'S' THEN II.valor_icms_desonerado else 0 end) ) + "
                             + "   II.valor_ipi + (case  E.frete_naoincluso_nf when 'S' THEN 0 else II.valor_frete end) "
                             + "  +   (case  E.despesa_naoincluso_nf when 'S' THEN 0 else II.valor_despesas end) + II.valor_seguro + II.VALOR_FCP_ST, 2 ))"
                             + " AS valor_nf,                     SUM(II.base_calc_icms)AS base_icms, SUM(II.valor_icms) AS valor_icms, "
                             +"                   SUM(II.base_cofins)AS base_cofins, SUM(II.valor_pis) AS valor_pis,                  SUM(II.valor_cofins) AS valor_cofins "
                             + "  FROM nf_entrada E(NOLOCK)                   INNER JOIN nf_entrada_itens II(NOLOCK) ON(II.nf_entrada_id = E.nf_entrada_id) "
                             + " WHERE E.empresaid = " + UteisEmpresa.IdEmpresa  + " AND E.status_nf_entrada = 'F' AND  e.data_entrada BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "' "
                             + "GROUP BY II.cst ";

                // Same totals and filters, grouped by CST, CFOP and ICMS credit rate together, so
                // one CFOP can span several rows.
                string strSqlTodos = " SELECT II.cst , II.cfop , II.aliquota_icms_credito , Sum(ROUND(((II.quantidade * II.preco_custo_fornecedor) + (case  E.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else II.valor_icms_st end) "
                             + "  -(II.valor_desconto) - (case  E.descontar_icms_desonerado when 'S' THEN II.valor_icms_desonerado else 0 end) ) + "
                             + "   II.valor_ipi + (case  E.frete_naoincluso_nf when 'S' THEN 0 else II.valor_frete end) "
                             + "  +   (case  E.despesa_naoincluso_nf when 'S' THEN 0 else II.valor_despesas end) + II.valor_seguro + II.VALOR_FCP_ST, 2 ))"
                             + " AS valor_nf,    SUM(II.base_calc_icms)AS base_icms, SUM(II.valor_icms) AS valor_icms, "
                             + "  SUM(II.base_cofins)AS base_cofins, SUM(II.valor_pis)AS valor_pis, "
                             + " SUM(II.valor_cofins) AS valor_cofins "
                             + "  FROM nf_entrada E(NOLOCK) "
                             + " INNER JOIN nf_entrada_itens II(NOLOCK) ON(II.nf_entrada_id = E.nf_entrada_id) "
                             + " WHERE E.empresaid = " + UteisEmpresa.IdEmpresa + " AND E.status_nf_entrada = 'F' AND  e.data_entrada BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "' "
                             + " GROUP BY II.cst, II.cfop, II.aliquota_icms_credito ";
              
                 
                // The radio buttons share groupBox1, so at most one is checked, and it picks both
                // the loader and the .rdlc file; CFOP starts checked. A null result means the
                // loader already showed its error, so no report opens.
                ArrayList compras = null;
                String rel = "";
                if (ctl_cfop.Checked)
                {
                    compras = this.CarregaDados(strSqlCfop);
                    rel = "rptComprasCfop.rdlc";
                }

                if (ctl_cst.Checked)
                {
                    compras = this.CarregaDadosCst(strSqlCst);
                    rel = "rptComprasCst.rdlc";
                }

                if (ctl_todos.Checked)
                {
                    compras = this.CarregaDadosTodos(strSqlTodos);
                    rel = "rptComprasCstCfopAliquota.rdlc";
                }
                if (compras != null)
                {
                    RelPadrao frmRel = new RelPadrao(UteisEmpresa.DadosEmpresa, compras, rel, "DtsCompras", Filtro, "");
                    frmRel.ShowDialog();
                }
                   
                
            }
            catch (Exception)
            {
                
                throw;
            }

        }

        /// <summary>
        /// Runs the query through NfEntradaDAO.RelComprasCstCfopAliquota and copies each NfEntrada
        /// into an ArrayList. Errors are shown in a message box and returned as null; the
        /// connection is closed explicitly and also disposed by the using block.
        /// </summary>
        private ArrayList CarregaDadosTodos(String Sql)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();

                using (SqlConnection conn = conexao.Open())
                {

                    NfEntradaDAO objdao = new NfEntradaDAO(conn);
                    ArrayList lista = new ArrayList();

                    foreach (POJOS.NfEntrada objeto in objdao.RelComprasCstCfopAliquota(Sql))
                    {
                        lista.Add(objeto);
                    }

                    conexao.Close();
                    return lista;

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same pattern as CarregaDadosTodos, reading rows with NfEntradaDAO.RelComprasCst.
        /// </summary>
        private ArrayList CarregaDadosCst(String Sql)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();

                using (SqlConnection conn = conexao.Open())
                {

                    NfEntradaDAO objdao = new NfEntradaDAO(conn);
                    ArrayList lista = new ArrayList();

                    foreach (POJOS.NfEntrada objeto in objdao.RelComprasCst(Sql))
                    {
                        lista.Add(objeto);
                    }

                    conexao.Close();
                    return lista;

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same pattern again, reading CFOP rows with NfEntradaDAO.RelComprasCfop.
        /// </summary>
        private ArrayList CarregaDados(String Sql)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();

                using (SqlConnection conn = conexao.Open())
                {

                    NfEntradaDAO objdao = new NfEntradaDAO(conn);
                    ArrayList lista = new ArrayList();

                    foreach (POJOS.NfEntrada objeto in objdao.RelComprasCfop(Sql))
                    {
                        lista.Add(objeto);
                    }

                    conexao.Close();
                    return lista;

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Because KeyPreview is set, this runs before the focused control sees the key. Enter
        /// moves to the next control in tab order and Shift+Enter to the previous one, wrapping at
        /// the ends; Escape closes the form.
        /// </summary>
        private void FrmComprasCfopCst_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Releases the designer container, when one exists, then the base form.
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
        /// Adds the three-option group below the inherited date group, narrows groupBox2 and moves
        /// panel1 and btnSair to fit. Also wires the click, load and key handlers; KeyPreview =
        /// true routes keys to FrmComprasCfopCst_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_todos = new System.Windows.Forms.RadioButton();
            this.ctl_cfop = new System.Windows.Forms.RadioButton();
            this.ctl_cst = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 137);
            this.panel1.Size = new System.Drawing.Size(252, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Size = new System.Drawing.Size(252, 65);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(156, 9);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_todos);
            this.groupBox1.Controls.Add(this.ctl_cfop);
            this.groupBox1.Controls.Add(this.ctl_cst);
            this.groupBox1.Location = new System.Drawing.Point(3, 75);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(252, 53);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametrização";
            // 
            // ctl_todos
            // 
            this.ctl_todos.AutoSize = true;
            this.ctl_todos.Location = new System.Drawing.Point(107, 19);
            this.ctl_todos.Name = "ctl_todos";
            this.ctl_todos.Size = new System.Drawing.Size(142, 17);
            this.ctl_todos.TabIndex = 5;
            this.ctl_todos.Text = "CST+CFOP+ALIQ. ICMS";
            this.ctl_todos.UseVisualStyleBackColor = true;
            // 
            // ctl_cfop
            // 
            this.ctl_cfop.AutoSize = true;
            this.ctl_cfop.Checked = true;
            this.ctl_cfop.Location = new System.Drawing.Point(4, 19);
            this.ctl_cfop.Name = "ctl_cfop";
            this.ctl_cfop.Size = new System.Drawing.Size(53, 17);
            this.ctl_cfop.TabIndex = 2;
            this.ctl_cfop.TabStop = true;
            this.ctl_cfop.Text = "CFOP";
            this.ctl_cfop.UseVisualStyleBackColor = true;
            // 
            // ctl_cst
            // 
            this.ctl_cst.AutoSize = true;
            this.ctl_cst.Location = new System.Drawing.Point(59, 19);
            this.ctl_cst.Name = "ctl_cst";
            this.ctl_cst.Size = new System.Drawing.Size(46, 17);
            this.ctl_cst.TabIndex = 0;
            this.ctl_cst.Text = "CST";
            this.ctl_cst.UseVisualStyleBackColor = true;
            // 
            // FrmComprasCfopCst
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(257, 193);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "FrmComprasCfopCst";
            this.Text = "Compras - CFOP/CST";
            this.Load += new System.EventHandler(this.FrmComprasCfopCst_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmComprasCfopCst_KeyDown);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
