namespace UTEIS
{
    /// <summary>
    /// Paging data of a reply from the dashboard service (ValviRiaboard): how many pages the list has.
    /// </summary>
    public class RetornoDados
    {
        public int total_paginas { get; set; }
    }
}
