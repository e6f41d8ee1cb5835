/*
 * Sets up the person-detail form: it lays out three history grids, loads their rows through the
 * shared `bll` object, reshapes the form for each kind of person, saves the record and checks
 * required fields. The grid setup methods each build a list of column descriptors and pass it to
 * UteisForms.formataGrade1, reusing the class field formataColunaDataGrid as scratch space. The
 * profile methods (dadosTransportador, dadosFuncionario, dadosVendedor, dadosFabricante,
 * dadosCliente, dadosFornecedor, dadosEmitente) mostly hide labels and inputs and remove tab
 * pages, and nothing here adds a removed page back. ValidaCampoObrigatorio relies on those
 * removals: it looks up tab pages by name and tests _TipoPessoa so that it skips pages a profile
 * took away. btnSalvar_Click calls SetaTipoPessoa before saving and, only on success, resets the
 * form for the next record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DAO;
using UTEIS;
using POJOS;
using System.Xml.Serialization;
using RELATORIOS.SINTEGRA;
using System.Data.SqlClient;
using AForge.Video.DirectShow;
using AForge.Video;
using RELATORIOS;
using Newtonsoft.Json;
using Conexoes = UTEIS.Conexoes;


namespace FORMSPADRAO
{
    public partial class FrmPessoaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Describes four columns for gridGrupoComissao: two 100-wide code columns, a 50-wide group
        /// code and a 300-wide group name. Each flag property is either "x" or an empty string, and
        /// the width is passed as text rather than a number.
        /// </summary>
        private void formataGridGrupoComissao() {
			List<FormataColunaDataGrid> f = new List<FormataColunaDataGrid>();

			// formataColunaDataGrid is a class field, not a local variable, so each block replaces
			// it with a new instance before adding it to the list. After the method returns, the
			// field still points at the last column's descriptor (here "Grupo").
			formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna = "Código";
			formataColunaDataGrid.TamanhoColuna = "100";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "x";
			formataColunaDataGrid.TravarColuna = "";
			formataColunaDataGrid.AlinharColuna = "";
			f.Add(formataColunaDataGrid);

			formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna = "Código Pessoa";
			formataColunaDataGrid.TamanhoColuna = "100";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "x";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "x";
			f.Add(formataColunaDataGrid);

			formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna = "CodGrupo";
			formataColunaDataGrid.TamanhoColuna = "50";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "";
			f.Add(formataColunaDataGrid);

			formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna = "Grupo";
			formataColunaDataGrid.TamanhoColuna = "300";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "";
			f.Add(formataColunaDataGrid);

			// The descriptors are added in the order they are built, so reordering these blocks
			// changes the order of the list that formataGrade1 receives.
			UteisForms.formataGrade1(gridGrupoComissao, f);

			// The list is local, so once formataGrade1 has returned, nothing else in this file
			// reads it after it is emptied.
			f.Clear();
		}
        /// <summary>
        /// The date bounds arrive as strings and go to the business layer unchanged; no parsing or
        /// range check happens here.
        /// </summary>
        private void carregaDadosValeCredito(int IdPessoa, string DataInicial, string DataFinal) {
			try {
				// If CarregaDadoValeCredito throws, the assignment never runs and the grid keeps
				// whatever DataSource it already had.
				gridValeCredito.DataSource = bll.CarregaDadoValeCredito(IdPessoa, DataInicial, DataFinal);				
			}
			catch (Exception ex) {
				// Every exception type is caught and shown only as its message in an error box,
				// and the caller is not told that the load failed.
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
        /// <summary>
        /// Five columns for gridValeCredito: code, date, Id NFSaida, value and a 500-wide
        /// observation column. Only the value column is given a format.
        /// </summary>
        private void formataGridValeCredito() {
			List<FormataColunaDataGrid> f = new List<FormataColunaDataGrid>();

			formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna = "Código";
			formataColunaDataGrid.TamanhoColuna = "100";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "";
			formataColunaDataGrid.AlinharColuna = "";
			f.Add(formataColunaDataGrid);

			formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna = "Data";
			formataColunaDataGrid.TamanhoColuna = "100";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "";
			f.Add(formataColunaDataGrid);

			formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna = "Id NFSaida";
			formataColunaDataGrid.TamanhoColuna = "80";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "";
			f.Add(formataColunaDataGrid);

			formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna = "Valor";
			formataColunaDataGrid.TamanhoColuna = "120";
			// "N2" is the .NET standard numeric format string for two decimal places with group
			// separators.
			formataColunaDataGrid.FormatoColuna = "N2";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "";
			f.Add(formataColunaDataGrid);

			formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna = "Observacao";
			formataColunaDataGrid.TamanhoColuna = "500";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "";
			f.Add(formataColunaDataGrid);

			UteisForms.formataGrade1(gridValeCredito, f);

			f.Clear();
		}
        /// <summary>
        /// Binds the loyalty-card history and then copies three loyalty settings from
        /// ConfiguracaoSistema into their text boxes.
        /// </summary>
        private void carregaDadosCartaoFidelidade(int IdPessoa, string DataInicial, string DataFinal) {
			try {
				GridCartaoFidelidade.DataSource = bll.CarregaDadoCartaoFilidade(IdPessoa, DataInicial, DataFinal);
				
				// These assignments sit in the same try block as the grid load, so if
				// CarregaDadoCartaoFilidade throws, the three setting boxes are not refreshed
				// either.
				ctl_cartao_fidelidade_quantidade_minima_pontos_resgate.Text = ConfiguracaoSistema.cartao_fidelidade_quantidade_minima_pontos_resgate;
				ctl_cartao_fidelidade_valor_compra.Text = ConfiguracaoSistema.cartao_fidelidade_valor_compra;
				ctl_cartao_fidelidade_valor_ponto.Text = ConfiguracaoSistema.cartao_fidelidade_valor_ponto;
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
        /// <summary>
        /// Four columns for GridCartaoFidelidade: code, a 200-wide date, Id NFSaida and points.
        /// Unlike the credit grid, no column here is given a format.
        /// </summary>
        private void formataGridCartaoFidelidade() {
			List<FormataColunaDataGrid> f = new List<FormataColunaDataGrid>();

			formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna = "Código";
			formataColunaDataGrid.TamanhoColuna = "100";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "";
			formataColunaDataGrid.AlinharColuna = "";
			f.Add(formataColunaDataGrid);

			formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna = "Data";
			formataColunaDataGrid.TamanhoColuna = "200";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "";
			f.Add(formataColunaDataGrid);

			formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna = "Id NFSaida";
			formataColunaDataGrid.TamanhoColuna = "80";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "";
			f.Add(formataColunaDataGrid);

			formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna = "Pontos";
			formataColunaDataGrid.TamanhoColuna = "120";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "";
			f.Add(formataColunaDataGrid);

			UteisForms.formataGrade1(GridCartaoFidelidade, f);

			f.Clear();
		}
        /// <summary>
        /// Transporter profile. It hides the personal and employment fields (RG, PIS, CNH, CTPS,
        /// voter title, birth date, parents, job, income, admission and dismissal dates, and so on)
        /// and the last-sale date. It then removes every sales, purchase, representative, loyalty,
        /// credit and commission tab.
        /// </summary>
        private void dadosTransportador() {
			lbl_im.Visible = false;
			ctl_im.Visible = false;

			lbl_rg.Visible = false;
			ctl_rg.Visible = false;

			lbl_orgao_emissor_rg.Visible = false;
			ctl_orgao_emissor_rg.Visible = false;

			lbl_data_emissao_rg.Visible = false;
			ctl_data_emissao_rg.Visible = false;

			lbl_pis.Visible = false;
			ctl_pis.Visible = false;

			lbl_pis.Visible = false;
			ctl_pis.Visible = false;

			lbl_cnh.Visible = false;
			ctl_cnh.Visible = false;

			lbl_ctps.Visible = false;
			ctl_ctps.Visible = false;

			lbl_titulo_eleitor.Visible = false;
			ctl_titulo_eleitor.Visible = false;

			lbl_titulo_zona.Visible = false;
			ctl_titulo_zona.Visible = false;

			lbl_titulo_secao.Visible = false;
			ctl_titulo_secao.Visible = false;

			lbl_data_ultimavenda.Visible = false;
			ctl_data_ultimavenda.Visible = false;

			lbl_data_nascimento.Visible = false;
			ctl_data_nascimento.Visible = false;

			lbl_nome_pai.Visible = false;
			ctl_nome_pai.Visible = false;

			lbl_nome_mae.Visible = false;
			ctl_nome_mae.Visible = false;

			lbl_local_trabalho.Visible = false;
			ctl_local_trabalho.Visible = false;

			lbl_cargo_id.Visible = false;
			ctl_cargo_id.Visible = false;

			lbl_renda_mensal.Visible = false;
			ctl_renda_mensal.Visible = false;

			lbl_data_admissao.Visible = false;
			ctl_data_admissao.Visible = false;

			lbl_data_demissao.Visible = false;
			ctl_data_demissao.Visible = false;

			lbl_naturalidade.Visible = false;
			ctl_naturalidade.Visible = false;

			lbl_tipo_sanguineo.Visible = false;
			ctl_tipo_sanguineo.Visible = false;

			lbl_escolaridade.Visible = false;
			ctl_escolaridade.Visible = false;

			lbl_nome_conjuge.Visible = false;
			ctl_nome_conjuge.Visible = false;

			lbl_quantidade_filhos.Visible = false;
			ctl_quantidade_filhos.Visible = false;

			// TabPages.Remove takes the page out of the TabControl. Nothing in this file re-adds a
			// page, so calling two profile methods on one form leaves the pages removed by both.
			tabDados.TabPages.Remove(tabVendas);
			tabDados.TabPages.Remove(tabEstatisticasVendas);
			tabDados.TabPages.Remove(tabRepresentantes);
			tabDados.TabPages.Remove(tabHistoricoCompra);
			tabDados.TabPages.Remove(tabEstatisticaFornecedor);
			tabDados.TabPages.Remove(tabHistoricoVendas);
			tabDados.TabPages.Remove(tabEstatisticasVendas);
			tabDados.TabPages.Remove(tabHistoricoVendedor);
			tabDados.TabPages.Remove(tabEstatisticaVendedor);
			tabDados.TabPages.Remove(tabCartaoFidelidade);
			tabDados.TabPages.Remove(tabValeCredito);
			tabDados.TabPages.Remove(tabPageGrupoComissao);
		}
        /// <summary>
        /// Employee profile. It hides the commercial fields (IE, IM, last sale and last purchase,
        /// route, seller, account plan, sale type, discount, credit limit, balances, payment form
        /// and condition) together with their clear buttons.
        /// </summary>
        private void dadosFuncionario() {
			lbl_im.Visible = false;
			ctl_im.Visible = false;

			lbl_ie.Visible = false;
			ctl_ie.Visible = false;

			lbl_data_ultimavenda.Visible = false;
			ctl_data_ultimavenda.Visible = false;

			lbl_data_ultimacompra.Visible = false;
			ctl_data_ultimacompra.Visible = false;

			lbl_rota_id.Visible = false;
			ctl_rota_id.Visible = false;

			lbl_vendedor_id.Visible = false;
			ctl_vendedor_id.Visible = false;

			lbl_planoconta_id.Visible = false;
			ctl_planoconta_id.Visible = false;

			lbl_tipo_venda_id.Visible = false;
			ctl_tipo_venda_id.Visible = false;

			// This is the only place in these profile methods that sets the department field
			// visible rather than hidden.
			lbl_departamento_id.Visible = true;
			ctl_departamento_id.Visible = true;

			// Only the convenio input is hidden here; its label is not touched in this method.
			ctl_convenio_id.Visible = false;

			lbl_descontomaximo.Visible = false;
			ctl_descontomaximo.Visible = false;

			lbl_limitecredito.Visible = false;
			ctl_limitecredito.Visible = false;

			lbl_saldo_credor.Visible = false;
			ctl_saldo_credor.Visible = false;

			lbl_saldo_devedor.Visible = false;
			ctl_saldo_devedor.Visible = false;

			lbl_forma_pagamento_id.Visible = false;
			ctl_forma_pagamento_id.Visible = false;

			ctl_condicao_pagamento_id.Visible = false;
			lbl_condicao_pagamento_id.Visible = false;

			btnLimpaCondPg.Visible = false;
			btnLimpaFormapg.Visible = false;
			btnLimpaPlano.Visible = false;
			btnLimpaRota.Visible = false;
			btnLimpaTabPreco.Visible = false;
			btnLimpaVendedor.Visible = false;

			// The employee keeps tabVendas, tabHistoricoVendas and tabEstatisticasVendas.
			// ValidaCampoObrigatorio depends on this, because for "Funcionario" it looks up
			// tabVendas by name.
			tabDados.TabPages.Remove(tabRepresentantes);
			tabDados.TabPages.Remove(tabCartaoFidelidade);
			tabDados.TabPages.Remove(tabValeCredito);			
			tabDados.TabPages.Remove(tabHistoricoVendedor);
			tabDados.TabPages.Remove(tabEstatisticaVendedor);
			tabDados.TabPages.Remove(tabHistoricoCompra);
			tabDados.TabPages.Remove(tabEstatisticaFornecedor);

			tabDados.TabPages.Remove(tabPageGrupoComissao);
		}
        /// <summary>
        /// Seller profile. It hides only IE, IM and the last-sale and last-purchase dates, and
        /// removes the customer-sales and purchase tabs. It keeps the seller history and statistics
        /// tabs and the commission group tab.
        /// </summary>
        private void dadosVendedor() {
			lbl_im.Visible = false;
			ctl_im.Visible = false;

			lbl_ie.Visible = false;
			ctl_ie.Visible = false;

			lbl_data_ultimavenda.Visible = false;
			ctl_data_ultimavenda.Visible = false;

			lbl_data_ultimacompra.Visible = false;
			ctl_data_ultimacompra.Visible = false;

			tabDados.TabPages.Remove(tabRepresentantes);
			tabDados.TabPages.Remove(tabCartaoFidelidade);
			tabDados.TabPages.Remove(tabValeCredito);			
			tabDados.TabPages.Remove(tabRepresentantes);
			tabDados.TabPages.Remove(tabHistoricoCompra);
			tabDados.TabPages.Remove(tabEstatisticaFornecedor);
			tabDados.TabPages.Remove(tabHistoricoVendas);
			tabDados.TabPages.Remove(tabEstatisticasVendas);
			tabDados.TabPages.Remove(tabVendas);

			// gbVendedor is shown only by this profile among the methods in this file.
			gbVendedor.Visible = true;
		}
        /// <summary>
        /// Manufacturer profile. It hides the same fields and removes the same tabs as
        /// dadosTransportador, commission group tab included.
        /// </summary>
        private void dadosFabricante() {

			lbl_im.Visible = false;
			ctl_im.Visible = false;

			lbl_rg.Visible = false;
			ctl_rg.Visible = false;

			lbl_orgao_emissor_rg.Visible = false;
			ctl_orgao_emissor_rg.Visible = false;

			lbl_data_emissao_rg.Visible = false;
			ctl_data_emissao_rg.Visible = false;

			lbl_pis.Visible = false;
			ctl_pis.Visible = false;

			lbl_pis.Visible = false;
			ctl_pis.Visible = false;

			lbl_cnh.Visible = false;
			ctl_cnh.Visible = false;

			lbl_ctps.Visible = false;
			ctl_ctps.Visible = false;

			lbl_titulo_eleitor.Visible = false;
			ctl_titulo_eleitor.Visible = false;

			lbl_titulo_zona.Visible = false;
			ctl_titulo_zona.Visible = false;

			lbl_titulo_secao.Visible = false;
			ctl_titulo_secao.Visible = false;

			lbl_data_ultimavenda.Visible = false;
			ctl_data_ultimavenda.Visible = false;

			lbl_data_nascimento.Visible = false;
			ctl_data_nascimento.Visible = false;

			lbl_nome_pai.Visible = false;
			ctl_nome_pai.Visible = false;

			lbl_nome_mae.Visible = false;
			ctl_nome_mae.Visible = false;

			lbl_local_trabalho.Visible = false;
			ctl_local_trabalho.Visible = false;

			lbl_cargo_id.Visible = false;
			ctl_cargo_id.Visible = false;

			lbl_renda_mensal.Visible = false;
			ctl_renda_mensal.Visible = false;

			lbl_data_admissao.Visible = false;
			ctl_data_admissao.Visible = false;

			lbl_data_demissao.Visible = false;
			ctl_data_demissao.Visible = false;

			lbl_naturalidade.Visible = false;
			ctl_naturalidade.Visible = false;

			lbl_tipo_sanguineo.Visible = false;
			ctl_tipo_sanguineo.Visible = false;

			lbl_escolaridade.Visible = false;
			ctl_escolaridade.Visible = false;

			lbl_nome_conjuge.Visible = false;
			ctl_nome_conjuge.Visible = false;

			lbl_quantidade_filhos.Visible = false;
			ctl_quantidade_filhos.Visible = false;

			tabDados.TabPages.Remove(tabVendas);
			tabDados.TabPages.Remove(tabEstatisticasVendas);
			tabDados.TabPages.Remove(tabRepresentantes);
			tabDados.TabPages.Remove(tabHistoricoCompra);
			tabDados.TabPages.Remove(tabEstatisticaFornecedor);
			tabDados.TabPages.Remove(tabHistoricoVendas);
			tabDados.TabPages.Remove(tabEstatisticasVendas);
			tabDados.TabPages.Remove(tabHistoricoVendedor);
			tabDados.TabPages.Remove(tabEstatisticaVendedor);
			tabDados.TabPages.Remove(tabCartaoFidelidade);
			tabDados.TabPages.Remove(tabValeCredito);

			tabDados.TabPages.Remove(tabPageGrupoComissao);

		}
        /// <summary>
        /// Customer profile. It hides only the employee-document and personal-status fields, so RG,
        /// IM, birth date, parents, job and income stay visible.
        /// </summary>
        private void dadosCliente() {
			lbl_pis.Visible = false;
			ctl_pis.Visible = false;

			lbl_pis.Visible = false;
			ctl_pis.Visible = false;

			lbl_cnh.Visible = false;
			ctl_cnh.Visible = false;

			lbl_ctps.Visible = false;
			ctl_ctps.Visible = false;

			lbl_titulo_eleitor.Visible = false;
			ctl_titulo_eleitor.Visible = false;

			lbl_titulo_zona.Visible = false;
			ctl_titulo_zona.Visible = false;

			lbl_titulo_secao.Visible = false;
			ctl_titulo_secao.Visible = false;

			lbl_data_admissao.Visible = false;
			ctl_data_admissao.Visible = false;

			lbl_data_demissao.Visible = false;
			ctl_data_demissao.Visible = false;

			lbl_naturalidade.Visible = false;
			ctl_naturalidade.Visible = false;

			lbl_tipo_sanguineo.Visible = false;
			ctl_tipo_sanguineo.Visible = false;

			lbl_escolaridade.Visible = false;
			ctl_escolaridade.Visible = false;

			lbl_nome_conjuge.Visible = false;
			ctl_nome_conjuge.Visible = false;

			lbl_quantidade_filhos.Visible = false;
			ctl_quantidade_filhos.Visible = false;
			// The customer keeps the sales, sales-statistics, loyalty-card and store-credit tabs.
			// It loses the representative, purchase, seller and commission tabs.
			tabDados.TabPages.Remove(tabRepresentantes);
			tabDados.TabPages.Remove(tabHistoricoCompra);
			tabDados.TabPages.Remove(tabEstatisticaFornecedor);
			tabDados.TabPages.Remove(tabHistoricoVendedor);
			tabDados.TabPages.Remove(tabEstatisticaVendedor);

			tabDados.TabPages.Remove(tabPageGrupoComissao);
		}
        /// <summary>
        /// Supplier profile. It hides the same fields as dadosTransportador.
        /// </summary>
        private void dadosFornecedor() {
			lbl_im.Visible = false;
			ctl_im.Visible = false;

			lbl_rg.Visible = false;
			ctl_rg.Visible = false;

			lbl_orgao_emissor_rg.Visible = false;
			ctl_orgao_emissor_rg.Visible = false;

			lbl_data_emissao_rg.Visible = false;
			ctl_data_emissao_rg.Visible = false;

			lbl_pis.Visible = false;
			ctl_pis.Visible = false;

			lbl_pis.Visible = false;
			ctl_pis.Visible = false;

			lbl_cnh.Visible = false;
			ctl_cnh.Visible = false;

			lbl_ctps.Visible = false;
			ctl_ctps.Visible = false;

			lbl_titulo_eleitor.Visible = false;
			ctl_titulo_eleitor.Visible = false;

			lbl_titulo_zona.Visible = false;
			ctl_titulo_zona.Visible = false;

			lbl_titulo_secao.Visible = false;
			ctl_titulo_secao.Visible = false;

			lbl_data_ultimavenda.Visible = false;
			ctl_data_ultimavenda.Visible = false;

			lbl_data_nascimento.Visible = false;
			ctl_data_nascimento.Visible = false;

			lbl_nome_pai.Visible = false;
			ctl_nome_pai.Visible = false;

			lbl_nome_mae.Visible = false;
			ctl_nome_mae.Visible = false;

			lbl_local_trabalho.Visible = false;
			ctl_local_trabalho.Visible = false;

			lbl_cargo_id.Visible = false;
			ctl_cargo_id.Visible = false;

			lbl_renda_mensal.Visible = false;
			ctl_renda_mensal.Visible = false;

			lbl_data_admissao.Visible = false;
			ctl_data_admissao.Visible = false;

			lbl_data_demissao.Visible = false;
			ctl_data_demissao.Visible = false;

			lbl_naturalidade.Visible = false;
			ctl_naturalidade.Visible = false;

			lbl_tipo_sanguineo.Visible = false;
			ctl_tipo_sanguineo.Visible = false;

			lbl_escolaridade.Visible = false;
			ctl_escolaridade.Visible = false;

			lbl_nome_conjuge.Visible = false;
			ctl_nome_conjuge.Visible = false;

			lbl_quantidade_filhos.Visible = false;
			ctl_quantidade_filhos.Visible = false;
			// Unlike the transporter, the supplier keeps tabRepresentantes, tabHistoricoCompra and
			// tabEstatisticaFornecedor. Only the sales, seller, loyalty, credit and commission
			// tabs are removed.
			tabDados.TabPages.Remove(tabVendas);
			tabDados.TabPages.Remove(tabHistoricoVendas);
			tabDados.TabPages.Remove(tabEstatisticasVendas);
			tabDados.TabPages.Remove(tabHistoricoVendedor);
			tabDados.TabPages.Remove(tabEstatisticaVendedor);
			tabDados.TabPages.Remove(tabCartaoFidelidade);
			tabDados.TabPages.Remove(tabValeCredito);

			tabDados.TabPages.Remove(tabPageGrupoComissao);
		}
        /// <summary>
        /// Issuer profile. It hides the same fields as dadosCliente, but it is the only profile
        /// here that also removes tabInformacao.
        /// </summary>
        private void dadosEmitente() {

			lbl_pis.Visible = false;
			ctl_pis.Visible = false;

			lbl_pis.Visible = false;
			ctl_pis.Visible = false;

			lbl_cnh.Visible = false;
			ctl_cnh.Visible = false;

			lbl_ctps.Visible = false;
			ctl_ctps.Visible = false;

			lbl_titulo_eleitor.Visible = false;
			ctl_titulo_eleitor.Visible = false;

			lbl_titulo_zona.Visible = false;
			ctl_titulo_zona.Visible = false;

			lbl_titulo_secao.Visible = false;
			ctl_titulo_secao.Visible = false;

			lbl_data_admissao.Visible = false;
			ctl_data_admissao.Visible = false;

			lbl_data_demissao.Visible = false;
			ctl_data_demissao.Visible = false;

			lbl_naturalidade.Visible = false;
			ctl_naturalidade.Visible = false;

			lbl_tipo_sanguineo.Visible = false;
			ctl_tipo_sanguineo.Visible = false;

			lbl_escolaridade.Visible = false;
			ctl_escolaridade.Visible = false;

			lbl_nome_conjuge.Visible = false;
			ctl_nome_conjuge.Visible = false;

			lbl_quantidade_filhos.Visible = false;
			ctl_quantidade_filhos.Visible = false;

			// Once tabInformacao is removed, it can no longer be found by name in
			// tabDados.Controls. That is why ValidaCampoObrigatorio skips that page when
			// _TipoPessoa is "Emitente".
			tabDados.TabPages.Remove(tabInformacao);
			tabDados.TabPages.Remove(tabVendas);
			tabDados.TabPages.Remove(tabEstatisticasVendas);
			tabDados.TabPages.Remove(tabRepresentantes);
			tabDados.TabPages.Remove(tabRepresentantes);
			tabDados.TabPages.Remove(tabHistoricoCompra);
			tabDados.TabPages.Remove(tabEstatisticaFornecedor);
			tabDados.TabPages.Remove(tabHistoricoVendas);
			tabDados.TabPages.Remove(tabEstatisticasVendas);
			tabDados.TabPages.Remove(tabHistoricoVendedor);
			tabDados.TabPages.Remove(tabEstatisticaVendedor);
			tabDados.TabPages.Remove(tabCartaoFidelidade);
			tabDados.TabPages.Remove(tabValeCredito);
			tabDados.TabPages.Remove(tabPageGrupoComissao);

		}
        private void txtNome_Leave(object sender, EventArgs e) {
		}
        /// <summary>
        /// Blanks the last-sale and last-purchase pickers when their Text is empty, and fills the
        /// store-credit date from UteisForms.DataServidor instead of the local clock.
        /// </summary>
        private void formataDatas() {

			if (ctl_data_ultimavenda.Text == "") {
				// A Custom format made of one space makes a DateTimePicker display blank text even
				// though it still holds a date value.
				ctl_data_ultimavenda.Format = DateTimePickerFormat.Custom;
				ctl_data_ultimavenda.CustomFormat = " ";
			}

			if (ctl_data_ultimacompra.Text == "") {
				ctl_data_ultimacompra.Format = DateTimePickerFormat.Custom;
				ctl_data_ultimacompra.CustomFormat = " ";
			}

			// The date is written as the string form of what DataServidor returns, so its text
			// layout follows that type's ToString.
			ctl_data_vale_credito.Text = UteisForms.DataServidor().ToString();
		}
        /// <summary>
        /// Unlike formataDatas, this blanks the two pickers without checking their text first. It
        /// also clears the RG issue date through its Text property.
        /// </summary>
        private void limpaDatas() {
			ctl_data_emissao_rg.Text = "";

			ctl_data_ultimavenda.Format = DateTimePickerFormat.Custom;
			ctl_data_ultimavenda.CustomFormat = " ";

			ctl_data_ultimacompra.Format = DateTimePickerFormat.Custom;
			ctl_data_ultimacompra.CustomFormat = " ";
		}
        /// <summary>
        /// The form is reset only when SalvarRegistro reports success. On failure every input stays
        /// as the user left it, so the user can correct it and save again.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e) {
			// The person type is set before the save, so SalvarRegistro sees the current type. The
			// id text is passed as typed.
			SetaTipoPessoa();
			if (SalvarRegistro(ctl_pessoa_id.Text)) {

				// The reset clears the text boxes, re-enables and focuses the id field, blanks the
				// dates, removes the photo and clears the purchase history.
				FormsUteis.limparTextBoxes(this);
				ctl_pessoa_id.Enabled = true;
				ctl_pessoa_id.Focus();
				limpaDatas();
				ctl_foto.Image = null;
				LimpaHistoricoCompra();
				// UltimoEstado and IndexCidade go back to empty strings before SetaTipoPessoa runs
				// again on the emptied form.
				UltimoEstado = "";
				IndexCidade = "";
				SetaTipoPessoa();
				// A SelectedValue of -1 is meant to leave the city combo with no selection after
				// the reset.
				ctl_cidade.SelectedValue = -1;
			}
		}

		/// <summary>
		/// ValidaIE is called only when the IE box has text, so leaving it empty skips that call.
		/// </summary>
		private void txtIe_Leave(object sender, EventArgs e) {
			if (ctl_ie.Text != "") {
				ValidaIE(ctl_ie.Text);
			}
		}
		private void ValidaIE(string IE) {
		}

        /// <summary>
        /// Stores the business layer's result in the field rmAtualizaGrupo. If the lookup throws,
        /// the field keeps its previous value and only a message box reports the error.
        /// </summary>
        private void carregaPessoaAlteraGrupo(int IdPessoa) {
			try {
				rmAtualizaGrupo = bll.LocalizaRegistroPessoaAlteraGrupo(IdPessoa);
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
        /// <summary>
        /// Returns true only if every checked container passes UteisForms.campoObrigatorio.
        /// </summary>
        private bool ValidaCampoObrigatorio() {
			// Each check just clears the flag and carries on, so all containers are checked even
			// after the first one fails. For example, a gap on the main form and another on
			// tabContato are both checked, and the result is false.
			bool f = true;

			if (!UteisForms.campoObrigatorio(this))
				f = false;

			// Pages are found by name through the ControlCollection string indexer, which returns
			// null when no control has that name, for example a page a profile method removed.
			if (!UteisForms.campoObrigatorio(tabDados.Controls["tabEndereco"]))
				f = false;

			if (!UteisForms.campoObrigatorio(tabDados.Controls["tabContato"]))
				f = false;

			// The comparison is exact and case-sensitive. Any type other than "Emitente",
			// including an empty string, checks tabInformacao.
			if (_TipoPessoa != "Emitente")
				if (!UteisForms.campoObrigatorio(tabDados.Controls["tabInformacao"]))
					f = false;

			// Only the employee type checks tabVendas, the sales page that dadosFuncionario leaves
			// in place.
			if (_TipoPessoa == "Funcionario")
				if (!UteisForms.campoObrigatorio(tabDados.Controls["tabVendas"]))
					f = false;

			// The main form, tabEndereco and tabContato are checked for every type. The two
			// type-dependent pages add up to four or five checks per call.
			return f;
		}
    }
}
