namespace QuranLife.Model
{
    /// <summary>
    /// The links API's answer to a short-link request.
    /// </summary>
    public class Root
    {
        public string shortLink { get; set; }
    }
}
