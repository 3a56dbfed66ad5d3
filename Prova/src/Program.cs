/*
 * Program entry point that runs prova on a new tuProlog.Prova and ignores its arguments.
 */
using tuProlog;

namespace Prova
{
    class Program
    {
        static void Main(string[] args)
        {
            // Fully qualified because the bare name Prova resolves to the enclosing namespace
            // here.
            new tuProlog.Prova().prova();
        }
    }
}
