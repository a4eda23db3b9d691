/*
 * Contract for objects that take a Session after construction, as TecSettingsControl does.
 */
namespace belvoRix.Infrastructure
{
    public interface ISessionAware
    {
        void SetupWith(Session session);
    }
}
