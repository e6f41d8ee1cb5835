using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace UTEIS
{
    /// <summary>
    /// Helpers of the NFC-e till: the terminal's settings, the link to the server and the local
    /// database, the sale file kept while a sale is open, the checks an item passes before it is
    /// sold, promotions and discount cards, and the amounts the TEF flows hand over.
    /// </summary>
    public class UteisNFCe
    {
        // Amounts the TEF flows fill in and read back (bill payment, top-up, SoftWay card).
        public static decimal ValorTitulo;
        public static decimal ValorTituloDesconto;
        public static decimal ValorTituloAcrescimo;
        public static decimal ValorTituloTotal;
        public static decimal ValorTituloRecebido;
        public static decimal ValorBoleto;
        public static decimal ValorRecarga;
        public static decimal ValorSoftWay;

        // ConexaoSql picks its connection string when it is built, from SetarConexao: "2" is the
        // terminal's local database. The previous choice is restored at once.
        private static ConexaoSql ConexaoLocal()
        {
            string anterior = ConexaoSql.SetarConexao;
            ConexaoSql.SetarConexao = "2";
            try { return new ConexaoSql(); }
            finally { ConexaoSql.SetarConexao = anterior; }
        }

        /// <summary>
        /// True when the server answers: connects with the server's connection string and a short
        /// timeout (the "TESTAR" choice of ConexaoSql).
        /// </summary>
        public static bool TestarConexao()
        {
            string anterior = ConexaoSql.SetarConexao;
            ConexaoSql conexao;
            ConexaoSql.SetarConexao = "TESTAR";
            try { conexao = new ConexaoSql(); }
            finally { ConexaoSql.SetarConexao = anterior; }
            try
            {
                using (SqlConnection conn = conexao.Open()) return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Loads the terminal's settings (terminal_configuracao) into ConfigFrenteCaixa.</summary>
        public static void carregaTerminalConfiguracao(int IdTerminal)
        {
            TerminalConfiguracao t;
            using (SqlConnection conn = new ConexaoSql().Open())
                t = new TerminalConfiguracaoDAO(conn).LocalizarRegistro(IdTerminal);
            if (t == null) return;
            ConfigFrenteCaixa.BalancaModelo = t.balanca_modelo.ToString();
            ConfigFrenteCaixa.BalancaPorta = t.balanca_porta;
            ConfigFrenteCaixa.BalancaVelocidade = t.balanca_velocidade.ToString();
            ConfigFrenteCaixa.EtiquetaTamanhoCodigo = t.etiqueta_tamanho_codigo.ToString();
            ConfigFrenteCaixa.EtiquetaTotalPeso = t.etiqueta_tipo;
            ConfigFrenteCaixa.Tef = t.tef;
            ConfigFrenteCaixa.AvancaLinhas = t.avancar_linhas;
            ConfigFrenteCaixa.SerieNfce = t.serie_nfec;
            int numero;
            ConfigFrenteCaixa.NumeracaoNota = int.TryParse(t.numero_nota_nfec, out numero) ? numero : 0;
            ConfigFrenteCaixa.ImpressoraPadrao = t.impressora_padrao;
            ConfigFrenteCaixa.TipoPapel = t.tipo_papel.ToString();
            ConfigFrenteCaixa.Certificado = t.certicado;
            ConfigFrenteCaixa.TipoEmissao = t.tipo_emissao;
            ConfigFrenteCaixa.MotivoContigencia = t.motivo_contingencia;
            ConfigFrenteCaixa.ativar_balanca_F2 = t.ativar_balanca_F2;
            ConfigFrenteCaixa.HabilitarGaveta = t.gaveta;
            ConfigFrenteCaixa.PortaImpressora = t.portaimpressora;
            ConfigFrenteCaixa.ModeloImpressora = t.modeloimpressora;
            ConfigFrenteCaixa.Resolucao = t.resolucao;
            ConfigFrenteCaixa.senha_certificado = t.senha_certificado;
            ConfigFrenteCaixa.TipoCerticado = t.tipo_certificado;
            ConfigFrenteCaixa.HabilitarLocalDB = t.habilitar_localdb;
            ConfigFrenteCaixa.permitir_emissao_nota_pre_venda = t.permitir_emissao_nota_pre_venda;
            ConfigFrenteCaixa.chave_farmacia_popular = t.chave_farmacia_popular;
            ConfigFrenteCaixa.porta_impressora_matricial = t.porta_impressora_matricial;
            ConfigFrenteCaixa.IpSevidorTef = t.ip_servidor_tef;
        }

        /// <summary>
        /// Copies a cash movement just written on the server into the local database; the object
        /// then carries the local id.
        /// </summary>
        public static void gravaCaixaMovimento_localDb(CaixaMovimento obj)
        {
            using (SqlConnection conn = ConexaoLocal().Open())
                new CaixaMovimentoDAO(conn).InserirRegistro(obj, null);
        }

        /// <summary>Copies a payment-form row of a cash movement into the local database.</summary>
        public static void gravaCaixaFormasPagamentos_localDb(CaixaFormaPagamentos obj)
        {
            using (SqlConnection conn = ConexaoLocal().Open())
                new CaixaFormaPagamentosDAO(conn).InserirRegistro(obj, null);
        }

        /// <summary>Next free shift id in the local database (the local insert takes explicit ids).</summary>
        public static int RetornaIDTurnoLocal()
        {
            return ProximoIdLocal("SELECT ISNULL(MAX(caixa_turnos_id), 0) + 1 FROM caixa_turnos");
        }

        /// <summary>Next free till-opening id in the local database.</summary>
        public static int RetornaIDCaixaAberturaLocal()
        {
            return ProximoIdLocal("SELECT ISNULL(MAX(caixa_abertura_fechamento_id), 0) + 1 FROM caixa_abertura_fechamento");
        }

        private static int ProximoIdLocal(string sql)
        {
            using (SqlConnection conn = ConexaoLocal().Open())
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>Keeps the last note number issued by the terminal in its local settings.</summary>
        public static void AtualizaNumeroNotaTerminal(int IdTerminal, int NumeroNota)
        {
            using (SqlConnection conn = ConexaoLocal().Open())
                new TerminalConfiguracaoDAO(conn).AtualizarNumeroNota_terminal(
                    new TerminalConfiguracao { terminal_id = IdTerminal, numero_nota_nfec = NumeroNota.ToString() }, null);
        }

        /// <summary>
        /// Document model of the terminal: "59" (SAT) for terminal type 5, "01" for type 2 and
        /// "65" (NFC-e) for the others.
        /// </summary>
        public static string RetornoModelo()
        {
            if (ConfigFrenteCaixa.TipoTerminal == 5) return "59";
            if (ConfigFrenteCaixa.TipoTerminal == 2) return "01";
            return "65";
        }

        /// <summary>
        /// Adds one item line to the open sale's file, fields separated by ';' in the order the
        /// till reads them back: item, product, quantity, unit price, discount, surcharge, total,
        /// EAN, name, unit, promotion (S/N), ICMS rate, warehouse, list price, promotion id.
        /// </summary>
        public static void ArquivoVenda(string Arquivo, int Item, int IdProduto, decimal Quantidade, decimal PrecoVenda, decimal Desconto,
            decimal Acrescimo, decimal TotalItem, string Ean, string NomeProduto, string Unidade, string Promocao, string AliquotaIcms,
            string LocalEstoque, decimal PrecoVendaOriginal, int IdPromocao)
        {
            string linha = string.Join(";", Item, IdProduto, Quantidade, PrecoVenda, Desconto, Acrescimo, TotalItem, Ean, NomeProduto,
                Unidade, Promocao, AliquotaIcms, LocalEstoque, PrecoVendaOriginal, IdPromocao);
            File.AppendAllText(Arquivo, linha + Environment.NewLine, Encoding.Default);
        }

        /// <summary>
        /// Opens the cash drawer wired to the receipt printer: sends the ESC/POS drawer pulse
        /// (ESC p 0) to the printer's port.
        /// </summary>
        public static void Abrir_Gaveta(string Porta, string Modelo)
        {
            RawPrinter.Send(Porta, new byte[] { 0x1B, 0x70, 0x00, 0x19, 0xFA });
        }

        /// <summary>
        /// The product's promotion in force now (today within its dates and today's weekday
        /// marked "S"), or null. With promotions kept per company (separar_promocao_semanal "S"),
        /// those of IdEmpresa count, 0 meaning the company in use.
        /// </summary>
        public static Promocao produtoPromocao(int IdProduto, int IdEmpresa = 0)
        {
            DateTime hoje = UteisForms.DataServidor();
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                return new PromocaoDAO(conn).TodosRegistros_produtos_promocao(IdProduto, ConfiguracaoSistema.separar_promocao_semanal, IdEmpresa != 0 ? IdEmpresa : UteisEmpresa.IdEmpresa)
                    .ToList().FirstOrDefault(p =>
                        (p.data_inicial == null || p.data_inicial.Value.Date <= hoje.Date) &&
                        (p.data_final == null || p.data_final.Value.Date >= hoje.Date) &&
                        new[] { p.domingo, p.segunda, p.terca, p.quarta, p.quinta, p.sexta, p.sabado }[(int)hoje.DayOfWeek] == "S");
            }
        }

        /// <summary>The discount-card rule of the product, or null.</summary>
        public static ProdutoCartaoDesconto produtoCartaoDesconto(int IdProduto)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
                return new ProdutoCartaoDescontoDAO(conn).LocalizarProduto(IdProduto, null);
        }

        /// <summary>"S" when the unit may be sold in fractions, "N" when not.</summary>
        public static string UnidadeMedidaFracionada(int IdUnidadeMedida)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                UnidadeMedida um = new UnidadeMedidaDAO(conn).LocalizarRegistro(IdUnidadeMedida);
                return um == null ? "S" : um.venda_fracionada;
            }
        }

        /// <summary>The sale CFOP of the ICMS rate (aliquota_ecf), "" when the rate is missing.</summary>
        public static string localizaCfop(int IdAliquotaEcf)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                AliquotaEcf a = new AliquotaEcfDAO(conn).LocalizarRegistro(IdAliquotaEcf);
                return a == null ? "" : a.cfop_venda ?? "";
            }
        }

        // The item checks below return the reason the item cannot be sold, or "" when it can; with
        // mostrarMensagem the reason is also shown.
        private static string Mensagem(string texto, bool mostrarMensagem)
        {
            if (texto != "" && mostrarMensagem)
                MessageBox.Show(texto, "A T E N Ç Ã O", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return texto;
        }

        public static string ValidaPrecoVenda(decimal PrecoVenda, string CodigoProduto, bool mostrarMensagem)
        {
            return Mensagem(PrecoVenda > 0 ? "" : "O produto : " + CodigoProduto + " está sem preço de venda !", mostrarMensagem);
        }

        public static string ValidaDescricaoProduto(string NomeProduto, string CodigoProduto, bool mostrarMensagem)
        {
            return Mensagem(!string.IsNullOrWhiteSpace(NomeProduto) ? "" : "O produto : " + CodigoProduto + " está sem descrição !", mostrarMensagem);
        }

        /// <summary>The ICMS CST (2 digits) or CSOSN (3 digits) of the product's rate must be filled in.</summary>
        public static string ValidaCst(string Cst, bool mostrarMensagem)
        {
            Cst = (Cst ?? "").Trim();
            if (Cst == "") return Mensagem("A alíquota do produto está sem CST !", mostrarMensagem);
            return Mensagem((Cst.Length == 2 || Cst.Length == 3) && Cst.All(char.IsDigit) ? "" : "CST inválido : " + Cst, mostrarMensagem);
        }

        /// <summary>The CFOP must have 4 digits and be an in-state operation (5xxx), as the NFC-e requires.</summary>
        public static string ValidaCfop(string Cfop, bool mostrarMensagem)
        {
            Cfop = (Cfop ?? "").Trim();
            if (Cfop == "") return Mensagem("A alíquota do produto está sem CFOP !", mostrarMensagem);
            if (Cfop.Length != 4 || !Cfop.All(char.IsDigit)) return Mensagem("CFOP inválido : " + Cfop, mostrarMensagem);
            return Mensagem(Cfop[0] == '5' ? "" : "O CFOP : " + Cfop + " não é de venda dentro do estado (5.xxx) !", mostrarMensagem);
        }

        /// <summary>True when the CST/CFOP pair is among the allowed pairs (validacaocstcfop).</summary>
        public static bool ValidaCstCfop(string Cfop, string Cst, string CodigoProduto, bool mostrarMensagem)
        {
            bool ok;
            using (SqlConnection conn = new ConexaoSql().Open())
                ok = new ValidaCstCfopDAO(conn).validaCstCfop(Cst, Cfop, null);
            Mensagem(ok ? "" : "O CFOP : " + Cfop + " não é permitido com o CST : " + Cst + " (produto : " + CodigoProduto + ") !", mostrarMensagem);
            return ok;
        }

        /// <summary>The NCM must have 8 digits and be in the NCM table (ibpt).</summary>
        public static string ValidaNcm(string Ncm, string IdProduto, bool mostrarMensagem)
        {
            Ncm = (Ncm ?? "").Trim();
            if (Ncm.Length != 8 || !Ncm.All(char.IsDigit))
                return Mensagem("O produto : " + IdProduto + " está com NCM inválido : " + Ncm, mostrarMensagem);
            bool existe;
            using (SqlConnection conn = new ConexaoSql().Open())
                existe = new IbptDAO(conn).ncmValido(Ncm);
            return Mensagem(existe ? "" : "O NCM : " + Ncm + " do produto : " + IdProduto + " não existe na tabela de NCM !", mostrarMensagem);
        }

        /// <summary>True for a CPF whose two check digits are right (11 digits, not all equal; mask ignored).</summary>
        public static bool ValidarCPF(string cpf)
        {
            string n = new string((cpf ?? "").Where(char.IsDigit).ToArray());
            if (n.Length != 11 || n.Distinct().Count() == 1) return false;
            for (int d = 9; d <= 10; d++)
            {
                int soma = 0;
                for (int i = 0; i < d; i++) soma += (n[i] - '0') * (d + 1 - i);
                int digito = soma * 10 % 11 % 10;
                if (digito != n[d] - '0') return false;
            }
            return true;
        }
    }
}
