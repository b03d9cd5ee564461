/*
 * Holds one Level in static state that any code can read or replace.
 */
using System.Windows.Forms;

namespace NumberPeeps
{
    public static class Copied
    {
        private static Level copiedArea;
        public static Level CopiedArea
        {
            get { return copiedArea; }
            set { copiedArea = value; }
        }
    }
}
