/*
 * Logic-free record with registry strings, nullable creation and change timestamps, and int ids
 * for the creating and changing users.
 */
using System;

namespace POJOS
{
    public class Medico
    {
      public  int medico_id { get; set; }
      public  string nome_medico { get; set; }
      public  string conselho { get; set; }
      public  string uf { get; set; }
      public  string registro { get; set; }
      public  DateTime? data_cadastro { get; set; }
      public  DateTime? data_ultima_alteracao { get; set; }
      public  int usuario_cadastro_id { get; set; }
      public  int usuario_alteracao_id { get; set; }
    }
}
