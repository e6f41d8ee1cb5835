/*
 * Bindable message string and int field type whose setters raise PropertyChanged, named via
 * CallerMemberName, only on a real change. Example: after new MensagemClisiTef("x", 2), setting
 * TipoCampo to 2 raises nothing; setting 3 raises one TipoCampo event.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;




namespace POJOS
{
    public class MensagemClisiTef : INotifyPropertyChanged
    {

        private int tipoCampo;
        
        private String mensagem;
        public event PropertyChangedEventHandler PropertyChanged;

        public String Mensagem
        {
            get { return mensagem; }
            set
            {
                if (mensagem != value)
                {
                    mensagem = value;
                    RaisePropertyChanged();
                }
            }
        }
        public int TipoCampo
        {
            get { return tipoCampo; }
            set
            {
                if (tipoCampo != value)
                {
                    tipoCampo = value;
                    RaisePropertyChanged();
                }
            }
        }
       

        public MensagemClisiTef()
        {

        }

        /// <summary>
        /// Goes through the setters, but a new object has no subscribers yet, so no event is seen.
        /// </summary>
        public MensagemClisiTef(String mensagem,  int tipoCampo)
        {
            Mensagem = mensagem;
            TipoCampo = tipoCampo;
        }

        protected void RaisePropertyChanged([CallerMemberName] string name = null)
        {
            // The ?. call skips raising when no handler is attached instead of throwing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
