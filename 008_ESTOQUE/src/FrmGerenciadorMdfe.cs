/*
 * A Windows Forms screen that lists manifest (MDF-e) records from the database and runs their life
 * cycle against the SEFAZ web services through the ACBrLib MDFe library: transmission, status and
 * key queries, cancellation, closure, printing, XML export and recovery, and number voiding.
 * pesquisa builds a filtered SQL query whose column order fixes the grid's cell indexes, and the
 * cancel, close and XML-view handlers read those cells by position. Transmission runs
 * btnTransmitirNfe_Click → GeraMdfe → the Gera* helpers, which all write sections into the shared
 * vendaIni field, → EnviarMDFe, which loads that INI into the shared ACBrMDFe instance, signs,
 * sends and stores the answer through the Atualiza* methods. Each SEFAZ call first clears the
 * library list, parses the reply text as INI and shows CStat and XMotivo; the instance is disposed
 * when the form closes.
 */
using System;
using System.Windows.Forms;
using POJOS;
using DAO;
using DB;
using UTEIS;
using System.Collections.Generic;
using System.Data.SqlClient;
using ACBrLib.MDFe;
using ACBrConfig;
using ACBrLib.Core;
using System.IO;
using MaskedNumber;

namespace ESTOQUE
{
    /// <summary>
    /// One ACBrMDFe instance lives for the whole life of the form. Most buttons act on the rows
    /// whose checkbox in column 0 is ticked, while cancel, close, detail and XML viewing act on the
    /// grid's current row.
    /// </summary>
    public class FrmGerenciadorMdfe : Form
    {
        /// <summary>
        /// Counts non-empty XML texts written by AtualizaManifestoXmlAutorizado. RecuperarXML
        /// zeroes it before a run and reports it afterwards, so the reported figure covers only
        /// that run, though a successful transmission also adds to it.
        /// </summary>
        public int tRecuperados { get; private set; } = 0;
        /// <summary>
        /// Public static filters shared by every instance of the form. pesquisa adds them as nMDF
        /// and serie conditions when they are non-empty and blanks both after a successful load, so
        /// a value set before the form opens filters only the first listing.
        /// </summary>
        public static string NumeroNota = "";
        public static string SerieNota = "";
        /// <summary>
        /// INI document assembled for a single transmission. GeraMdfe replaces it with a fresh
        /// instance before filling it, so sections left from a manifest sent earlier in the same
        /// loop cannot carry over; every Gera* helper adds its sections here.
        /// </summary>
        private ACBrIniFile vendaIni = new ACBrIniFile();
        /// <summary>
        /// Set by carregaCancelamento from the current row's xml_retorno cell and passed to
        /// CancelaMDFe by btnCancelar_Click.
        /// </summary>
        string xmlAutorizado_cancelamento = "";
        /// <summary>
        /// These paths sit in the executable's folder. ArquivoMdfeSai is deleted by
        /// btnInutilizarCte_Click before voiding, while Inutilizar writes its command to a path
        /// taken from the system settings instead.
        /// </summary>
        readonly string Caminho = Application.StartupPath + "\\" + "arquivoMDFe.ini";
        readonly string ArquivoMdfeEnt = Application.StartupPath + "\\" + "ent.txt";
        readonly string ArquivoMdfeSai = Application.StartupPath + "\\" + "sai.txt";
        readonly Pessoa rmContratante = new Pessoa();
        /// <summary>
        /// DadosVeiculo overwrites this with the vehicle it loads, and GeraVeiculo reads it right
        /// after, so the two must run in that order for each vehicle row.
        /// </summary>
        Veiculo rmVeiculo = new Veiculo();
        /// <summary>
        /// Text log deleted at the start of the XML export and of the pending-closure query; the
        /// export appends a line for every authorized row that has no XML and opens the log when at
        /// least one was found.
        /// </summary>
        readonly string LogErros = Application.StartupPath + "\\" + "MDFe_Pendente.txt";
        /// <summary>
        /// Reused by validaNumeracao to hold each lookup; a non-null result means that series and
        /// number already exist for the company.
        /// </summary>
        NfSaidaManifestoDocumento rmNfSaidaManifestoDocumento = new NfSaidaManifestoDocumento();
        /// <summary>
        /// Rebuilt by validaNumeracao on each call and shown by validaDados when the duplicate
        /// check fails.
        /// </summary>
        string Mensagem = "";
        /// <summary>
        /// Stream and writer used only by Inutilizar while it writes the command file.
        /// </summary>
        FileStream fs;
        StreamWriter writer;
        /// <summary>
        /// Created in the constructor and shared by every SEFAZ call of the form;
        /// FrmGerenciadorMdfe_FormClosing disposes it and sets it to null.
        /// </summary>
        private ACBrMDFe ACBrMDFe;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Controls are built first, so the grid and its checkbox column exist before anything
        /// runs; the library instance is then created with two empty strings as its arguments.
        /// </summary>
        public FrmGerenciadorMdfe()
        {
            InitializeComponent();
            ACBrMDFe = new ACBrMDFe("", "");

        }

