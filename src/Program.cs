/*
 * Prints each command-line argument, then asks whether to update and, on Y, downloads a new
 * executable to temp_ConsoleApp1 in the working directory. The source is the UPDATE_URL
 * environment variable when set, otherwise a built-in address. After the download,
 * download_Completed launches updater.exe and ends this process.
 */
using System;
using System.Net;
using System.Diagnostics;

namespace ConsoleApp1
{
    class Program
    {
        static void Main(string[] args)
        {
            foreach (string s in args)
            {
                Console.WriteLine(s);
            }

            Console.WriteLine("Press y/Y to update, or any key to quit:");
            ConsoleKeyInfo keyInfo = Console.ReadKey();
            // Any other key skips the update and lets Main return.
            if (keyInfo.Key == ConsoleKey.Y)
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers.Add("a", "a");
                    try
                    {
                        client.DownloadFile(new Uri(Environment.GetEnvironmentVariable("UPDATE_URL") ?? "https://github.com/renmelix/1CtoVicon/raw/main/ConsoleApp1.exe"), "temp_ConsoleApp1");
                        // Runs inside the same try, so a failure to launch the updater is also
                        // caught below.
                        download_Completed();
                    }
                    catch (Exception ex)
                    {
                        // Any download or launch error is printed, then Enter ends the program
                        // without updating.
                        Console.WriteLine(ex.ToString());
                        Console.ReadLine();
                        return;
                    }
                }
                Console.WriteLine("\nupdate! Press any key to quit");
                Console.ReadLine();
            }
        }

        private static void download_Completed()
        {
            try
            {
                // updater.exe gets the downloaded file and the target executable name as its two
                // arguments.
                Process.Start("updater.exe", "temp_ConsoleApp1 ConsoleApp1.exe"); //start the update process

                Process.GetCurrentProcess().Kill();  //close the current application
            }
            catch (Exception) { throw; }
        }
    }
}
