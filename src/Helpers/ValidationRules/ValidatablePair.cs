/*
 * Validates two values of the same type, first each against its own rules, then as a pair against
 * rules that receive the whole pair. Pair-rule messages are stored on the pair, and the same list
 * is handed to Item2, so the second field shows them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SyleVel.D2CPlatform.MobileApps.Core.Interfaces;

namespace SyleVel.D2CPlatform.MobileApps.Core.Helpers.ValidationRules
{
	public class ValidatablePair<T> : IValidatable<ValidatablePair<T>>, INotifyPropertyChanged
    {
        #region public properties
        public bool IsValid { get; set; } = true;
        public List<string> Errors { get; set; }= new List<string>();
        public ValidatableObject<T> Item1 { get; set; } = new ValidatableObject<T>();
        public ValidatableObject<T> Item2 { get; set; } = new ValidatableObject<T>();

        public event PropertyChangedEventHandler PropertyChanged;

        public void ForceError(string ErrorMessage)
        {
            this.Errors.Clear();
            this.Errors.Add(ErrorMessage);
            this.IsValid = false;
        }

        public List<IValidationRule<ValidatablePair<T>>> Validations { get; } = new List<IValidationRule<ValidatablePair<T>>>();

        #endregion

        #region public methods
        public bool Validate()
        {
            // Both items are always validated, so each gets its own messages even when the first
            // one fails.
            var item1Validation = Item1.Validate();
            var item2Validation = Item2.Validate();

            //only if both of the items are valid we will go for validation the pairs
            if(item1Validation && item2Validation)
            {
                this.Errors.Clear();
                var errors = this.Validations
                            .Where(v => !v.Check(this))
                            .Select(v => v.ValidationMessage);

                // For example, with both items valid and one failing pair rule with message M,
                // Errors and Item2.Errors become the same list [M], Item2.IsValid turns false and
                // Validate returns false.
                this.Errors = errors.ToList();
                this.Item2.Errors = this.Errors;
                this.Item2.IsValid = !this.Errors.Any();
            }
            // Pair validity is read from the items' lists, so pair-rule failures count through
            // Item2.Errors.
            this.IsValid = !this.Item1.Errors.Any() && !this.Item2.Errors.Any();

            return this.IsValid;
        }
        #endregion
    }
}
