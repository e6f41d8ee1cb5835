/*
 * Holds one row with a code, its description and yes/no flags. The ind_g flags can be null, while
 * IndRedBC and IndAjusteCompet read false when unset.
 */
using System;

namespace POJOS
{
    [Serializable]
    public class TribCst
    {
        public string cst_codigo { get; set; }
        public string cst_descricao { get; set; }
        public bool? ind_gIBSCBS { get; set; }
        public bool? ind_gIBSCBSMono { get; set; }
        public bool? ind_gRed { get; set; }
        public bool? ind_gDif { get; set; }
        public bool? ind_gTransfCred { get; set; }
        public bool IndRedBC { get; set; }
        public bool IndAjusteCompet { get; set; }
    }
}
