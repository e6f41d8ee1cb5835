using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace FORMS
{
    /// <summary>
    /// The handlers the designer parts wire and the load step FrmConfiguracaoSistema_Load calls:
    /// save, lookups beside the account combos, certificate and image pickers, the tax regime
    /// options and the numeric-only fields.
    /// </summary>
    public partial class FrmConfiguracaoSistema : Form
    {
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            SalvarConfiguracoes();
        }

        /// <summary>
        /// Printers installed on this machine for the shelf-label printer; typed text is still kept.
        /// </summary>
        private void carregaImpressoras()
        {
            foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                ctl_impressora_gondola.Items.Add(printer);
            }
        }

        /// <summary>
        /// Price types 2 to 5 of every product of the company become the standard price plus the
        /// percentages on the form.
        /// </summary>
        private void btnAplicarTipoPreco_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja aplicar os percentuais em todos os produtos?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    new ProdutoDAO(conexao).AtualizaTipoPreco(UteisEmpresa.IdEmpresa, txtPrecoVenda2.Value, txtPrecoVenda3.Value, txtPrecoVenda4.Value, txtPrecoVenda5.Value);
                }
                this.Cursor = Cursors.Default;
                MessageBox.Show("Tipos de preço aplicados com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnConversorTxt_Click(object sender, EventArgs e)
        {
        }

        private void btnSelecionarImagem_Click(object sender, EventArgs e)
        {
            ctl_imagem_fundo.Text = Helpers.OpenFile("Image files (*.bmp, *.jpg, *.jpeg, *.png) | *.bmp; *.jpg; *.jpeg; *.png", "Abrir", true);
        }

        #region Certificados

        private void btnObterCertificados_Click(object sender, EventArgs e)
        {
            try
            {
                List<Certificado> lista = new List<Certificado>();
                foreach (ACBrLib.Core.DFe.InfoCertificado item in ACBrNFe.ObterCertificados())
                {
                    lista.Add(new Certificado { Certificadora = item.Certificadora, CNPJ = item.CNPJ, NumeroSerie = item.NumeroSerie, RazaoSocial = item.RazaoSocial, Vencimento = item.Vencimento.ToString() });
                }
                if (lista.Count == 0)
                {
                    MessageBox.Show("Nenhum certificado encontrado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                gridCertificados.DataSource = null;
                gridCertificados.DataSource = lista;
                gridCertificados.Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro:" + ex.Message + "\nNão foi possível carregar Lista de Certificados !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>The third column is the serial number.</summary>
        private void gridCertificados_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridCertificados.CurrentRow == null) return;
            txtCertNumero.Text = gridCertificados.CurrentRow.Cells[2].Value?.ToString();
            gridCertificados.Visible = false;
        }

        /// <summary>The chosen PFX file is kept whole as Base64 text.</summary>
        private void button10_Click(object sender, EventArgs e)
        {
            string pfxPath = Helpers.OpenFile("Arquivos PFX (*.pfx)|*.pfx|Todos os Arquivos (*.*)|*.*", "Abrir", true);
            if (!File.Exists(pfxPath)) return;
            txtDadosPFX.Text = Convert.ToBase64String(File.ReadAllBytes(pfxPath));
        }

        private void button11_Click(object sender, EventArgs e)
        {
            txtCertPath.Text = Helpers.OpenFile("Arquivos PFX (*.pfx)|*.pfx|Todos os Arquivos (*.*)|*.*", "Abrir", true);
        }

        #endregion

        #region Pesquisas das contas

        // Vale Funcionário: plano de contas, centro de receitas, departamento
        private void button21_Click(object sender, EventArgs e)
        {
            new FrmPesquisaPlanoContas("FrmConfiguracaoSistema", "detalhe", "tbConfig", "tabPlanoContas", "", "", "groupBox35", "ctl_plano_conta_id").ShowDialog();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            new FrmPesquisaCentroReceita("FrmConfiguracaoSistema", "detalhe", "tbConfig", "tabPlanoContas", "", "", "groupBox35", "ctl_centro_receita_id").ShowDialog();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            MenuSistema.menuPrincipal("FORMS.FrmDepartamento", "", UteisForms.ModuloSistema);
        }

        // Conferência de Caixa: conta bancária, plano de contas, centro de receitas
        private void button7_Click(object sender, EventArgs e)
        {
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaBancaria", "", UteisForms.ModuloSistema);
        }

        private void button8_Click(object sender, EventArgs e)
        {
            new FrmPesquisaPlanoContas("FrmConfiguracaoSistema", "detalhe", "tbConfig", "tabPlanoContas", "", "", "groupBox39", "ctl_plano_conta_conferenciacaixa").ShowDialog();
        }

        private void button9_Click(object sender, EventArgs e)
        {
            new FrmPesquisaCentroReceita("FrmConfiguracaoSistema", "detalhe", "tbConfig", "tabPlanoContas", "", "", "groupBox39", "ctl_centro_receita_conferenciacaixa").ShowDialog();
        }

        // Boleto: conta bancária e local de pagamento padrão
        private void button2_Click_1(object sender, EventArgs e)
        {
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaBancaria", "", UteisForms.ModuloSistema);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            MenuSistema.menuPrincipal("FORMS.FrmLocalPagamento", "", UteisForms.ModuloSistema);
        }

        #endregion

        #region Regime tributário

        // Only the Simples Nacional regime takes the Simples Nacional rate.
        private void txtSimples_Click(object sender, EventArgs e)
        {
            txtSimplesNacional.Enabled = true;
        }

        private void txtLucroReal_Click(object sender, EventArgs e)
        {
            txtSimplesNacional.Enabled = false;
        }

        private void txtLucroPressumido_Click(object sender, EventArgs e)
        {
            txtSimplesNacional.Enabled = false;
        }

        #endregion

        /// <summary>An empty contingency date/time takes the server's current one on entry.</summary>
        private void txtDhCont_Enter(object sender, EventArgs e)
        {
            if (txtDhCont.Text.Trim() == "")
                txtDhCont.Text = UteisForms.DataServidor().ToString();
        }

        private void ctl_caradapio_id_media_TextChanged(object sender, EventArgs e)
        {
            if (ctl_caradapio_id_media.Text != "")
                LocalizarRegistroPizza("M");
        }

        private void ctl_caradapio_id_grande_TextChanged(object sender, EventArgs e)
        {
            if (ctl_caradapio_id_grande.Text != "")
                LocalizarRegistroPizza("G");
        }

        private void txtTaxaServico_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void txtProdutoSemEstoquePreVenda_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ctl_separar_promocao_semanal_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ctl_calc_pv_nao_aproveitar_cred_piscofins_icms_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region Campos numéricos: só dígitos e Backspace

        private static void SomenteDigitos(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
                e.Handled = true;
        }

        private void ctl_calcular_custo_medio_com_base_ultimas_compras_KeyPress(object sender, KeyPressEventArgs e) => SomenteDigitos(e);

        private void ctl_cartao_fidelidade_quantidade_minima_pontos_resgate_KeyPress(object sender, KeyPressEventArgs e) => SomenteDigitos(e);

        private void ctl_prazo_parcelas_nfce_KeyPress(object sender, KeyPressEventArgs e) => SomenteDigitos(e);

        private void ctl_qtde_dias_carga_produtos_alterados_KeyPress(object sender, KeyPressEventArgs e) => SomenteDigitos(e);

        #endregion
    }
}
