/*
 * Drives the panel the way a host would. TestPanel records every backInfo event, feeds left-button
 * mouse events through the protected OnMouse methods, and clicks context-menu items by name. Cut
 * reads the static ImageEditInterface.imgResult. Gradient images encode each pixel's coordinates
 * in red and green, so a sampled colour shows which source pixel was drawn or cut. The tests cover
 * fit-to-panel zoom, region drawing and clamping, mapping a region back to the original, cut
 * errors, edge resizing and moving, cursors, fixed-size crops and alpha.
 */
#region Using directives
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xunit;
#endregion

namespace PriviZo.Functions.ImageEdit.Tests
{
    /// <summary>
    /// 像宿主一样使用面板：设置图像，发出鼠标事件，点击右键菜单
    /// </summary>
    public class ndImageEditPanelTests
    {
        #region 测试辅助
        private class TestPanel : ndImageEditPanel
        {
            public List<BackInfo> Infos = new List<BackInfo>();

            public TestPanel(int width, int height, Image image)
            {
                this.Size = new Size(width, height);
                // Attached before ImgOrigin is assigned, so the PersentChange and ImgSizeChange
                // raised by loading the image are recorded.
                this.backInfo += (sender, info) => Infos.Add(info);
                this.ImgOrigin = image;
            }

            public void Mouse(string action, int x, int y)
            {
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                if (action == "down")
                {
                    OnMouseDown(e);
                }
                else if (action == "up")
                {
                    OnMouseUp(e);
                }
                else
                {
                    OnMouseMove(e);
                }
            }

            public void Drag(int x1, int y1, int x2, int y2)
            {
                Mouse("down", x1, y1);
                // Only one move is sent, so the panel sees the drag's end point directly.
                Mouse("move", x2, y2);
                Mouse("up", x2, y2);
            }

            public void Menu(string name)
            {
                // Items are looked up by the Name set in the designer, such as tsmiCut or
                // tsmiCancel.
                this.ContextMenuStrip.Items[name].PerformClick();
            }

            public Bitmap Cut()
            {
                // imgResult is static and shared, so it is cleared first; a failed cut then
                // returns null instead of an earlier result.
                ImageEditInterface.imgResult = null;
                Menu("tsmiCut");
                return (Bitmap)ImageEditInterface.imgResult;
            }
        }

