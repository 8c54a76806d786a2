/*
 * Declares the enum values EQ, Hpf and Lpf, numbered 0 to 2 in order.
 */
namespace WpfApp.Form
{
    public enum EQType
    {
        EQ,
        Hpf,
        Lpf
    }
}
