/*
 * Describes one menu entry: id, name, its own code and its parent's code as strings, project, form
 * names, module and an int image index.
 */
namespace POJOS
{
    public class Menu
    {
        public int Idmenu { get; set; }
        public string NomeMenu { get; set; }
        public string CodPai { get; set; }
        public string CodMenu { get; set; }
        public string Projeto { get; set; }
        public string NomeForm { get; set; }
        public string FormPadrao { get; set; }
        public string Modulo { get; set; }
        public int image_index { get; set; }
    }
}
