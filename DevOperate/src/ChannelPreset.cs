namespace DevOperate
{
    /// <summary>
    /// A channel's preset of DevHelper.ChannelPresetDefList; nothing reads one yet.
    /// </summary>
    public class ChannelPreset
    {
    }
}
