using System;

namespace update_test
{
    internal class Program
    {
        static void Main()
        {
            AutoUpdate.Update();
            // Waits for Enter so the console output stays visible.
            Console.ReadLine();
        }
    }
}
