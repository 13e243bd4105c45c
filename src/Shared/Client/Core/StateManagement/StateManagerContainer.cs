/*
 * Holds one in-memory SessionState for as long as this instance stays registered.
 */
namespace SyleVel.D2CPlatform.Shared.Client.Core.StateManagement
{
    public class StateManagerContainer : IStateManagerContainer
    {
        public SessionState Session { get; } = new SessionState();
    }
}
