using System.Text.RegularExpressions;
using LANBERO.Domain.Common;

namespace LANBERO.Domain.ValueObjects
{
    public record EmailAddress
    {
        private EmailAddress(string address) => Address = address;

        public string Address { get; private set; }

        public static Result<EmailAddress> Create(string address) =>
            Regex.IsMatch(address ?? "", @"^[^@\s]+@[^@\s]+\.[^@\s]+$")
                ? Result<EmailAddress>.Success(new EmailAddress(address))
                : Result<EmailAddress>.Failure($"'{address}' is not a valid email address.");
    }
}
