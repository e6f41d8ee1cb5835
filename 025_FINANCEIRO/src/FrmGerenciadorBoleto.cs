/*
 * Drives a boleto workflow screen with four tabs: open receivable titles waiting for a printed
 * boleto, printed titles not yet sent in a remittance, bank return files in the account's return
 * folder, and remittances already sent. Load fills every date range with today, runs the three
 * grid queries, then loads the bank account set in ConfiguracaoSistema into the static
 * rmContaBancaria and lists the return folders. Each grid is filled from raw SQL through
 * UteisForms.getDataTable and then styled by a layout method that builds a list of
 * FormataColunaDataGrid entries in grid column order. Printing, remittance generation and return
 * processing are delegated to UtilBoleto, after which the affected grids or file lists are queried
 * again. rmContaBancaria, PastaBaixados and _numero_remssa carry state between event handlers, so
 * several handlers only work after Load has run to the end.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using POJOS;
using DAO;
using DB;
using BLL;
using ACBrConfig;
using System.IO;
using UTEIS;
 

namespace FINANCEIRO
{
    public partial class FrmGerenciadorBoleto : Form
    {
        /// <summary>
        /// Column layout list shared by formataRemessaEnviada, formataTituloAberto and
        /// formataBoletosRemessasEnviadas; each of them clears it before adding entries, so only
        /// the last layout built survives.
        /// </summary>
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Scratch entry reused by the layout methods while they build al_colunas; it is replaced
        /// with a new instance for each column.
        /// </summary>
        FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Scratch entry used only for the leading check-box column in the layouts that have one.
        /// </summary>
        FormataColunaDataGrid formataColunaDataGridPesquisa;

        /// <summary>
        /// Static, so the account loaded by one instance of this form is visible to every other
        /// instance; it stays null until Load reaches DadosContaBancaria, and every method that
        /// reads caminho_retorno or caminho_remessa depends on that.
        /// </summary>
        static ContaBancaria rmContaBancaria = null;

        /// <summary>
        /// Subfolder of the return path where processed return files are copied; set only when the
        /// account has a non-empty return path.
        /// </summary>
        string PastaBaixados = "";

        /// <summary>
        /// Remittance number picked by double-clicking a sent remittance; starts at -1 and keeps
        /// its previous value when the clicked row has an empty number.
        /// </summary>
        int _numero_remssa = -1;

        public FrmGerenciadorBoleto()
        {
            // The designer wiring, including KeyPreview and all event handlers, must exist before
            // any handler can run.
            InitializeComponent();
        }

        /// <summary>
        /// Refills listArquivos with the bare file names found directly in the account's return
        /// folder, the files still waiting to be processed.
        /// </summary>
        private void CarregaLista()
        {
            try
            {
                string path = rmContaBancaria.caminho_retorno;
                // Cleared first so reloading after a processed file does not duplicate entries.
                listArquivos.Items.Clear();

                DirectoryInfo oDir = new DirectoryInfo(path);
                FileInfo[] oFiles;

                oFiles = oDir.GetFiles();
                foreach (FileInfo oFile in oFiles)
                {
                    // Turns a full path into a name relative to the folder: for the folder C:\ret
                    // and the file C:\ret\ABC.RET, Replace leaves \ABC.RET and Remove(0, 1) drops
                    // the separator, giving ABC.RET, which ProcessarRetorno later joins back to
                    // the folder.
                    string arquivo = oFile.FullName.Replace(oDir.FullName, "").Remove(0, 1);
                    // Substring throws for a name shorter than three characters; the catch below
                    // then reports it and the remaining files are not listed.
                    string extensao = arquivo.Substring(arquivo.Length - 3, 3);
                    listArquivos.Items.Add(arquivo);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing folder or a null rmContaBancaria, is shown to
                // the user instead of propagating out of Load or ProcessarRetorno.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same listing as CarregaLista but for the baixados subfolder, feeding listBox1 on the
        /// Retornos Baixados tab.
        /// </summary>
        private void CarregaLista2()
        {
            try
            {
                // Builds the same path Load stores in PastaBaixados, but recomputes it from
                // rmContaBancaria instead of reading the field.
                string path = rmContaBancaria.caminho_retorno+"\\baixados";
                listBox1.Items.Clear();

                DirectoryInfo oDir = new DirectoryInfo(path);
                FileInfo[] oFiles;

                oFiles = oDir.GetFiles();
                foreach (FileInfo oFile in oFiles)
                {
                    string arquivo = oFile.FullName.Replace(oDir.FullName, "").Remove(0, 1);
                    string extensao = arquivo.Substring(arquivo.Length - 3, 3);
                    listBox1.Items.Add(arquivo);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Startup sequence: set dates, run the three grid queries, then load the bank account and
        /// list return files only when an account is configured.
        /// </summary>
        private void FrmGerenciadorBoleto_Load(object sender, EventArgs e)
        {
            // Each date pair starts at today, so the first queries show only titles emitted today
            // and remittances registered today.
            txtDataInicial.Text = DateTime.Now.Date.ToString();
            txtDataFinal.Text = DateTime.Now.Date.ToString();

            txtDataInicialRemessa.Text = DateTime.Now.Date.ToString();
            txtDataFinalRemessa.Text = DateTime.Now.Date.ToString();

            ctl_data_remessa_enviada_inicial.Text = DateTime.Now.Date.ToString();
            ctl_data_remessa_enviada_final.Text = DateTime.Now.Date.ToString();

            // These three queries do not read rmContaBancaria, so they can run before the account
            // is loaded and even when none is configured.
            pesquisaRemessa();
            pesquisa();
            pesquisaRemessasEnviadas();

            //busca os dados da conta bancaria cadastrada no parametros
            if (POJOS.ConfiguracaoSistema.ContaBancariaIdBoleto == 0)
            {
                // Returning here leaves rmContaBancaria null and PastaBaixados empty, so the
                // return and remittance actions have no account to work with.
                MessageBox.Show("Conta Bancaria não cadastrada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else 
            { 
                // The return value is not used; the account is read from the static field that
                // DadosContaBancaria assigns.
                DadosContaBancaria(POJOS.ConfiguracaoSistema.ContaBancariaIdBoleto);
                // With an empty return path the file lists stay empty and the baixados folder is
                // not created.
                if (rmContaBancaria.caminho_retorno != "")
                {
                    PastaBaixados = rmContaBancaria.caminho_retorno + "\\baixados";
                    // Makes sure the destination for processed return files exists before anything
                    // is copied there by ProcessarRetorno.
                    UteisForms.CriarPasta(PastaBaixados);
                    CarregaLista();
                    CarregaLista2();
                    
                }
                   
            }
        }

        /// <summary>
        /// Normalises a typed customer id for the SQL filter: "07" becomes "7", while "abc" or
        /// "1,2" (the comma is allowed by the key filter but int.TryParse rejects it) becomes "-1".
        /// </summary>
        private string IdNumerico(string texto)
        {
            int id;
            return int.TryParse(texto, out id) ? id.ToString() : "-1";
        }

        /// <summary>
        /// Fills the Gerar Remessa grid with receivable titles of the current company that are
        /// unpaid, already have a printed boleto, have not been sent, are due on or after the
        /// server date, and were emitted in the chosen period.
        /// </summary>
        private void pesquisaRemessa()
        {
            String comando = "";
            comando = " SELECT CP.conta_pagar_receber_id , P.nome_pessoa ,  CP.numero_documento , CP.data_emissao , CP.data_vencimento , " +
                                " CP.valor , CP.data_pagamento , CP.valor_pago, TD.nome_tipo_documento , CP.observacao  " +
                             " FROM conta_pagar_receber CP (NOLOCK) " +
                           " INNER JOIN tipo_documento TD (NOLOCK) ON (TD.tipo_documento_id = CP.tipo_documento_id)  " +
                           " INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = CP.pessoa_id) " +
                            " WHERE CP.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "  AND CP.receber_pagar = 'R' " +
                            " AND CP.tipo = 'CR' AND CP.data_pagamento is null   " +
                            "  AND  CP.boleto_impresso = 'S' AND  CP.boleto_enviado = 'N' " +
                            " AND cp.data_vencimento >= '" + UteisForms.DataServidor().ToString() + "'"+
                            " AND  cp.data_emissao BETWEEN '" + txtDataInicialRemessa.Text + "' AND '" + txtDataFinalRemessa.Text + "'";

            // The customer filter is added only when the id box has text; IdNumerico keeps the
            // value numeric so the concatenated SQL stays a number comparison.
            if (ctl_idCliente_remessa.Text != "") { comando = comando + " AND CP.pessoa_id = " + IdNumerico(ctl_idCliente_remessa.Text); }
            
            // Ordering by customer name then newest title groups each customer's titles together
            // in the grid.
            comando += " ORDER BY P.nome_pessoa , CP.conta_pagar_receber_id  DESC ";

            try
            {
                // Binding, layout, count and total run inside one try, so a failing query or a
                // total that cannot be converted shows a single message and leaves the labels as
                // they were.
                gridGerarRemessa.DataSource = UteisForms.getDataTable(comando);
                formataGerarRemessa();
                // RowCount is the number of titles returned, not the number checked.
                lblQuatidadeRemessa.Text = gridGerarRemessa.RowCount.ToString();
                // Sums the valor column of every row; with a comma-decimal culture 1234.5 is shown
                // as 1.234,50.
                lblTotalRemessa.Text = TotalTitulosRemessa().ToString("#,###,##0.00");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the column layout for gridGerarRemessa in a local list, so it never disturbs the
        /// shared al_colunas used by the other grids.
        /// </summary>
        private void formataGerarRemessa()
        {
            FormataColunaDataGrid form = null;
            List<FormataColunaDataGrid> dgv = new List<FormataColunaDataGrid>();
            dgv.Clear();
             
            // First entry matches the designer check-box column, which sits before the columns
            // generated from the query; it gets width 30 and no lock flag.
            form = new FormataColunaDataGrid();
            form.NomeColuna = "X";
            form.TamanhoColuna = "30";
            form.FormatoColuna = "";
            form.InvisivelColuna = "";
            form.TravarColuna = "";
            form.AlinharColuna = "";
            dgv.Add(form);

            // Describes conta_pagar_receber_id; it is the only entry with InvisivelColuna set, and
            // its value is what RetornaCondicaoInBoletosRemessa collects.
            form = new FormataColunaDataGrid();
            form.NomeColuna = "Id. Pagar";
            form.TamanhoColuna = "100";
            form.FormatoColuna = "";
            form.InvisivelColuna = "x";
            form.TravarColuna = "x";
            form.AlinharColuna = "";
            dgv.Add(form);

            // The following ten entries follow the SELECT column order, since formataGrade1
            // receives them as an ordered list.
            form = new FormataColunaDataGrid();
            form.NomeColuna = "Cliente";
            form.TamanhoColuna = "300";
            form.FormatoColuna = "";
            form.InvisivelColuna = "";
            form.TravarColuna = "x";
            form.AlinharColuna = "";
            dgv.Add(form);

            form = new FormataColunaDataGrid();
            form.NomeColuna = "Nº Documento";
            form.TamanhoColuna = "100";
            form.FormatoColuna = "";
            form.InvisivelColuna = "";
            form.TravarColuna = "x";
            form.AlinharColuna = "";
            dgv.Add(form);

            form = new FormataColunaDataGrid();
            form.NomeColuna = "Emissão";
            form.TamanhoColuna = "100";
            form.FormatoColuna = "";
            form.InvisivelColuna = "";
            form.TravarColuna = "x";
            form.AlinharColuna = "";
            dgv.Add(form);

            form = new FormataColunaDataGrid();
            form.NomeColuna = "Vencimento";
            form.TamanhoColuna = "100";
            form.FormatoColuna = "";
            form.InvisivelColuna = "";
            form.TravarColuna = "x";
            form.AlinharColuna = "";
            dgv.Add(form);

            form = new FormataColunaDataGrid();
            form.NomeColuna = "Valor Doc.";
            form.TamanhoColuna = "100";
            form.FormatoColuna = "";
            form.InvisivelColuna = "";
            form.TravarColuna = "x";
            form.AlinharColuna = "";
            dgv.Add(form);

            form = new FormataColunaDataGrid();
            form.NomeColuna = "Pagamento";
            form.TamanhoColuna = "100";
            form.FormatoColuna = "";
            form.InvisivelColuna = "";
            form.TravarColuna = "x";
            form.AlinharColuna = "";
            dgv.Add(form);

            form = new FormataColunaDataGrid();
            form.NomeColuna = "Valor Pago";
            form.TamanhoColuna = "100";
            form.FormatoColuna = "";
            form.InvisivelColuna = "";
            form.TravarColuna = "x";
            form.AlinharColuna = "";
            dgv.Add(form);

            form = new FormataColunaDataGrid();
            form.NomeColuna = "Tipo Documento";
            form.TamanhoColuna = "200";
            form.FormatoColuna = "";
            form.InvisivelColuna = "";
            form.TravarColuna = "x";
            form.AlinharColuna = "";
            dgv.Add(form);

            form = new FormataColunaDataGrid();
            form.NomeColuna = "Observação";
            form.TamanhoColuna = "400";
            form.FormatoColuna = "";
            form.InvisivelColuna = "";
            form.TravarColuna = "x";
            form.AlinharColuna = "";
            dgv.Add(form);
            
            // Applies the eleven entries to the grid: the check-box column plus the ten query
            // columns.
            UteisForms.formataGrade1(gridGerarRemessa, dgv);
        }

        /// <summary>
        /// Opens a connection, loads the account with ContaBancariaDAO and stores it in the static
        /// rmContaBancaria; the local contaBancaria is never assigned, so the value returned is
        /// null and callers read the field instead.
        /// </summary>
        private static ContaBancaria DadosContaBancaria(int IdContaBancaria)
        {
            ContaBancaria contaBancaria = null;

            try
            {
                ConexaoSql fabrica = new ConexaoSql();
                // The using block disposes the connection even when the DAO call throws.
                using (SqlConnection conexao = fabrica.Open())
                {
                    ContaBancariaDAO contaBancariaDAO = new ContaBancariaDAO(conexao);

                    rmContaBancaria = contaBancariaDAO.DadosContaBancaria(IdContaBancaria);
                    fabrica.Close();
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so a database failure here escapes to the caller, which for
                // Load means the form's Load event.
                throw;
            }
            return contaBancaria;
        }

        /// <summary>
        /// Fills the Boleto tab grid with unpaid receivable titles of document type 1 whose boleto
        /// has not been printed and whose emission date falls in the chosen period.
        /// </summary>
        private void pesquisa()
        {
            String comando = "";
            // Date box text is placed straight into the SQL literal, so the server must accept the
            // dd/MM/yyyy form produced by the masks.
            comando = " SELECT CP.conta_pagar_receber_id , P.nome_pessoa ,  CP.numero_documento , CP.data_emissao , CP.data_vencimento , " +
                                " CP.valor , CP.data_pagamento , CP.valor_pago, TD.nome_tipo_documento , CP.observacao  " +
                             " FROM conta_pagar_receber CP (NOLOCK) " +
                           " INNER JOIN tipo_documento TD (NOLOCK) ON (TD.tipo_documento_id = CP.tipo_documento_id)  " +
                           " INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = CP.pessoa_id) " +
                            " WHERE CP.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "  AND CP.receber_pagar = 'R' " +
                            " AND CP.tipo = 'CR' AND CP.data_pagamento is null   " +
                            "  AND  CP.tipo_documento_id = 1   " +
                            "  AND  CP.boleto_impresso = 'N'   AND  cp.data_emissao BETWEEN '" + txtDataInicial.Text + "' AND '" + txtDataFinal.Text + "'";

            // Same optional customer filter as in pesquisaRemessa, fed by the Boleto tab's id box.
            if (ctl_pessoa_id.Text != "") { comando = comando + " AND CP.pessoa_id = " + IdNumerico(ctl_pessoa_id.Text); }
            
            comando += " ORDER BY P.nome_pessoa , CP.conta_pagar_receber_id  DESC ";

            try
            {
                // As in pesquisaRemessa, the query, layout and totals share one try and one error
                // message.
                gridTitulos.DataSource = UteisForms.getDataTable(comando);
                formataTituloAberto();
                lblQuatidade.Text = gridTitulos.RowCount.ToString();
                // Total of the valor column across all rows returned, shown with the same format
                // as the remittance total.
                lblTotalNf.Text = TotalTitulos().ToString("#,###,##0.00");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists remittances registered for the current company whose registration date, cast to a
        /// date, lies in the chosen period, newest first.
        /// </summary>
        private void pesquisaRemessasEnviadas()
        {
            String comando = "";
            // The casting of data_cadastro to date lets a single-day range such as today to today
            // include records made at any hour of that day.
            comando = " SELECT remessa_enviada_id , numero_remessa ,  data_cadastro , usuario_cadastro_id " +
                             " FROM remessa_enviada (NOLOCK) " +
                            " WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +  " " +
                            " AND  cast(data_cadastro as date) BETWEEN '" + ctl_data_remessa_enviada_inicial.Text + "' AND '" + ctl_data_remessa_enviada_final.Text + "'";
            
            comando += " ORDER BY remessa_enviada_id  DESC ";

            try
            {
                dbgRemessasEnviadas.DataSource = UteisForms.getDataTable(comando);
                // No count or total labels exist for this grid, so only the layout is applied
                // after binding.
                formataRemessaEnviada();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Lists the receivable titles tied to the remittance number held in _numero_remssa, with
        /// no date or payment filter, into the lower grid of the Remessas Enviadas tab.
        /// </summary>
        private void pesquisaRemessasEnviadasBoletos()
        {
            String comando = "";
            comando = "SELECT CP.conta_pagar_receber_id , P.nome_pessoa ,  CP.numero_documento , CP.data_emissao , CP.data_vencimento , " +
                                " CP.valor , CP.data_pagamento , CP.valor_pago, TD.nome_tipo_documento , CP.observacao  " +
                                 " FROM conta_pagar_receber CP (NOLOCK) " +
                               " INNER JOIN tipo_documento TD (NOLOCK) ON (TD.tipo_documento_id = CP.tipo_documento_id)  " +
                               " INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = CP.pessoa_id) " +
                                " WHERE CP.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "  " +
                                " AND CP.numero_remessa =  " + _numero_remssa.ToString() + "  " +
                                " AND CP.tipo = 'CR' ";

            comando += " ORDER BY CP.conta_pagar_receber_id  DESC ";

            try
            {
                dbgRemessasBoletos.DataSource = UteisForms.getDataTable(comando);
                formataBoletosRemessasEnviadas();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sums valor over every row of gridGerarRemessa, checked or not; a null cell adds zero,
        /// while a DBNull cell makes Convert.ToDecimal throw and the caller's catch shows the
        /// message.
        /// </summary>
        private decimal TotalTitulosRemessa()
        {
            decimal Total = 0;
            foreach (DataGridViewRow Linha in gridGerarRemessa.Rows)
            {
                // Looked up by the data column name valor, so it does not depend on the position
                // of the designer check-box column.
                object pagoDecimal = Linha.Cells["valor"].Value;                
                Total += Convert.ToDecimal(pagoDecimal);             
            }
            return Total;
        }

        /// <summary>
        /// Same summation as TotalTitulosRemessa, over gridTitulos: rows with 100.50 and 49.50 give
        /// 150.00.
        /// </summary>
        private decimal TotalTitulos()
        {
            decimal Total = 0;
            foreach (DataGridViewRow Linha in gridTitulos.Rows)
            {
                object pagoDecimal = Linha.Cells["valor"].Value;               
                Total += Convert.ToDecimal(pagoDecimal); 
            }
            return Total;
        }
        /// <summary>
        /// Layout for dbgRemessasEnviadas; this grid has no designer check-box column, so the four
        /// entries match the four SELECT columns one to one.
        /// </summary>
        private void formataRemessaEnviada()
        {
            // Cleared because al_colunas is shared with the other layout methods and still holds
            // the previous layout.
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
           
           
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Numero Remessa";
                formataColunaDataGrid.TamanhoColuna = "100";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Data";
                formataColunaDataGrid.TamanhoColuna = "100";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Usuario";
                formataColunaDataGrid.TamanhoColuna = "100";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);
               
            // Double-click handling later reads the second column of this grid as the remittance
            // number, so keep the SELECT order in step with this layout.
            UteisForms.formataGrade1(dbgRemessasEnviadas, al_colunas);
        }

        /// <summary>
        /// Layout for gridTitulos, same eleven entries and settings as formataGerarRemessa but
        /// built in the shared al_colunas.
        /// </summary>
        private void formataTituloAberto()
        {
            al_colunas.Clear();

            // The check-box entry uses the separate formataColunaDataGridPesquisa field; each
            // column still gets its own new instance.
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "X";
            formataColunaDataGridPesquisa.TamanhoColuna = "30";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGridPesquisa);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pagar";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cliente";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Emissão";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Doc.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pagamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Pago";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo Documento";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            
            // Runs after every pesquisa, since assigning a new DataSource regenerates the query
            // columns.
            UteisForms.formataGrade1(gridTitulos, al_colunas);
        }

        /// <summary>
        /// Builds the same eleven-entry layout as formataTituloAberto, including the leading
        /// check-box entry, using the shared al_colunas list.
        /// </summary>
        private void formataBoletosRemessasEnviadas()
        {
            al_colunas.Clear();

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "X";
            formataColunaDataGridPesquisa.TamanhoColuna = "30";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGridPesquisa);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pagar";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cliente";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Emissão";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Doc.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pagamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Pago";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo Documento";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            
            // The layout list is passed to formataGrade1 together with gridTitulos.
            UteisForms.formataGrade1(gridTitulos, al_colunas);
        }

        /// <summary>
        /// Lets through only digits, the comma and backspace (character 8); any other key is marked
        /// handled so it never reaches the box.
        /// </summary>
        private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (Char)8) { e.Handled = true; }
        }
        /// <summary>
        /// When an id was typed but no name was found for it, the user is warned and the id is
        /// cleared, which through TextChanged also clears the name.
        /// </summary>
        private void ctl_pessoa_id_Leave(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "" && ctl_nome_pessoa.Text == "")
            { MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error); ctl_pessoa_id.Clear(); ctl_pessoa_id.Focus(); }
            
            // Runs in every case, so leaving after an invalid id refreshes the grid without a
            // customer filter.
            pesquisa();
        }
        /// <summary>
        /// F2 always opens the customer search; Enter opens it only while no id has been typed, so
        /// Enter after a valid id just moves focus.
        /// </summary>
        private void ctl_nome_pessoa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2) { carregaPesquisaPessoa(); }
            if (e.KeyCode == Keys.Enter && ctl_pessoa_id.Text == "") { carregaPesquisaPessoa(); }
        }
        /// <summary>
        /// Opens the shared modal search on customers and copies the chosen code back into the id
        /// box.
        /// </summary>
        private void carregaPesquisaPessoa()
        {
            // Maps each caption the search form offers to the SQL column it searches on; the keys
            // match the column captions defined below.
            Hashtable ht = new Hashtable();
            ht.Add("Código", "P.pessoa_id");
            ht.Add("Nome", "P.nome_pessoa");
            ht.Add("Razão Social", "P.razao_social");
            ht.Add("CPF|CNPJ", "PD.cpfcnpj");
            ht.Add("IE", "PD.ie");

            List<FormataColunaDataGrid> NColunas = new List<FormataColunaDataGrid>();
            FormataColunaDataGrid NFormataColunaDataGrid = null;

            // Column layout for the search result grid, in the same order as the SELECT in
            // consulta.
            NFormataColunaDataGrid = new FormataColunaDataGrid();
            NFormataColunaDataGrid.NomeColuna = "Código";
            NFormataColunaDataGrid.TamanhoColuna = "90";
            NFormataColunaDataGrid.FormatoColuna = "";
            NFormataColunaDataGrid.InvisivelColuna = "";
            NFormataColunaDataGrid.TravarColuna = "";
            NFormataColunaDataGrid.AlinharColuna = "X";
            NColunas.Add(NFormataColunaDataGrid);

            NFormataColunaDataGrid = new FormataColunaDataGrid();
            NFormataColunaDataGrid.NomeColuna = "Nome";
            NFormataColunaDataGrid.TamanhoColuna = "300";
            NFormataColunaDataGrid.FormatoColuna = "";
            NFormataColunaDataGrid.InvisivelColuna = "";
            NFormataColunaDataGrid.TravarColuna = "";
            NFormataColunaDataGrid.AlinharColuna = "";
            NColunas.Add(NFormataColunaDataGrid);

            NFormataColunaDataGrid = new FormataColunaDataGrid();
            NFormataColunaDataGrid.NomeColuna = "Razão Social";
            NFormataColunaDataGrid.TamanhoColuna = "300";
            NFormataColunaDataGrid.FormatoColuna = "";
            NFormataColunaDataGrid.InvisivelColuna = "";
            NFormataColunaDataGrid.TravarColuna = "";
            NFormataColunaDataGrid.AlinharColuna = "";
            NColunas.Add(NFormataColunaDataGrid);

            NFormataColunaDataGrid = new FormataColunaDataGrid();
            NFormataColunaDataGrid.NomeColuna = "CPF|CNPJ";
            NFormataColunaDataGrid.TamanhoColuna = "120";
            NFormataColunaDataGrid.FormatoColuna = "";
            NFormataColunaDataGrid.InvisivelColuna = "";
            NFormataColunaDataGrid.TravarColuna = "";
            NFormataColunaDataGrid.AlinharColuna = "";
            NColunas.Add(NFormataColunaDataGrid);

            NFormataColunaDataGrid = new FormataColunaDataGrid();
            NFormataColunaDataGrid.NomeColuna = "ie";
            NFormataColunaDataGrid.TamanhoColuna = "120";
            NFormataColunaDataGrid.FormatoColuna = "";
            NFormataColunaDataGrid.InvisivelColuna = "";
            NFormataColunaDataGrid.TravarColuna = "";
            NFormataColunaDataGrid.AlinharColuna = "";
            NColunas.Add(NFormataColunaDataGrid);


            // Only people flagged tipo_cliente = 'S' are offered, joined to their document record
            // for CPF/CNPJ and IE.
            String consulta = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj, PD.ie " +
                              " FROM pessoa P (NOLOCK)  " +
                               " INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) " +
                            " WHERE tipo_cliente = 'S'  ";
            FORMSPADRAO.FrmPesquisaPadrao pFrmPesquisaLocalEstoque = new FORMSPADRAO.FrmPesquisaPadrao("FrmNfEntradaItens", "detalhe", ht, ctl_nome_pessoa.Text, "Código", "pessoa", NColunas, consulta, "Nome", "P.nome_pessoa", 0, "R","",true);
            // ShowDialog blocks until the search form closes, so CodigoSelecionado is read only
            // after the user picks or cancels.
            pFrmPesquisaLocalEstoque.ShowDialog();
            // Setting the id text fires ctl_pessoa_id_TextChanged, which looks up and shows the
            // customer name before the grid is searched again.
            ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_nome_pessoa.Focus();
            pesquisa();
        }
        /// <summary>
        /// Looks the name up on every change of the id box, so typing 1 then 2 queries id 1 and
        /// then id 12.
        /// </summary>
        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "")
                BuscaPessoa(ctl_pessoa_id.Text, "T");
            else
                ctl_nome_pessoa.Text = "";
        }
        /// <summary>
        /// Finds a customer by id through NfSaidaBll and writes the name into the box chosen by
        /// Tipo: "T" targets the Boleto tab, any other value the Gerar Remessa tab.
        /// </summary>
        private void BuscaPessoa(string IdPessoa, string Tipo)
        {
            try
            {
                NfSaidaBll nfSaidaBLL = new NfSaidaBll();
                NfSaida nf = new NfSaida();

                nf = nfSaidaBLL.BuscaPessoa(IdPessoa, "tipo_cliente");
                // When no customer matches, the name box is left unchanged, so it can still show
                // the name from an earlier lookup.
                if (nf != null)
                {
                    if (Tipo == "T")
                    { ctl_nome_pessoa.Text = nf.Pessoa; }
                    else { ctl_nome_cliente_remessa.Text = nf.Pessoa; }
                   
                }
            }
            catch (Exception ex)
            {
                // A failing lookup is reported on each keystroke that triggers it, since this runs
                // from TextChanged.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees Enter before the focused control and moves focus
        /// forward, or backward when Shift is held; the control's own KeyDown still runs afterwards
        /// because the event is not marked handled.
        /// </summary>
        private void FrmGerenciadorBoleto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true); }
        }

        /// <summary>
        /// Enter in the final date reruns the Boleto tab search; together with the form handler,
        /// focus also moves on.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { pesquisa(); }
        }
        private void ctl_nome_pessoa_Leave(object sender, EventArgs e)
        { 
         
        }
        /// <summary>
        /// Checks every row of the Boleto tab grid.
        /// </summary>
        private void btnMarcarTodos_Click(object sender, EventArgs e)
        {
            MarcarTodas();
        }

        /// <summary>
        /// Sets the designer check-box column, always at index 0 because it is added before the
        /// data columns; an empty grid is left alone.
        /// </summary>
        private void MarcarTodas()
        {
            try
            {
                if (gridTitulos.RowCount > 0)
                {
                    foreach (DataGridViewRow Linha in gridTitulos.Rows)
                    {
                        Linha.Cells[0].Value = true;
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so any error reaches the click handler and is not shown by
                // this form.
                throw;
            }           

        }

        /// <summary>
        /// Mirror of MarcarTodas that clears every check box on gridTitulos.
        /// </summary>
        private void DemarcarTodas()
        {
            try
            {
                if (gridTitulos.RowCount > 0)
                {
                    foreach (DataGridViewRow Linha in gridTitulos.Rows)
                    {
                        Linha.Cells[0].Value = false;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }   
        }

        /// <summary>
        /// Unchecks every row on the Boleto tab grid.
        /// </summary>
        private void btnDesmarcar_Click(object sender, EventArgs e)
        {
            DemarcarTodas();
        }

        /// <summary>
        /// Processes the selected pending return file only after the user answers Yes; any other
        /// answer does nothing.
        /// </summary>
        private void listArquivos_DoubleClick(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Deseja realmente processar este arquivo? ", "Salvar informações!",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            switch (result)
            {
                case DialogResult.Yes:
                    ProcessarRetorno(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads one return file through UtilBoleto: tipo true takes the selection from
        /// listArquivos in the return folder, tipo false takes it from listBox1 in the baixados
        /// subfolder.
        /// </summary>
        private void ProcessarRetorno(Boolean tipo)
        {
            // Replaced with a new empty list before reading, so nothing collected in an earlier
            // run stays in it.
            UtilBoleto.ListaBaixados = new System.Collections.ArrayList();
            try
            {
                string path = "";
                if (!tipo)
                { path = rmContaBancaria.caminho_retorno + "\\baixados"; }
                else
                { path = rmContaBancaria.caminho_retorno; }

                string arquivo = "";
                // Checked after the path was built, so an unset return path stops here before any
                // file access.
                if (rmContaBancaria.caminho_retorno == "")
                {
                    MessageBox.Show("Caminho de retorno não cadastrado na Conta Bancária!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // A missing payment location in the system parameters also stops processing before
                // the file is read.
                if(POJOS.ConfiguracaoSistema.LocalPagamentoIdBoleto == null)
                {
                    MessageBox.Show("Local de pagamento não cadastrado nos parâmetros do sistema!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // With nothing selected, SelectedItem is null and ToString throws; the catch below
                // turns that into a message.
                if (tipo)
                { arquivo = listArquivos.SelectedItem.ToString(); }
                else
                { arquivo = listBox1.SelectedItem.ToString(); }

                UtilBoleto lUtilBoleto = new UtilBoleto();
                // Follow-up steps run only when LeRetorno reports success.
                if (lUtilBoleto.LeRetorno(path, arquivo, tipo))
                {
                    if (tipo)
                    {
                        // Only a file from the pending folder is moved: copied to PastaBaixados
                        // and, when the copy succeeds, deleted together with Retorno.ini from the
                        // return folder; if the copy fails both files stay and the list is just
                        // reloaded.
                        if (UteisForms.CopiaArquivo(rmContaBancaria.caminho_retorno, PastaBaixados, arquivo))
                        {
                            System.IO.File.Delete(rmContaBancaria.caminho_retorno + "\\" + arquivo);
                            System.IO.File.Delete(rmContaBancaria.caminho_retorno + "\\" + "Retorno.ini");// apaga o Retorno.ini

                        }
                        // Reloaded after the delete so the processed file disappears from the
                        // pending list.
                        CarregaLista();
                    }
                    else
                    {
                        // A file reprocessed from baixados is not moved; only that list is
                        // reloaded.
                        CarregaLista2();
                    }
                    // FormPadrao is set before MenuSistema.menuPrincipal is called with the titles
                    // form name.
                    UteisForms.FormPadrao = "FINANCEIRO";
                    
                    MenuSistema.menuPrincipal("FINANCEIRO.FrmTitulosBaixados", "", "RETAGUARDA");


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


        /// <summary>
        /// Prints boletos for the checked titles on the Boleto tab using the configured account and
        /// mode "I".
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Called before the id list is built, with the same grid that RetornaCondicaoInBoletos
            // then walks.
            UteisForms.FiltarSelecionadosGrade(gridTitulos);
            String loWhere = RetornaCondicaoInBoletos();

            UtilBoleto lUtilBoleto = new UtilBoleto();
            Boolean loResultado =  lUtilBoleto.ImprimeBoleto(ConfiguracaoSistema.ContaBancariaIdBoleto,loWhere,"I");

            if (loResultado)
            {
                MessageBox.Show("Boletos gerados com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Both grids are refreshed because their queries split titles by the
                // boleto_impresso flag.
                pesquisa();
                pesquisaRemessa();

            }
            else { MessageBox.Show("Não foi possível gerar o(s) boleto(s)!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        /// <summary>
        /// Builds a comma-separated id list from the checked rows of gridTitulos: three rows with
        /// ids 10, 20 and 30, all checked, give "10 , 20 , 30".
        /// </summary>
        private String RetornaCondicaoInBoletos()
        {
            String Condicao = "";

            // 1-based row counter compared with RowCount to tell whether the current row is the
            // last one in the grid.
            int Numero = 1;

            foreach (DataGridViewRow Linha in gridTitulos.Rows)
            {
                object lIdpagar = Linha.Cells["conta_pagar_receber_id"].Value;

                // An unchecked box may hold null rather than false, so null is tested before the
                // cast.
                if (Linha.Cells[0].Value != null && ((bool)Linha.Cells[0].Value))
                {
                    // Convert.ToInt32 throws for an id that is not a whole number, before anything
                    // is appended.
                    Int32 lpagar_id = Convert.ToInt32(lIdpagar.ToString());

                    // A separator follows every checked id except one taken from the last row of
                    // the grid.
                    if (Numero < gridTitulos.RowCount)
                    {
                        Condicao = Condicao + lIdpagar.ToString() + " , ";
                    }
                    else
                    {
                        Condicao = Condicao + lIdpagar.ToString();
                    }
                }
                Numero++;

            }

            return Condicao;
        }


        /// <summary>
        /// Same key rules as the Boleto tab name box, but for the remittance customer search.
        /// </summary>
        private void ctl_nome_cliente_remessa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2) { carregaPesquisaPessoaRemessa(); }
            if (e.KeyCode == Keys.Enter && ctl_idCliente_remessa.Text == "") { carregaPesquisaPessoaRemessa(); }
        }
        /// <summary>
        /// Same customer search as carregaPesquisaPessoa, except that it fills the remittance id
        /// box and reruns pesquisaRemessa.
        /// </summary>
        private void carregaPesquisaPessoaRemessa()
        {
            Hashtable ht = new Hashtable();
            ht.Add("Código", "P.pessoa_id");
            ht.Add("Nome", "P.nome_pessoa");
            ht.Add("Razão Social", "P.razao_social");
            ht.Add("CPF|CNPJ", "PD.cpfcnpj");
            ht.Add("IE", "PD.ie");

            List<FormataColunaDataGrid> NColunas = new List<FormataColunaDataGrid>();
            FormataColunaDataGrid NFormataColunaDataGrid = null;

            NFormataColunaDataGrid = new FormataColunaDataGrid();
            NFormataColunaDataGrid.NomeColuna = "Código";
            NFormataColunaDataGrid.TamanhoColuna = "90";
            NFormataColunaDataGrid.FormatoColuna = "";
            NFormataColunaDataGrid.InvisivelColuna = "";
            NFormataColunaDataGrid.TravarColuna = "";
            NFormataColunaDataGrid.AlinharColuna = "X";
            NColunas.Add(NFormataColunaDataGrid);

            NFormataColunaDataGrid = new FormataColunaDataGrid();
            NFormataColunaDataGrid.NomeColuna = "Nome";
            NFormataColunaDataGrid.TamanhoColuna = "300";
            NFormataColunaDataGrid.FormatoColuna = "";
            NFormataColunaDataGrid.InvisivelColuna = "";
            NFormataColunaDataGrid.TravarColuna = "";
            NFormataColunaDataGrid.AlinharColuna = "";
            NColunas.Add(NFormataColunaDataGrid);

            NFormataColunaDataGrid = new FormataColunaDataGrid();
            NFormataColunaDataGrid.NomeColuna = "Razão Social";
            NFormataColunaDataGrid.TamanhoColuna = "300";
            NFormataColunaDataGrid.FormatoColuna = "";
            NFormataColunaDataGrid.InvisivelColuna = "";
            NFormataColunaDataGrid.TravarColuna = "";
            NFormataColunaDataGrid.AlinharColuna = "";
            NColunas.Add(NFormataColunaDataGrid);

            NFormataColunaDataGrid = new FormataColunaDataGrid();
            NFormataColunaDataGrid.NomeColuna = "CPF|CNPJ";
            NFormataColunaDataGrid.TamanhoColuna = "120";
            NFormataColunaDataGrid.FormatoColuna = "";
            NFormataColunaDataGrid.InvisivelColuna = "";
            NFormataColunaDataGrid.TravarColuna = "";
            NFormataColunaDataGrid.AlinharColuna = "";
            NColunas.Add(NFormataColunaDataGrid);

            NFormataColunaDataGrid = new FormataColunaDataGrid();
            NFormataColunaDataGrid.NomeColuna = "ie";
            NFormataColunaDataGrid.TamanhoColuna = "120";
            NFormataColunaDataGrid.FormatoColuna = "";
            NFormataColunaDataGrid.InvisivelColuna = "";
            NFormataColunaDataGrid.TravarColuna = "";
            NFormataColunaDataGrid.AlinharColuna = "";
            NColunas.Add(NFormataColunaDataGrid);


            String consulta = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj, PD.ie " +
                              " FROM pessoa P (NOLOCK)  " +
                               " INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) " +
                            " WHERE tipo_cliente = 'S'  ";
            // Blocks until the search form closes; the chosen code is then read from
            // ConfiguracaoSistema.CodigoSelecionado.
            FORMSPADRAO.FrmPesquisaPadrao pFrmPesquisaLocalEstoque = new FORMSPADRAO.FrmPesquisaPadrao("FrmGerenciadorBoleto", "detalhe", ht, ctl_nome_cliente_remessa.Text, "Código", "pessoa", NColunas, consulta, "Nome", "P.nome_pessoa", 0, "R", "", true);
            pFrmPesquisaLocalEstoque.ShowDialog();
            // Setting the id fires ctl_idCliente_remessa_TextChanged, which fills the remittance
            // name box through BuscaPessoa.
            ctl_idCliente_remessa.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_nome_cliente_remessa.Focus();
            pesquisaRemessa();
        }
        /// <summary>
        /// Digits, comma and backspace only, as for the Boleto tab id box.
        /// </summary>
        private void ctl_idCliente_remessa_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (Char)8) { e.Handled = true; }
        }
        /// <summary>
        /// Warns and clears an id that produced no name, then refreshes the remittance grid in
        /// every case.
        /// </summary>
        private void ctl_idCliente_remessa_Leave(object sender, EventArgs e)
        {
            if (ctl_idCliente_remessa.Text != "" && ctl_nome_cliente_remessa.Text == "")
            { MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error); ctl_idCliente_remessa.Clear(); ctl_idCliente_remessa.Focus(); }

            pesquisaRemessa();
        }
        /// <summary>
        /// Passes an empty Tipo so BuscaPessoa writes into ctl_nome_cliente_remessa instead of the
        /// Boleto tab name box.
        /// </summary>
        private void ctl_idCliente_remessa_TextChanged(object sender, EventArgs e)
        {
            if (ctl_idCliente_remessa.Text != "")
                BuscaPessoa(ctl_idCliente_remessa.Text, "");
            else
                ctl_nome_cliente_remessa.Text = "";
        }

        /// <summary>
        /// Generates a remittance file for the checked titles with mode "R", provided the account's
        /// remittance folder exists.
        /// </summary>
        private void btnGerarRemessa_Click(object sender, EventArgs e)
        {

            // Checked first, so nothing is filtered or generated when the folder is missing; this
            // reads rmContaBancaria, which Load sets only when an account is configured.
            if (!System.IO.Directory.Exists(rmContaBancaria.caminho_remessa))
            {
                MessageBox.Show("Caminho de remessa inválido!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            UteisForms.FiltarSelecionadosGrade(gridGerarRemessa);
            String loWhere = RetornaCondicaoInBoletosRemessa();

            UtilBoleto lUtilBoleto = new UtilBoleto();
            // Uses the account id from the system parameters, the same one Load used to fill
            // rmContaBancaria.
            Boolean loResultado = lUtilBoleto.GerarRemesa(ConfiguracaoSistema.ContaBancariaIdBoleto, loWhere, "R");

            if (loResultado)
            {
                MessageBox.Show("Remessa gerada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Only the remittance grid is refreshed; the sent-remittance list keeps its
                // current query until searched again.
                pesquisaRemessa();

            }
            else { MessageBox.Show("Não foi possível gerar a remessa!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }
        /// <summary>
        /// Same id list construction as RetornaCondicaoInBoletos, over gridGerarRemessa.
        /// </summary>
        private String RetornaCondicaoInBoletosRemessa()
        {
            String Condicao = "";

            int Numero = 1;

            foreach (DataGridViewRow Linha in gridGerarRemessa.Rows)
            {
                object lIdpagar = Linha.Cells["conta_pagar_receber_id"].Value;

                if (Linha.Cells[0].Value != null && ((bool)Linha.Cells[0].Value))
                {
                    Int32 lpagar_id = Convert.ToInt32(lIdpagar.ToString());

                    // The separator rule again compares with the grid's total row count, not with
                    // the number of checked rows.
                    if (Numero < gridGerarRemessa.RowCount)
                    {
                        Condicao = Condicao + lIdpagar.ToString() + " , ";
                    }
                    else
                    {
                        Condicao = Condicao + lIdpagar.ToString();
                    }
                }
                Numero++;

            }

            return Condicao;
        }

        /// <summary>
        /// Enter in the final remittance date reruns the remittance search.
        /// </summary>
        private void txtDataFinalRemessa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { pesquisaRemessa(); }
        }

        private void btnMarcarTodosRemessa_Click(object sender, EventArgs e)
        {
            MarcarTodasRemessa();
        }

        /// <summary>
        /// Checks every row of gridGerarRemessa through the designer check-box column at index 0.
        /// </summary>
        private void MarcarTodasRemessa()
        {
            try
            {
                if (gridGerarRemessa.RowCount > 0)
                {
                    foreach (DataGridViewRow Linha in gridGerarRemessa.Rows)
                    {
                        Linha.Cells[0].Value = true;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Clears every check box on gridGerarRemessa.
        /// </summary>
        private void DemarcarTodasRemessa()
        {
            try
            {
                if (gridGerarRemessa.RowCount > 0)
                {
                    foreach (DataGridViewRow Linha in gridGerarRemessa.Rows)
                    {
                        Linha.Cells[0].Value = false;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void btnDesmarcarTodosRemessa_Click(object sender, EventArgs e)
        {
            DemarcarTodasRemessa();
        }

        private void dbgRemessasBoletos_DoubleClick(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Enter in the final date reruns the sent-remittance search.
        /// </summary>
        private void ctl_data_remessa_enviada_final_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { pesquisaRemessasEnviadas(); }
        }

        /// <summary>
        /// Loads the titles of the remittance on the current row into the lower grid.
        /// </summary>
        private void dbgRemessasEnviadas_DoubleClick(object sender, EventArgs e)
        {
            if (dbgRemessasEnviadas.RowCount > 0)
            {
                // Index 1 is numero_remessa, because the grid has no designer columns and the
                // query selects it second.
                string remessa = dbgRemessasEnviadas.CurrentRow.Cells[1].Value.ToString();
                // An empty number, as a DBNull cell gives, keeps the previously chosen remittance,
                // so the lower grid shows that one again.
                if (remessa != ""){ _numero_remssa = Convert.ToInt32(remessa); }
                pesquisaRemessasEnviadasBoletos();
            }
        }
        /// <summary>
        /// Reprocesses a file from the baixados list without asking for confirmation, unlike the
        /// pending list.
        /// </summary>
        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            ProcessarRetorno(false);
        }
    }
}
