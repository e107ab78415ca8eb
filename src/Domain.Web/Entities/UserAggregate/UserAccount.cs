/*
 * Holds a user's login state: the password, activation code, OTP code, and the lock, activation
 * and login flags with their timestamps. The lock and activation changes are internal and are
 * reached through User, while SetOTPCode and SetEmailVerified are public. Locking and unlocking
 * record or clear a timestamp, and activation is stamped with UTC time.
 */
using System.Security.Cryptography;
using LANBERO.Domain.Common;

namespace LANBERO.Domain.Web.Entities.UserAggregate
{
    public class UserAccount : DomainEntity
    {
        /// <summary>
        /// Stores the activation code and password exactly as given. PasswordSalt, OTPCode and the
        /// timestamps stay at their defaults.
        /// </summary>
        public UserAccount(string activationCode, string password)
        {
            ActivationCode = activationCode;
            this.Password = password;
        }

        private UserAccount() { }

        public string ActivationCode { get; private set; }
        public string Password { get; private set; }
        public string PasswordSalt { get; private set; }
        public string OTPCode { get; private set; }
        public bool PasswordLocked { get; private set; }
        public bool EmailNotified { get; private set; }
        public bool AccountLocked { get; private set; }
        public bool AccountActivated { get; private set; }
        public int LoginAttempts { get; private set; }
        public DateTimeOffset? AccountActivatedOn { get; private set; }
        public DateTimeOffset? AccountLockedOn { get; private set; }
        public DateTimeOffset? EmailNotifiedOn { get; private set; }
        public DateTimeOffset? LastLoginOn { get; private set; }
        public Guid UserId { get; private set; }

        internal void LockPassword() => PasswordLocked = true;
        internal void UnLockPassword() => PasswordLocked = false;

        internal void ActivateAccount()
        {
            AccountActivated = true;
            AccountActivatedOn = DateTimeOffset.UtcNow;
            AccountLocked = false;
        }

        /// <summary>
        /// Passing false hands off to SetAccountUnLock. Passing true locks only an unlocked
        /// account, so repeated lock calls keep the first AccountLockedOn; that timestamp is local
        /// time from DateTimeOffset.Now.
        /// </summary>
        internal void SetAccountLock(bool accountLocked)
        {
            if (!accountLocked)
            {
                SetAccountUnLock();
                return;
            }

            if (!AccountLocked)
            {
                AccountLocked = true;
                AccountLockedOn = DateTimeOffset.Now;
            }

        }
        /// <summary>
        /// Acts only when the account is locked, clearing both the flag and its timestamp.
        /// Unlocking an account that is already unlocked changes nothing.
        /// </summary>
        internal void SetAccountUnLock()
        {
            if (AccountLocked)
            {
                AccountLocked = false;
                AccountLockedOn = null;
            }
        }

        public void SetOTPCode(string code) => this.OTPCode = code;

        /// <summary>
        /// Does nothing when the value already matches. Turning verification on sets
        /// AccountActivated and stamps AccountActivatedOn with UTC time. Turning it off clears the
        /// flag but keeps the earlier timestamp.
        /// </summary>
        public void SetEmailVerified(bool verified)
        {
            if (AccountActivated != verified)
            {

                AccountActivated = verified;
                if (verified)
                {
                    AccountActivated = true;
                    AccountActivatedOn = DateTimeOffset.UtcNow;
                }
                else
                {
                    AccountActivated = false;
                }
            }

        }

        /// <summary>
        /// Replaces the password and unlocks it. This undoes the lock that User.AddUserAccount
        /// places on a newly attached account.
        /// </summary>
        internal void UpdatePassword(string password)
        {
            this.Password = password;
            this.UnLockPassword();
        }
    }
}
