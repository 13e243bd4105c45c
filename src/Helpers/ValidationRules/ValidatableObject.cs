/*
 * Holds one value with a list of rules and reports which rules it fails. Setting Value raises
 * PropertyChanged and, with CleanOnChange, marks the object valid again while leaving the old
 * messages in Errors. Validate then re-checks all rules and replaces Errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using SyleVel.D2CPlatform.MobileApps.Core.Interfaces;
using SyleVel.D2CPlatform.MobileApps.Core.Resources;

namespace SyleVel.D2CPlatform.MobileApps.Core.Helpers.ValidationRules
{
	public class ValidatableObject<T> : IValidatable<T>, INotifyPropertyChanged
    {
        #region private variables
        T _value;
        #endregion

        #region public properties

        public List<IValidationRule<T>> Validations { get; } = new List<IValidationRule<T>>();
        public List<string> Errors { get; set; } = new List<string>();
        public bool CleanOnChange { get; set; } = true;
        public T Value
        {
            get { return _value; }

            set
            {
				// Assigning an equal value returns early, so no event fires and IsValid is not
				// reset.
				if (object.Equals(_value, value))
					return;
				
				_value = value;
                OnPropertyChanged(nameof(Value));
                if (CleanOnChange)
                    IsValid = true;
            }
        }
        public bool IsValid { get; set; } = true;
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region methods
		public virtual bool Validate()
        {
            // Clearing the old list first also empties it for any other holder, such as a pair
            // that shared it, before a new list is assigned.
            this.Errors.Clear();

            // Messages keep the rule order; with no rules, Errors ends up empty and the object is
            // valid.
            var errors = this.Validations
                    .Where(v => !v.Check(this.Value))
                    .Select(v => v.ValidationMessage);

            this.Errors = errors.ToList();
            this.IsValid = !this.Errors.Any();

            return this.IsValid;
        }

        public override string ToString()
        {
            return string.Format("{0}",this.Value); 
        }

        public void ForceError(string ErrorMessage)
        {
            this.Errors.Clear();
            this.Errors = new List<string>() { ErrorMessage};
            this.IsValid = false;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
