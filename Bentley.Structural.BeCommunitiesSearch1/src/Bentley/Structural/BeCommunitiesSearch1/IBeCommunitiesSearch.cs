/*
 * Defines the search outcome codes and the icon levels, plus the contract for showing a message
 * box or a search window and for running a search either synchronously or as a Task.
 */
using System.Threading.Tasks;

namespace Bentley.Structural.BeCommunitiesSearch1
{
    public enum BeSearchResult
    {
      Failed,
      Complete,
      URL_Is_null,
      Timed_Out,
      Load_Unknown,
      Net_Web_Exception_pos404,
      Xml_Xml_Exception_posFormat,
    }

    public enum MessageBoxIconType
    {
      None,
      Informational,
      Warning,
      Error,
    }

    public interface IBeCommunitiesSearch
    {
        /// <summary>
        /// SharedMessageBox.Initialize stores this flag. Its Communities button later passes the
        /// flag to ShowBeSearchGUI.
        /// </summary>
        void ShowBeMessageBox(string Title, string MsgToUser, MessageBoxIconType IconType,
            string SearchString, bool SearchGUIModal);

        void ShowBeSearchGUI(string Title, string SearchString, bool Modal);

        string SynchronousBeSearch(string SearchString);

        void AsynchronousBeSearchOld(string SearchString);

        string GetAsynchBeSearchResult();

        Task<string> AsynchronousBeSearch(string SearchString);
    }
}
