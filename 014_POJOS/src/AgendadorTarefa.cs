using System;

namespace POJOS
{
    /// <summary>
    /// Scheduled task: a command run at a given date and time.
    /// </summary>
    public class AgendadorTarefa
    {
        public int agendador_tarefa_id { get; set; }
        public string nome_tarefa { get; set; }
        public string comando { get; set; }
        public DateTime? data_tarefa { get; set; }
        public TimeSpan? hora_tarefa { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
