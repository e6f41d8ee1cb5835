namespace POJOS
{
    /// <summary>
    /// Help video: description and link.
    /// </summary>
    public class VideoAula
    {
        public int video_aula_id { get; set; }
        public string Descricao_VideoAula { get; set; }
        public string Link_VideoAula { get; set; }
    }
}
