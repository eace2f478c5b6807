/*
 * A user control that fits and centres an image, lets the user drag a crop rectangle over it, and
 * renders that region to a new bitmap. Assigning ImgOrigin resets the control to BeginCut and fits
 * the image. The mouse handlers then draw, move or resize a rectangle kept in client coordinates
 * in cutX1..cutY2, steered by editState, mouseState and locateState. While a rectangle exists, a
 * timer shifts its dashed border. The context-menu cut maps the rectangle back to source pixels
 * through persent, stores the bitmap in ImageEditInterface.imgResult and reports progress through
 * backInfo.
 */
#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
#endregion

namespace PriviZo.Functions.ImageEdit
{
    public partial class ndImageEditPanel : UserControl
    {
        #region 变量声明
        /// <summary>
        /// Source image; Cut reads its pixels, so the crop is taken at full resolution rather than
        /// from the scaled display.
        /// </summary>
        private Image imgOrigin;
        /// <summary>
        /// Image that is drawn; the only assignment is from the ImgOrigin setter, so it holds the
        /// same reference as imgOrigin.
        /// </summary>
        private Image imgShow;
        /// <summary>
        /// Left edge of the drawn image in client coordinates, set by fitImage to centre it;
        /// negative when the image is wider than the client area even at 1%.
        /// </summary>
        private int imgLocateX;
        private int imgLocateY;
        private int locateLine;
        /// <summary>
        /// Drives the mouse handlers: None after a finished cut (presses are ignored), BeginCut
        /// before a rectangle exists, Cutting while one exists, and DragCut while a press on it is
        /// held.
        /// </summary>
        private EditState editState;
        /// <summary>
        /// True only when CutFixSize has a positive width and height; then the rectangle keeps
        /// cutSize's aspect ratio and the output is exactly cutSize.
        /// </summary>
        private bool isCutByPersent;
        /// <summary>
        /// Dash offset cycled 0..3 by the timer, which makes the border dashes appear to move.
        /// </summary>
        private int offset;
        /// <summary>
        /// Chooses a 32bpp ARGB output in Cut so alpha is kept; otherwise the output is 24bpp.
        /// </summary>
        private bool isEditIcon;
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip cmStripCut;
        private ToolStripMenuItem tsmiCut;
        private ToolStripMenuItem tsmiCancel;
        private Timer timer1;
        /// <summary>
        /// Display zoom in percent; fitImage keeps it within 1..100, and Cut divides by it.
        /// </summary>
        private int persent = 100;
        /// <summary>
        /// Crop corners in client coordinates; every setter keeps cutX1 &lt;= cutX2 and cutY1 &lt;=
        /// cutY2, which Rectangle.FromLTRB and getLocateState rely on.
        /// </summary>
        private int cutY1 = 10;
        private int cutX1 = 10;
        private int cutX2 = 50;
        private int cutY2 = 50;
        /// <summary>
        /// Corners captured at mouse down, so each move is computed from the starting rectangle
        /// rather than accumulated.
        /// </summary>
        private Point cutDownX1Y1 = new Point(0, 0);
        private Point cutDownX2Y2 = new Point(0, 0);
        private bool blCurveVisible = true;
        private MouseState mouseState = MouseState.Up;
        private LocatesState locateState = LocatesState.None;
        /// <summary>
        /// Hit tolerance in pixels on each side of an edge in getLocateState.
        /// </summary>
        private int boardWidth = 10;
        private Point mouseDownPoint = new Point(0, 0);
        private string strCutTip = string.Empty;
        private string strTopTipCutByPersent = "#按比例裁剪";
        private string strTopTipCutFree = "#自由裁剪";
        /// <summary>
        /// Target output size and, in ratio mode, the width:height ratio the rectangle keeps.
        /// </summary>
        private Size cutSize = new Size(10, 10);
        /// <summary>
        /// Anchor corner that stays fixed while a rectangle is being drawn or resized.
        /// </summary>
        private Point notMovePoint = new Point(10, 10);
        private Cursor cursorEnter = Cursors.Hand;
        private Cursor cursorDown = Cursors.NoMoveVert;
        private Cursor cursorCut = Cursors.Cross;
        #endregion 变量声明

        #region 构造函数
        /// <summary>
        /// Double buffering plus user paint avoids flicker from the repaint on every timer tick.
        /// </summary>
        public ndImageEditPanel()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            // Enabling and then stopping leaves the timer idle until MouseDown starts a new
            // rectangle.
            timer1.Enabled = true;
            timer1.Stop();
        }
        #endregion 构造函数

