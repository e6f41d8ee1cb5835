/*
 * Holds one loading place of a manifest, keyed by nf_saida_manifesto_documento_id, with city code,
 * city name, CEP and a nullable trip start time.
 */
using System;

namespace POJOS
{
    public class NfSaidaManifestoDocumentoCarregamento
    {
        public int nf_saida_manifesto_documento_carregamento_id { get; set; }
        public int nf_saida_manifesto_documento_id { get; set; }
        public string cMunCarrega { get; set; }
        public DateTime? dhIniViagem { get; set; }
        public string xMunCarrega { get; set; }
        public string cep { get; set; }
    }
}
