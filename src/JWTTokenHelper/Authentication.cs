/*
 * Issues HS256-signed JWTs only after a deferred credential check passes. Each Create overload
 * stores its check as a closure, either a bcrypt password match or validation of an earlier token.
 * GetJwtToken runs that check at call time, and if it fails it returns a failed Result carrying
 * the overload's message instead of a token. Issuing and validating both build the key from the
 * UTF-8 bytes of JwtConfig.JwtKey, so a token validates only under the same key string.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using LANBERO.Domain.Common;
using Microsoft.IdentityModel.Tokens;

namespace JWTTokenHelper
{
    public class Authentication
    {
        private readonly string _id;
        private readonly string _name;
        private readonly string _email;
        private readonly Func<bool> _verify;
        private readonly string _failure;

        private Authentication(string id, string name, string email, Func<bool> verify, string failure)
        {
            _id = id;
            _name = name;
            _email = email;
            _verify = verify;
            _failure = failure;
        }

        /// <summary>
        /// Fails without calling bcrypt when the stored hash is null or empty; otherwise
        /// plainPassword is checked against the salt held inside the stored hash.
        /// </summary>
        public static Authentication Create(string id, string name, string email, string storedPassword, string plainPassword) =>
            new(id, name, email, () => !string.IsNullOrEmpty(storedPassword) && BCrypt.Net.BCrypt.Verify(plainPassword, storedPassword), "Invalid password.");

        public static Authentication Create(string id, string name, string email, string token, JwtConfig jwtConfig) =>
            new(id, name, email, () => IsIssuedFor(id, token, jwtConfig), "Invalid token.");

        public Result<UserToken> GetJwtToken(JwtConfig jwtConfig, (string key, string value)[] claims)
        {
            if (!_verify())
                return Result<UserToken>.Failure(_failure);

            // The lifetime is fixed at one hour from the UTC clock, and this same value is
            // returned as UserToken.ExpiresOn, so callers see the exact expiry.
            var expiresOn = DateTime.UtcNow.AddHours(1);
            // sub, name and email come first, then the caller's claims in array order; a caller
            // claim with one of those types is added alongside them and does not replace them.
            var token = new JwtSecurityToken(
                jwtConfig.Issuer,
                jwtConfig.Audience,
                new[]
                {
                    new Claim(JwtRegisteredClaimNames.Sub, _id),
                    new Claim(JwtRegisteredClaimNames.Name, _name),
                    new Claim(JwtRegisteredClaimNames.Email, _email)
                }.Concat(claims.Select(claim => new Claim(claim.key, claim.value))),
                expires: expiresOn,
                signingCredentials: new SigningCredentials(SigningKey(jwtConfig), SecurityAlgorithms.HmacSha256));

            return Result<UserToken>.Success(new UserToken(new JwtSecurityTokenHandler().WriteToken(token), expiresOn));
        }

        private static bool IsIssuedFor(string id, string token, JwtConfig jwtConfig)
        {
            // Blocks on the async validator; an invalid token is reported through IsValid rather
            // than thrown as an exception.
            var result = new JwtSecurityTokenHandler().ValidateTokenAsync(token, new TokenValidationParameters
            {
                ValidIssuer = jwtConfig.Issuer,
                ValidAudience = jwtConfig.Audience,
                IssuerSigningKey = SigningKey(jwtConfig)
            }).GetAwaiter().GetResult();

            // IsValid is tested first, so the cast runs only on a validated token; the sub claim
            // must also equal this id, so another user's token fails even when the key is right.
            return result.IsValid && ((JwtSecurityToken)result.SecurityToken).Subject == id;
        }

        private static SymmetricSecurityKey SigningKey(JwtConfig jwtConfig) => new(Encoding.UTF8.GetBytes(jwtConfig.JwtKey));
    }
}
