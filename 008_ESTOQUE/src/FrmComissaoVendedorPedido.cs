/*
 * Builds a per-seller sales commission report over a date range, on top of the inherited period
 * filter form. The seller code box accepts only digits, comma and backspace, and F2 opens a search
 * of people flagged as sellers. Each text change looks the code up and shows the name in
 * lblVendedor; leaving the box with a code but no name clears it. btnAuditoria_Click validates the
 * input, builds the query and header text, loads rows through CarregaDados and opens the report
 * viewer.
 */
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public class FrmComissaoVendedorPedido : FrmFiltroRelatorioPeriodo
    {
        private IContainer components = null;
        private GroupBox gbVendedor;
        private Label lblVendedor;
        private PictureBox pictureBox1;
        private TextBox ctl_vendedor_id;

        /// <summary>
        /// Report header text, rebuilt on each click of btnAuditoria_Click: one line for the date
        /// range and one for the seller code and name.
        /// </summary>
        private string Filtro = "";

        public FrmComissaoVendedorPedido()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both period boxes start with the server date from UteisForms.DataServidor. The name
        /// label starts empty so that ctl_vendedor_id_Leave can read an empty label as "no seller
        /// found".
        /// </summary>
        private void FrmComissaoVendedorPedido_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
            lblVendedor.Text = "";
        }

        private void ctl_vendedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVendedor();
            }
        }

        /// <summary>
        /// Opens the generic search dialog over people with tipo_vendedor = 'S', seeded with the
        /// code already typed. The choice is read from ConfiguracaoSistema.CodigoSelecionado after
        /// ShowDialog returns. Writing it into the box fires ctl_vendedor_id_TextChanged, which
        /// fills the name label.
        /// </summary>
        private void carregaPesquisaVendedor()
        {
            // Maps each grid caption to the query column it searches.
            Hashtable Parametros = new Hashtable();
            Parametros.Add("Código", "pessoa_id");
            Parametros.Add("Nome", "nome_pessoa");
            Parametros.Add("Razão Social", "razao_social");

            FormataColunaDataGrid formataColunaDataGrid = null;
            List<FormataColunaDataGrid> lstFormataColunaDataGrid = new List<FormataColunaDataGrid>();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            lstFormataColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            lstFormataColunaDataGrid.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Razão Social";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            lstFormataColunaDataGrid.Add(formataColunaDataGrid);

            string strSql = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK) "
                          + " WHERE tipo_vendedor = 'S' ";

            FrmPesquisaPadrao p = new FrmPesquisaPadrao(
                                        "FrmComissaoVendedorPedido",
                                        "detalhe",
                                        Parametros,
                                        ctl_vendedor_id.Text,
                                        "Nome",
                                        "nome_pessoa",
                                        lstFormataColunaDataGrid,
                                        strSql,
                                        "Nome",
                                        "nome_pessoa",
                                        0,
                                        "R",
                                        "",
                                        true
                                    );
            p.ShowDialog();

            ctl_vendedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_vendedor_id.Focus();
        }

        /// <summary>
        /// Looks the seller up on every change, so the label follows the current text. An empty box
        /// only clears the label, with no database call.
        /// </summary>
        private void ctl_vendedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "")
            {
                BuscaVendedor(ctl_vendedor_id.Text);
            }
            else
            {
                lblVendedor.Text = "";
            }
        }

        /// <summary>
        /// Opens its own connection, disposed by the using block, and asks PessoaDAO for this id
        /// restricted by the tipo_vendedor flag. A match puts its name in lblVendedor and no match
        /// empties it. Text that Convert.ToInt32 cannot parse, such as one containing a comma,
        /// throws; the catch shows the message and leaves the label unchanged.
        /// </summary>
        private void BuscaVendedor(String IdPessoa)
        {
            try
            {


                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection conn = conexaoSql.Open())
                {

                    PessoaDAO pes_dao = new PessoaDAO(conn);

                    Pessoa pessoa = null;

                    pessoa = pes_dao.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), "tipo_vendedor");

                    if (pessoa != null)
                    {
                        lblVendedor.Text = pessoa.nome_pessoa;
                    }
                    else
                    {
                        lblVendedor.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        /// <summary>
        /// Discards every typed character except digits, a comma and backspace (character 8).
        /// </summary>
        private void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && (e.KeyChar != ',') && (e.KeyChar != 8))
                e.Handled = true;

        }

        /// <summary>
        /// When focus leaves the box with a code that matched no seller, a warning is shown. The
        /// box is then cleared, which also clears the label through TextChanged, and focus is sent
        /// back.
        /// </summary>
        private void ctl_vendedor_id_Leave(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "" && lblVendedor.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                ctl_vendedor_id.Clear();
                ctl_vendedor_id.Focus();
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: start date, end date, then a
        /// non-empty seller code.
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

                if (ctl_vendedor_id.Text == "")
                {
                    MessageBox.Show("Vendedor Obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                Filtro = "";
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
                Filtro = Filtro + "Vendedor : " + ctl_vendedor_id.Text + " - " + lblVendedor.Text + "\n";

                // Lists the seller's invoices in the period where status_nf_saida is 'F',
                // status_sefaz is neither 101 nor 3, and the operation nature has tipo 'S'.
                // Commission is valor_nf times the seller's comissao_venda over 100; for example,
                // 1500.00 at 4 gives 60.00. The inner join on pessoa_venda drops sellers with no
                // commission row.
                string strSql = " SELECT S.numero_nota , S.nome_pessoa , S.data_saida , S.valor_nf , " +
                    "       PV.comissao_venda , (S.valor_nf * PV.comissao_venda) / 100 , S.pre_venda_id " +
                    " FROM nf_saida S(NOLOCK) " +
                    " INNER JOIN natureza_operacao N(NOLOCK)ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                    " INNER JOIN pessoa v(NOLOCK) ON(V.pessoa_id = S.vendedor_id) " +
                    " INNER JOIN pessoa_venda PV(NOLOCK)ON(PV.pessoa_id = V.pessoa_id) " +
                    " WHERE S.empresa_id = " + UteisEmpresa.IdEmpresa + " " +
                    "    AND S.data_saida  BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "' " +
                    "    AND N.tipo = 'S'" +
                    "    AND s.status_nf_saida IN ('F')" +
                    "   AND S.status_sefaz NOT IN(101 , 3)" +
                    "   AND S.vendedor_id = " + Convert.ToInt32(ctl_vendedor_id.Text);

                ArrayList vendasComissao = null;

                vendasComissao = CarregaDados(strSql);

                // CarregaDados returns null only after showing its own error, so the report is
                // skipped in that case. An empty list still opens the report with no rows.
                if (vendasComissao != null)
                {
                    RelPadrao frm = new RelPadrao(UteisEmpresa.DadosEmpresa, vendasComissao, "rptVendasComissaoVendedorPedido.rdlc", "DtsComissao", Filtro, "");
                    frm.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Runs the query through NfSaidaDAO.RelVendasComissaoPedido and copies each
        /// VendasComissaPedido into the ArrayList that RelPadrao takes. The connection is closed
        /// explicitly and disposed again by the using block.
        /// </summary>
        private ArrayList CarregaDados(String Sql)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();

                using (SqlConnection conn = conexao.Open())
                {

                    NfSaidaDAO objdao = new NfSaidaDAO(conn);
                    ArrayList lista = new ArrayList();

                    foreach (VendasComissaPedido objeto in objdao.RelVendasComissaoPedido(Sql))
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
        /// Releases the designer container, when one exists, before the base form disposes.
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
        /// Adds the seller group box with its code box, icon and name label, and moves the
        /// inherited panel1 and btnSair to fit. Also wires the click, load and code-box handlers;
        /// the last SetChildIndex call brings the seller group to the front.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmComissaoVendedorPedido));
            this.gbVendedor = new System.Windows.Forms.GroupBox();
            this.lblVendedor = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ctl_vendedor_id = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbVendedor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 101);
            this.panel1.Size = new System.Drawing.Size(583, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(487, 9);
            // 
            // gbVendedor
            // 
            this.gbVendedor.Controls.Add(this.lblVendedor);
            this.gbVendedor.Controls.Add(this.pictureBox1);
            this.gbVendedor.Controls.Add(this.ctl_vendedor_id);
            this.gbVendedor.Location = new System.Drawing.Point(221, 4);
            this.gbVendedor.Name = "gbVendedor";
            this.gbVendedor.Size = new System.Drawing.Size(365, 48);
            this.gbVendedor.TabIndex = 1596;
            this.gbVendedor.TabStop = false;
            this.gbVendedor.Text = "Vendedor";
            // 
            // lblVendedor
            // 
            this.lblVendedor.AutoSize = true;
            this.lblVendedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendedor.Location = new System.Drawing.Point(89, 23);
            this.lblVendedor.Name = "lblVendedor";
            this.lblVendedor.Size = new System.Drawing.Size(84, 17);
            this.lblVendedor.TabIndex = 1596;
            this.lblVendedor.Text = "lblVendedor";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(64, 22);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 23);
            this.pictureBox1.TabIndex = 1595;
            this.pictureBox1.TabStop = false;
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.Location = new System.Drawing.Point(14, 22);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_vendedor_id.TabIndex = 1594;
            this.ctl_vendedor_id.TextChanged += new System.EventHandler(this.ctl_vendedor_id_TextChanged);
            this.ctl_vendedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_vendedor_id_KeyDown);
            this.ctl_vendedor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_vendedor_id_KeyPress);
            this.ctl_vendedor_id.Leave += new System.EventHandler(this.ctl_vendedor_id_Leave);
            // 
            // FrmComissaoVendedorPedido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 157);
            this.Controls.Add(this.gbVendedor);
            this.Name = "FrmComissaoVendedorPedido";
            this.Text = "Comissão por Pedido";
            this.Load += new System.EventHandler(this.FrmComissaoVendedorPedido_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.gbVendedor, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbVendedor.ResumeLayout(false);
            this.gbVendedor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
