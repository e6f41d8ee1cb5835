/*
 * Lists scheduled tasks from agendador_tarefa in the standard search grid and adds a button that
 * restarts the external AGENDADORTAREFAS program. A restart kills any running process of that
 * name, then starts the executable only if it is in the application's startup folder. Exceptions
 * from these steps are rethrown up to the button handler, which does not catch them.
 */
using FORMSPADRAO;
using DAO;
using BLL;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;
using System.Diagnostics;
using System.IO;

namespace FORMS
{
    public partial class FrmAgendadorTarefa : FrmCadPadrao
    {
        public FrmAgendadorTarefa()
        {
            InitializeComponent();

            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            // senteza de pesquisa para grid
            string campo = new FormataGradeDAO().RetornaSql(this.Name);
            // Same grid setup as the other lists: the row cap comes from ConfiguracaoSistema, the
            // columns from FormataGradeDAO for this form name, and both search and ordering use
            // nome_tarefa.
            sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " +
                campo +
            "   FROM agendador_tarefa (NOLOCK) "
                ;

            // carrega a grade padrao
            base.carregaGrade(this.Name);

            campos.Add("agendador_tarefa_id");
            campos.Add("nome_tarefa");
            campos.Add("comando");
            campos.Add("data_tarefa");
            campos.Add("hora_tarefa");

            // coluna na tabela que sera pesquisada
            sColunaTab = "nome_tarefa";

            // nome da coluna para ordenacao
            nomeDaColuna = "nome_tarefa";

            Formulario = new FrmAgendadorTarefaDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmAgendadorTarefaDetalhe", "", "RETAGUARDA");
        }

        private void btnIniciarAgendador_Click(object sender, EventArgs e)
        {
            VerificaAgendador();
        }

        private void VerificaAgendador()
        {
            try
            {                
                String diretorio = Application.StartupPath + @"\AGENDADORTAREFAS.exe";

                Process[] prs = Process.GetProcessesByName("AGENDADORTAREFAS");

                // With no running process the loop body never runs and the program is simply
                // started; otherwise FecharProcessos kills every process with that name.
                foreach (Process pr in prs)
                {
                    FecharProcessos();
                }

                carregaAgendador();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void carregaAgendador()
        {
            try
            {
                string local = Application.StartupPath + @"\AGENDADORTAREFAS.exe";

                // A missing executable is skipped with no message.
                if (File.Exists(local))
                {
                    Process.Start("AGENDADORTAREFAS", local);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void FecharProcessos()
        {
            try
            {
                Process[] prs = Process.GetProcessesByName("AGENDADORTAREFAS");

                foreach (Process pr in prs)
                {
                    // Kill ends each process at once; a failure on any one of them stops the loop
                    // and is rethrown.
                    pr.Kill();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
