/*
 * Tests Zip.Pack and MemoryDump.CreateMemDump in a GUID-named temporary folder. Each test instance
 * creates that folder and deletes it recursively on dispose. The packed result is opened with
 * System.IO.Packaging and each part is read back by its URI.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using AppLib.Logging;
using Xunit;

namespace AppLib.Tests
{
    public class LoggingTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public LoggingTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string WriteFile(string folder, string name, string text)
        {
            string path = Path.Combine(_dir, folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void PackZipsFilesWithProgress()
        {
            string zip = Path.Combine(_dir, "logs.zip");
            // The second file holds 10000 characters, so the length check shows its whole content
            // was kept.
            string[] files = { WriteFile("a", "one.log", "first"), WriteFile("a", "two.log", new string('x', 10000)) };

            Assert.True(Zip.Pack(zip, files, true));

            using (Package package = Package.Open(zip, FileMode.Open, FileAccess.Read))
            {
                // Part URIs hold only the file name, so "/one.log" matches even though the file
                // lies in folder a.
                var parts = package.GetParts().ToDictionary(p => p.Uri.ToString(), p => new StreamReader(p.GetStream()).ReadToEnd());
                Assert.Equal("first", parts["/one.log"]);
                Assert.Equal(10000, parts["/two.log"].Length);
            }
        }

        [Fact]
        public void PackFailsOnEmptyInputOrSameFileName()
        {
            string zip = Path.Combine(_dir, "logs.zip");
            Assert.False(Zip.Pack(zip, new string[0], false));
            Assert.False(File.Exists(zip));

            // Both files are named same.log in different folders. Parts are named by file name
            // alone, so the names collide and Pack must return false.
            string[] files = { WriteFile("a", "same.log", "a"), WriteFile("b", "same.log", "b") };
            Assert.False(Zip.Pack(zip, files, false));
        }

        [Fact]
        public void CreateMemDumpWritesFullDumpOfProcess()
        {
            string dump = Path.Combine(_dir, "app.dmp");
            Process process = Process.GetCurrentProcess();

            Assert.True(MemoryDump.CreateMemDump(process, dump, true));

            // The trailing space makes the check fail for another id that merely starts with the
            // same digits.
            Assert.StartsWith("Full dump of process " + process.Id + " ", File.ReadAllText(dump));
        }
    }
}
