/*
 * Covers the user aggregate: organisation membership and admins, profile, role and group changes,
 * the account lifecycle, reset codes, role permissions and import files. NewUser passes the
 * organisation into the User constructor, and the first test shows that this alone adds the user
 * to organisation.Users, in creation order. Each test makes its own organisation and users.
 */
using LANBERO.Domain.ValueObjects;
using LANBERO.Domain.Web.Entities;
using LANBERO.Domain.Web.Entities.RoleAggregate;
using LANBERO.Domain.Web.Entities.UserAggregate;
using LANBERO.Shared.Enums;

namespace LANBERO.Domain.Web.Tests
{
    public class UserTests
    {
        private static User NewUser(UserOrganisation organisation) =>
            new("Ada", "Lovelace", EmailAddress.Create("ada@acme.example").Value, organisation);

        [Fact]
        public void OrganisationHoldsItsUsersAndOneAdminEntryPerUser()
        {
            var organisation = new UserOrganisation("Acme");
            var first = NewUser(organisation);
            var second = NewUser(organisation);
            // No add call is made; constructing the two users is enough for both to appear, first
            // before second.
            Assert.Equal(new[] { first, second }, organisation.Users);

            organisation.SetAdminUser(first);
            // Setting the same admin twice leaves a single entry; adding a second user then gives
            // a second entry after the first.
            organisation.SetAdminUser(first);
            Assert.Single(organisation.Admins);
            organisation.SetAdminUser(second);
            Assert.Equal(new[] { first, second }, organisation.Admins.Select(a => a.Admin));

            Assert.Throws<ArgumentException>(() => new UserOrganisation(""));
            // Each organisation gets its own webhook API key, so two organisations with the same
            // name still have different keys.
            Assert.NotEqual(organisation.WebHookApiKey, new UserOrganisation("Acme").WebHookApiKey);
        }

        [Fact]
        public void ProfileEmailRolesAndGroupsChange()
        {
            var user = NewUser(new UserOrganisation("Acme"));
            user.SetEmail("grace@acme.example");
            Assert.Equal("grace@acme.example", user.EmailAddress.Address);
            // A malformed address makes SetEmail throw InvalidOperationException, and the next
            // line shows the previous address is kept.
            Assert.Throws<InvalidOperationException>(() => user.SetEmail("not an email"));
            Assert.Equal("grace@acme.example", user.EmailAddress.Address);

            var role = UserRoleMapping.Create(user, new UserRoleType(2, "Admin"));
            user.AddRole(role);
            // The mapping carries the user's Id and the role type's id, 2; removing it leaves the
            // role list empty.
            Assert.Equal((user.Id, 2), (Assert.Single(user.UserRoles).UserId, role.RoleId));
            user.RemoveRole(role);
            Assert.Empty(user.UserRoles);

            var group = new UserGroupMapping();
            user.AddGroup(group);
            // The group is stored by reference, and removing it leaves the group list empty.
            Assert.Same(group, Assert.Single(user.UserGroups));
            user.RemoveGroup(group);
            Assert.Empty(user.UserGroups);
        }

        [Fact]
        public void AccountGoesThroughItsLifecycle()
        {
            var user = NewUser(new UserOrganisation("Acme"));
            var account = new UserAccount("code", "hash");
            user.AddUserAccount(account);
            // Only the first account is kept, so the second AddUserAccount leaves the original in
            // place; a new account also starts password-locked.
            user.AddUserAccount(new UserAccount("other", "other"));
            Assert.Same(account, user.UserAccount);
            Assert.True(account.PasswordLocked);

            user.ActivateAccount();
            // Activation is done through the user and shows up on the account object it holds.
            Assert.True(account.AccountActivated);

            // Locking stamps AccountLockedOn, and unlocking below clears it back to null.
            user.SetAccountLock(true);
            Assert.True(account.AccountLocked);
            Assert.NotNull(account.AccountLockedOn);
            user.SetAccountLock(false);
            Assert.False(account.AccountLocked);
            Assert.Null(account.AccountLockedOn);

            // Updating the password replaces the stored value and also removes the password lock.
            user.UpdatePassword("new hash");
            Assert.Equal("new hash", account.Password);
            Assert.False(account.PasswordLocked);

            // Email verification drives AccountActivated both ways, and verifying again stamps the
            // activation time at the current moment.
            user.SetEmailVerified(false);
            Assert.False(account.AccountActivated);
            user.SetEmailVerified(true);
            Assert.True(account.AccountActivated);
            Assert.InRange(account.AccountActivatedOn.Value, DateTimeOffset.UtcNow.AddMinutes(-1), DateTimeOffset.UtcNow);
        }

        [Fact]
        public void ResetCodeExpiresInThirtyMinutes()
        {
            var user = NewUser(new UserOrganisation("Acme"));
            var token = user.CreateResetCode("123456");
            Assert.Same(token, Assert.Single(user.ResetTokens));
            // The code expires between 29 and 30 minutes from now, and SetExpired marks it
            // expired.
            Assert.InRange(token.ExpiresOn, DateTimeOffset.UtcNow.AddMinutes(29), DateTimeOffset.UtcNow.AddMinutes(30));
            token.SetExpired();
            Assert.True(token.Expired);

            // An empty code is rejected, and an expiry time already in the past gives
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentException>(() => user.CreateResetCode(""));
            Assert.Throws<ArgumentOutOfRangeException>(() => UserResetToken.Create("123456", DateTimeOffset.UtcNow.AddMinutes(-1), user));
        }

        [Fact]
        public void RolePermissionLinksRoleAndPermission()
        {
            var permission = RolePermission.Create(new UserRoleType(2, "Admin"), new PermissionType(5, "Edit"));
            // The permission holds both ids and also the role type object with its id and name.
            Assert.Equal((2, 5), (permission.UserRoleTypeId, permission.PermissionTypeId));
            Assert.Equal((2, "Admin"), (permission.UserRoleType.Id, permission.UserRoleType.Name));

            // GetSeed builds the link from the raw ids 3 and 7 alone, without any objects.
            var seed = RolePermission.GetSeed(3, 7);
            Assert.Equal((3, 7), (seed.UserRoleTypeId, seed.PermissionTypeId));
        }

        [Fact]
        public void ImportFileKeepsLocationAndOrganisation()
        {
            var organisation = new UserOrganisation("Acme");
            var file = UserImportFile.Create("imports/users.csv");
            file.SetOrganisation(organisation);
            // The file keeps its path and the organisation that was set after creation.
            Assert.Equal(("imports/users.csv", organisation), (file.FileLocation, file.Organisation));

            // An empty file location is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => UserImportFile.Create(""));
        }
    }
}
