// Stand-in for the tuProlog engine, which no registry serves: only the members that
// tuProlog.Prova calls. Each goal is proved by SWI-Prolog (swipl) in a child process,
// from the theory that the engine was given.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace alice.tuprolog
{
    public class Theory
    {
        private readonly string text;

        public Theory(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// One solution of a goal, written as its variable bindings; a failed one when there are no more.
    /// </summary>
    public class SolveInfo
    {
        private readonly string bindings;

        internal SolveInfo(string bindings)
        {
            this.bindings = bindings;
        }

        public bool isSuccess()
        {
            return bindings != null;
        }

        public override string ToString()
        {
            return bindings;
        }
    }

    public class Prolog
    {
        private const string PRINT_SOLUTIONS = "read_term(G,[variable_names(Vs)]),forall(G,("
            + "findall(S,(member(N=V,Vs),format(atom(S),'~w = ~q',[N,V])),L),"
            + "atomic_list_concat(L,', ',A),writeln(A)))";
        private Theory theory;
        private Queue<string> solutions = new Queue<string>();

        public void setTheory(Theory theory)
        {
            this.theory = theory;
        }

        /// <summary>
        /// Proves the goal, a Prolog term ending with a full stop, and returns its first solution.
        /// </summary>
        public SolveInfo solve(string goal)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, theory.ToString());
            ProcessStartInfo start = new ProcessStartInfo("swipl",
                "-q -g \"" + PRINT_SOLUTIONS + "\" -t halt " + file);
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            using (Process swipl = Process.Start(start))
            {
                swipl.StandardInput.WriteLine(goal);
                swipl.StandardInput.Close();
                solutions.Clear();
                for (string line; (line = swipl.StandardOutput.ReadLine()) != null; )
                    solutions.Enqueue(line);
                swipl.WaitForExit();
            }
            File.Delete(file);
            return solveNext();
        }

        public SolveInfo solveNext()
        {
            return new SolveInfo(solutions.Count > 0 ? solutions.Dequeue() : null);
        }
    }
}
