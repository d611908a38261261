using System;
using System.Linq;
using System.ServiceProcess;

namespace MPDisplay.Utils
{
    /// <summary>
    /// Queries and restarts a Windows service through the service manager.
    /// </summary>
    public static class ServiceHelper
    {
        public static bool CheckIfServiceExists(string serviceName)
        {
            return ServiceController.GetServices().Any(service => service.ServiceName == serviceName);
        }

        public static bool IsServiceRunning(string serviceName)
        {
            using (var service = new ServiceController(serviceName))
            {
                return service.Status == ServiceControllerStatus.Running;
            }
        }

        /// <summary>
        /// Restarts the service: stops it when it runs, then starts it. timeout is in seconds, for each wait;
        /// a wait that runs out returns, and the service's status tells what it is doing.
        /// </summary>
        public static void StartService(string serviceName, int timeout)
        {
            using (var service = new ServiceController(serviceName))
            {
                try
                {
                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(timeout));
                    }
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(timeout));
                }
                catch (System.ServiceProcess.TimeoutException)
                {
                }
            }
        }
    }
}
