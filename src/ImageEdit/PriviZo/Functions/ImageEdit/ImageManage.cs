/*
 * Holds one static boolean shared across the process, starting false.
 */
#region Using directives
using System.Windows.Forms;
#endregion
namespace PriviZo.Functions.ImageEdit
{
    public class ImageManage
    {       
        #region 部分变量声明
        public static bool picIsSave = false;
        #endregion 部分变量声明
    }
}
