/*
 * Loads one person record into this detail form and fills the tabs and grids that suit the form's
 * `_TipoPessoa` mode, which can be seller, client, supplier or employee. A non-empty change to
 * `ctl_pessoa_id` calls `LocalizarRegistro`, which copies each part of the `Pessoa` object into
 * its controls and then loads the history, statistics, voucher ("vale crédito") and loyalty data
 * for that mode. The other handlers clear combo selections, edit or delete voucher entries, add
 * commission groups or points, pick a photo, and print the voucher grid as a report. The fields
 * `AcaoDadoValeCredito` and `IdDadoValeCredito` are shared: the grid double-click sets them and
 * the voucher save reads them to choose between insert and update. Each save method asks for
 * confirmation and returns false when the user declines or an exception is caught.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using POJOS;
using BLL;
using RELATORIOS;
using UTEIS;

namespace FORMSPADRAO
{
    public partial class FrmPessoaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Builds two column definitions ("Mês/Ano" at width 80 and "Total" at width 100) and
        /// applies them to one statistics grid chosen by `Tipo`. If `Tipo` matches none of the
        /// three values, the list is still rebuilt but no grid is formatted.
        /// </summary>
        private void FormataEstatisticaCliente(string Tipo)
        {

            // `al_colunas` is a field shared with other grid-formatting code, so it is cleared
            // first; without this the two columns would be added after whatever columns an earlier
            // call left in the list.
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid { NomeColuna = "Mês/Ano", TamanhoColuna = "80", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "", AlinharColuna = "" };
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid { NomeColuna = "Total", TamanhoColuna = "100", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "", AlinharColuna = "" };
            al_colunas.Add(formataColunaDataGrid);

            // "Cliente" and "Funcionario" both format `gridEstatisticaCliente`, while "Vendedor"
            // formats `gridEstatisticaFuncionario`. The mapping follows the type string, not the
            // grid names.
            if (Tipo == "Cliente" || Tipo == "Funcionario")
            {
                UteisForms.formataGrade1(this.gridEstatisticaCliente, al_colunas);
            }
            if (Tipo == "Vendedor")
            {
                UteisForms.formataGrade1(this.gridEstatisticaFuncionario, al_colunas);
            }
        }

		private void button3_Click(object sender, EventArgs e)
		{
            // Passes "G" as the first argument, while `LocalizarRegistro` passes "R" when it loads
            // the same statistics for a newly found record.
            CarregaEstatisticaCliente("G", _TipoPessoa);
        }

        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
        {
            // The lookup runs on every non-empty change, so typing "12" first looks up "1" and
            // then "12". Setting the text in code, as `LocalizarCPFCNPJ` does, also triggers a
            // full reload.
            if (ctl_pessoa_id.Text != "")
            {
                LocalizarRegistro();
            }
        }
        
        /// <summary>
        /// Copies every part of the `Pessoa` returned by the BLL (flags, address, documents,
        /// contacts, extra info and sales data) into the form's controls. It then loads the
        /// mode-specific grids and computes the voucher and loyalty balances. When no record is
        /// found, the text boxes stay cleared and nothing else is loaded.
        /// </summary>
        private void LocalizarRegistro()
        {
            // The Tag is set to "0" for the duration of the load. It is reset to "" only after the
            // try block completes, so it still reads "0" if any step throws.
            ctl_pessoa_id.Tag = "0";
            try
            {
                // The id is read into `codigo` before the text boxes are cleared, so the lookup
                // uses the typed value even if the clearing also empties this box.
                string codigo = ctl_pessoa_id.Text;
                Pessoa objPessoa = null;
                UteisForms.limparTextBoxes(this);
                
                objPessoa = this.bll.LocalizarRegistro(codigo);
                if (objPessoa != null)
                {

                     // The label joins the creation timestamp and the name that `RetornaUsuario`
                     // returns for the creating user id, separated by " - ".
                     lbl_dados_cadastro.Text = objPessoa.data_cadastro.ToString() + " - " + UteisForms.RetornaUsuario(objPessoa.usuario_cadastro_id);

                    if (objPessoa.data_ultima_alteracao.ToString() != "")
                    {
                        lbl_dados_alteracoes.Text = objPessoa.data_ultima_alteracao.ToString() + " - " + UteisForms.RetornaUsuario(objPessoa.usuario_alteracao_id);
                    }


                    // Each role flag is stored as "S" or "N". Any value other than "S", including
                    // null, leaves the checkbox unchecked.
                    if (objPessoa.tipo_entregador == "S")
                    {
                        ctl_tipo_entregador.Checked = true;
                    }
                    else
                    {
                        ctl_tipo_entregador.Checked = false;
                    }

                        if (objPessoa.tipo_cliente == "S")
                    {
                        ctl_cliente.Checked = true;
                    }
                    else
                    {
                        ctl_cliente.Checked = false;
                    }

                    if (objPessoa.tipo_fornecedor == "S")
                    {
                        ctl_fornecedor.Checked = true;
                    }
                    else
                    {
                        ctl_fornecedor.Checked = false;
                    }

                    if (objPessoa.tipo_funcionario == "S")
                    {
                        ctl_funcionario.Checked = true;
                    }
                    else
                    {
                        ctl_funcionario.Checked = false;
                    }

                    if (objPessoa.tipo_emitente == "S")
                    {
                        ctl_emitente.Checked = true;
                    }
                    else
                    {
                        ctl_emitente.Checked = false;
                    }

                    if (objPessoa.tipo_transportador == "S")
                    {
                        ctl_transportador.Checked = true;
                    }
                    else
                    {
                        ctl_transportador.Checked = false;
                    }

                    if (objPessoa.tipo_fabricante == "S")
                    {
                        ctl_fabricante.Checked = true;
                    }
                    else
                    {
                        ctl_fabricante.Checked = false;
                    }

                    if (objPessoa.tipo_vendedor == "S")
                    {
                        ctl_vendedor.Checked = true;
                    }
                    else
                    {
                        ctl_vendedor.Checked = false;
                    }

                    if (objPessoa.tipo_tecnico == "S")
                    {
                        ctl_tecnico.Checked = true;
                    }
                    else
                    {
                        ctl_tecnico.Checked = false;
                    }
                                       

                    ctl_nome_pessoa.Text = objPessoa.nome_pessoa;
                    ctl_razao_social.Text = objPessoa.razao_social;
                    

                    // Tab pages are only removed here. A seller record removes the purchase,
                    // supplier-statistics, sales-history and sales-statistics pages; a non-seller
                    // record removes the two seller pages. Nothing in this method adds pages back,
                    // and a value that is neither "S" nor "N" leaves every page in place.
                    if ( objPessoa.VendaPessoa.vendedor == "S")
                    {
                        tabDados.TabPages.Remove(tabHistoricoCompra);
                        tabDados.TabPages.Remove(tabEstatisticaFornecedor);
                        tabDados.TabPages.Remove(tabHistoricoVendas);
                        tabDados.TabPages.Remove(tabEstatisticasVendas);
                    }
                    else if (objPessoa.VendaPessoa.vendedor == "N")
                    {
                        tabDados.TabPages.Remove(tabHistoricoVendedor);
                        tabDados.TabPages.Remove(tabEstatisticaVendedor);
                    }

                    if (objPessoa.VendaPessoa.permitir_venda_limite_ultrapassado == "S")
                    {
                        ctl_permitir_venda_limite_ultrapassado.Checked = true;
                    }
                    else
                    {
                        ctl_permitir_venda_limite_ultrapassado.Checked = false;
                    }
                    

                    // Unlike the role flags, only "S" or "N" changes this checkbox. Any other
                    // value leaves the state from the previous record.
                    if (objPessoa.inativo == "S")
                    {
                        ctl_inativo.Checked = true;
                    }
                    else if (objPessoa.inativo == "N")
                    {
                        ctl_inativo.Checked = false;
                    }

                    // A combo is set by `SelectedValue`, so the stored id must match one of the
                    // combo's values.
                    ctl_ramo_atividade_id.SelectedValue = objPessoa.ramo_atividade_id;

                    ctl_logradouro.Text = objPessoa.EnderecoPessoa.logradouro;
                    ctl_numero.Text = objPessoa.EnderecoPessoa.numero;
                    ctl_referencia.Text = objPessoa.EnderecoPessoa.referencia;
                    ctl_complemento.Text = objPessoa.EnderecoPessoa.complemento;
                    ctl_bairro.Text = objPessoa.EnderecoPessoa.bairro;
                    ctl_cep.Text = objPessoa.EnderecoPessoa.cep;
                    // Setting the state text on this combo can select an item and raise
                    // `ctl_estado_SelectedIndexChanged`, which reloads cities by state. The
                    // `carregaComboCidade` call below runs afterwards, so its list is the one that
                    // remains.
                    ctl_estado.Text = objPessoa.EnderecoPessoa.Estado;
                    // `UltimoEstado` keeps the state that was loaded from the record, separate
                    // from what the user later picks in the combo.
                    UltimoEstado = objPessoa.EnderecoPessoa.Estado;
                    ctl_codibge.Text = objPessoa.EnderecoPessoa.codibge;
                    
                    // Runs only after `ctl_codibge` is filled, because it receives that text with
                    // the argument 1. The state-change handler calls the same method with the
                    // state text and 0.
                    carregaComboCidade(ctl_codibge.Text, 1,"");
                    ctl_codigo_pais.SelectedValue = objPessoa.EnderecoPessoa.codigo_pais;

                    ctl_cpfcnpj.Text = objPessoa.DocumentoPessoa.cpfCnpj;
                    ctl_ie.Text = objPessoa.DocumentoPessoa.ie;
                    ctl_im.Text = objPessoa.DocumentoPessoa.im;
                    ctl_rg.Text = objPessoa.DocumentoPessoa.rg;
                    ctl_orgao_emissor_rg.Text = objPessoa.DocumentoPessoa.orgao_emissor_rg;
                    ctl_data_emissao_rg.Text = objPessoa.DocumentoPessoa.data_emissao_rg.ToString();
                    ctl_pis.Text = objPessoa.DocumentoPessoa.pis;
                    ctl_cnh.Text = objPessoa.DocumentoPessoa.cnh;
                    ctl_ctps.Text = objPessoa.DocumentoPessoa.ctps;

                    ctl_titulo_eleitor.Text = objPessoa.DocumentoPessoa.titulo_eleitor;
                    ctl_titulo_zona.Text = objPessoa.DocumentoPessoa.titulo_zona;
                    ctl_titulo_secao.Text = objPessoa.DocumentoPessoa.titulo_secao;

                    ctl_nome_contato.Text = objPessoa.ContatoPessoa.nome_contato;
                    ctl_telefone_celular.Text = objPessoa.ContatoPessoa.telefone_celular;
                    ctl_telefone_residencial.Text = objPessoa.ContatoPessoa.telefone_residencial;
                    ctl_telefone_comercial.Text = objPessoa.ContatoPessoa.telefone_comercial;
                    ctl_facebook.Text = objPessoa.ContatoPessoa.facebook;
                    ctl_whatsapp.Text = objPessoa.ContatoPessoa.whatsapp;
                    ctl_email.Text = objPessoa.ContatoPessoa.email;
                    ctl_site.Text = objPessoa.ContatoPessoa.site;
                    ctl_linkedin.Text = objPessoa.ContatoPessoa.linkedin;
                    ctl_skype.Text = objPessoa.ContatoPessoa.skype;


                    // The stored photo bytes are written to a new file under `CaminhoFoto` and
                    // shown from there. `Image.FromFile` keeps that file open for as long as the
                    // image is in use.
                    if (objPessoa.InformacaoPessoa.foto != null)
                    {
                        byte[] arrImage = objPessoa.InformacaoPessoa.foto;
                        // The file name is the current time from `ToFileTime` (a count of
                        // 100-nanosecond intervals), so it is a long digit string with no
                        // extension. `FileMode.CreateNew` throws if a file with that name already
                        // exists.
                        strNomeArquivo = Convert.ToString(System.DateTime.Now.ToFileTime());
                        FileStream oFileStream = new FileStream(CaminhoFoto + strNomeArquivo, FileMode.CreateNew, FileAccess.Write);
                        oFileStream.Write(arrImage, 0, arrImage.Length);
                        oFileStream.Flush();
                        oFileStream.Close();
                        ctl_foto.Image = Image.FromFile(CaminhoFoto + strNomeArquivo);
                    }
                    else
                    {
                        ctl_foto.Image = null;
                    }

                    // This runs after the byte-array branch, so a stored path replaces any image
                    // already loaded from the bytes.
                    if (objPessoa.InformacaoPessoa.foto_caminho != null)
                    {
                        ctl_foto.Load(objPessoa.InformacaoPessoa.foto_caminho);
                    }

                    ctl_data_ultimavenda.Text = objPessoa.InformacaoPessoa.data_ultimavenda.ToString();
                    ctl_data_ultimacompra.Text = objPessoa.InformacaoPessoa.data_ultimacompra.ToString();

                    ctl_data_nascimento.Text = objPessoa.InformacaoPessoa.data_nascimento.ToString();

                    ctl_nome_pai.Text = objPessoa.InformacaoPessoa.nome_pai;
                    ctl_nome_mae.Text = objPessoa.InformacaoPessoa.nome_mae;
                    ctl_local_trabalho.Text = objPessoa.InformacaoPessoa.local_trabalho;
                    ctl_renda_mensal.Text = objPessoa.InformacaoPessoa.renda_mensal.ToString();
                    ctl_cargo_id.SelectedValue = objPessoa.InformacaoPessoa.cargo_id;
                    ctl_data_admissao.Text = objPessoa.InformacaoPessoa.data_admissao.ToString();
                    ctl_data_demissao.Text = objPessoa.InformacaoPessoa.data_demissao.ToString();
                    ctl_naturalidade.Text = objPessoa.InformacaoPessoa.naturalidade;
                    ctl_tipo_sanguineo.Text = objPessoa.InformacaoPessoa.tipo_sanguineo;
                    ctl_nome_conjuge.Text = objPessoa.InformacaoPessoa.nome_conjuge;
                    ctl_escolaridade.Text = objPessoa.InformacaoPessoa.escolaridade;
                    ctl_quantidade_filhos.Text = objPessoa.InformacaoPessoa.quantidade_filhos.ToString();
                    ctl_observacao.Text = objPessoa.InformacaoPessoa.observacao;


                    ctl_rota_id.SelectedValue = objPessoa.VendaPessoa.rota_id;
                    ctl_vendedor_id.SelectedValue = objPessoa.VendaPessoa.vendedor_id;
                    ctl_planoconta_id.SelectedValue = objPessoa.VendaPessoa.planoconta_id;
                    ctl_forma_pagamento_id.SelectedValue = objPessoa.VendaPessoa.forma_pagamento_id;
                    ctl_condicao_pagamento_id.SelectedValue = objPessoa.VendaPessoa.condicao_pagamento_id;
                    ctl_senha_palm.Text = objPessoa.VendaPessoa.senha_palm;
                    ctl_login_palm.Text = objPessoa.VendaPessoa.login_palm;
                    ctl_senha_farmacia_popular.Text = objPessoa.VendaPessoa.senha_farmacia_popular;
                    ctl_tipo_venda_id.SelectedValue = objPessoa.VendaPessoa.tipo_venda_id;
                    ctl_departamento_id.SelectedValue = objPessoa.VendaPessoa.departamento_id;
                    ctl_convenio_id.SelectedValue = objPessoa.convenio_id;
                    ctl_descontomaximo.Text = objPessoa.VendaPessoa.descontomaximo.ToString();
                    ctl_limitecredito.Text = objPessoa.VendaPessoa.limitecredito.ToString();
                    ctl_saldo_credor.Text = objPessoa.VendaPessoa.saldo_credor.ToString();
                    ctl_saldo_devedor.Text = objPessoa.VendaPessoa.saldo_devedor.ToString();
                    ctl_comissao_venda.Text = objPessoa.VendaPessoa.comissao_venda.ToString();

                    if (objPessoa.VendaPessoa.bloqueio == "S")
                    {
                        ctl_bloqueio.Checked = true;
                    }
                    else if(objPessoa.VendaPessoa.bloqueio == "N")
                    {
                        ctl_bloqueio.Checked = false;
                    }

                    // The stored type is used directly as a list position: "2" selects the third
                    // item. A non-numeric value throws and is reported by the catch below, which
                    // leaves the remaining controls unloaded. A null value passes this check and
                    // `Convert.ToInt32(null)` returns 0, which selects the first item.
                    if (objPessoa.VendaPessoa.tipo_bloqueio != "")
                    {
                        ctl_tipo_bloqueio.SelectedIndex = Convert.ToInt32(objPessoa.VendaPessoa.tipo_bloqueio);
                    }
                    ctl_motivo_bloqueio.Text = objPessoa.VendaPessoa.motivo_bloqueio;

                    // Runs after all date text boxes are filled, since it works on their current
                    // contents.
                    formataDatas();

                    // `int.Parse` reads the box text again. A value that is not a valid integer
                    // throws here and is reported by the catch.
                    carregaDadoBancario(int.Parse(ctl_pessoa_id.Text));
                    formataGridDadoBancario();

                    // These branches depend on the form's `_TipoPessoa` mode, not on the role
                    // flags of the loaded record.
                    if (_TipoPessoa == "Vendedor")
                    {
                        carregaGrupoComissao(int.Parse(ctl_pessoa_id.Text));
                        formataGridGrupoComissao();
                    }

                    if (_TipoPessoa == "Cliente")
                    {
                        carregaDadosValeCredito(int.Parse(ctl_pessoa_id.Text),"","");
                        formataGridValeCredito();
                        carregaDadosCartaoFidelidade(int.Parse(ctl_pessoa_id.Text), "", "");
                        formataGridCartaoFidelidade();

                    }

                    if (_TipoPessoa == "Fornecedor")
                    {
                        carregaDadosRepresenatante(objPessoa.pessoa_id);
                        formataGridRepresenatante();

                        // Both ends of the purchase-history range default to the server date, so
                        // the first load shows only the current day.
                        ctl_Historico_compra_data_inicial.Text = UteisForms.DataServidor().ToString();
                        ctl_Historico_compra_data_final.Text = UteisForms.DataServidor().ToString();
                        CarregaHistoricoCompraNotas();

                        // The supplier statistics start at the first day of the server's year. The
                        // text is built as "01/01/" followed by the year, so its meaning depends
                        // on day/month parsing wherever it is read.
                        ctl_estatistica_fornecedor_data_inicial.Text = "01/01/" + UteisForms.DataServidor().Year;
                        ctl_estatistica_fornecedor_data_final.Text = UteisForms.DataServidor().ToString();
                        CarregaEstatisticaFornecedor();
                    }

                    if (_TipoPessoa == "Funcionario" || _TipoPessoa == "Cliente")
                    {
                        ctl_Historico_venda_data_inicial.Text = UteisForms.DataServidor().ToString();
                        ctl_Historico_venda_data_final.Text = UteisForms.DataServidor().ToString();

                        ctl_Historico_vendedor_data_inicial.Text = UteisForms.DataServidor().ToString();
                        ctl_Historico_vendedor_data_final.Text = UteisForms.DataServidor().ToString();
                        // Called only after both the sales and seller history date boxes are set,
                        // since either range may be read.
                        CarregaHistoricoVendaNotas(_TipoPessoa);

                        ctl_estatistica_cliente_data_inicial.Text = "01/01/" + UteisForms.DataServidor().Year;
                        ctl_estatistica_cliente_data_final.Text = UteisForms.DataServidor().ToString();

                        // The employee statistics range is set here, but only the client
                        // statistics are loaded, in "R" mode. The employee statistics load from
                        // `btnGerarGraficoFuncionario_Click`.
                        ctl_estatistica_funcionario_data_inicial.Text = UteisForms.DataServidor().ToString();
                        ctl_estatistica_funcionario_data_final.Text = UteisForms.DataServidor().ToString();
                        CarregaEstatisticaCliente("R",_TipoPessoa);
                    }

                    Decimal ValeCredito = 0;
                    ValeCredito = UteisForms.VerificaLimiteValeCredito(Convert.ToInt32(ctl_pessoa_id.Text));
                    // The balance is formatted with the current culture's separators; for example,
                    // 1234.5 shows as "1,234.50" under an en-US culture.
                    ctl_saldo_vale_credito.Text = ValeCredito.ToString("##,##0.00");

                    Decimal CartaoFidelidade = 0;
                    Int32 Pontos = 0;
                    Pontos = UteisForms.VerificaPontosCartaoFidelidade(Convert.ToInt32(ctl_pessoa_id.Text));
                    // Money value of the points = configured value per point × points. For
                    // example, 150 points at 0.10 each gives 15.00.
                    CartaoFidelidade = Convert.ToDecimal(POJOS.ConfiguracaoSistema.cartao_fidelidade_valor_ponto) * Pontos;
					ctl_saldo_cartao_fidelidade.Text = CartaoFidelidade.ToString("##,##0.00");
                    ctl_cartao_fidelidade_pontos.Text = Pontos.ToString();
                }

                ctl_pessoa_id.Tag = "";
            }
            catch (Exception ex)
            {
                // Only the message is shown. Controls that were filled before the failure keep
                // their new values.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }          
        }



        private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Accepts only digit characters and backspace (char 8) typed into the id box. Text
            // that is pasted or set in code does not pass through this filter.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        private void ctl_vendedor_data_inicial_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus from the start date to the end date. Enter on the end date runs
            // the search (see the next handler).
            if (e.KeyCode == Keys.Enter)
            {
                ctl_Historico_vendedor_data_final.Focus();
            }
        }

        private void ctl_Historico_vendedor_data_final_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Reloads the history with the current date range, then puts focus back on the
                // start date for the next search.
                CarregaHistoricoVendaNotas(_TipoPessoa);
                ctl_Historico_vendedor_data_inicial.Focus();
            }
        }

        /// <summary>
        /// Despite the handler's name, this reads the current row of `gridNotasFuncionario`. Its
        /// first cell is parsed as the invoice id, so a value of "1532" loads the items of invoice
        /// 1532.
        /// </summary>
        private void gridNotasVendedor_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int notasaida = 0;
            // The row count check avoids a null `CurrentRow` on an empty grid. A header click
            // still uses whichever row is current.
            if (this.gridNotasFuncionario.RowCount > 0)
            {
                notasaida =int.Parse(this.gridNotasFuncionario.CurrentRow.Cells[0].Value.ToString());
                CarregaHistoricoVendaItens(notasaida, _TipoPessoa);
            }

        }

        private void btnGerarGraficoFuncionario_Click(object sender, EventArgs e)
        {
            CarregaEstatisticaFuncionario("G", _TipoPessoa);
        }
        

        private void ctl_pessoa_representante_id_TextChanged(object sender, EventArgs e)
        {
            // Each non-empty change runs a lookup. Non-numeric text makes `Convert.ToInt32` throw
            // inside the lookup, where the exception is caught and shown.
            if (ctl_pessoa_representante_id.Text != "")
            {
                LocalizarRegistroRepresentante();
            }
        }

        /// <summary>
        /// Searches for a person by the CPF/CNPJ text. If one is found and the id box is empty,
        /// writing the id into the box raises its TextChanged event, which loads the full record.
        /// If an id is already shown, nothing changes.
        /// </summary>
        private void LocalizarCPFCNPJ()
        {
            TipoPessoa TipoPessoa = new TipoPessoa();
            try
            {
                TipoPessoa = this.bll.LocalizaRegistroTipoPessoa(ctl_cpfcnpj.Text, "");
                if (TipoPessoa != null)
                {
                    if(ctl_pessoa_id.Text == "")
                        ctl_pessoa_id.Text = TipoPessoa.PessoaId.ToString();
                }
             }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the representative's name, phone and email from the BLL result. If nothing is
        /// found, the fields keep their current contents.
        /// </summary>
        private void LocalizarRegistroRepresentante()
        {
            try
            {
                PessoaRepresentante PessoaRepresentante = new PessoaRepresentante();

                PessoaRepresentante = this.bll.LocalizaRegistroRepresentante(Convert.ToInt32(ctl_pessoa_representante_id.Text));
                if (PessoaRepresentante != null)
                {
                    // This writes back the same id that was just looked up, so the box matches the
                    // found record.
                    ctl_pessoa_representante_id.Text = PessoaRepresentante.pessoa_representante_id.ToString();
                    ctl_nome_representante.Text = PessoaRepresentante.nome_representante;
                    ctl_telefone_representante.Text = PessoaRepresentante.telefone_representante;
                    ctl_email_representante.Text = PessoaRepresentante.email_representante;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button16_Click(object sender, EventArgs e)
        {
            // Index -1 removes the city selection.
            ctl_cidade.SelectedIndex = -1;
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            // Re-enables the id box so another record can be typed and looked up.
            ctl_pessoa_id.Enabled = true;
            ctl_pessoa_id.Focus();
        }

        private void lbl_codibge_Click(object sender, EventArgs e)
        {

        }

        private void ctl_codibge_TextChanged(object sender, EventArgs e)
        {
        }

        private void ctl_cpfcnpj_KeyDown(object sender, KeyEventArgs e)
        {
           
        }

        private void txtRazaoSocial_KeyDown(object sender, KeyEventArgs e)
        {
			// F2 in the company-name box opens the name search.
			if (e.KeyCode == Keys.F2)
			{
				carregaPesquisaRazaoSocial();
			}
            
        }

        /// <summary>
        /// Shows the file dialog and displays the chosen image. The dialog result is not checked;
        /// only an empty `FileName` stops the load. A file that cannot be read as an image throws
        /// and its message is shown.
        /// </summary>
        private void btnCarregarFoto_Click(object sender, EventArgs e)
        {

            try
            {
                DialogResult result = openFileDialog1.ShowDialog(this);

                // `strFn` keeps the chosen path in a field for use elsewhere in the form.
                strFn = openFileDialog1.FileName;

                if (string.IsNullOrEmpty(strFn))
                    return;

                ctl_foto.Image = Image.FromFile(strFn);

                // Cleared after a new image is picked, so any earlier temporary photo path no
                // longer applies.
                caminhoTempFoto = "";

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ctl_estado_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty state text skips the reload, so the current city list stays.
            if (ctl_estado.Text != "")
            {
			    IndexCidade = "";
				// The city text shown before the reload is kept in `IndexCidade`, because
				// `carregaComboCidade` rebuilds the list.
				IndexCidade = ctl_cidade.Text;
                carregaComboCidade(ctl_estado.Text, 0, "");
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // The clear buttons set `SelectedValue` to -1. On a data-bound combo where no item has
            // that value, this leaves nothing selected.
            ctl_rota_id.SelectedValue = -1;
        }

        private void button7_Click(object sender, EventArgs e)
        {
            ctl_vendedor_id.SelectedValue = -1;
        }

        private void button10_Click(object sender, EventArgs e)
        {
            ctl_planoconta_id.SelectedValue = -1;
        }

        private void button8_Click(object sender, EventArgs e)
        {
            ctl_tipo_venda_id.SelectedValue = -1;
        }

        private void button9_Click(object sender, EventArgs e)
        {
            ctl_departamento_id.SelectedValue = -1;
        }

        private void button11_Click(object sender, EventArgs e)
        {
            ctl_forma_pagamento_id.SelectedValue = -1;
        }

        private void button12_Click(object sender, EventArgs e)
        {
            ctl_condicao_pagamento_id.SelectedValue = -1;
        }

        private void button13_Click(object sender, EventArgs e)
        {
            ctl_tipo_bloqueio.SelectedValue = -1;
        }

        private void button14_Click(object sender, EventArgs e)
        {
            ctl_ramo_atividade_id.SelectedValue = -1;
        }

        private void button15_Click(object sender, EventArgs e)
        {
            ctl_cargo_id.SelectedValue = -1;
        }

        private void button17_Click(object sender, EventArgs e)
        {
            ctl_convenio_id.SelectedValue = -1;
        }

        private void button19_Click(object sender, EventArgs e)
        {
            // A voucher entry needs a loaded person, since its `pessoa_id` comes from this box.
            if (ctl_pessoa_id.Text == "")
            {
                MessageBox.Show("NECESSÁRIO EXISTIR UMA PESSOA.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                 return;
            }
            // After a successful save, the grid is reloaded without a date filter, the inputs are
            // cleared, and the mode goes back to insert ("N", id 0), so the next save creates a
            // new entry.
            if (SalvarRegistroDadosValeCredito())
            {
                carregaDadosValeCredito(int.Parse(ctl_pessoa_id.Text), "","");
                limpaDadoValeCredito();
                this.AcaoDadoValeCredito = "N";
                this.IdDadoValeCredito = 0;
            }
        }

        /// <summary>
        /// Resets the voucher inputs and puts focus on the date box. The value is set through
        /// `Text` as "0".
        /// </summary>
        private void limpaDadoValeCredito()
        {
            ctl_data_vale_credito.Text = "";
            ctl_valor_valor_credito.Text = "0";
            ctl_observacao_vale_credito.Text = "";
            ctl_data_vale_credito.Focus();
        }
        /// <summary>
        /// Saves one voucher entry after a Yes/No prompt. It inserts when `AcaoDadoValeCredito` is
        /// "N" and otherwise updates the entry whose id is `IdDadoValeCredito`. It returns the BLL
        /// result, or false when the user declines or an exception is caught.
        /// </summary>
        private Boolean SalvarRegistroDadosValeCredito()
        {
            Pessoa_ValeCredito Pessoa_ValeCredito = new Pessoa_ValeCredito();
            String Acao = null;
            Boolean blnTeste = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {

                    // Any value other than "N" means update, including the "S" set by the grid
                    // double-click.
                    if (AcaoDadoValeCredito == "N")
                    {
                        Acao = "incluir";
                    } 
                    else
                      {
                        Acao = "alterar";
                        Pessoa_ValeCredito.pessoa_vale_credito_id = IdDadoValeCredito;
                    }

                    Pessoa_ValeCredito.pessoa_id = int.Parse(ctl_pessoa_id.Text);
                    // An empty or unparseable date throws `FormatException` here, which the catch
                    // below reports, and the method returns false.
                    Pessoa_ValeCredito.data_movimento = Convert.ToDateTime(ctl_data_vale_credito.Text);
                    Pessoa_ValeCredito.valor = ctl_valor_valor_credito.Value;
                    Pessoa_ValeCredito.observacao = ctl_observacao_vale_credito.Text;
                    // New and edited entries are both saved with `sincronizado` "N" and
                    // `terminal_id` 0.
                    Pessoa_ValeCredito.sincronizado = "N";
                    Pessoa_ValeCredito.terminal_id = 0;

                    blnTeste = this.bll.SalvarRegistroDadosValeCredito(Pessoa_ValeCredito, Acao, this,
                    NomeFormulario);
 
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }

            return blnTeste;

        }
        /// <summary>
        /// Adds a manual loyalty-points entry after a prompt. It is always an insert, with
        /// `nf_saida_id` 0 and the server's current date.
        /// </summary>
        private Boolean GerarPontos()
        {
            Boolean blnTeste = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    string Acao = "incluir";
                    PessoaCartaoFidelidade PessoaCartaoFidelidade = new PessoaCartaoFidelidade();

                    PessoaCartaoFidelidade.nf_saida_id = 0;
                    PessoaCartaoFidelidade.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                    // `Convert.ToInt32` on the decimal value rounds to the nearest even integer at
                    // .5, so 2.5 becomes 2 and 3.5 becomes 4.
                    PessoaCartaoFidelidade.quantidade_ponto = Convert.ToInt32(ctl_quantidade_pontos.Value);
                    PessoaCartaoFidelidade.data_movimento = UteisForms.DataServidor();
                    PessoaCartaoFidelidade.sincronizado = "N";
                    PessoaCartaoFidelidade.terminal_id = 0;

                    blnTeste = this.bll.SalvarRegistroPontos(PessoaCartaoFidelidade, Acao, this,
                    NomeFormulario);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }

            return blnTeste;

        }



        /// <summary>
        /// Adds a commission group to the person after a prompt. It checks in order that a person
        /// is loaded, that a group is selected, and that the pair does not already exist, and
        /// returns false at the first check that fails. It always inserts.
        /// </summary>
        private Boolean SalvarRegistroGrupoComissao()
        {
            PessoaGrupoComissao PessoaGrupoComissao = new PessoaGrupoComissao();
            String Acao = null;
            Boolean blnTeste = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    if (ctl_pessoa_id.Text == "")
                    {
                        MessageBox.Show("Não existe nenhuma pessoa selecionada !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }

                    if (ctl_grupo_id.SelectedIndex == -1)
                    {
                        MessageBox.Show("Selecione um Grupo !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }

                    // Unboxing `SelectedValue` with `(int)` requires the combo's value to be a
                    // boxed int. Any other type throws `InvalidCastException`, which the catch
                    // below reports.
                    if (this.bll.LocalizarPessoaGrupoComissao(Convert.ToInt32(ctl_pessoa_id.Text), (int)ctl_grupo_id.SelectedValue) == true)
                    {
                        MessageBox.Show("Este grupo já existe na Tabela !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    Acao = "incluir";

                    PessoaGrupoComissao.pessoa_id = int.Parse(ctl_pessoa_id.Text);
                    PessoaGrupoComissao.grupo_id = (int)ctl_grupo_id.SelectedValue;
                    
                    blnTeste = this.bll.SalvarRegistroGrupoComissao(PessoaGrupoComissao, Acao, this,
                    NomeFormulario);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }

            return blnTeste;

        }

        /// <summary>
        /// Loads a voucher row into the inputs for editing. Rows whose third cell parses to a value
        /// above 0 are refused, so 0 or a negative value can be edited.
        /// </summary>
        private void gridValeCredito_DoubleClick(object sender, EventArgs e)
        {
            if (int.Parse(gridValeCredito.CurrentRow.Cells[2].Value.ToString()) > 0)
            {
                MessageBox.Show("Registro não pode ser editado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
                
            }

            IdDadoValeCredito = int.Parse(gridValeCredito.CurrentRow.Cells[0].Value.ToString());
            // Edit mode and the id are set before the lookup, so they stay set even if the lookup
            // fails or returns null. Only the date and value are copied back to the inputs.
            AcaoDadoValeCredito = "S";
            try
            {
                Pessoa_ValeCredito Pessoa_ValeCredito = null;

               Pessoa_ValeCredito = this.bll.LocalizaRegistroDadosValeCredito(IdDadoValeCredito);
                if (Pessoa_ValeCredito != null)
                {
                    ctl_data_vale_credito.Text = Pessoa_ValeCredito.data_movimento.ToString();
                    ctl_valor_valor_credito.Text = Pessoa_ValeCredito.valor.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button18_Click(object sender, EventArgs e)
        {
            ExcluirRegistroDadoValeCredito();
            
        }

        /// <summary>
        /// Deletes the voucher entry in the grid's current row after a confirmation prompt, then
        /// reloads the grid without a filter. The inputs are cleared whether or not the delete is
        /// confirmed; after a successful delete they are cleared twice.
        /// </summary>
        private void ExcluirRegistroDadoValeCredito()
        {
            try
            {

                if (this.gridValeCredito.RowCount > 0)
                {
                    Int32 vale_credito_id = Convert.ToInt32(this.gridValeCredito.CurrentRow.Cells[0].Value.ToString());

                    if (MessageBox.Show("Confirma a exclusão do Registro " + vale_credito_id.ToString() + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {

                        Pessoa_ValeCredito Pessoa_ValeCredito = new Pessoa_ValeCredito();

                        Pessoa_ValeCredito.pessoa_vale_credito_id = vale_credito_id;
                        Pessoa_ValeCredito.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);

                        // The entry is identified by its own id together with the loaded person
                        // id.
                        if (this.bll.ExcluirRegistroDadosValeCredito(Pessoa_ValeCredito, NomeFormulario) == true)
                        {
                            carregaDadosValeCredito(int.Parse(ctl_pessoa_id.Text),"","");
                            limpaDadoValeCredito();
                        }
                    }
                    limpaDadoValeCredito();
                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_filtro_data_vale_credito_final_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the end-date filter reloads the grid using both filter texts and then
                // reformats its columns, since the reload may rebuild them.
                carregaDadosValeCredito(int.Parse(ctl_pessoa_id.Text),ctl_filtro_data_vale_credito_inicial.Text,ctl_filtro_data_vale_credito_final.Text);
                formataGridValeCredito();
            }
        }

        private void btnImprimirValeCredito_Click(object sender, EventArgs e)
        {
            this.ImprimirBalanco();
        }

        /// <summary>
        /// Builds one `Pessoa_ValeCredito` per grid row from the cells named
        /// `pessoa_vale_credito_id`, `nf_saida_id`, `data_movimento` and `valor`, then shows the
        /// report only if at least one row exists.
        /// </summary>
        private void ImprimirBalanco()
        {
            Pessoa_ValeCredito Pessoa_ValeCredito = null;
            ArrayList alR = new ArrayList();


            foreach (DataGridViewRow row in this.gridValeCredito.Rows)
            {
                object objpessoa_vale_credito_id = row.Cells["pessoa_vale_credito_id"].Value;
                object objnf_saida_id = row.Cells["nf_saida_id"].Value;
                object objdata_movimento = row.Cells["data_movimento"].Value;
                object objvalor = row.Cells["valor"].Value;


                int pessoa_vale_credito_id = Convert.ToInt32(objpessoa_vale_credito_id);
                // `nf_saida_id` is converted to text and then parsed back to an integer. The cell
                // must therefore hold a numeric value.
                string nf_saida_id = objnf_saida_id.ToString();
                string data_movimento = objdata_movimento.ToString();
                Decimal valor = Convert.ToDecimal(objvalor.ToString());

                Pessoa_ValeCredito = new Pessoa_ValeCredito();

                Pessoa_ValeCredito.pessoa_vale_credito_id = pessoa_vale_credito_id;
                Pessoa_ValeCredito.nf_saida_id = Convert.ToInt32(nf_saida_id);
                Pessoa_ValeCredito.data_movimento = Convert.ToDateTime(data_movimento.ToString());
                Pessoa_ValeCredito.valor = valor;
         
                alR.Add(Pessoa_ValeCredito);
            }

            if (alR.Count > 0)
            {
                string filtro = "";
                // The report header shows the filter dates exactly as typed, followed by the
                // client id and name on a second line.
                filtro = "Data Inicial : " + ctl_filtro_data_vale_credito_inicial.Text + " Data Final : " + ctl_filtro_data_vale_credito_final.Text + "\n";
                filtro = filtro + "Cliente : " + ctl_pessoa_id.Text + " - " + ctl_nome_pessoa.Text + "\n";
                // The report title is set in a static field on `UteisForms` before the report is
                // constructed.
                UteisForms.TituloRelatorio = "Vale Crédito";
               
                // Passes the company data, the row list, the report definition
                // "rptValeCredito.rdlc", the dataset name "DtsValeCredito" and the header text.
                RelPadrao Relatorio = new RelPadrao(UteisEmpresa.DadosEmpresa, alR, "rptValeCredito.rdlc", "DtsValeCredito", filtro, "");

          
                Relatorio.ShowDialog();
            }
        }


    }
}
