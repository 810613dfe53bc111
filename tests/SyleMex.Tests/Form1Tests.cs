using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyleMex.Tests
{
    public class Form1Tests
    {
        private const string SytaRenClsid = @"CLSID\{D7E3ACA2-0FF1-4B36-9DCB-D4C49EC06D63}";

        private readonly string desktop = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public Form1Tests()
        {
            Directory.CreateDirectory(desktop);
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\IEXPLORE.EXE", "Path", @"C:\IE;");
        }

        /// <summary>
        /// The link file's bytes as one char each, so that a text's bytes can be looked for in it.
        /// </summary>
        private static string Bytes(byte[] bytes)
        {
            return Encoding.GetEncoding(28591).GetString(bytes);
        }

        private void AssertLink(string fileName, string url)
        {
            string link = Bytes(File.ReadAllBytes(Path.Combine(desktop, fileName + ".lnk")));
            Assert.Contains(Bytes(Encoding.ASCII.GetBytes(@"C:\IE\iexplore.exe" + "\0")), link);
            Assert.Contains(Bytes(Encoding.Unicode.GetBytes(url)), link);
            Assert.Contains(Bytes(Encoding.Unicode.GetBytes(fileName)), link);
        }

        [Fact]
        public void StartRegistersActiveXDllAndPutsGivenUrlOnDesktop()
        {
            Registry.ClassesRoot.DeleteSubKeyTree(SytaRenClsid, false);

            Application.Run(new Form1("SytaRen.dll", "http://intranet.example/"));

            using (RegistryKey server = Registry.ClassesRoot.OpenSubKey(SytaRenClsid + @"\InprocServer32"))
            {
                Assert.EndsWith("/SytaRen.dll", (string)server.GetValue("CodeBase"));
            }
            AssertLink("예시포털", "http://intranet.example/");
        }

        [Theory]
        [InlineData("사내포털", "http://intranet.example/", "사내포털", "http://intranet.example/")]
        [InlineData("", "", "예시포털", "http://portal.example/")]
        public void ShortcutToDesktopWritesLinkToInternetExplorer(string linkName, string linkUrl, string fileName, string url)
        {
            Assert.Equal("", new Form1().urlShortcutToDesktop(linkName, linkUrl));
            AssertLink(fileName, url);
        }

        [Fact]
        public void ShortcutToMissingDesktopReturnsErrorAndWritesNothing()
        {
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(desktop, "missing"));

            Assert.Contains("DirectoryNotFoundException", new Form1().urlShortcutToDesktop("사내포털", "http://intranet.example/"));
            Assert.Empty(Directory.GetFileSystemEntries(desktop));
        }
    }
}
