/*
 * Runs three tasks that print a greeting, built three ways, while Main waits for a key so the
 * process stays alive.
 */
using System;
using System.Threading.Tasks;

namespace TPL_part_1_creating_simple_tasks
{
    class Program
    {
        static void Main(string[] args)
        {
            var helloTask = new Task(HelloConsole);

            var helloTask2 = new Task(() => HelloConsole());
            var helloTask3 = new Task(() =>
                {
                    HelloConsole();
                });
            // Each task stays idle until Start queues it, so its greeting may print before or
            // after Main's message.
            helloTask.Start();
            helloTask2.Start();
            helloTask3.Start();

            Console.WriteLine("Main method complete. Press any key to finish.");
            Console.ReadKey();
        }

        private static void HelloConsole()
        {
            Console.WriteLine("Hello Task");
        }
    }
}
