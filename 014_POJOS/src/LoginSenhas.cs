/*
 * Records one password string for a person id, with an optional date and its own id.
 */
using System;

namespace POJOS
{
    public class LoginSenhas
    {
        public int IdLoginSenhas { get; set; }

        public DateTime? Data { get; set; }

        public int IdPessoa { get; set; }

        public string Senha { get; set; }
    }
}
