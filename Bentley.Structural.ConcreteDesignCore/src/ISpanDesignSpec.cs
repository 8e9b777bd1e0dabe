namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Section design specs of one span.
    /// </summary>
    public interface ISpanDesignSpec<SectDesSpec>       // CrossSectionDesignSpec
    {
        // Count of spans is required to have one-to-one map between supplied CrossSectionDesignSpecs
        SectDesSpec SectionDesignSpec(int sectionIndex);
        /// <summary>
        /// Number of specs; indexes run from 0 to this count minus one.
        /// </summary>
        int SpecCount { get; }
    }
}
