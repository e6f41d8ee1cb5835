/*
 * Customer list screen built on FrmCadPadrao. The constructor sets the inherited grid state: the
 * query in sSqlPadrao, column formats in al_colunas, the searchable fields in campos, and the
 * detail form in Formulario. The buttons hand off to other forms through
 * MenuSistema.menuPrincipal, with UteisForms.FormPadrao set just before each call to the namespace
 * prefix of the form name passed. The report and "Carga" buttons check Permissoes first and stop
 * with a message when access is denied.
 */
using System;
using System.Collections.Generic;

namespace FORMS
{
    public partial class FrmCliente : FORMSPADRAO.FrmCadPadrao
    {
        public int IdCodigo;
        /// <summary>
        /// carregaGradeLoad runs inside the constructor, so the grid query and columns exist before
        /// Load.
        /// </summary>
        public FrmCliente()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

     
        private void FrmCliente_Activated(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// The connection opened here lives only for the using block; the query string itself is
        /// built while it is open. With TotalMaximoRegistroPesquisa 500 and camposSql "P.pessoa_id,
        /// P.nome_pessoa", the query starts " SELECT TOP 500 P.pessoa_id, P.nome_pessoa   FROM
        /// pessoa P". The inner joins drop any customer that lacks an address, document, contact,
        /// matching city or sales row, while seller and route are left joins and may be null.
        /// </summary>
        private void carregaGradeLoad()
        {

            //-----------------------------criar novo SQL padrao para ser usado na grade
            using (System.Data.SqlClient.SqlConnection db = new DB.ConexaoSql().Open())
            {
                UTEIS.UteisForms.setTipo("Cliente");

                new UTEIS.UteisForms(db);
                DAO.FormataGradeDAO formataGradeDAO = new DAO.FormataGradeDAO(db);

                string camposSql = formataGradeDAO.RetornaSql(this.Name);

                sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + camposSql +
                            "   FROM pessoa P " +
                            "           INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id) 	" +
                            "           INNER JOIN pessoa_documento PD  ON (PD.pessoa_id = P.pessoa_id)  	" +
                            "           INNER JOIN pessoa_contato PC  ON (PC.pessoa_id = P.pessoa_id) 	" +
                            "           INNER JOIN cidade C ON (C.cod_cidade = PE.codibge)   " +
                            "           INNER JOIN pessoa_venda PV  ON (PV.pessoa_id = P.pessoa_id)  " +
                            "           LEFT JOIN pessoa VE ON (VE.pessoa_id = PV.vendedor_id)  " +
                            "           LEFT JOIN rota R ON (PV.rota_id = R.rota_id)    " +
                            "   WHERE P.tipo_cliente = 'S'   AND P.pessoa_id <> 0   ";
            }

            // This "X" column, 30 wide, is added before carregaGrade appends the stored columns,
            // so it comes first in al_colunas.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);


            carregaGrade();
            // These names use the same aliases (P, PE, C, PC, PD, VE, R) as the joins in
            // sSqlPadrao, so they must change along with them.
            campos.Add("P.pessoa_id");
            campos.Add("P.nome_pessoa");
            campos.Add("P.razao_social");
            campos.Add("PE.bairro");
            campos.Add("PE.cep");
            campos.Add("C.nome_cidade");
            campos.Add("C.estado");
            campos.Add("PC.telefone_comercial");
            campos.Add("PD.cpfcnpj");
            campos.Add("PD.ie");
            campos.Add("VE.nome_pessoa");
            campos.Add("R.nome_rota");

            // Pairs the shown column name "Nome" with its SQL column P.nome_pessoa.
            sColunaTab = "Nome";
            nomeDaColuna = "P.nome_pessoa";

            Formulario = new FORMSPADRAO.FrmPessoaDetalhe();
        }

        private void carregaGrade()
        {
            string nomeFormulario = this.Name;

            try
            {
                // This local named DB hides the DB namespace, so DB.Open and DB.Close below call
                // this instance.
                DB.ConexaoSql DB = new DB.ConexaoSql();

                using (System.Data.SqlClient.SqlConnection con = DB.Open())
                {
                    DAO.FormataGradeDAO dao = new DAO.FormataGradeDAO(con);
                    List<POJOS.FormataGrade> lista = new List<POJOS.FormataGrade>(dao.TodosRegistros(nomeFormulario));

                    foreach (POJOS.FormataGrade pojoFormataGrade in lista)
                    {
                        formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = pojoFormataGrade.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = pojoFormataGrade.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = pojoFormataGrade.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = pojoFormataGrade.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = pojoFormataGrade.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = pojoFormataGrade.AlinharColuna;

                        al_colunas.Add(formataColunaDataGrid);
                    }
                    DB.Close();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        private void FrmCliente_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the person detail form with an empty second argument and the current
        /// ModuloSistema.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "FORMSPADRAO";
            UTEIS.MenuSistema.menuPrincipal("FORMSPADRAO.FrmPessoaDetalhe", "", UTEIS.UteisForms.ModuloSistema);

           
        }

        /// <summary>
        /// The selected list is handed to UteisForms, and the group-change flag is "S" only while
        /// the modal dialog is open. The list is cleared afterwards whatever the dialog did.
        /// </summary>
        private void btnAlteracaoGrupo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.setlistaAlteradosUteis(listaAlterados);
            UTEIS.UteisForms.setAlteraGrupo("S");
            FORMSPADRAO.FrmDefinirRotaVendedor frmDefinirrotav = new FORMSPADRAO.FrmDefinirRotaVendedor();
            frmDefinirrotav.ShowDialog();
            listaAlterados.Clear();
            UTEIS.UteisForms.setAlteraGrupo("N");
        }

        /// <summary>
        /// The permission check uses "C" and "FrmProdutoCarga", and only a true result opens
        /// ESTOQUE.FrmClienteCarga.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmProdutoCarga", POJOS.ConfigRetaguarda.IdLogin,"R"))
            {
                System.Windows.Forms.MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            UTEIS.UteisForms.FormPadrao = "ESTOQUE";
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmClienteCarga", "", UTEIS.UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Title and person type are set before the permission check, so they change even when
        /// access is denied. The module is passed as the literal "RETAGUARDA" rather than
        /// ModuloSistema.
        /// </summary>
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.TituloRelatorio = "Clientes";
            UTEIS.UteisForms.TipoPessoaRelatorio = "tipo_cliente";

            if (!UTEIS.UteisForms.Permissoes("R", this.Name, POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                System.Windows.Forms.MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            UTEIS.UteisForms.FormPadrao = "FORMS";
            UTEIS.MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "","RETAGUARDA");
        }
    }
}
