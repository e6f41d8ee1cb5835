/*
 * Handles the product detail form's tax, barcode and unit-of-measure fields. Typed codes are
 * checked against the database as the user edits. Lookup pickers (FrmPesquisaPadrao) hand their
 * choice back through ConfiguracaoSistema.CodigoSelecionado, and that value is written into a
 * field whose TextChanged handler then does the lookup. The main EAN can also fill tax data from
 * three outside sources: an XML tax web service, the GTIN query and UteisNorth. EAN generation
 * checks that a code is free before using it. The unit fields are tied together by the conversion
 * factor, and the flag clonarRegistro is shared with the rest of the form.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows.Forms;
using System.Xml;
using Bll;
using DB;
using DAO;
using FORMSPADRAO;
using GTINSERVICES;
using POJOS;
using UTEIS;

#endregion

namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FrmCadPadraoDetalhes
    {
        #region Campos de Natureza da Receita

        /// <summary>
        /// F2 opens the revenue-nature picker, but only once a PIS/COFINS type is chosen. The
        /// picker's SQL filters by that type, so it cannot run without one.
        /// </summary>
        private void ctl_cod_natureza_receita_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (ctl_tipo_piscofins_id.Text == "")
                {
                    MessageBox.Show("Tipo do PIS/COFINS obrigatório!", "Atenção", MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    return;
                }

                CarregaNatureza();
            }
        }

        /// <summary>
        /// Builds and shows a modal picker over natureza_receita_sped, limited to the selected
        /// PIS/COFINS type. The Hashtable maps each visible header to its database column. The
        /// FormataColunaDataGrid list sets each grid column's header and width.
        /// </summary>
        private void CarregaNatureza()
        {
            var nome_colunas = new Hashtable();

            nome_colunas.Add("Código", "codigo_natureza_receita");
            nome_colunas.Add("Nome", "natureza_receita_sped");

            var grid = new FormataColunaDataGrid();
            var lista_grid = new List<FormataColunaDataGrid>();

            grid = new FormataColunaDataGrid();
            grid.NomeColuna = "Código";
            grid.TamanhoColuna = "60";
            grid.FormatoColuna = "";
            grid.InvisivelColuna = "";
            grid.TravarColuna = "";
            grid.AlinharColuna = "X";
            lista_grid.Add(grid);

            grid = new FormataColunaDataGrid();
            grid.NomeColuna = "Natureza de Operação";
            grid.TamanhoColuna = "400";
            grid.FormatoColuna = "";
            grid.InvisivelColuna = "";
            grid.TravarColuna = "";
            grid.AlinharColuna = "";
            lista_grid.Add(grid);

            grid = new FormataColunaDataGrid();
            grid.NomeColuna = "Vig .Inicial";
            grid.TamanhoColuna = "100";
            grid.FormatoColuna = "";
            grid.InvisivelColuna = "";
            grid.TravarColuna = "";
            grid.AlinharColuna = "";
            lista_grid.Add(grid);

            grid = new FormataColunaDataGrid();
            grid.NomeColuna = "Vig .Final";
            grid.TamanhoColuna = "100";
            grid.FormatoColuna = "";
            grid.InvisivelColuna = "";
            grid.TravarColuna = "";
            grid.AlinharColuna = "";
            lista_grid.Add(grid);

            // SelectedValue is converted to int and embedded in the query, so only natureza rows
            // for the chosen PIS/COFINS type are listed.
            var sql =
                $" SELECT codigo_natureza_receita , nome_natureza_receita, data_inicial, data_final  FROM natureza_receita_sped (NOLOCK) WHERE tipo_pis_cofins_id = {Convert.ToInt32(ctl_tipo_piscofins_id.SelectedValue)}";
            var frm_p = new FrmPesquisaPadrao("FrmProdutoDetalhe", "detalhe", nome_colunas,
                ctl_cod_natureza_receita.Text, "Natureza da Receita", "natureza_receita_sped",
                lista_grid, sql, "Código Natureza", "codigo_natureza_receita", 0, "R", "", true);
            // ShowDialog blocks until the picker closes, so CodigoSelecionado holds the picked
            // code by the time the next line reads it.
            frm_p.ShowDialog();

            // Writing the code into the field raises ctl_cod_natureza_receita_TextChanged, which
            // looks up the description and fills lblNaturezaReceita.
            ctl_cod_natureza_receita.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_cod_natureza_receita.Focus();
        }

        private void ctl_cod_natureza_receita_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma and backspace get through; setting Handled drops every other key
            // before it reaches the text box.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char) Keys.Back)
            {
                e.Handled = true;
            }
        }

        private void ctl_cod_natureza_receita_Leave(object sender, EventArgs e)
        {
            // The label is filled by BuscaNaturezaReceita only when the code exists and is in
            // force for the current month. An empty label with a non-empty code therefore means
            // the code was rejected, and the field is cleared so an invalid code cannot stay on
            // the form.
            if (lblNaturezaReceita.Text == "" && ctl_cod_natureza_receita.Text != "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ctl_cod_natureza_receita.Clear();
                ctl_cod_natureza_receita.Focus();
            }
        }

        private void ctl_cod_natureza_receita_TextChanged(object sender, EventArgs e)
        {
            // Both the code and the PIS/COFINS type are needed for the lookup. If either is empty
            // the description label is cleared, which the Leave handler reads as not found.
            if (ctl_cod_natureza_receita.Text != "" && ctl_tipo_piscofins_id.Text != "")
                BuscaNaturezaReceita(ctl_cod_natureza_receita.Text,
                    Convert.ToInt32(ctl_tipo_piscofins_id.SelectedValue));
            else
                lblNaturezaReceita.Text = "";
        }

        /// <summary>
        /// Looks up the code for the given PIS/COFINS type and shows its name only if its validity
        /// window covers the first day of the current server month. Any failure is shown in a
        /// message box and leaves the label as it was.
        /// </summary>
        private void BuscaNaturezaReceita(string CodNaturezaReceita, int TipoPisCofins)
        {
            try
            {
                var bancoDeDados = new ConexaoSql();
                using (var conn = bancoDeDados.Open())
                {
                    var DAO = new NaturezaReceitaSpedDAO(conn);
                    NaturezaReceitaSped POJO = null;

                    bool dataValida = false;
                    var primeiroDiaMesAtual = "01/";
                    DateTime clienteData = UteisForms.DataServidor();

                    // Takes the month and year from the server date's string form and prefixes
                    // "01/". With a day-first format like dd/MM/yyyy HH:mm:ss, Substring(3, 7) is
                    // the "MM/yyyy" part, so the result is the first day of the current month.
                    string DataAtualMesAno = primeiroDiaMesAtual + clienteData.ToString().Substring(3, 7);

                    POJO = DAO.LocalizarRegistro(CodNaturezaReceita, TipoPisCofins);
                    if (POJO != null)
                    {
                        // With no start and no end date, the code is valid at any time.
                        if (POJO.data_inicial == null && POJO.data_final == null)
                        {
                            dataValida = true;
                        }
                        else if (POJO.data_inicial != null && POJO.data_final == null)
                        {
                            // Open-ended window: valid once the first day of the current month is
                            // on or after the start date.
                            clienteData = Convert.ToDateTime(DataAtualMesAno);
                            if (clienteData >= POJO.data_inicial)
                            {
                                dataValida = true;
                            }
                        }
                        else if (POJO.data_inicial != null && POJO.data_final != null)
                        {
                            // Closed window, bounds inclusive. If the end date falls on the 10th
                            // of the current month, the first of that month is still <= end, so
                            // the code counts as valid for the whole month.
                            clienteData = Convert.ToDateTime(DataAtualMesAno);
                            if (clienteData >= POJO.data_inicial)
                            {
                                clienteData = Convert.ToDateTime(DataAtualMesAno);
                                if (clienteData <= POJO.data_final)
                                {
                                    dataValida = true;
                                }
                            }
                        }

                        // A record with an end date but no start date matches none of the branches
                        // above, so dataValida stays false and the label is cleared.
                        if (dataValida == true)
                        {
                            lblNaturezaReceita.Text = POJO.nome_natureza_receita;
                        }
                        else
                        {
                            lblNaturezaReceita.Text = "";
                        }
                    }
                    else
                    {
                        lblNaturezaReceita.Text = "";
                    }
                    bancoDeDados.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        #endregion

        private void ctl_ean_principal_Leave(object sender, EventArgs e)
        {
            // Leaving the EAN field always resets the clone flag, including right after
            // btnClonar_Click has set it.
            clonarRegistro = false;
            if (ctl_ean_principal.Text != "")
            {
                // Pads the EAN to 14 digits with leading zeros ("12345" becomes "00000000012345"),
                // the same form the lookups in this form use.
                ctl_ean_principal.Text = ctl_ean_principal.Text.PadLeft(14, '0');
                var produtoId = UteisForms.RetornaProdutoId(ctl_ean_principal.Text);

                // -1 means no product has this EAN. Otherwise the existing product's id is written
                // into ctl_produto_id.
                if (produtoId != -1)
                {
                    ctl_produto_id.Text = produtoId.ToString();
                }
            }
        }

        /// <summary>
        /// Queries the tax web service for an EAN and copies the name, NCM, CEST, ICMS data and
        /// PIS/COFINS data into the form. It returns false on a non-success HTTP status, on an
        /// "Erro" element in the reply, or on any exception, which is also shown in a message box.
        /// </summary>
        private bool ConsultaWebserviceEan(string Ean)
        {
            bool retorno = true;
            var cod_ncm = "";
            var cod_cest = "";
            var sit_piscofins = "";
            decimal aliquota_icms;
            aliquota_icms = 0;
            decimal reducao_bc;
            reducao_bc = 0;
            string cst_icms = "";
            string situacao_pis;
            situacao_pis = "";
            try
            {
                string responseBody = "";

                // The URL carries the client id, token and EAN as query-string parameters taken
                // from ConfiguracaoSistema.
                var uri =
                    $"http://taxadvisor.consultatributaria.com.br/webservice?idCliente=" +
                    ConfiguracaoSistema.IdClienteFENRETEC
                    + "&token=" + ConfiguracaoSistema.TokenClienteFENRETEC + "&ean=" + Ean;

                using (var httpClient = new HttpClient())
                {
                    var dt = new BindingSource();
                    // Result blocks the UI thread until the HTTP reply arrives.
                    var response = httpClient.GetAsync(uri).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        responseBody = response.Content.ReadAsStringAsync().Result;

                        var xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(responseBody);

                        if (xmlDoc.GetElementsByTagName("Erro").Count > 0)
                        {
                            return false;
                        }

                        // Reads only the first "segmento" under the first "tributacoes" element.
                        // If either is absent, the cast or index fails and the outer catch reports
                        // it.
                        var lista = ((XmlElement) xmlDoc.GetElementsByTagName("tributacoes")[0])
                            .GetElementsByTagName("segmento");
                        var listaProduto = ((XmlElement) lista[0]).GetElementsByTagName("produto");
                        var listaDetalhes = ((XmlElement) lista[0]).GetElementsByTagName("detalhes");
                        var listaSaida = ((XmlElement) lista[0]).GetElementsByTagName("saida");
                        var listaFederal = ((XmlElement) lista[0]).GetElementsByTagName("federal");

                        // Each loop keeps the value from the last matching element, so if a block
                        // repeats, the later one wins.
                        foreach (XmlElement element in listaProduto)
                        {
                            var cod_ean = element.GetElementsByTagName("codigoEan");
                            var nome_produto = element.GetElementsByTagName("descricaoProduto");
                            if (nome_produto.Count > 0)
                            {
                                ctl_nome_produto.Text = nome_produto[0].InnerText;
                            }
                        }

                        foreach (XmlElement element in listaDetalhes)
                        {
                            var ncm = element.GetElementsByTagName("ncm");
                            if (ncm.Count > 0)
                            {
                                cod_ncm = ncm[0].InnerText;
                            }
                        }

                        foreach (XmlElement element in listaSaida)
                        {
                            var cfopOut = element.GetElementsByTagName("cfopOut");
                            var aliquotaIcms = element.GetElementsByTagName("icmsSaida");
                            var cstIcms = element.GetElementsByTagName("icmsCstSaida");
                            var cest = element.GetElementsByTagName("cest");
                            var baseReduzida = element.GetElementsByTagName("baseReduzida");
                            if (baseReduzida.Count > 0)
                            {
                                // The dot is swapped for a comma before parsing, so "12.5" reads
                                // as 12.5 under a culture whose decimal separator is a comma, such
                                // as pt-BR.
                                reducao_bc = Convert.ToDecimal(baseReduzida[0].InnerText.Replace('.', ','));
                            }

                            if (cstIcms.Count > 0)
                            {
                                // CST values drop their dots so they match what RetornaIdEcf looks
                                // up.
                                cst_icms = cstIcms[0].InnerText.Replace(".", "");
                            }

                            if (cfopOut.Count > 0)
                            {
                                cfopOut[0].InnerText.Replace(".", "");
                            }

                            if (aliquotaIcms.Count > 0)
                                aliquota_icms = Convert.ToDecimal(aliquotaIcms[0].InnerText.Replace('.', ','));
                            if (cest.Count > 0)
                                cod_cest = cest[0].InnerText;
                        }

                        foreach (XmlElement element in listaFederal)
                        {
                            var situacao = element.GetElementsByTagName("piscofinsSituacao");
                            var pisEntrada = element.GetElementsByTagName("piscofinsCstEntrada");
                            var pisSaida = element.GetElementsByTagName("piscofinsCstSaida");
                            var vlbPisEntrada = element.GetElementsByTagName("pisEntrada");
                            var vlbCofinsEntrada = element.GetElementsByTagName("cofinsEntrada");
                            var vldPisSaida = element.GetElementsByTagName("pisSaida");
                            var vldCofinsSaida = element.GetElementsByTagName("cofinsSaida");
                            var cstIcms = element.GetElementsByTagName("icmsCstSaida");

                            var cod_Natureza_Receita = element.GetElementsByTagName("piscofinsNatRec");

                            if (situacao.Count > 0)
                            {
                                sit_piscofins = situacao[0].InnerText;
                            }

                            decimal vlb_pis_entrada;

                            if (pisEntrada.Count > 0)
                            {
                                var cosf_pis_entrada = pisEntrada[0].InnerText;
                            }

                            if (pisSaida.Count > 0)
                            {
                                var cosf_pis_saida = pisSaida[0].InnerText;
                            }

                            if (vlbPisEntrada.Count > 0)
                                vlb_pis_entrada = Convert.ToDecimal(vlbPisEntrada[0].InnerText.Replace('.', ','));

                            decimal vlb_cofins_entrada;
                            if (vlbCofinsEntrada.Count > 0)
                                vlb_cofins_entrada = Convert.ToDecimal(vlbCofinsEntrada[0].InnerText.Replace('.', ','));

                            decimal vld_pis_saida;
                            if (vldPisSaida.Count > 0)
                                vld_pis_saida = Convert.ToDecimal(vldPisSaida[0].InnerText.Replace('.', ','));

                            decimal vld_cofins_saida;
                            if (vldCofinsSaida.Count > 0)
                                vld_cofins_saida = Convert.ToDecimal(vldCofinsSaida[0].InnerText.Replace('.', ','));

                            // An empty piscofinsNatRec clears the code. A missing tag leaves the
                            // earlier value, which starts as "".
                            if (cod_Natureza_Receita.Count > 0)
                            {
                                if (cod_Natureza_Receita[0].InnerText != "")
                                {
                                    situacao_pis = cod_Natureza_Receita[0].InnerText;
                                }
                                else
                                {
                                    situacao_pis = "";
                                }
                            }
                        }

                        try
                        {
                            // Dots are stripped from NCM and CEST so "2202.10.00" becomes
                            // "22021000".
                            ctl_ncm.Text = cod_ncm.Replace(".", "");
                            ctl_cest.Text = cod_cest.Replace(".", "");
                            // The rate, CST and base reduction found above pick the matching ECF
                            // tax-rate id. If the lookup fails, 0 is selected.
                            var idEcf = RetornaIdEcf(aliquota_icms, cst_icms, reducao_bc);

                            ctl_aliquota_ecf_id.SelectedValue = idEcf;
                            // The PIS/COFINS type is set before the revenue-nature code because
                            // the code's TextChanged lookup reads the currently selected type.
                            ctl_tipo_piscofins_id.SelectedValue = RetornaTipoPisCofins(sit_piscofins);
                            ctl_cod_natureza_receita.Text = situacao_pis;
                        }

                        catch (Exception ex)
                        {
                            retorno = false;
                            MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(),
                                "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    else
                    {
                        retorno = false;
                    }
                }
            }
            catch (Exception r)
            {
                retorno = false;
                MessageBox.Show(r.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return retorno;
        }

        /// <summary>
        /// Turns the service's PIS/COFINS status text into the name stored in the type table, then
        /// returns that row's id, or 0 if the lookup throws. "Suspenso" and "Substituição
        /// Tributária" both map to SUSPENSAO and "Monofasico" maps to MONOFASICA-DIF. Any other
        /// text is only upper-cased, so "Tributado" is looked up as "TRIBUTADO".
        /// </summary>
        private int RetornaTipoPisCofins(string situacaoPisCofins)
        {
            var situacao = situacaoPisCofins;
            if (situacao == "Suspenso")
            {
                situacao = "SUSPENSAO";
            }
            else if (situacao == "Substituição Tributária")
            {
                situacao = "SUSPENSAO";
            }
            else if (situacao == "Monofasico")
            {
                situacao = "MONOFASICA-DIF";
            }
            else if (situacao == "Monofasico")
            {
                situacao = "MONOFASICA-DIF";
            }
            else
            {
                situacao = situacao.ToUpper().ToString();
            }

            var cod = 0;
            try
            {
                var bancoDeDados = new ConexaoSql();
                using (var conn = bancoDeDados.Open())
                {
                    cod = new TipoPisCofinsDAO(conn).LocalizarIdTipoPisCofins(situacao);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return cod;
        }

        /// <summary>
        /// Returns the type's nome_tipo, or "" when the id is not found or the query throws.
        /// </summary>
        private string RetornaNomeTipoPisCofins(int TipoPisCofinsID)
        {
            var NomeRetorno = "";
            try
            {
                var bancoDeDados = new ConexaoSql();
                using (var conn = bancoDeDados.Open())
                {
                    var DAO = new TipoPisCofinsDAO(conn);

                    TipoPisCofins POJO = new TipoPisCofins();

                    POJO = DAO.LocalizarRegistro(TipoPisCofinsID);
                    if (POJO != null)
                    {
                        NomeRetorno = POJO.nome_tipo;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return NomeRetorno;
        }

        /// <summary>
        /// Delegates to AliquotaEcfDAO.RetornaIdEcf and returns 0 if the connection or query
        /// throws, after showing the error.
        /// </summary>
        private int RetornaIdEcf(decimal AliquotaIcms, string CST, decimal ReducaoBase)
        {
            var id = 0;
            try
            {
                var bancoDeDados = new ConexaoSql();
                using (var conn = bancoDeDados.Open())
                {
                    id = new AliquotaEcfDAO(conn).RetornaIdEcf(AliquotaIcms, CST, ReducaoBase);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return id;
        }

        private void ctl_fornecedor_id_TextChanged(object sender, EventArgs e)
        {
            // The supplier is looked up only for a non-empty id, so clearing the field does not
            // trigger a search.
            if (ctl_fornecedor_id.Text != "")
            {
                BuscaFornecedor(ctl_fornecedor_id.Text);
            }
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checks the main EAN through ConsultarGTIN. Status "9490" is treated as found: the data
        /// is shown and the user may copy it in. Any other status, or an exception, marks the GTIN
        /// as invalid.
        /// </summary>
        private void buscaGtin()
        {
            try
            {
                var dados = ConsultarGTIN.Consultar(ctl_ean_principal.Text);
                if (dados != null)
                {
                    if (dados.cSTAT == "9490")
                    {
                        MessageBox.Show("Nome Produto:" + dados.NomeProduto +
                                        "\nNCM ............: " + dados.NCM.PadLeft(8, '0') +
                                        "\nCEST ...........: " + dados.CEST
                            , "Resultado da Pesquisa", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        if (MessageBox.Show("Deseja aproveitar esses dados ? ", "A V I S O !",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // NCM is left-padded to 8 digits and CEST to 7, so codes that lost
                            // leading zeros, like "2021000", come back as "02021000".
                            ctl_ncm.Text = dados.NCM.PadLeft(8, '0');
                            // The returned name fills the field only when it is empty, so a name
                            // the user already typed is kept.
                            if (ctl_nome_produto.Text == "")
                            {
                                ctl_nome_produto.Text = dados.NomeProduto;
                            }

                            if (dados.CEST != "" && dados.CEST != null)
                            {
                                ctl_cest.Text = dados.CEST.PadLeft(7, '0');
                            }
                        }

                        // The GTIN is marked valid once the status is found, whether or not the
                        // user copied the data.
                        ctl_gtin_valido.Checked = true;
                    }
                    else
                    {
                        ctl_gtin_valido.Checked = false;
                        MessageBox.Show(dados.Motivo, "Resultado da Pesquisa", MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    MessageBox.Show("Retorno sem dados !", "Resultado da Pesquisa", MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                ctl_gtin_valido.Checked = false;
                MessageBox.Show(ex.Message, "Resultado da Pesquisa", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnGerarEan_Click(object sender, EventArgs e)
        {
            try
            {
                // Codes are generated only for a new product (no id yet). For an existing product
                // the button does nothing.
                if (ctl_produto_id.Text == "")
                {
                    // With the setting "S", the first free 14-digit code is used. Otherwise the
                    // business layer supplies the next sequential code.
                    if (ConfiguracaoSistema.gerar_ean_automatico == "S")
                    {
                        GeraEan();
                    }
                    else
                    {
                        GerarProximoCodigo();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void GerarProximoCodigo()
        {
            ctl_ean_principal.Text = bll.RetornaProximoCodigo();
        }

        /// <summary>
        /// Tries 00000000000001, 00000000000002 and so on, and writes the first code with no
        /// product into the field. If every code below 99999 is taken, the field is left unchanged.
        /// </summary>
        private void GeraEan()
        {
            var codigo = 1;
            var Ean = "";


            while (codigo < 99999)
            {
                Ean = codigo.ToString().PadLeft(14, '0');
                if (PesquisaEan(Ean))
                {
                    ctl_ean_principal.Text = Ean;
                    break;
                }

                codigo++;
            }
        }

        #region PartesBoi

        /// <summary>
        /// Returns true when no product of the current company has this EAN, meaning it is free. If
        /// the lookup throws, the error is shown and true is still returned.
        /// </summary>
        private bool PesquisaEan(string Ean)
        {
            bool retorno = true;

            try
            {
                var POJO = bll.LocalizarRegistro(Ean, "ean_principal", UteisEmpresa.IdEmpresa, false);

                if (POJO != null)
                {
                    retorno = false;
                }
            }
            catch (Exception r)
            {
                MessageBox.Show(r.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return retorno;
        }

        /// <summary>
        /// Pads the EAN typed on the cattle-parts tab to 14 digits and, when a product matches,
        /// shows its id and name. If nothing matches, the earlier values stay.
        /// </summary>
        private void PesquisaEan()
        {
            if (ctl_ean_boi.Text != "")
            {
                ctl_ean_boi.Text = ctl_ean_boi.Text.PadLeft(14, '0');
                try
                {
                    var ean = ctl_ean_boi.Text.PadLeft(14, '0');
                    Produto POJO = null;

                    POJO = bll.LocalizarRegistro(ean, "ean_principal", UteisEmpresa.IdEmpresa, false);
                    if (POJO != null)
                    {
                        txtCodProdutoPartesBoi.Text = POJO.produto_id.ToString();
                        txtProdutoPartesBoi.Text = POJO.nome_produto;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void txtCodProdutoPartesBoi_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter as the revenue-nature field: digits, comma and backspace only.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char) Keys.Back)
            {
                e.Handled = true;
            }
        }

        private void tabBoi_Enter(object sender, EventArgs e)
        {
            ctl_ean_boi.Focus();
        }

        private void ctl_ean_boi_Leave(object sender, EventArgs e)
        {
            PesquisaEan();
        }

        #endregion

        /// <summary>
        /// Fetches a product record for the company's CNPJ and the main EAN through UteisNorth and
        /// fills the form from it. The ECF rate and PIS/COFINS type are replaced only when the
        /// returned id is non-zero. Name, NCM, CEST, group, subgroup, category, section and unit
        /// are always replaced.
        /// </summary>
        private void RecuperaDadosNorth()
        {
            try
            {
                var uteisNorth = new UteisNorth();
                var ean = ctl_ean_principal.Text;
                var Cnpj = UteisEmpresa.Cnpj;
                var cadastro = uteisNorth.ConsultaCadastro(Cnpj, ean);

                if (cadastro != null)
                {
                    if (Convert.ToInt32(cadastro.ALIQUOTA_ID) != 0)
                    {
                        ctl_aliquota_ecf_id.SelectedValue = Convert.ToInt32(cadastro.ALIQUOTA_ID);
                    }


                    if (Convert.ToInt32(cadastro.PISCOFINS_ID) != 0)
                    {
                        ctl_tipo_piscofins_id.SelectedValue = Convert.ToInt32(cadastro.PISCOFINS_ID);
                    }

                    ctl_nome_produto.Text = cadastro.PRODUTO_DESCRICAO;
                    ctl_ncm.Text = cadastro.PRODUTO_NCM;
                    ctl_cest.Text = cadastro.PRODUTO_CEST;
                    ctl_grupo_id.SelectedValue = Convert.ToInt32(cadastro.PRODUTO_GRUPO_ID);
                    ctl_subgrupo_id.SelectedValue = Convert.ToInt32(cadastro.PRODUTO_SUBGRUPO_ID);
                    ctl_categoria_id.SelectedValue = Convert.ToInt32(cadastro.PRODUTO_CATEGORIA_ID);
                    ctl_secao_id.SelectedValue = Convert.ToInt32(cadastro.PRODUTO_SECAO_ID);
                    ctl_unidade_medida_id.SelectedValue = Convert.ToInt32(cadastro.UNIDADE_ID);
                    // These flags are only ever set to true here; a record with "N" leaves a
                    // checkbox that is already ticked as it is.
                    if (cadastro.PRODUTO_BALANCA == "S")
                    {
                        ctl_produto_balanca.Checked = true;
                    }

                    if (cadastro.PRODUTO_NOTAVEL == "S")
                    {
                        ctl_produto_notavel.Checked = true;
                    }
                }
                else
                {
                    MessageBox.Show("Dados não encontrados !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens the sync form with the current product's tax fields, then reloads the form's state
        /// for the same product. Nothing happens for an unsaved product.
        /// </summary>
        private void btnGerar_Click(object sender, EventArgs e)
        {
            var sNomeForm = ctl_produto_id.Text;
            decimal aliquota_integral;
            aliquota_integral = 0;
            if (sNomeForm != "")
            {
                // Convert.ToDecimal throws if the full ICMS debit rate field is empty or not
                // numeric.
                aliquota_integral = Convert.ToDecimal(ctl_aliquota_icms_debito_cheia.Text);
                var frm = new FrmProdutoSincronizacao(sNomeForm, ctl_nome_produto.Text, ctl_ean_principal.Text,
                    ctl_ncm.Text, ctl_cest.Text, ctl_tipo_piscofins_id.Text, aliquota_integral, ctl_cst_saida.Text,
                    ctl_reducao_base_calculo.Value, ctl_aliquota_FCP.Value, ctl_motivo_desoneracao.Text, ctl_cbenef.Text, 
                    ctl_cod_ajuste_cbenef.Text, ctl_aliquota_icms_desoneracao.Value);
                frm.ShowDialog();
                // Clearing the id first makes the reassignment a real change, so TextChanged fires
                // for the same id. Assigning identical text would not raise it.
                ctl_produto_id.Text = "";
                ctl_produto_id.Text = sNomeForm;
                sNomeForm = "";
                // Re-runs the ECF rate change handler so fields derived from the selected rate are
                // refreshed after the sync.
                ctl_aliquota_ecf_id_SelectedIndexChanged(null, null);
            }
        }

        private void ctl_ncm_TextChanged(object sender, EventArgs e)
        {
            // Once the NCM has more than two characters, its first two digits select the SPED
            // genre ("22021000" selects "22"), and the IBPT tax percentage is recalculated for the
            // full NCM.
            if (ctl_ncm.Text.Length > 2)
            {
                ctl_cod_genero_sped.SelectedValue = ctl_ncm.Text.Substring(0, 2);
                ctl_percentual_ibpt.Text = UteisNfe.RetornaTributos(ctl_ncm.Text).ToString();
            }
        }

        /// <summary>
        /// Starts a copy of the loaded product. Identity, EAN, purchase, quantity and entry-note
        /// fields are cleared, every other field is kept, and clonarRegistro is set.
        /// </summary>
        private void btnClonar_Click(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text == "")
            {
                MessageBox.Show("Selecione um produto para ser Clonado !", "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }

            // clonarRegistro is set here but cleared again by ctl_ean_principal_Leave once focus
            // leaves the EAN field.
            clonarRegistro = true;
            ctl_ean_principal.Text = "";
            ctl_produto_id.Text = "";
            txtCompra.Text = "";
            ctl_quantidade.Text = "";
            txtNotaEntrada.Text = "";
            EanAtual = "";
            ctl_ean_principal.Focus();
        }

        private void ctl_sigla_entrada_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaUnidade();
            }
        }

        /// <summary>
        /// Shows the unit-of-measure picker, which leaves out unit id 0. The picked id goes into
        /// txtUnidade, and its TextChanged handler loads the unit's abbreviations and factor.
        /// </summary>
        private void CarregaUnidade()
        {
            var dsql =
                $"SELECT unidade_medida_id , nome_unidade_medida , sigla_entrada , fator_conversao_entrada , sigla_saida   FROM unidade_medida (NOLOCK)WHERE unidade_medida_id NOT IN(0) ";
            var hs = new Hashtable();
            var dgc = new FormataColunaDataGrid();
            var ldgc = new List<FormataColunaDataGrid>();
            hs.Add("Id. Unidade", "unidade_medida_id");
            hs.Add("Descrição", "nome_unidade_medida");

            hs.Add("Sigla Entrada", "sigla_entrada");
            hs.Add("Fator de Conversão", "fator_conversao_entrada");
            hs.Add("Sigla Saída", "sigla_saida");

            dgc = new FormataColunaDataGrid();
            dgc.NomeColuna = "Id. Unidade";
            dgc.TamanhoColuna = "60";
            dgc.FormatoColuna = "";
            dgc.InvisivelColuna = "";
            dgc.TravarColuna = "";
            dgc.AlinharColuna = "X";
            ldgc.Add(dgc);

            dgc = new FormataColunaDataGrid();
            dgc.NomeColuna = "Descrição";
            dgc.TamanhoColuna = "150";
            dgc.FormatoColuna = "";
            dgc.InvisivelColuna = "";
            dgc.TravarColuna = "";
            dgc.AlinharColuna = "";
            ldgc.Add(dgc);

            dgc = new FormataColunaDataGrid();
            dgc.NomeColuna = "Sigla Entrada";
            dgc.TamanhoColuna = "100";
            dgc.FormatoColuna = "";
            dgc.InvisivelColuna = "";
            dgc.TravarColuna = "";
            dgc.AlinharColuna = "";
            ldgc.Add(dgc);

            dgc = new FormataColunaDataGrid();
            dgc.NomeColuna = "Fator de Conversão";
            dgc.TamanhoColuna = "100";
            dgc.FormatoColuna = "";
            dgc.InvisivelColuna = "";
            dgc.TravarColuna = "";
            dgc.AlinharColuna = "";
            ldgc.Add(dgc);

            dgc = new FormataColunaDataGrid();
            dgc.NomeColuna = "Sigla Saída";
            dgc.TamanhoColuna = "100";
            dgc.FormatoColuna = "";
            dgc.InvisivelColuna = "";
            dgc.TravarColuna = "";
            dgc.AlinharColuna = "";
            ldgc.Add(dgc);

            var frmP = new FrmPesquisaPadrao("FrmProdutoDetalhe", "detalhe", hs, ctl_sigla_entrada.Text,
                "Descrição",
                "nome_unidade_medida",
                ldgc, dsql, "Descrição", "nome_unidade_medida", 0, "R", "", true);

            frmP.ShowDialog();

            txtUnidade.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtUnidade.Focus();
        }

        private void txtUnidade_TextChanged(object sender, EventArgs e)
        {
            if (txtUnidade.Text != "")
            {
                CarregaUnidade(txtUnidade.Text);
            }
        }

        /// <summary>
        /// Fills the entry and exit abbreviations and the packing quantity from the unit record. A
        /// conversion factor of 0 is shown as 1.
        /// </summary>
        private void CarregaUnidade(string IdUnidade)
        {
            try
            {
                var bancoDeDados = new ConexaoSql();
                using (var conn = bancoDeDados.Open())
                {
                    var dao = new UnidadeMedidaDAO(conn);
                    UnidadeMedida POJO = null;

                    // Int32.Parse throws on non-numeric text; the catch logs the error to the file
                    // and shows it.
                    POJO = dao.LocalizarRegistro(Int32.Parse(IdUnidade));
                    if (POJO != null)
                    {
                        ctl_sigla_entrada.Text = POJO.sigla_entrada;
                        ctl_sigla_saida.Text = POJO.sigla_saida;
                        txtQtdeEmb.Text = POJO.fator_conversao_entrada.ToString();
                        if (txtQtdeEmb.Value == 0)
                        {
                            txtQtdeEmb.Text = "1";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfEntradaItens", "CarregaUnidade  ", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ctl_sigla_saida_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                VerificaUnMedida();
            }
        }

        /// <summary>
        /// Enforces the rule between the factor and the abbreviations: a factor of 1 needs equal
        /// entry and exit abbreviations, and any other factor needs different ones. On a violation
        /// the unit data is cleared and focus goes back to the entry abbreviation. Otherwise the
        /// unit is located when both abbreviations are filled and the factor is positive.
        /// </summary>
        private void VerificaUnMedida()
        {
            if (txtQtdeEmb.Value == 1)
            {
                if (ctl_sigla_entrada.Text != ctl_sigla_saida.Text)
                {
                    MessageBox.Show("Unidade de Medida tem que ser igual se o fator de conversão for 1!", "Aviso",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    LimpaDadosUnidade();
                    ctl_sigla_entrada.Focus();
                    return;
                }
            }
            else
            {
                if (ctl_sigla_entrada.Text == ctl_sigla_saida.Text)
                {
                    MessageBox.Show("Unidade de Medida não pode ser igual se o fator de conversão for maior 1!",
                        "Aviso",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    LimpaDadosUnidade();
                    ctl_sigla_entrada.Focus();
                    return;
                }
            }

            // A factor of 0 passes the checks above but stops here, so no unit lookup happens.
            if (ctl_sigla_entrada.Text != "" && ctl_sigla_saida.Text != "" && txtQtdeEmb.Value > 0)
            {
                LocalizaUnidadeMedida(ctl_sigla_entrada.Text, ctl_sigla_saida.Text, txtQtdeEmb.Value);
            }
        }
    }
}
