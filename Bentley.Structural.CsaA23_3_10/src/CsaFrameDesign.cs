/*
 * Holds a frame's rebar design as one span design per span and combines two frame designs span by
 * span. EmptyDesign gives a blank design that matches a frame's section ratios.
 * WithDesignIncorporated and WithDesignAdded pair spans by index and hand each pair to the
 * matching span-level method. Each of the two comes in an interface form and a concrete-typed
 * form. When both sides have spans, the result is a new frame design built from the span results.
 */
using System;
using System.Collections.Generic;

using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    internal class CsaFrameDesign : FrameDesign<CsaFrameDesign, CsaSpanDesign, CsaCrossSectionDesign, CsaError, CsaWarning>, ICsaFrameDesign
    {
        private CsaFrameDesign() {
        }

        public CsaFrameDesign(IEnumerable<CsaSpanDesign> spanDesigns)
            : base(spanDesigns)
        {
        }

        /// <summary>
        /// Adds a blank cross-section design at every section ratio of each span, passing true as
        /// the third argument, and finishes each span design before collecting it.
        /// </summary>
        public static CsaFrameDesign EmptyDesign(CsaFrame frame) {
            var spanDesigns = new List<CsaSpanDesign>(frame.Spans.Count);
            for (int i = 0; i < frame.Spans.Count; i++) {
                CsaSpan currentSpan = SC.Cast(frame.Spans[i]);
                var spanDesign = new CsaSpanDesign();
                for (int csCount = 0; csCount < currentSpan.SectionSpanRatios.Count; csCount++) {
                    double csRatio = currentSpan.SectionSpanRatios[csCount];
                    spanDesign.AddSectionDesign(new CsaCrossSectionDesign(), csRatio, true);
                }

                spanDesign.FinishedBuilding();
                spanDesigns.Add(spanDesign);
            }

            return new CsaFrameDesign(spanDesigns);
        }

        public IReadOnlyList<ICsaSpanDesign> SpanDesigns {
            get {
                return base.SpanDesigns;
            }
        }

        /// <summary>
        /// Interface form: unequal span counts throw. The combined design holds the span-level
        /// results in the same span order as both inputs.
        /// </summary>
        public ICsaFrameDesign WithDesignIncorporated(ICsaFrameDesign otherDesign) {
            if (otherDesign == null || otherDesign.SpanDesigns.Count == 0) {
                return this;
            }
            // This is checked after the null test, so a null other with an empty this returns this
            // rather than null.
            if (SpanDesigns.Count == 0) {
                return otherDesign;
            }
            if (SpanDesigns.Count != otherDesign.SpanDesigns.Count) {
                throw new Exception("Inconsistent number of span designs in CsaFrameDesign.WithDesignIncorporated");
            }

            // Index i of the result is the merge of span i from both designs, so span order must
            // match between them.
            var newSpanDesigns = new List<CsaSpanDesign>();
            for (int i = 0; i < SpanDesigns.Count; i++) {
                var thisSpan = SC.Cast(SpanDesigns[i]);
                var otherSpan = SC.Cast(otherDesign.SpanDesigns[i]);

                var newSpanDesign = thisSpan.WithDesignIncorporated(otherSpan);
                newSpanDesigns.Add(newSpanDesign);
            }

            return new CsaFrameDesign(newSpanDesigns);
        }

        /// <summary>
        /// Override of the base method, with the same null, empty and count rules as the interface
        /// form.
        /// </summary>
        public override CsaFrameDesign WithDesignIncorporated(CsaFrameDesign otherDesign) {
            if (otherDesign == null || otherDesign.SpanDesigns.Count == 0) {
                return this;
            }
            if (SpanDesigns.Count == 0) {
                return otherDesign;
            }
            if (SpanDesigns.Count != otherDesign.SpanDesigns.Count) {
                throw new Exception("Inconsistent number of span designs in CsaFrameDesign.WithDesignIncorporated");
            }

            var newSpanDesigns = new List<CsaSpanDesign>();
            for (int i = 0; i < SpanDesigns.Count; i++) {
                var thisSpan = SC.Cast(SpanDesigns[i]);
                var otherSpan = SC.Cast(otherDesign.SpanDesigns[i]);

                var newSpanDesign = thisSpan.WithDesignIncorporated(otherSpan);
                newSpanDesigns.Add(newSpanDesign);
            }

            return new CsaFrameDesign(newSpanDesigns);
        }

        /// <summary>
        /// Same guards and index pairing as WithDesignIncorporated, except that each span pair is
        /// combined with the span-level WithDesignAdded.
        /// </summary>
        public ICsaFrameDesign WithDesignAdded(ICsaFrameDesign otherDesign) {
            if (otherDesign == null || otherDesign.SpanDesigns.Count == 0) {
                return this;
            }
            if (SpanDesigns.Count == 0) {
                return otherDesign;
            }
            if (SpanDesigns.Count != otherDesign.SpanDesigns.Count) {
                throw new Exception("Inconsistent number of span designs in CsaFrameDesign.WithDesignIncorporated");
            }

            var newSpanDesigns = new List<CsaSpanDesign>();
            for (int i = 0; i < SpanDesigns.Count; i++) {
                var thisSpan = SC.Cast(SpanDesigns[i]);
                var otherSpan = SC.Cast(otherDesign.SpanDesigns[i]);

                // This call is the only step that differs from the incorporating loop.
                var newSpanDesign = thisSpan.WithDesignAdded(otherSpan);
                newSpanDesigns.Add(newSpanDesign);
            }

            return new CsaFrameDesign(newSpanDesigns);
        }

        public override CsaFrameDesign WithDesignAdded(CsaFrameDesign otherDesign) {
            if (otherDesign == null || otherDesign.SpanDesigns.Count == 0) {
                return this;
            }
            if (SpanDesigns.Count == 0) {
                return otherDesign;
            }
            if (SpanDesigns.Count != otherDesign.SpanDesigns.Count) {
                throw new Exception("Inconsistent number of span designs in CsaFrameDesign.WithDesignIncorporated");
            }

            var newSpanDesigns = new List<CsaSpanDesign>();
            for (int i = 0; i < SpanDesigns.Count; i++) {
                var thisSpan = SC.Cast(SpanDesigns[i]);
                var otherSpan = SC.Cast(otherDesign.SpanDesigns[i]);

                var newSpanDesign = thisSpan.WithDesignAdded(otherSpan);
                newSpanDesigns.Add(newSpanDesign);
            }

            return new CsaFrameDesign(newSpanDesigns);
        }

        /// <summary>
        /// Explicit implementations expose the base class's rebar flags only through
        /// ICsaFrameDesign.
        /// </summary>
        bool ICsaFrameDesign.HasLongitudinalRebar {
            get {
                return base.HasLongitudinalRebar;
            }
        }

        bool ICsaFrameDesign.HasTransverseRebar {
            get {
                return base.HasTransverseRebar;
            }
        }
    }
}
