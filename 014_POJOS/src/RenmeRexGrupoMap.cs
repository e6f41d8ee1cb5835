/*
 * Links an integer group id to a POS name and a string ProductGroupID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace POJOS
{
    public class RenmeRexGrupoMap
    {
        public int GrupoId { get; set; }
        public string NomePOS { get; set; }
        public string ProductGroupID { get; set; }
    }
}
