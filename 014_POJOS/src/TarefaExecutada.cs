/*
 * Records a named task run on a named station for a company, along with its creation date.
 */
using System;

namespace POJOS
{
    public class TarefaExecutada
    {
        public int tarefa_executada_id { get; set; }
        public string tarefa_executada_nome { get; set; }
        public string nome_estacao { get; set; }
        public DateTime? data_cadastro { get; set; }
        public int empresa_id { get; set; }
    }
}
