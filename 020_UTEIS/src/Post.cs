namespace UTEIS
{
    /// <summary>
    /// A post as the sample JSON service read by JsonConversao.EnviaRequisicaoGET returns it.
    /// </summary>
    public class Post
    {
        public int userId { get; set; }
        public int id { get; set; }
        public string title { get; set; }
        public string body { get; set; }
    }
}
