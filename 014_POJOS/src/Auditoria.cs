using System;

namespace POJOS
{
    /// <summary>
    /// Audit record: who did which operation on which screen, and when.
    /// </summary>
    public class Auditoria
    {
        public int auditoria_id { get; set; }
        public int usuario_id { get; set; }
        public DateTime? data_cadastro { get; set; }
        public string operacao { get; set; }
        public string descricao { get; set; }
        public string nome_form { get; set; }
        public string tipo { get; set; }
        public string estacao { get; set; }
        public int empresa_id { get; set; }
    }
}
