using System;
using System.Runtime.InteropServices;

namespace Oblazo
{
    public class MessageHelper
    {
        /// <summary>The data of a WM_COPYDATA message, "mode,param" in lpData.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
    }
}
