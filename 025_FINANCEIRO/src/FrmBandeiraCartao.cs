/*
 * Sets up the base list form for the bandeira_cartao table: the grid query and column layout are
 * built in the constructor, and a report of the rows is offered to users with report permission.
 * InitializeComponent must run before carregaGradeLoad, since both the column-list lookup and the
 * stored column formats are keyed on this.Name, which the designer assigns. carregaGradeLoad fills
 * sSqlPadrao, seeds al_colunas with an X column and then lets carregaGrade append the stored
 * formats after it. New records open FrmBandeiraCartaoDetalhe by type name, and each activation
 * reruns the base carregaDados.
 */
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FINANCEIRO
{
    public partial class FrmBandeiraCartao : FORMSPADRAO.FrmCadPadrao
    {
        public FrmBandeiraCartao()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            using (SqlConnection ConexaoAberta = new ConexaoSql().Open())
            {
                UteisForms formpadrao = new UteisForms(ConexaoAberta);
                Parametro _param = UteisForms.carregaParametro();
                int TotalPesquisa = _param.TotalMaximoRegistroPesquisa;
                string PesquisaInstanea = _param.PesquisaInstanea;
                String StringColum = new FormataGradeDAO(ConexaoAberta).RetornaSql(this.Name);

                // Row cap plus stored column list for this form: with a cap of 200 and columns
                // "bandeira_cartao_id, nome_bandeira, percentual" the text reads " SELECT TOP 200
                // bandeira_cartao_id, nome_bandeira, percentual           FROM bandeira_cartao
                // (NOLOCK) ".
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + StringColum + "           FROM bandeira_cartao (NOLOCK) ";
            }
            // First grid column, 30 wide, placed ahead of the stored layout because carregaGrade
            // only appends.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();
            // Field names, tab and column settings and the detail form are stored in members
            // inherited from FrmCadPadrao.
            campos.Add("bandeira_cartao_id");
            campos.Add("nome_bandeira");
            campos.Add("percentual");
            sColunaTab = "Banco";
            nomeDaColuna = "nome_bandeira";
            Formulario = new FrmBandeiraCartaoDetalhe();
        }
        private void carregaGrade()
        {
            // Local holding the form name; inside this method it hides the inherited Formulario
            // field.
            string Formulario = this.Name;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (var Conexao = conexaoSql.Open())
                {
                    FormataGradeDAO formataGradeDAO = new FormataGradeDAO(Conexao);
                    // Each stored row for this form name becomes one column format, in the order
                    // the DAO returns them.
                    foreach (FormataGrade item in formataGradeDAO.TodosRegistros(Formulario))
                    {
                        formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = item.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = item.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = item.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = item.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = item.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = item.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown in full, and columns appended before it stay in
                // al_colunas.
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FINANCEIRO";
            // Opens the detail form through the menu helper by its full type name.
            MenuSistema.menuPrincipal("FINANCEIRO.FrmBandeiraCartaoDetalhe", "", "RETAGUARDA");
        }
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Report access ("R") is checked for the logged-in user on this form's name.
                if (UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    relatorio();
                }
                else
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void relatorio()
        {
            ArrayList Al = null;

            // Null here means CarregaDados has already shown its error.
            Al = CarregaDados();
            RelPadrao VendasRPT = new RelPadrao(UteisEmpresa.DadosEmpresa, Al, "rptBandeiraCartao.rdlc", "DtsBandeiraCartao", "", "");
            VendasRPT.ShowDialog();
        }
        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql connDB = new ConexaoSql();

                using (SqlConnection ConexaoAberta = connDB.Open())
                {
                    BandeiraCartaoDAO bandeiraCartaoDAO = new BandeiraCartaoDAO(ConexaoAberta);
                    ArrayList Al = new ArrayList();
                    // Each BandeiraCartao from the DAO is copied into the ArrayList that relatorio
                    // hands to RelPadrao with rptBandeiraCartao.rdlc.
                    foreach (BandeiraCartao s in bandeiraCartaoDAO.TodosRegistros(""))
                    {
                        Al.Add(s);
                    }
                    connDB.Close();
                    return Al;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Returns null after showing the message instead of letting the exception reach
                // relatorio.
                return null;
            }
        }

        private void FrmBandeiraCartao_Activated(object sender, EventArgs e)
        {
            // Reruns the base carregaDados with an empty argument every time the form is
            // activated.
            base.carregaDados("");
        }
    }
}
