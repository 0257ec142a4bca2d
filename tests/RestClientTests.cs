using System.Net;
using Xunit;

namespace TaldaVia.Tests
{
    public class RestClientTests
    {
        public RestClientTests()
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:8080");
        }

        [Fact]
        public void RightPasswordReturnsUserFieldsAndCookie()
        {
            string[] values = new RestClient().ProcessLogin("ann@example.com", "annpass");

            Assert.Equal("1|1|0|quake.exe|3|1.5", string.Join("|", values, 0, 6));
            Assert.NotEmpty(values[6]);
        }

        [Fact]
        public void WrongPasswordReturnsResultZeroAndNoCookie()
        {
            string[] values = new RestClient().ProcessLogin("ann@example.com", "bobpass");

            Assert.Equal("0||||||", string.Join("|", values));
        }

        [Fact]
        public void SendExeGoesThroughForKnownUserOnly()
        {
            for (int i = 0; i < 3; i++)
            {
                new RestClient().SendExe("2", "doom.exe");
            }

            Assert.Throws<WebException>(() => new RestClient().SendExe("9", "doom.exe"));
        }
    }
}
