/*
 * Logic-free data holder whose last member is an untyped field.
 */
namespace POJOS
{
    public class EtiquetaConfig
    {
       public  int etiqueta_config_id { get; set; }
       public  int etiquetas_modelo_id { get; set; }
       public  string nome_etiqueta { get; set; }
       public  int modelo_impressao { get; set; }
       public  string linha { get; set; }
       
       public  int tamanho_descricao { get; set; }
       public  string descricao_quebra_linha { get; set; }
       /// <summary>
       /// A public object field, not a property: any value fits, so readers must type-check or cast
       /// it.
       /// </summary>
       public  object linguagem;
    }
}
