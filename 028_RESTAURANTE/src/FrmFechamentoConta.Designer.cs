namespace RESTAURANTE
{
    partial class FrmFechamentoConta
    {
        private void FormataAdiantamento()
        {
            al_colunas.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Forma PAgamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Forma de Pagamento";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "cartao";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "destino";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UTEIS.UteisForms.formataGrade1(gridAdiantamento, al_colunas);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
