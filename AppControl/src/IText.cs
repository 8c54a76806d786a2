namespace AppControl
{
    /// <summary>
    /// 控件标签文字接口
    /// A control whose captions can be read and written as one "Name=Text,..." string, so that a
    /// form can store and restore (or translate) them in one go.
    /// </summary>
    public interface IText
    {
        string GetLableText();
        void SetLableText(string NameAndTexts);
    }
}
