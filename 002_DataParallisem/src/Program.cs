using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DataParallisem
{
    class Program
    {
        /// <summary>
        /// Only the even-number count runs at start.
        /// </summary>
        static void Main(string[] args)
        {
            //Use Linq make query
            ShowEvenNumbersByPLINQ();
        }
        /// <summary>
        /// Data operation method
        /// Foreach loop 
        /// </summary>
        public static void DataOperationWithForeachLoop()
        {
            List<int> values = Enumerable.Range(0, 1000).ToList();

            foreach (var number in values)
            {
                Console.WriteLine("Square root of {0} is {1}", number, number * number);
            }

        }
        /// <summary>
        /// Data parallelism method
        /// Foreach loop but parallel
        /// </summary>
        public static void DataOperationWithDataParallelism()
        {
            List<int> values = Enumerable.Range(0, 1000).ToList();

            // Items run on several threads, so the lines print in no fixed order, unlike the
            // foreach version.
            Parallel.ForEach(values, (value) => CalculateMyOperation(value));

        }

        /// <summary>
        /// Calculate Some Opertion
        /// </summary>
        public static void CalculateMyOperation(int value)
        {
            Console.WriteLine("Square root of {0} is {1}", value, value * value);
        }

        /// <summary>
        /// Data parallelism and Parallel LINQ to array
        /// </summary>
        public static void DataOperationByPLINQ()
        {
            // Sum runs on int and is only widened to long afterwards. For 1..10000 it is
            // 50,005,000, which fits, but a range whose total passes int.MaxValue would overflow
            // before the widening.
            long total = Enumerable.Range(1, 10000).AsParallel().Sum();
            Console.WriteLine("Total: {0}", total);
        }

        /// <summary>
        /// Parallel LINQ
        /// </summary>
        public static void ShowEvenNumbersByPLINQ()
        {
            IEnumerable<int> values = Enumerable.Range(1, 10000);
            var MyQuery = values.AsParallel().Where(number => number % 2 == 0);
            // The query runs only when Count is called, giving 5000 even numbers for 1..10000.
            Console.WriteLine("Even Counts :{0} :", MyQuery.Count());
        }

    }
}
