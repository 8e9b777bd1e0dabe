/*
 * Carries material assignments from ISM concrete and steel materials onto the RSS model's beams,
 * columns and braces during import. ISM modifications and removals are ignored. Import first
 * groups every RSS beam, horizontal brace, column and vertical brace by its ISM ID into four
 * dictionaries. It then walks the imported items, checking for cancellation and advancing progress
 * before each one. Each item reaches ImportElementImpl, which looks up the members that use the
 * material in those dictionaries and passes the RSS material of each matching member to
 * CurveMemberHandler.SetMaterial. ImportElementImpl depends on Import having filled the
 * dictionaries first.
 */
using System.Collections.Generic;
using Bentley.IsmRssLink.Mappings;
using Bentley.IsmRssLink.RssHandlers;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.IsmHandlers
{
    /// <summary>
    /// Class for handling ISM steel/concrete material updates/imports
    /// </summary>
    internal sealed class MaterialHandler : IsmObjectHandler
    {
        // Key is ISM ID
        private Dictionary<string, List<BeamWrapper>> m_allBeamMap = new Dictionary<string, List<BeamWrapper>>();
        /// <summary>
        /// Each map below is grouped like the beam map: one ISM ID leads to every RSS member of
        /// that kind carrying it, because several RSS members can share one ISM ID.
        /// </summary>
        private Dictionary<string, List<HorizBraceWrapper>> m_allHorizBraceMap = new Dictionary<string, List<HorizBraceWrapper>>();
        private Dictionary<string, List<ColumnWrapper>> m_allColumnMap = new Dictionary<string, List<ColumnWrapper>>();
        private Dictionary<string, List<VertBraceWrapper>> m_allVertBraceMap = new Dictionary<string, List<VertBraceWrapper>>();

        public MaterialHandler(RssData rssData, IsmData ismData, IIsmUpdateApplicationInfo updateInfo)
            : base(rssData, ismData, updateInfo)
        { }

        protected override string GetElementName()
        {
            return StringTable.ids_Materials;
        }

        /// <summary>
        /// Only the concrete and steel curve-member material types are handled here; no other ISM
        /// material type is listed.
        /// </summary>
        protected override IsmObjectType[] GetIsmObjectType()
        {
            return new IsmObjectType[] { IsmObjectType.ksCurveMemberMaterialConcrete, IsmObjectType.ksCurveMemberMaterialSteel };
        }

        public override void Import()
        {
            // With nothing to import, the member dictionaries are never built, so the four full
            // model scans are skipped.
            if (ImportedItems.Count == 0) { return; }

            // Build member list dictionaries first to minimize number of iterations
            foreach (var beam in RssData.Model.GetBeamList())
            {
                // An ISM ID seen for the first time gets an empty list, and later members with the
                // same ID are appended. Two RSS beams tagged with one ID therefore end up in one
                // list of two entries.
                if (!m_allBeamMap.ContainsKey(beam.IsmId))
                {
                    m_allBeamMap.Add(beam.IsmId, new List<BeamWrapper>());
                }
                m_allBeamMap[beam.IsmId].Add(beam);
            }

            foreach (var horizBrace in RssData.Model.GetHorizBraceList())
            {
                if (!m_allHorizBraceMap.ContainsKey(horizBrace.IsmId))
                {
                    m_allHorizBraceMap.Add(horizBrace.IsmId, new List<HorizBraceWrapper>());
                }
                m_allHorizBraceMap[horizBrace.IsmId].Add(horizBrace);
            }

            foreach (var column in RssData.Model.GetColumnList())
            {
                if (!m_allColumnMap.ContainsKey(column.IsmId))
                {
                    m_allColumnMap.Add(column.IsmId, new List<ColumnWrapper>());
                }
                m_allColumnMap[column.IsmId].Add(column);
            }


            foreach (var vertBrace in RssData.Model.GetVertBraceList())
            {
                if (!m_allVertBraceMap.ContainsKey(vertBrace.IsmId))
                {
                    m_allVertBraceMap.Add(vertBrace.IsmId, new List<VertBraceWrapper>());
                }
                m_allVertBraceMap[vertBrace.IsmId].Add(vertBrace);
            }


            // Items are processed only after all four dictionaries are complete, because
            // ImportElementImpl reads them for every item.
            foreach (var item in ImportedItems)
            {
                // Cancellation is checked before each item. A cancel stops the loop, leaving
                // earlier items already applied and the rest untouched.
                if (StatusReportMethods.IsCancelled(TaskContext.CurrentTask)) { return; }
                // Progress advances once per item, before that item's import runs.
                StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
                ImportElement(item);
            }
        }

        protected override void ImportElement(IIsmObject ismObject)
        {
            // Routes the object to ImportElementImpl, typed as IIsmMaterial.
            ExecuteTypedAction<IIsmMaterial>(ImportElementImpl, ismObject);
        }

        /// <summary>
        /// ISM material edits and removals leave the RSS model unchanged; only import is acted on.
        /// </summary>
        protected override void ModifyElement(IIsmObject ismObject)
        {
            // IGNORED
        }

        protected override void RemoveElement(IIsmObject ismObject)
        {
            // IGNORED
        }

        /// <summary>
        /// Applies the ISM concrete material to each brace in the list whose RSS material type is
        /// concrete. It fetches the RSS concrete material by the brace's material ID and passes the
        /// horizontal-brace member use. It returns true if at least one brace matched, and false
        /// for an empty list or when no brace is concrete.
        /// </summary>
        private bool SetConcreteMaterialHorizBrace(IIsmConcrete ismConcrete, IEnumerable<HorizBraceWrapper> braceList)
        {
            bool bRet = false;
            foreach (var brace in braceList)
            {
                var element = brace.Element;
                if (element.eMaterial == EMATERIALTYPES.ksMTConcrete)
                {
                    var concreteMaterial = RssData.Model.GetConcreteMaterial(element.lMaterialID);
                    CurveMemberHandler.SetMaterial(ismConcrete, concreteMaterial, IsmCurveMemberUse.ksCMUHorizBrace);
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Same pattern as SetConcreteMaterialHorizBrace, applied to beams with the beam member
        /// use.
        /// </summary>
        private bool SetConcreteMaterialBeam(IIsmConcrete ismConcrete, IEnumerable<BeamWrapper> beamList)
        {
            bool bRet = false;
            foreach (var beam in beamList)
            {
                var element = beam.Element;
                if (element.eMaterial == EMATERIALTYPES.ksMTConcrete)
                {
                    var concreteMaterial = RssData.Model.GetConcreteMaterial(element.lMaterialID);
                    CurveMemberHandler.SetMaterial(ismConcrete, concreteMaterial, IsmCurveMemberUse.ksCMUBeam);
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Same pattern, applied to vertical braces with the vertical-brace member use.
        /// </summary>
        private bool SetConcreteMaterialVertBrace(IIsmConcrete ismConcrete, IEnumerable<VertBraceWrapper> braceList)
        {
            bool bRet = false;
            foreach (var brace in braceList)
            {
                var element = brace.Element;
                if (element.eMaterial == EMATERIALTYPES.ksMTConcrete)
                {
                    var concreteMaterial = RssData.Model.GetConcreteMaterial(element.lMaterialID);
                    CurveMemberHandler.SetMaterial(ismConcrete, concreteMaterial, IsmCurveMemberUse.ksCMUVertBrace);
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Same pattern, applied to columns with the column member use.
        /// </summary>
        private bool SetConcreteMaterialColumn(IIsmConcrete ismConcrete, IEnumerable<ColumnWrapper> columnList)
        {
            bool bRet = false;
            foreach (var col in columnList)
            {
                var element = col.Element;
                if (element.eMaterial == EMATERIALTYPES.ksMTConcrete)
                {
                    var concreteMaterial = RssData.Model.GetConcreteMaterial(element.lMaterialID);
                    CurveMemberHandler.SetMaterial(ismConcrete, concreteMaterial, IsmCurveMemberUse.ksCMUColumn);
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Steel counterpart of the concrete setters. Only members whose RSS material type is steel
        /// are used, the RSS steel material is fetched by material ID, and no member use is passed
        /// to SetMaterial. It returns true when any brace matched.
        /// </summary>
        private bool SetSteelMaterialHorizBrace(IIsmSteel ismSteel, IEnumerable<HorizBraceWrapper> braceList)
        {
            bool bRet = false;
            foreach (var brace in braceList)
            {
                var element = brace.Element;
                if (element.eMaterial == EMATERIALTYPES.ksMTSteel)
                {
                    var steelMaterial = RssData.Model.GetSteelMaterial(element.lMaterialID);
                    CurveMemberHandler.SetMaterial(ismSteel, steelMaterial);
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Same steel pattern, applied to beams.
        /// </summary>
        private bool SetSteelMaterialBeam(IIsmSteel ismSteel, IEnumerable<BeamWrapper> beamList)
        {
            bool bRet = false;
            foreach (var beam in beamList)
            {
                var element = beam.Element;
                if (element.eMaterial == EMATERIALTYPES.ksMTSteel)
                {
                    var steelMaterial = RssData.Model.GetSteelMaterial(element.lMaterialID);
                    CurveMemberHandler.SetMaterial(ismSteel, steelMaterial);
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Same steel pattern, applied to vertical braces.
        /// </summary>
        private bool SetSteelMaterialVertBrace(IIsmSteel ismSteel, IEnumerable<VertBraceWrapper> braceList)
        {
            bool bRet = false;
            foreach (var brace in braceList)
            {
                var element = brace.Element;
                if (element.eMaterial == EMATERIALTYPES.ksMTSteel)
                {
                    var steelMaterial = RssData.Model.GetSteelMaterial(element.lMaterialID);
                    CurveMemberHandler.SetMaterial(ismSteel, steelMaterial);
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Same steel pattern, applied to columns.
        /// </summary>
        private bool SetSteelMaterialColumn(IIsmSteel ismSteel, IEnumerable<ColumnWrapper> columnList)
        {
            bool bRet = false;
            foreach (var col in columnList)
            {
                var element = col.Element;
                if (element.eMaterial == EMATERIALTYPES.ksMTSteel)
                {
                    var steelMaterial = RssData.Model.GetSteelMaterial(element.lMaterialID);
                    CurveMemberHandler.SetMaterial(ismSteel, steelMaterial);
                    bRet = true;
                }
            }
            return bRet;

        }

        /// <summary>
        /// The two casts are tested separately, so an object implementing both the concrete and the
        /// steel interface runs both blocks below.
        /// </summary>
        private void ImportElementImpl(IIsmMaterial ismMaterial)
        {
            var ismConcrete = ismMaterial as IIsmConcrete;
            var ismSteel = ismMaterial as IIsmSteel;

            if (ismConcrete != null)
            {
                var usedByMembers = ismConcrete.UsedByCurveMembers;

                // Each curve member using this material is looked up by its ID in all four
                // dictionaries. IDs absent from every dictionary are skipped.
                foreach (var asset in usedByMembers)
                {
                    bool hasBeam = m_allBeamMap.ContainsKey(asset.Id);
                    bool hasColumn = m_allColumnMap.ContainsKey(asset.Id);
                    bool hasHorizBrace = m_allHorizBraceMap.ContainsKey(asset.Id);
                    bool hasVertBrace = m_allVertBraceMap.ContainsKey(asset.Id);

                    // Only the first kind found is applied, in the order beam, horizontal brace,
                    // column, vertical brace. If an ID were in both the beam and column maps, only
                    // the beams would receive the material.
                    if (hasBeam)
                    {
                        SetConcreteMaterialBeam(ismConcrete, m_allBeamMap[asset.Id]);
                    }
                    else if (hasHorizBrace)
                    {
                        SetConcreteMaterialHorizBrace(ismConcrete, m_allHorizBraceMap[asset.Id]);
                    }
                    else if (hasColumn)
                    {
                        SetConcreteMaterialColumn(ismConcrete, m_allColumnMap[asset.Id]);
                    }
                    else if (hasVertBrace)
                    {
                        SetConcreteMaterialVertBrace(ismConcrete, m_allVertBraceMap[asset.Id]);
                    }
                }
            }

            if (ismSteel != null)
            {
                var usedByMembers = ismSteel.UsedByCurveMembers;

                // Uses the same lookup and precedence as the concrete block, but the steel setters
                // act only on RSS members whose material type is steel.
                foreach (var asset in usedByMembers)
                {
                    bool hasBeam = m_allBeamMap.ContainsKey(asset.Id);
                    bool hasColumn = m_allColumnMap.ContainsKey(asset.Id);
                    bool hasHorizBrace = m_allHorizBraceMap.ContainsKey(asset.Id);
                    bool hasVertBrace = m_allVertBraceMap.ContainsKey(asset.Id);

                    if (hasBeam)
                    {
                        SetSteelMaterialBeam(ismSteel, m_allBeamMap[asset.Id]);
                    }
                    else if (hasHorizBrace)
                    {
                        SetSteelMaterialHorizBrace(ismSteel, m_allHorizBraceMap[asset.Id]);
                    }
                    else if (hasColumn)
                    {
                        SetSteelMaterialColumn(ismSteel, m_allColumnMap[asset.Id]);
                    }
                    else if (hasVertBrace)
                    {
                        SetSteelMaterialVertBrace(ismSteel, m_allVertBraceMap[asset.Id]);
                    }
                }
            }
        }
    }
}
