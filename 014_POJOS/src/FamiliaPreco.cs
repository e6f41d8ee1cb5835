/*
 * Names a price family by integer id.
 */
namespace POJOS
{
    public class FamiliaPreco
    {
        public int familia_preco_id { get; set; }
        public string nome_familia_preco { get; set; }

    }
}
