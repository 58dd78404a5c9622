// Stand-in for the robot controller's Cross3 COM interop assembly (PrimaryInterOp.Cross3Krc),
// which can't be had here. It holds only what the setup calls and has no controller behind it:
// on a controller the real interop assembly replaces this one.
namespace PrimaryInterOp.Cross3Krc
{
    public interface KrcServiceFactory
    {
        object GetService(string serviceName, string clientName);
    }

    public interface ICKSyncVar
    {
        string ShowVar(string variableName);
    }

    public class KrcServiceFactoryClass : KrcServiceFactory, ICKSyncVar
    {
        public object GetService(string serviceName, string clientName)
        {
            return this;
        }

        /// <summary>
        /// No controller is behind the stand-in, so no variable has a value.
        /// </summary>
        public string ShowVar(string variableName)
        {
            return string.Empty;
        }
    }
}
