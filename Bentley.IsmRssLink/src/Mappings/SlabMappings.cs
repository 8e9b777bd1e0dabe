using System;
using System.Collections.Generic;
using System.Linq;
using RAMDATAACCESSLib;
using Bentley.IsmRssLink.RssHandlers;
using Bentley.Structural.Ism.Api_3_0;
using Bentley.Structural.Ism;
using Bentley.Geometry;
using Bentley.Structural;
using System.Windows.Forms;

namespace Bentley.IsmRssLink.Mappings
{
    class SlabMappings
    {
        RssData m_RssData;
        IsmData m_IsmData;

        List<TableSteelDeckMapping> m_Mappings = new List<TableSteelDeckMapping>();

        /// <summary>
        /// Initialize mappings
        /// </summary>
        /// <param name="rssData"></param>
        /// <param name="ismData"></param>
        public SlabMappings(RssData rssData, IsmData ismData)
        {
            m_RssData = rssData;
            m_IsmData = ismData;

            m_Mappings = rssData.GetTableSteelDeckMapping();
        }

        #region Deck Type Conversion Methods
        /// <summary>
        /// Gets Concrete Slab material data and sets it into the appropriate IsmMaterial object
        /// </summary>
        /// <param name="lPropID"></param>
        /// <returns></returns>
        public IIsmMaterial GetConcreteSlab(int lPropID)
        {
            //Concrete Slab Properties
            IConcSlabProp concSlabProps = m_RssData.Model.GetConcreteSlabProp(lPropID);
            return MaterialUtils.GetConcreteMaterial(m_RssData, m_IsmData.Model, concSlabProps, EUniqueMemberTypeID.CType_COLUMN);

        }
        /// <summary>
        /// Gets Noncomposite Deck material data and sets it into the appropriate IsmMaterial object
        /// </summary>
        /// <param name="lPropID"></param>
        /// <returns></returns>
        public IIsmMaterial GetNoncompositeDeck(int lPropID)
        {
            //NonComposite Deck Properties
            INonCompDeckProp nonCompProps = m_RssData.Model.GetNonCompDeckProp(lPropID);

            //Steel Deck
            TableSteelDeckMapping mapItem = m_Mappings.Find(x => x.IsMapped && x.RssDataMatch(nonCompProps));
            if (mapItem != null)
            {
                return m_IsmData.Model.AddTableSteelDeck(mapItem.Organization, mapItem.Revision, mapItem.Profile, mapItem.Thickness);
            }
            return null;
        }

        /// <summary>
        /// Gets Composite Deck material data and sets it into the appropriate IsmMaterial object
        /// </summary>
        /// <param name="lPropID"></param>
        /// <returns></returns>
        public IIsmMaterial GetCompositeDeck(int lPropID)
        {
            //Composite Deck Properties
            ICompDeckProp propComp = m_RssData.Model.GetCompositeDeckProp(lPropID);
            TableSteelDeckMapping mapItem = m_Mappings.Find(x => x.IsMapped && x.RssDataMatch(propComp));
            if (mapItem != null)
            {
                //Name
                string deckName = string.Empty;
                // Reading strLabel may throw. The deck is then left unnamed and the concrete takes
                // a generated name instead.
                try
                {
                    deckName = propComp.strLabel;
                }
                catch
                {
                    //ignore
                }
                //Steel Deck
                IIsmTableSteelDeck steelDeck = m_IsmData.Model.AddTableSteelDeck(mapItem.Organization, mapItem.Revision, mapItem.Profile, mapItem.Thickness);

                //Concrete Filling
                IIsmConcrete concrete = MaterialUtils.GetConcreteMaterial(m_RssData, m_IsmData.Model, propComp, EUniqueMemberTypeID.CType_COLUMN) as IIsmConcrete;
                // The concrete is named only when the deck has no label of its own.
                if (concrete != null && string.IsNullOrEmpty(deckName))
                    MaterialUtils.SetMaterialName(concrete, m_RssData);

                //ISM Composite Deck
                IIsmCompositeDeck compDeck = MaterialUtils.GetCompositeDeck(m_IsmData.Model, concrete, steelDeck);

                if (!string.IsNullOrEmpty(deckName))
                    compDeck.Name = deckName;

                return compDeck;
            }
            return null;
        }

