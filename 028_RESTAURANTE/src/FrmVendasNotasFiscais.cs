/*
 * Prints a sales report for a date range on a narrow layout, 47 characters wide. Depending on
 * tipo_rel, the report lists each account with its fees (0), the waiter commission (1) or the
 * guide commission (2). Load adapts the filter controls to the report type and fills the guide
 * combo. The print button checks the dates, builds the SQL with the clauses from retornaFiltro,
 * and loads the rows into LeitorItens. It then resets the shared counters and calls
 * ImprimeRelatorio. The PrintDocument then raises pdRel once per page, and pdRel uses the instance
 * fields as its row cursor and running totals across those calls.
 */
using System;
using System.Collections;
using Microsoft.VisualBasic;
using System.Data;
using System.Data.SqlClient;
using DB;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using UTEIS;
using System.Collections.Generic;
using POJOS;
using DAO;
using FORMSPADRAO;

namespace RESTAURANTE
{
    public partial class FrmVendasNotasFiscais : FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// State shared by successive pdRel calls during one print job; btnAuditoria_Click resets
        /// all of these to zero before printing, and pdRel updates them page by page.
        /// </summary>
        int PaginaAtual = 0;
        int NovaImpressao = 0;
        /// <summary>
        /// Index of the next LeitorItens row to print; it carries over between pages so each page
        /// continues where the previous one stopped, and it is set back to 0 once totals are
        /// printed.
        /// </summary>
        int registro_atual = 0;
        int UltimoItem = 0;
        /// <summary>
        /// Running sum of valor_total over every printed row, shown on the TOTAL line.
        /// </summary>
        decimal TotalGeral = 0;
        /// <summary>
        /// Sum of the per-row commission; it only grows for tipo_rel 1 or 2, because nValorComiss
        /// stays 0 otherwise.
        /// </summary>
        decimal TotalComissao = 0;
        /// <summary>
        /// Fee totals that accumulate only for tipo_rel 0, and each total is printed only when it
        /// ends above zero.
        /// </summary>
        decimal total_valor_gorjeta = 0;
        decimal total_valor_taxa_servico = 0;
        decimal total_taxa_entrega = 0;
        decimal total_valor_couvert = 0;
        /// <summary>
        /// Report type from the constructor: 1 selects waiter commission, 2 selects guide
        /// commission, and any other value gives the plain account listing.
        /// </summary>
        int tipo_rel = 0;
        /// <summary>
        /// Human-readable filter summary printed in the page header, one condition per line
        /// separated by '\n'; the first line holds the dates and retornaFiltro appends the rest.
        /// </summary>
        string Filtro = "";
      
        /// <summary>
        /// Rows returned by the report query; pdRel reads them by position through registro_atual.
        /// </summary>
        DataTable LeitorItens;
        /// <summary>
        /// Replaced by a new instance on every ImprimeRelatorio call, so pdRel is attached to each
        /// document only once.
        /// </summary>
        private System.Drawing.Printing.PrintDocument oPrintDocument = new System.Drawing.Printing.PrintDocument();

        public FrmVendasNotasFiscais(int _tipo_rel)
        {
            // Stored before InitializeComponent; Load, the query builder and pdRel all read it
            // later to decide columns, SQL and titles.
            tipo_rel = _tipo_rel;
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
          
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Clearing the code also raises TextChanged, which blanks the name label through
            // ctl_vendedor_id_TextChanged.
            ctl_vendedor_id.Text = "";
            lblVendedor.Text = "";
        }

        private void FrmVendasNotasFiscais_Load(object sender, EventArgs e)
        {
            // Starts empty so that no name shows until a seller code is entered.
            lblVendedor.Text = "";
            // For waiter commission, the guide controls are hidden; for guide commission, the
            // seller controls are hidden. For any other type, every filter stays visible.
            if (tipo_rel == 1)
            {
                label8.Visible = false;
                ctl_guia_id.Visible = false;
                button9.Visible = false;
                this.Text = "Comissão Garçon";
            }
            else if (tipo_rel == 2)
            {
                label2.Visible = false;
                ctl_vendedor_id.Visible = false;
                lblVendedor.Visible = false;
                button1.Visible = false;
                this.Text = "Comissão Guia";
            }
            
            // Both dates default to the server's current date, so a report printed without changes
            // covers only today.
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
            carregaCombo();
        }

