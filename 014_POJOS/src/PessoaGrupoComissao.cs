namespace POJOS
{
    /// <summary>
    /// Commission group assigned to a person (salesperson), with the group name.
    /// </summary>
    public class PessoaGrupoComissao
    {
        public int pessoa_grupo_comissao_id { get; set; }
        public int pessoa_id { get; set; }
        public int grupo_id { get; set; }
        public string nome_grupo { get; set; }
    }
}
