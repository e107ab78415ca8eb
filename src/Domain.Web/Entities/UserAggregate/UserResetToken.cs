/*
 * Represents a password reset code for one user, with an expiry time and an expired flag.
 */
using LANBERO.Domain.Common;
using LANBERO.Domain.Guards;

namespace LANBERO.Domain.Web.Entities.UserAggregate
{
    public class UserResetToken : DomainEntity
    {
        private UserResetToken() : base()
        {

        }



        private UserResetToken(string resetCode, DateTimeOffset expiresOn, User user) : base()
        {
            ResetCode = resetCode;
            ExpiresOn = expiresOn;
            this.User = user;
        }


        public static UserResetToken Create(string resetCode, DateTimeOffset expiresOn, User user)
        {
            // The guards reject an empty code, an expiry earlier than the current UTC time and a
            // null user. User.CreateResetCode passes the current time plus 30 minutes, which
            // clears the time check.
            Guard.Against.NullOrEmpty(resetCode);
            Guard.Against.LessThan(expiresOn, DateTimeOffset.UtcNow);
            Guard.Against.Null(user);

            return new UserResetToken(resetCode, expiresOn, user);
        }


        /// <summary>
        /// Only this call sets Expired; reaching ExpiresOn does not, so callers need to compare
        /// ExpiresOn themselves.
        /// </summary>
        public void SetExpired() => this.Expired = true;

        public string ResetCode { get; private set; }
        public DateTimeOffset ExpiresOn { get; private set; }
        public bool Expired { get; private set; }
        public User User { get; private set; }


    }


}
