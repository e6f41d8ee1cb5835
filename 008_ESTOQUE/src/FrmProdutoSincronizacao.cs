// Synchronisation of one product's taxation with its row of the downloaded taxation table (produto_tributacao),
// opened from the product screen (FrmProdutoDetalhe.btnGerar_Click) with the values it shows. Lists every field
// that differs, as FrmSincronizacaoFENRETECProduto does for all products, and applies the table's values the
// same way (ProdutoDAO.AtualizarDadosProdutoTributacao with the ICMS rate found for aliquota/CST/reduction).
using DAO;
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Every key put into novo must also be set in atual in the constructor, or the atual[par.Key]
    /// lookup in CarregaDivergencias throws. The keys double as the Tipo text shown in each grid
    /// row.
    /// </summary>
    public class FrmProdutoSincronizacao : Form
    {
        private readonly int IdProduto;
        private readonly string NomeProduto, Ean;
        /// <summary>
        /// atual holds the values the product screen passed in and novo the ones read from
        /// produto_tributacao, under the same keys, so each pair can be compared field by field.
        /// </summary>
        private readonly Dictionary<string, string> atual = new Dictionary<string, string>();
        private readonly Dictionary<string, string> novo = new Dictionary<string, string>();
        /// <summary>
        /// Bound to the grid and also used as the gate for saving: an empty list means there is
        /// nothing to apply.
        /// </summary>
        private readonly List<ProdutoSincronizacao> divergencias = new List<ProdutoSincronizacao>();
        private Label lblProduto;
        private DataGridView gridDivergencias;
        private Button btnSalvar;
        private Button btnSair;

        public FrmProdutoSincronizacao(string IdProduto, string NomeProduto, string Ean, string Ncm, string Cest, string TipoPisCofins,
            decimal AliquotaIcms, string CstIcms, decimal ReducaoBase, decimal Fcp, string MotivoDesoneracao, string Cbenef,
            string CodAjusteCbenef, decimal AliquotaIcmsDesoneracao)
        {
            // Convert.ToInt32 throws on non-numeric text, before any control is built.
            this.IdProduto = Convert.ToInt32(IdProduto);
            this.NomeProduto = NomeProduto;
            this.Ean = Ean;
            atual["NCM"] = Ncm; atual["CEST"] = Cest; atual["Tipo PIS/COFINS"] = TipoPisCofins;
            // Decimals are kept as "0.00" text so they compare as strings with the table's values
            // formatted the same way, e.g. 18 and 18.000 both become "18.00".
            atual["ICMS"] = AliquotaIcms.ToString("0.00"); atual["CST"] = CstIcms; atual["ReducaoBaseCalculo"] = ReducaoBase.ToString("0.00");
            atual["FCP"] = Fcp.ToString("0.00"); atual["motivo_desoneracao"] = MotivoDesoneracao; atual["cBenef"] = Cbenef;
            atual["cAjuste"] = CodAjusteCbenef; atual["aliqIcmsDeson"] = AliquotaIcmsDesoneracao.ToString("0.00");
            // The controls must exist before the label text and the grid binding below are set.
            InitializeComponent();
            // The label shows the caller's string id, not the parsed field.
            lblProduto.Text = IdProduto + " - " + Ean + " - " + NomeProduto;
            CarregaDivergencias();
        }

        private void InitializeComponent()
        {
            this.lblProduto = new Label { Dock = DockStyle.Top, Height = 24, Name = "lblProduto" };
            this.gridDivergencias = new DataGridView { Dock = DockStyle.Fill, Name = "gridDivergencias", AllowUserToAddRows = false, ReadOnly = true, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            this.btnSalvar = new Button { Dock = DockStyle.Bottom, Text = "Sincronizar" };
            this.btnSair = new Button { Dock = DockStyle.Bottom, Text = "Sair" };
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            this.ClientSize = new System.Drawing.Size(700, 360);
            this.Controls.Add(this.gridDivergencias);
            this.Controls.Add(this.lblProduto);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.btnSair);
            this.Name = "FrmProdutoSincronizacao";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Sincronização de Tributação do Produto";
        }

        private const string Sql = "SELECT T.ean, T.ncm, T.cest, T.tipo_piscofins_id, T.cod_natureza_receita, T.aliq_icms_saida, T.cst_icms_saida, T.cfop_saida," +
            " T.reducao_base_calculo, T.fcp, T.cbenef, T.cod_ajuste_cbenef, T.motivo_desoneracao, T.aliquota_icms_desoneracao" +
            " FROM produto_tributacao T (NOLOCK) WHERE T.produto_id = @produto_id";

        private DataRow Tributacao()
        {
            DataTable dt = new DataTable();
            // The table is filled and the connection closed before the row is returned, so the row
            // is used detached afterwards.
            using (SqlConnection con = new ConexaoSql().Open())
            using (SqlCommand cmd = con.CreateCommand())
            {
                cmd.CommandText = Sql;
                cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                new SqlDataAdapter(cmd).Fill(dt);
            }
            // Only the first row is kept if several match; null means the product has no
            // downloaded row.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// Texto and Numero turn DBNull into "" and 0, so a missing column value compares equal to
        /// a blank or zero value on screen.
        /// </summary>
        private static string Texto(DataRow r, string col) { return r[col] is DBNull ? "" : Convert.ToString(r[col]).Trim(); }
        private static decimal Numero(DataRow r, string col) { return r[col] is DBNull ? 0 : Convert.ToDecimal(r[col]); }

        private void CarregaDivergencias()
        {
            divergencias.Clear();
            try
            {
                DataRow t = Tributacao();
                // With no row, novo stays empty, the grid ends up bound to an empty list and
                // Sincronizar reports that there is nothing to update.
                if (t == null)
                {
                    lblProduto.Text += "  (produto sem tributação baixada)";
                    return;
                }
                novo["NCM"] = Texto(t, "ncm"); novo["CEST"] = Texto(t, "cest"); novo["Tipo PIS/COFINS"] = Texto(t, "tipo_piscofins_id");
                novo["ICMS"] = Numero(t, "aliq_icms_saida").ToString("0.00"); novo["CST"] = Texto(t, "cst_icms_saida");
                novo["ReducaoBaseCalculo"] = Numero(t, "reducao_base_calculo").ToString("0.00"); novo["FCP"] = Numero(t, "fcp").ToString("0.00");
                novo["motivo_desoneracao"] = Texto(t, "motivo_desoneracao"); novo["cBenef"] = Texto(t, "cbenef");
                novo["cAjuste"] = Texto(t, "cod_ajuste_cbenef"); novo["aliqIcmsDeson"] = Numero(t, "aliquota_icms_desoneracao").ToString("0.00");
                // Only keys in novo are compared, and atual is trimmed with null read as "", e.g.
                // a CST of "60 " on screen matches "60" in the table and adds no row.
                foreach (var par in novo)
                    if ((atual[par.Key] ?? "").Trim() != par.Value)
                        divergencias.Add(new ProdutoSincronizacao { Descricao = NomeProduto, Ean = Ean, Tipo = par.Key, Atual = atual[par.Key], Novo = par.Value });
            }
            catch (Exception ex)
            {
                // On failure, any divergences found before the error are still bound below.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Setting null first makes the grid rebind when the same list instance is assigned
            // again.
            gridDivergencias.DataSource = null;
            gridDivergencias.DataSource = divergencias;
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (divergencias.Count == 0)
            {
                MessageBox.Show("Não existe atualização a ser feita no produto!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // The row is read again so most written values are those in the table at save
                // time, not at opening.
                DataRow t = Tributacao();
                string cst = Texto(t, "cst_icms_saida");
                // A three-character CST starting with 2 is rewritten to start with 0, e.g. "220"
                // becomes "020"; only the ECF lookup uses it, while the update below receives the
                // table's CST unchanged.
                if (cst.Length == 3 && cst.Substring(0, 1) == "2")
                    cst = "0" + cst.Substring(1, 2);
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection con = conexao.Open())
                {
                    // Looks up the ECF rate id by rate, CST and base reduction; 0 means no
                    // registered rate, and the method returns before any transaction is opened.
                    int idEcf = new AliquotaEcfDAO(con).RetornaIdEcf(Numero(t, "aliq_icms_saida"), cst, Numero(t, "reducao_base_calculo"));
                    if (idEcf == 0)
                    {
                        MessageBox.Show("ICMS : " + novo["ICMS"] + " CST : " + cst + " RED. BASE : " + novo["ReducaoBaseCalculo"] + " - Aliquota de ICMS não cadastrada !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The transaction wraps the single DAO update and is committed only after it
                    // returns; an exception skips the commit and goes to the message below.
                    SqlTransaction tran = con.BeginTransaction(IsolationLevel.ReadCommitted);
                    // NCM, CEST, cBenef, cAjuste and motivo come from novo, filled when the form
                    // opened, and the rest from the row just read; Convert.ToInt32 throws on a
                    // DBNull tipo_piscofins_id, which the catch below shows.
                    new ProdutoDAO(con).AtualizarDadosProdutoTributacao(Texto(t, "ean"), novo["NCM"], novo["CEST"], Convert.ToInt32(t["tipo_piscofins_id"]),
                        Texto(t, "cod_natureza_receita"), idEcf, Texto(t, "cst_icms_saida"), Texto(t, "cfop_saida"), Numero(t, "fcp"), novo["cBenef"],
                        novo["cAjuste"], novo["motivo_desoneracao"], Numero(t, "aliquota_icms_desoneracao"), tran);
                    tran.Commit();
                }
                MessageBox.Show("Produto sincronizado com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The form closes only on success; on any error it stays open with the divergences
                // still listed.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
