/*
 * Checks the six banner factories without a session or container: the fixed texts each one gives,
 * the cancellation summary built from its three values, the field-by-field fallback of
 * ReinstatePolicyFactory, and that CTA runs a given action once and does nothing when the action
 * is null.
 */
using System;
using System.Globalization;
using SyleVel.D2CPlatform.MobileApps.Core.Factories.NotificationFactory;
using Xunit;

namespace SyleVel.D2CPlatform.MobileApps.Core.Tests
{
    public class BannerTests
    {
        [Fact]
        public void FixedBannersShowTheirResourceTexts()
        {
            var term = new PolicyTermFactory().GetNotification(null);
            Assert.Equal(new[] { "View Current Term", "Information about your current policy term is attached.", "Your policy documents are available here for your convenience.", "Click here to view your current term" },
                new[] { term.Title, term.Sentence, term.Summary, term.CTATitle });

            // The renewal banner's Summary is left unchecked; only its other three texts are
            // compared.
            var renewal = new RenewalPolicyFactory().GetNotification(null);
            Assert.Equal(new[] { "View Renewal Term", "Information about your renewal policy term is attached.", "Click here to view your renewal term" },
                new[] { renewal.Title, renewal.Sentence, renewal.CTATitle });

            var esign = new EsignatureFactory().GetNotification(null);
            Assert.Equal(new[] { "Signature Required", "Please sign your policy documents electronically.", "Your signature is required to keep your insurance coverage.", "Click here to review" },
                new[] { esign.Title, esign.Sentence, esign.Summary, esign.CTATitle });

            // The summary text comes back exactly as passed, and a null argument stays null, as
            // the next assert shows.
            var balance = new BalanceDueFactory("$80.00 is due.").GetNotification(null);
            Assert.Equal(new[] { "Balance Due", "You have a balance due on your policy.", "$80.00 is due.", "Click here" },
                new[] { balance.Title, balance.Sentence, balance.Summary, balance.CTATitle });
            Assert.Null(new BalanceDueFactory(null).GetNotification(null).Summary);
        }

        [Fact]
        public void PolicyCancelledSummaryShowsItsValues()
        {
            // The invariant culture prints a DateTime as MM/dd/yyyy HH:mm:ss, which the expected
            // summary below depends on. The change stays on this thread after the test.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // With string as the amount's type argument, the summary shows "250.00" after a dollar
            // sign, and the id and the date are inserted as given.
            var banner = new PolicyCancelledFactory<string, DateTime, string>("1234", new DateTime(2026, 3, 5), "250.00").GetNotification(null);

            Assert.Equal("Policy Canceled", banner.Title);
            Assert.Equal("Your policy was recently canceled.", banner.Sentence);
            Assert.Equal("Your policy ending in 1234 was canceled on 03/05/2026 00:00:00. $250.00 is the payment amount required to reinstate your policy.", banner.Summary);
            Assert.Equal("Click here to make a payment", banner.CTATitle);
        }

        [Fact]
        public void ReinstatePolicyFallsBackFieldByField()
        {
            // With no arguments, every field takes its default text, and the later cases compare
            // against these.
            var fallback = new ReinstatePolicyFactory().GetNotification(null);
            Assert.Equal(new[] { "Reinstate your policy", "Make a payment to reinstate your policy.", "Reinstating your policy also restores your renewal term.", "Click here to reinstate your policy" },
                new[] { fallback.Title, fallback.Sentence, fallback.Summary, fallback.CTATitle });

            // Null and whitespace fall back to the default, as the empty strings in the next case
            // do, while any other text is kept.
            var mixed = new ReinstatePolicyFactory("Title", null, " ", "Go").GetNotification(null);
            Assert.Equal(new[] { "Title", fallback.Sentence, fallback.Summary, "Go" },
                new[] { mixed.Title, mixed.Sentence, mixed.Summary, mixed.CTATitle });

            var given = new ReinstatePolicyFactory("", "Sentence", "Summary", "").GetNotification(null);
            Assert.Equal(new[] { fallback.Title, "Sentence", "Summary", fallback.CTATitle },
                new[] { given.Title, given.Sentence, given.Summary, given.CTATitle });
        }

        [Fact]
        public void CtaCallsTheGivenActionAndANullActionDoesNothing()
        {
            var factories = new INotificationFactory[]
            {
                new PolicyTermFactory(), new PolicyCancelledFactory<string, string, string>("1", "2", "3"), new ReinstatePolicyFactory(),
                new RenewalPolicyFactory(), new BalanceDueFactory("due"), new EsignatureFactory()
            };
            // The counter is reset for each factory, so each one is checked on its own.
            foreach (var factory in factories)
            {
                var calls = 0;
                // The given action runs once, and the CTA built from null can be called without
                // throwing, so calls ends at 1.
                factory.GetNotification(() => calls++).CTA();
                factory.GetNotification(null).CTA();
                Assert.Equal(1, calls);
            }
        }
    }
}
