/*
 * Declares an internal class with only an empty constructor.
 */
namespace DomainServices
{
    internal class StartupConfiguration
    {
        public StartupConfiguration()
        {
        }
    }
}
