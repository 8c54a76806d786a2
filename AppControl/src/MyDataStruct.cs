namespace CommonHelper
{
    /// <summary>
    /// 公共数据: values shared by the controls.
    /// </summary>
    public static class MyDataStruct
    {
        /// <summary>
        /// 刻度频率: the tick frequency a fader strip returns to after drawing its ticks.
        /// </summary>
        public static int tickFreq = 1;
    }
}
