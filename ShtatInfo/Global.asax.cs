/*
 * Adds a P3P compact-policy header to each response at the start of every request. All other
 * application and session event handlers are empty.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Configuration;
using System.Security.Principal;
using System.Security.Cryptography;

namespace ShtatInfo
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {

        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // The compact-policy tokens are a fixed string, so every response carries the same
            // value no matter which page or user made the request.
            HttpContext.Current.Response.AddHeader("p3p", "CP=\"IDC DSP COR ADM DEVi TAIi PSA PSD IVAi IVDi CONi HIS OUR IND CNT\"");
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
