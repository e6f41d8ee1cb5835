using Newtonsoft.Json;

namespace MERCAFACIL
{
    /// <summary>
    /// Base of the service's wire models. ToString gives the model as the JSON the service uses,
    /// so a logged reply shows what it carried.
    /// </summary>
    public class Base
    {
        public override string ToString() => JsonConvert.SerializeObject(this);
    }

    /// <summary>
    /// Base of the paged list replies.
    /// </summary>
    public class BaseListaResponse : Base
    {
        [JsonProperty("pagina")]
        public int Pagina { get; set; }

        [JsonProperty("total_paginas")]
        public int TotalPaginas { get; set; }
    }
}