        #region 事件定义
        /// <summary>
        /// Raised through sendBackInfo with PersentChange, ImgSizeChange, CutValueChange, CutError
        /// or CutFinish.
        /// </summary>
        public event BackInfoEventHandler backInfo;
        #endregion 事件定义

        #region 缩放设置
        /// <summary>
        /// Current display zoom as computed by fitImage.
        /// </summary>
        public int ZoonPersent
        {
            get
            {
                return persent;
            }
        }
  
        #endregion 缩放设置

        #region 裁剪设置

        /// <summary>
        /// 是否按照比例裁剪
        /// </summary>
        public bool CurveVisible
        {
            get
            {
                return blCurveVisible;
            }
        }

        /// <summary>
        /// 截图时鼠标上提示的文字
        /// </summary>
        public string CutTip
        {
            // Second tooltip line, drawn under the mode line while the mouse is pressed.
            set
            {
                strCutTip = value;
            }
        }

        /// <summary>
        /// 按比例裁剪鼠标上提示的文字
        /// </summary>
        public string TopTipCutByPersent
        {
            set
            {
                strTopTipCutByPersent = value;
            }
        }

        /// <summary>
        /// 自由裁剪鼠标上提示的文字
        /// </summary>
        public string TopTipCutFree
        {
            set
            {
                strTopTipCutFree = value;
            }
        }

        /// <summary>
        /// 裁剪尺寸,-1的时候按照比例，否则按照指定裁剪
        /// </summary>
        public Size CutFixSize
        {
            // Ratio mode needs both dimensions positive, e.g. (-1,-1) or (0,80) gives free
            // cropping. A positive pair also guarantees nonzero divisors in resizeCut.
            set
            {
                cutSize = value;
                isCutByPersent = value.Width > 0 && value.Height > 0;
            }
        }

        #endregion 裁剪设置
        
        #region 菜单设置
        /// <summary>
        /// 菜单中“裁剪”的显示文本
        /// </summary>
        public string CutText
        {
            set
            {
                tsmiCut.Text = value;
            }
        }

        /// <summary>
        /// 菜单中“复原”的显示文本
        /// </summary>
        public string CannelText
        {
            set
            {
                tsmiCancel.Text = value;
            }
        }
        #endregion 菜单设置

        #region 鼠标指针设置
        /// <summary>
        /// 鼠标进入时的指针样式，默认为手形
        /// </summary>
        public Cursor CursorEnter
        {
            set
            {
                cursorEnter = value;
            }
        }

        /// <summary>
        /// 鼠标按下时的指针样式，默认为↑↓
        /// </summary>
        public Cursor CursorDown
        {
            set
            {
                cursorDown = value;
            }
        }

        /// <summary>
        /// 鼠标裁剪时的指针样式，默认为+
        /// </summary>
        public Cursor CursorCut
        {
            set
            {
                cursorCut = value;
            }
        }
        #endregion 鼠标指针设置	

        #region 原始图像
        /// <summary>
        /// 原始图像,不论如何操作，永远不改变
        /// </summary>
        public Image ImgOrigin
        {
            get
            {
                return imgOrigin;
            }
            // Reads the old display size before replacing the image, so fitImage can tell whether
            // to raise ImgSizeChange. The state is reset to BeginCut and the timer stopped before
            // fitting, which drops the old rectangle instead of rescaling it. A null image leaves
            // imgShow null, so fitting and painting return early.
            set
            {
                Size oldSize = this.ImgShowSize;
                imgOrigin = value;
                ImgShowSet = value;
                editState = EditState.BeginCut;
                timer1.Stop();
                fitImage(oldSize);
                this.Invalidate();
            }
        }

        /// <summary>
        /// 当前图像,指实际的图像
        /// </summary>
        public Image ImgFact
        {
            // Returns the same object as ImgOrigin.
            get
            {
                return imgOrigin;
            }
        }

        /// <summary>
        /// 只读
        /// 用于原始图像放大、平移、旋转后显示之用
        /// 该属性用于设置一个永远与原图大小相同的图像用于显示
        /// 设置该属性无需操心原始图像被改变
        /// </summary>
        private Image ImgShowSet
        {
            set
            {				
                imgShow = value;
            }
        }

