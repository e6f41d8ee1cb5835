/*
 * Logic-free record of one int id, nine strings, an int ramo_atividade_id and a nullable
 * data_cadastro.
 */
using System;

namespace POJOS
{
    public class Locador
    {
      public int locador_id  { get; set; }
      public  string nome_locador { get; set; }
      public  string telefone { get; set; }
      /// <summary>
      /// cpf and telefone are text, so formatting and leading zeros are kept and nothing here
      /// validates them.
      /// </summary>
      public  string cpf { get; set; }
      public  string endereco { get; set; }
      public  string bairro { get; set; }
      public  string cidade { get; set; }
      public  string uf { get; set; }
      public  string observacao { get; set; }
      public  string rede_social { get; set; }
      public  int ramo_atividade_id { get; set; }
      public  DateTime? data_cadastro { get; set; }
        
    }
}
