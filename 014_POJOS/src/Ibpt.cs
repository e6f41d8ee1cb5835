/*
 * One tax-rate table row with codigo, ex, tipo and descricao text, decimal rates for national and
 * imported goods and for the state and municipal levels, a validity window, and chave, versao and
 * fonte text.
 */
using System;

namespace POJOS
{
    public class Ibpt
    {
        
         public int ibpt_id {get;set;}
         public string codigo {get;set;}
         public string ex {get;set;}
         public string tipo {get;set;}
         public string descricao {get;set;}
         public decimal nacionalfederal {get;set;}
         public decimal importadosfederal {get;set;}
         public decimal estadual { get; set; }
         public decimal municipal {get;set;}
         /// <summary>
         /// Both validity ends are nullable, so either one can be absent.
         /// </summary>
         public DateTime? vigenciainicio {get;set;}
         public DateTime ? vigenciafim {get;set;}
         public string chave {get;set;}
         public string versao {get;set;}
         public string fonte {get;set;}
         public DateTime ? data_cadastro {get;set;}
         public DateTime ? data_ultima_alteracao {get;set;}
         public int usuario_cadastro_id {get;set;}
         public int usuario_alteracao_id {get;set;}
    }
}
