namespace DevOperate
{
    /// <summary>
    /// A channel's FIR block; Chunks is its chunk count.
    /// </summary>
    public class FIRParam
    {
        public int Chunks;
    }
}