        private void carregaCombo()
        {
            try
            {
                // Reloads the guide list sorted by name, with guia_id as the value and nome as the
                // shown text; any error is shown in a message box and the form stays open.
                ctl_guia_id = UteisForms.carregaCombo(" SELECT guia_id , nome FROM guia  (NOLOCK) order by nome ", ctl_guia_id, "guia_id", "nome");
                // Starts with the selected value -2; when no guia_id matches that value, the combo
                // is left without a selection and retornaFiltro adds no guide condition.
                ctl_guia_id.SelectedValue = -2;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns SQL clauses, each starting with " AND ", to be appended after the WHERE of the
        /// report query. As a side effect it also appends one line per condition to the Filtro
        /// field, so it must run after btnAuditoria_Click has set Filtro to the date line.
        /// </summary>
        private string retornaFiltro()
        {
            string filtro = "";   
            // The guide filter uses the combo's SelectedValue, but only when the combo shows some
            // text.
            if (ctl_guia_id.Text != "")
            {
                filtro = filtro + " AND cm.guia_id = " + ctl_guia_id.SelectedValue.ToString();
                Filtro = Filtro + "Guia: " + ctl_guia_id.Text + "\n";
            }
            if (ctl_vendedor_id.Text != "")
            {
                // The code goes through Convert.ToInt32, so text such as "1,2" (the KeyPress
                // handler lets commas through) throws a FormatException. btnAuditoria_Click
                // catches it and shows it in a message box.
                filtro = filtro + " AND cm.vendedor_id  = " + Convert.ToInt32(ctl_vendedor_id.Text).ToString();
                Filtro = Filtro + "Vendedor : " + lblVendedor.Text + "\n";
            }
            // Exactly one status clause is always added: "Fechadas" keeps accounts with
            // nf_saida_id above zero, and "Abertas" keeps those with nf_saida_id equal to zero.
            if (ctl_status_fechada.Checked)
            {
                filtro += " AND cm.nf_saida_id > 0  ";
                Filtro += "Status : Fechadas \n";
            }
            else
            {
                filtro += " AND cm.nf_saida_id = 0  ";
                Filtro += "Status : Abertas \n";
            }
            
            return filtro;
        }

      
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                // Both dates are validated before anything else; an invalid one stops the print
                // with a message, and the query is not run.
                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Filtro = "";
                // Filtro is rebuilt from scratch on each print, with the date line first;
                // retornaFiltro later adds the guide, seller and status lines, so the header shows
                // at most five lines.
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
                // Dates are formatted as yyyyMMdd with the invariant culture. SQL Server reads
                // this format the same way under any language setting. Example: 05/03/2024 becomes
                // '20240305'.
                string dataInicial = Convert.ToDateTime(ctl_data_inicial.Text).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                string dataFinal = Convert.ToDateTime(ctl_data_final.Text).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                string SqlSelectItens = "";
                // Commission reports read item rows, so each result row is one account and one
                // item seller. Each commission is the sum of quantity × price × rate / 100.
                // Example: 2 × 15.00 at a waiter rate of 10 gives 3.00.
                if (tipo_rel == 1 || tipo_rel == 2)
                {
                    SqlSelectItens = "  SELECT cm.data_movimento, cm.conta_mesa_id , cm.nf_saida_id, cm.nome_mesa , " +
                        " sum(cmi.quantidade*cmi.preco_venda) as subtotal ,  " +
                        " sum(((cmi.quantidade*cmi.preco_venda) * cmi.comissao_garcon)/100) as valor_comissao_garcon, " +
                        " sum(((cmi.quantidade*cmi.preco_venda) * cmi.comissao_guia)/100) as valor_comissao_guia, " +
                        "     cm.valor_total ,  cmi.vendedor_id, P.nome_pessoa, cm.guia_id, G.nome " +
                        " FROM conta_mesa_itens CMI (NOLOCK) " +
                        " INNER JOIN conta_mesa CM(NOLOCK) ON(CM.conta_mesa_id = CMI.conta_mesa_id) " +
                        " LEFT JOIN guia G(NOLOCK) ON(g.guia_id = cm.guia_id) " +
                        " INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = cmi.vendedor_id) " +
                        " WHERE cm.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                        "  AND cast(cm.data_movimento as date) BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";
                }
                else
                {
                    // The plain listing reads one row per account straight from conta_mesa,
                    // including its service fee, cover, discount, tip and delivery fee.
                    SqlSelectItens = "  SELECT cm.data_movimento, cm.conta_mesa_id , cm.nf_saida_id, cm.nome_mesa , cm.subtotal , " +
                       "cm.valor_taxa_servico, cm.valor_couvert," +
                   "       cm.valor_desconto , cm.valor_gorjeta , cm.valor_total ,  cm.vendedor_id, P.nome_pessoa, cm.guia_id, G.nome, cm.taxa_entrega " +
                   " FROM conta_mesa CM (NOLOCK) " +
                   " LEFT JOIN guia G(NOLOCK) ON(g.guia_id = cm.guia_id) " +
                   " INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = cm.vendedor_id) " +
                   " WHERE cm.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                   "  AND cast(cm.data_movimento as date) BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";

                }

                if (tipo_rel == 1 || tipo_rel == 2)
                {
                    // The GROUP BY must list every non-aggregated column in the SELECT above. Any
                    // column added to that SELECT must also be added here.
                    SqlSelectItens = SqlSelectItens + retornaFiltro() + " GROUP BY cm.data_movimento, cm.conta_mesa_id , cm.nf_saida_id, cm.nome_mesa , " +
                               "     cm.valor_total ,  cmi.vendedor_id, P.nome_pessoa, cm.guia_id, G.nome " +
                               " ORDER BY cm.data_movimento , cm.conta_mesa_id";
                    // retornaFiltro writes the seller condition against cm.vendedor_id; this
                    // rewrite makes it test the item's seller instead, to match the grouping. The
                    // string "cmi.vendedor_id" does not contain "cm.vendedor_id", so columns that
                    // already use cmi are left alone.
                    SqlSelectItens = SqlSelectItens.Replace("cm.vendedor_id", "cmi.vendedor_id");
                    
                }
                else
                {
                    SqlSelectItens = SqlSelectItens + retornaFiltro() + " ORDER BY cm.data_movimento , cm.conta_mesa_id";
                }
                // An empty result only shows a warning; nothing is sent to the printer.
                LeitorItens = UteisForms.getDataTable(SqlSelectItens);
                if (LeitorItens.Rows.Count > 0)
                {
                    // Every cursor and total is reset before printing, because pdRel only adds to
                    // them; without this, a second print would start past the last row and carry
                    // the old totals.
                    PaginaAtual = 0;
                    NovaImpressao = 0;
                    registro_atual = 0;
                    UltimoItem = 0;
                    TotalGeral = 0;
                    TotalComissao = 0;
                    total_valor_gorjeta = 0;
                    total_valor_taxa_servico = 0;
                    total_taxa_entrega = 0;
                    total_valor_couvert = 0;
                   
                    ImprimeRelatorio();
                }
                else
                {
                    MessageBox.Show("Não há serem exibidos", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (Exception ex)
            {
                // This catch also receives exceptions from ImprimeRelatorio and retornaFiltro, so
                // query, conversion and printer errors all end up in this message box.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The seller name is looked up on every change of the text, including changes made by the
        /// F2 search; an empty box just clears the label.
        /// </summary>
        private void ctl_vendedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "")
            {
                BuscaVendedor(ctl_vendedor_id.Text);
            }
            else
            {
                lblVendedor.Text = "";
            }
        }
        /// <summary>
        /// A connection is opened for each lookup and closed by the using block. Only people found
        /// by LocalizarRegistroTipoPessoa with the "tipo_vendedor" type are shown; otherwise the
        /// label is blanked.
        /// </summary>
        private void BuscaVendedor(string IdPessoa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDAO dao = new PessoaDAO(conn);
                    Pessoa pessoa = null;

                    // Non-numeric text throws here, and the catch below shows the message; in that
                    // case the label keeps its previous text.
                    pessoa = dao.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), "tipo_vendedor");

                    if (pessoa != null)
                    {
                        lblVendedor.Text = pessoa.nome_pessoa;
                    }
                    else
                    {
                        lblVendedor.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_vendedor_id_KeyDown(object sender, KeyEventArgs e)
        {

            // F2 opens the seller search; other keys are left to the normal text box handling.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVendedor();
            }
        }
        /// <summary>
        /// Opens the standard search form over people marked tipo_vendedor = 'S'. The Hashtable
        /// maps each column caption to its database column, and listaDeColunas sets the width of
        /// each caption in the grid: 90, 130 and 400.
        /// </summary>
        private void carregaPesquisaVendedor()
        {
            Hashtable campos = new Hashtable();
            campos.Add("Código", "pessoa_id");
            campos.Add("Nome", "nome_pessoa");
            campos.Add("Razão Social", "razao_social");

            FormataColunaDataGrid coluna = null;
            List<FormataColunaDataGrid> listaDeColunas = new List<FormataColunaDataGrid>();
            // Cria uma nova Coluna
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Código";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            listaDeColunas.Add(coluna);
            // Cria uma nova Coluna
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Nome";
            coluna.TamanhoColuna = "130";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            listaDeColunas.Add(coluna);
            // Cria uma nova Coluna
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Razão Social";
            coluna.TamanhoColuna = "400";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            listaDeColunas.Add(coluna);

            string SqlSelect = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE tipo_vendedor = 'S' ";
            FrmPesquisaPadrao buscaCodigo = new FrmPesquisaPadrao("FrmVendasNotasFiscais", "detalhe", campos, ctl_vendedor_id.Text, "Nome", "pessoa", listaDeColunas, SqlSelect, "Nome", "nome_pessoa", 0, "R", "", true);
            // ShowDialog blocks until the search closes. The chosen code is then read from
            // ConfiguracaoSistema.CodigoSelecionado, and assigning it raises TextChanged, which
            // fills lblVendedor.
            buscaCodigo.ShowDialog();
            ctl_vendedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_vendedor_id.Focus();

        }

        

        private void ctl_cliente_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaPesquisaCliente();
            }

        }
        /// <summary>
        /// Uses the same search setup as the seller search, but over people marked tipo_cliente =
        /// 'S'. The chosen code is written into the guide combo's text.
        /// </summary>
        private void CarregaPesquisaCliente()
        {
            Hashtable campos = new Hashtable();
            campos.Add("Código", "pessoa_id");
            campos.Add("Nome", "nome_pessoa");
            campos.Add("Razão Social", "razao_social");

            FormataColunaDataGrid coluna = null;
            List<FormataColunaDataGrid> listaDeColunas = new List<FormataColunaDataGrid>();
            // Cria uma nova Coluna
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Código";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            listaDeColunas.Add(coluna);
            // Cria uma nova Coluna
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Nome";
            coluna.TamanhoColuna = "130";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            listaDeColunas.Add(coluna);
            // Cria uma nova Coluna
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Razão Social";
            coluna.TamanhoColuna = "400";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            listaDeColunas.Add(coluna);

            string SqlSelect = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE tipo_cliente = 'S' ";
            FrmPesquisaPadrao buscaCodigo = new FrmPesquisaPadrao("FrmVendasNotasFiscais", "detalhe", campos, ctl_guia_id.Text, "Nome", "pessoa", listaDeColunas, SqlSelect, "Nome", "nome_pessoa", 0, "R", "", true);
            buscaCodigo.ShowDialog();
            ctl_guia_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_guia_id.Focus();

        }

