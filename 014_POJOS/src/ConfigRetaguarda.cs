/*
 * Keeps back-office session values as static members shared by the whole process, so a value
 * written anywhere is what every later reader sees. Strings and lists start null, numbers at zero
 * and bools false until assigned.
 */
using System.Collections.Generic;

namespace POJOS
{
    public class ConfigRetaguarda
    {
        public static int IdUsuario { get; set; }
        public static int IdLogin { get; set; }
        public static string NomeUsuario { get; set; }
        public static int IdEmpresa { get; set; }
        public static string UltimaAlteracao { get; set; }
        public static string Versao { get; set; }
        public static string nome_projeto { get; set; }
        public static decimal QuantidadeTotalGrade { get; set; }
        public static string TipoEntrega { get; set; }
        public static int TotalNotasContingencia { get; set; }
        public static int ProcessoCorrenteId { get; set; }
        /// <summary>
        /// A static bool that is false until set and is shared across the process.
        /// </summary>
        public static bool logOff { get; set; }
        public static int IdBalanco { get; set; }
        public static string caminhoLogoEmpresa { get; set; }
        public static string UltimocStat { get; set; }
        /// <summary>
        /// These DataHora properties are strings, so any date comparison on them needs parsing
        /// first.
        /// </summary>
        public static string DataHoraArquivoAliquotaZero { get; set; }
        public static string DataHoraArquivoSuspensao { get; set; }
        public static string DataHoraSemIncidencia { get; set; }
        public static string DataHoraAliquotaDif { get; set; }
        public static string DataHoraMonoDif { get; set; }
        public static string DataHoraMonoUni { get; set; }
        public static string DataHoraSt { get; set; }
        public static string DataHoraAgroInd { get; set; }
        public static string DataHoraIsencao { get; set; }
        public static bool backpLocal { get; set; }
        public static string backupOrigem { get; set; }
        public static int TipoRelatorioVenda { get; set; }
        public static string DataHoraUltimoBackup { get; set; }
        public static string SenhaUsuario { get; set; }
        /// <summary>
        /// listaCompraFornecedorPedido, ListaNotificacoes and ListaGenerica are public fields with
        /// no initializer, so each is null until assigned. The two ArrayLists hold untyped items
        /// that must be cast when read.
        /// </summary>
        public static System.Collections.Generic.List<NfEntradaItens> listaCompraFornecedorPedido;
        public static System.Collections.ArrayList ListaNotificacoes;
        public static System.Collections.ArrayList ListaGenerica;
        public static string MensagemLoop { get; set; }
        public static int TotalPageMixFiscal { get; set; }
        public static int TipoRelatorioCompra { get; set; }
    }
}
