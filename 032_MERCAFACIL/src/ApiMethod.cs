/*
 * HTTP verbs that Utilities.CreateHttpMethod turns into HttpMethod values.
 */
namespace MERCAFACIL
{
    public enum ApiMethod
    {
        POST,
        GET,
        PUT,
        DELETE
    }
}
