/*
 * Makes a host that writes to the console and starts it. Each line read from standard input then
 * goes to the host until input ends.
 */
using System;

namespace MustDash
{
    static class Program
    {
        static void Main()
        {
            var host = new Host(Console.Out);
            host.Start();
            Console.WriteLine("Must Dash: type commands, one a line (wait, click, set, key, swipe, touch, tilt, drag, hit, fall, show, find).");
            string line;
            while ((line = Console.ReadLine()) != null)
                host.Execute(line);
        }
    }
}
