/*
 * Declares static P/Invoke entry points into the native RTKSMSMDisplayClient.dll for initialising,
 * starting, stopping and painting a display, pointing it at a window and reading its current
 * image. Every call uses the cdecl convention and returns a raw IntPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace PellaRen
{
    public class SonicMapperDisplay
    {
        [DllImport("RTKSMSMDisplayClient.dll", EntryPoint = "Init", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr SMDisplayInit();

        [DllImport("RTKSMSMDisplayClient.dll", EntryPoint = "Start", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr SMDisplayStart();

        [DllImport("RTKSMSMDisplayClient.dll", EntryPoint = "Stop", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr SMDisplayStop();

        [DllImport("RTKSMSMDisplayClient.dll", EntryPoint = "OnPaint", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr SMDisplayOnPaint();

        /// <summary>
        /// Passes a window handle, its parent window handle, and a width and height.
        /// </summary>
        [DllImport("RTKSMSMDisplayClient.dll", EntryPoint = "SetTarget", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr SMDisplaySetTarget(IntPtr hWnd, IntPtr ParenthWnd, int Width, int Height);

        /// <summary>
        /// Width and height go by reference so the native side can read and write them, and
        /// pImageData is an unmanaged pointer to a buffer the caller must supply.
        /// </summary>
        [DllImport("RTKSMSMDisplayClient.dll", EntryPoint = "GetCurrentImage", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr SMDisplayGetCurrentImage(ref int puWidth, ref int puHeight, IntPtr pImageData);

        /// <summary>
        /// puBytes is passed by reference so the native side can write into it.
        /// </summary>
        [DllImport("RTKSMSMDisplayClient.dll", EntryPoint = "GetCurrentImageBytes", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr SMDisplayGetCurrentImageBytes(ref int puBytes);
    }
}
