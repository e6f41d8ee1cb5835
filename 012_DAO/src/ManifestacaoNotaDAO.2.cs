using System.Data.SqlClient;

namespace DAO
{
    public partial class ManifestacaoNotaDAO
    {
        /// <summary>
        /// Stores the note's XML and its nature of operation (natOp) on the manifest row of the key.
        /// </summary>
        public bool AtualizarXml(string XML, string ChaveNFe, string NaturezaOperacao, SqlTransaction Tran)
        {
            return ComandoSql.Executar(_connection, "UPDATE manifestacao_nota SET xml_envio = @xml_envio, natureza_operacao = @natureza WHERE chave_nfe = @chave_nfe", Tran,
                "@xml_envio", XML, "@natureza", NaturezaOperacao ?? "", "@chave_nfe", ChaveNFe) > 0;
        }
    }
}
