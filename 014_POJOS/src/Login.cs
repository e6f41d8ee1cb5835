/*
 * Holds a login tied to a person id, with nome_login, the senha_login string, and supervisor,
 * operador, administrador and inativo flags. The flags are strings, not bools. It also holds
 * separate group ids for the retaguarda, NFC-e, PDV and restaurante modules, an optional birth
 * date and a CPF string.
 */
using System;

namespace POJOS
{
    public class Login
    {
        public int login_id { get; set; }

        public int pessoa_id { get; set; }

        public string nome_login { get; set; }

        public string senha_login { get; set; }

        public string supervisor { get; set; }

        public string operador { get; set; }

        public string administrador { get; set; }

        /// <summary>
        /// Each module group id is an int that defaults to 0 when unset.
        /// </summary>
        public int grupo_usuario_retaguarda_id { get; set; }

        public int grupo_usuario_nfce_id { get; set; }

        public int grupo_usuario_pdv_id { get; set; }

        public int grupo_usuario_restaurante_id { get; set; }

        public string inativo { get; set; }

        public DateTime? data_nascimento { get; set; }

        public string cpf { get; set; }
    }
}
