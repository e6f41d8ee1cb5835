/*
 * Links one login id to a form by name, with separate string flags for insere, atualiza, deleta,
 * consulta, relatorio and auditoria, plus a display name and a menu.
 */
namespace POJOS
{
    public class MenuPermissao
    {
        public int menu_permissao_id { get; set; }

        public int login_id { get; set; }

        public string nome_form { get; set; }

        public string insere { get; set; }

        public string atualiza { get; set; }

        public string deleta { get; set; }

        public string consulta { get; set; }

        public string relatorio { get; set; }

        public string auditoria { get; set; }

        public string nome { get; set; }

        public string menu { get; set; }
    }
}
