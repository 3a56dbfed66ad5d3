/*
 * Runs Prova with the console captured and checks its four solutions in order; the finally block
 * restores the console even if prova throws.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class ProvaTests
    {
        [Fact]
        public void ProvaPrintsEverySplitOfTheList()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                new tuProlog.Prova().prova();
            }
            finally
            {
                Console.SetOut(console);
            }
            // Newlines become "|", so the check ignores the platform's line ending.
            Assert.Equal("X = [], Y = [1,2,3]|X = [1], Y = [2,3]|X = [1,2], Y = [3]|X = [1,2,3], Y = []|",
                output.ToString().Replace(Environment.NewLine, "|"));
        }
    }
}
