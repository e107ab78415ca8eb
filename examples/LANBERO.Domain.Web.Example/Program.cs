/*
 * Runs once through the domain model from start to finish. It builds a user in an organisation and
 * signs in by password, then signs in again with the token that sign-in returned. It subscribes
 * the organisation to a yearly plan, invoices the current plan, and round-trips a payment gateway
 * through its config. Each step uses the previous step's output, so the order matters: the token
 * sign-in needs the first token, and the invoice needs the subscription's current plan history.
 */
using System.IdentityModel.Tokens.Jwt;
using JWTTokenHelper;
using LANBERO.Domain.ValueObjects;
using LANBERO.Domain.Web.Common.Payment;
using LANBERO.Domain.Web.Entities;
using LANBERO.Domain.Web.Entities.PlanAggregate;
using LANBERO.Domain.Web.Entities.SubscriptionAggregate;
using LANBERO.Domain.Web.Entities.UserAggregate;
using LANBERO.Shared.Enums;

const string jwtKey = "example-signing-key-of-32-bytes!";

var organisation = new UserOrganisation("Acme Ltd");
var user = new User("Ada", "Lovelace", EmailAddress.Create("ada@acme.example").Value, organisation);
user.AddUserAccount(new UserAccount("activation-code", BCrypt.Net.BCrypt.HashPassword("correct horse")));

var signIn = user.AuthenticateUser("correct horse", jwtKey);
Console.WriteLine($"Signed in by password: {signIn.IsSuccess}, token expires {signIn.Value.ExpiresOn:u}");
// Only the signing key goes into this JwtConfig, and it must be the key used at password sign-in
// or the earlier token fails validation.
var renewed = user.AuthenticateUser(signIn.Value.Token, new JwtConfig { JwtKey = jwtKey });
var claims = new JwtSecurityTokenHandler().ReadJwtToken(renewed.Value.Token).Claims;
// First throws if the renewed token has no "group" claim; its value is printed beside the
// organisation Id so the two can be compared.
Console.WriteLine($"Signed in with the token: {renewed.IsSuccess}, group claim {claims.First(c => c.Type == "group").Value} (organisation {organisation.Id})");

var plan = Plan.CreatePlan("Pro", "For growing teams", new Money(10m, "EUR"), new Money(100m, "EUR"));
var subscription = Subscription.CreateSubscription(organisation, plan, DateTimeOffset.UtcNow, BillingCycle.Yearly);
var planHistory = subscription.GetCurrentPlan();
Console.WriteLine($"Subscription {subscription.Status}, {planHistory.BillingCycle} price {planHistory.Money.Amount} {planHistory.Money.Currency}");
var invoice = Invoice.CreateInvoice(organisation, subscription, planHistory, DateTime.UtcNow, planHistory.Money, DateTime.UtcNow, DateTime.UtcNow.AddYears(1));
Console.WriteLine(invoice.InvoiceDescription);

var mapper = new PaymentGatewayMapper();
var paymentConfig = mapper.Map(new StripePayment { Name = "Stripe", PublicKey = "pk_test_example", SecretKey = "sk_test_example" });
var stripe = (StripePayment)mapper.Factory.Create(paymentConfig);
Console.WriteLine($"Payment config {paymentConfig.Name} ({paymentConfig.PaymentGateWayName}) gives back {stripe.GetType().Name} with public key {stripe.PublicKey}");
