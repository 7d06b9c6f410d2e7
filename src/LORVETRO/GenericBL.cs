/*
 * Helpers shared by web pages. They append errors to a text log, read a config flag that decides
 * whether stack traces are logged, and look up text in the global "Resource" resources, falling
 * back to the key. They also test the request's user agent and build stylesheet links. Every
 * member that touches the request, session or server relies on HttpContext.Current, so it works
 * only during a request.
 */
using System;
using System.Configuration;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;

namespace LORVETRO.GenericBL
{
    public class ErrorLog
    {
        public static void WriteLog(string pageName, string methodName, bool stackTraceStatus, Exception ex)
        {
            // Each entry has the form "time | page | method | message", with the stack trace on
            // the next line when requested.
            string entry = DateTime.Now + " | " + pageName + " | " + methodName + " | " + ex.Message + Environment.NewLine;
            if (stackTraceStatus)
                entry += ex.StackTrace + Environment.NewLine;
            // AppendAllText creates the file if it is missing.
            File.AppendAllText(HttpContext.Current.Server.MapPath("~/App_Data/ErrorLog.txt"), entry);
        }
    }
    public class GenericConfigManager
    {
        public static bool EXCEPTION_STACKTRACE_STATUS
        {
            // A missing setting gives false, so no stack trace is logged. A value other than true
            // or false throws.
            get { return Convert.ToBoolean(ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"]); }
        }
    }
    public class MsgManager
    {
        public static string GetMsgCodeValue(string msgCode)
        {
            return HttpContext.GetGlobalResourceObject("Resource", msgCode) as string;
        }
    }
    public class ResourceManager
    {
        public static string GetCultureSpecificNames(string name)
        {
            // When no resource exists, the key itself is returned: "Save" gives "Save".
            return MsgManager.GetMsgCodeValue(name) ?? name;
        }
    }
    public class Utility
    {
        private static bool UserAgentMatches(string pattern)
        {
            // A null user agent becomes empty, so no pattern matches. Matching is case-sensitive
            // and may hit anywhere in the string.
            return Regex.IsMatch(HttpContext.Current.Request.UserAgent ?? "", pattern);
        }
        public static bool IsMobileDevice()
        {
            return UserAgentMatches("Mobi|iPhone|Android");
        }
        public static bool IsTabletDevice()
        {
            return UserAgentMatches("iPad|Tablet");
        }
        public static string IncludeCSS(string name)
        {
            // For name "site" in an application at /app, href becomes /app/CSS/site.css.
            return "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + VirtualPathUtility.ToAbsolute("~/CSS/" + name + ".css") + "\" />";
        }
    }
}
