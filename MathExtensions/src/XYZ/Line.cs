namespace MathExtensions.XYZ
{
    /// <summary>
    /// Segmento definido por un punto inicial y un punto final.
    /// </summary>    
    public struct Line
    {
        public xyz StartPoint;
        public xyz EndPoint;

        public Line(xyz StartP, xyz EndP)
        {
            StartPoint = StartP;
            EndPoint = EndP;
        }
    }
}
