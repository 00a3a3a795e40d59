/*
 * Declares UpdateReady, a delegate type for handlers that are given a byte array.
 */
using System;

namespace TCA7313_GUI
{
    public delegate void UpdateReady(Byte[] input);

   
}
