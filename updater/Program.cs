/*
 * Copies the file named by the first argument over the second path, deletes the source, retries on
 * failure, then prints a completion line.
 */
using System;
using System.IO;
using System.Threading;

namespace updater
{
    class Program
    {
        static void Main(string[] args)
        {
            // There are up to 51 attempts: failures on attempts 0 to 49 are caught and retried
            // after 100 ms, and a failure on attempt 50 propagates.
            for (int i = 0; ; i++)
            {
                try
                {
                    File.Copy(args[0], args[1], true);
                    // If this delete throws after a successful copy, the next attempt copies
                    // again, and the overwrite flag lets that succeed.
                    File.Delete(args[0]);
                    break;
                }
                catch (Exception) when (i < 50)
                {
                    Thread.Sleep(100);
                }
            }
            Console.WriteLine(args[1] + " updated");
        }
    }
}
