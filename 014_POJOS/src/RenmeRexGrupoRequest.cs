/*
 * Product group payload with an id, a status, a name and a Base64 image string.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace POJOS
{
    public class RenmeRexGrupoRequest
    {
        public string ProductGroupID { get; set; }
        public string StatusID { get; set; }
        public string Name { get; set; }

        public string ImageGroupBase64 { get; set; }

        /// <summary>
        /// Newtonsoft skips this property when serializing and deserializing, so the local id stays
        /// out of the JSON.
        /// </summary>
        [JsonIgnore]
        public int GrupoIdLocal { get; set; }
        
    }
}
