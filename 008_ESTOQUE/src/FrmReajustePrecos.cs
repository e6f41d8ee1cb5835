/*
 * Adjusts product prices by a percentage. The user chooses which products to include (one group
 * with an optional subgroup, one manufacturer, one supplier, or all products), which price to
 * start from, and whether the sale or wholesale price is changed. On load the group, manufacturer
 * and supplier combos are filled, and picking a group fills the subgroup combo. Each scope radio
 * button calls Filtrar so that only the matching filter panel is visible. Confirm checks the
 * percentage and asks for confirmation; ReajustarPrecos then builds a SQL WHERE fragment from the
 * chosen filter and passes it, with numeric codes for the base and target prices, to
 * ProdutoBll.ReajustarPrecos.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using BLL;
using POJOS;
using UTEIS;
using FORMSPADRAO;

namespace ESTOQUE
{
    public partial class FrmReajustePrecos : FrmFormPadrao
    {
        /// <summary>
        /// Business object used only by ReajustarPrecos to apply the change.
        /// </summary>
        readonly ProdutoBll bll = new ProdutoBll();

        public FrmReajustePrecos()
        {
            InitializeComponent();
           
        }

        private void carregaCombo()
        {
            try
            {
                // Each combo starts with no selection (index -1). ReajustarPrecos treats -1 as
                // "not chosen" and stops with a warning for the active scope.
                ctl_grupo_id = UteisForms.carregaCombo_standart(" SELECT grupo_id , nome_grupo   FROM grupo (NOLOCK) ORDER BY NOME_GRUPO",
                    ctl_grupo_id, "grupo_id", "nome_grupo");
                ctl_grupo_id.SelectedIndex = -1;

                ctl_fabricante_id = UteisForms.carregaCombo_standart("SELECT pessoa_id , nome_pessoa  FROM pessoa (NOLOCK) WHERE tipo_fabricante = 'S' ORDER BY NOME_PESSOA ",
                    ctl_fabricante_id, "pessoa_id", "nome_pessoa");
                ctl_fabricante_id.SelectedIndex = -1;

                ctl_fornecedor_id = UteisForms.carregaCombo_standart("SELECT pessoa_id , nome_pessoa  FROM pessoa (NOLOCK) WHERE tipo_fornecedor = 'S' ORDER BY NOME_PESSOA",
                    ctl_fornecedor_id, "pessoa_id", "nome_pessoa");
                ctl_fornecedor_id.SelectedIndex = -1;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        private void carregaComboSubGrupo(string IdGrupo)
        {
            try
            {
                // The group id is added to the query text as it is. It comes from the group
                // combo's SelectedValue in ctl_grupo_id_SelectedIndexChanged.
                ctl_subgrupo_id = UteisForms.carregaCombo(" SELECT subgrupo_id , nome_subgrupo   FROM subgrupo (NOLOCK) WHERE grupo_id =  " + IdGrupo,
                    ctl_subgrupo_id, "subgrupo_id", "nome_subgrupo");
                ctl_subgrupo_id.SelectedValue = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        private void button3_Click(object sender, EventArgs e)
        {
            ctl_grupo_id.SelectedIndex = -1;
        }

        /// <summary>
        /// Clears the subgroup. The subgroup condition is added only while the combo's Text is not
        /// empty, so clearing it widens the adjustment to the whole group.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            ctl_subgrupo_id.SelectedIndex = -1;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ctl_fabricante_id.SelectedIndex = -1;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ctl_fornecedor_id.SelectedIndex = -1;
        }

        private void btnFiltarSelecionados_Click(object sender, EventArgs e)
        {
            // A zero percentage is refused before the confirmation dialog appears, so no update
            // runs without a rate.
            if (ctl_percentual.Value == 0)
            {
                MessageBox.Show("Informe o Percentual de Reajuste de Preços !", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if(MessageBox.Show("Tem ceerteza que deseja REAJUSTAR OS PREÇOS DOS PRODUTOS ? ", "A T E N Ç Ã O !",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                ReajustarPrecos();
            }
                    

        }

        /// <summary>
        /// The base-price radio buttons share one group box, so at most one is checked. The codes
        /// are: supplier cost 1, net cost 2, final cost 3, sale 4, wholesale 5. Sale is checked by
        /// default, so PrecoBase is 4 unless the user changes it. It stays 0 only if none is
        /// checked.
        /// </summary>
        private void ReajustarPrecos()
        {
            string where = "";
            int PrecoBase = 0;
            if(ctl_preco_custo.Checked)
            {
                PrecoBase = 1;
            }
            if(ctl_custo_liquido.Checked)
            {
                PrecoBase = 2;
            }
            if(ctl_custo_final.Checked)
            {
                PrecoBase = 3;
            }
            if(ctl_preco_venda.Checked)
            {
                PrecoBase = 4;
            }
            if(ctl_preco_atacado.Checked)
            {
                PrecoBase = 5;
            }

            if(PrecoBase == 0)
            {
                MessageBox.Show("Informe o Preço Base para o Reajuste !", "Aviso",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The scopes are tested in order: group, supplier, manufacturer, all. Example: company
            // 1, group 7, subgroup 3 gives " WHERE PC.empresa_id = 1 and p.grupo_id = 7 AND
            // p.sub_grupo_id = 3".
            if (ctl_grupo.Checked == true)
            {
                if(ctl_grupo_id.SelectedIndex == -1)
                {
                    MessageBox.Show("Informe o Grupo !", "Aviso",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                where = " WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and p.grupo_id = " + ctl_grupo_id.SelectedValue;
                if(ctl_subgrupo_id.Text != "")
                {
                    where += " AND p.sub_grupo_id = " + ctl_subgrupo_id.SelectedValue;
                }
            }
            else if (ctl_fornecedor.Checked == true)
            {
                if (ctl_fornecedor_id.SelectedIndex == -1)
                {
                    MessageBox.Show("Informe o Fornecedor !", "Aviso",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                where = " WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and p.fornecedor_id = " + ctl_fornecedor_id.SelectedValue;
            }
            else if (ctl_fabricante.Checked == true)
            {
                if (ctl_fabricante_id.SelectedIndex == -1)
                {
                    MessageBox.Show("Informe o Fabricante !", "Aviso",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                where = " WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and p.fabricante_id = " + ctl_fabricante_id.SelectedValue;
            }
            else if (ctl_todos.Checked == true)
            {
                where = " ";
            }
            else
            {
                MessageBox.Show("Selecione um tipo !", "Aviso",
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // 0 adjusts the sale price, the default choice. 1 adjusts the wholesale price.
                int TipoAplicarReajustePreco = 0;
                if (ctl_opt_patacado.Checked)
                {
                    TipoAplicarReajustePreco = 1;
                }
                // When the call returns true, the percentage is reset to "0", so a second click on
                // Confirm is stopped by the zero check. When it returns false, no message is
                // shown. Exceptions from the update are shown as error messages.
                if (bll.ReajustarPrecos(where, ctl_percentual.Value, PrecoBase, TipoAplicarReajustePreco))
                {
                    ctl_percentual.Text = "0";
                    MessageBox.Show("Preços reajustados com sucesso !", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The combos are filled here and not in the constructor, so they are loaded when the form
        /// is shown.
        /// </summary>
        private void FrmReajustePrecos_Load(object sender, EventArgs e)
        {
            carregaCombo();
        }

        private void ctl_grupo_CheckedChanged(object sender, EventArgs e)
        {
            Filtrar();
        }

        /// <summary>
        /// The three filter panels are placed at almost the same spot, so only one may be visible.
        /// The scope radio buttons are mutually exclusive, so exactly one block applies; "all"
        /// hides every panel. CheckedChanged fires on both the button that is cleared and the one
        /// that is set, so this runs twice per switch and ends in the same state.
        /// </summary>
        private void Filtrar()
        {

            if(ctl_grupo.Checked == true)
            {
                gbProdutoGrupo.Visible = true;
                gbFornecedor.Visible = false;
                gbFabricante.Visible = false;
            }
            if(ctl_fabricante.Checked == true)
            {
                gbProdutoGrupo.Visible = false;
                gbFornecedor.Visible = false;
                gbFabricante.Visible = true;
            }
                if(ctl_fornecedor.Checked == true)
            {
                gbProdutoGrupo.Visible = false;
                gbFornecedor.Visible = true;
                gbFabricante.Visible = false;
            }
                if(ctl_todos.Checked == true)
            {
                gbProdutoGrupo.Visible = false;
                gbFornecedor.Visible = false;
                gbFabricante.Visible = false;
            }



        }

        private void ctl_fabricante_CheckedChanged(object sender, EventArgs e)
        {
            Filtrar();
        }

        private void ctl_fornecedor_CheckedChanged(object sender, EventArgs e)
        {
            Filtrar();
        }

        private void ctl_grupo_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the events raised while the combo is being bound, when SelectedValue is still
            // the row object and not the id, as well as an empty selection. Only a real group
            // enables the subgroup combo, which is disabled at start, and loads its items.
            if (ctl_grupo_id.Text != "" && ctl_grupo_id.SelectedIndex != -1 && ctl_grupo_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                ctl_subgrupo_id.Enabled = true;
                carregaComboSubGrupo(ctl_grupo_id.SelectedValue.ToString());
            }
        }

        private void btnSair_Click_1(object sender, EventArgs e)
        {
            // Disposing the form closes it directly.
            Dispose();
        }

        private void ctl_todos_CheckedChanged(object sender, EventArgs e)
        {
            Filtrar();
        }
    }
}
