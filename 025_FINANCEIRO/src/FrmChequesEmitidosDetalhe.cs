using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DAO;
using POJOS;
using MaskedNumber;
using FORMSPADRAO;
using UTEIS;


namespace FINANCEIRO
{
  public class FrmChequesEmitidosDetalhe : FrmCadPadraoDetalhes
  {
    /// <summary>
    /// Scratch column spec used only by carregaPesquisaPessoa; each new instance is added to
    /// al_colunasPesquisa before the next is created.
    /// </summary>
    private FormataColunaDataGrid formataColunaDataGridPesquisa;
    /// <summary>
    /// Scratch column spec shared by formaCheques and formataChequeAberto; it is overwritten for
    /// every column, so its value between calls means nothing.
    /// </summary>
    private FormataColunaDataGrid formataColunaDataGrid;
    private System.ComponentModel.IContainer components;
    private TabControl Dados;
    private TabPage tabPagamento;
    private GroupBox gbTotalAberto;
    private MaskedNumber.MaskedNumber txtTotalAberto;
    private GroupBox gbTitulosAbertos;
    private DataGridView gridChequesAbertos;
    private GroupBox gbIdPagar;
    private TextBox ctl_conta_pagar_receber_id;
    private GroupBox gbPagamento;
    public ComboBox ctl_forma_pagamento_id;
    private Label lbl_forma_pagamento_id;
    public ComboBox ctl_conta_bancaria_id;
    private Label lbl_conta_bancaria_id;
    public ComboBox ctl_local_pagamento_id;
    private Label lbl_local_pagamento_id;
    private MaskedNumber.MaskedNumber ctl_valor_desconto;
    private Label lbl_valor_desconto;
    private Label lbl_valor_juros;
    private MaskedNumber.MaskedNumber ctl_valor_pago;
    private Label lbl_valor_pago;
    private Label lbl_data_pagamento;
    private MaskedTextBox ctl_data_pagamento;
    private GroupBox gbDocumentos;
    private MaskedNumber.MaskedNumber ctl_valor;
    private Label lbl_valor;
    private GroupBox gbObservacao;
    private RichTextBox ctl_observacao;
    private MaskedNumber.MaskedNumber ctl_valor_documento;
    private Label lbl_valor_documento;
    private Label lbl_data_vencimento;
    private Label lbl_data_emissao;
    private TextBox ctl_numero_documento;
    private Label lbl_numero_documento;
    private GroupBox gbDefinicoes;
    public ComboBox ctl_centro_custo;
    private Button button1;
    private Label lbl_centro_custo;
    public ComboBox ctl_plano_conta_id;
    private Button btnPlanoContas;
    private GroupBox gbNota;
    private MaskedNumber.MaskedNumber ctl_valor_nota;
    private PictureBox pictureBox2;
    private Label label3;
    private Label lbl_valor_nota;
    private TextBox ctl_nf_entrada_id;
    private Label lbl_nf_entrada_id;
    private GroupBox gbFornecedor;
    private TextBox txtNome;
    private TextBox ctl_pessoa_id;
    private Label lbl_pessoa_id;
    private TabPage tabSelecionados;
    private GroupBox gbTotalPago;
    private Label label25;
    private MaskedNumber.MaskedNumber txtTotal2;
    private Button btnPagar;
    private Label label21;
    private MaskedTextBox txtCompensacao;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem incluirToolStripMenuItem;
    private DataGridView gridCheques;
    private Label lbl_plano_conta_id;
    private MaskedNumber.MaskedNumber ctl_valor_juros;
    private PictureBox pictureBox3;
    private Button button6;
    private Button btnEditar;
    public DateTimePicker ctl_data_vencimento;
    public DateTimePicker ctl_data_emissao;
    private ToolTip toolTip1;
    /// <summary>
    /// Business-layer object behind every lookup, save, delete, compensation and reversal on this
    /// form.
    /// </summary>
    private ContaPagarReceberBll bll = new ContaPagarReceberBll();
    /// <summary>
    /// Column layouts handed to UteisForms.formataGrade1 or the search form; each entry's position
    /// must match the column order of the bound data.
    /// </summary>
    private List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
    private List<FormataColunaDataGrid> al_colunasChequesAbertos = new List<FormataColunaDataGrid>();
    private List<FormataColunaDataGrid> al_colunasCheques = new List<FormataColunaDataGrid>();
    /// <summary>
    /// Document value as loaded by LocalizarRegistro, sent back on "alterar" saves so the business
    /// layer gets the value the record had before the edit.
    /// </summary>
    private string valor_inicial = "";
    /// <summary>
    /// Due date text as loaded by LocalizarRegistro, sent alongside valor_inicial on "alterar"
    /// saves.
    /// </summary>
    private string data_vencimento_inicial = "";
    /// <summary>
    /// "S" after a single cheque has been reversed and before the rest are compensated; FormClosing
    /// refuses to close while it holds "S". btnPagar_Click sets it back to "N".
    /// </summary>
    private string BaixaIndividual = "N";

    /// <summary>
    /// The focus and text-selection hooks are registered after InitializeComponent, because they
    /// walk this.Controls and the controls only exist from then on.
    /// </summary>
    public FrmChequesEmitidosDetalhe()
    {
      this.InitializeComponent();
      this.RegisterFocusEvents(this.Controls);
      this.selecionaTexto(this.Controls);
    }

    /// <summary>
    /// Applies the "conta_pagar_receber" field configuration to each group box on the Cheques tab.
    /// The groups are found by their Name through Controls["..."], so renaming a group box or the
    /// tab would stop it from being found here and in ValidaCampoObrigatorio.
    /// </summary>
    private void ConfiguraCampos()
    {
      UteisForms.configurarCampos("conta_pagar_receber", this.Dados.Controls["tabPagamento"].Controls["gbFornecedor"]);
      UteisForms.configurarCampos("conta_pagar_receber", this.Dados.Controls["tabPagamento"].Controls["gbNota"]);
      UteisForms.configurarCampos("conta_pagar_receber", this.Dados.Controls["tabPagamento"].Controls["gbDefinicoes"]);
      UteisForms.configurarCampos("conta_pagar_receber", this.Dados.Controls["tabPagamento"].Controls["gbDocumentos"]);
      UteisForms.configurarCampos("conta_pagar_receber", this.Dados.Controls["tabPagamento"].Controls["gbPagamento"]);
      UteisForms.configurarCampos("conta_pagar_receber", this.Dados.Controls["tabPagamento"].Controls["gbIdPagar"]);
    }

    /// <summary>
    /// Chooses the mode. A non-null, non-empty shared list gives compensation mode: the list is
    /// bound, the Cheques tab is removed, the close box and Novo/Pesquisar/Salvar are disabled, and
    /// the compensation date defaults to today. A null list gives single-record mode: the
    /// compensation tab is removed, and either the id passed in Tag is loaded or the form is
    /// cleared for a new entry. A non-null but empty list matches neither branch, so both tabs
    /// stay.
    /// </summary>
    private void FrmChequesEmitidosDetalhe_Load(object sender, EventArgs e)
    {
      // The fields are configured and combos filled before any record is loaded, so
      // LocalizarRegistro can set SelectedValue on populated combos.
      this.ConfiguraCampos();
      this.carregaCombo();
      this.TravaDestravaCampos();
      if (ContaPagarReceberDAO.listaChequesEmitidos != null)
      {
        if (ContaPagarReceberDAO.listaChequesEmitidos.Count > 0)
        {
          this.gridCheques.DataSource = (object) ContaPagarReceberDAO.listaChequesEmitidos;
          this.formaCheques();
          this.ControlBox = false;
          if (this.gridCheques.RowCount > 0)
          {
            this.TotalPagamentoSelecionados();
            this.txtCompensacao.Text = DateTime.Now.Date.ToString();
            this.Dados.TabPages.Remove(this.tabPagamento);
            this.btnNovo.Enabled = false;
            this.btnPesquisar.Enabled = false;
            this.btnSalvar.Enabled = false;
            return;
          }
        }
      }
      else
      {
        this.Dados.TabPages.Remove(this.tabSelecionados);
        string str = this.Tag?.ToString() ?? "";
        if (str != "")
        {
          // Setting the id text fires ctl_conta_pagar_receber_id_TextChanged, which loads the
          // record; nothing else is needed here.
          this.ctl_conta_pagar_receber_id.Text = str;
          return;
        }
        this.btnNovo_Click((object) null, (EventArgs) null);
      }
    }

    /// <summary>
    /// Sums cell 4 of each compensation-grid row, the "Valor Doc." position in formaCheques, into
    /// txtTotal2. For example, rows of 100.00 and 250.50 show 350.50. A null cell counts as 0
    /// through Convert.ToDecimal(object). Changing the column order of the bound list or of
    /// formaCheques changes what is summed.
    /// </summary>
    private void TotalPagamentoSelecionados()
    {
      Decimal num1 = new Decimal();
      if (this.gridCheques.Rows.Count > 0)
      {
        for (int index = 0; index <= this.gridCheques.Rows.Count - 1; ++index)
          num1 += Convert.ToDecimal(this.gridCheques.Rows[index].Cells[4].Value);
      }
      ((Control) this.txtTotal2).Text = num1.ToString();
    }

    /// <summary>
    /// Once a record id is loaded, the supplier, document number, dates, document value and note
    /// are locked; with no id, they are editable for a new entry. Both LimpaCampos and Load call
    /// this after the id box has its final value.
    /// </summary>
    private void TravaDestravaCampos()
    {
      if (this.ctl_conta_pagar_receber_id.Text != "")
      {
        this.ctl_pessoa_id.Enabled = false;
        this.txtNome.Enabled = false;
        this.ctl_numero_documento.Enabled = false;
        this.ctl_data_emissao.Enabled = false;
        this.ctl_data_vencimento.Enabled = false;
        ((Control) this.ctl_valor_documento).Enabled = false;
        this.ctl_observacao.Enabled = false;
      }
      else
      {
        this.ctl_pessoa_id.Enabled = true;
        this.txtNome.Enabled = true;
        this.ctl_numero_documento.Enabled = true;
        this.ctl_data_emissao.Enabled = true;
        this.ctl_data_vencimento.Enabled = true;
        ((Control) this.ctl_valor_documento).Enabled = true;
        this.ctl_observacao.Enabled = true;
      }
    }

    /// <summary>
    /// Each combo is replaced by the instance UteisForms.carregaCombo returns. For a new record
    /// (empty id) the selection is cleared to -1, so no item is preselected and the required-field
    /// checks see an empty choice.
    /// </summary>
    private void carregaCombo()
    {
      this.ctl_centro_custo = UteisForms.carregaCombo(" SELECT centro_custo_id, nome_centro_custo  FROM centro_custo (NOLOCK) ", this.ctl_centro_custo, "centro_custo_id", "nome_centro_custo");
      if (this.ctl_conta_pagar_receber_id.Text == "")
        this.ctl_centro_custo.SelectedIndex = -1;
      this.ctl_plano_conta_id = UteisForms.carregaCombo_standart(" SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N'  AND tipo_conta = 'A'  ORDER BY descricao_conta ", this.ctl_plano_conta_id, "plano_conta_id", "descricao_conta");
      if (this.ctl_conta_pagar_receber_id.Text == "")
        this.ctl_plano_conta_id.SelectedIndex = -1;
      // Bank accounts are limited to the current company through UteisEmpresa.IdEmpresa.
      this.ctl_conta_bancaria_id = UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta  FROM conta_bancaria (NOLOCK) where empresa_id=" + UteisEmpresa.IdEmpresa.ToString(), this.ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
      if (this.ctl_conta_pagar_receber_id.Text == "")
        this.ctl_conta_bancaria_id.SelectedIndex = -1;
      this.ctl_local_pagamento_id = UteisForms.carregaCombo(" SELECT local_pagamento_id , nome_local_pagamento  FROM local_pagamento (NOLOCK) ", this.ctl_local_pagamento_id, "local_pagamento_id", "nome_local_pagamento");
      if (this.ctl_conta_pagar_receber_id.Text == "")
        this.ctl_local_pagamento_id.SelectedIndex = -1;
    }

