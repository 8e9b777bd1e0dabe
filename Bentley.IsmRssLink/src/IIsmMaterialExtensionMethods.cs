/*
 * Extension methods that give an ISM material a display name from its runtime type and read the
 * depth of a steel deck, including one inside a composite deck.
 */
using Bentley.Structural.Ism.Api_3_0;
using System;

namespace Bentley.IsmRssLink
{
    static class IIsmMaterialExtensionMethods
    {
        public static String GetMaterialName(this IIsmMaterial ismMaterial)
        {
            if (ismMaterial == null) { return String.Empty; };
            const String curFilter = "I Ism";
            // The name comes from the object's runtime type name split at camel-case boundaries.
            // When it starts with the five characters "I Ism", those are cut off.
            var curName = StringUtils.SeperateCamelCase(ismMaterial.GetType().Name);
            if (curName.StartsWith(curFilter))
            {
                return curName.Remove(0, curFilter.Length);
            }
            return curName;
        }

        public static Double GetDeckDepth(this IIsmMaterial slabMaterial)
        {
            Double curDeckDepth = 0;

            var compositeDeck = slabMaterial as IIsmCompositeDeck;
            // A composite deck is unwrapped to its steel deck; either way, only a table steel deck
            // is read further.
            var steelDeck = compositeDeck != null ? compositeDeck.SteelDeck as IIsmTableSteelDeck : slabMaterial as IIsmTableSteelDeck;

            if (steelDeck != null)
            {
                // Sine-wave and standard decks are cast to the parametric interface to read their
                // depth. Other deck kinds, and materials that are not such decks, give 0.
                switch (steelDeck.DeckKind)
                {
                    case IsmSteelDeckKind.SineWave:
                        Double profilePitch = 0;
                        ((IIsmParametricSteelDeck)steelDeck).GetSineWaveDeckDimensions(ref curDeckDepth, ref profilePitch);
                        break;

                    case IsmSteelDeckKind.Standard:
                        Double loadPerSquareMillimeter = 0;
                        Double supportSpacing = 0;
                        Double cover = 0;
                        ((IIsmParametricSteelDeck)steelDeck).GetStandardDeckDimensions(ref curDeckDepth, ref loadPerSquareMillimeter, ref supportSpacing, ref cover);
                        break;

                    default:
                        break;
                }
            }

            return curDeckDepth;
        }
    }
}
