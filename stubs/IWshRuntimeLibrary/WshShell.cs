// Stand-in for Windows Script Host's WshShell COM object, which this machine lacks: CreateShortcut
// gives an IWshShortcut whose Save writes a Shell Link (.lnk, MS-SHLLINK) file to the path given.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }

        private class WshShortcut : IWshShortcut
        {
            private readonly string pathLink;

            public WshShortcut(string pathLink)
            {
                this.pathLink = pathLink;
            }

            public string TargetPath { get; set; }
            public string Description { get; set; }
            public string Arguments { get; set; }
            public string IconLocation { get; set; }

            public void Save()
            {
                byte[] localBasePath = Encoding.Default.GetBytes((TargetPath ?? "") + "\0");
                using (var writer = new BinaryWriter(File.Create(pathLink)))
                {
                    // ShellLinkHeader: HasLinkInfo, HasName, HasArguments, HasIconLocation, IsUnicode
                    writer.Write(0x4C);
                    writer.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                    writer.Write(0x02 | 0x04 | 0x20 | 0x40 | 0x80);
                    writer.Write(new byte[4 + 3 * 8 + 4 + 4]);
                    writer.Write(1);
                    writer.Write(new byte[2 + 2 + 4 + 4]);
                    // LinkInfo: VolumeIDAndLocalBasePath, a fixed-disk VolumeID with an empty label,
                    // then LocalBasePath and an empty CommonPathSuffix
                    writer.Write(0x2D + localBasePath.Length + 1);
                    writer.Write(0x1C);
                    writer.Write(1);
                    writer.Write(0x1C);
                    writer.Write(0x2D);
                    writer.Write(0);
                    writer.Write(0x2D + localBasePath.Length);
                    writer.Write(0x11);
                    writer.Write(3);
                    writer.Write(0);
                    writer.Write(0x10);
                    writer.Write((byte)0);
                    writer.Write(localBasePath);
                    writer.Write((byte)0);
                    // StringData: NAME_STRING, COMMAND_LINE_ARGUMENTS, ICON_LOCATION
                    foreach (string text in new[] { Description ?? "", Arguments ?? "", IconLocation ?? "" })
                    {
                        writer.Write((ushort)text.Length);
                        writer.Write(Encoding.Unicode.GetBytes(text));
                    }
                    // TerminalBlock
                    writer.Write(0);
                }
            }
        }
    }
}
