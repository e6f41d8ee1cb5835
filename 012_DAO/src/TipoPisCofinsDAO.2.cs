using System;

namespace DAO
{
    public partial class TipoPisCofinsDAO
    {
        /// <summary>
        /// PIS/COFINS type of the SPED revenue nature code (table natureza_receita_sped), 0 when unknown.
        /// </summary>
        public int LocalizarIdTipoPisCofinsMonofasicaPorNaturezaReceita(string CodNaturezaReceita)
        {
            return Convert.ToInt32(ComandoSql.Escalar(_connection, "SELECT TOP 1 tipo_pis_cofins_id FROM natureza_receita_sped (NOLOCK) " +
                " WHERE codigo_natureza_receita = @codigo ORDER BY natureza_receita_sped_id DESC", null, "@codigo", CodNaturezaReceita ?? "") ?? 0);
        }
    }
}
