/*
 * One audit-report line with an optional date, a user name, an operation and a description.
 */
using System;

namespace POJOS
{
    public class ImprimeAuditoria
    {
        public DateTime? Data { get; set; }
        public string nome_usuario { get; set; }
        public string operacao { get; set; }
        public string descricao { get; set; }
    }
}
