// Does the phone's part (Forms.Init, new App) and a page's part: fills the session, builds the cards and
// the banners from the arguments, and prints them.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using FreshMvvm;
using SyleVel.D2CPlatform.MobileApps.Core;
using SyleVel.D2CPlatform.MobileApps.Core.Factories.NotificationCardFactory;
using SyleVel.D2CPlatform.MobileApps.Core.Factories.NotificationFactory;
using SyleVel.D2CPlatform.MobileApps.Core.Views.ContentViews.Models;
using SyleVel.D2CPlatform.Models.Enums;
using SyleVel.D2CPlatform.Shared.Client.Core.StateManagement;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.BillingDetails;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.Shared;
using Xamarin.Forms;

// Four positional arguments are required; any further names select notification types. Exit code 2
// marks wrong usage.
if (args.Length < 4)
{
    Console.Error.WriteLine("usage: POLICY_ID EFFECTIVE_DATE AMOUNT_DUE DUE_DATE [TYPE ...] [--tap]");
    return 2;
}
var policyId = args[0];
// InvariantCulture makes dates and amounts such as 250.00 parse the same under any culture. A
// malformed value throws and ends the run.
var effectiveDate = DateTime.Parse(args[1], CultureInfo.InvariantCulture);
var amountDue = decimal.Parse(args[2], CultureInfo.InvariantCulture);
var dueDate = DateTime.Parse(args[3], CultureInfo.InvariantCulture);
var tap = args.Contains("--tap");
// Enum.Parse is case-sensitive, so an unknown name throws. With no names given, every
// NotificationType is tried.
var types = args.Skip(4).Where(a => a != "--tap").Select(Enum.Parse<NotificationType>).ToArray();
if (types.Length == 0)
    types = Enum.GetValues<NotificationType>();

// Xamarin.Forms requires Forms.Init before an Application is constructed, and App then registers
// what the cards resolve.
Forms.Init();
new App();
// The taps below post to this context, so an exception from an async void button action is printed
// and the loop goes on.
SynchronizationContext.SetSynchronizationContext(new TapContext());
var session = FreshIOC.Container.Resolve<IStateManagerContainer>().Session;
// Renewal-term and reinstatement keys stay unset, so the cards read them as null.
await session.SetAsync(StateKey.Policy(PolicyTerm.ORIGINAL_TERM), new PolicyModel { PolicyId = policyId, EffectiveDate = effectiveDate });
await session.SetAsync(StateKey.BillingDetails(PolicyTerm.ORIGINAL_TERM), new BillingDetailsModel { AmountDue = amountDue, AmountDueDate = dueDate });

foreach (var type in types)
{
    var card = await NotificationCardFactory.Build(type);
    if (card == null)
    {
        Console.WriteLine($"{type}: no card");
        continue;
    }
    Console.WriteLine($"{type}: {card.CardType} | {card.Title} | {card.SubHeader} | {card.Description} | {card.ButtonTitle}");
    if (tap)
        SynchronizationContext.Current.Post(_ => card.ButtonAction?.Invoke(), null);
}

var banners = new INotificationFactory[]
{
    new PolicyTermFactory(), new RenewalPolicyFactory(), new PolicyCancelledFactory<string, DateTime, decimal>(policyId, dueDate, amountDue),
    new ReinstatePolicyFactory(), new BalanceDueFactory($"{amountDue:C2} is due on {dueDate:d}."), new EsignatureFactory()
};
foreach (var banner in banners)
{
    // With a null action, BannerTests expects a CTA that does nothing when called.
    var notification = banner.GetNotification(null);
    Console.WriteLine($"{banner.GetType().Name}: {notification.Title} | {notification.Sentence} | {notification.Summary} | {notification.CTATitle}");
}
return 0;

// A page's main thread for the taps: what a button action throws, at once or after an await, is printed.
class TapContext : SynchronizationContext
{
    /// <summary>
    /// Runs the callback at once on the posting thread instead of queueing it, so each tap's output
    /// follows its card's line.
    /// </summary>
    public override void Post(SendOrPostCallback callback, object state)
    {
        try
        {
            callback(state);
        }
        catch (Exception e)
        {
            Console.WriteLine($"  tap failed: {e.GetType().Name}");
        }
    }
}
