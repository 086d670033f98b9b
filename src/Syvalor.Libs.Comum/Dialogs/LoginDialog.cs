/*
 * Plain data carriers: entered credentials, and a user identified by a numeric code and a name.
 */
namespace Syvalor.Libs.Comum.Dialogs
{
    public class LoginDialogResponse
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class LoginDialogUser
    {
        public int Code { get; set; }
        public string Username { get; set; }
    }
}
