/*
 * Wraps a settable RecievedData value in an EventArgs subclass.
 */
using System;

namespace PcPosClassLibrary
{
    public class DataRecievedArgs : EventArgs
    {
        /// <summary>
        /// Keeps its default value until a caller assigns it.
        /// </summary>
        public RecievedData recievedData { get; set; }
    }
}
