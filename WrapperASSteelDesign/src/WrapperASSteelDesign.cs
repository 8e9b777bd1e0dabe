/*
 * Exposes the AS 4100-98 steel design library to COM clients by wrapping each library object in an
 * adapter and passing calls straight through to it. Calls enter through ASSteelDesign, which reads
 * the library's static ASSteelDesign members and wraps what they return; CIAS4100_98Code then
 * unwraps wrapper arguments with GetInterface, calls the library's code object, and wraps the
 * results again. The CIForce_* and *DesignCriteria_* adapters present a single nullable double
 * property of a force or criteria object through INullableDouble.
 * CESlendernessClassification_Array converts slenderness classification enums element by element.
 * No adapter copies data; all reads and writes reach the wrapped library object, which holds every
 * piece of state.
 */
using System;

using System.Runtime.InteropServices;
using ASSteelDesignLibrary;
using WrapperSystem;
using WrapperSteelDesign;

using AS4100_98;
using WrapperSteelSections;

namespace WrapperASSteelDesign
{
    /// <summary>
    /// Entry point registered for COM under the ProgId and Guid above, with an AutoDual class
    /// interface so its public members can be reached by both early-bound and late-bound clients.
    /// It keeps no fields: each member reads the library's static ASSteelDesign and wraps the
    /// result afresh, so instances can be created freely and all of them see the same library
    /// state.
    /// </summary>
    [ProgId("WrapperASSteelDesign.ASSteelDesign"), ClassInterface(ClassInterfaceType.AutoDual), Guid("E2F2B671-28E6-41D2-B686-2A361410F884")]
    public class ASSteelDesign
    {
        public IConfiguration Configuration
        {
            get
            {
                // Each read builds a new CIConfiguration over the same library object, so two
                // reads return different wrapper instances even though changes made through either
                // one land in the same place.
                ASSteelDesignLibrary.IConfiguration original = ASSteelDesignLibrary.ASSteelDesign.Configuration;
                // A null configuration is passed on as null, not wrapped, so the caller gets null
                // instead of a wrapper whose first member access would throw.
                if (original == null) return null;
                return new CIConfiguration(original);
            }
        }
        public IAS4100_98Code Get4100_98Code()
        {
            // Same pattern as Configuration: the library's code object is fetched on every call
            // and given a new CIAS4100_98Code, which is where materials, forces and members are
            // created.
            AS4100_98.IAS4100_98Code original = ASSteelDesignLibrary.ASSteelDesign.Get4100_98Code();
            if (original == null) return null;
            return new CIAS4100_98Code(original);
        }
    }
    /// <summary>
    /// Adapts the nullable Alpham property of a library force to INullableDouble. It keeps only a
    /// reference to the force, so several adapters over one force, and the force itself, all see
    /// each other's writes at once. HasValue mirrors the nullable, Value reads or sets it, and
    /// Clear makes it null again.
    /// </summary>
    class CIForce_Alpham : WrapperSystem.INullableDouble
    {
        /// <summary>
        /// Set once in the constructor and never replaced; if null is passed in, every member below
        /// fails with NullReferenceException on first use.
        /// </summary>
        ASSteelDesignLibrary.IForce mOriginal;

