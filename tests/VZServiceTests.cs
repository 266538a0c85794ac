/*
 * Drives the service through its start and stop calls and checks the error reports that appear in
 * the working folder afterwards. Each test first deletes earlier reports, then counts or reads the
 * files of one kind. The last two tests check the error manager directly: the order of the text
 * inside one report, and where a null exception is written.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace VitalZenService.Tests
{
    /// <summary>
    /// Runs the service as its host does and reads the error reports it leaves in the working folder.
    /// </summary>
    public class VZServiceTests
    {
        /// <summary>
        /// Public wrappers let the tests call the service's start and stop methods the way a host
        /// would.
        /// </summary>
        private class HostedService : VZService
        {
            public void HostStart(string[] args) { OnStart(args); }
            public void HostStop() { OnStop(); }
        }

        private static string[] Reports(string kind)
        {
            // A file counts only if its name starts with the fixed prefix, the kind and a dot, so
            // "iError" never matches "mainIError" files.
            return Directory.GetFiles(".").Where(f => Path.GetFileName(f).StartsWith("C:\\Temp\\" + kind + ".")).ToArray();
        }

        private static void ClearReports()
        {
            // Deleting both kinds first keeps reports from earlier tests out of the counts.
            foreach (string f in Reports("iError").Concat(Reports("mainIError")))
                File.Delete(f);
        }

        [Fact]
        public void StartThenStopWritesNoReport()
        {
            ClearReports();
            HostedService service = new HostedService();
            service.HostStart(new[] { "one", "two" });
            service.HostStop();
            Assert.Empty(Reports("iError"));
            Assert.Empty(Reports("mainIError"));
        }

        [Fact]
        public void StopWithoutStartIsReported()
        {
            ClearReports();
            new HostedService().HostStop();
            // Single() fails unless exactly one iError report exists.
            Assert.Contains("NullReferenceException", File.ReadAllText(Reports("iError").Single()));
        }

        [Fact]
        public void ReportsFollowEachOtherWithInnerExceptionsAfterOuter()
        {
            ClearReports();
            ErrorManagerOnInstall manager = new ErrorManagerOnInstall();
            manager.SetException(new InvalidOperationException("outer", new ArgumentException("inner")));
            manager.SetException(new TimeoutException("second"));
            string text = File.ReadAllText(Reports("iError").Single());
            string[] order = { "System.InvalidOperationException", "Message : outer", "System.ArgumentException", "Message : inner", "System.TimeoutException", "Message : second" };
            // The first index of each expected string; -1 means it is missing, and ascending order
            // means outer before inner and the first exception before the second, all in one file.
            int[] at = order.Select(s => text.IndexOf(s)).ToArray();
            Assert.DoesNotContain(-1, at);
            Assert.Equal(at.OrderBy(i => i), at);
        }

        [Fact]
        public void NullExceptionGoesToMainErrorFile()
        {
            ClearReports();
            new ErrorManagerOnInstall().SetException(null);
            Assert.Single(Reports("mainIError"));
            Assert.Empty(Reports("iError"));
        }
    }
}
