/*
 * Logic-free pair of an int id and a name.
 */
using System;

namespace POJOS
{
    public class Marca
    {
        public  int marca_id { get; set; }
        public  String nome_marca { get; set; }
    }
}
