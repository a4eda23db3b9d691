/*
 * Builds the level-2 window for a multiline laser: shared controls are wired to the session and
 * the parent laser, then each sub-laser gets its own panel, chosen by model string. The panels
 * appear either as one tab per laser or, once the tab control is wide enough, side by side in a
 * flow panel on a single tab. guiConcat records which layout is active. In the tabbed layout only
 * the selected laser refreshes periodically; in the combined layout all of them do, and closing
 * the form stops them all.
 */
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;
using belvoRix.Logic.Lasers;
using belvoRix.Infrastructure;

namespace belvoRix.GUI
{
    public partial class MultilineForm : Level2BaseForm
    {
        /// <summary>
        /// Panels keyed by sub-laser Id; the same instances move between tab pages and the flow
        /// panel, so they are created only once, in the constructor.
        /// </summary>
        private readonly IDictionary<int, MultilineCommonLevel2Control> _mlForms = new Dictionary<int, MultilineCommonLevel2Control>();
        private CustomFlowLayoutPanel panel;
        private bool guiConcat;
        /// <summary>
        /// Widest panel width in pixels; the layout-switch thresholds in laserTab_SizeChanged are
        /// multiples of it.
        /// </summary>
        private int largestTabForm;
        /// <summary>
        /// Id of the first sub-laser enumerated, or -1 until one is seen.
        /// </summary>
        private int firstLaserTabId = -1;

        public MultilineForm(Laser laser, Session session)
            : base(laser, session)
        {
            InitializeComponent();
            // In the designer no laser or session is wired, so setup is skipped.
            if (DesignMode)
                return;

            tecSettingsControl1.SetupWith(_session);
            autostartControlMultiline1.SetupWith(_session);
            tecSettingsControl1.SetupWith(_laser);
            ledStatusControlMultiline1.SetupWith(_laser);
            autostartControlMultiline1.SetupWith(_laser);
            faultStatusControl1.SetupWith(_laser);
            cmdControl1.SetupWith(_laser);
            measuredControl1.SetupWith(_laser);

            foreach (var ml in _laser.getMultilineLasers().Values)
            {
                if (firstLaserTabId < 0)
                    firstLaserTabId = ml.Id;

                // "MLD" is tested before "DPL", so a model string containing both gets the MLD
                // panel; anything else gets the generic control.
                if (ml.Model.Contains("MLD"))
                    _mlForms[ml.Id] = new MultilineMLDLevel2Form(_session);
                else if (ml.Model.Contains("DPL"))
                    _mlForms[ml.Id] = new MultilineMDPLLevel2Form(_session);
                else
                    _mlForms[ml.Id] = new MultilineCommonLevel2Control();

                _mlForms[ml.Id].SetupWith(_session);
                _mlForms[ml.Id].SetupWith(ml);

                if (_mlForms[ml.Id] != null)
                {
                    var t = new TabPage
                    {
                        Controls = { _mlForms[ml.Id] },
                        Name = ml.Id.ToString(),
                        Text = @"Laser " + ml.Id + " (" + ml.LaserWaveLength + @" nm)",
                        UseVisualStyleBackColor = true,
                        AutoScroll = true
                    };
                    laserTab.Controls.Add(t);
                    addToolStripItem(ml);
                }
                // Keeps the running maximum width, e.g. panels of 300 and 420 pixels leave 420.
                if (_mlForms[ml.Id].Size.Width > largestTabForm)
                    largestTabForm = _mlForms[ml.Id].Size.Width;
            }

            // The en-US culture fixes the decimal separator to a period, so 41.5 shows as "41.50
            // C" on any system locale.
            measuredControl1.AddDelegate(0, "Board temperature", () => _laser.BoardTemp.ToString("0.00", new CultureInfo("en-US")) + @" C");

            var context = new ContextMenu();
            var item = new MenuItem {Name = @"Disable", Text = @"Disable Single Tab"};
            item.Click += tabSettings_klick;
            context.MenuItems.Add(item);
            laserTab.ContextMenu = context;
            // Runs before the SizeChanged handler is attached, so refresh starts only for the
            // first, selected tab.
            EvalSelectedLaserTab();
            laserTab.SizeChanged += laserTab_SizeChanged;
        }

        /// <summary>
        /// The finalizer detaches the size handler unless in the designer.
        /// </summary>
        ~MultilineForm()
        {
            if (DesignMode)
                return;
            laserTab.SizeChanged -= laserTab_SizeChanged;
        }

        private void addToolStripItem(Laser laser)
        {
            var ts = new ToolStripMenuItem(@"Laser " + laser.Id + " (" + laser.LaserWaveLength + @" nm)");
            ts.Click += _mlForms[laser.Id].calibratePowerToolStripMenuItem_Click;
            // Inserting at Count appends, so the menu entries follow the order of the sub-laser
            // enumeration.
            calibratePowerToolStripMenuItem.DropDownItems.Insert(
                calibratePowerToolStripMenuItem.DropDownItems.Count, ts);
        }

