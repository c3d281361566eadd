/*
 * Plays the browser's part for the tests. The constructor sends a Basic Authorization header and
 * loads the page; each Post rebuilds the form from the current Html and replaces Response and Html
 * with the reply. The cookie container keeps the session across calls, so postbacks on one
 * instance continue the same page. Post depends on Html from an earlier load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;

namespace ShtatInfo.Tests
{
    // A browser's part on the page that start.sh serves: signs in, posts the form back with its fields.
    public class WebApp
    {
        public const string Url = "http://127.0.0.1:8080/Default.aspx";

        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the test binaries until it finds the folder holding
                // ShtatInfo.slnx. If none is found, GetDirectoryName eventually returns null and
                // Path.Combine throws.
                while (!File.Exists(Path.Combine(dir, "ShtatInfo.slnx")))
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                return dir;
            }
        }

        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });

        public HttpResponseMessage Response { get; private set; }
        public string Html { get; private set; }

        public WebApp(string user)
        {
            // The password ":x" is arbitrary; the header goes out with every request this client
            // makes.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":x")));
            Load(client.GetAsync(Url).Result);
        }

        private void Load(HttpResponseMessage response)
        {
            Response = response;
            byte[] body = response.Content.ReadAsByteArrayAsync().Result;
            // Html is kept only for replies without Content-Disposition, so after a download it
            // still holds the previous page and a later Post resends that form. The success check
            // runs after both fields are set.
            if (response.Content.Headers.ContentDisposition == null)
                Html = Encoding.UTF8.GetString(body);
            response.EnsureSuccessStatusCode();
        }

        public byte[] Download()
        {
            return Response.Content.ReadAsByteArrayAsync().Result;
        }

        /// <summary>Posts the form as __doPostBack(target, argument) does, with the fields changed.</summary>
        public WebApp Post(string target, string argument, params string[] changed)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Only hidden inputs are collected; other inputs are sent only when given in changed.
            foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\"[^>]*>"))
                form[Attribute(m.Value, "name")] = Attribute(m.Value, "value");
            foreach (Match m in Regex.Matches(Html, "<select id=\"[^\"]*\" name=\"([^\"]*)\">(.*?)</select>", RegexOptions.Singleline))
            {
                Match selected = Regex.Match(m.Groups[2].Value, "<option value=\"[^\"]*\" selected");
                // When no option is marked selected, Attribute takes the first value in the
                // select, which is the first option.
                form[m.Groups[1].Value] = Attribute(selected.Success ? selected.Value : m.Groups[2].Value, "value");
            }
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = argument;
            // changed holds name and value pairs. An odd count throws on the last name.
            for (int i = 0; i < changed.Length; i += 2)
                form[changed[i]] = changed[i + 1];
            Load(client.PostAsync(Url, new FormUrlEncodedContent(form)).Result);
            return this;
        }

        private static string Attribute(string tag, string name)
        {
            // A missing attribute gives an empty string.
            return WebUtility.HtmlDecode(Regex.Match(tag, name + "=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>The html of the first grid whose client id starts so, or null where the page has none.</summary>
        public string Grid(string id)
        {
            int start = Html.IndexOf("<table id=\"" + id);
            // The html runs up to the first "</table>" after the start, excluding that tag. For a
            // grid with nested tables, this is where the first inner table ends.
            return start < 0 ? null : Html.Substring(start, Html.IndexOf("</table>", start) - start);
        }
    }
}
