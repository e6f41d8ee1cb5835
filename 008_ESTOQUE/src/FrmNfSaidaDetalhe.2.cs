/*
 * Drives the outbound invoice detail screen: it loads lookup combos, fills customer or vendor
 * data, lays out the item grid, resets the form for a new note, and opens the item dialog. On
 * load, field configuration and system settings run before the combos are filled. The form then
 * either takes the note id from Tag or starts a new note through btnNovo_Click. BuscaPessoa stores
 * CpfCnpj, IE, CodigoUf and Contribuinte in fields that later steps read. insereItem recomputes
 * Contribuinte, derives the DIFAL flag and opens FrmNfSaidaItens, then refreshes the header inside
 * a transaction when the dialog reports an edit.
 */
using BLL;
using POJOS;
using System;
using System.Data;
using System.Windows.Forms;
using UTEIS;
using DAO;
using System.Data.SqlClient;
using DB;
using ACBrConfig;
using ESTOQUE;
using FORMSPADRAO;
using MaskedNumber;
using System.Linq;
using ACBrLib.Core.NFe;

namespace ESTOQUE
{
    public partial class FrmNfSaidaDetalhe : FrmCadPadraoDetalhes
    {

        /// <summary>
        /// Looks up a person through bll by id and type. The vendor type fills only the vendor
        /// name. Any other type fills the customer fields, shares document, IE and state code
        /// through form fields, and loads the credit-voucher balance. Errors are logged and shown,
        /// not rethrown.
        /// </summary>
        private void BuscaPessoa(string IdPessoa, string TipoPessoa)
        {

            try
            {
                POJOS.NfSaida NPessoa = null;
                NPessoa = bll.BuscaPessoa(IdPessoa, TipoPessoa);
                // A null lookup result leaves every field on the form untouched.
                if (NPessoa != null)
                {
                    // Only the exact string "tipo_vendedor" takes the vendor branch; any other
                    // value is handled as a customer.
                    if (TipoPessoa == "tipo_vendedor")
                    {
                        txtVendedor.Text = NPessoa.Pessoa;
                    }
                    else
                    {

                        txtPessoa.Text = NPessoa.Pessoa;
                        txtEstado.Text = NPessoa.Estado;
                        CodigoUf = NPessoa.CodigoUf;
                        txtCpfCnpj.Text = NPessoa.cpfcnpj;
                        // The field keeps its own copy because the blank-out below changes only
                        // the field; the text box still shows the document as returned.
                        CpfCnpj = NPessoa.cpfcnpj;
                        // An all-zero eleven-digit document is treated as no document, so CpfCnpj
                        // becomes empty while txtCpfCnpj keeps the zeros.
                        if (CpfCnpj == "00000000000")
                        {
                            CpfCnpj = "";
                        }
                        IE = NPessoa.IE;


                        // Eleven characters is the CPF length. For example, "12345678901" with IE
                        // "" sets Contribuinte to "N". A fourteen-character document, or any IE
                        // value, leaves Contribuinte as it was.
                        if (CpfCnpj.Length == 11 && IE == "")
                        {
                            Contribuinte = "N";
                        }



                        // Convert.ToInt32 throws on a non-numeric id; the catch below logs it and
                        // shows the message.
                        decimal valorCredito = UteisForms.VerificaLimiteValeCredito(Convert.ToInt32(IdPessoa));

                        // Format "##,##0.00" gives two decimals with grouping, e.g. 1234.5 shows
                        // as "1,234.50" under an invariant culture or "1.234,50" under pt-BR.
                        ctl_saldo_vale_credito.Text = valorCredito.ToString("##,##0.00");

                    }
                    // The final-consumer default is chosen only while there is no note id, so an
                    // existing note keeps its saved choice. This also runs after a vendor lookup,
                    // using the IE left by the last customer lookup.
                    if (ctl_nf_saida_id.Text == "")
                    {

                        // An empty or "ISENTO" IE selects index 1, which insereItem reads as a
                        // non-contributor; any other IE selects index 0.
                        if (IE == "" || IE == "ISENTO")
                        {

                            ctl_indFinal.SelectedIndex = 1;
                        }
                        else
                        {
                            ctl_indFinal.SelectedIndex = 0;

                        }
                    }
                }
            }
            catch (Exception erp)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "BuscaPessoa", erp.Message);
                MessageBox.Show(erp.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Applies the "nf_saida" field configuration separately to the form, the header group box
        /// and the totals tab page.
        /// </summary>
        private void ConfiguraCampos()
        {
            UteisForms.configurarCampos("nf_saida", this);
            UteisForms.configurarCampos("nf_saida", gbCabecalho);
            UteisForms.configurarCampos("nf_saida", pgNotaSaida.Controls["tabTotais"]);

        }

        /// <summary>
        /// Acts only when the nature of operation is "2": it reloads the full payment-form list
        /// with no selection and hides the emitter group. Any other nature leaves the combo and the
        /// group as they are.
        /// </summary>
        private void carregacomboFormaPagamento()
        {

            if (ctl_natureza_operacao_id.Text == "2")
            {

                txtFormaPagamento = UteisForms.carregaCombo(" SELECT forma_pagamento_id , " +
                                                          "        nome_forma_pagamento " +
                                                          " FROM forma_pagamento (NOLOCK) order by nome_forma_pagamento "
                                                      , txtFormaPagamento, "forma_pagamento_id", "nome_forma_pagamento");

                txtFormaPagamento.SelectedIndex = -1;

                if (ctl_natureza_operacao_id.Text == "2")
                {
                    gbEmitente.Visible = false;
                }
                else
                {

                    gbEmitente.Visible = true;

                }

            }

        }

        /// <summary>
        /// Fills every lookup combo and leaves each one with no selection (index -1), so no value
        /// is picked until the user chooses. The payment-form list depends on the nature of
        /// operation. An exception stops the remaining loads, and only the message is logged and
        /// shown.
        /// </summary>
        private void carregaCombo()
        {

            try
            {

                // Nature "2" gets every payment form and hides the emitter group.
                if (ctl_natureza_operacao_id.Text == "2")
                {

                    txtFormaPagamento = UteisForms.carregaCombo(" SELECT forma_pagamento_id , " +
                                                              "        nome_forma_pagamento " +
                                                              " FROM forma_pagamento (NOLOCK) order by nome_forma_pagamento "
                                                          , txtFormaPagamento, "forma_pagamento_id", "nome_forma_pagamento");

                    txtFormaPagamento.SelectedIndex = -1;

                    gbEmitente.Visible = false;
                }
                else
                {

                    // Other natures exclude payment forms whose destino is '3' and show the
                    // emitter group.
                    txtFormaPagamento = UteisForms.carregaCombo(" SELECT forma_pagamento_id , " +
                                                              "        nome_forma_pagamento " +
                                                              " FROM forma_pagamento (NOLOCK) WHERE destino <> '3' order by nome_forma_pagamento "
                                                          , txtFormaPagamento, "forma_pagamento_id", "nome_forma_pagamento");

                    txtFormaPagamento.SelectedIndex = -1;

                    gbEmitente.Visible = true;

                }

                // Banks, departments and bank accounts are loaded unfiltered, in the order the
                // database returns them.
                txtBanco = UteisForms.carregaCombo(" select banco_id , " +
                                                " nome_banco " +
                                                " from banco (NOLOCK) "
                                            , txtBanco, "banco_id", "nome_banco");

                txtBanco.SelectedIndex = -1;

                txtDepartamento = UteisForms.carregaCombo(" SELECT departamento_id , " +
                                                          "          nome_departamento " +
                                                          " FROM departamento (NOLOCK) "
                                                      , txtDepartamento, "departamento_id", "nome_departamento");
                txtDepartamento.SelectedIndex = -1;


                txtContaBancaria = UteisForms.carregaCombo(" SELECT conta_bancaria_id, " +
                                                              "       numero_conta " +
                                                              " FROM conta_bancaria (NOLOCK)"
                                                            , txtContaBancaria, "conta_bancaria_id", "numero_conta");

                txtContaBancaria.SelectedIndex = -1;

                // The same condicao_pagamento query fills two combos: the payment condition and
                // the cheque condition.
                txtCondicaoPagamento = UteisForms.carregaCombo("SELECT condicao_pagamento_id, " +
                                                                "       nome_condicao_pagamento " +
                                                                "  FROM condicao_pagamento(NOLOCK) "
                                                      , txtCondicaoPagamento, "condicao_pagamento_id", "nome_condicao_pagamento");

                txtCondicaoPagamento.SelectedIndex = -1;

                txtCondicaoCheque = UteisForms.carregaCombo(" SELECT condicao_pagamento_id , " +
                                                            "        nome_condicao_pagamento  " +
                                                            " FROM condicao_pagamento (NOLOCK) "
                                                      , txtCondicaoCheque, "condicao_pagamento_id", "nome_condicao_pagamento");

                txtCondicaoCheque.SelectedIndex = -1;

            }
            catch (Exception erp)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "carregaCombo", erp.Message);
                MessageBox.Show(erp.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Load order matters: field configuration and system settings run before the combos are
        /// filled.
        /// </summary>
        private void FrmNfSaisDetalhe_Load(object sender, EventArgs e)
        {

            ConfiguraCampos();

            UteisForms.ConfiguracoesSistema();

            carregaCombo();

            pgNotaSaida.SelectedTab = tabTotais;

            ctl_pessoa_id.Focus();

            // Dates are seeded here while the id box is still empty; the new-note path below sets
            // them again.
            if (ctl_nf_saida_id.Text == "")
            {
                setaDatas();

            }

            // A null Tag becomes "", which sends the form down the new-note path.
            string id = Tag?.ToString() ?? "";
            if (id != "")
            {

                // An id from Tag goes into the id box, and the note is treated as existing from
                // then on.
                ctl_nf_saida_id.Text = id;
            }
            else
            {

                // The click handler is reused with null arguments, since it never reads sender or
                // e.
                btnNovo_Click(null, null);
                lblModelo.Text = "";
                lblNatureza.Text = "";

            }

            // This focus call comes last, so it replaces the earlier focus on ctl_pessoa_id.
            ctl_natureza_operacao_id.Focus();

        }

        /// <summary>
        /// Binds the item grid to the rows bll returns for the note and then applies the column
        /// layout. btnNovo_Click calls it with -1 when starting a new note. Errors are logged and
        /// shown, and the grid keeps whatever it had.
        /// </summary>
        private void carregaNfSaidaItens(int IdNfSaida)
        {

            try
            {
                gridItensNota.DataSource = bll.CarregaNfSaidaItens(IdNfSaida);
                formataNfSaidaItens();
            }
            catch (Exception erp)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "carregaNfSaidaItens", erp.Message);
                MessageBox.Show(erp.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the column descriptor list from scratch on each call, so repeated loads do not
        /// accumulate entries. The descriptors are added in a fixed order and handed to
        /// formataGrade1 together.
        /// </summary>
        private void formataNfSaidaItens()
        {
            // Without this Clear, each call would append another full set of descriptors.
            al_colunasNfSaidaItens.Clear();

            // In each descriptor, "x" turns a flag on and "" leaves it off. FormatoColuna takes a
            // numeric format string, or "" for none.
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Item",
                TamanhoColuna = "40",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            // The id column is loaded but hidden ("x" in InvisivelColuna).
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "id",
                TamanhoColuna = "70",
                FormatoColuna = "",
                InvisivelColuna = "x",
                TravarColuna = "",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Cód. Prod",
                TamanhoColuna = "70",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Ean",
                TamanhoColuna = "110",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "NCM",
                TamanhoColuna = "70",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x"
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Cest",
                TamanhoColuna = "70",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Descrição",
                TamanhoColuna = "300",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Quantidade",
                TamanhoColuna = "80",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "uV",
                TamanhoColuna = "30",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            // N3 shows three decimals, e.g. 12.5 appears as 12.500; the money totals further down
            // use N2.
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Pr. Venda",
                TamanhoColuna = "70",
                FormatoColuna = "N3",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x"
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Sub. Total",
                TamanhoColuna = "70",
                FormatoColuna = "N2",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x"
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "CFOP",
                TamanhoColuna = "50",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "CST",
                TamanhoColuna = "50",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Valor Frete",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Valor Despesas",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Valor Seguro",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Valor IPI",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Valor Desconto",
                TamanhoColuna = "70",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Base Icms",
                TamanhoColuna = "100",
                FormatoColuna = "N2",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x"
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Aliq. ICMS",
                TamanhoColuna = "70",
                FormatoColuna = "N2",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            // The base-reduction column uses four decimals (N4) and is hidden.
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Red.Base Calc",
                TamanhoColuna = "70",
                FormatoColuna = "N4",
                InvisivelColuna = "x",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Valor Icms",
                TamanhoColuna = "100",
                FormatoColuna = "N2",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Base ST",
                TamanhoColuna = "100",
                FormatoColuna = "N2",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x"
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Valor St",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x"
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Base Pis",
                TamanhoColuna = "100",
                FormatoColuna = "N2",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x"
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Valor Pis",
                TamanhoColuna = "100",
                FormatoColuna = "N2",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Base Cofins",
                TamanhoColuna = "100",
                FormatoColuna = "N2",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x"
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Valor Cofins",
                TamanhoColuna = "100",
                FormatoColuna = "N2",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x"
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Local Estoque",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            // The previous-quantity column is hidden as well, giving three hidden columns in all:
            // id, Red.Base Calc and Quantidade Anterior.
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Quantidade Anterior",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "x",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "Consolida Estoque",
                TamanhoColuna = "60",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "N.Ger.",
                TamanhoColuna = "70",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };

            al_colunasNfSaidaItens.Add(formataColunaDataGrid);

            // The layout takes effect only here, after every descriptor has been added.
            UteisForms.formataGrade1(gridItensNota, al_colunasNfSaidaItens);

        }


        /// <summary>
        /// Resets the form for a new note. It unlocks the header, clears the imported model and all
        /// text boxes, empties the item grid and payment grid, and disables the id, number and
        /// series boxes. It then applies the default choices and finally rebuilds the payments.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {

            lbl_lista_notas_importadas.Text = "";


            BloqueiaControlesCabecalho(false);
            ModeloImportado = "";
            // The defaults below are assigned after this clear.
            UteisForms.limparTextBoxes(this);
            carregaNfSaidaItens(-1);

            ctl_nf_saida_id.Enabled = false;

            setaDatas();

            lblSituacaoNota.Text = "Aberto";

            txtImportada.Enabled = false;

            ctl_natureza_operacao_id.Focus();

            ctl_numero_nota.Enabled = false;

            // These defaults are index 1 for purpose and final consumer and index 3 for freight
            // type. Index 1 of ctl_indFinal is the non-contributor choice read by insereItem.
            ctl_finNFe.SelectedIndex = 1;
            ctl_indFinal.SelectedIndex = 1;
            ctl_tipo_frete.SelectedIndex = 3;
            ctl_prevenda_id.Text = "";
            gridSaidaPagamento.DataSource = null;

            ctl_serie.Text = "";
            // A new note starts with SEFAZ status "0" and an empty series.
            ctl_status_sefaz.Text = "0";
            ctl_serie.Enabled = false;
            // Payments are rebuilt last, after the grid, status and defaults have been reset.
            RefazerPagamentos();
        }

        /// <summary>
        /// Both dates come from the server clock rather than the workstation clock and are written
        /// as text in the current culture's format.
        /// </summary>
        private void setaDatas()
        {
            ctl_data_emissao.Text = UteisForms.DataServidor().ToString();
            ctl_data_saida.Text = UteisForms.DataServidor().ToString();
        }

        private void ButCaptcha_Click(object sender, EventArgs e)
        {
        }

        private void btnBaixar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every character that Char.IsDigit rejects, control keys included, is marked handled and
        /// discarded.
        /// </summary>
        private void txtCodTransportador_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs only when ValidacoesNota passes. It gathers header values, ICMS-base flags and tax
        /// context, opens the item dialog, and afterward refreshes the header when the dialog
        /// reports an edit. Id 0 means a new item.
        /// </summary>
        private void insereItem(int IdNfSaidaItens)
        {

            if (ValidacoesNota())
            {

                decimal val_seguro = 0;
                decimal val_despesa = 0;
                decimal val_frete = 0;
                decimal val_desconto = 0;
                // Only a new item (id 0) receives the insurance, expense, freight and discount
                // typed on the header; editing an item passes zeros.
                if (IdNfSaidaItens == 0)
                {
                    val_seguro = ctl_valor_seguro_digitado.Value;
                    val_despesa = ctl_valor_despesas_digitado.Value;
                    val_frete = ctl_valor_frete_digitado.Value;
                    val_desconto = ctl_valor_desconto_digitado.Value;
                }

                // Each flag becomes "S" when its checkbox is checked and stays "N" otherwise.
                string val_ipi_naoincluso_baseicms = "N";
                string val_frete_naoincluso_baseicms = "N";
                string val_seguro_naoincluso_baseicms = "N";
                string val_despesa_naoincluso_baseicms = "N";
                // truncaItem is "9" unless the operation is presential, which sets it to "1"
                // below.
                string truncaItem = "9";


                if (ctl_ipi_naoincluso_baseicms.Checked)
                {
                    val_ipi_naoincluso_baseicms = "S";
                }

                if (ctl_frete_naoincluso_baseicms.Checked)
                {
                    val_frete_naoincluso_baseicms = "S";
                }

                if (ctl_seguro_naoincluso_baseicms.Checked)
                {
                    val_seguro_naoincluso_baseicms = "S";
                }

                if (ctl_despesa_naoincluso_baseicms.Checked)
                {
                    val_despesa_naoincluso_baseicms = "S";
                }

                string difalCalculo = "N";

                // Contribuinte is recomputed from the final-consumer index here, replacing
                // whatever BuscaPessoa set: index 1 gives "N", any other index gives "S".
                if (ctl_indFinal.SelectedIndex == 1)
                {
                    Contribuinte = "N";
                }
                else
                {
                    Contribuinte = "S";
                }

                // DIFAL applies only when all five conditions hold. Example: a company in SP and a
                // customer in RJ, index 1, not presential and TipoEmpresa "1" gives difalCalculo
                // "S" and fetches RJ's rate. A customer in SP, or state "EX", skips it.
                if (Contribuinte == "N" && UteisEmpresa.Estado != txtEstado.Text && txtEstado.Text != "EX" && !ctl_operacao_presencial.Checked && ConfiguracaoSistema.TipoEmpresa != "2")
                {

                    difalCalculo = "S";
                    // If the rate lookup fails, the error is shown but difalCalculo stays "S" and
                    // AliquotaEstado keeps its previous value; the dialog still opens.
                    try
                    {
                        AliquotaEstado = bll.AliquotaEstado(txtEstado.Text);

                    }
                    catch (Exception pt)
                    {
                        UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "insereItem  ", pt.Message);
                        MessageBox.Show(pt.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // A presential operation overrides the branch above: no DIFAL, and the rate is
                // zero. The zero stays in the AliquotaEstado field after this call.
                if (ctl_operacao_presencial.Checked)
                {
                    truncaItem = "1";
                    difalCalculo = "N";
                    AliquotaEstado = 0;
                }
                else
                {
                    truncaItem = "9";
                }

                // Arguments are positional, so their order must match the FrmNfSaidaItens
                // constructor exactly.
                FrmNfSaidaItens frmNfSaidaItens = new FrmNfSaidaItens(

                IdNfSaidaItens/* NF de Saida Itens */,
                ConfiguracaoSistema.TipoEmpresa,
                Contribuinte,
                ConfiguracaoSistema.IdLocalEstoqueEntrada,
               /* val_seguro */
               val_seguro,

               /* val_despesa*/
               val_despesa,

               /* val_frete*/
               val_frete,

               /*val_desconto*/
               val_desconto,

               /*val_ipi_naoincluso_baseicms*/
               val_ipi_naoincluso_baseicms,

               /*val_frete_naoincluso_baseicms */
               val_frete_naoincluso_baseicms,

               /* val_seguro_naoincluso_baseicms*/
               val_seguro_naoincluso_baseicms,

               /*val_despesa_naoincluso_baseicms */
               val_despesa_naoincluso_baseicms,

               /*difalCalculo*/
               difalCalculo,
               ConfiguracaoSistema.AliquotaInterEstadual,
               ConfiguracaoSistema.UfOrigem,
               ConfiguracaoSistema.UfDestino,
               AliquotaEstado,
               txtCpfCnpj.Text,

               Tipo,
               txtEstado.Text,
               truncaItem
                );

                // The dialog is modal, so the code below runs only after it closes.
                frmNfSaidaItens.ShowDialog();

                IdNfSaidaItens = 0;

                // FrmNfSaidaItens.EdicaoItem is read through the type name, not the instance. Only
                // "S" triggers the header refresh; null or any other value skips it.
                if (FrmNfSaidaItens.EdicaoItem != null)
                {
                    if (FrmNfSaidaItens.EdicaoItem == "S")
                    {
                        string Id = "";
                        try
                        {

                            // A new connection is opened, and the using block disposes it when the
                            // block ends. The DAO is created on this connection before the
                            // transaction starts.
                            conexaoSQL_TRAN = new ConexaoSql();

                            using (conn_TRAN = conexaoSQL_TRAN.Open())
                            {

                                /* Inicio Escopo de Transação                               */
                                rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                                // AtualizaCabecalho runs between BeginTransaction and Commit, at
                                // ReadCommitted isolation.
                                tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                                // Clearing the id and writing it back makes the text box raise its
                                // text-changed event twice, even though the final value is the
                                // same. This is done once before the header update and once after
                                // the commit.
                                Id = ctl_nf_saida_id.Text;
                                ctl_nf_saida_id.Text = "";
                                ctl_nf_saida_id.Text = Id;

                                AtualizaCabecalho();

                                // Finalizando Escopo                                        
                                tran.Commit();
                                Id = ctl_nf_saida_id.Text;
                                ctl_nf_saida_id.Text = "";
                                ctl_nf_saida_id.Text = Id;
                            }

                        }
                        catch (Exception)
                        {
                            // Any exception in the refresh shows a fixed message. Unlike the other
                            // handlers in this file, it neither logs nor shows the exception text.
                            MessageBox.Show("Erro ao atualizar o Valor da NF", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                }

            }

        }

    }
}
