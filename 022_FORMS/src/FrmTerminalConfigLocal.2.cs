/*
 * Handles the certificate, logo and terminal-id inputs of the local terminal configuration form.
 * Certificates installed on the machine are read through ACBrNFe, copied into Certificado objects,
 * bound to gridCertificados and formatted. Double-clicking a row copies a value into txtCertNumero
 * and hides the grid again. A PFX file can instead be chosen by path, or read whole and kept as
 * Base64 text in txtDadosPFX, which can be checked against the password in txtCertPassword. Logo
 * paths come from a shared file dialog helper.
 */
using ACBrLib.Core.NFe;
using BLL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using ACBrLib.Core;
using POJOS;
using DAO;
using UTEIS;
using FORMS;
using FORMSPADRAO;
using System.Security.Cryptography.X509Certificates;

namespace FORMS
{
    public partial class FrmTerminalConfigLocal : Form
    {

        /// <summary>
        /// Filters typing so only digits, commas and backspace (char 8) reach the box. Setting
        /// Handled to true discards any other key, so 'a' or '.' is dropped while '1,2' is
        /// accepted.
        /// </summary>
        private void ctl_terminal_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!char.IsDigit(e.KeyChar)) && e.KeyChar != (char)(','))
            {
                //Para que os caracteres que você não quer que apareça na TextBox.
                if (e.KeyChar != (char)8) //BackSpace.
                {
                    e.Handled = true;
                }
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Closed, not disposed: under Mono a disposed modal window leaves its owner disabled.
            Close();
        }

        private void btnObterCertificados_Click(object sender, EventArgs e)
        {
            try
            {
                ArrayList listaRetorno = new ArrayList();
                // Queries the certificates visible to the ACBr library. An empty array leads to
                // the configuration hint below rather than to an empty grid.
                ACBrLib.Core.DFe.InfoCertificado[] certificados = ACBrNFe.ObterCertificados();
                if (certificados.Length > 0)
                {
                    // The grid is shown only once there is something to list, and it is hidden
                    // again after a row is picked.
                    gridCertificados.Visible = true;
                    foreach (ACBrLib.Core.DFe.InfoCertificado itemCertificado in certificados)
                    {
                        Certificado cert = new Certificado();

                        cert.Certificadora = itemCertificado.Certificadora;
                        cert.CNPJ = itemCertificado.CNPJ;
                        cert.NumeroSerie = itemCertificado.NumeroSerie;
                        cert.RazaoSocial = itemCertificado.RazaoSocial;
                        // Vencimento is stored as text produced by ToString with the current
                        // culture.
                        cert.Vencimento = itemCertificado.Vencimento.ToString();
                        listaRetorno.Add(cert);
                    }
                    CarregaCertificados(listaRetorno);


                }
                else
                {
                    // Shown when no certificate is returned. It names the library settings to save
                    // before coming back to this screen.
                    MessageBox.Show("Erro: Não foi possível carregar Lista de Certificados !\n" +
                                    "Configure os parâmetros para: \n" +
                                    "CripLib=cryWinCrypt\n" +
                                    "HTTPLib=httpWinHttp\n" +
                                    "XMLSignLib=xsLibXml2.\n" +
                                    "salve as configurações e depois retorne a esta tela.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch (Exception ex)
            {
                // Any exception from the library call or the copy loop ends here, with the
                // exception message placed before the same hint.
                MessageBox.Show("Erro:" + ex.Message + "\n" +
                                "Não foi possível carregar Lista de Certificados !\n" +
                                "Configure os parâmetros para: \n" +
                                "CripLib=cryWinCrypt\n" +
                                "HTTPLib=httpWinHttp\n" +
                                "XMLSignLib=xsLibXml2.\n" +
                                "salve as configurações e depois retorne a esta tela.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        private void CarregaCertificados(ArrayList lista)
        {
            // Clearing the source first drops the previous binding, so the new list is bound from
            // scratch. Formatting runs afterwards because the columns it targets exist only once
            // binding has generated them.
            gridCertificados.DataSource = null;
            gridCertificados.DataSource = lista;
            formatGridCertificados();
        }

        private void formatGridCertificados()
        {
            UTEIS.FormataColunaDataGrid columns = null;
            List<UTEIS.FormataColunaDataGrid> listaColunas = new List<UTEIS.FormataColunaDataGrid>();

            // Each column is described by a name and string settings, with width as text and flags
            // as "x" or empty. UteisForms.formataGrade1 applies the whole list to the grid at the
            // end.
            columns = new FormataColunaDataGrid();
            columns.NomeColuna = "CNPJ";
            columns.TamanhoColuna = "120";
            columns.FormatoColuna = "";
            columns.InvisivelColuna = "x";
            columns.TravarColuna = "x";
            columns.AlinharColuna = "";
            listaColunas.Add(columns);

            columns = new FormataColunaDataGrid();
            columns.NomeColuna = "Certificadora";
            columns.TamanhoColuna = "200";
            columns.FormatoColuna = "";
            columns.InvisivelColuna = "x";
            columns.TravarColuna = "x";
            columns.AlinharColuna = "";
            listaColunas.Add(columns);

            columns = new FormataColunaDataGrid();
            columns.NomeColuna = "NumereSerie";
            columns.TamanhoColuna = "120";
            columns.FormatoColuna = "";
            columns.InvisivelColuna = "";
            columns.TravarColuna = "x";
            columns.AlinharColuna = "";
            listaColunas.Add(columns);

            columns = new FormataColunaDataGrid();
            columns.NomeColuna = "RazaoSocial";
            columns.TamanhoColuna = "300";
            columns.FormatoColuna = "";
            columns.InvisivelColuna = "";
            columns.TravarColuna = "x";
            columns.AlinharColuna = "";
            listaColunas.Add(columns);

            columns = new FormataColunaDataGrid();
            columns.NomeColuna = "Vencimento";
            columns.TamanhoColuna = "180";
            columns.FormatoColuna = "d";
            columns.InvisivelColuna = "";
            columns.TravarColuna = "x";
            columns.AlinharColuna = "X";
            listaColunas.Add(columns);

            UteisForms.formataGrade1(gridCertificados, listaColunas);
        }

        private void button10_Click(object sender, EventArgs e)
        {//logomarca da nfe

            // Only the chosen path is stored in the text box, not the image itself. The same
            // pattern is used for the MDF-e and CT-e logos below.
            txtLogomarca_nfe.Text = Helpers.OpenFile("Image files (*.bmp, *.jpeg, *.png) | *.bmp; *.jpeg; *.png", "Abrir", true);
        }

        private void button5_Click(object sender, EventArgs e)
        {//logomarca da mdfe

            txtLogomarca_mdfe.Text = Helpers.OpenFile("Image files (*.bmp, *.jpeg, *.png) | *.bmp; *.jpeg; *.png", "Abrir", true);
        }

        private void btnLogomarca_Click(object sender, EventArgs e)
        {//logomarca da cte

            txtLogomarca_cte.Text = Helpers.OpenFile("Image files (*.bmp, *.jpeg, *.png) | *.bmp; *.jpeg; *.png", "Abrir", true);
        }

        private void BtnDirLogo_Click(object sender, EventArgs e)
        {
        }

        private void BtnDirRetorno_Click(object sender, EventArgs e)
        {

        }

        private void BtnDirRemessa_Click(object sender, EventArgs e)
        {

        }

        private void gridCertificados_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Copies the third cell of the current row into the certificate number box. Which
            // property that cell holds depends on the column order generated from the bound
            // Certificado objects.
            txtCertNumero.Text = gridCertificados.CurrentRow.Cells[2].Value.ToString();
            gridCertificados.Visible = false;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            txtCertPath.Text = Helpers.OpenFile("Arquivos PFX (*.pfx)|*.pfx|Todos os Arquivos (*.*)|*.*", "Abrir", true);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // When Base64 PFX data is already present, it is decoded and opened with the typed
            // password so its serial number can be confirmed. Malformed Base64 or a wrong password
            // makes these calls throw.
            if (!string.IsNullOrEmpty(txtDadosPFX.Text))
            {
                X509Certificate2 c = new X509Certificate2(Convert.FromBase64String(txtDadosPFX.Text), txtCertPassword.Text);
                MessageBox.Show(c.SerialNumber);
            }

            // The dialog opens whether or not the check above ran.
            var pfxPath = Helpers.OpenFile("Arquivos PFX (*.pfx)|*.pfx|Todos os Arquivos (*.*)|*.*", "Abrir", true);

            // Any path that is not an existing file ends the handler here, leaving the stored
            // Base64 text as it was.
            if (!File.Exists(pfxPath)) return;

            var pfx = File.ReadAllBytes(pfxPath);
            // The whole file is kept as Base64 so the binary PFX fits in a text field. Every 3
            // bytes become 4 characters.
            txtDadosPFX.Text = Convert.ToBase64String(pfx);


        }

        /// <summary>
        /// Releases the designer-created components only on explicit disposal, then lets Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
