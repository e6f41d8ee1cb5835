/*
 * Result record: string id, int StatusCod and string Texto.
 */
using System;




namespace POJOS
{
    public class Resposta
    {
        public String id { get; set; }

        public int StatusCod { get; set; }

        public String Texto { get; set; }
    }
}
