using System;
using System.Drawing;
using System.Windows.Forms;
using INTEGRACOES.iMendes.Controller;
using INTEGRACOES.iMendes.Model;

namespace ESTOQUE
{
    /// <summary>
    /// Atualização da tributação pela iMendes feita à mão (o agendador faz o mesmo por horário):
    /// envia os produtos (todos, os novos e pendentes ou os EANs informados) e consulta os produtos
    /// cuja tributação a iMendes alterou. FrmAssociarProdutoImendes avisa aqui, por
    /// RepostaAssociarCodigoImendes, que vinculou um código.
    /// </summary>
    public class FrmAtualizaTributacaoiMendes : Form
    {
        public static bool RepostaAssociarCodigoImendes;

        private readonly TextBox ctl_eans = new TextBox { Location = new Point(12, 28), Size = new Size(560, 20) };
        private readonly CheckBox ctl_somente_pendentes = new CheckBox { Text = "Somente produtos novos e pendentes", Location = new Point(12, 54), AutoSize = true, Checked = true };
        private readonly Button btnEnviar = new Button { Text = "Enviar produtos", Location = new Point(12, 80), Size = new Size(130, 30) };
        private readonly Button btnAlterados = new Button { Text = "Consultar alterados", Location = new Point(148, 80), Size = new Size(130, 30) };
        private readonly Button btnSair = new Button { Text = "&Sair", Location = new Point(492, 80), Size = new Size(80, 30) };
        private readonly ListBox lstResultado = new ListBox { Location = new Point(12, 118), Size = new Size(560, 260), HorizontalScrollbar = true };

        public FrmAtualizaTributacaoiMendes()
        {
            Name = "FrmAtualizaTributacaoiMendes";
            Text = "Atualizar tributação - iMendes";
            ClientSize = new Size(584, 390);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { new Label { Text = "EANs (separados por vírgula; vazio = conforme a opção abaixo)", Location = new Point(12, 12), AutoSize = true },
                                              ctl_eans, ctl_somente_pendentes, btnEnviar, btnAlterados, btnSair, lstResultado });
            btnEnviar.Click += (s, e) => Executa(EnviarProdutos);
            btnAlterados.Click += (s, e) => Executa(ConsultarAlterados);
            btnSair.Click += (s, e) => Close();
        }

        private void Executa(Action acao)
        {
            Cursor = Cursors.WaitCursor;
            lstResultado.Items.Clear();
            try
            {
                acao();
            }
            catch (Exception ex)
            {
                lstResultado.Items.Add("Erro: " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void EnviarProdutos()
        {
            var controller = new iMendesController();
            StatusCliente status = controller.ConsultaStatusCliente();
            if (status == null || !status.Sucesso)
            {
                lstResultado.Items.Add("Cliente não liberado na iMendes: " + status?.Mensagem);
                return;
            }
            RespostaEnvioProdutos resposta = controller.EnviaProdutos(ctl_somente_pendentes.Checked, ctl_eans.Text.Trim(), "", 1000);
            var cab = resposta?.respostaApi?.Cabecalho;
            lstResultado.Items.Add("Produtos enviados: " + cab?.ProdEnv + "   retornados: " + cab?.ProdRet);
            if (!string.IsNullOrEmpty(cab?.Mensagem))
                lstResultado.Items.Add(cab.Mensagem);
        }

        private void ConsultarAlterados()
        {
            RetornoAlteradosApi retorno = new iMendesController().ConsultaAlterados();
            lstResultado.Items.Add(retorno?.Cabecalho?.Mensagem ?? "Sem resposta");
            if (retorno?.Produto == null) return;
            foreach (ProdutoRetorno produto in retorno.Produto)
                lstResultado.Items.Add(produto.Codigo.PadLeft(14, '0') + "   revisão: " + produto.DtRev.ToString("dd/MM/yyyy"));
        }
    }
}