        //每个像素的颜色为(x, y, 0)的渐变图像
        private static Bitmap gradient(int width, int height)
        {
            Bitmap image = new Bitmap(width, height);
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    // Both dimensions must be at most 256, because FromArgb rejects components
                    // above 255.
                    image.SetPixel(x, y, Color.FromArgb(x, y, 0));
                }
            }
            return image;
        }

        private static Bitmap paint(Control panel)
        {
            Bitmap shot = new Bitmap(panel.Width, panel.Height);
            // DrawToBitmap runs the panel's paint handler, so the shot holds exactly what the
            // panel draws.
            panel.DrawToBitmap(shot, new Rectangle(Point.Empty, panel.Size));
            return shot;
        }
        #endregion 测试辅助

        [Fact]
        public void ShowImage_FitsCentresPaintsAndRefitsOnResize()
        {
            Bitmap image = gradient(240, 200);
            TestPanel panel = new TestPanel(160, 100, image);
            Assert.Same(image, panel.ImgOrigin);
            // Fitting 240x200 into 160x100 gives ratios of 0.67 and 0.5, so the smaller one is
            // used. The image is shown at 120x100, centred at x offset 20.
            Assert.Equal(50, panel.ZoonPersent);
            Assert.Equal(EditState.BeginCut, panel.ImgEditState);
            Assert.Equal(new[] { BackInfo.PersentChange, BackInfo.ImgSizeChange }, panel.Infos.ToArray());
            Bitmap shot = paint(panel);
            // x=10 lies left of the image, which starts at x=20, so only background shows there.
            Assert.Equal(panel.BackColor.ToArgb(), shot.GetPixel(10, 50).ToArgb());
            // Panel (80,50) minus offset (20,0) is (60,50), and at 50% that is source (120,100).
            // The ranges allow for interpolation.
            Color shown = shot.GetPixel(80, 50);
            Assert.InRange(shown.R, 116, 124);
            Assert.InRange(shown.G, 96, 104);

            panel.Infos.Clear();
            panel.Size = new Size(400, 300);
            // At 400x300 the image fits without scaling and is centred at (80,50), so panel
            // (80,50) shows source pixel (0,0), which is black.
            Assert.Equal(100, panel.ZoonPersent);
            Assert.Equal(new[] { BackInfo.PersentChange, BackInfo.ImgSizeChange }, panel.Infos.ToArray());
            Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), paint(panel).GetPixel(80, 50).ToArgb());
        }

        [Fact]
        public void MarkRegion_DrawsDashedRegionThatStaysOnTheImage()
        {
            TestPanel panel = new TestPanel(100, 100, gradient(100, 100));
            // The drag ends outside the 100x100 image, so the region is clamped: (60,70) to
            // (100,100) gives 40x30.
            panel.Drag(60, 70, 150, 150);
            Assert.Equal(EditState.Cutting, panel.ImgEditState);
            Assert.Contains(BackInfo.CutValueChange, panel.Infos);
            // (80,70) lies on the region's top edge, which is drawn in white or black dashes.
            Color border = paint(panel).GetPixel(80, 70);
            Assert.True(border.ToArgb() == Color.White.ToArgb() || border.ToArgb() == Color.Black.ToArgb());
            Assert.Equal(new Size(40, 30), panel.Cut().Size);
        }

        [Fact]
        public void Cut_MapsRegionBackToTheOriginalBelowFullSize()
        {
            TestPanel panel = new TestPanel(160, 100, gradient(240, 200));
            // At 50% with offset (20,0), panel (40,20)-(80,60) maps to source (40,40)-(120,120).
            // That gives 80x80, whose last pixel is source (119,119).
            panel.Drag(40, 20, 80, 60);
            Bitmap result = panel.Cut();
            Assert.Equal(new Size(80, 80), result.Size);
            Assert.Equal(Color.FromArgb(40, 40, 0).ToArgb(), result.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb(119, 119, 0).ToArgb(), result.GetPixel(79, 79).ToArgb());
            Assert.Equal(BackInfo.CutFinish, panel.Infos[panel.Infos.Count - 1]);
            Assert.Equal(EditState.None, panel.ImgEditState);
        }

        [Fact]
        public void CutError_WithNoRegionOrAfterRestore()
        {
            TestPanel panel = new TestPanel(100, 100, gradient(100, 100));
            Assert.Null(panel.Cut());
            Assert.Equal(BackInfo.CutError, panel.Infos[panel.Infos.Count - 1]);

            panel.Drag(10, 10, 50, 50);
            // Restoring returns the panel to BeginCut and shows the original at 100% with no
            // offset, so panel (50,30) shows source (50,30).
            panel.Menu("tsmiCancel");
            Assert.Equal(EditState.BeginCut, panel.ImgEditState);
            Assert.Equal(Color.FromArgb(50, 30, 0).ToArgb(), paint(panel).GetPixel(50, 30).ToArgb());
            // After a restore no region remains, so cutting fails again until a new drag is made.
            Assert.Null(panel.Cut());
            Assert.Equal(BackInfo.CutError, panel.Infos[panel.Infos.Count - 1]);
            Assert.Equal(EditState.BeginCut, panel.ImgEditState);

            panel.Drag(20, 20, 30, 30);
            Assert.Equal(new Size(10, 10), panel.Cut().Size);
        }

        [Fact]
        public void Region_ResizedByAnEdgeAndMovedByItsInside()
        {
            TestPanel panel = new TestPanel(100, 100, gradient(100, 100));
            panel.Drag(10, 10, 50, 50);
            // This drag starts on the right edge of the 40x40 region, so it moves that edge to
            // x=70, giving (10,10)-(70,50).
            panel.Drag(50, 30, 70, 30);
            // This drag starts inside the region, so it moves it by (10,15) to (20,25)-(80,65).
            // That is why the result is 60x40 starting at source (20,25).
            panel.Drag(30, 30, 40, 45);
            Bitmap result = panel.Cut();
            Assert.Equal(new Size(60, 40), result.Size);
            Assert.Equal(Color.FromArgb(20, 25, 0).ToArgb(), result.GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void Cursors_FollowTheRegionAndTheButton()
        {
            TestPanel panel = new TestPanel(100, 100, gradient(100, 100));
            // CursorCut shows where no region is under the pointer, CursorEnter shows over a
            // region, and CursorDown shows while pressing inside one.
            panel.CursorCut = Cursors.Cross;
            panel.CursorEnter = Cursors.Hand;
            panel.CursorDown = Cursors.SizeAll;
            panel.Mouse("move", 20, 20);
            Assert.Same(Cursors.Cross, panel.Cursor);
            panel.Drag(10, 10, 80, 80);
            panel.Mouse("move", 40, 40);
            Assert.Same(Cursors.Hand, panel.Cursor);
            panel.Mouse("down", 40, 40);
            Assert.Same(Cursors.SizeAll, panel.Cursor);
            panel.Mouse("up", 40, 40);
            Assert.Same(Cursors.Hand, panel.Cursor);
            panel.Cut();
            panel.Mouse("move", 40, 40);
            // The region stays under the pointer after a cut, and only a restore brings back the
            // cut cursor.
            Assert.Same(Cursors.Hand, panel.Cursor);
            panel.Menu("tsmiCancel");
            panel.Mouse("move", 40, 40);
            Assert.Same(Cursors.Cross, panel.Cursor);
        }

        [Fact]
        public void FixedSize_KeepsTheRatioAndGivesExactlyThatSize()
        {
            TestPanel panel = new TestPanel(100, 100, gradient(100, 100));
            panel.CutFixSize = new Size(40, 20);
            // The 60x80 drag is forced to the 2:1 ratio as a 60x30 region, and the cut is then
            // scaled to exactly 40x20.
            panel.Drag(10, 10, 70, 90);
            Assert.Equal(new Size(40, 20), panel.Cut().Size);

            panel.Menu("tsmiCancel");
            panel.Drag(10, 10, 70, 90);
            // With the fixed size cleared before cutting, the 60x30 region is returned unscaled.
            panel.CutFixSize = new Size(-1, -1);
            Assert.Equal(new Size(60, 30), panel.Cut().Size);
        }

        [Fact]
        public void IsEditIcon_KeepsAlphaOnlyForIcons()
        {
            // A new 32bppArgb bitmap starts fully transparent, so alpha 0 shows whether
            // transparency survived the cut.
            Bitmap image = new Bitmap(50, 50, PixelFormat.Format32bppArgb);
            foreach (bool icon in new[] { true, false })
            {
                TestPanel panel = new TestPanel(100, 100, image);
                panel.IsEditIcon = icon;
                panel.Drag(30, 30, 60, 60);
                Bitmap result = panel.Cut();
                // Icon mode keeps 32bppArgb with its alpha. Otherwise the result is 24bppRgb,
                // where every pixel reads as opaque.
                Assert.Equal(icon ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb, result.PixelFormat);
                Assert.Equal(icon ? 0 : 255, result.GetPixel(5, 5).A);
            }
        }
    }
}
