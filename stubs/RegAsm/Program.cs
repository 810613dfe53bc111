// Stand-in for RegAsm.exe, the .NET Framework's assembly registration tool, which this machine
// lacks: "RegAsm <assembly file> [/codebase]" registers the assembly's COM-visible classes in the
// registry (under Mono, its file registry).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace RegAsm
{
    static class Program
    {
        static int Main(string[] args)
        {
            Assembly assembly;
            try
            {
                assembly = Assembly.LoadFrom(Path.GetFullPath(args[0]));
            }
            catch (Exception e)
            {
                // Mono's FileNotFoundException here says "Invalid Image", so the file is named instead.
                var missing = e as FileNotFoundException;
                Console.WriteLine("RegAsm : error RA0000 : " + (missing == null ? e.Message : "Could not find file '" + missing.FileName + "'."));
                return 100;
            }
            bool codeBase = args.Contains("/codebase", StringComparer.OrdinalIgnoreCase);
            var visibleInAssembly = assembly.GetCustomAttribute<ComVisibleAttribute>();
            int registered = 0;
            foreach (Type type in assembly.GetExportedTypes())
            {
                var visible = type.GetCustomAttribute<ComVisibleAttribute>(false) ?? visibleInAssembly;
                if (!type.IsClass || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null
                    || (visible != null && !visible.Value))
                {
                    continue;
                }
                var progIdAttribute = type.GetCustomAttribute<ProgIdAttribute>();
                string progId = progIdAttribute == null ? type.FullName : progIdAttribute.Value;
                string clsid = type.GUID.ToString("B").ToUpperInvariant();
                string clsidKey = @"HKEY_CLASSES_ROOT\CLSID\" + clsid;
                string serverKey = clsidKey + @"\InprocServer32";
                Registry.SetValue(@"HKEY_CLASSES_ROOT\" + progId + @"\CLSID", "", clsid);
                Registry.SetValue(clsidKey, "", progId);
                Registry.SetValue(clsidKey + @"\ProgId", "", progId);
                Registry.SetValue(serverKey, "", "mscoree.dll");
                Registry.SetValue(serverKey, "Class", type.FullName);
                Registry.SetValue(serverKey, "Assembly", assembly.FullName);
                Registry.SetValue(serverKey, "RuntimeVersion", assembly.ImageRuntimeVersion);
                if (codeBase)
                {
                    Registry.SetValue(serverKey, "CodeBase", new Uri(assembly.Location).AbsoluteUri);
                }
                registered++;
            }
            Console.WriteLine(registered > 0 ? "형식이 등록되었습니다." : "RegAsm : warning RA0000 : No types were registered");
            return 0;
        }
    }
}
