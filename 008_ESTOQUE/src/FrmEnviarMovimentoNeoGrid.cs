using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmEnviarMovimentoNeoGrid : Form
    {
        private readonly string ArquivoMensagem = Application.StartupPath + @"\LogEnviarVendaScanntech.txt";
        /// <summary>
        /// This folder receives the generated files. The Load handler creates it before any send
        /// can run.
        /// </summary>
        private readonly string caminhoArquivoTXT = Application.StartupPath + @"\neogrid";
        public FrmEnviarMovimentoNeoGrid()
        {
            InitializeComponent();
        }

        private void btnBaixar_Click(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Validates both dates and asks for confirmation, then writes every record type into one
        /// new file.
        /// </summary>
        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (MessageBox.Show("Deseja Reenviar os DADOS para a ScannTech ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // The name is the prefix, the company CNPJ, then the server date and time with
                    // separators removed; a time text of "14:05:09" contributes "140509". Because
                    // the name goes down to the second, two sends within the same second target
                    // the same path.
                    string nomeArquivoTXT = "DIUNILEVER_" + UteisEmpresa.Cnpj + "_" +
                                                   UteisForms.formataDataAAAAMMDD(UteisForms.DataServidor().ToString()).Replace("-", "")
                                                   + UteisForms.HoraServidor().ToString().Substring(0, 8).Replace(":", "") + ".txt";


                    string caminhoArquivo = caminhoArquivoTXT + @"\" + nomeArquivoTXT; ;

                    // The calls run in record-ID order, from the 01 header through the 06 invoice
                    // summaries, which is the order the lines reach the file. Each writer catches
                    // and reports its own errors, so a failing section does not stop the later
                    // ones and the success message still appears.
                    CabecalhoArquivo(caminhoArquivo);
                    EnviarVendedores(caminhoArquivo);
                    EnviarClientes(caminhoArquivo);
                    EnviarItensVendidos(caminhoArquivo);
                    EnviarEstoque(caminhoArquivo);
                    EnviarNotas(caminhoArquivo);



                    MessageBox.Show("Arquivo Gerado com Sucesso !\nPasta:" + caminhoArquivo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception xx)
            {
                MessageBox.Show(xx.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Writes one record 05 per product returned for the current company. This record does not
        /// depend on the chosen date range.
        /// </summary>
        private void EnviarEstoque(string caminho)
        {

            // 05 Registro de Espelho do Estoque

            // campo posição conteudo formato tamanho funcao notas padrao
            //1	1001 a 1002	Valor Fixo	n2	2	ID do Registro      este e o #05 = registro de espelho do estoque
            //2	1003 a 1022	EAN-13 ou EAN-14	b	20	Código do Produto de acordo com a Tabela 1, linhas 4 e 5
            //3	1003 a 1022	ID do Produto no GDSN	an	20	Código do Produto  (Tabela 1)
            //4	1023 a 1030	Data	n8	8 	Data da contagem, no formato AAAAMMDD
            //5	1031 a 1045	Quantidade	n15	15	Quantidade do produto informada no campo 3
            //6	1046		Valor fixo	an1	1	Tipo de unidade do saldo estoque: Configurado como “C” para todos os registros
            //7	1047 a 1048	Código conforme a Tabela 5a	an2	2	Código de unidade de medida (UM) da quantidade do produto
            //8	1049 a 1200	Em Branco		252	Preencher com Brancos

            // string a ser enviada  -->   ID 05 + EAN + DATA  + QTD + 'C' + '01' + BRANCOS


            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO produtoDAO = new ProdutoDAO(conn);



                    foreach (Produto item in produtoDAO.ListarEstoqueNeoGrid(UteisEmpresa.IdEmpresa))
                    {
                        string EAN;
                        string estoque;
                        string data;


                        EAN = item.ean_principal.ToString();
                        // With a comma decimal separator, 12.5 formats as "12,500". Removing the
                        // comma leaves "12500", which is zero-padded to 15 with three implied
                        // decimals.
                        estoque = item.estoque_atual.ToString("N3");
                        // The count date is the server date at write time, read again for each
                        // product rather than taken from the product row.
                        data = UteisForms.formataDataAAAAMMDD(UteisForms.DataServidor().ToString()).Replace("-", "");


                        EAN = UteisForms.PreecheComBrancoADireita(EAN, 20);
                        estoque = UteisForms.PreecheComZeroAEsqueda((estoque.Replace(",", "")), 15);
                        string unidademedida = "01";
                        string indicaestoque = "C";
                        string brancos = "";
                        brancos = brancos.PadRight(252, ' ');

                        // Widths 2+20+8+15+1+2+252 make 300 characters, the length shared by every
                        // record type in this file, provided the padding helpers return exactly
                        // the width asked. A changed field width must be offset in the blank
                        // filler by the same amount.
                        string linha = "05" + EAN + data + estoque + indicaestoque + unidademedida + brancos;

                        //Gera arquivo
                        GerarTXT(caminho, linha);

                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


        }


        /// <summary>
        /// Writes one record 04 per item sold between the two dates for the current company. The
        /// dates go to the query as the text typed in the masked boxes.
        /// </summary>
        private void EnviarItensVendidos(string caminho)
        {      // layout	    // 04 Registro de Itens da Nota Fiscal     ;
            //campo posição conteudo formato tamanho funcao notas padrao

            // 1	1001 a 1002	Valor Fixo	n2	2 	ID do Registro  = registro de Itens da Nota Fiscal de Venda a Varejo

            // 2	1003 a 1022	Número da Nota Fiscal	an	20  	Número do Documento da venda

            // 3	1023 a 1025	Número de Série da Nota Fiscal	an	3   	Número de Série da NF-e

            // 4	1026 a 1045	EAN-13 ou EAN-14	b	20  	Código EAN-13 ou EAN-14 do Produto, de acordo com a Tabela 1 (linhas 4 e 5, respectivamente).

            // 5* 	1026 a 1045	ID do Produto no GDSN	an	20  	Código do Produto no GDSN, ex: GTIN-13 ou GTIN-14, de acordo com a Tabela 1.
            //*Código GTIN é aceito em qualquer uma das propriedades desse campo, por isso são usadas as notas de 4 e 5.
            //como está na notação do SOAP, o GTIN é aceito nas notações 4 ou 5.

            // 6	1046 a 1060	Quantidade do Produto	n15 (3)	15  Quantidade do produto informado no campo 3 com 3 casa decimais

            // 7	1061		Valor Fixo	an1	1  	Indica o tipo de quantidade informada: Já seta o campo com “N” = Quantidade Nominal

            // 8	1062 a 1076	Preço Paid by Customer	n15 (2)	15   Preço pago pelo Cliente (Preço líquido unitário, na unidade de venda)
            // 										Somatório do valor do produto e do valor de IPI e, se aplicável, subtrair o abatimento diretamente do valor total ..

            // 9	1077 a 1078	Código conforme a Tabela 5a	an2	2  	Código da F1 da Tabela 5A

            // 10	1079 a 1080	Valor Fixo	n2	2   	Alíquota do ICMS % - Fixo: "01"

            // 11	1081 a 1082	Valor Fixo	n2	2    	Percentual de desconto % - Fixo: "01"

            // 12	1083 a 1090	Valor de IPI	n8 (2)	8 	Valor unitário total de IPI do Produto após o abatimento da primeira da nota fiscal

            // 13	1091 a 1100	Em Branco		10	Preencher com Brancos;

            // 14	1101 a 1108	Data	n8	8  	Data de emissão da Nota Fiscal no formato AAAAMMDD

            // 15	1109 a 1158	Descrição do Produto	an50	50  Descrição do Produto (razão social) ou abreviatura do produto

            // 16	1159 a 1200	Descrição do Produto no GDSN	an50	50  	Deixar em branco


            //string a ser enviada  -->   ID 04 + NUM.NOTA + SERIE + EAN + '01' + 'C' + QTD  + 'N' + PRECO + TOTAL + BRANCOS + FIXO '01' + data + nome do produto + BRANCOS
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    NfSaidaDAO NfSaidaDAO = new NfSaidaDAO(conn);

                    foreach (NfSaidaItens item in NfSaidaDAO.ListaVendasItensNeoGrid(ctl_data_inicial.Text, ctl_data_final.Text, UteisEmpresa.IdEmpresa))
                    {
                        string numnota;
                        string serie;
                        string ean;
                        string produto;
                        string quantidade;
                        string preco;
                        string total;
                        string dataemissao;

                        numnota = item.numero_nota.ToString();
                        serie = item.serie.ToString();
                        ean = item.EAN;
                        produto = item.NomeProduto;
                        quantidade = item.quantidade.ToString("N3");
                        // Price and line total carry two implied decimals: 3.5 formats as "3,50",
                        // becomes "350", and is then zero-padded to 15.
                        preco = item.preco_venda.ToString("N2");
                        total = item.valor_total.ToString("N2");
                        // The emission date comes from the item's own data_saida, unlike the stock
                        // record, which uses the server date.
                        dataemissao = UteisForms.formataDataAAAAMMDD(item.data_saida.ToString()).Replace("-", "");



                        numnota = UteisForms.PreecheComBrancoADireita(numnota, 20);
                        serie = UteisForms.PreecheComBrancoADireita(serie, 3);
                        ean = UteisForms.PreecheComBrancoADireita(ean, 20);
                        quantidade = UteisForms.PreecheComZeroAEsqueda(quantidade.Replace(",", ""), 15);
                        string unidade = "01";
                        string unidadeFracao = "C";
                        preco = UteisForms.PreecheComZeroAEsqueda(preco.Replace(",", ""), 15);
                        total = UteisForms.PreecheComZeroAEsqueda(total.Replace(",", ""), 15);
                        produto = UteisForms.PreecheComBrancoADireita(produto, 50);

                        string GDSN = "N"; // N = quantidade nominal
                        string codigoF1 = "01";
                        string brancos = "";
                        brancos = brancos.PadRight(42, ' ');
                        string imposto = "";
                        imposto = imposto.PadRight(104, ' '); // brancos para completar os campos que não serão usados

                        // Fields go out in this concatenation order. Widths
                        // 2+20+3+20+2+1+15+1+15+15+42+2+8+50+104 add up to 300.
                        string linha = "04" + numnota + serie + ean + unidade + unidadeFracao + quantidade + GDSN + preco + total + brancos + codigoF1 + dataemissao + produto + imposto;

                        //Gera arquivo
                        GerarTXT(caminho, linha);

                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes one record 06 per invoice in the date range for the current company.
        /// </summary>
        private void EnviarNotas(string caminho)
        {


            //  layout	    // 06 Registro de Resumo Financeiro (Venda a Varejo)      Campo Posição	Conteúdo	Formato	Tam.	Função		
            //campo posição conteudo formato tamanho funcao notas padrao
            // 1	1001 a 1002	Valor Fixo	n2	2  	ID do Registro =  registro Resumo Financeiro (Venda a Varejo)
            // 2	1003 a 1022	Número da Nota Fiscal	an	20  	Número do Documento da venda
            // 3	1023 a 1025	Número de Série da Nota Fiscal	an	3	  Número da Série na SEFAZ
            // 4	1026 a 1033	Data	n8	8  Data emissão, formato AAAAMMDD
            // 5	1034 a 1035	Valor Fixo	n2	2  	Código da F1 da Tabela 5A
            // 6	1036 a 1046	CPF do Vendedor	an	11  	CPF do Merchandiser, quando este for cadastrado por CPF
            // 7	1047 a 1060	CNPJ do Cliente	an	14  	CNPJ do Cliente
            // 8	1061 a 1200	Em Branco		240	Preencher com Brancos

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    NfSaidaDAO NfSaidaDAO = new NfSaidaDAO(conn);

                    foreach (VendaNeoGrid item in NfSaidaDAO.ListaVendasNfNeoGrid(ctl_data_inicial.Text, ctl_data_final.Text, UteisEmpresa.IdEmpresa))
                    {
                        string numnota;
                        string serie;
                        string vendedor;
                        string cliente;
                        string dataemissao;

                        numnota = item.numero_nota.ToString();
                        serie = item.serie.ToString();
                        vendedor = item.cpfcnpj_vendedor;
                        cliente = item.cpfcnpj_cliente;
                        dataemissao = UteisForms.formataDataAAAAMMDD(item.data_emissao.ToString()).Replace("-", "");



                        numnota = UteisForms.PreecheComBrancoADireita(numnota, 20);
                        serie = UteisForms.PreecheComBrancoADireita(serie, 3);
                        // Zero-padding fills short documents from the left, so an 11-digit CPF in
                        // the 14-character customer field gets three leading zeros.
                        vendedor = UteisForms.PreecheComZeroAEsqueda(vendedor, 11);
                        cliente = UteisForms.PreecheComZeroAEsqueda(cliente, 14);

                        string codigoF1 = "01";

                        string brancos = "";
                        brancos = brancos.PadRight(240, ' '); // brancos para completar os campos que não serão usados

                        // Widths 2+20+3+8+2+11+14+240 add up to 300.
                        string linha = "06" + numnota + serie + dataemissao + codigoF1 + vendedor + cliente + brancos;

                        //Gera arquivo
                        GerarTXT(caminho, linha);

                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Writes one record 03 per active customer. The query is limited neither by company nor by
        /// the date range.
        /// </summary>
        private void EnviarClientes(string caminho)
        {
            string sql = "";
            //----------------------CARGA CLIENTES
            sql = " SELECT P.pessoa_id , p.nome_pessoa , E.logradouro + ' , ' + E.numero AS endereco, E.bairro , C.nome_cidade ,   C.estado , PC.telefone_celular , D.cpfcnpj , D.rg  , TV.tipo_preco , v.forma_pagamento_id , v.limitecredito ,  V.bloqueio , V.vendedor_id ,  PC.nome_contato , pc.email, E.codibge , E.cep , E.numero " +
                  " FROM pessoa P (NOLOCK) " +
                  " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = P.pessoa_id) " +
                  " INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = P.pessoa_id) " +
                  " INNER JOIN pessoa_contato PC(NOLOCK) ON(PC.pessoa_id = P.pessoa_id) " +
                  " INNER JOIN pessoa_venda V(NOLOCK)ON(V.pessoa_id = P.pessoa_id) " +
                  " INNER JOIN cidade C(NOLOCK) ON(C.cod_cidade = E.codibge) " +
                  " INNER JOIN tipo_venda TV(NOLOCK) ON(TV.tipo_venda_id = V.tipo_venda_id) " +
                  " WHERE P.tipo_cliente = 'S' AND P.inativo = 'N' " +
                  " AND P.pessoa_id NOT IN(0) ORDER BY P.pessoa_id ";

            int cont = 1;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    PessoaDAO pessoaDaov = new PessoaDAO(conn);



                    List<CargaMobileCliente> obj = new List<CargaMobileCliente>();


                    foreach (CargaMobileCliente item in pessoaDaov.CargaMobileClientes(sql))
                    {
                        string c = item.cpf_cgc.ToString(); string documento;

                        string n = UteisForms.removeCaracteresEspeciais(item.nome); string nome;

                        string e = UteisForms.removeCaracteresEspeciais(item.endereco); string endereco;

                        string b = UteisForms.removeCaracteresEspeciais(item.bairro); string bairro;

                        string ci = UteisForms.removeCaracteresEspeciais(item.cidade);


                        string uf = UteisForms.removeCaracteresEspeciais(item.uf); string estado;

                        string tel = UteisForms.removeCaracteresEspeciais(item.telefone); string telefone;

                        string con = UteisForms.removeCaracteresEspeciais(item.contato); string contato;

                        string cep = item.cep;
                        documento   = UteisForms.PreecheComZeroAEsqueda(c, 14);
                        nome        = UteisForms.PreecheComBrancoADireita(n, 50);
                        // The 50-character field that follows the state code is filled from the
                        // city name.
                        estado      = UteisForms.PreecheComBrancoADireita(ci, 50);
                        bairro  = UteisForms.PreecheComBrancoADireita(b, 20);
                        contato = UteisForms.PreecheComBrancoADireita(con, 20);
                        // The phone is trimmed before zero-padding, so surrounding spaces do not
                        // count toward the 15 characters.
                        telefone    = UteisForms.PreecheComZeroAEsqueda(tel.Trim(), 15);
                        endereco    = UteisForms.PreecheComBrancoADireita(e, 75);
                        cep         = UteisForms.PreecheComZeroAEsqueda(cep, 8);
                        string tipoPessoa = "71S";
                        string brancos    = "";
                        brancos = brancos.PadRight(41, ' ');


                        // uf goes in without padding, and the other widths add up to 298, so the
                        // line is 300 characters only when uf has exactly two.
                        string linha = "03" + documento + cep + uf + estado + endereco + nome + tipoPessoa + telefone + contato + bairro + brancos;
                        GerarTXT(caminho, linha);


                        cont += 1;
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            //--- FIM CARGA CLIENTES


        }

        /// <summary>
        /// Writes the single record 01, which must be the first line of the file.
        /// </summary>
        private void CabecalhoArquivo(string caminho)
        {
            // 01 - Registro do Cabeçalho do Arquivo*
            /* 1	1001 a 1002	Valor Fixo	n2	2	ID do Registro       este e o #01 = cabeçalho do arquivo*
            2	1003 a 1018	CNPJ do Fabricante	n14	14	CNPJ do Fabricante
            3	1019 a 1026	Data	n8	8	Data de geração do arquivo (formato AAAAMMDD)
            4	1027 a 1030	Hora	n4	4	Hora de geração do arquivo (formato HHmm)
            5	1031 a 1035	Versão do arquivo	n5	5	Nº da versão do layout dos dados do arquivo (usar o “03000”)
            6	1036 a 1200	Em Branco	150	Preencher com Brancos
            */

            string brancos = " ";
            // The first five characters of the formatted time, with the colon removed, give HHmm:
            // "14:05" becomes "1405".
            string hora = UteisForms.formataHora(UteisForms.HoraServidor().ToString()).Substring(0, 5).Replace(":", "");
            // The CNPJ goes in unpadded, so the header reaches 300 characters only when the CNPJ
            // has exactly 14. PadLeft on the one-space string returns 267 spaces in total, not
            // 268.
            string linha = "01"                                            // id do registro
                         + UteisEmpresa.Cnpj                               // CNPJ da Empresa
                         + UteisForms.formataDataAAAAMMDD(UteisForms.DataServidor().ToString()).Replace("-", "") + hora // Data e hora no formato yyyymmddhhmn
                         + "03000"                                         // Layout V.03.01.00 = 03000

                         // para os registros não obrigatórios, incluir brancos até o final do registro
                         + brancos.PadLeft(267, ' '); // Brancos

            GerarTXT(caminho, linha);
        }



        /// <summary>
        /// Writes one record 02 per active seller whose login and password are both non-empty.
        /// pessoa_id 0 is excluded.
        /// </summary>
        private void EnviarVendedores(string caminho)
        {
            //----------------------CARGA VENDEDORES
            string sql = "";
            sql = " SELECT P.pessoa_id , V.login_palm , V.senha_palm " +
                " FROM pessoa P (NOLOCK) " +
                    "   INNER JOIN pessoa_venda V (NOLOCK)ON(V.pessoa_id = P.pessoa_id) " +
                " WHERE P.tipo_vendedor = 'S' AND P.inativo = 'N' " +
                     " AND P.pessoa_id NOT IN(0) AND V.login_palm <> '' AND V.senha_palm <> ''  ";


            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    PessoaDAO pessoaDAO = new PessoaDAO(conn);

                    List<CargaMobileVendedor> obj = new List<CargaMobileVendedor>();

                    foreach (CargaMobileVendedor item in pessoaDAO.CargaMobileVendedor(sql))
                    {
                        string linha = "";

                        string login = item.codvendedor.ToString();
                        string nome = item.nome; //Segundo contato NeoGrid, Nome e login irão no mesmo campo

                        nome = UteisForms.PreecheComBrancoADireita(nome, 50);
                        login = UteisForms.PreecheComZeroAEsqueda(login, 11);


                        string brancos = "";
                        brancos = brancos.PadRight(115, ' '); // brancos para completar os campos que não serão usados

                        // Widths 2 + 3×(50+11) + 115 add up to 300.
                        linha = "02" + nome + login + nome + login + nome + login + brancos;
                        GerarTXT(caminho, linha);
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            //---------------------- FIM  CARGA VENDEDORES

        }




        private void btnAtualizarTabelas_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This is the single write point for every record; each call carries one complete line.
        /// </summary>
        private void GerarTXT(string caminhoTXT, string linha)
        {
            UteisForms.ArquivoCarga(caminhoTXT, linha);

        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Creates the output folder and starts both range boxes at the server date, so a send
        /// without edits covers that one day.
        /// </summary>
        private void FrmEnviarMovimentoNeoGrid_Load(object sender, EventArgs e)
        {
            UteisForms.CriarPasta(caminhoArquivoTXT);

            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
        }
    }
}
