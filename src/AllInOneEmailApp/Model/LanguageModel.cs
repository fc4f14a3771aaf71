namespace AllInOneEmailApp.Model
{
    public class LanguageModel
    {
        public string name { get; set; }
        public string code { get; set; }
    }

    public class SocialItem
    {
        public string SocialName { get; set; }
    }
}
