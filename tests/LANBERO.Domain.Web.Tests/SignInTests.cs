/*
 * Tests both ways a user can sign in: by password and by a token issued earlier. The constructor
 * gives each test a fresh organisation and a user whose account holds a bcrypt hash, so the
 * password route has something to check against. Failures are read through IsSuccess rather than
 * Value, because Value throws on a failure.
 */
using System.IdentityModel.Tokens.Jwt;
using JWTTokenHelper;
using LANBERO.Domain.ValueObjects;
using LANBERO.Domain.Web.Entities;
using LANBERO.Domain.Web.Entities.UserAggregate;

namespace LANBERO.Domain.Web.Tests
{
    public class SignInTests
    {
        private const string JwtKey = "test-signing-key-of-at-least-32-bytes";
        private readonly UserOrganisation _organisation = new("Acme");
        private readonly User _user;

        public SignInTests()
        {
            _user = new User("Ada", "Lovelace", EmailAddress.Create("ada@acme.example").Value, _organisation);
            _user.AddUserAccount(new UserAccount("code", BCrypt.Net.BCrypt.HashPassword("secret")));
        }

        [Fact]
        public void PasswordSignInIssuesSignedTokenOnlyForTheRightPassword()
        {
            // An extra role claim is passed in to show that caller-supplied claims reach the
            // token.
            var result = _user.AuthenticateUser("secret", JwtKey, ("role", "admin"));

            var token = new JwtSecurityTokenHandler().ReadJwtToken(result.Value.Token);
            // The password route sets the issuer and a single audience, and the subject is the
            // user's Id as a string.
            Assert.Equal(("LANBERO Solutions", "LANBERO", _user.Id.ToString()), (token.Issuer, Assert.Single(token.Audiences), token.Subject));
            var claims = token.Claims.ToDictionary(c => c.Type, c => c.Value);
            Assert.Equal("ada@acme.example", claims[JwtRegisteredClaimNames.Email]);
            // The group claim carries the organisation's Id.
            Assert.Equal(_organisation.Id.ToString(), claims["group"]);
            Assert.Equal("admin", claims["role"]);

            Assert.False(_user.AuthenticateUser("wrong", JwtKey).IsSuccess);
            var noAccount = new User("Grace", "Hopper", EmailAddress.Create("grace@acme.example").Value, _organisation);
            // A user with no account must get a failed result rather than an exception.
            Assert.False(noAccount.AuthenticateUser("secret", JwtKey).IsSuccess);
        }

        [Fact]
        public void TokenSignInAcceptsOnlyTokensSignedWithTheKeyForThisUser()
        {
            var token = _user.AuthenticateUser("secret", JwtKey).Value.Token;

            // Only the key is supplied, and the renewed token's subject must still be this user's
            // Id.
            var renewed = _user.AuthenticateUser(token, new JwtConfig { JwtKey = JwtKey });
            Assert.Equal(_user.Id.ToString(), new JwtSecurityTokenHandler().ReadJwtToken(renewed.Value.Token).Subject);

            // A different signing key must make validation fail.
            Assert.False(_user.AuthenticateUser(token, new JwtConfig { JwtKey = "another-signing-key-of-32-bytes!!" }).IsSuccess);
            var other = new User("Grace", "Hopper", EmailAddress.Create("grace@acme.example").Value, _organisation);
            // The right key with another user still fails, because the token's subject is a
            // different Id.
            Assert.False(other.AuthenticateUser(token, new JwtConfig { JwtKey = JwtKey }).IsSuccess);
        }
    }
}
