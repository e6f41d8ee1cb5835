using System;

namespace POJOS
{
    /// <summary>
    /// Side dish (accompaniment) offered with the menu items of a product group.
    /// </summary>
    public class Acompanhamento
    {
        public int acompanhamento_id { get; set; }
        public int grupo_id { get; set; }
        public string nome_acompanhamento { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
