/*
 * Contract for a value that carries validation rules, a list of error messages and a validity
 * flag, with Validate and ForceError to update them.
 */
using System.Collections.Generic;

namespace SyleVel.D2CPlatform.MobileApps.Core.Interfaces
{
    public interface IValidatable<T>
    {
        List<IValidationRule<T>> Validations { get; }
        List<string> Errors { get; set; }
        bool IsValid { get; set; }

        bool Validate();

        void ForceError(string ErrorMessage);
    }
}
