// A stand-in for the ADODB COM interop Connection: only the member RAMDatabase calls. There is no
// Jet/OLE DB engine here (the ADOX stand-in refuses to create a file), so no open connection ever
// exists and Close has nothing to release.
namespace ADODB
{
    public class Connection
    {
        public void Close()
        {
        }
    }
}
