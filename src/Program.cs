/*
 * Entry point that hands one VZService to the service host, which blocks while running it.
 */
using System.ServiceProcess;

namespace VitalZenService
{
    static class Program
    {
        static void Main()
        {
            ServiceBase[] servicesToRun = new ServiceBase[] 
            { 
                new VZService() 
            };
            ServiceBase.Run(servicesToRun);
        }
    }
}
