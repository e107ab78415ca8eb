/*
 * Result of a successful sign-in: the serialized JWT and its UTC expiry, both fixed at
 * construction.
 */
namespace JWTTokenHelper
{
    public class UserToken
    {
        public UserToken(string token, DateTime expiresOn)
        {
            Token = token;
            ExpiresOn = expiresOn;
        }

        public string Token { get; private set; }
        public DateTime ExpiresOn { get; private set; }
    }
}
