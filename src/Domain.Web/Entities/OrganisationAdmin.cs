/*
 * Links one user to one organisation as its administrator; UserOrganisation.SetAdminUser creates
 * these.
 */
using LANBERO.Domain.Common;
using LANBERO.Domain.Guards;
using LANBERO.Domain.Web.Entities.UserAggregate;

namespace LANBERO.Domain.Web.Entities;

public class OrganisationAdmin : DomainEntity
{

    public User Admin { get; private set; }

    public UserOrganisation UserOrganisation { get; private set; }

    //For EF
    private OrganisationAdmin() { }

    /// <summary>
    /// The guard rejects a null user or organisation, so a link built here always has both ends
    /// set.
    /// </summary>
    public OrganisationAdmin(User user, UserOrganisation organisation)
    {
        Guard.Against.Null(user);
        Guard.Against.Null(organisation);
        Admin = user;
        UserOrganisation = organisation;
    }
}
