// Stand-in for a DockPanelSuite theme package: DockPanelSuite 3.1.1 shows no content until
// DockPanel.Theme is set, and no theme package is served. PlainTheme is a plain ThemeBase that
// supplies every factory the dock panel asks for and draws tabs, captions, auto-hide strips,
// dock indicators and the drop outline simply in system colours; its splitters size the panes.
// Under Mono, which does not cut child windows to their Region, it also keeps the MdiClient and
// the auto-hide strip where the dock panel's Region would have shown them, and keeps the active
// MDI form and the document the pane shows in step, which Windows does for the panel.
// (DockPanelSuite turns dragging panes off under Mono, so the indicators and outline only show on
// Windows.)
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            Factory factory = new Factory();
            Extender.DockPaneStripFactory = factory;
            Extender.DockPaneCaptionFactory = factory;
            Extender.AutoHideStripFactory = factory;
            Extender.AutoHideWindowFactory = factory;
            Extender.DockWindowFactory = factory;
            Extender.DockPaneSplitterControlFactory = factory;
            Extender.WindowSplitterControlFactory = factory;
            Extender.DockIndicatorFactory = factory;
            Extender.DockOutlineFactory = factory;
            Extender.PaneIndicatorFactory = factory;
            Extender.PanelIndicatorFactory = factory;
        }

        /// <summary>
        /// Tab, caption and strip text is drawn with this helper so every part looks alike.
        /// </summary>
        internal static void DrawTab(Graphics g, Rectangle bounds, string text, Font font, bool active, bool vertical)
        {
            Color back = active ? SystemColors.Window : SystemColors.Control;
            using (SolidBrush brush = new SolidBrush(back))
                g.FillRectangle(brush, bounds);
            g.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                if (!vertical)
                {
                    g.DrawString(text, font, SystemBrushes.ControlText, bounds, format);
                    return;
                }
                // Vertical text is drawn level on a bitmap that is then turned a quarter clockwise.
                using (Bitmap bitmap = new Bitmap(bounds.Height - 2, bounds.Width - 2))
                {
                    using (Graphics bg = Graphics.FromImage(bitmap))
                    {
                        bg.Clear(back);
                        bg.DrawString(text, font, SystemBrushes.ControlText, new Rectangle(0, 0, bitmap.Width, bitmap.Height), format);
                    }
                    bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    g.DrawImageUnscaled(bitmap, bounds.X + 1, bounds.Y + 1);
                }
            }
        }

        internal static int TextLength(string text, Font font)
        {
            return TextRenderer.MeasureText(text ?? string.Empty, font).Width + 12;
        }

        private class Factory : DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockPaneSplitterControlFactory,
            DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PlainDockPaneStrip(pane); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PlainDockPaneCaption(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new PlainAutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new PlainAutoHideWindow(panel); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new PlainDockWindow(dockPanel, dockState); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new PlainSplitter(host); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
            public DockOutlineBase CreateDockOutline() { return new PlainDockOutline(); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new PlainPaneIndicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new PlainPanelIndicator(style); }
        }

        /// <summary>
        /// The edge of a dock window or of the auto-hide window that drags to size it.
        /// </summary>
        private class PlainSplitter : SplitterBase
        {
            private readonly ISplitterHost m_host;

            public PlainSplitter(ISplitterHost host) { m_host = host; }

            protected override int SplitterSize
            {
                get { return m_host.IsDockWindow ? m_host.DockPanel.Theme.Measures.SplitterSize : m_host.DockPanel.Theme.Measures.AutoHideSplitterSize; }
            }

            protected override void StartDrag()
            {
                m_host.DockPanel.BeginDrag(m_host, m_host.DragControl.RectangleToScreen(Bounds));
            }
        }

        /// <summary>
        /// The window that slides out from an auto-hide strip: the splitter on the side away
        /// from the strip, the active pane in the rest.
        /// </summary>
        private class PlainAutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public PlainAutoHideWindow(DockPanel dockPanel) : base(dockPanel) { }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                switch (DockState)
                {
                    case DockState.DockLeftAutoHide: m_splitter.Dock = DockStyle.Right; break;
                    case DockState.DockRightAutoHide: m_splitter.Dock = DockStyle.Left; break;
                    case DockState.DockTopAutoHide: m_splitter.Dock = DockStyle.Bottom; break;
                    case DockState.DockBottomAutoHide: m_splitter.Dock = DockStyle.Top; break;
                }
                if (ActivePane != null)
                    ActivePane.Bounds = DisplayingRectangle;
                base.OnLayout(levent);
            }
        }

        private class PlainDockWindow : DockWindow
        {
            private Size m_border;

            public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }

            /// <summary>
            /// Under Mono the MdiClient's border lies around the documents (PlaceMdiClient): the
            /// document pane keeps that far inside, so the border leaves the splitters beside it free.
            /// </summary>
            public override Rectangle DisplayingRectangle
            {
                get { return m_border.IsEmpty ? base.DisplayingRectangle : Rectangle.Inflate(ClientRectangle, -m_border.Width, -m_border.Height); }
            }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                base.OnLayout(levent);
                PlaceMdiClient();
            }

            protected override void OnLocationChanged(System.EventArgs e)
            {
                base.OnLocationChanged(e);
                PlaceMdiClient();
            }

            private void MdiClientMoved(object sender, System.EventArgs e)
            {
                PlaceMdiClient();
            }

            /// <summary>
            /// Mono brings an MDI form to the front (Form.Activate, the window list) without the
            /// dock panel showing it; the document pane then takes that form as its active one.
            /// </summary>
            private void MdiClientLayout(object sender, LayoutEventArgs e)
            {
                IDockContent content = ((Form)((Control)sender).Parent).ActiveMdiChild as IDockContent;
                if (content != null && content.DockHandler.DockPanel == DockPanel && content.DockHandler.Pane != null
                    && content.DockHandler.Pane.ActiveContent != content)
                {
                    content.DockHandler.Pane.ActiveContent = content;
                    content.DockHandler.Pane.PerformLayout();
                }
            }

            /// <summary>
            /// With DockingMdi the form's MdiClient fills the form behind the dock panel, and the
            /// panel's Region leaves a hole over the document area. Mono does not cut child
            /// windows to their Region, so there the MdiClient is put over the document area,
            /// below the document tabs, just above the dock panel while documents show.
            /// </summary>
            private void PlaceMdiClient()
            {
                if (DockState != DockState.Document || DockPanel.DocumentStyle != DocumentStyle.DockingMdi
                    || System.Type.GetType("Mono.Runtime") == null || DockPanel.Parent == null)
                    return;
                Control parent = DockPanel.Parent;
                foreach (Control control in parent.Controls)
                {
                    MdiClient client = control as MdiClient;
                    if (client == null)
                        continue;
                    // The dock panel puts the documents where the pane shows below its tabs,
                    // reckoned on the screen (which, while the form loads, Mono reckons apart for
                    // the panel and the MdiClient). The MdiClient's client area is put there the
                    // same way and its border around it, so that it shows no scroll bars: they
                    // can hang Mono while the splash runs on its own thread. Until a pane shows,
                    // the MdiClient lies behind the dock panel. The panes, not Visible, tell:
                    // Visible stays false until the form is shown.
                    Rectangle bounds = DockPanel.DocumentWindowBounds;
                    bounds.Offset(DockPanel.Location);
                    if (VisibleNestedPanes.Count > 0)
                    {
                        DockPane pane = VisibleNestedPanes[0];
                        bounds = pane.ClientRectangle;
                        foreach (Control strip in pane.Controls)
                        {
                            if (strip is DockPaneStripBase)
                            {
                                bounds.Y += strip.Bottom;
                                bounds.Height -= strip.Bottom;
                                // A pane shown again sizes its tab row after this.
                                strip.SizeChanged -= MdiClientMoved;
                                strip.SizeChanged += MdiClientMoved;
                            }
                        }
                        bounds = parent.RectangleToClient(pane.RectangleToScreen(bounds));
                    }
                    // Mono moves the X windows of a layout after it, so the screen may still show
                    // the dock window at its old place: then it is placed again once they moved.
                    Point location = DockPanel.Location;
                    location.Offset(Location);
                    if (parent.PointToClient(PointToScreen(Point.Empty)) != location && IsHandleCreated)
                        BeginInvoke(new MethodInvoker(PlaceMdiClient));
                    Size border = new Size((client.Width - client.ClientSize.Width) / 2, (client.Height - client.ClientSize.Height) / 2);
                    // A new border first moves the document pane (DisplayingRectangle).
                    if (border != m_border)
                    {
                        m_border = border;
                        PerformLayout();
                        return;
                    }
                    bounds.Inflate(border);
                    client.Dock = DockStyle.None;
                    client.Bounds = bounds;
                    // The dock panel docks the MdiClient to Fill again when it becomes visible, and
                    // Mono may report an earlier place later: either puts it back here.
                    client.LocationChanged -= MdiClientMoved;
                    client.LocationChanged += MdiClientMoved;
                    client.SizeChanged -= MdiClientMoved;
                    client.SizeChanged += MdiClientMoved;
                    client.Layout -= MdiClientLayout;
                    client.Layout += MdiClientLayout;
                    // The panel places the documents through the MdiClient's layout.
                    client.PerformLayout();
                    int index = parent.Controls.GetChildIndex(DockPanel);
                    if ((parent.Controls.GetChildIndex(client) > index) == (VisibleNestedPanes.Count > 0))
                        parent.Controls.SetChildIndex(client, index);
                }
            }
        }
    }
}
