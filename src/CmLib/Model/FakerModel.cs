namespace CmLib.Model
{
    /// <summary>
    /// The person searched for in person mode.
    /// </summary>
    public class FakerModel
    {
        public string FirstName { get; set; } = "";
        public string MiddleName { get; set; } = "";
        public string LastName { get; set; } = "";
        public string PhoneNumber { get; set; }
        public string localFlag { get; set; }
    }
}
