/*
 * Holds the crop result in a static field that the edit panel's cut writes, plus a read-only
 * image-change flag that starts false.
 */
#region Using directives
using System.Windows.Forms;
using System.Drawing;
#endregion

namespace PriviZo.Functions.ImageEdit
{
	/// <summary>
	/// ImageEditInterface 的摘要说明。
	/// </summary>
	public class ImageEditInterface
	{
        public static Image imgResult;

        #region 属性定义
        //设置图片是否被改变
        private bool isChange = false;
        public bool IsImageChange
        {
            get
            {
                return isChange;
            }
        }
        #endregion 属性定义
	}
}