        /// <summary>
        /// Both date boxes start at today, so the first listing covers today's records. The voiding
        /// series and reason come from company and system settings. txtAno takes the two characters
        /// at offset 8 of the server date text; with a dd/MM/yyyy layout these are the last two
        /// year digits, matching the box's MaxLength of 2. pesquisa then runs with the designer
        /// default filter, Em Digitação.
        /// </summary>
        private void FrmGerenciadorMdfe_Load(object sender, EventArgs e)
        {
            txtDataInicial.Text = System.DateTime.Now.Date.ToString();
            txtDataFinal.Text = System.DateTime.Now.Date.ToString();
            txtSerie.Text = UteisEmpresa.serie_mdfe;
            txtAno.Text = UteisForms.DataServidor().ToString().Substring(8, 2);
            txtMotivoInutilizacao.Text = POJOS.ConfiguracaoSistema.MotivoInutilizacaoNFCE;
            pesquisa();
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// O'Neil becomes O''Neil, and null becomes an empty string.
        /// </summary>
        private static string TextoSql(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }
        /// <summary>
        /// Returns the number's text when the value parses as a long and the word NULL otherwise.
        /// For example "42" stays "42" while "4a" gives "NULL"; a condition such as F.nMDF = NULL
        /// matches no row, so bad input empties the list instead of breaking the SQL text.
        /// </summary>
        private static string NumeroSql(string valor)
        {
            long numero;
            return long.TryParse(valor, out numero) ? numero.ToString() : "NULL";
        }
        /// <summary>
        /// Builds one SELECT whose conditions are joined with AND, binds the result to the grid,
        /// then formats columns and refreshes count and total. The column order matters: the
        /// designer checkbox column stays at index 0 and the query columns follow, so id is cell 1,
        /// chave_mdfe 7, xml_retorno 8, status_sefaz 9, xml_cancelamento 10 and protocolo_sefaz 11.
        /// carregaCancelamento, carregaEncerramento and the XML menu items read those indexes, so
        /// reordering or adding columns here shifts what they read.
        /// </summary>
        private void pesquisa()
        {
            string swhere = "";
            // The inner join lists only manifests that have a row in
            // nf_saida_manifesto_documento_xml. The company restriction and the emission date
            // range are applied on every search.
            swhere = " SELECT F.nf_saida_manifesto_documento_id ," +
                      "       F.nMDF , " +
                      "       F.modelo ," +
                      "       F.serie  , " +
                      "       F.vCarga , " +
                      "       F.dhEmi , F.chave_mdfe ,  X.xml_retorno  ," +
                      "   F.status_sefaz , x.xml_cancelamento , F.protocolo_sefaz" +
                      " FROM nf_saida_manifesto_documento F (NOLOCK) " +
                      " INNER JOIN nf_saida_manifesto_documento_xml X(NOLOCK) ON(X.nf_saida_manifesto_documento_id = F.nf_saida_manifesto_documento_id) " +

                      "  WHERE  F.empresa_id = " + UteisEmpresa.IdEmpresa + "  " +
                      "  AND  F.dhEmi BETWEEN '" + TextoSql(txtDataInicial.Text) + "' AND '" + TextoSql(txtDataFinal.Text) + "'";
            // The status radio buttons share groupBox2, so at most one of these status clauses is
            // active at a time; the designer checks txtDigitacao first, which selects status 0 or
            // 1.
            if (txtAutorizadas.Checked)
            {
                swhere += "  AND F.status_sefaz = 100 ";
            }
            if (ctl_notas_sem_xml.Checked)
            {
                // Keeps status 100 rows whose stored response XML is the empty string;
                // btn_recuperar_xml_Click insists on this filter being chosen before recovering.
                swhere += "  AND F.status_sefaz = 100 and X.xml_retorno = '' ";
            }
            if (txtOutras.Checked)
            {
                swhere += " AND F.status_sefaz NOT IN  (1,100,101) ";
            }
            if (txtDigitacao.Checked)
            {
                swhere += " AND F.status_sefaz IN  (0,1) ";
            }
            if (txtCanceladas.Checked)
            {
                swhere += " AND F.status_sefaz IN  (101) ";
            }
            // Both static filters and the number and id boxes pass through NumeroSql. If
            // NumeroNota and txtNumNota are both filled, both nMDF conditions are added and both
            // must hold.
            if(NumeroNota!="")
            {
                swhere = swhere + " AND  F.nMDF   = " + NumeroSql(NumeroNota);
            }
            if (SerieNota != "")
            {
                swhere = swhere + " AND  F.serie   = " + NumeroSql(SerieNota);
            }
               if (txtNumNota.Text != "")
            {
                swhere = swhere + " AND  F.nMDF   = " + NumeroSql(txtNumNota.Text);
            }
            // The key text is quoted through TextoSql, so a key pasted with a quote inside still
            // yields valid SQL.
            if (ctl_chavenfe.Text != "")
            {
                swhere = swhere + " AND F.chave_mdfe  = '" + TextoSql(ctl_chavenfe.Text) + "'" ;
            }
            if (ctl_idNota.Text != "")
            {
                swhere = swhere + " AND F.nf_saida_manifesto_documento_id  = " + NumeroSql(ctl_idNota.Text);
            }
            // Applied only when both boxes hold times that UteisForms.IsTime accepts. The
            // comparison is textual: the cast gives "HH:mm:ss" while the boxes hold "HH:mm", so
            // with a range ending at "11:30" a record stamped "11:30:00" sorts after "11:30" and
            // is left out.
            if (UteisForms.IsTime(ctl_hora_inicial.Text) && UteisForms.IsTime(ctl_hora_final.Text))
            {
                swhere = swhere + " AND cast(cast(F.data_cadastro as time) as varchar(8)) between '" + TextoSql(ctl_hora_inicial.Text) + "' and '" + TextoSql(ctl_hora_final.Text) + "'";
            }
            // Newest records first, ordered by id.
            swhere += "   ORDER BY F.nf_saida_manifesto_documento_id DESC ";
            try
            {
                // Any failure in the query, the formatting or the totals lands in the catch before
                // NumeroNota and SerieNota are cleared, so those filters apply again on the next
                // search.
                gridMdfe.DataSource = UteisForms.getDataTable(swhere);
                formataMdfe();
                lblQuatidade.Text = gridMdfe.RowCount.ToString();
                lblTotalNf.Text = TotalNf().ToString("#,###,##0.00");
                NumeroNota = "";
                SerieNota = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sums vCarga over every grid row, ticked or not; for example 1500.25 and 499.75 give
        /// 2000.00, which pesquisa shows with two decimals and group separators of the current
        /// culture.
        /// </summary>
        private Decimal TotalNf()
        {
            decimal Total;
            Total = 0;
            foreach (DataGridViewRow row in gridMdfe.Rows)
            {
                object vt = row.Cells["vCarga"].Value;
                Total = Total + Convert.ToDecimal(vt);
            }
            return Total;
        }
        /// <summary>
        /// Builds one formatting entry per grid column in grid order, the checkbox column first and
        /// then the eleven query columns, and hands the list to UteisForms.formataGrade1. The last
        /// four entries carry "x" in InvisivelColuna; the handlers still read those cells by index.
        /// If the SELECT in pesquisa gains or loses a column, this list has to change with it.
        /// </summary>
        private void formataMdfe()
        {
            FormataColunaDataGrid dt = null;
            List<FormataColunaDataGrid> a = new List<FormataColunaDataGrid>();
            a.Clear();
            dt = new FormataColunaDataGrid();
            dt.NomeColuna = "X";
            dt.TamanhoColuna = "30";
            dt.FormatoColuna = "";
            dt.InvisivelColuna = "";
            dt.TravarColuna = "";
            dt.AlinharColuna = "";
            a.Add(dt);

            dt = new FormataColunaDataGrid();
            dt.NomeColuna = "Código";
            dt.TamanhoColuna = "100";
            dt.FormatoColuna = "";
            dt.InvisivelColuna = "";
            dt.TravarColuna = "x";
            dt.AlinharColuna = "";
            a.Add(dt);

            dt = new FormataColunaDataGrid();
            dt.NomeColuna = "Nº Nota";
            dt.TamanhoColuna = "70";
            dt.FormatoColuna = "";
            dt.InvisivelColuna = "";
            dt.TravarColuna = "x";
            dt.AlinharColuna = "";
            a.Add(dt);

            dt = new FormataColunaDataGrid();
            dt.NomeColuna = "Modelo";
            dt.TamanhoColuna = "60";
            dt.FormatoColuna = "";
            dt.InvisivelColuna = "";
            dt.TravarColuna = "x";
            dt.AlinharColuna = "";
            a.Add(dt);

            dt = new FormataColunaDataGrid();
            dt.NomeColuna = "Série";
            dt.TamanhoColuna = "70";
            dt.FormatoColuna = "";
            dt.InvisivelColuna = "";
            dt.TravarColuna = "x";
            dt.AlinharColuna = "x";
            a.Add(dt);

            dt = new FormataColunaDataGrid();
            dt.NomeColuna = "Total";
            dt.TamanhoColuna = "80";
            dt.FormatoColuna = "N2";
            dt.InvisivelColuna = "";
            dt.TravarColuna = "x";
            dt.AlinharColuna = "";
            a.Add(dt);

            dt = new FormataColunaDataGrid();
            dt.NomeColuna = "Data Emissão";
            dt.TamanhoColuna = "120";
            dt.FormatoColuna = "";
            dt.InvisivelColuna = "";
            dt.TravarColuna = "x";
            dt.AlinharColuna = "";
            a.Add(dt);

            dt = new FormataColunaDataGrid();
            dt.NomeColuna = "Chave";
            dt.TamanhoColuna = "400";
            dt.FormatoColuna = "";
            dt.InvisivelColuna = "";
            dt.TravarColuna = "x";
            dt.AlinharColuna = "";
            a.Add(dt);

            dt = new FormataColunaDataGrid();
            dt.NomeColuna = "XML Retorno";
            dt.TamanhoColuna = "100";
            dt.FormatoColuna = "";
            dt.InvisivelColuna = "x";
            dt.TravarColuna = "x";
            dt.AlinharColuna = "";
            a.Add(dt);

            dt = new FormataColunaDataGrid();
            dt.NomeColuna = "Status Sefaz";
            dt.TamanhoColuna = "100";
            dt.FormatoColuna = "";
            dt.InvisivelColuna = "x";
            dt.TravarColuna = "x";
            dt.AlinharColuna = "";
            a.Add(dt);

            dt = new FormataColunaDataGrid();
            dt.NomeColuna = "XML Cancelamento";
            dt.TamanhoColuna = "100";
            dt.FormatoColuna = "";
            dt.InvisivelColuna = "x";
            dt.TravarColuna = "x";
            dt.AlinharColuna = "";
            a.Add(dt);

            dt = new FormataColunaDataGrid();
            dt.NomeColuna = "Protocolo";
            dt.TamanhoColuna = "100";
            dt.FormatoColuna = "";
            dt.InvisivelColuna = "x";
            dt.TravarColuna = "x";
            dt.AlinharColuna = "";
            a.Add(dt);
            UteisForms.formataGrade1(gridMdfe, a);


        }

        /// <summary>
        /// Generates and sends each ticked row one at a time, passing its id and nMDF, then reloads
        /// the grid so the new status and key appear. The null check skips rows whose checkbox was
        /// never touched.
        /// </summary>
        private void btnTransmitirNfe_Click(object sender, EventArgs e)
        {
            if(gridMdfe.RowCount>0)
            {
                foreach (DataGridViewRow row in gridMdfe.Rows)
                {
                    if (row.Cells[0].Value != null && Convert.ToBoolean(row.Cells[0].Value) == true)
                    {
                        // Read by column name, so these two values do not depend on the column
                        // order.
                        object IdManifesto = row.Cells["nf_saida_manifesto_documento_id"].Value;
                        object nMDF = row.Cells["nMDF"].Value;
                        GeraMdfe(Convert.ToInt32(IdManifesto.ToString()), nMDF.ToString());
                    }
                }
            }
            pesquisa();
        }

        /// <summary>
        /// Deletes the file only if it exists; a failure is shown in a message box instead of being
        /// thrown.
        /// </summary>
        private void ApagaArquivoSaida(string ArquivoSai)
        {
            try
            {
                if (File.Exists(ArquivoSai))
                {
                    File.Delete(ArquivoSai);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Loads one vehicle into rmVeiculo through its own connection; if the lookup throws, the
        /// message is shown and rmVeiculo keeps whatever it held before.
        /// </summary>
        private void DadosVeiculo(int IdVeiculo)
        {
            try
            {
                ConexaoSql c = new ConexaoSql();
                using (SqlConnection cn = c.Open())
                {
                    VeiculoDAO v = new VeiculoDAO(cn);
                    rmVeiculo = v.LocalizarRegistro(IdVeiculo);
                }
                c.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Writes one section per contractor, numbered from 001: the first record goes to
        /// infContratante001, the second to infContratante002, each with key CNPJCPF. Like the
        /// other Gera* helpers it opens its own connection and catches its own errors, so GeraMdfe
        /// goes on with this section missing if the lookup fails.
        /// </summary>
        private void GeraContratantes(int IdManifesto)
        {
            try
            {
                ConexaoSql c = new ConexaoSql();
                using (SqlConnection cn = c.Open())
                {
                    NfSaidaManifestoDocumentoContratanteDAO d = new NfSaidaManifestoDocumentoContratanteDAO(cn);
                    int a = 1;
                    string Section = "";
                    foreach (NfSaidaManifestoDocumentoContratante nf in d.ListaContratantes(IdManifesto))
                    {
                        Section = "infContratante" + a.ToString().PadLeft(3, '0');
                        vendaIni[Section]["CNPJCPF"] = nf.cpf_cnpj;
                        a++;
                    }
                }
                c.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Called only when the start and end UF differ. Each route row becomes perc001, perc002
        /// and so on with its UFPer, in the order the DAO returns them.
        /// </summary>
        private void GeraPercurso(int IdManifesto)
        {
            try
            {
                ConexaoSql c = new ConexaoSql();
                using (SqlConnection cn = c.Open())
                {
                    NfSaidaManifestoDocumentoPercursoDAO d = new NfSaidaManifestoDocumentoPercursoDAO(cn);
                    int a = 1;
                    string Section = "";
                    foreach (NfSaidaManifestoDocumentoPercurso nf in d.TodosRegistros(" WHERE nf_saida_manifesto_documento_id = " + IdManifesto.ToString()))
                    {
                        Section = "perc" + a.ToString().PadLeft(3, '0');
                        vendaIni[Section]["UFPer"] = nf.UFPer;
                        a++;
                    }
                }
                c.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GeraCarregamento(int IdManifesto)
        {
            try
            {
                ConexaoSql c = new ConexaoSql();
                using (SqlConnection cn = c.Open())
                {
                    NfSaidaManifestoDocumentoCarregamentoDAO d = new NfSaidaManifestoDocumentoCarregamentoDAO(cn);
                    int a = 1;
                    string Section = "";
                    foreach (NfSaidaManifestoDocumentoCarregamento nf in d.TodosRegistros(" WHERE CAR.nf_saida_manifesto_documento_id = " + IdManifesto.ToString()))
                    {
                        Section = "CARR" + a.ToString().PadLeft(3, '0');
                        vendaIni[Section]["cMunCarrega"] = nf.cMunCarrega;
                        vendaIni[Section]["xMunCarrega"] = nf.xMunCarrega;
                        vendaIni[Section]["dhIniViagem"] = UteisForms.formataData(nf.dhIniViagem.ToString());
                        a++;
                    }
                }
                c.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Writes DESC001, DESC002 and so on with the unloading municipality's code and name, one
        /// section per unloading row.
        /// </summary>
        private void GeraDescarregamento(int IdManifesto)
        {
            try
            {
                ConexaoSql c = new ConexaoSql();
                using (SqlConnection cn = c.Open())
                {
                    NfSaidaManifestoDocumentoDescarregamentoDAO d = new NfSaidaManifestoDocumentoDescarregamentoDAO(cn);
                    int a = 1;
                    string Section = "";
                    foreach (NfSaidaManifestoDocumentoDescarregamento nf in d.TodosRegistros(" WHERE nf_saida_manifesto_documento_id = " + IdManifesto.ToString()))
                    {
                        Section = "DESC" + a.ToString().PadLeft(3, '0');
                        vendaIni[Section]["cMunDescarga"] = nf.cMunDescarga;
                        vendaIni[Section]["xMunDescarga"] = nf.xMunDescarga;
                        a++;
                    }
                }
                c.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Every row writes into the same infLocalCarrega section, so with several loading places
        /// the CEP of the last row returned is the one kept; the counter does not take part in the
        /// section name.
        /// </summary>
        private void GeraCepCarregamento(int IdManifesto)
        {
            try
            {
                ConexaoSql c = new ConexaoSql();
                using (SqlConnection cn = c.Open())
                {
                    NfSaidaManifestoDocumentoCarregamentoDAO d = new NfSaidaManifestoDocumentoCarregamentoDAO(cn);
                    int a = 1;
                    string Section = "";
                    foreach (NfSaidaManifestoDocumentoCarregamento nf in d.TodosRegistros(" WHERE nf_saida_manifesto_documento_id = " + IdManifesto.ToString()))
                    {
                        Section = "infLocalCarrega";
                        vendaIni[Section]["CEP"] = nf.cep;
                        a++;
                    }
                }
                c.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same pattern as GeraCepCarregamento for infLocalDescarrega: the CEP of the last
        /// unloading row returned is the one kept.
        /// </summary>
        private void GeraCepDescarregamento(int IdManifesto)
        {
            try
            {
                ConexaoSql c = new ConexaoSql();
                using (SqlConnection cn = c.Open())
                {
                    NfSaidaManifestoDocumentoDescarregamentoDAO d = new NfSaidaManifestoDocumentoDescarregamentoDAO(cn);
                    int a = 1;
                    string Section = "";
                    foreach (NfSaidaManifestoDocumentoDescarregamento nf in d.TodosRegistros(" WHERE nf_saida_manifesto_documento_id = " + IdManifesto.ToString()))
                    {
                        Section = "infLocalDescarrega";
                        vendaIni[Section]["CEP"] = nf.cep;
                        a++;
                    }
                }
                c.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Writes moto001, moto002 and so on with each driver's xNome and CPF; the condition uses
        /// the alias M, which has to match the DAO's query.
        /// </summary>
        private void GeraMotorista(int IdManifesto)
        {
            try
            {
                ConexaoSql c = new ConexaoSql();
                using (SqlConnection cn = c.Open())
                {
                    NfSaidaManifestoDocumentoMotoristaDAO d = new NfSaidaManifestoDocumentoMotoristaDAO(cn);
                    int a = 1;
                    string Section = "";
                    foreach (NfSaidaManifestoDocumentoMotorista nf in d.TodosRegistros(" WHERE M.nf_saida_manifesto_documento_id = " + IdManifesto.ToString()))
                    {
                        Section = "moto" + a.ToString().PadLeft(3, '0');
                        vendaIni[Section]["xNome"] = nf.nome;
                        vendaIni[Section]["CPF"] = nf.cpf;
                        a++;
                    }
                }
                c.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// For each vehicle row, loads the vehicle through DadosVeiculo and, only when the id is
        /// positive and tipo_veiculo is 1, fills veicTracao from rmVeiculo plus the RNTRC from
        /// system settings, writing the owner fields empty. All matching rows share veicTracao, so
        /// the last matching row wins; rows with other tipo values add nothing.
        /// </summary>
        private void GeraVeiculo(int IdManifesto)
        {
            try
            {
                ConexaoSql c = new ConexaoSql();
                using (SqlConnection cn = c.Open())
                {
                    NfSaidaManifestoDocumentoVeiculoDAO d = new NfSaidaManifestoDocumentoVeiculoDAO(cn);
                    int a = 1;
                    foreach (NfSaidaManifestoDocumentoVeiculo nf in d.TodosRegistros(" WHERE nf_saida_manifesto_documento_id = " + IdManifesto.ToString()))
                    {
                        DadosVeiculo(nf.veiculo_id);
                        if (nf.veiculo_id > 0 && nf.tipo_veiculo == 1)
                        {
                            vendaIni["veicTracao"]["cint"] = "TRACAO";
                            vendaIni["veicTracao"]["placa"] = rmVeiculo.placa;
                            vendaIni["veicTracao"]["RENAVAM"] = rmVeiculo.renavam;
                            vendaIni["veicTracao"]["tara"] = rmVeiculo.tara.ToString();
                            vendaIni["veicTracao"]["capKG"] = "";
                            vendaIni["veicTracao"]["capM3"] = "";
                            vendaIni["veicTracao"]["UF"] = rmVeiculo.uf;
                            vendaIni["veicTracao"]["CNPJCPF"] = "";
                            vendaIni["veicTracao"]["RNTRC"] = POJOS.ConfiguracaoSistema.RNTRC;
                            vendaIni["veicTracao"]["xNome"] = "";
                            vendaIni["veicTracao"]["IE"] = "";
                            vendaIni["veicTracao"]["UFProp"] = "";
                            vendaIni["veicTracao"]["tpProp"] = "";
                            vendaIni["veicTracao"]["tpRod"] = rmVeiculo.tpRod;
                            vendaIni["veicTracao"]["tpCar"] = rmVeiculo.tpCar;
                            vendaIni["veicTracao"]["UF"] = rmVeiculo.uf;
                        }
                        a++;
                    }
                }
                c.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Section names are "infCTe001" or "infNFe001" followed by a three-digit counter, so the
        /// first row gives infCTe001001 or infNFe001001 and the second ends in 002. Which kinds are
        /// written depends on the qCTe and qNFe counts passed from the manifest header.
        /// </summary>
        private void GeraCte(int IdManifesto,int QtdeCte,int QtdeNfe)
        {
            try
            {
                ConexaoSql c = new ConexaoSql();
                using (SqlConnection cn = c.Open())
                {
                    NfSaidaManifestoDocumentoCteDAO d = new NfSaidaManifestoDocumentoCteDAO(cn);
                    int a = 1;
                    string Section = "";
                    foreach (NfSaidaManifestoDocumentoCte nf in d.TodosRegistros(" WHERE nf_saida_manifesto_documento_id = " + IdManifesto.ToString()))
                    {
                        if(QtdeCte>0)
                        {
                            Section = "infCTe001" + a.ToString().PadLeft(3, '0');
                            vendaIni[Section]["chCTe"] = nf.chCTe;
                        }
                        if(QtdeNfe >0)
                        {
                            Section = "infNFe001" + a.ToString().PadLeft(3, '0');
                            vendaIni[Section]["chNFe"] = nf.chCTe;
                            vendaIni[Section]["SegCodBarra"] = "";
                            vendaIni[Section]["indReentrega"] = "";
                        }
                        QtdeCte++;
                        a++;
                    }
                }
                c.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Assembles the whole INI for one manifest and then calls EnviarMDFe. vendaIni is reset
        /// first and must be complete before EnviarMDFe serializes it. The NumeroNota parameter,
        /// the row's nMDF, hides the static field of the same name inside this method.
        /// </summary>
        private void GeraMdfe(int IdManifesto, string NumeroNota)
        {
            vendaIni = new ACBrIniFile();
            NfSaidaManifestoDocumento rmEnt = new NfSaidaManifestoDocumento();
            try
            {
                // The header is loaded in its own connection; if this or any later step throws
                // outside the helpers' own catches, the exception goes back to the caller.
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    rmEnt = new NfSaidaManifestoDocumentoDAO(cn).LocalizarRegistro(IdManifesto);
                }
                // Random eight-digit code from Next(11111111, 99999999); the upper bound is
                // exclusive, so the range is 11111111 through 99999998, and a new code is drawn on
                // every transmission.
                string Cmdf = Convert.ToString(new Random().Next(11111111, 99999999));
                // Emission date-time: the record's dhEmi date formatted by UteisForms.formataData,
                // a space, and the first eight characters of the server time text, such as
                // "HH:mm:ss".
                string dhemi = UteisForms.formataData(rmEnt.dhEmi.ToString()) + " " + UteisForms.HoraServidor().ToString().Substring(0, 8);
                // The value written always comes from UteisEmpresa.tpAmb_mdfe; the 2 is replaced
                // before it is used.
                int tpamb = 2;
                tpamb = UteisEmpresa.tpAmb_mdfe;
                vendaIni["ide"]["cUF"] = UteisEmpresa.CodigoUf.ToString();
                vendaIni["ide"]["tpAmb"] = tpamb.ToString();
                vendaIni["ide"]["tpEmit"] = rmEnt.tpEmit.ToString();
                vendaIni["ide"]["tpTransp"] = "";
                vendaIni["ide"]["mod"] = rmEnt.modelo.ToString();
                vendaIni["ide"]["serie"] = rmEnt.serie.ToString();
                vendaIni["ide"]["nMDF"] = rmEnt.nMDF.ToString();
                vendaIni["ide"]["cmdf"] = Cmdf.ToString();
                vendaIni["ide"]["modal"] = "1";
                vendaIni["ide"]["dhemi"] = dhemi;
                vendaIni["ide"]["tpEmis"] = "1";
                vendaIni["ide"]["procEmi"] = "0";
                vendaIni["ide"]["verProc"] = "1";
                vendaIni["ide"]["UFIni"] = rmEnt.UFIni;
                vendaIni["ide"]["UFFim"] = rmEnt.UFFim;
                // Route sections are written only when the trip starts and ends in different
                // states.
                if (rmEnt.UFIni != rmEnt.UFFim)
                {
                    GeraPercurso(IdManifesto);
                }
                GeraCarregamento(IdManifesto);
                vendaIni["emit"]["CNPJ"] = UteisEmpresa.Cnpj;
                vendaIni["emit"]["IE"] = UteisEmpresa.Ie;
                vendaIni["emit"]["xNome"] = UteisEmpresa.RazaoSocial;
                vendaIni["emit"]["xFant"] = UteisEmpresa.NomeEmpresa;
                vendaIni["emit"]["xLgr"] = UteisEmpresa.Logradouro;
                vendaIni["emit"]["nro"] = UteisEmpresa.Numero;
                vendaIni["emit"]["xCpl"] = UteisEmpresa.complemento;
                vendaIni["emit"]["xBairro"] = UteisEmpresa.Bairro;
                vendaIni["emit"]["cMun"] = UteisEmpresa.CodIbge;
                vendaIni["emit"]["xMun"] = UteisEmpresa.Cidade;
                vendaIni["emit"]["CEP"] = UteisEmpresa.Cep;
                vendaIni["emit"]["UF"] = UteisEmpresa.Estado;
                vendaIni["emit"]["fone"] = UteisEmpresa.Telefone;
                // Fixed transport fields: CIOT empty, codAgPorto a fixed run of zeros, and RNTRC
                // from system settings.
                vendaIni["Rodo"]["CIOT"] = "";
                vendaIni["Rodo"]["codAgPorto"] = "0000000000000000";
                vendaIni["infANTT"]["RNTRC"] = POJOS.ConfiguracaoSistema.RNTRC;
                GeraContratantes(IdManifesto);

                GeraVeiculo(IdManifesto);
                GeraMotorista(IdManifesto);
                GeraDescarregamento(IdManifesto);
                GeraCte(IdManifesto, rmEnt.qCTe, rmEnt.qNFe);
                // The insurance block uses the company's own CNPJ and name with respSeg 1 and
                // fixed policy and averbação numbers "9999".
                vendaIni["seg001"]["respSeg"] = "1";
                vendaIni["seg001"]["CNPJCPF"] = UteisEmpresa.Cnpj;
                vendaIni["seg001"]["xSeg"] = UteisEmpresa.NomeEmpresa;
                vendaIni["seg001"]["CNPJ"] = UteisEmpresa.Cnpj;
                vendaIni["seg001"]["nApol"] = "9999";
                vendaIni["aver001001"]["nAver"] = "9999";
                // The predominant product block is written only when the record links a product;
                // tpCarga is padded to two digits, so 5 becomes "05".
                if (rmEnt.produto_id > 0)
                {
                    vendaIni["prodPred"]["tpCarga"] = rmEnt.tipo_carga.ToString().PadLeft(2, '0').ToString() ;
                    vendaIni["prodPred"]["xProd"] = rmEnt.nome_produto;
                    vendaIni["prodPred"]["cEAN"] = rmEnt.ean;
                    vendaIni["prodPred"]["NCM"] = rmEnt.ncm;
                }

                GeraCepCarregamento(IdManifesto);
                GeraCepDescarregamento(IdManifesto);
                // Totals: vCarga and qCarga are rounded to two places and any dot turned into a
                // comma, so 1234.567 becomes "1234,57" whichever decimal separator the culture
                // uses.
                vendaIni["tot"]["qCTe"] = rmEnt.qCTe.ToString();
                vendaIni["tot"]["qNFe"] = rmEnt.qNFe.ToString();
                vendaIni["tot"]["vCarga"] = Decimal.Round(rmEnt.vCarga,2).ToString().Replace('.', ',').ToString();
                vendaIni["tot"]["cUnid"] = rmEnt.cUnid.ToString();
                vendaIni["tot"]["qCarga"] = Decimal.Round(rmEnt.qCarga, 2).ToString().Replace('.', ',');

                EnviarMDFe(IdManifesto, NumeroNota);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Clears the library list, loads the INI text, signs, obtains the XML and sends; the reply
        /// text is parsed as INI, and section 1's cStat decides the outcome. The wait screen is
        /// closed before any message box so it does not cover the dialog, and again in finally for
        /// the exception path.
        /// </summary>
        private void EnviarMDFe(int IdManifesto, string NumeroNota)
        {
            SplashScreenManager.Show<FrmWait>();
            try
            {
                ACBrMDFe.LimparLista();

                ACBrMDFe.CarregarINI(vendaIni.ToString());
                ACBrMDFe.Assinar();
                ACBrMDFe.ObterXml(0);
                var c = ACBrMDFe.Enviar(1, false, true);
                string cStat = "";
                string XMotivo = "";
                ACBrIniFile retorno = ACBrIniFile.Parse(c.Resposta);
                SplashScreenManager.Close();
                // Any result other than 100 is shown from section 0. For code 539 the record is
                // marked authorized from the rejection message itself: key and protocol are cut
                // from fixed positions of XMotivo (44 characters from offset 74 and 15 from offset
                // 126), and the XML saved locally under XML_VENDAS\MDFe\<CNPJ>\MDFe\<key>-mdfe.xml
                // is stored. A message of another length makes Substring throw into the catch.
                if (retorno[1]["cStat"] != "100")
                {
                    cStat = retorno[0]["CStat"];
                    XMotivo = retorno[0]["XMotivo"];
                    MessageBox.Show("Erro na emissão da Nota ! \n" + cStat + " - " + XMotivo, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if(cStat=="539")
                    {
                        string ChaveNfe = XMotivo.Substring(74, 44);
                        string Protocolo = XMotivo.Substring(126, 15);
                        string ReciboSefaz = "";
                        string Xml = UteisForms.LerArquivoTXT(Application.StartupPath + "\\" + @"XML_VENDAS\MDFe\" + UteisEmpresa.Cnpj + @"\MDFe\" + ChaveNfe + "-mdfe.xml");
                        AtualizaManifestoAutorizado(IdManifesto, ChaveNfe, Protocolo, ReciboSefaz);
                        AtualizaManifestoXmlAutorizado(IdManifesto, "", Xml);
                        MessageBox.Show("2-Documento atualizado com Chave de Acesso !\nChave de Aceso:" + ChaveNfe + "\nProtocolo:" + Protocolo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return;
                }
                // On success the key (chDFe) and protocol are stored with status 100, then the
                // returned XML; the empty path means no file is read. The document is then printed
                // through the separate printing instance in CarregaLibsImpressao.
                if (retorno[1]["cStat"] == "100")
                {
                    cStat = retorno[0]["CStat"];
                    XMotivo = retorno[0]["XMotivo"];
                    string Xml = retorno[0]["Xml"];
                    string chNFe = retorno[1]["chDFe"];
                    string Protocolo = retorno[0]["NProt"];
                    string ReciboSefaz = "";
                    AtualizaManifestoAutorizado(IdManifesto, chNFe, Protocolo, ReciboSefaz);
                    AtualizaManifestoXmlAutorizado(IdManifesto, "", Xml);
                    MessageBox.Show(cStat + " - " + XMotivo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    CarregaLibsImpressao.ACBrMDFe_imp.LimparLista();
                    CarregaLibsImpressao.ACBrMDFe_imp.CarregarXML(Xml);
                    CarregaLibsImpressao.ACBrMDFe_imp.Imprimir();

                }
                return;

            }
            catch (Exception e)
            {
                SplashScreenManager.Close();
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                SplashScreenManager.Close();
            }

        }
        /// <summary>
        /// An empty XML only shows a message. The printing instance's documents and events are
        /// cleared before loading, so earlier documents are not printed again. tipo 1 comes from
        /// Exportar PDF and uses the four-argument Imprimir call; any other value, from the
        /// Imprimir button, uses the call with no arguments.
        /// </summary>
        private void ImprimeDanfe(string XML,int tipo)
        {
            try
            {
                if (XML == "")
                {
                    MessageBox.Show("Esta nota não possui XML para ser impresso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                CarregaLibsImpressao.ACBrMDFe_imp.LimparLista();
                CarregaLibsImpressao.ACBrMDFe_imp.LimparListaEventos();
                CarregaLibsImpressao.ACBrMDFe_imp.CarregarXML(XML);
                if(tipo==1)
                {
                    CarregaLibsImpressao.ACBrMDFe_imp.Imprimir("", 1, "", true);
                } else
                {
                    CarregaLibsImpressao.ACBrMDFe_imp.Imprimir();
                }
                  
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        /// <summary>
        /// Sets encerrado to "S" and stores the closure protocol; only the id and those two fields
        /// are set on a fresh object, so the DAO method decides which columns it writes.
        /// </summary>
        private void AtualizaEncerramento(int IdManifesto, string Protocolo)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    NfSaidaManifestoDocumentoDAO d = new NfSaidaManifestoDocumentoDAO(cn);
                    NfSaidaManifestoDocumento g = new NfSaidaManifestoDocumento();
                    g.nf_saida_manifesto_documento_id = IdManifesto;
                    g.encerrado = "S";
                    g.protocolo_encerramento = Protocolo;
                    d.AtualizaEncerramento(g);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Stores the cancellation event XML for the manifest; CancelaMDFe calls this before
        /// AtualizaManifestoCancelado.
        /// </summary>
        private void AtualizaManifestoXmlCancelado(int IdManifesto, string XmlAutorizado)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    NfSaidaManifestoDocumentoDAO d = new NfSaidaManifestoDocumentoDAO(cn);
                    NfSaidaManifestoDocumento g = new NfSaidaManifestoDocumento();
                    g.nf_saida_manifesto_documento_id = IdManifesto;
                    g.xml_cancelamento = XmlAutorizado;
                    d.AtualizaConhecimentoXmlCancelado(g);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores the cancellation protocol for the manifest through the DAO.
        /// </summary>
        private void AtualizaManifestoCancelado(int IdManifesto, string Protocolo)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    NfSaidaManifestoDocumentoDAO d = new NfSaidaManifestoDocumentoDAO(cn);
                    NfSaidaManifestoDocumento g = new NfSaidaManifestoDocumento();
                    g.nf_saida_manifesto_documento_id = IdManifesto;
                    g.protocolo_cancelamento = Protocolo;
                    d.AtualizaConhecimentoCancelado(g);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores key, status 100, receipt and protocol; both callers pass an empty receipt.
        /// </summary>
        private void AtualizaManifestoAutorizado(int IdManifesto, string Chave, string Protocolo, string Recibo)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    NfSaidaManifestoDocumentoDAO d = new NfSaidaManifestoDocumentoDAO(cn);
                    NfSaidaManifestoDocumento g = new NfSaidaManifestoDocumento();
                    g.nf_saida_manifesto_documento_id = IdManifesto;
                    g.chave_mdfe = Chave;
                    g.status_sefaz = 100;
                    g.recibo_sefaz = Recibo;
                    g.protocolo_sefaz = Protocolo;
                    d.AtualizaConhecimentoAutorizado(g);
                };
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Chooses the XML text: the argument when non-empty, otherwise the content of the file at
        /// Caminho. A non-empty result increments tRecuperados. The column is written even when the
        /// result is empty, so an unreadable or missing file leaves xml_retorno empty.
        /// </summary>
        private void AtualizaManifestoXmlAutorizado(int IdManifesto, string Caminho, string _XmlAutorizado)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    string Resultado = "";
                    if (_XmlAutorizado == "")
                    {
                        Resultado = UteisForms.LerArquivoTXT(Caminho);
                    }
                    else
                    {
                        Resultado = _XmlAutorizado;
                    }
                    if (Resultado != "")
                    {
                        tRecuperados++;
                    }
                    NfSaidaManifestoDocumentoDAO d = new NfSaidaManifestoDocumentoDAO(cn);
                    NfSaidaManifestoDocumento g = new NfSaidaManifestoDocumento();
                    g.nf_saida_manifesto_documento_id = IdManifesto;
                    g.xml_retorno = Resultado;
                    d.AtualizaConhecimentoXml(g);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnStatusSefaz_Click(object sender, EventArgs e)
        {
            ConsultarSatusServico();
        }

        /// <summary>
        /// Queries one key and shows section 0's CStat and XMotivo; the database is not updated by
        /// this query.
        /// </summary>
        private void ConsultaChave(string chave)
        {
            try
            {
                ACBrMDFe.LimparLista();
                var v = ACBrMDFe.Consultar(chave);
                string cStat = "";
                string XMotivo = "";
                ACBrIniFile ret = ACBrIniFile.Parse(v.Resposta);
                cStat = ret[0]["CStat"];
                XMotivo = ret[0]["XMotivo"];
                MessageBox.Show(cStat + " - " + XMotivo, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void gridMdfe_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            CarregarMdfe();
        }
        /// <summary>
        /// Opens the detail screen through MenuSistema for the current row's id in cell 1. A form
        /// instance is created only to read its Name for the "ESTOQUE." prefix. RowCount is checked
        /// so CurrentRow exists.
        /// </summary>
        private void CarregarMdfe()
        {
            if (gridMdfe.RowCount > 0)
            {
                string cell = gridMdfe.CurrentRow.Cells[1].Value.ToString();
                Form frForm = null;
                frForm = new FrmNfSaidaManifestoDocumentoDetalhe();
                MenuSistema.menuPrincipal("ESTOQUE." + frForm.Name, cell, "RETAGUARDA");
            }
        }

        /// <summary>
        /// Each filter radio re-runs the search when toggled; switching from one radio to another
        /// raises this event on both buttons.
        /// </summary>
        private void txtAutorizadas_CheckedChanged(object sender, EventArgs e)
        {
            pesquisa();
        }

        private void txtCanceladas_CheckedChanged(object sender, EventArgs e)
        {
            pesquisa();
        }

        private void txtOutras_CheckedChanged(object sender, EventArgs e)
        {
            pesquisa();
        }
        private void btnMarcarTodos_Click(object sender, EventArgs e)
        {
            MarcarTodas();
        }
        /// <summary>
        /// Ticks the checkbox in column 0 of every row; the catch only rethrows.
        /// </summary>
        private void MarcarTodas()
        {
            try
            {
                if(gridMdfe.RowCount > 0)
                {
     
                    foreach (DataGridViewRow row in gridMdfe.Rows)
                    {
                        row.Cells[0].Value = true;
                    }
                    
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Clears the checkbox in column 0 of every row; the catch only rethrows.
        /// </summary>
        private void DemarcarTodas()
        {
            try
            {
                if (gridMdfe.RowCount > 0)
                {

                    foreach (DataGridViewRow row in gridMdfe.Rows)
                    {
                        row.Cells[0].Value = false;
                    }

                }
            }
            catch (Exception)
            {

                throw;
            }
        }
        private void btnDesmarcar_Click(object sender, EventArgs e)
        {
            DemarcarTodas();
        }

        private void txtDigitacao_CheckedChanged(object sender, EventArgs e)
        {
            pesquisa();
        }

        private void ctl_nao_encerradas_CheckedChanged(object sender, EventArgs e)
        {
            pesquisa();
        }

        /// <summary>
        /// Fills the cancel tab only when the grid has rows, so CurrentRow exists.
        /// </summary>
        private void btnCancelarNfe_Click(object sender, EventArgs e)
        {
            if (gridMdfe.RowCount > 0)
            {
                carregaCancelamento();
            }
        }
        /// <summary>
        /// The current row's status in cell 9 must be 100. Then the key (cell 7), response XML
        /// (cell 8), the default reason from settings and the id (cell 1) are copied into the
        /// cancel tab, which becomes the visible tab.
        /// </summary>
        private void carregaCancelamento()
        {
            if (Convert.ToInt32(gridMdfe.CurrentRow.Cells[9].Value.ToString()) != 100)
            {
                MessageBox.Show("Nota não autorizada!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ctl_chave_cancelamento.Text = gridMdfe.CurrentRow.Cells[7].Value.ToString();
            xmlAutorizado_cancelamento= gridMdfe.CurrentRow.Cells[8].Value.ToString();
            ctl_motivo_cancelamento.Text = POJOS.ConfiguracaoSistema.MotivoCancelamentoNFCE;
            txtCodigo.Text = gridMdfe.CurrentRow.Cells[1].Value.ToString();
            pgDados.SelectedTab = tabCancelamento;
        }
        /// <summary>
        /// Same status check as carregaCancelamento. Fills id, key and authorization protocol (cell
        /// 11) plus the company's IBGE code, switches to the closure tab and focuses the date box.
        /// </summary>
        private void carregaEncerramento()
        {
            if (Convert.ToInt32(gridMdfe.CurrentRow.Cells[9].Value.ToString()) != 100)
            {
                MessageBox.Show("Nota não autorizada!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ctl_id_manifesto_encerramento.Text = gridMdfe.CurrentRow.Cells[1].Value.ToString();
            ctl_chave_encerramento.Text = gridMdfe.CurrentRow.Cells[7].Value.ToString();
            ctl_protocolo_encerramento.Text = gridMdfe.CurrentRow.Cells[11].Value.ToString();
            ctl_municipio.Text = UteisEmpresa.CodIbge;
            pgDados.SelectedTab = tabEncerrar;
            ctl_data_encerramento.Focus();

        }

        private void btnEncerrar_Click(object sender, EventArgs e)
        {
            if (gridMdfe.RowCount > 0)
            {
                carregaEncerramento();
            }
        }

        /// <summary>
        /// Needs a date that UteisForms.IsDate accepts and a Yes answer. After EncerrarMdfe
        /// returns, the fields are cleared, the list tab comes back and the grid reloads to show
        /// the new state; if EncerrarMdfe throws, these steps are skipped because it has no catch.
        /// </summary>
        private void btnEncerramento_Click(object sender, EventArgs e)
        {
            
            if (!UteisForms.IsDate(ctl_data_encerramento.Text))
            {
                MessageBox.Show("Data obrigatória!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show("Deseja encerrar? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
            {
                EncerrarMdfe();
                ctl_chave_encerramento.Text = "";
                ctl_data_encerramento.Text = "";
                ctl_id_manifesto_encerramento.Text = "";
                ctl_municipio.Text = "";
                ctl_protocolo_encerramento.Text = "";
                pgDados.SelectedTab = tabMdfe;
                pesquisa();
            }
        }
        /// <summary>
        /// Sends the closure with the key, the current local time, the municipality, the company
        /// CNPJ and the authorization protocol. Code 135 is the success branch: the protocol is
        /// saved through AtualizaEncerramento and the event XML printed; any other code is shown as
        /// a warning. Library exceptions reach the caller after finally closes the wait screen.
        /// </summary>
        private void EncerrarMdfe()
        {
            SplashScreenManager.Show<FrmWait>();
            try
            {
                ACBrMDFe.LimparLista();
                var r = ACBrMDFe.EncerrarMDFe(ctl_chave_encerramento.Text, System.DateTime.Now, ctl_municipio.Text, UteisEmpresa.Cnpj, ctl_protocolo_encerramento.Text);
                ACBrIniFile x = ACBrIniFile.Parse(r.Resposta);
                string cStat = x[0]["CStat"];
                string XMotivo = x[0]["XMotivo"];
                SplashScreenManager.Close();
                if (cStat == "135")
                {
                    string XmlAutorizado = x[0]["XML"];
                    string protocolo = x[0]["NProt"];
                    // The id comes from the disabled box that carregaEncerramento filled.
                    int IdManifesto = Convert.ToInt32(ctl_id_manifesto_encerramento.Text);
                    AtualizaEncerramento(IdManifesto, protocolo);
                    MessageBox.Show(cStat + " - " + XMotivo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    CarregaLibsImpressao.ACBrMDFe_imp.LimparLista();
                    CarregaLibsImpressao.ACBrMDFe_imp.LimparListaEventos();
                    CarregaLibsImpressao.ACBrMDFe_imp.ImprimirEvento("", XmlAutorizado);
                }
                else
                {
                    MessageBox.Show(cStat + " - " + XMotivo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            finally
            {
                SplashScreenManager.Close();
            }
        }

        /// <summary>
        /// Deletes the error log, then queries the open manifests.
        /// </summary>
        private void btnEncerramentoPendentes_Click(object sender, EventArgs e)
        {
            ApagaLog();
            Pendentes();
        }
        private void ApagaLog()
        {
            if (File.Exists(LogErros))
            {
                File.Delete(LogErros);
            }
        }

        /// <summary>
        /// Asks SEFAZ for manifests not yet closed under the company CNPJ and shows the status with
        /// the ChMDFe from section 1 of the reply.
        /// </summary>
        private void Pendentes()
        {
            try
            {
               
                    ACBrMDFe.LimparLista();
                    var v = ACBrMDFe.ConsultaMDFeNaoEnc(UteisEmpresa.Cnpj);
                    string cStat = "";
                    string XMotivo = "";
                    ACBrIniFile ret = ACBrIniFile.Parse(v.Resposta);
                    cStat = ret[0]["CStat"];
                    XMotivo = ret[0]["XMotivo"];
                    string chMDFe= ret[1]["ChMDFe"];
                    MessageBox.Show(cStat + " - " + XMotivo +"\nChave MDFe :"+ chMDFe, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Prints ticked rows whose status is 100; rows with other statuses are skipped without a
        /// message.
        /// </summary>
        private void btnImprimirDanfe_Click(object sender, EventArgs e)
        {
            if (gridMdfe.RowCount > 0)
            {

                foreach (DataGridViewRow row in gridMdfe.Rows)
                {
                    if (row.Cells[0].Value != null && Convert.ToBoolean(row.Cells[0].Value) == true)
                    {
                        object iD = row.Cells["status_sefaz"].Value;
                        object chavemdfe = row.Cells["chave_mdfe"].Value;
                        object XML = row.Cells["xml_retorno"].Value;
                        if (iD.ToString() == "100")
                        {
                            ImprimeDanfe(XML.ToString(),0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same selection as the print button, but calls ImprimeDanfe with tipo 1.
        /// </summary>
        private void btnExportarPdf_Click(object sender, EventArgs e)
        {
            if (gridMdfe.RowCount > 0)
            {

                foreach (DataGridViewRow row in gridMdfe.Rows)
                {
                    if (row.Cells[0].Value != null && Convert.ToBoolean(row.Cells[0].Value) == true)
                    {
                        object iD = row.Cells["status_sefaz"].Value;
                        object chavemdfe = row.Cells["chave_mdfe"].Value;
                        object XML = row.Cells["xml_retorno"].Value;
                        if (iD.ToString() == "100")
                        {                           
                            ImprimeDanfe(XML.ToString(),1);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Queries each ticked row that has a key; a ticked row without a key gets its own message.
        /// </summary>
        private void btnConsultarNfe_Click(object sender, EventArgs e)
        {
            if (gridMdfe.RowCount > 0)
            {

                foreach (DataGridViewRow row in gridMdfe.Rows)
                {
                    if (row.Cells[0].Value != null && Convert.ToBoolean(row.Cells[0].Value) == true)
                    {
                        object iD = row.Cells["status_sefaz"].Value;
                        object chavemdfe = row.Cells["chave_mdfe"].Value;
                        if (chavemdfe.ToString() != "")
                        {
                            ConsultaChave(chavemdfe.ToString());
                        }
                        else
                        {
                            MessageBox.Show("Documento não possui chave nfe p/ consulta !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Requires CaminhoExportacaoXml and a Yes answer. Files go to
        /// &lt;export&gt;\&lt;CNPJ&gt;\MDFe_&lt;start&gt;_&lt;end&gt;, with the slashes removed
        /// from the dates, so dd/MM/yyyy becomes ddMMyyyy. Unlike the other actions it goes through
        /// every grid row, ticked or not.
        /// </summary>
        private void btnExportarXml_Click(object sender, EventArgs e)
        {
            int Erros = 0;
            ApagaLog();
            this.Cursor = Cursors.WaitCursor;
            int qtdeNotas = 0;
            if (POJOS.ConfiguracaoSistema.CaminhoExportacaoXml == "" || POJOS.ConfiguracaoSistema.CaminhoExportacaoXml == null)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Favor configurar o caminho de exportarção!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                if (MessageBox.Show("Confirmar a Exportação dos XML's ? ", "Diamante NFC-e", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (gridMdfe.RowCount > 0)
                    {
                        // This local Caminho hides the field of the same name.
                        string Caminho = POJOS.ConfiguracaoSistema.CaminhoExportacaoXml + "\\" + UteisEmpresa.Cnpj + @"\MDFe_" + txtDataInicial.Text.Replace("/", "") + "_" + txtDataFinal.Text.Replace("/", "");
                        UteisForms.CriarPasta(POJOS.ConfiguracaoSistema.CaminhoExportacaoXml);
                        UteisForms.CriarPasta(Caminho);
                        foreach (DataGridViewRow row in gridMdfe.Rows)
                        {

                            object NumeroNota = row.Cells["nMDF"].Value;
                            object status_sefaz = row.Cells["status_sefaz"].Value;
                            object XmlRetorno = row.Cells["xml_retorno"].Value;
                            object XmlCancelamento = row.Cells["xml_cancelamento"].Value;
                            object iD = row.Cells["nf_saida_manifesto_documento_id"].Value;
                            object Serie = row.Cells["serie"].Value;
                            object chavemdfe = row.Cells["chave_mdfe"].Value;
                            string ChaveMdfe = chavemdfe.ToString();
                            string id = iD.ToString();
                            string Modelo = Serie.ToString();

                            // Status 100 writes <key>-mdfe.xml and counts it, or logs the id and
                            // counts an error when the XML is empty. Status 101 writes the
                            // authorized XML if present and <key>-caneve.xml, counting the row
                            // only when the cancellation XML exists. Other statuses are skipped.
                            int Status = Convert.ToInt32(status_sefaz);
                            if (Status == 100)
                            {

                                string XmlAutorizado = XmlRetorno.ToString();
                                string numero = NumeroNota.ToString();
                                if (XmlAutorizado != "")
                                {
                                    qtdeNotas++;
                                    UteisForms.ArqXmlTemp(Caminho + "\\" + ChaveMdfe +"-mdfe.xml", XmlAutorizado);
                                }
                                else
                                {
                                    UteisForms.ArquivoLog(LogErros, "Nota sem XML "+
                                                                    "\nIdNota:"+ id.ToString());
                                    Erros++;
                                }
                            }
                            if (Status == 101)
                            {

                                string XmlAutorizado = XmlRetorno.ToString();
                                string XmlCanc = XmlCancelamento.ToString();
                                if (XmlAutorizado != "")
                                {
                                    UteisForms.ArqXmlTemp(Caminho + "\\" + ChaveMdfe + "-mdfe.xml", XmlAutorizado);
                                }
                                if (XmlCanc != "")
                                {
                                    qtdeNotas++;
                                    UteisForms.ArqXmlTemp(Caminho + "\\" + ChaveMdfe + "-caneve.xml", XmlCanc);
                                }
                            }

                        }
                        // Summary of exported files, followed by the error count and the log when
                        // any row lacked XML.
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("Notas Exportadas com sucesso\nTotal:" + qtdeNotas.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (Erros > 0)
                        {
                            MessageBox.Show("nTotal de Notas s/ XML: " + Erros.ToString() + " sem XML ", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            UteisForms.AbreArquivoLog(LogErros);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The cursor is reset here and again in finally, so it returns to normal on every
                // path.
                this.Cursor = Cursors.Default;
                MessageBox.Show("Visualização não efetuada , Motivo :  " + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// After a Yes answer, CancelaMDFe runs, then the fields are cleared, the list tab comes
        /// back and the grid reloads; an exception from CancelaMDFe skips these steps.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja cancelar? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
            {
                CancelaMDFe(xmlAutorizado_cancelamento);
                ctl_chave_cancelamento.Text = "";
                ctl_motivo_cancelamento.Text = "";
                txtCodigo.Text = "";
                pgDados.SelectedTab = tabMdfe;
                pesquisa();
            }
        }

        /// <summary>
        /// The button is hidden in the designer. For each ticked row an email cell is read; the
        /// first ticked row without an email ends the whole loop through return. The attachment
        /// path is built from the key under XML_VENDAS with a "-MDFe.xml" suffix.
        /// </summary>
        private void btnEnviarEmail_Click(object sender, EventArgs e)
        {
            if (gridMdfe.RowCount > 0)
            {

                foreach (DataGridViewRow row in gridMdfe.Rows)
                {
                    if (row.Cells[0].Value != null && Convert.ToBoolean(row.Cells[0].Value) == true)
                    {
                        object iD = row.Cells["status_sefaz"].Value;
                        object chavemdfe = row.Cells["chave_mdfe"].Value;
                        object email = row.Cells["email"].Value; 
                        
                        if (email.ToString() == "")
                        {
                            MessageBox.Show("Email não cadastrado!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        string Caminho = Application.StartupPath + "\\" + @"XML_VENDAS\MDFe\" + UteisEmpresa.Cnpj + @"\MDFe\" + chavemdfe + "-MDFe.xml";
                        EnviarEmail(email.ToString(), Caminho);
                    }
                }
            }
        }
        /// <summary>
        /// Sends the file through the library with a fixed subject and body; errors are shown in a
        /// message box.
        /// </summary>
        private void EnviarEmail(string Email, string Caminho)
        {
            try
            {
                string Assunto = "Emissão de CTe - Conhecimento de Frete";
                string Mensagem = "Segue em anexo o XML e o PDF referente a emissão do CTe.";
                ACBrMDFe.LimparLista();
                ACBrMDFe.EnviarEmail(Email, Caminho, false, Assunto, Mensagem, null, null);
                MessageBox.Show("", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// After a Yes answer: delete sai.txt, validate, write the command, record an audit entry
        /// with the operator id and the number range, and clear the fields. The wait cursor is set
        /// only once validation passes.
        /// </summary>
        private void btnInutilizarCte_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja inutilizar? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
            {

                ApagaArquivoSaida(ArquivoMdfeSai);
                if (validaDados())
                {
                    this.Cursor = Cursors.WaitCursor;
                    Inutilizar();
                    auditoria(POJOS.ConfigFrenteCaixa.IdOperador, "Inutilização de CTe", "As seguintes numerações foram inutilizadas : " + txtInicial.Text + " até " + txtFinal.Text);
                    limpaDados();
                    this.Cursor = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Inserts one audit row stamped with the server date and the form's Name; errors are
        /// shown, not thrown.
        /// </summary>
        private void auditoria(int IdUsuario, string Operacao, string Descricao)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    AuditoriaDAO f = new AuditoriaDAO(cn);
                    Auditoria b = new Auditoria();
                    b.usuario_id = IdUsuario;
                    b.data_cadastro = UteisForms.DataServidor();
                    b.nome_form = this.Name;
                    b.operacao = Operacao;
                    b.descricao = Descricao;
                    b = f.InserirRegistro(b);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Clears year, series, range and reason; the defaults from Load come back only when the
        /// form is reopened.
        /// </summary>
        private void limpaDados()
        {
            txtAno.Clear();
            txtSerie.Clear();
            txtInicial.Clear();
            txtFinal.Clear();
            txtMotivoInutilizacao.Text = "";
        }
        /// <summary>
        /// Writes one line into ent.txt under CaminhoArquivosAcbr, replacing any existing file
        /// because File.Create truncates it: MDFE.INUTILIZARMDFE with CNPJ, reason, year, 57,
        /// series, start and end joined by commas from the raw box texts. For series 1 from 10 to
        /// 12 the line ends ",57,1,10,12)". This method itself sends nothing.
        /// </summary>
        private void Inutilizar()
        {
            string Entrada = POJOS.ConfiguracaoSistema.CaminhoArquivosAcbr + @"\ent.txt";
            using (fs = File.Create(Entrada))
            {
                string Comando = "";
                Comando = "MDFE.INUTILIZARMDFE(" + UteisEmpresa.Cnpj + "," + txtMotivoInutilizacao.Text + "," + txtAno.Text + ",57," + txtSerie.Text + "," + txtInicial.Text + "," + txtFinal.Text + ")";
                using (writer = new StreamWriter(fs))
                {
                    writer.WriteLine(Comando);
                    writer.Close();
                    writer.Dispose();
                }
            }
        }

        /// <summary>
        /// Checks in this order: range end against the last issued number, reason, year, start,
        /// end, then duplicates; the first failure shows its message and returns false. For
        /// example, if RetornaNumeroNota gives 119 and the end is 125, the range is rejected.
        /// </summary>
        private bool validaDados()
        {
            int ValRetorno = RetornaNumeroNota();
            if (ValRetorno < Convert.ToInt32(txtFinal.Text))
            {
                MessageBox.Show("O número final não pode ser superior ao número da última nota emitida!\nÚltima Nota : " + ValRetorno.ToString(), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtMotivoInutilizacao.Text == "")
            {
                MessageBox.Show("Campo Justificativa obrigatório", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtAno.Text == "")
            {
                MessageBox.Show("Ano obrigatório", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtInicial.Text == "")
            {
                MessageBox.Show("Inicial obrigatório", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtFinal.Text == "")
            {
                MessageBox.Show("Final obrigatório", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!validaNumeracao())
            {
                MessageBox.Show(Mensagem, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Opens one connection per number from start to end inclusive and looks each up by series
        /// text, number and company. For range 10 to 12 with 11 existing, Mensagem ends with "11
        /// \n" and the result is false. A lookup error is shown and that number treated as free; a
        /// start above the end checks nothing and returns true.
        /// </summary>
        private bool validaNumeracao()
        {
            int aInicio = Convert.ToInt32(txtInicial.Text);
            int aFinal = Convert.ToInt32(txtFinal.Text);
            bool retorno = true;
            Mensagem = "As seguintes notas abaixo já existem :\n";
            string lMensagem = "";
            for (int i = aInicio; i <= aFinal; i++)
            {
                try
                {
                    using (SqlConnection cn = new ConexaoSql().Open())
                    {
                        NfSaidaManifestoDocumentoDAO f = new NfSaidaManifestoDocumentoDAO(cn);
                        rmNfSaidaManifestoDocumento = f.LocalizarMdfe(txtSerie.Text, i, UteisEmpresa.IdEmpresa);
                        if (rmNfSaidaManifestoDocumento != null)
                        {
                            lMensagem = lMensagem + i.ToString() + " \n";
                            retorno = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }

            }
            if (lMensagem != "")
            {
                Mensagem += lMensagem;
            }
            return retorno;
        }
        /// <summary>
        /// Returns retornaMdf(company, serie_cte, "58") minus one, so 120 gives 119, the highest
        /// end number validaDados allows. Exceptions are rethrown to validaDados and out of the
        /// click handler.
        /// </summary>
        private int RetornaNumeroNota()
        {
            int retorno = 0;
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    NfSaidaDocumentosReferenciadosDAO n = new NfSaidaDocumentosReferenciadosDAO(cn);
                    retorno = n.retornaMdf(UteisEmpresa.IdEmpresa, UteisEmpresa.serie_cte, "58") - 1;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return retorno;
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees keys before the focused control:
        /// Enter moves focus forward, Shift+Enter moves it back, and Escape closes the form.
        /// </summary>
        private void FrmGerenciadorMdfe_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

        }
        /// <summary>
        /// Enter in the final date, final time, number and id boxes runs the search through
        /// buscaNotas.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                buscaNotas();
            }
        }

        private void ctl_hora_final_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode==Keys.Enter)
            {
                buscaNotas();
            }
        }
        private void buscaNotas()
        {
            pesquisa();
        }

        private void txtNumNota_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                buscaNotas();
            }
        }

        private void ctl_idNota_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                buscaNotas();
            }
        }

        /// <summary>
        /// Shows the current row's cell 8, xml_retorno, in the XML tab.
        /// </summary>
        private void carregarXMLAutorizadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridMdfe.RowCount > 0)
            {
                txtXml.Text = gridMdfe.CurrentRow.Cells[8].Value.ToString();
                pgDados.SelectedTab = tabXML;
            }
        }

        /// <summary>
        /// Cell 10 holds xml_cancelamento, shown in the XML tab.
        /// </summary>
        private void carregarXMLEnvioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridMdfe.RowCount > 0)
            {
                txtXml.Text = gridMdfe.CurrentRow.Cells[10].Value.ToString();
                pgDados.SelectedTab = tabXML;
            }
        }

        /// <summary>
        /// Requires the Autorizadas (Sem XML) filter; after recovery the grid reloads, so rows that
        /// received an XML drop out of that filter.
        /// </summary>
        private void btn_recuperar_xml_Click(object sender, EventArgs e)
        {
            if (!ctl_notas_sem_xml.Checked)
            {
                MessageBox.Show("Escolha a opção Autorizadas (Sem Xml) e depois selecione as notas !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            RecuperarXML();
            pesquisa();
        }
        /// <summary>
        /// Resets the counter, then for each ticked status 100 row reads
        /// &lt;CaminhoLogAcbr&gt;\&lt;key&gt;-mdfe.xml into xml_retorno; the total shown counts
        /// rows whose file text was non-empty.
        /// </summary>
        private void RecuperarXML()
        {
            tRecuperados = 0;
            if (gridMdfe.RowCount > 0)
            {

                foreach (DataGridViewRow row in gridMdfe.Rows)
                {
                    if (row.Cells[0].Value != null && Convert.ToBoolean(row.Cells[0].Value) == true)
                    {
                        object iD = row.Cells["status_sefaz"].Value;
                        object chavemdfe = row.Cells["chave_mdfe"].Value;
                        object nf_saida_cte_id = row.Cells["nf_saida_manifesto_documento_id"].Value;
                   
                        if (iD.ToString() == "100")
                        {
                                string Caminho = POJOS.ConfiguracaoSistema.CaminhoLogAcbr + "\\" + chavemdfe + "-mdfe.xml";
                                AtualizaManifestoXmlAutorizado(Convert.ToInt32(nf_saida_cte_id.ToString()),Caminho,"");
                            
                        }
                    }
                }
                MessageBox.Show("Total de XMLs Recuperados :" + tRecuperados.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ctl_notas_sem_xml_CheckedChanged(object sender, EventArgs e)
        {
            pesquisa();
        }
        /// <summary>
        /// Queries the SEFAZ service status and shows section 0's CStat and XMotivo.
        /// </summary>
        private void ConsultarSatusServico()
        {
            try
            {
                ACBrMDFe.LimparLista();
                var v = ACBrMDFe.StatusServico();
                string cStat = "";
                string XMotivo = "";
                ACBrIniFile ret = ACBrIniFile.Parse(v.Resposta);
                cStat = ret[0]["CStat"];
                XMotivo = ret[0]["XMotivo"];
                MessageBox.Show(cStat + " - " + XMotivo, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Disposes the library instance and sets it to null; the null check keeps a repeated call
        /// from disposing it twice.
        /// </summary>
        private void FrmGerenciadorMdfe_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (ACBrMDFe != null)
                {
                    ACBrMDFe.Dispose();
                    ACBrMDFe = null;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends the cancellation with key, reason, company CNPJ and 1. Code 135 is the success
        /// branch: the event XML is stored first, then the protocol read under the key nProt, and
        /// the event is printed; any other code is shown as a warning. There is no catch, so
        /// library exceptions reach btnCancelar_Click after finally closes the wait screen.
        /// </summary>
        private void CancelaMDFe(string xml)
        {
            SplashScreenManager.Show<FrmWait>();
            try
            {
                ACBrMDFe.LimparLista();
                var r = ACBrMDFe.Cancelar(ctl_chave_cancelamento.Text, ctl_motivo_cancelamento.Text, UteisEmpresa.Cnpj, 1);
                ACBrIniFile x = ACBrIniFile.Parse(r.Resposta);
                string cStat = x[0]["CStat"];
                string XMotivo = x[0]["XMotivo"];
                SplashScreenManager.Close();
                if (cStat == "135")
                {
                    string XmlAutorizado = x[0]["XML"];
                    string protocolo = x[0]["nProt"];
                    int IdManifesto = Convert.ToInt32(txtCodigo.Text);
                    AtualizaManifestoXmlCancelado(IdManifesto, XmlAutorizado);
                    AtualizaManifestoCancelado(IdManifesto, protocolo);
                    MessageBox.Show(cStat + " - " + XMotivo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    CarregaLibsImpressao.ACBrMDFe_imp.LimparLista();
                    CarregaLibsImpressao.ACBrMDFe_imp.LimparListaEventos();
                    CarregaLibsImpressao.ACBrMDFe_imp.ImprimirEvento("", XmlAutorizado);
                }
                else
                {
                    MessageBox.Show(cStat + " - " + XMotivo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            finally
            {
                SplashScreenManager.Close();
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container; the ACBrMDFe instance is released in
            // FormClosing, not here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pgDados = new System.Windows.Forms.TabControl();
            this.tabMdfe = new System.Windows.Forms.TabPage();
            this.btn_recuperar_xml = new System.Windows.Forms.Button();
            this.btnEncerramentoPendentes = new System.Windows.Forms.Button();
            this.btnEncerrar = new System.Windows.Forms.Button();
            this.btnDesmarcar = new System.Windows.Forms.Button();
            this.btnMarcarTodos = new System.Windows.Forms.Button();
            this.lblTotalNf = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnExportarXml = new System.Windows.Forms.Button();
            this.btnEnviarEmail = new System.Windows.Forms.Button();
            this.btnExportarPdf = new System.Windows.Forms.Button();
            this.btnStatusSefaz = new System.Windows.Forms.Button();
            this.btnImprimirDanfe = new System.Windows.Forms.Button();
            this.btnCancelarNfe = new System.Windows.Forms.Button();
            this.btnTransmitirNfe = new System.Windows.Forms.Button();
            this.btnConsultarNfe = new System.Windows.Forms.Button();
            this.lblQuatidade = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.ctl_chavenfe = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.ctl_idNota = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ctl_hora_final = new System.Windows.Forms.MaskedTextBox();
            this.ctl_hora_inicial = new System.Windows.Forms.MaskedTextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtNumNota = new System.Windows.Forms.TextBox();
            this.cbCertificado = new System.Windows.Forms.ComboBox();
            this.gridMdfe = new System.Windows.Forms.DataGridView();
            this.selecionar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.carregarXMLAutorizadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.carregarXMLEnvioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctl_notas_sem_xml = new System.Windows.Forms.RadioButton();
            this.ctl_nao_encerradas = new System.Windows.Forms.RadioButton();
            this.txtOutras = new System.Windows.Forms.RadioButton();
            this.txtCanceladas = new System.Windows.Forms.RadioButton();
            this.txtAutorizadas = new System.Windows.Forms.RadioButton();
            this.txtDigitacao = new System.Windows.Forms.RadioButton();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.label113 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            this.tabEncerrar = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.ctl_data_encerramento = new System.Windows.Forms.MaskedTextBox();
            this.lbl_protocolo_encerramento = new System.Windows.Forms.Label();
            this.ctl_protocolo_encerramento = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.ctl_municipio = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.ctl_id_manifesto_encerramento = new System.Windows.Forms.TextBox();
            this.btnEncerramento = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.ctl_chave_encerramento = new System.Windows.Forms.TextBox();
            this.tabCancelamento = new System.Windows.Forms.TabPage();
            this.gbIdPagar = new System.Windows.Forms.GroupBox();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.ctl_motivo_cancelamento = new System.Windows.Forms.TextBox();
            this.ctl_chave_cancelamento = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabInutilizacao = new System.Windows.Forms.TabPage();
            this.btnInutilizarCte = new System.Windows.Forms.Button();
            this.txtFinal = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtInicial = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMotivoInutilizacao = new System.Windows.Forms.TextBox();
            this.txtSerie = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtAno = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tabXML = new System.Windows.Forms.TabPage();
            this.txtXml = new System.Windows.Forms.RichTextBox();
            this.pgDados.SuspendLayout();
            this.tabMdfe.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMdfe)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.tabEncerrar.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabCancelamento.SuspendLayout();
            this.gbIdPagar.SuspendLayout();
            this.tabInutilizacao.SuspendLayout();
            this.tabXML.SuspendLayout();
            this.SuspendLayout();
            // 
            // pgDados
            // 
            this.pgDados.Controls.Add(this.tabMdfe);
            this.pgDados.Controls.Add(this.tabEncerrar);
            this.pgDados.Controls.Add(this.tabCancelamento);
            this.pgDados.Controls.Add(this.tabInutilizacao);
            this.pgDados.Controls.Add(this.tabXML);
            this.pgDados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgDados.Location = new System.Drawing.Point(0, 0);
            this.pgDados.Name = "pgDados";
            this.pgDados.SelectedIndex = 0;
            this.pgDados.Size = new System.Drawing.Size(994, 585);
            this.pgDados.TabIndex = 3;
            // 
            // tabMdfe
            // 
            this.tabMdfe.Controls.Add(this.btn_recuperar_xml);
            this.tabMdfe.Controls.Add(this.btnEncerramentoPendentes);
            this.tabMdfe.Controls.Add(this.btnEncerrar);
            this.tabMdfe.Controls.Add(this.btnDesmarcar);
            this.tabMdfe.Controls.Add(this.btnMarcarTodos);
            this.tabMdfe.Controls.Add(this.lblTotalNf);
            this.tabMdfe.Controls.Add(this.label2);
            this.tabMdfe.Controls.Add(this.btnExportarXml);
            this.tabMdfe.Controls.Add(this.btnEnviarEmail);
            this.tabMdfe.Controls.Add(this.btnExportarPdf);
            this.tabMdfe.Controls.Add(this.btnStatusSefaz);
            this.tabMdfe.Controls.Add(this.btnImprimirDanfe);
            this.tabMdfe.Controls.Add(this.btnCancelarNfe);
            this.tabMdfe.Controls.Add(this.btnTransmitirNfe);
            this.tabMdfe.Controls.Add(this.btnConsultarNfe);
            this.tabMdfe.Controls.Add(this.lblQuatidade);
            this.tabMdfe.Controls.Add(this.label1);
            this.tabMdfe.Controls.Add(this.groupBox1);
            this.tabMdfe.Location = new System.Drawing.Point(4, 22);
            this.tabMdfe.Name = "tabMdfe";
            this.tabMdfe.Padding = new System.Windows.Forms.Padding(3);
            this.tabMdfe.Size = new System.Drawing.Size(986, 559);
            this.tabMdfe.TabIndex = 0;
            this.tabMdfe.Text = "MDFe";
            this.tabMdfe.UseVisualStyleBackColor = true;
            // 
            // btn_recuperar_xml
            // 
            this.btn_recuperar_xml.Location = new System.Drawing.Point(392, 520);
            this.btn_recuperar_xml.Name = "btn_recuperar_xml";
            this.btn_recuperar_xml.Size = new System.Drawing.Size(145, 25);
            this.btn_recuperar_xml.TabIndex = 63;
            this.btn_recuperar_xml.Text = "Recuperar XML";
            this.btn_recuperar_xml.UseVisualStyleBackColor = true;
            this.btn_recuperar_xml.Click += new System.EventHandler(this.btn_recuperar_xml_Click);
            // 
            // btnEncerramentoPendentes
            // 
            this.btnEncerramentoPendentes.Location = new System.Drawing.Point(546, 520);
            this.btnEncerramentoPendentes.Name = "btnEncerramentoPendentes";
            this.btnEncerramentoPendentes.Size = new System.Drawing.Size(122, 25);
            this.btnEncerramentoPendentes.TabIndex = 62;
            this.btnEncerramentoPendentes.Text = "Pendentes";
            this.btnEncerramentoPendentes.UseVisualStyleBackColor = true;
            this.btnEncerramentoPendentes.Click += new System.EventHandler(this.btnEncerramentoPendentes_Click);
            // 
            // btnEncerrar
            // 
            this.btnEncerrar.Location = new System.Drawing.Point(546, 489);
            this.btnEncerrar.Name = "btnEncerrar";
            this.btnEncerrar.Size = new System.Drawing.Size(122, 25);
            this.btnEncerrar.TabIndex = 61;
            this.btnEncerrar.Text = "Encerrar";
            this.btnEncerrar.UseVisualStyleBackColor = true;
            this.btnEncerrar.Click += new System.EventHandler(this.btnEncerrar_Click);
            // 
            // btnDesmarcar
            // 
            this.btnDesmarcar.Location = new System.Drawing.Point(874, 520);
            this.btnDesmarcar.Name = "btnDesmarcar";
            this.btnDesmarcar.Size = new System.Drawing.Size(81, 25);
            this.btnDesmarcar.TabIndex = 60;
            this.btnDesmarcar.Text = "Desmarcar";
            this.btnDesmarcar.UseVisualStyleBackColor = true;
            this.btnDesmarcar.Click += new System.EventHandler(this.btnDesmarcar_Click);
            // 
            // btnMarcarTodos
            // 
            this.btnMarcarTodos.Location = new System.Drawing.Point(874, 491);
            this.btnMarcarTodos.Name = "btnMarcarTodos";
            this.btnMarcarTodos.Size = new System.Drawing.Size(81, 25);
            this.btnMarcarTodos.TabIndex = 59;
            this.btnMarcarTodos.Text = "Marca Todos";
            this.btnMarcarTodos.UseVisualStyleBackColor = true;
            this.btnMarcarTodos.Click += new System.EventHandler(this.btnMarcarTodos_Click);
            // 
            // lblTotalNf
            // 
            this.lblTotalNf.AutoSize = true;
            this.lblTotalNf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalNf.Location = new System.Drawing.Point(851, 468);
            this.lblTotalNf.Name = "lblTotalNf";
            this.lblTotalNf.Size = new System.Drawing.Size(44, 20);
            this.lblTotalNf.TabIndex = 58;
            this.lblTotalNf.Text = "0,00";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(791, 468);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 20);
            this.label2.TabIndex = 57;
            this.label2.Text = "Total:";
            // 
            // btnExportarXml
            // 
            this.btnExportarXml.Location = new System.Drawing.Point(392, 489);
            this.btnExportarXml.Name = "btnExportarXml";
            this.btnExportarXml.Size = new System.Drawing.Size(145, 25);
            this.btnExportarXml.TabIndex = 53;
            this.btnExportarXml.Text = "Exportar XML";
            this.btnExportarXml.UseVisualStyleBackColor = true;
            this.btnExportarXml.Click += new System.EventHandler(this.btnExportarXml_Click);
            // 
            // btnEnviarEmail
            // 
            this.btnEnviarEmail.Location = new System.Drawing.Point(674, 520);
            this.btnEnviarEmail.Name = "btnEnviarEmail";
            this.btnEnviarEmail.Size = new System.Drawing.Size(145, 25);
            this.btnEnviarEmail.TabIndex = 52;
            this.btnEnviarEmail.Text = "Enviar Email";
            this.btnEnviarEmail.UseVisualStyleBackColor = true;
            this.btnEnviarEmail.Visible = false;
            this.btnEnviarEmail.Click += new System.EventHandler(this.btnEnviarEmail_Click);
            // 
            // btnExportarPdf
            // 
            this.btnExportarPdf.Location = new System.Drawing.Point(264, 489);
            this.btnExportarPdf.Name = "btnExportarPdf";
            this.btnExportarPdf.Size = new System.Drawing.Size(122, 25);
            this.btnExportarPdf.TabIndex = 49;
            this.btnExportarPdf.Text = "Exportar PDF";
            this.btnExportarPdf.UseVisualStyleBackColor = true;
            this.btnExportarPdf.Click += new System.EventHandler(this.btnExportarPdf_Click);
            // 
            // btnStatusSefaz
            // 
            this.btnStatusSefaz.Location = new System.Drawing.Point(264, 520);
            this.btnStatusSefaz.Name = "btnStatusSefaz";
            this.btnStatusSefaz.Size = new System.Drawing.Size(122, 25);
            this.btnStatusSefaz.TabIndex = 48;
            this.btnStatusSefaz.Text = "Status Sefaz";
            this.btnStatusSefaz.UseVisualStyleBackColor = true;
            this.btnStatusSefaz.Click += new System.EventHandler(this.btnStatusSefaz_Click);
            // 
            // btnImprimirDanfe
            // 
            this.btnImprimirDanfe.Location = new System.Drawing.Point(136, 489);
            this.btnImprimirDanfe.Name = "btnImprimirDanfe";
            this.btnImprimirDanfe.Size = new System.Drawing.Size(122, 25);
            this.btnImprimirDanfe.TabIndex = 47;
            this.btnImprimirDanfe.Text = "Imprimir";
            this.btnImprimirDanfe.UseVisualStyleBackColor = true;
            this.btnImprimirDanfe.Click += new System.EventHandler(this.btnImprimirDanfe_Click);
            // 
            // btnCancelarNfe
            // 
            this.btnCancelarNfe.Location = new System.Drawing.Point(136, 520);
            this.btnCancelarNfe.Name = "btnCancelarNfe";
            this.btnCancelarNfe.Size = new System.Drawing.Size(122, 25);
            this.btnCancelarNfe.TabIndex = 44;
            this.btnCancelarNfe.Text = "Cancelar";
            this.btnCancelarNfe.UseVisualStyleBackColor = true;
            this.btnCancelarNfe.Click += new System.EventHandler(this.btnCancelarNfe_Click);
            // 
            // btnTransmitirNfe
            // 
            this.btnTransmitirNfe.Location = new System.Drawing.Point(8, 489);
            this.btnTransmitirNfe.Name = "btnTransmitirNfe";
            this.btnTransmitirNfe.Size = new System.Drawing.Size(122, 25);
            this.btnTransmitirNfe.TabIndex = 43;
            this.btnTransmitirNfe.Text = "Transmitir";
            this.btnTransmitirNfe.UseVisualStyleBackColor = true;
            this.btnTransmitirNfe.Click += new System.EventHandler(this.btnTransmitirNfe_Click);
            // 
            // btnConsultarNfe
            // 
            this.btnConsultarNfe.Location = new System.Drawing.Point(8, 520);
            this.btnConsultarNfe.Name = "btnConsultarNfe";
            this.btnConsultarNfe.Size = new System.Drawing.Size(122, 25);
            this.btnConsultarNfe.TabIndex = 42;
            this.btnConsultarNfe.Text = "Consultar";
            this.btnConsultarNfe.UseVisualStyleBackColor = true;
            this.btnConsultarNfe.Click += new System.EventHandler(this.btnConsultarNfe_Click);
            // 
            // lblQuatidade
            // 
            this.lblQuatidade.AutoSize = true;
            this.lblQuatidade.Location = new System.Drawing.Point(231, 468);
            this.lblQuatidade.Name = "lblQuatidade";
            this.lblQuatidade.Size = new System.Drawing.Size(13, 13);
            this.lblQuatidade.TabIndex = 2;
            this.lblQuatidade.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 468);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(216, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Total de CT-es selecionadas em Digitação : ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.cbCertificado);
            this.groupBox1.Controls.Add(this.gridMdfe);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.groupBox15);
            this.groupBox1.Location = new System.Drawing.Point(8, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(972, 458);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "MDFE-s";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.ctl_chavenfe);
            this.groupBox6.Location = new System.Drawing.Point(9, 72);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(421, 40);
            this.groupBox6.TabIndex = 108;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Chave";
            // 
            // ctl_chavenfe
            // 
            this.ctl_chavenfe.Location = new System.Drawing.Point(6, 14);
            this.ctl_chavenfe.Name = "ctl_chavenfe";
            this.ctl_chavenfe.Size = new System.Drawing.Size(410, 20);
            this.ctl_chavenfe.TabIndex = 4;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.ctl_idNota);
            this.groupBox5.Location = new System.Drawing.Point(365, 17);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(65, 59);
            this.groupBox5.TabIndex = 107;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Id Nota";
            // 
            // ctl_idNota
            // 
            this.ctl_idNota.Location = new System.Drawing.Point(6, 33);
            this.ctl_idNota.Name = "ctl_idNota";
            this.ctl_idNota.Size = new System.Drawing.Size(54, 20);
            this.ctl_idNota.TabIndex = 5;
            this.ctl_idNota.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_idNota_KeyDown);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.ctl_hora_final);
            this.groupBox4.Controls.Add(this.ctl_hora_inicial);
            this.groupBox4.Location = new System.Drawing.Point(179, 16);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(112, 59);
            this.groupBox4.TabIndex = 106;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Horário";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(61, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 102;
            this.label3.Text = "Final";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 101;
            this.label5.Text = "Inicial";
            // 
            // ctl_hora_final
            // 
            this.ctl_hora_final.Location = new System.Drawing.Point(64, 34);
            this.ctl_hora_final.Mask = "00:00";
            this.ctl_hora_final.Name = "ctl_hora_final";
            this.ctl_hora_final.Size = new System.Drawing.Size(45, 20);
            this.ctl_hora_final.TabIndex = 3;
            this.ctl_hora_final.ValidatingType = typeof(System.DateTime);
            this.ctl_hora_final.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_hora_final_KeyDown);
            // 
            // ctl_hora_inicial
            // 
            this.ctl_hora_inicial.Location = new System.Drawing.Point(12, 35);
            this.ctl_hora_inicial.Mask = "00:00";
            this.ctl_hora_inicial.Name = "ctl_hora_inicial";
            this.ctl_hora_inicial.Size = new System.Drawing.Size(45, 20);
            this.ctl_hora_inicial.TabIndex = 2;
            this.ctl_hora_inicial.ValidatingType = typeof(System.DateTime);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtNumNota);
            this.groupBox3.Location = new System.Drawing.Point(294, 16);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(65, 59);
            this.groupBox3.TabIndex = 105;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Nº Nota";
            // 
            // txtNumNota
            // 
            this.txtNumNota.Location = new System.Drawing.Point(6, 33);
            this.txtNumNota.Name = "txtNumNota";
            this.txtNumNota.Size = new System.Drawing.Size(54, 20);
            this.txtNumNota.TabIndex = 4;
            this.txtNumNota.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumNota_KeyDown);
            // 
            // cbCertificado
            // 
            this.cbCertificado.FormattingEnabled = true;
            this.cbCertificado.Location = new System.Drawing.Point(9, 431);
            this.cbCertificado.Name = "cbCertificado";
            this.cbCertificado.Size = new System.Drawing.Size(949, 21);
            this.cbCertificado.TabIndex = 104;
            this.cbCertificado.Visible = false;
            // 
            // gridMdfe
            // 
            this.gridMdfe.AllowUserToAddRows = false;
            this.gridMdfe.AllowUserToDeleteRows = false;
            this.gridMdfe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridMdfe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMdfe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selecionar});
            this.gridMdfe.ContextMenuStrip = this.contextMenuStrip1;
            this.gridMdfe.Location = new System.Drawing.Point(6, 118);
            this.gridMdfe.Name = "gridMdfe";
            this.gridMdfe.Size = new System.Drawing.Size(960, 334);
            this.gridMdfe.TabIndex = 103;
            this.gridMdfe.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridMdfe_CellDoubleClick);
            // 
            // selecionar
            // 
            this.selecionar.HeaderText = "x";
            this.selecionar.Name = "selecionar";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.carregarXMLAutorizadoToolStripMenuItem,
            this.carregarXMLEnvioToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(227, 48);
            // 
            // carregarXMLAutorizadoToolStripMenuItem
            // 
            this.carregarXMLAutorizadoToolStripMenuItem.Name = "carregarXMLAutorizadoToolStripMenuItem";
            this.carregarXMLAutorizadoToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.carregarXMLAutorizadoToolStripMenuItem.Text = "Carregar XML Autorizado";
            this.carregarXMLAutorizadoToolStripMenuItem.Click += new System.EventHandler(this.carregarXMLAutorizadoToolStripMenuItem_Click);
            // 
            // carregarXMLEnvioToolStripMenuItem
            // 
            this.carregarXMLEnvioToolStripMenuItem.Name = "carregarXMLEnvioToolStripMenuItem";
            this.carregarXMLEnvioToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.carregarXMLEnvioToolStripMenuItem.Text = "Carregar XML Cancelamento";
            this.carregarXMLEnvioToolStripMenuItem.Click += new System.EventHandler(this.carregarXMLEnvioToolStripMenuItem_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_notas_sem_xml);
            this.groupBox2.Controls.Add(this.ctl_nao_encerradas);
            this.groupBox2.Controls.Add(this.txtOutras);
            this.groupBox2.Controls.Add(this.txtCanceladas);
            this.groupBox2.Controls.Add(this.txtAutorizadas);
            this.groupBox2.Controls.Add(this.txtDigitacao);
            this.groupBox2.Location = new System.Drawing.Point(436, 14);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(522, 98);
            this.groupBox2.TabIndex = 102;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Filtro";
            // 
            // ctl_notas_sem_xml
            // 
            this.ctl_notas_sem_xml.AutoSize = true;
            this.ctl_notas_sem_xml.Location = new System.Drawing.Point(351, 26);
            this.ctl_notas_sem_xml.Name = "ctl_notas_sem_xml";
            this.ctl_notas_sem_xml.Size = new System.Drawing.Size(135, 17);
            this.ctl_notas_sem_xml.TabIndex = 7;
            this.ctl_notas_sem_xml.Text = "Autorizadas (Sem XML)";
            this.ctl_notas_sem_xml.UseVisualStyleBackColor = true;
            this.ctl_notas_sem_xml.CheckedChanged += new System.EventHandler(this.ctl_notas_sem_xml_CheckedChanged);
            // 
            // ctl_nao_encerradas
            // 
            this.ctl_nao_encerradas.AutoSize = true;
            this.ctl_nao_encerradas.Location = new System.Drawing.Point(8, 58);
            this.ctl_nao_encerradas.Name = "ctl_nao_encerradas";
            this.ctl_nao_encerradas.Size = new System.Drawing.Size(102, 17);
            this.ctl_nao_encerradas.TabIndex = 6;
            this.ctl_nao_encerradas.Text = "Não Encerradas";
            this.ctl_nao_encerradas.UseVisualStyleBackColor = true;
            this.ctl_nao_encerradas.CheckedChanged += new System.EventHandler(this.ctl_nao_encerradas_CheckedChanged);
            // 
            // txtOutras
            // 
            this.txtOutras.AutoSize = true;
            this.txtOutras.Location = new System.Drawing.Point(275, 26);
            this.txtOutras.Name = "txtOutras";
            this.txtOutras.Size = new System.Drawing.Size(56, 17);
            this.txtOutras.TabIndex = 5;
            this.txtOutras.Text = "Outras";
            this.txtOutras.UseVisualStyleBackColor = true;
            this.txtOutras.CheckedChanged += new System.EventHandler(this.txtOutras_CheckedChanged);
            // 
            // txtCanceladas
            // 
            this.txtCanceladas.AutoSize = true;
            this.txtCanceladas.Location = new System.Drawing.Point(188, 26);
            this.txtCanceladas.Name = "txtCanceladas";
            this.txtCanceladas.Size = new System.Drawing.Size(81, 17);
            this.txtCanceladas.TabIndex = 3;
            this.txtCanceladas.Text = "Canceladas";
            this.txtCanceladas.UseVisualStyleBackColor = true;
            this.txtCanceladas.CheckedChanged += new System.EventHandler(this.txtCanceladas_CheckedChanged);
            // 
            // txtAutorizadas
            // 
            this.txtAutorizadas.AutoSize = true;
            this.txtAutorizadas.Location = new System.Drawing.Point(102, 26);
            this.txtAutorizadas.Name = "txtAutorizadas";
            this.txtAutorizadas.Size = new System.Drawing.Size(80, 17);
            this.txtAutorizadas.TabIndex = 1;
            this.txtAutorizadas.Text = "Autorizadas";
            this.txtAutorizadas.UseVisualStyleBackColor = true;
            this.txtAutorizadas.CheckedChanged += new System.EventHandler(this.txtAutorizadas_CheckedChanged);
            // 
            // txtDigitacao
            // 
            this.txtDigitacao.AutoSize = true;
            this.txtDigitacao.Checked = true;
            this.txtDigitacao.Location = new System.Drawing.Point(8, 26);
            this.txtDigitacao.Name = "txtDigitacao";
            this.txtDigitacao.Size = new System.Drawing.Size(88, 17);
            this.txtDigitacao.TabIndex = 0;
            this.txtDigitacao.TabStop = true;
            this.txtDigitacao.Text = "Em Digitação";
            this.txtDigitacao.UseVisualStyleBackColor = true;
            this.txtDigitacao.CheckedChanged += new System.EventHandler(this.txtDigitacao_CheckedChanged);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.label113);
            this.groupBox15.Controls.Add(this.label112);
            this.groupBox15.Controls.Add(this.txtDataFinal);
            this.groupBox15.Controls.Add(this.txtDataInicial);
            this.groupBox15.Location = new System.Drawing.Point(9, 14);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(164, 59);
            this.groupBox15.TabIndex = 101;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(84, 19);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(29, 13);
            this.label113.TabIndex = 102;
            this.label113.Text = "Final";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(9, 20);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(34, 13);
            this.label112.TabIndex = 101;
            this.label112.Text = "Inicial";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.Location = new System.Drawing.Point(87, 35);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 20);
            this.txtDataFinal.TabIndex = 1;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.Location = new System.Drawing.Point(12, 35);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 20);
            this.txtDataInicial.TabIndex = 0;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            // 
            // tabEncerrar
            // 
            this.tabEncerrar.Controls.Add(this.label12);
            this.tabEncerrar.Controls.Add(this.ctl_data_encerramento);
            this.tabEncerrar.Controls.Add(this.lbl_protocolo_encerramento);
            this.tabEncerrar.Controls.Add(this.ctl_protocolo_encerramento);
            this.tabEncerrar.Controls.Add(this.label13);
            this.tabEncerrar.Controls.Add(this.ctl_municipio);
            this.tabEncerrar.Controls.Add(this.groupBox7);
            this.tabEncerrar.Controls.Add(this.btnEncerramento);
            this.tabEncerrar.Controls.Add(this.label11);
            this.tabEncerrar.Controls.Add(this.ctl_chave_encerramento);
            this.tabEncerrar.Location = new System.Drawing.Point(4, 22);
            this.tabEncerrar.Name = "tabEncerrar";
            this.tabEncerrar.Padding = new System.Windows.Forms.Padding(3);
            this.tabEncerrar.Size = new System.Drawing.Size(986, 559);
            this.tabEncerrar.TabIndex = 3;
            this.tabEncerrar.Text = "Encerrar";
            this.tabEncerrar.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(19, 187);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(99, 13);
            this.label12.TabIndex = 183;
            this.label12.Text = "Data Encerramento";
            // 
            // ctl_data_encerramento
            // 
            this.ctl_data_encerramento.Location = new System.Drawing.Point(22, 203);
            this.ctl_data_encerramento.Mask = "00/00/0000";
            this.ctl_data_encerramento.Name = "ctl_data_encerramento";
            this.ctl_data_encerramento.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_encerramento.TabIndex = 182;
            this.ctl_data_encerramento.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_protocolo_encerramento
            // 
            this.lbl_protocolo_encerramento.AutoSize = true;
            this.lbl_protocolo_encerramento.Location = new System.Drawing.Point(19, 135);
            this.lbl_protocolo_encerramento.Name = "lbl_protocolo_encerramento";
            this.lbl_protocolo_encerramento.Size = new System.Drawing.Size(52, 13);
            this.lbl_protocolo_encerramento.TabIndex = 181;
            this.lbl_protocolo_encerramento.Text = "Protocolo";
            // 
            // ctl_protocolo_encerramento
            // 
            this.ctl_protocolo_encerramento.Enabled = false;
            this.ctl_protocolo_encerramento.Location = new System.Drawing.Point(20, 151);
            this.ctl_protocolo_encerramento.Name = "ctl_protocolo_encerramento";
            this.ctl_protocolo_encerramento.Size = new System.Drawing.Size(210, 20);
            this.ctl_protocolo_encerramento.TabIndex = 180;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(17, 82);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(79, 13);
            this.label13.TabIndex = 179;
            this.label13.Text = "Cód. Município";
            // 
            // ctl_municipio
            // 
            this.ctl_municipio.Enabled = false;
            this.ctl_municipio.Location = new System.Drawing.Point(18, 98);
            this.ctl_municipio.Name = "ctl_municipio";
            this.ctl_municipio.Size = new System.Drawing.Size(112, 20);
            this.ctl_municipio.TabIndex = 178;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.ctl_id_manifesto_encerramento);
            this.groupBox7.Location = new System.Drawing.Point(456, 32);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(90, 44);
            this.groupBox7.TabIndex = 177;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Id. Nf.";
            // 
            // ctl_id_manifesto_encerramento
            // 
            this.ctl_id_manifesto_encerramento.Enabled = false;
            this.ctl_id_manifesto_encerramento.Location = new System.Drawing.Point(6, 19);
            this.ctl_id_manifesto_encerramento.Name = "ctl_id_manifesto_encerramento";
            this.ctl_id_manifesto_encerramento.Size = new System.Drawing.Size(58, 20);
            this.ctl_id_manifesto_encerramento.TabIndex = 34;
            // 
            // btnEncerramento
            // 
            this.btnEncerramento.Location = new System.Drawing.Point(20, 254);
            this.btnEncerramento.Name = "btnEncerramento";
            this.btnEncerramento.Size = new System.Drawing.Size(124, 26);
            this.btnEncerramento.TabIndex = 46;
            this.btnEncerramento.Text = "Encerrar MDFe";
            this.btnEncerramento.UseVisualStyleBackColor = true;
            this.btnEncerramento.Click += new System.EventHandler(this.btnEncerramento_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 40);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 13);
            this.label11.TabIndex = 45;
            this.label11.Text = "Chave MDFe";
            // 
            // ctl_chave_encerramento
            // 
            this.ctl_chave_encerramento.Enabled = false;
            this.ctl_chave_encerramento.Location = new System.Drawing.Point(20, 56);
            this.ctl_chave_encerramento.Name = "ctl_chave_encerramento";
            this.ctl_chave_encerramento.Size = new System.Drawing.Size(401, 20);
            this.ctl_chave_encerramento.TabIndex = 44;
            // 
            // tabCancelamento
            // 
            this.tabCancelamento.Controls.Add(this.gbIdPagar);
            this.tabCancelamento.Controls.Add(this.btnCancelar);
            this.tabCancelamento.Controls.Add(this.label19);
            this.tabCancelamento.Controls.Add(this.label22);
            this.tabCancelamento.Controls.Add(this.ctl_motivo_cancelamento);
            this.tabCancelamento.Controls.Add(this.ctl_chave_cancelamento);
            this.tabCancelamento.Controls.Add(this.label4);
            this.tabCancelamento.Location = new System.Drawing.Point(4, 22);
            this.tabCancelamento.Name = "tabCancelamento";
            this.tabCancelamento.Padding = new System.Windows.Forms.Padding(3);
            this.tabCancelamento.Size = new System.Drawing.Size(986, 559);
            this.tabCancelamento.TabIndex = 1;
            this.tabCancelamento.Text = "Cancelamento MDFe";
            this.tabCancelamento.UseVisualStyleBackColor = true;
            // 
            // gbIdPagar
            // 
            this.gbIdPagar.Controls.Add(this.txtCodigo);
            this.gbIdPagar.Location = new System.Drawing.Point(874, 6);
            this.gbIdPagar.Name = "gbIdPagar";
            this.gbIdPagar.Size = new System.Drawing.Size(90, 44);
            this.gbIdPagar.TabIndex = 176;
            this.gbIdPagar.TabStop = false;
            this.gbIdPagar.Text = "Id. Nf.";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Location = new System.Drawing.Point(6, 19);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(58, 20);
            this.txtCodigo.TabIndex = 34;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(21, 138);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(124, 26);
            this.btnCancelar.TabIndex = 42;
            this.btnCancelar.Text = "Cancelar MDFe";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(18, 86);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(148, 13);
            this.label19.TabIndex = 40;
            this.label19.Text = "Justificativa de Cancelamento";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(18, 32);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(61, 13);
            this.label22.TabIndex = 37;
            this.label22.Text = "Chave NFe";
            // 
            // ctl_motivo_cancelamento
            // 
            this.ctl_motivo_cancelamento.Location = new System.Drawing.Point(21, 102);
            this.ctl_motivo_cancelamento.Name = "ctl_motivo_cancelamento";
            this.ctl_motivo_cancelamento.Size = new System.Drawing.Size(399, 20);
            this.ctl_motivo_cancelamento.TabIndex = 34;
            // 
            // ctl_chave_cancelamento
            // 
            this.ctl_chave_cancelamento.Enabled = false;
            this.ctl_chave_cancelamento.Location = new System.Drawing.Point(19, 48);
            this.ctl_chave_cancelamento.Name = "ctl_chave_cancelamento";
            this.ctl_chave_cancelamento.Size = new System.Drawing.Size(401, 20);
            this.ctl_chave_cancelamento.TabIndex = 31;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(14, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 16);
            this.label4.TabIndex = 30;
            this.label4.Text = "Cancelar MDFe ";
            // 
            // tabInutilizacao
            // 
            this.tabInutilizacao.Controls.Add(this.btnInutilizarCte);
            this.tabInutilizacao.Controls.Add(this.txtFinal);
            this.tabInutilizacao.Controls.Add(this.label6);
            this.tabInutilizacao.Controls.Add(this.txtInicial);
            this.tabInutilizacao.Controls.Add(this.label7);
            this.tabInutilizacao.Controls.Add(this.label8);
            this.tabInutilizacao.Controls.Add(this.txtMotivoInutilizacao);
            this.tabInutilizacao.Controls.Add(this.txtSerie);
            this.tabInutilizacao.Controls.Add(this.label9);
            this.tabInutilizacao.Controls.Add(this.txtAno);
            this.tabInutilizacao.Controls.Add(this.label10);
            this.tabInutilizacao.Location = new System.Drawing.Point(4, 22);
            this.tabInutilizacao.Name = "tabInutilizacao";
            this.tabInutilizacao.Padding = new System.Windows.Forms.Padding(3);
            this.tabInutilizacao.Size = new System.Drawing.Size(986, 559);
            this.tabInutilizacao.TabIndex = 2;
            this.tabInutilizacao.Text = "Inutilizar";
            this.tabInutilizacao.UseVisualStyleBackColor = true;
            // 
            // btnInutilizarCte
            // 
            this.btnInutilizarCte.Location = new System.Drawing.Point(22, 109);
            this.btnInutilizarCte.Name = "btnInutilizarCte";
            this.btnInutilizarCte.Size = new System.Drawing.Size(124, 26);
            this.btnInutilizarCte.TabIndex = 199;
            this.btnInutilizarCte.Text = "Inutilizar MDFe";
            this.btnInutilizarCte.UseVisualStyleBackColor = true;
            this.btnInutilizarCte.Click += new System.EventHandler(this.btnInutilizarCte_Click);
            // 
            // txtFinal
            // 
            this.txtFinal.Location = new System.Drawing.Point(279, 21);
            this.txtFinal.Name = "txtFinal";
            this.txtFinal.Size = new System.Drawing.Size(52, 20);
            this.txtFinal.TabIndex = 193;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(260, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(13, 13);
            this.label6.TabIndex = 198;
            this.label6.Text = "a";
            // 
            // txtInicial
            // 
            this.txtInicial.Location = new System.Drawing.Point(202, 21);
            this.txtInicial.Name = "txtInicial";
            this.txtInicial.Size = new System.Drawing.Size(52, 20);
            this.txtInicial.TabIndex = 191;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(170, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(21, 13);
            this.label7.TabIndex = 197;
            this.label7.Text = "De";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 67);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(133, 13);
            this.label8.TabIndex = 196;
            this.label8.Text = "Justificativa de Inutilização";
            // 
            // txtMotivoInutilizacao
            // 
            this.txtMotivoInutilizacao.Location = new System.Drawing.Point(22, 83);
            this.txtMotivoInutilizacao.Name = "txtMotivoInutilizacao";
            this.txtMotivoInutilizacao.Size = new System.Drawing.Size(580, 20);
            this.txtMotivoInutilizacao.TabIndex = 194;
            // 
            // txtSerie
            // 
            this.txtSerie.Location = new System.Drawing.Point(115, 21);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(52, 20);
            this.txtSerie.TabIndex = 190;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(83, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(31, 13);
            this.label9.TabIndex = 195;
            this.label9.Text = "Série";
            // 
            // txtAno
            // 
            this.txtAno.Location = new System.Drawing.Point(51, 21);
            this.txtAno.MaxLength = 2;
            this.txtAno.Name = "txtAno";
            this.txtAno.Size = new System.Drawing.Size(28, 20);
            this.txtAno.TabIndex = 189;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(19, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 13);
            this.label10.TabIndex = 192;
            this.label10.Text = "Ano";
            // 
            // tabXML
            // 
            this.tabXML.Controls.Add(this.txtXml);
            this.tabXML.Location = new System.Drawing.Point(4, 22);
            this.tabXML.Name = "tabXML";
            this.tabXML.Padding = new System.Windows.Forms.Padding(3);
            this.tabXML.Size = new System.Drawing.Size(986, 559);
            this.tabXML.TabIndex = 4;
            this.tabXML.Text = "XML";
            this.tabXML.UseVisualStyleBackColor = true;
            // 
            // txtXml
            // 
            this.txtXml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtXml.Location = new System.Drawing.Point(3, 3);
            this.txtXml.Name = "txtXml";
            this.txtXml.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtXml.Size = new System.Drawing.Size(980, 553);
            this.txtXml.TabIndex = 2;
            this.txtXml.Text = "";
            // 
            // FrmGerenciadorMdfe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.pgDados);
            this.KeyPreview = true;
            this.Name = "FrmGerenciadorMdfe";
            this.Text = "Gerenciador MDFe";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGerenciadorMdfe_FormClosing);
            this.Load += new System.EventHandler(this.FrmGerenciadorMdfe_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGerenciadorMdfe_KeyDown);
            this.pgDados.ResumeLayout(false);
            this.tabMdfe.ResumeLayout(false);
            this.tabMdfe.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMdfe)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.tabEncerrar.ResumeLayout(false);
            this.tabEncerrar.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tabCancelamento.ResumeLayout(false);
            this.tabCancelamento.PerformLayout();
            this.gbIdPagar.ResumeLayout(false);
            this.gbIdPagar.PerformLayout();
            this.tabInutilizacao.ResumeLayout(false);
            this.tabInutilizacao.PerformLayout();
            this.tabXML.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Tabs for list, closure, cancellation, voiding and XML view; handlers move between them
        /// through SelectedTab.
        /// </summary>
        private System.Windows.Forms.TabControl pgDados;
        private TabPage tabMdfe;
        private Button btnDesmarcar;
        private Button btnMarcarTodos;
        private Label lblTotalNf;
        private Label label2;
        private Button btnExportarXml;
        private Button btnEnviarEmail;
        private Button btnExportarPdf;
        private Button btnStatusSefaz;
        private Button btnImprimirDanfe;
        private Button btnCancelarNfe;
        private Button btnTransmitirNfe;
        private Button btnConsultarNfe;
        private Label lblQuatidade;
        private Label label1;
        private GroupBox groupBox1;
        private GroupBox groupBox6;
        private TextBox ctl_chavenfe;
        private GroupBox groupBox5;
        private TextBox ctl_idNota;
        private GroupBox groupBox4;
        private Label label3;
        private Label label5;
        private MaskedTextBox ctl_hora_final;
        private MaskedTextBox ctl_hora_inicial;
        private GroupBox groupBox3;
        private TextBox txtNumNota;
        private ComboBox cbCertificado;
        /// <summary>
        /// AllowUserToAddRows is off, so RowCount equals the data rows and no blank new row reaches
        /// the loops over Rows.
        /// </summary>
        private DataGridView gridMdfe;
        /// <summary>
        /// Added in the designer before binding, so it stays at index 0 ahead of the columns
        /// generated from the query.
        /// </summary>
        private DataGridViewCheckBoxColumn selecionar;
        private GroupBox groupBox2;
        private RadioButton txtOutras;
        private RadioButton txtCanceladas;
        private RadioButton txtAutorizadas;
        /// <summary>
        /// Checked by default, so the first listing shows status 0 or 1.
        /// </summary>
        private RadioButton txtDigitacao;
        private GroupBox groupBox15;
        private Label label113;
        private Label label112;
        private MaskedTextBox txtDataFinal;
        private MaskedTextBox txtDataInicial;
        private TabPage tabCancelamento;
        private GroupBox gbIdPagar;
        private TextBox txtCodigo;
        private Button btnCancelar;
        private Label label19;
        private Label label22;
        private TextBox ctl_motivo_cancelamento;
        private TextBox ctl_chave_cancelamento;
        private Label label4;
        private TabPage tabInutilizacao;
        private Button btnInutilizarCte;
        private TextBox txtFinal;
        private Label label6;
        private TextBox txtInicial;
        private Label label7;
        private Label label8;
        private TextBox txtMotivoInutilizacao;
        private TextBox txtSerie;
        private Label label9;
        /// <summary>
        /// MaxLength 2, matching the two year digits set in Load.
        /// </summary>
        private TextBox txtAno;
        private Label label10;
        private RadioButton ctl_nao_encerradas;
        private TabPage tabEncerrar;
        private GroupBox groupBox7;
        private TextBox ctl_id_manifesto_encerramento;
        private Button btnEncerramento;
        private Label label11;
        private TextBox ctl_chave_encerramento;
        private Label lbl_protocolo_encerramento;
        private TextBox ctl_protocolo_encerramento;
        private Label label13;
        private TextBox ctl_municipio;
        private Button btnEncerrar;
        private Label label12;
        private MaskedTextBox ctl_data_encerramento;
        private Button btnEncerramentoPendentes;
        private TabPage tabXML;
        private RichTextBox txtXml;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem carregarXMLAutorizadoToolStripMenuItem;
        private ToolStripMenuItem carregarXMLEnvioToolStripMenuItem;
        /// <summary>
        /// The filter that btn_recuperar_xml_Click requires before recovering XML.
        /// </summary>
        private RadioButton ctl_notas_sem_xml;
        private Button btn_recuperar_xml;
    }
}
