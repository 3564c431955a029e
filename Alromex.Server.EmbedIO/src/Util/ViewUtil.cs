using System;
using System.Windows.Forms;
using Alromex.Server.EmbedIO.View;

namespace Alromex.Server.EmbedIO.Util;

public static class ViewUtil
{
    /// <summary>
    /// The open main window, or null when there is none (not yet shown, or closed). Request threads
    /// call this while the UI thread may open or close forms, so the list is read by index, newest
    /// first, and a list that shrinks under the read is tolerated instead of enumerated.
    /// </summary>
    public static FormMain? GetFormMain()
    {
        var openForms = Application.OpenForms;
        for (var i = openForms.Count - 1; i >= 0; i--)
        {
            try
            {
                if (openForms[i] is FormMain formMain && !formMain.IsDisposed) return formMain;
            }
            catch (ArgumentOutOfRangeException)
            {
                // A form closed while the list was read; the lower indexes are read as usual.
            }
        }

        return null;
    }
}
