// Stand-in for the VSTO ribbon (Microsoft.Office.Tools.Ribbon) as F4 PRO calls it. It keeps the real hierarchy: a ribbon
// holds tabs, a tab groups, a group, box or menu holds controls (a group is not a control). Where Office has the user
// click or type, a host calls PerformClick / PerformDialogLauncherClick / PerformTextChange; setting Checked or Text
// from code raises nothing, as in VSTO.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    /// <summary>
    /// Controls made by RibbonFactory are put into RibbonBase.Tabs by the caller, and RibbonManager
    /// wraps the finished ribbons. Its OnLoad raises each ribbon's Load, and its Find walks
    /// Components() depth first to give a host a control. That control's Perform method checks
    /// through CheckReachable that it is enabled and visible before it raises its event.
    /// </summary>
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonComponent control) { Control = control; }
        public RibbonComponent Control { get; }
    }

    public class RibbonUIEventArgs : EventArgs
    {
        public RibbonUIEventArgs(IRibbonUI ribbonUI) { RibbonUI = ribbonUI; }
        public IRibbonUI RibbonUI { get; }
    }

    public enum RibbonControlIdType { Custom, Office }
    public enum RibbonBoxStyle { Horizontal, Vertical }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    public interface IRibbonExtension
    {
    }

    public class RibbonBase : Component, IRibbonExtension
    {
        public RibbonBase(RibbonFactory factory) { Factory = factory; }

        public RibbonFactory Factory { get; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public event RibbonUIEventHandler Load;

        /// <summary>
        /// These layout methods are empty here, so nothing is held back. In VSTO they suspend and
        /// resume the layout logic while controls are added.
        /// </summary>
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout = true) { }
        public void PerformLayout() { }

        internal void OnLoad(IRibbonUI ui) => Load?.Invoke(this, new RibbonUIEventArgs(ui));

        // Every tab, group and control on this ribbon, depth first.
        public IEnumerable<RibbonComponent> Components()
        {
            foreach (var tab in Tabs)
            {
                yield return tab;
                foreach (var group in tab.Groups)
                {
                    yield return group;
                    foreach (var c in Walk(group.Items)) yield return c;
                }
            }
        }

        static IEnumerable<RibbonComponent> Walk(IEnumerable<RibbonControl> items)
        {
            foreach (var c in items)
            {
                yield return c;
                var inner = c is RibbonBox b ? b.Items : c is RibbonMenu m ? m.Items : null;
                if (inner != null) foreach (var d in Walk(inner)) yield return d;
            }
        }
    }

    public class RibbonComponent
    {
        public string Name { get; set; }
    }

    public class RibbonTab : RibbonComponent
    {
        public RibbonControlId ControlId { get; } = new RibbonControlId();
        public string Label { get; set; }
        public bool Visible { get; set; } = true;
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout = true) { }
        public void PerformLayout() { }
    }

    public class RibbonGroup : RibbonComponent
    {
        public string Label { get; set; }
        public bool Visible { get; set; } = true;
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
        public RibbonDialogLauncher DialogLauncher { get; set; }
        public event RibbonControlEventHandler DialogLauncherClick;
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout = true) { }
        public void PerformLayout() { }

        public void PerformDialogLauncherClick()
        {
            if (DialogLauncher == null) throw new InvalidOperationException("Group " + Name + " has no dialog launcher");
            DialogLauncherClick?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonControl : RibbonComponent
    {
        public string Label { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
        public RibbonControlSize ControlSize { get; set; } = RibbonControlSize.RibbonControlSizeRegular;

        // The user can reach only an enabled, visible control.
        protected void CheckReachable()
        {
            if (!Enabled || !Visible) throw new InvalidOperationException("Ribbon control " + Name + " is " + (Enabled ? "hidden" : "disabled"));
        }
    }

    public class RibbonButton : RibbonControl
    {
        public string ImageName { get; set; }
        public string OfficeImageId { get; set; }
        public event RibbonControlEventHandler Click;

        public void PerformClick()
        {
            CheckReachable();
            Click?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonToggleButton : RibbonControl
    {
        public string ImageName { get; set; }
        public string OfficeImageId { get; set; }
        public bool Checked { get; set; }
        public event RibbonControlEventHandler Click;

        // A click flips Checked, then raises Click.
        public void PerformClick()
        {
            CheckReachable();
            Checked = !Checked;
            Click?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonEditBox : RibbonControl
    {
        public string Text { get; set; }
        public event RibbonControlEventHandler TextChanged;

        // As the user typing: sets Text and raises TextChanged.
        public void PerformTextChange(string text)
        {
            CheckReachable();
            Text = text;
            TextChanged?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonComboBox : RibbonEditBox
    {
        public IList<RibbonDropDownItem> Items { get; } = new List<RibbonDropDownItem>();
    }

    public class RibbonDropDownItem : RibbonComponent
    {
        public string Label { get; set; }
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
    }

    public class RibbonMenu : RibbonControl
    {
        public string ImageName { get; set; }
        public bool Dynamic { get; set; }
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonBox : RibbonControl
    {
        public RibbonBoxStyle BoxStyle { get; set; } = RibbonBoxStyle.Horizontal;
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout = true) { }
        public void PerformLayout() { }
    }

    public class RibbonSeparator : RibbonControl
    {
    }

    public class RibbonLabel : RibbonControl
    {
    }

    public class RibbonDialogLauncher : RibbonComponent
    {
        public Image Image { get; set; }
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
    }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonButton CreateRibbonButton() => new RibbonButton();
        public RibbonToggleButton CreateRibbonToggleButton() => new RibbonToggleButton();
        public RibbonEditBox CreateRibbonEditBox() => new RibbonEditBox();
        public RibbonComboBox CreateRibbonComboBox() => new RibbonComboBox();
        public RibbonMenu CreateRibbonMenu() => new RibbonMenu();
        public RibbonSeparator CreateRibbonSeparator() => new RibbonSeparator();
        public RibbonBox CreateRibbonBox() => new RibbonBox();
        public RibbonLabel CreateRibbonLabel() => new RibbonLabel();
        public RibbonDialogLauncher CreateRibbonDialogLauncher() => new RibbonDialogLauncher();
        public RibbonDropDownItem CreateRibbonDropDownItem() => new RibbonDropDownItem();
        public IRibbonExtensibility CreateRibbonManager(IRibbonExtension[] ribbons) => new RibbonManager(ribbons);
    }

    // What VSTO hands Office for the ribbons. Office reads GetCustomUI, then calls the onLoad callback (OnLoad here), which
    // raises each ribbon's Load. Ribbons lists what it holds; Find looks a tab, group or control up by Name on them.
    public class RibbonManager : IRibbonExtensibility
    {
        internal RibbonManager(IRibbonExtension[] ribbons) { Ribbons = new ReadOnlyCollection<IRibbonExtension>(ribbons); }

        public ReadOnlyCollection<IRibbonExtension> Ribbons { get; }

        /// <summary>
        /// Emits one tab element per tab, with only its id and label, and ignores ControlId. This
        /// differs from VSTO, whose generated XML also holds the groups and controls and refers to
        /// a built-in Office tab by idMso.
        /// </summary>
        public string GetCustomUI(string RibbonID) =>
            "<customUI xmlns=\"http://schemas.microsoft.com/office/2009/07/customui\" onLoad=\"OnLoad\"><ribbon><tabs>"
            + string.Concat(Ribbons.OfType<RibbonBase>().SelectMany(r => r.Tabs).Select(t => $"<tab id=\"{Esc(t.Name)}\" label=\"{Esc(t.Label)}\"/>"))
            + "</tabs></ribbon></customUI>";

        static string Esc(string s) => System.Security.SecurityElement.Escape(s ?? "");

        public void OnLoad(IRibbonUI ribbonUI = null)
        {
            foreach (var r in Ribbons.OfType<RibbonBase>()) r.OnLoad(ribbonUI ?? new RibbonUI());
        }

        public RibbonComponent Find(string name) =>
            Ribbons.OfType<RibbonBase>().SelectMany(r => r.Components()).FirstOrDefault(c => c.Name == name);

        class RibbonUI : IRibbonUI
        {
            /// <summary>
            /// Invalidate and InvalidateControl do nothing in this stub. In Office, they make it
            /// query the control callbacks again.
            /// </summary>
            public void Invalidate() { }
            public void InvalidateControl(string ControlID) { }
        }
    }

    public class RibbonReadOnlyCollection : ReadOnlyCollection<IRibbonExtension>
    {
        public RibbonReadOnlyCollection() : base(new List<IRibbonExtension>()) { }
        public RibbonReadOnlyCollection(IList<IRibbonExtension> ribbons) : base(ribbons) { }
        public T GetRibbon<T>() where T : IRibbonExtension => this.OfType<T>().FirstOrDefault();
    }
}
