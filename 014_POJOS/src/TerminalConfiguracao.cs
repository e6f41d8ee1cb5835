namespace POJOS
{
    /// <summary>
    /// Per-terminal device and fiscal settings: scale, labels, TEF, printers, certificate and
    /// contingency mode.
    /// </summary>
    // A new terminal's settings start as empty text (pre-sales closed without issuing a note): the reader takes these columns as non-null.
    public class TerminalConfiguracao
    {
        public int terminal_configuracao_id { get; set; }
        public int terminal_id { get; set; }
        public int balanca_modelo { get; set; }
        public string balanca_porta { get; set; } = "";
        public int balanca_velocidade { get; set; }
        public int etiqueta_tamanho_codigo { get; set; }
        public string etiqueta_tipo { get; set; } = "";
        public string tef { get; set; } = "";
        public int avancar_linhas { get; set; }
        public string nome_log { get; set; } = "";
        public string serie_nfec { get; set; } = "";
        /// <summary>
        /// Held as text, so it must be parsed before use as a number.
        /// </summary>
        public string numero_nota_nfec { get; set; } = "";
        public int tipo_papel { get; set; }
        public string impressora_padrao { get; set; }
        public string certicado { get; set; } = "";
        public string motivo_contingencia { get; set; } = "";
        public string tipo_emissao { get; set; } = "";
        /// <summary>
        /// Many toggles in this class are strings rather than bools, so their stored values must
        /// match what readers compare against.
        /// </summary>
        public string ativar_balanca_F2 { get; set; } = "";
        public string gaveta { get; set; }
        public string portaimpressora { get; set; }
        public string modeloimpressora { get; set; }
        public string resolucao { get; set; }
        /// <summary>
        /// Certificate password held in plain text in this object and stored with the rest of the
        /// settings.
        /// </summary>
        public string senha_certificado { get; set; }
        public string tipo_certificado { get; set; }
        public string habilitar_localdb { get; set; }
        public string permitir_emissao_nota_pre_venda { get; set; } = "N";
        public string chave_farmacia_popular { get; set; }
        public string porta_impressora_matricial { get; set; }
        public string ip_servidor_tef { get; set; }
        public string client_id_pix { get; set; }
    }
}
