/*
 * Maps structural materials between the RssData source and an ISM model by finding an equivalent
 * ISM steel, concrete, rebar material or composite deck, or creating one when none fits. Each
 * Get/Find entry point searches the model's own collection first, then the ShadowModel's
 * collection, reusing a shadow object's Id for the new object unless the model already holds an
 * object with that Id. Property matching uses a 0.0001 tolerance, and a non-positive input
 * (negative for Poisson's ratio on concrete) means "not specified". A model object whose property
 * is null can still be chosen when the input supplies a value; the caller then writes the input
 * value onto it. Names are generated from strength and units, and curve member system kinds are
 * kept consistent with their material.
 */
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.IsmRssLink.RssHandlers
{
    static class MaterialUtils
    {
        /// <summary>
        /// Hands a fixed list of concrete property names and an empty dictionary to
        /// ReflectionUtils.GetProperties, and returns whatever that call puts in the dictionary.
        /// </summary>
        public static Dictionary<string, object> GetMaterialProperties(IConcreteMaterial concreteMaterial)
        {
            var propertyList = new List<string>
            {
                "dFpc", "dUnitWeight", "dSelfWeight", "dPoissonsRatio", "eConcreteAggType", "dFct", "dElasticModulus", "dAggregateSize", "dFyLongitudinal",
                "dFyTransverse", "dFyDistributed", "dFyBoundary", "dFyTiesLinks"
            };

            var propertyDictionary = new Dictionary<string, object>();

            ReflectionUtils.GetProperties(concreteMaterial, propertyList, propertyDictionary);

            return propertyDictionary;
        }

        /// <summary>
        /// Same reflection-driven pattern as the concrete overload, limited to the modulus, self
        /// weight and Poisson's ratio names.
        /// </summary>
        public static Dictionary<string, object> GetMaterialProperties(IOtherMaterial otherMaterial)
        {
            var propertyList = new List<string>
            {
                "dE", "dSelfWeight", "dPoissonsRatio"
            };

            var propertyDictionary = new Dictionary<string, object>();

            ReflectionUtils.GetProperties(otherMaterial, propertyList, propertyDictionary);

            return propertyDictionary;
        }

        /// <summary>
        /// Same pattern again, with yield stress as the only property read.
        /// </summary>
        public static Dictionary<string, object> GetMaterialProperties(ISteelMaterial steelMaterial)
        {
            var propertyList = new List<string>
            {
                "dFy"
            };

            var propertyDictionary = new Dictionary<string, object>();

            ReflectionUtils.GetProperties(steelMaterial, propertyList, propertyDictionary);

            return propertyDictionary;
        }

        /// <summary>
        /// Steel materials count as equal when their yield stresses agree under
        /// MathUtils.DoubleEqualsTiny; no other property is compared.
        /// </summary>
        public static bool MaterialCompare(ISteelMaterial steel1, ISteelMaterial steel2)
        {
            return MathUtils.DoubleEqualsTiny(steel1.dFy, steel2.dFy);
        }

        /// <summary>
        /// Every one of the three compared values must agree for the result to be true.
        /// </summary>
        public static bool MaterialCompare(IOtherMaterial other1, IOtherMaterial other2)
        {
            var dE = MathUtils.DoubleEqualsTiny(other1.dE, other2.dE);
            var poi = MathUtils.DoubleEqualsTiny(other1.dPoissonsRatio, other2.dPoissonsRatio);
            var sw = MathUtils.DoubleEqualsTiny(other1.dSelfWeight, other2.dSelfWeight);

            return dE && poi && sw;
        }

        /// <summary>
        /// Compares the concrete properties listed below; aggregate size and every reinforcement
        /// yield stress are left out, so two concretes that differ only in those still compare
        /// equal.
        /// </summary>
        public static bool MaterialCompareWallsSpecific(IConcreteMaterial concrete1, IConcreteMaterial concrete2)
        {
            var dEm = MathUtils.DoubleEqualsTiny(concrete1.dElasticModulus, concrete2.dElasticModulus);
            var dFct = MathUtils.DoubleEqualsTiny(concrete1.dFct, concrete2.dFct);
            var dFpc = MathUtils.DoubleEqualsTiny(concrete1.dFpc, concrete2.dFpc);
            var pois = MathUtils.DoubleEqualsTiny(concrete1.dPoissonsRatio, concrete2.dPoissonsRatio);
            var selfW = MathUtils.DoubleEqualsTiny(concrete1.dSelfWeight, concrete2.dSelfWeight);
            var dUw = MathUtils.DoubleEqualsTiny(concrete1.dUnitWeight, concrete2.dUnitWeight);
            var aggType = concrete1.eConcreteAggType == concrete2.eConcreteAggType;

            return dEm && dFct && dFpc && pois && selfW && dUw && aggType;
        }

        /// <summary>
        /// The full concrete comparison adds aggregate size and longitudinal and transverse rebar
        /// yield to the wall set; the distributed, boundary and tie yield values read by
        /// GetMaterialProperties are not compared.
        /// </summary>
        public static bool MaterialCompare(IConcreteMaterial concrete1, IConcreteMaterial concrete2)
        {
            var aggSize = MathUtils.DoubleEqualsTiny(concrete1.dAggregateSize, concrete2.dAggregateSize);
            var dEm = MathUtils.DoubleEqualsTiny(concrete1.dElasticModulus, concrete2.dElasticModulus);
            var dFct = MathUtils.DoubleEqualsTiny(concrete1.dFct, concrete2.dFct);
            var dFpc = MathUtils.DoubleEqualsTiny(concrete1.dFpc, concrete2.dFpc);
            var fyLong = MathUtils.DoubleEqualsTiny(concrete1.dFyLongitudinal, concrete2.dFyLongitudinal);
            var fytrans = MathUtils.DoubleEqualsTiny(concrete1.dFyTransverse, concrete2.dFyTransverse);
            var pois = MathUtils.DoubleEqualsTiny(concrete1.dPoissonsRatio, concrete2.dPoissonsRatio);
            var selfW = MathUtils.DoubleEqualsTiny(concrete1.dSelfWeight, concrete2.dSelfWeight);
            var dUw = MathUtils.DoubleEqualsTiny(concrete1.dUnitWeight, concrete2.dUnitWeight);
            var aggType = concrete1.eConcreteAggType == concrete2.eConcreteAggType;

            return aggSize && dEm && dFct && dFpc && fyLong && fytrans && pois && selfW && dUw && aggType;
        }

        /// <summary>
        /// Picks the unit label appended to generated material names, for example English units
        /// give "ksi" whatever the live load reduction code is.
        /// </summary>
        public static string GetUnitsStringForMaterialName(RssData rssData)
        {
            var unitsString = "ksi";

            if (rssData.Units == EUnits.eUnitEnglish)
                return unitsString;

            // For non-English units the label depends on the live load reduction code string: "C"
            // or "Z" give "MPa", and any other value, including null, gives "N/mm2".
            switch (rssData.GetCodeForLiveLoadReduction())
            {
                case "C":
                case "Z":
                    unitsString = "MPa";
                    break;
                default:
                    unitsString = "N/mm2";
                    break;
            }

            return unitsString;
        }

        /// <summary>
        /// Matches on yield stress alone: Poisson's ratio and modulus are passed as -1, which
        /// FindSteelMaterial treats as "accept any value", and the needsUpdate result is discarded.
        /// </summary>
        static IIsmSteel FindSteelMaterial(IEnumerable<IIsmSteel> steels, ISteelMaterial steelMaterial)
        {
            bool needsUpdate = false;
            return FindSteelMaterial(steels, steelMaterial.dFy, -1, -1, out needsUpdate);
        }

        /// <summary>
        /// Returns the first steel whose yield stress, Poisson's ratio and elastic modulus each
        /// either match or can be filled in, and reports through needsUpdate whether any value must
        /// be copied onto it. Example: request (50, -1, 29000) against a steel with YieldStress 50,
        /// PoissonsRatio 0.3 and a null ElasticModulus; yield matches, -1 accepts any Poisson
        /// value, the modulus is copyable, so that steel is returned with needsUpdate true.
        /// </summary>
        static IIsmSteel FindSteelMaterial(IEnumerable<IIsmSteel> steels, double yieldStress, double poisson, double elasticModulus, out bool needsUpdate)
        {
            foreach (var steel in steels)
            {
                // A property matches when both sides hold values within 0.0001, when the model
                // value is null and the request is non-positive, or when the request is exactly
                // -1, which acts as a wildcard even against a stored value.
                bool yieldStressMatch = steel.YieldStress != null && yieldStress > 0 && Math.Abs(steel.YieldStress.Value - yieldStress) < 0.0001 || (steel.YieldStress == null && yieldStress <= 0 || yieldStress == -1);
                // A copy case is a null model value with a positive request; the caller then
                // writes the request onto the returned steel.
                bool yieldStressCopy = steel.YieldStress == null && yieldStress > 0;

                bool poissonMatch = steel.PoissonsRatio != null && poisson > 0 && Math.Abs(steel.PoissonsRatio.Value - poisson) < 0.0001 || (steel.PoissonsRatio == null && poisson <= 0 || poisson == -1);
                bool poissonCopy = steel.PoissonsRatio == null && poisson > 0;

                bool elasticMatch = steel.ElasticModulus != null && elasticModulus > 0 && Math.Abs(steel.ElasticModulus.Value - elasticModulus) < 0.0001 || (steel.ElasticModulus == null && elasticModulus <= 0 || elasticModulus == -1);
                bool elasicCopy = steel.ElasticModulus == null && elasticModulus > 0;

                if (yieldStressMatch || yieldStressCopy)
                {
                    if (poissonMatch || poissonCopy)
                    {
                        if (elasticMatch || elasicCopy)
                        {
                            // needsUpdate is true only when at least one property was accepted
                            // through a copy rather than a match.
                            needsUpdate = yieldStressCopy || poissonCopy || elasicCopy;
                            return steel;
                        }
                    }
                }
            }

            // No candidate fits, so nothing needs updating; callers treat the null result as
            // "create a new steel".
            needsUpdate = false;

            return null;
        }

        /// <summary>
        /// Yield stress -1 makes any stored yield stress acceptable and is never written, so only
        /// the deck's Poisson's ratio and modulus drive the match and any update.
        /// </summary>
        public static IIsmSteel GetSteelMaterial(RssData rssData, IIsmModel ismModel, INonCompDeckProp steelMaterial)
        {
            return (IIsmSteel)GetIsmMaterial(rssData, ismModel, -1, steelMaterial.dPoissonsRatio, steelMaterial.dElasticModulus);
        }

        /// <summary>
        /// Tensile strength is always left to derivation (-1), and a modulus within 0.0001 of zero
        /// is turned into -1 so it counts as unspecified rather than as an entered value of zero.
        /// </summary>
        public static IIsmMaterial GetConcreteMaterial(RssData rssData, IIsmModel ismModel, IConcSlabProp concreteMaterial, EUniqueMemberTypeID memUse)
        {
            return GetIsmMaterial(rssData, ismModel, new IConcreteWrapper()
            {
                dFct = -1,
                dFpc = concreteMaterial.dFpc,
                dElasticModulus = Math.Abs(concreteMaterial.dElasticModulus) < 0.0001 ? -1 : concreteMaterial.dElasticModulus,
                dPoissonsRatio = concreteMaterial.dPoissonsRatio,
                dUnitWeight = concreteMaterial.dUnitWeight
            }, memUse);
        }

        /// <summary>
        /// Only compressive strength and unit weight come from this deck property; modulus,
        /// Poisson's ratio and tensile strength are passed as -1, so the search accepts a derived
        /// modulus and an absent Poisson's ratio.
        /// </summary>
        public static IIsmMaterial GetConcreteMaterial(RssData rssData, IIsmModel ismModel, ICompDeckProp concreteMaterial, EUniqueMemberTypeID memUse)
        {
            return GetIsmMaterial(rssData, ismModel, new IConcreteWrapper()
            {
                dFct = -1,
                dFpc = concreteMaterial.dFpc,
                dElasticModulus = -1,
                dPoissonsRatio = -1,
                dUnitWeight = concreteMaterial.dUnitWeight
            }, memUse);
        }


        /// <summary>
        /// Returns the first deck that has a steel deck whose Id equals the given table deck's Id
        /// and a non-null concrete whose Id equals the given concrete's Id; decks with no steel
        /// deck are skipped.
        /// </summary>
        static IIsmCompositeDeck FindCompositeDeck(IEnumerable<IIsmCompositeDeck> decks, IIsmConcrete ismConcrete, IIsmTableSteelDeck ismTableSteelDeck)
        {
            foreach (var deck in decks)
            {
                if (deck.SteelDeck is null)
                {
                    continue;
                }

                if (deck.SteelDeck.Id.Equals(ismTableSteelDeck.Id) && deck.Concrete != null && deck.Concrete.Id.Equals(ismConcrete.Id))
                {
                    return deck;
                }
            }

            return null;
        }

        /// <summary>
        /// A deck already in the model is returned untouched; otherwise a new deck is always added,
        /// taking the Id of a matching shadow deck when one exists and a null Id otherwise.
        /// </summary>
        public static IIsmCompositeDeck GetCompositeDeck(IIsmModel ismModel, IIsmConcrete ismConcrete, IIsmTableSteelDeck ismTableSteelDeck)
        {
            string id = null;

            var compositeDeck = FindCompositeDeck(ismModel.GetCompositeDecks(), ismConcrete, ismTableSteelDeck);

            if (compositeDeck != null)
            {
                return compositeDeck;
            }

            if (ismModel.ShadowModel != null)
            {
                compositeDeck = FindCompositeDeck(ismModel.ShadowModel.GetCompositeDecks(), ismConcrete, ismTableSteelDeck);
            }

            if (compositeDeck != null)
            {
                id = compositeDeck.Id;
            }

            var newCompositeDeck = ismModel.AddCompositeDeck(id);
            // Both parts are assigned before CopyAllShadowProperties is called on the new deck.
            newCompositeDeck.SteelDeck = ismTableSteelDeck;
            newCompositeDeck.Concrete = ismConcrete;
            newCompositeDeck.CopyAllShadowProperties();

            return newCompositeDeck;
        }

        /// <summary>
        /// Stand-alone version of the concrete match rules in FindConcreteMaterial, with the same
        /// tolerance and sentinels but no copy cases, so a concrete that is only missing a value
        /// does not count as a match here.
        /// </summary>
        public static bool ConcreteMatch(IIsmConcrete concrete, double compressiveStrength,
            double poissonsRatio, double elasticModulus, double unitWeight)
        {
            var fcMatch = concrete.CompressiveStrength is not null && compressiveStrength > 0 &&
                Math.Abs(concrete.CompressiveStrength.Value - compressiveStrength) < 0.0001 || (concrete.CompressiveStrength is null && compressiveStrength <= 0);
            // Poisson's ratio uses ">= 0", so zero is a real value and only a negative input means
            // "not given".
            var poisonsMatch = concrete.PoissonsRatio is not null && poissonsRatio >= 0 &&
                Math.Abs(concrete.PoissonsRatio.Value - poissonsRatio) < 0.0001 || (concrete.PoissonsRatio is null && poissonsRatio < 0);
            // The modulus matches when a positive input agrees with the specified modulus (or none
            // is stored) and the calc is unset or direct entry; or when a non-positive input meets
            // a derived-method-1 calc; or whenever the calc is null.
            var elasticModulusMatch = elasticModulus > 0 && (concrete.SpecifiedElasticModulus is null ||
                Math.Abs(concrete.SpecifiedElasticModulus.Value - elasticModulus) < 0.0001) && (concrete.ElasticModulusCalc is null ||
                concrete.ElasticModulusCalc == IsmConcretePropertyCalc.kDirectEntry) ||
                (elasticModulus <= 0 && concrete.ElasticModulusCalc is not null && concrete.ElasticModulusCalc == IsmConcretePropertyCalc.kDerivedMethod1) || concrete.ElasticModulusCalc is null;
            var unitMatch = concrete.UnitMass != null &&
                unitWeight > 0 && Math.Abs(concrete.UnitMass.Value - unitWeight) < 0.0001 || (concrete.UnitMass is null && unitWeight <= 0);


            return fcMatch && poisonsMatch && elasticModulusMatch && unitMatch;
        }

        /// <summary>
        /// Applies the same match-or-copy test as FindSteelMaterial to five concrete properties,
        /// after masking inputs by member use: deck material ignores Poisson's ratio, and L-support
        /// rebar ignores modulus and tensile strength.
        /// </summary>
        static IIsmConcrete FindConcreteMaterial(IEnumerable<IIsmConcrete> concretes, IConcreteWrapper concreteMaterial, EUniqueMemberTypeID memUse, out bool needsUpdate)
        {
            foreach (var concrete in concretes)
            {
                bool fcMatch = concrete.CompressiveStrength != null && concreteMaterial.dFpc > 0 &&
                    Math.Abs(concrete.CompressiveStrength.Value - concreteMaterial.dFpc) < 0.0001 || (concrete.CompressiveStrength == null && concreteMaterial.dFpc <= 0);
                bool fcCopy = concrete.CompressiveStrength == null && concreteMaterial.dFpc > 0;

                // -1 makes the Poisson test accept only a concrete with a null PoissonsRatio.
                var dPoissonsRatio = -1.0;
                if (memUse != EUniqueMemberTypeID.eMemberTypeDeckMat)
                {
                    dPoissonsRatio = concreteMaterial.dPoissonsRatio;
                }

                // Zero is an acceptable Poisson's ratio for matching, but the copy case below
                // needs a strictly positive value.
                bool dPoissonMatch = concrete.PoissonsRatio != null && dPoissonsRatio >= 0 &&
                    Math.Abs(concrete.PoissonsRatio.Value - dPoissonsRatio) < 0.0001 || (concrete.PoissonsRatio == null && dPoissonsRatio < 0);
                bool dPossionCopy = concrete.PoissonsRatio == null && dPoissonsRatio > 0;

                var dElasticModulus = -1.0;

                if (memUse != EUniqueMemberTypeID.eMemberTypeLSupportRebar)
                {
                    dElasticModulus = concreteMaterial.dElasticModulus;
                }

                // Same modulus rule as ConcreteMatch: a null ElasticModulusCalc matches any input.
                bool dModMatch = (dElasticModulus > 0 && (concrete.SpecifiedElasticModulus == null ||
                    Math.Abs(concrete.SpecifiedElasticModulus.Value - dElasticModulus) < 0.0001) && (concrete.ElasticModulusCalc == null ||
                    concrete.ElasticModulusCalc == IsmConcretePropertyCalc.kDirectEntry)) ||
                    (dElasticModulus <= 0 && concrete.ElasticModulusCalc != null && concrete.ElasticModulusCalc == IsmConcretePropertyCalc.kDerivedMethod1) || concrete.ElasticModulusCalc == null;
                // Both branches require a null ElasticModulusCalc, so for any ordinary number this
                // is just "the calc is unset".
                bool dModCopy = (dElasticModulus > 0 && concrete.ElasticModulusCalc == null) || (dElasticModulus <= 0 && concrete.ElasticModulusCalc == null);

                var dTensileStrength = -1.0;

                if (memUse != EUniqueMemberTypeID.eMemberTypeLSupportRebar)
                {
                    dTensileStrength = concreteMaterial.dFct;
                }

                // Tensile strength follows the same shape as the modulus, using
                // SpecifiedTensileStrength and TensileStrengthCalc.
                bool ftsMatch = (dTensileStrength > 0 && (concrete.SpecifiedTensileStrength == null ||
                    Math.Abs(concrete.SpecifiedTensileStrength.Value - dTensileStrength) < 0.0001) && (concrete.TensileStrengthCalc == null ||
                    concrete.TensileStrengthCalc == IsmConcretePropertyCalc.kDirectEntry)) ||
                    (dTensileStrength <= 0 && concrete.TensileStrengthCalc != null && concrete.TensileStrengthCalc == IsmConcretePropertyCalc.kDerivedMethod1) || concrete.TensileStrengthCalc == null;
                // A positive tensile input is also copyable when the calc is set but no specified
                // strength is stored.
                bool ftsCopy = (dTensileStrength > 0 && (concrete.TensileStrengthCalc == null || concrete.SpecifiedTensileStrength == null))
                    || (dTensileStrength <= 0 && concrete.TensileStrengthCalc == null);

                // The input unit weight is scaled by UnitConversion.cPciPerPcf before comparison,
                // the same factor GetIsmMaterial uses when it writes UnitMass.
                var kgPerMeterCubed = concreteMaterial.dUnitWeight * UnitConversion.cPciPerPcf;
                bool unitMatch = concrete.UnitMass != null && kgPerMeterCubed > 0 &&
                    Math.Abs(concrete.UnitMass.Value - kgPerMeterCubed) < 0.0001 || (concrete.UnitMass == null && kgPerMeterCubed <= 0);
                bool unitCopy = concrete.UnitMass == null && kgPerMeterCubed > 0;

                // Each property in turn must match or be copyable; the first concrete passing all
                // five is returned.
                if (fcMatch || fcCopy)
                {
                    if (dPoissonMatch || dPossionCopy)
                    {
                        if (dModMatch || dModCopy)
                        {
                            if (ftsMatch || ftsCopy)
                            {
                                if (unitMatch || unitCopy)
                                {
                                    needsUpdate = fcCopy || dPossionCopy || dModCopy || ftsCopy || unitCopy;
                                    return concrete;
                                }
                            }
                        }
                    }
                }
            }

            needsUpdate = false;

            return null;
        }

        /// <summary>
        /// Steel lookup keyed only on yield stress; Poisson's ratio and modulus are -1, so they are
        /// wildcards in the search and are not written.
        /// </summary>
        public static IIsmMaterial GetIsmMaterial(RssData rssData, IIsmModel ismModel, ISteelMaterial steelMaterial)
        {

            return GetIsmMaterial(rssData, ismModel, steelMaterial.dFy, -1, -1);
        }

        /// <summary>
        /// Resolves a steel in three stages: a model match needing no update is returned as is;
        /// with no model match, the shadow model is searched and a hit's Id is kept for the new
        /// object. A model match that needs an update skips the shadow search and is reused in
        /// place.
        /// </summary>
        public static IIsmSteel GetIsmMaterial(RssData rssData, IIsmModel ismModel, double yieldStress, double poisson, double elasticModulus)
        {
            var needsUpdate = false;
            string id = null;

            var steel = FindSteelMaterial(ismModel.GetSteels(), yieldStress, poisson, elasticModulus, out needsUpdate);

            if (!needsUpdate && steel != null)
            {
                return steel;
            }

            if (ismModel.ShadowModel != null && steel == null)
            {
                steel = FindSteelMaterial(ismModel.ShadowModel.GetSteels(), yieldStress, poisson, elasticModulus, out needsUpdate);

                if (steel != null)
                {
                    id = steel.Id;
                }
            }

            // If the shadow Id is already taken in the model, the shadow hit is dropped and a
            // steel is added with a null Id.
            if (id != null && ismModel.FindObject(id) != null)
            {
                id = null;
                steel = null;
            }

            // Adds a new steel when there is no candidate or a shadow Id is being reused; only a
            // model match that needs an update is edited directly.
            var ismSteel = steel == null || id != null ? ismModel.AddSteel(id) : steel;

            // Shadow properties are copied first so the positive inputs written next take
            // precedence over them.
            ismSteel.CopyAllShadowProperties();

            if (yieldStress > 0)
                ismSteel.YieldStress = yieldStress;

            if (poisson > 0)
                ismSteel.PoissonsRatio = poisson;

            if (elasticModulus > 0)
                ismSteel.ElasticModulus = elasticModulus;

            // A steel that already has a name keeps it; only an empty name is generated.
            if (string.IsNullOrEmpty(ismSteel.Name))
                SetMaterialName(ismSteel, rssData);

            return ismSteel;
        }

        /// <summary>
        /// Reads each concrete property on its own, so a getter that throws yields -1 ("not
        /// specified") for that property alone instead of aborting the lookup.
        /// </summary>
        public static IIsmMaterial GetIsmMaterial(RssData rssData, IIsmModel ismModel, IConcreteMaterial concreteMaterial, EUniqueMemberTypeID memUse)
        {
            var tensileStrength = 0.0;
            var compressiveStrength = 0.0;
            var elasticModulus = 0.0;
            var poissonsRatio = 0.0;
            var unitWeight = 0.0;

            try
            {
                tensileStrength = concreteMaterial.dFct;
            }
            catch
            {
                tensileStrength = -1;
            }

            try
            {
                compressiveStrength = concreteMaterial.dFpc;
            }
            catch
            {
                compressiveStrength = -1;
            }

            try
            {
                elasticModulus = concreteMaterial.dElasticModulus;
            }
            catch
            {
                elasticModulus = -1;
            }

            try
            {
                // Deck material never supplies a Poisson's ratio; -1 keeps the search from
                // requiring or copying one.
                poissonsRatio = memUse == EUniqueMemberTypeID.eMemberTypeDeckMat ? -1 : concreteMaterial.dPoissonsRatio;
            }
            catch
            {
                poissonsRatio = -1;
            }

            try
            {
                unitWeight = concreteMaterial.dUnitWeight;
            }
            catch
            {
                unitWeight = -1;
            }

            return GetIsmMaterial(rssData, ismModel, new IConcreteWrapper()
            {
                dFct = tensileStrength,
                dFpc = compressiveStrength,
                dElasticModulus = elasticModulus,
                dPoissonsRatio = poissonsRatio,
                dUnitWeight = unitWeight
            }, memUse);
        }

        /// <summary>
        /// Plain holder for the five values the concrete search and update code reads; non-positive
        /// values, or negative ones for Poisson's ratio, mean "not specified".
        /// </summary>
        public class IConcreteWrapper
        {
            public double dFct { get; set; }
            public double dFpc { get; set; }
            public double dPoissonsRatio { get; set; }
            public double dElasticModulus { get; set; }
            public double dUnitWeight { get; set; }
        }

        /// <summary>
        /// Same three-stage resolution as the steel overload (model match, then shadow match with
        /// its Id, then a new concrete), applied through FindConcreteMaterial.
        /// </summary>
        public static IIsmMaterial GetIsmMaterial(RssData rssData, IIsmModel ismModel, IConcreteWrapper concreteMaterial, EUniqueMemberTypeID memUse)
        {
            var needsUpdate = false;
            string id = null;

            var ismConcrete = FindConcreteMaterial(ismModel.GetConcretes(), concreteMaterial, memUse, out needsUpdate);
            if (!needsUpdate && ismConcrete != null)
            {
                return ismConcrete;
            }

            if (ismModel.ShadowModel != null && ismConcrete == null)
            {
                ismConcrete = FindConcreteMaterial(ismModel.ShadowModel.GetConcretes(), concreteMaterial, memUse, out needsUpdate);

                if (ismConcrete != null)
                {
                    id = ismConcrete.Id;
                }
            }

            // If the shadow Id already exists in the model, the shadow hit is dropped and a
            // concrete is added with a null Id.
            if (id != null && ismModel.FindObject(id) != null)
            {
                id = null;
                ismConcrete = null;
            }

            var targetConcrete = ismConcrete == null || id != null ? ismModel.AddConcrete(id) : ismConcrete;

            targetConcrete.CopyAllShadowProperties();

            bool isDeck = memUse == EUniqueMemberTypeID.eMemberTypeDeckMat;
            bool isSupportRebar = memUse == EUniqueMemberTypeID.eMemberTypeLSupportRebar;

            if (concreteMaterial.dFpc > 0)
                targetConcrete.CompressiveStrength = concreteMaterial.dFpc;

            // Deck material leaves any stored Poisson's ratio untouched; for other uses zero is
            // written because the test is ">= 0".
            if (!isDeck && concreteMaterial.dPoissonsRatio >= 0)
                targetConcrete.PoissonsRatio = concreteMaterial.dPoissonsRatio;
            
            // Without a usable modulus, or for support rebar, only the calc mode is switched to
            // derived method 1, and any stored SpecifiedElasticModulus stays as it was.
            if (!isSupportRebar && concreteMaterial.dElasticModulus > 0)
            {
                targetConcrete.SpecifiedElasticModulus = concreteMaterial.dElasticModulus;
                targetConcrete.ElasticModulusCalc = IsmConcretePropertyCalc.kDirectEntry;
            }
            else
                targetConcrete.ElasticModulusCalc = IsmConcretePropertyCalc.kDerivedMethod1;

            // Tensile strength uses the same direct-entry or derived switch as the modulus.
            if (!isSupportRebar && concreteMaterial.dFct > 0)
            {
                targetConcrete.SpecifiedTensileStrength = concreteMaterial.dFct;
                targetConcrete.TensileStrengthCalc = IsmConcretePropertyCalc.kDirectEntry;
            }
            else
                targetConcrete.TensileStrengthCalc = IsmConcretePropertyCalc.kDerivedMethod1;

            // Unit weight is stored with the same conversion factor that FindConcreteMaterial
            // applies before comparing, so a concrete written here can match the same input later.
            if (concreteMaterial.dUnitWeight > 0)
                targetConcrete.UnitMass = concreteMaterial.dUnitWeight * UnitConversion.cPciPerPcf;

            // Called on every path; SetMaterialName itself only fills a name that is still empty.
            SetMaterialName(targetConcrete, rssData);

            return targetConcrete;
        }

        /// <summary>
        /// Pulls the shadow object's name first, and only when the material still has no name
        /// builds one from its strength and unit label.
        /// </summary>
        public static void SetMaterialName(IIsmMaterial ismMaterial, RssData rssData)
        {
            double? strength = 0.0;

            ismMaterial.CopyShadowProperty("Name");

            // Concrete supplies compressive strength and steel supplies yield stress; a null
            // strength leaves the name empty.
            if (ismMaterial is IIsmConcrete)
            {
                strength = (ismMaterial as IIsmConcrete).CompressiveStrength;
            }

            if (ismMaterial is IIsmSteel)
            {
                strength = (ismMaterial as IIsmSteel).YieldStress;
            }
            
            if (string.IsNullOrEmpty(ismMaterial.Name))
            {
                if (strength != null)
                {
                    // English values are used as they are and other units are scaled by
                    // UnitConversion.cMpaPerKsi; "#.###" keeps at most three decimals and drops
                    // trailing zeros, so 4.5 in English units gives "4.5 ksi" and 3.12345 gives
                    // "3.123 ksi".
                    ismMaterial.Name = string.Format("{0:#.###} {1}", strength * (rssData.Units == EUnits.eUnitEnglish ? 1.0 : UnitConversion.cMpaPerKsi), GetUnitsStringForMaterialName(rssData));
                }
            }
        }

        /// <summary>
        /// Returns an exact model match untouched; otherwise it always adds a rebar material,
        /// taking a matching shadow material's Id when there is one, and overwrites area, surface,
        /// yield stress, diameter and name with the inputs.
        /// </summary>
        public static IIsmRebarMaterial FindIsmRebarMaterial(IIsmModel ismModel, string label, double area, double yieldStress,
            double diameter, IsmRebarSurface surface)
        {
            string id = null;

            var material = FindIsmRebarMaterial(ismModel.GetRebarMaterials(), label, area, yieldStress, diameter, surface);

            if (material != null)
            {
                return material;
            }

            if (ismModel.ShadowModel != null)
            {
                material = FindIsmRebarMaterial(ismModel.ShadowModel.GetRebarMaterials(), label, area, yieldStress, diameter, surface);

                if (material != null)
                {
                    id = material.Id;
                }
            }

            material = ismModel.AddRebarMaterial(id);
            // The explicit assignments that follow override whatever the shadow copy brought in.
            material.CopyAllShadowProperties();

            material.Area = area;
            material.Surface = surface;
            material.YieldStress = yieldStress;
            material.Diameter = diameter;
            material.Name = label;

            return material;
        }

        /// <summary>
        /// Each Select wraps the previous anonymous object and adds one flag, which is why the
        /// material is reached through repeated ".a" hops; the first material with all five flags
        /// true is returned, or null through "?.".
        /// </summary>
        public static IIsmRebarMaterial FindIsmRebarMaterial(IList<IIsmRebarMaterial> ismMaterials, string label, double area,
            double yieldStress, double diameter, IsmRebarSurface surface)
        {
            return ismMaterials
                .Select(material => new { material, bAreaMatch = material.Area.HasValue && Math.Abs(material.Area.Value - area) < .0001 })
                .Select(a => new { a, bYieldStressMatch = a.material.YieldStress.HasValue && Math.Abs(a.material.YieldStress.Value - yieldStress) < .0001 })
                .Select(a2 => new { a = a2, bDiameterMatch = a2.a.material.Diameter.HasValue && Math.Abs(a2.a.material.Diameter.Value - diameter) < .0001 })
                .Select(a => new { a, bSurfaceMatch = a.a.a.material.Surface.HasValue && a.a.a.material.Surface.Value == surface })
                .Select(a => new { a, bNameMatch = (!string.IsNullOrEmpty(a.a.a.a.material.Name) && !string.IsNullOrEmpty(label) && a.a.a.a.material.Name.Equals(label)) || (string.IsNullOrEmpty(a.a.a.a.material.Name) && string.IsNullOrEmpty(label)) })
                .FirstOrDefault(a => a.a.a.a.a.bAreaMatch && a.a.a.a.bYieldStressMatch && a.a.a.bDiameterMatch && a.a.bSurfaceMatch && a.bNameMatch)?.a.a.a.a.material;
        }

        /// <summary>
        /// Despite the name this can create and modify a concrete, because it delegates to
        /// GetIsmMaterial.
        /// </summary>
        public static IIsmMaterial FindConcreteIsmMaterial(RssData rssData, IIsmModel ismModel, IConcreteMaterial concreteMaterial, EUniqueMemberTypeID memType)
        {
            return MaterialUtils.GetIsmMaterial(rssData, ismModel, concreteMaterial, memType);
        }

        /// <summary>
        /// Like the concrete variant, this may add a new steel rather than only search.
        /// </summary>
        public static IIsmMaterial FindSteelIsmMaterial(RssData rssData, IIsmModel ismModel, ISteelMaterial steelMaterial)
        {
            return MaterialUtils.GetIsmMaterial(rssData, ismModel, steelMaterial);
        }

        public static bool SystemKindIsConcrete(IsmCurveMemberSystemKind? kind)
        {
            // A null kind is switched on as the enum's zero value.
            switch (kind ?? 0)
            {
                case IsmCurveMemberSystemKind.kReinforcedConcreteBeam:
                case IsmCurveMemberSystemKind.kReinforcedConcreteWall:
                case IsmCurveMemberSystemKind.kReinforcedConcreteBrace:
                case IsmCurveMemberSystemKind.kReinforcedConcreteColumn:
                case IsmCurveMemberSystemKind.kReinforcedConcreteCorbel:
                case IsmCurveMemberSystemKind.kReinforcedConcreteCoupling:
                case IsmCurveMemberSystemKind.kReinforcedConcretePierPostBeam:
                case IsmCurveMemberSystemKind.kReinforcedConcreteJoist:
                    return true;
            }

            return false;
        }

        public static bool SystemKindIsSteel(IsmCurveMemberSystemKind? kind)
        {
            switch (kind ?? 0)
            {
                case IsmCurveMemberSystemKind.kSteelBeam:
                case IsmCurveMemberSystemKind.kSteelVerticalBrace:
                case IsmCurveMemberSystemKind.kSteelColumn:
                case IsmCurveMemberSystemKind.kSteelColumnCrane:
                case IsmCurveMemberSystemKind.kSteelBeamJoist:
                case IsmCurveMemberSystemKind.kSteelLateralBrace:
                case IsmCurveMemberSystemKind.kSteelGirt:
                case IsmCurveMemberSystemKind.kSteelJoist:
                case IsmCurveMemberSystemKind.kSteelJoistGirder:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A concrete material forces a non-concrete kind to kReinforcedConcreteBeam and a steel
        /// material forces a non-steel kind to kSteelBeam, while a kind already in the right
        /// family, such as a concrete wall, is kept. A null material or any other material type
        /// leaves the kind unchanged, and the member's current kind is returned.
        /// </summary>
        public static IsmCurveMemberSystemKind? SetSystemKind(IIsmCurveMember ismCurveMember, IIsmCurveMemberMaterial ismCurveMemberMaterial)
        {
            if (ismCurveMemberMaterial is not null)
            {
                switch (ismCurveMemberMaterial.IsmType)
                {
                    case IsmObjectType.kIsmConcreteType:
                        if (!SystemKindIsConcrete(ismCurveMember.SystemKind))
                            ismCurveMember.SystemKind = IsmCurveMemberSystemKind.kReinforcedConcreteBeam;
                        break;
                    case IsmObjectType.kIsmSteelType:
                        if (!SystemKindIsSteel(ismCurveMember.SystemKind))
                            ismCurveMember.SystemKind = IsmCurveMemberSystemKind.kSteelBeam;
                        break;
                }
            }

            return ismCurveMember.SystemKind;
        }
    }

}
