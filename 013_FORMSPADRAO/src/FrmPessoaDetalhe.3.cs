/*
 * Collects the person-registration form's fields into a Pessoa object with attached address,
 * document, contact, info and sales parts and hands it to bll.SalvarRegistro as an insert or an
 * update, stopping early on failed checks. It also covers the form's buttons and field events:
 * clearing for a new record, locking the role checkbox from _TipoPessoa, CPF/CNPJ checks, name
 * searches, photo loading from a file or a webcam, and city/CEP helpers. Searches return their
 * pick through the static ConfiguracaoSistema.CodigoSelecionado. The photo path rests on the
 * fields strFn, strNomeArquivo and vetorFoto, which the photo handlers set and SalvarRegistro
 * reads. A separate set of methods saves a representative linked to the current person and reloads
 * its grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AForge.Video;
using AForge.Video.DirectShow;
using BLL;
using DAO;
using MaskedNumber;
using POJOS;
using UTEIS;
using RELATORIOS;

namespace FORMSPADRAO
{
    public partial class FrmPessoaDetalhe : FrmCadPadraoDetalhes
    {

        #region metodos ou funções globais

        //salva ou altera
        private bool SalvarRegistro(string IdCliente)
        {
            // Returns true only when bll.SalvarRegistro reports success; a "No" on the
            // confirmation, a failed check or any exception leaves status false. The nested parts
            // are built one by one and attached to this object before the single business-layer
            // call.
            Pessoa pessoa = new Pessoa();
            string operacao = null;
            bool status = false;
            // Never changed in this method, so every save sends "N" as venda.vendedor.
            string vendedorPadrao = "N";


            //Verifica se quer realmente salvar as informações
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Everything after the confirmation is inside this try, so a parse, cast, date
                // conversion or file error ends in the catch below with status still false instead
                // of leaving the form.
                try
                { 
                    // Verifica se o CPF|CNPJ não está correto e deixa em Branco ou se o campo CNPJ/CPF estiver em branco
                    if (!validarCPF_CNPJ())
                        ctl_cpfcnpj.Text = "";                  

                    // An invalid CPF/CNPJ does not stop the save: validarCPF_CNPJ has already
                    // shown its message and the field is blanked, so the record goes on without a
                    // document. The required-field check runs after that blanking and can stop the
                    // save here.
                    if (!ValidaCampoObrigatorio())
                        return false;

                    //Verifica se é uma inclusão ou alteração
                    if (String.IsNullOrEmpty(ctl_pessoa_id.Text))
                    {
                        // An empty id means a new record, so no id or alteration data is put on
                        // the object at this point.
                        operacao = "incluir";
                    }
                    else
                    {
                        // Int32.Parse throws on a non-numeric id, which lands in the catch and
                        // aborts the save.
                        operacao = "alterar";
                        // These two audit fields are assigned again further down for both
                        // operations, so what counts from this branch is the parsed id.
                        pessoa.data_ultima_alteracao = UteisForms.DataServidor();
                        pessoa.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        pessoa.pessoa_id = Int32.Parse(ctl_pessoa_id.Text);
                    }

                    // In group-update mode the operation is forced to "alterar" even when the id
                    // box is empty, and the record for IdCliente is loaded first. A null or
                    // non-numeric IdCliente makes Int32.Parse throw into the catch.
                    if (UteisForms.getAlteraGrupo() == "S")
                    {
                        operacao = "alterar";
                        carregaPessoaAlteraGrupo(Int32.Parse(IdCliente));
                    }

                    //Guarda as informações  dos campos na classe
                    pessoa.nome_pessoa = "";
                    // Fallback pattern used for several fields: a filled form field wins, an empty
                    // one takes rmAtualizaGrupo's value when that object is not null, and
                    // otherwise "" is kept. Example: empty name box and
                    // rmAtualizaGrupo.nome_pessoa "Maria" gives "Maria"; empty box and null
                    // rmAtualizaGrupo gives "".
                    if (ctl_nome_pessoa.Text != "")
                        pessoa.nome_pessoa = ctl_nome_pessoa.Text;
                    else if (rmAtualizaGrupo != null)
                        pessoa.nome_pessoa = rmAtualizaGrupo.nome_pessoa;

                    pessoa.razao_social = "";
                    if (ctl_razao_social.Text != "")
                        pessoa.razao_social = ctl_razao_social.Text;
                    else if (rmAtualizaGrupo != null)
                        pessoa.razao_social = rmAtualizaGrupo.razao_social;

                    // This local string has the same name as the checkbox, so the checkbox has to
                    // be reached through this. below.
                    string ctl_tipo_entregador = "N";
                    if (this.ctl_tipo_entregador.Checked)
                    {
                        ctl_tipo_entregador = "S";
                    }
                    else
                    {
                        ctl_tipo_entregador = "N";
                    }
                    // TipoCliente and the other Tipo* flags are class fields, not locals, so each
                    // save overwrites them with "S" for checked or "N" for unchecked.
                    if (this.ctl_cliente.Checked)
                    {
                        TipoCliente = "S";
                    }
                    else
                    {
                        TipoCliente = "N";
                    }
                    if (this.ctl_fornecedor.Checked)
                    {
                        TipoFornecedor = "S";
                    }
                    else
                    {
                        TipoFornecedor = "N";
                    }
                    if (this.ctl_fabricante.Checked)
                    {
                        TipoFabricante = "S";
                    }
                    else
                    {
                        TipoFabricante = "N";
                    }
                    if (this.ctl_funcionario.Checked)
                    {
                        TipoFuncionario = "S";
                    }
                    else
                    {
                        TipoFuncionario = "N";
                    }
                    if (this.ctl_transportador.Checked)
                    {
                        TipoTransportador = "S";
                    }
                    else
                    {
                        TipoTransportador = "N";
                    }
                    if (this.ctl_emitente.Checked)
                    {
                        TipoEmitente = "S";
                    }
                    else
                    {
                        TipoEmitente = "N";
                    }
                    if (this.ctl_vendedor.Checked)
                    {
                        TipoVendedor = "S";
                    }
                    else
                    {
                        TipoVendedor = "N";
                    }
                    if (this.ctl_tecnico.Checked)
                    {
                        TipoTecnico = "S";
                    }
                    else
                    {
                        TipoTecnico = "N";
                    }
                    // Every role flag is copied, so roles not tied to _TipoPessoa are saved as the
                    // user left them.
                    pessoa.tipo_entregador = ctl_tipo_entregador;
                    pessoa.tipo_vendedor = TipoVendedor;
                    pessoa.tipo_tecnico = TipoTecnico;
                    pessoa.tipo_cliente = TipoCliente;
                    pessoa.tipo_fornecedor = TipoFornecedor;
                    pessoa.tipo_fabricante = TipoFabricante;
                    pessoa.tipo_funcionario = TipoFuncionario;
                    pessoa.tipo_transportador = TipoTransportador;
                    pessoa.tipo_emitente = TipoEmitente;

                    // Fixed values: migration code "0" and the company from
                    // UteisEmpresa.IdEmpresa, never taken from the form.
                    pessoa.codigo_migracao = "0";
                    pessoa.empresa_id = UteisEmpresa.IdEmpresa;
                    // Pattern for combos below: empty text gives 0, otherwise SelectedValue is
                    // unboxed to int. Text that matches no item leaves SelectedValue null, and the
                    // cast throws into the catch.
                    pessoa.ramo_atividade_id = 0;
                    if (ctl_ramo_atividade_id.Text != "")
                        pessoa.ramo_atividade_id = (int)ctl_ramo_atividade_id.SelectedValue;
                    if (ctl_inativo.Checked)
                        pessoa.inativo = "S";
                    else if (!ctl_inativo.Checked)
                        pessoa.inativo = "N";

                    // Set for both inclusion and alteration, so the earlier values are overwritten
                    // with the same sources. The registering user is also written on every save.
                    pessoa.data_ultima_alteracao = UteisForms.DataServidor();
                    pessoa.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    pessoa.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    //Classe endereco
                    PessoaEndereco endereco = new PessoaEndereco();
                    // Address fields are copied as typed, with no group-update fallback.
                    endereco.logradouro = ctl_logradouro.Text;
                    endereco.numero = ctl_numero.Text;
                    endereco.complemento = ctl_complemento.Text;
                    endereco.referencia = ctl_referencia.Text;                    
                    endereco.bairro = ctl_bairro.Text;
                    endereco.cep = ctl_cep.Text;
                    endereco.codibge = ctl_codibge.Text;
                    // Country is required. Returning here discards everything built so far, and
                    // the user gets only this message.
                    if (ctl_codigo_pais.Text == "")
                    {
                        MessageBox.Show("Informe o País !","Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    if (ctl_codigo_pais.Text != "")
                        endereco.codigo_pais = (int)ctl_codigo_pais.SelectedValue;

                    // The address object is attached before the document part is built.
                    pessoa.EnderecoPessoa = endereco;

                    //Classe Documento
                    PessoaDocumento documento = new PessoaDocumento();
                    // Document fields use the same fallback as the name: typed value first, then
                    // rmAtualizaGrupo's document, then "".
                    documento.ie = "";
                    if (ctl_ie.Text != "")
                        documento.ie = ctl_ie.Text;
                    else if (rmAtualizaGrupo != null)
                        documento.ie = rmAtualizaGrupo.DocumentoPessoa.ie;
                    documento.im = "";
                    if (ctl_im.Text != "")
                        documento.im = ctl_im.Text;
                    else if (rmAtualizaGrupo != null)
                        documento.im = rmAtualizaGrupo.DocumentoPessoa.im;
                    documento.cpfCnpj = "";
                    if (ctl_cpfcnpj.Text != "")
                        documento.cpfCnpj = ctl_cpfcnpj.Text;
                    else if (rmAtualizaGrupo != null)
                        documento.cpfCnpj = rmAtualizaGrupo.DocumentoPessoa.cpfCnpj;
                    documento.rg = "";
                    if (ctl_rg.Text != "")
                        documento.rg = ctl_rg.Text;
                    else if (rmAtualizaGrupo != null)
                        documento.rg = rmAtualizaGrupo.DocumentoPessoa.rg;

                    documento.orgao_emissor_rg = "";
                    if (ctl_orgao_emissor_rg.Text != "")
                        documento.orgao_emissor_rg = ctl_orgao_emissor_rg.Text;
                    else if (rmAtualizaGrupo != null)
                        documento.orgao_emissor_rg = rmAtualizaGrupo.DocumentoPessoa.orgao_emissor_rg;
                    // The date is converted only when UteisForms.IsDate accepts the text,
                    // otherwise it is null.
                    documento.data_emissao_rg = null;
                    if (UteisForms.IsDate(ctl_data_emissao_rg.Text))
                        documento.data_emissao_rg = Convert.ToDateTime(ctl_data_emissao_rg.Text);
                    else
                        documento.data_emissao_rg = null;
                    // Unlike the other document fields, whenever rmAtualizaGrupo is not null its
                    // date replaces what was just taken from the form, even a valid typed date.
                    if (rmAtualizaGrupo != null)
                        documento.data_emissao_rg = rmAtualizaGrupo.DocumentoPessoa.data_emissao_rg;
                    documento.pis = "";
                    if (ctl_pis.Text != "")
                        documento.pis = ctl_pis.Text;
                    else if (rmAtualizaGrupo != null)
                        documento.pis = rmAtualizaGrupo.DocumentoPessoa.pis;
                    documento.cnh = "";
                    if (ctl_cnh.Text != "")
                        documento.cnh = ctl_cnh.Text;
                    else if (rmAtualizaGrupo != null)
                        documento.cnh = rmAtualizaGrupo.DocumentoPessoa.cnh;
                    // These four fields have no fallback, so in group mode an empty box is saved
                    // as empty text.
                    documento.ctps = ctl_ctps.Text;
                    documento.titulo_eleitor = ctl_titulo_eleitor.Text;
                    documento.titulo_zona = ctl_titulo_zona.Text;
                    documento.titulo_secao = ctl_titulo_secao.Text;
                    pessoa.DocumentoPessoa = documento;

                    //Classe contato
                    PessoaContato contato = new PessoaContato();
                    // Contact data is copied as typed, with no validation or fallback.
                    contato.nome_contato = ctl_nome_contato.Text;
                    contato.telefone_celular = ctl_telefone_celular.Text;
                    contato.telefone_residencial = ctl_telefone_residencial.Text;
                    contato.telefone_comercial = ctl_telefone_comercial.Text;
                    contato.facebook = ctl_facebook.Text;
                    contato.whatsapp = ctl_whatsapp.Text;
                    contato.email = ctl_email.Text;
                    contato.site = ctl_site.Text;
                    contato.linkedin = ctl_linkedin.Text;
                    contato.skype = ctl_skype.Text;

                    pessoa.ContatoPessoa = contato;

                    //Classe informação
                    PessoaInformacao informacao = new PessoaInformacao();
                    // Origem and foto_caminho are always sent empty, and the photo goes as bytes
                    // in foto.
                    informacao.observacao = ctl_observacao.Text;
                    informacao.Origem = "";
                    informacao.foto_caminho = "";
                    // The photo source path is the file the user picked (strFn) when there is one,
                    // and otherwise CaminhoFoto joined with strNomeArquivo.
                    if (ctl_foto.Image != null)
                    {
                        string caminhoFoto = "";
                        if (strFn != "") //caso esteja usando o caminho do arquivo de imagem da foto
                        {
                            caminhoFoto = strFn;
                        }
                        else
                        {
                            caminhoFoto = CaminhoFoto + strNomeArquivo;
                        }
                        // FileInfo.Length throws FileNotFoundException when the path does not
                        // exist. That exception, or an OverflowException from Convert.ToInt32 for
                        // a file larger than int.MaxValue bytes, ends in the catch.
                        FileInfo TamanhoArquivo = new FileInfo(caminhoFoto);
                        tamanhoArquivoImagem = TamanhoArquivo.Length;

                        // Opened read-only and shared for reading. The using block closes the
                        // stream once the bytes are copied.
                        using (FileStream fs = new FileStream(caminhoFoto, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            // The buffer is sized to the whole file so the bytes can be handed to
                            // informacao.foto.
                            vetorFoto = new byte[Convert.ToInt32(tamanhoArquivoImagem)]; //Atribuindo o tamanho total do arquivo.
                            fs.Read(vetorFoto, 0, Convert.ToInt32(tamanhoArquivoImagem));
                        }
                    }

                    // vetorFoto is a class field, so it is sent whenever it holds bytes, and foto
                    // is null only when it is null.
                    if (vetorFoto != null)
                        informacao.foto = vetorFoto;
                    else
                        informacao.foto = null;

                    // Blank or whitespace text means no date. Any other text goes straight to
                    // Convert.ToDateTime, which throws FormatException on unparseable text, since
                    // no IsDate check is made here.
                    if (ctl_data_ultimavenda.Text.Trim() == "")
                        informacao.data_ultimavenda = null;
                    else
                        informacao.data_ultimavenda = Convert.ToDateTime(ctl_data_ultimavenda.Text);

                    if (ctl_data_ultimacompra.Text.Trim() == "")
                        informacao.data_ultimacompra = null;
                    else
                        informacao.data_ultimacompra = Convert.ToDateTime(ctl_data_ultimacompra.Text);

                    // This and the admission and dismissal dates are checked with IsDate first, so
                    // bad text becomes null instead of an error.
                    if (!UteisForms.IsDate(ctl_data_nascimento.Text))
                        informacao.data_nascimento = null;
                    else
                        informacao.data_nascimento = Convert.ToDateTime(ctl_data_nascimento.Text);

                    informacao.nome_pai = ctl_nome_pai.Text;
                    informacao.nome_mae = ctl_nome_mae.Text;
                    informacao.local_trabalho = ctl_local_trabalho.Text;
                    // Taken from the control's numeric Value, not from text.
                    informacao.renda_mensal = ctl_renda_mensal.Value;

                    // Same combo pattern: empty text means no position, stored as 0.
                    if (ctl_cargo_id.Text == "")
                        informacao.cargo_id = 0;
                    else
                        informacao.cargo_id = (int)ctl_cargo_id.SelectedValue;

                    if (!UteisForms.IsDate(ctl_data_admissao.Text))
                        informacao.data_admissao = null;
                    else
                        informacao.data_admissao = Convert.ToDateTime(ctl_data_admissao.Text);

                    if (!UteisForms.IsDate(ctl_data_demissao.Text))
                        informacao.data_demissao = null;
                    else
                        informacao.data_demissao = Convert.ToDateTime(ctl_data_demissao.Text);

                    informacao.tipo_sanguineo = ctl_tipo_sanguineo.Text;
                    informacao.naturalidade = ctl_naturalidade.Text;
                    informacao.escolaridade = ctl_escolaridade.Text;
                    informacao.nome_conjuge = ctl_nome_conjuge.Text;

                    // Empty gives 0. Non-numeric text makes Convert.ToInt32 throw into the catch.
                    if (ctl_quantidade_filhos.Text == "")
                        informacao.quantidade_filhos = 0;
                    else
                        informacao.quantidade_filhos = Convert.ToInt32(ctl_quantidade_filhos.Text);

                    pessoa.InformacaoPessoa = informacao;


                    //Classe Venda
                    PessoaVenda venda = new PessoaVenda();
                    // Sales-related combos follow the empty-text-gives-0 pattern.
                    if (ctl_rota_id.Text == "")
                        venda.rota_id = 0;
                    else
                        venda.rota_id = (int)ctl_rota_id.SelectedValue;

                    if (ctl_vendedor_id.Text == "")
                        venda.vendedor_id = 0;
                    else
                        venda.vendedor_id = (int)ctl_vendedor_id.SelectedValue;

                    if (ctl_planoconta_id.Text == "")
                        venda.planoconta_id = 0;
                    else
                        venda.planoconta_id = (int)ctl_planoconta_id.SelectedValue;

                    if (ctl_forma_pagamento_id.Text == "")
                        venda.forma_pagamento_id = 0;
                    else
                        venda.forma_pagamento_id = (int)ctl_forma_pagamento_id.SelectedValue;

                    if (ctl_condicao_pagamento_id.Text == "")
                        venda.condicao_pagamento_id = 0;
                    else
                        venda.condicao_pagamento_id = (int)ctl_condicao_pagamento_id.SelectedValue;

                    venda.senha_palm = ctl_senha_palm.Text;
                    venda.login_palm = ctl_login_palm.Text;

                    venda.senha_farmacia_popular = ctl_senha_farmacia_popular.Text;

                    // Sale type defaults to 1, not 0, when the combo is empty.
                    venda.tipo_venda_id = 1;
                    if (ctl_tipo_venda_id.Text != "")
                        venda.tipo_venda_id = (int)ctl_tipo_venda_id.SelectedValue;

                    // The agreement id goes on the person itself, not on the sales part.
                    if (ctl_convenio_id.Text == "")
                        pessoa.convenio_id = 0;
                    else
                        pessoa.convenio_id = (int)ctl_convenio_id.SelectedValue;

                    if (ctl_departamento_id.Text == "")
                        venda.departamento_id = 0;
                    else
                        venda.departamento_id = (int)ctl_departamento_id.SelectedValue;
                    // Monetary limits and balances come from the controls' numeric Value.
                    venda.descontomaximo = ctl_descontomaximo.Value;
                    venda.limitecredito = ctl_limitecredito.Value;
                    venda.saldo_credor = ctl_saldo_credor.Value;
                    venda.saldo_devedor = ctl_saldo_devedor.Value;
                    venda.vendedor = vendedorPadrao;

                    // Attached here, and the permission and blocking fields are set on the same
                    // venda object afterwards.
                    pessoa.VendaPessoa = venda;

                    // "S"/"N" flag from the checkbox.
                    if (ctl_permitir_venda_limite_ultrapassado.Checked)
                        venda.permitir_venda_limite_ultrapassado = "S";
                    else if (!ctl_permitir_venda_limite_ultrapassado.Checked)
                        venda.permitir_venda_limite_ultrapassado = "N";
                                                             
                        


                    // A blocked customer needs a block type. Index -1 (nothing selected) and index
                    // 0 are both rejected, so only entries from the second on count. On failure
                    // the Vendas tab is shown and the combo focused before aborting.
                    if (ctl_bloqueio.Checked)
                    {
                        venda.bloqueio = "S";

                        if (ctl_tipo_bloqueio.SelectedIndex == -1 || ctl_tipo_bloqueio.SelectedIndex == 0)
                        {
                            MessageBox.Show("Selecione um Tipo de Bloqueio válido !","Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            tabDados.SelectedTab = this.tabVendas;
                            ctl_tipo_bloqueio.Focus();
                            return false;
                        }
                    }

                    else if (!ctl_bloqueio.Checked)
                        venda.bloqueio = "N";

                    // The block type is stored as its list index in text, e.g. the third entry
                    // becomes "2". It is stored even when the block checkbox is unchecked, as long
                    // as the combo shows text.
                    if (ctl_tipo_bloqueio.Text == "")
                        venda.tipo_bloqueio = "";
                    else
                        venda.tipo_bloqueio = ctl_tipo_bloqueio.SelectedIndex.ToString();

                    venda.motivo_bloqueio = ctl_motivo_bloqueio.Text;

                  

                    // Commission comes from the control's numeric Value.
                    venda.comissao_venda = ctl_comissao_venda.Value;


                    // Written once more just before sending, with the same value as before.
                    pessoa.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    //Envia para a classe de negócio

                    MsgErroException.MensagemException = "";
                    // MensagemException is cleared right before this call so the catch can tell a
                    // message set during the save from an old one. NomeFormulario may have been
                    // changed by SetaTipoPessoa for manufacturer or seller records.
                    status = bll.SalvarRegistro(pessoa, operacao, this, NomeFormulario, true);

                }
                catch (Exception e)
                {
                    // If the save left a message in MensagemException, only that message is shown.
                    // Otherwise the exception's own text is shown. Example: MensagemException
                    // "Duplicate CPF" shows "Duplicate CPF\n", and an empty one with a
                    // FormatException shows "\n" followed by its message.
                    string em = "";
                    if (MsgErroException.MensagemException == "")
                        em = e.Message;

                    MessageBox.Show(MsgErroException.MensagemException + "\n" + em, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            // False after a "No", any validation stop that did not return earlier, or an
            // exception; otherwise whatever the business layer returned.
            return status;
        }
        #endregion

        #region Eventos dos botoes do FrmCadPadraoDetalhes

        /// <summary>
        /// Resets the form for a new person: clears the text boxes and the photo, then restores
        /// defaults and the fixed role.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            FormsUteis.limparTextBoxes(this);
            ctl_foto.Image = null;

            // The id box is disabled so a new record keeps an empty id, which SalvarRegistro
            // treats as "incluir".
            ctl_pessoa_id.Enabled = false;


            // Default country value set after clearing so the required country check passes
            // without user input.
            ctl_codigo_pais.SelectedValue = 1058;
            ctl_cpfcnpj.Focus();


            //histórico de compra
            LimpaHistoricoCompra();
            // Must run after the clearing so the checkbox for the form's fixed role is ticked and
            // locked again.
            SetaTipoPessoa();
            this.lbl_pessoa_id.ForeColor = Color.Black;

        }

        //modifica a interface FrmPessoaDetalhe dependendo do tipo de cadastro
        private void SetaTipoPessoa()
        {
            //modifica a interface para um cadastro de Cliente
            if (_TipoPessoa == "Cliente")
            {
                  // Each branch compares _TipoPessoa with a fixed word, ticks the matching role
                  // checkbox and disables it so the user cannot remove the role. If no word
                  // matches, nothing changes.
                  ctl_cliente.Checked = true;
                  ctl_cliente.Enabled = false;
            }

            if (_TipoPessoa == "Entregador")
            {
                  ctl_tipo_entregador.Checked = true;
                  ctl_tipo_entregador.Enabled = false;
            }
            if (_TipoPessoa == "Fornecedor")
            {
                  ctl_fornecedor.Checked = true;

                  ctl_fornecedor.Enabled = false;
            }
            if (_TipoPessoa == "Fabricante")
            {
                // Manufacturer mode also changes the title and NomeFormulario, which
                // SalvarRegistro passes to the business layer.
                dadosFabricante();
                this.Text = "Cadastro de Fabricante";
                NomeFormulario = "FrmFabricante";
                  this.ctl_fabricante.Checked = true;

                  this.ctl_fabricante.Enabled = false;
            }
            if (_TipoPessoa == "Funcionario")
            {
                  ctl_funcionario.Checked = true;

                  ctl_funcionario.Enabled = false;
            }
            if (_TipoPessoa == "Vendedor")
            {
                // Seller mode calls dadosFuncionario and, like manufacturer mode, changes the
                // title and NomeFormulario.
                dadosFuncionario();
                this.Text = "Cadastro de Vendedor";
                NomeFormulario = "FrmVendedor";
                  this.ctl_vendedor.Checked = true;

                  this.ctl_vendedor.Enabled = false;
            }
            if (_TipoPessoa == "Tecnico")
            {

                  ctl_tecnico.Checked = true;

                  ctl_tecnico.Enabled = false;
            }
            if (_TipoPessoa == "Transportador")
            {
                  ctl_transportador.Checked = true;

                  ctl_transportador.Enabled = false;
            }
            if (_TipoPessoa == "Emitente")
            {
                  ctl_emitente.Checked = true;

                  ctl_emitente.Enabled = false;
            }
        }
        #endregion

        #region Eventos dos campos da tela FrmPessoaDetalhe

        /// <summary>
        /// F2 in the name box opens the name search.
        /// </summary>
        private void txtNome_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
                carregaPesquisaNome();
        }

        /// <summary>
        /// Builds the search definition, shows the search modally and copies its pick into the name
        /// box.
        /// </summary>
        private void carregaPesquisaNome()
        {
            // Maps each label offered in the search to its database column.
            Hashtable campos = new Hashtable();
            campos.Add("Código", "pessoa_id");
            campos.Add("Nome", "nome_pessoa");
            campos.Add("Razão Social", "razao_social");

            // One format entry per grid column, in query column order. Only the Id column gets "X"
            // for alignment.
            FormataColunaDataGrid FC = null;
            List<FormataColunaDataGrid> lstFormatoColuna = new List<FormataColunaDataGrid>();

            FC = new FormataColunaDataGrid();
            FC.NomeColuna = "Id";
            FC.TamanhoColuna = "90";
            FC.FormatoColuna = "";
            FC.InvisivelColuna = "";
            FC.TravarColuna = "";
            FC.AlinharColuna = "X";
            lstFormatoColuna.Add(FC);

            FC = new FormataColunaDataGrid();
            FC.NomeColuna = "Nome";
            FC.TamanhoColuna = "350";
            FC.FormatoColuna = "";
            FC.InvisivelColuna = "";
            FC.TravarColuna = "";
            FC.AlinharColuna = "";
            lstFormatoColuna.Add(FC);

            FC = new FormataColunaDataGrid();
            FC.NomeColuna = "Razão Social";
            FC.TamanhoColuna = "350";
            FC.FormatoColuna = "";
            FC.InvisivelColuna = "";
            FC.TravarColuna = "";
            FC.AlinharColuna = "";
            lstFormatoColuna.Add(FC);

           
                // The query has no WHERE clause. The NOLOCK table hint lets SQL Server read
                // without shared locks.
                string consultaSQL = "SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK) ";
           

             // The current name text is passed as the starting search text, along with the column
             // list, the formats and the query.
             FrmPesquisaPadrao fpp = new FrmPesquisaPadrao("FrmPessoaDetalhe", "detalhe", campos, ctl_nome_pessoa.Text, "Nome", "pessoa", "", "", "", "", "ctl_pessoa_id", "TextBox", lstFormatoColuna, consultaSQL, "Nome", "nome_pessoa", 0, "R", true);
            fpp.ShowDialog();

            // The search returns through the static CodigoSelecionado, and that value is written
            // into the name box. An empty value leaves the box unchanged.
            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                ctl_nome_pessoa.Text = ConfiguracaoSistema.CodigoSelecionado;
            }

            ctl_nome_pessoa.Focus();
        }

        /// <summary>
        /// Same search as carregaPesquisaNome with Razão Social as the leading column and the
        /// target field.
        /// </summary>
        private void carregaPesquisaRazaoSocial()
        {
            Hashtable campos = new Hashtable();
            campos.Add("Código", "pessoa_id");
            campos.Add("Razão Social", "razao_social");
            campos.Add("Nome", "nome_pessoa");

            FormataColunaDataGrid FC = null;
            List<FormataColunaDataGrid> lstFormatoColuna = new List<FormataColunaDataGrid>();

            FC = new FormataColunaDataGrid();
            FC.NomeColuna = "Id";
            FC.TamanhoColuna = "90";
            FC.FormatoColuna = "";
            FC.InvisivelColuna = "";
            FC.TravarColuna = "";
            FC.AlinharColuna = "X";
            lstFormatoColuna.Add(FC);

            FC = new FormataColunaDataGrid();
            FC.NomeColuna = "Razão Social";
            FC.TamanhoColuna = "350";
            FC.FormatoColuna = "";
            FC.InvisivelColuna = "";
            FC.TravarColuna = "";
            FC.AlinharColuna = "";
            lstFormatoColuna.Add(FC);

            FC = new FormataColunaDataGrid();
            FC.NomeColuna = "Nome";
            FC.TamanhoColuna = "350";
            FC.FormatoColuna = "";
            FC.InvisivelColuna = "";
            FC.TravarColuna = "";
            FC.AlinharColuna = "";
            lstFormatoColuna.Add(FC);

            string consultaSQL = "SELECT pessoa_id , razao_social, nome_pessoa  FROM pessoa (NOLOCK) ";

            FrmPesquisaPadrao fpp = new FrmPesquisaPadrao("FrmPessoaDetalhe", "detalhe", campos, ctl_razao_social.Text, "Razão Social", "pessoa", "", "", "", "", "ctl_pessoa_id", "TextBox", lstFormatoColuna, consultaSQL, "Razão Social", "razao_social", 0, "R", true);
            // Cleared before the dialog opens, so closing the search without a choice leaves the
            // field unchanged instead of reusing an earlier pick.
            ConfiguracaoSistema.CodigoSelecionado = "";
            fpp.ShowDialog();

            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                ctl_razao_social.Text = ConfiguracaoSistema.CodigoSelecionado;

            }

            ctl_razao_social.Focus();
        }

        /// <summary>
        /// Enter runs the same check as saving, and a rejected value is blanked so it cannot be
        /// submitted.
        /// </summary>
        private void txtCpfCnpj_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (ctl_cpfcnpj.Text != "")
                    if (!validarCPF_CNPJ())
                        ctl_cpfcnpj.Text = "";
            }


        }

        /// <summary>
        /// Only a non-empty value is unmasked and passed to LocalizarCPFCNPJ. The unmasked text is
        /// written back to the field first.
        /// </summary>
        private void txtCpfCnpj_Leave_1(object sender, EventArgs e)
        {
            if (ctl_cpfcnpj.Text != "")
            {
                ctl_cpfcnpj.Text = UteisNfe.removerMascara(ctl_cpfcnpj.Text);
                LocalizarCPFCNPJ();
            }



        }

        /// <summary>
        /// Returns true for an empty field or a value that passes the check chosen by its length.
        /// Any failure shows a message and returns false without clearing the field itself; callers
        /// do the clearing.
        /// </summary>
        private bool validarCPF_CNPJ()
        {
            // The cleaned text is written back, so callers and later saves see it without the
            // removed characters.
            ctl_cpfcnpj.Text = UteisForms.removeCaracteresEspeciais(ctl_cpfcnpj.Text);
            string rm = ctl_cpfcnpj.Text;
            // Resets the yellow highlight set when the field gains focus.
            ctl_cpfcnpj.BackColor = Color.White;
            if (ctl_cpfcnpj.Text != "")
            {
                // The length after cleaning picks the check: 11 characters go to validaCpf and 14
                // go to validaCnpj. Example: 11 characters that validaCpf rejects give "CPF
                // inválido." and false.
                if (rm.Length == 11)
                {
                    if (!UteisForms.validaCpf(ctl_cpfcnpj.Text))
                    {
                        MessageBox.Show("CPF inválido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        return false;

                    }
                }
                else if (rm.Length == 14)
                {
                    if (!UteisForms.validaCnpj(ctl_cpfcnpj.Text))
                    {
                        MessageBox.Show("CNPJ inválido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        return false;
                    }
                }
                else
                {
                    // Any other length, such as 12, is rejected without running either check, and
                    // focus stays on the field.
                    MessageBox.Show("CNPJ|CPF inválido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ctl_cpfcnpj.Focus();
                    return false;

                }
            }


            // Reached for an empty field or a value its check accepted.
            return true;
        }

        private void txtCpfCnpj_KeyDown_1(object sender, KeyEventArgs e)
        {
               
        }

        /// <summary>
        /// Loads a photo from a file chosen in the dialog and records its path for saving. Errors
        /// are shown as a message and leave the previous path fields untouched.
        /// </summary>
        private void btnCarregarFoto_Click_1(object sender, EventArgs e)
        {
            try
            {
                string arquivo = "";
                // The dialog result is not checked; only an empty FileName stops the method below.
                openFileDialog1.ShowDialog(this);
                arquivo = openFileDialog1.FileName;

                if (String.IsNullOrEmpty(arquivo))
                    return;

                // Image.FromFile throws for a file that is not a readable image, which ends in the
                // catch before any path field changes.
                ctl_foto.Image = Image.FromFile(arquivo);
                // strFn makes SalvarRegistro read the bytes from this file, and strNomeArquivo is
                // cleared so the other path is not used.
                strFn = arquivo;
                caminhoTempFoto = strFn;
                strNomeArquivo = "";

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Highlights the field while it has focus and selects its text so typing replaces it.
        /// validarCPF_CNPJ sets the color back to white.
        /// </summary>
        private void txtCpfCnpj_Enter_1(object sender, EventArgs e)
        {
            ctl_cpfcnpj.BackColor = Color.FromArgb(255, 255, 192);
            this.ctl_cpfcnpj.SelectAll();
        }

        /// <summary>
        /// The picker switches to the dd/MM/yyyy format only once its value changes.
        /// </summary>
        private void txtUltimaVenda_ValueChanged(object sender, EventArgs e)
        {
            ctl_data_ultimavenda.Format = DateTimePickerFormat.Custom;
            ctl_data_ultimavenda.CustomFormat = "dd/MM/yyyy";
        }

        /// <summary>
        /// Same format switch as the last-sale date.
        /// </summary>
        private void txtUltimaCompra_ValueChanged(object sender, EventArgs e)
        {
            ctl_data_ultimacompra.Format = DateTimePickerFormat.Custom;
            ctl_data_ultimacompra.CustomFormat = "dd/MM/yyyy";
        }

        private void txtNascimento_ValueChanged(object sender, EventArgs e)
        {

        }

        private void txtAdmissao_ValueChanged(object sender, EventArgs e)
        {

        }

        private void txtDemissao_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Looks up the address by CEP, then moves focus to the number field, which the lookup does
        /// not fill.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            consultaCep();
            ctl_numero.Focus();
        }

        /// <summary>
        /// The current city text is kept in IndexCidade before the city combo is reloaded for the
        /// chosen state, because reloading replaces the combo's items.
        /// </summary>
        private void txtEstado_Leave(object sender, EventArgs e)
        {
            if (ctl_estado.Text != "")
            {
                IndexCidade = "";
                IndexCidade = ctl_cidade.Text;
                carregaComboCidade(ctl_estado.Text, 0, "");
            }
        }

        private void txtCidade_Leave_2(object sender, EventArgs e)
        {
            if (ctl_cidade.Text != "" && ctl_cidade.SelectedValue != null)
            {
                // The city combo's value is its IBGE code, so picking a city fills the IBGE field; a typed name that picked no city leaves it.
                ctl_codibge.Text = ctl_cidade.SelectedValue.ToString();
            }
        }

        /// <summary>
        /// Clearing strFn too means a later save no longer reads the file that was picked before.
        /// </summary>
        private void btnLimparaFoto_Click(object sender, EventArgs e)
        {
            ctl_foto.Image = null;
            strFn = "";
        }

        /// <summary>
        /// Toggles the webcam: the first press starts capture from the selected device, and the
        /// next press stops it and saves the current picture.
        /// </summary>
        private void btIniciar_Click_1(object sender, EventArgs e)
        {
            // A device must be chosen first, because its index selects the entry in
            // DispositivosDeVideo.
            if (cbDispositivos.SelectedIndex == -1)
            {
                MessageBox.Show("Atenção!Selecione o dispositivo.","Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The button text doubles as state: "" means idle, and "C" means capturing.
            if (btIniciar.Text == "")
            {
                if (ExisteDispositivo)
                {
                    // The selected combo index is used as the index into DispositivosDeVideo to
                    // get the device moniker. Frames arrive through video_NovoFrame.
                    FonteDeVideo = new VideoCaptureDevice(DispositivosDeVideo[cbDispositivos.SelectedIndex].MonikerString);
                    FonteDeVideo.NewFrame += new NewFrameEventHandler(video_NovoFrame);
                    FonteDeVideo.Start();
                    lbEstado.Text = " Executando Dispositivo";
                    btIniciar.Text = "C";
                    // The device list is locked while capturing so the selection cannot change
                    // under the running source.
                    cbDispositivos.Enabled = false;
                }
                else
                    lbEstado.Text = "Erro: Nenhum dispositivo encontrado";
            }
            else
            {
                // When the text is "C" but the source is not running, nothing happens and the
                // button stays in capture state.
                if (FonteDeVideo.IsRunning)
                {
                    TerminarFonteDeVideo();
                    lbEstado.Text = " Dispositivo capturado";
                    btIniciar.Text = "";
                    cbDispositivos.Enabled = true;
                    // The image in ctl_foto is written to temp.jpg in the application base
                    // directory, and caminhoTempFoto points to it.
                    caminhoTempFoto = AppDomain.CurrentDomain.BaseDirectory + "temp.jpg";
                    ctl_foto.Image.Save(caminhoTempFoto);
                    MessageBox.Show("Foto capturada com sucesso !","Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // strFn is cleared so SalvarRegistro builds the photo path from CaminhoFoto
                    // and strNomeArquivo instead of a file picked earlier.
                    strFn = "";

                }
            }

        }

        /// <summary>
        /// Opens the chart-of-accounts search, which gets the tab names and the name of the control
        /// that receives the chosen account.
        /// </summary>
        private void btnPlanoContas_Click(object sender, EventArgs e)
        {
            FrmPesquisaPlanoContas fFormPesquisaPadrao = new FrmPesquisaPlanoContas("FrmCondicaoPagamentoDetalhe", "detalhe", "tabDados", "tabVendas", "", "", "", "ctl_planoconta_id");
            fFormPesquisaPadrao.ShowDialog();
        }

        #endregion
    #region representante

        /// <summary>
        /// Saves the representative and, only on success, reloads the grid for the current person
        /// and clears the input fields.
        /// </summary>
        private void cadastraRepresentante()
        {
            if (salvaPessoaRepresentante())
            {
                // Reloaded before clearing; because salvaPessoaRepresentante returns true only
                // after parsing ctl_pessoa_id, this Int32.Parse gets a numeric id.
                carregaDadosRepresenatante(Int32.Parse(ctl_pessoa_id.Text));
                limpaPessoaRepresentante();

            }

        }

        /// <summary>
        /// Clearing the id box makes the next save an "incluir".
        /// </summary>
        private void limpaPessoaRepresentante()
        {
            ctl_pessoa_representante_id.Clear();
            ctl_nome_representante.Clear();
            ctl_telefone_representante.Clear();
            ctl_email_representante.Clear();
        }

        /// <summary>
        /// Checks the required controls on the representatives tab, found by name among tabDados'
        /// controls.
        /// </summary>
        private bool ValidaCampoObrigatorioRepresentante()
        {
            bool retorno = true;
            if (!UteisForms.campoObrigatorio(this.tabDados.Controls["tabRepresentantes"]))
            {
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// Asks for confirmation, builds a PessoaRepresentante from the tab's fields and sends it
        /// to the business layer. Returns false on "No", on a failed required check or on any
        /// exception.
        /// </summary>
        private bool salvaPessoaRepresentante()
        {
            PessoaRepresentante pesR = new PessoaRepresentante();
            string operacao = null;
            bool status = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    if (!ValidaCampoObrigatorioRepresentante())
                        return false;

                    // Same rule as the person save: an empty representative id means inclusion,
                    // and a filled one is parsed for alteration.
                    if (String.IsNullOrEmpty(ctl_pessoa_representante_id.Text))
                        operacao = "incluir";
                    else
                    {
                        operacao = "alterar";
                        pesR.pessoa_representante_id = Int32.Parse(ctl_pessoa_representante_id.Text);
                    }

                    pesR.nome_representante = ctl_nome_representante.Text;
                    pesR.telefone_representante = ctl_telefone_representante.Text;
                    pesR.email_representante = ctl_email_representante.Text;
                    // Convert.ToInt32 throws FormatException when the person id box is empty, so a
                    // representative cannot be saved for a person not yet saved; the catch shows
                    // the message and false is returned.
                    pesR.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);


                    // The form and NomeFormulario are passed along with the data and operation.
                    status = bll.SalvarRegistroRepresentante(pesR, operacao, this, NomeFormulario);

                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }

            return status;
        }

        /// <summary>
        /// Binds the representatives grid to whatever the business layer returns for the person.
        /// Errors are shown as a message and leave the grid as it was.
        /// </summary>
        private void carregaDadosRepresenatante(Int32 IdPessoa)
        {
            try
            {
                this.gridPessoaRepresentante.DataSource = bll.CarregaDadosRepresenatante(IdPessoa);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
    }
}
