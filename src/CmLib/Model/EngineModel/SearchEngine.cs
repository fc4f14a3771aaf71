namespace CmLib.Model.EngineModel
{
    public class SearchEngine
    {
        public string Url { get; set; }
        public string Name { get; set; }
    }
}
