/*
 * Loads the image named on the command line and an optional fixed crop size, then hosts the edit
 * panel in an 800x600 window until it is closed. Each panel event is printed, with the zoom
 * percentage added on PersentChange. When a cut finishes, the shared crop result is saved as a PNG
 * beside the source. Exit code 1 means a wrong argument count, 2 means the image could not be
 * loaded or a size could not be parsed, and 0 is returned once the window closes.
 */
#region Using directives
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
#endregion

namespace PriviZo.Functions.ImageEdit.Example
{
    /// <summary>
    /// 图片编辑面板的示例宿主：ImageEditExample.exe 图片文件 [裁剪宽 裁剪高]
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1 && args.Length != 3)
            {
                Console.WriteLine("用法: ImageEditExample.exe 图片文件 [裁剪宽 裁剪高]");
                return 1;
            }
            Image image;
            // (-1,-1) means no fixed crop size, so the user can mark a region of any ratio.
            Size cutSize = new Size(-1, -1);
            try
            {
                image = Image.FromFile(args[0]);
                if (args.Length == 3)
                {
                    cutSize = new Size(int.Parse(args[1]), int.Parse(args[2]));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("错误: " + ex.Message);
                return 2;
            }

            Form form = new Form();
            form.Text = Path.GetFileName(args[0]);
            form.ClientSize = new Size(800, 600);
            ndImageEditPanel panel = new ndImageEditPanel();
            panel.Dock = DockStyle.Fill;
            // The handler is attached before ImgOrigin is set, so it also sees the events that
            // assigning the image raises.
            panel.backInfo += (sender, info) =>
            {
                Console.WriteLine(info == BackInfo.PersentChange ? info + " " + panel.ZoonPersent : info.ToString());
                if (info == BackInfo.CutFinish)
                {
                    // For example, photo.jpg becomes photo.cut.png in the same folder.
                    string path = Path.ChangeExtension(args[0], ".cut.png");
                    ImageEditInterface.imgResult.Save(path, ImageFormat.Png);
                    Console.WriteLine(path + " " + ImageEditInterface.imgResult.Width + "x" + ImageEditInterface.imgResult.Height);
                }
            };
            panel.CutFixSize = cutSize;
            panel.ImgOrigin = image;
            form.Controls.Add(panel);
            Application.Run(form);
            return 0;
        }
    }
}
