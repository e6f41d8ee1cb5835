/*
 * Keeps terminal session and setting values in static members, so the whole process shares one
 * copy. Any code that sets a value replaces it for every later reader, and nothing here resets
 * them. Members are read as ConfigFrenteCaixa.Name without creating an instance. Values start at
 * the language defaults: null strings and lists, zero numbers and false flags. Readers must handle
 * these defaults if they run before setup has assigned anything. ListaCardapioProdutoTemp at the
 * end is a field with no initializer, so adding to it before a List is assigned throws
 * NullReferenceException.
 */
using System;
using System.Collections.Generic;

namespace POJOS
{
    public class ConfigFrenteCaixa
    {
        public static int IdCaixaAberturaFechamento { get; set; }
        public static int IdTerminal { get; set; }
        /// <summary>
        /// DataMovimento and HoraAbertura are nullable, so they read null until assigned rather
        /// than DateTime.MinValue or zero.
        /// </summary>
        public static DateTime? DataMovimento { get; set; }
        public static TimeSpan? HoraAbertura { get; set; }
        public static int IdOperador { get; set; }
        public static string NomeOperador { get; set; }
        /// <summary>
        /// SenhaOperador is a public field, not a property, unlike its neighbours. It can be passed
        /// by ref, but tools that bind only properties will not see it.
        /// </summary>
        public static string SenhaOperador;
        public static int IdOperadorTurno { get; set; }
        public static string NomeOperadorTurno { get; set; }
        public static int IdCaixaTurnos { get; set; }
        public static string Turno { get; set; }
        public static string BalancaModelo { get; set; }
        public static string BalancaPorta { get; set; }
        public static string BalancaVelocidade { get; set; }
        public static string EtiquetaTamanhoCodigo { get; set; }
        public static string EtiquetaTotalPeso { get; set; }
        public static int AvancaLinhas { get; set; }
        public static string Uf { get; set; }
        public static string Cnpj { get; set; }
        public static string CRT { get; set; }
        public static string GerouNota { get; set; }
        public static string TpEmis { get; set; }
        public static string CpfCnpj { get; set; }
        public static string Cliente { get; set; }
        public static int IdLogin { get; set; }
        public static int IdLoginPreVendaTemp { get; set; }
        public static string TipoPapel { get; set; }
        public static string ImpressoraPadrao { get; set; }
        public static string Tef { get; set; }
        public static int RetornoColetaTef { get; set; }
        public static bool SairFluxoTEF { get; set; }
        public static int NumeracaoNota { get; set; }
        public static string SerieNfce { get; set; }
        public static string Logo { get; set; }
        public static string Certificado { get; set; }
        public static string TipoEmissao { get; set; }
        public static string MotivoContigencia { get; set; }
        public static string ativar_balanca_F2 { get; set; }
        public static string HabilitarGaveta { get; set; }
        public static string PortaImpressora { get; set; }
        public static string ModeloImpressora { get; set; }
        public static string Resolucao { get; set; }
        public static string senha_certificado { get; set; }
        public static string TipoCerticado { get; set; }
        public static string permitir_emissao_nota_pre_venda { get; set; }
        public static string HabilitarLocalDB { get; set; }
        public static int IdNFSaida_LocalDB { get; set; }
        public static int Tipo_ConexaoBanco { get; set; }
        public static string CaminhoFundo { get; set; }
        public static string Versao { get; set; }
        public static string VersaoDataUltimaAlteracao { get; set; }
        public static string NomeEstacao { get; set; }
        public static string ModeloNota { get; set; }
        public static int TipoTerminal { get; set; }
        public static string CaminhoNFCe { get; set; }
        public static int IdVendedor { get; set; }
        public static string chave_farmacia_popular { get; set; }
        public static string duplicar_nfce { get; set; }
        /// <summary>
        /// A static decimal that starts at 0 and is shared by every caller in the process.
        /// </summary>
        public static decimal valor_venda_atual { get; set; }
        public static string porta_impressora_matricial { get; set; }
        public static string Modulo { get; set; }
        public static string promocao_scantech { get; set; }
        public static int StatusSefazRetorno { get; set; }
        public static string IpSevidorTef { get; set; }
        /// <summary>
        /// ArrayList holds untyped items, so each element read back must be cast. The property
        /// itself is null until a list is assigned.
        /// </summary>
        public static System.Collections.ArrayList ListaItensMercaFacil { get; set; }
        public static int PedidoIdMercaFacil { get; set; }
        /// <summary>
        /// PedidoQueroDeliveryRecuperado below also uses MercaFacilPedidoCliente, so both recovered
        /// orders share that one type.
        /// </summary>
        public static MercaFacilPedidoCliente PedidoMercaFacilRecuperado { get; set; }
        public static string TransacaoId_MercaFacilPdv { get; set; }
        public static bool ClinteId_MercaFacilPdv { get; set; }
        public static TimeSpan? HoraTransacaoTef { get; set; }
        public static DateTime? DataTransacaoTef { get; set; }
        public static int IdTransacaoTef { get; set; }
        public static bool TransacaoTefConfirmada { get; set; }
        /// <summary>
        /// A second untyped ArrayList, separate from ListaItensMercaFacil, so assigning one does
        /// not affect the other.
        /// </summary>
        public static System.Collections.ArrayList ListaItensQueroDelivery { get; set; }
        public static int PedidoIdQueroDelivery { get; set; }
        public static MercaFacilPedidoCliente PedidoQueroDeliveryRecuperado { get; set; }
        public static int TipoVendaId { get; set; }
        public static string Client_id_pix { get; set; }
        public static string Token_pix { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so before assignment it reads DateTime.MinValue, which compares
        /// earlier than any real time.
        /// </summary>
        public static DateTime Token_pix_expiration { get; set; }
        public static string UuidTransacaoPix { get; set; }
        public static bool TransacaoPixConfirmada { get; set; }
        public static bool PixCopiaColaConfirmada { get; set; }
        public static bool SairFluxoPIX { get; set; }

        // Modulo Restaurante

        public static List<CardapioItens> ListaCardapioProdutoTemp;
    }
}
