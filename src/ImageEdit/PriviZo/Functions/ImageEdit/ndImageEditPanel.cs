#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
#endregion

namespace PriviZo.Functions.ImageEdit
{
    public partial class ndImageEditPanel : UserControl
    {
        #region 变量声明
        private Image imgOrigin;
        private Image imgShow;
        private int imgLocateX;
        private int imgLocateY;
        private int locateLine;
        private EditState editState;
        private bool isCutByPersent;
        private int offset;
        private bool isEditIcon;
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip cmStripCut;
        private ToolStripMenuItem tsmiCut;
        private ToolStripMenuItem tsmiCancel;
        private Timer timer1;
        private int persent = 100;
        private int cutY1 = 10;
        private int cutX1 = 10;
        private int cutX2 = 50;
        private int cutY2 = 50;
        private Point cutDownX1Y1 = new Point(0, 0);
        private Point cutDownX2Y2 = new Point(0, 0);
        private bool blCurveVisible = true;
        private MouseState mouseState = MouseState.Up;
        private LocatesState locateState = LocatesState.None;
        private int boardWidth = 10;
        private Point mouseDownPoint = new Point(0, 0);
        private string strCutTip = string.Empty;
        private string strTopTipCutByPersent = "#按比例裁剪";
        private string strTopTipCutFree = "#自由裁剪";
        private Size cutSize = new Size(10, 10);
        private Point notMovePoint = new Point(10, 10);
        private Cursor cursorEnter = Cursors.Hand;
        private Cursor cursorDown = Cursors.NoMoveVert;
        private Cursor cursorCut = Cursors.Cross;
        #endregion 变量声明

        #region 构造函数
        public ndImageEditPanel()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            timer1.Enabled = true;
            timer1.Stop();
        }
        #endregion 构造函数

        #region 事件定义
        public event BackInfoEventHandler backInfo;
        #endregion 事件定义

        #region 缩放设置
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
            set
            {
                cutSize = value;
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
        }

        /// <summary>
        /// 当前图像,指实际的图像
        /// </summary>
        public Image ImgFact
        {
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
        #endregion 注册鼠标事件

        #region 鼠标菜单事件
        private void tsmiCut_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void tsmiCancel_Click(object sender, EventArgs e)
        {
            editState = EditState.BeginCut;
            this.Invalidate();
        }
        #endregion 鼠标菜单事件 
		#region 类属性定义
        /// <summary>
        /// 判定编辑的图像是否是图标
        /// </summary>
        public bool IsEditIcon
        {
            set
            {
                isEditIcon = value;
            }
        }
        #endregion 类属性定义

        #region 枚举定义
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

        public enum MouseState
        {
            Down = 0,
            Up = 1,
        }
        #endregion 枚举定义
    }
}
