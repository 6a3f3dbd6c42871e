/*
 * A ListView with double buffering turned on to reduce repaint flicker.
 */
using System.Windows.Forms;

namespace System.Windows.Forms
{
    public class ListViewEx : ListView
    {
        public ListViewEx()
        {
            this.DoubleBuffered = true;
        }
    }
}
