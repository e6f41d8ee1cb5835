using System;

namespace POJOS
{
    /// <summary>
    /// Backup file sent to the mobile server.
    /// </summary>
    public class DadosBackup
    {
        public string data_hora_backup { get; set; }
        public string tamanho_arquivo { get; set; }
        public string link { get; set; }
    }
}
