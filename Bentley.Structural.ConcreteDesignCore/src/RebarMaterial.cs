/*
 * Holds a rebar material's two values, Fy and Es, which are set once at construction, and treats
 * two materials as equivalent when both values match within a tolerance.
 */
namespace Bentley.Structural.ConcreteDesignCore {

  public abstract class RebarMaterial<SSCType> : Material<SSCType>, IRebarMaterial<SSCType> {
    private double m_fy;
    private double m_Es;

    protected RebarMaterial() { }

    protected RebarMaterial(double fy, double Es) {
      this.m_fy = fy;
      this.m_Es = Es;
    }

    public double Fy {
      get { return m_fy; }
    }

    public double Es {
      get { return m_Es; }
    }

    public bool IsEquivalent(IRebarMaterial<SSCType> other) {
      if (ReferenceEquals(this, other)) {
        return true;
      }
      // Any other instance with close enough values counts, whatever its class.
      return m_fy.ToleranceEquals(other.Fy, 0.0001, 0.0) && m_Es.ToleranceEquals(other.Es, 0.0001, 0.0);
    }

  }
}
