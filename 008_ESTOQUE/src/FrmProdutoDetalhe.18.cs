// Members of FrmProdutoDetalhe that the other pieces call and no file of the code holds, written from their callers.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe
    {
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            SalvarRegistro(ctl_produto_id.Text, true);
        }

        // Columns of ProdutoFichaTecnicaDAO.getDataTable, in order.
        private void formataGridProdutoFichaTecnica()
        {
            // Id and Produto get width 0 and "x" in the invisible argument. The three numeric
            // columns get a number format and "x" in the align argument. Positions must match the
            // DAO's column order.
            AddColuna(al_colunas_ficha_tecnica, "Id", "0", "", "x", "");
            AddColuna(al_colunas_ficha_tecnica, "Produto", "0", "", "x", "");
            AddColuna(al_colunas_ficha_tecnica, "Código", "70", "", "", "");
            AddColuna(al_colunas_ficha_tecnica, "Descrição", "300", "", "", "");
            AddColuna(al_colunas_ficha_tecnica, "Quantidade", "90", "N3", "", "x");
            AddColuna(al_colunas_ficha_tecnica, "Custo", "90", "N2", "", "x");
            AddColuna(al_colunas_ficha_tecnica, "Venda", "90", "N2", "", "x");
            UteisForms.formataGrade1(gridProdutoFichaTecnica, al_colunas_ficha_tecnica);
            // The list is emptied after formatting, so a later call does not append the same seven
            // columns a second time.
            al_colunas_ficha_tecnica.Clear();
        }

        // Columns of ProdutoPartesBoiDAO.getDataTable, in order.
        private void formataGridProdutoPartesBoi()
        {
            // Same layout as the recipe grid, with a single N2 Porcentagem column after the
            // description.
            AddColuna(al_colunasProdutoPartesBoi, "Id", "0", "", "x", "");
            AddColuna(al_colunasProdutoPartesBoi, "Produto", "0", "", "x", "");
            AddColuna(al_colunasProdutoPartesBoi, "Código", "70", "", "", "");
            AddColuna(al_colunasProdutoPartesBoi, "Descrição", "300", "", "", "");
            AddColuna(al_colunasProdutoPartesBoi, "Porcentagem", "90", "N2", "", "x");
            UteisForms.formataGrade1(gridPartesBoi, al_colunasProdutoPartesBoi);
            // Emptied for the same reason: the list is reused on every call.
            al_colunasProdutoPartesBoi.Clear();
        }

        /// <summary>
        /// Every column built here gets TravarColuna "x" whatever the arguments. The other fields
        /// are passed as strings for UteisForms.formataGrade1 to interpret.
        /// </summary>
        private static void AddColuna(System.Collections.Generic.List<FormataColunaDataGrid> lista, string nome, string tamanho, string formato, string invisivel, string alinhar)
        {
            FormataColunaDataGrid c = new FormataColunaDataGrid();
            c.NomeColuna = nome; c.TamanhoColuna = tamanho; c.FormatoColuna = formato;
            c.InvisivelColuna = invisivel; c.TravarColuna = "x"; c.AlinharColuna = alinhar;
            lista.Add(c);
        }

        // Totals of the recipe: cost and sale value of every ingredient line.
        private void CarregaValoresFichaTecnica()
        {
            decimal custo = 0, venda = 0;
            foreach (DataGridViewRow row in gridProdutoFichaTecnica.Rows)
            {
                // Cells are read by the names custo_liquido and preco_venda, so the grid must
                // expose columns with those names. A DBNull cell counts as 0. For example, two
                // lines costing 2.50 and 1.25 give a cost total of 3.75.
                custo += Convert.ToDecimal(row.Cells["custo_liquido"].Value is DBNull ? 0 : row.Cells["custo_liquido"].Value);
                venda += Convert.ToDecimal(row.Cells["preco_venda"].Value is DBNull ? 0 : row.Cells["preco_venda"].Value);
            }
            lbl_custo_ficha_tecnica.Text = custo.ToString("N2");
            lbl_venda_ficha_tecnica.Text = venda.ToString("N2");
        }

        // Group edit: the stored product whose values fill what the form leaves empty.
        private void carregaProdutosAlteraGrupo(int IdProduto)
        {
            // Looks the product up by produto_id within the current company and keeps the result
            // in rmAtualizaGrupo.
            rmAtualizaGrupo = bll.LocalizarRegistro(IdProduto.ToString(), "produto_id", UteisEmpresa.IdEmpresa, false);
        }

        private void btnCarregarFoto_Click(object sender, EventArgs e)
        {
            // The camera is stopped first, so incoming frames cannot replace the picture loaded
            // from the file.
            TerminarFonteDeVideo();
            openFileDialog1.Filter = "Imagens|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            strFn = openFileDialog1.FileName;
            // The file image is copied into a new Bitmap and then disposed, so the file is not
            // kept open while the picture is shown.
            using (Image img = Image.FromFile(strFn))
                ctl_foto.Image = new Bitmap(img);
        }

        private void btnLimparaFoto_Click(object sender, EventArgs e)
        {
            TerminarFonteDeVideo();
            ctl_foto.Image = null;
            // Both path fields are emptied together with the picture.
            strFn = "";
            strNomeArquivo = "";
        }

        // Starts the camera chosen in cbDispositivos; video_NovoFrame shows its frames in ctl_foto.
        private void btIniciar_Click(object sender, EventArgs e)
        {
            // With no device found or none selected, nothing starts.
            if (!ExisteDispositivo || cbDispositivos.SelectedIndex < 0)
            {
                MessageBox.Show("Nenhum dispositivo de vídeo encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Any running source is ended before FonteDeVideo is replaced, so video_NovoFrame is
            // never attached to two devices at once.
            TerminarFonteDeVideo();
            // The combo's selected index is used to index DispositivosDeVideo, so the combo must
            // list devices in that same order.
            FonteDeVideo = new AForge.Video.DirectShow.VideoCaptureDevice(DispositivosDeVideo[cbDispositivos.SelectedIndex].MonikerString);
            FonteDeVideo.NewFrame += video_NovoFrame;
            FonteDeVideo.Start();
        }
    }
}