        public CIForce_Alpham(ASSteelDesignLibrary.IForce Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                // For example, with Alpham at 1.2 the getter returns 1.2; with Alpham null it
                // throws, so a caller that is unsure should test HasValue first.
                double? val = mOriginal.Alpham;
                if (val.HasValue) return mOriginal.Alpham.Value;
                // A plain Exception, not a specific type, is raised when the property is empty;
                // callers that catch it cannot tell it apart by type from other failures.
                throw new Exception("Doesn't have value");
            }
            set
            {
                // Setting always leaves the property with a value; the only way back to the empty
                // state is Clear.
                mOriginal.Alpham = value;
            }
        }
        public bool HasValue { get { return mOriginal.Alpham.HasValue; } }
        public void Clear()
        {
            // Assigning null is what makes HasValue false and makes later Value reads throw.
            mOriginal.Alpham = null;
        }
    }

    /// <summary>
    /// Same adapter pattern as CIForce_Alpham, applied to the force's BetamForMomentAmplificationr
    /// property; writes go straight into the shared force object.
    /// </summary>
    class CIForce_BetamForMomentAmplificationr : WrapperSystem.INullableDouble
    {
        ASSteelDesignLibrary.IForce mOriginal;

        public CIForce_BetamForMomentAmplificationr(ASSteelDesignLibrary.IForce Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.BetamForMomentAmplificationr;
                if (val.HasValue) return mOriginal.BetamForMomentAmplificationr.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.BetamForMomentAmplificationr = value;
            }
        }
        public bool HasValue { get { return mOriginal.BetamForMomentAmplificationr.HasValue; } }
        public void Clear()
        {
            mOriginal.BetamForMomentAmplificationr = null;
        }
    }

    /// <summary>
    /// Same adapter pattern, applied to BetamForMomentAmplificationt; it is a separate class from
    /// the r variant because each adapter is fixed to one property.
    /// </summary>
    class CIForce_BetamForMomentAmplificationt : WrapperSystem.INullableDouble
    {
        ASSteelDesignLibrary.IForce mOriginal;

        public CIForce_BetamForMomentAmplificationt(ASSteelDesignLibrary.IForce Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.BetamForMomentAmplificationt;
                if (val.HasValue) return mOriginal.BetamForMomentAmplificationt.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.BetamForMomentAmplificationt = value;
            }
        }
        public bool HasValue { get { return mOriginal.BetamForMomentAmplificationt.HasValue; } }
        public void Clear()
        {
            mOriginal.BetamForMomentAmplificationt = null;
        }
    }

    /// <summary>
    /// Same adapter pattern over the force's DeltaCtr property: Value throws when it is null, and
    /// Clear sets it to null.
    /// </summary>
    class CIForce_DeltaCtr : WrapperSystem.INullableDouble
    {
        ASSteelDesignLibrary.IForce mOriginal;

        public CIForce_DeltaCtr(ASSteelDesignLibrary.IForce Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.DeltaCtr;
                if (val.HasValue) return mOriginal.DeltaCtr.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.DeltaCtr = value;
            }
        }
        public bool HasValue { get { return mOriginal.DeltaCtr.HasValue; } }
        public void Clear()
        {
            mOriginal.DeltaCtr = null;
        }
    }

    /// <summary>
    /// Same adapter pattern over the force's DeltaCtt property.
    /// </summary>
    class CIForce_DeltaCtt : WrapperSystem.INullableDouble
    {
        ASSteelDesignLibrary.IForce mOriginal;

        public CIForce_DeltaCtt(ASSteelDesignLibrary.IForce Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.DeltaCtt;
                if (val.HasValue) return mOriginal.DeltaCtt.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.DeltaCtt = value;
            }
        }
        public bool HasValue { get { return mOriginal.DeltaCtt.HasValue; } }
        public void Clear()
        {
            mOriginal.DeltaCtt = null;
        }
    }

    /// <summary>
    /// Same adapter pattern over the force's DeltaCwr property.
    /// </summary>
    class CIForce_DeltaCwr : WrapperSystem.INullableDouble
    {
        ASSteelDesignLibrary.IForce mOriginal;

        public CIForce_DeltaCwr(ASSteelDesignLibrary.IForce Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.DeltaCwr;
                if (val.HasValue) return mOriginal.DeltaCwr.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.DeltaCwr = value;
            }
        }
        public bool HasValue { get { return mOriginal.DeltaCwr.HasValue; } }
        public void Clear()
        {
            mOriginal.DeltaCwr = null;
        }
    }

    /// <summary>
    /// Same adapter pattern over the force's DeltaCwt property, the last of the force adapters in
    /// this group.
    /// </summary>
    class CIForce_DeltaCwt : WrapperSystem.INullableDouble
    {
        ASSteelDesignLibrary.IForce mOriginal;

        public CIForce_DeltaCwt(ASSteelDesignLibrary.IForce Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.DeltaCwt;
                if (val.HasValue) return mOriginal.DeltaCwt.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.DeltaCwt = value;
            }
        }
        public bool HasValue { get { return mOriginal.DeltaCwt.HasValue; } }
        public void Clear()
        {
            mOriginal.DeltaCwt = null;
        }
    }
    /// <summary>
    /// Same nullable-double adapter pattern as the force adapters, but wrapping
    /// AS4100_98.IMemberDesignCriteria and its ker property; changes affect the criteria object
    /// held by the member design.
    /// </summary>
    class CIMemberDesignCriteria_ker : WrapperSystem.INullableDouble
    {
        /// <summary>
        /// A reference to the caller's criteria object, not a copy, so a value set here is what the
        /// library sees when it next reads ker.
        /// </summary>
        AS4100_98.IMemberDesignCriteria mOriginal;

        public CIMemberDesignCriteria_ker(AS4100_98.IMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.ker;
                if (val.HasValue) return mOriginal.ker.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.ker = value;
            }
        }
        public bool HasValue { get { return mOriginal.ker.HasValue; } }
        public void Clear()
        {
            mOriginal.ker = null;
        }
    }

    /// <summary>
    /// Adapter for the criteria's ket property; reads throw when it is null, as with ker.
    /// </summary>
    class CIMemberDesignCriteria_ket : WrapperSystem.INullableDouble
    {
        AS4100_98.IMemberDesignCriteria mOriginal;

        public CIMemberDesignCriteria_ket(AS4100_98.IMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.ket;
                if (val.HasValue) return mOriginal.ket.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.ket = value;
            }
        }
        public bool HasValue { get { return mOriginal.ket.HasValue; } }
        public void Clear()
        {
            mOriginal.ket = null;
        }
    }

    /// <summary>
    /// Adapter for the criteria's KtAxialTension property.
    /// </summary>
    class CIMemberDesignCriteria_KtAxialTension : WrapperSystem.INullableDouble
    {
        AS4100_98.IMemberDesignCriteria mOriginal;

        public CIMemberDesignCriteria_KtAxialTension(AS4100_98.IMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.KtAxialTension;
                if (val.HasValue) return mOriginal.KtAxialTension.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.KtAxialTension = value;
            }
        }
        public bool HasValue { get { return mOriginal.KtAxialTension.HasValue; } }
        public void Clear()
        {
            mOriginal.KtAxialTension = null;
        }
    }

    /// <summary>
    /// Adapter for the criteria's ktBending property; the lower-case k is the library's own member
    /// name and must match it exactly.
    /// </summary>
    class CIMemberDesignCriteria_ktBending : WrapperSystem.INullableDouble
    {
        AS4100_98.IMemberDesignCriteria mOriginal;

        public CIMemberDesignCriteria_ktBending(AS4100_98.IMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.ktBending;
                if (val.HasValue) return mOriginal.ktBending.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.ktBending = value;
            }
        }
        public bool HasValue { get { return mOriginal.ktBending.HasValue; } }
        public void Clear()
        {
            mOriginal.ktBending = null;
        }
    }

    /// <summary>
    /// Adapter for the criteria's Lz property.
    /// </summary>
    class CIMemberDesignCriteria_Lz : WrapperSystem.INullableDouble
    {
        AS4100_98.IMemberDesignCriteria mOriginal;

        public CIMemberDesignCriteria_Lz(AS4100_98.IMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.Lz;
                if (val.HasValue) return mOriginal.Lz.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.Lz = value;
            }
        }
        public bool HasValue { get { return mOriginal.Lz.HasValue; } }
        public void Clear()
        {
            mOriginal.Lz = null;
        }
    }

    /// <summary>
    /// Adapter for the criteria's SpacingBetweenStiffeners property; an empty value reads as
    /// HasValue false, not zero.
    /// </summary>
    class CIMemberDesignCriteria_SpacingBetweenStiffeners : WrapperSystem.INullableDouble
    {
        AS4100_98.IMemberDesignCriteria mOriginal;

        public CIMemberDesignCriteria_SpacingBetweenStiffeners(AS4100_98.IMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.SpacingBetweenStiffeners;
                if (val.HasValue) return mOriginal.SpacingBetweenStiffeners.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.SpacingBetweenStiffeners = value;
            }
        }
        public bool HasValue { get { return mOriginal.SpacingBetweenStiffeners.HasValue; } }
        public void Clear()
        {
            mOriginal.SpacingBetweenStiffeners = null;
        }
    }

    /// <summary>
    /// Adapter for the criteria's UnbracedLengthBendingBot property.
    /// </summary>
    class CIMemberDesignCriteria_UnbracedLengthBendingBot : WrapperSystem.INullableDouble
    {
        AS4100_98.IMemberDesignCriteria mOriginal;

        public CIMemberDesignCriteria_UnbracedLengthBendingBot(AS4100_98.IMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.UnbracedLengthBendingBot;
                if (val.HasValue) return mOriginal.UnbracedLengthBendingBot.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.UnbracedLengthBendingBot = value;
            }
        }
        public bool HasValue { get { return mOriginal.UnbracedLengthBendingBot.HasValue; } }
        public void Clear()
        {
            mOriginal.UnbracedLengthBendingBot = null;
        }
    }

    /// <summary>
    /// Adapter for the criteria's UnbracedLengthBendingTop property, the counterpart of the Bot
    /// adapter above.
    /// </summary>
    class CIMemberDesignCriteria_UnbracedLengthBendingTop : WrapperSystem.INullableDouble
    {
        AS4100_98.IMemberDesignCriteria mOriginal;

        public CIMemberDesignCriteria_UnbracedLengthBendingTop(AS4100_98.IMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.UnbracedLengthBendingTop;
                if (val.HasValue) return mOriginal.UnbracedLengthBendingTop.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.UnbracedLengthBendingTop = value;
            }
        }
        public bool HasValue { get { return mOriginal.UnbracedLengthBendingTop.HasValue; } }
        public void Clear()
        {
            mOriginal.UnbracedLengthBendingTop = null;
        }
    }

    /// <summary>
    /// Adapter for the criteria's UnbracedLengthCompressionr property.
    /// </summary>
    class CIMemberDesignCriteria_UnbracedLengthCompressionr : WrapperSystem.INullableDouble
    {
        AS4100_98.IMemberDesignCriteria mOriginal;

        public CIMemberDesignCriteria_UnbracedLengthCompressionr(AS4100_98.IMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.UnbracedLengthCompressionr;
                if (val.HasValue) return mOriginal.UnbracedLengthCompressionr.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.UnbracedLengthCompressionr = value;
            }
        }
        public bool HasValue { get { return mOriginal.UnbracedLengthCompressionr.HasValue; } }
        public void Clear()
        {
            mOriginal.UnbracedLengthCompressionr = null;
        }
    }

    /// <summary>
    /// Adapter for the criteria's UnbracedLengthCompressiont property.
    /// </summary>
    class CIMemberDesignCriteria_UnbracedLengthCompressiont : WrapperSystem.INullableDouble
    {
        AS4100_98.IMemberDesignCriteria mOriginal;

        public CIMemberDesignCriteria_UnbracedLengthCompressiont(AS4100_98.IMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.UnbracedLengthCompressiont;
                if (val.HasValue) return mOriginal.UnbracedLengthCompressiont.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.UnbracedLengthCompressiont = value;
            }
        }
        public bool HasValue { get { return mOriginal.UnbracedLengthCompressiont.HasValue; } }
        public void Clear()
        {
            mOriginal.UnbracedLengthCompressiont = null;
        }
    }

    /// <summary>
    /// The tapered-member adapters repeat the criteria adapters above over
    /// AS4100_98.ITaperedMemberDesignCriteria. Even where the property names match, they are
    /// separate classes because the wrapped interface type is different. This one covers ker.
    /// </summary>
    class CITaperedMemberDesignCriteria_ker : WrapperSystem.INullableDouble
    {
        AS4100_98.ITaperedMemberDesignCriteria mOriginal;

        public CITaperedMemberDesignCriteria_ker(AS4100_98.ITaperedMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.ker;
                if (val.HasValue) return mOriginal.ker.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.ker = value;
            }
        }
        public bool HasValue { get { return mOriginal.ker.HasValue; } }
        public void Clear()
        {
            mOriginal.ker = null;
        }
    }

    /// <summary>
    /// Tapered criteria adapter for ket.
    /// </summary>
    class CITaperedMemberDesignCriteria_ket : WrapperSystem.INullableDouble
    {
        AS4100_98.ITaperedMemberDesignCriteria mOriginal;

        public CITaperedMemberDesignCriteria_ket(AS4100_98.ITaperedMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.ket;
                if (val.HasValue) return mOriginal.ket.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.ket = value;
            }
        }
        public bool HasValue { get { return mOriginal.ket.HasValue; } }
        public void Clear()
        {
            mOriginal.ket = null;
        }
    }

    /// <summary>
    /// Tapered criteria adapter for KtAxialTension.
    /// </summary>
    class CITaperedMemberDesignCriteria_KtAxialTension : WrapperSystem.INullableDouble
    {
        AS4100_98.ITaperedMemberDesignCriteria mOriginal;

        public CITaperedMemberDesignCriteria_KtAxialTension(AS4100_98.ITaperedMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.KtAxialTension;
                if (val.HasValue) return mOriginal.KtAxialTension.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.KtAxialTension = value;
            }
        }
        public bool HasValue { get { return mOriginal.KtAxialTension.HasValue; } }
        public void Clear()
        {
            mOriginal.KtAxialTension = null;
        }
    }

    /// <summary>
    /// Tapered criteria adapter for ktBending.
    /// </summary>
    class CITaperedMemberDesignCriteria_ktBending : WrapperSystem.INullableDouble
    {
        AS4100_98.ITaperedMemberDesignCriteria mOriginal;

        public CITaperedMemberDesignCriteria_ktBending(AS4100_98.ITaperedMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.ktBending;
                if (val.HasValue) return mOriginal.ktBending.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.ktBending = value;
            }
        }
        public bool HasValue { get { return mOriginal.ktBending.HasValue; } }
        public void Clear()
        {
            mOriginal.ktBending = null;
        }
    }

    /// <summary>
    /// Tapered criteria adapter for Lz.
    /// </summary>
    class CITaperedMemberDesignCriteria_Lz : WrapperSystem.INullableDouble
    {
        AS4100_98.ITaperedMemberDesignCriteria mOriginal;

        public CITaperedMemberDesignCriteria_Lz(AS4100_98.ITaperedMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.Lz;
                if (val.HasValue) return mOriginal.Lz.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.Lz = value;
            }
        }
        public bool HasValue { get { return mOriginal.Lz.HasValue; } }
        public void Clear()
        {
            mOriginal.Lz = null;
        }
    }

    /// <summary>
    /// Tapered criteria adapter for SpacingBetweenStiffeners.
    /// </summary>
    class CITaperedMemberDesignCriteria_SpacingBetweenStiffeners : WrapperSystem.INullableDouble
    {
        AS4100_98.ITaperedMemberDesignCriteria mOriginal;

        public CITaperedMemberDesignCriteria_SpacingBetweenStiffeners(AS4100_98.ITaperedMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.SpacingBetweenStiffeners;
                if (val.HasValue) return mOriginal.SpacingBetweenStiffeners.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.SpacingBetweenStiffeners = value;
            }
        }
        public bool HasValue { get { return mOriginal.SpacingBetweenStiffeners.HasValue; } }
        public void Clear()
        {
            mOriginal.SpacingBetweenStiffeners = null;
        }
    }

    /// <summary>
    /// Tapered criteria adapter for UnbracedLengthBendingBot.
    /// </summary>
    class CITaperedMemberDesignCriteria_UnbracedLengthBendingBot : WrapperSystem.INullableDouble
    {
        AS4100_98.ITaperedMemberDesignCriteria mOriginal;

        public CITaperedMemberDesignCriteria_UnbracedLengthBendingBot(AS4100_98.ITaperedMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.UnbracedLengthBendingBot;
                if (val.HasValue) return mOriginal.UnbracedLengthBendingBot.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.UnbracedLengthBendingBot = value;
            }
        }
        public bool HasValue { get { return mOriginal.UnbracedLengthBendingBot.HasValue; } }
        public void Clear()
        {
            mOriginal.UnbracedLengthBendingBot = null;
        }
    }

    /// <summary>
    /// Tapered criteria adapter for UnbracedLengthBendingTop.
    /// </summary>
    class CITaperedMemberDesignCriteria_UnbracedLengthBendingTop : WrapperSystem.INullableDouble
    {
        AS4100_98.ITaperedMemberDesignCriteria mOriginal;

        public CITaperedMemberDesignCriteria_UnbracedLengthBendingTop(AS4100_98.ITaperedMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.UnbracedLengthBendingTop;
                if (val.HasValue) return mOriginal.UnbracedLengthBendingTop.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.UnbracedLengthBendingTop = value;
            }
        }
        public bool HasValue { get { return mOriginal.UnbracedLengthBendingTop.HasValue; } }
        public void Clear()
        {
            mOriginal.UnbracedLengthBendingTop = null;
        }
    }

    /// <summary>
    /// Tapered criteria adapter for UnbracedLengthCompressionr.
    /// </summary>
    class CITaperedMemberDesignCriteria_UnbracedLengthCompressionr : WrapperSystem.INullableDouble
    {
        AS4100_98.ITaperedMemberDesignCriteria mOriginal;

        public CITaperedMemberDesignCriteria_UnbracedLengthCompressionr(AS4100_98.ITaperedMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.UnbracedLengthCompressionr;
                if (val.HasValue) return mOriginal.UnbracedLengthCompressionr.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.UnbracedLengthCompressionr = value;
            }
        }
        public bool HasValue { get { return mOriginal.UnbracedLengthCompressionr.HasValue; } }
        public void Clear()
        {
            mOriginal.UnbracedLengthCompressionr = null;
        }
    }

    /// <summary>
    /// Tapered criteria adapter for UnbracedLengthCompressiont.
    /// </summary>
    class CITaperedMemberDesignCriteria_UnbracedLengthCompressiont : WrapperSystem.INullableDouble
    {
        AS4100_98.ITaperedMemberDesignCriteria mOriginal;

        public CITaperedMemberDesignCriteria_UnbracedLengthCompressiont(AS4100_98.ITaperedMemberDesignCriteria Original)
        {
            mOriginal = Original;
        }
        public double Value
        {
            get
            {
                double? val = mOriginal.UnbracedLengthCompressiont;
                if (val.HasValue) return mOriginal.UnbracedLengthCompressiont.Value;
                throw new Exception("Doesn't have value");
            }
            set
            {
                mOriginal.UnbracedLengthCompressiont = value;
            }
        }
        public bool HasValue { get { return mOriginal.UnbracedLengthCompressiont.HasValue; } }
        public void Clear()
        {
            mOriginal.UnbracedLengthCompressiont = null;
        }
    }

    /// <summary>
    /// Presents an array of library slenderness classifications as the wrapper-side
    /// ESlendernessClassification_Array, converting each element as it is read or written. It is
    /// hidden from COM, and the underlying library array can be reached again through GetInterface.
    /// </summary>
    [ComVisible(false)]
    public class CESlendernessClassification_Array : ESlendernessClassification_Array
    {
        /// <summary>
        /// Either a new array or the caller's own array, depending on the constructor, and never
        /// replaced afterwards, so Length is fixed for the wrapper's lifetime.
        /// </summary>
        private AS4100_98.ESlendernessClassification[] mArray;

        public CESlendernessClassification_Array(int Length)
        {
            // Every element starts as the enum's default, the member with underlying value 0; a
            // negative Length throws when the array is allocated.
            mArray = new AS4100_98.ESlendernessClassification[Length];
        }
        public CESlendernessClassification_Array(AS4100_98.ESlendernessClassification[] Array)
        {
            // The caller's array is stored as is, so writes through the indexer change it, and
            // changes the caller makes show up here.
            mArray = Array;
        }

        public ESlendernessClassification this[int Index]
        {
            get
            {
                // The enum conversion goes by underlying integer value, so it relies on the
                // wrapper and library enums using the same numbers for matching members. An index
                // outside 0 to Length - 1 throws IndexOutOfRangeException.
                return (ESlendernessClassification)mArray[Index];
            }
            set
            {
                // The same numeric conversion in the other direction; an unmatched value is stored
                // as a raw number rather than rejected.
                mArray[Index] = (AS4100_98.ESlendernessClassification)value;
            }
        }
        public int Length { get { return mArray.Length; } }
        /// <summary>
        /// Returns the same array instance held by the wrapper, not a copy, so it reflects and
        /// carries every indexer write.
        /// </summary>
        public AS4100_98.ESlendernessClassification[] GetInterface()
        {
            return mArray;
        }
    }
    /// <summary>
    /// Wraps the library's AS 4100-98 code object. Its factory methods unwrap wrapper arguments,
    /// call the library, and wrap each non-null result. It is marked ComVisible(false), so COM
    /// clients reach it only through the IAS4100_98Code interface returned by
    /// ASSteelDesign.Get4100_98Code.
    /// </summary>
    [ComVisible(false)]
    public class CIAS4100_98Code : ITypeCast, IAS4100_98Code
    {
        /// <summary>
        /// The only state of this class; every member reads or delegates to it, and it is never
        /// replaced after construction.
        /// </summary>
        private AS4100_98.IAS4100_98Code mIAS4100_98Code;

        public CIAS4100_98Code(AS4100_98.IAS4100_98Code IAS4100_98Code)
        {
            mIAS4100_98Code = IAS4100_98Code;
        }
        /// <summary>
        /// Passes straight through to the library object, with no local copy, so a change made here
        /// is seen by every other wrapper over the same code object.
        /// </summary>
        public bool IncludePrefixOnReferences
        {
            get { return mIAS4100_98Code.IncludePrefixOnReferences; }
            set { mIAS4100_98Code.IncludePrefixOnReferences = value; }
        }
        /// <summary>
        /// Hidden from COM because it returns a library type; other wrapper code uses it to reach
        /// the wrapped object.
        /// </summary>
        [ComVisible(false)]
        public AS4100_98.IAS4100_98Code GetInterface()
        {
            return mIAS4100_98Code;
        }

        // IAS4100_98Code members
        IMaterial IAS4100_98Code.CreateMaterial(String Name)
        {
            // The interface members are implemented explicitly, so they can be called only through
            // an IAS4100_98Code reference, not on a CIAS4100_98Code variable. The material name is
            // passed through unchanged.
            ASSteelDesignLibrary.IMaterial original = mIAS4100_98Code.CreateMaterial(Name);
            // A null result is returned as null instead of a wrapper around null, in the same way
            // as the entry-point class.
            if (original == null) return null;
            return new CIMaterial(original);
        }
        IForces IAS4100_98Code.CreateForces()
        {
            // Returns a new forces wrapper; the force adapters earlier in this file operate on the
            // individual forces such an object holds.
            ASSteelDesignLibrary.IForces original = mIAS4100_98Code.CreateForces();
            if (original == null) return null;
            return new CIForces(original);
        }

        IMemberDesign IAS4100_98Code.CreateMember(WrapperSteelSections.ISection Section, IMaterial Material, double Length)
        {
            // Each wrapper argument is unwrapped with GetInterface before the call, so a null
            // Section or Material throws NullReferenceException here, before the library is
            // reached. Length is passed through unchecked.
            AS4100_98.IMemberDesign original = mIAS4100_98Code.CreateMember(
                Section.GetInterface(),
                Material.GetInterface(),
                Length);
            if (original == null) return null;
            // Each call creates a new member object in the library and a new wrapper around it.
            return new CIMemberDesign(original);
        }
        ITaperedMemberDesign IAS4100_98Code.CreateTaperedMember(WrapperSteelSections.ISectionBuiltUpI Section, IMaterial Material, double Length)
        {
            AS4100_98.ITaperedMemberDesign original = mIAS4100_98Code.CreateTaperedMember(
                Section.GetInterface(),
                Material.GetInterface(),
                Length);
            if (original == null) return null;
            return new CITaperedMemberDesign(original);
        }
        ITaperedMemberDesign IAS4100_98Code.CreateHaunchedMember(WrapperSteelSections.ISectionBuiltUpHaunchedI Section, IMaterial Material, double Length)
        {
            // A haunched built-up section also produces an ITaperedMemberDesign, so both tapered
            // and haunched members share the CITaperedMemberDesign wrapper and the tapered
            // criteria adapters.
            AS4100_98.ITaperedMemberDesign original = mIAS4100_98Code.CreateHaunchedMember(
                Section.GetInterface(),
                Material.GetInterface(),
                Length);
            if (original == null) return null;
            return new CITaperedMemberDesign(original);
        }
        double IAS4100_98Code.CalculateNom(double E, double I, double ke, double Length)
        {
            // Plain doubles need no conversion, so the library result is returned unchanged, along
            // with any exception the library raises.
            return mIAS4100_98Code.CalculateNom(E, I, ke, Length);
        }
        double IAS4100_98Code.CalculateCm(double Betam)
        {
            // Also a direct pass-through; Betam goes to the library as given, with no range check
            // here.
            return mIAS4100_98Code.CalculateCm(Betam);
        }

        #region ITypeCast Members
        /// <summary>
        /// The ITypeCast way to reach the same library object that GetInterface returns, typed as
        /// object so that generic wrapper code can unwrap without knowing this class.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIAS4100_98Code;
        }
        #endregion
    }
}
