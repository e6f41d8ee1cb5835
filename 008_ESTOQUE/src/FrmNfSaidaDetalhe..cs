/*
 * Handles the transporter, referenced-document and payment grids of the outgoing-note detail form,
 * moving data between grid rows, edit boxes and the bll business object. A record is picked by the
 * id in Cells[0] of a grid row and saved or deleted through bll. After a change the grid is
 * reloaded for the note id in ctl_nf_saida_id and the boxes are cleared. The flags
 * AcaoNfSaidaTransportador and AcaoNfSaidaDocRef are shared between handlers; for documents "S"
 * leads to an insert and "N" to an edit of the selected row. Each delete, insert and update
 * handler first stops when lblSituacaoNota reads "Fechada", and grid formatting fills a shared
 * descriptor list that is cleared after every use.
 */
using System;
using System.Windows.Forms;
using FORMSPADRAO;
using UTEIS;
using POJOS;
using DB;
using System.Data.SqlClient;
using BLL;
using DAO;

namespace ESTOQUE
{
    public partial class FrmNfSaidaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Builds the twelve column descriptors for gridTransportador and hands them to
        /// UteisForms.formataGrade1. Six columns are hidden: Código, Id Nf. Saída, Id.
        /// Transportadora, Volume, Qtde. Volume and Esp. The other six are shown: Transportadora,
        /// the two weights, Placa, Uf. Placa and Marca.
        /// </summary>
        private void formataGridNfSaidaTransportador()
        {
            // formatar o grid 1 //
            formataColunaDataGrid = new FormataColunaDataGrid();
            // The first descriptor, Código, is flagged invisible, while the handlers below still
            // read the record key from Cells[0] of the selected row.
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "x";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasNfTransportador.Add(formataColunaDataGrid);

            // Each column gets a fresh FormataColunaDataGrid because the list stores references;
            // reusing one instance would leave every entry pointing at the last column's settings.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Nf. Saída";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "x";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "x";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = "x"; // [ C,E,D ]
            al_colunasNfTransportador.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Transportadora";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "x";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "x";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasNfTransportador.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Transportadora";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "x";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasNfTransportador.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Peso Líquido";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "x";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasNfTransportador.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Peso Bruto";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "x";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasNfTransportador.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Placa";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "x";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasNfTransportador.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Uf. Placa";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "x";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasNfTransportador.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Volume";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "x";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasNfTransportador.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde. Volume";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "x";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "x";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = "x"; // [ C,E,D ]
            al_colunasNfTransportador.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Esp.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "x";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "x";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasNfTransportador.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Marca";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "x";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasNfTransportador.Add(formataColunaDataGrid);

            // al_colunasNfTransportador is a shared field and must hold the full set of
            // descriptors when this call runs.
            UteisForms.formataGrade1(gridTransportador, al_colunasNfTransportador);
            // Clearing afterwards leaves the shared list empty, so a later call starts from zero
            // instead of appending a second set of twelve descriptors to the first.
            al_colunasNfTransportador.Clear();
        }

        /// <summary>
        /// Loads the transporter record of the double-clicked row into the edit boxes. The id is
        /// kept in IdNfSaidaTransportador, which excluirNfSaidaTransportador later shows in its
        /// confirmation text.
        /// </summary>
        private void gridTransportador_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // If the grid has no current row, CurrentRow is null and the resulting exception
                // is handled by the catch below, as is a Cells[0] value that is not an integer.
                IdNfSaidaTransportador = int.Parse(this.gridTransportador.CurrentRow.Cells[0].Value.ToString());
                // "N" is stored as the action flag while a row is loaded;
                // excluirNfSaidaTransportador sets it back to "S".
                AcaoNfSaidaTransportador = "N";
                NfSaidaTransportador obj_NfSaidaTransportador = null;
                // The business layer receives the id as a string.
                obj_NfSaidaTransportador = bll.LocalizarRegistroTransportador(IdNfSaidaTransportador.ToString());

