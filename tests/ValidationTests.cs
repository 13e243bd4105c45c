/*
 * Tests the validation helpers with a rule stub that counts its calls. A single field runs all its
 * rules and collects the failure messages in list order. A real edit makes IsValid read true again
 * but keeps the old messages, unless CleanOnChange is off. A forced error lasts until the next
 * Validate. Pair rules run only after both items pass, and their failures land on Item2.
 */
using System;
using System.Collections.Generic;
using SyleVel.D2CPlatform.MobileApps.Core.Helpers.ValidationRules;
using SyleVel.D2CPlatform.MobileApps.Core.Interfaces;
using Xunit;

namespace SyleVel.D2CPlatform.MobileApps.Core.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// Test double that wraps a predicate and counts each Check call, so a test can prove
        /// whether a rule ran.
        /// </summary>
        private class Rule<T> : IValidationRule<T>
        {
            private readonly Func<T, bool> _check;

            public Rule(string message, Func<T, bool> check)
            {
                ValidationMessage = message;
                _check = check;
            }

            public string ValidationMessage { get; }
            public int Calls { get; private set; }

            public bool Check(T value)
            {
                // The counter goes up before the predicate runs, so every call is counted.
                Calls++;
                return _check(value);
            }
        }

        [Fact]
        public void ValidateRunsEveryRuleAndKeepsFailuresInListOrder()
        {
            var field = new ValidatableObject<string>();
            // A field with no rules validates as true.
            Assert.True(field.Validate());

            var passing = new Rule<string>("never shown", v => true);
            field.Validations.AddRange(new IValidationRule<string>[] { new Rule<string>("required", v => !string.IsNullOrEmpty(v)), passing, new Rule<string>("too short", v => v?.Length > 3) });

            // The value is null, so "required" fails, and v?.Length > 3 is false, so "too short"
            // fails too. The passing rule still runs once, which shows that Validate does not stop
            // at the first failure.
            Assert.False(field.Validate());
            Assert.False(field.IsValid);
            Assert.Equal(new[] { "required", "too short" }, field.Errors);
            Assert.Equal(1, passing.Calls);

            field.Value = "long enough";
            Assert.True(field.Validate());
            Assert.Empty(field.Errors);
        }

        [Fact]
        public void AnEditResetsIsValidAndKeepsTheMessages()
        {
            var field = new ValidatableObject<int>();
            field.Validations.Add(new Rule<int>("positive", v => v > 0));
            var changes = new List<string>();
            field.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            field.Validate();
            // Setting the same value 0 raises no PropertyChanged and leaves IsValid false, so only
            // a real change resets it.
            field.Value = 0;
            Assert.Empty(changes);
            Assert.False(field.IsValid);

            field.Value = -1;
            Assert.Equal(new[] { "Value" }, changes);
            // After the change to -1, IsValid reads true even though Errors still holds "positive"
            // from the last Validate.
            Assert.True(field.IsValid);
            Assert.Equal(new[] { "positive" }, field.Errors);

            field.CleanOnChange = false;
            field.Validate();
            // With CleanOnChange off, the edit to -2 keeps the failed state.
            field.Value = -2;
            Assert.False(field.IsValid);
        }

        [Fact]
        public void ForceErrorHoldsUntilTheNextValidate()
        {
            var field = new ValidatableObject<string> { Value = "x" };
            field.ForceError("taken");
            Assert.False(field.IsValid);
            Assert.Equal(new[] { "taken" }, field.Errors);
            // With no rules, Validate passes and clears the forced message.
            Assert.True(field.Validate());
            Assert.Empty(field.Errors);

            var pair = new ValidatablePair<string>();
            pair.ForceError("mismatch");
            Assert.False(pair.IsValid);
            Assert.Equal(new[] { "mismatch" }, pair.Errors);
            Assert.True(pair.Validate());
            Assert.Empty(pair.Errors);
        }

        [Fact]
        public void PairRulesRunOnlyWhenBothItemsAreValidAndLandOnItem2()
        {
            var pair = new ValidatablePair<string>();
            pair.Item1.Validations.Add(new Rule<string>("required", v => !string.IsNullOrEmpty(v)));
            pair.Item2.Validations.Add(new Rule<string>("required", v => !string.IsNullOrEmpty(v)));
            var match = new Rule<ValidatablePair<string>>("must match", p => p.Item1.Value == p.Item2.Value);
            pair.Validations.Add(match);

            Assert.False(pair.Validate());
            // Both items fail "required", so the pair rule is never called.
            Assert.Equal(0, match.Calls);
            Assert.Equal(new[] { "required" }, pair.Item1.Errors);
            Assert.Equal(new[] { "required" }, pair.Item2.Errors);

            pair.Item1.Value = "b";
            pair.Item2.Value = "a";
            Assert.False(pair.Validate());
            Assert.Equal(1, match.Calls);
            Assert.Empty(pair.Item1.Errors);
            Assert.Equal(new[] { "must match" }, pair.Item2.Errors);
            // The pair exposes Item2's own Errors instance, not a copy.
            Assert.Same(pair.Errors, pair.Item2.Errors);
            Assert.False(pair.Item2.IsValid);

            pair.Item2.Value = "b";
            Assert.True(pair.Validate());
            // A passing Validate also makes Item2.IsValid true again after the earlier pair
            // failure.
            Assert.True(pair.Item2.IsValid);
        }
    }
}
