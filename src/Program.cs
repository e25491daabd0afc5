using System;
using System.Drawing;
using System.Windows.Forms;

namespace IndoorMapping
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The screens scale themselves to the system font, so the window takes their size
            // (plus the tabs' border) rather than shrinking them.
            var viewer = new IndoorMapViewer { Dock = DockStyle.Fill };
            var mainWindow = new Form { Text = "Indoor Mapping", ClientSize = viewer.Size + new Size(8, 28) };

            var createTab = new TabPage("Create Map");
            createTab.Controls.Add(new IndoorMapCreator { Dock = DockStyle.Fill });
            var viewTab = new TabPage("View Map");
            viewTab.Controls.Add(viewer);

            var tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add(createTab);
            tabs.TabPages.Add(viewTab);

            mainWindow.Controls.Add(tabs);
            Application.Run(mainWindow);
        }
    }
}