    /// <summary>
    /// Defines the five compensation-grid columns in data order: hidden id, document number, name,
    /// due date and document value. The list is cleared first so a rebind after a reversal does not
    /// stack a second set of specs. The first column is marked "x" in InvisivelColuna.
    /// </summary>
    private void formaCheques()
    {
      this.al_colunasCheques.Clear();
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Id. Pagar";
      this.formataColunaDataGrid.TamanhoColuna = "80";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "x";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasCheques.Add(this.formataColunaDataGrid);
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Nº Documento";
      this.formataColunaDataGrid.TamanhoColuna = "100";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasCheques.Add(this.formataColunaDataGrid);
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Nome";
      this.formataColunaDataGrid.TamanhoColuna = "200";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasCheques.Add(this.formataColunaDataGrid);
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Vencimento";
      this.formataColunaDataGrid.TamanhoColuna = "80";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasCheques.Add(this.formataColunaDataGrid);
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Valor Doc.";
      this.formataColunaDataGrid.TamanhoColuna = "80";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasCheques.Add(this.formataColunaDataGrid);
      UteisForms.formataGrade1(this.gridCheques, this.al_colunasCheques);
    }

    private void FrmChequesEmitidosDetalhe_Activated(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Looks up the person by code with the "tipo_fornecedor" filter. When found, shows the name
    /// and loads that supplier's open titles; when not found, blanks the name and leaves the titles
    /// grid as it was. Errors become a message box.
    /// </summary>
    private void buscaPessoa(string IdPessoa)
    {
      try
      {
        Pessoa pessoa = this.bll.LocalizarPessoa(IdPessoa, "tipo_fornecedor");
        if (pessoa != null)
        {
          this.txtNome.Text = pessoa.nome_pessoa;
          this.carregaChequeAberto(pessoa.pessoa_id);
        }
        else
          this.txtNome.Text = "";
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Binds the open-titles grid for a supplier and formats it. The total is computed outside the
    /// try, so txtTotalAberto is refreshed even when loading fails and the grid keeps its earlier
    /// rows.
    /// </summary>
    private void carregaChequeAberto(int IdPessoa)
    {
      try
      {
        this.gridChequesAbertos.DataSource = (object) this.bll.CarregaTituloAberto(IdPessoa, this.Name);
        this.formataChequeAberto();
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      ((Control) this.txtTotalAberto).Text = this.Total().ToString();
    }

    /// <summary>
    /// Sums the "valor" column of the open-titles grid by name, not by position. It returns 0 for
    /// an empty grid, and a null cell adds 0.
    /// </summary>
    private Decimal Total()
    {
      Decimal num = new Decimal();
      foreach (DataGridViewRow row in (IEnumerable) this.gridChequesAbertos.Rows)
      {
        object obj = row.Cells["valor"].Value;
        num += Convert.ToDecimal(obj);
      }
      return num;
    }

    /// <summary>
    /// Nine column specs for the open-titles grid, in data order: hidden id, number, issue date,
    /// due date, document value, payment date, paid value, document type and note. Cell 0 must stay
    /// the record id, because the double-click handler reads it.
    /// </summary>
    private void formataChequeAberto()
    {
      this.al_colunasChequesAbertos.Clear();
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Id. Pagar";
      this.formataColunaDataGrid.TamanhoColuna = "100";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "x";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasChequesAbertos.Add(this.formataColunaDataGrid);
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Nº Documento";
      this.formataColunaDataGrid.TamanhoColuna = "100";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasChequesAbertos.Add(this.formataColunaDataGrid);
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Emissão";
      this.formataColunaDataGrid.TamanhoColuna = "100";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasChequesAbertos.Add(this.formataColunaDataGrid);
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Vencimento";
      this.formataColunaDataGrid.TamanhoColuna = "100";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasChequesAbertos.Add(this.formataColunaDataGrid);
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Valor Doc.";
      this.formataColunaDataGrid.TamanhoColuna = "100";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasChequesAbertos.Add(this.formataColunaDataGrid);
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Pagamento";
      this.formataColunaDataGrid.TamanhoColuna = "100";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasChequesAbertos.Add(this.formataColunaDataGrid);
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Valor Pago";
      this.formataColunaDataGrid.TamanhoColuna = "100";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasChequesAbertos.Add(this.formataColunaDataGrid);
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Tipo Documento";
      this.formataColunaDataGrid.TamanhoColuna = "200";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasChequesAbertos.Add(this.formataColunaDataGrid);
      this.formataColunaDataGrid = new FormataColunaDataGrid();
      this.formataColunaDataGrid.NomeColuna = "Observação";
      this.formataColunaDataGrid.TamanhoColuna = "600";
      this.formataColunaDataGrid.FormatoColuna = "";
      this.formataColunaDataGrid.InvisivelColuna = "";
      this.formataColunaDataGrid.TravarColuna = "x";
      this.formataColunaDataGrid.AlinharColuna = "";
      this.al_colunasChequesAbertos.Add(this.formataColunaDataGrid);
      UteisForms.formataGrade1(this.gridChequesAbertos, this.al_colunasChequesAbertos);
    }

    /// <summary>
    /// Copying the id from column 0 into the id box fires its TextChanged, which loads that title
    /// into the form.
    /// </summary>
    private void gridChequesAbertos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      if (this.gridChequesAbertos.RowCount <= 0)
        return;
      this.ctl_conta_pagar_receber_id.Text = this.gridChequesAbertos.CurrentRow.Cells[0].Value.ToString();
    }

    private void btnNovo_Click(object sender, EventArgs e)
    {
      this.LimpaCampos();
    }

    /// <summary>
    /// Resets the form for a new entry. The open-titles grid is reloaded with -1 as the supplier,
    /// fields are unlocked if the id box is now empty, and both date pickers take the server date
    /// rather than the local clock.
    /// </summary>
    private void LimpaCampos()
    {
      UteisForms.limparTextBoxes((Control) this);
      this.ctl_pessoa_id.Focus();
      this.carregaChequeAberto(-1);
      this.TravaDestravaCampos();
      this.ctl_data_emissao.Value = UteisForms.DataServidor();
      this.ctl_data_vencimento.Value = UteisForms.DataServidor();
    }

    /// <summary>
    /// Saving is refused when the record already has a valid payment date or came from an inbound
    /// invoice (nf_entrada_id &gt; 0). Otherwise ctl_valor is aligned with the document value
    /// first, and the form is cleared only when geraContasPagar reports success.
    /// </summary>
    private void btnSalvar_Click(object sender, EventArgs e)
    {
      if (UteisForms.IsDate(this.ctl_data_pagamento.Text))
      {
        int num = (int) MessageBox.Show("Documento não pode ser alterado!\nDocumento já foi liquidado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      else
      {
        this.ctl_valor.Text = this.ctl_valor_documento.Text;
        if (this.ctl_nf_entrada_id.Text != "" && Convert.ToInt32(this.ctl_nf_entrada_id.Text) > 0)
        {
          int num = (int) MessageBox.Show("Documento não pode ser alterado!\nLançamento originado de uma nota fiscal.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        else
        {
          if (!this.geraContasPagar())
            return;
          this.LimpaCampos();
        }
      }
    }

    /// <summary>
    /// Runs every check instead of stopping at the first failure, so the result is false if any one
    /// fails. The due-date test reads the picker text.
    /// </summary>
    private bool ValidaCampoObrigatorio()
    {
      bool flag = true;
      if (!UteisForms.IsDate(this.ctl_data_vencimento.Text))
      {
        int num = (int) MessageBox.Show("Data de Vencimento inválida !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        flag = false;
      }
      if (!UteisForms.campoObrigatorio(this.Dados.Controls["tabPagamento"].Controls["gbFornecedor"]))
        flag = false;
      if (!UteisForms.campoObrigatorio(this.Dados.Controls["tabPagamento"].Controls["gbNota"]))
        flag = false;
      if (!UteisForms.campoObrigatorio(this.Dados.Controls["tabPagamento"].Controls["gbDefinicoes"]))
        flag = false;
      if (!UteisForms.campoObrigatorio(this.Dados.Controls["tabPagamento"].Controls["gbDocumentos"]))
        flag = false;
      if (!UteisForms.campoObrigatorio(this.Dados.Controls["tabPagamento"].Controls["gbPagamento"]))
        flag = false;
      if (!UteisForms.campoObrigatorio(this.Dados.Controls["tabPagamento"].Controls["gbIdPagar"]))
        flag = false;
      return flag;
    }

    /// <summary>
    /// Builds the record to save. An empty id means "incluir"; otherwise "alterar", carrying the
    /// id, name and the values captured at load. The fields first receive -1/0 placeholders, and
    /// several are then overwritten. The final fixed values are type "CHE", department 1, document
    /// type 2, "P" for payable and zero paid/discount/interest. Parse or cast failures, such as an
    /// empty supplier code or no account plan selected, are caught and shown. The method returns
    /// false on validation failure or error.
    /// </summary>
    private bool geraContasPagar()
    {
      ContaPagarReceber dados = new ContaPagarReceber();
      string acao = (string) null;
      bool flag = false;
      try
      {
        if (!this.ValidaCampoObrigatorio())
          return false;
        if (string.IsNullOrEmpty(this.ctl_conta_pagar_receber_id.Text))
        {
          acao = "incluir";
        }
        else
        {
          acao = "alterar";
          dados.nome_pessoa = this.txtNome.Text;
          dados.conta_pagar_receber_id = int.Parse(this.ctl_conta_pagar_receber_id.Text);
          dados.data_vencimento_inicial = this.data_vencimento_inicial;
          dados.valor_inicial = this.valor_inicial;
        }
        dados.pessoa_id = -1;
        dados.plano_conta_id = -1;
        dados.departamento_id = -1;
        dados.tipo_documento_id = -1;
        dados.conta_bancaria_id = 0;
        dados.centro_receita_id = -1;
        dados.banco_id = 0;
        dados.emitente_id = -1;
        dados.conta_emitente = "";
        dados.tipo = "CHE";
        dados.pessoa_id = int.Parse(this.ctl_pessoa_id.Text);
        dados.plano_conta_id = (int) this.ctl_plano_conta_id.SelectedValue;
        dados.centro_receita_id = 0;
        dados.departamento_id = 1;
        dados.tipo_documento_id = 2;
        dados.nf_entrada_id = 0;
        dados.nf_saida_id = 0;
        dados.data_lancamento = new DateTime?(UteisForms.DataServidor());
        dados.data_emissao = new DateTime?(Convert.ToDateTime(this.ctl_data_emissao.Text));
        dados.data_vencimento = new DateTime?(Convert.ToDateTime(this.ctl_data_vencimento.Text));
        dados.data_pagamento = new DateTime?();
        dados.data_devolucao = new DateTime?();
        dados.numero_documento = this.ctl_numero_documento.Text;
        dados.valor_nota = Decimal.Zero;
        dados.valor_documento = this.ctl_valor_documento.Value;
        dados.valor = dados.valor_documento;
        dados.valor_desconto = Decimal.Zero;
        dados.valor_juros = Decimal.Zero;
        dados.valor_pago = Decimal.Zero;
        dados.valor_atualizado = Decimal.Zero;
        // The bank account stays 0 unless a combo entry is shown.
        if (this.ctl_conta_bancaria_id.Text != "")
          dados.conta_bancaria_id = (int) this.ctl_conta_bancaria_id.SelectedValue;
        dados.agencia = "";
        dados.banco_id = 0;
        dados.emitente_id = 0;
        dados.local_pagamento_id = 0;
        dados.observacao = this.ctl_observacao.Text;
        dados.conciliado = "N";
        dados.cheque_devolvido = "N";
        dados.alinea = "";
        dados.receber_pagar = "P";
        dados.empresa_id = UteisEmpresa.IdEmpresa;
        dados.sincronizado = "S";
        // Cost-center split with one line at 100%; IdCentroCusto stays -1 when no center is
        // chosen.
        ContaPagarReceberRateio rateio = new ContaPagarReceberRateio();
        rateio.IdCentroCusto = -1;
        if (this.ctl_centro_custo.Text != "")
          rateio.IdCentroCusto = (int) this.ctl_centro_custo.SelectedValue;
        rateio.Percentual = new Decimal(100);
        // Cleared before saving so the catch below can tell a message set during this save from a
        // stale one. When one is set, only it is shown; otherwise the exception text is shown.
        MsgErroException.MensagemException = "";
        flag = this.bll.SalvarRegistro(dados, rateio, acao, (Form) this, this.Name, true);
      }
      catch (Exception ex)
      {
        string str = "";
        if (MsgErroException.MensagemException == "")
          str = ex.Message;
        int num = (int) MessageBox.Show(MsgErroException.MensagemException + "\n" + str, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      return flag;
    }

    /// <summary>
    /// Opens the account-plan search modally. The form, mode, tab, group and control names tell it
    /// which combo on this form receives the choice, so they must match the real control names.
    /// </summary>
    private void btnPlanoContas_Click(object sender, EventArgs e)
    {
      new FrmPesquisaPlanoContas("FrmChequesEmitidosDetalhe", "detalhe", "Dados", "tabPagamento", "", "", "gbDefinicoes", "ctl_plano_conta_id")
      {

      }.ShowDialog();
    }

    /// <summary>
    /// Same pattern as btnPlanoContas_Click, targeting the cost-center combo in gbDefinicoes.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
      new FrmPesquisaCentroCusto("FrmChequesEmitidosDetalhe", "detalhe", "Dados", "tabPagamento", "", "", "gbDefinicoes", "ctl_centro_custo")
      {

      }.ShowDialog();
    }

    /// <summary>
    /// Compensates every cheque in the grid at once. The date text is converted before the prompt,
    /// so an unparseable date raises an exception before any question is asked. The payment date is
    /// set only when txtCompensacao holds a valid date. On success, the grid and the shared list
    /// are emptied, PagamentoDAO.IdPagamento returns to 0 and the buttons are re-enabled.
    /// </summary>
    private void btnPagar_Click(object sender, EventArgs e)
    {
      Convert.ToDateTime(this.txtCompensacao.Text);
      if (MessageBox.Show("Deseja efetuar a compensação? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
        return;
      try
      {
        ContaPagarReceberDadosPagRec dados = new ContaPagarReceberDadosPagRec();
        dados.Conta_bancaria_id = -1;
        dados.pessoa_id = -1;
        dados.cheque_Conta_bancaria_id = 0;
        dados.departamento_id = 0;
        dados.local_pagamento_id = 0;
        dados.Data = new DateTime?();
        dados.Observacao = "Baixa Cheques Emitidos";
        if (UteisForms.IsDate(this.txtCompensacao.Text))
          dados.Data = new DateTime?(Convert.ToDateTime(this.txtCompensacao.Text));
        dados.TotalPagamento = this.txtTotal2.Value;
        if (!this.bll.ChequesEmitidos(this.gridCheques, dados, this.Name))
          return;
        this.gridCheques.DataSource = (object) null;
        ContaPagarReceberDAO.listaChequesEmitidos.Clear();
        FormsUteis.limparTextBoxes((Control) this);
        PagamentoDAO.IdPagamento = 0;
        // Removing and re-adding tabSelecionados after tabPagamento puts the Cheques tab first
        // again, the order the designer uses.
        this.Dados.TabPages.Remove(this.tabSelecionados);
        this.Dados.TabPages.Add(this.tabPagamento);
        this.Dados.TabPages.Add(this.tabSelecionados);
        this.btnNovo.Enabled = true;
        this.btnPesquisar.Enabled = true;
        this.btnSalvar.Enabled = true;
        // Back to "N" so the form may close after a successful compensation.
        this.BaixaIndividual = "N";
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Reverses the selected cheque. This needs a confirmed prompt and a non-zero
    /// PagamentoDAO.IdPagamento; otherwise nothing happens. With one row left, the whole payment
    /// must be compensated instead. After EstornaCheque succeeds, the same index is removed from
    /// the shared list; binding the grid straight to that list keeps grid and list indexes equal.
    /// </summary>
    private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show("Confirma a baixa individual do documento? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes || PagamentoDAO.IdPagamento == 0)
        return;
      if (this.gridCheques.RowCount == 1)
      {
        int num = (int) MessageBox.Show("Por favor compense o pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      else
      {
        try
        {
          if (!this.bll.EstornaCheque(this.gridCheques))
            return;
          ContaPagarReceberDAO.listaChequesEmitidos.RemoveAt(this.gridCheques.CurrentRow.Index);
          // Setting DataSource to null before rebinding makes the grid pick up the removed item,
          // and the columns are then formatted again.
          this.gridCheques.DataSource = (object) null;
          this.gridCheques.DataSource = (object) ContaPagarReceberDAO.listaChequesEmitidos;
          this.formaCheques();
          // Closing is blocked from here until btnPagar_Click compensates the remaining cheques.
          this.BaixaIndividual = "S";
        }
        catch (Exception ex)
        {
          int num = (int) MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
      }
    }

    private void gridCheques_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
    }

    private void gridCheques_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
    {
    }

    /// <summary>
    /// With "S", closing is cancelled and the user is told to compensate. With "N", the text boxes
    /// are cleared and, if rows remain, the grid is unbound and the shared list emptied. In both
    /// cases the shared list is set to null afterwards, so the next opening of this form with no
    /// new list starts in single-record mode.
    /// </summary>
    private void FrmChequesEmitidosDetalhe_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (this.BaixaIndividual == "S")
      {
        e.Cancel = true;
        int num = (int) MessageBox.Show("Necessário compensar o cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      else if (this.BaixaIndividual == "N")
      {
        UteisForms.limparTextBoxes((Control) this);
        if (this.gridCheques.RowCount > 0)
        {
          this.gridCheques.DataSource = (object) null;
          ContaPagarReceberDAO.listaChequesEmitidos.Clear();
        }
      }
      ContaPagarReceberDAO.listaChequesEmitidos = (ArrayList) null;
    }

    /// <summary>
    /// Deletion uses the same guards as saving (settled, or from an inbound invoice) and is only
    /// attempted when a record id is loaded.
    /// </summary>
    private void btnExcluir_Click(object sender, EventArgs e)
    {
      if (UteisForms.IsDate(this.ctl_data_pagamento.Text))
      {
        int num = (int) MessageBox.Show("Documento não pode ser alterado!\nDocumento já foi liquidado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      else
      {
        if (this.ctl_nf_entrada_id.Text != "" && Convert.ToInt32(this.ctl_nf_entrada_id.Text) > 0)
        {
          int num = (int) MessageBox.Show("Documento não pode ser alterado!\nLançamento originado de uma nota fiscal.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        else
        {
          if (!(this.ctl_conta_pagar_receber_id.Text != ""))
            return;
          this.excluirRegistro();
        }
      }
    }

    /// <summary>
    /// After confirmation, the identifying fields of the loaded record are sent to ExcluirRegistro.
    /// On success, the open-titles grid is unbound and the form is reset for a new entry.
    /// Conversion errors from the text fields are caught and shown.
    /// </summary>
    private void excluirRegistro()
    {
      try
      {
        if (MessageBox.Show("Confirma a exclusão do Registro " + this.ctl_conta_pagar_receber_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
          return;
        ContaPagarReceber dados = new ContaPagarReceber();
        dados.conta_pagar_receber_id = Convert.ToInt32(this.ctl_conta_pagar_receber_id.Text);
        dados.numero_documento = this.ctl_numero_documento.Text;
        dados.pessoa_id = Convert.ToInt32(this.ctl_pessoa_id.Text);
        dados.nome_pessoa = this.txtNome.Text;
        dados.valor = this.ctl_valor_documento.Value;
        dados.data_emissao = new DateTime?(Convert.ToDateTime(this.ctl_data_emissao.Text));
        dados.data_vencimento = new DateTime?(Convert.ToDateTime(this.ctl_data_vencimento.Text));
        dados.nf_entrada_id = Convert.ToInt32(this.ctl_nf_entrada_id.Text);
        if (!this.bll.ExcluirRegistro(dados, this.Name))
          return;
        UteisForms.limparTextBoxes((Control) this);
        this.gridChequesAbertos.DataSource = (object) null;
        this.LimpaCampos();
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Every change to the id box, including ones made in code, reloads the record. btnEditar_Click
    /// and the grid double-click depend on this.
    /// </summary>
    private void ctl_conta_pagar_receber_id_TextChanged(object sender, EventArgs e)
    {
      this.LocalizarRegistro();
    }

    /// <summary>
    /// The id is read before limparTextBoxes clears the form. Setting ctl_pessoa_id fires
    /// buscaPessoa, which fills the supplier name and open titles. The "inicial" fields are
    /// captured after the document value and due date are filled, so they hold the loaded values.
    /// When no record is found, the form stays cleared.
    /// </summary>
    private void LocalizarRegistro()
    {
      // Tag is "0" while loading and goes back to "" only when the load finishes without an
      // exception.
      this.ctl_conta_pagar_receber_id.Tag = (object) "0";
      try
      {
        string IdPagarReceber = this.ctl_conta_pagar_receber_id.Text;
        UteisForms.limparTextBoxes((Control) this);
        ContaPagarReceber pagarReceber = this.bll.LocalizarRegistro(IdPagarReceber);
        if (pagarReceber != null)
        {
          this.ctl_pessoa_id.Text = pagarReceber.pessoa_id.ToString();
          this.ctl_nf_entrada_id.Text = pagarReceber.nf_entrada_id.ToString();
          ((Control) this.ctl_valor_nota).Text = pagarReceber.valor_nota.ToString();
          this.ctl_plano_conta_id.SelectedValue = (object) pagarReceber.plano_conta_id;
          this.ctl_numero_documento.Text = pagarReceber.numero_documento;
          // Null dates from the record fall back to the current local time.
          this.ctl_data_emissao.Value = pagarReceber.data_emissao ?? DateTime.Now;
          this.ctl_data_vencimento.Value = pagarReceber.data_vencimento ?? DateTime.Now;
          ((Control) this.ctl_valor_documento).Text = pagarReceber.valor_documento.ToString();
          ((Control) this.ctl_valor).Text = this.ctl_valor.ToString();
          this.data_vencimento_inicial = this.ctl_data_vencimento.Text;
          this.valor_inicial = ((Control) this.ctl_valor_documento).Text;
          this.ctl_data_pagamento.Text = pagarReceber.data_pagamento.ToString();
          ((Control) this.ctl_valor_pago).Text = pagarReceber.valor_pago.ToString();
          ((Control) this.ctl_valor_juros).Text = pagarReceber.valor_juros.ToString();
          ((Control) this.ctl_valor_desconto).Text = pagarReceber.valor_desconto.ToString();
          this.ctl_local_pagamento_id.SelectedValue = (object) pagarReceber.local_pagamento_id;
          this.ctl_observacao.Text = pagarReceber.observacao;
          this.ctl_conta_bancaria_id.SelectedValue = (object) pagarReceber.conta_bancaria_id;
          // The cost center is read from the record's split; without a split, the combo keeps its
          // current selection.
          ContaPagarReceberRateio pagarReceberRateio = this.bll.LocalizarRegistroRateio(pagarReceber.conta_pagar_receber_id.ToString());
          if (pagarReceberRateio != null)
            this.ctl_centro_custo.SelectedValue = (object) pagarReceberRateio.IdCentroCusto;
        }
        this.ctl_conta_pagar_receber_id.Tag = (object) "";
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// F2 always opens the supplier search. Enter opens it only while no supplier code is set, so
    /// Enter on a filled record does nothing here.
    /// </summary>
    private void txtNome_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.F2)
        this.carregaPesquisaPessoa();
      if (e.KeyCode != Keys.Return || !(this.ctl_pessoa_id.Text == ""))
        return;
      this.carregaPesquisaPessoa();
    }

    /// <summary>
    /// The hashtable maps each search option's label to the SQL column it filters on, and the
    /// column specs describe the result grid. The query returns only people with tipo_fornecedor =
    /// 'S'. After the modal search closes, the chosen code is written to ctl_pessoa_id, whose
    /// TextChanged then loads the supplier.
    /// </summary>
    private void carregaPesquisaPessoa()
    {
      Hashtable hashtable = new Hashtable();
      hashtable.Add((object) "Código", (object) "P.pessoa_id");
      hashtable.Add((object) "Nome", (object) "P.nome_pessoa");
      hashtable.Add((object) "Razão Social", (object) "P.razao_social");
      hashtable.Add((object) "CPF|CNPJ", (object) "PD.cpfcnpj");
      this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
      this.formataColunaDataGridPesquisa.NomeColuna = "Código";
      this.formataColunaDataGridPesquisa.TamanhoColuna = "90";
      this.formataColunaDataGridPesquisa.FormatoColuna = "";
      this.formataColunaDataGridPesquisa.InvisivelColuna = "";
      this.formataColunaDataGridPesquisa.TravarColuna = "";
      this.formataColunaDataGridPesquisa.AlinharColuna = "X";
      this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
      this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
      this.formataColunaDataGridPesquisa.NomeColuna = "Nome";
      this.formataColunaDataGridPesquisa.TamanhoColuna = "200";
      this.formataColunaDataGridPesquisa.FormatoColuna = "";
      this.formataColunaDataGridPesquisa.InvisivelColuna = "";
      this.formataColunaDataGridPesquisa.TravarColuna = "";
      this.formataColunaDataGridPesquisa.AlinharColuna = "";
      this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
      this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
      this.formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
      this.formataColunaDataGridPesquisa.TamanhoColuna = "200";
      this.formataColunaDataGridPesquisa.FormatoColuna = "";
      this.formataColunaDataGridPesquisa.InvisivelColuna = "";
      this.formataColunaDataGridPesquisa.TravarColuna = "";
      this.formataColunaDataGridPesquisa.AlinharColuna = "";
      this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
      this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
      this.formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
      this.formataColunaDataGridPesquisa.TamanhoColuna = "120";
      this.formataColunaDataGridPesquisa.FormatoColuna = "";
      this.formataColunaDataGridPesquisa.InvisivelColuna = "";
      this.formataColunaDataGridPesquisa.TravarColuna = "";
      this.formataColunaDataGridPesquisa.AlinharColuna = "";
      this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
      string str = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj FROM pessoa P (NOLOCK)   INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id)  WHERE tipo_fornecedor = 'S'  ";
      FrmPesquisaPadrao frmPesquisaPadrao = new FrmPesquisaPadrao("FrmChequesEmitidosDetalhe", "detalhe", hashtable, this.txtNome.Text, "Código", "pessoa", this.al_colunasPesquisa, str, "Razão Social", "P.nome_pessoa", 0, "R", "", true);
      frmPesquisaPadrao.ShowDialog();
      this.ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
      this.ctl_pessoa_id.Focus();
    }

    private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
    {
      if (!(this.ctl_pessoa_id.Text != ""))
        return;
      this.buscaPessoa(this.ctl_pessoa_id.Text);
    }

    /// <summary>
    /// Only digits get through; every other key, Backspace included, is swallowed.
    /// </summary>
    private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (char.IsDigit(e.KeyChar))
        return;
      e.Handled = true;
    }

    /// <summary>
    /// Keeps the hidden ctl_valor equal to the document value on every text change, so both hold
    /// the same figure when saving.
    /// </summary>
    private void ctl_valor_documento_TextChanged(object sender, EventArgs e)
    {
      ((Control) this.ctl_valor).Text = ((Control) this.ctl_valor_documento).Text;
    }

    /// <summary>
    /// Editing is refused for a settled record. Without the "editar_lancamento_financeiro"
    /// permission, another user can authorize through FrmLogin, and that user's id is passed on. An
    /// empty login or a user still without permission stops the edit.
    /// </summary>
    private void btnEditar_Click(object sender, EventArgs e)
    {
      if (this.ctl_conta_pagar_receber_id.Text == "")
        return;
      if (UteisForms.IsDate(this.ctl_data_pagamento.Text))
      {
        int num = (int) MessageBox.Show("Documento não pode ser alterado!\nDocumento já foi liquidado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      else
      {
        int iuser = ConfigRetaguarda.IdLogin;
        if (!UteisForms.Permissoes("C", "editar_lancamento_financeiro", ConfigRetaguarda.IdLogin, "R"))
        {
          FrmLogin frmLogin = new FrmLogin();
          frmLogin.ShowDialog();
          if (frmLogin.txtIdLogin.Text == "")
            return;
          iuser = Convert.ToInt32(frmLogin.txtIdLogin.Text);
          if (!UteisForms.Permissoes("C", "editar_lancamento_financeiro", iuser, "R"))
          {
            int num = (int) MessageBox.Show("Usuário sem acesso a : Editar Lançamento Financeiro ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
          }
        }
        string text = this.ctl_conta_pagar_receber_id.Text;
        FrmAlterarDadosFinanceiro alterarDadosFinanceiro = new FrmAlterarDadosFinanceiro(Convert.ToInt32(this.ctl_conta_pagar_receber_id.Text), iuser, "P");
        alterarDadosFinanceiro.ShowDialog();
        // Clearing and then restoring the id fires TextChanged twice; the second call reloads the
        // record with the changes made in FrmAlterarDadosFinanceiro.
        this.ctl_conta_pagar_receber_id.Text = "";
        this.ctl_conta_pagar_receber_id.Text = text;
      }
    }

    /// <summary>
    /// The picker starts in Short format and switches to a fixed dd/MM/yyyy format at its first
    /// value change, so Convert.ToDateTime reads the text in that layout.
    /// </summary>
    private void ctl_data_emissao_ValueChanged(object sender, EventArgs e)
    {
      this.ctl_data_emissao.Format = DateTimePickerFormat.Custom;
      this.ctl_data_emissao.CustomFormat = "dd/MM/yyyy";
    }

    private void ctl_data_vencimento_ValueChanged(object sender, EventArgs e)
    {
      this.ctl_data_vencimento.Format = DateTimePickerFormat.Custom;
      this.ctl_data_vencimento.CustomFormat = "dd/MM/yyyy";
    }

    /// <summary>
    /// Opens the person record through MenuSistema when the code is positive; a zero or negative
    /// code does nothing, and an empty code shows a message.
    /// </summary>
    private void pictureBox3_Click(object sender, EventArgs e)
    {
      if (this.ctl_pessoa_id.Text != "")
      {
        if (Convert.ToInt32(this.ctl_pessoa_id.Text) <= 0)
          return;
        MenuSistema.menuPrincipal("FORMSPADRAO.FrmPessoaDetalhe", this.ctl_pessoa_id.Text ?? "", "RETAGUARDA");
      }
      else
      {
        int num = (int) MessageBox.Show("Por favor selecione o cliente!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds both tabs and wires the events that drive the form: the base form's Novo, Salvar and
    /// Excluir buttons, TextChanged on the id and supplier boxes, the open-titles double-click, the
    /// reversal context menu on gridCheques, and Load and FormClosing. Several value and id boxes
    /// start disabled here; TravaDestravaCampos changes some of them later.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (FrmChequesEmitidosDetalhe));
      this.Dados = new TabControl();
      this.tabPagamento = new TabPage();
      this.gbTotalAberto = new GroupBox();
      this.txtTotalAberto = new MaskedNumber.MaskedNumber();
      this.gbTitulosAbertos = new GroupBox();
      this.gridChequesAbertos = new DataGridView();
      this.gbIdPagar = new GroupBox();
      this.ctl_conta_pagar_receber_id = new TextBox();
      this.gbPagamento = new GroupBox();
      this.ctl_forma_pagamento_id = new ComboBox();
      this.lbl_forma_pagamento_id = new Label();
      this.ctl_local_pagamento_id = new ComboBox();
      this.lbl_local_pagamento_id = new Label();
      this.ctl_valor_desconto = new MaskedNumber.MaskedNumber();
      this.lbl_valor_desconto = new Label();
      this.ctl_valor_juros = new MaskedNumber.MaskedNumber();
      this.lbl_valor_juros = new Label();
      this.ctl_valor_pago = new MaskedNumber.MaskedNumber();
      this.lbl_valor_pago = new Label();
      this.lbl_data_pagamento = new Label();
      this.ctl_data_pagamento = new MaskedTextBox();
      this.gbDocumentos = new GroupBox();
      this.ctl_data_vencimento = new DateTimePicker();
      this.ctl_data_emissao = new DateTimePicker();
      this.btnEditar = new Button();
      this.gbObservacao = new GroupBox();
      this.ctl_observacao = new RichTextBox();
      this.ctl_valor_documento = new MaskedNumber.MaskedNumber();
      this.ctl_conta_bancaria_id = new ComboBox();
      this.lbl_valor_documento = new Label();
      this.lbl_conta_bancaria_id = new Label();
      this.lbl_data_vencimento = new Label();
      this.lbl_data_emissao = new Label();
      this.ctl_numero_documento = new TextBox();
      this.lbl_numero_documento = new Label();
      this.gbDefinicoes = new GroupBox();
      this.lbl_valor = new Label();
      this.ctl_valor = new MaskedNumber.MaskedNumber();
      this.ctl_centro_custo = new ComboBox();
      this.button1 = new Button();
      this.lbl_centro_custo = new Label();
      this.ctl_plano_conta_id = new ComboBox();
      this.btnPlanoContas = new Button();
      this.lbl_plano_conta_id = new Label();
      this.gbNota = new GroupBox();
      this.ctl_valor_nota = new MaskedNumber.MaskedNumber();
      this.pictureBox2 = new PictureBox();
      this.label3 = new Label();
      this.lbl_valor_nota = new Label();
      this.ctl_nf_entrada_id = new TextBox();
      this.lbl_nf_entrada_id = new Label();
      this.gbFornecedor = new GroupBox();
      this.button6 = new Button();
      this.pictureBox3 = new PictureBox();
      this.txtNome = new TextBox();
      this.ctl_pessoa_id = new TextBox();
      this.lbl_pessoa_id = new Label();
      this.tabSelecionados = new TabPage();
      this.gridCheques = new DataGridView();
      this.contextMenuStrip1 = new ContextMenuStrip(this.components);
      this.incluirToolStripMenuItem = new ToolStripMenuItem();
      this.btnPagar = new Button();
      this.label21 = new Label();
      this.txtCompensacao = new MaskedTextBox();
      this.gbTotalPago = new GroupBox();
      this.label25 = new Label();
      this.txtTotal2 = new MaskedNumber.MaskedNumber();
      this.toolTip1 = new ToolTip(this.components);
      this.panel1.SuspendLayout();
      this.Dados.SuspendLayout();
      this.tabPagamento.SuspendLayout();
      this.gbTotalAberto.SuspendLayout();
      this.gbTitulosAbertos.SuspendLayout();
      ((ISupportInitialize) this.gridChequesAbertos).BeginInit();
      this.gbIdPagar.SuspendLayout();
      this.gbPagamento.SuspendLayout();
      this.gbDocumentos.SuspendLayout();
      this.gbObservacao.SuspendLayout();
      this.gbDefinicoes.SuspendLayout();
      this.gbNota.SuspendLayout();
      ((ISupportInitialize) this.pictureBox2).BeginInit();
      this.gbFornecedor.SuspendLayout();
      ((ISupportInitialize) this.pictureBox3).BeginInit();
      this.tabSelecionados.SuspendLayout();
      ((ISupportInitialize) this.gridCheques).BeginInit();
      this.contextMenuStrip1.SuspendLayout();
      this.gbTotalPago.SuspendLayout();
      this.SuspendLayout();
      this.btnNovo.Click += new EventHandler(this.btnNovo_Click);
      this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
      this.panel1.Location = new System.Drawing.Point(1, 535);
      this.panel1.Size = new Size(995, 53);
      this.btnSair.Location = new System.Drawing.Point(899, 3);
      this.btnExcluir.Click += new EventHandler(this.btnExcluir_Click);
      this.Dados.Controls.Add((Control) this.tabPagamento);
      this.Dados.Controls.Add((Control) this.tabSelecionados);
      this.Dados.Location = new System.Drawing.Point(1, 1);
      this.Dados.Name = "Dados";
      this.Dados.SelectedIndex = 0;
      this.Dados.Size = new Size(992, 531);
      this.Dados.TabIndex = 12;
      this.tabPagamento.Controls.Add((Control) this.gbTotalAberto);
      this.tabPagamento.Controls.Add((Control) this.gbTitulosAbertos);
      this.tabPagamento.Controls.Add((Control) this.gbIdPagar);
      this.tabPagamento.Controls.Add((Control) this.gbPagamento);
      this.tabPagamento.Controls.Add((Control) this.gbDocumentos);
      this.tabPagamento.Controls.Add((Control) this.gbDefinicoes);
      this.tabPagamento.Controls.Add((Control) this.gbNota);
      this.tabPagamento.Controls.Add((Control) this.gbFornecedor);
      this.tabPagamento.Location = new System.Drawing.Point(4, 22);
      this.tabPagamento.Name = "tabPagamento";
      this.tabPagamento.Padding = new Padding(3);
      this.tabPagamento.Size = new Size(984, 505);
      this.tabPagamento.TabIndex = 0;
      this.tabPagamento.Text = "Cheques";
      this.tabPagamento.UseVisualStyleBackColor = true;
      this.gbTotalAberto.BackColor = SystemColors.ActiveCaption;
      this.gbTotalAberto.Controls.Add((Control) this.txtTotalAberto);
      this.gbTotalAberto.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.gbTotalAberto.Location = new System.Drawing.Point(641, 469);
      this.gbTotalAberto.Name = "gbTotalAberto";
      this.gbTotalAberto.Size = new Size(336, 41);
      this.gbTotalAberto.TabIndex = 177;
      this.gbTotalAberto.TabStop = false;
      this.gbTotalAberto.Text = "Total em Aberto";
      this.txtTotalAberto.CustomFormat = "0:0";
      ((Control) this.txtTotalAberto).Enabled = false;
      ((Control) this.txtTotalAberto).Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.txtTotalAberto.Format = MaskedNumberFormat.NumberFormat;
      ((Control) this.txtTotalAberto).Location = new System.Drawing.Point(183, 9);
      ((Control) this.txtTotalAberto).Name = "txtTotalAberto";
      ((Control) this.txtTotalAberto).Size = new Size(148, 26);
      ((Control) this.txtTotalAberto).TabIndex = 48;
      ((Control) this.txtTotalAberto).Text = "0,00";
      ((TextBox) this.txtTotalAberto).TextAlign = HorizontalAlignment.Right;
      this.gbTitulosAbertos.Controls.Add((Control) this.gridChequesAbertos);
      this.gbTitulosAbertos.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.gbTitulosAbertos.Location = new System.Drawing.Point(7, 302);
      this.gbTitulosAbertos.Name = "gbTitulosAbertos";
      this.gbTitulosAbertos.Size = new Size(970, 168);
      this.gbTitulosAbertos.TabIndex = 176;
      this.gbTitulosAbertos.TabStop = false;
      this.gbTitulosAbertos.Text = "Títulos em Aberto";
      this.gridChequesAbertos.AllowUserToAddRows = false;
      this.gridChequesAbertos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.gridChequesAbertos.Dock = DockStyle.Fill;
      this.gridChequesAbertos.Location = new System.Drawing.Point(3, 16);
      this.gridChequesAbertos.Name = "gridChequesAbertos";
      this.gridChequesAbertos.Size = new Size(964, 149);
      this.gridChequesAbertos.TabIndex = 0;
      this.gridChequesAbertos.CellDoubleClick += new DataGridViewCellEventHandler(this.gridChequesAbertos_CellDoubleClick);
      this.gbIdPagar.Controls.Add((Control) this.ctl_conta_pagar_receber_id);
      this.gbIdPagar.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.gbIdPagar.Location = new System.Drawing.Point(910, 6);
      this.gbIdPagar.Name = "gbIdPagar";
      this.gbIdPagar.Size = new Size(67, 49);
      this.gbIdPagar.TabIndex = 175;
      this.gbIdPagar.TabStop = false;
      this.gbIdPagar.Text = "Id.";
      this.ctl_conta_pagar_receber_id.Enabled = false;
      this.ctl_conta_pagar_receber_id.Location = new System.Drawing.Point(5, 19);
      this.ctl_conta_pagar_receber_id.Name = "ctl_conta_pagar_receber_id";
      this.ctl_conta_pagar_receber_id.Size = new Size(59, 20);
      this.ctl_conta_pagar_receber_id.TabIndex = 34;
      this.ctl_conta_pagar_receber_id.TextChanged += new EventHandler(this.ctl_conta_pagar_receber_id_TextChanged);
      this.gbPagamento.BackColor = SystemColors.ActiveCaption;
      this.gbPagamento.Controls.Add((Control) this.ctl_forma_pagamento_id);
      this.gbPagamento.Controls.Add((Control) this.lbl_forma_pagamento_id);
      this.gbPagamento.Controls.Add((Control) this.ctl_local_pagamento_id);
      this.gbPagamento.Controls.Add((Control) this.lbl_local_pagamento_id);
      this.gbPagamento.Controls.Add((Control) this.ctl_valor_desconto);
      this.gbPagamento.Controls.Add((Control) this.lbl_valor_desconto);
      this.gbPagamento.Controls.Add((Control) this.ctl_valor_juros);
      this.gbPagamento.Controls.Add((Control) this.lbl_valor_juros);
      this.gbPagamento.Controls.Add((Control) this.ctl_valor_pago);
      this.gbPagamento.Controls.Add((Control) this.lbl_valor_pago);
      this.gbPagamento.Controls.Add((Control) this.lbl_data_pagamento);
      this.gbPagamento.Controls.Add((Control) this.ctl_data_pagamento);
      this.gbPagamento.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.gbPagamento.Location = new System.Drawing.Point(7, 229);
      this.gbPagamento.Name = "gbPagamento";
      this.gbPagamento.Size = new Size(970, 73);
      this.gbPagamento.TabIndex = 174;
      this.gbPagamento.TabStop = false;
      this.gbPagamento.Text = "Dados do Pagamento";
      this.ctl_forma_pagamento_id.Enabled = false;
      this.ctl_forma_pagamento_id.FormattingEnabled = true;
      this.ctl_forma_pagamento_id.Location = new System.Drawing.Point(498, 42);
      this.ctl_forma_pagamento_id.Name = "ctl_forma_pagamento_id";
      this.ctl_forma_pagamento_id.Size = new Size(181, 21);
      this.ctl_forma_pagamento_id.TabIndex = 170;
      this.lbl_forma_pagamento_id.BackColor = SystemColors.ControlLight;
      this.lbl_forma_pagamento_id.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_forma_pagamento_id.FlatStyle = FlatStyle.Flat;
      this.lbl_forma_pagamento_id.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_forma_pagamento_id.ForeColor = Color.Black;
      this.lbl_forma_pagamento_id.ImageAlign = ContentAlignment.MiddleRight;
      this.lbl_forma_pagamento_id.Location = new System.Drawing.Point(498, 19);
      this.lbl_forma_pagamento_id.Name = "lbl_forma_pagamento_id";
      this.lbl_forma_pagamento_id.Size = new Size(102, 20);
      this.lbl_forma_pagamento_id.TabIndex = 169;
      this.lbl_forma_pagamento_id.Text = "Forma Pagamento";
      this.lbl_forma_pagamento_id.TextAlign = ContentAlignment.MiddleRight;
      this.ctl_local_pagamento_id.Enabled = false;
      this.ctl_local_pagamento_id.FormattingEnabled = true;
      this.ctl_local_pagamento_id.Location = new System.Drawing.Point(311, 42);
      this.ctl_local_pagamento_id.Name = "ctl_local_pagamento_id";
      this.ctl_local_pagamento_id.Size = new Size(181, 21);
      this.ctl_local_pagamento_id.TabIndex = 112;
      this.lbl_local_pagamento_id.BackColor = SystemColors.ControlLight;
      this.lbl_local_pagamento_id.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_local_pagamento_id.FlatStyle = FlatStyle.Flat;
      this.lbl_local_pagamento_id.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_local_pagamento_id.ForeColor = Color.Black;
      this.lbl_local_pagamento_id.ImageAlign = ContentAlignment.MiddleRight;
      this.lbl_local_pagamento_id.Location = new System.Drawing.Point(309, 19);
      this.lbl_local_pagamento_id.Name = "lbl_local_pagamento_id";
      this.lbl_local_pagamento_id.Size = new Size(40, 20);
      this.lbl_local_pagamento_id.TabIndex = 111;
      this.lbl_local_pagamento_id.Text = "Local";
      this.lbl_local_pagamento_id.TextAlign = ContentAlignment.MiddleRight;
      this.ctl_valor_desconto.CustomFormat = "0:0";
      ((Control) this.ctl_valor_desconto).Enabled = false;
      ((Control) this.ctl_valor_desconto).Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.ctl_valor_desconto.Format = MaskedNumberFormat.NumberFormat;
      ((Control) this.ctl_valor_desconto).Location = new System.Drawing.Point(237, 42);
      ((Control) this.ctl_valor_desconto).Name = "ctl_valor_desconto";
      ((Control) this.ctl_valor_desconto).Size = new Size(66, 20);
      ((Control) this.ctl_valor_desconto).TabIndex = 110;
      ((Control) this.ctl_valor_desconto).Text = "0,00";
      ((TextBox) this.ctl_valor_desconto).TextAlign = HorizontalAlignment.Right;
      this.lbl_valor_desconto.BackColor = SystemColors.ControlLight;
      this.lbl_valor_desconto.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_valor_desconto.FlatStyle = FlatStyle.Flat;
      this.lbl_valor_desconto.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_valor_desconto.ForeColor = Color.Black;
      this.lbl_valor_desconto.Location = new System.Drawing.Point(237, 19);
      this.lbl_valor_desconto.Name = "lbl_valor_desconto";
      this.lbl_valor_desconto.Size = new Size(66, 20);
      this.lbl_valor_desconto.TabIndex = 109;
      this.lbl_valor_desconto.Text = "Desconto";
      this.lbl_valor_desconto.TextAlign = ContentAlignment.MiddleRight;
      this.ctl_valor_juros.CustomFormat = "0:0";
      ((Control) this.ctl_valor_juros).Enabled = false;
      ((Control) this.ctl_valor_juros).Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.ctl_valor_juros.Format = MaskedNumberFormat.NumberFormat;
      ((Control) this.ctl_valor_juros).Location = new System.Drawing.Point(165, 42);
      ((Control) this.ctl_valor_juros).Name = "ctl_valor_juros";
      ((Control) this.ctl_valor_juros).Size = new Size(66, 20);
      ((Control) this.ctl_valor_juros).TabIndex = 108;
      ((Control) this.ctl_valor_juros).Text = "0,00";
      ((TextBox) this.ctl_valor_juros).TextAlign = HorizontalAlignment.Right;
      this.lbl_valor_juros.BackColor = SystemColors.ControlLight;
      this.lbl_valor_juros.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_valor_juros.FlatStyle = FlatStyle.Flat;
      this.lbl_valor_juros.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_valor_juros.ForeColor = Color.Black;
      this.lbl_valor_juros.Location = new System.Drawing.Point(165, 19);
      this.lbl_valor_juros.Name = "lbl_valor_juros";
      this.lbl_valor_juros.Size = new Size(66, 20);
      this.lbl_valor_juros.TabIndex = 107;
      this.lbl_valor_juros.Text = "Juros";
      this.lbl_valor_juros.TextAlign = ContentAlignment.MiddleRight;
      this.ctl_valor_pago.CustomFormat = "0:0";
      ((Control) this.ctl_valor_pago).Enabled = false;
      ((Control) this.ctl_valor_pago).Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.ctl_valor_pago.Format = MaskedNumberFormat.NumberFormat;
      ((Control) this.ctl_valor_pago).Location = new System.Drawing.Point(93, 42);
      ((Control) this.ctl_valor_pago).Name = "ctl_valor_pago";
      ((Control) this.ctl_valor_pago).Size = new Size(66, 20);
      ((Control) this.ctl_valor_pago).TabIndex = 106;
      ((Control) this.ctl_valor_pago).Text = "0,00";
      ((TextBox) this.ctl_valor_pago).TextAlign = HorizontalAlignment.Right;
      this.lbl_valor_pago.BackColor = SystemColors.ControlLight;
      this.lbl_valor_pago.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_valor_pago.FlatStyle = FlatStyle.Flat;
      this.lbl_valor_pago.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_valor_pago.ForeColor = Color.Black;
      this.lbl_valor_pago.Location = new System.Drawing.Point(93, 19);
      this.lbl_valor_pago.Name = "lbl_valor_pago";
      this.lbl_valor_pago.Size = new Size(66, 20);
      this.lbl_valor_pago.TabIndex = 105;
      this.lbl_valor_pago.Text = "Valor Pago";
      this.lbl_valor_pago.TextAlign = ContentAlignment.MiddleRight;
      this.lbl_data_pagamento.BackColor = SystemColors.ControlLight;
      this.lbl_data_pagamento.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_data_pagamento.FlatStyle = FlatStyle.Flat;
      this.lbl_data_pagamento.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_data_pagamento.ForeColor = Color.Black;
      this.lbl_data_pagamento.Location = new System.Drawing.Point(11, 19);
      this.lbl_data_pagamento.Name = "lbl_data_pagamento";
      this.lbl_data_pagamento.Size = new Size(76, 20);
      this.lbl_data_pagamento.TabIndex = 104;
      this.lbl_data_pagamento.Text = "Pagamento";
      this.lbl_data_pagamento.TextAlign = ContentAlignment.MiddleRight;
      this.ctl_data_pagamento.Enabled = false;
      this.ctl_data_pagamento.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.ctl_data_pagamento.Location = new System.Drawing.Point(12, 42);
      this.ctl_data_pagamento.Mask = "00/00/0000";
      this.ctl_data_pagamento.Name = "ctl_data_pagamento";
      this.ctl_data_pagamento.Size = new Size(75, 20);
      this.ctl_data_pagamento.TabIndex = 103;
      this.ctl_data_pagamento.ValidatingType = typeof (DateTime);
      this.gbDocumentos.Controls.Add((Control) this.ctl_data_vencimento);
      this.gbDocumentos.Controls.Add((Control) this.ctl_data_emissao);
      this.gbDocumentos.Controls.Add((Control) this.btnEditar);
      this.gbDocumentos.Controls.Add((Control) this.gbObservacao);
      this.gbDocumentos.Controls.Add((Control) this.ctl_valor_documento);
      this.gbDocumentos.Controls.Add((Control) this.ctl_conta_bancaria_id);
      this.gbDocumentos.Controls.Add((Control) this.lbl_valor_documento);
      this.gbDocumentos.Controls.Add((Control) this.lbl_conta_bancaria_id);
      this.gbDocumentos.Controls.Add((Control) this.lbl_data_vencimento);
      this.gbDocumentos.Controls.Add((Control) this.lbl_data_emissao);
      this.gbDocumentos.Controls.Add((Control) this.ctl_numero_documento);
      this.gbDocumentos.Controls.Add((Control) this.lbl_numero_documento);
      this.gbDocumentos.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.gbDocumentos.Location = new System.Drawing.Point(7, 132);
      this.gbDocumentos.Name = "gbDocumentos";
      this.gbDocumentos.Size = new Size(970, 101);
      this.gbDocumentos.TabIndex = 173;
      this.gbDocumentos.TabStop = false;
      this.gbDocumentos.Text = "Dados do Documento";
      this.ctl_data_vencimento.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.ctl_data_vencimento.Format = DateTimePickerFormat.Short;
      this.ctl_data_vencimento.Location = new System.Drawing.Point(667, 19);
      this.ctl_data_vencimento.Name = "ctl_data_vencimento";
      this.ctl_data_vencimento.Size = new Size(95, 20);
      this.ctl_data_vencimento.TabIndex = 90;
      this.ctl_data_vencimento.ValueChanged += new EventHandler(this.ctl_data_vencimento_ValueChanged);
      this.ctl_data_emissao.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.ctl_data_emissao.Format = DateTimePickerFormat.Short;
      this.ctl_data_emissao.Location = new System.Drawing.Point(485, 19);
      this.ctl_data_emissao.Name = "ctl_data_emissao";
      this.ctl_data_emissao.Size = new Size(95, 20);
      this.ctl_data_emissao.TabIndex = 89;
      this.ctl_data_emissao.ValueChanged += new EventHandler(this.ctl_data_emissao_ValueChanged);
      this.btnEditar.FlatStyle = FlatStyle.Flat;
      this.btnEditar.Image = (Image) componentResourceManager.GetObject("btnEditar.Image");
      this.btnEditar.Location = new System.Drawing.Point(933, 17);
      this.btnEditar.Name = "btnEditar";
      this.btnEditar.Size = new Size(31, 23);
      this.btnEditar.TabIndex = 169;
      this.btnEditar.UseVisualStyleBackColor = true;
      this.btnEditar.Click += new EventHandler(this.btnEditar_Click);
      this.gbObservacao.Controls.Add((Control) this.ctl_observacao);
      this.gbObservacao.Location = new System.Drawing.Point(9, 42);
      this.gbObservacao.Name = "gbObservacao";
      this.gbObservacao.Size = new Size(955, 53);
      this.gbObservacao.TabIndex = 107;
      this.gbObservacao.TabStop = false;
      this.gbObservacao.Text = "Observação";
      this.ctl_observacao.Dock = DockStyle.Fill;
      this.ctl_observacao.Location = new System.Drawing.Point(3, 16);
      this.ctl_observacao.Name = "ctl_observacao";
      this.ctl_observacao.Size = new Size(949, 34);
      this.ctl_observacao.TabIndex = 14;
      this.ctl_observacao.Text = "";
      this.ctl_valor_documento.CustomFormat = "0:0";
      ((Control) this.ctl_valor_documento).Enabled = false;
      ((Control) this.ctl_valor_documento).Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.ctl_valor_documento.Format = MaskedNumberFormat.NumberFormat;
      ((Control) this.ctl_valor_documento).Location = new System.Drawing.Point(854, 19);
      ((Control) this.ctl_valor_documento).Name = "ctl_valor_documento";
      ((Control) this.ctl_valor_documento).Size = new Size(72, 20);
      ((Control) this.ctl_valor_documento).TabIndex = 91;
      ((Control) this.ctl_valor_documento).Text = "0,00";
      ((TextBox) this.ctl_valor_documento).TextAlign = HorizontalAlignment.Right;
      ((Control) this.ctl_valor_documento).TextChanged += new EventHandler(this.ctl_valor_documento_TextChanged);
      this.ctl_conta_bancaria_id.FormattingEnabled = true;
      this.ctl_conta_bancaria_id.Location = new System.Drawing.Point(107, 19);
      this.ctl_conta_bancaria_id.Name = "ctl_conta_bancaria_id";
      this.ctl_conta_bancaria_id.Size = new Size(205, 21);
      this.ctl_conta_bancaria_id.TabIndex = 86;
      this.lbl_valor_documento.BackColor = SystemColors.ControlLight;
      this.lbl_valor_documento.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_valor_documento.FlatStyle = FlatStyle.Flat;
      this.lbl_valor_documento.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_valor_documento.ForeColor = Color.Black;
      this.lbl_valor_documento.Location = new System.Drawing.Point(768, 19);
      this.lbl_valor_documento.Name = "lbl_valor_documento";
      this.lbl_valor_documento.Size = new Size(80, 20);
      this.lbl_valor_documento.TabIndex = 105;
      this.lbl_valor_documento.Text = "Valor Doc.";
      this.lbl_valor_documento.TextAlign = ContentAlignment.MiddleRight;
      this.lbl_conta_bancaria_id.BackColor = SystemColors.ControlLight;
      this.lbl_conta_bancaria_id.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_conta_bancaria_id.FlatStyle = FlatStyle.Flat;
      this.lbl_conta_bancaria_id.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_conta_bancaria_id.ForeColor = Color.Black;
      this.lbl_conta_bancaria_id.ImageAlign = ContentAlignment.MiddleRight;
      this.lbl_conta_bancaria_id.Location = new System.Drawing.Point(9, 19);
      this.lbl_conta_bancaria_id.Name = "lbl_conta_bancaria_id";
      this.lbl_conta_bancaria_id.Size = new Size(92, 20);
      this.lbl_conta_bancaria_id.TabIndex = 168;
      this.lbl_conta_bancaria_id.Text = "Conta Bancária";
      this.lbl_conta_bancaria_id.TextAlign = ContentAlignment.MiddleRight;
      this.lbl_data_vencimento.BackColor = SystemColors.ControlLight;
      this.lbl_data_vencimento.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_data_vencimento.FlatStyle = FlatStyle.Flat;
      this.lbl_data_vencimento.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_data_vencimento.ForeColor = Color.Black;
      this.lbl_data_vencimento.Location = new System.Drawing.Point(586, 19);
      this.lbl_data_vencimento.Name = "lbl_data_vencimento";
      this.lbl_data_vencimento.Size = new Size(75, 20);
      this.lbl_data_vencimento.TabIndex = 104;
      this.lbl_data_vencimento.Text = "Vencimento";
      this.lbl_data_vencimento.TextAlign = ContentAlignment.MiddleRight;
      this.lbl_data_emissao.BackColor = SystemColors.ControlLight;
      this.lbl_data_emissao.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_data_emissao.FlatStyle = FlatStyle.Flat;
      this.lbl_data_emissao.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_data_emissao.ForeColor = Color.Black;
      this.lbl_data_emissao.Location = new System.Drawing.Point(431, 19);
      this.lbl_data_emissao.Name = "lbl_data_emissao";
      this.lbl_data_emissao.Size = new Size(51, 20);
      this.lbl_data_emissao.TabIndex = 102;
      this.lbl_data_emissao.Text = "Emissão";
      this.lbl_data_emissao.TextAlign = ContentAlignment.MiddleRight;
      this.ctl_numero_documento.BackColor = Color.White;
      this.ctl_numero_documento.CharacterCasing = CharacterCasing.Upper;
      this.ctl_numero_documento.Location = new System.Drawing.Point(375, 19);
      this.ctl_numero_documento.MaxLength = 60;
      this.ctl_numero_documento.Name = "ctl_numero_documento";
      this.ctl_numero_documento.Size = new Size(59, 20);
      this.ctl_numero_documento.TabIndex = 88;
      this.lbl_numero_documento.BackColor = SystemColors.ControlLight;
      this.lbl_numero_documento.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_numero_documento.FlatStyle = FlatStyle.Flat;
      this.lbl_numero_documento.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_numero_documento.ForeColor = Color.Black;
      this.lbl_numero_documento.Location = new System.Drawing.Point(318, 19);
      this.lbl_numero_documento.Name = "lbl_numero_documento";
      this.lbl_numero_documento.Size = new Size(51, 20);
      this.lbl_numero_documento.TabIndex = 89;
      this.lbl_numero_documento.Text = "Nº Doc.";
      this.lbl_numero_documento.TextAlign = ContentAlignment.MiddleRight;
      this.gbDefinicoes.Controls.Add((Control) this.lbl_valor);
      this.gbDefinicoes.Controls.Add((Control) this.ctl_valor);
      this.gbDefinicoes.Controls.Add((Control) this.ctl_centro_custo);
      this.gbDefinicoes.Controls.Add((Control) this.button1);
      this.gbDefinicoes.Controls.Add((Control) this.lbl_centro_custo);
      this.gbDefinicoes.Controls.Add((Control) this.ctl_plano_conta_id);
      this.gbDefinicoes.Controls.Add((Control) this.btnPlanoContas);
      this.gbDefinicoes.Controls.Add((Control) this.lbl_plano_conta_id);
      this.gbDefinicoes.Location = new System.Drawing.Point(7, 57);
      this.gbDefinicoes.Name = "gbDefinicoes";
      this.gbDefinicoes.Size = new Size(970, 72);
      this.gbDefinicoes.TabIndex = 172;
      this.gbDefinicoes.TabStop = false;
      this.lbl_valor.BackColor = SystemColors.ControlLight;
      this.lbl_valor.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_valor.FlatStyle = FlatStyle.Flat;
      this.lbl_valor.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_valor.ForeColor = Color.Black;
      this.lbl_valor.Location = new System.Drawing.Point(888, 37);
      this.lbl_valor.Name = "lbl_valor";
      this.lbl_valor.Size = new Size(73, 20);
      this.lbl_valor.TabIndex = 108;
      this.lbl_valor.Text = "Valor";
      this.lbl_valor.TextAlign = ContentAlignment.MiddleRight;
      this.lbl_valor.Visible = false;
      this.ctl_valor.CustomFormat = "0:0";
      ((Control) this.ctl_valor).Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.ctl_valor.Format = MaskedNumberFormat.NumberFormat;
      ((Control) this.ctl_valor).Location = new System.Drawing.Point(888, 19);
      ((Control) this.ctl_valor).Name = "ctl_valor";
      ((Control) this.ctl_valor).Size = new Size(73, 20);
      ((Control) this.ctl_valor).TabIndex = 109;
      ((Control) this.ctl_valor).Text = "0,00";
      ((TextBox) this.ctl_valor).TextAlign = HorizontalAlignment.Right;
      this.ctl_centro_custo.FormattingEnabled = true;
      this.ctl_centro_custo.Location = new System.Drawing.Point(545, 37);
      this.ctl_centro_custo.Name = "ctl_centro_custo";
      this.ctl_centro_custo.Size = new Size(296, 21);
      this.ctl_centro_custo.TabIndex = 162;
      this.button1.FlatStyle = FlatStyle.Flat;
      this.button1.Image = (Image) componentResourceManager.GetObject("button1.Image");
      this.button1.Location = new System.Drawing.Point(847, 37);
      this.button1.Name = "button1";
      this.button1.Size = new Size(35, 23);
      this.button1.TabIndex = 164;
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new EventHandler(this.button1_Click);
      this.lbl_centro_custo.BackColor = SystemColors.ControlLight;
      this.lbl_centro_custo.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_centro_custo.FlatStyle = FlatStyle.Flat;
      this.lbl_centro_custo.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_centro_custo.ForeColor = Color.Red;
      this.lbl_centro_custo.ImageAlign = ContentAlignment.MiddleRight;
      this.lbl_centro_custo.Location = new System.Drawing.Point(545, 14);
      this.lbl_centro_custo.Name = "lbl_centro_custo";
      this.lbl_centro_custo.Size = new Size(90, 20);
      this.lbl_centro_custo.TabIndex = 163;
      this.lbl_centro_custo.Text = "Centro de Custo";
      this.lbl_centro_custo.TextAlign = ContentAlignment.MiddleRight;
      this.ctl_plano_conta_id.FormattingEnabled = true;
      this.ctl_plano_conta_id.Location = new System.Drawing.Point(11, 37);
      this.ctl_plano_conta_id.Name = "ctl_plano_conta_id";
      this.ctl_plano_conta_id.Size = new Size(483, 21);
      this.ctl_plano_conta_id.TabIndex = 87;
      this.btnPlanoContas.FlatStyle = FlatStyle.Flat;
      this.btnPlanoContas.Image = (Image) componentResourceManager.GetObject("btnPlanoContas.Image");
      this.btnPlanoContas.Location = new System.Drawing.Point(498, 37);
      this.btnPlanoContas.Name = "btnPlanoContas";
      this.btnPlanoContas.Size = new Size(35, 23);
      this.btnPlanoContas.TabIndex = 86;
      this.btnPlanoContas.UseVisualStyleBackColor = true;
      this.btnPlanoContas.Click += new EventHandler(this.btnPlanoContas_Click);
      this.lbl_plano_conta_id.BackColor = SystemColors.ControlLight;
      this.lbl_plano_conta_id.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_plano_conta_id.FlatStyle = FlatStyle.Flat;
      this.lbl_plano_conta_id.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_plano_conta_id.ForeColor = Color.Black;
      this.lbl_plano_conta_id.ImageAlign = ContentAlignment.MiddleRight;
      this.lbl_plano_conta_id.Location = new System.Drawing.Point(11, 14);
      this.lbl_plano_conta_id.Name = "lbl_plano_conta_id";
      this.lbl_plano_conta_id.Size = new Size(90, 20);
      this.lbl_plano_conta_id.TabIndex = 83;
      this.lbl_plano_conta_id.Text = "Plano de Contas";
      this.lbl_plano_conta_id.TextAlign = ContentAlignment.MiddleRight;
      this.gbNota.Controls.Add((Control) this.ctl_valor_nota);
      this.gbNota.Controls.Add((Control) this.pictureBox2);
      this.gbNota.Controls.Add((Control) this.label3);
      this.gbNota.Controls.Add((Control) this.lbl_valor_nota);
      this.gbNota.Controls.Add((Control) this.ctl_nf_entrada_id);
      this.gbNota.Controls.Add((Control) this.lbl_nf_entrada_id);
      this.gbNota.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.gbNota.Location = new System.Drawing.Point(611, 6);
      this.gbNota.Name = "gbNota";
      this.gbNota.Size = new Size(298, 49);
      this.gbNota.TabIndex = 171;
      this.gbNota.TabStop = false;
      this.gbNota.Text = "NF. Entrada";
      this.ctl_valor_nota.CustomFormat = "0:0";
      ((Control) this.ctl_valor_nota).Enabled = false;
      this.ctl_valor_nota.Format = MaskedNumberFormat.NumberFormat;
      ((Control) this.ctl_valor_nota).Location = new System.Drawing.Point(231, 20);
      ((Control) this.ctl_valor_nota).Name = "ctl_valor_nota";
      ((Control) this.ctl_valor_nota).Size = new Size(57, 20);
      ((Control) this.ctl_valor_nota).TabIndex = 47;
      ((Control) this.ctl_valor_nota).Text = "0,00";
      ((TextBox) this.ctl_valor_nota).TextAlign = HorizontalAlignment.Right;
      this.pictureBox2.Location = new System.Drawing.Point(538, 10);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new Size(19, 17);
      this.pictureBox2.TabIndex = 46;
      this.pictureBox2.TabStop = false;
      this.label3.AutoSize = true;
      this.label3.FlatStyle = FlatStyle.Flat;
      this.label3.Location = new System.Drawing.Point(523, 11);
      this.label3.Name = "label3";
      this.label3.Size = new Size(21, 13);
      this.label3.TabIndex = 45;
      this.label3.Text = "F2";
      this.lbl_valor_nota.BackColor = SystemColors.ControlLight;
      this.lbl_valor_nota.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_valor_nota.FlatStyle = FlatStyle.Flat;
      this.lbl_valor_nota.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_valor_nota.ForeColor = Color.Black;
      this.lbl_valor_nota.Location = new System.Drawing.Point(156, 20);
      this.lbl_valor_nota.Name = "lbl_valor_nota";
      this.lbl_valor_nota.Size = new Size(69, 20);
      this.lbl_valor_nota.TabIndex = 44;
      this.lbl_valor_nota.Text = "Valor Nota";
      this.lbl_valor_nota.TextAlign = ContentAlignment.MiddleRight;
      this.ctl_nf_entrada_id.Enabled = false;
      this.ctl_nf_entrada_id.Location = new System.Drawing.Point(105, 20);
      this.ctl_nf_entrada_id.Name = "ctl_nf_entrada_id";
      this.ctl_nf_entrada_id.Size = new Size(45, 20);
      this.ctl_nf_entrada_id.TabIndex = 41;
      this.lbl_nf_entrada_id.BackColor = SystemColors.ControlLight;
      this.lbl_nf_entrada_id.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_nf_entrada_id.FlatStyle = FlatStyle.Flat;
      this.lbl_nf_entrada_id.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lbl_nf_entrada_id.ImageAlign = ContentAlignment.BottomRight;
      this.lbl_nf_entrada_id.Location = new System.Drawing.Point(9, 20);
      this.lbl_nf_entrada_id.Name = "lbl_nf_entrada_id";
      this.lbl_nf_entrada_id.Size = new Size(90, 20);
      this.lbl_nf_entrada_id.TabIndex = 43;
      this.lbl_nf_entrada_id.Text = "Nº Nota";
      this.lbl_nf_entrada_id.TextAlign = ContentAlignment.MiddleRight;
      this.gbFornecedor.BackColor = Color.White;
      this.gbFornecedor.Controls.Add((Control) this.button6);
      this.gbFornecedor.Controls.Add((Control) this.pictureBox3);
      this.gbFornecedor.Controls.Add((Control) this.txtNome);
      this.gbFornecedor.Controls.Add((Control) this.ctl_pessoa_id);
      this.gbFornecedor.Controls.Add((Control) this.lbl_pessoa_id);
      this.gbFornecedor.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.gbFornecedor.Location = new System.Drawing.Point(7, 6);
      this.gbFornecedor.Name = "gbFornecedor";
      this.gbFornecedor.Size = new Size(602, 50);
      this.gbFornecedor.TabIndex = 170;
      this.gbFornecedor.TabStop = false;
      this.gbFornecedor.Text = "Fornecedor";
      this.button6.BackgroundImageLayout = ImageLayout.None;
      this.button6.FlatStyle = FlatStyle.Popup;
      this.button6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.button6.Image = (Image) componentResourceManager.GetObject("button6.Image");
      this.button6.ImageAlign = ContentAlignment.TopRight;
      this.button6.Location = new System.Drawing.Point(556, 18);
      this.button6.Name = "button6";
      this.button6.Size = new Size(40, 26);
      this.button6.TabIndex = 1566;
      this.button6.TabStop = false;
      this.button6.Text = "F2";
      this.button6.TextAlign = ContentAlignment.BottomLeft;
      this.button6.UseVisualStyleBackColor = true;
      this.pictureBox3.Image = (Image) componentResourceManager.GetObject("pictureBox3.Image");
      this.pictureBox3.Location = new System.Drawing.Point(152, 23);
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.Size = new Size(19, 23);
      this.pictureBox3.TabIndex = 1565;
      this.pictureBox3.TabStop = false;
      this.toolTip1.SetToolTip((Control) this.pictureBox3, "Abrir cadastro");
      this.pictureBox3.Click += new EventHandler(this.pictureBox3_Click);
      this.txtNome.BackColor = Color.White;
      this.txtNome.CharacterCasing = CharacterCasing.Upper;
      this.txtNome.Location = new System.Drawing.Point(177, 23);
      this.txtNome.MaxLength = 60;
      this.txtNome.Name = "txtNome";
      this.txtNome.Size = new Size(373, 20);
      this.txtNome.TabIndex = 42;
      this.txtNome.KeyDown += new KeyEventHandler(this.txtNome_KeyDown);
      this.ctl_pessoa_id.Enabled = false;
      this.ctl_pessoa_id.Location = new System.Drawing.Point(98, 23);
      this.ctl_pessoa_id.Name = "ctl_pessoa_id";
      this.ctl_pessoa_id.Size = new Size(48, 20);
      this.ctl_pessoa_id.TabIndex = 41;
      this.ctl_pessoa_id.TextChanged += new EventHandler(this.ctl_pessoa_id_TextChanged);
      this.ctl_pessoa_id.KeyPress += new KeyPressEventHandler(this.ctl_pessoa_id_KeyPress);
      this.lbl_pessoa_id.BackColor = SystemColors.ControlLight;
      this.lbl_pessoa_id.BorderStyle = BorderStyle.FixedSingle;
      this.lbl_pessoa_id.FlatStyle = FlatStyle.Flat;
      this.lbl_pessoa_id.ImageAlign = ContentAlignment.BottomRight;
      this.lbl_pessoa_id.Location = new System.Drawing.Point(6, 23);
      this.lbl_pessoa_id.Name = "lbl_pessoa_id";
      this.lbl_pessoa_id.Size = new Size(90, 20);
      this.lbl_pessoa_id.TabIndex = 43;
      this.lbl_pessoa_id.Text = "Código";
      this.lbl_pessoa_id.TextAlign = ContentAlignment.MiddleRight;
      this.tabSelecionados.Controls.Add((Control) this.gridCheques);
      this.tabSelecionados.Controls.Add((Control) this.btnPagar);
      this.tabSelecionados.Controls.Add((Control) this.label21);
      this.tabSelecionados.Controls.Add((Control) this.txtCompensacao);
      this.tabSelecionados.Controls.Add((Control) this.gbTotalPago);
      this.tabSelecionados.Location = new System.Drawing.Point(4, 22);
      this.tabSelecionados.Name = "tabSelecionados";
      this.tabSelecionados.Padding = new Padding(3);
      this.tabSelecionados.Size = new Size(984, 505);
      this.tabSelecionados.TabIndex = 1;
      this.tabSelecionados.Text = "Compensação de Cheques Selecionados";
      this.tabSelecionados.UseVisualStyleBackColor = true;
      this.gridCheques.AllowUserToAddRows = false;
      this.gridCheques.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.gridCheques.ContextMenuStrip = this.contextMenuStrip1;
      this.gridCheques.Location = new System.Drawing.Point(7, 4);
      this.gridCheques.Name = "gridCheques";
      this.gridCheques.Size = new Size(971, 396);
      this.gridCheques.TabIndex = 200;
      this.gridCheques.CellDoubleClick += new DataGridViewCellEventHandler(this.gridCheques_CellDoubleClick);
      this.gridCheques.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.gridCheques_RowPrePaint);
      this.contextMenuStrip1.Items.AddRange(new ToolStripItem[1]
      {
        (ToolStripItem) this.incluirToolStripMenuItem
      });
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new Size(170, 26);
      this.incluirToolStripMenuItem.Name = "incluirToolStripMenuItem";
      this.incluirToolStripMenuItem.Size = new Size(169, 22);
      this.incluirToolStripMenuItem.Text = "Estorno Individual";
      this.incluirToolStripMenuItem.Click += new EventHandler(this.incluirToolStripMenuItem_Click);
      this.btnPagar.Location = new System.Drawing.Point(116, 422);
      this.btnPagar.Name = "btnPagar";
      this.btnPagar.Size = new Size(93, 30);
      this.btnPagar.TabIndex = 199;
      this.btnPagar.Text = "Baixar";
      this.btnPagar.UseVisualStyleBackColor = true;
      this.btnPagar.Click += new EventHandler(this.btnPagar_Click);
      this.label21.BackColor = SystemColors.ControlLight;
      this.label21.BorderStyle = BorderStyle.FixedSingle;
      this.label21.FlatStyle = FlatStyle.Flat;
      this.label21.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.label21.ForeColor = Color.Black;
      this.label21.Location = new System.Drawing.Point(12, 409);
      this.label21.Name = "label21";
      this.label21.Size = new Size(82, 20);
      this.label21.TabIndex = 194;
      this.label21.Text = "Pagamento";
      this.label21.TextAlign = ContentAlignment.MiddleRight;
      this.txtCompensacao.Location = new System.Drawing.Point(12, 432);
      this.txtCompensacao.Mask = "00/00/0000";
      this.txtCompensacao.Name = "txtCompensacao";
      this.txtCompensacao.Size = new Size(82, 20);
      this.txtCompensacao.TabIndex = 193;
      this.txtCompensacao.ValidatingType = typeof (DateTime);
      this.gbTotalPago.BackColor = SystemColors.ActiveCaption;
      this.gbTotalPago.Controls.Add((Control) this.label25);
      this.gbTotalPago.Controls.Add((Control) this.txtTotal2);
      this.gbTotalPago.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.gbTotalPago.Location = new System.Drawing.Point(646, 409);
      this.gbTotalPago.Name = "gbTotalPago";
      this.gbTotalPago.Size = new Size(331, 47);
      this.gbTotalPago.TabIndex = 178;
      this.gbTotalPago.TabStop = false;
      this.gbTotalPago.Text = "Totais";
      this.label25.AutoSize = true;
      this.label25.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.label25.Location = new System.Drawing.Point(94, 18);
      this.label25.Name = "label25";
      this.label25.Size = new Size(105, 20);
      this.label25.TabIndex = 50;
      this.label25.Text = "Total Docs.:";
      this.txtTotal2.CustomFormat = "0:0";
      ((Control) this.txtTotal2).Enabled = false;
      ((Control) this.txtTotal2).Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.txtTotal2.Format = MaskedNumberFormat.NumberFormat;
      ((Control) this.txtTotal2).Location = new System.Drawing.Point(200, 13);
      ((Control) this.txtTotal2).Name = "txtTotal2";
      ((Control) this.txtTotal2).Size = new Size(130, 26);
      ((Control) this.txtTotal2).TabIndex = 49;
      ((Control) this.txtTotal2).Text = "0,00";
      ((TextBox) this.txtTotal2).TextAlign = HorizontalAlignment.Right;
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.ClientSize = new Size(994, 585);
      this.Controls.Add((Control) this.Dados);
      this.Name = "FrmChequesEmitidosDetalhe";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Cheques Emitidos";
      this.Activated += new EventHandler(this.FrmChequesEmitidosDetalhe_Activated);
      this.FormClosing += new FormClosingEventHandler(this.FrmChequesEmitidosDetalhe_FormClosing);
      this.Load += new EventHandler(this.FrmChequesEmitidosDetalhe_Load);
      this.Controls.SetChildIndex((Control) this.panel1, 0);
      this.Controls.SetChildIndex((Control) this.Dados, 0);
      this.panel1.ResumeLayout(false);
      this.Dados.ResumeLayout(false);
      this.tabPagamento.ResumeLayout(false);
      this.gbTotalAberto.ResumeLayout(false);
      this.gbTotalAberto.PerformLayout();
      this.gbTitulosAbertos.ResumeLayout(false);
      ((ISupportInitialize) this.gridChequesAbertos).EndInit();
      this.gbIdPagar.ResumeLayout(false);
      this.gbIdPagar.PerformLayout();
      this.gbPagamento.ResumeLayout(false);
      this.gbPagamento.PerformLayout();
      this.gbDocumentos.ResumeLayout(false);
      this.gbDocumentos.PerformLayout();
      this.gbObservacao.ResumeLayout(false);
      this.gbDefinicoes.ResumeLayout(false);
      this.gbDefinicoes.PerformLayout();
      this.gbNota.ResumeLayout(false);
      this.gbNota.PerformLayout();
      ((ISupportInitialize) this.pictureBox2).EndInit();
      this.gbFornecedor.ResumeLayout(false);
      this.gbFornecedor.PerformLayout();
      ((ISupportInitialize) this.pictureBox3).EndInit();
      this.tabSelecionados.ResumeLayout(false);
      this.tabSelecionados.PerformLayout();
      ((ISupportInitialize) this.gridCheques).EndInit();
      this.contextMenuStrip1.ResumeLayout(false);
      this.gbTotalPago.ResumeLayout(false);
      this.gbTotalPago.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
