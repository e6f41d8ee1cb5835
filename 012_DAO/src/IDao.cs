/*
 * Generic contract for a disposable data-access object over model type T: insert, update, delete,
 * filtered listing and lookup by key values.
 */
using System;
using System.Collections.Generic;

namespace DAO
{
    #region << Interface IDao >>

    internal interface IDao<T> : IDisposable
    {
        T InserirRegistro(T model);
        void AtualizarRegistro(T model);
        bool ExcluirRegistro(T model);
        IEnumerable<T> TodosRegistros(string cWHERE);
        T LocalizarRegistro(params object[] Keys);
    }
    #endregion
}
