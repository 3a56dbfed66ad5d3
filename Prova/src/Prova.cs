using System;
using alice.tuprolog;

namespace tuProlog
{
    /// <summary>
    /// Proves append/3 in every way that splits [1,2,3] into two lists.
    /// </summary>
    public class Prova
    {
        public void prova()
        {
            Prolog engine = new Prolog();
            engine.setTheory(new Theory("append([], L, L).\n"
                + "append([H|T], L, [H|R]) :- append(T, L, R).\n"));
            for (SolveInfo info = engine.solve("append(X, Y, [1,2,3])."); info.isSuccess(); info = engine.solveNext())
                Console.WriteLine(info);
        }
    }
}
