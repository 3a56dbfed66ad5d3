using tuProlog;

namespace Prova
{
    class Program
    {
        static void Main(string[] args)
        {
            tuProlog.Prova pr = new tuProlog.Prova();
            // Runs synchronously; the process exits as soon as this call returns.
            pr.prova();
        }
    }
}
