/*
 * One rule: Check tests a value, and ValidationMessage holds its text.
 */
namespace SyleVel.D2CPlatform.MobileApps.Core.Interfaces
{
    public interface IValidationRule<T>
    {
        string ValidationMessage { get; }

        bool Check(T value);
    }
}
