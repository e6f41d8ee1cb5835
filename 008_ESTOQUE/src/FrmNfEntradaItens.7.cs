// The constructor FrmRemarcarPrecoNotas.insereItem calls: the item form opened from price re-marking, which
// starts on the suggested sale price instead of the product code.
using System;

namespace ESTOQUE
{
    public partial class FrmNfEntradaItens
    {
        public FrmNfEntradaItens(int IdNfEntradaItens, string Contribuiente, decimal SeguroDigitado, decimal DespesaDigitado, decimal FreteDigitado, decimal DescontoDigitado, decimal TotalProduto, bool RemarcacaoPreco)
            : this(IdNfEntradaItens, Contribuiente, SeguroDigitado, DespesaDigitado, FreteDigitado, DescontoDigitado, TotalProduto)
        {
            if (RemarcacaoPreco)
                Shown += (s, e) => txtPrecoVendaSugerido.Focus();
        }
    }
}
