/*
 * Contract for a business class that saves, deletes, finds by text id and validates one record
 * type.
 */
using System;
using System.Windows.Forms;

namespace BLL
{
    interface IBLL<T>: IDisposable
    {

        bool SalvarRegistro(T model, string _acao, Form Form, string NomeForm);

        bool ExcluirRegistro(T model, string NomeForm);

        T LocalizarRegistro(string Id);

        bool ValidaSalvar(T model, Form Form);
    }
}
