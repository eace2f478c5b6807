namespace PriviZo.Functions.ImageEdit
{
    /// <summary>
    /// Sent through BackInfoEventHandler to tell the caller what changed.
    /// </summary>
    public enum BackInfo
    {
        CutError, //生成图片错误
        CutFinish,//生成图片完成
        PersentChange,//图像缩放比例改变
        CutValueChange,//剪切区域改变
        ImgSizeChange//显示图片大小改变。图片缩放后的大小
    }
    /// <summary>
    /// 图片编辑面板向调用者返回信息的委托
    /// </summary>
    public delegate void BackInfoEventHandler(object sender, BackInfo backInfo);
    /// <summary>
    /// 当前图片编辑区域状态
    /// </summary>
    public enum EditState
    {
        /// <summary>
        /// None is 0, so it is the default of an unassigned EditState field.
        /// </summary>
        None,//正常
        BeginCut,//开始Cut
        DragCut,//正拖动区域线段
        Cutting,//正在Cut区域
    }
    /// <summary>
    /// 图片编辑区域样式
    /// </summary>
    public enum EditStyle
    {
        Wallpaper, 
        Community, 
        Album,         
        Contact, 
        Icon
    }
}
