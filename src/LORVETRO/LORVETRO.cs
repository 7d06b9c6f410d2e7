/*
 * Holds login state in session. SessionManager returns the User stored under "LoggedinUser", or
 * null when it is absent or of another type.
 */
using System.Web;

namespace LORVETRO
{
    public class BasePage : System.Web.UI.Page
    {
    }
    public class SessionManager
    {
        public static User GetLoggedinUser
        {
            get { return HttpContext.Current.Session["LoggedinUser"] as User; }
        }
    }
    public class User
    {
        public string UserId;
        public string GroupId;
        public bool LoginThroughOdin;
        public UserInfo UserInfo = new UserInfo();
    }
    public class UserInfo
    {
        public string OMConString;
    }
}
