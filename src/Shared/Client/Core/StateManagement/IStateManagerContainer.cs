/*
 * Exposes the session store. App registers one instance, and every card shares it.
 */
namespace SyleVel.D2CPlatform.Shared.Client.Core.StateManagement
{
    public interface IStateManagerContainer
    {
        SessionState Session { get; }
    }
}
