// Editors tab: an EQ band editor whose band is drawn in an EQ curve thumbnail beside it,
// and a DRC editor; the label under each shows what the user last changed.
using System.Drawing;
using System.Windows.Forms;
using AppControl;

namespace ControlsExample
{
    static partial class Program
    {
        static partial void AddEditors(TabControl tabs)
        {
            TabPage page = NewPage(tabs, "Editors");
            page.BackColor = Color.FromArgb(45, 45, 48);
            var eqInfo = new Label { Location = new Point(10, 190), AutoSize = true, ForeColor = Color.White };
            var drcInfo = new Label { Location = new Point(230, 450), AutoSize = true, ForeColor = Color.White };

            // The thumbnail shows band 0 (the editor's band), a fixed peaking cut, and the HPF/LPF.
            var icon = new MyEqIcon { Location = new Point(600, 10), Size = new Size(240, 120), Text = "EQ" };
            icon.SetEq(1, 3000, -6, 2, 5, 0);
            icon.SetHlp("H", 40, 2, 0);
            icon.SetHlp("L", 16000, 4, 0);

            var eq = new MyEqControl { Location = new Point(10, 10), EqIndex = 0 };
            eq.TypeValue = 0;
            eq.FreqValue = 1000;
            eq.QValue = 1.4f;
            eq.GainValue = 6;
            icon.SetEq(eq.EqIndex, eq.FreqValue, eq.GainValue, eq.QValue, eq.TypeValue, eq.ByPassValue);
            System.EventHandler showBand = (s, e) =>
            {
                eqInfo.Text = string.Format("band {0}: {1} changed; type {2}, {3} Hz, Q {4}, gain {5} dB",
                    eq.EqIndex, eq.ChangeValue, eq.TypeValue, eq.FreqValue, eq.QValue, eq.GainValue);
                icon.SetEq(eq.EqIndex, eq.FreqValue, eq.GainValue, eq.QValue, eq.TypeValue, eq.ByPassValue);
            };
            eq.TypeValueChanged += showBand;
            eq.FreqValueChanged += showBand;
            eq.EqValueChanged += showBand;
            eq.GainValueChanged += showBand;
            showBand(eq, null);

            // A device's DRC settings, limits before values; Attack and Release pick from a table.
            var drc = new MyDrcControl
            {
                Location = new Point(10, 240), ThrdMinValue = -60, ThrdMaxValue = 0, ThrdValue = -20,
                RatioMinValue = 1, RatioMaxValue = 20, RatioValue = 4, HoldMaxValue = 50, HoldValue = 20,
                KneeMaxValue = 12, KneeValue = 6, FixValues = new uint[] { 1, 5, 10, 20, 50, 100 }
            };
            drc.ValueChanged += (s, e) => drcInfo.Text = string.Format(
                "{0} changed: Thrd {1}, Ratio {2}, Hold {3}, Attack {4}, Release {5}, Knee {6}",
                drc.Logo, drc.ThrdValue, drc.RatioValue, drc.HoldValue, drc.AttackValue, drc.ReleaseValue, drc.KneeValue);
            drc.ByPassButtonClick += (s, e) => drcInfo.Text = "ByPass clicked";

            page.Controls.AddRange(new Control[] { eq, icon, eqInfo, drc, drcInfo });
        }
    }
}
