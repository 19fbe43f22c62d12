/*
 * Exercises both skinned form classes through their recording subclasses AlForm and FixForm. Most
 * tests are theories that run once per class, with Create choosing the subclass and setting
 * properties through dynamic. Window messages go straight into WndProc through Ui.Send. Ui.Grant
 * plays the window manager, so maximize, restore and minimize requests take effect and report a
 * size change. The tests cover skin and title painting, repainting, centring on load, which
 * caption buttons stand, button actions and their events, edge hit-tests, error reporting,
 * activation, caption double-clicks, the style written on load, the soft MDI client and localized
 * tooltips. A second class checks that form-level enter and leave events fire once per crossing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AlvaLix.Skin.Tests
{
    /// <summary>
    /// BasicAlForm and BasicFixAlForm: the skinned window family.
    /// </summary>
    public class FormFamilyTests
    {
        /// <summary>
        /// Any type other than BasicAlForm gets a FixForm. The dynamic variable lets one code path
        /// set FormSystemBtnSet and IsResize on either class without a cast.
        /// </summary>
        static Form Create(Type type, FormSystemBtn setting, bool isResize = true)
        {
            // The cast to Form gives both branches of the conditional a common type.
            dynamic f = type == typeof(BasicAlForm) ? (Form)new AlForm() : new FixForm();
            f.FormSystemBtnSet = setting;
            f.IsResize = isResize;
            return f;
        }

        [Theory]
        [InlineData(typeof(BasicAlForm))]
        [InlineData(typeof(BasicFixAlForm))]
        public void SkinIsNineSlicedWithTheTitleInTitleColor(Type type)
        {
            // A 30x30 skin with 10 px margins: red top-left corner, blue bottom-right corner, green centre.
            Bitmap skin = new Bitmap(30, 30);
            using (Graphics g = Graphics.FromImage(skin))
            {
                g.Clear(Color.Gray);
                g.FillRectangle(Brushes.Red, 0, 0, 10, 10);
                g.FillRectangle(Brushes.Blue, 20, 20, 10, 10);
                // Lime is full green, unlike Color.Green. The centre cell covers 10 to 19 on both
                // axes, so each of the nine slices has a single colour.
                g.FillRectangle(Brushes.Lime, 10, 10, 10, 10);
            }
            using (Form f = Create(type, FormSystemBtn.SystemNo))
            {
                dynamic d = f;
                d.BacklightImg = skin;
                // The rectangle's four fields carry the left, top, right and bottom margins, not a
                // position and a size.
                d.BacklightLTRB = new Rectangle(10, 10, 10, 10);
                d.TitleColor = Color.Yellow;
                d.TitleLocation = new Point(60, 60);
                f.Text = "Skinned";
                using (Bitmap shot = Ui.Paint(f))
                {
                    int w = f.Width, h = f.Height;
                    // (8, 8) lies inside the 10 px top-left corner, and (w-9, h-9) lies inside the
                    // bottom-right corner at any form size. (w/2, h-40) falls in the stretched
                    // centre, clear of the 10 px bottom strip.
                    Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(8, 8).ToArgb());
                    Assert.Equal(Color.Blue.ToArgb(), shot.GetPixel(w - 9, h - 9).ToArgb());
                    Assert.Equal(Color.Lime.ToArgb(), shot.GetPixel(w / 2, h - 40).ToArgb());
                    // Corners keep their size (libgdiplus leaves out edge strips cut from the image's border).
                    Assert.NotEqual(Color.Red.ToArgb(), shot.GetPixel(16, 8).ToArgb());
                    // The title must appear in the 60x16 box at TitleLocation and not in the same
                    // box 30 px lower.
                    Assert.True(Ui.Has(shot, new Rectangle(60, 60, 60, 16), Color.Yellow));
                    Assert.False(Ui.Has(shot, new Rectangle(60, 90, 60, 16), Color.Yellow));
                }
                // Changes after the first draw reach the skin too.
                d.TitleColor = Color.Cyan;
                using (Bitmap shot = Ui.Paint(f))
                    Assert.True(Ui.Has(shot, new Rectangle(60, 60, 60, 16), Color.Cyan));
                // Hiding the title and showing it again must keep the latest colour.
                d.TitleIsVisible = false;
                d.TitleIsVisible = true;
                using (Bitmap shot = Ui.Paint(f))
                    Assert.True(Ui.Has(shot, new Rectangle(60, 60, 60, 16), Color.Cyan));
                // Swapping in a blank bitmap must remove the red corner, which shows that the new
                // image is drawn.
                d.BacklightImg = new Bitmap(30, 30);
                using (Bitmap shot = Ui.Paint(f))
                    Assert.NotEqual(Color.Red.ToArgb(), shot.GetPixel(8, 8).ToArgb());
            }
        }

        [Theory]
        [InlineData(typeof(BasicAlForm))]
        [InlineData(typeof(BasicFixAlForm))]
        public void PaintsAgainAfterTheFirstPaint(Type type)
        {
            using (Form f = Create(type, FormSystemBtn.SystemAll))
            {
                // The buttons paint their background through the form's OnPaint too, clipped to themselves.
                int paints = 0;
                // Only a paint clipped to the whole client area counts as the form's own repaint.
                f.Paint += (s, e) => paints += e.ClipRectangle == f.ClientRectangle ? 1 : 0;
                f.Show();
                Application.DoEvents();
                // first is taken after the initial show, so the next check needs a second full
                // paint.
                int first = paints;
                Assert.NotEqual(0, first);
                f.Invalidate();
                Application.DoEvents();
                Assert.True(paints > first);

                // Each resize draws through a new Graphics and lets the last one go.
                Graphics last = (Graphics)type.GetField("gp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);
                f.Width += 10;
                // A disposed Graphics throws ArgumentException on property access, so the throw
                // shows the resize released the old gp.
                Assert.Throws<ArgumentException>(() => last.DpiX);
            }
        }

        [Fact]
        public void CentresOnTheWorkingAreaOrTheOwnerOnLoad()
        {
            Size area = Screen.PrimaryScreen.WorkingArea.Size;
            using (var owner = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 80), Size = new Size(701, 601) })
            using (var centred = new AlForm { StartPosition = FormStartPosition.CenterScreen })
            using (var child = new AlForm { StartPosition = FormStartPosition.CenterParent })
            {
                centred.Show();
                // CenterScreen gives (area - size) / 2 on each axis, measured from the origin. For
                // example, a 1024x738 area and a 300x300 form give (362, 219). LoadedAt is taken
                // just after base.OnLoad, so placement must be done by then.
                Assert.Equal(new Point((area.Width - centred.Width) / 2, (area.Height - centred.Height) / 2), centred.LoadedAt);
                owner.Show();
                child.Show(owner);
                // The owner's odd sizes make the integer division visible. A 300-wide child lands
                // at x = 100 + 401 / 2 = 300.
                Assert.Equal(new Point(100 + (701 - child.Width) / 2, 80 + (601 - child.Height) / 2), child.LoadedAt);
            }
        }

        // Buttons standing on the form (y 6); the others are parked above it (y -20).
        [Theory]
        [InlineData(typeof(BasicAlForm), FormSystemBtn.SystemAll, "close max mini", "close restore mini")]
        [InlineData(typeof(BasicAlForm), FormSystemBtn.SystemNo, "", "")]
        [InlineData(typeof(BasicAlForm), FormSystemBtn.btn_close, "close", "close")]
        [InlineData(typeof(BasicAlForm), FormSystemBtn.btn_miniAndbtn_close, "close mini", "close mini")]
        [InlineData(typeof(BasicAlForm), FormSystemBtn.btn_maxAndbtn_close, "close max", "close restore")]
        [InlineData(typeof(BasicFixAlForm), FormSystemBtn.SystemAll, "close max mini", "close restore mini")]
        [InlineData(typeof(BasicFixAlForm), FormSystemBtn.SystemNo, "", "")]
        [InlineData(typeof(BasicFixAlForm), FormSystemBtn.btn_close, "close", "close")]
        [InlineData(typeof(BasicFixAlForm), FormSystemBtn.btn_miniAndbtn_close, "close mini", "close mini")]
        [InlineData(typeof(BasicFixAlForm), FormSystemBtn.btn_maxAndbtn_close, "close max", "close restore")]
        public void SystemButtonsFollowTheSetting(Type type, FormSystemBtn setting, string normal, string maximized)
        {
            using (Form f = Create(type, setting))
            {
                f.Show();
                Assert.Equal(normal, Standing(f));
                // Setting Maximized only records the request. Grant applies it and raises
                // OnSizeChanged, after which restore must have taken the maximize button's place.
                f.WindowState = FormWindowState.Maximized;
                Ui.Grant(f);
                Assert.Equal(maximized, Standing(f));
            }
        }

        /// <summary>
        /// Lists the buttons whose top is 6, joined by spaces in the slots' enumeration order. It
        /// also checks each one's distance from the right edge: close 43, max or restore 68, and
        /// mini 93, or 68 when mini stands with close only. On a 300-wide form, close sits at Left
        /// 257. A top other than 6 or -20 fails at once.
        /// </summary>
        static string Standing(Form f)
        {
            var slots = new Dictionary<string, int> { { "close", 43 }, { "max", 68 }, { "restore", 68 }, { "mini", 93 } };
            var up = new List<string>();
            foreach (var slot in slots)
            {
                Button b = Ui.Button(f, "btn_" + slot.Key);
                Assert.Contains(b.Top, new[] { 6, -20 });
                if (b.Top != 6)
                    continue;
                // Minimize takes the maximize slot when there is no maximize button.
                bool miniAlone = slot.Key == "mini" && ((dynamic)f).FormSystemBtnSet == FormSystemBtn.btn_miniAndbtn_close;
                Assert.Equal(f.Width - (miniAlone ? 68 : slot.Value), b.Left);
                up.Add(slot.Key);
            }
            return string.Join(" ", up);
        }

        [Theory]
        [InlineData(typeof(BasicAlForm))]
        [InlineData(typeof(BasicFixAlForm))]
        public void ButtonsMinimizeMaximizeRestoreAndClose(Type type)
        {
            var log = new List<string>();
            var trace = new StringWriter();
            var listener = new TextWriterTraceListener(trace);
            // LogManager writes through Trace, so this listener captures the form's log lines in
            // trace.
            Trace.Listeners.Add(listener);
            try
            {
                using (Form f = Create(type, FormSystemBtn.SystemAll))
                {
                    dynamic d = f;
                    // Builds a handler that logs the given name whenever its event fires.
                    EventHandler on(string name) => (s, e) => log.Add(name);
                    d.FormMaximizing += on("maximizing");
                    d.FormMaximized += on("maximized");
                    d.FormRestoring += on("restoring");
                    d.FormRestored += on("restored");
                    d.FormMining += on("mining");
                    d.MiniFormHandler += on("mini");
                    // Only BasicAlForm exposes FormWindowStateChanged, which is why FixForm's
                    // expected list drops the "state" entries.
                    if (f is BasicAlForm a)
                        a.FormWindowStateChanged += (s, e) => log.Add("state " + f.WindowState);
                    f.Show();
                    Size normal = f.Size;

                    Ui.Click(f, "btn_max");
                    // The grant reports a size 300 by 200 larger with the maximize, so the restore
                    // can be checked against the earlier size.
                    Ui.Grant(f, new Size(normal.Width + 300, normal.Height + 200));
                    Ui.Click(f, "btn_restore");
                    Ui.Grant(f);
                    // Only BasicAlForm is held to returning to the exact pre-maximize size.
                    if (f is BasicAlForm)
                        Assert.Equal(normal, f.Size);
                    Ui.Click(f, "btn_mini");
                    Ui.Grant(f);
                    Assert.Equal(FormWindowState.Minimized, f.WindowState);
                    // Restoring from the taskbar comes as a system command; a size set while
                    // minimized is the one the form is restored to.
                    Ui.Send(f, 0x112, 0xF120, Point.Empty);
                    Assert.Equal(normal, f.RestoreBounds.Size);

                    Ui.Click(f, "btn_close");
                    // Closing a form shown without a dialog loop disposes it.
                    Assert.True(f.IsDisposed);
                }
                // The writer is flushed before trace is read below.
                listener.Flush();
            }
            finally
            {
                // Trace.Listeners is process-wide, so the listener is removed even if an assertion
                // fails.
                Trace.Listeners.Remove(listener);
            }
            var expected = new List<string> { "maximizing", "maximized", "state Maximized", "restoring", "restored", "state Normal", "mining", "mini", "state Minimized" };
            if (type == typeof(BasicFixAlForm))
                expected.RemoveAll(e => e.StartsWith("state"));
            else
                Assert.Contains("close on  basicalform", trace.ToString());
            Assert.Equal(expected, log);
        }

        [Theory]
        [InlineData(typeof(BasicAlForm))]
        [InlineData(typeof(BasicFixAlForm))]
        public void HitTestsGiveEdgesAndCornersWhenResizable(Type type)
        {
            using (Form f = Create(type, FormSystemBtn.SystemAll))
            using (Form fixedSize = Create(type, FormSystemBtn.SystemAll, isResize: false))
            {
                f.Show();
                fixedSize.Show();
                // Each probe sits 3 px inside an edge or corner, or at the centre.
                int w = f.Width, h = f.Height, mx = w / 2, my = h / 2;
                var zones = new[]
                {
                    new { At = new Point(3, 3), Code = 13 }, new { At = new Point(3, h - 3), Code = 16 },
                    new { At = new Point(3, my), Code = 10 }, new { At = new Point(w - 3, 3), Code = 14 },
                    new { At = new Point(w - 3, h - 3), Code = 17 }, new { At = new Point(w - 3, my), Code = 11 },
                    new { At = new Point(mx, 3), Code = 12 }, new { At = new Point(mx, h - 3), Code = 15 },
                    new { At = new Point(mx, my), Code = 2 },
                };
                foreach (var zone in zones)
                {
                    // 0x84 is the hit-test message. The expected codes are Win32's HT values, for
                    // example 13 for HTTOPLEFT and 2 for HTCAPTION, so the middle of the form is a
                    // drag area.
                    Assert.Equal(zone.Code, (int)Ui.Send(f, 0x84, 0, zone.At).Result);
                    // A form with IsResize false answers caption everywhere, so it can be dragged
                    // but never resized.
                    Assert.Equal(2, (int)Ui.Send(fixedSize, 0x84, 0, zone.At).Result);
                }
            }
        }

        [Theory]
        [InlineData(typeof(BasicAlForm))]
        [InlineData(typeof(BasicFixAlForm))]
        public void FaultsInMessageHandlersAreReported(Type type)
        {
            Exception seen = null;
            System.Threading.ThreadExceptionEventHandler report = (s, e) => seen = e.Exception;
            Application.ThreadException += report;
            using (Form f = Create(type, FormSystemBtn.SystemAll))
            {
                f.MouseDown += (s, e) => throw new InvalidOperationException("handler");
                f.Show();
                try
                {
                    // A left-button-down at (50, 50) reaches the throwing MouseDown handler.
                    Ui.Send(f, 0x201, 1, new Point(50, 50));
                }
                catch (System.Reflection.TargetInvocationException e)
                {
                    // Ui.Send invokes WndProc by reflection, so an exception that is not routed to
                    // Application.ThreadException arrives wrapped. Either way, the handler's
                    // exception must be recovered.
                    seen = e.InnerException;
                }
                finally
                {
                    // ThreadException is static, so the handler is removed even when the send
                    // throws.
                    Application.ThreadException -= report;
                }
            }
            // The null-conditional turns "nothing reported" into a failed comparison rather than a
            // NullReferenceException.
            Assert.Equal("handler", seen?.Message);
        }

        [Fact]
        public void ActivationIsReportedUnlessAnotherFormIsModal()
        {
            var seen = new List<bool>();
            using (var f = new AlForm())
            {
                f.FormActivedChanged += (s, active) => { Assert.Same(f, s); seen.Add(active); };
                f.Show();
                // The test expects 0 and 0x200000 to read as inactive and 1 as active. 0x200000
                // has a low word of zero.
                foreach (long wParam in new long[] { 0, 0x200000, 1 })
                    Ui.Send(f, 0x86, wParam, Point.Empty);
                Assert.Equal(new[] { false, false, true }, seen);

                using (var modal = new AlForm { IsModelForm = true })
                {
                    modal.Show();
                    // While another form marked IsModelForm is shown, an activation of f must not
                    // be reported.
                    Ui.Send(f, 0x86, 1, Point.Empty);
                }
                Assert.Equal(3, seen.Count);
            }
        }

        [Fact]
        public void CaptionDoubleClickIsSwallowedWithoutAMaximizeButton()
        {
            // Reports whether the caption double-click (0xA3, Win32's WM_NCLBUTTONDBLCLK) reached
            // the default window procedure, which is where the system's own maximize happens.
            Func<Form, bool> reachesDefault = f =>
            {
                f.Show();
                Ui.Send(f, 0xA3, 2, new Point(50, 10));
                return ((dynamic)f).Defaulted.Contains(0xA3);
            };
            using (Form all = Create(typeof(BasicAlForm), FormSystemBtn.SystemAll))
            using (Form closeOnly = Create(typeof(BasicAlForm), FormSystemBtn.btn_close))
            using (var noDoubleClick = new AlForm { IsDoubleClickMax = false })
            using (Form fixAll = Create(typeof(BasicFixAlForm), FormSystemBtn.btn_maxAndbtn_close))
            using (Form fixMini = Create(typeof(BasicFixAlForm), FormSystemBtn.btn_miniAndbtn_close))
            {
                Assert.True(reachesDefault(all));
                // Without a maximize button, or with IsDoubleClickMax false, the form swallows the
                // message.
                Assert.False(reachesDefault(closeOnly));
                Assert.False(reachesDefault(noDoubleClick));
                Assert.True(reachesDefault(fixAll));
                Assert.False(reachesDefault(fixMini));
            }
        }

        /// <summary>
        /// Short names for the style bits so the rows fit. The values equal Win32's WS_ constants.
        /// </summary>
        const int Max = Ui.WS_MAXIMIZEBOX, Min = Ui.WS_MINIMIZEBOX, Menu = Ui.WS_SYSMENU, Frame = Ui.WS_THICKFRAME;

        // Seeded styles stand for what the window had before load; 0x1 is any other style bit.
        [Theory]
        [InlineData(typeof(BasicAlForm), FormSystemBtn.SystemAll, true, Max | 0x1, Max | 0x1 | Menu | Frame)]
        [InlineData(typeof(BasicAlForm), FormSystemBtn.btn_miniAndbtn_close, false, Max | 0x1, 0x1 | Min | Menu)]
        [InlineData(typeof(BasicAlForm), FormSystemBtn.btn_maxAndbtn_close, false, 0x1, 0x1 | Max | Menu)]
        [InlineData(typeof(BasicFixAlForm), FormSystemBtn.SystemAll, false, Max | 0x1, Max | 0x1 | Min | Menu)]
        [InlineData(typeof(BasicFixAlForm), FormSystemBtn.btn_miniAndbtn_close, true, Max | 0x1, 0x1 | Min | Menu | Frame)]
        public void LoadWritesTheWindowStyle(Type type, FormSystemBtn setting, bool isResize, int seed, int expected)
        {
            using (Form f = Create(type, setting, isResize))
            {
                // Seeding the style before Show shows which bits load adds and which it strips.
                // For example, the second row starts at Max|0x1 and must end at 0x1|Min|Menu: Max
                // is dropped, and with IsResize false there is no thick frame.
                Ui.Style(f, seed);
                f.Show();
                Assert.Equal(expected, Ui.Style(f));
            }
        }

        [Fact]
        public void SoftMdiContainerHostsAnMdiClient()
        {
            // MdiLocation and MdiSize give the client's bounds inside the form.
            using (var f = new AlForm { IsMdiContainer = true, MdiLocation = new Point(10, 40), MdiSize = new Size(120, 90) })
            {
                f.Show();
                MdiClient client = f.AmdiForm;
                Assert.Contains(client, f.Controls.Cast<Control>());
                Assert.Equal(new Rectangle(10, 40, 120, 90), client.Bounds);

                // Turning the container off must remove the client from Controls and make the
                // property read false.
                f.IsMdiContainer = false;
                Assert.False(f.IsMdiContainer);
                Assert.DoesNotContain(client, f.Controls.Cast<Control>());

                // Turning it back on must leave AmdiForm holding an undisposed client that is back
                // in Controls.
                f.IsMdiContainer = true;
                Assert.True(f.IsMdiContainer);
                Assert.False(f.AmdiForm.IsDisposed);
                Assert.Contains(f.AmdiForm, f.Controls.Cast<Control>());
            }
        }

        [Theory]
        [InlineData(typeof(BasicAlForm))]
        [InlineData(typeof(BasicFixAlForm))]
        public void TooltipsComeInTheLanguageManagersCulture(Type type)
        {
            string before = Common.LanguageManager.CurrentLanguageName;
            // The language is set before Create, so the form's construction sees fr-FR.
            Common.LanguageManager.CurrentLanguageName = "fr-FR";
            try
            {
                using (Form f = Create(type, FormSystemBtn.SystemAll))
                {
                    // Construction must have copied the language manager's name into the thread's
                    // UI culture.
                    Assert.Equal("fr-FR", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
                    // toolTip1 is looked up on the declared base type because it is private there.
                    ToolTip tips = (ToolTip)f.GetType().BaseType.GetField("toolTip1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);
                    string[] shown = new[] { "btn_close", "btn_mini", "btn_restore", "btn_max" }.Select(b => tips.GetToolTip(f.Controls[b])).ToArray();
                    Assert.Equal(new[] { "Close", "Minimize", "Restore", "Maximize" }, shown);
                }
            }
            finally
            {
                // The language name is static, so it is restored for later tests even if an
                // assertion fails.
                Common.LanguageManager.CurrentLanguageName = before;
            }
        }
    }

    public class MouseCrossingTests
    {
        [Fact]
        public void EnterAndLeaveAreRaisedOncePerCrossing()
        {
            var log = new List<string>();
            using (var f = new FixForm())
            {
                f.MouseEnterForm += (s, e) => log.Add("enter");
                f.MouseLeaveForm += (s, e) => log.Add("leave");
                f.Show();
                // Calls the protected OnMouseEnter and OnMouseLeave by reflection, as real pointer
                // movement would.
                Action<Control, string> raise = (c, name) => Ui.Call(c, typeof(Control), name, EventArgs.Empty);
                raise(f, "OnMouseEnter");
                // A second enter while the pointer is already inside must not be reported.
                raise(f, "OnMouseEnter");
                raise(f, "OnMouseLeave");
                // Moving onto the form's own button counts as entering again. Of the button's
                // leave and the form's following leave, only one is reported.
                raise(f.Controls["btn_close"], "OnMouseEnter");
                raise(f.Controls["btn_close"], "OnMouseLeave");
                raise(f, "OnMouseLeave");
            }
            Assert.Equal(new[] { "enter", "leave", "enter", "leave" }, log);
        }
    }
}
