/*
 * Lets the user pick an operation nature by its code and shows the matching name beside the code
 * box. Each text change looks the code up through NaturezaOperacaoDAO with type S and fills
 * lblNatureza. F2 opens a search grid limited to the same type, Enter closes and keeps the entry,
 * and Escape clears the box and the label before closing. txtNaturezaOperacao and lblNatureza are
 * public, so the caller reads the choice from them after the dialog closes.
 */
using DAO;
using FORMSPADRAO;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmNaturezaOperacaoSelecionar : Form
    {



        public FrmNaturezaOperacaoSelecionar()
        {
            // The designer sets the initial text 15 before it attaches the TextChanged handler, so
            // no lookup runs for that value here and lblNatureza starts empty.
            InitializeComponent();            
        }

        private void txtNaturezaOperacao_TextChanged(object sender, EventArgs e)
        {
            if (txtNaturezaOperacao.Text != "")
            {
                // MaxLength 4 keeps the number small, but the text must be digits only:
                // Convert.ToInt32 throws on anything else, and it runs outside BuscaNatureza's
                // try.
                BuscaNatureza(Convert.ToInt32(txtNaturezaOperacao.Text));
            }
            else
            {
                lblNatureza.Text = "";
            }
        }
        private void BuscaNatureza(int IdNatureza)
        {
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (SqlConnection cn = conexao.Open())
                {                    
                    NaturezaOperacaoDAO natureza = new NaturezaOperacaoDAO(cn);
                    NaturezaOperacao _natureza = null;
                    _natureza = natureza.LocalizarRegistro(IdNatureza,"S");
                    // A code with no record clears the label, so a name from an earlier code is
                    // never left showing.
                    if (_natureza != null)
                    {
                        lblNatureza.Text = _natureza.nome_natureza;                        
                    }
                    else
                    {
                        lblNatureza.Text = "";                        
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(" Erro :: " + err.Message);
            }
        }

        private void txtNaturezaOperacao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaNatureza();
            }
            if (e.KeyCode == Keys.Enter)
            {
                // Enter closes without any check, and the caller sees whatever code is in the box.
                this.Close();
            }
            if (e.KeyCode == Keys.Escape)
            {
                lblNatureza.Text = "";
                txtNaturezaOperacao.Text = "";
                this.Close();
            }
        }
        private void CarregaNatureza()
        {
            // camposRetorno maps grid captions to the returned columns, and each
            // FormataColunaDataGrid sets one grid column's caption and width, in the query's
            // column order.
            Hashtable camposRetorno = new Hashtable();
            camposRetorno.Add("Código" , "natureza_operacao_id");
            camposRetorno.Add("Nome", "nome_natureza");
            
            //Formatar grid
            FormataColunaDataGrid colunaGrid = null;
            List<FormataColunaDataGrid> listaFormatacaoColunas = new List<FormataColunaDataGrid>();

            colunaGrid = new FormataColunaDataGrid();
            colunaGrid.NomeColuna = "Código";
            colunaGrid.TamanhoColuna = "100";
            colunaGrid.FormatoColuna = "";
            colunaGrid.InvisivelColuna = "";
            colunaGrid.TravarColuna = "";
            colunaGrid.AlinharColuna = "X";
            listaFormatacaoColunas.Add(colunaGrid);

            colunaGrid = new FormataColunaDataGrid();
            colunaGrid.NomeColuna = "Natureza de Operação";
            colunaGrid.TamanhoColuna = "450";
            colunaGrid.FormatoColuna = "";
            colunaGrid.InvisivelColuna = "";
            colunaGrid.TravarColuna = "";
            colunaGrid.AlinharColuna = "";
            listaFormatacaoColunas.Add(colunaGrid);

            // CodigoSelecionado is a shared static slot. Clearing it first means that an empty
            // value after the dialog stands for no selection and not for a value left over from an
            // earlier search.
            ConfiguracaoSistema.CodigoSelecionado = "";

            string select = "";
            select = "SELECT natureza_operacao_id , nome_natureza  " +
                     " FROM natureza_operacao (NOLOCK) WHERE tipo = 'S'";
            FrmPesquisaPadrao vendedor = new FrmPesquisaPadrao("FrmAlteraCabecalhoNotaFiscal", "detalhe", camposRetorno,
                                                               txtNaturezaOperacao.Text, "Natureza Operacao", "natureza", "", "",
                                                               "", "", "txtNaturezaOperacao", "TextBox", listaFormatacaoColunas,
                                                               select, "Natureza de Operação", "nome_natureza", 0, "R", true);
            vendedor.ShowDialog();
            txtNaturezaOperacao.Focus();
            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                // Setting the text fires TextChanged, which looks up the chosen code and refreshes
                // the label.
                txtNaturezaOperacao.Text = ConfiguracaoSistema.CodigoSelecionado;                
            }
        }

       
    }
}
