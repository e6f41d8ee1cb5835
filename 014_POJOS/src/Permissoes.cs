/*
 * Holds one IdLogin's entry for one form: IdLogin and NomeForm identify the pair. Insere,
 * Atualiza, Deleta, Consulta, Relatorio and Permitir are strings whose allowed values this class
 * does not fix. Audit moments are split into nullable dates and nullable TimeSpans, as in
 * PedidoCompra.
 */
using System;

namespace POJOS
{
    public class Permissoes
    {   
        public int IdPermissoes { get; set; }
        public int IdLogin { get; set; }
        public string NomeForm { get; set; }
        public string Insere { get; set; }
        public string Atualiza { get; set; }
        public string Deleta { get; set; }
        public string Consulta { get; set; }
        public string Relatorio { get; set; }
        public string Permitir { get; set; }
        public DateTime? DataCadastro { get; set; }
        public TimeSpan? HoraCadastro { get; set; }
        public int IdUsuarioCadastro { get; set; }
        public DateTime? DataUltimaAlteracao { get; set; }
        public TimeSpan? HoraUltimaAlteracao { get; set; }
        public int IdUsuarioAlteracao { get; set; }
        public string Modulo { get; set; }
    }
}
