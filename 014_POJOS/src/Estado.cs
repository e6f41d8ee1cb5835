/*
 * Wraps a single string property, uf.
 */
namespace POJOS
{
    public class Estado
    {
        public string uf { get; set; }
    }
}
