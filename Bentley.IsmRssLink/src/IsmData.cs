/*
 * Wraps the shared ISM API to read, create and write one structural model, held in m_IsmModel,
 * against a repository path. Every repository call passes the same filter assembly, class name and
 * initializer, which the constructor computes once. Each API call goes through the Api property,
 * which throws until the background startup has set the API. ReadModel or CreateModel must run
 * first, because ReadShadowModel, GetUpdateApplicationInfo and UpdateModel all act on the model
 * those two methods store.
 */
using Bentley.Structural.Ism.Api_3_0;
using System;
using System.IO;
using System.Reflection;

namespace Bentley.IsmRssLink
{
    internal sealed class IsmData
    {
        /// <summary>
        /// Null until ReadModel or CreateModel assigns it. ReadShadowModel does nothing while it is
        /// null, but the update methods pass it to the API as it is.
        /// </summary>
        private IIsmModel m_IsmModel;

        private string m_filterDllPath;
        private string m_filterClassName;
        private string m_filterInitializer;

        public IsmData()
        {
            // The filter values are filled once here, so every read and update made through this
            // instance uses the same filter.
            GetIsmFilterData(out m_filterDllPath, out m_filterClassName, out m_filterInitializer);
        }

        public IIsmModel Model { get { return m_IsmModel; } }
        public IIsmApi Api
        {
            get
            {
                // The API is held in a static on the startup class, so all instances share it, and
                // no model can be read or written before startup has set it.
                if (BackgroundIsmStartup.IsmApi == null)
                {
                    throw new Exception(StringTable.ids_IsmNotInitialized);
                }
                return BackgroundIsmStartup.IsmApi;
            }
        }

        public void ReadShadowModel(string repositoryPath)
        {
            if (m_IsmModel == null)
            {
                return;
            }
            // The shadow model read from the repository is attached to the current model rather
            // than replacing it.
            m_IsmModel.ShadowModel = Api.ReadRepository(repositoryPath, m_filterDllPath, m_filterClassName, m_filterInitializer);
        }

        public IIsmUpdateApplicationInfo GetUpdateApplicationInfo(string repositoryPath)
        {
            return
                Api.UpdateApplicationWithUi(
                    repositoryPath,
                    m_IsmModel,
                    m_filterDllPath,
                    m_filterClassName,
                    m_filterInitializer,
                    IsmRssLink.ApplicationInfo
                );
        }

        public void ReadModel(string repositoryPath)
        {
            m_IsmModel = Api.ReadRepositoryWithoutUi(
                                repositoryPath,
                                m_filterDllPath,
                                m_filterClassName,
                                m_filterInitializer);
        }

        // Always do update thru gui part of the script. To avoid crash in batch mode when ism display units are not metric and mass density cannot be converted.
        // Also halt worker thread if exception during api update. (Avoids crash)
        public bool UpdateModel(string repositoryPath)
        {
            return UpdateModel(repositoryPath, true);
        }

        /// <summary>
        /// With the GUI, the result is whatever the API call returns. Without it, the method
        /// returns true whenever the call does not throw.
        /// </summary>
        public bool UpdateModel(string repositoryPath, bool withGui)
        {
            if (withGui)
            {
                return
                    Api.UpdateRepositoryWithUi(
                            repositoryPath,
                            m_IsmModel,
                            m_filterDllPath,
                            m_filterClassName,
                            m_filterInitializer,
                            IsmRssLink.ApplicationInfo);
            }
            else
            {
                // Choose highest possible IsmChangeMagnitude level.
                Api.UpdateRepositoryWithoutUi(
                        repositoryPath,
                        m_IsmModel,
                        m_filterDllPath,
                        m_filterClassName,
                        m_filterInitializer,
                        IsmChangeMagnitude.Unknown,
                        IsmRssLink.ApplicationInfo);

                return true;
            }
        }

        public IIsmModel CreateModel()
        {
            // The new model replaces any model read before, so later updates write this one.
            m_IsmModel = Api.CreateModel();
            return m_IsmModel;
        }

        public string Version
        {
            get
            {
                return Api != null
                     ? IsmEntryPoint.ApiMajorVersion + "." + IsmEntryPoint.ApiMinorVersion
                     : String.Empty;
            }
        }

        public static void GetIsmFilterData(out string filterDllPath, out string filterClassName, out string filterInitializer)
        {
            // The filter assembly is looked up in the folder of the running assembly, so both
            // files must be deployed side by side.
            string ismLinkDllPath = Assembly.GetExecutingAssembly().Location;
            string dirName = new FileInfo(ismLinkDllPath).Directory.FullName;
            filterDllPath = Path.Combine(dirName, "Bentley.IsmRssLinkModelFilter.dll");
            filterClassName = "IsmRssLinkModelFilter.IsmStructureFilter";
            filterInitializer = string.Empty;
        }
    }
}
