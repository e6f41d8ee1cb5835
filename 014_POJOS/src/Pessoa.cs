/*
 * Mutable person record with no behaviour of its own. It holds flat columns and six nested Pessoa*
 * objects that callers fill and read independently. Nothing here ties the nested objects' own
 * pessoa_id to this pessoa_id, so code that builds the graph must keep them equal. Unset ints read
 * 0, and unset strings and nested objects read null.
 */
using System;

namespace POJOS
{
    public class Pessoa
    {
        public int pessoa_id { get; set; }
        public string nome_pessoa { get; set; }
        public string codigo_migracao { get; set; }
        public string razao_social { get; set; }
        /// <summary>
        /// The tipo_* markers are strings, not bools, so each holds whatever text the caller
        /// stores. Nothing here makes them exclusive, so one person may carry several at once.
        /// </summary>
        public string tipo_cliente { get; set; }
        public string tipo_funcionario { get; set; }
        public string tipo_fornecedor { get; set; }
        public string tipo_fabricante { get; set; }
        public string tipo_transportador { get; set; }
        public string tipo_emitente { get; set; }
        public string tipo_vendedor { get; set; }
        public string tipo_tecnico { get; set; }
        public string tipo_entregador { get; set; }
        public int empresa_id { get; set; }
        public int ramo_atividade_id { get; set; }
        public string inativo { get; set; }
        /// <summary>
        /// Nullable, so an absent date stays null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public PessoaEndereco EnderecoPessoa { get; set; }
        public PessoaDocumento DocumentoPessoa { get; set; }
        public PessoaContato ContatoPessoa { get; set; }
        public PessoaInformacao InformacaoPessoa { get; set; }
        public PessoaVenda VendaPessoa { get; set; }
        public PessoaLogin LoginPessoa { get; set; }
        public string Estado { get; set; }
        public string cargaPDV { get; set; }
        public int convenio_id { get; set; }
    }
}
