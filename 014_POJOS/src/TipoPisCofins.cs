/*
 * PIS/COFINS type row: rates, CST codes held both as ints and as strings with display names, and
 * credit rates. Creation, sped-table and last-change moments are each split into a nullable date
 * and a nullable time, and a datahorarquivo string sits beside them.
 */
using System;

namespace POJOS
{
    public class TipoPisCofins
    {
        public int tipo_piscofins_id { get; set; }
        public string nome_tipo { get; set; }
        public decimal aliq_pis { get; set; }
        public decimal aliq_cofins { get; set; }
        public int cst_entrada { get; set; }
        public int cst_saida { get; set; }
        public string NomeCstSaida { get; set; }
        public string NomeCstEntrada { get; set; }
        public DateTime? data_cadastro { get; set; }
        /// <summary>
        /// Date and time are separate fields, so a full moment needs both; a null hora_cadastro
        /// leaves only the date.
        /// </summary>
        public TimeSpan? hora_cadastro { get; set; }
        public DateTime? data_tabela_sped { get; set; }
        public TimeSpan? hora_tabela_sped { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public TimeSpan? hora_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public string datahorarquivo { get; set; }
        public string cod_cst_entrada { get; set; }
        public string cod_cst_saida { get; set; }
        public decimal aliq_pis_credito { get; set; }
        public decimal aliq_cofins_credito { get; set; }
    }
}
