/*
 * Checks whether a discount percentage may be granted, asking for confirmation and permission when
 * it is over the limit. verificarDesconto compares the discount with the maximum. When it is
 * exceeded and the operator confirms, VerificaPermissaoDesconto checks the current login's
 * "Desconto Excedido" access and, if that is refused, asks for a supervisor's authorization.
 */
using BLL;
using DAO;
using MercaFacilv2._2;
using POJOS;
using System.Windows.Forms;
using UTEIS;

namespace FORMSSELFCHECKOUT
{
    public class UteisSelfCheckout
    {
        public static bool verificarDesconto(decimal PercDesconto, decimal DescontoMaximo)
        {
            // A discount equal to the maximum passes. For example, 12.5 against 10 triggers the
            // prompt, which shows "12.50" and "10.00".
            if (PercDesconto > DescontoMaximo)
            {
                if (FrmMensagem.Pergunta("O Percentual Desconto EXCEDEU o máximo permitido !" + "\n" +
                "Desconto Concedido(%):  " + PercDesconto.ToString("###0.00") + "\n" +
                 "Desconto MÁXIMO (%):  " + DescontoMaximo.ToString("###0.00") + "\n" + "\n" +
            "DESEJA CONCEDER DESCONTO  ?", "DESCONTO EXCEDIDO"))
                    return VerificaPermissaoDesconto();
                else
                    return false;
            }
            else
                return true;
        }



        private static bool VerificaPermissaoDesconto()
        {
            PermissaoNFEC vacesso = new PermissaoNFEC();

            vacesso = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Desconto Excedido", 1, ConfigFrenteCaixa.Modulo);

            if (vacesso != null)
            {
                // Any value other than "N" on the current login grants the discount directly.
                if (vacesso.Permitir == "N")
                {
                    FrmAutorizacaoOperador form = new FrmAutorizacaoOperador();
                    form.ShowDialog();

                    if (!form.Autorizado)
                        return false;

                    // The authorizer's own access is checked, and only an explicit "S" grants the
                    // discount.
                    vacesso = LoginDAO.verificaAcesso(form.IdLoginAutorizado, "Desconto Excedido", 1, ConfigFrenteCaixa.Modulo);

                    if (vacesso != null)
                    {
                        if (vacesso.Permitir == "S")
                        { return true; }
                        else
                        {
                            FrmMensagem.Info("Usuário sem acesso a :" + vacesso.NomeForm, "Atenção!");
                            return false;
                        }
                    }
                    else
                    {
                        FrmMensagem.Info("Usuário sem acesso !", "Atenção!");
                        return false;
                    }
                }
                else
                    return true;
            }
            else
            {
                // No access record for the current login counts as refusal.
                FrmMensagem.Info("Usuário sem acesso !", "Atenção!");
                return false;
            }
        }
    }
}
