/*
 * Edits a user group and its per-form permissions on a WinForms detail screen built on
 * FrmCadPadraoDetalhes, and sends every read and write through one GrupoUsuarioBll instance.
 * Assigning or typing an id in ctl_grupo_usuario_id raises TextChanged. That loads the group and,
 * depending on tipo_sistema, fills either the ten tabbed Retaguarda grids or the single grid
 * shared by NFCe, PDV and Restaurante. Salvar, Refazer and both marking buttons write permission
 * rows through the business layer. They then use the IdGrupoUsuario field to blank and refill the
 * id box, which raises TextChanged again and reloads the grids from the database. The combo index
 * (0 NFCe, 1 Retaguarda, 2 PDV, 3 Restaurante) is the tipo_sistema code that is saved, compared as
 * a string and passed to AtualizaPermissoes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using BLL;
using POJOS;
using UTEIS;
using FORMSPADRAO;
using DAO;

namespace FORMS
{
    /// <summary>
    /// Detail form for one user group. It inherits btnNovo, btnSalvar, btnExcluir and panel1 from
    /// FrmCadPadraoDetalhes; those controls are not declared here, but InitializeComponent wires
    /// their Click events and layout.
    /// </summary>
    public class FrmGrupoUsuarioDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Scratch column descriptor. Each formataGrade method assigns a new FormataColunaDataGrid
        /// here before filling and adding it. Every entry in al_colunas is therefore a distinct
        /// object, even though this one field is reused for all of them.
        /// </summary>
        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;

        /// <summary>
        /// Business-layer instance shared by every load, save, delete and permission update on this
        /// form. It is created with the form and never replaced.
        /// </summary>
        GrupoUsuarioBll bll = new GrupoUsuarioBll();
        /// <summary>
        /// Column list shared by all formataGrade methods. Each method clears it first, so it only
        /// holds the columns of the grid being formatted at that moment.
        /// </summary>
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Group id carried from a write to the reload that follows. SalvarRegistro,
        /// RefazerPermissoes, MarcarTodas and btnMarcarRetaguarda_Click set it, and the permission
        /// writers send it as grupo_usuario_id. After the id box is refilled from it, the handlers
        /// set it back to 0. Methods with a parameter of the same name use the parameter instead.
        /// </summary>
        int IdGrupoUsuario;
        /// <summary>
        /// Designer component container. Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbl_nome_grupo_usuario;
        /// <summary>
        /// Id box, disabled in the designer and tagged "0". Its TextChanged handler is the only
        /// caller of LocalizarRegistro, so any code that assigns Text here triggers a database
        /// lookup.
        /// </summary>
        private System.Windows.Forms.TextBox ctl_grupo_usuario_id;
        private System.Windows.Forms.Label lbl_grupo_usuario_id;
        /// <summary>
        /// Cadastro grid. Besides holding the Cadastro permissions, its RowCount decides in
        /// SalvarRegistro whether Retaguarda permissions are inserted as defaults or written back
        /// from the grids.
        /// </summary>
        private System.Windows.Forms.DataGridView gridCadastro;
        private System.Windows.Forms.TextBox ctl_nome_grupo_usuario;
        /// <summary>
        /// Type combo. Its SelectedIndex follows the order of the designer's Items (0 NFCe, 1
        /// Retaguarda, 2 PDV, 3 Restaurante). The index is saved as tipo_sistema, and every branch
        /// below compares it as text.
        /// </summary>
        private System.Windows.Forms.ComboBox ctl_tipo_sistema;
        private System.Windows.Forms.Label lbl_tipo_sistema;
        /// <summary>
        /// Refazer button. Its handler deletes the group's permission rows and recreates the
        /// defaults.
        /// </summary>
        public System.Windows.Forms.Button btnRefazer;
        public System.Windows.Forms.Button button1;
        /// <summary>
        /// Action group holding one checkbox per Retaguarda flag plus the Marcar button. It is
        /// hidden in the designer and shown only while the combo index is 1.
        /// </summary>
        private GroupBox gbAcaoRetaguarda;
        private CheckBox ctl_insere;
        private CheckBox ctl_atualiza;
        private Button btnMarcarRetaguarda;
        private CheckBox ctl_auditoria;
        private CheckBox ctl_relatorio;
        private CheckBox ctl_consulta;
        private CheckBox ctl_deleta;
        /// <summary>
        /// Single permission grid used for types 0, 2 and 3, with a Form column and a permitir
        /// checkbox per row. It is hidden in the designer, and LocalizarRegistro swaps it with
        /// tabControl1.
        /// </summary>
        private System.Windows.Forms.DataGridView gridGrupoUsuarioPermissao2;
        /// <summary>
        /// Holds the ten Retaguarda tabs. Each tab has one grid that CarregaGradeRetaguarda loads
        /// under a lowercase category name such as "cadastro" or "cte".
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabCadastro;
        private System.Windows.Forms.TabPage tabTabelas;
        private System.Windows.Forms.TabPage tabMovimento;
        private System.Windows.Forms.TabPage tabFinanceiro;
        private System.Windows.Forms.TabPage tabRelatorios;
        private System.Windows.Forms.TabPage tabFerramentas;
        private System.Windows.Forms.TabPage tabFiscal;
        private System.Windows.Forms.TabPage tabOutros;
        private System.Windows.Forms.DataGridView gridTabelas;
        private System.Windows.Forms.DataGridView gridMovimento;
        private System.Windows.Forms.DataGridView gridFinanceiro;
        private System.Windows.Forms.DataGridView gridFiscal;
        private System.Windows.Forms.DataGridView gridRelatorios;
        private System.Windows.Forms.DataGridView gridFerramentas;
        private System.Windows.Forms.DataGridView gridOutros;
        private TabPage tabFarmacia;
        private TabPage tabCTE;
        private DataGridView gridCTE;
        private DataGridView gridFarmacia;


        /// <summary>
        /// Builds the designer controls first, then passes this.Controls to the base helpers
        /// RegisterFocusEvents and selecionaTexto, so those helpers walk the fully built control
        /// tree.
        /// </summary>
        public FrmGrupoUsuarioDetalhe()
        {
            InitializeComponent();
            this.RegisterFocusEvents(this.Controls);
            this.selecionaTexto(this.Controls);
        }

        /// <summary>
        /// Every change to the id text runs a full lookup, whether the text was typed, set by the
        /// Load handler or set by the blank-and-refill reload. Clearing the box also fires this
        /// handler, with an empty id.
        /// </summary>
        private void ctl_grupo_usuario_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Loads the group whose id is in ctl_grupo_usuario_id, shows its name and type, and fills
        /// the permission grids for that type. If bll returns null, the text boxes stay cleared and
        /// no grid is reloaded, so grids from an earlier group remain on screen.
        /// </summary>
        private void LocalizarRegistro()
        {
            // The Tag is "0" while the lookup runs and becomes "" only at the end of a lookup that
            // threw nothing. An exception leaves it at "0".
            this.ctl_grupo_usuario_id.Tag = "0";

            try
            {
                // The id is read before UteisForms.limparTextBoxes runs, so the lookup uses the
                // value that raised the event even if that helper empties this box.
                string ID = this.ctl_grupo_usuario_id.Text;
                GrupoUsuario pojo = null;

                UteisForms.limparTextBoxes(this);
                // Localiza o registro na base de dados
                pojo = bll.LocalizarRegistro(ID);

                // Mostra dados do pojo na tela
                if (pojo != null)
                {
                    this.ctl_nome_grupo_usuario.Text = pojo.nome_grupo_usuario;
                    // tipo_sistema holds the combo index as text, so "1" selects Retaguarda.
                    // Setting SelectedIndex also raises SelectedIndexChanged when the index
                    // changes, which shows or hides gbAcaoRetaguarda. A non-numeric value, or one
                    // outside 0 to 3, throws here, and the catch below reports it.
                    this.ctl_tipo_sistema.SelectedIndex = Convert.ToInt32(pojo.tipo_sistema);
                    // Type 1 shows the tabbed Retaguarda grids and hides the single grid. Types 0,
                    // 2 and 3 do the opposite and share CarregaGradeNfce. Any other value matches
                    // no branch and leaves both areas as they were.
                    if (pojo.tipo_sistema == "1")
                    {
                        tabControl1.Visible = true;
                        gridGrupoUsuarioPermissao2.Visible = false;
                        CarregaGradeRetaguarda(pojo.grupo_usuario_id);
                    }
                    if (pojo.tipo_sistema == "0")
                    {
                        tabControl1.Visible = false;
                        gridGrupoUsuarioPermissao2.Visible = true;
                        CarregaGradeNfce(pojo.grupo_usuario_id);
                    }
                    if (pojo.tipo_sistema == "2")
                    {
                        tabControl1.Visible = false;
                        gridGrupoUsuarioPermissao2.Visible = true;
                        CarregaGradeNfce(pojo.grupo_usuario_id);
                    }
                    if (pojo.tipo_sistema == "3")
                    {
                        tabControl1.Visible = false;
                        gridGrupoUsuarioPermissao2.Visible = true;
                        CarregaGradeNfce(pojo.grupo_usuario_id);
                    }

                }

                // Reached only when nothing above threw, including the case where bll returned
                // null.
                this.ctl_grupo_usuario_id.Tag = "";

            }

            catch (Exception erro)
            {
                // Any failure, from bll or from the type conversion, appears in a Stop box titled
                // Aviso. Whatever was already filled stays on screen.
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Deletion is offered only when an id is present. A blank id does nothing and shows no
        /// message.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_grupo_usuario_id.Text != "")
            {
                excluirRegistro();
            }
        }

        /// <summary>
        /// Asks for confirmation, then builds a GrupoUsuario from the id and name on screen and
        /// passes it to bll.ExcluirRegistro together with this.Name. Only a true result clears the
        /// text boxes and grids; false leaves the screen as it was, and No skips everything.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + this.ctl_grupo_usuario_id.Text + " ? ", "Excluir registro !",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Convert.ToInt32 throws FormatException for an id that is not a whole number,
                    // for example one containing a comma. The catch turns that into a message and
                    // nothing is deleted.
                    GrupoUsuario obj = new GrupoUsuario()
                    {
                        grupo_usuario_id = Convert.ToInt32(this.ctl_grupo_usuario_id.Text),
                        nome_grupo_usuario = this.ctl_nome_grupo_usuario.Text
                    };

                    if (bll.ExcluirRegistro(obj, this.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                        // LimpaGrade empties the grids too, so the deleted group's permissions are
                        // no longer on screen.
                        LimpaGrade();
                    }
                }

            }
                
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Save handler. When SalvarRegistro returns true, it clears the text boxes and re-enables
        /// the id box that btnNovo disabled. It then puts the saved id back into the box, which
        /// raises TextChanged and reloads the group before IdGrupoUsuario is reset to 0.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                this.ctl_grupo_usuario_id.Enabled = true;
                this.ctl_nome_grupo_usuario.Focus();
                // If SalvarRegistro left IdGrupoUsuario at 0, the box receives "0" and the lookup
                // runs for that id.
                this.ctl_grupo_usuario_id.Text = IdGrupoUsuario.ToString();
                IdGrupoUsuario = 0;
            }
        }

        /// <summary>
        /// Fills the single permission grid for one group. bll.CarregaGradeNfce receives the grid
        /// and returns the grid to keep, which is stored back into the field that the rest of the
        /// form reads.
        /// </summary>
        private void CarregaGradeNfce(int IdGrupoUsuario)
        {
            try
            {
                gridGrupoUsuarioPermissao2 = bll.CarregaGradeNfce(gridGrupoUsuarioPermissao2, IdGrupoUsuario);
                gridGrupoUsuarioPermissao2.Refresh();
                // Columns are described only when rows came back, so an empty result is left
                // unformatted.
                if (gridGrupoUsuarioPermissao2.RowCount > 0)
                {
                    formataGradeNfce();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Loads all ten Retaguarda grids for one group, each from bll.CarregaGrade with its
        /// category name, then formats each grid that received rows. Formatting is decided per
        /// grid, so an empty category keeps whatever columns its load produced.
        /// </summary>
        private void CarregaGradeRetaguarda(int IdGrupoUsuario)
        {
            try
            {
                // All loads run before any formatting. An exception from one category stops the
                // remaining loads and all formatting, and the catch reports it.
                gridCadastro = bll.CarregaGrade(gridCadastro, IdGrupoUsuario, "cadastro");
                gridTabelas = bll.CarregaGrade(gridTabelas, IdGrupoUsuario, "tabelas");
                gridMovimento = bll.CarregaGrade(gridMovimento, IdGrupoUsuario, "movimento");
                gridFinanceiro = bll.CarregaGrade(gridFinanceiro, IdGrupoUsuario, "financeiro");
                gridFiscal = bll.CarregaGrade(gridFiscal, IdGrupoUsuario, "fiscal");
                gridRelatorios = bll.CarregaGrade(gridRelatorios, IdGrupoUsuario, "relatorios");
                gridFerramentas = bll.CarregaGrade(gridFerramentas, IdGrupoUsuario, "ferramentas");
                gridOutros = bll.CarregaGrade(gridOutros, IdGrupoUsuario, "outros");
                gridFarmacia = bll.CarregaGrade(gridFarmacia, IdGrupoUsuario, "farmacia");
                gridCTE = bll.CarregaGrade(gridCTE, IdGrupoUsuario, "cte");


                // Cadastro and Financeiro get seven columns with every flag visible. The other
                // eight grids hide the five flag columns after the second one, as their
                // formataGrade methods show.
                if (gridCadastro.RowCount > 0)
                {
                    formataGradeCadastro();
                }
                if (gridTabelas.RowCount > 0)
                {
                    formataGradeTabelas();
                }
                if (gridMovimento.RowCount > 0)
                {
                    formataGradeMovimento();
                }
                if (gridFinanceiro.RowCount > 0)
                {
                    formataGradeFinanceiro();
                }
                if (gridFerramentas.RowCount > 0)
                {
                    formataGradeFerramenta();
                }
                if (gridFiscal.RowCount > 0)
                {
                    formataGradeFiscal();
                }
                if (gridRelatorios.RowCount > 0)
                {
                    formataGradeRelatorios();
                }
                if (gridOutros.RowCount > 0)
                {
                    formataGradeOutros();
                }
                if (gridFarmacia.RowCount > 0)
                {
                    formataGradeFarmacia();
                }
                if (gridCTE.RowCount > 0)
                {
                    formataGradeCTE();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Describes the two columns of the single permission grid: the form name with
        /// TamanhoColuna "300" and TravarColuna "x", then Permitir with "75". They go to
        /// UteisForms.formataGrade1 in that order.
        /// </summary>
        private void formataGradeNfce()
        {
            al_colunas.Clear();
            // A new descriptor is created before each column, so the list never holds the same
            // object twice.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridGrupoUsuarioPermissao2, al_colunas);

        }
        /// <summary>
        /// Describes seven Cadastro columns in order: Formulário ("250", TravarColuna "x"), then
        /// Insere, Atualiza, Deleta, Consulta, Relatorio and Auditoria at "75" each. None sets
        /// InvisivelColuna, so every flag stays visible for separate editing.
        /// AtualizaGrupoUsuarioPermissaoRetaguardaCadastro later reads each of those six cells by
        /// name.
        /// </summary>
        private void formataGradeCadastro()
        {
            // Clearing first matters because al_colunas is shared. Without it, the previous grid's
            // columns would be passed to formataGrade1 again ahead of these.
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Insere";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridCadastro, al_colunas);

        }
        /// <summary>
        /// Movimento uses the same seven descriptors as Cadastro, but heads the second column
        /// Permitir and sets InvisivelColuna "x" on the last five. This matches
        /// AtualizaGrupoUsuarioPermissaoRetaguardaMovimento, which reads only the insere cell and
        /// copies it to all six flags.
        /// </summary>
        private void formataGradeMovimento()
        {
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            // InvisivelColuna "x" is set on this column and on each of the four flag columns after
            // it.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridMovimento, al_colunas);

        }
        /// <summary>
        /// Same layout as Movimento, for gridTabelas: form name at "250" with TravarColuna "x",
        /// Permitir at "75", and the five remaining flags marked with InvisivelColuna "x". The list
        /// is rebuilt on each call.
        /// </summary>
        private void formataGradeTabelas()
        {
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridTabelas, al_colunas);

        }
        /// <summary>
        /// Fiscal layout, with the same values as Tabelas and Movimento. Each method builds its own
        /// descriptors, so changing a column here does not affect the other grids.
        /// </summary>
        private void formataGradeFiscal()
        {
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridFiscal, al_colunas);

        }
        /// <summary>
        /// Financeiro is the only grid besides Cadastro whose six flag columns, headed Insere to
        /// Auditoria, all stay visible. AtualizaAtualiza, AtualizaDeleta, AtualizaConsulta,
        /// AtualizaRelatorio and AtualizaAuditoria touch only these two grids.
        /// </summary>
        private void formataGradeFinanceiro()
        {
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Insere";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridFinanceiro, al_colunas);

        }
        /// <summary>
        /// Layout for gridFerramentas, called only when that grid has rows. It uses the same values
        /// as the other single-flag grids: locked form name, Permitir, then five columns with
        /// InvisivelColuna "x".
        /// </summary>
        private void formataGradeFerramenta()
        {
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridFerramentas, al_colunas);

        }
        /// <summary>
        /// Layout for gridOutros, identical in values to the other single-flag grids and rebuilt
        /// from an empty al_colunas.
        /// </summary>
        private void formataGradeOutros()
        {
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridOutros, al_colunas);

        }
        /// <summary>
        /// Layout for gridFarmacia. Only its second column, headed Permitir, is left visible among
        /// the flags.
        /// </summary>
        private void formataGradeFarmacia()
        {
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridFarmacia, al_colunas);
        }
        /// <summary>
        /// Layout for gridCTE, identical in values to the Farmacia layout and built independently
        /// of it.
        /// </summary>
        private void formataGradeCTE()
        {
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridCTE, al_colunas);
        }


        /// <summary>
        /// Layout for gridRelatorios. This grid uses the single-flag layout even though a Relatorio
        /// flag exists in the Cadastro and Financeiro grids.
        /// </summary>
        private void formataGradeRelatorios()
        {
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Formulário";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Permitir";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atualiza";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Deleta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consulta";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Relatorio";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Auditoria";
            formataColunaDataGrid.TamanhoColuna = "75";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridRelatorios, al_colunas);

        }
        /// <summary>
        /// Asks bll to create the group's default Retaguarda permission rows. A failure only shows
        /// a message; nothing is returned to the caller.
        /// </summary>
        private void InsereGrupUsuarioPermissaoRetaguarda(int IdGrupoUsuario)
        {
            try
            {
                bll.InserePermissoesGrupoUsuarioRetaguarda(IdGrupoUsuario);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
                
        /// <summary>
        /// Returns the result of UteisForms.campoObrigatorio for this form: true when that check
        /// passes and false otherwise.
        /// </summary>
        bool ValidaCampoObrigatorio()
        {
            bool ok = true;
            if (!UteisForms.campoObrigatorio(this))
            {
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Confirms, builds a GrupoUsuario from the screen, saves it through bll.SalvarRegistro and
        /// then writes permissions for the chosen type. The method returns only what
        /// bll.SalvarRegistro returned. That stays false when the user answers No or when something
        /// throws before that call.
        /// </summary>
        bool SalvarRegistro()
        {
                GrupoUsuario pojo = new GrupoUsuario();
                string acao = null;
                bool salvou = false;
                string nome_grupo_usuario = this.ctl_nome_grupo_usuario.Text;
                // The type is the combo index as text, for example "3" for Restaurante. With
                // nothing selected, the index -1 becomes "-1" and matches none of the permission
                // branches below.
                string tipo_sistema = this.ctl_tipo_sistema.SelectedIndex.ToString();

                // Confirma a gravação do registro
                if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        // An empty id leaves grupo_usuario_id at its default on the pojo. Any
                        // other text is parsed and sent with the update.
                        if (String.IsNullOrEmpty(this.ctl_grupo_usuario_id.Text))
                        {
                            // Inclui o registro
                            acao = "incluir";
                        }
                        else
                        {
                            // Altera o registro
                            acao = "alterar";
                            // int.Parse throws FormatException for text such as "1,5". The catch
                            // below reports it and nothing is saved.
                            pojo.grupo_usuario_id = int.Parse(this.ctl_grupo_usuario_id.Text);
                        }
                        // Name and type come from values captured before the confirmation dialog
                        // was shown.
                        pojo.nome_grupo_usuario = nome_grupo_usuario;
                        pojo.tipo_sistema = tipo_sistema;
                        // Grava o registro na base de dados
                        salvou = bll.SalvarRegistro(pojo, acao, this, this.Name);
                        // The id is read back from the pojo after the call, so for an insert it is
                        // above 0 only if bll.SalvarRegistro writes the new id into the object.
                        // The permission writes and the reload both use this value.
                        IdGrupoUsuario = pojo.grupo_usuario_id;
                        if (tipo_sistema == "1")
                        {
                            // An empty Cadastro grid, which is the state btnNovo leaves through
                            // LimpaGrade, leads to inserting the default Retaguarda rows.
                            // Otherwise the checkbox state of the loaded grids is written back tab
                            // by tab.
                            if (gridCadastro.RowCount == 0)
                            {
                                InsereGrupUsuarioPermissaoRetaguarda(IdGrupoUsuario);
                            }
                            else
                            {
                                // Each call walks one tab's grid and sends one AtualizaPermissoes
                                // per row. No call feeds data to the next, so their order only
                                // decides the sequence of database writes.
                                AtualizaGrupoUsuarioPermissaoRetaguardaCadastro();
                                AtualizaGrupoUsuarioPermissaoRetaguardaFinanceiro();
                                AtualizaGrupoUsuarioPermissaoRetaguardaTabelas();
                                AtualizaGrupoUsuarioPermissaoRetaguardaMovimento();
                                AtualizaGrupoUsuarioPermissaoRetaguardaFiscal();
                                AtualizaGrupoUsuarioPermissaoRetaguardaFinanceiro();
                                AtualizaGrupoUsuarioPermissaoRetaguardaFerramentas();
                                AtualizaGrupoUsuarioPermissaoRetaguardaOutros();
                                AtualizaGrupoUsuarioPermissaoRetaguardaRelatorios();
                                AtualizaGrupoUsuarioPermissaoRetaguardaCTE();
                                AtualizaGrupoUsuarioPermissaoRetaguardaFARMACIA();
                            }
                        }
                        // Types 0, 2 and 3 share the single grid. They differ only in the module
                        // label given for default rows: "NFCe", "PDV" or "REST".
                        if (tipo_sistema == "0")
                        {
                            if (gridGrupoUsuarioPermissao2.RowCount == 0)
                            {
                                InsereGrupUsuarioPermissaoNFCe(IdGrupoUsuario, "NFCe");    
                            }
                            else
                            {
                                AtualizaGrupoUsuarioPermissaoNfce();
                            }
                        }
                        if (tipo_sistema == "2")
                        {
                            if (gridGrupoUsuarioPermissao2.RowCount == 0)
                            {
                                InsereGrupUsuarioPermissaoNFCe(IdGrupoUsuario, "PDV");
                            }
                            else
                            {
                                AtualizaGrupoUsuarioPermissaoNfce();
                            }
                        }
                        if (tipo_sistema == "3")
                        {
                            if (gridGrupoUsuarioPermissao2.RowCount == 0)
                            {
                                InsereGrupUsuarioPermissaoNFCe(IdGrupoUsuario, "REST");
                            }
                            else
                            {
                                AtualizaGrupoUsuarioPermissaoNfce();
                            }
                        }

                        // Blanking the box before assigning the id guarantees a TextChanged even
                        // when the text already equals the id. For example, when updating group 7
                        // whose box already shows "7", "" then "7" raises two events, and the
                        // second reloads the grids from the database.
                        if (IdGrupoUsuario > 0)
                        {
                            this.ctl_grupo_usuario_id.Text = "";
                            this.ctl_grupo_usuario_id.Text = IdGrupoUsuario.ToString();
                        }
                    }
                    

                    catch (Exception erro)
                    {
                        MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }

                return salvou;
        }
        /// <summary>
        /// Sends the form's IdGrupoUsuario field and the module label to
        /// bll.InserePermissoesGrupoUsuarionNFCe. Both callers set that field just before calling.
        /// </summary>
        private void InsereGrupUsuarioPermissaoNFCe(int idGrupoUsuario, string modulo)
        {
            try
            {
                bll.InserePermissoesGrupoUsuarionNFCe(IdGrupoUsuario, modulo);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Writes the single grid back row by row. Each row becomes a GrupoUsuarioPermissao with
        /// the six Retaguarda flags fixed at "N" and permitir "S" when its permitir cell converts
        /// to true, sent with the combo index.
        /// </summary>
        private void AtualizaGrupoUsuarioPermissaoNfce()
        {
            string permitir = "N";
            foreach (DataGridViewRow row in gridGrupoUsuarioPermissao2.Rows)
            {
                // Cells are looked up by column name, so the grid must have columns named Form and
                // permitir. A missing name, or a null Form value at ToString, throws outside the
                // per-row try. That ends the loop and leaves the error to the catch in
                // SalvarRegistro.
                object value = row.Cells["Form"].Value;
                object permitirGrid = row.Cells["permitir"].Value;
                
                string str_Form = value.ToString();

                // Convert.ToBoolean returns false for a null cell, so a box never set is sent as
                // "N". A DBNull value throws InvalidCastException instead.
                if (Convert.ToBoolean(permitirGrid))
                {
                    permitir = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = "N",
                        insere     = "N",
                        deleta    = "N",
                        consulta     = "N",
                        relatorio     = "N",
                        auditoria     = "N",
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir  = permitir
                    };


                    // This writer is called only from the type 0, 2 and 3 branches of
                    // SalvarRegistro, so the index passed here is one of those three.
                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);

                    // After a successful send, permitir goes back to "N" so the next row is judged
                    // on its own cell.
                    permitir = "N";
                }

                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        /// <summary>
        /// Writes the Cadastro tab back with six independent flags per row. Each checkbox cell that
        /// converts to true becomes "S" and the rest "N"; permitir is always "N". The row is then
        /// sent to bll.AtualizaPermissoes with the combo index.
        /// </summary>
        private void AtualizaGrupoUsuarioPermissaoRetaguardaCadastro()
        {
            string insere = "N";
            string atualiza = "N";
            string deleta = "N";
            string consulta = "N";
            string relatorio = "N";
            string auditoria = "N";
            // Example: a row with only insere and consulta ticked is sent as insere "S", atualiza
            // "N", deleta "N", consulta "S", relatorio "N" and auditoria "N".
            foreach (DataGridViewRow row in gridCadastro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;
                object atualizaGrid = row.Cells["atualiza"].Value;
                object deletaGrid = row.Cells["deleta"].Value;
                object consultaGrid = row.Cells["consulta"].Value;
                object relatorioGrid = row.Cells["relatorio"].Value;
                object auditoriaGrid = row.Cells["auditoria"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);
                Boolean b_atualizar = Convert.ToBoolean(atualizaGrid);
                Boolean b_deletar = Convert.ToBoolean(deletaGrid);
                Boolean b_consultar = Convert.ToBoolean(consultaGrid);
                Boolean b_relatorio = Convert.ToBoolean(relatorioGrid);
                Boolean b_auditoria = Convert.ToBoolean(auditoriaGrid);

                if (b_insere)
                {
                    insere = "S";
                }
                if (b_atualizar)
                {
                    atualiza = "S";
                }
                if (b_deletar)
                {
                    deleta = "S";
                }
                if (b_consultar)
                {
                    consulta = "S";
                }
                if (b_relatorio)
                {
                    relatorio = "S";
                }
                if (b_auditoria)
                {
                    auditoria = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        insere = insere,
                        deleta = deleta,
                        consulta = consulta,
                        relatorio = relatorio,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    // The combo index passed here is 1, since this writer runs only from the
                    // Retaguarda branch of SalvarRegistro.
                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);

                    // The six flags live outside the loop, so they are reset to "N" here before
                    // the next row is read.
                    insere = "N";
                    atualiza = "N";
                    deleta = "N";
                    consulta = "N";
                    relatorio = "N";
                    auditoria = "N";
                }

                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        /// <summary>
        /// Financeiro counterpart of the Cadastro writer. It reads the same six named columns from
        /// gridFinanceiro, uses the same S/N mapping and makes the same per-row call.
        /// </summary>
        private void AtualizaGrupoUsuarioPermissaoRetaguardaFinanceiro()
        {
            string insere = "N";
            string atualiza = "N";
            string deleta = "N";
            string consulta = "N";
            string relatorio = "N";
            string auditoria = "N";
            foreach (DataGridViewRow row in gridFinanceiro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;
                object atualizaGrid = row.Cells["atualiza"].Value;
                object deletaGrid = row.Cells["deleta"].Value;
                object consultaGrid = row.Cells["consulta"].Value;
                object relatorioGrid = row.Cells["relatorio"].Value;
                object auditoriaGrid = row.Cells["auditoria"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);
                Boolean b_atualizar = Convert.ToBoolean(atualizaGrid);
                Boolean b_deletar = Convert.ToBoolean(deletaGrid);
                Boolean b_consultar = Convert.ToBoolean(consultaGrid);
                Boolean b_relatorio = Convert.ToBoolean(relatorioGrid);
                Boolean b_auditoria = Convert.ToBoolean(auditoriaGrid);

                if (b_insere)
                {
                    insere = "S";
                }
                if (b_atualizar)
                {
                    atualiza = "S";
                }
                if (b_deletar)
                {
                    deleta = "S";
                }
                if (b_consultar)
                {
                    consulta = "S";
                }
                if (b_relatorio)
                {
                    relatorio = "S";
                }
                if (b_auditoria)
                {
                    auditoria = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        insere = insere,
                        deleta = deleta,
                        consulta = consulta,
                        relatorio = relatorio,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);

                    insere = "N";
                    atualiza = "N";
                    deleta = "N";
                    consulta = "N";
                    relatorio = "N";
                    auditoria = "N";
                }

                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        /// <summary>
        /// Movimento rows carry one visible flag, so the insere cell alone drives all six values.
        /// True sends "S" for insere, atualiza, deleta, consulta, relatorio and auditoria; false
        /// sends "N" for all six.
        /// </summary>
        private void AtualizaGrupoUsuarioPermissaoRetaguardaMovimento()
        {
            string insere = "N";
            string atualiza = "N";
            string deleta = "N";
            string consulta = "N";
            string relatorio = "N";
            string auditoria = "N";
            foreach (DataGridViewRow row in gridMovimento.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                // Example: a ticked row produces six "S" values and an unticked row six "N"
                // values. permitir is "N" either way.
                if (b_insere)
                {
                    insere = "S";
                    atualiza = "S";
                    deleta = "S";
                    consulta = "S";
                    relatorio = "S";
                    auditoria = "S";
                }
                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        insere = insere,
                        deleta = deleta,
                        consulta = consulta,
                        relatorio = relatorio,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);

                    insere = "N";
                    atualiza = "N";
                    deleta = "N";
                    consulta = "N";
                    relatorio = "N";
                    auditoria = "N";
                }

                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        /// <summary>
        /// Same single-flag write as Movimento, applied to gridTabelas. Only the Form and insere
        /// cells are read, so other columns in the grid do not affect what is sent.
        /// </summary>
        private void AtualizaGrupoUsuarioPermissaoRetaguardaTabelas()
        {
            string insere = "N";
            string atualiza = "N";
            string deleta = "N";
            string consulta = "N";
            string relatorio = "N";
            string auditoria = "N";
            foreach (DataGridViewRow row in gridTabelas.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                // One ticked cell grants every action for that form, matching the layout that
                // shows only the Permitir column for this tab.
                if (b_insere)
                {
                    insere = "S";
                    atualiza = "S";
                    deleta = "S";
                    consulta = "S";
                    relatorio = "S";
                    auditoria = "S";
                }
                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        insere = insere,
                        deleta = deleta,
                        consulta = consulta,
                        relatorio = relatorio,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);

                    insere = "N";
                    atualiza = "N";
                    deleta = "N";
                    consulta = "N";
                    relatorio = "N";
                    auditoria = "N";
                }

                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        /// <summary>
        /// Single-flag write for gridFiscal. Each row is sent separately, and a failed row is
        /// reported while the loop continues with the next one.
        /// </summary>
        private void AtualizaGrupoUsuarioPermissaoRetaguardaFiscal()
        {
            string insere = "N";
            string atualiza = "N";
            string deleta = "N";
            string consulta = "N";
            string relatorio = "N";
            string auditoria = "N";
            foreach (DataGridViewRow row in gridFiscal.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                    atualiza = "S";
                    deleta = "S";
                    consulta = "S";
                    relatorio = "S";
                    auditoria = "S";
                }
                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        insere = insere,
                        deleta = deleta,
                        consulta = consulta,
                        relatorio = relatorio,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);

                    insere = "N";
                    atualiza = "N";
                    deleta = "N";
                    consulta = "N";
                    relatorio = "N";
                    auditoria = "N";
                }

                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        /// <summary>
        /// Single-flag write for gridFerramentas, following the same insere-to-all-six rule as the
        /// other single-flag tabs.
        /// </summary>
        private void AtualizaGrupoUsuarioPermissaoRetaguardaFerramentas()
        {
            string insere = "N";
            string atualiza = "N";
            string deleta = "N";
            string consulta = "N";
            string relatorio = "N";
            string auditoria = "N";
            foreach (DataGridViewRow row in gridFerramentas.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                    atualiza = "S";
                    deleta = "S";
                    consulta = "S";
                    relatorio = "S";
                    auditoria = "S";
                }
                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        insere = insere,
                        deleta = deleta,
                        consulta = consulta,
                        relatorio = relatorio,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);

                    insere = "N";
                    atualiza = "N";
                    deleta = "N";
                    consulta = "N";
                    relatorio = "N";
                    auditoria = "N";
                }

                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        /// <summary>
        /// Single-flag write for gridOutros. A row whose Form cell is null throws before its try
        /// block and ends the loop.
        /// </summary>
        private void AtualizaGrupoUsuarioPermissaoRetaguardaOutros()
        {
            string insere = "N";
            string atualiza = "N";
            string deleta = "N";
            string consulta = "N";
            string relatorio = "N";
            string auditoria = "N";
            foreach (DataGridViewRow row in gridOutros.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                    atualiza = "S";
                    deleta = "S";
                    consulta = "S";
                    relatorio = "S";
                    auditoria = "S";
                }
                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        insere = insere,
                        deleta = deleta,
                        consulta = consulta,
                        relatorio = relatorio,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);

                    insere = "N";
                    atualiza = "N";
                    deleta = "N";
                    consulta = "N";
                    relatorio = "N";
                    auditoria = "N";
                }

                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        /// <summary>
        /// Single-flag write for gridCTE, sent with the same combo index and group id as every
        /// other tab.
        /// </summary>
        private void AtualizaGrupoUsuarioPermissaoRetaguardaCTE()
        {
            string insere = "N";
            string atualiza = "N";
            string deleta = "N";
            string consulta = "N";
            string relatorio = "N";
            string auditoria = "N";
            foreach (DataGridViewRow row in gridCTE.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                    atualiza = "S";
                    deleta = "S";
                    consulta = "S";
                    relatorio = "S";
                    auditoria = "S";
                }
                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        insere = insere,
                        deleta = deleta,
                        consulta = consulta,
                        relatorio = relatorio,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);

                    insere = "N";
                    atualiza = "N";
                    deleta = "N";
                    consulta = "N";
                    relatorio = "N";
                    auditoria = "N";
                }

                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        /// <summary>
        /// Single-flag write for gridFarmacia. Its flags are reset to "N" after each successful
        /// row.
        /// </summary>
        private void AtualizaGrupoUsuarioPermissaoRetaguardaFARMACIA()
        {
            string insere = "N";
            string atualiza = "N";
            string deleta = "N";
            string consulta = "N";
            string relatorio = "N";
            string auditoria = "N";
            foreach (DataGridViewRow row in gridFarmacia.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                    atualiza = "S";
                    deleta = "S";
                    consulta = "S";
                    relatorio = "S";
                    auditoria = "S";
                }
                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        insere = insere,
                        deleta = deleta,
                        consulta = consulta,
                        relatorio = relatorio,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);

                    insere = "N";
                    atualiza = "N";
                    deleta = "N";
                    consulta = "N";
                    relatorio = "N";
                    auditoria = "N";
                }

                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        /// <summary>
        /// Single-flag write for gridRelatorios. The relatorio value sent here follows the insere
        /// cell, not a separate Relatorio column.
        /// </summary>
        private void AtualizaGrupoUsuarioPermissaoRetaguardaRelatorios()
        {
            string insere = "N";
            string atualiza = "N";
            string deleta = "N";
            string consulta = "N";
            string relatorio = "N";
            string auditoria = "N";
            foreach (DataGridViewRow row in gridRelatorios.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                    atualiza = "S";
                    deleta = "S";
                    consulta = "S";
                    relatorio = "S";
                    auditoria = "S";
                }
                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        insere = insere,
                        deleta = deleta,
                        consulta = consulta,
                        relatorio = relatorio,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);

                    insere = "N";
                    atualiza = "N";
                    deleta = "N";
                    consulta = "N";
                    relatorio = "N";
                    auditoria = "N";
                }

                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Blocks any key other than a digit, a comma or backspace (character code 8) by marking it
        /// handled. Text pasted into the box does not pass through this event.
        /// </summary>
        private void ctl_grupo_usuario_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsDigit(e.KeyChar)) && e.KeyChar != ',' && e.KeyChar != 8 )
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs UteisForms.configurarCampos with "grupo_usuario". If the opener put an id in this
        /// form's Tag, it writes that id to the id box so TextChanged opens the group at once; a
        /// null Tag counts as empty.
        /// </summary>
        private void FrmGrupoUsuarioDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("grupo_usuario", this);

            string param = this.Tag?.ToString() ?? "";
            if (param != "")
            {
                this.ctl_grupo_usuario_id.Text = param;
            }

        }

        /// <summary>
        /// Activated handler wired in InitializeComponent; its body is empty.
        /// </summary>
        private void FrmGrupoUsuarioDetalhe_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prepares a new group. It clears the text boxes and grids and disables the id box.
        /// SalvarRegistro then sees an empty id and inserts, and the empty Cadastro grid makes it
        /// insert the default Retaguarda permissions.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            this.ctl_grupo_usuario_id.Enabled = false;
            this.ctl_nome_grupo_usuario.Focus();
            LimpaGrade();
        }

        /// <summary>
        /// gridCadastro and the single grid also lose their columns and rows, so their RowCount is
        /// 0 afterwards, which is what SalvarRegistro tests. The other grids listed only drop their
        /// DataSource.
        /// </summary>
        private void LimpaGrade()
        {
            gridCadastro.DataSource = null;
            gridCadastro.Columns.Clear();
            gridCadastro.Rows.Clear();
            gridCadastro.Refresh();

            gridTabelas.DataSource = null;
            gridMovimento.DataSource = null;
            gridCTE.DataSource = null;
            gridFarmacia.DataSource = null;
            gridFinanceiro.DataSource = null;
            gridOutros.DataSource = null;
            gridFerramentas.DataSource = null;
            gridRelatorios.DataSource = null;

            gridGrupoUsuarioPermissao2.DataSource = null;
            gridGrupoUsuarioPermissao2.Columns.Clear();
            gridGrupoUsuarioPermissao2.Rows.Clear();
            gridGrupoUsuarioPermissao2.Refresh();
        }

        /// <summary>
        /// Click handler with an empty body.
        /// </summary>
        private void btnNovaPesquisa_Click(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// Deletes all permission rows of the group through bll.ExcluirRegistroPermissoes and
        /// recreates the defaults for the current combo type. Returns false if the delete reports
        /// false or anything throws, for example a non-numeric id at Convert.ToInt32.
        /// </summary>
        private bool RefazerPermissoes()
        {
            bool ok= true;
            try
            {
                string tipo_sistema = this.ctl_tipo_sistema.SelectedIndex.ToString();

                GrupoUsuarioPermissao pojo = new GrupoUsuarioPermissao();
                pojo.grupo_usuario_id = Convert.ToInt32(this.ctl_grupo_usuario_id.Text);
                // Defaults are recreated only when the delete returns true. Otherwise nothing is
                // inserted and the method returns false.
                if (bll.ExcluirRegistroPermissoes(pojo, this.Name))
                {
                    // IdGrupoUsuario is set here because the insert helpers and the reload in
                    // btnRefazer_Click read the field.
                    IdGrupoUsuario = pojo.grupo_usuario_id;
                    if (tipo_sistema == "1")
                    {
                        InsereGrupUsuarioPermissaoRetaguarda(IdGrupoUsuario);
                    }
                    if (tipo_sistema == "0")
                    {
                        InsereGrupUsuarioPermissaoNFCe(IdGrupoUsuario, "NFCe");
                    }
                    if (tipo_sistema == "2")
                    {
                        InsereGrupUsuarioPermissaoNFCe(IdGrupoUsuario, "PDV");
                    }
                    if (tipo_sistema == "3")
                    {
                        InsereGrupUsuarioPermissaoNFCe(IdGrupoUsuario, "REST");
                    }
                }
                else 
                {
                    ok = false;
                }
            }
            catch (Exception erro)
            {
                ok = false;
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return ok;
        }

        /// <summary>
        /// Sends each gridCadastro row with all six flags starting at "S". Nothing assigns "N" to
        /// them, so every row is sent with six "S" values whatever its checkboxes hold. ok turns
        /// false if any row's call throws.
        /// </summary>
        private bool AtualizaGrupoUsuarioPermissaoRetaguardaTudo()
        {
           bool ok = true;
           string insere = "S";
           string atualiza = "S";
           string deleta = "S";
           string consulta = "S";
           string relatorio = "S";
           string auditoria = "S";
            
           foreach (DataGridViewRow row in gridCadastro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;
                object atualizaGrid = row.Cells["atualiza"].Value;
                object deletaGrid = row.Cells["deleta"].Value;
                object consultaGrid = row.Cells["consulta"].Value;
                object relatorioGrid = row.Cells["relatorio"].Value;
                object auditoriaGrid = row.Cells["auditoria"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);
                Boolean b_atualizar = Convert.ToBoolean(atualizaGrid);
                Boolean b_deletar = Convert.ToBoolean(deletaGrid);
                Boolean b_consultar = Convert.ToBoolean(consultaGrid);
                Boolean b_relatorio = Convert.ToBoolean(relatorioGrid);
                Boolean b_auditoria = Convert.ToBoolean(auditoriaGrid);

                if (b_insere)
                {
                    insere = "S";
                }
                if (b_atualizar)
                {
                    atualiza = "S";
                }
                if (b_deletar)
                {
                    deleta = "S";
                }
                if (b_consultar)
                {
                    consulta = "S";
                }
                if (b_relatorio)
                {
                    relatorio = "S";
                }
                if (b_auditoria)
                {
                    auditoria = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        insere = insere,
                        deleta = deleta,
                        consulta = consulta,
                        relatorio = relatorio,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
           //-----------------------------------------------------------------------
            foreach (DataGridViewRow row in gridCadastro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;
                object atualizaGrid = row.Cells["atualiza"].Value;
                object deletaGrid = row.Cells["deleta"].Value;
                object consultaGrid = row.Cells["consulta"].Value;
                object relatorioGrid = row.Cells["relatorio"].Value;
                object auditoriaGrid = row.Cells["auditoria"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);
                Boolean b_atualizar = Convert.ToBoolean(atualizaGrid);
                Boolean b_deletar = Convert.ToBoolean(deletaGrid);
                Boolean b_consultar = Convert.ToBoolean(consultaGrid);
                Boolean b_relatorio = Convert.ToBoolean(relatorioGrid);
                Boolean b_auditoria = Convert.ToBoolean(auditoriaGrid);

                if (b_insere)
                {
                    insere = "S";
                }
                if (b_atualizar)
                {
                    atualiza = "S";
                }
                if (b_deletar)
                {
                    deleta = "S";
                }
                if (b_consultar)
                {
                    consulta = "S";
                }
                if (b_relatorio)
                {
                    relatorio = "S";
                }
                if (b_auditoria)
                {
                    auditoria = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        insere = insere,
                        deleta = deleta,
                        consulta = consulta,
                        relatorio = relatorio,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }

            }
            return ok;

        }

        /// <summary>
        /// Marks every row of the single grid as allowed. permitir starts at "S" and is never set
        /// to "N", so each row is sent with permitir "S" and the six Retaguarda flags "N". Returns
        /// false if any row's call threw.
        /// </summary>
        private bool AtualizaGrupoUsuarioPermissaoNfceTudo()
        {
            bool ok = true;
            string permitir = "S";
            foreach (DataGridViewRow row in gridGrupoUsuarioPermissao2.Rows)
            {
                object value = row.Cells["Form"].Value;
                object permitirGrid = row.Cells["permitir"].Value;

                string str_Form = value.ToString();

                if (Convert.ToBoolean(permitirGrid))
                {
                    permitir = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = "N",
                        insere = "N",
                        deleta = "N",
                        consulta = "N",
                        relatorio = "N",
                        auditoria = "N",
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = permitir
                    };


                    bll.AtualizaPermissoes(obj, this.ctl_tipo_sistema.SelectedIndex);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            return ok;
        }

        /// <summary>
        /// Requires an id and a confirmation, then rebuilds the permissions. On success it blanks
        /// and refills the id box to reload the grids and resets IdGrupoUsuario. A failed rebuild
        /// leaves the screen as it was.
        /// </summary>
        private void btnRefazer_Click(object sender, EventArgs e)
        {
            if (this.ctl_grupo_usuario_id.Text == "")
            {
                MessageBox.Show("Tem que existir um Grupo de Usuário!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (MessageBox.Show("Deseja refazer as Permissões?", "Diamante NFC-e",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The blank-then-assign pair forces TextChanged even though the id is unchanged,
                // so the recreated rows are read back into the grids.
                if (RefazerPermissoes())
                {
                    this.ctl_grupo_usuario_id.Text = "";
                    this.ctl_grupo_usuario_id.Text = IdGrupoUsuario.ToString();
                    IdGrupoUsuario = 0;
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (this.ctl_grupo_usuario_id.Text == "")
            {
                MessageBox.Show("Tem que existir um Grupo de Usuário!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (MessageBox.Show("Deseja marcar todas as Permissões?", "Diamante NFC-e",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                MarcarTodas();
            }

        }
        /// <summary>
        /// Marks everything for the current type. For Retaguarda it ticks all six action boxes,
        /// runs the six column writers and always reloads. For types 0, 2 and 3 it writes the
        /// single grid and reloads only when every row succeeded.
        /// </summary>
        private void MarcarTodas()
        {
            string tipo_sistema = this.ctl_tipo_sistema.SelectedIndex.ToString(); 
            // The id goes into IdGrupoUsuario before any writer runs, because every writer sends
            // that field as grupo_usuario_id.
            IdGrupoUsuario = Convert.ToInt32(this.ctl_grupo_usuario_id.Text);
            if (tipo_sistema == "1")
            {
                // The checkboxes are ticked so the action group matches what is written. The
                // writers themselves read only the grids, not these boxes.
                this.ctl_insere.Checked = true;
                this.ctl_deleta.Checked = true;
                this.ctl_atualiza.Checked = true;
                this.ctl_consulta.Checked = true;
                this.ctl_auditoria.Checked = true;
                this.ctl_relatorio.Checked = true;

                AtualizaInsere();
                AtualizaAtualiza();
                AtualizaDeleta();
                AtualizaConsulta();
                AtualizaRelatorio();
                AtualizaAuditoria();

                this.ctl_grupo_usuario_id.Text = "";
                this.ctl_grupo_usuario_id.Text = IdGrupoUsuario.ToString();
                IdGrupoUsuario = 0;
            }
            if (tipo_sistema == "0")
            {
                // NFCe, PDV and Restaurante share one writer. When a row fails, the reload is
                // skipped and IdGrupoUsuario keeps the id.
                if (AtualizaGrupoUsuarioPermissaoNfceTudo())
                {
                    this.ctl_grupo_usuario_id.Text = "";
                    this.ctl_grupo_usuario_id.Text = IdGrupoUsuario.ToString();
                    IdGrupoUsuario = 0;
                }
            }
            if (tipo_sistema == "2")
            {
                if (AtualizaGrupoUsuarioPermissaoNfceTudo())
                {
                    this.ctl_grupo_usuario_id.Text = "";
                    this.ctl_grupo_usuario_id.Text = IdGrupoUsuario.ToString();
                    IdGrupoUsuario = 0;
                }
            }
            if (tipo_sistema == "3")
            {
                if (AtualizaGrupoUsuarioPermissaoNfceTudo())
                {
                    this.ctl_grupo_usuario_id.Text = "";
                    this.ctl_grupo_usuario_id.Text = IdGrupoUsuario.ToString();
                    IdGrupoUsuario = 0;
                }
            }
        }
        /// <summary>
        /// Shows the action group only for index 1, Retaguarda. It runs whenever the index changes,
        /// including when LocalizarRegistro sets it for a loaded group.
        /// </summary>
        private void ctl_tipo_sistema_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ctl_tipo_sistema.SelectedIndex.ToString() == "1")
            {
                gbAcaoRetaguarda.Visible = true;
            }
            else
            {
                gbAcaoRetaguarda.Visible = false;
            }
        }

        /// <summary>
        /// Runs only the column writers whose checkbox is ticked, and only for type 1. For other
        /// types nothing is written, but the id box is still refilled, so the group reloads and
        /// IdGrupoUsuario goes back to 0.
        /// </summary>
        private void btnMarcarRetaguarda_Click(object sender, EventArgs e)
        {
            if (this.ctl_grupo_usuario_id.Text == "")
            {
                MessageBox.Show("Tem que existir um Grupo de Usuário!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (MessageBox.Show("Deseja marcar todas as Permissões selecionadas?", "Diamante NFC-e",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                string tipo_sistema = this.ctl_tipo_sistema.SelectedIndex.ToString();
                IdGrupoUsuario = Convert.ToInt32(this.ctl_grupo_usuario_id.Text);
                if (tipo_sistema == "1")
                {
                    if (this.ctl_insere.Checked)
                    {
                        AtualizaInsere();
                    }
                    if (this.ctl_atualiza.Checked)
                    {
                        AtualizaAtualiza();
                    }
                    if (this.ctl_deleta.Checked)
                    {
                        AtualizaDeleta();
                    }
                    if (this.ctl_consulta.Checked)
                    {
                        AtualizaConsulta();
                    }
                    if (this.ctl_relatorio.Checked)
                    {
                        AtualizaRelatorio();
                    }
                    if (this.ctl_auditoria.Checked)
                    {
                        AtualizaAuditoria();
                    }
                }

                // Blanking first makes TextChanged fire even though the id did not change, so the
                // grids show the flags just written.
                this.ctl_grupo_usuario_id.Text = "";
                this.ctl_grupo_usuario_id.Text = IdGrupoUsuario.ToString();
                IdGrupoUsuario = 0;
            }
        }

        /// <summary>
        /// Sets insere "S" for every row of all ten Retaguarda grids through
        /// bll.AtualizaPermissoesInsere. The variable starts at "S" and nothing assigns "N", so the
        /// cell value does not change what is sent. Each row has its own try: a failed row is
        /// reported, the rest still run, and the result is false.
        /// </summary>
        private bool AtualizaInsere()
        {
            bool ok = true;
            string insere = "S";
            //--------------------------Cadastro-------
            foreach (DataGridViewRow row in gridCadastro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                }

                try
                {
                    // Only nome_form, insere, grupo_usuario_id and permitir are set on the object.
                    // The other flags keep whatever defaults GrupoUsuarioPermissao gives them.
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        insere = insere,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesInsere(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------Movimento--------------------
            foreach (DataGridViewRow row in gridMovimento.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        insere = insere,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesInsere(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------------Tabelas-------
            foreach (DataGridViewRow row in gridTabelas.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        insere = insere,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesInsere(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------------CTE-------
            foreach (DataGridViewRow row in gridCTE.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        insere = insere,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesInsere(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------------Fiscal-------
            foreach (DataGridViewRow row in gridFiscal.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        insere = insere,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesInsere(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------------Financeiro-------
            foreach (DataGridViewRow row in gridFinanceiro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        insere = insere,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesInsere(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------------Relatorios-------
            foreach (DataGridViewRow row in gridRelatorios.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        insere = insere,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesInsere(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------------Ferramentas-------
            foreach (DataGridViewRow row in gridFerramentas.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        insere = insere,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesInsere(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------------Farmacia-------
            foreach (DataGridViewRow row in gridFarmacia.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        insere = insere,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesInsere(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------------Outros-------
            foreach (DataGridViewRow row in gridOutros.Rows)
            {
                object value = row.Cells["Form"].Value;
                object insereGrid = row.Cells["insere"].Value;

                string str_Form = value.ToString();
                Boolean b_insere = Convert.ToBoolean(insereGrid);

                if (b_insere)
                {
                    insere = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        insere = insere,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesInsere(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            return ok;

        }
        /// <summary>
        /// Sets atualiza "S" for every row of gridCadastro and gridFinanceiro, the two grids with a
        /// separate Atualiza column. Rows in the other eight grids are not sent by this method. The
        /// result is false if any row's call threw.
        /// </summary>
        private bool AtualizaAtualiza()
        {
            bool ok = true;
            string atualiza = "S";
            //--------------------------Cadastro-------
            foreach (DataGridViewRow row in gridCadastro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object atualizaGrid = row.Cells["atualiza"].Value;

                string str_Form = value.ToString();
                Boolean b_atualizar = Convert.ToBoolean(atualizaGrid);

                if (b_atualizar)
                {
                    atualiza = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesAtualiza(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------------Financeiro-------
            foreach (DataGridViewRow row in gridFinanceiro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object atualizaGrid = row.Cells["atualiza"].Value;

                string str_Form = value.ToString();
                Boolean b_atualizar = Convert.ToBoolean(atualizaGrid);

                if (b_atualizar)
                {
                    atualiza = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        atualiza = atualiza,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesAtualiza(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            return ok;
        }
        /// <summary>
        /// Sets deleta "S" for every row of gridCadastro and gridFinanceiro through
        /// bll.AtualizaPermissoesDeleta. The variable never leaves "S", so unticked cells are sent
        /// as "S" as well.
        /// </summary>
        private bool AtualizaDeleta()
        {
            bool ok = true;
            string deleta = "S";
            //--------------------------Cadastro-------
            foreach (DataGridViewRow row in gridCadastro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object deletaGrid = row.Cells["deleta"].Value;

                string str_Form = value.ToString();
                Boolean b_deletar = Convert.ToBoolean(deletaGrid);

                if (b_deletar)
                {
                    deleta = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        deleta = deleta,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesDeleta(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------------Financeiro-------
            foreach (DataGridViewRow row in gridFinanceiro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object deletaGrid = row.Cells["deleta"].Value;

                string str_Form = value.ToString();
                Boolean b_deletar = Convert.ToBoolean(deletaGrid);

                if (b_deletar)
                {
                    deleta = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        deleta = deleta,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesDeleta(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            return ok;
        }
        /// <summary>
        /// Sets relatorio "S" for every row of gridCadastro and gridFinanceiro through
        /// bll.AtualizaPermissoesRelatorio. gridRelatorios is not touched here, since its rows
        /// carry a single Permitir flag.
        /// </summary>
        private bool AtualizaRelatorio()
        {
            bool ok = true;
            string relatorio = "S";
            //--------------------------Cadastro-------
            foreach (DataGridViewRow row in gridCadastro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object relatorioGrid = row.Cells["relatorio"].Value;

                string str_Form = value.ToString();
                Boolean b_relatorio = Convert.ToBoolean(relatorioGrid);

                if (b_relatorio)
                {
                    relatorio = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        relatorio = relatorio,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesRelatorio(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------------Financeiro-------
            foreach (DataGridViewRow row in gridFinanceiro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object relatorioGrid = row.Cells["relatorio"].Value;

                string str_Form = value.ToString();
                Boolean b_relatorio = Convert.ToBoolean(relatorioGrid);

                if (b_relatorio)
                {
                    relatorio = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        relatorio = relatorio,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesRelatorio(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            return ok;
        }
        /// <summary>
        /// Sets consulta "S" for every row of gridCadastro and gridFinanceiro through
        /// bll.AtualizaPermissoesConsulta. A failing row shows a message and the loop moves on.
        /// </summary>
        private bool AtualizaConsulta()
        {
            bool ok = true;
            string consulta = "S";
            //--------------------------Cadastro-------
            foreach (DataGridViewRow row in gridCadastro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object consultaGrid = row.Cells["consulta"].Value;

                string str_Form = value.ToString();
                Boolean b_consultar = Convert.ToBoolean(consultaGrid);

                if (b_consultar)
                {
                    consulta = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        consulta = consulta,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesConsulta(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------------Financeiro-------
            foreach (DataGridViewRow row in gridFinanceiro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object consultaGrid = row.Cells["consulta"].Value;

                string str_Form = value.ToString();
                Boolean b_consultar = Convert.ToBoolean(consultaGrid);

                if (b_consultar)
                {
                    consulta = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        consulta = consulta,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesConsulta(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            return ok;
        }
        /// <summary>
        /// Sets auditoria "S" for every row of gridCadastro and gridFinanceiro through
        /// bll.AtualizaPermissoesAuditoria. It returns true only when no row threw.
        /// </summary>
        private bool AtualizaAuditoria()
        {
            bool ok = true;
            string auditoria = "S";
            //--------------------------Cadastro-------
            foreach (DataGridViewRow row in gridCadastro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object auditoriaGrid = row.Cells["auditoria"].Value;

                string str_Form = value.ToString();
                Boolean b_auditoria = Convert.ToBoolean(auditoriaGrid);

                if (b_auditoria)
                {
                    auditoria = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesAuditoria(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            //--------------------------Financeiro-------
            foreach (DataGridViewRow row in gridFinanceiro.Rows)
            {
                object value = row.Cells["Form"].Value;
                object auditoriaGrid = row.Cells["auditoria"].Value;

                string str_Form = value.ToString();
                Boolean b_auditoria = Convert.ToBoolean(auditoriaGrid);

                if (b_auditoria)
                {
                    auditoria = "S";
                }

                try
                {
                    GrupoUsuarioPermissao obj = new GrupoUsuarioPermissao()
                    {
                        nome_form = str_Form,
                        auditoria = auditoria,
                        grupo_usuario_id = IdGrupoUsuario,
                        permitir = "N"
                    };


                    bll.AtualizaPermissoesAuditoria(obj);
                }

                catch (Exception erro)
                {
                    ok = false;
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            return ok;
        }

        #region Code gerado pelo Designer
        /// <summary>
        /// When called with disposing true, disposes the designer container if one exists, then
        /// lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbl_nome_grupo_usuario = new System.Windows.Forms.Label();
            this.ctl_grupo_usuario_id = new System.Windows.Forms.TextBox();
            this.lbl_grupo_usuario_id = new System.Windows.Forms.Label();
            this.gridCadastro = new System.Windows.Forms.DataGridView();
            this.ctl_nome_grupo_usuario = new System.Windows.Forms.TextBox();
            this.ctl_tipo_sistema = new System.Windows.Forms.ComboBox();
            this.lbl_tipo_sistema = new System.Windows.Forms.Label();
            this.btnRefazer = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.gbAcaoRetaguarda = new System.Windows.Forms.GroupBox();
            this.ctl_auditoria = new System.Windows.Forms.CheckBox();
            this.ctl_relatorio = new System.Windows.Forms.CheckBox();
            this.ctl_consulta = new System.Windows.Forms.CheckBox();
            this.ctl_deleta = new System.Windows.Forms.CheckBox();
            this.btnMarcarRetaguarda = new System.Windows.Forms.Button();
            this.ctl_atualiza = new System.Windows.Forms.CheckBox();
            this.ctl_insere = new System.Windows.Forms.CheckBox();
            this.gridGrupoUsuarioPermissao2 = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabCadastro = new System.Windows.Forms.TabPage();
            this.tabTabelas = new System.Windows.Forms.TabPage();
            this.gridTabelas = new System.Windows.Forms.DataGridView();
            this.tabMovimento = new System.Windows.Forms.TabPage();
            this.gridMovimento = new System.Windows.Forms.DataGridView();
            this.tabFinanceiro = new System.Windows.Forms.TabPage();
            this.gridFinanceiro = new System.Windows.Forms.DataGridView();
            this.tabFiscal = new System.Windows.Forms.TabPage();
            this.gridFiscal = new System.Windows.Forms.DataGridView();
            this.tabCTE = new System.Windows.Forms.TabPage();
            this.gridCTE = new System.Windows.Forms.DataGridView();
            this.tabFarmacia = new System.Windows.Forms.TabPage();
            this.gridFarmacia = new System.Windows.Forms.DataGridView();
            this.tabRelatorios = new System.Windows.Forms.TabPage();
            this.gridRelatorios = new System.Windows.Forms.DataGridView();
            this.tabFerramentas = new System.Windows.Forms.TabPage();
            this.gridFerramentas = new System.Windows.Forms.DataGridView();
            this.tabOutros = new System.Windows.Forms.TabPage();
            this.gridOutros = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCadastro)).BeginInit();
            this.gbAcaoRetaguarda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGrupoUsuarioPermissao2)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabCadastro.SuspendLayout();
            this.tabTabelas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTabelas)).BeginInit();
            this.tabMovimento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMovimento)).BeginInit();
            this.tabFinanceiro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFinanceiro)).BeginInit();
            this.tabFiscal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFiscal)).BeginInit();
            this.tabCTE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCTE)).BeginInit();
            this.tabFarmacia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFarmacia)).BeginInit();
            this.tabRelatorios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRelatorios)).BeginInit();
            this.tabFerramentas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFerramentas)).BeginInit();
            this.tabOutros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOutros)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 535);
            this.panel1.Size = new System.Drawing.Size(760, 53);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // lbl_nome_grupo_usuario
            // 
            this.lbl_nome_grupo_usuario.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_grupo_usuario.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_grupo_usuario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_grupo_usuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_grupo_usuario.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_grupo_usuario.Location = new System.Drawing.Point(6, 36);
            this.lbl_nome_grupo_usuario.Name = "lbl_nome_grupo_usuario";
            this.lbl_nome_grupo_usuario.Size = new System.Drawing.Size(89, 20);
            this.lbl_nome_grupo_usuario.TabIndex = 37;
            this.lbl_nome_grupo_usuario.Text = "Descrição";
            this.lbl_nome_grupo_usuario.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_grupo_usuario_id
            // 
            this.ctl_grupo_usuario_id.Enabled = false;
            this.ctl_grupo_usuario_id.Location = new System.Drawing.Point(101, 12);
            this.ctl_grupo_usuario_id.Name = "ctl_grupo_usuario_id";
            this.ctl_grupo_usuario_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_grupo_usuario_id.TabIndex = 34;
            this.ctl_grupo_usuario_id.Tag = "0";
            this.ctl_grupo_usuario_id.TextChanged += new System.EventHandler(this.ctl_grupo_usuario_id_TextChanged);
            this.ctl_grupo_usuario_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_grupo_usuario_id_KeyPress);
            // 
            // lbl_grupo_usuario_id
            // 
            this.lbl_grupo_usuario_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_grupo_usuario_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_grupo_usuario_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_grupo_usuario_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_grupo_usuario_id.Location = new System.Drawing.Point(6, 10);
            this.lbl_grupo_usuario_id.Name = "lbl_grupo_usuario_id";
            this.lbl_grupo_usuario_id.Size = new System.Drawing.Size(89, 20);
            this.lbl_grupo_usuario_id.TabIndex = 36;
            this.lbl_grupo_usuario_id.Text = "Código";
            this.lbl_grupo_usuario_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gridCadastro
            // 
            this.gridCadastro.AllowUserToAddRows = false;
            this.gridCadastro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCadastro.Location = new System.Drawing.Point(6, 6);
            this.gridCadastro.Name = "gridCadastro";
            this.gridCadastro.Size = new System.Drawing.Size(739, 404);
            this.gridCadastro.TabIndex = 38;
            // 
            // ctl_nome_grupo_usuario
            // 
            this.ctl_nome_grupo_usuario.Location = new System.Drawing.Point(101, 36);
            this.ctl_nome_grupo_usuario.Name = "ctl_nome_grupo_usuario";
            this.ctl_nome_grupo_usuario.Size = new System.Drawing.Size(242, 20);
            this.ctl_nome_grupo_usuario.TabIndex = 40;
            // 
            // ctl_tipo_sistema
            // 
            this.ctl_tipo_sistema.FormattingEnabled = true;
            this.ctl_tipo_sistema.Items.AddRange(new object[] {
            "NFCe",
            "Retaguarda",
            "PDV",
            "Restaurante"});
            this.ctl_tipo_sistema.Location = new System.Drawing.Point(101, 63);
            this.ctl_tipo_sistema.Name = "ctl_tipo_sistema";
            this.ctl_tipo_sistema.Size = new System.Drawing.Size(156, 21);
            this.ctl_tipo_sistema.TabIndex = 86;
            this.ctl_tipo_sistema.SelectedIndexChanged += new System.EventHandler(this.ctl_tipo_sistema_SelectedIndexChanged);
            // 
            // lbl_tipo_sistema
            // 
            this.lbl_tipo_sistema.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_sistema.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_sistema.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_sistema.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tipo_sistema.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_sistema.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_tipo_sistema.Location = new System.Drawing.Point(6, 62);
            this.lbl_tipo_sistema.Name = "lbl_tipo_sistema";
            this.lbl_tipo_sistema.Size = new System.Drawing.Size(89, 20);
            this.lbl_tipo_sistema.TabIndex = 87;
            this.lbl_tipo_sistema.Text = "Tipo de Sistema";
            this.lbl_tipo_sistema.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRefazer
            // 
            this.btnRefazer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefazer.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnRefazer.Location = new System.Drawing.Point(379, 17);
            this.btnRefazer.Name = "btnRefazer";
            this.btnRefazer.Size = new System.Drawing.Size(93, 39);
            this.btnRefazer.TabIndex = 246;
            this.btnRefazer.Text = "&Refazer";
            this.btnRefazer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefazer.UseVisualStyleBackColor = true;
            this.btnRefazer.Click += new System.EventHandler(this.btnRefazer_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button1.Location = new System.Drawing.Point(478, 17);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(93, 39);
            this.button1.TabIndex = 247;
            this.button1.Text = "&Marcar Todos";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // gbAcaoRetaguarda
            // 
            this.gbAcaoRetaguarda.Controls.Add(this.ctl_auditoria);
            this.gbAcaoRetaguarda.Controls.Add(this.ctl_relatorio);
            this.gbAcaoRetaguarda.Controls.Add(this.ctl_consulta);
            this.gbAcaoRetaguarda.Controls.Add(this.ctl_deleta);
            this.gbAcaoRetaguarda.Controls.Add(this.btnMarcarRetaguarda);
            this.gbAcaoRetaguarda.Controls.Add(this.ctl_atualiza);
            this.gbAcaoRetaguarda.Controls.Add(this.ctl_insere);
            this.gbAcaoRetaguarda.Location = new System.Drawing.Point(272, 56);
            this.gbAcaoRetaguarda.Name = "gbAcaoRetaguarda";
            this.gbAcaoRetaguarda.Size = new System.Drawing.Size(489, 34);
            this.gbAcaoRetaguarda.TabIndex = 248;
            this.gbAcaoRetaguarda.TabStop = false;
            this.gbAcaoRetaguarda.Text = "Ação";
            this.gbAcaoRetaguarda.Visible = false;
            // 
            // ctl_auditoria
            // 
            this.ctl_auditoria.AutoSize = true;
            this.ctl_auditoria.Location = new System.Drawing.Point(335, 16);
            this.ctl_auditoria.Name = "ctl_auditoria";
            this.ctl_auditoria.Size = new System.Drawing.Size(67, 17);
            this.ctl_auditoria.TabIndex = 6;
            this.ctl_auditoria.Text = "Auditoria";
            this.ctl_auditoria.UseVisualStyleBackColor = true;
            // 
            // ctl_relatorio
            // 
            this.ctl_relatorio.AutoSize = true;
            this.ctl_relatorio.Location = new System.Drawing.Point(265, 16);
            this.ctl_relatorio.Name = "ctl_relatorio";
            this.ctl_relatorio.Size = new System.Drawing.Size(68, 17);
            this.ctl_relatorio.TabIndex = 5;
            this.ctl_relatorio.Text = "Relatório";
            this.ctl_relatorio.UseVisualStyleBackColor = true;
            // 
            // ctl_consulta
            // 
            this.ctl_consulta.AutoSize = true;
            this.ctl_consulta.Location = new System.Drawing.Point(192, 16);
            this.ctl_consulta.Name = "ctl_consulta";
            this.ctl_consulta.Size = new System.Drawing.Size(67, 17);
            this.ctl_consulta.TabIndex = 4;
            this.ctl_consulta.Text = "Consulta";
            this.ctl_consulta.UseVisualStyleBackColor = true;
            // 
            // ctl_deleta
            // 
            this.ctl_deleta.AutoSize = true;
            this.ctl_deleta.Location = new System.Drawing.Point(129, 16);
            this.ctl_deleta.Name = "ctl_deleta";
            this.ctl_deleta.Size = new System.Drawing.Size(57, 17);
            this.ctl_deleta.TabIndex = 3;
            this.ctl_deleta.Text = "Deleta";
            this.ctl_deleta.UseVisualStyleBackColor = true;
            // 
            // btnMarcarRetaguarda
            // 
            this.btnMarcarRetaguarda.Location = new System.Drawing.Point(408, 10);
            this.btnMarcarRetaguarda.Name = "btnMarcarRetaguarda";
            this.btnMarcarRetaguarda.Size = new System.Drawing.Size(75, 23);
            this.btnMarcarRetaguarda.TabIndex = 2;
            this.btnMarcarRetaguarda.Text = "Marcar";
            this.btnMarcarRetaguarda.UseVisualStyleBackColor = true;
            this.btnMarcarRetaguarda.Click += new System.EventHandler(this.btnMarcarRetaguarda_Click);
            // 
            // ctl_atualiza
            // 
            this.ctl_atualiza.AutoSize = true;
            this.ctl_atualiza.Location = new System.Drawing.Point(60, 16);
            this.ctl_atualiza.Name = "ctl_atualiza";
            this.ctl_atualiza.Size = new System.Drawing.Size(63, 17);
            this.ctl_atualiza.TabIndex = 1;
            this.ctl_atualiza.Text = "Atualiza";
            this.ctl_atualiza.UseVisualStyleBackColor = true;
            // 
            // ctl_insere
            // 
            this.ctl_insere.AutoSize = true;
            this.ctl_insere.Location = new System.Drawing.Point(6, 16);
            this.ctl_insere.Name = "ctl_insere";
            this.ctl_insere.Size = new System.Drawing.Size(55, 17);
            this.ctl_insere.TabIndex = 0;
            this.ctl_insere.Text = "Insere";
            this.ctl_insere.UseVisualStyleBackColor = true;
            // 
            // gridGrupoUsuarioPermissao2
            // 
            this.gridGrupoUsuarioPermissao2.AllowUserToAddRows = false;
            this.gridGrupoUsuarioPermissao2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridGrupoUsuarioPermissao2.Location = new System.Drawing.Point(6, 96);
            this.gridGrupoUsuarioPermissao2.Name = "gridGrupoUsuarioPermissao2";
            this.gridGrupoUsuarioPermissao2.Size = new System.Drawing.Size(749, 433);
            this.gridGrupoUsuarioPermissao2.TabIndex = 249;
            this.gridGrupoUsuarioPermissao2.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabCadastro);
            this.tabControl1.Controls.Add(this.tabTabelas);
            this.tabControl1.Controls.Add(this.tabMovimento);
            this.tabControl1.Controls.Add(this.tabFinanceiro);
            this.tabControl1.Controls.Add(this.tabFiscal);
            this.tabControl1.Controls.Add(this.tabCTE);
            this.tabControl1.Controls.Add(this.tabFarmacia);
            this.tabControl1.Controls.Add(this.tabRelatorios);
            this.tabControl1.Controls.Add(this.tabFerramentas);
            this.tabControl1.Controls.Add(this.tabOutros);
            this.tabControl1.Location = new System.Drawing.Point(6, 93);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(755, 442);
            this.tabControl1.TabIndex = 250;
            // 
            // tabCadastro
            // 
            this.tabCadastro.Controls.Add(this.gridCadastro);
            this.tabCadastro.Location = new System.Drawing.Point(4, 22);
            this.tabCadastro.Name = "tabCadastro";
            this.tabCadastro.Padding = new System.Windows.Forms.Padding(3);
            this.tabCadastro.Size = new System.Drawing.Size(747, 416);
            this.tabCadastro.TabIndex = 0;
            this.tabCadastro.Text = "Cadastro";
            this.tabCadastro.UseVisualStyleBackColor = true;
            // 
            // tabTabelas
            // 
            this.tabTabelas.Controls.Add(this.gridTabelas);
            this.tabTabelas.Location = new System.Drawing.Point(4, 22);
            this.tabTabelas.Name = "tabTabelas";
            this.tabTabelas.Padding = new System.Windows.Forms.Padding(3);
            this.tabTabelas.Size = new System.Drawing.Size(747, 416);
            this.tabTabelas.TabIndex = 1;
            this.tabTabelas.Text = "Tabelas";
            this.tabTabelas.UseVisualStyleBackColor = true;
            // 
            // gridTabelas
            // 
            this.gridTabelas.AllowUserToAddRows = false;
            this.gridTabelas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTabelas.Location = new System.Drawing.Point(4, 6);
            this.gridTabelas.Name = "gridTabelas";
            this.gridTabelas.Size = new System.Drawing.Size(739, 404);
            this.gridTabelas.TabIndex = 39;
            // 
            // tabMovimento
            // 
            this.tabMovimento.Controls.Add(this.gridMovimento);
            this.tabMovimento.Location = new System.Drawing.Point(4, 22);
            this.tabMovimento.Name = "tabMovimento";
            this.tabMovimento.Padding = new System.Windows.Forms.Padding(3);
            this.tabMovimento.Size = new System.Drawing.Size(747, 416);
            this.tabMovimento.TabIndex = 2;
            this.tabMovimento.Text = "Movimento";
            this.tabMovimento.UseVisualStyleBackColor = true;
            // 
            // gridMovimento
            // 
            this.gridMovimento.AllowUserToAddRows = false;
            this.gridMovimento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMovimento.Location = new System.Drawing.Point(4, 6);
            this.gridMovimento.Name = "gridMovimento";
            this.gridMovimento.Size = new System.Drawing.Size(739, 404);
            this.gridMovimento.TabIndex = 39;
            // 
            // tabFinanceiro
            // 
            this.tabFinanceiro.Controls.Add(this.gridFinanceiro);
            this.tabFinanceiro.Location = new System.Drawing.Point(4, 22);
            this.tabFinanceiro.Name = "tabFinanceiro";
            this.tabFinanceiro.Padding = new System.Windows.Forms.Padding(3);
            this.tabFinanceiro.Size = new System.Drawing.Size(747, 416);
            this.tabFinanceiro.TabIndex = 3;
            this.tabFinanceiro.Text = "Financeiro";
            this.tabFinanceiro.UseVisualStyleBackColor = true;
            // 
            // gridFinanceiro
            // 
            this.gridFinanceiro.AllowUserToAddRows = false;
            this.gridFinanceiro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFinanceiro.Location = new System.Drawing.Point(4, 6);
            this.gridFinanceiro.Name = "gridFinanceiro";
            this.gridFinanceiro.Size = new System.Drawing.Size(739, 404);
            this.gridFinanceiro.TabIndex = 39;
            // 
            // tabFiscal
            // 
            this.tabFiscal.Controls.Add(this.gridFiscal);
            this.tabFiscal.Location = new System.Drawing.Point(4, 22);
            this.tabFiscal.Name = "tabFiscal";
            this.tabFiscal.Size = new System.Drawing.Size(747, 416);
            this.tabFiscal.TabIndex = 6;
            this.tabFiscal.Text = "Fiscal";
            this.tabFiscal.UseVisualStyleBackColor = true;
            // 
            // gridFiscal
            // 
            this.gridFiscal.AllowUserToAddRows = false;
            this.gridFiscal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFiscal.Location = new System.Drawing.Point(4, 6);
            this.gridFiscal.Name = "gridFiscal";
            this.gridFiscal.Size = new System.Drawing.Size(739, 404);
            this.gridFiscal.TabIndex = 39;
            // 
            // tabCTE
            // 
            this.tabCTE.Controls.Add(this.gridCTE);
            this.tabCTE.Location = new System.Drawing.Point(4, 22);
            this.tabCTE.Name = "tabCTE";
            this.tabCTE.Padding = new System.Windows.Forms.Padding(3);
            this.tabCTE.Size = new System.Drawing.Size(747, 416);
            this.tabCTE.TabIndex = 9;
            this.tabCTE.Text = "CTE";
            this.tabCTE.UseVisualStyleBackColor = true;
            // 
            // gridCTE
            // 
            this.gridCTE.AllowUserToAddRows = false;
            this.gridCTE.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCTE.Location = new System.Drawing.Point(4, 6);
            this.gridCTE.Name = "gridCTE";
            this.gridCTE.Size = new System.Drawing.Size(739, 404);
            this.gridCTE.TabIndex = 40;
            // 
            // tabFarmacia
            // 
            this.tabFarmacia.Controls.Add(this.gridFarmacia);
            this.tabFarmacia.Location = new System.Drawing.Point(4, 22);
            this.tabFarmacia.Name = "tabFarmacia";
            this.tabFarmacia.Padding = new System.Windows.Forms.Padding(3);
            this.tabFarmacia.Size = new System.Drawing.Size(747, 416);
            this.tabFarmacia.TabIndex = 8;
            this.tabFarmacia.Text = "Farmácia";
            this.tabFarmacia.UseVisualStyleBackColor = true;
            // 
            // gridFarmacia
            // 
            this.gridFarmacia.AllowUserToAddRows = false;
            this.gridFarmacia.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFarmacia.Location = new System.Drawing.Point(4, 6);
            this.gridFarmacia.Name = "gridFarmacia";
            this.gridFarmacia.Size = new System.Drawing.Size(739, 404);
            this.gridFarmacia.TabIndex = 40;
            // 
            // tabRelatorios
            // 
            this.tabRelatorios.Controls.Add(this.gridRelatorios);
            this.tabRelatorios.Location = new System.Drawing.Point(4, 22);
            this.tabRelatorios.Name = "tabRelatorios";
            this.tabRelatorios.Padding = new System.Windows.Forms.Padding(3);
            this.tabRelatorios.Size = new System.Drawing.Size(747, 416);
            this.tabRelatorios.TabIndex = 4;
            this.tabRelatorios.Text = "Relatórios";
            this.tabRelatorios.UseVisualStyleBackColor = true;
            // 
            // gridRelatorios
            // 
            this.gridRelatorios.AllowUserToAddRows = false;
            this.gridRelatorios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRelatorios.Location = new System.Drawing.Point(4, 6);
            this.gridRelatorios.Name = "gridRelatorios";
            this.gridRelatorios.Size = new System.Drawing.Size(739, 404);
            this.gridRelatorios.TabIndex = 39;
            // 
            // tabFerramentas
            // 
            this.tabFerramentas.Controls.Add(this.gridFerramentas);
            this.tabFerramentas.Location = new System.Drawing.Point(4, 22);
            this.tabFerramentas.Name = "tabFerramentas";
            this.tabFerramentas.Padding = new System.Windows.Forms.Padding(3);
            this.tabFerramentas.Size = new System.Drawing.Size(747, 416);
            this.tabFerramentas.TabIndex = 5;
            this.tabFerramentas.Text = "Ferramentas";
            this.tabFerramentas.UseVisualStyleBackColor = true;
            // 
            // gridFerramentas
            // 
            this.gridFerramentas.AllowUserToAddRows = false;
            this.gridFerramentas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFerramentas.Location = new System.Drawing.Point(4, 6);
            this.gridFerramentas.Name = "gridFerramentas";
            this.gridFerramentas.Size = new System.Drawing.Size(739, 404);
            this.gridFerramentas.TabIndex = 39;
            // 
            // tabOutros
            // 
            this.tabOutros.Controls.Add(this.gridOutros);
            this.tabOutros.Location = new System.Drawing.Point(4, 22);
            this.tabOutros.Name = "tabOutros";
            this.tabOutros.Padding = new System.Windows.Forms.Padding(3);
            this.tabOutros.Size = new System.Drawing.Size(747, 416);
            this.tabOutros.TabIndex = 7;
            this.tabOutros.Text = "Outros";
            this.tabOutros.UseVisualStyleBackColor = true;
            // 
            // gridOutros
            // 
            this.gridOutros.AllowUserToAddRows = false;
            this.gridOutros.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridOutros.Location = new System.Drawing.Point(4, 6);
            this.gridOutros.Name = "gridOutros";
            this.gridOutros.Size = new System.Drawing.Size(739, 404);
            this.gridOutros.TabIndex = 39;
            // 
            // FrmGrupoUsuarioDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(766, 585);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.gridGrupoUsuarioPermissao2);
            this.Controls.Add(this.gbAcaoRetaguarda);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnRefazer);
            this.Controls.Add(this.ctl_tipo_sistema);
            this.Controls.Add(this.lbl_tipo_sistema);
            this.Controls.Add(this.ctl_nome_grupo_usuario);
            this.Controls.Add(this.lbl_nome_grupo_usuario);
            this.Controls.Add(this.ctl_grupo_usuario_id);
            this.Controls.Add(this.lbl_grupo_usuario_id);
            this.Name = "FrmGrupoUsuarioDetalhe";
            this.Text = "Grupo de Usuário";
            this.Activated += new System.EventHandler(this.FrmGrupoUsuarioDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmGrupoUsuarioDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_grupo_usuario_id, 0);
            this.Controls.SetChildIndex(this.ctl_grupo_usuario_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_grupo_usuario, 0);
            this.Controls.SetChildIndex(this.ctl_nome_grupo_usuario, 0);
            this.Controls.SetChildIndex(this.lbl_tipo_sistema, 0);
            this.Controls.SetChildIndex(this.ctl_tipo_sistema, 0);
            this.Controls.SetChildIndex(this.btnRefazer, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.gbAcaoRetaguarda, 0);
            this.Controls.SetChildIndex(this.gridGrupoUsuarioPermissao2, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCadastro)).EndInit();
            this.gbAcaoRetaguarda.ResumeLayout(false);
            this.gbAcaoRetaguarda.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGrupoUsuarioPermissao2)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabCadastro.ResumeLayout(false);
            this.tabTabelas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTabelas)).EndInit();
            this.tabMovimento.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMovimento)).EndInit();
            this.tabFinanceiro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFinanceiro)).EndInit();
            this.tabFiscal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFiscal)).EndInit();
            this.tabCTE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCTE)).EndInit();
            this.tabFarmacia.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFarmacia)).EndInit();
            this.tabRelatorios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRelatorios)).EndInit();
            this.tabFerramentas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFerramentas)).EndInit();
            this.tabOutros.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridOutros)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
