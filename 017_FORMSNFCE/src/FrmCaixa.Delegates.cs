namespace FORMSNFCE
{
    public partial class FrmCaixa
    {
        /// <summary>Shows a message on the till status line (SetarMensagem); the screens FrmCaixa opens take it.</summary>
        public delegate void DelegateMensagem(string Mensagem);
    }
}
