/*
 * Represents a person in an organisation, with their login account, reset tokens, and role and
 * group memberships. The constructor checks the names, email and organisation, then registers the
 * new user with that organisation. Account state changes pass through User to its UserAccount, so
 * most of those methods need an account attached by AddUserAccount first. AuthenticateUser builds
 * a JWT from the user's identity and puts a group claim holding the organisation id ahead of any
 * caller claims.
 */
using JWTTokenHelper;
using System.Linq.Expressions;
using LANBERO.Domain.Common;
using LANBERO.Domain.Common.Attributes;
using LANBERO.Domain.Guards;
using LANBERO.Domain.ValueObjects;
using LANBERO.Domain.Web.Entities.RoleAggregate;

namespace LANBERO.Domain.Web.Entities.UserAggregate
{
    public class User : AggregateRoot
    {
        readonly List<UserResetToken> _resetTokens = new();
        readonly List<UserRoleMapping> _userRoles = new();
        readonly List<UserGroupMapping> _userGroups = new();

        private User() { }

        public User(string firstName, string lastName, EmailAddress emailAddress, UserOrganisation organisation)
        {
            Guard.Against.NullOrEmpty(firstName);
            Guard.Against.NullOrEmpty(lastName);
            Guard.Against.Null(emailAddress);
            Guard.Against.Null(organisation);

            FirstName = firstName;
            LastName = lastName;
            EmailAddress = emailAddress;
            Organisation = organisation;

            // Registers this instance with the organisation as the last step, after every field is
            // set.
            organisation.AddUser(this);
        }

        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        [QueryFilter("EmailAddress.Address")]
        public EmailAddress EmailAddress { get; private set; }

        public UserAccount UserAccount { get; private set; }
        public UserOrganisation Organisation { get; private set; }
        public IReadOnlyCollection<UserResetToken> ResetTokens => _resetTokens.AsReadOnly();

        public IReadOnlyCollection<UserRoleMapping> UserRoles => _userRoles.AsReadOnly();
        public IReadOnlyCollection<UserGroupMapping> UserGroups => _userGroups.AsReadOnly();


        /// <summary>
        /// Overwrites the Id. Mappings made earlier with UserRoleMapping.Create keep the old value
        /// in their UserId.
        /// </summary>
        public void SetId(Guid id) => this.Id = id;

        /// <summary>
        /// No duplicate check is made, so adding the same mapping twice stores it twice.
        /// RemoveGroup removes one occurrence per call, and the role methods behave the same way.
        /// </summary>
        public void AddGroup(UserGroupMapping group)
        {
            _userGroups.Add(group);
        }

        public void RemoveGroup(UserGroupMapping group)
        {
            _userGroups.Remove(group);
        }

        public void AddRole(UserRoleMapping role)
        {
            _userRoles.Add(role);
        }

        public void RemoveRole(UserRoleMapping role)
        {
            _userRoles.Remove(role);
        }

        /// <summary>
        /// The token expires 30 minutes after creation, so one created at 10:00 UTC expires at
        /// 10:30 UTC. It is appended to ResetTokens, and earlier tokens are left as they are rather
        /// than marked expired.
        /// </summary>
        public UserResetToken CreateResetCode(string resetCode)
        {
            var reset = UserResetToken.Create(resetCode, DateTimeOffset.UtcNow.AddMinutes(30), this);
            _resetTokens.Add(reset);
            return reset;
        }

        public void AddUserAccount(UserAccount userAccount)
        {
            // A second account is ignored without error. Because this check runs before the null
            // guard, a null argument is also ignored once an account exists. A newly attached
            // account has its password locked.
            if (this.UserAccount != null)
                return;

            Guard.Against.Null(userAccount);

            this.UserAccount = userAccount;

            userAccount.LockPassword();
        }

        public void ActivateAccount() => this.UserAccount?.ActivateAccount();

        // Authenticate User
        public Result<UserToken> AuthenticateUser(string plainPassword, string jwtKey, params (string key, string value)[] claims)
        {
            // The stored password comes from UserAccount and is passed to Authentication.Create
            // together with the plain password, the user's id, full name and email.
            var auth = Authentication.Create(Id.ToString(), $"{FirstName} {LastName}", EmailAddress.Address, UserAccount?.Password ?? "", plainPassword);
            var grp = (key: "group", value: $"{Organisation.Id}");

            // The token uses a fixed audience and issuer with the caller's key. Its claims start
            // with the group claim holding the organisation id, followed by the caller's claims in
            // order.
            return auth.GetJwtToken(new JwtConfig
            {
                Audience = "LANBERO",
                Issuer = "LANBERO Solutions",
                JwtKey = jwtKey
            }, new[] { grp }.Concat(claims).ToArray());
        }
        /// <summary>
        /// This overload takes an existing token instead of a password. It writes the fixed
        /// audience and issuer into the caller's JwtConfig, so the object passed in is changed.
        /// </summary>
        public Result<UserToken> AuthenticateUser(string token, JwtConfig jwtConfig, params (string key, string value)[] claims)
        {
            jwtConfig.Audience = "LANBERO";
            jwtConfig.Issuer = "LANBERO Solutions";

            var auth = Authentication.Create(Id.ToString(), $"{FirstName} {LastName}", EmailAddress.Address, token, jwtConfig);
            var grp = (key: "group", value: $"{Organisation.Id}");

            return auth.GetJwtToken(jwtConfig, new[] { grp }.Concat(claims).ToArray());
        }

        /// <summary>
        /// UpdatePassword, UnLockPassword, UnLockAccount, SetAccountLock and SetEmailVerified all
        /// read UserAccount directly, so they throw NullReferenceException when no account is
        /// attached. ActivateAccount alone uses a null-conditional call and does nothing in that
        /// case.
        /// </summary>
        public void UpdatePassword(string password)
        {
            this.UserAccount.UpdatePassword(password);
        }

        public void UnLockPassword()
        {
            this.UserAccount.UnLockPassword();
        }
        public void UnLockAccount()
        {
            this.UserAccount.SetAccountUnLock();
        }
        public void SetFirstName(string firstName)
        {
            FirstName = firstName;
        }

        public void SetLastName(string lastName)
        {
            LastName = lastName;
        }

        public void SetEmail(string email)
        {
            // Builds the value through EmailAddress.Create and takes its Value. The new address
            // replaces the old one without changing any account flag.
            EmailAddress = EmailAddress.Create(email).Value;
        }

        public void SetAccountLock(bool locked) => this.UserAccount.SetAccountLock(locked);

        public void SetEmailVerified(bool verified) => this.UserAccount.SetEmailVerified(verified);



    }


}
