/*
 * Keeps one IGeometryService for the app domain. SetService stores it once, and GetService returns
 * it afterwards. Passing null or calling SetService a second time throws, and nothing clears the
 * service, so it must be registered exactly once before any geometry is created.
 */
using System;

#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public static class GeometryServiceSingleton
    {
        public static IGeometryService GetService()
        {
            if (s_service != null) {
                return s_service;
            }
            throw new InvalidOperationException("SetService must be called before GetService");
        }

        public static void SetService(IGeometryService service)
        {
            if (service == null) {
                throw new ArgumentNullException("Geometry service cannot be set to null.");
            }
            // The lock makes the check and the store atomic, so when two SetService calls race
            // only one succeeds and the other gets InvalidOperationException.
            lock(s_serviceLock) {
                if (s_service == null) {
                    s_service = service;
                } else {
                    throw new InvalidOperationException("Geometry service has already been set.");
                }
            }
        }

        public static bool IsServiceAvailable()
        {
            return (s_service != null);
        }

        private static IGeometryService s_service;

        private static System.Object s_serviceLock = new System.Object();
    }
}
