// Stand-in for the company's ActiveX control SytaRen.dll, which is not on this machine: one
// COM-visible class for RegAsm to register.
using System.Runtime.InteropServices;

namespace SytaRen
{
    [ComVisible(true)]
    [Guid("D7E3ACA2-0FF1-4B36-9DCB-D4C49EC06D63")]
    [ProgId("SytaRen.Control")]
    public class SytaRenControl
    {
    }
}
