/*
 * Declares an internal class whose single method, exampleProblem, has an empty body and does
 * nothing.
 */
namespace Bentley.Structural.Nbr6118_07
{

    internal class ExampleUsage
    {
        public void exampleProblem()
        {
        }
    }
}
