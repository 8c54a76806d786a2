/*
 * Internal contract pairing a language-setting call with a string lookup by key.
 */
namespace WpfApp.Operation
{
    internal interface ILanguage
    {
        void SetLanguage();
        string GetText(string key);
    }
}
