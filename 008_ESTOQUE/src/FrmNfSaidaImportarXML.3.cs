/*
 * Imports NF-e data into the note screen. It registers a client from document data, loads a stored
 * XML into the pre-launch tab and lays out the items grid. It looks up unit ids, and it saves the
 * note header, items, faturas and payments under one SQL transaction. A save passes through
 * btnSalvar_Click in this order: an access-key duplicate check, the Mensagem gate, ValidacoesNota,
 * then the transactional SalvaNota(). Form fields carry shared state: IdNota, listaFaturas,
 * listaNfe, Mensagem and importarTodos steer or feed the save, and the connection, DAOs and tran
 * are stored in fields before the Salvar* methods are called. LimpaPreLancamento resets that state
 * after a committed save and before each pre-launch fill.
 */
using ACBrLib.MDFe;
using BLL;
using DAO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmNfSaidaImportarXML : Form
    {
        /// <summary>
        /// Builds a new person flagged only as a client (tipo_cliente "S", every other tipo_ flag
        /// "N"), inserts it through PessoaDAO, and puts the new id and corporate name into the
        /// supplier boxes. A failed insert ends in one error message box before those boxes are
        /// touched.
        /// </summary>
        private void insereCliente(string Cnpj, string RazaoSocial, string Fantasia, String IE,
                                   string Logradouro, string Numero, string Bairro, string CodMunicipio,
                                   string Municipio, string Uf, string CEP, string Fone)
        {
            POJOS.Pessoa TO = new POJOS.Pessoa();

            // An empty trade name falls back to the corporate name, so nome_pessoa is never left
            // blank when RazaoSocial is filled.
            if (Fantasia == "")
            {
                Fantasia = RazaoSocial;
            }

            // nome_pessoa gets the trade name, or the corporate name after the fallback above,
            // while razao_social always gets the corporate name.
            TO.nome_pessoa = Fantasia;
            TO.razao_social = RazaoSocial;
            TO.tipo_cliente = "S";
            TO.tipo_fornecedor = "N";
            TO.tipo_fabricante = "N";
            TO.tipo_funcionario = "N";
            TO.tipo_transportador = "N";
            TO.tipo_emitente = "N";
            TO.tipo_vendedor = "N";
            TO.tipo_tecnico = "N";
            TO.tipo_entregador = "N";
            TO.codigo_migracao = "";
            TO.convenio_id = 0;
            // The record is scoped to the company in UteisEmpresa.IdEmpresa, the same scope
            // RetornaUnidadeProduto uses for product lookups.
            TO.empresa_id = UTEIS.UteisEmpresa.IdEmpresa;

            // Only street, number, district, postal code and the IBGE municipality code come from
            // the caller; complement and reference stay empty.
            POJOS.PessoaEndereco EnderecoPessoa = new POJOS.PessoaEndereco();
            EnderecoPessoa.logradouro = Logradouro;
            EnderecoPessoa.numero = Numero;
            EnderecoPessoa.complemento = "";
            EnderecoPessoa.referencia = "";
            EnderecoPessoa.bairro = Bairro;
            EnderecoPessoa.cep = CEP;
            EnderecoPessoa.codibge = CodMunicipio;
            TO.EnderecoPessoa = EnderecoPessoa;

            // The CNPJ and the state registration are the only documents filled from the caller;
            // every other document field is empty or null.
            POJOS.PessoaDocumento DocumentoPessoa = new POJOS.PessoaDocumento();

            DocumentoPessoa.ie = IE;
            DocumentoPessoa.im = "";
            DocumentoPessoa.cpfCnpj = Cnpj;
            DocumentoPessoa.rg = "";
            DocumentoPessoa.orgao_emissor_rg = "";
            DocumentoPessoa.data_emissao_rg = null;
            DocumentoPessoa.pis = "";
            DocumentoPessoa.cnh = "";
            DocumentoPessoa.ctps = "";
            DocumentoPessoa.titulo_eleitor = "";
            DocumentoPessoa.titulo_zona = "";
            DocumentoPessoa.titulo_secao = "";
            TO.DocumentoPessoa = DocumentoPessoa;

            // The contact, information and sales blocks below carry only blank, null or zero
            // defaults, with vendedor "N", and each is attached to TO before the insert.
            POJOS.PessoaContato ContatoPessoa = new POJOS.PessoaContato();
            ContatoPessoa.nome_contato = "";
            ContatoPessoa.telefone_celular = "";
            ContatoPessoa.telefone_residencial = "";
            ContatoPessoa.telefone_comercial = "";
            ContatoPessoa.facebook = "";
            ContatoPessoa.whatsapp = "";
            ContatoPessoa.email = "";
            ContatoPessoa.site = "";
            ContatoPessoa.linkedin = "";
            ContatoPessoa.skype = "";
            TO.ContatoPessoa = ContatoPessoa;

            POJOS.PessoaInformacao InformacaoPessoa = new POJOS.PessoaInformacao();
            InformacaoPessoa.foto = null;
            InformacaoPessoa.data_ultimavenda = null;
            InformacaoPessoa.data_ultimacompra = null;
            InformacaoPessoa.data_nascimento = null;
            InformacaoPessoa.nome_pai = "";
            InformacaoPessoa.nome_mae = "";
            InformacaoPessoa.local_trabalho = "";
            InformacaoPessoa.renda_mensal = 0;
            InformacaoPessoa.cargo_id = 0;
            InformacaoPessoa.data_admissao = null;
            InformacaoPessoa.data_demissao = null;
            InformacaoPessoa.tipo_sanguineo = "";
            InformacaoPessoa.naturalidade = "";
            InformacaoPessoa.escolaridade = "";
            InformacaoPessoa.nome_conjuge = "";
            InformacaoPessoa.quantidade_filhos = 0;
            InformacaoPessoa.observacao = "";
            InformacaoPessoa.foto_caminho = null;
            TO.InformacaoPessoa = InformacaoPessoa;

            POJOS.PessoaVenda VendaPessoa = new POJOS.PessoaVenda();
            VendaPessoa.rota_id = 0;
            VendaPessoa.vendedor_id = 0;
            VendaPessoa.planoconta_id = 0;
            VendaPessoa.tipo_venda_id = 0;
            VendaPessoa.departamento_id = 0;
            VendaPessoa.descontomaximo = 0;
            VendaPessoa.limitecredito = 0;
            VendaPessoa.saldo_credor = 0;
            VendaPessoa.saldo_devedor = 0;
            VendaPessoa.vendedor = "N";
            VendaPessoa.bloqueio = "";
            VendaPessoa.motivo_bloqueio = "";
            VendaPessoa.tipo_bloqueio = "";
            VendaPessoa.senha_palm = "";
            VendaPessoa.login_palm = "";
            VendaPessoa.comissao_venda = 0;
            VendaPessoa.senha_farmacia_popular = "";
            TO.VendaPessoa = VendaPessoa;

            // SALVA
            try
            {
                // A fresh connection is opened for this one insert and disposed at the end of the
                // using block.
                DB.ConexaoSql objConn = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = objConn.Open())
                {
                    DAO.PessoaDAO objDAO = new DAO.PessoaDAO(conn);

                    try
                    {
                        // TO.pessoa_id is never set before this call and is read only after
                        // InserirRegistro returns.
                        objDAO.InserirRegistro(TO, null);
                        txtCodFornecedor.Text =Convert.ToString(TO.pessoa_id);
                        txtFornecedor.Text = TO.razao_social;
                        MessageBox.Show("Fornecedor:" + TO.nome_pessoa + " incluído com sucesso!", "Aviso", 
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception)
                    {
                        // The inner catch rethrows unchanged, so every failure reaches the outer
                        // handler and is shown as " Erro :: " followed by its message.
                        throw;
                    }
                    // Close is reached only when the insert succeeds; on failure the using block
                    // still disposes the connection.
                    objConn.Close();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(" Erro :: " + Ex.Message);
            }

        }

        // CONSULTAR NFE
        private void préLançamentoNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Fills the pre-launch tab from a stored NF-e XML. It stops on the launch check, on
            // status "N" (not manifested) or "R" (rejected), or on a No answer, and otherwise
            // parses the XML and hands it to PreLancamento. Associations are cleared first, so
            // even a cancelled attempt drops earlier ones.
            ListaProdutosAssociados.Clear();

            // SE EXISTE LANÇAMENTO, SAI FORA
            string mChaveNfe = "";
            // These locals start empty and are read as they stand by the checks below.
            string mStatus = "";
            string mXml = "";
            string mNumero = "";

            // Verifica se a nota já foi lançada
            if (ExisteLancamento(mChaveNfe))
            {
                // The ExisteLancamento call sits outside the try below, so a database error there
                // is not caught by this handler.
                return;
            }

            // The status checks run before the confirmation box, so a note that was not manifested
            // or was rejected never reaches the parsing step.
            if (mStatus == "N")
            {
                MessageBox.Show("Nota ainda não manifestada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (mStatus == "R")
            {
                MessageBox.Show("Nota reprovada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // VEJA SE ELE REALMENTE QUER FAZER O PRÉ-LANÇAMENTO DA NOTA
            if (MessageBox.Show("Deseja fazer o Pré-Lançamento da Nota " + mNumero + " ? ",
                               "Diamante NFC-e",
                               MessageBoxButtons.YesNo,
                               MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // FAZ O PRÉ LANÇAMNETO
                try
                {
                    XmlDocument xmldoc = new XmlDocument();
                    // The empty-XML check sits inside the Yes branch but before
                    // LimpaPreLancamento, so answering Yes without an XML leaves the screen as it
                    // was.
                    if (mXml == "")
                    {
                        MessageBox.Show("Xml vásio.\nfaça o Download do XML.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    // LoadXml throws on malformed text, and that exception lands in the catch
                    // below.
                    xmldoc.LoadXml(mXml);

                    // LIMPA AS CAIXAS DO PRÉ-LANÇAMENTO
                    LimpaPreLancamento();

                    // The tab switch that follows runs only if PreLancamento returns without
                    // throwing, so a failed fill stays on the current tab.
                    PreLancamento(xmldoc);

                    // VAI PARA O TAB DE PRÉ-LANÇAMENTO
                    Dados.SelectedTab = tabPreLancamento;
                }
                catch (Exception ex)
                {
                    // When iErro is zero, any failure is reported as a corrupt XML that needs a
                    // new download; a non-zero iErro shows the exception's own message instead.
                    if (iErro == 0)
                    {
                        MessageBox.Show("Arquivo XML corrompido. \nfaça o download do XML, novamente.", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

            }           

        }
        // IMPORTARXML
        private void btnImportarXml_Click(object sender, EventArgs e)
        {
            // The model field is required before an import starts.
            if (txtModelo.Text == "")
            {
                MessageBox.Show("Informe o modelo !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // importarTodos false marks a single import, which makes SalvaNota() show its success
            // box and open the note detail screen after committing.
            importarTodos = false;
            importarXML();
        }

        /// <summary>
        /// Looks up a stored note by access key through NfSaidaDAO.LocalizarRegistroChave,
        /// returning false when a record is found and true when none is. It mirrors
        /// SalvaNota(string), except that an empty key is still looked up and errors are not caught
        /// here.
        /// </summary>
        private bool ExisteLancamento(string ChaveNfe)
        {
            bool retorno = true;

            SqlConnection conn;
            using (conn = new DB.ConexaoSql().Open())
            {
                // INSTANCIA O OBJETO DE ACESSO A DADOS
                DAO.NfSaidaDAO objDAO = new DAO.NfSaidaDAO(conn);

                if (objDAO.LocalizarRegistroChave(ChaveNfe) != null)
                {
                    retorno = false;
                }
            }
            return retorno;
        }
        // FORMATA A DATA GRID DOS ITEMS
        private void FormataItensNota()
        {
            // Describes the item grid's columns as FormataColunaDataGrid entries and passes them
            // to UteisForms.formataGrade2. Flags are "x" when set and "" when not: TravarColuna is
            // "x" on every entry, AlinharColuna is "x" from NCM onward, and InvisivelColuna is "x"
            // only for Icms Orig, Icms St., Mod. BC. and Mod. Bc. St.
            FormataColunaDataGrid objSeta = null;
            List<FormataColunaDataGrid> myList = new List<FormataColunaDataGrid>();

            myList.Clear();

            // The first two entries sit at the positions ValidacoesNota reads as Cells[0], the
            // product id that must not be null, and Cells[1], the product code shown in its error.
            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Id. Produto";
            objSeta.TamanhoColuna = "60";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Cód. Produto";
            objSeta.TamanhoColuna = "130";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "EAN";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            // The description gets the widest column (300), while CFOP has the narrowest (50).
            objSeta.NomeColuna = "Descrição";
            objSeta.TamanhoColuna = "300";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "NCM";
            objSeta.TamanhoColuna = "70";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "CFOP";
            objSeta.TamanhoColuna = "50";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Unidade";
            objSeta.TamanhoColuna = "60";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "EAN Trib.";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Quantidade";
            objSeta.TamanhoColuna = "80";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Valor Unit.";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Valor Prod";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Icms Orig";
            objSeta.TamanhoColuna = "130";
            objSeta.FormatoColuna = "";
            // Icms Orig is the first hidden entry and keeps a width of 130, unlike its 100-wide
            // neighbours.
            objSeta.InvisivelColuna = "x";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Icms St.";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "x";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Mod. BC.";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "x";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Base Icms";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Alíquota Icms";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "VAlor Icms";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Mod. Bc. St.";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "x";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "MVa";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Base ST.";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Alíquota ST.";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Valor ST.";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "CST Pis";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Base Pis";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Alíquota Pis";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Valor Pis";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "CST Cofins";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Base Cofins";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Alíquota Cofins";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Valor Cofins";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Alíquota IPI";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Valor IPI";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);


            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Valor Frete";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);


            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "CST Icms.";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Valor Despesa";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Valor Desconto";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);

            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Valor Seguro";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);
            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "Redução Base";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);
            // The FCP-ST and FCP base, rate and value entries close the list, using their short
            // names as headers.
            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "vBCFCPST";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);
            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "pFCPST";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);
            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "vFCPST";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);
            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "vBCFCP";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);
            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "pFCP";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);
            objSeta = new FormataColunaDataGrid();
            objSeta.NomeColuna = "vFCP";
            objSeta.TamanhoColuna = "100";
            objSeta.FormatoColuna = "";
            objSeta.InvisivelColuna = "";
            objSeta.TravarColuna = "x";
            objSeta.AlinharColuna = "x";
            myList.Add(objSeta);
            // The finished list is applied to gridItensNota in a single call after every entry has
            // been added.
            UteisForms.formataGrade2(gridItensNota, myList);
        }
        // RETORNA ID UNIDADE DE MEDIDA
        private int RetornaUnidade(string Unidade)
        {
            // Maps a unit code to its id through UnidadeMedidaDAO.getIdUnidadeMedida with the
            // fixed "E" argument. It returns 0 both when no unit matches and when the lookup
            // throws (the error is also shown), so a 0 result alone does not tell the two apart.
            int retorno = 0;
            try
            {
                DB.ConexaoSql objConn = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = objConn.Open())
                {
                    // INSTANCIA OBJETO DA CLASSE DE ACESSO A DADOS
                    UnidadeMedidaDAO objDAO = new UnidadeMedidaDAO(conn);

                    POJOS.UnidadeMedida pojoUnidadeMedida = null;
                    pojoUnidadeMedida = objDAO.getIdUnidadeMedida(Unidade, "E");
                    if (pojoUnidadeMedida != null)
                    {
                        retorno = pojoUnidadeMedida.unidade_medida_id;
                    }
                    // Close is reached only without an exception; the using block disposes the
                    // connection either way.
                    objConn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return retorno;
        }
        // RETORNA ID UNIDADE PRODUTO
        private int RetornaUnidadeProduto(int ProdutoId)
        {
            // Loads the product by produto_id within the current company and returns its
            // unidade_medida_ult_compra_id. A 0 result means not found or a failed lookup, and
            // failures are also shown in a message box.
            int retorno = 0;
            try
            {
                DB.ConexaoSql objConn = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = objConn.Open())
                {
                    // INSTANCIA OBJETO DA CLASSE DE ACESSO A DADOS
                    ProdutoDAO objDAO = new ProdutoDAO(conn);

                    POJOS.Produto pojoProduto = null;
                    pojoProduto = objDAO.LocalizarRegistro(ProdutoId.ToString(), "produto_id", null, UTEIS.UteisEmpresa.IdEmpresa, false);
                    if (pojoProduto != null)
                    {
                        retorno = pojoProduto.unidade_medida_ult_compra_id;
                    }
                    objConn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return retorno;
        }
        // evento do botao salvar
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Saving stops at the first failed gate. SalvaNota(string) returning false means a
            // note with this access key is already stored. A non-empty Mensagem is then shown and
            // blocks the save. Finally ValidacoesNota must pass before the transactional
            // SalvaNota() runs.
            if (!SalvaNota(txtChaveNfe.Text))
            {
                Cursor = Cursors.Default;
                MessageBox.Show("Nota já Lançada!", " Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Mensagem is cleared only by LimpaPreLancamento, so a message left over from the
            // pre-launch fill keeps blocking until the screen is reset.
            if (Mensagem != "")
            {
                Cursor = Cursors.Default;
                MessageBox.Show(Mensagem, " Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // efetua as validacoes
            if (ValidacoesNota())
            {
                // LIMPA A GRADE DE ERROS
                gridErros.DataSource = null;

                // vai salvar uma nota
                SalvaNota();
            }

            // The cursor returns to default on every exit path, including a failed validation.
            Cursor = Cursors.Default;
        }
        // VALIDACOES
        private bool ValidacoesNota()
        {
            try
            {
                // Checks the header in a fixed order and returns false with a message at the first
                // failure. An empty supplier code is not an error: it is rewritten to "0" in the
                // text box, and that value stays on the form.
                if (txtCodFornecedor.Text == "")
                {
                    txtCodFornecedor.Text = "0";
                }
                if (txtSerie.Text == "")
                {
                    MessageBox.Show("Atenção!Série é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (this.txtNumNota.Text == "")
                {
                    MessageBox.Show("Atenção!Nº da Nota é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (this.txtNaturezaOperacao.SelectedValue == null)
                {
                    MessageBox.Show("Atenção!Natureza de Operação é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // Both date boxes must pass UteisForms.IsDate before Convert.ToDateTime is applied
                // to them below.
                if (!UteisForms.IsDate(txtEntrada.Text))
                {
                    MessageBox.Show("Atenção!Data de entrada é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (!UteisForms.IsDate(txtEmissao.Text))
                {
                    MessageBox.Show("Atenção!Data de emissão é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                DateTime mDataEntrada = Convert.ToDateTime(txtEntrada.Text);
                DateTime mDataEmissao = Convert.ToDateTime(txtEmissao.Text);
                // The entry date is compared with the server clock from UteisForms.DataServidor,
                // not the local machine's.
                if (mDataEntrada > UteisForms.DataServidor())
                {
                    MessageBox.Show("Atenção!Data de entrada não pode ser maior que a data do dia!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // The comparison is strict, so an emission date equal to the entry date passes,
                // while an emission date one day after entry is rejected.
                if (mDataEmissao > mDataEntrada)
                {
                    MessageBox.Show("Atenção!Data de emissão não pode ser maior que a data de entrada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // Every grid row needs a product id in its first cell. The first row with a null
                // id is reported by the code in its second cell and blocks the save.
                int linhas = gridItensNota.Rows.Count;
                for (int Linha = 0; Linha < linhas; Linha++)
                {
                    if (gridItensNota.RowCount > 0 && gridItensNota.Rows[Linha].Cells[0].Value == null)
                    {
                        MessageBox.Show("Produto " + this.gridItensNota.Rows[Linha].Cells[1].Value.ToString() +
                                        " não associado e nem cadastrado!", " Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return true;
        }
        /// <summary>
        /// Duplicate check on the access key that returns false only when NfSaidaDAO finds a stored
        /// note with that key. An empty key skips the lookup and returns true, and so does a lookup
        /// that throws, after its error is shown.
        /// </summary>
        private bool SalvaNota(string Chave)
        {
            bool retorno = true;
            if (Chave == "")
            {
                return true;
            }
            try
            {
                SqlConnection conn;
                using (conn = new DB.ConexaoSql().Open())
                {
                    // INSTANCIA O OBJETO DE ACESSO A DADOS
                    DAO.NfSaidaDAO objDAO = new DAO.NfSaidaDAO(conn);

                    if (objDAO.LocalizarRegistroChave(Chave) != null)
                    {
                        retorno = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(" Erro :: " + Ex.Message);
            }
            return retorno;
        }
        private void SalvaNota()
        {
            try
            {
                // The wrapper, connection and four DAOs are kept in form fields, and tran is
                // opened on that same connection, all before SalvarRegistro, SalvarRegistroItem,
                // SalvarFatura and SalvarPagamento are called.
                conexaoSQL_TRAN = new DB.ConexaoSql();
                using (SqlConnection conn = conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    // INSTANCIA O OBJETO DE ACESSO A DADOS
                    rmSaidaDAO = new NfSaidaDAO(conn_TRAN);
                    rmDAOItems = new NfSaidaItensDAO(conn_TRAN);
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn_TRAN);
                    rmnfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(conn_TRAN);

                    // ReadUncommitted isolation lets reads under this transaction see rows that
                    // other sessions have not committed.
                    tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);

                    // The header is written first; only the boolean result of SalvarRegistroItem
                    // decides between commit and rollback.
                    SalvarRegistro();
                    if (SalvarRegistroItem())
                    {
                        // Faturas are saved only when listaFaturas has entries, and
                        // SalvarPagamento runs in both branches, after the faturas when there are
                        // any.
                        if (listaFaturas.Count > 0)
                        {
                            // SALVAR FATURA
                            SalvarFatura();

                            // SALVAR PAGAMENTO
                            SalvarPagamento();
                        }
                        else
                        {
                            // SALVAR PAGAMENTO
                            SalvarPagamento();
                        }

                        // Nothing is committed until the header, items and payments have all been
                        // written under tran.
                        tran.Commit();

                        // For a single import, the success box and detail screen use IdNota, so
                        // this block must run before LimpaPreLancamento resets IdNota to 0.
                        if (!importarTodos)
                        {
                            MessageBox.Show("Nota importada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            // TELA OPEN PARA VER A NOTA FISCAL
                            Form frmDetalheNota = null;

                            frmDetalheNota = new FrmNfSaidaDetalhe();
                            // The detail form is created here only to read its Name, which forms
                            // the "ESTOQUE.<Name>" key handed to menuPrincipal along with the note
                            // id as text.
                            UTEIS.MenuSistema.menuPrincipal($"ESTOQUE.{frmDetalheNota.Name}", IdNota.ToString() ?? "", "RETAGUARDA");
                        }

                        // LIMPA A CONSULTA DA NFE
                        LimpaPreLancamento();

                        IdNota = 0;
                    }
                    else
                    {
                        IdNota = 0;
                        // A failed item save rolls back the whole transaction, header included,
                        // and the pre-launch screen is not cleared.
                        tran.Rollback();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception skips both Commit and Rollback; disposing the connection at the end
                // of the using block rolls back the open transaction, and the screen keeps its
                // data.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        // APOS LANCAR A NOTA, LIMPA A TELA DE LANÇAMENTO DA NOTA
        private void LimpaPreLancamento()
        {
            // Resets everything a save reads: IdNota, the NF-e and fatura lists, and Mensagem. A
            // leftover Mensagem would block btnSalvar_Click, and stale faturas would trigger
            // SalvarFatura on the next save.
            IdNota = 0;

            listaNfe.Clear();

            listaFaturas.Clear();

            Mensagem = "";

            // LIMPA A TELA DE PRÉ-LANÇAMENTO
            gridItensNota.DataSource = null;
            // ListaProdutosAssociados is emptied here as well as at the start of the pre-launch
            // handler.
            ListaProdutosAssociados.Clear();
            // Text boxes are cleared before the combos are reloaded and the entry date is
            // refilled, so the server date written last is not wiped by limparTextBoxes.
            UteisForms.limparTextBoxes(this);
            carregaCombo();
            txtEntrada.Text = Convert.ToString(UteisForms.DataServidor());
        }
    }
}
