/*
 * Snapshot of one terminal's system metrics: version, operating system, disk and database sizes,
 * temp file counts and company identifiers, all held as strings.
 */
namespace POJOS
{
    public class MetricasSistema
    {
        public string id { get; set; }
        public string versao_sistema { get; set; }
        public string nome_sistema { get; set; }
        public string sistema_operacional { get; set; }
        public string tamanho_hd { get; set; }
        public string tamanho_restante { get; set; }
        public string tamanho_banco_diamante { get; set; }
        public string terminal_id { get; set; }
        public string nome_operador { get; set; }
        public string quantidade_arquivos_temp1 { get; set; }
        public string quantidade_arquivos_temp2 { get; set; }
        public string cnpj_empresa { get; set; }
        /// <summary>
        /// Get-only, with no initializer or constructor, so ordinary code cannot set these and they
        /// read null.
        /// </summary>
        public string created_at { get; }
        public string updated_at { get; }
        public string tipo_conexao { get; set; }
        public string cnpj_contabilidade { get; set; }
    }
}
