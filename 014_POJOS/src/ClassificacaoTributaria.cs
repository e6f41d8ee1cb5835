/*
 * Describes one tax classification under a CST: its code and description, two decimal reduction
 * values, independent applicability flags per document type, four monophase flags and two
 * reference text fields. Instances are held in ClassTribItem's list.
 */
namespace POJOS
{
    public class ClassificacaoTributaria
    {
        public string cClassTrib { get; set; }
        public string DescricaoClassTrib { get; set; }
        /// <summary>
        /// Stored as a decimal with no range check; whatever scale the source uses is kept as is.
        /// </summary>
        public decimal pRedIBS { get; set; }
        public decimal pRedCBS { get; set; }
        public bool IndRedutorBC { get; set; }
        public bool IndTribRegular { get; set; }
        public bool IndCredPresOper { get; set; }
        public bool IndEstornoCred { get; set; }
        public string TipoAliquota { get; set; }
        /// <summary>
        /// Each Ind flag is independent: several can be true at once, and none is derived from
        /// another.
        /// </summary>
        public bool IndNFe { get; set; }
        public bool IndCTe { get; set; }
        public bool IndBP { get; set; }
        public bool IndBPE { get; set; }
        public bool IndNFCom { get; set; }
        public bool IndNFSe { get; set; }
        public bool IndBPETM { get; set; }
        public bool IndBPETMA { get; set; }
        public bool IndNFAG { get; set; }
        public bool IndNFAbat { get; set; }
        public bool IndNFVSTA { get; set; }
        public bool IndNFAT { get; set; }
        public bool IndGas { get; set; }

        // Monofasia
        public bool MonofasiaSujeitaRetencao { get; set; }
        public bool MonofasiaRetidaAnt { get; set; }
        public bool MonofasiaDiferimento { get; set; }
        public bool MonofasiaPadrao { get; set; }

        public bool IndDREF { get; set; }
        public string Anexo { get; set; }
        public string Link { get; set; }
    }
}
