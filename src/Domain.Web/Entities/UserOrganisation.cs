/*
 * Models an organisation that holds users and admins, may have a parent and client organisations,
 * and carries a subscription, type, location and webhook key. Construction needs a non-empty name
 * and generates a random key. Collections live in private lists exposed read-only, so members are
 * added only through SetAdminUser and the internal AddUser. The Set methods overwrite scalar state
 * directly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using LANBERO.Domain.Common;
using LANBERO.Domain.Guards;
using LANBERO.Domain.ValueObjects;
using LANBERO.Domain.Web.Entities.SubscriptionAggregate;
using LANBERO.Domain.Web.Entities.UserAggregate;
using LANBERO.Shared.Enums;

namespace LANBERO.Domain.Web.Entities;

public class UserOrganisation : DomainEntity
{
    //For EF
    private UserOrganisation() { }

    public UserOrganisation(string name)
    {
        Guard.Against.NullOrEmpty(name);
        Name = name;
        // Takes 32 cryptographically random bytes and hex-encodes them into a 64-character
        // uppercase string; SetApiKey can replace it later.
        WebHookApiKey = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
        // Starts as a fixed literal until SetExternalId replaces it.
        ExternalUserId = "986696969";
    }

    public UserOrganisation(string name, List<User> users)
       : this(name)
    {
        // With null the empty list is kept; otherwise the field holds the caller's own list, so
        // the caller's later changes show up in Users.
        if (users != null) _users = users;
    }


    public string Name { get; private set; }
    public Subscription Subscription { get; private set; }

    private readonly List<OrganisationAdmin> _admins = new();
    public IReadOnlyCollection<OrganisationAdmin> Admins => _admins.AsReadOnly();

    private readonly List<User> _users = new();
    public IReadOnlyCollection<User> Users => _users.AsReadOnly();

    public UserOrganisation ParentOrganisation { get; private set; }


    private readonly List<UserOrganisation> _clients = new();
    public IReadOnlyCollection<UserOrganisation> Clients => _clients.AsReadOnly();

    public OrganisationTypeId SubscriberTypeId { get; private set; }


    public string WebHookApiKey { get; private set; }

    public string ExternalUserId { get; private set; }

    public LocationData Location { get; set; }


    public void SetAdminUser(User user)
    {
        Guard.Against.Null(user);

        // Matches on user Id, so repeat calls for the same user add nothing.
        if (_admins.Any(x => x.Admin.Id == user.Id)) return;

        _admins.Add(new OrganisationAdmin(user, this));
    }

    public void SetExternalId(string externalId)
    {
        ExternalUserId = externalId;
    }

    public void SetName(string name)
    {
        Name = name;
    }
    public void SetOrganisationType(OrganisationTypeId organisationType)
    {
        SubscriberTypeId = organisationType;
    }
    public void SetParentOrganisation(UserOrganisation organisation)
    {
        ParentOrganisation = organisation;
    }

    public void SetApiKey(string key)
    {
        WebHookApiKey = key;
    }
    internal void AddUser(User user)
    {
        _users.Add(user);
    }

}
