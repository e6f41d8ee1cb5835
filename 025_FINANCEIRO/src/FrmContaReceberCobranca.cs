/*
 * Builds a printed collection report of open receivables (rows of conta_pagar_receber with tipo
 * 'CR' and SITUACAO 'A', unpaid and due) for the filters the user picks. On load, the form sets
 * both date pickers to the server date and fills the lookup combos. The client and city code boxes
 * open a search dialog on F2 and show the matching name in a label as their text changes. Printing
 * assembles one SQL string in a fixed order: the base select, then retornaFiltro's clauses, then
 * the period clause, then ORDER BY. CarregaDados runs that SQL through ContaPagarReceberDAO and
 * adds interest to overdue rows, and RelPadrao renders the rows. The Filtro field is shared by
 * btnImprimir_Click and retornaFiltro and becomes the report's filter caption, so the period lines
 * are written before the filter lines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using UTEIS;

namespace FINANCEIRO
{
    public class FrmContaReceberCobranca : Form
    {
        private IContainer components;

        private GroupBox gbFiltro;

        private Button button9;

        private Label lblFornecedor;

        private Label label4;

        private Label label2;

        private ComboBox ctl_planoconta_id;

        private Button button5;

        private ComboBox ctl_tipo_documento_id;

        private Button button1;

        private TextBox ctl_pessoa_id;

        private Label lblPessoa;

        private Button button2;

        private ComboBox ctl_empresa_id;

        private Label label1;

        private Label lblCidade;

        private PictureBox pictureBox3;

        private TextBox ctl_cidade;

        private Label label3;

        private Button button10;

        private ComboBox ctl_vendedor_id;

        private Label lbl_vendedor_id;

        private Button btnRota;

        private ComboBox ctl_rota;

        private Label lbl_rota;

        private Button btnSair;

        private Button btnImprimir;

        private CheckBox ctl_informar_periodo;

        private GroupBox gpPeriodo;

        public DateTimePicker ctl_data_final;

        public DateTimePicker ctl_data_inicial;

        /// <summary>
        /// Caption text listing the active filters, one per line ending in "\n". It is reset at the
        /// start of every print, so lines never carry over from an earlier report.
        /// </summary>
        private string Filtro = "";

        public FrmContaReceberCobranca()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Both pickers default to the server date rather than the workstation clock. The name
        /// labels are blanked because the designer leaves their own names as placeholder text.
        /// </summary>
        private void FrmContaPagarAnalitico_Load(object sender, EventArgs e)
        {
            this.lblCidade.Text = "";
            this.lblPessoa.Text = "";
            this.ctl_data_inicial.Value = UteisForms.DataServidor();
            this.ctl_data_final.Value = UteisForms.DataServidor();
            this.carregaCombo();
        }

        /// <summary>
        /// Each combo is replaced by what UteisForms.carregaCombo returns for its query, with the
        /// id column as value and the text column as display. Every combo except company is left
        /// with no selection, so those filters start inactive. Company is preselected to the
        /// current company, so reports are limited to it unless the user clears it. If one query
        /// throws, the message is shown and the combos after it stay unfilled.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                this.ctl_vendedor_id = UteisForms.carregaCombo("SELECT pessoa_id , nome_pessoa FROM pessoa (NOLOCK)  WHERE tipo_vendedor = 'S'", this.ctl_vendedor_id, "pessoa_id", "nome_pessoa");
                this.ctl_vendedor_id.SelectedIndex = -1;
                this.ctl_planoconta_id = UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N' ORDER BY descricao_conta ", this.ctl_planoconta_id, "plano_conta_id", "descricao_conta");
                this.ctl_planoconta_id.SelectedIndex = -1;
                this.ctl_tipo_documento_id = UteisForms.carregaCombo("SELECT tipo_documento_id , nome_tipo_documento   FROM tipo_documento (NOLOCK) ", this.ctl_tipo_documento_id, "tipo_documento_id", "nome_tipo_documento");
                this.ctl_tipo_documento_id.SelectedIndex = -1;
                this.ctl_empresa_id = UteisForms.carregaCombo("SELECT empresa_id , razao_social   FROM empresa (NOLOCK) ", this.ctl_empresa_id, "empresa_id", "razao_social");
                this.ctl_empresa_id.SelectedValue = UteisEmpresa.IdEmpresa;
                this.ctl_rota = UteisForms.carregaCombo("SELECT rota_id , nome_rota  FROM rota (NOLOCK) ", this.ctl_rota, "rota_id", "nome_rota");
                this.ctl_rota.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns a chain of " AND ..." clauses, adding one for each control whose Text is
        /// non-empty, and appends a matching caption line to Filtro. The aliases P, S, C and PE
        /// must match the select in btnImprimir_Click; S exists only when that method adds the
        /// nf_saida join. Example: client 15 plus a plan whose id is 3 gives " AND P.pessoa_id  =
        /// 15 AND C.plano_conta_id  = 3".
        /// </summary>
        private string retornaFiltro()
        {
            string condicao = "";
            string rotuloCliente = "";
            rotuloCliente = "Cliente : ";
            if (this.ctl_pessoa_id.Text != "")
            {
                long pessoaId;
                // TryParse leaves pessoaId at 0 when the text is not a whole number, so the clause
                // then compares against 0.
                long.TryParse(this.ctl_pessoa_id.Text, out pessoaId);
                condicao = condicao + " AND P.pessoa_id  = " + pessoaId;
                this.Filtro = this.Filtro + rotuloCliente + this.ctl_pessoa_id.Text + " " + this.lblPessoa.Text + "\n";
            }
            if (this.ctl_vendedor_id.Text != "")
            {
                // SelectedValue is the pessoa_id that carregaCombo bound as the value member, so
                // the sales rep id goes into the SQL while the name goes only into the caption.
                condicao = condicao + " AND S.vendedor_id  = " + this.ctl_vendedor_id.SelectedValue.ToString();
                this.Filtro = this.Filtro + "Vendedor    :" + this.ctl_vendedor_id.SelectedValue.ToString() + " - " + this.ctl_vendedor_id.Text + "\n";
            }
            if (this.ctl_rota.Text != "")
            {
                condicao = condicao + " AND S.rota_id  = " + this.ctl_rota.SelectedValue.ToString();
                this.Filtro = this.Filtro + "Rota    :" + this.ctl_rota.SelectedValue.ToString() + " - " + this.ctl_rota.Text + "\n";
            }
            if (this.ctl_planoconta_id.Text != "")
            {
                condicao = condicao + " AND C.plano_conta_id  = " + this.ctl_planoconta_id.SelectedValue.ToString();
                this.Filtro = this.Filtro + "Plano de Conta : " + this.ctl_planoconta_id.Text + "\n";
            }
            if (this.ctl_cidade.Text != "")
            {
                long codigoCidade;
                long.TryParse(this.ctl_cidade.Text, out codigoCidade);
                // The city code is matched against PE.codibge, the same column the base select
                // joins to cidade.cod_cidade, and the same code the city search dialog returns.
                condicao = condicao + " AND PE.codibge = " + codigoCidade;
                this.Filtro = this.Filtro + "Cidade : " + this.ctl_cidade.Text + "-" + this.lblCidade.Text + "\n";
            }
            if (this.ctl_tipo_documento_id.Text != "")
            {
                condicao = condicao + " AND C.tipo_documento_id = " + this.ctl_tipo_documento_id.SelectedValue.ToString();
                this.Filtro = this.Filtro + "Tipo de Documento : " + this.ctl_tipo_documento_id.Text + "\n";
            }
            if (this.ctl_empresa_id.Text != "")
            {
                condicao = condicao + " AND c.empresa_id = " + this.ctl_empresa_id.SelectedValue.ToString();
                this.Filtro = this.Filtro + "Empresa : " + this.ctl_empresa_id.Text + "\n";
            }
            return condicao;
        }

        /// <summary>
        /// Blanking the code also raises ctl_pessoa_id_TextChanged, which clears the label as well.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            this.ctl_pessoa_id.Text = "";
            this.lblPessoa.Text = "";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.ctl_planoconta_id.SelectedIndex = -1;
        }

        private void button5_Click(object sender, EventArgs e)
        {
            this.ctl_tipo_documento_id.SelectedValue = -1;
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the report SQL and returns the rows as an ArrayList, or null after showing the
        /// error message; the caller treats null like an empty list. The server date is read once,
        /// so every row is aged against the same day. Rows due on or before that day get interest,
        /// days late and a merged contact text; other rows are added unchanged.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection sqlConnection = conexaoSql.Open())
                {
                    ContaPagarReceberDAO contaPagarReceberDAO = new ContaPagarReceberDAO(sqlConnection);
                    ArrayList arrayList = new ArrayList();
                    DateTime dataServidor = UteisForms.DataServidor();
                    foreach (ContaPagarReceber current in contaPagarReceberDAO.RelCartaCobranca(Sql))
                    {
                        DateTime? data_vencimento = current.data_vencimento;
                        DateTime value = dataServidor;
                        if (data_vencimento.HasValue && data_vencimento.GetValueOrDefault() <= value)
                        {
                            decimal valor_atualizado = 0m;
                            decimal taxaJuros = 0m;
                            decimal valorJuros = 0m;
                            int atraso_dias = 0;
                            // The rate is read for the logged-in company (UteisEmpresa.IdEmpresa),
                            // not for the company chosen in the filter, and it is fetched again
                            // for each overdue row.
                            taxaJuros = UteisForms.TaxaJuros(UteisEmpresa.IdEmpresa);
                            atraso_dias = UteisForms.Atraso(dataServidor, Convert.ToDateTime(current.data_vencimento));
                            // The rate is treated as a monthly percentage spread over 30 days.
                            // Example: valor 300, taxa 3, 10 days late gives 300 × (3/30) × 10 /
                            // 100 = 3.00, so valor_atualizado is 303.00.
                            valorJuros = decimal.Round(current.valor * (taxaJuros / 30m) * atraso_dias / 100m, 2);
                            valor_atualizado = current.valor + valorJuros;
                            current.valor_atualizado = valor_atualizado;
                            current.atraso_dias = atraso_dias;
                            current.valor_juros = decimal.Round(valorJuros, 2);
                            // Address and phone are appended on their own lines to the name, so
                            // the report's name field prints them as one block. Only overdue rows
                            // get this.
                            current.nome_pessoa = current.nome_pessoa + "\n" + current.endereco_completo + "\nTel." + current.telefone_cliente;
                        }
                        arrayList.Add(current);
                    }
                    // The using block also disposes the connection; Close simply releases it
                    // before the list is returned.
                    conexaoSql.Close();
                    return arrayList;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Opens the cost-centre search as an MDI child of the "RETAGUARDA" parent. It passes the
        /// group box and control names that the search form is given as its target.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            FrmPesquisaCentroCusto modalTela = new FrmPesquisaCentroCusto("FrmContaPagarAnalitico", "detalhe", "", "", "", "", "gbFiltro", "ctl_centro_custo_id");
            modalTela.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("FORMSPADRAO.FrmPesquisaCentroCusto", modalTela);
        }

        /// <summary>
        /// Same pattern as the cost-centre search, here targeting ctl_planoconta_id inside
        /// gbFiltro.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            FrmPesquisaPlanoContas modalTela = new FrmPesquisaPlanoContas("FrmContaPagarAnalitico", "detalhe", "", "", "", "", "gbFiltro", "ctl_planoconta_id");
            modalTela.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("FORMSPADRAO.FrmPesquisaPlanoContas", modalTela);
        }

        /// <summary>
        /// Looks the code up only among people flagged as clients (tipo_cliente) and shows the
        /// name, or blanks the label when nothing is found. Convert.ToInt32 throws on non-numeric
        /// text, and that error is shown as a message box.
        /// </summary>
        private void BuscaPessoa(string IdPessoa)
        {
            string tipo = "";
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection sqlConnection = conexaoSql.Open())
                {
                    PessoaDAO pessoaDAO = new PessoaDAO(sqlConnection);
                    Pessoa pessoa = null;
                    tipo = "tipo_cliente";
                    pessoa = pessoaDAO.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), tipo);
                    if (pessoa != null)
                    {
                        this.lblPessoa.Text = pessoa.nome_pessoa;
                    }
                    else
                    {
                        this.lblPessoa.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Fires on every edit, including keystrokes and the value the search dialog writes back,
        /// so each change triggers a database lookup.
        /// </summary>
        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
        {
            if (this.ctl_pessoa_id.Text != "")
            {
                this.BuscaPessoa(this.ctl_pessoa_id.Text);
                return;
            }
            this.lblPessoa.Text = "";
        }

        private void ctl_pessoa_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.carregaPesquisaPessoa();
            }
        }

        /// <summary>
        /// The hashtable maps grid captions to column names, and the list sets each grid column's
        /// width and alignment. The SQL limits choices to clients. After the modal dialog closes,
        /// the code picked is read from the static ConfiguracaoSistema.CodigoSelecionado. Writing
        /// it into the box raises TextChanged, which fills the name label.
        /// </summary>
        private void carregaPesquisaPessoa()
        {
            Hashtable hashtable = new Hashtable();
            hashtable.Add("Código", "pessoa_id");
            hashtable.Add("Nome", "nome_pessoa");
            hashtable.Add("Razão Social", "razao_social");
            FormataColunaDataGrid item = null;
            List<FormataColunaDataGrid> list = new List<FormataColunaDataGrid>();
            item = new FormataColunaDataGrid
            {
                NomeColuna = "Código",
                TamanhoColuna = "90",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = "X"
            };
            list.Add(item);
            item = new FormataColunaDataGrid
            {
                NomeColuna = "Nome",
                TamanhoColuna = "130",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = ""
            };
            list.Add(item);
            item = new FormataColunaDataGrid
            {
                NomeColuna = "Razão Social",
                TamanhoColuna = "400",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = ""
            };
            list.Add(item);
            string sql = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK) ";
            sql += " WHERE tipo_cliente = 'S' ";
            FrmPesquisaPadrao frmPesquisaPadrao = new FrmPesquisaPadrao("FrmContaPagarAnalitico", "detalhe", hashtable, this.ctl_pessoa_id.Text, "Nome", "pessoa", list, sql, "Nome", "nome_pessoa", 0, "R", "", true);
            frmPesquisaPadrao.ShowDialog();
            this.ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            this.ctl_pessoa_id.Focus();
        }

        /// <summary>
        /// Enter moves focus to the next control and Shift+Enter to the previous one; Escape closes
        /// the form.
        /// </summary>
        private void FrmContaPagarAnalitico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                base.SelectNextControl(base.ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                base.Close();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.ctl_empresa_id.SelectedValue = -1;
        }

        private void ctl_empresa_id_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void ctl_cidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.carregaPesquisaCidade();
            }
        }

        /// <summary>
        /// Same search pattern as the client search, over the cidade table. The chosen cod_cidade
        /// is written into ctl_cidade, which raises BuscaCidade through TextChanged.
        /// </summary>
        private void carregaPesquisaCidade()
        {
            Hashtable hashtable = new Hashtable();
            hashtable.Add("Código", "cod_cidade");
            hashtable.Add("Nome", "nome_cidade");
            hashtable.Add("Estado", "estado");
            FormataColunaDataGrid item = null;
            List<FormataColunaDataGrid> list = new List<FormataColunaDataGrid>();
            item = new FormataColunaDataGrid
            {
                NomeColuna = "Código",
                TamanhoColuna = "90",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = "X"
            };
            list.Add(item);
            item = new FormataColunaDataGrid
            {
                NomeColuna = "Nome",
                TamanhoColuna = "250",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = ""
            };
            list.Add(item);
            item = new FormataColunaDataGrid
            {
                NomeColuna = "Etado",
                TamanhoColuna = "60",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = ""
            };
            list.Add(item);
            string sql = " SELECT cod_cidade , nome_cidade , estado  FROM  cidade (NOLOCK) ";
            FrmPesquisaPadrao frmPesquisaPadrao = new FrmPesquisaPadrao("FrmContaPagarAnalitico", "detalhe", hashtable, this.ctl_cidade.Text, "Nome", "cidade", list, sql, "Nome", "nome_cidade", 0, "R", "", true);
            frmPesquisaPadrao.ShowDialog();
            this.ctl_cidade.Text = ConfiguracaoSistema.CodigoSelecionado;
            this.ctl_cidade.Focus();
        }

        private void ctl_cidade_TextChanged(object sender, EventArgs e)
        {
            if (this.ctl_cidade.Text != "")
            {
                this.BuscaCidade(this.ctl_cidade.Text);
                return;
            }
            this.lblCidade.Text = "";
        }

        /// <summary>
        /// A connection is opened and disposed around the lookup, and the label gets whatever
        /// UteisForms.LocalizarCidade returns for the code. Failures appear as a message box.
        /// </summary>
        private void BuscaCidade(string CodCidade)
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (conexaoSql.Open())
                {
                    this.lblCidade.Text = UteisForms.LocalizarCidade(CodCidade);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            this.lblCidade.Text = "";
            this.ctl_cidade.Text = "";
        }

        private void button10_Click(object sender, EventArgs e)
        {
            this.ctl_vendedor_id.SelectedIndex = -1;
        }

        private void btnRota_Click(object sender, EventArgs e)
        {
            this.ctl_rota.SelectedIndex = -1;
        }

        /// <summary>
        /// Builds and runs the report. The order of steps matters: Filtro is reset first, the
        /// period caption is written, the SQL is assembled, and retornaFiltro then appends its
        /// caption lines while returning the WHERE clauses.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            this.Filtro = "";
            string filtroPeriodo = "";
            string ordenacao = "";
            ordenacao = " ORDER BY P.nome_pessoa, C.data_vencimento ";
            // Both date texts are checked with IsDate before use. BETWEEN includes both ends, so a
            // range of the 1st to the 31st keeps titles due on either day. Both branches restrict
            // to unpaid titles (data_pagamento IS NULL).
            if (this.ctl_informar_periodo.Checked)
            {
                if (!UteisForms.IsDate(this.ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (!UteisForms.IsDate(this.ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                filtroPeriodo = " AND C.data_pagamento IS  NULL AND C.data_vencimento  BETWEEN '" + this.ctl_data_inicial.Text + "' AND '" + this.ctl_data_final.Text + "' ";
                this.Filtro = "Data Inicial : " + this.ctl_data_inicial.Text + " Data Final : " + this.ctl_data_final.Text + "\n";
                Filtro += "Situação : Vencidas \n";
            }
            else
            {
                // Without a period, titles due up to the database's current date are included.
                filtroPeriodo = " AND C.data_pagamento IS  NULL AND C.data_vencimento <= GETDATE() ";
                Filtro += "Situação : Vencidas \n";
            }
            string joinSaida = "";
            // The nf_saida join is added only when a sales rep or route is chosen, because
            // retornaFiltro's clauses for those use alias S. Being an inner join, it leaves out
            // receivables that have no linked nf_saida_id.
            if (this.ctl_vendedor_id.Text != "" || this.ctl_rota.Text != "")
            {
                joinSaida += " INNER JOIN nf_saida S(NOLOCK) ON(S.nf_saida_id = c.nf_saida_id)  ";
            }
            // The inner joins to pessoa_endereco, pessoa_contato and cidade drop clients missing
            // any of those rows. A client with several address or contact rows yields one result
            // row per combination.
            string sql = " SELECT C.numero_documento , T.nome_tipo_documento , P.nome_pessoa , C.data_emissao ,         C.data_vencimento , C.valor ,   pe.logradouro + ' ,' + pe.numero + ' ' + pe.bairro + ' ' + CI.nome_cidade + ' ' + CI.estado AS ENDERECO, PC.telefone_comercial   FROM conta_pagar_receber C  (NOLOCK)     INNER JOIN tipo_documento T(NOLOCK) ON(T.tipo_documento_id = C.tipo_documento_id)    INNER JOIN conta_bancaria CB(NOLOCK) ON(CB.conta_bancaria_id = C.conta_bancaria_id)    LEFT JOIN banco B(NOLOCK) ON(B.banco_id = CB.banco_id)    INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = C.pessoa_id)   INNER JOIN pessoa_endereco PE(NOLOCK) ON(PE.pessoa_id = P.pessoa_id)  INNER JOIN pessoa_contato PC(NOLOCK) ON(P.pessoa_id = PC.pessoa_id)  INNER JOIN cidade CI(NOLOCK) ON(PE.codibge = CI.cod_cidade) " + joinSaida + "  WHERE C.SITUACAO = 'A' AND C.tipo = 'CR' ";
            ArrayList arrayList = null;
            string relatorio = "";
            relatorio = "rptContaReceberCobranca.rdlc";
            // ORDER BY must come last, so the filters and the period are appended before it.
            sql = sql + this.retornaFiltro() + filtroPeriodo + ordenacao;
            arrayList = this.CarregaDados(sql);
            // Both a failed load (null) and an empty result lead to the "no movement" message.
            if (arrayList != null && arrayList.Count > 0)
            {
                // "DtsContaPagarReceber" is the dataset name handed to
                // rptContaReceberCobranca.rdlc. Filtro is passed so the report can print the
                // active filters.
                RelPadrao modalTela = new RelPadrao(UteisEmpresa.DadosEmpresa, arrayList, relatorio, "DtsContaPagarReceber", this.Filtro, "");
                modalTela.ShowDialog();
                return;
            }
            else
            {
                MessageBox.Show("Não há movimento no periodo informado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Disposing the form closes it and releases its controls.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Shows the date pickers only while the period checkbox is ticked. This matches the
        /// designer, which starts gpPeriodo hidden.
        /// </summary>
        private void ctl_informar_periodo_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ctl_informar_periodo.Checked)
            {
                this.gpPeriodo.Visible = true;
                return;
            }
            this.gpPeriodo.Visible = false;
        }

        /// <summary>
        /// Releases the designer's component container before the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: it places the filter controls in gbFiltro, wires the click, key and
        /// text events used above, and attaches Load and KeyDown to the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmContaReceberCobranca));
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.btnRota = new System.Windows.Forms.Button();
            this.ctl_rota = new System.Windows.Forms.ComboBox();
            this.lbl_rota = new System.Windows.Forms.Label();
            this.button10 = new System.Windows.Forms.Button();
            this.ctl_vendedor_id = new System.Windows.Forms.ComboBox();
            this.lbl_vendedor_id = new System.Windows.Forms.Label();
            this.lblCidade = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.ctl_empresa_id = new System.Windows.Forms.ComboBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPessoa = new System.Windows.Forms.Label();
            this.ctl_cidade = new System.Windows.Forms.TextBox();
            this.ctl_pessoa_id = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.ctl_tipo_documento_id = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.ctl_planoconta_id = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblFornecedor = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.gpPeriodo = new System.Windows.Forms.GroupBox();
            this.ctl_data_final = new System.Windows.Forms.DateTimePicker();
            this.ctl_data_inicial = new System.Windows.Forms.DateTimePicker();
            this.ctl_informar_periodo = new System.Windows.Forms.CheckBox();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.gpPeriodo.SuspendLayout();
            this.SuspendLayout();
            this.gbFiltro.Controls.Add(this.ctl_informar_periodo);
            this.gbFiltro.Controls.Add(this.gpPeriodo);
            this.gbFiltro.Controls.Add(this.btnRota);
            this.gbFiltro.Controls.Add(this.ctl_rota);
            this.gbFiltro.Controls.Add(this.lbl_rota);
            this.gbFiltro.Controls.Add(this.button10);
            this.gbFiltro.Controls.Add(this.ctl_vendedor_id);
            this.gbFiltro.Controls.Add(this.lbl_vendedor_id);
            this.gbFiltro.Controls.Add(this.lblCidade);
            this.gbFiltro.Controls.Add(this.button2);
            this.gbFiltro.Controls.Add(this.ctl_empresa_id);
            this.gbFiltro.Controls.Add(this.pictureBox3);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.lblPessoa);
            this.gbFiltro.Controls.Add(this.ctl_cidade);
            this.gbFiltro.Controls.Add(this.ctl_pessoa_id);
            this.gbFiltro.Controls.Add(this.label3);
            this.gbFiltro.Controls.Add(this.button5);
            this.gbFiltro.Controls.Add(this.ctl_tipo_documento_id);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Controls.Add(this.ctl_planoconta_id);
            this.gbFiltro.Controls.Add(this.label4);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.lblFornecedor);
            this.gbFiltro.Controls.Add(this.button9);
            this.gbFiltro.Location = new System.Drawing.Point(7, 22);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(517, 266);
            this.gbFiltro.TabIndex = 143;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            this.btnRota.Image = (System.Drawing.Image)resources.GetObject("btnRota.Image");
            this.btnRota.Location = new System.Drawing.Point(472, 168);
            this.btnRota.Name = "btnRota";
            this.btnRota.Size = new System.Drawing.Size(30, 23);
            this.btnRota.TabIndex = 1594;
            this.btnRota.UseVisualStyleBackColor = true;
            this.btnRota.Click += new System.EventHandler(this.btnRota_Click);
            this.ctl_rota.FormattingEnabled = true;
            this.ctl_rota.Location = new System.Drawing.Point(117, 170);
            this.ctl_rota.Name = "ctl_rota";
            this.ctl_rota.Size = new System.Drawing.Size(342, 21);
            this.ctl_rota.TabIndex = 1593;
            this.lbl_rota.AutoSize = true;
            this.lbl_rota.Location = new System.Drawing.Point(79, 170);
            this.lbl_rota.Name = "lbl_rota";
            this.lbl_rota.Size = new System.Drawing.Size(30, 13);
            this.lbl_rota.TabIndex = 1592;
            this.lbl_rota.Text = "Rota";
            this.button10.Image = (System.Drawing.Image)resources.GetObject("button10.Image");
            this.button10.Location = new System.Drawing.Point(472, 145);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(30, 23);
            this.button10.TabIndex = 1591;
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            this.ctl_vendedor_id.FormattingEnabled = true;
            this.ctl_vendedor_id.Location = new System.Drawing.Point(117, 147);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_vendedor_id.TabIndex = 1590;
            this.lbl_vendedor_id.AutoSize = true;
            this.lbl_vendedor_id.Location = new System.Drawing.Point(58, 147);
            this.lbl_vendedor_id.Name = "lbl_vendedor_id";
            this.lbl_vendedor_id.Size = new System.Drawing.Size(53, 13);
            this.lbl_vendedor_id.TabIndex = 1589;
            this.lbl_vendedor_id.Text = "Vendedor";
            this.lblCidade.AutoSize = true;
            this.lblCidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblCidade.Location = new System.Drawing.Point(203, 99);
            this.lblCidade.Name = "lblCidade";
            this.lblCidade.Size = new System.Drawing.Size(66, 17);
            this.lblCidade.TabIndex = 1588;
            this.lblCidade.Text = "lblCidade";
            this.button2.Image = (System.Drawing.Image)resources.GetObject("button2.Image");
            this.button2.Location = new System.Drawing.Point(471, 120);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 1574;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.ctl_empresa_id.FormattingEnabled = true;
            this.ctl_empresa_id.Location = new System.Drawing.Point(117, 122);
            this.ctl_empresa_id.Name = "ctl_empresa_id";
            this.ctl_empresa_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_empresa_id.TabIndex = 1573;
            this.ctl_empresa_id.SelectedIndexChanged += new System.EventHandler(this.ctl_empresa_id_SelectedIndexChanged);
            this.pictureBox3.Image = (System.Drawing.Image)resources.GetObject("pictureBox3.Image");
            this.pictureBox3.Location = new System.Drawing.Point(178, 99);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(19, 19);
            this.pictureBox3.TabIndex = 1587;
            this.pictureBox3.TabStop = false;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(63, 125);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 1572;
            this.label1.Text = "Empresa";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            this.lblPessoa.AutoSize = true;
            this.lblPessoa.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPessoa.Location = new System.Drawing.Point(178, 20);
            this.lblPessoa.Name = "lblPessoa";
            this.lblPessoa.Size = new System.Drawing.Size(69, 17);
            this.lblPessoa.TabIndex = 1571;
            this.lblPessoa.Text = "lblPessoa";
            this.ctl_cidade.Location = new System.Drawing.Point(117, 98);
            this.ctl_cidade.Name = "ctl_cidade";
            this.ctl_cidade.Size = new System.Drawing.Size(55, 20);
            this.ctl_cidade.TabIndex = 1584;
            this.ctl_cidade.TextChanged += new System.EventHandler(this.ctl_cidade_TextChanged);
            this.ctl_cidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_cidade_KeyDown);
            this.ctl_pessoa_id.Location = new System.Drawing.Point(117, 18);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_pessoa_id.TabIndex = 1568;
            this.ctl_pessoa_id.TextChanged += new System.EventHandler(this.ctl_pessoa_id_TextChanged);
            this.ctl_pessoa_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_pessoa_id_KeyDown);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(72, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 1585;
            this.label3.Text = "Cidade";
            this.button5.Image = (System.Drawing.Image)resources.GetObject("button5.Image");
            this.button5.Location = new System.Drawing.Point(472, 74);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(30, 23);
            this.button5.TabIndex = 210;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            this.ctl_tipo_documento_id.FormattingEnabled = true;
            this.ctl_tipo_documento_id.Location = new System.Drawing.Point(117, 71);
            this.ctl_tipo_documento_id.Name = "ctl_tipo_documento_id";
            this.ctl_tipo_documento_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_tipo_documento_id.TabIndex = 209;
            this.button1.Image = (System.Drawing.Image)resources.GetObject("button1.Image");
            this.button1.Location = new System.Drawing.Point(472, 45);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 206;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.ctl_planoconta_id.FormattingEnabled = true;
            this.ctl_planoconta_id.Location = new System.Drawing.Point(117, 44);
            this.ctl_planoconta_id.Name = "ctl_planoconta_id";
            this.ctl_planoconta_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_planoconta_id.TabIndex = 202;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 13);
            this.label4.TabIndex = 197;
            this.label4.Text = "Tipo de Documento";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 194;
            this.label2.Text = "Plano de Conta";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFornecedor.AutoSize = true;
            this.lblFornecedor.Location = new System.Drawing.Point(26, 20);
            this.lblFornecedor.Name = "lblFornecedor";
            this.lblFornecedor.Size = new System.Drawing.Size(63, 13);
            this.lblFornecedor.TabIndex = 178;
            this.lblFornecedor.Text = "Cliente  (F2)";
            this.lblFornecedor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button9.Image = (System.Drawing.Image)resources.GetObject("button9.Image");
            this.button9.Location = new System.Drawing.Point(472, 12);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(30, 23);
            this.button9.TabIndex = 139;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            this.btnSair.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.btnSair.Image = (System.Drawing.Image)resources.GetObject("btnSair.Image");
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSair.Location = new System.Drawing.Point(428, 306);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(96, 39);
            this.btnSair.TabIndex = 187;
            this.btnSair.Text = "Sair";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            this.btnImprimir.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.btnImprimir.Image = (System.Drawing.Image)resources.GetObject("btnImprimir.Image");
            this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnImprimir.Location = new System.Drawing.Point(317, 306);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(96, 39);
            this.btnImprimir.TabIndex = 186;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            this.gpPeriodo.Controls.Add(this.ctl_data_final);
            this.gpPeriodo.Controls.Add(this.ctl_data_inicial);
            this.gpPeriodo.Location = new System.Drawing.Point(233, 197);
            this.gpPeriodo.Name = "gpPeriodo";
            this.gpPeriodo.Size = new System.Drawing.Size(226, 44);
            this.gpPeriodo.TabIndex = 1595;
            this.gpPeriodo.TabStop = false;
            this.gpPeriodo.Text = "Periodo";
            this.gpPeriodo.Visible = false;
            this.ctl_data_final.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_final.Location = new System.Drawing.Point(123, 20);
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_final.TabIndex = 1580;
            this.ctl_data_inicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_inicial.Location = new System.Drawing.Point(22, 20);
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_inicial.TabIndex = 1579;
            this.ctl_informar_periodo.AutoSize = true;
            this.ctl_informar_periodo.Location = new System.Drawing.Point(117, 206);
            this.ctl_informar_periodo.Name = "ctl_informar_periodo";
            this.ctl_informar_periodo.Size = new System.Drawing.Size(105, 17);
            this.ctl_informar_periodo.TabIndex = 1596;
            this.ctl_informar_periodo.Text = "Informar Período";
            this.ctl_informar_periodo.UseVisualStyleBackColor = true;
            this.ctl_informar_periodo.CheckedChanged += new System.EventHandler(this.ctl_informar_periodo_CheckedChanged);
            this.ClientSize = new System.Drawing.Size(534, 357);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.gbFiltro);
            base.Name = "FrmContaReceberCobranca";
            this.Text = "Contas a Receber -  Cobrança";
            base.Load += new System.EventHandler(this.FrmContaPagarAnalitico_Load);
            base.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmContaPagarAnalitico_KeyDown);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.gpPeriodo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
