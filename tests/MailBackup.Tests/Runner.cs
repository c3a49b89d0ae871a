using System;
using System.Threading;
using Xunit.Runners;

namespace MailBackup.Tests
{
    /// <summary>
    /// Runs this assembly's xunit tests in-process, so that Application.ExecutablePath is this exe beside MailBackup.exe.
    /// Prints one line per test and a closing "N passed, N failed" line; exits 1 on any failure.
    /// </summary>
    internal static class Runner
    {
        [STAThread]
        private static int Main(string[] args)
        {
            int passed = 0, failed = 0;
            ManualResetEvent done = new ManualResetEvent(false);
            using (AssemblyRunner runner = AssemblyRunner.WithoutAppDomain(typeof(Runner).Assembly.Location))
            {
                runner.OnTestPassed = info => { Interlocked.Increment(ref passed); Console.WriteLine("PASS " + info.TestDisplayName); };
                runner.OnTestFailed = info => { Interlocked.Increment(ref failed); Console.WriteLine("FAIL " + info.TestDisplayName + ": " + info.ExceptionMessage + Environment.NewLine + info.ExceptionStackTrace); };
                runner.OnExecutionComplete = info => done.Set();
                // An argument, when given, is passed as the type name to run. Tests run one at a
                // time because they share static Constants and one SQLite database.
                runner.Start(args.Length > 0 ? args[0] : null, parallel: false);
                done.WaitOne();
                // AssemblyRunner cannot be disposed until it is Idle, and it may still be
                // finishing after OnExecutionComplete.
                while (runner.Status != AssemblyRunnerStatus.Idle)
                    Thread.Sleep(100);
            }
            Console.WriteLine(passed + " passed, " + failed + " failed");
            // Ends the process even where a test left a worker thread of the program running.
            Environment.Exit(failed == 0 && passed > 0 ? 0 : 1);
            // Never reached, since Environment.Exit does not return; it only satisfies the int
            // return type.
            return 1;
        }
    }
}
