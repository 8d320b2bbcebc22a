using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Xunit;

namespace BelriLia.Tests
{
    public class FileOperationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own directory and never
        /// sees another's files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly FileOperation files;

        public FileOperationTests()
        {
            Directory.CreateDirectory(dir);
            files = new FileOperation(dir);
        }

        public void Dispose()
        {
            // Deletes recursively, so files and subdirectories a test leaves behind don't stop
            // removal.
            Directory.Delete(dir, true);
        }

        private string At(string name)
        {
            return Path.Combine(dir, name);
        }

        [Fact]
        public void CreateFileMakesAnEmptyFileAndKeepsAnExistingOne()
        {
            files.CreateFile(At("new"));
            File.WriteAllText(At("old"), "kept");
            files.CreateFile(At("old"));
            Assert.Equal(0, new FileInfo(At("new")).Length);
            Assert.Equal("kept", File.ReadAllText(At("old")));
        }

        [Fact]
        public void EncipheredTextReadsBackAndIsNotPlainOnDisk()
        {
            // Non-ASCII text checks that multi-byte UTF-8 survives the round trip.
            string text = "Grüße, мир ✓";
            files.WriteFileString(At("secret"), text);
            Assert.NotEqual(Encoding.UTF8.GetBytes(text), File.ReadAllBytes(At("secret")));
            Assert.Equal(text, files.ReadFile(At("secret")));
            Assert.Equal(text, files.ReadFile1("file://" + At("secret")));
        }

        [Fact]
        public void EmptyOrMissingEncipheredFileReadsEmptyOrThrows()
        {
            files.WriteFileString(At("empty"), "");
            Assert.Equal(0, new FileInfo(At("empty")).Length);
            // An empty file and a missing file both read as empty text, but ReadFile1 throws on a
            // missing one.
            Assert.Equal("", files.ReadFile(At("empty")));
            Assert.Equal("", files.ReadFile(At("missing")));
            Assert.ThrowsAny<IOException>(() => files.ReadFile1(At("missing")));
        }

        [Fact]
        public void PlainTextReadsBackWholeOrEmptyWhenMissing()
        {
            // The tail after 12288 characters shows the whole text is read back, not just a first
            // chunk.
            string text = new string('x', 12288) + "tail";
            files.SaveSimpleFile(At("plain"), text);
            Assert.Equal(text, files.ReadSimpleFile(At("plain")));
            Assert.Equal(text, files.ReadFileSimple("file://" + At("plain")));
            Assert.Equal("", files.ReadSimpleFile(At("missing")));
            Assert.Equal("", files.ReadFileSimple(At("missing")));
        }

        [Fact]
        public void WriteFileBytesWritesAndFileExistsFindsIt()
        {
            files.WriteFileBytes(At("bytes"), new byte[] { 1, 2, 3 });
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(At("bytes")));
            Assert.True(files.FileExists(At("bytes")));
            Assert.False(files.FileExists(At("missing")));
        }

        [Fact]
        public void CopyFileReplacesTargetAndKeepsSource()
        {
            File.WriteAllText(At("a"), "source");
            File.WriteAllText(At("b"), "target");
            files.CopyFile(At("a"), At("b"));
            // Copying from a missing source leaves the target as it was and doesn't throw.
            files.CopyFile(At("missing"), At("b"));
            Assert.Equal("source", File.ReadAllText(At("a")));
            Assert.Equal("source", File.ReadAllText(At("b")));
        }

        [Fact]
        public void MoveReplacesTargetAndRemovesSource()
        {
            File.WriteAllText(At("a"), "source");
            File.WriteAllText(At("b"), "target");
            files.Move(At("a"), At("b"));
            // Moving a missing source is likewise a no-op.
            files.Move(At("missing"), At("b"));
            Assert.False(File.Exists(At("a")));
            Assert.Equal("source", File.ReadAllText(At("b")));
        }

        [Fact]
        public void DeletesRemoveOnlyWhatTheyName()
        {
            Directory.CreateDirectory(At("sub"));
            File.WriteAllText(At("log1"), "");
            File.WriteAllText(At("data"), "");
            // A matching name in a subdirectory must survive, because the prefix delete looks only
            // at the top level.
            File.WriteAllText(Path.Combine(At("sub"), "log2"), "");
            files.DeleteFileStartWith("log", dir);
            Assert.False(File.Exists(At("log1")));
            Assert.True(File.Exists(At("data")));
            Assert.True(File.Exists(Path.Combine(At("sub"), "log2")));
            files.DeleteFile(At("data"));
            Assert.False(File.Exists(At("data")));
            File.WriteAllText(At("other"), "");
            // Empties the directory, subdirectories included, but keeps the directory itself.
            files.DeleteAllFiles(dir);
            Assert.True(Directory.Exists(dir));
            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public void KeyIsBoundToThisMachine()
        {
            string key = files.getKey();
            // The key is "2" followed by this machine's interface address, and the path given to
            // the constructor doesn't change it.
            Assert.StartsWith("2" + new Information().GetUniqueIdentity(), key);
            Assert.Equal(key, new FileOperation("elsewhere").getKey());
        }

        [Fact]
        public void DecompressWritesTheFileWithoutItsLastExtension()
        {
            using (GZipStream gzip = new GZipStream(File.Create(At("report.txt.gz")), CompressionMode.Compress))
            {
                byte[] text = Encoding.UTF8.GetBytes("unpacked");
                gzip.Write(text, 0, text.Length);
            }
            // Drops only the last extension, so report.txt.gz becomes report.txt.
            files.Decompress(new FileInfo(At("report.txt.gz")));
            Assert.Equal("unpacked", File.ReadAllText(At("report.txt")));
        }
    }
}