        /// <summary>
        /// Lets through only digits, the comma and Backspace; any other typed character is marked
        /// Handled and never reaches the box.
        /// </summary>
        private void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Permite apenas caracter numérico
            if (!Char.IsDigit(e.KeyChar) && (e.KeyChar != ',') && (e.KeyChar != (char)Keys.Back))
            {
                // Não permite qualquer outros caracteres
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same key filter as the seller box: digits, comma and Backspace pass, and everything else
        /// is swallowed.
        /// </summary>
        private void ctl_cliente_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Permite apenas caracter numérico
            if (!Char.IsDigit(e.KeyChar) && (e.KeyChar != ',') && (e.KeyChar != (char)Keys.Back))
            {
                // Não permite qualquer outros caracteres
                e.Handled = true;
            }

        }

        private void FrmVendasNotasFiscais_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus to the next control in tab order, and Shift+Enter moves it
                // back, since !e.Shift selects the direction.
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the form from any control that passes its keys to this handler.
                Close();
            }
        }
        public void ImprimeRelatorio()
        {
            try
            {
                // With "Escolher Impressora" checked, the user picks a printer and nothing prints
                // unless the dialog returns OK. Otherwise the job goes straight to
                // ConfigFrenteCaixa.ImpressoraPadrao.
                if (ctl_imprimir_arquivo.Checked)
                {
                    oPrintDocument = new System.Drawing.Printing.PrintDocument();
                    PrintDialog oPrintDialog = new PrintDialog();
                    oPrintDialog.Document = oPrintDocument;

                    DialogResult result = oPrintDialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        oPrintDocument.PrintPage += pdRel;
                        // Print() raises PrintPage (pdRel) repeatedly until a call leaves
                        // HasMorePages false; the document is disposed only after that.
                        oPrintDocument.Print();
                        oPrintDocument.Dispose();
                    }
                }
                else {
                    oPrintDocument = new System.Drawing.Printing.PrintDocument();
                   
                    oPrintDocument.PrintPage += pdRel;
                    oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                    oPrintDocument.Print();
                    oPrintDocument.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Rethrown so that btnAuditoria_Click's catch shows the message to the user.
                throw ex;
            }
        }
        /// <summary>
        /// Draws one page per call. qtde_linhas counts the lines drawn on this page, and nLinha is
        /// the vertical position, moving 15 units per line. The page number and the row cursor live
        /// in fields, so each call knows whether it is the first page and which row comes next.
        /// </summary>
        private void pdRel(object sender, PrintPageEventArgs e)
        {
            float nLinha = 0;
            int qtde_linhas = 0;
            float x = (float)5;
            Pen blackPen = new Pen(Color.Black, 1);
            Font prFontBig = null;
            Font prFontMedium = null;
            Font prFont = null;

            prFontBig = new Font("Consolas", 9, FontStyle.Bold);
            Font Fonte13Bold = new Font("Consolas", 13, FontStyle.Bold);
            prFontMedium = new Font("Consolas", 12, FontStyle.Bold);
            Font prFontSmall = new Font("Consolas", 8);
            prFont = new Font("Consolas", 9);
            StringFormat StringFormatRight = new StringFormat();
            StringFormatRight.Alignment = StringAlignment.Far;
            StringFormatRight.LineAlignment = StringAlignment.Far;
            StringFormat StringFormatCenter = new StringFormat();
            StringFormatCenter.Alignment = StringAlignment.Center;
            StringFormatCenter.LineAlignment = StringAlignment.Center;
            qtde_linhas = 0;
            // PaginaAtual is reset only in btnAuditoria_Click, so it counts pages across the whole
            // job; only page 1 gets the company and filter header.
            PaginaAtual++;
            if (PaginaAtual == 1)
            {
                nLinha = 15;
                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, prFontMedium, Brushes.Black, x + 4, nLinha, new StringFormat());
                nLinha += 15;
                qtde_linhas++;
                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                nLinha += 15;
                qtde_linhas++;
                e.Graphics.DrawString(UteisEmpresa.Bairro, prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                nLinha += 15;
                qtde_linhas++;
                e.Graphics.DrawString(UteisEmpresa.Cidade, prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                e.Graphics.DrawString(UteisEmpresa.Telefone, prFont, Brushes.Black, x + 100, nLinha, new StringFormat());
                nLinha += 15;
                qtde_linhas++;
                e.Graphics.DrawString(new string('-', 47), prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                nLinha += 15;
                qtde_linhas++;

                string filtro1 = "";
                string filtro2 = "";
                string filtro3 = "";
                string filtro4 = "";
                string filtro5 = "";
                //============================== Filtro ==========================
                string[] words = Filtro.Split('\n');
                if (words.Length >= 1)
                {
                    filtro1 = words[0].ToString();
                }
                if (words.Length >= 2)
                {
                    filtro2 = words[1].ToString();
                }
                if (words.Length >= 3)
                {
                    filtro3 = words[2].ToString();
                }
                if (words.Length >= 4)
                {
                    filtro4 = words[3].ToString();
                }
                if (words.Length >= 5)
                {
                    filtro5 = words[4].ToString();
                }
                e.Graphics.DrawString(filtro1, prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                nLinha += 15;
                qtde_linhas++;
                if (filtro2 != "")
                {
                    e.Graphics.DrawString(filtro2, prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                    nLinha += 15;
                    qtde_linhas++;
                }
                if (filtro3 != "")
                {
                    e.Graphics.DrawString(filtro3, prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                    nLinha += 15;
                    qtde_linhas++;
                }
                if (filtro4 != "")
                {
                    e.Graphics.DrawString(filtro4, prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                    nLinha += 15;
                    qtde_linhas++;
                }
                if (filtro5 != "")
                {
                    e.Graphics.DrawString(filtro5, prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                    nLinha += 15;
                    qtde_linhas++;
                }
                e.Graphics.DrawString("OPERADOR..... .: " + ConfigFrenteCaixa.IdOperador.ToString() + " - " + ConfigFrenteCaixa.NomeOperador.ToString(), prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                nLinha += 15;
                qtde_linhas++;
                e.Graphics.DrawString(new string('=', 47), prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                nLinha += 15;
                qtde_linhas++;
                string tipo = "RELATORIO DE NOTAS";
                if (tipo_rel == 1)
                {
                    tipo = "COMISSÃO DE GARÇON";
                }
                else if (tipo_rel == 2)
                {
                    tipo = "COMISSÃO DE GUIA";
                }
                // The header has 14 lines with two filter lines (company block 5, filters 2,
                // operator 1, rule 1, title 1, rule 1, two heading rows, rule 1). Each extra
                // filter line adds one.
                e.Graphics.DrawString(" **** " + tipo + " ******", prFontBig, Brushes.Black, x + 10, nLinha, new StringFormat());
                nLinha += 15;
                qtde_linhas++;
                e.Graphics.DrawString(new string('-', 47), prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                nLinha += 15;
                qtde_linhas++;
                e.Graphics.DrawString("Conta", prFontBig, Brushes.Black, x + 4, nLinha, new StringFormat());
                e.Graphics.DrawString("Mesa", prFontBig, Brushes.Black, x + 84, nLinha, new StringFormat());
                e.Graphics.DrawString("Emissão", prFontBig, Brushes.Black, x + 150, nLinha, new StringFormat());
                e.Graphics.DrawString("IdNota", prFontBig, Brushes.Black, x + 230, nLinha, new StringFormat());

                nLinha += 15;
                qtde_linhas++;
                e.Graphics.DrawString("SubTotal", prFontBig, Brushes.Black, x + 4, nLinha, new StringFormat());
                if (tipo_rel == 0)
                {
                    e.Graphics.DrawString("Desconto", prFontBig, Brushes.Black, x + 84, nLinha, new StringFormat());
                    e.Graphics.DrawString("Despesas", prFontBig, Brushes.Black, x + 150, nLinha, new StringFormat());
                }
                else
                {
                    e.Graphics.DrawString("Vl.Com", prFontBig, Brushes.Black, x + 84, nLinha, new StringFormat());
                }
                e.Graphics.DrawString("Total.", prFontBig, Brushes.Black, x + 230, nLinha, new StringFormat());

                nLinha += 15;
                qtde_linhas++;
                e.Graphics.DrawString(new string('-', 47), prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                nLinha += 15;
                qtde_linhas++;
            }
            else
            {
                // Later pages have no header and start their count at 1, and nLinha starts 30
                // units down from the top of the page.
                qtde_linhas++;
            }
            float linesPerPage = 0;
            // Lines per page comes from the printable height divided by the 9-point font height,
            // rounded to the nearest whole number.
            linesPerPage = System.Convert.ToInt32(e.MarginBounds.Height /
                prFont.GetHeight(e.Graphics));
            if (PaginaAtual > 1)
            {
                nLinha += 30;
            }
            int nQtdeMaxLinha = 0;
            // Each record takes two lines, and the check only runs before a record. A page can
            // therefore go one line past linesPerPage; with 60 lines and 14 header lines, page 1
            // holds 23 records and ends at 60.
            while (qtde_linhas < linesPerPage && LeitorItens.Rows.Count > registro_atual)
            {
                nQtdeMaxLinha++;
                string nConta_mesa= LeitorItens.Rows[registro_atual]["conta_mesa_id"].ToString();
                string nMesa      = LeitorItens.Rows[registro_atual]["nome_mesa"].ToString();
                string nIdNota    = LeitorItens.Rows[registro_atual]["nf_saida_id"].ToString();
                string nDataEmi  = LeitorItens.Rows[registro_atual]["data_movimento"].ToString();
                // Values are converted through their text forms, so a database null, which gives
                // an empty string, makes this Convert.ToDecimal throw and ends the print.
                decimal nSubtotal  = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["subtotal"].ToString());
                
                decimal nValorComiss  = 0;
                decimal nValorDesco = 0;
                decimal nValorDespesa = 0;
                // The commission column depends on the report type. In the plain listing,
                // "Despesas" is the sum of tip, service fee, delivery fee and cover, and each of
                // these also feeds its own grand total.
                if (tipo_rel == 1)
                {
                    nValorComiss = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["valor_comissao_garcon"].ToString());
                }
                else if (tipo_rel == 2)
                {
                    nValorComiss = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["valor_comissao_guia"].ToString());
                }
                else
                {
                    decimal nValorGorjeta = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["valor_gorjeta"].ToString());
                    decimal nValorTaxaServico = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["valor_taxa_servico"].ToString());
                    decimal nValorTaxaEntrega = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["taxa_entrega"].ToString());
                    decimal nValorCouvert = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["valor_couvert"].ToString());
                    nValorDespesa = nValorGorjeta + nValorTaxaServico + nValorTaxaEntrega + nValorCouvert;
                    total_valor_gorjeta += nValorGorjeta;
                    total_valor_taxa_servico += nValorTaxaServico;
                    total_taxa_entrega += nValorTaxaEntrega;
                    total_valor_couvert += nValorCouvert;
                }
                decimal nValorTotal = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["valor_total"].ToString());

                e.Graphics.DrawString(nConta_mesa.ToString(), prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                e.Graphics.DrawString(nMesa, prFont, Brushes.Black, x + 84, nLinha, new StringFormat());
                // Only the first ten characters of the date's text are printed, leaving out the
                // time part.
                e.Graphics.DrawString(nDataEmi.Substring(0, 10), prFont, Brushes.Black, x + 150, nLinha, new StringFormat());
                e.Graphics.DrawString(nIdNota, prFont, Brushes.Black, x + 230, nLinha, new StringFormat());

                nLinha += 15;
                qtde_linhas++;
                e.Graphics.DrawString(nSubtotal.ToString("###,##0.00"), prFontBig, Brushes.Black, x + 4, nLinha, new StringFormat());
                if (tipo_rel != 0)
                {
                    e.Graphics.DrawString(nValorComiss.ToString("###,##0.00"), prFontBig, Brushes.Black, x + 84, nLinha, new StringFormat());
                }
                else
                {
                    e.Graphics.DrawString(nValorDesco.ToString("###,##0.00"), prFontBig, Brushes.Black, x + 84, nLinha, new StringFormat());
                    // This column uses "#,##0.00" while the others use "###,##0.00"; both print
                    // the same digits, e.g. 1234.5 becomes 1,234.50.
                    e.Graphics.DrawString(nValorDespesa.ToString("#,##0.00"), prFontBig, Brushes.Black, x + 150, nLinha, new StringFormat());
                }
                e.Graphics.DrawString(nValorTotal.ToString("###,##0.00"), prFontBig, Brushes.Black, x + 230, nLinha, new StringFormat());
                nLinha += 15;
                qtde_linhas++;
                // Grand totals grow only as rows are actually drawn, so the totals printed at the
                // end cover every row exactly once.
                TotalGeral += nValorTotal;
                TotalComissao += nValorComiss;
                UltimoItem++;
                registro_atual++;
            }
            // The totals need at least two more lines. If they do not fit, another page is
            // requested even when no rows remain; that page then draws no rows and prints only the
            // totals. Example: 60 lines, page at 60, so 62 > 60 means one more page.
            if (qtde_linhas + 2 > linesPerPage)
            {
                e.HasMorePages = true;
                return;
            }
            else
            {

                // NovaImpressao is set to 0 in btnAuditoria_Click, so this block runs on the last
                // page. It resets the row cursor and prints the closing totals.
                if (NovaImpressao == 0)
                {
                    registro_atual = 0;
                    e.Graphics.DrawString(new string('-', 47), prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                    nLinha += 15;
                    qtde_linhas++;
                    e.Graphics.DrawString("TOTAL R$: ", prFontBig, Brushes.Black, x + 4, nLinha, new StringFormat());
                    // The commission total appears only for reports 1 and 2; the general total is
                    // drawn at x+190 on the same line.
                    if (tipo_rel != 0)
                    {
                        e.Graphics.DrawString(TotalComissao.ToString("###,##0.00"), prFontBig, Brushes.Black, x + 84, nLinha, new StringFormat());
                    }
                    e.Graphics.DrawString(TotalGeral.ToString("###,##0.00"), prFontBig, Brushes.Black, x + 190, nLinha, new StringFormat());
                    nLinha += 15;
                    qtde_linhas++;
                    e.Graphics.DrawString(new string('-', 47), prFont, Brushes.Black, x + 4, nLinha, new StringFormat());
                    nLinha += 15;
                    qtde_linhas++;
                    // Each fee total prints only when above zero, and these totals grow only in
                    // the plain listing, so commission reports end after the TOTAL line.
                    if (total_valor_gorjeta > 0)
                    {
                        e.Graphics.DrawString("TOTAL GORJETA R$: ", prFontBig, Brushes.Black, x + 4, nLinha, new StringFormat());
                        e.Graphics.DrawString(total_valor_gorjeta.ToString("###,##0.00"), prFontBig, Brushes.Black, x + 190, nLinha, new StringFormat());
                        nLinha += 15;
                        qtde_linhas++;
                    }
                    if (total_valor_taxa_servico > 0)
                    {
                        e.Graphics.DrawString("TOTAL TX SERV. R$: ", prFontBig, Brushes.Black, x + 4, nLinha, new StringFormat());
                        e.Graphics.DrawString(total_valor_taxa_servico.ToString("###,##0.00"), prFontBig, Brushes.Black, x + 190, nLinha, new StringFormat());
                        nLinha += 15;
                        qtde_linhas++;
                    }
                    if (total_taxa_entrega > 0)
                    {
                        e.Graphics.DrawString("TOTAL TX ENTREGA R$: ", prFontBig, Brushes.Black, x + 4, nLinha, new StringFormat());
                        e.Graphics.DrawString(total_taxa_entrega.ToString("###,##0.00"), prFontBig, Brushes.Black, x + 190, nLinha, new StringFormat());
                        nLinha += 15;
                        qtde_linhas++;
                    }
                    if (total_valor_couvert > 0)
                    {
                        e.Graphics.DrawString("TOTAL COUVERT R$: ", prFontBig, Brushes.Black, x + 4, nLinha, new StringFormat());
                        e.Graphics.DrawString(total_valor_couvert.ToString("###,##0.00"), prFontBig, Brushes.Black, x + 190, nLinha, new StringFormat());
                        nLinha += 15;
                        qtde_linhas++;
                    }
                    // Clearing HasMorePages ends the job, so Print() returns in ImprimeRelatorio.
                    e.HasMorePages = false;
                    UltimoItem = 0;
                }
            }
        }

        private void button7_Click(object sender, EventArgs e)
        {

        }

        private void button6_Click(object sender, EventArgs e)
        {

        }

        private void button5_Click(object sender, EventArgs e)
        {
          
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // Clearing the selection empties the combo text, so retornaFiltro adds no guide
            // condition on the next print.
            ctl_guia_id.SelectedIndex = -1;
        }

       
    }

}
