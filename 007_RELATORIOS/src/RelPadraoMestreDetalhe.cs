/*
 * Shows an embedded RDLC report in a maximized viewer form, fed with two, three or four lists of
 * rows plus company header data, a title and a filter text. Each constructor loads the named
 * report resource, builds the same nine header parameters from DadosEmpresa, sizes the viewer from
 * the filter length, and then registers one ReportDataSource per list under the given dataset
 * names. Nothing is drawn until the Load event calls RefreshReport, so a constructor must finish
 * configuring LocalReport first. Any exception during setup is caught and shown in an error box,
 * and the form is still created, possibly without parameters or data.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using POJOS;
using UTEIS;

namespace RELATORIOS
{
    public partial class RelPadraoMestreDetalhe : Form
    {
        // Variaveis que será executado
        ArrayList _DadosEmpresa = new ArrayList();
        /// <summary>
        /// _Resultado1 to _Resultado4 hold the row lists; the constructors that take fewer lists
        /// leave the rest as empty ArrayLists that are never added to the report.
        /// </summary>
        ArrayList _Resultado1 = new ArrayList();
        ArrayList _Resultado2 = new ArrayList();
        ArrayList _Resultado3 = new ArrayList();
        ArrayList _Resultado4 = new ArrayList();
        /// <summary>
        /// _NomeRelatorio is the resource file name without the RELATORIOS. prefix, and
        /// _DataSource1 to _DataSource4 are dataset names paired by number with _Resultado1 to
        /// _Resultado4.
        /// </summary>
        string _NomeRelatorio = "";
        string _DataSource1 = "";
        string _DataSource2 = "";
        string _DataSource3 = "";
        string _DataSource4 = "";
        /// <summary>
        /// _Titulo and _Filtro become the TituloRelatorio and Filtro parameters, and the length of
        /// _Filtro also drives the viewer height.
        /// </summary>
        string _Titulo = "";
        string _Filtro = "";

        /// <summary>
        /// Two-list form: DadosEmpresa must have at least eight items, since Email joins items 3
        /// and 7 and Site uses items 4 and 5; a shorter list throws inside the try and ends setup
        /// with a message box.
        /// </summary>
        public RelPadraoMestreDetalhe(ArrayList DadosEmpresa, ArrayList Resultado1, ArrayList Resultado2, string NomeRelatorio, string DataSource1, string DataSource2, string Titulo, string Filtro)
        {
            // Everything after InitializeComponent runs inside the try, so a null Filtro, a short
            // DadosEmpresa or a parameter the report does not declare stops setup at that step and
            // leaves the later steps undone.
            try
            {
                // Inicializa o relatorio
                InitializeComponent();
                // The lists are stored by reference, so the report binds to the caller's own
                // ArrayList instances.
                _DadosEmpresa = DadosEmpresa;
                _Resultado1 = Resultado1;
                _Resultado2 = Resultado2;
                _NomeRelatorio = NomeRelatorio;
                _DataSource1 = DataSource1;
                _DataSource2 = DataSource2;
                _Titulo = Titulo;
                _Filtro = Filtro;
                // Limpa os dados do DataSource do relatorio
                rptPadrao.LocalReport.DataSources.Clear();
                // Carrega o relatorio dinamicamento
                rptPadrao.LocalReport.ReportEmbeddedResource = "RELATORIOS." + _NomeRelatorio;
                // Passa as resultado para o relatorio se baseando no DataSource desejado
                Microsoft.Reporting.WinForms.ReportDataSource ResultadoRelatorio1 = new Microsoft.Reporting.WinForms.ReportDataSource(_DataSource1, _Resultado1);
                // Each ReportDataSource pairs a dataset name with its list; the name must match a
                // dataset defined in the .rdlc for those rows to appear.
                Microsoft.Reporting.WinForms.ReportDataSource ResultadoRelatorio2 = new Microsoft.Reporting.WinForms.ReportDataSource(_DataSource2, _Resultado2);
                // Indica que sera as imagens serao de fora do relatorio
                rptPadrao.LocalReport.EnableExternalImages = true;
                // Cria os nomes dos parametros para serem carregados no relatorio
                Microsoft.Reporting.WinForms.ReportParameter Nome = new Microsoft.Reporting.WinForms.ReportParameter("Nome", _DadosEmpresa[0].ToString());
                // Header values are read by position from DadosEmpresa: 0 name, 1 address, 2
                // phone, 3 email; a null item throws on ToString.
                Microsoft.Reporting.WinForms.ReportParameter Endereco = new Microsoft.Reporting.WinForms.ReportParameter("Endereco", _DadosEmpresa[1].ToString());
                Microsoft.Reporting.WinForms.ReportParameter Telefone = new Microsoft.Reporting.WinForms.ReportParameter("Telefone", _DadosEmpresa[2].ToString());
                // Email joins item 3 and item 7 with one space, so items "A" and "B" give "A B".
                Microsoft.Reporting.WinForms.ReportParameter Email = new Microsoft.Reporting.WinForms.ReportParameter("Email", _DadosEmpresa[3].ToString() + " " + _DadosEmpresa[7].ToString());
                // Site carries tax ids rather than a web address: items 4 and 5 become "CNPJ:" +
                // item 4 + " I.E.:" + item 5.
                Microsoft.Reporting.WinForms.ReportParameter Site = new Microsoft.Reporting.WinForms.ReportParameter("Site", "CNPJ:" + _DadosEmpresa[4].ToString() + " I.E.:" + _DadosEmpresa[5].ToString());
                // The timestamp is taken when the form is constructed, not when it renders, and
                // uses the current culture's default date and time format.
                Microsoft.Reporting.WinForms.ReportParameter DataHora = new Microsoft.Reporting.WinForms.ReportParameter("DataHora", DateTime.Now.ToString());
                // Here the logo path comes from ConfigRetaguarda.caminhoLogoEmpresa, while the
                // three- and four-list constructors use logo.png in the working directory;
                // EnableExternalImages above is what allows the report to show an image from a
                // file path.
                string caminho = ConfigRetaguarda.caminhoLogoEmpresa;
                Microsoft.Reporting.WinForms.ReportParameter pCaminhoLogo = new Microsoft.Reporting.WinForms.ReportParameter("CaminhoLogo", caminho);
                Microsoft.Reporting.WinForms.ReportParameter pTituloRelatorio = new Microsoft.Reporting.WinForms.ReportParameter("TituloRelatorio", _Titulo);
                Microsoft.Reporting.WinForms.ReportParameter pFiltro = new Microsoft.Reporting.WinForms.ReportParameter("Filtro", _Filtro);

                // Preenche a altura do relatorio de acordo com os caracteres do filtro
                int tamanho = _Filtro.Length;
                // Height bands by filter length: 86 to 113 gives 6, 114 to 179 gives 8, 180 to 199
                // gives 10, 200 to 229 gives 12 and 230 to 250 gives 14. For example, a
                // 120-character filter sets Height to 8.
                if (tamanho >= 86 && tamanho <= 113)
                {
                    this.rptPadrao.Height = 6;
                }
                else if (tamanho >= 114 && tamanho <= 179)
                {
                    this.rptPadrao.Height = 8;
                }
                else if (tamanho >= 180 && tamanho <= 199)
                {
                    this.rptPadrao.Height = 10;
                }
                else if (tamanho >= 200 && tamanho <= 229)
                {
                    this.rptPadrao.Height = 12;
                }
                else if (tamanho >= 230 && tamanho <= 250)
                {
                    this.rptPadrao.Height = 14;
                }
                else
                {
                    // Fallback for every other length, including an empty filter (0) or anything
                    // under 86 or over 250.
                    this.rptPadrao.Height = 4;
                }

                // Passa os parametros para o relatorio
                rptPadrao.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { Nome, Endereco, Telefone, Email, Site, DataHora, pCaminhoLogo, pTituloRelatorio, pFiltro });
                // Carrega o relatorio
                rptPadrao.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
                // Passa o data source
                rptPadrao.LocalReport.DataSources.Add(ResultadoRelatorio1);
                // Sources are added only after the parameters are set, and each Value is assigned
                // the same list the ReportDataSource was built with.
                ResultadoRelatorio1.Value = _Resultado1;
                rptPadrao.LocalReport.DataSources.Add(ResultadoRelatorio2);
                ResultadoRelatorio2.Value = _Resultado2;
            }
            catch (Exception ex)
            {
                // Errors are shown with the title "Aviso" and not rethrown; the caller still gets
                // a form, and Load will try to render it in whatever state setup reached.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Three-list form: DadosEmpresa needs at least six items (0 to 5), because Email here uses
        /// item 3 alone.
        /// </summary>
        public RelPadraoMestreDetalhe(ArrayList DadosEmpresa, ArrayList Resultado1, ArrayList Resultado2, ArrayList Resultado3, string NomeRelatorio, string DataSource1, string DataSource2, string DataSource3, string Titulo, string Filtro)
        {
            try
            {
                // Inicializa o relatorio
                InitializeComponent();
                _DadosEmpresa = DadosEmpresa;
                _Resultado1 = Resultado1;
                _Resultado2 = Resultado2;
                _Resultado3 = Resultado3;
                _NomeRelatorio = NomeRelatorio;
                _DataSource1 = DataSource1;
                _DataSource2 = DataSource2;
                _DataSource3 = DataSource3;
                _Titulo = Titulo;
                _Filtro = Filtro;
                // Limpa os dados do DataSource do relatorio
                rptPadrao.LocalReport.DataSources.Clear();
                // Carrega o relatorio dinamicamento
                rptPadrao.LocalReport.ReportEmbeddedResource = "RELATORIOS." + _NomeRelatorio;
                // Passa as resultado para o relatorio se baseando no DataSource desejado
                Microsoft.Reporting.WinForms.ReportDataSource ResultadoRelatorio1 = new Microsoft.Reporting.WinForms.ReportDataSource(_DataSource1, _Resultado1);
                Microsoft.Reporting.WinForms.ReportDataSource ResultadoRelatorio2 = new Microsoft.Reporting.WinForms.ReportDataSource(_DataSource2, _Resultado2);
                // The third data source is registered last, after the first two.
                Microsoft.Reporting.WinForms.ReportDataSource ResultadoRelatorio3 = new Microsoft.Reporting.WinForms.ReportDataSource(_DataSource3, _Resultado3);
                // Indica que sera as imagens serao de fora do relatorio
                rptPadrao.LocalReport.EnableExternalImages = true;
                // Cria os nomes dos parametros para serem carregados no relatorio
                Microsoft.Reporting.WinForms.ReportParameter Nome = new Microsoft.Reporting.WinForms.ReportParameter("Nome", _DadosEmpresa[0].ToString());
                Microsoft.Reporting.WinForms.ReportParameter Endereco = new Microsoft.Reporting.WinForms.ReportParameter("Endereco", _DadosEmpresa[1].ToString());
                Microsoft.Reporting.WinForms.ReportParameter Telefone = new Microsoft.Reporting.WinForms.ReportParameter("Telefone", _DadosEmpresa[2].ToString());
                // Email is item 3 only, where the two-list constructor appends item 7.
                Microsoft.Reporting.WinForms.ReportParameter Email = new Microsoft.Reporting.WinForms.ReportParameter("Email", _DadosEmpresa[3].ToString());
                Microsoft.Reporting.WinForms.ReportParameter Site = new Microsoft.Reporting.WinForms.ReportParameter("Site", "CNPJ:" + _DadosEmpresa[4].ToString() + " I.E.:" + _DadosEmpresa[5].ToString());
                Microsoft.Reporting.WinForms.ReportParameter DataHora = new Microsoft.Reporting.WinForms.ReportParameter("DataHora", DateTime.Now.ToString());
                // The logo path is logo.png in Environment.CurrentDirectory, so it depends on the
                // process working directory at the time the form is built.
                string caminho = Environment.CurrentDirectory + "\\logo.png";
                Microsoft.Reporting.WinForms.ReportParameter pCaminhoLogo = new Microsoft.Reporting.WinForms.ReportParameter("CaminhoLogo", caminho);
                Microsoft.Reporting.WinForms.ReportParameter pTituloRelatorio = new Microsoft.Reporting.WinForms.ReportParameter("TituloRelatorio", _Titulo);
                Microsoft.Reporting.WinForms.ReportParameter pFiltro = new Microsoft.Reporting.WinForms.ReportParameter("Filtro", _Filtro);

                // Preenche a altura do relatorio de acordo com os caracteres do filtro
                int tamanho = _Filtro.Length;
                // Same length-to-height bands as the two-list constructor; keep all three copies
                // in step if one changes.
                if (tamanho >= 86 && tamanho <= 113)
                {
                    this.rptPadrao.Height = 6;
                }
                else if (tamanho >= 114 && tamanho <= 179)
                {
                    this.rptPadrao.Height = 8;
                }
                else if (tamanho >= 180 && tamanho <= 199)
                {
                    this.rptPadrao.Height = 10;
                }
                else if (tamanho >= 200 && tamanho <= 229)
                {
                    this.rptPadrao.Height = 12;
                }
                else if (tamanho >= 230 && tamanho <= 250)
                {
                    this.rptPadrao.Height = 14;
                }
                else
                {
                    this.rptPadrao.Height = 4;
                }

                // Passa os parametros para o relatorio
                rptPadrao.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { Nome, Endereco, Telefone, Email, Site, DataHora, pCaminhoLogo, pTituloRelatorio, pFiltro });
                // Passa o data source
                rptPadrao.LocalReport.DataSources.Add(ResultadoRelatorio1);
                // No SetDisplayMode call is made in this constructor, so the viewer keeps its
                // default display mode instead of PrintLayout.
                ResultadoRelatorio1.Value = _Resultado1;
                rptPadrao.LocalReport.DataSources.Add(ResultadoRelatorio2);
                ResultadoRelatorio2.Value = _Resultado2;
                rptPadrao.LocalReport.DataSources.Add(ResultadoRelatorio3);
                ResultadoRelatorio3.Value = _Resultado3;
            }
            catch (Exception ex)
            {
                // Same catch-and-notify handling as the other constructors.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Four-list form, and the only one whose header follows
        /// ConfiguracaoSistema.imprimir_fantasia_cabecalho.
        /// </summary>
        public RelPadraoMestreDetalhe(ArrayList DadosEmpresa, ArrayList Resultado1, ArrayList Resultado2, ArrayList Resultado3, ArrayList Resultado4, string NomeRelatorio, string DataSource1, string DataSource2, string DataSource3, string DataSource4, string Titulo, string Filtro)
        {
            try
            {
                // Inicializa o relatorio
                InitializeComponent();
                _DadosEmpresa = DadosEmpresa;
                _Resultado1 = Resultado1;
                _Resultado2 = Resultado2;
                _Resultado3 = Resultado3;
                _Resultado4 = Resultado4;
                _NomeRelatorio = NomeRelatorio;
                _DataSource1 = DataSource1;
                _DataSource2 = DataSource2;
                _DataSource3 = DataSource3;
                _DataSource4 = DataSource4;
                _Titulo = Titulo;
                _Filtro = Filtro;
                // Limpa os dados do DataSource do relatorio
                rptPadrao.LocalReport.DataSources.Clear();
                // Carrega o relatorio dinamicamento
                rptPadrao.LocalReport.ReportEmbeddedResource = "RELATORIOS." + _NomeRelatorio;

                // Passa as resultado para o relatorio se baseando no DataSource desejado
                Microsoft.Reporting.WinForms.ReportDataSource ResultadoRelatorio1 = new Microsoft.Reporting.WinForms.ReportDataSource(_DataSource1, _Resultado1);
                Microsoft.Reporting.WinForms.ReportDataSource ResultadoRelatorio2 = new Microsoft.Reporting.WinForms.ReportDataSource(_DataSource2, _Resultado2);
                Microsoft.Reporting.WinForms.ReportDataSource ResultadoRelatorio3 = new Microsoft.Reporting.WinForms.ReportDataSource(_DataSource3, _Resultado3);
                Microsoft.Reporting.WinForms.ReportDataSource ResultadoRelatorio4 = new Microsoft.Reporting.WinForms.ReportDataSource(_DataSource4, _Resultado4);
                // Indica que sera as imagens serao de fora do relatorio
                rptPadrao.LocalReport.EnableExternalImages = true;
                // Cria os nomes dos parametros para serem carregados no relatorio
                Microsoft.Reporting.WinForms.ReportParameter Nome = null;
                // An exact, case-sensitive match on "S" selects item 6; any other value, null
                // included, uses item 0. With "S", DadosEmpresa needs seven items, otherwise six.
                if (ConfiguracaoSistema.imprimir_fantasia_cabecalho == "S")
                {
                    Nome = new Microsoft.Reporting.WinForms.ReportParameter("Nome", _DadosEmpresa[6].ToString());//Nome fantasia
                }
                else
                {
                    Nome = new Microsoft.Reporting.WinForms.ReportParameter("Nome", _DadosEmpresa[0].ToString());//Nome razao social
                }

                Microsoft.Reporting.WinForms.ReportParameter Endereco = new Microsoft.Reporting.WinForms.ReportParameter("Endereco", _DadosEmpresa[1].ToString());
                Microsoft.Reporting.WinForms.ReportParameter Telefone = new Microsoft.Reporting.WinForms.ReportParameter("Telefone", _DadosEmpresa[2].ToString());
                Microsoft.Reporting.WinForms.ReportParameter Email = new Microsoft.Reporting.WinForms.ReportParameter("Email", _DadosEmpresa[3].ToString());
                Microsoft.Reporting.WinForms.ReportParameter Site = null;
                // The same flag is read again: with "S", Site is empty so no CNPJ/I.E. line prints
                // and items 4 and 5 are not read; otherwise Site carries them.
                if (ConfiguracaoSistema.imprimir_fantasia_cabecalho == "S")
                {
                    //se imprimir fantasia
                    Site = new Microsoft.Reporting.WinForms.ReportParameter("Site", "");
                }
                else
                {
                    //se imprimir rasao social
                    Site = new Microsoft.Reporting.WinForms.ReportParameter("Site", "CNPJ:" + _DadosEmpresa[4].ToString() + " I.E.:" + _DadosEmpresa[5].ToString());
                }
                
                Microsoft.Reporting.WinForms.ReportParameter DataHora = new Microsoft.Reporting.WinForms.ReportParameter("DataHora", DateTime.Now.ToString());
                string caminho = Environment.CurrentDirectory + "\\logo.png";
                Microsoft.Reporting.WinForms.ReportParameter pCaminhoLogo = new Microsoft.Reporting.WinForms.ReportParameter("CaminhoLogo", caminho);
                Microsoft.Reporting.WinForms.ReportParameter pTituloRelatorio = new Microsoft.Reporting.WinForms.ReportParameter("TituloRelatorio", _Titulo);
                Microsoft.Reporting.WinForms.ReportParameter pFiltro = new Microsoft.Reporting.WinForms.ReportParameter("Filtro", _Filtro);

                // Preenche a altura do relatorio de acordo com os caracteres do filtro
                int tamanho = _Filtro.Length;
                // Same height bands again; a 240-character filter gives 14, while a 251-character
                // one falls back to 4.
                if (tamanho >= 86 && tamanho <= 113)
                {
                    this.rptPadrao.Height = 6;
                }
                else if (tamanho >= 114 && tamanho <= 179)
                {
                    this.rptPadrao.Height = 8;
                }
                else if (tamanho >= 180 && tamanho <= 199)
                {
                    this.rptPadrao.Height = 10;
                }
                else if (tamanho >= 200 && tamanho <= 229)
                {
                    this.rptPadrao.Height = 12;
                }
                else if (tamanho >= 230 && tamanho <= 250)
                {
                    this.rptPadrao.Height = 14;
                }
                else
                {
                    this.rptPadrao.Height = 4;
                }

                // Passa os parametros para o relatorio
                rptPadrao.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { Nome, Endereco, Telefone, Email, Site, DataHora, pCaminhoLogo, pTituloRelatorio, pFiltro });
                // Passa o data source
                rptPadrao.LocalReport.DataSources.Add(ResultadoRelatorio1);
                // All four sources are added in order 1 to 4, each under the dataset name passed
                // in for it.
                ResultadoRelatorio1.Value = _Resultado1;
                rptPadrao.LocalReport.DataSources.Add(ResultadoRelatorio2);
                ResultadoRelatorio2.Value = _Resultado2;
                rptPadrao.LocalReport.DataSources.Add(ResultadoRelatorio3);
                ResultadoRelatorio3.Value = _Resultado3;
                rptPadrao.LocalReport.DataSources.Add(ResultadoRelatorio4);
                ResultadoRelatorio4.Value = _Resultado4;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs when the form loads, after a constructor has configured LocalReport; RefreshReport
        /// renders the report with the parameters and data set there, and external images are
        /// enabled again so the file logo can be drawn.
        /// </summary>
        private void RelPadraoMestreDetalhe_Load(object sender, EventArgs e)
        {
            rptPadrao.LocalReport.EnableExternalImages = true;
            rptPadrao.RefreshReport();
        }
    }
}
