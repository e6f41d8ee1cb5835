/*
 * Configures a search screen built on FrmPesqPadrao for open receivable cheque records of type
 * CHR, with emitter and bank. Only the constructor is defined. It loads system parameters over a
 * short-lived connection and sets the base SQL in sSqlPadrao. It then describes the grid columns
 * in al_colunas and lists the searchable fields in campos and the column named by sColunaTab. How
 * these inherited members drive the query and grid is decided by FrmPesqPadrao.
 */
using BLL;
using DB;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FORMSPADRAO {
    public partial class FrmPesquisaChequeTerceiros : FrmPesqPadrao {

        /// <summary>
        /// InitializeComponent must run first because it lays out panel1, which the base form
        /// supplies.
        /// </summary>
        public FrmPesquisaChequeTerceiros() {
            InitializeComponent();

            // The connection exists only for this block. It is passed to UteisForms and closed
            // when the using block ends. The parameter values read here are held in block-local
            // variables.
            using (SqlConnection conn = new ConexaoSql().Open()) {

                var _UteisForms = new UTEIS.UteisForms(conn);
                POJOS.Parametro objParametro = UTEIS.UteisForms.carregaParametro();

                decimal iTotalMaximoRegistroPesquisa = objParametro.TotalMaximoRegistroPesquisa;
                string sPesquisaInstantanea = objParametro.PesquisaInstanea;
            }

            // The TOP count comes from POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa, so
            // 500 yields "SELECT TOP 500". Rows are kept when receber_pagar is 'R', data_pagamento
            // is null and tipo is 'CHR'. Inner joins drop records whose emitente_id or banco_id
            // has no match. NOLOCK reads without shared locks on SQL Server, so uncommitted rows
            // may appear. The embedded tabs are only whitespace.
            sSqlPadrao = " SELECT TOP "+ POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa+" CP.conta_pagar_receber_id , "
                        + "  CP.numero_documento , " + " E.nome_pessoa , "
                        + "  CP.valor_documento ,    " + " CP.data_vencimento , "
                        + "  BA.nome_banco , "
                        + "  \tCP.agencia , "
                        + "  \tCP.conta_emitente , "
                        + " \t CP.data_emissao ,  "
                        + "  \t CP.alinea           FROM conta_pagar_receber CP (NOLOCK)  "
                        + " INNER JOIN pessoa E (NOLOCK) ON (E.pessoa_id = CP.emitente_id)  "
                        + " INNER JOIN banco ba (NOLOCK) ON (BA.banco_id = CP.banco_id)  "
                        + "  WHERE CP.receber_pagar = 'R' "
                        + " AND CP.data_pagamento IS NULL and CP.tipo = 'CHR' ";

            // A new object is created for each entry because the same field is reused and
            // al_colunas keeps a reference to each one.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // This leading entry has no counterpart in the SELECT list. The ten entries after it
            // match the ten selected columns in count and order, from conta_pagar_receber_id to
            // alinea.
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            // Flag properties are set either to "x" or to an empty string. What each flag does is
            // up to the code that reads al_colunas.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Cheque";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Emitente";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Banco";
            formataColunaDataGrid.TamanhoColuna = "70";
            // FormatoColuna is "d" here and for Emissão, "t" for Agência and Alínea, and empty for
            // the rest.
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Agência";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "t";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);


             formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conta";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Emissão";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


             formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Alínea";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "t";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            // Listed with the CP and E aliases used in sSqlPadrao, so they stay valid only while
            // those aliases remain in the query.
            campos.Add("CP.numero_documento");
            campos.Add("E.nome_pessoa");
            campos.Add("CP.data_vencimento");

            // Matches the NomeColuna text of the cheque-number entry exactly.
            sColunaTab = "Nº Cheque";

        }

    }
}
