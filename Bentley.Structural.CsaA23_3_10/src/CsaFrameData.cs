/*
 * Frame data for CSA designs, built entirely by the base constructor.
 */
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    internal class CsaFrameData : FrameData, ICsaFrameData
    {
        public CsaFrameData() : base() {
        }
    }
}
