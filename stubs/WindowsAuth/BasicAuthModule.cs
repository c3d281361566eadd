// Stand-in for IIS Windows sign-in, which Mono has not: takes the user name from an HTTP Basic
// Authorization header (the password is not checked) and sets HttpContext.User; without the header
// it answers 401, so that the browser asks for a name.
using System;
using System.Security.Principal;
using System.Text;
using System.Web;

namespace WindowsAuth
{
    public class BasicAuthModule : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.AuthenticateRequest += delegate
            {
                HttpContext context = app.Context;
                string header = context.Request.Headers["Authorization"];
                if (header != null && header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                {
                    string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
                    string name = pair.Split(':')[0];
                    context.User = new GenericPrincipal(new GenericIdentity(name, "Basic"), new string[0]);
                    return;
                }
                context.Response.StatusCode = 401;
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"ShtatInfo\"");
                app.CompleteRequest();
            };
        }

        public void Dispose()
        {
        }
    }
}
