using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace SyleVel.D2CPlatform.Shared.Client.Core.StateManagement
{
    /// <summary>
    /// Values kept in memory for as long as the app runs. A key never set reads as default.
    /// </summary>
    public class SessionState
    {
        private readonly ConcurrentDictionary<string, object> _values = new ConcurrentDictionary<string, object>();

        public Task<T> GetAsync<T>(string key)
        {
            return Task.FromResult(_values.TryGetValue(key, out var value) ? (T)value : default(T));
        }

        public Task SetAsync<T>(string key, T value)
        {
            _values[key] = value;
            return Task.CompletedTask;
        }
    }
}
