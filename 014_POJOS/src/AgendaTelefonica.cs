/*
 * Plain data holder for one phone book entry, with separate fields for each kind of contact and no
 * logic or validation.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Phone book entry.
    /// </summary>
    public class AgendaTelefonica
    {
        public int agenda_telefonica_id { get; set; }
        public string nome_agenda_telefonica { get; set; }
        public string telefone_comercial { get; set; }
        public string telefone_residencial { get; set; }
        public string telefone_celular { get; set; }
        public string whatsapp { get; set; }
        public string email { get; set; }
    }
}
