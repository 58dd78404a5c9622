// Stand-in for the EvnoNiaLANDALIA sensor-interface service that the setup installs, which is not
// in this repository. It has no window and does nothing but stay running until it is ended, so
// that the setup's process checks and Globals.KillLANDALIAProcess find it.
using System.Threading;

namespace EvnoNiaLANDALIA
{
    public static class Program
    {
        public static void Main()
        {
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
