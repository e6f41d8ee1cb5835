/*
 * Maps the library's ApiMethod values onto System.Net.Http HttpMethod instances.
 */
using System;
using System.Net.Http;

namespace MERCAFACIL
{
    public class Utilities
    {
        public static HttpMethod CreateHttpMethod(ApiMethod method)
        {
            // Matches on the upper-cased enum name; an undefined value such as (ApiMethod)9 yields
            // "9" and falls to the exception.
            switch (method.ToString().ToUpper())
            {
                case "DELETE":
                    return HttpMethod.Delete;
                case "GET":
                    return HttpMethod.Get;
                case "POST":
                    return HttpMethod.Post;
                case "PUT":
                    return HttpMethod.Put;
                default:
                    throw new Exception();
            }
        }
    }
}
