/*
 * Builds and shows a report of returns (devoluções) over a date range, with an optional filter by
 * client. The client code box works with a search dialog opened by F2 and a name lookup on every
 * text change, which fills lblCliente. On the print button, both dates are checked, then a SQL
 * WHERE clause and a readable filter summary (Filtro) are built together, rows are loaded through
 * DevolucaoDAO, and the list is handed to the RDLC viewer RelPadrao.
 */
using DAO;
using FORMSPADRAO;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Inherits the period-filter layout (date boxes, groupBox2, panel1, btnAuditoria, btnSair) and
    /// adds a group box for the client filter.
    /// </summary>
    public class FrmDevolucaoRelatorio : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblCliente;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TextBox ctl_cliente_id;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox gbFiltro;
        /// <summary>
        /// Filter summary printed on the report; it is rebuilt on each print click and extended by
        /// retornaFiltro, so its contents depend on call order.
        /// </summary>
        private string Filtro = "";
        #region Construtor
        public FrmDevolucaoRelatorio()
        {
            InitializeComponent();
        }



        #endregion

        #region Eventos
        /// <summary>
        /// Clears the designer placeholder text "lblCliente" so the label starts blank until a
        /// client is found.
        /// </summary>
        private void FrmEntregaRelatorio_Load(object sender, EventArgs e)
        {
            lblCliente.Text = "";
        }

        /// <summary>
        /// Returns extra AND conditions to append after the date range, or an empty string when no
        /// client is typed. For example, "42" gives " AND b.pessoa_id  = 42". It also appends the
        /// client name shown in lblCliente to Filtro as a side effect.
        /// </summary>
        private string retornaFiltro()
        {
            string where = "";



            if (ctl_cliente_id.Text != "")
            {
                where += " AND b.pessoa_id  = " + Convert.ToInt32(ctl_cliente_id.Text);
                Filtro += "Cliente : " + lblCliente.Text + "\n";
            }




            return where;
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {

            // Both dates are validated before anything else, so an invalid date stops the click
            // with a warning and no query runs.
            if (!UteisForms.IsDate(ctl_data_inicial.Text))
            {
                MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (!UteisForms.IsDate(ctl_data_final.Text))
            {
                MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Filtro must be reset and given the date line here, before retornaFiltro appends the
            // client line; otherwise lines from earlier clicks would pile up.
            Filtro = "";
            Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

            try
            {

                // Dates are re-emitted as yyyyMMdd with the invariant culture, so the SQL literal
                // does not depend on the machine's date format. BETWEEN includes both end days.
                string dataInicial = Convert.ToDateTime(ctl_data_inicial.Text).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                string dataFinal = Convert.ToDateTime(ctl_data_final.Text).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                string condicao = " WHERE a.data_devolucao BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";
                ArrayList lista = null;
                // The client condition is placed before ORDER BY, so the final text reads WHERE
                // date range, then AND client, then order by return date and person name.
                condicao += retornaFiltro() + " order by a.data_devolucao, b.nome_pessoa";
                lista = CarregaDados(condicao);
                if (lista.Count > 0)
                {

                    // Passes the company header data, the loaded rows, the RDLC file and its
                    // dataset name, and the filter summary to the report viewer, shown modally.
                    RELATORIOS.RelPadrao apg = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, lista, "rptRelDevolucao.rdlc", "DtsDevolucao", Filtro, "");
                    apg.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Não há serem exibidos", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }
        }

        /// <summary>
        /// Opens a connection, asks DevolucaoDAO for the rows matching the given WHERE text, and
        /// copies each Devolucao into an ArrayList for the report. On any exception it shows the
        /// message and returns null instead of a list.
        /// </summary>
        private ArrayList CarregaDados(string _where)
        {

            try
            {
                DB.ConexaoSql con = new DB.ConexaoSql();
                using (SqlConnection conn = con.Open())
                {

                    DevolucaoDAO auditoria = new DevolucaoDAO(conn);


                    ArrayList lista = new ArrayList();

                    foreach (Devolucao t in auditoria.RelNotaDevolucao(_where))
                    {
                        lista.Add(t);
                    }

                    con.Close();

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
        /// Lets through only digits, the pt-BR decimal separator (comma) and backspace (char 8);
        /// any other key is marked handled and discarded.
        /// </summary>
        private void ctl_romaneio_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            char[] charDecimalSeparator = System.Globalization.CultureInfo.GetCultureInfo("pt-BR").NumberFormat.NumberDecimalSeparator.ToCharArray();

            if (!(Char.IsDigit(e.KeyChar)) && e.KeyChar != charDecimalSeparator[0] && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// F2 in the client code box opens the client search dialog.
        /// </summary>
        private void ctl_cliente_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {

                CarregaPesquisaPessoa("C");

            }
        }
        /// <summary>
        /// Sets up the generic search dialog: criterios maps each on-screen label to its column,
        /// and colunas sets widths of 90, 130 and 400. Only the Código column carries the "X"
        /// alignment flag. The dialog opens only for Tipo "C", with the query limited to people
        /// whose tipo_cliente is 'S'.
        /// </summary>
        private void CarregaPesquisaPessoa(string Tipo)
        {
            Hashtable criterios = new Hashtable();
            criterios.Add("Código", "pessoa_id");
            criterios.Add("Nome", "nome_pessoa");
            criterios.Add("Razão Social", "razao_social");


            FormataColunaDataGrid tamanhoColuna = null;
            List<FormataColunaDataGrid> colunas = new List<FormataColunaDataGrid>();

            tamanhoColuna = new FormataColunaDataGrid();
            tamanhoColuna.NomeColuna = "Código";
            tamanhoColuna.TamanhoColuna = "90";
            tamanhoColuna.FormatoColuna = "";
            tamanhoColuna.InvisivelColuna = "";
            tamanhoColuna.TravarColuna = "";
            tamanhoColuna.AlinharColuna = "X";
            colunas.Add(tamanhoColuna);

            tamanhoColuna = new FormataColunaDataGrid();
            tamanhoColuna.NomeColuna = "Nome";
            tamanhoColuna.TamanhoColuna = "130";
            tamanhoColuna.FormatoColuna = "";
            tamanhoColuna.InvisivelColuna = "";
            tamanhoColuna.TravarColuna = "";
            tamanhoColuna.AlinharColuna = "";
            colunas.Add(tamanhoColuna);

            tamanhoColuna = new FormataColunaDataGrid();
            tamanhoColuna.NomeColuna = "Razão Social";
            tamanhoColuna.TamanhoColuna = "400";
            tamanhoColuna.FormatoColuna = "";
            tamanhoColuna.InvisivelColuna = "";
            tamanhoColuna.TravarColuna = "";
            tamanhoColuna.AlinharColuna = "";
            colunas.Add(tamanhoColuna);

            string _select = "";
            string condicaoTipo = "";
            if (Tipo == "C")
            {
                condicaoTipo = "tipo_cliente";
            }


            _select = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE  " + condicaoTipo + " = 'S' ";


            if (Tipo == "C")
            {
                FrmPesquisaPadrao TelaPesquisa = new FrmPesquisaPadrao("FrmEntregaRelatorio", "detalhe", criterios, ctl_cliente_id.Text, "Nome",
                    "pessoa", "", "", "", "gbFiltro", "ctl_cliente_id", "TextBox", colunas, _select, "Nome", "nome_pessoa", 0, "R", true);

                TelaPesquisa.ShowDialog();
                // The dialog reports the chosen code through
                // ConfiguracaoSistema.CodigoSelecionado. Writing it into the text box fires
                // TextChanged, which then looks up and shows the client name.
                if (ConfiguracaoSistema.CodigoSelecionado != "")
                { ctl_cliente_id.Text = ConfiguracaoSistema.CodigoSelecionado; }
                ctl_cliente_id.Focus();
            }

        }
        #endregion

        /// <summary>
        /// Every change to the code triggers a database lookup. An empty box only clears the name,
        /// so the report filter is also dropped.
        /// </summary>
        private void ctl_cliente_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_cliente_id.Text != "")
            {
                BuscaPessoa(ctl_cliente_id.Text, "C");
            }
            else
            { lblCliente.Text = ""; }

        }
        /// <summary>
        /// Maps Tipo ("V", "C", "FA", "FO") to the flag column that the person must have. Only "C"
        /// updates a label on this form. Non-numeric text makes Convert.ToInt32 throw, and the
        /// message is shown by the catch block.
        /// </summary>
        private void BuscaPessoa(string IdPessoa, string Tipo)
        {
            string condicaoTipo = "";
            try
            {
                if (Tipo == "V")
                {
                    condicaoTipo = "tipo_vendedor";
                }
                if (Tipo == "C")
                {
                    condicaoTipo = "tipo_cliente";
                }

                if (Tipo == "FA")
                {
                    condicaoTipo = "tipo_fabricante";
                }
                if (Tipo == "FO")
                {
                    condicaoTipo = "tipo_fornecedor";
                }

                DB.ConexaoSql con = new DB.ConexaoSql();

                using (SqlConnection conn = con.Open())
                {


                    PessoaDAO pes = new PessoaDAO(conn);
                    Pessoa _pessoa = null;


                    _pessoa = pes.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), condicaoTipo);

                    // When no matching client is found, the label is cleared rather than keeping
                    // the previous name.
                    if (_pessoa != null)
                    {

                        if (Tipo == "C")
                        {
                            lblCliente.Text = _pessoa.nome_pessoa;
                        }

                    }
                    else
                    {
                        if (Tipo == "C")
                        {
                            lblCliente.Text = "";
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }



        }

        /// <summary>
        /// Disposes designer components only when called from Dispose, then lets the base form
        /// release its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: it repositions the inherited panel, date group and exit button, wires
        /// the print button to btnAuditoria_Click, and puts the client controls in gbFiltro.
        /// SetChildIndex sets the z-order of the three containers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ESTOQUE.FrmDevolucaoRelatorio));
            this.lblCliente = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ctl_cliente_id = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gbFiltro.SuspendLayout();
            this.SuspendLayout();
            this.panel1.Location = new System.Drawing.Point(3, 139);
            this.panel1.Size = new System.Drawing.Size(372, 53);
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Size = new System.Drawing.Size(274, 54);
            this.btnSair.Location = new System.Drawing.Point(279, 11);
            // 
            // lblCliente
            // 
            this.lblCliente.AutoSize = true;
            this.lblCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCliente.Location = new System.Drawing.Point(129, 22);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(65, 17);
            this.lblCliente.TabIndex = 1603;
            this.lblCliente.Text = "lblCliente";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(104, 19);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 23);
            this.pictureBox2.TabIndex = 1602;
            this.pictureBox2.TabStop = false;
            // 
            // ctl_cliente_id
            // 
            this.ctl_cliente_id.Location = new System.Drawing.Point(52, 19);
            this.ctl_cliente_id.Name = "ctl_cliente_id";
            this.ctl_cliente_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_cliente_id.TabIndex = 1601;
            this.ctl_cliente_id.TextChanged += new System.EventHandler(this.ctl_cliente_id_TextChanged);
            this.ctl_cliente_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_cliente_id_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 13);
            this.label5.TabIndex = 1600;
            this.label5.Text = "Cliente";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbFiltro
            // 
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
            // 
            // FrmDevolucaoRelatorio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 195);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmDevolucaoRelatorio";
            this.Text = "Devoluçõe";
            this.Load += new System.EventHandler(this.FrmEntregaRelatorio_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
