/*
 * Shows one romaneio (its id, observation text and the pre-vendas linked to it) and lets the user
 * delete or print it. On load the id comes from the form's Tag, the observation is looked up, and
 * the pre-vendas whose romaneio_id matches fill the left grid. Double-clicking that grid fills the
 * right grid with the current pre-venda's items. Delete opens a connection and a ReadCommitted
 * transaction, stores them in fields, runs the romaneio DAO and then the pre-venda DAO under that
 * transaction, and commits. Each grid's columns are described as a list of FormataColunaDataGrid
 * entries and handed to UteisForms.formataGrade1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using POJOS;
using DAO;
using DB;
using UTEIS;


namespace ESTOQUE
{
	public class FrmRomaneioGerado : Form
	{
		
		#region Atributos
		/// <summary>
		/// Connection, transaction and DAO fields are assigned only inside BtnExcluirClick;
		/// ExcluirRomaneio reads rmRomaneioDAO, rmPreVendaDAO and tran, so it must run after they
		/// are set there.
		/// </summary>
		private ConexaoSql conexaoSQL_TRAN;
		private SqlConnection conn_TRAN;
		private SqlTransaction tran;
		private PreVendaDAO rmPreVendaDAO ;
		private RomaneioDAO rmRomaneioDAO;
		
		/// <summary>
		/// Scratch holders; a new instance is created for each column entry and then added to the
		/// matching list.
		/// </summary>
		private FormataColunaDataGrid formataColunaDataGrid;
		private FormataColunaDataGrid formataColunaDataGridPreVendaItem;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gbInsumos;
		private System.Windows.Forms.DataGridView gridPreVendaItem;
		private System.Windows.Forms.GroupBox gbProducaoItem;
		private System.Windows.Forms.DataGridView gridPreVenda;
		public System.Windows.Forms.Button btnSair;
		private System.Windows.Forms.Label lbl_romaneio_id;
		private System.Windows.Forms.Label ctl_romaneio_id;
		private System.Windows.Forms.Button btnExcluir;
		private System.Windows.Forms.Button btnImprimir;
		private System.Windows.Forms.Label ctl_observacao;
		/// <summary>
		/// Column specs for gridPreVenda; each format method clears the list first, so reloading
		/// the grid does not append a second set of entries.
		/// </summary>
		private readonly List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
		private readonly List<FormataColunaDataGrid> al_colunasPreVendaItem = new List<FormataColunaDataGrid>();
		
		#endregion
		
		
		#region Construtores
		public FrmRomaneioGerado()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		#endregion
		
		
		#region Eventos
		
		
		/// <summary>
		/// Dispose closes and frees the form instead of just hiding it.
		/// </summary>
		void BtnSairClick(object sender, EventArgs e)
		{
			Dispose();
		}
		

		/// <summary>
		/// Order matters: the id label is filled first because LocalizarRegistro and
		/// CarregaPreVenda both read it.
		/// </summary>
		void FrmRomaneioGerado_Load(object sender, EventArgs e)
		{
			// Clearing the designer default "0" means that with no Tag the observation lookup is
			// skipped, and the pre-venda query runs with id 0.
			ctl_romaneio_id.Text = "";
			string tag = (string)(Tag?.ToString() ?? "");
			
			if (tag != "")
			{
				ctl_romaneio_id.Text = tag;
			}
			
			LocalizarRegistro();
			
			CarregaPreVenda();
			
		}
		
		/// <summary>
		/// TryParse leaves _romaneio_id at 0 for empty or non-numeric text, so a label of "" yields
		/// WHERE P.romaneio_id = 0. The id is an int, so only its digits reach the SQL text.
		/// </summary>
		void CarregaPreVenda()
		{
			string sql = "";
			int _romaneio_id = 0;
			int.TryParse(ctl_romaneio_id.Text, out _romaneio_id);
			
			sql = "SELECT  P.pre_venda_id , P.nome_cliente , V.nome_pessoa AS vendedor ,"+
				"        P.data_emissao , p.total_pre_venda "+
				"  FROM pre_venda P(NOLOCK) "+
				"  INNER JOIN pessoa V (NOLOCK)ON(V.pessoa_id = P.vendedor_id)"+
				"    WHERE P.romaneio_id = "+_romaneio_id+" ";
			
			
			// Setting DataSource to null first detaches the previous table before the new one is
			// bound.
			gridPreVenda.DataSource = null;
			gridPreVenda.DataSource = UteisForms.getDataTable(sql);
			
			FormataPreVenda();
		}
		
		
		/// <summary>
		/// Five entries, in the same order as the five columns selected in CarregaPreVenda, the
		/// last one formatted "N2" for the total.
		/// </summary>
		void FormataPreVenda()
		{
			
			al_colunas.Clear();
			
			
			
			//******************************
			formataColunaDataGrid = new FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna   = "Id. Pré-Venda";
			formataColunaDataGrid.TamanhoColuna = "70";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "";
			al_colunas.Add(formataColunaDataGrid);
			//#####################################
			
			formataColunaDataGrid = new FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna   = "Cliente";
			formataColunaDataGrid.TamanhoColuna = "140";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "";
			al_colunas.Add(formataColunaDataGrid);
			//#####################################
			
			formataColunaDataGrid = new FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna   = "Vendedor";
			formataColunaDataGrid.TamanhoColuna = "100";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "";
			al_colunas.Add(formataColunaDataGrid);
			//#####################################
			
			formataColunaDataGrid = new FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna   = "Emissão";
			formataColunaDataGrid.TamanhoColuna = "80";
			formataColunaDataGrid.FormatoColuna = "";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "x";
			al_colunas.Add(formataColunaDataGrid);
			//#####################################
			
			formataColunaDataGrid = new FormataColunaDataGrid();
			formataColunaDataGrid.NomeColuna   = "Total";
			formataColunaDataGrid.TamanhoColuna = "100";
			formataColunaDataGrid.FormatoColuna = "N2";
			formataColunaDataGrid.InvisivelColuna = "";
			formataColunaDataGrid.TravarColuna = "x";
			formataColunaDataGrid.AlinharColuna = "";
			al_colunas.Add(formataColunaDataGrid);
			//#####################################
			
			UteisForms.formataGrade1(gridPreVenda, al_colunas);
		}
		
		
		/// <summary>
		/// Does nothing when the pre-venda grid is empty. Otherwise it takes cell 0 of the current
		/// row, which is pre_venda_id given the column order of CarregaPreVenda's query.
		/// </summary>
		void CarregaPreVendaItens()
		{
			int _pre_venda_id = 0  ;
			string sql = "";
			
			if(gridPreVenda.RowCount > 0)
			{
				// int.Parse throws FormatException if that cell's text is not a whole number.
				_pre_venda_id  = int.Parse(gridPreVenda.CurrentRow.Cells[0].Value.ToString());
				
				sql = "SELECT I.pre_venda_id , I.preco_venda , I.preco_vendido , I.quantidade  , "+
					"        I.descontos , I.acrescimos , I.total_item  FROM pre_venda_item I(NOLOCK) "+
					"	where i.pre_venda_id = "+_pre_venda_id +" ";
				
				try
				{
					gridPreVendaItem.DataSource = null;
					gridPreVendaItem.DataSource = UteisForms.getDataTable(sql);
					FormataPreVendaItens();
				}
				catch (Exception ex)
				{
					throw ex;
				}
				
			}
		}
		
		/// <summary>
		/// Seven entries, matching the seven columns selected in CarregaPreVendaItens in order; the
		/// first repeats the pre-venda id already shown in the left grid.
		/// </summary>
		void FormataPreVendaItens()
		{
			
			al_colunasPreVendaItem.Clear();
			
			//******************************
			formataColunaDataGridPreVendaItem = new FormataColunaDataGrid();
			formataColunaDataGridPreVendaItem.NomeColuna = "Id. Pré-Venda";
			formataColunaDataGridPreVendaItem.TamanhoColuna = "100";
			formataColunaDataGridPreVendaItem.FormatoColuna = "";
			formataColunaDataGridPreVendaItem.InvisivelColuna = "x";
			formataColunaDataGridPreVendaItem.TravarColuna = "x";
			formataColunaDataGridPreVendaItem.AlinharColuna = "";
			al_colunasPreVendaItem.Add(formataColunaDataGridPreVendaItem);
			//#####################################
			
			formataColunaDataGridPreVendaItem = new FormataColunaDataGrid();
			formataColunaDataGridPreVendaItem.NomeColuna = "Preço Venda";
			formataColunaDataGridPreVendaItem.TamanhoColuna = "80";
			formataColunaDataGridPreVendaItem.FormatoColuna = "N2";
			formataColunaDataGridPreVendaItem.InvisivelColuna = "x";
			formataColunaDataGridPreVendaItem.TravarColuna = "x";
			formataColunaDataGridPreVendaItem.AlinharColuna = "x";
			al_colunasPreVendaItem.Add(formataColunaDataGridPreVendaItem);
			//#####################################
			
			formataColunaDataGridPreVendaItem = new FormataColunaDataGrid();
			formataColunaDataGridPreVendaItem.NomeColuna = "Preço Vendido";
			formataColunaDataGridPreVendaItem.TamanhoColuna = "80";
			formataColunaDataGridPreVendaItem.FormatoColuna = "N2";
			formataColunaDataGridPreVendaItem.InvisivelColuna = "";
			formataColunaDataGridPreVendaItem.TravarColuna = "x";
			formataColunaDataGridPreVendaItem.AlinharColuna = "";
			al_colunasPreVendaItem.Add(formataColunaDataGridPreVendaItem);
			//#####################################
			
			formataColunaDataGridPreVendaItem = new FormataColunaDataGrid();
			formataColunaDataGridPreVendaItem.NomeColuna = "Quantidade";
			formataColunaDataGridPreVendaItem.TamanhoColuna = "80";
			formataColunaDataGridPreVendaItem.FormatoColuna = "N2";
			formataColunaDataGridPreVendaItem.InvisivelColuna = "";
			formataColunaDataGridPreVendaItem.TravarColuna = "x";
			formataColunaDataGridPreVendaItem.AlinharColuna = "x";
			al_colunasPreVendaItem.Add(formataColunaDataGridPreVendaItem);
			//#####################################

			formataColunaDataGridPreVendaItem = new FormataColunaDataGrid();
			formataColunaDataGridPreVendaItem.NomeColuna = "Desconto";
			formataColunaDataGridPreVendaItem.TamanhoColuna = "80";
			formataColunaDataGridPreVendaItem.FormatoColuna = "N2";
			formataColunaDataGridPreVendaItem.InvisivelColuna = "";
			formataColunaDataGridPreVendaItem.TravarColuna = "x";
			formataColunaDataGridPreVendaItem.AlinharColuna = "x";
			al_colunasPreVendaItem.Add(formataColunaDataGridPreVendaItem);
			//#####################################
			
			formataColunaDataGridPreVendaItem = new FormataColunaDataGrid();
			formataColunaDataGridPreVendaItem.NomeColuna = "Acréscimo";
			formataColunaDataGridPreVendaItem.TamanhoColuna = "80";
			formataColunaDataGridPreVendaItem.FormatoColuna = "N2";
			formataColunaDataGridPreVendaItem.InvisivelColuna = "";
			formataColunaDataGridPreVendaItem.TravarColuna = "x";
			formataColunaDataGridPreVendaItem.AlinharColuna = "x";
			al_colunasPreVendaItem.Add(formataColunaDataGridPreVendaItem);
			//#####################################
			
			formataColunaDataGridPreVendaItem = new FormataColunaDataGrid();
			formataColunaDataGridPreVendaItem.NomeColuna = "Total";
			formataColunaDataGridPreVendaItem.TamanhoColuna = "80";
			formataColunaDataGridPreVendaItem.FormatoColuna = "N2";
			formataColunaDataGridPreVendaItem.InvisivelColuna = "";
			formataColunaDataGridPreVendaItem.TravarColuna = "x";
			formataColunaDataGridPreVendaItem.AlinharColuna = "";
			al_colunasPreVendaItem.Add(formataColunaDataGridPreVendaItem);
			//#####################################
			
			UteisForms.formataGrade1(gridPreVendaItem, al_colunasPreVendaItem);
		}
		
		
		/// <summary>
		/// The event arguments are ignored; the items shown are those of whichever row is current
		/// when the double-click happens.
		/// </summary>
		void GridPreVendaCellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			CarregaPreVendaItens();
		}
		
		/// <summary>
		/// The id is validated before the confirmation prompt, so a non-integer label never reaches
		/// the database. Any exception inside the try, including one from the DAOs, is shown as a
		/// message and the form stays open.
		/// </summary>
		void BtnExcluirClick(object sender, EventArgs e)
		{
			
			if(!UteisForms.IsInteiro(ctl_romaneio_id.Text))
			{
				MessageBox.Show("Número de Romaneio inválido !", "Aviso",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			
			try
			{
				if(MessageBox.Show("Confirma a exclusão do Romaneio " + ctl_romaneio_id.Text + " ? ","Excluir registro !",MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					//Conexão ,Transação.
					conexaoSQL_TRAN  = new  ConexaoSql();
					// The connection is stored in conn_TRAN as well as owned by this using block.
					// If an exception leaves the block before Commit, closing the connection rolls
					// back the open transaction in SQL Server.
					using(conn_TRAN = conexaoSQL_TRAN.Open())
					{
						
						//Criação de todos os DAO
						rmRomaneioDAO = new RomaneioDAO(conn_TRAN);
						rmPreVendaDAO = new PreVendaDAO(conn_TRAN);
						
						
						//CRIA A TRANSACAO
						tran = conn_TRAN.BeginTransaction( IsolationLevel.ReadCommitted );
						
						
						ExcluirRomaneio(ctl_romaneio_id.Text);
						
						
						// Commit is reached only if both DAO calls in ExcluirRomaneio returned
						// without throwing.
						tran.Commit() ;
						
						MessageBox.Show("Romaneio Excluido com sucesso!", "Aviso",MessageBoxButtons.OK,MessageBoxIcon.Information);
						// The form is closed only after a successful commit, because the romaneio
						// it shows no longer exists.
						Dispose();
					}
					
				}
				
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Aviso",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			
		}
		
		/// <summary>
		/// Removes the romaneio record, then calls DesfazRomaneio for the pre-vendas with the same
		/// id. Both calls share tran, so both changes persist at Commit or neither does.
		/// </summary>
		void ExcluirRomaneio(string idRomaneio)
		{
			try
			{
				
				// Convert.ToInt32 runs on text that BtnExcluirClick already checked with
				// IsInteiro.
				rmRomaneioDAO.ExcluirRegistro(Convert.ToInt32(idRomaneio), tran);
				
				rmPreVendaDAO.DesfazRomaneio(Convert.ToInt32(idRomaneio), tran);
				
			}
			catch (Exception ex)
			{
				
				throw ex;
			}
		}
		/// <summary>
		/// The report form receives the id as the label's text, unparsed, and is shown modally.
		/// </summary>
		void BtnImprimirClick(object sender, EventArgs e)
		{
			FrmRomaneioRelatorio frm = new FrmRomaneioRelatorio(ctl_romaneio_id.Text);
			frm.ShowDialog();
			
		}
		
		/// <summary>
		/// Skips the lookup when the label is empty or not numeric, which leaves ctl_observacao at
		/// its designer text ".". It opens its own short-lived connection, separate from the
		/// transaction fields.
		/// </summary>
		void LocalizarRegistro()
		{
			if(!String.IsNullOrEmpty(ctl_romaneio_id.Text) )
			{
				if(!UteisForms.IsNumeric(ctl_romaneio_id.Text))
				{
					return;
				}
				
				
				try
				{
					using(SqlConnection conn  = new  ConexaoSql().Open())
					{
						RomaneioDAO romaneioDAO = new RomaneioDAO(conn);
						Romaneio _tr  = null;
						
						_tr = romaneioDAO.LocalizarRegistro(int.Parse(ctl_romaneio_id.Text));
						
						
						// A null result, meaning no record for that id, leaves the observation
						// label unchanged.
						if(_tr != null)
						{
							ctl_observacao.Text = _tr.observacao;
						}
					}
				}
				catch (Exception)
				{
					
					// Rethrowing with a bare throw keeps the original stack trace. Since this runs
					// from Load, the error surfaces from the form's load.
					throw;
				}
			}
		}
		#endregion
		
		
		#region Métodos
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only designer components are released here; the connection used for deletion is
			// closed by its own using block.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region InitializeComponent
		/// <summary>
		/// Besides layout, this wires the Load, CellDoubleClick and button Click handlers; removing
		/// a wiring line silently disables that behaviour.
		/// </summary>
		void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRomaneioGerado));
			this.gbInsumos = new System.Windows.Forms.GroupBox();
			this.gridPreVendaItem = new System.Windows.Forms.DataGridView();
			this.gbProducaoItem = new System.Windows.Forms.GroupBox();
			this.gridPreVenda = new System.Windows.Forms.DataGridView();
			this.btnSair = new System.Windows.Forms.Button();
			this.lbl_romaneio_id = new System.Windows.Forms.Label();
			this.ctl_romaneio_id = new System.Windows.Forms.Label();
			this.btnExcluir = new System.Windows.Forms.Button();
			this.btnImprimir = new System.Windows.Forms.Button();
			this.ctl_observacao = new System.Windows.Forms.Label();
			this.gbInsumos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridPreVendaItem)).BeginInit();
			this.gbProducaoItem.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridPreVenda)).BeginInit();
			this.SuspendLayout();
			// 
			// gbInsumos
			// 
			this.gbInsumos.Controls.Add(this.gridPreVendaItem);
			this.gbInsumos.Location = new System.Drawing.Point(513, 37);
			this.gbInsumos.Name = "gbInsumos";
			this.gbInsumos.Size = new System.Drawing.Size(468, 517);
			this.gbInsumos.TabIndex = 17;
			this.gbInsumos.TabStop = false;
			this.gbInsumos.Text = "Ítens da Pré-Venda";
			// 
			// gridPreVendaItem
			// 
			this.gridPreVendaItem.AllowUserToAddRows = false;
			this.gridPreVendaItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Red;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridPreVendaItem.DefaultCellStyle = dataGridViewCellStyle1;
			this.gridPreVendaItem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPreVendaItem.Location = new System.Drawing.Point(3, 16);
			this.gridPreVendaItem.Name = "gridPreVendaItem";
			this.gridPreVendaItem.Size = new System.Drawing.Size(462, 498);
			this.gridPreVendaItem.TabIndex = 1634;
			// 
			// gbProducaoItem
			// 
			this.gbProducaoItem.Controls.Add(this.gridPreVenda);
			this.gbProducaoItem.Location = new System.Drawing.Point(12, 33);
			this.gbProducaoItem.Name = "gbProducaoItem";
			this.gbProducaoItem.Size = new System.Drawing.Size(495, 521);
			this.gbProducaoItem.TabIndex = 16;
			this.gbProducaoItem.TabStop = false;
			this.gbProducaoItem.Text = "Pré-Venda";
			// 
			// gridPreVenda
			// 
			this.gridPreVenda.AllowUserToAddRows = false;
			this.gridPreVenda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Red;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridPreVenda.DefaultCellStyle = dataGridViewCellStyle2;
			this.gridPreVenda.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPreVenda.Location = new System.Drawing.Point(3, 16);
			this.gridPreVenda.Name = "gridPreVenda";
			this.gridPreVenda.Size = new System.Drawing.Size(489, 502);
			this.gridPreVenda.TabIndex = 1634;
			this.gridPreVenda.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridPreVendaCellDoubleClick);
			// 
			// btnSair
			// 
			this.btnSair.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
			this.btnSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSair.Location = new System.Drawing.Point(888, 557);
			this.btnSair.Name = "btnSair";
			this.btnSair.Size = new System.Drawing.Size(93, 39);
			this.btnSair.TabIndex = 1630;
			this.btnSair.TabStop = false;
			this.btnSair.Text = "Sai&r";
			this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSair.UseVisualStyleBackColor = true;
			this.btnSair.Click += new System.EventHandler(this.BtnSairClick);
			// 
			// lbl_romaneio_id
			// 
			this.lbl_romaneio_id.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lbl_romaneio_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbl_romaneio_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbl_romaneio_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_romaneio_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.lbl_romaneio_id.Location = new System.Drawing.Point(12, 9);
			this.lbl_romaneio_id.Name = "lbl_romaneio_id";
			this.lbl_romaneio_id.Size = new System.Drawing.Size(141, 20);
			this.lbl_romaneio_id.TabIndex = 1632;
			this.lbl_romaneio_id.Text = "Nº do Romaneio :";
			this.lbl_romaneio_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ctl_romaneio_id
			// 
			this.ctl_romaneio_id.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ctl_romaneio_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ctl_romaneio_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ctl_romaneio_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ctl_romaneio_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.ctl_romaneio_id.Location = new System.Drawing.Point(159, 9);
			this.ctl_romaneio_id.Name = "ctl_romaneio_id";
			this.ctl_romaneio_id.Size = new System.Drawing.Size(80, 20);
			this.ctl_romaneio_id.TabIndex = 1633;
			this.ctl_romaneio_id.Text = "0";
			this.ctl_romaneio_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnExcluir
			// 
			this.btnExcluir.Image = ((System.Drawing.Image)(resources.GetObject("btnExcluir.Image")));
			this.btnExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnExcluir.Location = new System.Drawing.Point(15, 557);
			this.btnExcluir.Name = "btnExcluir";
			this.btnExcluir.Size = new System.Drawing.Size(93, 39);
			this.btnExcluir.TabIndex = 1639;
			this.btnExcluir.TabStop = false;
			this.btnExcluir.Text = "Excluir";
			this.btnExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnExcluir.UseVisualStyleBackColor = true;
			this.btnExcluir.Click += new System.EventHandler(this.BtnExcluirClick);
			// 
			// btnImprimir
			// 
			this.btnImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimir.Image")));
			this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImprimir.Location = new System.Drawing.Point(259, 557);
			this.btnImprimir.Name = "btnImprimir";
			this.btnImprimir.Size = new System.Drawing.Size(93, 39);
			this.btnImprimir.TabIndex = 1640;
			this.btnImprimir.TabStop = false;
			this.btnImprimir.Text = "Imprimir";
			this.btnImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnImprimir.UseVisualStyleBackColor = true;
			this.btnImprimir.Click += new System.EventHandler(this.BtnImprimirClick);
			// 
			// ctl_observacao
			// 
			this.ctl_observacao.BackColor = System.Drawing.Color.White;
			this.ctl_observacao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ctl_observacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ctl_observacao.ForeColor = System.Drawing.Color.Red;
			this.ctl_observacao.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.ctl_observacao.Location = new System.Drawing.Point(245, 9);
			this.ctl_observacao.Name = "ctl_observacao";
			this.ctl_observacao.Size = new System.Drawing.Size(727, 20);
			this.ctl_observacao.TabIndex = 1641;
			this.ctl_observacao.Text = ".";
			this.ctl_observacao.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FrmRomaneioGerado
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(984, 601);
			this.Controls.Add(this.ctl_observacao);
			this.Controls.Add(this.btnImprimir);
			this.Controls.Add(this.btnExcluir);
			this.Controls.Add(this.ctl_romaneio_id);
			this.Controls.Add(this.lbl_romaneio_id);
			this.Controls.Add(this.btnSair);
			this.Controls.Add(this.gbInsumos);
			this.Controls.Add(this.gbProducaoItem);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmRomaneioGerado";
			this.Text = ".";
			this.Load += new System.EventHandler(this.FrmRomaneioGerado_Load);
			this.gbInsumos.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridPreVendaItem)).EndInit();
			this.gbProducaoItem.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridPreVenda)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
	}
}
