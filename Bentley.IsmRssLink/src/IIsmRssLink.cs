/*
 * Public contract for create and update operations between an RSS file path and a repository path,
 * plus IFC export, option and file dialogs, and setup queries. Transfer methods take a window
 * handle as an int and report back through a ref message string. Overloads only add inputs: a
 * units code, a saveInMru flag, or a filter given by DLL path, class name and initializer string.
 */
namespace Bentley.IsmRssLink
{
    public interface IIsmRssLink
    {
        void CreateRepository2(int windowHandle, string rssPath, string repositoryPath, bool saveInMru, bool withGui, ref string message);
        void CreateRepository(int windowHandle, string rssPath, string repositoryPath, bool withGui, ref string message);
        void CreateFromRepository(int windowHandle, string rssPath, string repositoryPath, ref string message);
        void CreateFromRepository(int windowHandle, string rssPath, string repositoryPath, int units, ref string message);
        void UpdateRepository(int windowHandle, string rssPath, string repositoryPath, bool withGui, ref string message);
        void UpdateRepository2(int windowHandle, string repositoryPathSrc, string repositoryPathDst, bool withGui, ref string message);
        void UpdateRepository2(int windowHandle, string filterDllPath, string filterClassName, string filterInitializer, string repositoryPathSrc, string repositoryPathDst, bool withGui, ref string message);
        void UpdateFromRepository(int windowHandle, string rssPath, string repositoryPath, ref string message);
        void UserOptionsForm(int windowHandle, int units);
        void CancelTask();
        void Init();
        bool IsIsmInstalled();
        bool IsIfcExportAvailable();
        void ExportToIfc(int windowHandle, string rssPath, string ifcPath, ref string message);
        string GetVersion();
        void OpenFileDialog(int windowHandle, string caption, string rssPath, out string ismPath);
        void SaveFileDialog(int windowHandle, string caption, string rssPath, out string ismPath);
    }
}