        private ICompDeckProp GetMatchingCompositeDeckFromModel(IIsmCompositeDeck compDeck, TableSteelDeckMapping mapItem, double thickness)
        {
            ICompDeckProps compDeckProps = m_RssData.Model.GetCompositeDeckProps();

            for (int i = 0; i < compDeckProps.GetCount(); i++)
            {
                ICompDeckProp rssDeckProp = compDeckProps.GetAt(i);

                //Name
                bool nameMatch = true;
                try
                {
                    // An empty ISM name matches any label. Reading strLabel may throw, and in that
                    // case the name is treated as a match.
                    nameMatch = (string.IsNullOrEmpty(compDeck.Name) || rssDeckProp.strLabel.Equals(compDeck.Name.Trim()));
                }
                catch
                {
                    //ignore
                }
                bool typeMatch = rssDeckProp.strDeckType.Equals(mapItem.DeckTypeName);
                bool fcMatch = ((compDeck.Concrete.CompressiveStrength.HasValue && MathUtils.DoubleEqualsTiny(rssDeckProp.dFpc, compDeck.Concrete.CompressiveStrength.Value)) || !compDeck.Concrete.CompressiveStrength.HasValue);
                // Unit weight is compared after dividing by 1728 (12^3, cubic inches per cubic
                // foot), so 150 per cubic foot matches a unit mass of about 0.0868 per cubic inch.
                // A missing value on the ISM side matches any deck.
                bool unitWtMatch = ((compDeck.Concrete.UnitMass.HasValue && MathUtils.DoubleEqualsTiny(rssDeckProp.dUnitWeight * (1.0 / 1728.0), compDeck.Concrete.UnitMass.Value)) || !compDeck.Concrete.UnitMass.HasValue);
                bool heightMatch = MathUtils.DoubleEqualsTiny(thickness, rssDeckProp.dThickAboveFlutes);
                if (typeMatch && fcMatch && unitWtMatch && heightMatch && nameMatch)
                {
                    return rssDeckProp;
                }
            }
            return null;
        }


        private ICompDeckProp AddCompositeDeckToModel(IIsmCompositeDeck compDeck, TableSteelDeckMapping mapItem, double thickness)
        {

            ICompDeckProps compDeckProps = m_RssData.Model.GetCompositeDeckProps();

            //Check that name doesn't exist in RSS
            List<string> existingDeckNamesInModel = new List<string>();
            for (int i = 0; i < compDeckProps.GetCount(); i++)
            {
                existingDeckNamesInModel.Add(compDeckProps.GetAt(i).strLabel);
            }

            string name = compDeck.Name;
            // Makes the name distinct from every composite deck label already in the model.
            name = StringUtils.GetUniqueName(name, existingDeckNamesInModel);

            // The deck is created with a rib height of 0. Strength and unit weight keep the
            // defaults set by Add unless the ISM concrete supplies them.
            ICompDeckProp rssCompDeck = compDeckProps.Add(mapItem.DeckTypeName, thickness, 0.0); //rib height is 0

            rssCompDeck.dFpc = compDeck.Concrete.CompressiveStrength.HasValue ? compDeck.Concrete.CompressiveStrength.Value : rssCompDeck.dFpc;
            // The inverse of the 1728 division used in matching, so a deck added here is found
            // again by GetMatchingCompositeDeckFromModel on a later pass.
            rssCompDeck.dUnitWeight = compDeck.Concrete.UnitMass.HasValue ? (compDeck.Concrete.UnitMass.Value * 1728.0) : rssCompDeck.dUnitWeight;

            if (!string.IsNullOrEmpty(name))
            {
                // A label that the model rejects is ignored, and the deck keeps its default label.
                try
                {
                    rssCompDeck.strLabel = name;
                }
                catch
                {
                    //ignore
                }
            }

            return rssCompDeck;
        }

        public ICompDeckProp GetCompositeDeck(IIsmCompositeDeck compDeck, double thickness)
        {
            // Only table-based steel decks can be looked up through the mapping table.
            if (!(compDeck.SteelDeck is IIsmTableSteelDeck))
            {
                return null;
            }

            IIsmTableSteelDeck steelDeck = (IIsmTableSteelDeck)compDeck.SteelDeck;

            // The first mapped row that matches is used, so the order of the rows decides between
            // duplicates.
            TableSteelDeckMapping mapItem = m_Mappings.Find(x => x.IsMapped && x.IsmDataMatch(steelDeck));
            if (mapItem == null)
            {
                return null;
            }


            //Now try to find a match within the RSS Deck Table
            ICompDeckProp rssDeckProp = GetMatchingCompositeDeckFromModel(compDeck, mapItem, thickness);

            // An existing deck is reused so that repeated imports do not create duplicates.
            if (rssDeckProp == null)  //if there is no matching deck in existence 
                rssDeckProp = AddCompositeDeckToModel(compDeck, mapItem, thickness);  //this function creates it and names it
            
            return rssDeckProp;
        }

