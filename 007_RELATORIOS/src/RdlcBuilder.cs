/*
 * Generates a complete RDLC report definition as an XML string from a DataTable's schema, a list
 * of column settings, an optional grouping field and optional totals. BuildRdlc is the only public
 * entry point: it writes the report skeleton and calls the private builders in document order,
 * which are parameters, data source and dataset fields, the tablix body, and then the page header
 * and footer. Each builder returns its own XML fragment as text, and the small cell builders
 * further down supply the textboxes that the tablix and the header assemble. The dataset name, the
 * eight parameter names and the DataTable column names form a shared contract, because expressions
 * written into cells and the header refer to them by name. Numbers are written with the invariant
 * culture, and text values pass through Escape before they enter the XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace RELATORIOS
{
    /// <summary>
    /// Holds no mutable state. Every method builds its output in its own local StringBuilder, so
    /// nothing carries over from one call to the next.
    /// </summary>
    internal static class RdlcBuilder
    {
        /// <summary>
        /// Used for every double written into the XML so that decimals come out with a point
        /// whatever the current culture is. Under pt-BR, 27.7 would otherwise print as 27,7, which
        /// is not a valid RDL size.
        /// </summary>
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>
        /// Returns the whole report definition as one string. The content width computed here sizes
        /// the page header, the footer and the section width, while the tablix takes its own width
        /// from the columns. Margin and page size options are copied into the XML verbatim, so they
        /// must already carry a unit such as "cm".
        /// </summary>
        public static string BuildRdlc(
            DataTable data,
            IList<ColumnConfig> columns,
            GroupConfig group,
            ReportOptions options,
            IDictionary<string, string> parametersMeta,
            bool incluirLogo = false,
            IList<GroupTotal> grandTotals = null)
        {
            var sb = new StringBuilder();
            // The same name is given to the dataset declaration and to the tablix DataSetName.
            // Binding the DataTable at render time also has to use the name "Data".
            string dataSetName = "Data";

            double totalWidthCm = columns.Sum(c => c.WidthCm);
            // Only the exact text "29.7cm" is treated as the wide page; any other PageWidthCm
            // value, including "29.70cm", falls back to 21.0.
            double pageW = options.PageWidthCm == "29.7cm" ? 29.7 : 21.0;
            // Usable width is the page width minus 2cm. "29.7cm" gives 27.7 and any other page
            // width gives 19.0.
            double contentW = pageW - 2.0;

            sb.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            // The 2016 RDL namespace. The rd prefix is needed for the designer elements
            // DataSourceID and TypeName written by BuildDataSets.
            sb.AppendLine("<Report xmlns=\"http://schemas.microsoft.com/sqlserver/reporting/2016/01/reportdefinition\" xmlns:rd=\"http://schemas.microsoft.com/SQLServer/reporting/reportdesigner\">");
            sb.AppendLine("  <AutoRefresh>0</AutoRefresh>");
            // The report language sets the culture used to render formatted values, so the
            // #,##0.00 style formats in the cells appear with pt-BR separators.
            sb.AppendLine("  <Language>pt-BR</Language>");
            sb.AppendLine("  <ConsumeContainerWhitespace>true</ConsumeContainerWhitespace>");
            // Declares the parameter and field names that the header and cell expressions written
            // below refer to.
            sb.AppendLine(BuildReportParameters());
            sb.AppendLine(BuildDataSets(data, dataSetName));

            sb.AppendLine("  <ReportSections>");
            sb.AppendLine("    <ReportSection>");
            sb.AppendLine("      <Body>");
            sb.AppendLine("        <ReportItems>");
            // The tablix is the only body item. The 2cm body height is only a starting size,
            // because the body grows with the tablix rows.
            sb.AppendLine(BuildTablix(columns, group, dataSetName, grandTotals));
            sb.AppendLine("        </ReportItems>");
            sb.AppendLine("        <Height>2cm</Height>");
            sb.AppendLine("        <Style />");
            sb.AppendLine("      </Body>");
            sb.AppendLine("      <Page>");
            // The header and the footer receive the same content width, so their items line up
            // with the section width written after the page settings.
            sb.AppendLine(BuildPageHeader(options, contentW, incluirLogo));
            sb.AppendLine(BuildPageFooter(contentW));
            // Margins are inserted exactly as given, with no escaping or unit handling.
            sb.AppendLine("        <LeftMargin>" + options.MarginLeftCm + "</LeftMargin>");
            sb.AppendLine("        <RightMargin>" + options.MarginRightCm + "</RightMargin>");
            sb.AppendLine("        <TopMargin>" + options.MarginTopCm + "</TopMargin>");
            sb.AppendLine("        <BottomMargin>" + options.MarginBottomCm + "</BottomMargin>");
            sb.AppendLine("        <PageWidth>" + options.PageWidthCm + "</PageWidth>");
            sb.AppendLine("        <PageHeight>" + options.PageHeightCm + "</PageHeight>");
            sb.AppendLine("        <Style />");
            sb.AppendLine("      </Page>");
            // Written with the invariant culture followed by the cm unit, for example 19cm or
            // 27.7cm.
            sb.AppendLine("      <Width>" + contentW.ToString(Inv) + "cm</Width>");
            sb.AppendLine("    </ReportSection>");
            sb.AppendLine("  </ReportSections>");
            sb.AppendLine("</Report>");

            return sb.ToString();
        }

        /// <summary>
        /// Declares eight string parameters, each nullable, allowing blank and prompted by its own
        /// name. The header expressions read Nome, Endereco, Telefone, Email, Site, DataHora and
        /// Filtro1, and the logo image reads CaminhoLogo. Renaming an entry here therefore requires
        /// the matching Parameters! expression to change as well.
        /// </summary>
        private static string BuildReportParameters()
        {
            var sb = new StringBuilder();
            sb.AppendLine("  <ReportParameters>");
            string[] pNames = { "Nome", "Endereco", "Telefone", "Email", "Site", "DataHora", "CaminhoLogo", "Filtro1" };
            foreach (var p in pNames)
            {
                sb.AppendLine("    <ReportParameter Name=\"" + p + "\">");
                sb.AppendLine("      <DataType>String</DataType>");
                sb.AppendLine("      <Nullable>true</Nullable>");
                sb.AppendLine("      <AllowBlank>true</AllowBlank>");
                sb.AppendLine("      <Prompt>" + p + "</Prompt>");
                sb.AppendLine("    </ReportParameter>");
            }
            sb.AppendLine("  </ReportParameters>");
            return sb.ToString();
        }

        /// <summary>
        /// Writes one data source named DS and one dataset whose fields mirror the DataTable's
        /// columns in order. Only the schema is written, never the rows. The DataSet provider runs
        /// no query, so the connect string and the command text hold only a comment.
        /// </summary>
        private static string BuildDataSets(DataTable dt, string dataSetName)
        {
            var sb = new StringBuilder();
            sb.AppendLine("  <DataSources>");
            sb.AppendLine("    <DataSource Name=\"DS\">");
            sb.AppendLine("      <ConnectionProperties>");
            sb.AppendLine("        <DataProvider>System.Data.DataSet</DataProvider>");
            sb.AppendLine("        <ConnectString>/* local */</ConnectString>");
            sb.AppendLine("      </ConnectionProperties>");
            sb.AppendLine("      <rd:DataSourceID>1</rd:DataSourceID>");
            sb.AppendLine("    </DataSource>");
            sb.AppendLine("  </DataSources>");

            sb.AppendLine("  <DataSets>");
            sb.AppendLine("    <DataSet Name=\"" + dataSetName + "\">");
            sb.AppendLine("      <Query>");
            sb.AppendLine("        <DataSourceName>DS</DataSourceName>");
            sb.AppendLine("        <CommandText>/* local */</CommandText>");
            sb.AppendLine("      </Query>");
            sb.AppendLine("      <Fields>");
            // Field Name and DataField are both the column name, so every Fields!<name>.Value
            // expression in the cells must use the DataTable's exact column names.
            foreach (DataColumn c in dt.Columns)
            {
                sb.AppendLine("        <Field Name=\"" + Escape(c.ColumnName) + "\">");
                sb.AppendLine("          <DataField>" + Escape(c.ColumnName) + "</DataField>");
                // The type comes from ToRdlDataType, so a long column is declared as System.Int32
                // and a double column as System.Decimal.
                sb.AppendLine("          <rd:TypeName>" + ToRdlDataType(c.DataType) + "</rd:TypeName>");
                sb.AppendLine("        </Field>");
            }
            sb.AppendLine("      </Fields>");
            sb.AppendLine("    </DataSet>");
            sb.AppendLine("  </DataSets>");
            return sb.ToString();
        }

        /// <summary>
        /// Lays out a fixed 2.8cm header that holds one borderless rectangle with absolutely
        /// positioned items, all measured in cm from the rectangle's corner. The logo slot is 2.4
        /// by 2.1cm at the origin, and the text block starts 0.2cm to its right, at leftPad =
        /// 2.6cm. With contentW 19.0, txtWidth is 16.4cm.
        /// </summary>
        private static string BuildPageHeader(ReportOptions options, double contentW, bool incluirLogo)
        {
            double logoWidthCm = 2.4;
            double logoHeightCm = 2.1;
            double logoTop = 0.0;
            double logoLeft = 0.0;
            double leftPad = logoWidthCm + 0.20;
            double txtWidth = contentW - leftPad;

            var sb = new StringBuilder();
            sb.AppendLine("        <PageHeader>");
            sb.AppendLine("          <Height>2.8cm</Height>");
            sb.AppendLine("          <PrintOnFirstPage>true</PrintOnFirstPage>");
            sb.AppendLine("          <PrintOnLastPage>true</PrintOnLastPage>");
            sb.AppendLine("          <ReportItems>");
            sb.AppendLine("            <Rectangle Name=\"HeaderRect\">");
            sb.AppendLine("              <ReportItems>");

            // The logo is added only when requested. Without it, only the TxtNome line moves to
            // the left edge and widens to the full content width; the other contact lines still
            // start at leftPad.
            if (incluirLogo)
            {
                sb.AppendLine(BuildLogoImage("ImgLogo", logoTop, logoLeft, logoHeightCm, logoWidthCm));
            }

            // Top line, bold 10pt, 0.45cm high; the next line starts exactly where this one ends.
            sb.AppendLine(BuildHeaderText("TxtNome", "=Parameters!Nome.Value", 0.00, incluirLogo ? leftPad : 0.00, 0.45, incluirLogo ? txtWidth : contentW, 10, true, false));
            // TxtEndereco takes 70% of the text width, which is 11.48cm when contentW is 19.0.
            sb.AppendLine(BuildHeaderText("TxtEndereco", "=Parameters!Endereco.Value", 0.45, leftPad, 0.4, txtWidth * 0.7, 8, false, false));
            // TxtTelefone, TxtEmail and TxtSite share the third line at fixed offsets from
            // leftPad: lefts of 2.6, 5.2 and 11.1cm with widths of 2.5, 5.5 and 5.0cm. The last
            // one therefore ends 16.1cm from the left edge on any page width.
            sb.AppendLine(BuildHeaderText("TxtTelefone", "=Parameters!Telefone.Value", 0.9, leftPad, 0.4, 2.5, 8, false, false));
            sb.AppendLine(BuildHeaderText("TxtEmail", "=Parameters!Email.Value", 0.9, leftPad + 2.6, 0.4, 5.5, 8, false, false));
            sb.AppendLine(BuildHeaderText("TxtSite", "=Parameters!Site.Value", 0.9, leftPad + 8.5, 0.4, 5.0, 8, false, false));
            // Occupies the last 3cm of the top line, right-aligned and italic. With contentW 19.0
            // it starts at 16cm.
            sb.AppendLine(BuildHeaderText("TxtDataHora", "=Parameters!DataHora.Value", 0.0, contentW - 3.0, 0.4, 3.0, 8, false, true));

            // An empty 1pt textbox whose solid bottom border draws a horizontal rule at 1.35cm,
            // running from leftPad to the right edge. CanGrow false keeps it at its 0.05cm height.
            sb.AppendLine("                <Textbox Name=\"LineSep\">\n" +
                          "                  <CanGrow>false</CanGrow><KeepTogether>true</KeepTogether>\n" +
                          "                  <Paragraphs><Paragraph><TextRuns><TextRun>\n" +
                          "                    <Value></Value><Style><FontSize>1pt</FontSize></Style>\n" +
                          "                  </TextRun></TextRuns><Style /></Paragraph></Paragraphs>\n" +
                          "                  <Top>1.35cm</Top><Left>" + leftPad.ToString(Inv) + "cm</Left>\n" +
                          "                  <Height>0.05cm</Height><Width>" + (contentW - leftPad).ToString(Inv) + "cm</Width>\n" +
                          "                  <Style>\n" +
                          "                    <Border><Style>None</Style></Border>\n" +
                          "                    <BottomBorder><Style>Solid</Style><Width>1pt</Width></BottomBorder>\n" +
                          "                  </Style>\n" +
                          "                </Textbox>");

            // The title is a literal, not a parameter. Escape makes the text XML-safe, and it is
            // wrapped in quotes to form a string expression. It starts at 3cm, runs to the right
            // edge and is centered in 14pt bold.
            sb.AppendLine(BuildHeaderText("TxtTitulo", "=\"" + Escape(options.Title) + "\"", 1.50, 3.00, 0.7, contentW - 3.0, 14, true, false, "Center"));
            // The filter line comes last, from 2.20cm to 2.55cm. That keeps it inside the 2.6cm
            // rectangle, which in turn fits within the 2.8cm header.
            sb.AppendLine(BuildHeaderText("TxtFiltro1", "=Parameters!Filtro1.Value", 2.20, 0.00, 0.35, contentW, 7, false, false, "Center", "Gray"));

            sb.AppendLine("              </ReportItems>");
            sb.AppendLine("              <KeepTogether>true</KeepTogether>");
            sb.AppendLine("              <Height>2.6cm</Height>");
            sb.AppendLine("              <Width>" + contentW.ToString(Inv) + "cm</Width>");
            sb.AppendLine("              <Style>");
            sb.AppendLine("                <Border><Style>None</Style></Border>");
            // The rectangle's solid bottom border separates the header from the body on every
            // page.
            sb.AppendLine("                <BottomBorder><Style>Solid</Style></BottomBorder>");
            sb.AppendLine("              </Style>");
            sb.AppendLine("            </Rectangle>");
            sb.AppendLine("          </ReportItems>");
            sb.AppendLine("          <Style><Border><Style>None</Style></Border></Style>");
            sb.AppendLine("        </PageHeader>");

            return sb.ToString();
        }

        /// <summary>
        /// Footer with a single full-width italic line showing page N of M, printed on every page
        /// including the first and the last, with a top border as separator.
        /// </summary>
        private static string BuildPageFooter(double contentW)
        {
            var sb = new StringBuilder();
            sb.AppendLine("        <PageFooter>");
            sb.AppendLine("          <Height>0.7cm</Height>");
            sb.AppendLine("          <PrintOnFirstPage>true</PrintOnFirstPage>");
            sb.AppendLine("          <PrintOnLastPage>true</PrintOnLastPage>");
            sb.AppendLine("          <ReportItems>");
            // Each &amp; is the XML-encoded & operator, which concatenates the literal text with
            // Globals!PageNumber and Globals!TotalPages inside the expression.
            sb.AppendLine("            <Textbox Name=\"FooterPag\">\n" +
                          "              <CanGrow>true</CanGrow><KeepTogether>true</KeepTogether>\n" +
                          "              <Paragraphs><Paragraph><TextRuns><TextRun>\n" +
                          "                <Value>=\"Página :   \" &amp; Globals!PageNumber &amp; \"    de    \" &amp; Globals!TotalPages</Value>\n" +
                          "                <Style><FontStyle>Italic</FontStyle></Style>\n" +
                          "              </TextRun></TextRuns><Style /></Paragraph></Paragraphs>\n" +
                          "              <Top>0.05cm</Top><Left>0cm</Left><Height>0.55cm</Height><Width>" + contentW.ToString(Inv) + "cm</Width>\n" +
                          "              <Style>\n" +
                          "                <Border><Style>None</Style></Border>\n" +
                          "                <TopBorder><Style>Solid</Style></TopBorder>\n" +
                          "                <PaddingLeft>2pt</PaddingLeft><PaddingTop>2pt</PaddingTop>\n" +
                          "              </Style>\n" +
                          "            </Textbox>");
            sb.AppendLine("          </ReportItems>");
            sb.AppendLine("          <Style><Border><Style>None</Style></Border></Style>");
            sb.AppendLine("        </PageFooter>");
            return sb.ToString();
        }

        private static string BuildLogoImage(string name, double top, double left, double height, double width)
        {
            return "                <Image Name=\"" + name + "\">\n" +
                   "                  <Source>External</Source>\n" +
                   "                  <Value>=\"File://\" &amp; Parameters!CaminhoLogo.Value</Value>\n" +
                   "                  <Sizing>FitProportional</Sizing>\n" +
                   "                  <Top>" + top.ToString(Inv) + "cm</Top><Left>" + left.ToString(Inv) + "cm</Left>\n" +
                   "                  <Height>" + height.ToString(Inv) + "cm</Height><Width>" + width.ToString(Inv) + "cm</Width>\n" +
                   "                  <Style><Border><Style>None</Style></Border></Style>\n" +
                   "                </Image>";
        }

        /// <summary>
        /// Fills a Textbox template through string.Format. The value is inserted as given, so it
        /// must already be a Parameters! reference or escaped, quoted text, as the callers pass.
        /// Geometry is in cm and printed with the invariant culture, and the font size is in pt.
        /// Bold, italic and color add their style elements only when requested, and a null or empty
        /// color leaves the default.
        /// </summary>
        private static string BuildHeaderText(string name, string value, double top, double left, double height, double width,
            int fontSize, bool bold, bool italic, string align = "Left", string color = null)
        {
            string boldTag = bold ? "<FontWeight>Bold</FontWeight>" : "";
            string italicTag = italic ? "<FontStyle>Italic</FontStyle>" : "";
            string colorTag = !string.IsNullOrEmpty(color) ? "<Color>" + color + "</Color>" : "";

            // Placeholders 0 to 6 carry the name, value, font styling and alignment, and 7 to 10
            // the geometry. Swapping arguments misplaces items without causing any error.
            return string.Format(
                "                <Textbox Name=\"{0}\">\n" +
                "                  <CanGrow>true</CanGrow><KeepTogether>true</KeepTogether>\n" +
                "                  <Paragraphs><Paragraph><TextRuns><TextRun>\n" +
                "                    <Value>{1}</Value>\n" +
                "                    <Style><FontSize>{2}pt</FontSize>{3}{4}{5}</Style>\n" +
                "                  </TextRun></TextRuns>\n" +
                "                  <Style><TextAlign>{6}</TextAlign></Style>\n" +
                "                  </Paragraph></Paragraphs>\n" +
                "                  <Top>{7}cm</Top><Left>{8}cm</Left>\n" +
                "                  <Height>{9}cm</Height><Width>{10}cm</Width>\n" +
                "                  <Style><Border><Style>None</Style></Border>\n" +
                "                    <PaddingLeft>0.5pt</PaddingLeft><PaddingRight>0.5pt</PaddingRight>\n" +
                "                    <PaddingTop>0.5pt</PaddingTop><PaddingBottom>0.5pt</PaddingBottom>\n" +
                "                  </Style>\n" +
                "                </Textbox>",
                name, value, fontSize, boldTag, italicTag, colorTag, align,
                top.ToString(Inv), left.ToString(Inv), height.ToString(Inv), width.ToString(Inv)
            );
        }

        /// <summary>
        /// Builds the report's single table. TablixRows and the row hierarchy are written
        /// separately but must agree in count and order: header, group header if grouped, detail,
        /// subtotal if grouped with totals, and grand total if totals exist. Every row needs
        /// exactly one cell per column, matching the one TablixColumn and one column member written
        /// for each ColumnConfig.
        /// </summary>
        private static string BuildTablix(IList<ColumnConfig> cols, GroupConfig group, string dataSetName, IList<GroupTotal> grandTotals = null)
        {
            // Grouping applies only when a group with a non-empty FieldName is given. A null group
            // or an empty field name yields a flat table.
            bool hasGroup = group != null && !string.IsNullOrEmpty(group.FieldName);
            // Totals rows are built only when at least one GroupTotal is supplied.
            bool hasGrandTotal = grandTotals != null && grandTotals.Count() > 0;
            int colCount = cols.Count;

            // Criar Dictionary de campo -> funcao para lookup rapido
            var totalFieldFuncoes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (hasGrandTotal)
            {
                // Keys are compared case-insensitively, so a total for "valor" matches the column
                // "Valor". A repeated field name keeps the last function given, and a blank
                // function becomes Sum.
                foreach (var gt in grandTotals)
                    totalFieldFuncoes[gt.FieldName] = string.IsNullOrEmpty(gt.Funcao) ? "Sum" : gt.Funcao;
            }

            double totalW = cols.Sum(c => c.WidthCm);
            // The tablix width is the sum of the column widths but never below 5cm, so columns of
            // 1.5 and 2.0cm still yield 5cm.
            if (totalW < 5.0) totalW = 5.0;

            var sb = new StringBuilder();
            sb.AppendLine("          <Tablix Name=\"Tablix1\">");
            sb.AppendLine("            <TablixBody>");
            sb.AppendLine("              <TablixColumns>");
            foreach (var col in cols)
                sb.AppendLine("                <TablixColumn><Width>" + col.WidthCm.ToString(Inv) + "cm</Width></TablixColumn>");
            sb.AppendLine("              </TablixColumns>");
            sb.AppendLine("              <TablixRows>");

            // === HEADER ROW ===
            sb.AppendLine("                <TablixRow>");
            // Every row uses a fixed 0.6cm height, and the tablix height below multiplies the row
            // count by that figure.
            sb.AppendLine("                  <Height>0.6cm</Height>");
            sb.AppendLine("                  <TablixCells>");
            foreach (var col in cols)
            {
                sb.AppendLine("                    <TablixCell><CellContents>");
                sb.AppendLine(HeaderCell(col.Header));
                sb.AppendLine("                    </CellContents></TablixCell>");
            }
            sb.AppendLine("                  </TablixCells>");
            sb.AppendLine("                </TablixRow>");

            // === GROUP HEADER ROW (uma linha) ===
            if (hasGroup)
            {
                // One cell carries the group label and value, and the remaining colCount - 1 cells
                // are shaded blanks without any column span, so the row still has one cell per
                // column. With a single column, no blanks are added.
                sb.AppendLine("                <TablixRow>");
                sb.AppendLine("                  <Height>0.6cm</Height>");
                sb.AppendLine("                  <TablixCells>");
                sb.AppendLine("                    <TablixCell><CellContents>");
                sb.AppendLine(GroupHeaderCell(group.FieldName, group.HeaderText));
                sb.AppendLine("                    </CellContents></TablixCell>");
                for (int gc = 1; gc < colCount; gc++)
                {
                    sb.AppendLine("                    <TablixCell><CellContents>");
                    sb.AppendLine(EmptyGroupCell());
                    sb.AppendLine("                    </CellContents></TablixCell>");
                }
                sb.AppendLine("                  </TablixCells>");
                sb.AppendLine("                </TablixRow>");
            }

            // === DETAIL ROW ===
            sb.AppendLine("                <TablixRow>");
            sb.AppendLine("                  <Height>0.6cm</Height>");
            sb.AppendLine("                  <TablixCells>");
            foreach (var col in cols)
            {
                sb.AppendLine("                    <TablixCell><CellContents>");
                // Detail cells take the column's expression or field, its format and its
                // alignment, and repeat once per data row.
                sb.AppendLine(DetailCell(col));
                sb.AppendLine("                    </CellContents></TablixCell>");
            }
            sb.AppendLine("                  </TablixCells>");
            sb.AppendLine("                </TablixRow>");

            // === TOTAIS DE GRUPO ===
            if (hasGroup && hasGrandTotal)
            {
                // Subtotals reuse the grand-total cells. Because this row sits inside the group
                // member in the hierarchy below, an aggregate without a scope is evaluated over
                // the current group, which yields per-group values.
                sb.Append(BuildTotalsRow(cols, totalFieldFuncoes, "Subtotal"));
            }

            // === TOTAIS GERAIS ===
            if (hasGrandTotal)
            {
                // The grand total row comes last. It lies outside any group member, so its
                // aggregates cover the whole dataset.
                sb.Append(BuildTotalsRow(cols, totalFieldFuncoes, "Total Geral"));
            }

            sb.AppendLine("              </TablixRows>");
            sb.AppendLine("            </TablixBody>");
            // === COLUMN HIERARCHY ===
            sb.AppendLine("            <TablixColumnHierarchy><TablixMembers>");
            // One static column member per column, matching the TablixColumns count written above.
            foreach (var col in cols)
                sb.AppendLine("              <TablixMember />");
            sb.AppendLine("            </TablixMembers></TablixColumnHierarchy>");

            // === ROW HIERARCHY ===
            sb.AppendLine("            <TablixRowHierarchy>");
            sb.AppendLine("              <TablixMembers>");

            // Members without a Group are static rows, used here for the header and the totals.
            // KeepWithGroup After keeps the header with the following details across page breaks,
            // and Before keeps a totals row with the rows above it.
            if (!hasGroup)
            {
                // Sem grupo: Header, Detail, Totais
                sb.AppendLine("                <TablixMember><KeepWithGroup>After</KeepWithGroup></TablixMember>");
                sb.AppendLine("                <TablixMember><Group Name=\"Details\" /></TablixMember>");
                if (hasGrandTotal)
                    sb.AppendLine("                <TablixMember><KeepWithGroup>Before</KeepWithGroup></TablixMember>");
            }
            else
            {
                // Com grupo: Header, Grupo (header row + detail aninhado + totals),totalGeral
                string gfName = System.Text.RegularExpressions.Regex.Replace(group.FieldName, @"[^a-zA-Z0-9_]", "_");

                sb.AppendLine("                <TablixMember><KeepWithGroup>After</KeepWithGroup></TablixMember>");
                sb.AppendLine("                <TablixMember>");
                // The group name is gfName, which is the field name with every character outside
                // letters, digits and underscore replaced by '_', so "Data Venda" becomes
                // Grupo_Data_Venda. The grouping expression keeps the unchanged field name.
                sb.AppendLine("                  <Group Name=\"Grupo_" + gfName + "\">");
                sb.AppendLine("                    <GroupExpressions>");
                sb.AppendLine("                      <GroupExpression>=Fields!" + Escape(group.FieldName) + ".Value</GroupExpression>");
                sb.AppendLine("                    </GroupExpressions>");
                sb.AppendLine("                  </Group>");
                // Groups are sorted ascending by the same field, so their order does not depend on
                // the row order of the DataTable.
                sb.AppendLine("                  <SortExpressions>");
                sb.AppendLine("                    <SortExpression>");
                sb.AppendLine("                      <Value>=Fields!" + Escape(group.FieldName) + ".Value</Value>");
                sb.AppendLine("                      <Direction>Ascending</Direction>");
                sb.AppendLine("                    </SortExpression>");
                sb.AppendLine("                  </SortExpressions>");
                sb.AppendLine("                  <TablixMembers>");
                // Inside the group, the first static member is the group header row, followed by
                // the details and then, when totals exist, the subtotal row.
                sb.AppendLine("                    <TablixMember><KeepWithGroup>After</KeepWithGroup></TablixMember>");
                sb.AppendLine("                    <TablixMember><Group Name=\"Details\" /></TablixMember>");
                if (hasGrandTotal)
                    sb.AppendLine("                    <TablixMember><KeepWithGroup>Before</KeepWithGroup></TablixMember>");
                sb.AppendLine("                  </TablixMembers>");
                sb.AppendLine("                </TablixMember>");
                // This last static member, outside the group, is the grand total row.
                if (hasGrandTotal)
                    sb.AppendLine("                <TablixMember><KeepWithGroup>Before</KeepWithGroup></TablixMember>");
            }

            sb.AppendLine("              </TablixMembers>");
            sb.AppendLine("            </TablixRowHierarchy>");

            // Dataset bindings
            int totalRows = 2; // header + detail
            // Counts the rows actually written. With a group and totals that is 2 + 1 + 1 + 1 = 5
            // rows, and with neither, header plus detail give 1.2cm.
            if (hasGroup) totalRows++;
            if (hasGroup && hasGrandTotal) totalRows++;
            if (hasGrandTotal) totalRows++;
            double totalH = totalRows * 0.6;
            sb.AppendLine("            <DataSetName>" + dataSetName + "</DataSetName>");
            sb.AppendLine("            <Left>0.1cm</Left>");
            sb.AppendLine("            <Height>" + totalH.ToString(Inv) + "cm</Height>");
            sb.AppendLine("            <Width>" + totalW.ToString(Inv) + "cm</Width>");
            sb.AppendLine("            <Style><Border><Style>None</Style></Border></Style>");
            sb.AppendLine("          </Tablix>");
            return sb.ToString();
        }

        /// <summary>
        /// Writes one totals row with one cell per column, matched on ColumnConfig.Name rather than
        /// on the header. A column listed in totalFieldFuncoes gets an aggregate cell. The first
        /// column gets the label only if it is not totaled, and every remaining column gets a
        /// shaded blank. For the columns Cliente, Qtd and Valor with a total on Valor, the row
        /// reads label, blank, Sum. If the first column is itself totaled, firstColHandled is set
        /// at once and the label never appears.
        /// </summary>
        private static string BuildTotalsRow(IList<ColumnConfig> cols,
            IDictionary<string, string> totalFieldFuncoes, string label)
        {
            var sb = new StringBuilder();
            sb.AppendLine("                <TablixRow>");
            sb.AppendLine("                  <Height>0.6cm</Height>");
            sb.AppendLine("                  <TablixCells>");
            bool firstColHandled = false;
            foreach (var col in cols)
            {
                sb.AppendLine("                    <TablixCell><CellContents>");
                if (totalFieldFuncoes.TryGetValue(col.Name, out string funcao))
                {
                    sb.AppendLine(TotalAggCell(col.Name, col.Format, funcao));
                    firstColHandled = true;
                }
                else if (!firstColHandled)
                {
                    sb.AppendLine(TotalLabelCell(label));
                    firstColHandled = true;
                }
                else
                {
                    sb.AppendLine(EmptyStyledCell());
                }
                sb.AppendLine("                    </CellContents></TablixCell>");
            }
            sb.AppendLine("                  </TablixCells>");
            sb.AppendLine("                </TablixRow>");
            return sb.ToString();
        }

        /// <summary>
        /// Shows "&lt;label&gt;: &lt;value&gt;" for each group instance, where the label is
        /// headerText or, when that is empty, the field name. Bold 9pt on #E8E8E8, the same
        /// background as EmptyGroupCell, so the whole row reads as one band.
        /// </summary>
        private static string GroupHeaderCell(string fieldName, string headerText)
        {
            // Report item names must be unique. The first eight hex digits of a new Guid, behind a
            // prefix for each cell kind, give every generated textbox a distinct name with high
            // probability.
            string gid = Guid.NewGuid().ToString("N").Substring(0, 8);
            string txt = string.IsNullOrEmpty(headerText) ? fieldName : headerText;
            return "                      <Textbox Name=\"G_" + gid + "\">\n" +
                   "                        <CanGrow>true</CanGrow><KeepTogether>true</KeepTogether>\n" +
                   "                        <Paragraphs><Paragraph><TextRuns><TextRun>\n" +
                   "                          <Value>=\"" + Escape(txt) + ": \" &amp; Fields!" + Escape(fieldName) + ".Value</Value>\n" +
                   "                          <Style><FontWeight>Bold</FontWeight><FontSize>9pt</FontSize></Style>\n" +
                   "                        </TextRun></TextRuns><Style /></Paragraph></Paragraphs>\n" +
                   "                        <Style>\n" +
                   "                          <Border><Color>LightGrey</Color><Style>Solid</Style></Border>\n" +
                   "                          <BackgroundColor>#E8E8E8</BackgroundColor>\n" +
                   "                          <PaddingLeft>4pt</PaddingLeft><PaddingRight>2pt</PaddingRight>\n" +
                   "                          <PaddingTop>2pt</PaddingTop><PaddingBottom>2pt</PaddingBottom>\n" +
                   "                        </Style>\n" +
                   "                      </Textbox>";
        }

        /// <summary>
        /// Aggregate cell for one field. It uses the column's format, or #,##0.00 when that is
        /// blank. The function is matched case-insensitively: COUNT, AVG, MIN and MAX map to their
        /// RDL aggregates, while null or any other text becomes Sum.
        /// </summary>
        private static string TotalAggCell(string fieldName, string format, string funcao)
        {
            string tid = Guid.NewGuid().ToString("N").Substring(0, 8);
            string fmt = string.IsNullOrWhiteSpace(format)
                ? "<Format>#,##0.00</Format>"
                : "<Format>" + Escape(format) + "</Format>";

            string rdlFunc;
            switch ((funcao ?? "SUM").ToUpperInvariant())
            {
                // COUNT replaces the format with #,##0 even when the column has its own format, so
                // counts print without decimals.
                case "COUNT": rdlFunc = "Count"; fmt = "<Format>#,##0</Format>"; break;
                case "AVG": rdlFunc = "Avg"; break;
                case "MIN": rdlFunc = "Min"; break;
                case "MAX": rdlFunc = "Max"; break;
                default: rdlFunc = "Sum"; break;
            }

            // Bold and right-aligned on #F0F0F0, the same background as TotalLabelCell and
            // EmptyStyledCell, so a totals row reads as one band.
            return "                      <Textbox Name=\"T_" + tid + "\">\n" +
                   "                        <CanGrow>true</CanGrow><KeepTogether>true</KeepTogether>\n" +
                   "                        <Paragraphs><Paragraph><TextRuns><TextRun>\n" +
                   "                          <Value>=" + rdlFunc + "(Fields!" + Escape(fieldName) + ".Value)</Value>\n" +
                   "                          <Style><FontWeight>Bold</FontWeight>" + fmt + "</Style>\n" +
                   "                        </TextRun></TextRuns>\n" +
                   "                        <Style><TextAlign>Right</TextAlign></Style>\n" +
                   "                        </Paragraph></Paragraphs>\n" +
                   "                        <Style>\n" +
                   "                          <Border><Color>LightGrey</Color><Style>Solid</Style></Border>\n" +
                   "                          <BackgroundColor>#F0F0F0</BackgroundColor>\n" +
                   "                          <PaddingLeft>2pt</PaddingLeft><PaddingRight>4pt</PaddingRight>\n" +
                   "                          <PaddingTop>2pt</PaddingTop><PaddingBottom>2pt</PaddingBottom>\n" +
                   "                        </Style>\n" +
                   "                      </Textbox>";
        }

        /// <summary>
        /// Bold, right-aligned label such as "Subtotal" or "Total Geral". It is escaped and written
        /// as plain text.
        /// </summary>
        private static string TotalLabelCell(string label)
        {
            string tid = Guid.NewGuid().ToString("N").Substring(0, 8);
            return "                      <Textbox Name=\"TL_" + tid + "\">\n" +
                   "                        <CanGrow>true</CanGrow><KeepTogether>true</KeepTogether>\n" +
                   "                        <Paragraphs><Paragraph><TextRuns><TextRun>\n" +
                   "                          <Value>" + Escape(label) + "</Value>\n" +
                   "                          <Style><FontWeight>Bold</FontWeight></Style>\n" +
                   "                        </TextRun></TextRuns>\n" +
                   "                        <Style><TextAlign>Right</TextAlign></Style>\n" +
                   "                        </Paragraph></Paragraphs>\n" +
                   "                        <Style>\n" +
                   "                          <Border><Color>LightGrey</Color><Style>Solid</Style></Border>\n" +
                   "                          <BackgroundColor>#F0F0F0</BackgroundColor>\n" +
                   "                          <PaddingLeft>2pt</PaddingLeft><PaddingRight>4pt</PaddingRight>\n" +
                   "                          <PaddingTop>2pt</PaddingTop><PaddingBottom>2pt</PaddingBottom>\n" +
                   "                        </Style>\n" +
                   "                      </Textbox>";
        }

        /// <summary>
        /// Blank filler for the group header row. CanGrow false and the #E8E8E8 background match it
        /// to the label cell.
        /// </summary>
        private static string EmptyGroupCell()
        {
            string tid = Guid.NewGuid().ToString("N").Substring(0, 8);
            return "                      <Textbox Name=\"GE_" + tid + "\">\n" +
                   "                        <CanGrow>false</CanGrow><KeepTogether>true</KeepTogether>\n" +
                   "                        <Paragraphs><Paragraph><TextRuns><TextRun>\n" +
                   "                          <Value></Value><Style />\n" +
                   "                        </TextRun></TextRuns><Style /></Paragraph></Paragraphs>\n" +
                   "                        <Style>\n" +
                   "                          <Border><Color>LightGrey</Color><Style>Solid</Style></Border>\n" +
                   "                          <BackgroundColor>#E8E8E8</BackgroundColor>\n" +
                   "                          <PaddingLeft>2pt</PaddingLeft><PaddingRight>2pt</PaddingRight>\n" +
                   "                          <PaddingTop>2pt</PaddingTop><PaddingBottom>2pt</PaddingBottom>\n" +
                   "                        </Style>\n" +
                   "                      </Textbox>";
        }

        /// <summary>
        /// Blank filler for the totals rows, shaded #F0F0F0 like the aggregate and label cells.
        /// </summary>
        private static string EmptyStyledCell()
        {
            string tid = Guid.NewGuid().ToString("N").Substring(0, 8);
            return "                      <Textbox Name=\"E_" + tid + "\">\n" +
                   "                        <CanGrow>false</CanGrow><KeepTogether>true</KeepTogether>\n" +
                   "                        <Paragraphs><Paragraph><TextRuns><TextRun>\n" +
                   "                          <Value></Value><Style />\n" +
                   "                        </TextRun></TextRuns><Style /></Paragraph></Paragraphs>\n" +
                   "                        <Style>\n" +
                   "                          <Border><Color>LightGrey</Color><Style>Solid</Style></Border>\n" +
                   "                          <BackgroundColor>#F0F0F0</BackgroundColor>\n" +
                   "                          <PaddingLeft>2pt</PaddingLeft><PaddingRight>2pt</PaddingRight>\n" +
                   "                          <PaddingTop>2pt</PaddingTop><PaddingBottom>2pt</PaddingBottom>\n" +
                   "                        </Style>\n" +
                   "                      </Textbox>";
        }

        /// <summary>
        /// Column caption: the escaped header text in bold on a LightGrey background. A caption
        /// starting with '=' is read as an expression rather than as text.
        /// </summary>
        private static string HeaderCell(string text)
        {
            string tid = Guid.NewGuid().ToString("N").Substring(0, 8);
            return "                      <Textbox Name=\"H_" + tid + "\">\n" +
                   "                        <CanGrow>true</CanGrow><KeepTogether>true</KeepTogether>\n" +
                   "                        <Paragraphs><Paragraph><TextRuns><TextRun>\n" +
                   "                          <Value>" + Escape(text) + "</Value>\n" +
                   "                          <Style><FontWeight>Bold</FontWeight></Style>\n" +
                   "                        </TextRun></TextRuns><Style /></Paragraph></Paragraphs>\n" +
                   "                        <Style>\n" +
                   "                          <Border><Color>LightGrey</Color><Style>Solid</Style></Border>\n" +
                   "                          <BackgroundColor>LightGrey</BackgroundColor>\n" +
                   "                          <PaddingLeft>2pt</PaddingLeft><PaddingRight>2pt</PaddingRight>\n" +
                   "                          <PaddingTop>2pt</PaddingTop><PaddingBottom>2pt</PaddingBottom>\n" +
                   "                        </Style>\n" +
                   "                      </Textbox>";
        }

        /// <summary>
        /// The value comes from ColumnConfig.Expression when it is not blank. That text is used
        /// exactly as given and is not escaped, so it must already be a valid RDL expression in XML
        /// form. Otherwise the cell reads the field named by ColumnConfig.Name. A format is added
        /// only when one is given.
        /// </summary>
        private static string DetailCell(ColumnConfig c)
        {
            string tid = Guid.NewGuid().ToString("N").Substring(0, 8);
            string expr = !string.IsNullOrWhiteSpace(c.Expression)
                ? c.Expression
                : "=Fields!" + Escape(c.Name) + ".Value";
            string fmt = string.IsNullOrWhiteSpace(c.Format) ? "" : "<Format>" + Escape(c.Format) + "</Format>";
            string align = ToRdlAlign(c.Align);

            return "                      <Textbox Name=\"D_" + tid + "\">\n" +
                   "                        <CanGrow>true</CanGrow><KeepTogether>true</KeepTogether>\n" +
                   "                        <Paragraphs><Paragraph><TextRuns><TextRun>\n" +
                   "                          <Value>" + expr + "</Value>\n" +
                   "                          <Style>" + fmt + "</Style>\n" +
                   "                        </TextRun></TextRuns>\n" +
                   "                        <Style><TextAlign>" + align + "</TextAlign></Style>\n" +
                   "                        </Paragraph></Paragraphs>\n" +
                   "                        <Style>\n" +
                   "                          <Border><Color>LightGrey</Color><Style>Solid</Style></Border>\n" +
                   "                          <PaddingLeft>2pt</PaddingLeft><PaddingRight>2pt</PaddingRight>\n" +
                   "                          <PaddingTop>2pt</PaddingTop><PaddingBottom>2pt</PaddingBottom>\n" +
                   "                        </Style>\n" +
                   "                      </Textbox>";
        }

        /// <summary>
        /// Maps a column's CLR type to the type name declared for the field, using exact type
        /// matches only. long and short also map to System.Int32, and double and float to
        /// System.Decimal. Any other type, such as byte or Guid, is declared as System.String.
        /// </summary>
        private static string ToRdlDataType(Type t)
        {
            if (t == typeof(string)) return "System.String";
            if (t == typeof(DateTime)) return "System.DateTime";
            if (t == typeof(bool)) return "System.Boolean";
            if (t == typeof(int) || t == typeof(long) || t == typeof(short)) return "System.Int32";
            if (t == typeof(decimal) || t == typeof(double) || t == typeof(float)) return "System.Decimal";
            return "System.String";
        }

        /// <summary>
        /// Only Center and Right map to themselves; every other TextAlign value yields Left.
        /// </summary>
        private static string ToRdlAlign(TextAlign a)
        {
            switch (a)
            {
                case TextAlign.Center: return "Center";
                case TextAlign.Right: return "Right";
                default: return "Left";
            }
        }

        /// <summary>
        /// Replaces the XML special characters &lt;, &gt;, &amp;, " and ' with entity references so
        /// that text can sit inside element content. Null and empty strings are returned unchanged,
        /// and when concatenated a null adds nothing between the tags.
        /// </summary>
        private static string Escape(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            return System.Security.SecurityElement.Escape(s);
        }
    }
}
