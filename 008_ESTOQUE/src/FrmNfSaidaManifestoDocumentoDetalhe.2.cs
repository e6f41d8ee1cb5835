/*
 * Manages the child lists of a manifest detail form and the form's save and delete buttons.
 * Unloading points, loading points, route states, CT-e keys and contracting parties are each read
 * by a query filtered on the manifest id, bound to their own grid and then given column settings.
 * Double-clicking a grid row copies that row's first cell into an id text box; that box's
 * TextChanged handler asks bll for the record and fills the editing controls, or empties the box
 * when nothing is found. Delete buttons read those id boxes, ask for confirmation, call bll and
 * reload the grid from the manifest id box. Grid selection, whole-manifest delete and save first
 * pass SituacaoNota, which blocks them when the status label reads "Autorizada" or "Cancelada".
 */
using BLL;
using FORMSPADRAO;
using POJOS;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmNfSaidaManifestoDocumentoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Fills the unloading grid for one manifest. The id is an int, so only its digits enter
        /// the SQL text; for IdManifesto 15 the filter reads "WHERE nf_saida_manifesto_documento_id
        /// = 15".
        /// </summary>
        private void CarregaDescarregamento(int IdManifesto)
        {
            // The INNER JOIN to cidade leaves out any unloading row whose cMunDescarga has no
            // matching cod_cidade. The record id is selected first because the double-click
            // handler reads Cells[0] as that id.
            var script = @"SELECT C.nf_saida_manifesto_documento_descarregamento_id 
                                 , C.cMunDescarga 
                                 , CI.nome_cidade 
                         FROM nf_saida_manifesto_documento_descarregamento C(NOLOCK) 
                  INNER JOIN cidade CI (NOLOCK)ON(CI.cod_cidade = C.cMunDescarga)
                        WHERE nf_saida_manifesto_documento_id = " + IdManifesto;

            // Binding replaces the previous source, so the grid shows only this manifest's rows;
            // column settings are applied after binding, which is why formataDescarregamento is
            // called next.
            gridManifestacaoDescarregamento.DataSource = UteisForms.getDataTable(script);

            formataDescarregamento();
        }

        /// <summary>
        /// Builds one setting per SELECT column, in the same order: record id, municipality code,
        /// city name. formataGrade1 receives them as a list, so adding, removing or reordering a
        /// column in the query needs the same change here.
        /// </summary>
        private void formataDescarregamento()
        {
            FormataColunaDataGrid colunDataGrid = null;
            List<FormataColunaDataGrid> colunasDataGrid = new List<FormataColunaDataGrid>();

            colunDataGrid = new FormataColunaDataGrid();
            colunDataGrid.NomeColuna = "Código";
            colunDataGrid.TamanhoColuna = "60";
            colunDataGrid.FormatoColuna = "";
            // Only the id setting gets "x" in InvisivelColuna; the other settings get "x" in
            // TravarColuna instead.
            colunDataGrid.InvisivelColuna = "x";
            colunDataGrid.TravarColuna = "";
            colunDataGrid.AlinharColuna = "";
            colunasDataGrid.Add(colunDataGrid);

            colunDataGrid = new FormataColunaDataGrid();
            colunDataGrid.NomeColuna = "Cód. IBGE";
            colunDataGrid.TamanhoColuna = "60";
            colunDataGrid.FormatoColuna = "";
            colunDataGrid.InvisivelColuna = "";
            colunDataGrid.TravarColuna = "x";
            colunDataGrid.AlinharColuna = "";
            colunasDataGrid.Add(colunDataGrid);

            colunDataGrid = new FormataColunaDataGrid();
            colunDataGrid.NomeColuna = "Município";
            colunDataGrid.TamanhoColuna = "300";
            colunDataGrid.FormatoColuna = "";
            colunDataGrid.InvisivelColuna = "";
            colunDataGrid.TravarColuna = "x";
            colunDataGrid.AlinharColuna = "";
            colunasDataGrid.Add(colunDataGrid);

            UteisForms.formataGrade1(this.gridManifestacaoDescarregamento, colunasDataGrid);

            colunasDataGrid.Clear();
        }


        /// <summary>
        /// Same pattern as CarregaDescarregamento, for loading points, with dhIniViagem as a fourth
        /// column; the INNER JOIN again leaves out rows whose cMunCarrega has no city.
        /// </summary>
        private void CarregaCarregamento(int IdManifesto)
        {
            var script = @"SELECT C.nf_saida_manifesto_documento_carregamento_id 
                                 , C.cMunCarrega 
                                 ,  CI.nome_cidade
                                 , C.dhIniViagem 
                         FROM nf_saida_manifesto_documento_carregamento C(NOLOCK) 
                   INNER JOIN cidade CI (NOLOCK)ON(CI.cod_cidade = C.cMunCarrega)
                        WHERE nf_saida_manifesto_documento_id = " + IdManifesto;


            gridManifestacaoCarregamento.DataSource = UteisForms.getDataTable(script);

            formataCarregamento();
        }

        /// <summary>
        /// Four settings matching the four SELECT columns: record id, municipality code, city name
        /// and the trip start value.
        /// </summary>
        private void formataCarregamento()
        {
            FormataColunaDataGrid colunDataGrid = null;
            List<FormataColunaDataGrid> colunasDataGrid = new List<FormataColunaDataGrid>();

            colunDataGrid = new FormataColunaDataGrid();
            colunDataGrid.NomeColuna = "Código";
            colunDataGrid.TamanhoColuna = "60";
            colunDataGrid.FormatoColuna = "";
            colunDataGrid.InvisivelColuna = "x";
            colunDataGrid.TravarColuna = "";
            colunDataGrid.AlinharColuna = "";
            colunasDataGrid.Add(colunDataGrid);

            colunDataGrid = new FormataColunaDataGrid();
            colunDataGrid.NomeColuna = "Cód. IBGE";
            colunDataGrid.TamanhoColuna = "60";
            colunDataGrid.FormatoColuna = "";
            colunDataGrid.InvisivelColuna = "";
            colunDataGrid.TravarColuna = "x";
            colunDataGrid.AlinharColuna = "";
            colunasDataGrid.Add(colunDataGrid);

            colunDataGrid = new FormataColunaDataGrid();
            colunDataGrid.NomeColuna = "Município";
            colunDataGrid.TamanhoColuna = "300";
            colunDataGrid.FormatoColuna = "";
            colunDataGrid.InvisivelColuna = "";
            colunDataGrid.TravarColuna = "x";
            colunDataGrid.AlinharColuna = "";
            colunasDataGrid.Add(colunDataGrid);

            colunDataGrid = new FormataColunaDataGrid();
            // "Data" lines up with dhIniViagem; FormatoColuna is left empty, so no format is set
            // for it here.
            colunDataGrid.NomeColuna = "Data";
            colunDataGrid.TamanhoColuna = "120";
            colunDataGrid.FormatoColuna = "";
            colunDataGrid.InvisivelColuna = "";
            colunDataGrid.TravarColuna = "x";
            colunDataGrid.AlinharColuna = "";
            colunasDataGrid.Add(colunDataGrid);

            UteisForms.formataGrade1(this.gridManifestacaoCarregamento, colunasDataGrid);

            colunasDataGrid.Clear();
        }

        /// <summary>
        /// Lists the route states (UFPer) of the manifest; there is no join, so every percurso row
        /// of that manifest is listed.
        /// </summary>
        private void CarregaPercurso(int IdManifesto)
        {
            var script = @"SELECT nf_saida_manifesto_documento_percurso_id 
                                 , UFPer 
                         FROM nf_saida_manifesto_documento_percurso (NOLOCK) 
                        WHERE nf_saida_manifesto_documento_id = " + IdManifesto;

            gridManifestacaoPercurso.DataSource = UteisForms.getDataTable(script);

            formataPercurso();
        }

        /// <summary>
        /// Two settings, the id then UF, matching the two SELECT columns.
        /// </summary>
        private void formataPercurso()
        {
            FormataColunaDataGrid colunDataGrid = null;
            List<FormataColunaDataGrid> colunasDataGrid = new List<FormataColunaDataGrid>();

            colunDataGrid = new FormataColunaDataGrid();
            colunDataGrid.NomeColuna = "Código";
            colunDataGrid.TamanhoColuna = "60";
            colunDataGrid.FormatoColuna = "";
            colunDataGrid.InvisivelColuna = "x";
            colunDataGrid.TravarColuna = "";
            colunDataGrid.AlinharColuna = "";
            colunasDataGrid.Add(colunDataGrid);

            colunDataGrid = new FormataColunaDataGrid();
            colunDataGrid.NomeColuna = "UF";
            colunDataGrid.TamanhoColuna = "60";
            colunDataGrid.FormatoColuna = "";
            colunDataGrid.InvisivelColuna = "";
            colunDataGrid.TravarColuna = "x";
            colunDataGrid.AlinharColuna = "";
            colunasDataGrid.Add(colunDataGrid);

            UteisForms.formataGrade1(this.gridManifestacaoPercurso, colunasDataGrid);

            colunasDataGrid.Clear();
        }

        /// <summary>
        /// Lists the CT-e keys linked to the manifest, with the record id first so Cells[0] in the
        /// double-click handler holds it.
        /// </summary>
        private void CarregaCTe(int IdManifesto)
        {
            var script = @"SELECT nf_saida_manifesto_documento_cte_id 
                                , chCTe 
                         FROM nf_saida_manifesto_documento_cte (NOLOCK) 
                        WHERE nf_saida_manifesto_documento_id = " + IdManifesto;

            gridManifestacaoCte.DataSource = UteisForms.getDataTable(script);

            formataConhecimentoCTe();
        }

        private void formataConhecimentoCTe()
        {
            FormataColunaDataGrid colunDataGrid = null;
            List<FormataColunaDataGrid> colunasDataGrid = new List<FormataColunaDataGrid>();

            colunDataGrid = new FormataColunaDataGrid();
            colunDataGrid.NomeColuna = "Código";
            colunDataGrid.TamanhoColuna = "60";
            colunDataGrid.FormatoColuna = "";
            colunDataGrid.InvisivelColuna = "x";
            colunDataGrid.TravarColuna = "";
            colunDataGrid.AlinharColuna = "";
            colunasDataGrid.Add(colunDataGrid);

            colunDataGrid = new FormataColunaDataGrid();
            colunDataGrid.NomeColuna = "Chave";
            // The key column gets width 500, against 60 for the code columns in these grids.
            colunDataGrid.TamanhoColuna = "500";
            colunDataGrid.FormatoColuna = "";
            colunDataGrid.InvisivelColuna = "";
            colunDataGrid.TravarColuna = "x";
            colunDataGrid.AlinharColuna = "";
            colunasDataGrid.Add(colunDataGrid);

            UteisForms.formataGrade1(this.gridManifestacaoCte, colunasDataGrid);

            colunasDataGrid.Clear();
        }

        /// <summary>
        /// Uses an interpolated string instead of concatenation; the int ends up in the SQL text
        /// the same way. Only contracting parties whose contratante_id matches a pessoa_id are
        /// listed, because of the INNER JOIN.
        /// </summary>
        private void CarregaContratantes(int IdManifesto)
        {
            var script = $@"SELECT a.nf_saida_manifesto_documento_contratante_id 
                                , b.nome_pessoa 
                         FROM nf_saida_manifesto_documento_contratante a (NOLOCK)
                   INNER JOIN pessoa b (NOLOCK) on a.contratante_id = b.pessoa_id
                        WHERE a.nf_saida_manifesto_documento_id = {IdManifesto}";

            gridManifestacaoContratantes.DataSource = UteisForms.getDataTable(script);

            formataConhecimentoContratante();
        }

        /// <summary>
        /// Two settings: the record id, then the contracting party name.
        /// </summary>
        private void formataConhecimentoContratante()
        {
            FormataColunaDataGrid colunDataGrid = null;
            List<FormataColunaDataGrid> colunasDataGrid = new List<FormataColunaDataGrid>();

            colunDataGrid = new FormataColunaDataGrid();
            colunDataGrid.NomeColuna = "Id";
            colunDataGrid.TamanhoColuna = "60";
            colunDataGrid.FormatoColuna = "";
            colunDataGrid.InvisivelColuna = "x";
            colunDataGrid.TravarColuna = "";
            colunDataGrid.AlinharColuna = "";
            colunasDataGrid.Add(colunDataGrid);

            colunDataGrid = new FormataColunaDataGrid();
            colunDataGrid.NomeColuna = "Nome do Contratante";
            colunDataGrid.TamanhoColuna = "500";
            colunDataGrid.FormatoColuna = "";
            colunDataGrid.InvisivelColuna = "";
            colunDataGrid.TravarColuna = "x";
            colunDataGrid.AlinharColuna = "";
            colunasDataGrid.Add(colunDataGrid);

            UteisForms.formataGrade1(this.gridManifestacaoContratantes, colunasDataGrid);

            colunasDataGrid.Clear();
        }

        /// <summary>
        /// Every grid double-click handler has this shape: status check, then copy the current
        /// row's first cell into an id box. That assignment raises the box's TextChanged, which
        /// runs LocalizarRegistroNfe and fills ctl_chCTe.
        /// </summary>
        private void gridManifestacaoCte_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!SituacaoNota())
            {
                return;
            }

            // With RowCount 0 nothing is bound or the manifest has no CT-e rows, and the copy is
            // skipped.
            if (gridManifestacaoCte.RowCount > 0)
            {
                ctl_nf_saida_manifesto_documento_cte_id.Text = gridManifestacaoCte.CurrentRow.Cells[0].Value.ToString();
                // Focus moves to the key box so the loaded value can be edited.
                ctl_chCTe.Focus();
            }
        }

        /// <summary>
        /// Returns false after a warning when the status label reads exactly "Autorizada" or
        /// "Cancelada"; any other text, empty included, returns true. The comparison is exact and
        /// case-sensitive, so a label differing only in case or spacing passes.
        /// </summary>
        private bool SituacaoNota()
        {
            if (lbl_status_sefaz.Text == "Autorizada")
            {
                MessageBox.Show("Nota Já Autorizada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (lbl_status_sefaz.Text == "Cancelada")
            {
                MessageBox.Show("Nota Já Cancelada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs on every change of the id text, whether typed or set by the grid handler.
        /// </summary>
        private void ctl_nf_saida_manifesto_documento_cte_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistroNfe();
        }

        /// <summary>
        /// Looks the CT-e record up through bll by the id text. On a match its key goes to
        /// ctl_chCTe; otherwise the id box is emptied, which raises TextChanged again and repeats
        /// the lookup with an empty code. Exceptions are shown in a message box instead of
        /// propagating.
        /// </summary>
        private void LocalizarRegistroNfe()
        {
            try
            {
                string tr_codigo = this.ctl_nf_saida_manifesto_documento_cte_id.Text;
                NfSaidaManifestoDocumentoCte wtr_nfe = null;
                wtr_nfe = bll.LocalizarRegistroCte(tr_codigo);

                if (wtr_nfe != null)
                {
                    // ctl_chCTe is only written on a match; when nothing is found it keeps its
                    // previous text.
                    this.ctl_chCTe.Text = wtr_nfe.chCTe;
                }
                else
                {
                    ctl_nf_saida_manifesto_documento_cte_id.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ctl_nf_saida_manifesto_documento_percurso_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistroPercurso();
        }

        /// <summary>
        /// Same lookup flow for a route record: a match fills clt_UFPer, no match empties the id
        /// box and re-triggers this method with empty text.
        /// </summary>
        private void LocalizarRegistroPercurso()
        {
            try
            {
                string tr_codigo = this.ctl_nf_saida_manifesto_documento_percurso_id.Text;
                NfSaidaManifestoDocumentoPercurso wtr_nfe = null;
                wtr_nfe = bll.LocalizarRegistroPercurso(tr_codigo);

                if (wtr_nfe != null)
                {
                    clt_UFPer.Text = wtr_nfe.UFPer;
                }
                else
                {
                    ctl_nf_saida_manifesto_documento_percurso_id.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ctl_nf_saida_manifesto_documento_carregamento_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistroCarregamento();
        }

        /// <summary>
        /// A match fills three controls from the loading record: municipality code, trip start and
        /// CEP.
        /// </summary>
        private void LocalizarRegistroCarregamento()
        {
            try
            {
                string tr_codigo = this.ctl_nf_saida_manifesto_documento_carregamento_id.Text;
                NfSaidaManifestoDocumentoCarregamento wtr_nfe = null;
                wtr_nfe = bll.LocalizarRegistroCarregamento(tr_codigo);

                if (wtr_nfe != null)
                {
                    ctl_cMunCarrega.Text = wtr_nfe.cMunCarrega;
                    // dhIniViagem is turned into text with ToString, so the shown format follows
                    // the current culture's date and time pattern.
                    ctl_dhIniViagem.Text = wtr_nfe.dhIniViagem.ToString();
                    ctl_cep_carregamento.Text = wtr_nfe.cep;

                }
                else
                {
                    ctl_nf_saida_manifesto_documento_carregamento_id.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Copies the route record id into its box; the TextChanged chain then fills clt_UFPer.
        /// </summary>
        private void gridManifestacaoPercurso_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!SituacaoNota())
            {
                return;
            }

            if (gridManifestacaoPercurso.RowCount > 0)
            {
                ctl_nf_saida_manifesto_documento_percurso_id.Text = gridManifestacaoPercurso.CurrentRow.Cells[0].Value.ToString();
                clt_UFPer.Focus();
            }
        }

        /// <summary>
        /// Copies the loading record id; the TextChanged chain fills municipality code, trip start
        /// and CEP.
        /// </summary>
        private void gridManifestacaoCarregamento_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!SituacaoNota())
            {
                return;
            }

            if (gridManifestacaoCarregamento.RowCount > 0)
            {
                ctl_nf_saida_manifesto_documento_carregamento_id.Text = gridManifestacaoCarregamento.CurrentRow.Cells[0].Value.ToString();
                ctl_cMunCarrega.Focus();
            }
        }

        private void ctl_nf_saida_manifesto_documento_descarregamento_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistroDescarregamento();
        }

        /// <summary>
        /// A match fills the unloading municipality code and CEP; no match empties the id box.
        /// </summary>
        private void LocalizarRegistroDescarregamento()
        {
            try
            {
                string tr_codigo = this.ctl_nf_saida_manifesto_documento_descarregamento_id.Text;
                NfSaidaManifestoDocumentoDescarregamento wtr_nfe = null;
                wtr_nfe = bll.LocalizarRegistroDescarregamento(tr_codigo);

                if (wtr_nfe != null)
                {
                    ctl_cMunDescarga.Text = wtr_nfe.cMunDescarga;
                    ctl_cep_descarregamento.Text = wtr_nfe.cep;
                }
                else
                {
                    ctl_nf_saida_manifesto_documento_descarregamento_id.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Copies the unloading record id; the TextChanged chain fills ctl_cMunDescarga and
        /// ctl_cep_descarregamento.
        /// </summary>
        private void gridManifestacaoDescarregamento_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!SituacaoNota())
            {
                return;
            }

            if (gridManifestacaoDescarregamento.RowCount > 0)
            {
                ctl_nf_saida_manifesto_documento_descarregamento_id.Text = gridManifestacaoDescarregamento.CurrentRow.Cells[0].Value.ToString();
                ctl_cMunDescarga.Focus();
            }
        }

        /// <summary>
        /// Copies the vehicle record id into its box, whose TextChanged runs
        /// LocalizarRegistroVeiculo.
        /// </summary>
        private void gridManifestacaoVeiculo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!SituacaoNota())
            {
                return;
            }

            if (gridManifestacaoVeiculo.RowCount > 0)
            {
                ctl_nf_saida_manifesto_documento_veiculo_id.Text = gridManifestacaoVeiculo.CurrentRow.Cells[0].Value.ToString();
                ctl_veiculo_id.Focus();
            }
        }

        /// <summary>
        /// Copies the driver record id into its box, whose TextChanged runs
        /// LocalizarRegistroMotorista.
        /// </summary>
        private void gridManifestacaoMotorista_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!SituacaoNota())
            {
                return;
            }

            if (gridManifestacaoMotorista.RowCount > 0)
            {
                ctl_nf_saida_manifesto_documento_motorista_id.Text = gridManifestacaoMotorista.CurrentRow.Cells[0].Value.ToString();
                ctl_motorista_id.Focus();
            }
        }

        private void ctl_nf_saida_manifesto_documento_veiculo_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistroVeiculo();
        }

        /// <summary>
        /// On a match shows veiculo_id and sets a control from tipo_veiculo: 0 checks ctl_reboque,
        /// 1 checks ctl_tracao. Any other value changes neither, and neither control is ever
        /// unchecked here.
        /// </summary>
        private void LocalizarRegistroVeiculo()
        {
            try
            {
                string tr_codigo = this.ctl_nf_saida_manifesto_documento_veiculo_id.Text;
                NfSaidaManifestoDocumentoVeiculo wtr_nfe = null;
                wtr_nfe = bll.LocalizarRegistroVeiculo(tr_codigo);

                if (wtr_nfe != null)
                {
                    ctl_veiculo_id.Text = wtr_nfe.veiculo_id.ToString();

                    if (wtr_nfe.tipo_veiculo == 0)
                    {
                        ctl_reboque.Checked = true;
                    }

                    if (wtr_nfe.tipo_veiculo == 1)
                    {
                        ctl_tracao.Checked = true;
                    }
                }
                else
                {
                    ctl_nf_saida_manifesto_documento_veiculo_id.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ctl_nf_saida_manifesto_documento_motorista_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistroMotorista();
        }

        /// <summary>
        /// A match shows motorista_id in ctl_motorista_id; no match empties the record id box.
        /// </summary>
        private void LocalizarRegistroMotorista()
        {
            try
            {
                string tr_codigo = this.ctl_nf_saida_manifesto_documento_motorista_id.Text;
                NfSaidaManifestoDocumentoMotorista wtr_nfe = null;
                wtr_nfe = bll.LocalizarRegistroMotorista(tr_codigo);

                if (wtr_nfe != null)
                {
                    ctl_motorista_id.Text = wtr_nfe.motorista_id.ToString();
                }
                else
                {
                    ctl_nf_saida_manifesto_documento_motorista_id.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Acts only when the driver record id box is non-empty; the status check happens when a
        /// grid row is double-clicked to fill that box.
        /// </summary>
        private void btnExcluirMotorista_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_manifesto_documento_motorista_id.Text != "")
            {
                excluirRegistroMotorista();
            }
        }

        /// <summary>
        /// After a Yes, builds an entity carrying only the record id and passes it with the form
        /// name to bll. Non-numeric id text makes Convert.ToInt32 throw, and the catch shows the
        /// message.
        /// </summary>
        private void excluirRegistroMotorista()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_nf_saida_manifesto_documento_motorista_id.Text + " ? ",
                                    "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    NfSaidaManifestoDocumentoMotorista wnfe = new NfSaidaManifestoDocumentoMotorista();
                    wnfe.nf_saida_manifesto_documento_motorista_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_motorista_id.Text);


                    if (bll.ExcluirRegistroMotorista(wnfe, this.Name))
                    {
                        // The reload reads the parent manifest id box, so that box must hold a
                        // number for the grid to refresh.
                        CarregaMotorista(Convert.ToInt32(ctl_nf_saida_manifesto_documento_id.Text));
                        ctl_motorista_id.Clear();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Acts only when the vehicle record id box is non-empty.
        /// </summary>
        private void btnExcluirVeiculo_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_manifesto_documento_veiculo_id.Text != "")
            {
                excluirRegistroVeiculo();
            }
        }

        /// <summary>
        /// Same flow as excluirRegistroMotorista for a vehicle record; on success the vehicle grid
        /// is reloaded and ctl_veiculo_id is cleared.
        /// </summary>
        private void excluirRegistroVeiculo()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_nf_saida_manifesto_documento_veiculo_id.Text + " ? ",
                                    "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    NfSaidaManifestoDocumentoVeiculo wnfe = new NfSaidaManifestoDocumentoVeiculo();
                    wnfe.nf_saida_manifesto_documento_veiculo_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_veiculo_id.Text);


                    if (bll.ExcluirRegistroVeiculo(wnfe, this.Name))
                    {
                        CarregaVeiculo(Convert.ToInt32(ctl_nf_saida_manifesto_documento_id.Text));
                        ctl_veiculo_id.Clear();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Deletes a loading point, keyed on the loading record id box.
        /// </summary>
        private void btnExcluirComplemento_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_manifesto_documento_carregamento_id.Text != "")
            {
                excluirRegistroCarregamento();
            }
        }

        /// <summary>
        /// On success reloads the loading grid and clears the municipality code and the id box;
        /// clearing the id box raises TextChanged and runs the lookup once more with empty text.
        /// </summary>
        private void excluirRegistroCarregamento()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_nf_saida_manifesto_documento_carregamento_id.Text + " ? ",
                                    "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    NfSaidaManifestoDocumentoCarregamento wnfe = new NfSaidaManifestoDocumentoCarregamento();
                    wnfe.nf_saida_manifesto_documento_carregamento_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_carregamento_id.Text);


                    if (bll.ExcluirRegistroCarrregamento(wnfe, this.Name))
                    {
                        CarregaCarregamento(Convert.ToInt32(ctl_nf_saida_manifesto_documento_id.Text));
                        ctl_cMunCarrega.Clear();
                        ctl_nf_saida_manifesto_documento_carregamento_id.Clear();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }


        /// <summary>
        /// Deletes a route state, keyed on the route record id box.
        /// </summary>
        private void btnExcluirPercurso_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_manifesto_documento_percurso_id.Text != "")
            {
                excluirRegistroPercurso();
            }
        }

        /// <summary>
        /// On success reloads the route grid and empties clt_UFPer; the route id box keeps its
        /// value.
        /// </summary>
        private void excluirRegistroPercurso()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_nf_saida_manifesto_documento_percurso_id.Text + " ? ",
                                    "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    NfSaidaManifestoDocumentoPercurso wnfe = new NfSaidaManifestoDocumentoPercurso();
                    wnfe.nf_saida_manifesto_documento_percurso_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_percurso_id.Text);


                    if (bll.ExcluirRegistroPercurso(wnfe, this.Name))
                    {
                        CarregaPercurso(Convert.ToInt32(ctl_nf_saida_manifesto_documento_id.Text));
                        clt_UFPer.Text = "";
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Deletes a CT-e link, keyed on the CT-e record id box.
        /// </summary>
        private void btnExcluirNotas_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_manifesto_documento_cte_id.Text != "")
            {
                excluirRegistroCte();
            }
        }

        /// <summary>
        /// On success reloads the CT-e grid and clears the key box; the id box keeps its value.
        /// </summary>
        private void excluirRegistroCte()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_nf_saida_manifesto_documento_cte_id.Text + " ? ",
                                    "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    NfSaidaManifestoDocumentoCte wnfe = new NfSaidaManifestoDocumentoCte();
                    wnfe.nf_saida_manifesto_documento_cte_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_cte_id.Text);


                    if (bll.ExcluirRegistroCte(wnfe, this.Name))
                    {
                        CarregaCTe(Convert.ToInt32(ctl_nf_saida_manifesto_documento_id.Text));
                        ctl_chCTe.Clear();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

        }

        /// <summary>
        /// The whole-manifest delete runs the status check itself before asking for confirmation.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (!SituacaoNota())
            {
                return;
            }

            if (ctl_nf_saida_manifesto_documento_id.Text != "")
            {
                excluirRegistro();

            }
        }

        /// <summary>
        /// Builds the entity from the manifest id, the nMDF text and ConfigRetaguarda.IdUsuario;
        /// either text being non-numeric makes Convert.ToInt32 throw, handled by the catch. The
        /// prompt uses the Warning icon, unlike the child deletes.
        /// </summary>
        private void excluirRegistro()
        {

            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_nf_saida_manifesto_documento_id.Text + " ? ",
                                    "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    NfSaidaManifestoDocumento reg = new NfSaidaManifestoDocumento();
                    reg.nf_saida_manifesto_documento_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_id.Text);
                    reg.nMDF = Convert.ToInt32(ctl_nMDF.Text);
                    reg.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;


                    if (bll.ExcluirRegistro(reg, this.Name))
                    {
                        // On success the text boxes are cleared and btnNovo_Click is called with
                        // null for both sender and args.
                        UteisForms.limparTextBoxes(this);
                        btnNovo_Click(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Save flow: status check, choose insert or update, SalvarRegistro, then write the
        /// manifest id back and report.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {

            if (!SituacaoNota())
            {
                return;
            }

            // 0 means insert and becomes 1 when the manifest id box already holds an id. Example:
            // empty box gives 0 and the "incluído" message; "15" gives 1 and the "alterado"
            // message.
            int operacao = 0;

            if (ctl_nf_saida_manifesto_documento_id.Text != "")
            {
                operacao = 1; //ALTERAÇÃO
            }

            // SalvarRegistro receives the operation and an empty string; nothing after this runs
            // when it returns false.
            if (SalvarRegistro(operacao, ""))
            {
                string id = "";

                // After an insert the box is still empty, so the id is taken from the IdManifesto
                // field instead.
                if (ctl_nf_saida_manifesto_documento_id.Text != "")
                {
                    id = ctl_nf_saida_manifesto_documento_id.Text;
                }
                else
                {
                    id = IdManifesto.ToString();
                }

                // Text boxes are cleared before the id is written back, so the id is the only
                // value restored.
                UteisForms.limparTextBoxes(this);

                // Setting "" first makes the next assignment always a change of text; Windows
                // Forms raises TextChanged only when the value differs, so a TextChanged handler
                // on this box fires even when it held the same id.
                ctl_nf_saida_manifesto_documento_id.Text = "";
                ctl_nf_saida_manifesto_documento_id.Text = id;

                // IdManifesto is reset to 0 after being read, so a later save sees 0 unless it is
                // set again.
                this.IdManifesto = 0;
                id = "";

                // operacao still holds the choice made before saving, so exactly one of the two
                // messages is shown.
                if (operacao == 1)
                {
                    MessageBox.Show("Manifesto de Documento Eletrônico alterado com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                if (operacao == 0)
                {
                    MessageBox.Show("Manifesto de Documento Eletrônico incluído com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
    }
}
