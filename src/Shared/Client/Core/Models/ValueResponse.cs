/*
 * Wraps a single service result in Value, as the e-signature status call returns it.
 */
namespace SyleVel.D2CPlatform.Shared.Client.Core.Models
{
    public class ValueResponse<T>
    {
        public T Value { get; set; }
    }
}
