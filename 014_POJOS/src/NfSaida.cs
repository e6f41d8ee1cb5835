/*
 * Holds one outgoing invoice record as a flat set of settable properties with no logic: header
 * amounts, tax bases, status text, recipient and address data, and some item-level columns sit
 * side by side. Nothing here computes, validates or links values, so totals, bases and flags keep
 * whatever a caller assigns. NfSaidaItens, NfSaidaEventos, NfSaidaPagamento and
 * NfSaidaTransportador each carry an int named nf_saida_id. That int is the only tie between those
 * classes and this one.
 */
using System;

namespace POJOS
{
    public class NfSaida
    {
        /// <summary>
        /// Empty constructor: afterwards every int and decimal is 0, every string is null and every
        /// DateTime? is null, so an id of 0 cannot be told apart from one never set.
        /// </summary>
        public NfSaida()
        { }

        public int nf_saida_id { get; set; }
        public int empresa_id { get; set; }
        public string Empresa { get; set; }
        public int natureza_operacao_id { get; set; }
        /// <summary>
        /// Dates are nullable, so an unset emission or exit date stays null rather than becoming
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? data_emissao { get; set; }
        public DateTime? data_saida { get; set; }
        public int pessoa_id { get; set; }
        public string Pessoa { get; set; }
        public string Estado { get; set; }
        public string CodigoUf { get; set; }
        public string IE { get; set; }
        public string chavenfe { get; set; }
        public int numero_nota { get; set; }
        public string serie { get; set; }
        public string subserie { get; set; }
        /// <summary>
        /// The valor_* amounts are independent properties. valor_nf is not summed from them here,
        /// so a caller that changes one part must update valor_nf itself.
        /// </summary>
        public decimal valor_produtos { get; set; }
        public decimal valor_frete { get; set; }
        public decimal valor_ipi { get; set; }
        public decimal valor_despesas { get; set; }
        public decimal valor_seguro { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal valor_icms { get; set; }
        public decimal valor_icms_st { get; set; }
        public decimal valor_iss { get; set; }
        public decimal valor_pis { get; set; }
        public decimal valor_cofins { get; set; }
        public decimal valor_diferenca { get; set; }
        public decimal valor_nf { get; set; }
        public decimal base_icms { get; set; }
        public decimal base_icms_st { get; set; }
        public decimal base_pis { get; set; }
        public decimal base_cofins { get; set; }
        public string observacao { get; set; }
        public string status_nf_saida { get; set; }
        public string nf_importada { get; set; }
        public string modelo { get; set; }
        /// <summary>
        /// status_sefaz is numeric while MotivoSefaz, recibo_sefaz and protocolo_sefaz are free
        /// text, and nothing here keeps them consistent.
        /// </summary>
        public int status_sefaz { get; set; }
        public string MotivoSefaz { get; set; }
        public string recibo_sefaz { get; set; }
        public string protocolo_sefaz { get; set; }
        public string tpEmis { get; set; }
        public string finNFe { get; set; }
        public string indFinal { get; set; }
        public string indPres { get; set; }
        public string xJust { get; set; }
        /// <summary>
        /// dhCont is kept as a string, not a DateTime, so any date it holds is stored unparsed.
        /// </summary>
        public string dhCont { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        /// <summary>
        /// These *_naoincluso_baseicms switches are strings rather than bools, and this class does
        /// not fix which values mean on or off.
        /// </summary>
        public string ipi_naoincluso_baseicms { get; set; }
        public string frete_naoincluso_baseicms { get; set; }
        public string despesa_naoincluso_baseicms { get; set; }
        public string seguro_naoincluso_baseicms { get; set; }
        /// <summary>
        /// The *_digitado amounts are stored apart from valor_frete, valor_despesas, valor_seguro
        /// and valor_desconto, so the two sets may hold different numbers.
        /// </summary>
        public decimal valor_frete_digitado { get; set; }
        public decimal valor_despesas_digitado { get; set; }
        public decimal valor_seguro_digitado { get; set; }
        public decimal valor_desconto_digitado { get; set; }
        public string tipo_frete { get; set; }
        public string nome_natureza { get; set; }
        public string Tipo { get; set; }
        public decimal FCPUFDest { get; set; }
        public decimal ICMSUFDest { get; set; }
        public decimal ICMSUFRemet { get; set; }        
        public int terminal_id { get; set; }
        public string cpfcnpj { get; set; }
        public int vendedor_id { get; set; }
        public string nome_pessoa { get; set; }
        public int rota_id { get; set; }
        /// <summary>
        /// cfop, cst, ncm, nome_produto, unidade, quantidade, aliquota, numero_item and produto_id
        /// also exist on NfSaidaItens, so one instance can carry one item's values next to the
        /// header.
        /// </summary>
        public string cfop { get; set; }
        public string cst { get; set; }
        public string ean_principal { get; set; }
        public string ncm { get; set; }
        public string nome_produto { get; set; }
        public string unidade { get; set; }
        public decimal quantidade { get; set; }
        public int orcamento_id { get; set; }
        public int pre_venda_id { get; set; }
        public int tipo_venda_id { get; set; }
        public string codigo_migracao { get; set; }
        public string cod_mun { get; set; }
        public string logradouro { get; set; }
        public string numero { get; set; }
        public string complemento { get; set; }
        public string bairro { get; set; }
        public string nome_terminal { get; set; }
        public string celular { get; set; }
        public string residencial { get; set; }
        public string tipo_operacao { get; set; }
        public decimal aliquota { get; set; }
        public int numero_item { get; set; }
        public int produto_id { get; set; }
        public int numero_inicial { get; set; }
        public int numero_final { get; set; }
        /// <summary>
        /// The xml_* properties hold whole text bodies as strings, and nothing in this class parses
        /// or checks them.
        /// </summary>
        public string xml_envio { get; set; }
        public string xml_cancelamento { get; set; }
        public string xml_retorno { get; set; }
        public string substituicao_documento_fiscal { get; set; }
        public string modelo_importado { get; set; }
        public string lista_notas_importada { get; set; }
        public string TipoEmitente { get; set; }
        public decimal valor_fcp_st { get; set; }
        public string substituicao_tributacao_nao_incluso_nf { get; set; }
        public string frete_naoincluso_nf { get; set; }
        public string despesa_naoincluso_nf { get; set; }
        public string seguro_naoincluso_nf { get; set; }
        public string descontar_icms_desonerado { get; set; }
        public string nota_devolvida { get; set; }
        /// <summary>
        /// ano and mes are separate ints and are not derived from data_emissao or any other date
        /// here.
        /// </summary>
        public int ano { get; set; }
        public int mes { get; set; }
        public decimal valor_fcp { get; set; }
        public string clube_desconto_transacao_id {get; set; }
        public string clube_desconto_sincronizado { get; set; }
        public string clube_desconto_client_id { get; set; }
    }
}
