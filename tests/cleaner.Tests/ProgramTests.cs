/*
 * Runs the cleaner program's entry point in a fresh temporary working directory seeded with GU_DX9
 * and GU_DX10 resource folders, then checks which folders remain, both with a resource name while
 * stub gu processes run and with no arguments.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace cleaner.Tests
{
    public class ProgramTests
    {
        static void Run(params string[] args)
        {
            // The working directory is process-wide, so the tests' relative-path asserts check
            // this temp tree.
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            foreach (var d in new[] { "GU_DX9/Resources/a", "GU_DX10/Resources/a", "GU_DX9/Resources/b" })
                Directory.CreateDirectory(d);
            Assembly.Load("cleaner").EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void DeletesTheNamedResourceOnceGuHasExited()
        {
            var stub = AppContext.BaseDirectory + "../../../../../stubs/gu";
            Process.Start(stub, "3");
            Process.Start(stub, "14");
            var run = Task.Run(() => Run("a"));
            // After this wait the test expects deletion to still be pending, so
            // GU_DX10/Resources/a must remain.
            Thread.Sleep(16000);
            Assert.True(Directory.Exists("GU_DX10/Resources/a"));
            run.Wait();
            Assert.False(Directory.Exists("GU_DX9/Resources/a") || Directory.Exists("GU_DX10/Resources/a"));
            Assert.True(Directory.Exists("GU_DX9/Resources/b"));
        }

        [Fact]
        public void WithNoNameReturnsAtOnceAndDeletesNothing()
        {
            var watch = Stopwatch.StartNew();
            Run();
            Assert.True(watch.Elapsed.TotalSeconds < 5);
            Assert.True(Directory.Exists("GU_DX9/Resources/a"));
        }
    }
}