        private INonCompDeckProp AddNoncompositeDeckToModel(IIsmTableSteelDeck steelDeck, TableSteelDeckMapping mapItem)
        {

            INonCompDeckProps compDeckProps = m_RssData.Model.GetNonCompDeckProps();
            // The new label is the mapped deck type name, made unique against the existing
            // non-composite deck names.
            INonCompDeckProp rssNonCompDeck = compDeckProps.Add(StringUtils.GetUniqueName(mapItem.DeckTypeName, m_RssData.Model.GetNoncompDeckNamesList()));
            //set the values for the strengths
            rssNonCompDeck.dEffectiveThickness = (steelDeck.Thickness.HasValue ? steelDeck.Thickness.Value : rssNonCompDeck.dEffectiveThickness);
            
            //return back to the deck wrapper to be put into the map
            return rssNonCompDeck;
        }

        private INonCompDeckProp GetMatchingNoncompositeDeckFromModel(TableSteelDeckMapping mapItem)
        {
            INonCompDeckProps matlRoster = m_RssData.Model.GetNonCompDeckProps();

            for (int i = 0; i < matlRoster.GetCount(); i++)
            {
                INonCompDeckProp rssIdea = matlRoster.GetAt(i);
                // Non-composite decks are matched by label alone, against the mapped deck type
                // name, so a deck created under a name made unique is not matched by this later.
                bool labelMatch = rssIdea.strLabel.Equals(mapItem.DeckTypeName);
                if (labelMatch)
                {
                    //then return the data from the rssIdea
                    return rssIdea;
                }
            }
            //return null if no matching NonComposite Deck in RSS 
            return null;
        }

        /// <summary>
        /// Gets matching noncompositre deck, or creates if it does not exist
        /// </summary>
        /// <param name="steelDeck"></param>
        /// <returns></returns>
        public INonCompDeckProp GetNoncompositeDeck(IIsmTableSteelDeck steelDeck)
        {
            if (steelDeck == null)
                return null;

            TableSteelDeckMapping mapItem = m_Mappings.Find(x => x.IsMapped && x.IsmDataMatch(steelDeck));
            if (mapItem == null)
            {
                return null;
            }

            INonCompDeckProp rssDeckProp = GetMatchingNoncompositeDeckFromModel(mapItem);
            if (rssDeckProp == null)
                rssDeckProp = AddNoncompositeDeckToModel(steelDeck, mapItem);

            return rssDeckProp;
        }
        #endregion

        #region Deck Conversion Methods
        #region Concrete Slab Conversion Methods
        /// <summary>
        /// Match current concrete slab in the model, returns null if none matches
        /// </summary>
        /// <param name="slabName"></param>
        /// <param name="slab"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public IConcSlabProp GetMatchingConcreteSlabFromModel(string slabName, IIsmConcrete slab, double thickness)
        {
            IConcSlabProps rssMaterials = m_RssData.Model.GetConcreteSlabProps();
            //Find match in RSS
            for (int i = 0; i < rssMaterials.GetCount(); i++)
            {
                IConcSlabProp rssDeckProp = rssMaterials.GetAt(i);

                // slabName is filled only on the first pass, because once it is set it is no
                // longer empty, so the same label is used for every slab in the loop.
                if(string.IsNullOrEmpty(slabName))
                {
                    if(slab.Name != null)
                        slabName = slab.Name;
                    // Only the first 19 characters of the material name are used for label
                    // matching, since this is the only name length that is compared here.
                    if(slabName != null && slabName.Length > 19)
                        slabName = slabName.Substring(0,19);

                }

                // A null name matches any label. Labels are compared ignoring case.
                bool labelMatch = (slabName == null || slabName.Equals(rssDeckProp.strLabel, StringComparison.InvariantCultureIgnoreCase));
                // The model unit weight is rounded to 5 places after the 1728 division, mirroring
                // the rounding in AddConcreteSlabToModel so that a slab written there compares
                // equal here.
                bool matlMatch = MaterialUtils.ConcreteMatch(slab, rssDeckProp.dFpc, rssDeckProp.dPoissonsRatio, rssDeckProp.dElasticModulus, Math.Round(rssDeckProp.dUnitWeight * (1.0 / 1728.0), 5));
                bool thicknessMatch = MathUtils.DoubleEqualsTiny(rssDeckProp.dThickness, thickness);

                if (matlMatch && thicknessMatch && labelMatch)
                {
                    return rssDeckProp;
                }
            }
            //No matching slab found
            return null;
        }

