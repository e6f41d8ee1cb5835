/*
 * Lets the user choose, with checkboxes, which groups of business data to push to a remote
 * dashboard service, then sends them in a fixed order when Enviar is clicked. EnviarDados reads
 * each group from valviRiaBll and passes it with UteisEmpresa.Cnpj to a matching valviRia method.
 * It then writes to a log file beside the executable whether the reply was "OK". Users and
 * contingency-note notifications go out first. Every other group, and the final last-update stamp,
 * go out only when the subscription returned by VerificarAssinatura is active or in trial. The
 * whole run is synchronous on the UI thread and shows a wait cursor until a closing message box
 * appears.
 */
using BLL;
using POJOS;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Form with eight checkboxes, one per data group, and the Enviar button that starts the send
    /// run.
    /// </summary>
    public class FrmEnviarDadosAppCalleLix : Form
    {
        /// <summary>
        /// Subscription state fetched again at the start of each EnviarDados run; its
        /// modulo_ativado and assinatura_trial fields decide whether the gated groups are sent.
        /// </summary>
        ValviRiaAssinatura objAssinatura;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private CheckBox ctl_top_20;
        private CheckBox ctl_receita_despesa;
        private CheckBox ctl_contas_pagar_receber;
        private CheckBox ctl_movimento_caixa;
        private CheckBox ctl_venda_forma_pagamento;
        private CheckBox ctl_venda_anual;
        private CheckBox ctl_usuarios;
        private Button btnEnviar;
        private CheckBox ctl_notificacoes;
        /// <summary>
        /// Log file that each send step appends a sent or not-sent line to, placed in the folder
        /// the program started from.
        /// </summary>
        string ArquivoMensagem = Application.StartupPath + @"\LogCargaValviRia.txt";

        public FrmEnviarDadosAppCalleLix()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs every checked step in order. A step whose reply is not "OK" is only logged, and
        /// later steps still run. Any exception ends the run at once and is reported with the step
        /// name held in metodo.
        /// </summary>
        void EnviarDados()
        {
            // Name of the step in progress, shown in the error box if an exception escapes; it
            // keeps its last assigned value, so it names whichever step set it most recently.
            string metodo = "";
            try
            {
                // Branch id passed to the branch-aware list and send calls; it is fixed at "0",
                // while the accounts and top-ranking calls take no branch argument.
                string id_filial = "0";
                // The wait cursor stays until one of the three exits puts Cursors.Default back:
                // gate refusal, success or exception.
                Cursor = Cursors.WaitCursor;
                var valviRiaBll = new ValviRiaBll();
                var valviRia = new ValviRiaboard();
                string retorno = "";

                string cnpj = UteisEmpresa.Cnpj;
                var identificacao = new List<ValviRiaUsuario>();
                var receitaDespesa = new List<ValviRiaReceitaDespesa>();
                var movimentoCaixa = new List<ValviRiaMovimentoCaixa>();
                var movimentoCaixaDetalhes = new List<ValviRiaMovimentoCaixaDetalhes>();
                var movimentoCaixaPagamentos = new List<ValviRiaMovimentoCaixaPagamentos>();
                var vendasPorFormaPagamento = new List<ValviRiaVendasFormasPagamento>();
                var vendasAnual = new List<ValviRiaVendasAnual>();
                var produtosTop10Valores = new List<ValviRiaprodutosTop10Valor>();
                var produtosTop10Quantidade = new List<ValviRiaprodutosTop10Quantidade>();
                var gruposTop10Quantidade = new List<ValviRiaGruposTop10>();


                var contaPagar = new List<ValviRiaContaPagar>();

                var listNotificacoes = new List<ValviRiaNotificacoes>();


                // Queried before any send, because the gate further down reads the fields of this
                // object.
                objAssinatura = valviRia.VerificarAssinatura(cnpj);
                if (objAssinatura == null)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "CriarNovoUsuario - resultado = " + retorno);
                }

                #region Usuários
                // Sent before the subscription gate, so user logins reach the service even when
                // the module is not active.
                if (ctl_usuarios.Checked)
                {
                    identificacao = valviRiaBll.ListaLogin();
                    metodo = "CriarNovoUsuario";
                    retorno = valviRia.CriarNovoUsuario(cnpj, identificacao);
                    if (retorno == "OK")
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.CriarNovoUsuario - enviou");
                    }
                    else
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.CriarNovoUsuario - nao enviou");
                    }
                }
                #endregion

                #region Notificações

                // Also outside the gate. A notification is built and sent only when the count of
                // contingency notes is above zero. For example, a count of 3 yields one entry
                // saying 3 notes are pending, and a count of 0 sends nothing.
                if (ctl_notificacoes.Checked)
                {
                    #region Contingência

                    if (ConfigRetaguarda.TotalNotasContingencia > 0)
                    {
                        ValviRiaNotificacoes obg = new ValviRiaNotificacoes();

                        // Only titulo, descricao and cnpj carry data; categoria, url and usuario
                        // are sent as empty strings.
                        obg.categoria = "";
                        obg.titulo = "Notas em Contingência";
                        string descricao = "Existem " + ConfigRetaguarda.TotalNotasContingencia.ToString() + " notas fiscais em Contingência que não foram transmitidas para a SEFAZ.\nFavor regularizar p/ evitar possíveis MULTAS c/ o FISCO.";
                        obg.cnpj = UteisEmpresa.Cnpj;
                        obg.descricao = descricao;
                        obg.url = "";
                        obg.usuario = "";
                        listNotificacoes.Add(obg);

                        metodo = "ValviRiaNotificacoes";
                        retorno = valviRia.EnviarNotificacoes(cnpj, listNotificacoes);
                        if (retorno == "OK")
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarTotalFormasPagamento - enviou");
                        }
                        else
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarTotalFormasPagamento - nao enviou");
                        }

                    }
                    #endregion

                }
                    #endregion


                

           
                // Gate for the remaining groups: either the module is active ("1") or the trial is
                // "ok". Any other combination skips every group below, the last-update call and
                // the success message.
                if (objAssinatura.modulo_ativado == "1" || objAssinatura.assinatura_trial == "ok")
                {

               
                    #region Venda Anual
                    if (ctl_venda_anual.Checked)
                    {
                        // Each gated step follows the same pattern. It fetches the list, records
                        // the step name, sends with cnpj (and id_filial where accepted), then logs
                        // the result by comparing the reply with "OK".
                        vendasAnual = valviRiaBll.ListaVendaAnual(id_filial);
                        metodo = "EnviarVendasAnual";
                        retorno = valviRia.EnviarVendasAnual(cnpj, vendasAnual, id_filial);
                        if (retorno == "OK")
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarVendasAnual - enviou");
                        }
                        else
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarVendasAnual - nao enviou");
                        }
                    }
                    #endregion

                    #region Despesa/Receita

                    if (ctl_receita_despesa.Checked)
                    {

                        receitaDespesa = valviRiaBll.ListaReceitaDespesa(id_filial);
                        metodo = "EnviarReceitaDespesa";
                        retorno = valviRia.EnviarReceitaDespesa(cnpj, receitaDespesa, id_filial);
                        if (retorno == "OK")
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarReceitaDespesa - enviou");
                        }
                        else
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarReceitaDespesa - nao enviou");
                        }
                    }
                    #endregion

                    #region Total forma pagamento
                    if (ctl_venda_forma_pagamento.Checked)
                    {
                        vendasPorFormaPagamento = valviRiaBll.ListaVendaFormaPagamento(id_filial);
                        metodo = "EnviarTotalFormasPagamento";
                        retorno = valviRia.EnviarTotalFormasPagamento(cnpj, vendasPorFormaPagamento, id_filial);
                        if (retorno == "OK")
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarTotalFormasPagamento - enviou");
                        }
                        else
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarTotalFormasPagamento - nao enviou");
                        }

                    }
                    #endregion

                    #region Movimento Caixa
                    // One checkbox drives three sends in sequence: cash movements, then their
                    // details, then their payments. Each is fetched and sent on its own, so a
                    // non-"OK" reply for one does not stop the next.
                    if (ctl_movimento_caixa.Checked)
                    {
                        movimentoCaixa = valviRiaBll.ListaMovimentoCaixa(id_filial);
                        metodo = "EnviarMovimentoCaixa";
                        retorno = valviRia.EnviarMovimentoCaixa(cnpj, movimentoCaixa, id_filial);
                        if (retorno == "OK")
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarMovimentoCaixa - enviou");
                        }
                        else
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarMovimentoCaixa - nao enviou");
                        }


                        // Here the step name is set before the fetch, so an exception thrown while
                        // listing the details is also reported under this name.
                        metodo = "EnviarMovimentoCaixaDetalhes";
                        movimentoCaixaDetalhes = valviRiaBll.ListaMovimentoCaixaDetalhes(id_filial);
                        retorno = valviRia.EnviarMovimentoCaixaDetalhes(cnpj, movimentoCaixaDetalhes, id_filial);
                        if (retorno == "OK")
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarMovimentoCaixaDetalhes - enviou");
                        }
                        else
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarMovimentoCaixaDetalhes - nao enviou");
                        }

                        movimentoCaixaPagamentos = valviRiaBll.ListaMovimentoCaixaPagamentos(id_filial);
                        metodo = "EnviarMovimentoCaixaPagamentos";
                        retorno = valviRia.EnviarMovimentoCaixaPagamentos(cnpj, movimentoCaixaPagamentos, id_filial);
                        if (retorno == "OK")
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarMovimentoCaixaPagamentos - enviou");
                        }
                        else
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarMovimentoCaixaPagamentos - nao enviou");
                        }



                    }
                    #endregion

                    #region Contas a Pagar/Receber
                    // The accounts list is fetched without a branch id and sent with cnpj only.
                    if (ctl_contas_pagar_receber.Checked)
                    {

                        contaPagar = valviRiaBll.ListaContaPagar();
                        metodo = "EnviarContaPagar";
                        retorno = valviRia.EnviarContaPagar(cnpj, contaPagar);
                        if (retorno == "OK")
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarContaPagar - enviou");
                        }
                        else
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarContaPagar - nao enviou");
                        }
                    }
                    #endregion

                    #region Top 20
                    // Three rankings go out under this checkbox: products by value, products by
                    // quantity, and groups. None of these list calls takes the branch id.
                    if (ctl_top_20.Checked)
                    {
                        produtosTop10Valores = valviRiaBll.ListaProdutosTOP10Valor();
                        metodo = "EnviarProdutosTop10Valor";
                        retorno = valviRia.EnviarProdutosTop10Valor(cnpj, produtosTop10Valores);
                        if (retorno == "OK")
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.ListaProdutosTOP10Valor - enviou");
                        }
                        else
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.ListaProdutosTOP10Valor - nao enviou");
                        }



                        produtosTop10Quantidade = valviRiaBll.ListaProdutosTOP10Quantidade();
                        metodo = "EnviarProdutosTop10Quantidade";
                        retorno = valviRia.EnviarProdutosTop10Quantidade(cnpj, produtosTop10Quantidade);
                        if (retorno == "OK")
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarProdutosTop10Quantidade - enviou");
                        }
                        else
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarProdutosTop10Quantidade - nao enviou");
                        }


                        gruposTop10Quantidade = valviRiaBll.ListaGruposTOP10Valor();
                        metodo = "EnviarProdutosTop10Grupos";
                        retorno = valviRia.EnviarProdutosTop10Grupos(cnpj, gruposTop10Quantidade);
                        if (retorno == "OK")
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarProdutosTop10Grupos - enviou");
                        }
                        else
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.EnviarProdutosTop10Grupos - nao enviou");
                        }
                    }
                    #endregion

                    retorno = "";
                }
                else
                {
                    // The cursor is restored before the warning box is shown. Returning here skips
                    // the last-update call and the success message.
                    Cursor = Cursors.Default;
                    MessageBox.Show("Módulo não ativo !\native para uso gratuito por 7 dias !\nInstale no seu celular. \nAbra o navegador e digite o link app.painel-gestao.example.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //atualiza ultimo Update
                retorno = valviRia.UltimaAtualizacao(cnpj);
                metodo = "UltimaAtualizacao";
                if (retorno == "OK")
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.UltimaAtualizacao - enviou");
                }
                else
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "ValviRia - valviRia.UltimaAtualizacao - nao enviou");
                }
                Cursor = Cursors.Default;
                // Shown whenever no exception occurred, including when some steps were logged as
                // not sent.
                MessageBox.Show("Carga enviada com sucesso !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Restores the cursor and shows the step name with the exception message; nothing
                // further is sent after an exception.
                Cursor = Cursors.Default;
                MessageBox.Show("Metodo=" + metodo + "\n" + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }
        /// <summary>
        /// Calls EnviarDados directly on the UI thread, so the form does not respond until the
        /// whole run ends.
        /// </summary>
        private void btnEnviar_Click(object sender, EventArgs e)
        {
            EnviarDados();
        }
        /// <summary>
        /// Releases the designer components first, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. Every checkbox starts checked, so a plain click on Enviar sends all
        /// groups.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_notificacoes = new System.Windows.Forms.CheckBox();
            this.ctl_top_20 = new System.Windows.Forms.CheckBox();
            this.ctl_receita_despesa = new System.Windows.Forms.CheckBox();
            this.ctl_contas_pagar_receber = new System.Windows.Forms.CheckBox();
            this.ctl_movimento_caixa = new System.Windows.Forms.CheckBox();
            this.ctl_venda_forma_pagamento = new System.Windows.Forms.CheckBox();
            this.ctl_venda_anual = new System.Windows.Forms.CheckBox();
            this.ctl_usuarios = new System.Windows.Forms.CheckBox();
            this.btnEnviar = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_notificacoes);
            this.groupBox1.Controls.Add(this.ctl_top_20);
            this.groupBox1.Controls.Add(this.ctl_receita_despesa);
            this.groupBox1.Controls.Add(this.ctl_contas_pagar_receber);
            this.groupBox1.Controls.Add(this.ctl_movimento_caixa);
            this.groupBox1.Controls.Add(this.ctl_venda_forma_pagamento);
            this.groupBox1.Controls.Add(this.ctl_venda_anual);
            this.groupBox1.Controls.Add(this.ctl_usuarios);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(21, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(354, 218);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dados";
            // 
            // ctl_notificacoes
            // 
            this.ctl_notificacoes.AutoSize = true;
            this.ctl_notificacoes.Checked = true;
            this.ctl_notificacoes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_notificacoes.Location = new System.Drawing.Point(19, 198);
            this.ctl_notificacoes.Name = "ctl_notificacoes";
            this.ctl_notificacoes.Size = new System.Drawing.Size(116, 21);
            this.ctl_notificacoes.TabIndex = 7;
            this.ctl_notificacoes.Text = "Notificaçoes";
            this.ctl_notificacoes.UseVisualStyleBackColor = true;
            // 
            // ctl_top_20
            // 
            this.ctl_top_20.AutoSize = true;
            this.ctl_top_20.Checked = true;
            this.ctl_top_20.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_top_20.Location = new System.Drawing.Point(19, 171);
            this.ctl_top_20.Name = "ctl_top_20";
            this.ctl_top_20.Size = new System.Drawing.Size(206, 21);
            this.ctl_top_20.TabIndex = 6;
            this.ctl_top_20.Text = "Top 20 Produtos/Grupos";
            this.ctl_top_20.UseVisualStyleBackColor = true;
            // 
            // ctl_receita_despesa
            // 
            this.ctl_receita_despesa.AutoSize = true;
            this.ctl_receita_despesa.Checked = true;
            this.ctl_receita_despesa.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_receita_despesa.Location = new System.Drawing.Point(19, 148);
            this.ctl_receita_despesa.Name = "ctl_receita_despesa";
            this.ctl_receita_despesa.Size = new System.Drawing.Size(166, 21);
            this.ctl_receita_despesa.TabIndex = 5;
            this.ctl_receita_despesa.Text = "Receitas/Despesas";
            this.ctl_receita_despesa.UseVisualStyleBackColor = true;
            // 
            // ctl_contas_pagar_receber
            // 
            this.ctl_contas_pagar_receber.AutoSize = true;
            this.ctl_contas_pagar_receber.Checked = true;
            this.ctl_contas_pagar_receber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_contas_pagar_receber.Location = new System.Drawing.Point(19, 125);
            this.ctl_contas_pagar_receber.Name = "ctl_contas_pagar_receber";
            this.ctl_contas_pagar_receber.Size = new System.Drawing.Size(191, 21);
            this.ctl_contas_pagar_receber.TabIndex = 4;
            this.ctl_contas_pagar_receber.Text = "Contas Pagar/Receber";
            this.ctl_contas_pagar_receber.UseVisualStyleBackColor = true;
            // 
            // ctl_movimento_caixa
            // 
            this.ctl_movimento_caixa.AutoSize = true;
            this.ctl_movimento_caixa.Checked = true;
            this.ctl_movimento_caixa.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_movimento_caixa.Location = new System.Drawing.Point(19, 102);
            this.ctl_movimento_caixa.Name = "ctl_movimento_caixa";
            this.ctl_movimento_caixa.Size = new System.Drawing.Size(318, 21);
            this.ctl_movimento_caixa.TabIndex = 3;
            this.ctl_movimento_caixa.Text = "Movimento de Caixa (Vendas Terminais)";
            this.ctl_movimento_caixa.UseVisualStyleBackColor = true;
            // 
            // ctl_venda_forma_pagamento
            // 
            this.ctl_venda_forma_pagamento.AutoSize = true;
            this.ctl_venda_forma_pagamento.Checked = true;
            this.ctl_venda_forma_pagamento.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_venda_forma_pagamento.Location = new System.Drawing.Point(19, 79);
            this.ctl_venda_forma_pagamento.Name = "ctl_venda_forma_pagamento";
            this.ctl_venda_forma_pagamento.Size = new System.Drawing.Size(251, 21);
            this.ctl_venda_forma_pagamento.TabIndex = 2;
            this.ctl_venda_forma_pagamento.Text = "Vendas - Forma de Pagamento";
            this.ctl_venda_forma_pagamento.UseVisualStyleBackColor = true;
            // 
            // ctl_venda_anual
            // 
            this.ctl_venda_anual.AutoSize = true;
            this.ctl_venda_anual.Checked = true;
            this.ctl_venda_anual.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_venda_anual.Location = new System.Drawing.Point(19, 56);
            this.ctl_venda_anual.Name = "ctl_venda_anual";
            this.ctl_venda_anual.Size = new System.Drawing.Size(119, 21);
            this.ctl_venda_anual.TabIndex = 1;
            this.ctl_venda_anual.Text = "Venda Anual";
            this.ctl_venda_anual.UseVisualStyleBackColor = true;
            // 
            // ctl_usuarios
            // 
            this.ctl_usuarios.AutoSize = true;
            this.ctl_usuarios.Checked = true;
            this.ctl_usuarios.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_usuarios.Location = new System.Drawing.Point(19, 33);
            this.ctl_usuarios.Name = "ctl_usuarios";
            this.ctl_usuarios.Size = new System.Drawing.Size(91, 21);
            this.ctl_usuarios.TabIndex = 0;
            this.ctl_usuarios.Text = "Usuários";
            this.ctl_usuarios.UseVisualStyleBackColor = true;
            // 
            // btnEnviar
            // 
            this.btnEnviar.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnviar.Location = new System.Drawing.Point(397, 102);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(150, 42);
            this.btnEnviar.TabIndex = 1;
            this.btnEnviar.Text = "Enviar";
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // FrmEnviarDadosAppCalleLix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 251);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmEnviarDadosAppCalleLix";
            this.Text = "Enviar Carga - CalleLix";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
