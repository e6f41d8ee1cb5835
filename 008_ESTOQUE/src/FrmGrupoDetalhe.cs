/*
 * Edits one product group record: a group id placed in the form's Tag or typed into the hidden id
 * box loads the record through GrupoBll, and the save and delete buttons send it back. Writing the
 * id fires TextChanged, which calls LocalizarRegistro to fill the margin, commission, menu flag
 * and photo controls. The photo bytes go to a temp file, and the picture box loads from that file.
 * On save, the bytes are read back from disk: from strFn when the user picked a file, else from
 * the temp file. Those three path fields are the state shared across handlers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DAO;
using DB;
using ESTOQUE.Properties;
using FORMSPADRAO;
using POJOS;
using BLL;
using UTEIS;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace ESTOQUE
{
    public partial class FrmGrupoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// One business-layer instance serves every load, save and delete on this form.
        /// </summary>
        GrupoBll bll = new GrupoBll();
        /// <summary>
        /// Suffix appended to CaminhoFoto to name the temp copy of a loaded photo; emptied when the
        /// user picks a file so save reads strFn instead.
        /// </summary>
        string strNomeArquivo = "";
        /// <summary>
        /// Full path of a photo chosen through the dialog; while non-empty it wins over the temp
        /// copy when saving.
        /// </summary>
        string strFn = "";
        byte[] vetorFoto;
        /// <summary>
        /// GetTempFileName creates an empty temp file and returns its path; photos are written
        /// beside it under this path plus a suffix, not into it.
        /// </summary>
        string CaminhoFoto = Path.GetTempFileName();

        public FrmGrupoDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        private void FrmGrupoDetalhe_Load(object sender, EventArgs e)
        {

            // Runs before the id is set, so field setup for "grupo" is applied before any record
            // fills the controls.
            UteisForms.configurarCampos("grupo", this);

            // Concatenating with "" turns a null Tag into "", so only a non-empty Tag sets the id,
            // which in turn loads the record via TextChanged.
            var codigo = this.Tag + "";
            if (codigo != "")
                ctl_grupo_id.Text = codigo;

            if (POJOS.ConfiguracaoSistema.ModuloRestaurante == "S")
            {
                ctl_exiber_cardapio.Visible = true;
            }

            if(POJOS.ConfiguracaoSistema.mobile_vendedor_grupo_produtos == "S")
            {
                ctl_comissao_venda.Visible = true;
                lbl_comissao_venda.Visible = true;
            }

            //margem_grupo_subgrupo
            if (POJOS.ConfiguracaoSistema.margem_grupo_subgrupo == "G")
            {
                gbMargem.Enabled = true;
            }
            else
            {
                gbMargem.Enabled = false;
            }

            // Only the label text changes; "2" selects ML2 and any other value, including empty,
            // shows ML1.
            if (POJOS.ConfiguracaoSistema.TipoMargemLucro == "2")
            {
                lbl_margem_bruta_padrao.Text = "Margem Bruta (ML2)";
            }
            else
            {
                lbl_margem_bruta_padrao.Text = "Margem Bruta (ML1)";
            }
         }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // A fresh temp path is taken so the next record's photo copy does not reuse the
            // previous base name.
            CaminhoFoto = Path.GetTempFileName();
            ctl_foto.Image = null;
            UteisForms.limparTextBoxes(this);
            ctl_nome_grupo.Focus();
        }
        #region funcoes auxiliares ---------------------------------------------

        private void FrmGrupoDetalhe_Activated(object sender, EventArgs e)
        {

        }

        private void ctl_grupo_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while loading and is set to "" only after a successful pass; an exception
            // leaves it at "0".
            ctl_grupo_id.Tag = "0";
            try
            {
                string codigo = ctl_grupo_id.Text;
                Grupo grupo = null;
                UteisForms.limparTextBoxes(this);

                // A null result leaves the controls cleared, as limparTextBoxes ran just before.
                grupo = bll.LocalizarRegistro(codigo);
                if (grupo != null)
                {
                    ctl_nome_grupo.Text = grupo.nome_grupo;
                    ctl_margem_maxima.Text = grupo.margem_maxima.ToString();
                    ctl_margem_minima.Text = grupo.margem_minima.ToString();
                    ctl_margem_padrao.Text = grupo.margem_padrao.ToString();
                    ctl_margem_bruta.Text = grupo.margem_bruta.ToString();
                    ctl_comissao_venda.Text = grupo.comissao_venda.ToString();

                    if (grupo.exiber_cardapio == "S")
                    {
                        ctl_exiber_cardapio.Checked = true;
                    }
                    else
                    {
                        ctl_exiber_cardapio.Checked = false;
                    }

                    if (grupo.foto != null)
                    {
                        vetorFoto = grupo.foto;

                        // File time in ticks makes the name unique per load, e.g. base path ending
                        // "tmp5.tmp" plus ticks 1234 gives "tmp5.tmp1234"; CreateNew throws if
                        // that file already exists.
                        strNomeArquivo = Convert.ToString(DateTime.Now.ToFileTime());
                        FileStream sourceFile = new FileStream(CaminhoFoto + strNomeArquivo, FileMode.CreateNew, FileAccess.Write);
                        sourceFile.Write(vetorFoto, 0, vetorFoto.Length);
                        sourceFile.Flush();
                        sourceFile.Close();

                        // Image.FromFile keeps the file open while the image is in use, so the
                        // temp copy stays on disk and locked until the image is released.
                        ctl_foto.Image = Image.FromFile(CaminhoFoto + strNomeArquivo);
                    }
                    else
                    {
                        ctl_foto.Image = null;
                    }

                }
                ctl_grupo_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }            
        }
        #endregion

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_grupo_id.Text != "")
            { excluirRegistro(); }
        }

        private void excluirRegistro()
        {

            try
            {
                // Only a Yes answer proceeds; the record sent to delete carries just the id and
                // name.
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_grupo_id.Text + " ? ",
                 "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    Grupo grupo = new Grupo();
                    grupo.grupo_id = Convert.ToInt32(ctl_grupo_id.Text);
                    grupo.nome_grupo = ctl_nome_grupo.Text;
                    if (bll.ExcluirRegistro(grupo, Name))
                    {
                        ctl_foto.Image = null;
                        UteisForms.limparTextBoxes(this);
                    }
                }

            }
            catch (SqlException sqlExc)
            {

                // 547 is SQL Server's constraint-conflict error, raised here when other rows still
                // reference this group.
                if (sqlExc.Number == 547)
                {
                    MessageBox.Show("Atenção!Registro não pode ser excluido , existem dados vinculados a ele.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(sqlExc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
            }

        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // The form is cleared only when the business layer reports success; a declined prompt
            // or a failure keeps the entered data.
            if (SalvarRegistro())
            {
                ctl_foto.Image = null;
                UteisForms.limparTextBoxes(this);
                ctl_nome_grupo.Focus();
            }

        }

        private bool SalvarRegistro()
        {
            Grupo grupo = new Grupo();
            string OperacaoLocal = null;
            bool registrou = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",
            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    ConexaoSql.DesativarAutoIncrementoPM = false;
                    #region validar campos  

                    // An empty id means insert; otherwise update, which also stamps the server
                    // date and user and parses the id, so a non-numeric id throws and is reported
                    // by the catch below.
                    if (string.IsNullOrEmpty(ctl_grupo_id.Text))
                    {
                        OperacaoLocal = "incluir";
                    }
                    else
                    {
                        OperacaoLocal = "alterar";
                        grupo.data_ultima_alteracao = UteisForms.DataServidor();
                        grupo.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        grupo.grupo_id = int.Parse(ctl_grupo_id.Text);
                    }

                    #endregion
                    //preenche pojo
                    grupo.nome_grupo = ctl_nome_grupo.Text;
                    // The creating user is set on updates too; which fields the update writes is
                    // decided by the business layer.
                    grupo.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                    grupo.empresa_id = UteisEmpresa.IdEmpresa;
                    grupo.margem_maxima = ctl_margem_maxima.Value;
                    grupo.margem_minima = ctl_margem_minima.Value;
                    grupo.margem_padrao = ctl_margem_padrao.Value;
                    grupo.margem_bruta = ctl_margem_bruta.Value;
                    grupo.comissao_venda = ctl_comissao_venda.Value;

                    byte[] arquivo = null;
                    // Photo bytes are read from disk, not from the Image object, so the saved
                    // bytes are the original file contents; with no image shown the group is saved
                    // with a null photo.
                    if (ctl_foto.Image != null)
                    {
                        string caminhofinal = "";
                        if (strFn != "")
                        {
                            caminhofinal = strFn;
                        }
                        else
                        {
                            caminhofinal = CaminhoFoto + strNomeArquivo;
                        }


                        FileInfo fInfo = new FileInfo(caminhofinal);
                        long numBytes = fInfo.Length;

                        using (FileStream fStream = new FileStream(caminhofinal, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            // Convert.ToInt32 throws OverflowException for files over int.MaxValue
                            // bytes, which the catch reports.
                            arquivo = new byte[Convert.ToInt32(numBytes)];
                            fStream.Read(arquivo, 0, Convert.ToInt32(numBytes));
                        }
                    }
                    if (arquivo == null)
                        grupo.foto = null;
                    else
                        grupo.foto = arquivo;

                    if (ctl_exiber_cardapio.Checked)
                    {
                        grupo.exiber_cardapio = "S";
                    }
                    else
                    {
                        grupo.exiber_cardapio = "N";
                    }


                    // Cleared first so any text left here after SalvarRegistro comes from this
                    // call; when it is set, the catch shows it alone, otherwise the exception
                    // message.
                    MsgErroException.MensagemException = "";
                    registrou = bll.SalvarRegistro(grupo, OperacaoLocal, this, Name);

                }
                catch (Exception ex)
                {
                    string erro = "";
                    if (MsgErroException.MensagemException == "")
                    {
                        erro = ex.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + erro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return registrou; ;
        }

        private void ctl_margem_padrao_TextChanged(object sender, EventArgs e)
        {
        }

        private void btnReprocessar_Click(object sender, EventArgs e)
        {
        }

        private void ctl_margem_bruta_TextChanged(object sender, EventArgs e)
        {

        }

        private void ctl_margem_bruta_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void btnCarregarFoto_Click(object sender, EventArgs e)
        {
            try
            {
                string arquivo = "";
                // The dialog result is not checked; only an empty FileName stops early, and a bad
                // path makes FromFile throw into the catch.
                openFileDialog1.ShowDialog(this);
                arquivo = openFileDialog1.FileName;

                if (string.IsNullOrEmpty(arquivo))
                    return;

                ctl_foto.Image = System.Drawing.Image.FromFile(arquivo);
                strFn = arquivo;
                strNomeArquivo = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnLimparaFoto_Click(object sender, EventArgs e)
        {
            ctl_foto.Image = null;
            // Clearing strFn plus the null image makes the next save store no photo.
            strFn = "";
        }
    }
}