        /// <summary>
        /// Toggles automatic layout switching: "Disable" detaches the size handler and forces the
        /// tabbed layout; "Enable" reattaches it and re-evaluates the current width at once by
        /// calling the handler, which ignores its arguments.
        /// </summary>
        private void tabSettings_klick(object sender, System.EventArgs e)
        {
            if (((MenuItem) sender).Name.Contains("Disable"))
            {
                ((MenuItem) sender).Name = @"Enable";
                ((MenuItem) sender).Text = @"Enable Single Tab";
                laserTab.SizeChanged -= laserTab_SizeChanged;
                LayoutTabs();
            }
            else
            {
                ((MenuItem) sender).Name = @"Disable";
                ((MenuItem) sender).Text = @"Disable Single Tab";
                laserTab.SizeChanged += laserTab_SizeChanged;
                laserTab_SizeChanged(null, null);
            }
        }

        protected override void HandleLoginEvent(Session session)
        {
            base.HandleLoginEvent(session);
            cmdControl1.Visible = true;
            measuredControl1.Visible = true;
        }

        protected override void HandleLogoutEvent(Session session)
        {
            base.HandleLogoutEvent(session);
            cmdControl1.Visible = false;
            measuredControl1.Visible = false;
        }

        private void laserTab_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            EvalSelectedLaserTab();
        }

        private void EvalSelectedLaserTab()
        {
            foreach (var laser in _laser.getMultilineLasers().Values)
            {
                // Nothing to decide with no tabs, or in the combined layout, where every laser
                // already refreshes.
                if (laserTab.TabCount <= 0 || guiConcat) return;
                // Tab pages are named with the laser Id, so this matches the selected page to its
                // laser.
                if (laserTab.SelectedTab.Name != laser.Id.ToString())
                    laser.StopPeriodicRefresh();
                else
                    laser.StartPeriodicRefresh();
            }
        }

        private void MultilineForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (var laser in _laser.getMultilineLasers().Values)
                laser.StopPeriodicRefresh();
        }

        private void laserTab_SizeChanged(object sender, System.EventArgs e)
        {
            if (_mlForms[firstLaserTabId] != null)
                _mlForms[firstLaserTabId].Focus();

            // Two thresholds give hysteresis: with largestTabForm 300 the panels combine above 630
            // pixels and split below 615, so widths between keep the current layout instead of
            // flipping on small resizes.
            if (laserTab.Size.Width > largestTabForm*2.1 && !guiConcat)
            {
                guiConcat = true;
                InitFlowPanel();
                // ToList copies the pages first, so removing them does not alter the collection
                // being enumerated.
                foreach (TabPage page in laserTab.TabPages.Cast<TabPage>().ToList())
                    laserTab.Controls.Remove(page);
                foreach (var mlForm in _mlForms.Values)
                    panel.Controls.Add(mlForm);

                var wp = new TabPage { Controls = { panel }, 
                                       Text = @"Wavelengths", 
                                       Name = @"Wavelengths", 
                                       UseVisualStyleBackColor = true };
                laserTab.Controls.Add(wp);

                // All panels are visible together, so every sub-laser refreshes.
                foreach (var laser in _laser.getMultilineLasers().Values)
                    laser.StartPeriodicRefresh();
            }
            else if (laserTab.Size.Width < largestTabForm*2.05 && guiConcat)
                LayoutTabs();
        }

        /// <summary>
        /// Rebuilds one tab per sub-laser that has a panel, here titled only with the wavelength,
        /// then selects the first tab and, with guiConcat cleared, stops refresh for all other
        /// lasers.
        /// </summary>
        private void LayoutTabs()
        {
            guiConcat = false;
            foreach (TabPage page in laserTab.TabPages.Cast<TabPage>().ToList())
                laserTab.Controls.Remove(page);

            foreach (var laser in _laser.getMultilineLasers().Values)
            {
                if (_mlForms.ContainsKey(laser.Id))
                {
                    var t = new TabPage
                    {
                        Controls = {_mlForms[laser.Id]},
                        Name = laser.Id.ToString(),
                        Text = laser.LaserWaveLength + " nm",
                        UseVisualStyleBackColor = true,
                        AutoScroll = true
                    };
                    laserTab.Controls.Add(t);
                }
            }
            laserTab.SelectTab(0);
            EvalSelectedLaserTab();
        }

        private void InitFlowPanel()
        {
            // A new flow panel is made each time the combined layout is entered.
            panel = new CustomFlowLayoutPanel
                    {
                        AutoScroll = true,
                        FlowDirection = FlowDirection.LeftToRight,
                        Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                                  | AnchorStyles.Left)
                                 | AnchorStyles.Right
                    };
        }

        private void MultilineForm_Load(object sender, System.EventArgs e)
        {
        }

        private void MultilineForm_Resize(object sender, System.EventArgs e)
        {
            // Stretches the TEC settings up to 10 pixels short of the autostart control, capped at
            // 550; with the designer positions 474 - 11 - 10 gives 453.
            tecSettingsControl1.Width = System.Math.Min(autostartControlMultiline1.Left - tecSettingsControl1.Left - 10, 550);
        }
    }
}
