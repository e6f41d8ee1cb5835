/*
 * A slimmer company view with PascalCase names, holding the id, names, address and registration
 * numbers but none of the settings, audit fields or logo that Empresa carries.
 */
namespace POJOS
{
    public class EmpresaDados
    {

        public int IdEmpresa { get; set; }
        public string NomeEmpresa { get; set; }
        public string RazaoSocial { get; set; }

        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Cep { get; set; }
        public string Cidade { get; set; }
        public string CodIbge { get; set; }
        public string Estado { get; set; }
        public string Cnae { get; set; }
        public string Ie { get; set; }
        public string Im { get; set; }
        public string Cnpj { get; set; }
    }
}
