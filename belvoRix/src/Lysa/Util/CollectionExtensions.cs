/*
 * Removes every control from a WinForms collection, either disposing each one or only detaching
 * it.
 */
using System.Windows.Forms;

namespace belvoRix.Lysa.Util
{
    public static class CollectionExtensions
    {
        public static void Clear(this Control.ControlCollection controls, bool dispose)
        {
            // Walks backwards so that removing or disposing a child never shifts the indices still
            // to be visited.
            for (int i = controls.Count - 1; i >= 0; --i)
            {
                if (dispose)
                    controls[i].Dispose();
                else
                    controls.RemoveAt(i);
            }
        }
    }
}
