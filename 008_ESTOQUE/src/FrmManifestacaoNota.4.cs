/*
 * Supports turning a manifested incoming electronic invoice into a pre-entry. A menu action takes
 * the selected manifest row, refuses keys already entered and rows with status N or R, parses the
 * stored XML, hands it to PreLancamento and then switches to the pre-entry tab. Lookup helpers
 * each open their own connection through DB.ConexaoSql and show failures in a message box instead
 * of throwing, so a failed lookup reads as not found. Product matching tries the principal EAN
 * first, then the product id recorded for the same supplier reference in earlier entry items. The
 * items grid layout fixes the column positions that row colouring and product association read by
 * index, and the file can also register a supplier from invoice data or delete a temporary
 * association tied to the current key.
 */
using FORMSPADRAO;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmManifestacaoNota : Form
    {
        /// <summary>
        /// Builds a supplier Pessoa from invoice issuer fields and inserts it through PessoaDAO. On
        /// success, the new pessoa_id and razão social go into txtCodFornecedor and txtFornecedor.
        /// Every nested object (address, document, contact, information, sales) is created, and its
        /// unused fields are set to empty strings, zero or null, so the DAO receives a fully
        /// populated graph. Connection or insert errors are caught at the outer level and shown as
        /// ' Erro :: ' messages, and the caller is not told whether the insert happened.
        /// </summary>
        private void insereFornecedor(String Cnpj, String RazaoSocial, String Fantasia, String IE, String Logradouro, String Numero, String Bairro, String CodMunicipio, String Municipio, String Uf, String CEP, String Fone)
        {

            Pessoa rmPessoa = new Pessoa();

            // Only an exact empty string is replaced, and the razão social then doubles as the
            // display name. A null Fantasia is kept as null.
            if (Fantasia == "")
            {
                Fantasia = RazaoSocial;
            }

            rmPessoa.nome_pessoa = Fantasia;
            rmPessoa.razao_social = RazaoSocial;
            // The record is flagged as supplier only, and every other role flag below is 'N'.
            rmPessoa.tipo_cliente = "N";
            rmPessoa.tipo_fornecedor = "S";
            rmPessoa.tipo_fabricante = "N";
            rmPessoa.tipo_funcionario = "N";
            rmPessoa.tipo_transportador = "N";
            rmPessoa.tipo_emitente = "N";
            rmPessoa.tipo_vendedor = "N";
            rmPessoa.tipo_tecnico = "N";
            rmPessoa.tipo_entregador = "N";
            rmPessoa.codigo_migracao = "";
            rmPessoa.convenio_id = 0;
            // Ties the new person to the company currently held in UteisEmpresa.IdEmpresa.
            rmPessoa.empresa_id = UteisEmpresa.IdEmpresa;

            PessoaEndereco rmPendereco = new PessoaEndereco();
            rmPendereco.logradouro = Logradouro;
            String strNumero = "", strComplemento = "";
            // Numbers longer than five characters are cut to their first five for numero, and the
            // full text goes to complemento so nothing is lost. For example, 'KM 12 SALA 3' gives
            // numero 'KM 12' and complemento 'KM 12 SALA 3'. Five characters or fewer are kept
            // whole with an empty complemento. This runs before the try block, so a null Numero
            // throws to the caller.
            if (Numero.Length > 5)
            {
                strNumero = Numero.Substring(0, 5);
                strComplemento = Numero;
            }
            else
            {
                strNumero = Numero;
            }
            rmPendereco.numero = strNumero;
            rmPendereco.complemento = strComplemento;
            rmPendereco.referencia = "";
            rmPendereco.bairro = Bairro;
            rmPendereco.cep = CEP;
            rmPendereco.codibge = CodMunicipio;
            // The country code is fixed here rather than taken from the parameters.
            rmPendereco.codigo_pais = 1058;

            rmPessoa.EnderecoPessoa = rmPendereco;

            PessoaDocumento rmPpessoaDocumento = new PessoaDocumento();
            rmPpessoaDocumento.ie = IE;
            rmPpessoaDocumento.im = "";
            // The CNPJ is stored exactly as received, with no formatting or validation in this
            // method.
            rmPpessoaDocumento.cpfCnpj = Cnpj;
            rmPpessoaDocumento.rg = "";
            rmPpessoaDocumento.orgao_emissor_rg = "";
            rmPpessoaDocumento.data_emissao_rg = null;
            rmPpessoaDocumento.pis = "";
            rmPpessoaDocumento.cnh = "";
            rmPpessoaDocumento.ctps = "";
            rmPpessoaDocumento.titulo_eleitor = "";
            rmPpessoaDocumento.titulo_zona = "";
            rmPpessoaDocumento.titulo_secao = "";

            rmPessoa.DocumentoPessoa = rmPpessoaDocumento;

            // Contact, information and sales objects are attached with only blank, zero or null
            // values, so the new supplier starts with no phone, e-mail, credit limit or sales
            // links.
            PessoaContato rmPessoaContato = new PessoaContato();
            rmPessoaContato.nome_contato = "";
            rmPessoaContato.telefone_celular = "";
            rmPessoaContato.telefone_residencial = "";
            rmPessoaContato.telefone_comercial = "";
            rmPessoaContato.facebook = "";
            rmPessoaContato.whatsapp = "";
            rmPessoaContato.email = "";
            rmPessoaContato.site = "";
            rmPessoaContato.linkedin = "";
            rmPessoaContato.skype = "";

            rmPessoa.ContatoPessoa = rmPessoaContato;

            PessoaInformacao rmPessoaInformacao = new PessoaInformacao();
            rmPessoaInformacao.foto = null;
            rmPessoaInformacao.data_ultimavenda = null;
            rmPessoaInformacao.data_ultimacompra = null;
            rmPessoaInformacao.data_nascimento = null;
            rmPessoaInformacao.nome_pai = "";
            rmPessoaInformacao.nome_mae = "";
            rmPessoaInformacao.local_trabalho = "";
            rmPessoaInformacao.renda_mensal = 0;
            rmPessoaInformacao.cargo_id = 0;
            rmPessoaInformacao.data_admissao = null;
            rmPessoaInformacao.data_demissao = null;
            rmPessoaInformacao.tipo_sanguineo = "";
            rmPessoaInformacao.naturalidade = "";
            rmPessoaInformacao.escolaridade = "";
            rmPessoaInformacao.nome_conjuge = "";
            rmPessoaInformacao.quantidade_filhos = 0;
            rmPessoaInformacao.observacao = "";
            rmPessoaInformacao.foto_caminho = null;

            rmPessoa.InformacaoPessoa = rmPessoaInformacao;

            PessoaVenda rmPessoaVenda = new PessoaVenda();
            rmPessoaVenda.rota_id = 0;
            rmPessoaVenda.vendedor_id = 0;
            rmPessoaVenda.planoconta_id = 0;
            rmPessoaVenda.tipo_venda_id = 0;
            rmPessoaVenda.departamento_id = 0;
            rmPessoaVenda.descontomaximo = 0;
            rmPessoaVenda.limitecredito = 0;
            rmPessoaVenda.saldo_credor = 0;
            rmPessoaVenda.saldo_devedor = 0;
            rmPessoaVenda.vendedor = "N";
            rmPessoaVenda.bloqueio = "";
            rmPessoaVenda.motivo_bloqueio = "";
            rmPessoaVenda.tipo_bloqueio = "";
            rmPessoaVenda.senha_palm = "";
            rmPessoaVenda.login_palm = "";
            rmPessoaVenda.comissao_venda = 0;
            rmPessoaVenda.senha_farmacia_popular = "";

            rmPessoa.VendaPessoa = rmPessoaVenda;

            try
            {
                // The connection is opened inside using, so it is disposed even when the insert
                // throws.
                DB.ConexaoSql rmCon = new DB.ConexaoSql();
                using (SqlConnection fmCon = rmCon.Open())
                {
                    DAO.PessoaDAO rmDao = new DAO.PessoaDAO(fmCon);
                    // The inner catch only rethrows and leaves reporting to the outer catch. The
                    // text boxes and the success message are reached only when InserirRegistro
                    // returns normally.
                    try
                    {

                        rmDao.InserirRegistro(rmPessoa, null);

                        // pessoa_id is read back from rmPessoa after the insert, so the shown
                        // value depends on InserirRegistro having set it on the object.
                        txtCodFornecedor.Text = rmPessoa.pessoa_id.ToString();
                        txtFornecedor.Text = rmPessoa.razao_social;

                        MessageBox.Show("Fornecedor:" + rmPessoa.nome_pessoa + " incluído com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    // This call is skipped when an exception escapes the inner block, but the
                    // using statement still disposes fmCon.
                    rmCon.Close();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(" Erro :: " + err.Message);

            }

        }

        /// <summary>
        /// Menu handler that starts the pre-entry for the selected manifest row. The order of
        /// checks matters. The duplicate check runs first and itself shows a message and calls
        /// AtualizaLancamento. Then status N (not yet manifested) and R (rejected) are refused,
        /// then an empty XML is refused, and any other status proceeds. Nothing happens when the
        /// grid has no rows.
        /// </summary>
        private void préLançamentoNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {


            if (gridManifestacao.RowCount > 0)
            {
                // The list is cleared before any check, so even an attempt that stops early
                // discards the product ids associated for the previous note.
                ListaProdutosAssociados.Clear();
                // Reads the manifest grid by fixed positions: 0 id, 1 access key, 12 status, 14
                // stored XML. These reads run outside the try, so a null cell or a non-numeric id
                // throws to the event caller.
                int id = Convert.ToInt32(gridManifestacao.CurrentRow.Cells[0].Value.ToString());
                string Sttatus = gridManifestacao.CurrentRow.Cells[12].Value.ToString();
                string Xml = gridManifestacao.CurrentRow.Cells[14].Value.ToString();
                string ChaveNfe = gridManifestacao.CurrentRow.Cells[1].Value.ToString();
                // A key already found among entry notes ends the action here, and ExisteLancamento
                // has already informed the user.
                if (ExisteLancamento(ChaveNfe))
                {
                    return;
                }

                if (Sttatus == "N")
                {
                    MessageBox.Show("Nota ainda não manifestada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (Sttatus == "R")
                {
                    MessageBox.Show("Nota reprovada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    XmlDocument xmldoc = new XmlDocument();

                    // An empty XML column means the document has not been downloaded yet, so the
                    // user is told to download it instead of the code attempting to parse.
                    if (Xml == "")
                    {
                        MessageBox.Show("Xml vazio." + "\n" + "faça o Download do XML.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        // LoadXml throws on malformed text, which lands in the catch below.
                        xmldoc.LoadXml(Xml);
                    }

                    // Form state is cleared before PreLancamento fills it from the parsed
                    // document. The tab switch happens only after filling returns without an
                    // exception.
                    LimpaPreLancamento();

                    PreLancamento(xmldoc);
                    Dados.SelectedTab = tabPreLancamento;

                }
                catch (Exception ex)
                {
                    // iErro is a form field read here. While it is 0, any exception from loading
                    // or pre-entry is reported as a corrupted XML needing a new download. With any
                    // other value, the exception's own message is shown.
                    if (iErro == 0)
                    {
                        MessageBox.Show("Arquivo XML corrompido. " + "\n" + "faça o download do XML, novamente.", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }


                }
            }


        }

        /// <summary>
        /// Returns true when an entry note with this access key exists, after warning the user and
        /// calling AtualizaLancamento for that key. When the lookup throws, the error is shown and
        /// false is returned, so the caller goes on as if the note had not been entered.
        /// </summary>
        private bool ExisteLancamento(string ChaveNfe)
        {
            bool retorno = false;
            try
            {
                DB.ConexaoSql rmCon = new DB.ConexaoSql();
                using (SqlConnection fmCon = rmCon.Open())
                {
                    DAO.NfEntradaDAO rmDAO = new DAO.NfEntradaDAO(fmCon);
                    NfEntrada rmNf = null;

                    // Only a null result counts as not entered, and any returned NfEntrada blocks
                    // the pre-entry.
                    rmNf = rmDAO.LocalizarNotaChave(ChaveNfe);

                    if (rmNf != null)
                    {
                        MessageBox.Show("Nota já lançada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        AtualizaLancamento(ChaveNfe);
                        retorno = true;
                    }
                    rmCon.Close();

                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return retorno;
        }

        /// <summary>
        /// Returns the product id, as text, for an invoice item. It looks first by principal EAN,
        /// then by the supplier's own reference through buscaReferencia. It returns an empty string
        /// when neither finds a product or when an error has been shown.
        /// </summary>
        private string localizaProduto(string EAN, string Referencia, int IdFornecedor)
        {
            string id = "";

            // Single quotes are doubled so the EAN stays inside the SQL literal, and the leading %
            // makes the match a suffix. For example, EAN '7891234' gives WHERE P.ean_principal
            // like '%7891234', which also matches a stored '07891234'. A null EAN becomes '', and
            // the pattern '%' matches any non-null ean_principal.
            string strWhere = "  WHERE P.ean_principal like " + "'%" + (EAN ?? "").Replace("'", "''") + "'";

            try
            {
                DB.ConexaoSql rmCon = new DB.ConexaoSql();
                using (SqlConnection fmCon = rmCon.Open())
                {
                    DAO.ProdutoDAO rmDao = new DAO.ProdutoDAO(fmCon);

                    // The result is kept in the form field rmProdutoXMLEan, so the last EAN match
                    // stays available to other code on the form. When nothing matches, the field
                    // is set to null.
                    rmProdutoXMLEan = rmDao.LocalizarIdProdutoEan(strWhere);

                    if (rmProdutoXMLEan != null)
                    {
                        id = rmProdutoXMLEan.produto_id.ToString();
                    }
                    else
                    {
                        // The fallback opens its own second connection while this one is still
                        // open.
                        id = buscaReferencia(IdFornecedor, Referencia);
                    }

                    rmCon.Close();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(" Erro :: " + erro.Message);
            }
            // An empty string is the not-found value, and callers must test for it before
            // converting to a number.
            return id;
        }

        /// <summary>
        /// Looks up a previously entered item by supplier id and the supplier's product reference,
        /// and returns the product id recorded on it as text. It returns an empty string when none
        /// is found or the lookup fails. This lets a product bought before from the same supplier
        /// be matched even when the invoice EAN is not on the product record.
        /// </summary>
        private string buscaReferencia(int IdFornecedor, string IdReferencia)
        {

            string strRetorno = "";

            try
            {

                DB.ConexaoSql rmCon = new DB.ConexaoSql();
                using (SqlConnection fmCon = rmCon.Open())
                {

                    DAO.NfEntradaItensDAO rmItem = new DAO.NfEntradaItensDAO(fmCon);
                    NfEntradaItens rmItemNFeEntrada = null;

                    rmItemNFeEntrada = rmItem.LocalizarReferencia(IdFornecedor, IdReferencia);

                    if (rmItemNFeEntrada != null)
                    {
                        // Only the product id is taken from the earlier item, and its other fields
                        // are ignored.
                        strRetorno = rmItemNFeEntrada.produto_id.ToString();
                    }

                    rmCon.Close();
                }
            }
            catch (Exception erro)
            {

                MessageBox.Show(" Erro :: " + erro.Message);
            }

            return strRetorno;
        }

        /// <summary>
        /// Describes the items grid columns in order. Each FormataColunaDataGrid gives the header,
        /// width and flags, where 'x' means set and '' means unset. The positions are relied on
        /// elsewhere: 0 is the associated product id, 1 the supplier product code, 2 the EAN, 3 the
        /// description and 7 the taxable EAN. AssociaProduto and the row colouring read and write
        /// these by index, so adding or reordering entries shifts them.
        /// </summary>
        private void FormataItensNota()
        {
            FormataColunaDataGrid rmFormata = null;
            List<FormataColunaDataGrid> rmList = new List<FormataColunaDataGrid>();
            rmList.Clear();

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Id. Produto";
            rmFormata.TamanhoColuna = "60";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Cód. Produto";
            rmFormata.TamanhoColuna = "130";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "EAN";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            // EAN, Descrição and EAN Trib. leave TravarColuna blank, as does the final xProd2.
            // Every other column is marked.
            rmFormata.TravarColuna = "";
            rmFormata.AlinharColuna = "";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Descrição";
            rmFormata.TamanhoColuna = "300";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "";
            rmFormata.AlinharColuna = "";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "NCM";
            rmFormata.TamanhoColuna = "70";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "CFOP";
            rmFormata.TamanhoColuna = "50";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Unidade";
            rmFormata.TamanhoColuna = "60";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "EAN Trib.";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Quantidade";
            rmFormata.TamanhoColuna = "80";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Valor Unit.";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Valor Prod";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Icms Orig";
            rmFormata.TamanhoColuna = "130";
            rmFormata.FormatoColuna = "";
            // Icms Orig, Icms St., Mod. BC. and, further down, Mod. Bc. St. are the only columns
            // marked in InvisivelColuna.
            rmFormata.InvisivelColuna = "x";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Icms St.";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "x";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Mod. BC.";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "x";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Base Icms";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Alíquota Icms";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "VAlor Icms";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            // The first formatting call receives the seventeen entries defined so far. From here
            // on, formataGrade1 is called again after each addition with the whole accumulated
            // list, so the earlier columns are passed repeatedly.
            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Mod. Bc. St.";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "x";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "MVa";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Base ST.";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Alíquota ST.";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Valor ST.";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "CST Pis";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Base Pis";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Alíquota Pis";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Valor Pis";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "CST Cofins";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Base Cofins";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Alíquota Cofins";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Valor Cofins";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Alíquota IPI";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Valor IPI";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Valor Frete";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);
            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "CST Icms.";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);
            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Valor Despesa";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);
            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Valor Desconto";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);
            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Valor Seguro";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);
            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Redução Base";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "vBCFCPST";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "pFCPST";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "vFCPST";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "vBCFCP";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);
            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "pFCP";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade1(gridItensNota, rmList);
            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "vFCP";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            // The last calls switch to formataGrade2 with the same accumulated list, first after
            // vFCP and again after Item.
            UteisForms.formataGrade2(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "Item";
            rmFormata.TamanhoColuna = "100";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "x";
            rmFormata.AlinharColuna = "x";
            rmList.Add(rmFormata);

            UteisForms.formataGrade2(gridItensNota, rmList);

            rmFormata = new FormataColunaDataGrid();
            rmFormata.NomeColuna = "xProd2";
            rmFormata.TamanhoColuna = "300";
            rmFormata.FormatoColuna = "";
            rmFormata.InvisivelColuna = "";
            rmFormata.TravarColuna = "";
            rmFormata.AlinharColuna = "";
            rmList.Add(rmFormata);

        }

        /// <summary>
        /// Runs on each row pre-paint but recolours all rows every time. A row whose column 0
        /// (product id) is null or empty gets a light yellow background with red text, marking an
        /// item not yet associated. Any other row gets blue text, and only its ForeColor is set in
        /// that branch.
        /// </summary>
        private void gridItensNota_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            foreach (DataGridViewRow row in gridItensNota.Rows)
            {
                //verificando se existe associação
                if (row.Cells[0].Value == null || row.Cells[0].Value.ToString() == "")
                {
                    row.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 192);
                    row.DefaultCellStyle.ForeColor = Color.Red;
                }
                else
                {
                    row.DefaultCellStyle.ForeColor = Color.Blue;
                }
            }
        }

        private void tsmAssociarProduto_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Associates the current item row with a product the user picks in FrmPesquisaPadrao, and
        /// a row that already has a product id is refused. After the modal search,
        /// ProdutosAssociados decides whether the pick is accepted. If it is, the id is added to
        /// ListaProdutosAssociados, stored through SalvaAssociacao with the row's supplier code,
        /// and written into every row carrying the same code and EAN. Any exception clears column 0
        /// of the current row and is shown to the user.
        /// </summary>
        private void AssociaProduto()
        {
            try
            {
                //VERIFICA PARA NÃO SALVAR DOIS PRODUTOS NA TABELA DE ASSOSIAÇÃO
                if (gridItensNota.RowCount > 0)
                {
                    string strIdProduto = "";
                    // A null cell counts as not associated, and only a non-empty id blocks a
                    // second association.
                    if (gridItensNota.CurrentRow.Cells[0].Value != null)
                    {
                        strIdProduto = gridItensNota.CurrentRow.Cells[0].Value.ToString();
                    }
                    if (strIdProduto != "")
                    {
                        MessageBox.Show("Produto já associado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // Maps each search label to the produto column it filters on.
                Hashtable rmParam = new Hashtable();

                rmParam.Add("Código", "produto_id");
                rmParam.Add("Descrição", "nome_produto");
                rmParam.Add("EAN", "ean_principal");
                rmParam.Add("NCM", "ncm");

                //PESQUISA PADRÃO

                FormataColunaDataGrid rmData = null;
                List<FormataColunaDataGrid> rmList = new List<FormataColunaDataGrid>();

                // Result columns for the search grid, in the same order as the fields selected by
                // strSql below.
                rmData = new FormataColunaDataGrid();
                rmData.NomeColuna = "Id";
                rmData.TamanhoColuna = "90";
                rmData.FormatoColuna = "";
                rmData.InvisivelColuna = "";
                rmData.TravarColuna = "";
                rmData.AlinharColuna = "X";
                rmList.Add(rmData);

                rmData = new FormataColunaDataGrid();
                rmData.NomeColuna = "Descrição";
                rmData.TamanhoColuna = "200";
                rmData.FormatoColuna = "";
                rmData.InvisivelColuna = "";
                rmData.TravarColuna = "";
                rmData.AlinharColuna = "";
                rmList.Add(rmData);

                rmData = new FormataColunaDataGrid();
                rmData.NomeColuna = "EAN";
                rmData.TamanhoColuna = "200";
                rmData.FormatoColuna = "";
                rmData.InvisivelColuna = "";
                rmData.TravarColuna = "";
                rmData.AlinharColuna = "";
                rmList.Add(rmData);

                rmData = new FormataColunaDataGrid();
                rmData.NomeColuna = "NCM";
                rmData.TamanhoColuna = "200";
                rmData.FormatoColuna = "";
                rmData.InvisivelColuna = "";
                rmData.TravarColuna = "";
                rmData.AlinharColuna = "";
                rmList.Add(rmData);

                // NOLOCK lets the search read produto without waiting on locks held by other
                // sessions, at the cost of possibly seeing uncommitted rows.
                string strSql = " SELECT produto_id , nome_produto , ean_principal , ncm FROM produto  (NOLOCK) ";

                // The dialog is told the origin form, tab, group box and grid by name, with
                // Descrição over nome_produto as the default filter at combo index 0.
                FrmPesquisaPadrao frmPesquisa = new FrmPesquisaPadrao(
                     "FrmManifestacaoNota"                                       //NOME FORM ORIGEM
                    , "detalhe"                                                 //DETALHE
                    , rmParam                                                    //CAMPOS TABELA
                    , ""
                    , "Código Produto"                                                //TEXTO PARA O CAMPO COD
                    , "produto"                                                  //NOME TABELA
                    , "Dados"                                                   //TAB ORIGEM
                    , "tabPreLancamento"                                         //TAB DESTINO
                    , ""
                    , "gbItensNota"                                              //GROUPBOX
                    , "gridItensNota"                                            //GRID ORIGEM
                    , "DataGridView"
                    , rmList                                                //FORMATAÇÃO DO GRID
                    , strSql                                                 //SQL INICIAL
                    , "Descrição"                                                 //FILTRO COMBOBOX
                    , "nome_produto"
                    , 0                        //INDICE (COMBOBOX)
                    , "R"
                    , true
                    );

                // ShowDialog blocks until the search closes. The chosen product is then read from
                // FrmPesquisaPadrao.IdProduto, which is static, so it holds whatever the most
                // recent search set.
                frmPesquisa.ShowDialog();

                //ASSOCIA PRODUTO COM FORNECEDOR E ARMAZENA NA TABELA PADRÃO

                if (!ProdutosAssociados())
                {
                    // A rejected pick leaves the row without an id, so it keeps the not-associated
                    // colours.
                    gridItensNota.CurrentRow.Cells[0].Value = "";
                    return;
                }
                else
                {
                    ListaProdutosAssociados.Add(FrmPesquisaPadrao.IdProduto.ToString());
                    // SalvaAssociacao pairs the chosen id with column 1, the supplier product
                    // code. A non-numeric IdProduto makes Convert.ToInt32 throw into the catch
                    // below.
                    SalvaAssociacao(Convert.ToInt32(FrmPesquisaPadrao.IdProduto.ToString()), gridItensNota.CurrentRow.Cells[1].Value.ToString());
                }

                //ATUALIZA EAN PARA NÃO TENTAR ASSOCIAR O MESMO PRODUTO MAIS DE UMA VEZ.

                string EanProduto;
                string EanReferencia;

                // Both values are captured before the loop because the loop overwrites column 2 of
                // matching rows, the current row included. Later rows are therefore still compared
                // with the original invoice EAN.
                EanProduto = gridItensNota.CurrentRow.Cells[2].Value.ToString();
                EanReferencia = gridItensNota.CurrentRow.Cells[1].Value.ToString();

                for (int index = 0; index < gridItensNota.Rows.Count; index++)
                {
                    if (EanProduto == gridItensNota.Rows[index].Cells[2].Value.ToString() && EanReferencia == gridItensNota.Rows[index].Cells[1].Value.ToString())
                    {
                        gridItensNota.Rows[index].Cells[0].Value = FrmPesquisaPadrao.IdProduto.ToString();
                        // Called for each match before NOME_PRODUTO_ASSOCIADO and EAN_ASSOCIADO
                        // are copied into description (3), EAN (2) and taxable EAN (7). This
                        // replaces the invoice's values with the product's.
                        retornaProdutoAssociado(FrmPesquisaPadrao.IdProduto);
                        gridItensNota.Rows[index].Cells[3].Value = NOME_PRODUTO_ASSOCIADO;
                        gridItensNota.Rows[index].Cells[2].Value = EAN_ASSOCIADO;
                        gridItensNota.Rows[index].Cells[7].Value = EAN_ASSOCIADO;
                    }

                }
            }
            catch (Exception error)
            {
                // Clearing column 0 affects only the current row. Rows already updated by the
                // loop, and an association already saved, keep their new values.
                gridItensNota.CurrentRow.Cells[0].Value = "";
                MessageBox.Show(error.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the temporary association of a product and supplier reference for the note whose
        /// key is in txtChaveNfe.Text. Returns true when ExcluirRegistro returns without throwing,
        /// which does not show that a matching row existed. Any error is shown and false is
        /// returned.
        /// </summary>
        private bool RemoverAssociacao(int IdProduto, string IdProdutoReferencia)
        {

            bool retorno = false;

            try
            {
                DB.ConexaoSql rmCon = new DB.ConexaoSql();
                // The connection is released by disposing it at the end of the using block.
                using (SqlConnection fmCon = rmCon.Open())
                {
                    DAO.AssociarProdutoTempDAO rmDAO = new DAO.AssociarProdutoTempDAO(fmCon);
                    AssociarProdutoTemp rmAss = new AssociarProdutoTemp();

                    // The key is taken from the form, so txtChaveNfe must already hold the current
                    // note's key when this is called.
                    rmAss.chave_nfe = txtChaveNfe.Text;
                    rmAss.produto_id = IdProduto;
                    rmAss.produto_id_referencia = IdProdutoReferencia;

                    rmDAO.ExcluirRegistro(rmAss);
                    retorno = true;
                }
            }
            catch (Exception error)
            {
                retorno = false;
                MessageBox.Show(" Erro :: " + error.Message);

            }

            return retorno;
        }
    }
}
