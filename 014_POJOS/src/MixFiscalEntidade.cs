/*
 * String-only record except the int m2; data_inicial and data_final are text, so their format is
 * set by whoever fills them and nothing here parses or checks them.
 */
namespace POJOS
{ 
    public class MixFiscalEntidade
    {
        public  string regime_tributario { get; set; }
        public  string cod_versao { get; set; }
        public  string cod_finalidade { get; set; }
        public  string data_inicial { get; set; }
        public  string data_final { get; set; }
        public  string nome { get; set; }
        public  string cnpj { get; set; }
        public  string cpf { get; set; }
        public  string uf { get; set; }
        public  string cod_municipio { get; set; }
        public  string insc_municipal { get; set; }
        public  string suframa { get; set; }
        public  string perfil { get; set; }
        public  string tipo_atividade { get; set; }
        /// <summary>
        /// m2 defaults to 0 when unset.
        /// </summary>
        public  int m2 { get; set; }
    }
}
