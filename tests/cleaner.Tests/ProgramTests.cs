using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

namespace cleaner.Tests
{
    public class ProgramTests
    {
        static void Run(params string[] args)
        {
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            foreach (var d in new[] { "GU_DX9/Resources/a", "GU_DX10/Resources/a", "GU_DX9/Resources/b" })
                Directory.CreateDirectory(d);
            Assembly.Load("cleaner").EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void DeletesTheNamedResourceOnceGuHasExited()
        {
            var gu = Process.Start(AppContext.BaseDirectory + "../../../../../stubs/gu", "2");
            Run("a");
            Assert.True(gu.HasExited);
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
