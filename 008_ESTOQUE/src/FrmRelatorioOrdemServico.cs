/*
 * Runs a service-order report filter form built on a period-filter base form. The date range,
 * status, seller, client, plate and technician choices become SQL condition text in
 * btnAuditoria_Click and retornaFiltro. That text is passed to an order DAO (summary) or an
 * order-item DAO (detailed), and the rows are shown in RelPadrao with a matching report
 * definition. The id text boxes look up a person's name on every text change through BuscaPessoa,
 * and F2 opens a search dialog whose pick comes back through
 * ConfiguracaoSistema.CodigoSelecionado. The Filtro field holds the readable filter description
 * that btnAuditoria_Click resets and retornaFiltro then extends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using DB;
using FORMSPADRAO;
using UTEIS;
using DAO;
using POJOS;
using RELATORIOS;


namespace ESTOQUE
{
    public partial class FrmRelatorioOrdemServico : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Readable description of the active filters, handed to the report as its header text;
        /// rebuilt on each report request.
        /// </summary>
        string Filtro = "";
        
        /// <summary>
        /// Log file in the application's startup folder; each report request appends the generated
        /// condition text here.
        /// </summary>
        private readonly string ArquivoMensagem = Application.StartupPath + "\\LogRelatorios.txt";
        public FrmRelatorioOrdemServico()
        {
            InitializeComponent();
        }

        /// <summary>
        /// F2 in the seller box opens the person search limited to sellers (Tipo 1).
        /// </summary>
        private void ctl_vendedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa(1);
            }
        }
        void carregaCombo() {           

        }

        /// <summary>
        /// Builds the optional part of the WHERE clause from the id and plate boxes, and appends
        /// one line per used filter to Filtro as a side effect. Example: seller 5 whose label reads
        /// "Ana" yields " AND a.vendedor_id = 5" and adds "Vendedor : 5-Ana". If every box is
        /// empty, it returns "" and leaves Filtro unchanged.
        /// </summary>
        string retornaFiltro()
        {
            string cWHERE = "";


            if (ctl_vendedor_id.Text != "")
            {
                // Convert.ToInt32 throws on text that is not a whole number; the caller's catch
                // shows that message and no report opens.
                cWHERE = cWHERE + " AND a.vendedor_id = " + Convert.ToInt32(ctl_vendedor_id.Text);
                Filtro += "Vendedor : " + ctl_vendedor_id.Text + "-" + lblVendedor.Text + "\n";
            }

            if (ctl_tecnico_id.Text != "")
            {
                // Uses the oi. alias, which only the detailed branch of btnAuditoria_Click renames
                // to a.
                cWHERE = cWHERE + " AND oi.tecnico_id = " + Convert.ToInt32(ctl_tecnico_id.Text);
                Filtro += "Tecnico : " + ctl_tecnico_id.Text + "-" + lblTecnico.Text + "\n";
            }


            if (ctl_pessoa_id.Text != "")
            {
                cWHERE = cWHERE + " AND a.pessoa_id = " + Convert.ToInt32(ctl_pessoa_id.Text);
                Filtro += "Cliente : " + ctl_pessoa_id.Text + "-" + lbl_nome_cliente.Text + "\n";
            }

            if (ctl_placa.Text != "")
            {
                // Single quotes are doubled so the plate stays inside its quoted SQL literal.
                cWHERE = cWHERE + " AND a.placa = '" + ctl_placa.Text.Replace("'", "''") + "'";
                Filtro += "Placa : " + ctl_placa.Text + "\n";
            }


            return cWHERE;

        }
        /// <summary>
        /// Opens the shared person search for clients (0), sellers (1) or any other value for
        /// technicians. It then writes the chosen code into the matching id box, which fires that
        /// box's TextChanged and so fills the name label.
        /// </summary>
        void carregaPesquisa(int Tipo)
        {
            string cCampoNotIn = "";
            string cCampoWhere = "";
            if (Tipo == 0)
            {
                cCampoWhere = "tipo_cliente";
                // Despite its name, this adds the razao_social column to the SELECT list, used
                // only for clients.
                cCampoNotIn = ", razao_social";
            }
            else if (Tipo == 1)
            {
                cCampoWhere = "tipo_vendedor";
            }
            else
            {
                cCampoWhere = "tipo_tecnico";

            }

            //Parâmetros da pesquisa
            Hashtable htParametros = new Hashtable();
            // Keys are the grid captions and values the pessoa columns they map to; the same
            // captions must appear in formatacaoColunas below.
            htParametros.Add("Código", "pessoa_id");
            htParametros.Add("Nome", "nome_pessoa");
            if (Tipo == 0)
                htParametros.Add("Razão Social", "razao_social");

            //Formatação das colunas do Grid
            UTEIS.FormataColunaDataGrid fc;
            List<UTEIS.FormataColunaDataGrid> formatacaoColunas = new List<UTEIS.FormataColunaDataGrid>();
            fc = new UTEIS.FormataColunaDataGrid();
            fc.NomeColuna = "Código";
            fc.TamanhoColuna = "90";
            fc.FormatoColuna = "";
            fc.InvisivelColuna = "";
            fc.TravarColuna = "";
            fc.AlinharColuna = "X";
            formatacaoColunas.Add(fc);

            fc = new UTEIS.FormataColunaDataGrid();
            fc.NomeColuna = "Nome";
            fc.TamanhoColuna = "300";
            fc.FormatoColuna = "";
            fc.InvisivelColuna = "";
            fc.TravarColuna = "";
            fc.AlinharColuna = "";
            formatacaoColunas.Add(fc);
            if (Tipo == 0)
            {
                fc = new UTEIS.FormataColunaDataGrid();
                fc.NomeColuna = "Razão Social";
                fc.TamanhoColuna = "400";
                fc.FormatoColuna = "";
                fc.InvisivelColuna = "";
                fc.TravarColuna = "";
                fc.AlinharColuna = "";
                formatacaoColunas.Add(fc);
            }

            // Keeps only people whose role flag column (tipo_cliente, tipo_vendedor or
            // tipo_tecnico) equals 'S'.
            string cSql = " SELECT pessoa_id , nome_pessoa " + cCampoNotIn + " FROM pessoa (NOLOCK)  WHERE " + cCampoWhere + " = 'S' ";
            FrmPesquisaPadrao FrmPesquisa = new FrmPesquisaPadrao("FrmRelatorioPreVenda", "detalhe", htParametros, "",
                "Nome", "pessoa", formatacaoColunas, cSql, "Nome", "nome_pessoa", 0, "R", "", true);
            FrmPesquisa.ShowDialog();

            // CodigoSelecionado is read after the modal dialog closes; whatever it holds at that
            // moment, including the value from an earlier search, lands in the box.
            if (Tipo == 0)
            {
                ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_pessoa_id.Focus();
            }
            else if (Tipo == 1)
            {
                ctl_vendedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_vendedor_id.Focus();
            }
            else
            {
                ctl_tecnico_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_tecnico_id.Focus();
            }


        }

        /// <summary>
        /// Both dates default to the server's current date. The name labels are cleared because the
        /// designer leaves placeholder text in them, and ctl_vendedor_id_Leave treats an empty
        /// label as "not found".
        /// </summary>
        private void FrmRelatorioPreVenda_Load(object sender, EventArgs e)
        {

            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
            lblVendedor.Text = "";
            lblTecnico.Text = "";
            lbl_nome_cliente.Text = "";

            carregaCombo();

        }

        /// <summary>
        /// Lets only digits, comma and backspace (char 8) through; any other key press is
        /// swallowed.
        /// </summary>
        private void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
                e.Handled = true;
        }

        /// <summary>
        /// A non-empty seller id with an empty name label means BuscaPessoa found no seller. The id
        /// is cleared, which also clears the label through TextChanged, and focus returns to the
        /// box.
        /// </summary>
        private void ctl_vendedor_id_Leave(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "" && lblVendedor.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_vendedor_id.Clear();
                ctl_vendedor_id.Focus();
            }
        }

        /// <summary>
        /// Report button handler: checks both dates, starts Filtro over, and builds the WHERE
        /// clause as date range, then status, then the extra filters from retornaFiltro. It then
        /// takes the detailed or the summary path.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Filtro must be reset before retornaFiltro appends to it, or text from the
                // previous run would repeat in the header.
                Filtro = "";

                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

                // The dates go into the BETWEEN exactly as typed, with single quotes doubled.
                String cWHERE = " WHERE a.data_emissao  BETWEEN '" + ctl_data_inicial.Text.Replace("'", "''") + "' AND '" + ctl_data_final.Text.Replace("'", "''") + "'";

                // Any state other than Fechadas checked is treated as open orders ('A').
                if (ctl_fechadas.Checked == true)
                {
                    cWHERE += "     AND a.status_ordem_servico = 'F' ";
                    Filtro += "Status : Fechada \n";
                }

                else
                {
                    cWHERE += "     AND a.status_ordem_servico = 'A' ";
                    Filtro += "Status : Aberta \n";
                }
                

                cWHERE += retornaFiltro();

                ArrayList arrayRel = null;


                // The log line is written before the alias rewriting, so it records the
                // summary-form aliases even for a detailed report.
                UteisForms.ArquivoLog(ArquivoMensagem, "SQL :" + cWHERE);
                
                // In the detailed query the order table is OS and the item table is a. The rewrite
                // order matters: "a." becomes "OS." first, then "oi." becomes "a.". For example, "
                // AND a.vendedor_id = 5 AND oi.tecnico_id = 3" becomes " AND OS.vendedor_id = 5
                // AND a.tecnico_id = 3". Reversing the two steps would turn the technician column
                // into OS.tecnico_id.
                if (ctl_analitico.Checked == true)
                {

                    cWHERE = cWHERE.Replace("a.","OS.");
                    cWHERE = cWHERE.Replace("oi.", "a.");

                    // Appended after the rewrite, so it refers to the item table's peca_servico
                    // column.
                    cWHERE += " AND a.peca_servico = 'S' ";
          
                    cWHERE += " ORDER BY OS.data_emissao  ";
               
                     
                    arrayRel = CarregaDados2(cWHERE);

                    // CarregaDados2 returns null after it has already shown its own error, so no
                    // report window opens then.
                    if (arrayRel != null)
                    {
                        RelPadrao tela = new RelPadrao(UteisEmpresa.DadosEmpresa, arrayRel, "rptRelOrdemServicoItens.rdlc",
                                                      "DtsOrdemServicoItens", Filtro, "");
                        tela.ShowDialog();
                    }


                }

                else
                {

                    cWHERE += " ORDER BY a.data_emissao  ";
                    
                    // Summary path: one row per order, keeping the original a. aliases.
                    arrayRel = CarregaDados(cWHERE);

                    if (arrayRel != null)
                    {
                        RelPadrao tela = new RelPadrao(UteisEmpresa.DadosEmpresa, arrayRel, "rptRelOrdemServico.rdlc",
                                                      "DtsOrdemServico",Filtro, "");
                        tela.ShowDialog();
                    }

               
                }
             
             

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        ArrayList CarregaDados(string cWHERE)
        {

            try
            {
                ConexaoSql objConexao = new ConexaoSql();
                using (SqlConnection cn = objConexao.Open())
                {
                    DAO.OrdemServicoDAO objPre = new OrdemServicoDAO(cn);
                    ArrayList arrayRetorno = new ArrayList();

                    foreach (OrdemServico objTmp in objPre.TodosRegistros(cWHERE))
                    {
                        arrayRetorno.Add(objTmp);

                    }

                    objConexao.Close();
                    return arrayRetorno;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return null;
            }


        }

        
        /// <summary>
        /// Same pattern as CarregaDados, but for order items through
        /// OrdemServicoItemDAO.ListaOrdemServicosItem; expects the OS/a aliases produced by the
        /// detailed branch.
        /// </summary>
        ArrayList CarregaDados2(string cWHERE)
        {

            try
            {
                ConexaoSql objConexao = new ConexaoSql();
                using (SqlConnection cn = objConexao.Open())
                {
                    DAO.OrdemServicoItemDAO objPre = new OrdemServicoItemDAO(cn);
                    ArrayList arrayRetorno = new ArrayList();

                    foreach (OrdemServicoItem objTmp in objPre.ListaOrdemServicosItem(cWHERE))
                    {
                        arrayRetorno.Add(objTmp);

                    }

                    objConexao.Close();
                    return arrayRetorno;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return null;
            }


        }

        /// <summary>
        /// Looks the seller up again on every keystroke; an empty box just clears the name label.
        /// </summary>
        private void ctl_vendedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "")
            {
                BuscaPessoa(ctl_vendedor_id.Text, "tipo_vendedor");

            }

            else
            {
                lblVendedor.Text = "";
            }
        }


        /// <summary>
        /// Tipo is both the role flag column sent to LocalizarRegistroTipoPessoa and the selector
        /// of which label to fill. Any value other than tipo_vendedor or tipo_tecnico writes to the
        /// client label. With no match the label is emptied. Non-numeric ids make Convert.ToInt32
        /// throw, and the catch shows the message.
        /// </summary>
        void BuscaPessoa(string IdPessoa,string Tipo)
        {

            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    PessoaDAO objPessoaDAO = new PessoaDAO(cn);

                    Pessoa objRetorno;
                    objRetorno = objPessoaDAO.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), Tipo);

                    if (objRetorno != null)
                    {
                        if (Tipo == "tipo_vendedor")
                        {
                            lblVendedor.Text = objRetorno.nome_pessoa;
                        }

                        else if (Tipo == "tipo_tecnico")
                        {
                            lblTecnico.Text = objRetorno.nome_pessoa;
                        }

                        else
                        {
                            lbl_nome_cliente.Text =  objRetorno.nome_pessoa; 
                        }
                     
                    }
                    else
                    {
                        if (Tipo == "tipo_vendedor")
                        {
                            lblVendedor.Text = "";
                        }

                        else if (Tipo == "tipo_tecnico")
                        {
                            lblTecnico.Text = "";
                        }

                        else
                        {
                            lbl_nome_cliente.Text = "";
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void button6_Click(object sender, EventArgs e)
        {
            
            
        }

        /// <summary>
        /// Same lookup as the seller box, for clients; this box has no Leave check, so an unknown
        /// id stays in place with an empty name.
        /// </summary>
        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "")
            {
                BuscaPessoa(ctl_pessoa_id.Text, "tipo_cliente");

            }

            else
            {
                lbl_nome_cliente.Text = "";
            }
        }

        private void ctl_pessoa_id_KeyDown(object sender, KeyEventArgs e)
        {

            // F2 opens the person search limited to clients, adding the company-name column.
            if (e.KeyCode == Keys.F2)
            {
            
                    carregaPesquisa(0);
               
            }
            
        }

        /// <summary>
        /// Technician name lookup, the same as the other id boxes.
        /// </summary>
        private void ctl_tecnico_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_tecnico_id.Text != "")
            {
                BuscaPessoa(ctl_tecnico_id.Text, "tipo_tecnico");
            }

            else
            {
                lblTecnico.Text = "";
            }
        }

        /// <summary>
        /// F2 opens the person search for technicians (any Tipo other than 0 or 1).
        /// </summary>
        private void ctl_tecnico_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa(2);
            }
        }

        /// <summary>
        /// Shows the four technician controls only in the detailed report. CheckedChanged also
        /// fires when this button is unchecked because Sintetico was chosen, so the controls hide
        /// again. Hiding does not clear ctl_tecnico_id.
        /// </summary>
        private void ctl_analitico_CheckedChanged(object sender, EventArgs e)
        {
            if (ctl_analitico.Checked == true)
            {
                pic_tecnico.Visible = true;
                lbl_tecnico.Visible = true;
                lblTecnico.Visible = true;
                ctl_tecnico_id.Visible = true;
            }

            else
            {
                pic_tecnico.Visible = false;
                lbl_tecnico.Visible = false;
                lblTecnico.Visible = false;
                ctl_tecnico_id.Visible = false;

            }
        }
 

      
    }
}
