/*
 * Holds one local path entry for a config_backup_id with its own compressao_dados text.
 */
namespace POJOS
{
    public class ConfigBackupLocal
    {
        public int config_backup_local_id { get; set; }
        public int config_backup_id { get; set; }
        public string local { get; set; }
        public string compressao_dados { get; set; }

        public ConfigBackupLocal() { }
    }
}
