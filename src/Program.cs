/*
 * Runs one update check, prints the message of any exception it throws instead of crashing, then
 * waits for Enter before exiting.
 */
using System;

namespace update_test
{
    internal class Program
    {
        static void Main()
        {
            try
            {
                AutoUpdate.Update();
            }
            catch (Exception e)
            {
                Console.WriteLine("Update failed: " + e.Message);
            }
            Console.ReadLine();
        }
    }
}
