/*
 * Holds one row of a tax classification table: codes, names and descriptions, nullable reduction
 * percentages, nullable yes/no flags, and publication, validity and audit dates.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Serializable marks the class for .NET runtime serializers such as BinaryFormatter, which
    /// store the hidden field behind each auto-property.
    /// </summary>
    [Serializable]
    public class TribCClasstrib
    {
        public long cclasstrib_id { get; set; }
        public string cst_codigo { get; set; }
        public string cst_descricao { get; set; }
        public string cclasstrib_codigo { get; set; }
        public string cclasstrib_nome { get; set; }
        public string cclasstrib_desc { get; set; }
        public string lc_referencia { get; set; }
        public string tipo_aliquota { get; set; }
        /// <summary>
        /// The reduction is nullable, so an unset value stays null instead of reading as 0.
        /// </summary>
        public decimal? pred_ibs { get; set; }
        public decimal? pred_cbs { get; set; }
        public bool? ind_trib_regular { get; set; }
        public bool? ind_credito_pres { get; set; }
        public bool? ind_mono { get; set; }
        public bool? ind_mono_reten { get; set; }
        public bool? ind_mono_ret { get; set; }
        public bool? ind_mono_dif { get; set; }
        /// <summary>
        /// indNFe is the only plain bool among the ind flags, so it reads false when unset while
        /// its neighbours read null.
        /// </summary>
        public bool indNFe { get; set; }
        public bool? indNFCe { get; set; }
        public bool? indCTe { get; set; }
        public bool? indCteOS { get; set; }
        public bool? indBPe { get; set; }
        public bool? indBPeTM { get; set; }
        public bool? indNF3e { get; set; }
        public bool? indNFCom { get; set; }
        public bool? indNFSe { get; set; }
        public DateTime? publicado_em { get; set; }
        public string credito_para { get; set; }
        public DateTime? vigencia_inicio { get; set; }
        public DateTime? vigencia_fim { get; set; }
        public DateTime? data_atualizacao { get; set; }
        public DateTime? criado_em { get; set; }
    }
}
