namespace MERCAFACIL
{
   /// <summary>
   /// Some replies carry SUCESSO. A public field is still bound by Newtonsoft.
   /// </summary>
   public struct BaseResponse
    {
        /// <summary>
        /// Some response has SUCESSO
        /// </summary>
        public string SUCESSO;
    }
}
