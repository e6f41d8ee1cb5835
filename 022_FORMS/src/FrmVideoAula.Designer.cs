using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
namespace FORMS
{
    public class FrmVideoAula : Form
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DataGridView gridPesquisa;
        private GroupBox groupBox2;
        private TextBox txtProcura;
        private PictureBox pictureBox1;
        public FrmVideoAula()
        {
            InitializeComponent();
            CarregaGrid("%");

        }
        #region carregaGrid
        private void CarregaGrid(string Pesquisa)
        {
            try
            {
                string Sql = "";
                Sql = "SELECT video_aula_id , descricao, link FROM video_aula (NOLOCK) WHERE descricao LIKE '%" + (Pesquisa ?? "").Replace("'", "''") + "%'";
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                  
                    gridPesquisa.DataSource = UTEIS.UteisForms.getDataTable(Sql);
                    this.FormataGrid();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void FormataGrid()
        {
            UTEIS.FormataColunaDataGrid fcdg = null;
            List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();
            al_colunas.Clear();

            fcdg = new UTEIS.FormataColunaDataGrid();
            fcdg.NomeColuna = "Id. ";
            fcdg.TamanhoColuna = "50";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            al_colunas.Add(fcdg);

            fcdg = new UTEIS.FormataColunaDataGrid();
            fcdg.NomeColuna = "Descrição";
            fcdg.TamanhoColuna = "750";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            al_colunas.Add(fcdg);

            fcdg = new UTEIS.FormataColunaDataGrid();
            fcdg.NomeColuna = "Link";
            fcdg.TamanhoColuna = "300";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "x";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            al_colunas.Add(fcdg);

            UTEIS.UteisForms.formataGrade1(gridPesquisa, al_colunas);
        }


        private void gridPesquisa_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridPesquisa.CurrentRow == null || gridPesquisa.CurrentRow.Cells[2].Value == null)
                return;

            System.Diagnostics.Process.Start(gridPesquisa.CurrentRow.Cells[2].Value.ToString());
        }


        private void txtProcura_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (txtProcura.Text == "")
                {
                    CarregaGrid("%");
                }
                else
                {
                    CarregaGrid(txtProcura.Text);
                }
            }
        }

        #endregion



        #region InitializeComponent
        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVideoAula));
            this.gridPesquisa = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtProcura = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridPesquisa)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridPesquisa
            // 
            this.gridPesquisa.AllowUserToAddRows = false;
            this.gridPesquisa.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPesquisa.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPesquisa.Location = new System.Drawing.Point(2, 84);
            this.gridPesquisa.Name = "gridPesquisa";
            this.gridPesquisa.Size = new System.Drawing.Size(883, 500);
            this.gridPesquisa.TabIndex = 240;
            this.gridPesquisa.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPesquisa_CellDoubleClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtProcura);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(473, 60);
            this.groupBox2.TabIndex = 241;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Digite a informação a ser pesquisada:";
            // 
            // txtProcura
            // 
            this.txtProcura.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProcura.Location = new System.Drawing.Point(8, 19);
            this.txtProcura.Name = "txtProcura";
            this.txtProcura.Size = new System.Drawing.Size(459, 20);
            this.txtProcura.TabIndex = 0;
            this.txtProcura.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtProcura_KeyDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(509, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(72, 60);
            this.pictureBox1.TabIndex = 242;
            this.pictureBox1.TabStop = false;
            // 
            // FrmVideoAula
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(887, 584);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.gridPesquisa);
            this.Name = "FrmVideoAula";
            this.Text = "Video Aulas - Treinamento";
            ((System.ComponentModel.ISupportInitialize)(this.gridPesquisa)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