        /// <summary>
        /// 显示图像按当前比例缩放后的大小
        /// </summary>
        private Size ImgShowSize
        {
            // Integer division truncates, e.g. 801x600 at 50% gives 400x300.
            get
            {
                if (imgShow == null)
                {
                    return Size.Empty;
                }
                return new Size(imgShow.Width * persent / 100, imgShow.Height * persent / 100);
            }
        }

        #endregion 原始图像

        #region 当前编辑状态
        /// <summary>
        /// 当前编辑状态,除去开始状态，实际状态共为余下几种
        /// </summary>
        public EditState ImgEditState
        {
            get
            {
                return editState;
            }
        }
        #endregion 当前编辑状态

        #region 图像显示
        /// <summary>
        /// 图像适应面板并居中：能放下时按100%显示，否则按能放下的百分比显示；剪切区域随图像移动缩放
        /// </summary>
        /// <param name="oldSize">改变之前显示图像的大小</param>
        private void fitImage(Size oldSize)
        {
            // Recomputes zoom and centring after an image or size change, moves any existing
            // rectangle with the image, and reports what changed.
            if (imgShow == null)
            {
                return;
            }
            int oldPersent = persent;
            int oldX = imgLocateX;
            int oldY = imgLocateY;
            // Largest percent at which both dimensions fit, e.g. client 400x300 and image 800x900
            // give min(50, 33) = 33.
            persent = Math.Min(this.ClientSize.Width * 100 / imgShow.Width, this.ClientSize.Height * 100 / imgShow.Height);
            // Clamping to 100 keeps small images unenlarged, and the floor of 1 keeps persent a
            // valid divisor here and in Cut.
            persent = Math.Max(1, Math.Min(100, persent));
            Size showSize = this.ImgShowSize;
            // Continuing the example, 800x900 at 33% is 264x297, giving an offset of (68, 1).
            imgLocateX = (this.ClientSize.Width - showSize.Width) / 2;
            imgLocateY = (this.ClientSize.Height - showSize.Height) / 2;
            if (editState == EditState.Cutting)
            {
                // Keeps the rectangle at the same image position. A corner 100 px right of the old
                // image edge at 50% lands 66 px right of the new edge at 33%.
                setCut(imgLocateX + (cutX1 - oldX) * persent / oldPersent, imgLocateY + (cutY1 - oldY) * persent / oldPersent,
                    imgLocateX + (cutX2 - oldX) * persent / oldPersent, imgLocateY + (cutY2 - oldY) * persent / oldPersent);
            }
            if (persent != oldPersent)
            {
                sendBackInfo(BackInfo.PersentChange);
            }
            if (showSize != oldSize)
            {
                sendBackInfo(BackInfo.ImgSizeChange);
            }
        }

        /// <summary>
        /// 向调用者返回信息
        /// </summary>
        private void sendBackInfo(BackInfo info)
        {
            if (backInfo != null)
            {
                backInfo(this, info);
            }
        }

        //面板大小改变时重新适应
        private void ndImageEditPanel_Resize(object sender, EventArgs e)
        {
            // The zoom is still unchanged at this point, so this passes the pre-fit size and
            // ImgSizeChange fires only if the displayed size really changes.
            fitImage(this.ImgShowSize);
            this.Invalidate();
        }

        //绘制图像、剪切区域及鼠标上的提示
        private void ndImageEditPanel_Paint(object sender, PaintEventArgs e)
        {
            if (imgShow == null)
            {
                return;
            }
            Size showSize = this.ImgShowSize;
            e.Graphics.DrawImage(imgShow, imgLocateX, imgLocateY, showSize.Width, showSize.Height);
            // The rectangle and tooltip are drawn only while a rectangle exists.
            if (editState != EditState.Cutting && editState != EditState.DragCut)
            {
                return;
            }
            Rectangle cutRect = Rectangle.FromLTRB(cutX1, cutY1, cutX2, cutY2);
            using (Pen pen = new Pen(Color.Black))
            {
                pen.DashStyle = DashStyle.Dash;
                pen.DashOffset = offset;
                // A solid white line under the black dashes keeps the border visible on both light
                // and dark images.
                e.Graphics.DrawRectangle(Pens.White, cutRect);
                e.Graphics.DrawRectangle(pen, cutRect);
            }
            // While the button is held, the mode line and CutTip are drawn 16 px below and right
            // of the cursor.
            if (mouseState == MouseState.Down)
            {
                Point mouse = this.PointToClient(Control.MousePosition);
                string topTip = isCutByPersent ? strTopTipCutByPersent : strTopTipCutFree;
                e.Graphics.DrawString(topTip + Environment.NewLine + strCutTip, this.Font, Brushes.Red, mouse.X + 16, mouse.Y + 16);
            }
        }

