/*
 * Holds the ordered spans of a CSA frame together with its frame data, and exposes the spans as a
 * read-only interface list.
 */
using System.Collections.Generic;


namespace Bentley.Structural.CsaA23_3_10
{
    internal class CsaFrame : ConcreteDesignCore.Frame<CsaSpan>, ICsaFrame
    {
        // ReSharper disable once UnusedMember.Local
        private CsaFrame()
        {
        }

        public CsaFrame(List<CsaSpan> spans, CsaFrameData frameData) :
            base(spans, frameData)
        {
        }        

        public IReadOnlyList<ICsaSpan> Spans
        {
            get
            {
                return base.Spans;
            }
        }
    }
}
