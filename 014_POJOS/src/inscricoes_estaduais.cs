using System;

namespace POJOS
{
    /// <summary>
    /// State registration of a company, from the public CNPJ lookup (JSON).
    /// </summary>
    public class inscricoes_estaduais
    {
        public string inscricao_estadual { get; set; }
    }
}
