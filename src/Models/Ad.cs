/*
 * Plain data holder made of string properties and two nullable integers, with no behavior or
 * validation of its own.
 */
namespace MvcApplication2.Models
{
    public class Ad
    {
        public string title { get; set; }
        public string email { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Nullable, so an absent value stays null instead of defaulting to zero.
        /// </summary>
        public int? stprice { get; set; }
        public int? nowprice { get; set; }
        public string duration { get; set; }
        public string location { get; set; }
        public string category { get; set; }
        public string description { get; set; }
        public string time { get; set; }
        public string imgname { get; set; }
        public string bidder { get; set; }
    }
}
