/*
 * Groups one CST code, its description and a set of boolean indicator flags with the
 * classifications listed under it. Together with ClassificacaoTributaria it forms a two-level
 * tree.
 */
using System.Collections.Generic;

namespace POJOS
{
    public class ClassTribItem
    {
        public string CST { get; set; }
        public string DescricaoCST { get; set; }
        public bool IndIBSCBS { get; set; }
        public bool IndRedBC { get; set; }
        public bool IndRealAliq { get; set; }
        public bool IndTransfCred { get; set; }
        public bool IndDif { get; set; }
        public bool IndAjusteCompet { get; set; }
        public bool IndIBSCBSMono { get; set; }
        public bool IndCredPresIBSZFM { get; set; }

        /// <summary>
        /// Not initialized, so it is null until assigned; code iterating it must check first.
        /// </summary>
        public List<ClassificacaoTributaria> ClassificacoesTributarias { get; set; }
    }
}
