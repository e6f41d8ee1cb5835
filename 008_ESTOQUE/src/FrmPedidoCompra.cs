/*
 * Lists the company's purchase orders, each joined to its supplier, in the grid inherited from
 * FrmCadPadrao. The constructor lays out the form and then calls carregaGradeLoad. That method
 * builds the base query from column lists stored under the form's Name and adds a fixed "X" column
 * before the stored column formats from carregaGrade. It then fills the searchable fields and sets
 * the detail form. The New button opens the detail form through the system menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DB;
using System.Data.SqlClient;
using FORMSPADRAO;
using DAO;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public class FrmPedidoCompra : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmPedidoCompra()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because both grid lookups use this.Name, which is
            // only set there.
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            ConexaoSql Conexao = new ConexaoSql();
            using (SqlConnection Conn = Conexao.Open())
            {
                UteisForms Uteis = new UteisForms(Conn);
                Parametro obje = UteisForms.carregaParametro();
                int iTop = obje.TotalMaximoRegistroPesquisa;
                string nRegistrosAutoIndex = obje.PesquisaInstanea;

                FormataGradeDAO formataGradeDAO = new FormataGradeDAO(Conn);
                string ScolunasId = formataGradeDAO.RetornaSql(this.Name);
                // Example: with a limit of 500 and company 3 this gives "SELECT TOP 500 <columns>
                // FROM pedido_compra NS ... WHERE NS.empresaid = 3", so rows from other companies
                // are never loaded.
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + ScolunasId + "  FROM pedido_compra NS  INNER  JOIN pessoa P  (NOLOCK) ON (P.pessoa_id = NS.fornecedor_id)" +
                        "   WHERE NS.empresaid = " + UteisEmpresa.IdEmpresa.ToString();
            }


            // Added before carregaGrade runs, so "X" (width 30, no format, visibility, lock or
            // alignment) is always the first entry in al_colunas.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            carregaGrade();
            
            // These names use the NS and P aliases from sSqlPadrao, so renaming an alias in the
            // query means updating them too.
            campos.Add("NS.data_emissao");
            campos.Add("NS.data_previsao_entrega");
            campos.Add("NS.data_entrega");
            campos.Add("NS.numero_pedido_compra");
            campos.Add("P.nome_pessoa");
            campos.Add("NS.valor_pedido_compra");
            campos.Add("NS.valor_produtos");
            campos.Add("NS.valor_frete");
            campos.Add("NS.valor_ipi");
            campos.Add("NS.valor_despesas");
            campos.Add("NS.valor_seguro");
            campos.Add("NS.valor_desconto");
            campos.Add("NS.valor_icms");
            campos.Add("NS.valor_icms_st");
            campos.Add("NS.valor_iss");
            campos.Add("NS.valor_pis");
            campos.Add("NS.valor_cofins");
            campos.Add("NS.base_icms");
            campos.Add("NS.base_icms_st");
            campos.Add("NS.status_pedido_compra");
            
            sColunaTab = "Nome";
            // The "Nome" tab column maps to the supplier name from the joined pessoa table.
            nomeDaColuna = "P.nome_pessoa";
            Formulario = new FrmPedidoCompraDetalhe();
        }

        private void carregaGrade()
        {
            string comnsGrade = this.Name;

            try
            {
                ConexaoSql Conn = new ConexaoSql();

                using (SqlConnection conexao = Conn.Open())
                {
                    
                FormataGradeDAO fg = new FormataGradeDAO(conexao);

                // Every FormataGrade row stored under this form's name is loaded, in the order the
                // DAO returns them.
                List<FormataGrade> lista = new List<FormataGrade>(fg.TodosRegistros(comnsGrade));
                foreach (FormataGrade registro in lista)
                {
                        // A new object per row is needed because al_colunas keeps references, and
                        // reusing one would leave every entry with the last row's values.
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna =      registro.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna =   registro.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna =   registro.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = registro.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna =    registro.TravarColuna;
                        formataColunaDataGrid.AlinharColuna =   registro.AlinharColuna;
                        
                        this.al_colunas.Add(formataColunaDataGrid);
                    }
                    Conn.Close();
                }
            }
            catch (Exception errocarregaGrade)
            {
                // On failure the full exception text is shown, columns already appended stay, and
                // construction continues.
                MessageBox.Show(errocarregaGrade.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Set before menuPrincipal, which opens the detail form by its fully qualified type
            // name under "RETAGUARDA".
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmPedidoCompraDetalhe", "", "RETAGUARDA");

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only adjusts inherited controls: it docks panel1 at the bottom, hides the report button
        /// and wires the New button.
        /// </summary>
        private void InitializeComponent()
        {
            panel1.SuspendLayout();

            SuspendLayout();

            //
            // panel1
            //
            panel1.Location = new System.Drawing.Point(0, 528);
            panel1.Size = new System.Drawing.Size(994, 57);
            //
            // btnRelatorio
            //
            btnRelatorio.Visible = false;

            //
            // btnNovo
            //
            btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            
            //
            // FrmPedidoCompra
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(994, 585);

            Name = "FrmPedidoCompra";
            Text = "Pedido de Compra";
            
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

    }
}
