/*
 * Holds one company's backup settings as plain auto-properties with no logic. Until a caller or
 * mapper fills them, strings stay null, numbers zero and flags false, and nothing here checks
 * ranges or consistency.
 */
namespace POJOS
{
    public class BackupEmpresa
    {
        public int EmpresaId { get; set; }
        public string Cnpj { get; set; }
        public string NomeBanco { get; set; }
        public string Servidor { get; set; }
        public string Usuario { get; set; }
        public string Senha { get; set; }
        public string PastaLocal { get; set; }
        public string PastaRede { get; set; }
        public bool CompactarZip { get; set; }
        public int DiasRetencao { get; set; }
        public int IntervaloMinutos { get; set; }
        public int tentativa_updload { get; set; }
        public int intervalo_retry_ms { get; set; }
        public bool Ativo { get; set; }
        public int backup_empresa_id { get; set; }
    }
}
