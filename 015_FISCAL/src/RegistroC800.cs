/*
 * Holds one C800 line, with every value, including the date DT_DOC and all amounts, as an
 * unchecked string.
 */
namespace FISCAL
{
    public class RegistroC800
    {
        public string REG { get; set; }
        public string COD_MOD { get; set; }
        public string COD_SIT { get; set; }
        public string NUM_DOC { get; set; }
        public string DT_DOC { get; set; }
        public string VL_DOC { get; set; }
        public string VL_PIS { get; set; }
        public string VL_COFINS { get; set; }

        public string CPF_CNPJ { get; set; }

         /// <summary>
         /// The class keeps no field order beyond declaration order, so code that writes these
         /// values in sequence must supply the layout order itself.
         /// </summary>
         public string NR_SAT { get; set; }

         public string CHV_DOCe { get; set; }

         public string VL_DESC { get; set; }

         public string VL_MERC { get; set; }

         public string VL_OUT_DA { get; set; }

         public string VL_ICMS { get; set; }

         public string VL_PIS_ST { get; set; }

         public string VL_COFINS_ST { get; set; }

         public string FIN_DOCe { get; set; }

         public string CHV_DOCe_REF { get; set; }

         public string IND_DEST { get; set; }

         public string COD_MUN_DEST { get; set; }

         public string COD_CTA { get; set; }


    }
}
