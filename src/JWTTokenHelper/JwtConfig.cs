/*
 * Settings for issuing and validating tokens; the UTF-8 bytes of JwtKey form the HMAC key.
 */
namespace JWTTokenHelper
{
    public class JwtConfig
    {
        public string Audience { get; set; }
        public string Issuer { get; set; }
        public string JwtKey { get; set; }
    }
}
