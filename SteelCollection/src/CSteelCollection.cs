/*
 * COM-exposed root object with an AutoDual class interface and a fixed Guid and ProgId; it creates
 * one materials container and one sections container at construction and exposes both read-only.
 */
using System; using System.Runtime.InteropServices; namespace SteelCollection { 
  [ClassInterface(ClassInterfaceType.AutoDual), Guid("EB740061-AE19-477C-B1AB-5D3ED2A6DF3A"), ProgId("Bentley.SteelCollection.SteelCollection.1")] 
  public class CSteelCollection : ISteelCollection { 
    private CSteelMaterials mMaterials = new CSteelMaterials();
    private CSteelSections mSections = new CSteelSections();
    public CSteelCollection() { }
    public ISteelMaterials Materials { get { return mMaterials; } }
    public ISteelSections Sections { get { return mSections; } }
  }
}
