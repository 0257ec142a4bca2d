using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Script.Serialization;

namespace TaldaVia
{
    class RestClient
    {
        private HttpWebRequest request;
        private HttpWebResponse response;
        private string baseUrl;
        private string[] responseText;

        public RestClient()
        {
            this.baseUrl = "http://taldavia.example/services/";
        }

        public string[] ProcessLogin(string email, string password)
        {
            string url = this.baseUrl + "login.php?username=" + Uri.EscapeDataString(email ?? "") + "&password=" + Uri.EscapeDataString(password ?? "");
            this.request = WebRequest.Create(url) as HttpWebRequest;
            // Without a CookieContainer on the request, response.Cookies stays empty and no cookie
            // value can be read.
            this.request.CookieContainer = new CookieContainer();
            this.request.Method = "GET";
            this.response = this.request.GetResponse() as HttpWebResponse;

            string cookie_value = "";

            // Only the last cookie's value is kept; with no cookies it stays "".
            foreach (Cookie cookie in this.response.Cookies)
            {
                cookie_value = cookie.Value;
            }

            // Reset so a non-OK status returns null instead of the previous login's result.
            this.responseText = null;
            if (this.response.StatusCode == HttpStatusCode.OK)
            {

                using (Stream stream = this.response.GetResponseStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                    String json = reader.ReadToEnd();

                    JavaScriptSerializer jss = new JavaScriptSerializer();
                    Dictionary<string, string> fields = jss.Deserialize<Dictionary<string, string>>(json);
                    // The order is fixed: result, user_id, test, first_person_games,
                    // overlay_version, zoom_value, then the cookie at index 6. A missing key
                    // throws KeyNotFoundException.
                    this.responseText = new string[] { fields["result"], fields["user_id"], fields["test"], fields["first_person_games"], fields["overlay_version"], fields["zoom_value"],cookie_value};
                    

                }
            }
            this.response.Close();

            return this.responseText;


        }

        public void GetGlobalSettings()
        {
          
        }

        public void SendExe(string user_id, string last_exe)
        {
              string url = this.baseUrl + "send-exe.php?user_id=" + user_id + "&last_exe=" + Uri.EscapeDataString(last_exe) ;
                this.request = WebRequest.Create(url) as HttpWebRequest;
                this.request.Method = "GET";
                this.response = this.request.GetResponse() as HttpWebResponse;

                if (this.response.StatusCode == HttpStatusCode.OK)
                {

                }
                this.response.Close();
        }


    }
}
