/*
 * Plain data holder with four string properties and no behavior or validation.
 */
namespace MvcApplication2.Models
{
    public class User
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string fname { get; set; }
        public string lname { get; set; }
    }
}