        /// <summary>
        /// Add new concrete slab to model
        /// </summary>
        /// <param name="slabName"></param>
        /// <param name="concSlab"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        private IConcSlabProp AddConcreteSlabToModel(string slabName, IIsmConcrete concSlab, double thickness)
        {
            //If it's an EmbeddedConcrete type then it is the Support_GM type, has the mass as specified density rather than concrete density
            bool isEmbeddedConcrete = concSlab.CompressiveStrength == null 
                                        && concSlab.PoissonsRatio == null 
                                        && concSlab.UnitMass == null 
                                        && concSlab.SpecifiedElasticModulus == null 
                                        && concSlab.ElasticModulusCalc != IsmConcretePropertyCalc.DataProvidedInSetPropertyCommand;
            IConcSlabProps compDeckProps = m_RssData.Model.GetConcreteSlabProps();

            //if the name of the deck is null, use the material name instead
            if(string.IsNullOrEmpty(slabName))
            {
                slabName = concSlab.Name;
            }
            //Add new concrete deck
            IConcSlabProp rssCompDeck = compDeckProps.Add(StringUtils.GetUniqueName(slabName, m_RssData.Model.GetNoncompDeckNamesList()), thickness, 0.0); //rib height set to 0

            //Set deck properties
            if (isEmbeddedConcrete)
                rssCompDeck.dSelfWeight = rssCompDeck.dUnitWeight; //embedded concrete has the mass as specified density rather than concrete density
            else
            {
                // A missing unit mass is written as 0.0, not left at the default, unlike the other
                // properties in this block.
                rssCompDeck.dUnitWeight = concSlab.UnitMass.HasValue ? Math.Round(concSlab.UnitMass.Value * 1728.0, 5) : 0.0;
                rssCompDeck.dFpc = concSlab.CompressiveStrength.HasValue ? concSlab.CompressiveStrength.Value : rssCompDeck.dFpc;
                rssCompDeck.dPoissonsRatio = concSlab.PoissonsRatio.HasValue ? concSlab.PoissonsRatio.Value : rssCompDeck.dPoissonsRatio;
                rssCompDeck.dElasticModulus = concSlab.SpecifiedElasticModulus.HasValue ? concSlab.SpecifiedElasticModulus.Value : rssCompDeck.dElasticModulus;
                // The specified modulus is used only when one was given. Otherwise the model
                // calculates its own.
                rssCompDeck.bUseElasticModulus = concSlab.SpecifiedElasticModulus.HasValue ? 1: 0;
            }

            return rssCompDeck;
        }

        /// <summary>
        /// Gets the RSS concrete slab for the given ism material
        /// </summary>
        /// <param name="slabName"></param>
        /// <param name="slab"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public IConcSlabProp GetConcreteSlab(string slabName, IIsmConcrete slab, double thickness)
        {
            //Material in RSS
            IConcSlabProp rssDeckProp = GetMatchingConcreteSlabFromModel(slabName, slab, thickness);

            //If it still hasn't found one, add a new one
            if (rssDeckProp == null)
            {
                rssDeckProp = AddConcreteSlabToModel(slabName, slab, thickness);
            }

            //return back to the deck wrapper to be put into the map
            return rssDeckProp;
        }

        /// <summary>
        /// Converts a model deck into ISM material by property type, and returns null for any other
        /// type. Every material returned also gets a generated name.
        /// </summary>
        public IIsmMaterial GetDeckType(DeckWrapper rssDeck)
        {
            IIsmMaterial material;
            switch (rssDeck.Element.eDeckPropType)
            {
                case EDeckType.DT_COMPOSITE:
                    material = GetCompositeDeck(rssDeck.Element.lPropID); 
                    break;
                case EDeckType.DT_CONCRETE_FILL:
                    material = GetConcreteSlab(rssDeck.Element.lPropID);
                    break;
                case EDeckType.DT_NONCOMPOSITE:
                    material = GetNoncompositeDeck(rssDeck.Element.lPropID);
                    break;
                default:
                    return null;

            }
            if (material != null)
            {
                MaterialUtils.SetMaterialName(material, m_RssData);
            }
            return material;
        }
        #endregion
        #endregion
    }
}
