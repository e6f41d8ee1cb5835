/*
 * Three text fields: Id, Ean and Descricao.
 */
using System;

namespace POJOS
{
    public class ListaAlteracaoGrupo
    {
        public String Id { get; set; }
        public String Ean { get; set; }
        public String Descricao { get; set; }
    }
}
