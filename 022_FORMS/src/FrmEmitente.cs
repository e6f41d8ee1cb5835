/*
 * Lists emitters, meaning people with tipo_emitente = 'S', in the grid inherited from
 * FrmCadPadrao. The constructor builds the default query and the grid setup once. The SELECT list
 * comes from FormataGradeDAO for this form's name, a fixed 30-wide "X" column goes first and the
 * stored column formats follow. The field list, tab column and FrmPessoaDetalhe detail form are
 * then handed to the base class. Novo and Relatório open other forms through MenuSistema.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DB;
using POJOS;
using System.Data.SqlClient;
using UTEIS;
using FORMSPADRAO;
using DAO;

namespace FORMS
{
    public partial class FrmEmitente : FrmCadPadrao
    {
        public FrmEmitente()
        {
            InitializeComponent();
                       
            // Runs after InitializeComponent, so this.Name is already "FrmEmitente" when the
            // stored SELECT list and grid formats are looked up by it.
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {


            using (SqlConnection conexao = new ConexaoSql().Open())
            {

                UteisForms.setTipo("Emitente");

                UteisForms utefoms = new UteisForms(conexao);


                String sStringSelect = new FormataGradeDAO(conexao).RetornaSql(this.Name);

                // Because these are inner joins, a person with no address, document or contact
                // row, or whose codibge matches no city, is not listed. pessoa_id 0 is excluded,
                // and TOP caps the rows at the configured maximum.
                sSqlPadrao =
                    " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sStringSelect +
                    "  FROM pessoa P " +
                        "   INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id)   " +
                        "   INNER JOIN pessoa_documento PD  ON (PD.pessoa_id = P.pessoa_id)   " +
                        "   INNER JOIN pessoa_contato PC  ON (PC.pessoa_id = P.pessoa_id)  " +
                        "    INNER JOIN cidade C ON (C.cod_cidade = PE.codibge)  " +
                        " WHERE P.tipo_emitente = 'S' AND P.pessoa_id <> 0  ";
            }

            // Added before carregaGrade so this 30-wide "X" column comes ahead of every stored
            // column.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();


            // These field names use the join aliases P, PC, PD, PE and C from the query above, so
            // they must change together with it.
            campos.Add("P.pessoa_id");
            campos.Add("P.nome_pessoa");
            campos.Add("PC.telefone_comercial");
            campos.Add("PD.cpfcnpj");
            campos.Add("P.razao_social");
            campos.Add("PE.logradouro");
            campos.Add("PE.numero");
            campos.Add("PE.complemento");
            campos.Add("PE.bairro");
            campos.Add("PE.cep");
            campos.Add("C.nome_cidade");
            campos.Add("pe.codibge");

            sColunaTab = "Nome";
            nomeDaColuna = "P.nome_pessoa";


            Formulario = new FORMSPADRAO.FrmPessoaDetalhe();
        }


        private void carregaGrade()
        {

            String nameTela = this.Name;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection conexao = conexaoSql.Open())
                {
                    // One FormataColunaDataGrid is appended for each stored row for this screen,
                    // in the order the DAO returns them. An error shows the full exception text
                    // and keeps the columns added so far.
                    List<FormataGrade> al_ExigenciaNfe = new List<FormataGrade>(new FormataGradeDAO(conexao).TodosRegistros(nameTela));

                    foreach (FormataGrade pojo in al_ExigenciaNfe)
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = pojo.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = pojo.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = pojo.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = pojo.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = pojo.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = pojo.AlinharColuna;

                        al_colunas.Add(formataColunaDataGrid);
                    }

                    conexaoSql.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }


        private void btnNovo_Click(object sender, EventArgs e)
        {

            // The FormPadrao value matches the namespace of the form name passed on the next line.
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMSPADRAO.FrmPessoaDetalhe", "", UteisForms.ModuloSistema);

        }



        private void FrmEmitente_Activated(object sender, EventArgs e)
        {


        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            // The title and person type are set before the permission check, so they change even
            // when access is then denied.
            UteisForms.TituloRelatorio = "Emitente";
            UteisForms.TipoPessoaRelatorio = "tipo_emitente";

          
            if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
            {

                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;

            }


            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");

        }

        private void FrmEmitente_Load(object sender, EventArgs e)
        {

        }

    }

}
