namespace IWshRuntimeLibrary {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Embedded COM interop type; only the members the setup uses are declared, and the DispIds
    /// must match the WSH type library for late-bound calls to reach the right property.
    /// </summary>
    [TypeIdentifier()]
    [ComImport()]
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    [DefaultMember("FullName")]
    public interface IWshShortcut {
        
        /// <summary>
        /// Set through a BSTR; the shortcut only takes effect once Save is called.
        /// </summary>
        [DispId(1005)]
        string TargetPath {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1005)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1005)]
            set;
        }
        
        [DispId(1001)]
        string Description {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1001)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1001)]
            set;
        }
        
        [DispId(1000)]
        string Arguments {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1000)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1000)]
            set;
        }
        
        [DispId(1003)]
        string IconLocation {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1003)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1003)]
            set;
        }
        
        /// <summary>
        /// Writes the .lnk to the path given to CreateShortcut, and failures come back as COM
        /// exceptions.
        /// </summary>
        [DispId(2001)]
        void Save();
    }
}
