/*
 * Runs three static Program methods with console output captured into a string and checks the
 * printed text: exact order for the loop, same lines in any order for the parallel run, and one
 * exact line for the sum.
 */
using System;
using System.IO;
using System.Linq;
using DataParallisem;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Calls the data methods with the console captured; one class, so they never run side by side.
    /// </summary>
    public class MethodTests
    {
        /// <summary>
        /// Expected lines for n from 0 to 999; for example, n = 12 gives "Square root of 12 is
        /// 144".
        /// </summary>
        private static readonly string[] Squares =
            Enumerable.Range(0, 1000).Select(n => $"Square root of {n} is {n * n}").ToArray();

        private static string Capture(Action job)
        {
            var writer = new StringWriter();
            var previous = Console.Out;
            Console.SetOut(writer);
            try
            {
                job();
            }
            finally
            {
                // Restored in finally, so a job that throws still leaves later code writing to the
                // real console.
                Console.SetOut(previous);
            }
            return writer.ToString();
        }

        private static string[] Lines(Action job)
        {
            // RemoveEmptyEntries drops the empty piece after the final newline.
            return Capture(job).Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void ForeachLoopPrintsEverySquareInOrder()
        {
            Assert.Equal(Squares, Lines(Program.DataOperationWithForeachLoop));
        }

        [Fact]
        public void ParallelLoopPrintsEverySquareOnce()
        {
            // Sorting both sides ignores thread order but still fails on a missing or repeated
            // line.
            Assert.Equal(Squares.Order(), Lines(Program.DataOperationWithDataParallelism).Order());
        }

        [Fact]
        public void ParallelSumPrintsTheTotal()
        {
            Assert.Equal("Total: 50005000" + Environment.NewLine, Capture(Program.DataOperationByPLINQ));
        }
    }
}
