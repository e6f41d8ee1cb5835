/*
 * Holds an untaxed NCM entry whose code and description carry data-annotation rules. These apply
 * only when validation runs, such as model binding or Validator.TryValidateObject with
 * validateAllProperties true. Audit dates and times are separate nullable fields.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace POJOS
{
    public class NcmNaoTributado
    {
        public int IdNcmNaoTributado { get; set; }

        /// <summary>
        /// "12" and "12345678" pass; "1" and "123456789" fail. StringLength accepts null, so
        /// Required rejects null, empty and whitespace.
        /// </summary>
        [StringLength(8, MinimumLength = 2, ErrorMessage = "Quantidade Máximaa de caracteres excedida (2).")]
        [Required(ErrorMessage = "O campo NCM é obrigatório.")]
        public string CodNcm { get; set; }

        /// <summary>
        /// Same rule with a 60-character ceiling: 2 to 60 characters pass.
        /// </summary>
        [StringLength(60, MinimumLength = 2, ErrorMessage = "Quantidade Máximaa de caracteres excedida (2).")]
        [Required(ErrorMessage = "O campo Descrição é obrigatório.")]
        public string NomeNcmNaoTributado { get; set; }

        public DateTime? DataCadastro { get; set; }

        public TimeSpan? HoraCadastro { get; set; }

        public DateTime? DataUltimaAlteracao { get; set; }

        public TimeSpan? HoraUltimaAlteracao { get; set; }

        public int IdUsuarioCadastro { get; set; }

        public int IdUsuarioAlteracao { get; set; }

        public int AliquotaEcfId { get; set; }
    }
}
