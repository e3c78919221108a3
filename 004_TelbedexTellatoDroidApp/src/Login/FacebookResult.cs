namespace Telbedex.Tellato.Droid.App.Login
{
    /// <summary>
    /// The fields of the Facebook profile the sign-up form is filled with.
    /// </summary>
    public class FacebookResult
    {
        public string id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string email { get; set; }
        public string birthday { get; set; }
    }
}
