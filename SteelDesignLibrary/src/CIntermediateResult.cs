/*
 * A computed value together with the references recorded while computing it. CCapacity adds a
 * demand and a ratio of demand to capacity; CInteractionCapacity keeps the same data but inverts
 * the ratio.
 */
using System;

using SteelDesignLibrary.References;


namespace SteelDesignLibrary
{

    internal class CIntermediateResult : IIntermediateResult
    {

        private readonly double mValue;
        private readonly IReferences mReferences;


        public CIntermediateResult(double Value, IReferences References)
        {

            mValue = Value;
            mReferences = References;
        }


        public double Value
        {

            get { return mValue; }
        }


        public IReferences References
        {

            get { return mReferences; }
        }
    }
    internal class CCapacity : CIntermediateResult, ICapacity
{
    
    private double mDemand;

    public CCapacity(double Value, IReferences References, double Demand): base(Value, References)
    {
        
        mDemand= Demand;
    }
    

    public double Demand
    {
        get {return mDemand;}
    }

    public virtual double Ratio
    {

        get
        {
                        
            // Demand -30 on capacity 60 gives 0.5; a zero capacity gives infinity, or NaN when
            // demand is also zero.
            return Math.Abs(mDemand)/ Value;

        }
    }
}


internal class CInteractionCapacity : CCapacity
{
    
    /// <summary>
    /// The limit is stored as the demand.
    /// </summary>
    public CInteractionCapacity(double Value, IReferences References, double Limit): base(Value, References, Limit)
    {
        
    }
    

    public override double Ratio
    {

        get
        {
                        
            // Value 0.9 with limit 1 gives 0.9.
            return Value/ Math.Abs(Demand);

        }
    }
}
}
