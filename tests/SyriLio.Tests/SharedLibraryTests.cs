using System.Text;
using SyriLio;
using SyriLio.Resources;
using Xunit;

namespace SyriLio.Tests
{
    public class SharedLibraryTests
    {
        [Fact]
        public void StringResourcesServeTheirKeys()
        {
            Assert.False(string.IsNullOrEmpty(StringResources.ExceptionGenericError));
        }

        [Fact]
        public void JwtDecodeGivesThePayloadOfACompactToken()
        {
            string payload = "{\"sub\":\"vendor/12345\"}";
            string token = "eyJhbGciOiJub25lIn0." + Base64Url.Encode(Encoding.UTF8.GetBytes(payload)) + ".c2ln";

            Assert.Equal(payload, JWT.Decode(token));
        }
    }
}
