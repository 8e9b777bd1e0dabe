// A stand-in for the ADOX COM interop Catalog: only the member RAMDatabase calls. Creating a Jet
// (.mdb) file needs the Jet OLE DB engine, which does not exist on this platform, so Create refuses.
using System;

namespace ADOX
{
    public class Catalog
    {
        public object Create(string ConnectString)
        {
            throw new PlatformNotSupportedException("The Jet OLE DB engine is not available on this platform; " +
                "cannot create a database from \"" + ConnectString + "\".");
        }
    }
}
