using System;

namespace FORMSNFCE
{
    /// <summary>
    /// F10: the cash-movement screen opened on its RECEBIMENTO operation (payment received at the till).
    /// </summary>
    public class FrmRecebimento : FrmSangriaSuprimentoRecebimento
    {
        public FrmRecebimento()
        {
            Load += (s, e) => txtOperacao.SelectedItem = "RECEBIMENTO";
        }
    }
}
