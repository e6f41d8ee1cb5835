/*
 * Describes a batch setup for one company. Each system entry lists permissions as module, resource
 * and action triples, plus the users to create under that system with name, email and password.
 */
using System.Collections.Generic;

namespace INTEGRACOES.RALLAVIK.DTO.Core.Requests
{
    public class UsuariosLoteRequest
    {
        public string empresaId { get; set; }

        public List<SistemaPermissaoLoteDto> sistemas { get; set; }
    }

    public class SistemaPermissaoLoteDto
    {
        public string sistemaId { get; set; }

        public List<PermissaoLoteDto> permissoes { get; set; }

        public List<UsuarioLoteDto> usuarios { get; set; }
    }

    public class PermissaoLoteDto
    {
        public string modulo { get; set; }

        public string recurso { get; set; }

        public string acao { get; set; }
    }

    public class UsuarioLoteDto
    {
        public string nome { get; set; }

        public string email { get; set; }

        public string senha { get; set; }
    }
}
