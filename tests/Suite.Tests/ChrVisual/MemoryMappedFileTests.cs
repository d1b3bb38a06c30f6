using System;
using System.IO;
using Xunit;

namespace ChrVisual.Tests
{
    public class MemoryMappedFileTests
    {
        [Fact]
        public void AHandleWrittenByOneCallIsReadBackByAnother()
        {
            string name = "Local\\ChromStarRuntimeWindowHandleTest" + Guid.NewGuid().ToString("N");
            MemoryMappedFile shared = MemoryMappedFile.CreateMMF(name, MemoryMappedFile.FileAccess.ReadWrite, 8);
            shared.WriteHandle(new IntPtr(0x12345678));
            Assert.Equal(new IntPtr(0x12345678), MemoryMappedFile.ReadHandle(name));
            Assert.ThrowsAny<Exception>(() => MemoryMappedFile.ReadHandle(name + "None"));
            File.Delete(Path.Combine(Path.GetTempPath(), name.Replace('\\', '_')));
        }
    }
}
