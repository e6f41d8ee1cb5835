/*
 * Groups two request shapes as nested classes of an otherwise empty container.
 * NotasPlataformaRequest sends a company, its accountant, and note links tagged by month and year.
 * CotacaoRequest sends a company, the products with amounts, and the suppliers to ask. No class
 * has JSON attributes, so property names go out as written unless serializer settings rename them.
 */
namespace INTEGRACOES.RALLAVIK.DTO.CTB_V2.Requests
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class EnviarArquivosRequest
    {
        public class NotasPlataformaRequest
        {
            public EmpresaNotasDto Empresa { get; set; }
            public ContadorNotasDto Contador { get; set; }
            public List<NotasBodyDto> Body { get; set; }
        }

        public class EmpresaNotasDto
        {
            public string Nome { get; set; }
            public string Cnpj { get; set; }
            public string Email { get; set; }
        }

        public class ContadorNotasDto
        {
            public string Email { get; set; }
            public string Cnpj { get; set; }
        }

        public class NotasBodyDto
        {
            public string Link { get; set; }
            /// <summary>
            /// Mes and Ano are plain integers, and nothing here restricts Mes to 1–12.
            /// </summary>
            public int Mes { get; set; }
            public int Ano { get; set; }
        }

        public class CotacaoRequest
        {
            public Company Company { get; set; }
            public List<Product> Product { get; set; }
            public List<Supplier> Supplier { get; set; }
        }

        public class Company
        {
            public string Description { get; set; }
            public string UserId { get; set; }
            public string Cnpj { get; set; }
            public string Email { get; set; }
        }

        public class Product
        {
            public string Id { get; set; }
            public string Ean { get; set; }
            public string Name { get; set; }
            public decimal Amount { get; set; }
        }

        public class Supplier
        {
            public string Email { get; set; }
            public string Cnpj { get; set; }
        }
    }
}
