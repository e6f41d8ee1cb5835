/*
 * Builds a delivery report from a date range, an optional customer and a choice between pending
 * and completed deliveries. The button handler checks the dates, builds a SQL string limited to
 * the current company, loads rows through EntregaDAO and opens the matching RDLC report. The
 * Filtro field holds a readable summary of the chosen filters for the report header: the click
 * handler resets it, and retornaFiltro then appends the customer line, so that call must come
 * after the reset. Typing a customer code looks up the name into lblCliente, and F2 opens a search
 * dialog that fills the code box.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Uses ctl_data_inicial, ctl_data_final, btnAuditoria, panel1, groupBox2 and btnSair without
    /// declaring them, so they come from the FrmFiltroRelatorioPeriodo base form.
    /// </summary>
    public class FrmEntregaRelatorio : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        private IContainer components = null;
        private GroupBox groupBox3;
        private RadioButton ctl_realizadas;
        private RadioButton ctl_aberto;
        private Label lblCliente;
        private PictureBox pictureBox2;
        private TextBox ctl_cliente_id;
        private Label label5;
        private GroupBox gbFiltro;
        /// <summary>
        /// Filter summary passed to RelPadrao as the report's filter text; rebuilt on every report
        /// click.
        /// </summary>
        private string Filtro = "";
        public FrmEntregaRelatorio()
        {
            this.InitializeComponent();
        }
        private void FrmEntregaRelatorio_Load(object sender, EventArgs e)
        {
            // Clears the designer placeholder text so no name shows until a customer code is
            // entered.
            lblCliente.Text = "";
        }
        /// <summary>
        /// Parses the text with Convert.ToDateTime, which uses the current culture, and writes it
        /// back as yyyy-MM-ddTHH:mm:ss with the invariant culture, so the literal put into the SQL
        /// reads the same whatever the server's language is; a date with no time becomes T00:00:00.
        /// </summary>
        private static string DataSql(string data)
        {
            return Convert.ToDateTime(data).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Returns an extra condition that starts with " AND" so it can follow an existing WHERE,
        /// and it uses the alias p, so each query that calls it must join pessoa as p. As a side
        /// effect it appends the customer name to Filtro. Non-numeric text makes Convert.ToInt32
        /// throw, and the click handler's catch shows that error.
        /// </summary>
        private string retornaFiltro()
        {
            string result = "";
            if (this.ctl_cliente_id.Text != "")
            {
                result = result + " AND p.pessoa_id  = " + Convert.ToInt32(this.ctl_cliente_id.Text).ToString();
                Filtro = Filtro + "Cliente : " + this.lblCliente.Text + "\n";
            }
            return result;
        }
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            // Both dates are checked before any SQL is built, because DataSql would throw on
            // invalid text.
            if (!UteisForms.IsDate(this.ctl_data_inicial.Text))
            {
                MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (!UteisForms.IsDate(this.ctl_data_final.Text))
            {
                MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            this.Filtro = "";
            // The period line starts the summary; retornaFiltro may add a customer line after it.
            this.Filtro = "Data Inicial : " + this.ctl_data_inicial.Text + " Data Final : " + this.ctl_data_final.Text + "\n";
            try
            {
                // Both radio buttons sit in groupBox3, so only one can be checked and only one of
                // the two branches runs; ctl_aberto starts checked.
                if (this.ctl_aberto.Checked)
                {
                    // Pending deliveries: saldo is quantidade minus quantidade_entregue, and the
                    // WHERE keeps only rows with a balance left, for example 10 ordered and 4
                    // delivered gives saldo 6, while 10 and 10 is left out. Rows are filtered by
                    // the planned delivery date.
                    string text = "select a.data_previsao_entrega, a.nf_saida_id, b.pre_venda_id, p.nome_pessoa, a.produto_id, pr.nome_produto, a.quantidade, a.quantidade_entregue, (a.quantidade - a.quantidade_entregue) as saldo from entrega (NOLOCK) a ";
                    text += " INNER JOIN pessoa(NOLOCK) p ON a.pessoa_id = p.pessoa_id ";
                    text += " INNER JOIN nf_saida(NOLOCK) b ON a.nf_saida_id = b.nf_saida_id ";
                    text += " INNER JOIN produto(NOLOCK) pr ON a.produto_id = pr.produto_id ";
                    text += " WHERE a.quantidade > a.quantidade_entregue and  b.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "      AND a.data_previsao_entrega BETWEEN '" + DataSql(this.ctl_data_inicial.Text) + "' AND '" + DataSql(this.ctl_data_final.Text) + "'";
                    ArrayList arrayList = null;
                    // The customer condition goes in before ORDER BY because it extends the WHERE
                    // clause.
                    text = text + this.retornaFiltro() + " order by a.data_previsao_entrega, p.nome_pessoa";
                    arrayList = this.CarregaDados(text);
                    if (arrayList.Count > 0)
                    {
                        // The report file and the dataset name DtsPreVenda must match what the
                        // RDLC expects.
                        new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, arrayList, "rptRelEntregas.rdlc", "DtsPreVenda", this.Filtro, "").ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show("Não há serem exibidos", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                if (this.ctl_realizadas.Checked)
                {
                    // Completed deliveries read item rows from entrega_item, join the entrega
                    // header for customer and invoice, and filter by the item's actual delivery
                    // date.
                    string text2 = "select a.data_entrega, e.nf_saida_id, b.pre_venda_id, p.nome_pessoa, a.produto_id, pr.nome_produto, ";
                    text2 += " quantidade_entregue  from entrega_item (NOLOCK) a ";
                    text2 += " INNER JOIN entrega(NOLOCK) E ON a.entrega_id = e.entrega_id ";
                    text2 += " INNER JOIN pessoa(NOLOCK) p ON e.pessoa_id = p.pessoa_id ";
                    text2 += " INNER JOIN nf_saida(NOLOCK) b ON e.nf_saida_id = b.nf_saida_id ";
                    text2 += " INNER JOIN produto(NOLOCK) pr ON a.produto_id = pr.produto_id ";
                    text2 += " WHERE b.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "      AND a.data_entrega BETWEEN '" + DataSql(this.ctl_data_inicial.Text) + "' AND '" + DataSql(this.ctl_data_final.Text) + "'";
                    ArrayList arrayList2 = null;
                    text2 = text2 + this.retornaFiltro() + " order by a.data_entrega";
                    // Uses CarregaDados2, which reads through RelEntregaRealizadas to match this
                    // query's columns.
                    arrayList2 = this.CarregaDados2(text2);
                    if (arrayList2.Count > 0)
                    {
                        new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, arrayList2, "rptRelEntregasRealizadas.rdlc", "DtsPreVenda", this.Filtro, "").ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show("Não há serem exibidos", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches format errors from DataSql and Convert.ToInt32 as well as database
                // errors, and shows the message.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Opens a connection, copies each Entrega returned by RelEntregaRealizadas into an
        /// ArrayList for the report, and returns it; on any exception it shows the message and
        /// returns null.
        /// </summary>
        private ArrayList CarregaDados2(string Sql)
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection sqlConnection = conexaoSql.Open())
                {
                    EntregaDAO entregaDAO = new EntregaDAO(sqlConnection);
                    ArrayList arrayList = new ArrayList();
                    foreach (Entrega item in entregaDAO.RelEntregaRealizadas(Sql))
                    {
                        arrayList.Add(item);
                    }
                    // Closed explicitly before the using block also disposes the connection.
                    conexaoSql.Close();
                    return arrayList;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same as CarregaDados2, but reads through RelEntregaEmAberto to match the
        /// pending-deliveries query.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection sqlConnection = conexaoSql.Open())
                {
                    EntregaDAO entregaDAO = new EntregaDAO(sqlConnection);
                    ArrayList arrayList = new ArrayList();
                    foreach (Entrega item in entregaDAO.RelEntregaEmAberto(Sql))
                    {
                        arrayList.Add(item);
                    }
                    conexaoSql.Close();
                    return arrayList;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Accepts digits, comma and backspace; setting Handled throws away any other key before it
        /// reaches the text box.
        /// </summary>
        private void ctl_romaneio_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// F2 in the customer box opens the customer search.
        /// </summary>
        private void ctl_cliente_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.CarregaPesquisaPessoa("C");
            }
        }
        /// <summary>
        /// Builds the search dialog's setup: a caption-to-column map, width and alignment settings
        /// for each grid column, and a query over pessoa rows whose type flag is 'S'. Only Tipo "C"
        /// sets the flag column and opens the dialog.
        /// </summary>
        private void CarregaPesquisaPessoa(string Tipo)
        {
            Hashtable hashtable = new Hashtable();
            hashtable.Add("Código", "pessoa_id");
            hashtable.Add("Nome", "nome_pessoa");
            hashtable.Add("Razão Social", "razao_social");
            List<FormataColunaDataGrid> list = new List<FormataColunaDataGrid>();
            FormataColunaDataGrid formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            list.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            list.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Razão Social";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            list.Add(formataColunaDataGrid);
            string sqlPesquisa = "";
            string text = "";
            if (Tipo == "C")
            {
                text = "tipo_cliente";
            }
            sqlPesquisa = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE  " + text + " = 'S' ";
            if (Tipo == "C")
            {
                new FORMSPADRAO.FrmPesquisaPadrao("FrmEntregaRelatorio", "detalhe", hashtable, ctl_cliente_id.Text, "Nome", "pessoa", "", "", "", "gbFiltro", "ctl_cliente_id", "TextBox", list, sqlPesquisa, "Nome", "nome_pessoa", 0, "R", true).ShowDialog();
                // The dialog returns its choice through the shared
                // ConfiguracaoSistema.CodigoSelecionado, and an empty value means nothing was
                // picked. Setting Text fires TextChanged, which looks up and shows the name.
                if (ConfiguracaoSistema.CodigoSelecionado != "")
                {
                    ctl_cliente_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                }
                ctl_cliente_id.Focus();
            }
        }
        /// <summary>
        /// Runs on every change, so each typed digit triggers a database lookup; clearing the box
        /// clears the name.
        /// </summary>
        private void ctl_cliente_id_TextChanged(object sender, EventArgs e)
        {
            if (this.ctl_cliente_id.Text != "")
            {
                this.BuscaPessoa(this.ctl_cliente_id.Text, "C");
                return;
            }
            this.lblCliente.Text = "";
        }
        /// <summary>
        /// Maps the type code to the pessoa flag column (V, C, FA or FO) and looks the person up
        /// under that flag. Only "C" updates the screen here: the name when found, otherwise a
        /// blank label, so no old name is left behind. Non-numeric text throws at Convert.ToInt32
        /// and is shown as a warning.
        /// </summary>
        private void BuscaPessoa(string IdPessoa, string Tipo)
        {
            string text = "";
            try
            {
                if (Tipo == "V")
                {
                    text = "tipo_vendedor";
                }
                if (Tipo == "C")
                {
                    text = "tipo_cliente";
                }
                if (Tipo == "FA")
                {
                    text = "tipo_fabricante";
                }
                if (Tipo == "FO")
                {
                    text = "tipo_fornecedor";
                }
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection sqlConnection = conexaoSql.Open())
                {
                    PessoaDAO pessoaDAO = new PessoaDAO(sqlConnection);
                    Pessoa pessoa = null;
                    pessoa = pessoaDAO.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), text);
                    if (pessoa != null)
                    {
                        if (Tipo == "C")
                        {
                            this.lblCliente.Text = pessoa.nome_pessoa;
                        }
                    }
                    else if (Tipo == "C")
                    {
                        this.lblCliente.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Frees the designer components container, then lets the base form dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: creates the customer filter and type groups, sets ctl_aberto as the
        /// default choice, and wires the report button, the customer box's TextChanged and KeyDown
        /// events, and the form's Load event.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmEntregaRelatorio));
            this.groupBox3 = new GroupBox();
            this.ctl_realizadas = new RadioButton();
            this.ctl_aberto = new RadioButton();
            this.lblCliente = new Label();
            this.pictureBox2 = new PictureBox();
            this.ctl_cliente_id = new TextBox();
            this.label5 = new Label();
            this.gbFiltro = new GroupBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            this.gbFiltro.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Location = new System.Drawing.Point(3, 208);
            this.panel1.Size = new System.Drawing.Size(372, 53);
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Size = new System.Drawing.Size(274, 54);
            this.btnSair.Location = new System.Drawing.Point(279, 11);
            this.groupBox3.Controls.Add(this.ctl_realizadas);
            this.groupBox3.Controls.Add(this.ctl_aberto);
            this.groupBox3.Location = new System.Drawing.Point(12, 142);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(372, 47);
            this.groupBox3.TabIndex = 18;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Tipo";
            this.ctl_realizadas.AutoSize = true;
            this.ctl_realizadas.Location = new System.Drawing.Point(156, 19);
            this.ctl_realizadas.Name = "ctl_realizadas";
            this.ctl_realizadas.Size = new System.Drawing.Size(122, 17);
            this.ctl_realizadas.TabIndex = 3;
            this.ctl_realizadas.Text = "Entregas Realizadas";
            this.ctl_realizadas.UseVisualStyleBackColor = true;
            this.ctl_aberto.AutoSize = true;
            this.ctl_aberto.Checked = true;
            this.ctl_aberto.Location = new System.Drawing.Point(18, 19);
            this.ctl_aberto.Name = "ctl_aberto";
            this.ctl_aberto.Size = new System.Drawing.Size(117, 17);
            this.ctl_aberto.TabIndex = 2;
            this.ctl_aberto.TabStop = true;
            this.ctl_aberto.Text = "Entregas a Realizar";
            this.ctl_aberto.UseVisualStyleBackColor = true;
            this.lblCliente.AutoSize = true;
            this.lblCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblCliente.Location = new System.Drawing.Point(129, 22);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(65, 17);
            this.lblCliente.TabIndex = 1603;
            this.lblCliente.Text = "lblCliente";
            this.pictureBox2.Image = (System.Drawing.Image)resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new System.Drawing.Point(104, 19);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 23);
            this.pictureBox2.TabIndex = 1602;
            this.pictureBox2.TabStop = false;
            this.ctl_cliente_id.Location = new System.Drawing.Point(52, 19);
            this.ctl_cliente_id.Name = "ctl_cliente_id";
            this.ctl_cliente_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_cliente_id.TabIndex = 1601;
            this.ctl_cliente_id.TextChanged += new System.EventHandler(this.ctl_cliente_id_TextChanged);
            this.ctl_cliente_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_cliente_id_KeyDown);
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 13);
            this.label5.TabIndex = 1600;
            this.label5.Text = "Cliente";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.gbFiltro.Controls.Add(this.ctl_cliente_id);
            this.gbFiltro.Controls.Add(this.lblCliente);
            this.gbFiltro.Controls.Add(this.pictureBox2);
            this.gbFiltro.Controls.Add(this.label5);
            this.gbFiltro.Location = new System.Drawing.Point(12, 72);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(372, 53);
            this.gbFiltro.TabIndex = 1604;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(394, 264);
            base.Controls.Add(this.gbFiltro);
            base.Controls.Add(this.groupBox3);
            base.Name = "FrmEntregaRelatorio";
            this.Text = "Entregas";
            base.Load += new System.EventHandler(this.FrmEntregaRelatorio_Load);
            base.Controls.SetChildIndex(this.groupBox2, 0);
            base.Controls.SetChildIndex(this.panel1, 0);
            base.Controls.SetChildIndex(this.groupBox3, 0);
            base.Controls.SetChildIndex(this.gbFiltro, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize)this.pictureBox2).EndInit();
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