                // When the lookup returns null the boxes keep whatever they held before, and no
                // message is shown.
                if (obj_NfSaidaTransportador != null)
                {
                    txtCodTransportador.Text = obj_NfSaidaTransportador.transportador_id.ToString();
                    txtLiquido.Text = obj_NfSaidaTransportador.peso_liquido.ToString();
                    txtBruto.Text = obj_NfSaidaTransportador.peso_bruto.ToString();
                    txtPlaca.Text = obj_NfSaidaTransportador.placa;
                    txtUfPlaca.Text = obj_NfSaidaTransportador.uf_placa;
                    txtQtdeVol.Text = obj_NfSaidaTransportador.qvol.ToString();
                    txtEsp.Text = obj_NfSaidaTransportador.esp;
                    txtMarca.Text = obj_NfSaidaTransportador.marca;
                }
            }
            catch (Exception erro)
            {
                // The error is written to the log with the form and method names before the
                // message box is shown.
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "gridTransportador_CellDoubleClick", erro.Message);
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Delegates straight to excluirNfSaidaTransportador.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            excluirNfSaidaTransportador();
        }

        /// <summary>
        /// Deletes the transporter row selected in gridTransportador after the closed-note check
        /// and a Yes/No confirmation. It then reloads the grid for the note in ctl_nf_saida_id and
        /// clears the input boxes.
        /// </summary>
        private void excluirNfSaidaTransportador()
        {
            // A note whose status label reads "Fechada" cannot be changed, so the method returns
            // before asking anything and leaves the action flag untouched.
            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The question shows the IdNfSaidaTransportador field, which is the id stored by the
            // last double-click or by the last reset of that field.
            if (MessageBox.Show("Confirma a exclusão do Registro " + IdNfSaidaTransportador.ToString() + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // The id actually deleted is read again from the current grid row into a local
                    // of the same name, which hides the field for the rest of the try block.
                    int IdNfSaidaTransportador = int.Parse(this.gridTransportador.CurrentRow.Cells[0].Value.ToString());

                    var obj = new NfSaidaTransportador()
                    {
                        nf_saida_transportador_id = IdNfSaidaTransportador,
                    };

                    // The reload and the clearing happen only when the business layer reports
                    // true; a false result leaves the screen as it was.
                    if (bll.ExcluirRegistroTransportador(obj, base.Name) == true)
                    {
                        // ctl_nf_saida_id must hold an integer here; if it does not, int.Parse
                        // throws and the catch below logs the error.
                        carregaDadosNfSaidaTransportador(int.Parse(this.ctl_nf_saida_id.Text));
                        limpaNfSaidaTransportador();
                    }
                }
                catch (Exception erro)
                {
                    UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "excluirNfSaidaTransportador", erro.Message);
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // Runs on every path past the closed-note check, including a No answer or a failed
            // delete, so the flag always ends at "S".
            AcaoNfSaidaTransportador = "S";
        }

        /// <summary>
        /// Saves the referenced-document fields as a new or edited record, then refreshes
        /// gridDocRef. Two guards come first: a closed note, and a form that has no outgoing note
        /// id yet.
        /// </summary>
        private void btnInserirDocRef_Click(object sender, EventArgs e)
        {
            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Without a note id there is nothing to attach the document to, and the int.Parse
            // calls in salvaDocRef and carregaDadosDocRef would fail on the empty string.
            if (ctl_nf_saida_id.Text == "")
            {
                MessageBox.Show("Necessário existir um Nf. Saída!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // salvaDocRef returns false on a No answer, a failed check or a failed save. In each
            // of these cases the fields stay filled so the user can correct them.
            if (salvaDocRef() == true)
            {
                // After a successful save the next save is an insert again, whatever the previous
                // action was.
                AcaoNfSaidaDocRef = "S";
                IdNfSaidaTransportador = 0;
                carregaDadosDocRef(int.Parse(this.ctl_nf_saida_id.Text));
                limpaDocRef();
            }
        }

        /// <summary>
        /// Empties the seven referenced-document text boxes and returns the action flag to "S". The
        /// model combo, UF and IE boxes are not touched.
        /// </summary>
        private void limpaDocRef()
        {
            txtChaveNfeDocRef.Clear();
            txtCnpjDocRef.Clear();
            txtNumNotaDocRef.Clear();
            txtSerieDocRef.Clear();
            txtAAMMDocRef.Clear();
            txtEcfDocRef.Clear();
            txtCooDocRef.Clear();
            AcaoNfSaidaDocRef = "S";
        }

        /// <summary>
        /// Clears the same seven boxes as limpaDocRef but leaves AcaoNfSaidaDocRef unchanged.
        /// </summary>
        private void PreecheDocRef()
        {
            txtChaveNfeDocRef.Clear();
            txtCnpjDocRef.Clear();
            txtNumNotaDocRef.Clear();
            txtSerieDocRef.Clear();
            txtAAMMDocRef.Clear();
            txtEcfDocRef.Clear();
            txtCooDocRef.Clear();
        }

        /// <summary>
        /// Asks for confirmation, checks the fields that the chosen model requires, and fills a
        /// NfSaidaDocumentosReferenciados object. It passes that object to bll.SalvarRegistroDocRef
        /// with the action "incluir" or "alterar". It returns false on a No answer, a failed check
        /// or an exception from the save; otherwise it returns the business layer's result.
        /// </summary>
        private bool salvaDocRef()
        {
            bool retorno = false;
            string acao = null;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // An empty note number is saved as 0. A number above int.MaxValue (2147483647)
                // makes int.Parse throw, and this parse runs outside the try block.
                int Nnota = 0;
                if (txtNumNotaDocRef.Text != "")
                    Nnota = int.Parse(txtNumNotaDocRef.Text);

                // pega os caracteres do combobox
                string Serie = txtModDocRef.Text.Substring(0, 2);

                // Nota Fisca Mod 01
                if (Serie == "01")
                {
                    // Model "01" requires a note number. For example, Serie "01" with an empty box
                    // stops here. The Substring(0, 2) above needs at least two characters in the
                    // combo text and, like the parse, runs before the try.
                    if (txtNumNotaDocRef.Text == "")
                    {
                        MessageBox.Show("Informe o Nº da Nota Fiscal!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }

                // Chave NF-e
                if (Serie == "55")
                {
                    // For model "55" the NF-e key is required and must be exactly 44 characters,
                    // so a 43-character key is rejected by the second check. Models other than
                    // "01" and "55" reach the save without any field check.
                    if (txtChaveNfeDocRef.Text == "")
                    {
                        MessageBox.Show("Informe a chave NF-e!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    if (txtChaveNfeDocRef.Text.Length != 44)
                    {
                        MessageBox.Show("A chave NF-e tem que ter 44 caracteres!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }

                // instanciando o objeto para gravar
                var objDocRef = new NfSaidaDocumentosReferenciados();

                // pegando a ação a ser executada
                if (AcaoNfSaidaDocRef == "S")
                {
                    // An insert leaves the record id unset on the object.
                    acao = "incluir";
                }
                else if (AcaoNfSaidaDocRef == "N")
                {
                    // pegando o id
                    acao = "alterar";
                    // For an edit, the id comes from Cells[0] of the row currently selected in
                    // gridDocRef, so that row must be the one whose values are in the boxes. When
                    // the flag is neither "S" nor "N", acao stays null and is passed on as null.
                    objDocRef.nf_saida_documentos_referenciados_id = int.Parse(gridDocRef.CurrentRow.Cells[0].Value.ToString());
                }
                objDocRef.nf_saida_id = int.Parse(ctl_nf_saida_id.Text);
                // nREF is always written as an empty string, and mod repeats the two-character
                // prefix already checked as Serie.
                objDocRef.nREF = "";
                objDocRef.mod = txtModDocRef.Text.Substring(0, 2);
                objDocRef.nECF = txtEcfDocRef.Text;
                objDocRef.nCOO = txtCooDocRef.Text;
                objDocRef.refNFe = txtChaveNfeDocRef.Text;
                objDocRef.AAMM = txtAAMMDocRef.Text;
                objDocRef.CNPJ = txtCnpjDocRef.Text;
                objDocRef.serie = txtSerieDocRef.Text;
                objDocRef.nNF = Nnota;
                objDocRef.UF = txtUfDocRef.Text;
                objDocRef.ie = txtIEDocRef.Text;

                try
                {
                    // The form itself is passed along with the object. An exception here is logged
                    // and shown, and retorno stays false.
                    retorno = bll.SalvarRegistroDocRef(objDocRef, acao, this, base.Name);
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "salvaDocRef", ex.Message);
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Swallows every key that Char.IsDigit rejects, control keys such as Backspace included,
        /// so only digits can be typed into the note number box.
        /// </summary>
        private void txtNumNotaDocRef_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same digit-only rule to the series box.
        /// </summary>
        private void txtSerieDocRef_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Binds the referenced documents of the given note to gridDocRef and then formats the
        /// grid. Formatting runs after the DataSource assignment, so it sees the columns this
        /// binding produced. If the business call throws, the previous data source stays in place
        /// and the error is logged and shown.
        /// </summary>
        private void carregaDadosDocRef(int IdNfSaida)
        {
            try
            {
                this.gridDocRef.DataSource = bll.CarregaDadosDocRef(IdNfSaida);
                this.formataGridDocRef();
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "carregaDadosDocRef", erro.Message);
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Uses the same descriptor pattern as the transporter grid for the thirteen columns of
        /// gridDocRef, where only Código and Id Nf. Saída are hidden. btnAtualizarDocRef_Click
        /// reads these columns by position, from Cells[2] (N. Ref) to Cells[10] (Nº Nota), in the
        /// order listed here.
        /// </summary>
        private void formataGridDocRef()
        {
            // formatar o grid 1 //
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "x";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasDocRef.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Nf. Saída";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "x";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "x";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = "x"; // [ C,E,D ]
            al_colunasDocRef.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "N. Ref";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasDocRef.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Modelo";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "x";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasDocRef.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº ECF";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasDocRef.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº COO";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasDocRef.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "refNFe";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasDocRef.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "AAMM";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasDocRef.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CNPJ";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasDocRef.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "serie";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = "x"; // [ C,E,D ]
            al_colunasDocRef.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Nota";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasDocRef.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "UF";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasDocRef.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ie";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";  // 'N'-Numeria centralizada ,'N2'-Numérica right , 'C'-Centralizado , 'DT'-Data, 'HR'-Hora
            formataColunaDataGrid.InvisivelColuna = "";        // 'x'-Invisivel
            formataColunaDataGrid.TravarColuna = "";   // 'x'-Travar
            formataColunaDataGrid.AlinharColuna = ""; // [ C,E,D ]
            al_colunasDocRef.Add(formataColunaDataGrid);

            // The descriptor list is shared, so it must be complete before this call.
            UteisForms.formataGrade1(gridDocRef, al_colunasDocRef);
            // Clearing keeps the next format call from appending to the thirteen descriptors
            // already used.
            al_colunasDocRef.Clear();
        }

        /// <summary>
        /// Deletes the referenced document selected in gridDocRef after the closed-note check and a
        /// confirmation, then reloads the grid and clears the boxes. With an empty grid nothing
        /// happens and no message is shown.
        /// </summary>
        private void btnExcluirDocRef_Click(object sender, EventArgs e)
        {
            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (this.gridDocRef.RowCount > 0)
            {
                // The id is read before the confirmation so it can appear in the question; this
                // parse runs outside the try block.
                int IdNfDocRef = int.Parse(this.gridDocRef.CurrentRow.Cells[0].Value.ToString());

                if (MessageBox.Show("Confirma a exclusão do Registro " + IdNfDocRef.ToString() + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        var obj = new NfSaidaDocumentosReferenciados()
                        {
                            nf_saida_documentos_referenciados_id = IdNfDocRef
                        };

                        // The reload and the clearing happen only when the business layer returns
                        // true.
                        if (bll.ExcluirRegistroDocRef(obj, base.Name) == true)
                        {
                            carregaDadosDocRef(int.Parse(this.ctl_nf_saida_id.Text));
                            // limpaDocRef also resets the action to "S", so the next save is an
                            // insert rather than an edit of the deleted id.
                            limpaDocRef();
                        }
                    }
                    catch (Exception erro)
                    {
                        UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "btnExcluirDocRef_Click", erro.Message);
                        MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the referenced document of the current gridDocRef row directly through the DAO, on
        /// a connection it opens itself. It then copies the record's fields into the edit boxes.
        /// </summary>
        private void LocalizaDocumentosReferenciados()
        {
            try
            {
                int IdSaidaDocumentosReferenciados = int.Parse(this.gridDocRef.CurrentRow.Cells[0].Value.ToString());
                NfSaidaDocumentosReferenciados NSDR = null;

                var objCon = new ConexaoSql();
                // The using block disposes the SqlConnection returned by Open(); objCon.Close() is
                // then called on the wrapper as well.
                using (SqlConnection con = objCon.Open())
                {
                    NSDR = new NfSaidaDocumentosReferenciadosDAO(con).LocalizarRegistroUnico(IdSaidaDocumentosReferenciados);
                }
                objCon.Close();


                // A null result leaves every box unchanged.
                if (NSDR != null)
                {
                    txtChaveNfeDocRef.Text = NSDR.refNFe;
                    txtCnpjDocRef.Text = NSDR.CNPJ;
                    txtNumNotaDocRef.Text = NSDR.nNF.ToString();
                    txtSerieDocRef.Text = NSDR.serie;
                    txtAAMMDocRef.Text = NSDR.AAMM;
                    txtIEDocRef.Text = NSDR.ie;
                    txtUfDocRef.Text = NSDR.UF;

                    // Maps the stored model code to a combo position: "01" to 0, "04" to 1, "55"
                    // or "65" to 2, and "59" to 3. Any other code keeps the current selection; for
                    // example, a record with mod "02" leaves whatever model was selected before.
                    if (NSDR.mod == "01")
                    {
                        txtModDocRef.SelectedIndex = 0;
                    }
                    else if (NSDR.mod == "04")
                    {
                        txtModDocRef.SelectedIndex = 1;
                    }
                    else if (NSDR.mod == "55" || NSDR.mod == "65")
                    {
                        txtModDocRef.SelectedIndex = 2;
                    }
                    else if (NSDR.mod == "59")
                    {
                        txtModDocRef.SelectedIndex = 3;
                    }
                }
            }
            catch (Exception erro)
            {
                // Unlike the other handlers, this one only shows the error and does not write it
                // to the error log.
                MessageBox.Show(" Erro :: " + erro.Message);
            }

        }

        /// <summary>
        /// After the closed-note check and a confirmation, sends every row of gridDocRef back to
        /// the business layer as an update, using the values currently in the grid cells. It then
        /// reloads the grid.
        /// </summary>
        private void btnAtualizarDocRef_Click(object sender, EventArgs e)
        {
            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            DialogResult result = MessageBox.Show("Deseja atualizar os documentos referenciados? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                // identificando a quantidade de linhas existente no grid
                if (this.gridDocRef.RowCount > 0)
                {
                    // percorrendo as linhas do grid
                    for (int i = 0; i < gridDocRef.Rows.Count; i++)
                    {
                        // chamando a rotina que preenche as variaveis com os dados informados e envia para o banco.
                        atualizarDocRef(int.Parse(this.gridDocRef.Rows[i].Cells[0].Value.ToString()), this.gridDocRef.Rows[i].Cells[2].Value.ToString(), this.gridDocRef.Rows[i].Cells[3].Value.ToString(), this.gridDocRef.Rows[i].Cells[4].Value.ToString(),
                                                                                                    this.gridDocRef.Rows[i].Cells[5].Value.ToString(), this.gridDocRef.Rows[i].Cells[6].Value.ToString(), this.gridDocRef.Rows[i].Cells[7].Value.ToString(),
                                                                                                    this.gridDocRef.Rows[i].Cells[8].Value.ToString(), this.gridDocRef.Rows[i].Cells[9].Value.ToString(), int.Parse(this.gridDocRef.Rows[i].Cells[10].Value.ToString()));
                    }
                }

                // The reload and the success message come after the loop whether or not single
                // rows failed, because atualizarDocRef catches and reports its own errors.
                carregaDadosDocRef(int.Parse(this.ctl_nf_saida_id.Text));
                MessageBox.Show("Documentos Referenciados atualizadas com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds an update object from one grid row's values plus the note id in ctl_nf_saida_id,
        /// and passes it to bll.AtualizarRegistroDocRef. As in salvaDocRef, nREF is written as an
        /// empty string.
        /// </summary>
        private void atualizarDocRef(int IdNfSaidaDocumentosReferenciados, string Nref, string Mod, string Necf, string nCoo, string RefNfe, string AAMM, string CNPJ, string Serie, int NumeroNota)
        {
            var objNfDocRef = new NfSaidaDocumentosReferenciados();
            // ctl_nf_saida_id is parsed again for every row; it must hold an integer, and this
            // parse runs outside the try block.
            objNfDocRef.nf_saida_id = int.Parse(this.ctl_nf_saida_id.Text);
            objNfDocRef.nf_saida_documentos_referenciados_id = IdNfSaidaDocumentosReferenciados;
            objNfDocRef.nREF = "";
            objNfDocRef.mod = Mod;
            objNfDocRef.nECF = Necf;
            objNfDocRef.nCOO = nCoo;
            objNfDocRef.refNFe = RefNfe;
            objNfDocRef.AAMM = AAMM;
            objNfDocRef.CNPJ = CNPJ;
            objNfDocRef.serie = Serie;
            objNfDocRef.nNF = NumeroNota;

            try
            {
                // Each call handles its own exception, so one failing row does not stop the loop
                // in btnAtualizarDocRef_Click from updating the following rows.
                bll.AtualizarRegistroDocRef(objNfDocRef, base.Name);
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "atualizarDocRef", erro.Message);
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void txtValorPago_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sums Cells[3] into TReceber and Cells[7] into TPago over all rows of gridSaidaPagamento
        /// and returns TReceber minus TPago. Example: rows 100/60 and 50/50 give 150 − 110 = 40. An
        /// empty grid returns 0, and Convert.ToDecimal turns a null cell into 0.
        /// </summary>
        private decimal TotalSaidaPagamento()
        {
            decimal Troco;
            Troco = 0;
            decimal TReceber;
            TReceber = 0;
            decimal TPago;
            TPago = 0;
            if (gridSaidaPagamento.Rows.Count > 0)
            {
                //Valor a Receber//
                for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; i++)
                {
                    TReceber = TReceber + Convert.ToDecimal(gridSaidaPagamento.Rows[i].Cells[3].Value);
                    TPago = TPago + Convert.ToDecimal(gridSaidaPagamento.Rows[i].Cells[7].Value);
                }
                // The result is positive while the Cells[7] total is below the Cells[3] total, and
                // negative once it exceeds it.
                Troco = TReceber - TPago;
            }
            return Troco;
        }

        /// <summary>
        /// Resets the payment inputs by setting the payment combo's SelectedValue to -1 and the
        /// paid value to "0".
        /// </summary>
        private void limpaDados()
        {
            txtFormaPagamento.SelectedValue = -1;
            txtValorPago.Text = "0";
        }

        /// <summary>
        /// Decides whether a payment with method IdFormaPagamento and destination Destino may be
        /// added. Only destinations "4" and "2" are checked. For these, the method must not already
        /// be in the grid (Cells[1]), and no row may already use that destination (Cells[5]). Any
        /// other destination returns true without a check.
        /// </summary>
        private bool ValidaSaidaPagamento(int IdFormaPagamento, string Destino)
        {
            if (gridSaidaPagamento.RowCount > 0)
            {
                for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; i++)
                {
                    int fpag = Convert.ToInt32(gridSaidaPagamento.Rows[i].Cells[1].Value.ToString());
                    string destino = gridSaidaPagamento.Rows[i].Cells[5].Value.ToString();
                    string recebido = gridSaidaPagamento.Rows[i].Cells[6].Value.ToString();

                    // Example: the grid holds method 3 with destination "2". Adding method 5 with
                    // destination "2" fails the destination test, adding method 3 with destination
                    // "4" fails the method test, and adding method 3 with destination "1" is
                    // allowed.
                    if (Destino == "4") //cheque recebidos
                    {
                        if (fpag == IdFormaPagamento)
                        {
                            MessageBox.Show("Forma pagamento já exite.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            // The first conflict found ends the scan with its message, so later
                            // rows are not examined.
                            return false;
                        }
                        if (destino == "4")
                        {
                            MessageBox.Show("Forma pagamento Cheques Recebidos só pode haver uma.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }

                    if (Destino == "2") // contas a receber
                    {
                        if (fpag == IdFormaPagamento)
                        {
                            MessageBox.Show("Forma pagamento já exite.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        if (destino == "2")
                        {
                            MessageBox.Show("Forma pagamento Contas a Receber só pode haver uma.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }
            }
            // An empty grid reaches this line directly, so any first payment is accepted.
            return true;
        }
    }
}
