/*
 * Checks that creating a 2D point is refused with InvalidOperationException while no geometry
 * service is installed, by running the creation in a separate application domain.
 */
using System;
using Bentley.Structural.GeometryApi1;
using Xunit;

namespace Tests.GeometryApi
{
  public class GeometryServiceTests
  {
    [Fact]
    public void GeometryIsRefusedUntilAServiceIsInstalled()
    {
      // a fresh application domain, as other tests install the service in this one
      AppDomain domain = AppDomain.CreateDomain("no geometry service", null, AppDomain.CurrentDomain.SetupInformation);
      try
      {
        Assert.Throws<InvalidOperationException>(() => domain.DoCallBack(CreatePoint));
      }
      finally
      {
        AppDomain.Unload(domain);
      }
    }

    private static void CreatePoint()
    {
      // If a service were already installed in this domain, a plain Exception is thrown here, and
      // Assert.Throws then fails instead of passing for the wrong reason.
      if (GeometryServiceSingleton.IsServiceAvailable())
        throw new Exception("a service is installed already");
      Create.Point2D(1, 2);
    }
  }
}
