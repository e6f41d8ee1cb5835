/*
 * Static plural labels for two document models and for both together; the class holds no instance
 * state.
 */
namespace EnviarEmail.Models
{
    public class ModeloNota
    {
        public static string NFCe = "NFCes";
        public static string NFe = "NFes";
        public static string NFCeENFe = "NFCes e NFes";

        public ModeloNota()
        {

        }
    }
}
