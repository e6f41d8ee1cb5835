// Short price editor for one entry-note item (FrmRemarcarPrecoNotas.AbrirEdicaoEnxuta): the suggested sale
// price and the margin over the final cost, kept in step and stored on the item; the caller then reloads the row.
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public class FrmRemarcarPrecoItemEnxuto : Form
    {
        private readonly int IdNfEntradaItens;
        private NfEntradaItens item;
        /// <summary>
        /// True while code writes a price or margin box, so the two TextChanged handlers do not
        /// trigger each other; it is also set during loading so the stored margin and price are not
        /// recomputed.
        /// </summary>
        private bool calculando;
        private Label lblProduto;
        private Label lbl_preco_custo_final;
        private MaskedNumber.MaskedNumber ctl_preco_custo_final;
        private Label lbl_preco_venda_atual;
        private MaskedNumber.MaskedNumber ctl_preco_venda_atual;
        private Label lbl_margem_lucro;
        private MaskedNumber.MaskedNumber ctl_margem_lucro;
        private Label lbl_preco_venda_sugerido;
        private MaskedNumber.MaskedNumber ctl_preco_venda_sugerido;
        private Button btnSalvar;
        private Button btnSair;

        public FrmRemarcarPrecoItemEnxuto(int idNfEntradaItens, string produto)
        {
            IdNfEntradaItens = idNfEntradaItens;
            InitializeComponent();
            lblProduto.Text = produto;
            // The item is loaded over a short-lived connection; when no item has this id the boxes
            // stay empty and the handlers and Salvar test for null.
            using (SqlConnection con = new ConexaoSql().Open())
                item = new NfEntradaItensDAO(con).LocalizarRegistro(idNfEntradaItens);
            if (item == null)
                return;
            calculando = true;
            ctl_preco_custo_final.Text = item.preco_custo_final.ToString();
            ctl_preco_venda_atual.Text = item.preco_venda_atual.ToString();
            ctl_margem_lucro.Text = item.margem_lucro.ToString();
            ctl_preco_venda_sugerido.Text = item.preco_venda_sugerido.ToString();
            calculando = false;
        }

        /// <summary>
        /// Boxes all sit at x 150; leitura makes the cost and current-price boxes read-only, so
        /// only margin and suggested price are edited.
        /// </summary>
        private MaskedNumber.MaskedNumber Numero(string nome, int y, bool leitura)
        {
            var m = new MaskedNumber.MaskedNumber();
            m.Name = nome;
            m.Location = new System.Drawing.Point(150, y);
            m.Size = new System.Drawing.Size(110, 20);
            m.ReadOnly = leitura;
            return m;
        }

        private Label Rotulo(string texto, int y)
        {
            // The extra 3 points line the label text up with the box placed at the same y.
            return new Label { AutoSize = true, Text = texto, Location = new System.Drawing.Point(12, y + 3) };
        }

        private void InitializeComponent()
        {
            this.lblProduto = new Label { AutoSize = true, Location = new System.Drawing.Point(12, 12), Name = "lblProduto" };
            this.lbl_preco_custo_final = Rotulo("Custo Final", 40);
            this.ctl_preco_custo_final = Numero("ctl_preco_custo_final", 40, true);
            this.lbl_preco_venda_atual = Rotulo("Preço Atual", 68);
            this.ctl_preco_venda_atual = Numero("ctl_preco_venda_atual", 68, true);
            this.lbl_margem_lucro = Rotulo("Margem (%)", 96);
            this.ctl_margem_lucro = Numero("ctl_margem_lucro", 96, false);
            this.lbl_preco_venda_sugerido = Rotulo("Preço Sugerido", 124);
            this.ctl_preco_venda_sugerido = Numero("ctl_preco_venda_sugerido", 124, false);
            this.btnSalvar = new Button { Text = "Salvar", Location = new System.Drawing.Point(80, 160), Size = new System.Drawing.Size(90, 26) };
            this.btnSair = new Button { Text = "Sair", Location = new System.Drawing.Point(180, 160), Size = new System.Drawing.Size(90, 26) };
            this.ctl_margem_lucro.TextChanged += new EventHandler(this.ctl_margem_lucro_TextChanged);
            this.ctl_preco_venda_sugerido.TextChanged += new EventHandler(this.ctl_preco_venda_sugerido_TextChanged);
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            this.CancelButton = this.btnSair;
            this.ClientSize = new System.Drawing.Size(290, 200);
            this.Controls.AddRange(new Control[] { lblProduto, lbl_preco_custo_final, ctl_preco_custo_final, lbl_preco_venda_atual, ctl_preco_venda_atual,
                lbl_margem_lucro, ctl_margem_lucro, lbl_preco_venda_sugerido, ctl_preco_venda_sugerido, btnSalvar, btnSair });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRemarcarPrecoItemEnxuto";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Remarcar Preço";
        }

        // The suggested price follows the margin over the final cost, and the margin follows a typed price.
        private void ctl_margem_lucro_TextChanged(object sender, EventArgs e)
        {
            if (calculando || item == null) return;
            calculando = true;
            // E.g. cost 10.00 and margin 25 give 10 × 1.25 = 12.50, passed to ArredonaDecimal with
            // 2 places; setting the text raises the price handler, which returns at once because
            // of the flag.
            ctl_preco_venda_sugerido.Text = UteisForms.ArredonaDecimal(item.preco_custo_final * (1 + ctl_margem_lucro.Value / 100), 2).ToString();
            calculando = false;
        }

        private void ctl_preco_venda_sugerido_TextChanged(object sender, EventArgs e)
        {
            // With a zero cost the margin cannot be derived, so it is left as it is rather than
            // dividing by zero.
            if (calculando || item == null || item.preco_custo_final == 0) return;
            calculando = true;
            // E.g. price 12.50 over cost 10.00 gives (1.25 − 1) × 100 = 25, passed to
            // ArredonaDecimal with 4 places.
            ctl_margem_lucro.Text = UteisForms.ArredonaDecimal((ctl_preco_venda_sugerido.Value / item.preco_custo_final - 1) * 100, 4).ToString();
            calculando = false;
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (item == null)
            {
                MessageBox.Show("Item não encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // Only price and margin are copied back; cost and current price stay as loaded.
                item.preco_venda_sugerido = ctl_preco_venda_sugerido.Value;
                item.margem_lucro = ctl_margem_lucro.Value;
                using (SqlConnection con = new ConexaoSql().Open())
                    new NfEntradaItensDAO(con).AtualizarRegistro(item, null);
                // Setting DialogResult closes a form shown modally; on an exception the form stays
                // open behind the message.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
