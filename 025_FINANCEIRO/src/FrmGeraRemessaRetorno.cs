using System;
using System.Windows.Forms;
using POJOS;
using UTEIS;

namespace FINANCEIRO
{
    /// <summary>
    /// FERRAMENTAS › Gerar Remessa/Retorno: the remittance and return files are made and read in the boleto
    /// manager's tabs, so this is that screen, behind the same boleto module check as FINANCEIRO › Gerenciador de Boleto.
    /// </summary>
    public class FrmGeraRemessaRetorno : FrmGerenciadorBoleto
    {
        protected override void OnLoad(EventArgs e)
        {
            if (Informativo.modulo_boleto != "1")
            {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                BeginInvoke(new Action(Close));
                return;
            }
            base.OnLoad(e);
        }
    }
}
