/*
 * Provides handlers for a person detail form. Its tabs cover representatives, commission groups,
 * bank details, combo loading, form startup and purchase and sales history. Every grid action
 * follows one pattern: read the current row's cells, confirm with a MessageBox, build a POJOS
 * object, call the shared `bll` instance, then reload the grid with the id parsed from
 * `ctl_pessoa_id`. Bank-detail editing is a small state machine kept in the `AcaoDadoBancario` and
 * `IdDadoBancario` fields. A double-click switches the tab to edit mode and a successful save
 * switches it back to insert mode. History grids share the `al_colunas` and
 * `formataColunaDataGrid` fields, so each formatter clears that list before refilling it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using DAO;
using POJOS;
using BLL;
using UTEIS;
using Newtonsoft.Json.Linq;

namespace FORMSPADRAO
{
    public partial class FrmPessoaDetalhe : FrmCadPadraoDetalhes
    {
        #region 0 - REPRESENTANTES

        /// <summary>
        /// Builds the five column definitions for the representatives grid and hands them to
        /// `UteisForms.formataGrade1`. Unlike the history formatters further down, it uses a local
        /// list rather than the shared `al_colunas` field. It still reuses the shared
        /// `formataColunaDataGrid` field as a scratch object.
        /// </summary>
        private void formataGridRepresenatante()
        {
            List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();

            // The list was just created, so clearing it has no effect. It mirrors the history
            // formatters, where the list is a field reused between calls.
            al_colunas.Clear();

            // Each definition is a fresh object assigned to the shared field before being added.
            // Reusing one instance would make every list entry point to the same settings.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            // Widths are passed as strings, for example "100" here and "250" for Nome. The flag
            // properties take either "x" or an empty string.
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pessoa";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            // "Id. Pessoa" is the only entry with all three flags set to "x".
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Telefone";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Email";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // The grid and the finished list go to the shared utility, which applies the
            // definitions to `gridPessoaRepresentante`.
            UteisForms.formataGrade1(gridPessoaRepresentante, al_colunas);
        }

        /// <summary>
        /// Deletes the representative on the grid's current row after the user confirms, then
        /// reloads the grid for the person in `ctl_pessoa_id`.
        /// </summary>
        private void excluirRepresentante()
        {
            try
            {
                // An empty grid does nothing. With rows present, `CurrentRow` is assumed to be
                // set. A null row or cell value throws, and the catch below reports it.
                if (gridPessoaRepresentante.RowCount > 0)
                {
                    // Cell 0 holds the record id and cell 2 the name, matching the Código and Nome
                    // positions in the grid formatter above.
                    int Id = Convert.ToInt32(gridPessoaRepresentante.CurrentRow.Cells[0].Value.ToString());
                    string Nome = gridPessoaRepresentante.CurrentRow.Cells[2].Value.ToString();

                    if (MessageBox.Show("Confirma a exclusão do Representante " + Nome + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        PessoaRepresentante representante = new PessoaRepresentante();
                        representante.pessoa_representante_id = Id;
                        // The name travels with the id, so the business layer has it along with
                        // `NomeFormulario` when it processes the deletion.
                        representante.nome_representante = Nome;

                        // The grid reloads only when the business layer reports success. On false
                        // the rows stay as they were, and no message is raised here.
                        if (bll.ExcluirRegistroRepresentante(representante, NomeFormulario))
                        {
                            // `int.Parse` throws if `ctl_pessoa_id` is empty or non-numeric. That
                            // exception lands in the catch and is shown as a warning.
                            carregaDadosRepresenatante(int.Parse(ctl_pessoa_id.Text));
                        }

                    }

                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the commission-group row under the cursor, using the same confirm, delete and
        /// reload sequence as the representative deletion. The display name comes from cell 3
        /// instead of cell 2.
        /// </summary>
        private void excluirGrupoComissao()
        {
            try
            {
                if (gridGrupoComissao.RowCount > 0)
                {
                    int Id = Convert.ToInt32(gridGrupoComissao.CurrentRow.Cells[0].Value.ToString());
                    string Nome = gridGrupoComissao.CurrentRow.Cells[3].Value.ToString();

                    if (MessageBox.Show("Confirma a exclusão do Grupo " + Nome + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        PessoaGrupoComissao PessoaGrupoComissao = new PessoaGrupoComissao();
                        // Only the id is set on the object passed for deletion. No name is copied
                        // into it.
                        PessoaGrupoComissao.pessoa_grupo_comissao_id = Id;

                        if (bll.ExcluirRegistroGrupoComissao(PessoaGrupoComissao, NomeFormulario))
                        {
                            // After a successful delete the commission-group grid reloads through
                            // `carregaGrupoComissao` for the current person.
                            carregaGrupoComissao(int.Parse(ctl_pessoa_id.Text));
                        }

                    }

                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Pressing Enter in the representative email box submits the representative through
        /// `cadastraRepresentante`, the same as a save action.
        /// </summary>
        private void txtEmailRepresentante_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cadastraRepresentante();
            }
        }

        /// <summary>
        /// Asks whether to change the selected representative. On Yes, it copies that row's id from
        /// cell 0 into `ctl_pessoa_representante_id`. No other fields are filled here.
        /// </summary>
        private void localEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With an empty grid the handler returns silently, without a prompt.
            if (gridPessoaRepresentante.RowCount > 0)
            {
                string Nome = gridPessoaRepresentante.CurrentRow.Cells[2].Value.ToString();

                if (MessageBox.Show("Deseja alterar os dados do Representante " + Nome + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    ctl_pessoa_representante_id.Text = gridPessoaRepresentante.CurrentRow.Cells[0].Value.ToString();
                }
            }
        }


        /// <summary>
        /// This menu item is wired to deletion: it calls `excluirRepresentante`, which handles its
        /// own confirmation and errors.
        /// </summary>
        private void tsmAssociarProduto_Click(object sender, EventArgs e)
        {
            excluirRepresentante();
        }
        #endregion


        #region 5 - BANCARIO

        /// <summary>
        /// Saves the bank-detail inputs for the current person. On success it reloads the grid,
        /// clears the inputs and resets the edit state, so the next save inserts a new record.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            // A person must exist first, since the record is keyed by `ctl_pessoa_id`. An empty id
            // stops here with an error message.
            if (ctl_pessoa_id.Text == "")
            {
                MessageBox.Show("NECESSÁRIO EXISTIR UMA PESSOA.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // When the save returns false (user declined, validation failed, exception, or a
            // business-layer refusal), the mode and id are left as they were. The user can then
            // correct the data and retry the same edit.
            if (SalvarRegistroDadosBancarios())
            {
                carregaDadoBancario(int.Parse(ctl_pessoa_id.Text));
                limpaDadoBancario();
                // "N" plus id 0 means insert mode. `SalvarRegistroDadosBancarios` reads this pair
                // to choose between "incluir" and "alterar".
                AcaoDadoBancario = "N";
                IdDadoBancario = 0;
            }
        }

        /// <summary>
        /// Empties the bank inputs and moves focus back to the account field, ready for the next
        /// entry.
        /// </summary>
        private void limpaDadoBancario()
        {
            ctl_conta_bancaria.Text = "";
            ctl_agencia.Text = "";
            // Setting `SelectedValue` to -1 leaves the bank combo without a selected item,
            // assuming no bank has that id.
            ctl_banco_id.SelectedValue = -1;

            ctl_conta_bancaria.Focus();
        }

        /// <summary>
        /// Runs the shared required-field check over the controls of the bank-details tab page and
        /// returns its result unchanged.
        /// </summary>
        private bool ValidaCampoObrigatorioDadosBancarios()
        {
            bool okay = true;

            if (!UteisForms.campoObrigatorio(tabDados.Controls["tabDadosBancarios"]))
            {
                okay = false;
            }
            return okay;
        }

        /// <summary>
        /// Asks for confirmation, validates the required fields, then sends a `PessoaDadoBancario`
        /// to the business layer. The action is "incluir" or "alterar", chosen from the form's edit
        /// state. It returns true only when the business layer reports success.
        /// </summary>
        private bool SalvarRegistroDadosBancarios()
        {
            PessoaDadoBancario PessoaDadoBancario = new PessoaDadoBancario();
            string Acao = null;
            bool VerificaObrigatorio = false;
            bool salvar = false;

            // Declining the prompt skips everything and returns the initial false.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    if (ValidaCampoObrigatorioDadosBancarios() == false)
                    {
                        return false;
                    }
                    // Only "N" means insert. Any other value, such as the "S" set by the grid
                    // double-click, is treated as an update of the record whose id is in
                    // `IdDadoBancario`.
                    if (AcaoDadoBancario == "N")
                    {
                        Acao = "incluir";
                    }
                    else
                    {
                        Acao = "alterar";
                        PessoaDadoBancario.pessoa_dado_bancario_id = IdDadoBancario;
                    }

                    PessoaDadoBancario.pessoa_id = int.Parse(ctl_pessoa_id.Text);
                    PessoaDadoBancario.conta_bancaria = ctl_conta_bancaria.Text;
                    PessoaDadoBancario.agencia = ctl_agencia.Text;
                    // Unboxing `SelectedValue` throws if no bank is selected. The catch then shows
                    // the message and the method returns false.
                    PessoaDadoBancario.banco_id = (int)ctl_banco_id.SelectedValue;
                    PessoaDadoBancario.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);


                    // `this` is passed along with the action and the form name, so the business
                    // layer has access to the form.
                    salvar = bll.SalvarRegistroDadosBancarios(PessoaDadoBancario, Acao, this, NomeFormulario);
                }
                catch (Exception erro)
                {
                    // Any failure is reported with a plain message box, and `salvar` stays false.
                    MessageBox.Show(erro.Message);
                }
            }
            return salvar;
        }

        /// <summary>
        /// Double-clicking a bank-details row loads that record into the input fields and switches
        /// the tab to edit mode for it.
        /// </summary>
        private void gridDadosBancarios_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The id and the "S" mode are set before the lookup. If the lookup returns null or
            // throws, the next save still updates this id, but with whatever is in the fields.
            IdDadoBancario = int.Parse(gridDadosBancarios.CurrentRow.Cells[0].Value.ToString());
            AcaoDadoBancario = "S";

            try
            {
                PessoaDadoBancario PessoaDadoBancario = null;
                PessoaDadoBancario = bll.LocalizaRegistroDadosBancarios(IdDadoBancario);

                // A null result leaves the inputs untouched and shows no message.
                if (PessoaDadoBancario != null)
                {
                    ctl_conta_bancaria.Text = PessoaDadoBancario.conta_bancaria;
                    ctl_agencia.Text = PessoaDadoBancario.agencia;
                    // The combo is positioned by value, so the stored `banco_id` must match one of
                    // the ids loaded by `carregaCombo`.
                    ctl_banco_id.SelectedValue = PessoaDadoBancario.banco_id;
                }


            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The bank tab's delete button routes straight to `ExcluirRegistroDadoBancario`.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ExcluirRegistroDadoBancario();
        }

        /// <summary>
        /// Deletes the selected bank-details row after confirmation. On success it reloads the grid
        /// and clears the inputs.
        /// </summary>
        private void ExcluirRegistroDadoBancario()
        {
            try
            {
                if (gridDadosBancarios.RowCount > 0)
                {
                    int Id = Convert.ToInt32(gridDadosBancarios.CurrentRow.Cells[0].Value.ToString());
                    string Nome = gridDadosBancarios.CurrentRow.Cells[2].Value.ToString();

                    // The confirmation names the record by its numeric id. The `Nome` value read
                    // from cell 2 is not used in the prompt.
                    if (MessageBox.Show("Confirma a exclusão do Registro " + Id.ToString() + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        PessoaDadoBancario PessoaDadoBancario = new PessoaDadoBancario();
                        PessoaDadoBancario.pessoa_dado_bancario_id = Id;
                        // The account number sent along comes from the edit box, not from the grid
                        // row being deleted.
                        PessoaDadoBancario.conta_bancaria = ctl_conta_bancaria.Text;

                        if (bll.ExcluirRegistroDadosBancarios(PessoaDadoBancario, NomeFormulario))
                        {
                            carregaDadoBancario(int.Parse(ctl_pessoa_id.Text));
                            limpaDadoBancario();
                        }

                    }

                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// When the form closes while the start button's caption is "C", the same handler as a
        /// click on that button runs first.
        /// </summary>
        private void FrmPessoaDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (btIniciar.Text == "C")
            {
                btIniciar_Click_1(sender, e);
            }
        }

        /// <summary>
        /// Applies field configuration per table name. The person and document tables use the whole
        /// form as the control scope; the other tables are each scoped to the tab page holding
        /// their inputs.
        /// </summary>
        private void ConfiguraCampos()
        {

            UteisForms.configurarCampos("pessoa", this);
            UteisForms.configurarCampos("pessoa_documento", this);
            UteisForms.configurarCampos("pessoa_endereco", tabDados.Controls["tabEndereco"]);
            UteisForms.configurarCampos("pessoa_contato", tabDados.Controls["tabContato"]);
            UteisForms.configurarCampos("pessoa_informacao", tabDados.Controls["tabInformacao"]);
            UteisForms.configurarCampos("pessoa_venda", tabDados.Controls["tabVendas"]);
            UteisForms.configurarCampos("pessoa_representante", tabDados.Controls["tabRepresentantes"]);
            UteisForms.configurarCampos("pessoa_dado_bancario", tabDados.Controls["tabDadosBancarios"]);

        }

        /// <summary>
        /// Startup sequence: feature toggles, field configuration, group restriction, environment
        /// setup, devices, database path and combos. Then the form decides between opening an
        /// existing person and starting a new one.
        /// </summary>
        private void FrmPessoaDetalhe_Load(object sender, EventArgs e)
        {
            // The app-link group box and the delivery-person control are only made visible when
            // their system configuration flags equal "S". Otherwise they keep their designer
            // state.
            if (ConfiguracaoSistema.cadastro_cliente_app == "S")
            {
                gbLinkAapp.Visible = true;
            }

            if (ConfiguracaoSistema.ModuloRestaurante == "S")
            {
                ctl_tipo_entregador.Visible = true;
            }

            // Field configuration runs before `ConfiguraAmbiente` and before the combos are
            // filled.
            ConfiguraCampos();

            // When `getAlteraGrupo` returns "S`, the person's name is locked from editing.
            if (UteisForms.getAlteraGrupo() == "S")
            {
                ctl_nome_pessoa.Enabled = false;
            }


            ConfiguraAmbiente();

            tabDados.SelectedTab = tabEndereco;
            BuscarDispositivos();
            // After devices are listed, no device is preselected.
            cbDispositivos.SelectedIndex = -1;
            carregaCaminhoBanco();
            carregaCombo();


            // The caller passes the person id through `Tag`. A null `Tag` becomes an empty string
            // through the null-conditional and null-coalescing operators, and that selects the
            // new-record path.
            string passou = this.Tag?.ToString() ?? "";
            if (passou != "")
            {
                ctl_pessoa_id.Text = passou;
                // `UteisForms.NovoRegistro` is shared state: "N" marks an existing record and "S"
                // a new one, set before `btnNovo_Click` runs.
                UteisForms.NovoRegistro = "N";
            }
            else
            {
                UteisForms.NovoRegistro = "S";
                // The new-record handler is invoked with null sender and args, so it must not
                // depend on either.
                btnNovo_Click(null, null);
            }

        }

        /// <summary>
        /// Fills every lookup combo from its table. Each `carregaCombo` call gets a SQL text plus
        /// the value and display column names, and its return replaces the combo field. Each combo
        /// is then left without a selection.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // The group combo alone uses the `carregaCombo_standart` variant and is ordered by
                // name.
                ctl_grupo_id = UteisForms.carregaCombo_standart("SELECT grupo_id , nome_grupo FROM GRUPO (NOLOCK) ORDER BY nome_grupo", ctl_grupo_id, "grupo_id", "nome_grupo");
                ctl_grupo_id.SelectedIndex = -1;

                ctl_tipo_venda_id = UteisForms.carregaCombo("SELECT tipo_venda_id, nome_tipo_venda FROM tipo_venda (NOLOCK) ", ctl_tipo_venda_id, "tipo_venda_id", "nome_tipo_venda");
                ctl_tipo_venda_id.SelectedIndex = -1;

                // The bank display text joins the bank code and name with " - ", and rows are
                // ordered by code.
                ctl_banco_id = UteisForms.carregaCombo("select banco_id , codbanco + ' - ' + nome_banco as nome_banco from banco (NOLOCK) order by codbanco", ctl_banco_id, "banco_id", "nome_banco");
                ctl_banco_id.SelectedIndex = -1;

                ctl_estado = UteisForms.carregaCombo("SELECT estado_id , sigla_estado FROM estado (NOLOCK)", ctl_estado, "estado_id", "sigla_estado");
                ctl_estado.SelectedIndex = -1;

                ctl_codigo_pais = UteisForms.carregaCombo("SELECT pais_id , nome_pais FROM pais (NOLOCK)", ctl_codigo_pais, "pais_id", "nome_pais");
                ctl_codigo_pais.SelectedIndex = -1;

                ctl_cargo_id = UteisForms.carregaCombo("SELECT cargo_id, nome_cargo  FROM cargo (NOLOCK)", ctl_cargo_id, "cargo_id", "nome_cargo");
                ctl_cargo_id.SelectedIndex = -1;

                ctl_rota_id = UteisForms.carregaCombo("SELECT rota_id, nome_rota  FROM rota (NOLOCK)", ctl_rota_id, "rota_id", "nome_rota");
                ctl_rota_id.SelectedIndex = -1;

                ctl_ramo_atividade_id = UteisForms.carregaCombo("SELECT ramo_atividade_id, nome_ramo_atividade  FROM ramo_atividade (NOLOCK)", ctl_ramo_atividade_id, "ramo_atividade_id", "nome_ramo_atividade");
                ctl_ramo_atividade_id.SelectedIndex = -1;

                string sql = "";

                // Lists as sellers only people flagged `tipo_vendedor = 'S'` who also have a row
                // in `pessoa_venda`, because of the inner join.
                sql = "SELECT pe.pessoa_id, pe.nome_pessoa FROM pessoa  pe (nolock) " +
                      "  inner join pessoa_venda pv (nolock) on (pv.pessoa_id = pe.pessoa_id)" +
                     "    where pe.tipo_vendedor = 'S' ";

                ctl_vendedor_id = UteisForms.carregaCombo(sql, ctl_vendedor_id, "pessoa_id", "nome_pessoa");
                ctl_vendedor_id.SelectedIndex = -1;


                ctl_convenio_id = UteisForms.carregaCombo("SELECT convenio_id , nome_convenio FROM convenio (NOLOCK) ", ctl_convenio_id, "convenio_id", "nome_convenio");
                ctl_convenio_id.SelectedIndex = -1;

                ctl_departamento_id = UteisForms.carregaCombo("SELECT departamento_id, nome_departamento FROM departamento (NOLOCK)", ctl_departamento_id, "departamento_id", "nome_departamento");
                ctl_departamento_id.SelectedIndex = -1;


                // Only active chart-of-account entries (`inativo = 'N'`) are offered, sorted by
                // description.
                ctl_planoconta_id = UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N' ORDER BY descricao_conta", ctl_planoconta_id, "plano_conta_id", "descricao_conta");
                ctl_planoconta_id.SelectedIndex = -1;

                ctl_forma_pagamento_id = UteisForms.carregaCombo(" SELECT forma_pagamento_id , nome_forma_pagamento FROM forma_pagamento  (NOLOCK)  ", ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
                ctl_forma_pagamento_id.SelectedIndex = -1;

                ctl_condicao_pagamento_id = UteisForms.carregaCombo("SELECT condicao_pagamento_id, nome_condicao_pagamento   FROM condicao_pagamento (NOLOCK) ", ctl_condicao_pagamento_id, "condicao_pagamento_id", "nome_condicao_pagamento");
                ctl_condicao_pagamento_id.SelectedIndex = -1;

            }
            catch (Exception erro)
            {
                // An exception in any query stops the remaining combos from loading. The ones
                // filled before it keep their data.
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the city combo in one of three ways. Tipo 0 lists all cities of the state `Texto`,
        /// Tipo 1 finds a city by code, and Tipo 2 finds a city by name within state `UF`. `UF` is
        /// read only for Tipo 2.
        /// </summary>
        private void carregaComboCidade(string Texto, int Tipo, string UF)
        {
            string sql = "";
            if (Tipo == 0)
            {
                // The text is upper-cased, and each apostrophe is doubled so it stays inside the
                // SQL string literal.
                sql = "SELECT cod_cidade , nome_cidade FROM cidade WHERE ESTADO = '" + Texto.ToUpper().Replace("'", "''") + "'  order by nome_cidade ";
            }
            if (Tipo == 1)
            {
                sql = "SELECT cod_cidade , nome_cidade FROM cidade WHERE cod_cidade = '" + Texto.ToUpper().Replace("'", "''") + "' ";
            }
            if (Tipo == 2)
            {
                sql = "SELECT cod_cidade , nome_cidade FROM cidade WHERE nome_cidade = '" + Texto.ToUpper().Replace("'", "''") + "'  AND ESTADO = '" + UF.ToUpper().Replace("'", "''") + "'";
            }
            try
            {
                ctl_cidade = UteisForms.carregaCombo(sql, ctl_cidade, "cod_cidade", "nome_cidade");
                // With no person loaded (new record), Tipo 0 leaves the list unselected for the
                // user to pick, and Tipo 2 copies the found city code into `ctl_codibge`. Tipo 1
                // gets neither step.
                if (ctl_pessoa_id.Text == "")
                {
                    if (Tipo == 0)
                    {
                        ctl_cidade.SelectedIndex = -1;
                    }
                    else if (Tipo == 2)
                    {
                        // If the Tipo 2 lookup matched nothing, `SelectedValue` is null and
                        // `ToString` throws. The catch below reports it.
                        ctl_codibge.Text = ctl_cidade.SelectedValue.ToString();
                    }

                }
                else
                {
                    // For an existing person, the combo text is set from the `IndexCidade` field
                    // rather than from a selection made here.
                    ctl_cidade.Text = IndexCidade;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores the database path from the business layer in `sCaminhoBanco`. On failure the
        /// field keeps its previous value and a warning is shown.
        /// </summary>
        private void carregaCaminhoBanco()
        {
            try
            {
                sCaminhoBanco = bll.CarregaCaminhoBanco();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FrmPessoaDetalhe_Activated(object sender, EventArgs e)
        {
        }


        #region ABA HISTÓRICOS
        /// <summary>
        /// Enter in the purchase-history start date moves to the end date. Enter there runs the
        /// query, as handled below.
        /// </summary>
        private void ctl_Historico_compra_data_inicial_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ctl_Historico_compra_data_final.Focus();
            }
        }

        /// <summary>
        /// After loading, focus returns to the start date so a new range can be typed right away.
        /// </summary>
        private void ctl_Historico_compra_data_final_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CarregaHistoricoCompraNotas();
                ctl_Historico_compra_data_inicial.Focus();
            }
        }

        /// <summary>
        /// Loads sales notes for the current person into one of two grids, chosen by `Tipo`.
        /// "Cliente" and "Funcionario" fill `gridNotasCliente`, and "Vendedor" fills
        /// `gridNotasFuncionario`. Any other value loads nothing.
        /// </summary>
        private void CarregaHistoricoVendaNotas(string Tipo)
        {
            try
            {
                HistoricoCompraVenda HistoricoVenda = new HistoricoCompraVenda();
                HistoricoVenda.data_inicial = null;
                HistoricoVenda.data_final = null;
                // -1 stands for no person when `ctl_pessoa_id` is empty. Null dates stand for
                // dates left blank or invalid.
                HistoricoVenda.pessoa_id = -1;

                if (ctl_pessoa_id.Text != "")
                {
                    HistoricoVenda.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                }

                //====================================================================================================================
                //                                      CARREGA OS DADOS DO HISTÓRICO DE VENDAS DA PESSOA
                //====================================================================================================================
                if (Tipo == "Cliente" || Tipo == "Funcionario")
                {
                    // Only text that `UteisForms.IsDate` accepts is converted. Otherwise the bound
                    // stays null. For example, a valid start date with an empty end date sends
                    // only `data_inicial`.
                    if (UteisForms.IsDate(ctl_Historico_venda_data_inicial.Text))
                    {
                        HistoricoVenda.data_inicial = Convert.ToDateTime(ctl_Historico_venda_data_inicial.Text);
                    }
                    if (UteisForms.IsDate(ctl_Historico_venda_data_final.Text))
                    {
                        HistoricoVenda.data_final = Convert.ToDateTime(ctl_Historico_venda_data_final.Text);
                    }

                    // Clearing `DataSource` before rebinding makes the grid drop the previous
                    // result's columns and rows.
                    gridNotasCliente.DataSource = null;
                    gridNotasCliente.DataSource = bll.CarregaHistoricoVendaNotas(HistoricoVenda, Tipo);

                    // Formatting and the total run only when rows come back. An empty result
                    // leaves the total label showing its earlier value.
                    if (gridNotasCliente.RowCount > 0)
                    {
                        formataHistoricoVendaNotas();
                        TotalHistoricoVendas();
                    }
                }
                //=========================================================================================================================
                //                                      CARREGA OS DADOS DO HISTÓRICO DE VENDAS DO VENDEDOR
                //=========================================================================================================================
                if (Tipo == "Vendedor")
                {
                    if (UteisForms.IsDate(ctl_Historico_venda_data_inicial.Text))
                    {
                        HistoricoVenda.data_inicial = Convert.ToDateTime(ctl_Historico_venda_data_inicial.Text);
                    }
                    if (UteisForms.IsDate(ctl_Historico_venda_data_final.Text))
                    {
                        HistoricoVenda.data_final = Convert.ToDateTime(ctl_Historico_venda_data_final.Text);
                    }

                    gridNotasFuncionario.DataSource = null;
                    gridNotasFuncionario.DataSource = bll.CarregaHistoricoVendaNotas(HistoricoVenda, Tipo);

                    if (gridNotasFuncionario.RowCount > 0)
                    {
                        formataHistoricoVendedorNotas();
                        TotalHistoricoVendedor();
                    }

                }



            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lays out the five seller-history columns on `gridNotasFuncionario` through the shared
        /// `al_colunas` list. The list is cleared first because the other history formatters refill
        /// it too.
        /// </summary>
        private void formataHistoricoVendedorNotas()
        {
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Nota";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Nota";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Entrada";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            // "Data Entrada" carries all three "x" flags, the same as "Id. Pessoa" in the
            // representatives layout.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cliente";
            formataColunaDataGrid.TamanhoColuna = "170";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total Nota";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);



            UteisForms.formataGrade1(gridNotasFuncionario, al_colunas);
        }

        /// <summary>
        /// Sums the `valor_nf` column of the seller grid and writes the result to
        /// `lbl_total_notas_vendedor`. Cells holding null are skipped.
        /// </summary>
        private void TotalHistoricoVendedor()
        {
            Decimal total = 0;
            try
            {
                foreach (DataGridViewRow linha in gridNotasFuncionario.Rows)
                {
                    if (linha.Cells["valor_nf"].Value != null)
                    {
                        Object valor = linha.Cells["valor_nf"].Value;
                        // `Convert.ToDecimal` throws on a value it cannot convert. The loop then
                        // stops, the error is shown, and the label gets the partial sum gathered
                        // so far.
                        total = total + Convert.ToDecimal(valor);
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show("Erro :  " + erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The "###,##0.00" format always shows two decimals and at least one integer digit,
            // with group separators from the current culture. For example, 1234.5 becomes
            // "1,234.50" in an en-US culture.
            lbl_total_notas_vendedor.Text = total.ToString("###,##0.00");

        }

        /// <summary>
        /// Same summing and formatting as the seller total, over `gridNotasCliente`, writing to
        /// `lbl_total_notas_vendas`.
        /// </summary>
        private void TotalHistoricoVendas()
        {
            Decimal total = 0;
            try
            {
                foreach (DataGridViewRow linha in gridNotasCliente.Rows)
                {
                    if (linha.Cells["valor_nf"].Value != null)
                    {
                        Object valor = linha.Cells["valor_nf"].Value;
                        total = total + Convert.ToDecimal(valor);
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show("Erro :  " + erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            lbl_total_notas_vendas.Text = total.ToString("###,##0.00");

        }

        /// <summary>
        /// Column layout for `gridNotasCliente`. It matches the seller layout except that the third
        /// column is titled "Data" and is not flagged invisible.
        /// </summary>
        private void formataHistoricoVendaNotas()
        {
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Nota";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Nota";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cliente";
            formataColunaDataGrid.TamanhoColuna = "170";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total Nota";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);



            UteisForms.formataGrade1(gridNotasCliente, al_colunas);
        }

        /// <summary>
        /// Loads supplier purchase notes for the current person and date range into
        /// `gridNotasFornecedor`. It then formats the grid and totals it when rows come back.
        /// </summary>
        private void CarregaHistoricoCompraNotas()
        {
            try
            {
                HistoricoCompraVenda HistoricoCompra = new HistoricoCompraVenda();
                HistoricoCompra.data_inicial = null;
                HistoricoCompra.data_final = null;
                HistoricoCompra.pessoa_id = -1;

                // Blank or unparseable dates leave their bound null, and an empty person id keeps
                // -1, as in the sales history loader.
                if (UteisForms.IsDate(ctl_Historico_compra_data_inicial.Text))
                {
                    HistoricoCompra.data_inicial = Convert.ToDateTime(ctl_Historico_compra_data_inicial.Text);
                }
                if (UteisForms.IsDate(ctl_Historico_compra_data_final.Text))
                {
                    HistoricoCompra.data_final = Convert.ToDateTime(ctl_Historico_compra_data_final.Text);
                }
                if (ctl_pessoa_id.Text != "")
                {
                    HistoricoCompra.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                }

                gridNotasFornecedor.DataSource = null;
                // Rebinding after clearing `DataSource` replaces the previous purchase result
                // entirely.
                gridNotasFornecedor.DataSource = bll.CarregaHistoricoCompraNotas(HistoricoCompra);

                if (gridNotasFornecedor.RowCount > 0)
                {
                    formataHistoricoCompraNotas();
                    TotalHistoricoCompras();
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sums `valor_nf` over the purchase grid into `lbl_total_notas_compras`. It uses the same
        /// null skipping, error handling and number format as the sales totals.
        /// </summary>
        private void TotalHistoricoCompras()
        {
            Decimal total = 0;
            try
            {
                foreach (DataGridViewRow linha in gridNotasFornecedor.Rows)
                {
                    if (linha.Cells["valor_nf"].Value != null)
                    {
                        Object valor = linha.Cells["valor_nf"].Value;
                        total = total + Convert.ToDecimal(valor);
                    }
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show("Erro :  " + erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            lbl_total_notas_compras.Text = total.ToString("###,##0.00");

        }


        #endregion




    }
}
