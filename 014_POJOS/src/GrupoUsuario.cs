/*
 * Names a user group and records the system kind it belongs to.
 */
namespace POJOS
{
    public class GrupoUsuario
    {
        public int grupo_usuario_id { get; set; }
        public string nome_grupo_usuario { get; set; }
        public string tipo_sistema { get; set; }
    }
}