        //剪切区域的虚线滚动
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Four steps match the period the dash offset cycles through.
            offset = (offset + 1) % 4;
            this.Invalidate();
        }
        #endregion 图像显示


        #region 注册鼠标事件
        //注册鼠标进入事件
        private void ndImageEditPanel_MouseEnter(object sender, EventArgs e)
        {
            setCursors();
        }

        //注册鼠标离开事件
        private void ndImageEditPanel_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        //注册鼠标按下事件：在图像上开始画剪切区域，或按住区域的边、角、内部
        private void ndImageEditPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button acts, and nothing happens after a finished cut until an image
            // is set or the cut is cancelled.
            if (e.Button != MouseButtons.Left || editState == EditState.None)
            {
                return;
            }
            locateState = getLocateState(e.Location);
            if (locateState == LocatesState.None)
            {
                // A new rectangle can only be started on the displayed image.
                if (!new Rectangle(new Point(imgLocateX, imgLocateY), this.ImgShowSize).Contains(e.Location))
                {
                    return;
                }
                // A new zero-size rectangle is anchored at the press point; MouseMove then extends
                // it from that anchor.
                editState = EditState.Cutting;
                notMovePoint = e.Location;
                setCut(e.X, e.Y, e.X, e.Y);
                timer1.Start();
            }
            else
            {
                editState = EditState.DragCut;
                mouseDownPoint = e.Location;
                cutDownX1Y1 = new Point(cutX1, cutY1);
                cutDownX2Y2 = new Point(cutX2, cutY2);
                //拖动边、角时，对边、对角不动
                bool west = locateState == LocatesState.West || locateState == LocatesState.WN || locateState == LocatesState.WS;
                bool north = locateState == LocatesState.North || locateState == LocatesState.EN || locateState == LocatesState.WN;
                notMovePoint = new Point(west ? cutX2 : cutX1, north ? cutY2 : cutY1);
            }
            mouseState = MouseState.Down;
            setCursors();
            this.Invalidate();
        }

        //注册鼠标移动事件：画剪切区域，改变其大小或移动它
        private void ndImageEditPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // With no button held, only the hit test is refreshed, so the cursor reflects
            // hovering.
            if (mouseState == MouseState.Up)
            {
                locateState = getLocateState(e.Location);
            }
            else if (locateState == LocatesState.Full)
            {
                Size showSize = this.ImgShowSize;
                // The offset is clamped so the moved rectangle stays on the image. An image at x
                // 50..350 with a rectangle at 100..200 allows dx from -50 to 150.
                int dx = Math.Max(imgLocateX - cutDownX1Y1.X, Math.Min(imgLocateX + showSize.Width - cutDownX2Y2.X, e.X - mouseDownPoint.X));
                int dy = Math.Max(imgLocateY - cutDownX1Y1.Y, Math.Min(imgLocateY + showSize.Height - cutDownX2Y2.Y, e.Y - mouseDownPoint.Y));
                setCut(cutDownX1Y1.X + dx, cutDownX1Y1.Y + dy, cutDownX2Y2.X + dx, cutDownX2Y2.Y + dy);
                this.Invalidate();
            }
            else
            {
                //拖动上、下边时宽度不变，拖动左、右边时高度不变
                bool byHeight = locateState == LocatesState.North || locateState == LocatesState.Sourth;
                // Top and bottom edges keep the original width, and left and right edges keep the
                // original height. In ratio mode, byHeight makes height decide the width.
                int dx = byHeight ? cutDownX2Y2.X - cutDownX1Y1.X : e.X - notMovePoint.X;
                int dy = locateState == LocatesState.West || locateState == LocatesState.Easet ? cutDownX2Y2.Y - cutDownX1Y1.Y : e.Y - notMovePoint.Y;
                resizeCut(dx, dy, byHeight);
                this.Invalidate();
            }
            setCursors();
        }

        //注册鼠标抬起事件
        private void ndImageEditPanel_MouseUp(object sender, MouseEventArgs e)
        {
            mouseState = MouseState.Up;
            // Ends a drag. The hit test is repeated at the release point so the cursor matches
            // what a new press would do.
            if (editState == EditState.DragCut)
            {
                editState = EditState.Cutting;
            }
            locateState = getLocateState(e.Location);
            setCursors();
            this.Invalidate();
        }

        /// <summary>
        /// 按当前状态设置鼠标指针：画区域时为裁剪指针，按住区域时为按下指针，其余为进入指针
        /// </summary>
        private void setCursors()
        {
            // The crop cursor appears while drawing or over empty space; the down cursor appears
            // while pressing an existing rectangle.
            if (editState == EditState.DragCut)
            {
                this.Cursor = cursorDown;
            }
            else if (editState == EditState.BeginCut || (editState == EditState.Cutting && (mouseState == MouseState.Down || locateState == LocatesState.None)))
            {
                this.Cursor = cursorCut;
            }
            else
            {
                this.Cursor = cursorEnter;
            }
        }
        #endregion 注册鼠标事件

        #region 鼠标菜单事件
        private void tsmiCut_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void tsmiCancel_Click(object sender, EventArgs e)
        {
            // Discards the rectangle and returns to BeginCut, which also re-enables editing after
            // a finished cut.
            editState = EditState.BeginCut;
            timer1.Stop();
            this.Invalidate();
        }
        #endregion 鼠标菜单事件 

        #region 剪切区域
        /// <summary>
        /// 点在剪切区域上的位置：边、角（boardWidth以内）、内部，否则为None
        /// </summary>
        private LocatesState getLocateState(Point p)
        {
            // Classifies a point against the rectangle and returns None unless a rectangle exists
            // and the point is within boardWidth of it. East is tested before West and South
            // before North, so on a rectangle narrower than 2*boardWidth the right or bottom edge
            // wins. With a rectangle at 100..200 and a tolerance of 10, (205,95) gives EN and
            // (150,150) gives Full.
            if (editState != EditState.Cutting || p.X < cutX1 - boardWidth || p.X > cutX2 + boardWidth
                || p.Y < cutY1 - boardWidth || p.Y > cutY2 + boardWidth)
            {
                return LocatesState.None;
            }
            LocatesState side = LocatesState.Full;
            if (Math.Abs(p.X - cutX2) <= boardWidth)
            {
                side = LocatesState.Easet;
            }
            else if (Math.Abs(p.X - cutX1) <= boardWidth)
            {
                side = LocatesState.West;
            }
            if (Math.Abs(p.Y - cutY2) <= boardWidth)
            {
                return side == LocatesState.Easet ? LocatesState.ES : (side == LocatesState.West ? LocatesState.WS : LocatesState.Sourth);
            }
            if (Math.Abs(p.Y - cutY1) <= boardWidth)
            {
                return side == LocatesState.Easet ? LocatesState.EN : (side == LocatesState.West ? LocatesState.WN : LocatesState.North);
            }
            return side;
        }

        /// <summary>
        /// 设置剪切区域，区域改变时返回CutValueChange
        /// </summary>
        private void setCut(int x1, int y1, int x2, int y2)
        {
            // An unchanged rectangle returns early, so CutValueChange fires only on real changes.
            if (x1 == cutX1 && y1 == cutY1 && x2 == cutX2 && y2 == cutY2)
            {
                return;
            }
            cutX1 = x1;
            cutY1 = y1;
            cutX2 = x2;
            cutY2 = y2;
            sendBackInfo(BackInfo.CutValueChange);
        }

        /// <summary>
        /// 从不动点notMovePoint起按宽高(dx, dy)设置剪切区域，不超出显示的图像；按比例裁剪时保持cutSize的宽高比
        /// </summary>
        /// <param name="byHeight">按比例裁剪时由高度算出宽度，否则由宽度算出高度</param>
        private void resizeCut(int dx, int dy, bool byHeight)
        {
            // Builds the rectangle from the anchor, extending in the signs of dx and dy, limited
            // by the distance to the image edge in that direction.
            Size showSize = this.ImgShowSize;
            int width = Math.Abs(dx);
            int height = Math.Abs(dy);
            // For an anchor at x 100 on an image spanning 50..350, dragging left allows at most 50
            // and dragging right at most 250.
            int maxWidth = dx < 0 ? notMovePoint.X - imgLocateX : imgLocateX + showSize.Width - notMovePoint.X;
            int maxHeight = dy < 0 ? notMovePoint.Y - imgLocateY : imgLocateY + showSize.Height - notMovePoint.Y;
            if (isCutByPersent)
            {
                // A 4x3 cutSize with a width of 200 gives a height of 150. If maxHeight is 120,
                // the later check gives 120x160.
                if (byHeight)
                {
                    width = height * cutSize.Width / cutSize.Height;
                }
                else
                {
                    height = width * cutSize.Height / cutSize.Width;
                }
                if (width > maxWidth)
                {
                    width = maxWidth;
                    height = width * cutSize.Height / cutSize.Width;
                }
                if (height > maxHeight)
                {
                    height = maxHeight;
                    width = height * cutSize.Width / cutSize.Height;
                }
            }
            // This final clamp limits free mode and absorbs any rounding overshoot from the ratio
            // steps.
            width = Math.Min(width, maxWidth);
            height = Math.Min(height, maxHeight);
            // When dragging left or up, the rectangle grows back from the anchor, so x1 <= x2 and
            // y1 <= y2 still hold.
            int x = dx < 0 ? notMovePoint.X - width : notMovePoint.X;
            int y = dy < 0 ? notMovePoint.Y - height : notMovePoint.Y;
            setCut(x, y, x + width, y + height);
        }

        /// <summary>
        /// 裁剪：把剪切区域映射回原始图像，生成结果图像到ImageEditInterface.imgResult。
        /// 自由裁剪时保持原图比例，按比例裁剪时为cutSize大小；图标保留透明度
        /// </summary>
        private void Cut()
        {
            // Maps the rectangle to image pixels with (cut - imgLocate) * 100 / persent. At 50%
            // with imgLocateX 20, a cutX1 of 70 maps to pixel 100.
            Rectangle source = Rectangle.Empty;
            if (editState == EditState.Cutting || editState == EditState.DragCut)
            {
                source = Rectangle.FromLTRB((cutX1 - imgLocateX) * 100 / persent, (cutY1 - imgLocateY) * 100 / persent,
                    (cutX2 - imgLocateX) * 100 / persent, (cutY2 - imgLocateY) * 100 / persent);
                // Clips to the image bounds, because the rectangle may reach past a truncated
                // display edge.
                source.Intersect(new Rectangle(Point.Empty, imgOrigin.Size));
            }
            // No rectangle, a zero-size click or an empty intersection reports CutError and leaves
            // the state untouched.
            if (source.Width <= 0 || source.Height <= 0)
            {
                sendBackInfo(BackInfo.CutError);
                return;
            }
            // Ratio mode scales the region to exactly cutSize; free mode copies it at 1:1.
            Size size = isCutByPersent ? cutSize : source.Size;
            Bitmap result = new Bitmap(size.Width, size.Height, isEditIcon ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                // Bicubic interpolation matters only when ratio mode rescales the region.
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(imgOrigin, new Rectangle(Point.Empty, size), source, GraphicsUnit.Pixel);
            }
            // The result is stored in a static field shared by every panel instance.
            ImageEditInterface.imgResult = result;
            // State becomes None, so mouse presses are ignored until ImgOrigin is set again or the
            // cut is cancelled.
            editState = EditState.None;
            timer1.Stop();
            this.Invalidate();
            // CutFinish is sent last, so handlers see the stored result and the updated state.
            sendBackInfo(BackInfo.CutFinish);
        }
        #endregion 剪切区域

		#region 类属性定义
        /// <summary>
        /// 判定编辑的图像是否是图标
        /// </summary>
        public bool IsEditIcon
        {
            // Must be set before Cut to affect its pixel format.
            set
            {
                isEditIcon = value;
            }
        }
        #endregion 类属性定义

        #region 枚举定义
        /// <summary>
        /// Hit-test results from getLocateState: four edges, four corners (ES, EN, WN, WS), Full
        /// for the inside, and None for elsewhere.
        /// </summary>
        public enum LocatesState
        {
            Easet = 0,
            West = 1,
            North = 2,
            Sourth = 3,
            ES = 4,
            EN = 5,
            WN = 6,
            WS = 7,
            Full = 8,
            None = 9,
        }

        /// <summary>
        /// Tracks whether the left button is held, as set by MouseDown and MouseUp.
        /// </summary>
        public enum MouseState
        {
            Down = 0,
            Up = 1,
        }
        #endregion 枚举定义
    }
}
