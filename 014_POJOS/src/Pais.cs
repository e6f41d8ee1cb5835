/*
 * A country row with its creating user and last-changing user. The change date is non-nullable, so
 * while it is unset it reads DateTime.MinValue.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Country record with audit fields.
    /// </summary>
    public class Pais
    {
        public int pais_id { get; set; }
        public string nome_pais { get; set; }
        public int usuario_cadastro_id { get; set; }
        public DateTime data_ultima_alteracao { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
