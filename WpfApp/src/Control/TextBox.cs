/*
 * Declares text box mask kinds and the input modes None, DecimalInput, DigitInput.
 */
namespace WpfApp.Control
{
    public enum TextBoxMask
    {
        Phone10Digit,
        SSN
    }

    public enum TextBoxInputMode
    {
        None,
        DecimalInput,
        DigitInput
    }
}
