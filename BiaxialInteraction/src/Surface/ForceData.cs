using MathExtensions.XYZ;

namespace BiaxialInteraction.Surface
{
    /// <summary>
    /// Defines a force.
    /// </summary>
    public class ForceData : ForceBase
    {
        readonly string m_description;
        private readonly xyz m_force;

        #region Constructors

        /// <summary>
        /// Creates a <see cref="ForceData"/> object
        /// </summary>
        /// <param name="description">A short descripion about the force.</param>
        /// <param name="force">Force data.</param>
        public ForceData(string description, xyz force)
            :   base (force)
        {
            // Stored as given, null included. The overload taking p, mxx, myy reaches here through
            // xyz(mxx, myy, p), so p lands in z and reads back as P.
            m_description = description;
            m_force = force;
        }

        /// <summary>
        /// Creates a <see cref="ForceData"/> object
        /// </summary>
        /// <param name="description">A short description of the force.</param>
        /// <param name="p">The axial force component.</param>
        /// <param name="mxx">The moment component in the X direction.</param>
        /// <param name="myy">The moment component in the Y direction.</param>
        public ForceData(string description, double p, double mxx, double myy)
            :   this(description, new xyz(mxx, myy, p)) { }
        #endregion

        #region Force Data Properties

        /// <summary>
        /// Description of the load combination.
        /// </summary>
        public string Description
        {
            get { return m_description; }
        }

        #endregion
    }
}
