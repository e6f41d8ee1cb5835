using System;
using System.Net;

namespace UTEIS
{
    /// <summary>
    /// The pre-sale or quote being turned into a fiscal note: the PDV fills these values before it
    /// opens the till's closing screen, which reads them. Also closes orders on the mobile order
    /// service once they were imported.
    /// </summary>
    public class UteisPreVendaOrcamento
    {
        /// <summary>"P" when the note comes from a pre-sale; otherwise the till's module.</summary>
        public static string Tipo;
        /// <summary>Document model to issue ("65", "55", "59", "01"); null lets the terminal decide.</summary>
        public static string Modelo;
        public static int IdPreVendaOrcamento;
        public static int IdPessoa;
        public static int IdVendedor;
        public static int IdTipoVenda;
        /// <summary>Buyer presence indicator (indPres) for the note; null takes the default.</summary>
        public static string IndPres;
        public static bool TransmitiuNota;

        /// <summary>Address of the mobile order service, beside the ones the order concentrator reads from.</summary>
        public static string UrlBaixaPedido = System.Configuration.ConfigurationManager.AppSettings["Pedidos.UrlBaixa"] ?? "http://pedidos.example/json/json_baixapedidos.php";

        /// <summary>
        /// Tells the order service what to do with an order of a salesman: "N" takes that order off
        /// the list, "S" takes every order off, "R" puts the order back to be sent again (Data, as
        /// yyyyMMdd, is its date). True when the service accepted the request; a failure is logged
        /// and gives false.
        /// </summary>
        public static bool BaixaPedido(string CnpjEmpresa, string CodVendedor, string IdPedido, string Tipo, string Data)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    string resposta = wc.UploadString(UrlBaixaPedido,
                        "cnpjEmpresa=" + Uri.EscapeDataString(CnpjEmpresa ?? "") + "&codvendedor=" + Uri.EscapeDataString(CodVendedor ?? "") +
                        "&idpedido=" + Uri.EscapeDataString(IdPedido ?? "") + "&tipo=" + Uri.EscapeDataString(Tipo ?? "") +
                        "&data=" + Uri.EscapeDataString(Data ?? ""));
                    return !resposta.ToUpper().Contains("ERRO");
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(System.Windows.Forms.Application.StartupPath + @"\LogCargaMobile.txt", "BaixaPedido : " + IdPedido + " ERRO: " + ex.Message);
                return false;
            }
        }
    }
}
