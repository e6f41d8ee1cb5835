/*
 * Draws a label preview from printer command text and shows it in a modal window. The constructor
 * first runs ConverteValores, which replaces the @-tokens in the template with fixed product
 * values and formatted prices. CarregaDados then passes the result to
 * GerarVisualizacaoEtiquetaPPLB, which draws text lines starting with A and barcode lines starting
 * with B onto a white bitmap. ExibirEtiqueta shows that bitmap with ShowDialog, so the preview
 * opens and blocks while this form is still being constructed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Zen.Barcode;

namespace ESTOQUE
{
    public partial class FrmEtiquetaVisualizacao : Form
    {
        public FrmEtiquetaVisualizacao(string comandos,bool quebraLinha,int tamanhoDescricao)
        {
            InitializeComponent();
            CarregaDados(ConverteValores(comandos,quebraLinha,tamanhoDescricao));
        }
        private void CarregaDados(string comandos)
        {
            string comandosPPLB = comandos;
            int dpi = 203; // Pode ser alterado para 300 se a impressora for de alta resolução

            // Gera a imagem de visualização com base nos comandos PPLB
            Bitmap etiqueta = GerarVisualizacaoEtiquetaPPLB(comandosPPLB, dpi);

            // Exibe a imagem em uma tela
            ExibirEtiqueta(etiqueta);
        }
        /// <summary>
        /// The paper is fixed at 784 by 250 dots and scaled by dpi / 203, so at 203 dpi the bitmap
        /// is 784 x 250 pixels. A line that starts with neither A nor B, or that splits into fewer
        /// than eight comma-separated parts, is skipped and draws nothing.
        /// </summary>
        public static System.Drawing.Bitmap GerarVisualizacaoEtiquetaPPLB(string comandosPPLB, int dpi)
        {
            // Medidas do papel em pontos (aprox.)
            int larguraEtiqueta = 784; // 98mm ≈ 784 pontos
            int alturaEtiqueta = 250;  // 31mm ≈ 250 pontos

            // Separar os comandos em linhas
            string[] linhasComandos = comandosPPLB.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);

            // Converte pontos para pixels com base no DPI
            int larguraPixels = ConvertPontosParaPixels(larguraEtiqueta, dpi);
            int alturaPixels = ConvertPontosParaPixels(alturaEtiqueta, dpi);

            Bitmap bitmap = new Bitmap(larguraPixels, alturaPixels);

            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);

                // Processa os comandos PPLB
                foreach (string linha in linhasComandos)
                {
                    // After the leading letter the fields are x, y, rotation, font size,
                    // horizontal, vertical, reverse and the quoted text; only x, y, font size and
                    // text change what is drawn.
                    if (linha.StartsWith("A")) // Comando de texto (:A ou :A1)
                    {
                        string[] parts = linha.Substring(1).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length >= 8)
                        {
                            // Convert.ToInt32 and int.Parse throw FormatException on a non-numeric
                            // field, and nothing in this method catches it.
                            int x = Convert.ToInt32(parts[0]);
                            int y = Convert.ToInt32(parts[1]);
                            int rotacao = Convert.ToInt32(parts[2]);
                            // Example: a size field of 3 gives an 18-point bold Arial font.
                            int tamanhoFonte = int.Parse(parts[3]) * 6; // Ajuste do tamanho da fonte para pontos
                            int horizontal = int.Parse(parts[4]);
                            int vertical = int.Parse(parts[5]);
                            string reverso = parts[6];
                            // Only surrounding double quotes are removed, and the text's top-left
                            // corner is placed at (x, y) in bitmap pixels.
                            string texto = parts[7].Trim('"');

                            // Ajuste do tamanho da fonte
                            Font fonte = new Font("Arial", tamanhoFonte, FontStyle.Bold);

                            g.DrawString(texto, fonte, Brushes.Black, new PointF(x, y));
                        }
                    }
                    else if (linha.StartsWith("B")) // Comando de código de barras (:B ou :B1)
                    {
                        // Only x, y and the eighth field are read; that field is encoded as Code
                        // 128 with its check character at height 50 and drawn at its own width.
                        string[] parts = linha.Substring(1).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length >= 8)
                        {
                            int x = Convert.ToInt32(parts[0]);
                            int y = Convert.ToInt32(parts[1]);                            
                            string codigoBarras = parts[7].Trim('"');

                            // Gerar e desenhar o código de barras
                            System.Drawing.Image barcodeImage = BarcodeDrawFactory.Code128WithChecksum.Draw(codigoBarras, 50); // Altura 50 pontos
                            g.DrawImage(barcodeImage, x, y);
                        }
                    }
                }
            }

            return bitmap;
        }
        public static int ConvertPontosParaPixels(int pontos, int dpi)
        {
            // The factor is dpi / 203. Example: 784 dots at 300 dpi gives 784 / 203 * 300 =
            // 1158.6, which the int cast truncates to 1158.
            return (int)((pontos / 203.0) * dpi); // Convertendo pontos para pixels
        }
        public static void ExibirEtiqueta(Bitmap etiqueta)
        {
            // Criar um formulário de visualização
            Form formVisualizacao = new Form
            {
                Text = "Pré-visualização da Etiqueta",
                ClientSize = new Size(etiqueta.Width, etiqueta.Height) // Tamanho do bitmap
            };

            // Criar um controle de imagem para exibir a etiqueta
            PictureBox pictureBox = new PictureBox
            {
                Dock = DockStyle.Fill,
                Image = etiqueta,
                SizeMode = PictureBoxSizeMode.StretchImage // Ajuste a imagem ao tamanho do controle
            };

            formVisualizacao.Controls.Add(pictureBox);

            // Exibir o formulário de visualização
            formVisualizacao.ShowDialog();
        }

        private string ConverteValores(string comando, bool quebraLinha,int tamanhoDescricao)
        {
            string produto_id = "154090";
            string ean = "7896038306053";
            string referencia = "029392";
            string descricao = "NOME DO PRODUTO TESTE 1 TESTE 2";
            string desc_embalagem = "10.50";                        
            string preco_normal = "10.51";
            string preco_2 = "10.52";
            string desc_emb = "2.50";
            string preco = "10.40";

            string desc1 = "";
            string desc2 = "";

            string convertido = comando.Replace("@EAN", ean);            
            convertido = convertido.Replace("@produto_id", produto_id);
            convertido = convertido.Replace("@REF", referencia);
            convertido = convertido.Replace("@DESCRICAO", descricao);

            // With line breaking on, the description is cut into two pieces of at most
            // tamanhoDescricao characters each, and anything past twice that length is dropped.
            // The description here has 31 characters: with size 20, desc1 is NOME DO PRODUTO TEST
            // and desc2 is E 1 TESTE 2; with size 10, desc2 holds characters 10 to 19 and the last
            // 11 are lost. With line breaking off, both stay empty.
            if (quebraLinha == true)
            {
                if (descricao.Length > tamanhoDescricao)
                {
                    if (descricao.Length > tamanhoDescricao * 2)
                    {
                        desc1 = descricao.Substring(0, Convert.ToInt32(tamanhoDescricao));
                        desc2 = descricao.Substring(Convert.ToInt32(tamanhoDescricao), Convert.ToInt32(tamanhoDescricao));
                    }
                    else
                    {
                        desc1 = descricao.Substring(0, Convert.ToInt32(tamanhoDescricao));
                        desc2 = descricao.Substring(Convert.ToInt32(tamanhoDescricao), descricao.Length - Convert.ToInt32(tamanhoDescricao));
                    }
                }
                else
                {
                    desc1 = descricao;                    
                }
            }
                        
            convertido = convertido.Replace("@DESC1", desc1);
            convertido = convertido.Replace("@DESC2", desc2);            
            // Each price goes through Convert.ToDecimal and the ##,##0.00 pattern, which gives two
            // decimals and the current culture's separators.
            convertido = convertido.Replace("@PRECO_ATACADO", Convert.ToDecimal(desc_embalagem).ToString("##,##0.00"));
            convertido = convertido.Replace("@PRECONORMAL", Convert.ToDecimal(preco_normal).ToString("##,##0.00"));
            convertido = convertido.Replace("@PRECO2", Convert.ToDecimal(preco_2).ToString("##,##0.00"));            
            convertido = convertido.Replace("@DESCEMB", Convert.ToDecimal(desc_emb).ToString("##,##0.00"));
            convertido = convertido.Replace("@PRECO_100GRAMAS", (Convert.ToDecimal(preco_normal) / 10).ToString("##,##0.00"));
            // @PRECO is a prefix of @PRECO_ATACADO, @PRECONORMAL, @PRECO2 and @PRECO_100GRAMAS, so
            // it has to be replaced after them; replacing it first would break those longer
            // tokens.
            convertido = convertido.Replace("@PRECO", Convert.ToDecimal(preco).ToString("##,##0.00"));
            if (convertido.Contains("DATA_IMPRESSAO"))
            {
                string dataImpressao = UTEIS.UteisForms.DataServidor().ToShortDateString();
                convertido = convertido.Replace("@DATA_IMPRESSAO", "Data:" + dataImpressao);
            }
            
            return convertido;
        }
    }
}
