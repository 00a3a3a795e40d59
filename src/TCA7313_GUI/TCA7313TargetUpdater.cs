using System;
using System.Windows;
using System.Windows.Controls;
using System.IO.Ports;
using System.Timers;
using Microsoft.Win32;
using System.Windows.Interop;

namespace TCA7313_GUI
{
    /// <summary>
    /// Handler that receives a byte array passed in by whichever caller raises it.
    /// </summary>
    public delegate void UpdateReady(Byte[] input);

   
}
